/*
 * A long counter that hands out consecutive values by pre-incrementing CurrentValue and stamps the
 * time of each call. WriteXml saves StartAt and CurrentValue, while reading is delegated to
 * XmlSerializationUtils.PopulateObject.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable()]
    public class MergeFieldCounterUnique : IMergeFieldCounter, IXmlSerializable
    {
        private DateTime _lastUpdated;
        private long _startAt;
        private long _currValue;

        public MergeFieldCounterUnique() : this(1)
        {
        }

        public MergeFieldCounterUnique(int startAt)
        {
            _startAt = startAt;
            // Starts one below startAt so the first GetNextValue returns startAt itself; for
            // example, startAt 100 yields 100, then 101.
            _currValue = startAt - 1;
        }

        /// <summary>
        /// currValue is taken as the last value already issued, so (1, 41) makes the next call
        /// return 42.
        /// </summary>
        public MergeFieldCounterUnique(int startAt, int currValue)
        {
            _startAt = startAt;
            _currValue = currValue;
        }

        public long StartAt
        {
            get
            {
                return _startAt;
            }
            set
            {
                _startAt = value;
            }
        }

        public long CurrentValue
        {
            get
            {
                return _currValue;
            }
            set
            {
                _currValue = value;
            }
        }

        /// <summary>
        /// Pre-increments from one below the start, so a counter started at 1 returns 1, then 2.
        /// </summary>
        public long GetNextValue()
        {
            _lastUpdated = DateTime.Now;
            return ++_currValue;
        }

        #region "IXmlSerializable methods"
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // PopulateObject is given this instance to fill from the reader.
            XmlSerializationUtils.PopulateObject(reader, this);
        }

        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteElementString("StartAt", XmlConvert.ToString(this.StartAt));
                // The field holds the last value issued, not the next one.
                xml.WriteElementString("CurrentValue", XmlConvert.ToString(this._currValue));
            }
        }
        #endregion
   }
}
