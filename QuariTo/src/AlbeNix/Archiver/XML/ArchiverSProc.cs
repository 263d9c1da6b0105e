/*
 * Describes a stored-procedure call as XML. It has the component and date attributes, an archiver
 * name, and a COMMAND element with a type, a name and a list of VARIABLE entries. Each variable
 * keeps its value as UTF-8 bytes that are serialized as base64, and the string VALUE property
 * converts in both directions. Static helpers find SPROC nodes under ROOT and deserialize them
 * through XMLExImp.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions

    [System.Xml.Serialization.XmlRootAttribute("SPROC", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.ArchiverSProc")]
    [Serializable()]public class ArchiverSProc
    {
        public static readonly string XPath = "//ROOT/SPROC";

        [XmlAttributeAttribute("component", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string component;

        [XmlAttributeAttribute("date", DataType = "dateTime", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DateTime date;

        [XmlElementAttribute("ArchiverName", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ArchiverName;

        /*
         * Commandobjekteigenschaften werden in Klasse Command gekapselt.  
         * 
         */
        public Command COMMAND = new Command();

        /// <summary>
        /// The root name applies only when a Variable is serialized on its own; inside Command the
        /// name comes from the element attribute on the array.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute("VARIABLE", IsNullable = false)]
        public class Variable
        {
            [XmlAttributeAttribute("name", DataType = "string", AttributeName = "name")]
            public string name;

            /// <summary>
            /// length is stored separately from the value and is not checked against the value's
            /// byte count.
            /// </summary>
            [XmlAttributeAttribute("length", DataType = "int", AttributeName = "length")]
            public Int32 length;

            [XmlAttributeAttribute("encoding", AttributeName = "encoding")]
            public XmlValueEncodingTypeEnum encoding;

            /// <summary>
            /// Serialized as base64. For example, the string "abc" becomes bytes 61 62 63 and the
            /// element text "YWJj".
            /// </summary>
            [XmlElementAttribute("VALUE", DataType = "base64Binary")]
            public byte[] _VALUE;

            /// <summary>
            /// string based property to be set in schema-valid contruct.
            /// </summary>
            [XmlIgnore]
            public string VALUE { get { return _VALUE == null ? "" : UTF8Encoding.UTF8.GetString(_VALUE); }
                                  // Setting null stores an empty array and reading null returns
                                  // "", so a null value comes back as an empty string.
                                  set { _VALUE = value != null ? UTF8Encoding.UTF8.GetBytes(value) : new byte[0]; } }

            [XmlAttributeAttribute("type", AttributeName = "type")]
            public XmlVariableTypeEnum type;

            [XmlAttributeAttribute("direction", AttributeName = "direction")]
            public XmlVariableDirectionEnum direction;

            public Variable() { }
            public Variable(string _name, Int32 _length, XmlValueEncodingTypeEnum _encoding, string Value, XmlVariableTypeEnum _type, XmlVariableDirectionEnum _direction) 
            {
                // The value is assigned through the VALUE property, so it is converted to UTF-8
                // bytes just as in the setter.
                name = _name; length = _length; encoding = _encoding; this.VALUE = Value; type = _type;  direction = _direction;
            }
        }

        public class Command
        {
            [XmlAttributeAttribute("type", AttributeName = "type")]
            public XmlCommandTypeEnum type;

            [XmlAttributeAttribute("name", DataType = "string", AttributeName = "name")]
            public string name;

            /// <summary>
            /// Array items are written directly as repeated VARIABLE elements inside COMMAND, with
            /// no wrapping element.
            /// </summary>
            [XmlElementAttribute("VARIABLE")]
            public Variable[] VARIABLE;
        }


        /// <summary>
        /// Returns null for a null document and otherwise deserializes the first SPROC node only.
        /// </summary>
        public static ArchiverSProc LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(ArchiverSProc.XPath);

            return (ArchiverSProc)XMLExImp.FromNode(typeof(ArchiverSProc), xmlnode);
        }
        /// <summary>
        /// One object per matching SPROC node in document order; an empty list when there are none.
        /// </summary>
        public static List<ArchiverSProc> LoadAllFromXml(XmlDocument xmldoc)
        {
            List<ArchiverSProc> sprocs = new List<ArchiverSProc>();

            foreach (XmlNode node in xmldoc.SelectNodes(ArchiverSProc.XPath))
            {
                sprocs.Add((ArchiverSProc)XMLExImp.FromNode(typeof(ArchiverSProc), node));
            }

            return sprocs;
        }
        /// <summary>
        /// A null document counts as having no SPROC entry.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(ArchiverSProc.XPath) != null);
        }
    }
    #endregion
}
