/*
 * A day made of twenty-four read-only hour entries, Hour00 to Hour23, each holding four
 * quarter-hour flags, so a day has 96 slots and an IScheduleWeek has 672.
 */
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IScheduleWeekday {
		/// <summary>
		/// Within an hour the four flags split it into quarters, so a time such as 09:20 maps to
		/// Hour09 and its Min15_30 flag.
		/// </summary>
		IScheduleHour Hour00 { get; }
		IScheduleHour Hour01 { get; }
		IScheduleHour Hour02 { get; }
		IScheduleHour Hour03 { get; }
		IScheduleHour Hour04 { get; }
		IScheduleHour Hour05 { get; }
		IScheduleHour Hour06 { get; }
		IScheduleHour Hour07 { get; }
		IScheduleHour Hour08 { get; }
		IScheduleHour Hour09 { get; }
		IScheduleHour Hour10 { get; }
		IScheduleHour Hour11 { get; }
		IScheduleHour Hour12 { get; }
		IScheduleHour Hour13 { get; }
		IScheduleHour Hour14 { get; }
		IScheduleHour Hour15 { get; }
		IScheduleHour Hour16 { get; }
		IScheduleHour Hour17 { get; }
		IScheduleHour Hour18 { get; }
		IScheduleHour Hour19 { get; }
		IScheduleHour Hour20 { get; }
		IScheduleHour Hour21 { get; }
		IScheduleHour Hour22 { get; }
		IScheduleHour Hour23 { get; }
	}
}
