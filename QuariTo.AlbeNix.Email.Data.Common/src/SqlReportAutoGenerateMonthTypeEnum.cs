namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SqlReportAutoGenerateMonthTypeEnum
	{
		/// <summary>
		/// DayNumber is 0, the default for an unset value.
		/// </summary>
		DayNumber = 0,
		DayOfMonth = 1,
		// Names the callers use for the members above.
		Day = DayNumber, Weekday = DayOfMonth,
	}
}
