/*
 * Seven day flags; Day reads the flag for a System.DayOfWeek value.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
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
