using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Enumrates the AlbeNix Signature merge fileds sources.
    /// </summary>
    public enum MergeFieldTypeEnum {
        /// <summary>
        /// Unknown is -1, and the real sources count up from 1.
        /// </summary>
        Unknown = -1,       // Type of mergefield is not known.
        User = 1,           // The user for which the mergefield is to be retrieved
        Message,            // The message for which the mergefields is to be retrieved
        DateTime,           // The DateTime function.
        Counters,           // Counters
        Rules,              // Set of rules for a given agent.
        /// <summary>
        /// Other must stay last. Adding a source means inserting it before Other.
        /// </summary>
        Other,              // All others that do not fit the first five.
        // names the callers use for the members above
        None = Unknown,
        Directory = User,
        Date = DateTime,
        Counter = Counters,
        Rule = Rules,
        TYPE_DIRECTORY = User,
        TYPE_MESSAGE = Message,
        TYPE_DATE = DateTime,
        TYPE_COUNTER = Counters,
        TYPE_RULES = Rules,
        TYPE_OTHER = Other
    }
}
