/*
 * Represents one custom mail header as a name and value. The name is stored raw and cleaned on
 * every read of Name: spaces, periods, commas, colons, CR, LF and tabs are removed, and then "X-"
 * is added if missing. For example, name "my tag" with value "abc" gives ToString "X-mytag:abc",
 * and XML output uses the cleaned name as well.
 */
using System;
using System.Text;
using QuariTo.Data;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class XHeader : IXHeader
	{
		private string _name;
		private string _value;

		public XHeader(string name, string value)
		{
			_name = name;
			_value = value;
		}

		public string Name
		{
			get
			{
				return EnsureStartsWithX(StripInvalidXHeaderNames(_name));
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
		}


		public override string ToString()
		{
			return string.Format("{0}:{1}", Name, Value);
		}

        private string EnsureStartsWithX(string name)
		{
			// The check ignores case, so a name like "x-foo" keeps its prefix and is not doubled.
			if (!name.ToUpper().StartsWith("X-"))
		    {
				name = name.Insert(0, "X-");
		    }
            return name;
		}

	    private string StripInvalidXHeaderNames(string name)
		{
			// From RFC 2822, 2.3: http://www.ietf.org/rfc/rfc2822.txt
			StringBuilder buf = new StringBuilder();
			foreach (Char c in name)
			{
				switch (c)
				{
					case ' ':
					case '.':
					case ',':
					case ':':
						break;
					case '\r':
					case '\n':
					case '\t':
						break;
					default:
						buf.Append(c);
						break;
				}
			}
			return buf.ToString();
		}

		#region IXmlSerializable Members

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(System.Xml.XmlReader reader)
		{
			XmlSerializationUtils.PopulateObject(reader, this);
		}

		public void WriteXml(System.Xml.XmlWriter writer)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteElementString("Name", Name);
				cw.WriteElementString("Value", Value);
			}
		}
		#endregion
	}
}
