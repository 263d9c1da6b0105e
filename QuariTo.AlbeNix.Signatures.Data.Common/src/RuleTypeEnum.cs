using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// An enumeration of the type of rule.
    /// </summary>
    [Serializable]
    public enum RuleTypeEnum {
    	/// <summary>
    	/// An Exchange rule.
    	/// </summary>
    	Exchange		= 0,

        /// <summary>
        /// A Google Apps for Business rule.
        /// </summary>
        GoogleApps      = 1,

        /// <summary>
        /// A Office 365 rule.
        /// </summary>
        Office365       = 2,

        /// <summary>
        /// An Outlook rule.
        /// </summary>
        Outlook         = 3,
    	// names the callers use for the members above
    	EVALUATE = GoogleApps,
    	O365Signature = Office365,
    	Outbound = Office365,
    	EmailOut = Outlook
    }
}
