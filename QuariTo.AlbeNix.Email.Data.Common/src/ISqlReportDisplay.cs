/*
 * Read-only switches for the periods a report shows, the current and previous hour, day, week,
 * month and year, and for top-N sizes of 10, 25, 50 and 100.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public interface ISqlReportDisplay {
		bool ShowHour { get; }
		bool ShowLastHour { get; }

		bool ShowDay { get; }
		bool ShowLastDay { get; }

		bool ShowWeek { get; }
		bool ShowLastWeek { get; }

		bool ShowMonth { get; }
		bool ShowLastMonth { get; }

		bool ShowYear { get; }
		bool ShowLastYear { get; }

		bool ShowTop10 { get; }
		bool ShowTop25 { get; }
		bool ShowTop50 { get; }
		bool ShowTop100 { get; }
	}
}
