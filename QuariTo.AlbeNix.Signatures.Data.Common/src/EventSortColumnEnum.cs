using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Columns the event list can be sorted by.
    /// </summary>
    public enum EventSortColumnEnum
    {
        Date = 0,
        Type = 1,
        Component = 2,
        Message = 3,
        // names the callers use for the members above
        Time = Date
    }
}
