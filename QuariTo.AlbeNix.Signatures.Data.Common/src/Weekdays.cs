/*
 * Holds which of the seven weekdays are active, as one flag per day that can also be set on its
 * own. The flags convert to and from a seven-character string of "1" and "0" ordered Monday to
 * Sunday. The string constructor and ToString use the same order, so an object built from
 * "1111100" prints "1111100" again. Day picks the flag that matches a DayOfWeek.
 */
using System;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Represents the active days when filtering is scheduled
    /// </summary>
    [Serializable]
    public class Weekdays : IWeekdays
    {
        private bool _mon;
        private bool _tue;
        private bool _wed;
        private bool _thu;
        private bool _fri;
        private bool _sat;
        private bool _sun;

        public Weekdays(string weekdays)
        {
            // Only the first seven characters are read, and any character other than "1" is false:
            // "1111100" makes Monday to Friday active and the weekend inactive. A shorter string
            // makes Substring throw ArgumentOutOfRangeException, and extra characters are ignored.
            _mon = weekdays.Substring(0, 1).Equals("1");
            _tue = weekdays.Substring(1, 1).Equals("1");
            _wed = weekdays.Substring(2, 1).Equals("1");
            _thu = weekdays.Substring(3, 1).Equals("1");
            _fri = weekdays.Substring(4, 1).Equals("1");
            _sat = weekdays.Substring(5, 1).Equals("1");
            _sun = weekdays.Substring(6, 1).Equals("1");
        }

        public Weekdays(bool mon, bool tue, bool wed, bool thu, bool fri, bool sat, bool sun)
        {
            _mon = mon;
            _tue = tue;
            _wed = wed;
            _thu = thu;
            _fri = fri;
            _sat = sat;
            _sun = sun;
        }

        public bool Mon
        {
            get
            {
                return _mon;
            }
            set
            {
                _mon = value;
            }
        }
        public bool Tue
        {
            get
            {
                return _tue;
            }
            set
            {
                _tue = value;
            }
        }
        public bool Wed
        {
            get
            {
                return _wed;
            }
            set
            {
                _wed = value;
            }
        }
        public bool Thu
        {
            get
            {
                return _thu;
            }
            set
            {
                _thu = value;
            }
        }
        public bool Fri
        {
            get
            {
                return _fri;
            }
            set
            {
                _fri = value;
            }
        }
        public bool Sat
        {
            get
            {
                return _sat;
            }
            set
            {
                _sat = value;
            }
        }
        public bool Sun
        {
            get
            {
                return _sun;
            }
            set {
                _sun = value;
            }
        }

        public bool Day(DayOfWeek day)
        {
            switch (day)
            {
                case DayOfWeek.Monday:
                    return _mon;
                case DayOfWeek.Tuesday:
                    return _tue;
                case DayOfWeek.Wednesday:
                    return _wed;
                case DayOfWeek.Thursday:
                    return _thu;
                case DayOfWeek.Friday:
                    return _fri;
                case DayOfWeek.Saturday:
                    return _sat;
                case DayOfWeek.Sunday:
                    return _sun;
            }
            // Only a value outside the seven DayOfWeek members gets here.
            throw new Exception("Invalid DayOfWeek value");
        }

        public override string ToString()
        {
            // Monday comes first, matching the string constructor rather than DayOfWeek, whose
            // numbering starts at Sunday.
            return (Mon ? "1" : "0") + (Tue ? "1" : "0") + (Wed ? "1" : "0") + (Thu ? "1" : "0") + (Fri ? "1" : "0") + (Sat ? "1" : "0") + (Sun ? "1" : "0");
        }
    }
}
