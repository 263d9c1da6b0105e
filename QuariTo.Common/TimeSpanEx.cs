using System;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    /// <summary>
    /// Unit of a TimeSpanEx. The numbers are stored and used as combo indexes; the extra names
    /// are the ones callers use for the same unit.
    /// </summary>
    public enum TimeSpanExOperatorEnum
    {
        Seconds = 0,
        [XmlIgnore] None = Seconds,
        [XmlIgnore] Nothing = Seconds,
        [XmlIgnore] Equals = Seconds,
        Minutes = 1,
        [XmlIgnore] Minute = Minutes,
        Hours = 2,
        [XmlIgnore] Hour = Hours,
        /// <summary>Days; an update interval in days runs at a set time of day (Midnight).</summary>
        Days = 3,
        [XmlIgnore] Day = Days,
        [XmlIgnore] Midnight = Days,
        Weeks = 4,
        [XmlIgnore] Week = Weeks,
        /// <summary>Months, counted as 30 days by ToTimeSpan.</summary>
        Months = 5,
        [XmlIgnore] Month = Months
    }

    /// <summary>
    /// A length of time kept as a count of a unit, so that it is stored and shown as the user
    /// entered it ("3 weeks").
    /// </summary>
    [Serializable]
    public class TimeSpanEx
    {
        private TimeSpanExOperatorEnum _operator;
        private int _value;

        public TimeSpanEx() : this(TimeSpanExOperatorEnum.Seconds, 0) { }

        public TimeSpanEx(TimeSpanExOperatorEnum op, int value)
        {
            _operator = op;
            _value = value;
        }

        public TimeSpanExOperatorEnum Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public TimeSpan ToTimeSpan()
        {
            switch (_operator)
            {
                case TimeSpanExOperatorEnum.Minutes: return TimeSpan.FromMinutes(_value);
                case TimeSpanExOperatorEnum.Hours: return TimeSpan.FromHours(_value);
                case TimeSpanExOperatorEnum.Days: return TimeSpan.FromDays(_value);
                case TimeSpanExOperatorEnum.Weeks: return TimeSpan.FromDays(7.0 * _value);
                case TimeSpanExOperatorEnum.Months: return TimeSpan.FromDays(30.0 * _value);
                default: return TimeSpan.FromSeconds(_value);
            }
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", _value, _operator);
        }
    }
}
