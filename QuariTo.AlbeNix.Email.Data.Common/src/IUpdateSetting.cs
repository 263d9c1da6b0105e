/*
 * IUpdateSetting holds an enable switch, an interval and the last update; IUpdateSettingEx adds a
 * RunAt time, a RunNow check and NextUpdate.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IUpdateSetting
	{
		bool Enable { get; set; }

		TimeSpanEx Interval { get; set; }

		DateTime LastUpdated { get; set; }
	}

	public interface IUpdateSettingEx: IUpdateSetting
	{
		HourMinute RunAt { get; set; }

		bool RunNow();

		DateTime NextUpdate();
	}
}
