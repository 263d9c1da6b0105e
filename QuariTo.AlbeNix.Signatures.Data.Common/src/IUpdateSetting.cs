/*
 * A settable on/off flag, repeat interval and last update time for a periodic update.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface IUpdateSetting {
        bool        Enable      { get; set; }
        TimeSpanEx  Interval    { get; set; }
        DateTime    LastUpdated { get; set; }
    }
}
