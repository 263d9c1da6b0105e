/*
 * Holds the top-level items of a processing document and writes it out as XML under a ROOT
 * element. AddItem creates each item and passes this document to it. GetItems and GetAttribute
 * split a slash-separated path, match its first segment among the top-level items and hand the
 * rest to each match in turn. XsltPath and PickupPath are write-only and appear only as ROOT
 * attributes in ToXml, which SaveToFile and DumpObjectProperties reuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable]
    public class ProcessDocument : IProcessDocument
    {
        /// <summary>
        /// Items stay in insertion order. Children returns this same list, so changes made through
        /// it change the document.
        /// </summary>
        private List<IProcessDocumentItem> _items;
        private string _xsltPath;
        private string _pickupPath;

        public ProcessDocument()
        {
            _items = new List<IProcessDocumentItem>();
        }

        #region IProcessDocument Members

        public string XsltPath
        {
            set { _xsltPath = value; }
        }

        public string PickupPath
        {
            set { _pickupPath = value; }
        }

        public List<IProcessDocumentItem> Children
        {
            get { return _items; }
        }

        public IProcessDocumentItem AddItem(string name)
        {
            IProcessDocumentItem item = new ProcessDocumentItem(this, name);
            _items.Add(item);
            return item;
        }

        public IProcessDocumentItem GetItem(string name)
        {
            // Returns the first top-level item the predicate accepts, or null when none does.
            ProcessDocumentItem.FindProcessDocumentItem findObj = new ProcessDocumentItem.FindProcessDocumentItem(name);
            return _items.Find(findObj.FindProcessDocumentItemPredicate);
        }

        public List<IProcessDocumentItem> GetItems(string name)
        {
            string firstNode;

            // For "AGENT/MESSAGE", the items named AGENT are tried in order. The first one whose
            // GetItems("MESSAGE") is non-empty supplies the whole result, and matches under later
            // AGENT items are not merged in.
            if (name.Contains("/") == true)
            {
                name = GetAndTrimFirstNodeName(name, out firstNode);
                List<IProcessDocumentItem> tempChildren = GetItems(firstNode);
                foreach (IProcessDocumentItem temp in tempChildren)
                {
                    List<IProcessDocumentItem> items = temp.GetItems(name);
                    if (items.Count > 0)
                    {
                        return items;
                    }
                }
            }
            else
            {
                ProcessDocumentItem.FindProcessDocumentItem findObj = new ProcessDocumentItem.FindProcessDocumentItem(name);
                return _items.FindAll(findObj.FindProcessDocumentItemPredicate);
            }
            return new List<IProcessDocumentItem>();
        }

        public IProcessDocumentItem GetLast()
        {
            if (_items.Count == 0)
            {
                return null;
            }
            else
            {
                return _items[_items.Count - 1];
            }
        }

        public bool GetAttribute(string path, string name, bool def)
        {
            // The bool is passed down as "true" or "false", and only an exact "true" reads back as
            // true; a stored "True" or "1" gives false.
            return GetAttribute(path, name, def == true ? "true" : "false").Equals("true");
        }

        public string GetAttribute(string path, string name, string def)
        {
            string firstNode = null;

            path = GetAndTrimFirstNodeName(path, out firstNode);
            if(string.IsNullOrEmpty(firstNode) == false)
            {
                List<IProcessDocumentItem> tempChildren = GetItems(firstNode);
                foreach (IProcessDocumentItem temp in tempChildren)
                {
                    string val = temp.GetAttribute(path, name, def);
                    // A child whose result equals def counts as not found and the next child is
                    // tried. A stored value that equals def therefore cannot be told apart from a
                    // missing one.
                    if (val != def)
                    {
                        return val;
                    }
                }
            }
            // Also returned for an empty path, where the first segment is empty and no lookup is
            // made.
            return def;
        }

        public string ToXml()
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                using (XmlTextWriter xmlWriter = new XmlTextWriter(memStream, Encoding.UTF8))
                {
                    xmlWriter.WriteStartDocument(true);
                    xmlWriter.WriteStartElement("ROOT");
                    if (string.IsNullOrEmpty(_xsltPath) == false)
                    {
                        xmlWriter.WriteAttributeString("xsltPath", _xsltPath);
                    }
                    if (string.IsNullOrEmpty(_pickupPath) == false)
                    {
                        xmlWriter.WriteAttributeString("pickupPath", _pickupPath);
                    }
                    foreach (IProcessDocumentItem item in _items)
                    {
                        // Item XML is inserted unescaped, so each item must return a well-formed
                        // fragment or the output will not parse.
                        xmlWriter.WriteRaw(item.ToXml());
                    }
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndDocument();
                    xmlWriter.Flush();

                    // The reader runs inside the writer's using block because disposing the
                    // XmlTextWriter closes the memory stream. Rewinding to 0 lets ReadToEnd return
                    // the whole document.
                    memStream.Position = 0;
                    using (StreamReader sr = new StreamReader(memStream))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Splits on '/' and rejoins every segment after the first. For example, "A/B/C" gives
        /// firstNode "A" and returns "B/C", and "A" gives "A" and "". Empty inner segments vanish,
        /// so "A//B" returns "B".
        /// </summary>
        public static string GetAndTrimFirstNodeName(string path, out string firstNode)
        {
            StringBuilder sb = new StringBuilder();
            firstNode = null;

            string[] split = path.Split('/');
            if (split.Length > 0)
            {
                firstNode = split[0];
                for (int i = 1; i < split.Length; i ++ )
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("/");
                    }
                    sb.Append(split[i]);
                }
            }
            return sb.ToString();
        }

        public void SaveToFile(string fileName)
        {
            if (File.Exists(fileName) == true)
            {
                // The delete is needed because File.OpenWrite does not truncate; without it, a
                // shorter new document would leave old bytes at the end of the file.
                File.Delete(fileName);
            }
            using (Stream stream = File.OpenWrite(fileName))
            {
                using (StreamWriter sw = new StreamWriter(stream, Encoding.UTF8))
                {
                    sw.Write(ToXml());
                    sw.Flush();
                }
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Makes a deep copy through a binary serialisation round trip, so every item type
            // reachable from the document must be serialisable.
            return BinarySerialize.ToObject(BinarySerialize.ToBuffer(this));
        }

        #endregion

        #region IDebugInformation Members

        public string DumpObjectProperties()
        {
            return ToXml();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion

    }
}
