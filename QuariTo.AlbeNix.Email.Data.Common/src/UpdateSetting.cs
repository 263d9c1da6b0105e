using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Represents a Update setting that can be serialized to XML and subsequently
    /// deserialized from XML.
    /// </summary>
    [Serializable]
    public class UpdateSetting : IUpdateSetting, IXmlSerializable
    {
        #region Field(s)

        private bool _enable;
        private TimeSpanEx _interval;
        private DateTime _lastUpdated;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// This constructor create an instance of the UpdateSetting class.
        /// </summary>
        public UpdateSetting()
            : this(false, new TimeSpanEx(TimeSpanExOperatorEnum.Days, 0), System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime)
        {
        }

        /// <summary>
        /// This constructor create an instance of the UpdateSetting class.
        /// </summary>
        public UpdateSetting(bool enable, TimeSpanEx interval, DateTime lastUpdated)
        {
            _enable = enable;
            _interval = interval;
            _lastUpdated = lastUpdated;
        }

        #endregion

        #region Public Property

          /// <summary>
        /// If set to true the UpdateSetting is enabled
        /// </summary>
        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }
        /// <summary>
        /// Specifies the Interval on when it should run next.
        /// </summary>
        public TimeSpanEx Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        /// <summary>
        /// Specifies the last the UpdateSetting was run 
        /// </summary>
        public DateTime LastUpdated
        {
            get { return _lastUpdated; }
            set { _lastUpdated = value; }
        }

        #endregion

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Reads only when the reader is positioned on an element. Otherwise nothing is
            // consumed and the defaults stay in place.
            if (reader.MoveToContent() == System.Xml.XmlNodeType.Element)
            {
                using (XmlChunkReader xmlReader = new XmlChunkReader(reader))
                {
                    // Children can come in any order. An unknown element is skipped whole, including
                    // its content, so the loop keeps going until it reaches the closing tag.
                    while (xmlReader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "Enable":
                                Enable = XmlConvert.ToBoolean(xmlReader.ReadElementContentAsString());
                                break;
                            case "Interval":
                                // The interval is wrapped in an Interval element. If there is no
                                // nested TimeSpanEx, the old Interval value is kept, and the
                                // wrapper is still closed afterwards.
                                if (xmlReader.ReadToDescendant("TimeSpanEx"))
                                {
                                    Interval = (TimeSpanEx)new XmlSerializer(typeof(TimeSpanEx)).Deserialize(xmlReader);
                                }
                                xmlReader.ReadEndElement();
                                break;
                            case "LastUpdated":
                                // Parsed as local time, matching the mode WriteXml uses.
                                LastUpdated = XmlConvert.ToDateTime(xmlReader.ReadElementContentAsString(), XmlDateTimeSerializationMode.Local);
                                break;
                            default:
                                xmlReader.Skip();
                                break;
                        }
                    }
                    // Consumes the closing tag of the whole setting, so the outer reader continues
                    // with the next sibling.
                    xmlReader.ReadEndElement();
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteElementString("Enable", XmlConvert.ToString(Enable));
                xmlWriter.WriteStartElement("Interval");
                new XmlSerializer(typeof(TimeSpanEx)).Serialize(xmlWriter, Interval);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteElementString("LastUpdated", XmlConvert.ToString(LastUpdated, XmlDateTimeSerializationMode.Local));
            }
        }
        #endregion


    }
}
