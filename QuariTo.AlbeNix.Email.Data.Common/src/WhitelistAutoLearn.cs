/*
 * Holds the whitelist auto-learn settings: an enable flag, an exclude-checked flag, and a list of
 * filter expressions kept as exceptions. These are read and written as XML child elements.
 * WriteXml always emits all three elements, with each exception serialized as a FilterExpression.
 * ReadXml accepts them in any order and appends every FilterExpression found under Exceptions to
 * the current list.
 */
using System;
using System.Collections.Generic;
using QuariTo.Common;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using QuariTo.Logging;
using QuariTo.Editor;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class WhitelistAutoLearn :
		QuariTo.AlbeNix.Email.Data.Common.IWhitelistAutoLearn,
        IXmlSerializable
	{
        private bool _enable;
        private bool _excludeChecked;
        /// <summary>
        /// The parameterless constructor sets this to an empty list. WriteXml iterates it, so a
        /// null passed to the other constructor or to the setter cannot be written.
        /// </summary>
        private List<IFilterExpression> _exceptions;

        public WhitelistAutoLearn()
            : this(false, false, new List<IFilterExpression>())
        { }

        public WhitelistAutoLearn(bool enable, bool excludeChecked, List<IFilterExpression> exceptions)
        {
            _enable = enable;
            _excludeChecked = excludeChecked;
            _exceptions = exceptions;
        }

        public bool Enable
        {
            get { return _enable; }
            set { _enable = value; }
        }

        public bool ExcludeChecked
        {
            get { return _excludeChecked; }
            set { _excludeChecked = value; }
        }

        public List<IFilterExpression> Exceptions
        {
            get { return _exceptions; }
            set { _exceptions = value; }
        }

		// XML reading and writing

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader cr = new XmlChunkReader(reader))
                {
                    // Reads child elements in any order. An element that is not listed here is
                    // skipped whole by the default branch.
                    while (cr.MoveToContent() == XmlNodeType.Element)
                        switch (cr.Name)
                        {
                            case "Enable":
                                _enable = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                                break;
                            case "ExcludeChecked":
                                _excludeChecked = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                                break;
                            case "Exceptions":
                                // Reads consecutive FilterExpression children until another node
                                // appears, then closes Exceptions. An Exceptions element with no
                                // FilterExpression is stepped past with a single Read. Entries are
                                // appended, so anything already in the list stays.
                                if (cr.ReadToDescendant("FilterExpression"))
                                {
                                    do
                                    {
                                        _exceptions.Add((IFilterExpression)(new XmlSerializer(typeof(FilterExpression))).Deserialize(cr));
                                    } while (cr.MoveToContent() == XmlNodeType.Element && cr.LocalName == "FilterExpression");
                                    cr.ReadEndElement();
                                }
                                else
                                    cr.Read();
                                break;
                            default:
                                cr.Skip();
                                break;
                        }
                    cr.ReadEndElement();
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteElementString("Enable", XmlConvert.ToString(this.Enable));
                cw.WriteElementString("ExcludeChecked", XmlConvert.ToString(this.ExcludeChecked));
                // Exceptions is written even when the list is empty, so ReadXml finds it on every
                // round trip.
                cw.WriteStartElement("Exceptions");
                foreach (IFilterExpression item in _exceptions)
                    (new XmlSerializer(typeof(FilterExpression))).Serialize(cw, item);
                cw.WriteEndElement();
            }
        }
	}
}
