using System;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Rule update settings with the time of the last run; the form every rule holds.
    /// </summary>
    [Serializable()]
    public class RuleUpdateSettingsEx2 : RuleUpdateSettingsEx, IRuleUpdateSettingsEx2
    {
        private DateTime _lastRun;
        private object _additionalProperties;

        public RuleUpdateSettingsEx2()
        {
            _lastRun = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
        }

        public RuleUpdateSettingsEx2(IRuleUpdateSettingsEx settings, DateTime lastRun)
            : this(settings, settings.EmailSignature, lastRun)
        {
        }

        public RuleUpdateSettingsEx2(IRuleUpdateSettings settings, bool emailSignature, DateTime lastRun)
            : base(settings, emailSignature)
        {
            _lastRun = lastRun;
        }

        public RuleUpdateSettingsEx2(bool enabled, RuleUpdateTypeEnum type, IHourMinute start, IHourMinute end, IWeekdays days,
            DayOfWeek weekday, RuleUpdateMonthTypeEnum monthType, Int16 monthDay, MonthWeekEnum monthWeek, DayOfWeek monthWeekDay,
            IMonths months, bool emailSignature, DateTime lastRun)
            : base(enabled, type, start, end, days, weekday, monthType, monthDay, monthWeek, monthWeekDay, months, emailSignature)
        {
            _lastRun = lastRun;
        }

        public DateTime LastRun
        {
            get { return _lastRun; }
            set { _lastRun = value; }
        }

        public object AdditionalProperties
        {
            get { return _additionalProperties; }
            set { _additionalProperties = value; }
        }
    }
}
