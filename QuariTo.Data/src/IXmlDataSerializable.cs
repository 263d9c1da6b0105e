using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;

namespace QuariTo.Data
{
	/// <summary>
	/// A table record written with XmlSerializer and read back with the table it belongs to, so
	/// that references to other records can be resolved.
	/// </summary>
	public interface IXmlDataRecordSerializable : IXmlSerializable
	{
		void ReadXml(XmlReader reader, BaseTable table);
	}

	/// <summary>XML export and import of a table's records (a "Result" element of records).</summary>
	public interface IXmlDataTableSerializable
	{
		void GetRowsXml(XmlWriter writer);
		void GetRowsXml(XmlWriter writer, int id);
		void GetRowsXml(XmlWriter writer, string findColumn, object findValue);
		void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user);
		void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user);
		void DeleteRowsXml(XmlReader reader, XmlWriter writer);
	}
}
