/*
 * Schedule settings for a rule: an on/off switch and a type, start and end times of day, and the
 * day choices. These are a weekday set, a single weekday, a month type with either a day number or
 * a week and weekday, and a set of months.
 */
using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IRuleUpdateSettings
    {
        bool Enabled
        {
            get;
            set;
        }
        RuleUpdateTypeEnum Type
        {
            get;
            set;
        }
        IHourMinute Start
        {
            get;
            set;
        }
        IHourMinute End
        {
            get;
            set;
        }
        IWeekdays Days
        {
            get;
            set;
        }
        DayOfWeek Weekday
        {
            get;
            set;
        }
        RuleUpdateMonthTypeEnum MonthType
        {
            get;
            set;
        }
        short MonthDay
        {
            get;
            set;
        }
        MonthWeekEnum MonthWeek
        {
            get;
            set;
        }
        DayOfWeek MonthWeekDay
        {
            get;
            set;
        }
        IMonths Months
        {
            get;
            set;
        }
    }
}
