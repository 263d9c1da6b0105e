/*
 * Builds the SqlParameter objects and parameter names that carry an XmlDataField's value into an
 * insert. A field marked passParameter reuses its preassigned Parameter and sets the Value as
 * bytes or as a string. Any other field gets a new parameter whose name comes from the field name
 * and its SqlDbType and matches what InsertFieldName returns for the types both switches list.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using QuariTo.Zip;

namespace QuariTo.AlbeNix.Email.MailBackup
{
	public partial class XmlDataField
	{
		SqlParameter _parameter;

		public XmlDataTable DataTable
		{
			get { return table; }
		}

		public string CompressionIndicatorField
		{
			get { return compressionIndField; }
		}

		public bool FromExtFile
		{
			get { return fromExtFile; }
		}

		/// <summary>
		/// Assigned from outside; GetValueParameter needs it set for pass-parameter fields,
		/// otherwise setting its Value throws NullReferenceException.
		/// </summary>
		public SqlParameter Parameter
		{
			get { return _parameter; }
			set { _parameter = value; }
		}

		public bool PassParameter
		{
			get { return passAsParameter; }
		}

		/// <summary>
		/// Returns true for null, empty or all-zero input. For example, {0,0} gives true and {0,1}
		/// gives false.
		/// </summary>
		private bool ByteArrayIsEmpty(byte[] bytes)
		{
			if( bytes == null)
				return true;
			foreach( byte b in bytes)
				if (b != 0)
					return false;
			return true;
		}

		public SqlParameter GetValueParameter()
		{
			if (PassParameter)
			{
				if (sourceenc.Equals(XmlDataFieldEncodingTypes.Base64))
				{
					// we allways use byte array for all parameters, to make sure that we get the correct 'terminating zero' on all strings
					byte[] bytes;
					// With Zip as the target, the decoded bytes are kept compressed as they
					// arrive; with any other target, they are decompressed before being stored.
					if (targetcomp.Equals(XmlDataFieldCompressionTypes.Zip))
						bytes = Convert.FromBase64String((string)val);
					else
						bytes = Decompress(Convert.FromBase64String((string)val));
					Parameter.Value = bytes;
				}
				else
				{
					// Non-Base64 values are passed as the raw text read from the XML.
					Parameter.Value = (string)val;
				}
				return Parameter;
			}
			else
			{
				switch (type)
				{
					case SqlDbType.BigInt:
						return new SqlParameter("@" + name + "_BigInt", SqlDbType.BigInt) { Value = DecodedValue };
					case SqlDbType.Int:
						return new SqlParameter("@" + name + "_Int", SqlDbType.Int) { Value = DecodedValue };
					case SqlDbType.SmallInt:
						return new SqlParameter("@" + name + "_SmallInt", SqlDbType.SmallInt) { Value = DecodedValue };
					case SqlDbType.TinyInt:
						return new SqlParameter("@" + name + "_TinyInt", SqlDbType.TinyInt) { Value = DecodedValue };
					case SqlDbType.Bit:
						return new SqlParameter("@" + name + "_Bit", SqlDbType.Bit) { Value = DecodedValue };
					case SqlDbType.Decimal:
						return new SqlParameter("@" + name + "_Decimal", SqlDbType.Decimal) { Value = DecodedValue };
					case SqlDbType.SmallMoney:
						return new SqlParameter("@" + name + "_SmallMoney", SqlDbType.SmallMoney) { Value = DecodedValue };
					case SqlDbType.Money:
						return new SqlParameter("@" + name + "_Money", SqlDbType.Money) { Value = DecodedValue };
					case SqlDbType.Float:
						return new SqlParameter("@" + name + "_Float", SqlDbType.Float) { Value = DecodedValue };
					case SqlDbType.Real:
						return new SqlParameter("@" + name + "_Real", SqlDbType.Real) { Value = DecodedValue };
					case SqlDbType.DateTime:
						return new SqlParameter("@" + name + "_DateTime", SqlDbType.DateTime) { Value = DecodedValue };
					case SqlDbType.SmallDateTime:
						return new SqlParameter("@" + name + "_SmallDateTime", SqlDbType.SmallDateTime) { Value = DecodedValue };
					case SqlDbType.Char:
						return new SqlParameter("@" + name + "_Char", (string)val);
					case SqlDbType.VarChar:
						// Uses the same compressed-or-decompressed choice as the Base64 branch,
						// then decodes the bytes as UTF-8. For example, a field "SUBJ" gets the
						// parameter "@SUBJ_VarChar".
						return new SqlParameter("@" + name + "_VarChar", ByteArrayToString((targetcomp.Equals(XmlDataFieldCompressionTypes.Zip) ? Convert.FromBase64String((string)val) : Decompress(Convert.FromBase64String((string)val)))));
					default:
						// Any type not listed gets an unnamed parameter with no value.
						return new SqlParameter();
				}
			}
		}

        private string ByteArrayToString(byte[] b)
        {
            return Encoding.UTF8.GetString(b);
        }

		private byte[] Decompress(byte[] data)
		{
            return ZipArchive.Decompress(data);
		}

		public string InsertFieldName
		{
			get
			{
				if (PassParameter)
					return name;
				else
				{
					string addName;
					switch (type)
					{
						case SqlDbType.Timestamp:
							addName = "_BigInt";
							break;
						case SqlDbType.BigInt:
							addName = "_BigInt";
							break;
						case SqlDbType.Int:
							addName = "_Int";
							break;
						case SqlDbType.SmallInt:
							addName = "_SmallInt";
							break;
						case SqlDbType.TinyInt:
							addName = "_TinyInt";
							break;
						case SqlDbType.Bit:
							addName = "_Bit";
							break;
						case SqlDbType.Decimal:
							addName = "_Decimal";
							break;
						case SqlDbType.SmallMoney:
							addName = "_SmallMoney";
							break;
						case SqlDbType.Money:
							addName = "_Money";
							break;
						case SqlDbType.Float:
							addName = "_Float";
							break;
						case SqlDbType.Real:
							addName = "_Real";
							break;
						case SqlDbType.DateTime:
							addName = "_DateTime";
							break;
						case SqlDbType.SmallDateTime:
							addName = "_SmallDateTime";
							break;
						case SqlDbType.Char:
							addName = "_Char";
							break;
						case SqlDbType.VarChar:
							addName = "_VarChar";
							break;
						default:
							addName = "_Unknown";
							break;
					}
					return "@" + name + addName;
				}
			}
		}
	}
}
