using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace QuariTo.Common
{
    public static class XmlUtils
    {
        public static XmlDocument LoadXmlDocument(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            return doc;
        }

        public static XmlDocument LoadXmlDocument(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            return doc;
        }

        public static XmlDocument LoadXmlDocumentXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        public static XslTransform LoadXslTransform(string fileName)
        {
            XslTransform xsl = new XslTransform();
            xsl.Load(fileName);
            return xsl;
        }

        /// <summary>
        /// Copies the reader's current node to the writer without its children: an element
        /// becomes a start tag with its attributes (closed at once if empty).
        /// </summary>
        public static void WriteShallowNode(XmlReader reader, XmlWriter writer)
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);
                    if (reader.IsEmptyElement) writer.WriteEndElement();
                    break;
                case XmlNodeType.Text: writer.WriteString(reader.Value); break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace: writer.WriteWhitespace(reader.Value); break;
                case XmlNodeType.CDATA: writer.WriteCData(reader.Value); break;
                case XmlNodeType.EntityReference: writer.WriteEntityRef(reader.Name); break;
                case XmlNodeType.XmlDeclaration:
                case XmlNodeType.ProcessingInstruction: writer.WriteProcessingInstruction(reader.Name, reader.Value); break;
                case XmlNodeType.DocumentType: writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value); break;
                case XmlNodeType.Comment: writer.WriteComment(reader.Value); break;
                case XmlNodeType.EndElement: writer.WriteFullEndElement(); break;
            }
        }
    }
}
