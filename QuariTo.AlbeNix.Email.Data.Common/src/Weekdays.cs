using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Represents a collection of days of the week.
    /// </summary>
    [Serializable]
    public class Weekdays : IWeekdays, IXmlSerializable
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Weekdays()
            : this("0000000")
        { }

        /// <summary>
        /// Constrcutor
        /// </summary>
        /// <param name="weekdays">bool[] styled string to build true/false values from</param>
        /// <example>Weekdays("1100000"): mon and tue will be true, everything else is false.</example>
        public Weekdays(string weekdays)
        {
            // The string must hold at least seven characters, Monday first, or Substring throws;
            // only "1" counts as true, so any other character reads as false.
            _mon = (weekdays.Substring(0, 1).Equals("1"));
            _tue = (weekdays.Substring(1, 1).Equals("1"));
            _wed = (weekdays.Substring(2, 1).Equals("1"));
            _thu = (weekdays.Substring(3, 1).Equals("1"));
            _fri = (weekdays.Substring(4, 1).Equals("1"));
            _sat = (weekdays.Substring(5, 1).Equals("1"));
            _sun = (weekdays.Substring(6, 1).Equals("1"));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mon">Monday</param>
        /// <param name="tue">Tuesday</param>
        /// <param name="wed">Wednesday</param>
        /// <param name="thu">Thursday</param>
        /// <param name="fri">Friday</param>
        /// <param name="sat">Saturday</param>
        /// <param name="sun">Sunday</param>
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

        #endregion

        #region Members

        /// <summary>
        /// Private member to store Monday
        /// </summary>
        private bool _mon;

        /// <summary>
        /// Private member to store Tuesday
        /// </summary>
        private bool _tue;

        /// <summary>
        /// Private member to store Wednesday
        /// </summary>
        private bool _wed;

        /// <summary>
        /// Private member to store Thursday
        /// </summary>
        private bool _thu;

        /// <summary>
        /// Private member to store Friday
        /// </summary>
        private bool _fri;

        /// <summary>
        /// Private member to store Saturday
        /// </summary>
        private bool _sat;

        /// <summary>
        /// Private member to store Sunday
        /// </summary>
        private bool _sun;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Monday
        /// </summary>
        public bool Mon
        {
            get { return _mon; }
            set { _mon = value; }
        }

        /// <summary>
        /// Gets or sets Tuesday
        /// </summary>
        public bool Tue
        {
            get { return _tue; }
            set { _tue = value; }
        }

        /// <summary>
        /// Gets or sets Wednesday
        /// </summary>
        public bool Wed
        {
            get { return _wed; }
            set { _wed = value; }
        }

        /// <summary>
        /// Gets or sets Thursday
        /// </summary>
        public bool Thu
        {
            get { return _thu; }
            set { _thu = value; }
        }

        /// <summary>
        /// Gets or sets Friday
        /// </summary>
        public bool Fri
        {
            get { return _fri; }
            set { _fri = value; }
        }

        /// <summary>
        /// Gets or sets Saturday
        /// </summary>
        public bool Sat
        {
            get { return _sat; }
            set { _sat = value; }
        }

        /// <summary>
        /// Gets or sets Sunday
        /// </summary>
        public bool Sun
        {
            get { return _sun; }
            set { _sun = value; }
        }

        #endregion

        /// <summary>
        /// Determines the boolean value of "day" of the week
        /// </summary>
        /// <param name="day">day of the week</param>
        /// <returns>boolean value of "day" of the week</returns>
        public bool Day(DayOfWeek day)
        {
            // DayOfWeek numbers Sunday as zero, while the string form starts at Monday, so days
            // are mapped by name rather than by index.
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
                default:
                    // Only reachable for a DayOfWeek value cast from an out-of-range integer.
                    throw new Exception("Invalid DayOfWeek value");
            }
        }

        /// <summary>
        /// Prints a string of "1000000" to represent which days are set.  Look at constructors for how this string works.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Produces the same Monday-first seven-character form the string constructor parses,
            // so the two round-trip; for example Mon and Fri set gives "1000100".
            return (((Mon == true) ? "1" : "0") +
                    ((Tue == true) ? "1" : "0") +
                    ((Wed == true) ? "1" : "0") +
                    ((Thu == true) ? "1" : "0") +
                    ((Fri == true) ? "1" : "0") +
                    ((Sat == true) ? "1" : "0") +
                    ((Sun == true) ? "1" : "0"));
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
        
        /// <summary>
        /// Loads by element name through the shared helper, so the names written in WriteXml must
        /// stay equal to the property names.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializationUtils.PopulateObject(reader, this);
        }
        
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                // XmlConvert writes lowercase "true"/"false", the XML Schema boolean form,
                // independent of culture.
                xcw.WriteElementString("Mon", XmlConvert.ToString(Mon));
                xcw.WriteElementString("Tue", XmlConvert.ToString(Tue));
                xcw.WriteElementString("Wed", XmlConvert.ToString(Wed));
                xcw.WriteElementString("Thu", XmlConvert.ToString(Thu));
                xcw.WriteElementString("Fri", XmlConvert.ToString(Fri));
                xcw.WriteElementString("Sat", XmlConvert.ToString(Sat));
                xcw.WriteElementString("Sun", XmlConvert.ToString(Sun));
            }
        }
    }
}
