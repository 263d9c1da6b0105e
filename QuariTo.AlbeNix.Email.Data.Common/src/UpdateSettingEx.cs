using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Update setting object for scheduled updates.
    /// </summary>
    [Serializable]
    public class UpdateSettingEx : UpdateSetting, IUpdateSettingEx, IXmlSerializable
    {
        private HourMinute _runAt;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateSettingEx"/> class.
        /// </summary>
        public UpdateSettingEx()
        {
            // The default run time is midnight, 00:00.
            _runAt = new HourMinute(0, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateSettingEx"/> class.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="interval">The interval.</param>
        /// <param name="lastUpdated">The last updated.</param>
        /// <param name="runAt">The run at.</param>
        public UpdateSettingEx(bool enable, TimeSpanEx interval,DateTime lastUpdated, HourMinute runAt)
            : base(enable, interval, lastUpdated)
        {
            _runAt = runAt;
        }

        #endregion

        /// <summary>
        /// Gets or sets the run at.
        /// </summary>
        /// <value>The run at.</value>
        public HourMinute RunAt
        {
            get { return _runAt; }
            set { _runAt = value; }
        }


        /// <summary>
        /// Determines if the update should be run now based on settings
        /// </summary>
        public bool RunNow()
        {
            // An update is due once the current time reaches the next scheduled time, so an
            // overdue schedule also counts as due.
            return (DateTime.Now >= this.NextUpdate());
        }

        /// <summary>
        /// Returns the next scheduled update datetime.
        /// </summary>
        /// <returns></returns>
        public DateTime NextUpdate()
        {
            // In Midnight mode the schedule is based on the calendar date of LastUpdated, not its
            // exact time, and is limited by RunAt.
            if (Interval.Operator == TimeSpanExOperatorEnum.Midnight)
            {
                // The start point is the current time cut down to the whole minute.
                DateTime retDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour,DateTime.Now.Minute,0);
                // The loop steps forward one minute at a time until three conditions hold: the
                // time is at or past LastUpdated's date plus the interval, the hour is at least
                // RunAt.Hour, and the minute is at least RunAt.Minutes. Example: last updated on
                // day 1, interval one day, RunAt 02:30, now day 2 at 01:10. The loop stops at day
                // 2, 02:30.
                while (
                    (new DateTime(LastUpdated.Date.Add(Interval.ToTimeSpan()).Ticks) > retDate) ||
                    (retDate.Hour < this.RunAt.Hour) ||
                     (retDate.Minute < this.RunAt.Minutes)
                )
                {
                    retDate = retDate.AddMinutes(1);
                }
                return retDate;
            }
            else
            {
                // With no previous update on record (MinValue), an update is due immediately.
                if (LastUpdated == DateTime.MinValue)
                    return DateTime.Now;
                else
                    return this.LastUpdated.Add(this.Interval.ToTimeSpan());
            }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface,
        /// you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom
        /// schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> 
        /// to the class.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation
        /// of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> 
        /// method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
                using (XmlChunkReader deserializationReader = new XmlChunkReader(reader))
                {
                    while (deserializationReader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (deserializationReader.Name)
                        {
                            case "Enable":
                                Enable = XmlConvert.ToBoolean(deserializationReader.ReadElementContentAsString());
                                break;
                            case "Interval":
                                // The TimeSpanEx value sits nested inside the "Interval" wrapper
                                // element; if it is missing, Interval keeps its current value.
                                if (deserializationReader.ReadToDescendant("TimeSpanEx"))
                                    Interval = (QuariTo.Common.TimeSpanEx)new XmlSerializer(typeof(QuariTo.Common.TimeSpanEx)).Deserialize(deserializationReader);
                                // This closes the "Interval" wrapper, so reading stays in step
                                // with WriteXml.
                                deserializationReader.ReadEndElement();
                                break;
                            case "LastUpdated":
                                // The local serialization mode matches WriteXml, so the round trip
                                // keeps local time.
                                LastUpdated = XmlConvert.ToDateTime(deserializationReader.ReadElementContentAsString(),XmlDateTimeSerializationMode.Local);
                                break;
                            case "RunAt":
                                if (deserializationReader.ReadToDescendant("HourMinute"))
                                    RunAt = (HourMinute)new XmlSerializer(typeof(HourMinute)).Deserialize(deserializationReader);
                                deserializationReader.ReadEndElement();
                                break;
                            default:
                                deserializationReader.Skip();
                                break;
                        }
                    }
                    deserializationReader.ReadEndElement();
                }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            using (XmlChunkWriter serializationWriter = new XmlChunkWriter(writer))
            {
                serializationWriter.WriteElementString("Enable", XmlConvert.ToString(this.Enable));
                serializationWriter.WriteStartElement("Interval");
                // Each nested value is written inside its own wrapper element, which is the layout
                // ReadXml expects.
                new XmlSerializer(typeof(TimeSpanEx)).Serialize(serializationWriter, this.Interval);
                serializationWriter.WriteEndElement();
                serializationWriter.WriteElementString("LastUpdated", XmlConvert.ToString(this.LastUpdated,XmlDateTimeSerializationMode.Local));
                serializationWriter.WriteStartElement("RunAt");
                new XmlSerializer(typeof(HourMinute)).Serialize(serializationWriter, this.RunAt);
                serializationWriter.WriteEndElement();
            }
        }

        #endregion
    }
}
