/*
 * A stored schedule for an installation that can restrict by a week schedule shown in a chosen
 * display, or by one or two dates compared with a DateOperatorEnum, optionally ignoring the year;
 * IsActive is read-only, and so is Type.
 */
using System;
using QuariTo.Data.Common;
using static QuariTo.Editor.DateTimePickerWF;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISchedule : ITableRecord {
		#region Properties

		IInstallation Installation { get; }

		IAdminFolder Folder { get; set; }
		string Name { get; set; }
		string Description { get; set; }

		ScheduleTypeEnum Type { get; }

		bool UseWeekSchedule { get; set; }
		ScheduleWeekDisplayEnum WeekScheduleDisplay { get; set; }
		ScheduleWeek WeekSchedule { get; set; }

		bool UseDateSchedule { get; set; }
		bool IgnoreYear { get; set; }
		DateOperatorEnum DateOperator { get; set; }
		DateTime Date1 { get; set; }
		DateTime Date2 { get; set; }

		IUserModification Created { get; }
		IUserModification LastModified { get; }

		bool IsActive { get; }
		#endregion
	}
}
