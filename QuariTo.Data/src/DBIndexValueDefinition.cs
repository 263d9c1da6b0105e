using System;
using System.Text;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data
{
	/// <summary>
	/// One key column value of an index look-up: its type, its value and, for text, the encoding
	/// of the indexed column. It travels inside a <see cref="DBCommand"/>.
	/// </summary>
	[Serializable]
	public class DBIndexValueDefinition
	{
		private Type _type;
		private object _value;
		private int _codePage;

		public DBIndexValueDefinition(Type type, object value) : this(type, value, Encoding.Unicode) { }

		public DBIndexValueDefinition(Type type, object value, Encoding encoding)
		{
			_type = type;
			_value = value;
			_codePage = encoding.CodePage;
		}

		public Type Type { get { return _type; } }
		public object Value { get { return _value; } }
		public Encoding Encoding { get { return Encoding.GetEncoding(_codePage); } }

		/// <summary>Adds this value to the key being built on the cursor.</summary>
		public void MakeKey(JET_SESID sesid, JET_TABLEID tableid, MakeKeyGrbit grbit)
		{
			if (_value == null) Api.MakeKey(sesid, tableid, (byte[])null, grbit);
			else if (_type == typeof(string)) Api.MakeKey(sesid, tableid, (string)_value, Encoding, grbit);
			else if (_type == typeof(short)) Api.MakeKey(sesid, tableid, Convert.ToInt16(_value), grbit);
			else if (_type == typeof(int)) Api.MakeKey(sesid, tableid, Convert.ToInt32(_value), grbit);
			else throw new NotSupportedException("Index values of type " + _type + " are not supported");
		}
	}
}
