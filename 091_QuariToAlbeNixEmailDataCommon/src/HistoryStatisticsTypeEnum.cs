namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Time window that a set of statistics covers.
    /// </summary>
    public enum HistoryStatisticsTypeEnum
    {
        LastHour = 0,

        LastDay = 1,

        SinceStart = 2
    }
}
