/*
 * Keeps an enable flag and an optional generic action id behind the IMxLookup properties and moves
 * them to and from XML, reading through a shared population helper and writing one element per
 * value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable()]
    public class MxLookup : IMxLookup, IXmlSerializable
    {
        private bool _enable;
        private int? _action;

        #region Constructors

        /// <summary>
        /// A new instance starts disabled with no action id.
        /// </summary>
        public MxLookup()
            : this(false, null)
        { }
        public MxLookup(bool enable, int? action)
        {
            _enable = enable;
            _action = action;
        }

        #endregion

        #region Implementation of IMxLookup

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }
        public int? GenericActionId
        {
            get { return _action; }
            set { _action = value; }
        }

        #endregion

        #region Implementation of IXmlSerializable

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        public void ReadXml(XmlReader reader)
        {
            XmlSerializationUtils.PopulateObject(reader, this);
        }
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteElementString("Enable", XmlConvert.ToString(Enable));
                // A null id writes no GenericActionId element, so the absence of that element is
                // how a missing action is represented; Enable is written every time.
                if (GenericActionId != null)
                    batchWriter.WriteElementString("GenericActionId", XmlConvert.ToString(GenericActionId.Value));
            }
        }

        #endregion
    }
}
