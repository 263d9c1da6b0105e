/*
 * Read-only time of day as hour and minute, convertible to a DateTime.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IHourMinute
    {
        short Hour
        {
            get;
        }
        short Minutes
        {
            get;
        }
        DateTime ToDateTime();
    }
}
