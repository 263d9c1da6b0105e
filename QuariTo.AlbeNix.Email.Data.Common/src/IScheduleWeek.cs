/*
 * Seven read-only weekday grids, Mon through Sun, one for each day of the week.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IScheduleWeek {
		IScheduleWeekday Mon { get; }
		IScheduleWeekday Tue { get; }
		IScheduleWeekday Wed { get; }
		IScheduleWeekday Thu { get; }
		IScheduleWeekday Fri { get; }
		IScheduleWeekday Sat { get; }
		IScheduleWeekday Sun { get; }
	}
}
