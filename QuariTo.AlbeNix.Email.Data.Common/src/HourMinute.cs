using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using QuariTo.Data.Common;
using QuariTo.Common;


namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Represents a hour and minutes pair that can be serialized to XML and subsequently
    /// deserialized from XML.
    /// </summary>
    [Serializable]
    public class HourMinute : IHourMinute, IXmlSerializable
    {
        #region Field(s)

        private short _hour;
        private short _minute;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// This constructor create an instance of the HourMinute class.
        /// </summary>
        public HourMinute()
            : this(0, 0)
        {
        }

        /// <summary>
        /// This constructor create an instance of the HourMinute class.
        /// </summary>
        /// <param name="hourMinute">A string value of 4 char length of the format HHMM. Will be parsed
        /// into an Int16 hour and minute structure.</param>
        public HourMinute(string hourMinute)
        {
            // Expects at least four characters: the first two parse as the hour and the next two
            // as the minutes, so "0930" gives 9 and 30. A shorter string throws, and the values
            // are not range-checked.
            _hour = Convert.ToInt16(hourMinute.Substring(0, 2));
            _minute = Convert.ToInt16(hourMinute.Substring(2, 2));
        }

        /// <summary>
        /// This constructor create an instance of the HourMinute class.
        /// </summary>
        /// <param name="hour">Specify the hour (e.g. 12)</param>
        /// <param name="minute">Specify the minutes (e.g. 15)</param>
        public HourMinute(Int16 hour, Int16 minute)
        {
            _hour = hour;
            _minute = minute;
        }
        #endregion

        #region Public Property

        /// <summary>
        /// Specifies the hour (e.g. 12)
        /// </summary>
        public Int16 Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        /// <summary>
        /// Specifies the minutes (e.g. 15)
        /// </summary>
        public Int16 Minutes
        {
            get { return _minute; }
            set { _minute = value; }
        }

        #endregion

        #region Public Method(s)

        /// <summary>
        /// The ToString method implementation.
        /// </summary>
        /// <returns>A string value of the format HHMM</returns>
        public override string ToString()
        {
            // Pads each part to two digits, so 9:05 becomes "0905". This is the same HHMM form the
            // string constructor reads back.
            return Hour.ToString("00") + Minutes.ToString("00");
        }

        /// <summary>
        /// Converts the HourMinute object to a DateTime object
        /// </summary>
        /// <returns>A DateTime object generated from the HourMinute object.</returns>
        public DateTime ToDateTime()
        {
            DateTime now = DateTime.Now;

            // Uses today's date with seconds set to zero. An hour above 23 or a minute above 59
            // throws here.
            return new DateTime(now.Year, now.Month, now.Day, (int)_hour, (int)_minute, 0);
        }
        #endregion


        #region IXmlSerializable Members
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializationUtils.PopulateObject(reader, this);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes Hour and Minutes as child elements, in that order. ReadXml must be able to
            // read back these element names.
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteElementString("Hour", Hour.ToString());
                xmlWriter.WriteElementString("Minutes", Minutes.ToString());
            }
        }
        #endregion


    }
}
