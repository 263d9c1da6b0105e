using System;
using System.Xml.Serialization;
using System.Xml;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Sender connection setting. GenericActionId is optional, and null means no action id is set.
    /// </summary>
    [Serializable]
    public class SenderConnection : ISenderConnection, IXmlSerializable
    {
        #region Fields

        private bool _enable;
        private int? _action;

        #endregion

        #region Constructor

        public SenderConnection()
            : this(false, null) { }

        public SenderConnection(bool enable, int? action)
        {
            _enable = enable;
            _action = action;
        }

        #endregion

        #region ISenderConnection Members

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

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            QuariTo.Common.XmlSerializationUtils.PopulateObject(reader, this);
        }

        /// <summary>
        /// The GenericActionId element is written only when it has a value, so a null id writes
        /// just "Enable". Reading it back relies on PopulateObject leaving the absent member as it
        /// is.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            using (QuariTo.Common.XmlChunkWriter w = new QuariTo.Common.XmlChunkWriter(writer))
            {
                // XmlConvert writes "true" or "false" in lower case, as XML Schema requires, not
                // the "True" that bool.ToString gives.
                w.WriteElementString("Enable", XmlConvert.ToString(Enable));
                if (GenericActionId.HasValue)
                {
                    w.WriteElementString("GenericActionId", XmlConvert.ToString(GenericActionId.Value));
                }
            }
        }
        #endregion
    }
}
