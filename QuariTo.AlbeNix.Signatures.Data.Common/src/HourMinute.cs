/*
 * Holds a time of day as hour and minute, read from or printed as a four-digit HHmm string, and
 * placed on today's date by ToDateTime.
 */
using System;
using QuariTo.AlbeNix.Signatures.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable]
    public class HourMinute : IHourMinute
    {
        #region members
        private short _hour;
        private short _minute;
        #endregion

        #region constructors
        /// <summary>
        /// Takes the first two characters as the hour and the next two as the minute, so "0930"
        /// gives 9 and 30; a string shorter than four characters, or one with non-digits there,
        /// throws.
        /// </summary>
        public HourMinute(string hourMinute)
        {
            _hour = Convert.ToInt16(hourMinute.Substring(0, 2));
            _minute = Convert.ToInt16(hourMinute.Substring(2, 2));
        }
        public HourMinute(short hour, short minute)
        {
            _hour = hour;
            _minute = minute;
        }
        #endregion

        #region properties
        public short Hour
        {
            get
            {
                return _hour;
            }
        }
        public short Minutes
        {
            get
            {
                return _minute;
            }
        }
        #endregion

        #region methods
        public override string ToString()
        {
            // Pads both parts to two digits, so 9 and 5 give "0905", the same form the string
            // constructor reads.
            return Hour.ToString("00") + Minutes.ToString("00");
        }
        public DateTime ToDateTime()
        {
            DateTime today = DateTime.Now;
            // Uses the local current date with seconds at zero; an hour above 23 or a minute above
            // 59 makes the DateTime constructor throw.
            return new DateTime(today.Year, today.Month, today.Day, _hour, _minute, 0);
        }
        #endregion
    }
}
