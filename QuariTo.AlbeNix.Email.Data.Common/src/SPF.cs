/*
 * Holds one on/off switch and three optional generic-action ids, one each for hard fail, soft fail
 * and none/neutral results, all freely settable. Reading is handed to
 * XmlSerializationUtils.PopulateObject. Writing emits Enable always and each action id only when
 * it has a value.
 */
using System;
using System.Xml;
using QuariTo.Common;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class SPF : ISPF,IXmlSerializable
    {
        private bool _enable;
        private int? _hardFailAction;
        private int? _softFailAction;
        private int? _noneNeutralAction;

        /// <summary>
        /// The default is disabled, with no action id set for any result.
        /// </summary>
        public SPF() : this(false, null, null, null) { }
        public SPF(bool enable, int? hardFailAction, int? softFailAction, int? noneNeutralAction)
        {
            _enable = enable;
            _hardFailAction = hardFailAction;
            _softFailAction = softFailAction;
            _noneNeutralAction = noneNeutralAction;
        }

        public bool Enable { get { return _enable; } set { _enable = value; } }
        public int? HardFailGenericActionId { get { return _hardFailAction; } set { _hardFailAction = value; } }
        public int? SoftFailGenericActionId { get { return _softFailAction; } set { _softFailAction = value; } }
        public int? NoneNeutralGenericActionId { get { return _noneNeutralAction; } set { _noneNeutralAction = value; } }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema() { return null; }
        public void ReadXml(XmlReader reader)
        {
            // Reading goes through the shared PopulateObject helper instead of a hand-written
            // element loop. The element names WriteXml emits are the property names, such as
            // HardFailGenericActionId, not the field names.
            XmlSerializationUtils.PopulateObject(reader, this);
        }
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteElementString("Enable", XmlConvert.ToString(Enable));
                // Ids without a value are left out rather than written empty. For example,
                // SPF(true, 3, null, null) writes Enable "true" and HardFailGenericActionId "3"
                // and nothing more.
                if (HardFailGenericActionId != null)
                    cw.WriteElementString("HardFailGenericActionId", XmlConvert.ToString(HardFailGenericActionId.Value));
                if (SoftFailGenericActionId != null)
                    cw.WriteElementString("SoftFailGenericActionId", XmlConvert.ToString(SoftFailGenericActionId.Value));
                if (NoneNeutralGenericActionId != null)
                    cw.WriteElementString("NoneNeutralGenericActionId", XmlConvert.ToString(NoneNeutralGenericActionId.Value));
            }
        }

        #endregion
    }
}
