namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum ScheduleWeekDisplayEnum
	{
		/// <summary>
		/// Each value is the number of slots per hour: 1, 2 or 4.
		/// </summary>
		FullHour = 1,
		HalfHour = 2,
		QuarterHour = 4,
		// Names the callers use for the members above.
		FirstToLastDay = FullHour,
	}
}
