/*
 * Condition outcomes as bit flags, so a trigger result can also carry the CanCacheResult bit.
 */
namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public enum ConditionResultEnum
    {
        Triggered = 1,
        DidNotTrigger = 2,
        CanCacheResult = 4,
        Error = 8,
        /// <summary>
        /// Combined flags: 1|4 gives 5, and 2|4 gives 6.
        /// </summary>
        TriggeredCanCache = Triggered | CanCacheResult,
        DidNotTriggerCanCache = DidNotTrigger | CanCacheResult,
        // The names the rule conditions use.
        True = Triggered,
        Irrelevant = DidNotTrigger,
        Executed = CanCacheResult,
        Failed = Error
    }
}
