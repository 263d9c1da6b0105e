/*
 * Converts objects to and from XML with XmlSerializer. The document forms wrap the serialized
 * element under ROOT behind a UTF-8 declaration, and FromDocument and FromNode reverse this.
 * ReplaceNode swaps a serialized element into an existing ROOT document, and Transform applies an
 * XSLT supplied as text. Most methods catch failures instead of throwing, so callers can get null
 * or partial results.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
    public static class XMLExImp
    {
        /// <param name="type">Type of object to serialize</param>
        /// <param name="obj">Instance of object to serialize</param>
        public static XmlNode ToNode2(Type type, object obj)
        {
            if (obj == null)
            {
                return null;
            }

            // Serializes into a byte stream and rewinds it before loading. If serialization fails,
            // the document is never loaded and null is returned after the report.
            MemoryStream objStream = new MemoryStream();
            XmlSerializer serial = new XmlSerializer(type);
            XmlDocument xmlDoc = new XmlDocument();
            
            try
            {
                serial.Serialize(objStream, obj);
                objStream.Position = 0;
                xmlDoc.Load(objStream);
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return xmlDoc.DocumentElement;
        }

        public static XmlNode ToNode(Type type, object obj)
        {
            if (obj == null)
            {
                return null;
            }

            XmlSerializer serial = new XmlSerializer(type);
            StringBuilder objString = new StringBuilder();
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                serial.Serialize(new StringWriter(objString), obj);
                xmlDoc.LoadXml(objString.ToString());
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return xmlDoc.DocumentElement;
        }

        /// <summary>
        /// Removes every /ROOT child with the serialized element's name, for example every
        /// NOTIFICATION_EMAIL for a NotificationEmail, then appends an imported copy to the
        /// document element. Errors, including a null object, are swallowed without a report. The
        /// node returned is the unimported one, not the copy in xmlDoc.
        /// </summary>
        public static XmlNode ReplaceNode(Type type, object obj, XmlDocument xmlDoc)
        {
            XmlNode xn = ToNode(type,obj);
            //delete old nodes
            try
            {
                string xpath = @"/ROOT/" + xn.Name;
                XmlNode nodeParent;
                foreach (XmlNode n in xmlDoc.SelectNodes(xpath))
                {
                    nodeParent = n.ParentNode;
                    nodeParent.RemoveChild(n);
                }
                //add new node
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xn, true));
            }
            catch
            { }

            return xn;
        }

        /// <summary>
        /// Builds &lt;?xml version="1.0" encoding="utf-8"?&gt;&lt;ROOT&gt;...&lt;/ROOT&gt; with the
        /// serialized object as the only child, which is the layout FromDocument and
        /// NotificationEmail.XPath expect.
        /// </summary>
        public static XmlDocument ToDocument(Type type, object obj)
        {
            if (obj == null)
            {
                return null;
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, String.Empty));
            doc.AppendChild(doc.CreateElement("ROOT"));
            doc.DocumentElement.AppendChild(doc.ImportNode(ToNode(type, obj), true));
            return doc;
        }

        public static object FromDocument(Type type, XmlDocument doc)
        {
            if (doc == null)
            {
                return null;
            }

            return FromNode(type, doc.DocumentElement.FirstChild);
        }

        /// <summary>
        /// Round-trips the node through text into an XPathDocument, compiles the XSLT from the
        /// string, and writes indented output without a declaration. Auto conformance allows the
        /// result to be a fragment. Failures are reported, and the writer is returned with whatever
        /// it holds.
        /// </summary>
        public static StringWriter Transform(string xslString, XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            XmlDocument doc = new XmlDocument();
            XslCompiledTransform xslt = new XslCompiledTransform();
            StringReader xslStringReader = new StringReader(xslString);
            StringWriter sw = new StringWriter();
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.OmitXmlDeclaration = true;
            ws.Indent = true;
            ws.ConformanceLevel = ConformanceLevel.Auto;

            XmlWriter xw = null;

            try
            {
                doc.AppendChild(doc.ImportNode(node, true));
                doc.Save(new StringWriter(sb));
                XPathDocument xpdoc = new XPathDocument(new StringReader(sb.ToString()));
                XmlReader xslReader = XmlReader.Create(xslStringReader);
                xslt.Load(xslReader);
                xw = XmlWriter.Create(sw, ws);
                xslt.Transform(xpdoc, xw);
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return sw;
        }

        /// <summary>
        /// Works like the typed overload but serializes with the object's runtime type, so a
        /// derived instance keeps its own element name and members.
        /// </summary>
        public static XmlDocument ToDocument(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            Type type = obj.GetType();
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, String.Empty));
            doc.AppendChild(doc.CreateElement("ROOT"));
            doc.DocumentElement.AppendChild(doc.ImportNode(ToNode(type, obj),true));
            return doc;
        }

        /// <summary>
        /// Copies the node into a standalone document, saves it to a rewound byte stream, and
        /// deserializes from there. Failures are reported and null is returned.
        /// </summary>
        public static object FromNode2(Type type, XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            MemoryStream inputStream = new MemoryStream();
            XmlSerializer serial = new XmlSerializer(type);
            XmlDocument xmldoc = new XmlDocument();
            object obj = null;

            try
            {
                xmldoc.AppendChild(xmldoc.ImportNode(node, true));
                xmldoc.Save(inputStream);
                inputStream.Position = 0;
                obj = serial.Deserialize(inputStream);
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return obj;
        }

        /// <summary>
        /// Does the same round trip through a string. This is the reader
        /// NotificationEmail.LoadFromXml uses, and its failure report includes the stack trace.
        /// </summary>
        public static object FromNode(Type type, XmlNode node)
        {
            if (node == null)
            {
                return null;
            }

            StringBuilder inputString = new StringBuilder();
            XmlSerializer serial = new XmlSerializer(type);
            XmlDocument xmldoc = new XmlDocument();
            object obj = null;

            try
            {
                xmldoc.AppendChild(xmldoc.ImportNode(node, true));
                xmldoc.Save(new StringWriter(inputString));
                obj = serial.Deserialize(new StringReader(inputString.ToString()));
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, e.StackTrace);
            }

            return obj;
        }
    }
}
