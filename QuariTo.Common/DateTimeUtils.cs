using System;
using System.Globalization;

namespace QuariTo.Common
{
    /// <summary>Which week of a month (as chosen for monthly schedules).</summary>
    public enum MonthWeekEnum
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
        Last = 4
    }

    public static class DateTimeUtils
    {
        private static readonly string[] _formats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };

        /// <summary>
        /// Parses a stored date "yyyyMMddHHmmss" (also "yyyyMMddHHmm" and "yyyyMMdd");
        /// DateTime.MinValue when the text is empty or not a date.
        /// </summary>
        public static DateTime StrDateToDate(string s)
        {
            DateTime d;
            if (!string.IsNullOrEmpty(s) && DateTime.TryParseExact(s.Trim(), _formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d;
            return DateTime.MinValue;
        }

        /// <summary>
        /// The week of the month the date's weekday falls in: days 1-7 First, 8-14 Second,
        /// 15-21 Third, 22-28 Fourth, 29-31 Last.
        /// </summary>
        public static MonthWeekEnum GetWeekMonth(DateTime date)
        {
            return (MonthWeekEnum)Math.Min((date.Day - 1) / 7, (int)MonthWeekEnum.Last);
        }

        /// <summary>A stored weekday number, 0 for Monday through 6 for Sunday.</summary>
        public static DayOfWeek WeekDayIntToDayOfWeek(int day)
        {
            return (DayOfWeek)(((day % 7) + 8) % 7);
        }

        /// <summary>The weekday's English abbreviation ("Mon"), as RFC 2822 dates write it.</summary>
        public static string GetEnglishDayOfWeek(this DateTime date)
        {
            return date.ToString("ddd", CultureInfo.InvariantCulture);
        }

        /// <summary>The month's English abbreviation ("Jan"), as RFC 2822 dates write it.</summary>
        public static string GetEnglishMonthShortName(this DateTime date)
        {
            return date.ToString("MMM", CultureInfo.InvariantCulture);
        }
    }

    public static class MathUtils
    {
        /// <summary>value as a whole percentage of total, kept within 0..100 (0 when total is 0).</summary>
        public static int GetPercentage(int value, int total)
        {
            if (total <= 0) return 0;
            long p = (long)value * 100 / total;
            return (int)Math.Max(0, Math.Min(100, p));
        }
    }
}
