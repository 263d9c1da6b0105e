namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// An enumeration of how the installation handles updating a rule each month.
    /// </summary>
    public enum RuleUpdateMonthTypeEnum
    {
        /// <summary>
        /// Update the rule on a certain day of the month.
        /// </summary>
        DayNumber = 0,
        /// <summary>
        /// Update the rule on a certain day of the week of a certain week of the month.
        /// </summary>
        DayOfMonth = 1,
        // names the callers use for the members above
        MonthDay = DayNumber,
        ByDate = DayNumber,
        Day = DayNumber,
        Date = DayNumber,
        MonthWeek = DayOfMonth,
        ByWeekday = DayOfMonth,
        Custom = DayOfMonth,
        Weekday = DayOfMonth
    }
}
