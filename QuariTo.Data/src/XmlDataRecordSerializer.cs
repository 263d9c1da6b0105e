/*
 * Writes objects of a fixed type with XmlSerializer and reads them back through the type's own
 * ReadXml, which also receives a table.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;

namespace QuariTo.Data
{
    public class XmlDataRecordSerializer
    {
        private Type _type;

        public XmlDataRecordSerializer(Type type)
        {
            _type = type;
        }

        public void Serialize(XmlWriter writer, object o)
        {
            XmlSerializer serializer = new XmlSerializer(_type);
            serializer.Serialize(writer, o);
        }

        /// <summary>
        /// The type needs a public parameterless constructor and must implement
        /// IXmlDataRecordSerializable, or this throws.
        /// </summary>
        public Object Deserialize(XmlReader reader, BaseTable table)
        {
            var retval = Activator.CreateInstance(_type);
            (retval as IXmlDataRecordSerializable).ReadXml(reader, table);
            return retval;
        }
    }
}
