using System;
using System.Data;
using System.IO;
using System.Text;
using QuariTo.Common;
using QuariTo.Zip;

namespace QuariTo.AlbeNix.Email.MailBackup
{
	/// <summary>
	/// XML Element containing data about one specific table field.
	/// </summary>
	public partial class XmlDataField
	{
		/// <summary>
		/// Instantiates a new XmlDataField object.
		/// </summary>
		/// <param name="table"></param>
		/// <param name="name"></param>
		/// <param name="type">Type of the field (read from XML here).</param>
		/// <param name="len"></param>
		/// <param name="sourceEncoding"></param>
		/// <param name="targetCompression"></param>
		/// <param name="compressionIndField"></param>
		/// <param name="fromExtFile"></param>
		/// <param name="passAsParameter"></param>
		public XmlDataField(XmlDataTable table, string name, SqlDbType type, int len, 
			XmlDataFieldEncodingTypes sourceEncoding, XmlDataFieldCompressionTypes targetCompression,
			string compressionIndField, bool fromExtFile, bool passAsParameter)
		{
			this.table = table; // keep back reference
			
			this.name = name;
			this.type = type;
			this.len = len;
			this.sourceenc = sourceEncoding;
			this.targetcomp = targetCompression;
			this.compressionIndField = compressionIndField;
			this.fromExtFile = fromExtFile;
			this.passAsParameter = passAsParameter;
		}

		#region Properties
		
		// members
		private XmlDataTable table; // parent table
		
		private string name = "";
		private SqlDbType type = SqlDbType.Int;
		private int len;
		private string sourcetable = "";
		private string sourcefield = "";
		private XmlDataFieldEncodingTypes sourceenc;
		private XmlDataFieldCompressionTypes targetcomp;
		private string compressionIndField; // field to set compression indicator
		private object val; // holds the raw value
		private bool fromExtFile; // get value from external file path contained in val
		bool passAsParameter; // pass this field as a parameter
		
		/// <summary>
		/// Name of the field.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Type of the field.
		/// </summary>
		public SqlDbType Type
		{
			get
			{
				return this.type;
			}
		}

		/// <summary>
		/// Length of the field  (truncated to this value).
		/// </summary>
		/// <remarks>Byte value or string length.</remarks>
		public int Length
		{
			get
			{
				return this.len;
			}
		}
	
		/// <summary>
		/// Name of the source table or empty string.
		/// </summary>
		/// <remarks>Not used at this time.</remarks>
		public string SourceTable
		{
			get
			{
				return this.sourcetable;
			}
		}
		
		/// <summary>
		/// Name of the source field or empty string.
		/// </summary>
		/// <remarks>Not used at this time.</remarks>
		public string SourceField
		{
			get
			{
				return this.sourcefield;
			}
		}
		
		/// <summary>
		/// True if this field is passed aa a parameter in the INSERT statement.
		/// </summary>
		public bool PassAsParameter
		{
			get
			{
				return passAsParameter;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of this field, eg. the raw data as read from the backup file.
		/// </summary>
		public object Value
		{
			get 
			{
				if (fromExtFile)
				{
					FileStream s = File.OpenRead(val.ToString());
					byte[] buf = new byte[s.Length];
					s.Read(buf, 0, buf.Length);
					s.Close();
					return buf;
				}
				else
					return val; 
			}
			set 
			{ 
				// save raw value
				val = value;
			}
		}
		
		/// <summary>
		/// Gets the decoded value for this field with respect to the data type described in Field.Type.
		/// </summary>
		/// <remarks>Compression ignored.</remarks>
		public object DecodedValue
		{
			get
			{
				switch (sourceenc)
				{
					case XmlDataFieldEncodingTypes.Binary:
						switch (type)
						{
							case SqlDbType.BigInt: 
								return System.Convert.ToInt64(Value);
							case SqlDbType.Binary: 
								return (byte[]) Value;
							case SqlDbType.Bit: 
								return System.Convert.ToInt32(Value);
							case SqlDbType.Char: 
							case SqlDbType.NChar:
							case SqlDbType.NVarChar:
							case SqlDbType.VarChar:
								return Value.ToString();
							case SqlDbType.DateTime: 
								return this.ConvertToDateTime(Value.ToString());
							case SqlDbType.Decimal:
							case SqlDbType.Float:
								return System.Convert.ToDouble(Value.ToString());
							case SqlDbType.Image:
							case SqlDbType.NText:
							case SqlDbType.Text: 
								return (byte[]) Value;
							case SqlDbType.Int: 
								return System.Convert.ToInt32(Value);
							case SqlDbType.SmallInt: 
								return System.Convert.ToInt16(Value);
							default: 
								return Value.ToString();
						}
					case XmlDataFieldEncodingTypes.Base64:
						switch (type)
						{
							case SqlDbType.BigInt: 
								return BitConverter.ToInt64(Convert.FromBase64String(Value.ToString()),0);
							case SqlDbType.Binary: 
								return Convert.FromBase64String(Value.ToString());
							case SqlDbType.Bit: 
								return BitConverter.ToInt32(Convert.FromBase64String(Value.ToString()),0);
							case SqlDbType.Char:
							case SqlDbType.NChar:
							case SqlDbType.NVarChar:
							case SqlDbType.VarChar:
								return StringUtils.ClipString(
									Encoding.Unicode.GetString(Convert.FromBase64String(Value.ToString())),
									(this.Length != -1 ? this.Length : int.MaxValue), "");
							case SqlDbType.DateTime: 
								return this.ConvertToDateTime(Encoding.Unicode.GetString(
									Convert.FromBase64String(Value.ToString())));
							case SqlDbType.Decimal:
							case SqlDbType.Float:
								return BitConverter.ToDouble(Convert.FromBase64String(Value.ToString()),0);
							case SqlDbType.Image:
							case SqlDbType.NText:
							case SqlDbType.Text: 
								return Convert.FromBase64String(Value.ToString());
							case SqlDbType.Int: 
								return BitConverter.ToInt32(Convert.FromBase64String(Value.ToString()),0);
							case SqlDbType.SmallInt: 
								return BitConverter.ToInt16(Convert.FromBase64String(Value.ToString()),0);
							default: 
								return Encoding.Unicode.GetString(Convert.FromBase64String(Value.ToString()));
						}
					default: 
						return null;
				}
			}
		}
		
		/// <summary>
		/// Gets the decoded field length with respect to the data type described in Field.Type.
		/// </summary>
		/// <remarks>Compression ignored.</remarks>
		public int DecodedValueLength
		{
			get
			{
				if (this.DecodedValue is System.Boolean)
					return 1;
				if (this.DecodedValue is System.Int16)
					return 2;
				if (this.DecodedValue is System.Int32)
					return 4;
				if (this.DecodedValue is System.Int64)
					return 8;
				if (this.DecodedValue is byte[])
					return (this.DecodedValue as byte[]).Length;
				if (this.DecodedValue is string)
					return (this.DecodedValue as string).Length;
				return this.DecodedValue.ToString().Length;
			}
		}
		
		/// <summary>
		/// Gets the encoded and compressed value for this field.
		/// </summary>
		public object EncodedValue
		{
			get
			{
				switch (targetcomp)
				{
					case XmlDataFieldCompressionTypes.None:
						return DecodedValue;
					case XmlDataFieldCompressionTypes.Zip:
						byte[] tmp = null;
						if (ZipCompress((byte[])this.DecodedValue, out tmp))
							return tmp;
							
						// something wrong: clear ind field containing compression indicator for message body
						if (this.compressionIndField.Length > 0)
							return this.table.GetField(this.compressionIndField).Value = 0;
						else
							throw new Exception("Zip compression failed");
					default:
						return DecodedValue;
				}
			}
		}

		#endregion
		
		#region Utilities
		
		private DateTime ConvertToDateTime(string strDate)
		{
			// 20030808100000
			if (strDate.StartsWith("20")==false)
				return DateTime.Now;
				
			if (strDate.Length == 8)
				return new DateTime(Convert.ToInt32(strDate.Substring(0,4)), 
					Convert.ToInt32(strDate.Substring(4,2)),
					Convert.ToInt32(strDate.Substring(6,2)));
			if (strDate.Length == 14)
				return new DateTime(Convert.ToInt32(strDate.Substring(0,4)), 
					Convert.ToInt32(strDate.Substring(4,2)),
					Convert.ToInt32(strDate.Substring(6,2)),
					Convert.ToInt32(strDate.Substring(8,2)),
					Convert.ToInt32(strDate.Substring(10,2)),
					Convert.ToInt32(strDate.Substring(12,2)));

			return DateTime.Now;
		}

		private bool ZipCompress(byte[] buf, out byte[] bufCompressed)
		{
			bufCompressed = ZipArchive.Compress(buf);
			
			return true;
			
		}


		#endregion

	}
}
