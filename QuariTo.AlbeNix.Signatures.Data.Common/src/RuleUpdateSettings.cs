using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Define a class to house update settings for rules
    /// </summary>
    [Serializable()]
    public class RuleUpdateSetting : IRuleUpdateSettings
    {
        private bool _enabled;
        private RuleUpdateTypeEnum _type;
        private IHourMinute _start;
        private IHourMinute _end;
        private IWeekdays _days;
        private DayOfWeek _weekday;
        private RuleUpdateMonthTypeEnum _monthType;
        /// <summary>
        /// Kept as Int16. Range checks on the day number, such as 1 to 31, are not done here.
        /// </summary>
        private Int16 _monthDay;
        private MonthWeekEnum _monthWeek;
        private DayOfWeek _monthWeekDay;
        private IMonths _months;

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleUpdateSetting"/> class.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="type">The type.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="days">The days.</param>
        /// <param name="weekday">The weekday.</param>
        /// <param name="monthType">Type of the month.</param>
        /// <param name="monthDay">The month day.</param>
        /// <param name="monthWeek">The month week.</param>
        /// <param name="monthWeekDay">The month week day.</param>
        /// <param name="months">The months.</param>
        public RuleUpdateSetting(
            bool enabled,
            RuleUpdateTypeEnum type,
            IHourMinute start,
            IHourMinute end,
            IWeekdays days,
            DayOfWeek weekday,
            RuleUpdateMonthTypeEnum monthType,
            Int16 monthDay,
            MonthWeekEnum monthWeek,
            DayOfWeek monthWeekDay,
            IMonths months
            )
        {
            _enabled = enabled;
            _type = type;
            _start = start;
            _end = end;
            _days = days;
            _weekday = weekday;
            _monthType = monthType;
            _monthDay = monthDay;
            _monthWeek = monthWeek;
            _monthWeekDay = monthWeekDay;
            _months = months;
        }

        #region IRuleUpdateSettings Members

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IRuleUpdateSettingsEx"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public RuleUpdateTypeEnum Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the start.
        /// </summary>
        /// <value>The start.</value>
        public IHourMinute Start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }

        /// <summary>
        /// Gets or sets the end.
        /// </summary>
        /// <value>The end.</value>
        public IHourMinute End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        /// <summary>
        /// Gets or sets the days.
        /// </summary>
        /// <value>The days.</value>
        public IWeekdays Days
        {
            get
            {
                return _days;
            }
            set
            {
                _days = value;
            }
        }

        /// <summary>
        /// Gets or sets the weekday.
        /// </summary>
        /// <value>The weekday.</value>
        public DayOfWeek Weekday
        {
            get
            {
                return _weekday;
            }
            set
            {
                _weekday = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the month.
        /// </summary>
        /// <value>The type of the month.</value>
        public RuleUpdateMonthTypeEnum MonthType
        {
            get
            {
                return _monthType;
            }
            set
            {
                _monthType = value;
            }
        }

        /// <summary>
        /// Gets or sets the month day.
        /// </summary>
        /// <value>The month day.</value>
        public Int16 MonthDay
        {
            get
            {
                return _monthDay;
            }
            set
            {
                _monthDay = value;
            }
        }

        /// <summary>
        /// Gets or sets the month week.
        /// </summary>
        /// <value>The month week.</value>
        public MonthWeekEnum MonthWeek
        {
            get
            {
                return _monthWeek;
            }
            set
            {
                _monthWeek = value;
            }
        }

        /// <summary>
        /// Gets or sets the month week day.
        /// </summary>
        /// <value>The month week day.</value>
        public DayOfWeek MonthWeekDay
        {
            get
            {
                return _monthWeekDay;
            }
            set
            {
                _monthWeekDay = value;
            }
        }

        /// <summary>
        /// Gets or sets the months.
        /// </summary>
        /// <value>The months.</value>
        public IMonths Months
        {
            get
            {
                return _months;
            }
            set
            {
                _months = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Define a class to house update settings for rules
    /// </summary>
    [Serializable()]
    public class RuleUpdateSettingsEx : RuleUpdateSetting, IRuleUpdateSettingsEx
    {
        private bool _emailSignature;

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleUpdateSettingsEx"/> class.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="emailSignature">if set to <c>true</c> [email signature].</param>
        public RuleUpdateSettingsEx(
            IRuleUpdateSettings settings,
            bool emailSignature
            )
            : this(
                settings.Enabled,
                settings.Type,
                settings.Start,
                settings.End,
                settings.Days,
                settings.Weekday,
                settings.MonthType,
                settings.MonthDay,
                settings.MonthWeek,
                settings.MonthWeekDay,
                settings.Months,
                emailSignature
                )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleUpdateSettingsEx"/> class.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        /// <param name="type">The type.</param>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="days">The days.</param>
        /// <param name="weekday">The weekday.</param>
        /// <param name="monthType">Type of the month.</param>
        /// <param name="monthDay">The month day.</param>
        /// <param name="monthWeek">The month week.</param>
        /// <param name="monthWeekDay">The month week day.</param>
        /// <param name="months">The months.</param>
        /// <param name="emailSignature">if set to <c>true</c> [email signature].</param>
        public RuleUpdateSettingsEx(
            bool enabled,
            RuleUpdateTypeEnum type,
            IHourMinute start,
            IHourMinute end,
            IWeekdays days,
            DayOfWeek weekday,
            RuleUpdateMonthTypeEnum monthType,
            Int16 monthDay,
            MonthWeekEnum monthWeek,
            DayOfWeek monthWeekDay,
            IMonths months,
            bool emailSignature
            )
            : base(
                enabled,
                type,
                start,
                end,
                days,
                weekday,
                monthType,
                monthDay,
                monthWeek,
                monthWeekDay,
                months
                )
        {
            // This is the only field added on top of the base schedule. Every constructor ends up
            // here.
            _emailSignature = emailSignature;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleUpdateSettingsEx"/> class.
        /// </summary>
        public RuleUpdateSettingsEx()
            : this(
                false,
                RuleUpdateTypeEnum.Daily,
                new HourMinute("0000"),
                new HourMinute("0000"),
                new Weekdays("1111111"),
                DayOfWeek.Monday,
                RuleUpdateMonthTypeEnum.DayNumber,
                1,
                MonthWeekEnum.First,
                DayOfWeek.Monday,
                new Months("111111111111"),
                false
                )
        {
        }

        #region IRuleUpdateSettingsEx Members

        /// <summary>
        /// Gets or sets the determines if we should email the signature files.
        /// </summary>
        /// <value><c>true</c> if [email signature]; otherwise, <c>false</c>.</value>
        public bool EmailSignature
        {
            get
            {
                return _emailSignature;
            }
            set
            {
                _emailSignature = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Define a class to house update settings for signature updates
    /// </summary>
    [Serializable()]
    public class UpdateSetting : IUpdateSetting
    {
        private bool _enable;
        private TimeSpanEx _interval;
        private DateTime _lastUpdated;

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateSetting"/> class.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="interval">The interval.</param>
        /// <param name="lastUpdated">The last updated.</param>
        public UpdateSetting(bool enable, TimeSpanEx interval, DateTime lastUpdated)
        {
            _enable = enable;
            _interval = interval;
            // Stored as given, so its DateTimeKind is whatever the caller supplied. Whoever
            // compares it with the current time must use the same kind.
            _lastUpdated = lastUpdated;
        }

        #region IUpdateSetting Members

        /// <summary>
        /// Gets or sets the determines if the updates are enabled.
        /// </summary>
        /// <value><c>true</c> if enable; otherwise, <c>false</c>.</value>
        public bool Enable
        {
            get
            {
                return _enable;
            }
            set
            {
                _enable = value;
            }
        }

        /// <summary>
        /// Gets or sets the interval at which the updates will be performed.
        /// </summary>
        /// <value>The interval.</value>
        public TimeSpanEx Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the last time the updates were performed.
        /// </summary>
        /// <value>The last updated.</value>
        public DateTime LastUpdated
        {
            get
            {
                return _lastUpdated;
            }
            set
            {
                _lastUpdated = value;
            }
        }
        #endregion
    }
}
