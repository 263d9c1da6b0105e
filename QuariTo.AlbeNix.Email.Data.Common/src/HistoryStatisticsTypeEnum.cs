namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Time window that a set of statistics covers.
    /// </summary>
    public enum HistoryStatisticsTypeEnum
    {
        LastHour = 0,

        LastDay = 1,

        SinceStart = 2,
		// Names the callers use for the members above.
		Hour = LastHour, Day = LastDay, OneDay = LastDay,
		// Periods with no member: the history keeps them beside the day, and only hours and days roll over.
		OneMonth = 1003, OneWeek = 1004,
    }
}
