/*
 * One flag per weekday, Monday to Sunday, plus Day, which answers a DayOfWeek with a bool.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public interface IWeekdays {
        bool Mon { get; set; }
        bool Tue { get; set; }
        bool Wed { get; set; }
        bool Thu { get; set; }
        bool Fri { get; set; }
        bool Sat { get; set; }
        bool Sun { get; set; }

        bool Day(DayOfWeek day);
    }
}
