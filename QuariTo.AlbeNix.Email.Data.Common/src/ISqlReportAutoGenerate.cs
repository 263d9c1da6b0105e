/*
 * How and when a report is generated for its recipients: the format, a start and end time, several
 * weekdays or a single one, a monthly day or a week and weekday over chosen months, and the time
 * it was last generated.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	public interface ISqlReportAutoGenerate {
		#region Properties

		SqlReportAutoGenerateTypeEnum Type { get; set; }

		IRecipientList Recipients { get; set; }
		SqlReportAutoGenerateFormatEnum Format { get; set; }

		IHourMinute Start { get; set; }
		IHourMinute End { get; set; }

		IWeekdays Days { get; set; }
		DayOfWeek Weekday { get; set; }

		SqlReportAutoGenerateMonthTypeEnum MonthType { get; set; }
		Int16 MonthDay { get; set; }
		MonthWeekEnum MonthWeek { get; set; }
		DayOfWeek MonthWeekDay { get; set; }
		IMonths Months { get; set; }

		DateTime LastGenerated { get; set; }

		#endregion
	}
}
