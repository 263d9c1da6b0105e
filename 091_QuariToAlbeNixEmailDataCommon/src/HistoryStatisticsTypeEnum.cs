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
		// Names the callers use that the members above lack.
		Day = 1000, Hour = 1001, OneDay = 1002, OneMonth = 1003, OneWeek = 1004,
    }
}
