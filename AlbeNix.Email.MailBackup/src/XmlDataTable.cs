using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace QuariTo.AlbeNix.Email.MailBackup
{
	/// <summary>
	/// Container for a table read from the MSG file.
	/// Contains objects for the table, primary key and fields.
	/// </summary>
	public class XmlDataTable
	{
		/// <summary>
		/// Instantiates a new XmlDataTable object.
		/// </summary>
		/// <param name="name"></param>
		public XmlDataTable(string name)
		{
			// set properties
			this.name = name;
		}
		
		#region Properties
		
		// members
		private string name = "";
		private string prikey = "";
		private SqlDbType prikeytype = SqlDbType.Int;
		private int prikeylen; // length of the primary key
		private List<XmlDataField> fields = new List<XmlDataField>();
		
		/// <summary>
		/// Name of the table.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// Name of the field containing the primary key for this table.
		/// </summary>
		public string PrimaryKey
		{
			get
			{
				return this.prikey;
			}
			set
			{
				this.prikey = value;
			}
		}
		
		/// <summary>
		/// Type of the primary key.
		/// </summary>
		public SqlDbType PrimaryKeyType
		{
			get
			{
				return this.prikeytype;
			}
			set
			{
				this.prikeytype = value;
			}
		}
		
		/// <summary>
		/// Length of the primary key.
		/// </summary>
		public int PrimaryKeyLength
		{
			get
			{
				return this.prikeylen;
			}
			set
			{
				this.prikeylen = value;
			}
		}

		/// <summary>
		/// The fields in the table.
		/// </summary>
		public List<XmlDataField> Fields
		{
			get
			{
				return this.fields;
			}
		}
		
		/// <summary>
		/// Returns the INSERT string for the current row in the current table.
		/// </summary>
		/// <remarks>A row is set by setting the values of the appropriate fields.</remarks>
		public string InsertString
		{
			get
			{
				StringBuilder s = new StringBuilder();
				s.Append("INSERT INTO ");
				s.Append(this.name + " ");
				s.Append("(");
				foreach(XmlDataField fld in fields)
				{
					s.Append(fld.Name + ",");
				}
				// Column list and VALUES list are built from the same field order, so positions
				// line up.
				s.Remove(s.Length-1,1);    // remove the trailing comma
				s.Append(")");
				s.Append("\r\n");
				s.Append("VALUES (");
				foreach(XmlDataField fld in fields)
				{
					// These names must match the "@" names built in ParameterList, so the two are
					// used together.
					if (fld.PassAsParameter)
						s.Append("@" + fld.Name);
					else
					{
						switch(fld.Type)
						{
							case System.Data.SqlDbType.BigInt:
							case System.Data.SqlDbType.Bit:
							case System.Data.SqlDbType.Int:
							case System.Data.SqlDbType.SmallInt:			
								// A zero RFC822_SIZE is replaced by the decoded length of the
								// RFC822_MSG field, which must then exist. For example, 0 becomes
								// 2048 for a 2048-long message.
								if (fld.Name.Equals("RFC822_SIZE") && System.Convert.ToInt32(fld.DecodedValue) == 0)
									s.Append(this.GetField("RFC822_MSG").DecodedValueLength.ToString());
								else
									s.Append(fld.DecodedValue.ToString());
								break;
							default:
								// Inlined text doubles its single quotes, so O'Brien becomes
								// 'O''Brien'.
								s.Append("'" + fld.DecodedValue.ToString().Replace("'","''") + "'");
								break;
						}
					}
					s.Append(",");
				}
				s.Remove(s.Length-1,1);    // remove the trailing comma
				s.Append(")");
				s.Append("\r\n");
				
				return s.ToString();
			}
		}
		
		/// <summary>
		/// Returns a list with parameters for all fields that need to be parametrized.
		/// </summary>
		public List<SqlParameter> ParameterList
		{
			get
			{
				List<SqlParameter> list = new List<SqlParameter>();
				
				SqlParameter parm;
				System.Object val;
				int len;

				foreach (XmlDataField fld in fields)
				{
					parm = null;
					if (fld.PassAsParameter)
					{
						// get encoded val
						val = fld.EncodedValue;
						
						// get byte size
						len = 0;
						// Only byte arrays get an explicit size. Other values pass 0, so
						// SqlParameter infers the size from the value.
						if (val is byte[])
							len = (val as byte[]).Length;
						
						// create parameter obj
						parm = new SqlParameter("@" + fld.Name, fld.Type, len,
							ParameterDirection.Input, false, 0, 0, null,
							DataRowVersion.Current, val);
						
						// add to list
						list.Add(parm);
					}
				}
				
				return list;
			}
		}

		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Returns the field with the given name (case-insensitive) or null if not found.
		/// </summary>
		/// <param name="name"></param>
		public XmlDataField GetField(string name)
		{
			// If names differ only in case, the first match in list order wins.
			foreach (XmlDataField field in this.fields)
				if (string.Compare(field.Name, name, true)==0)
					return field;
				
			return null;
		}

		#endregion
		
	}
}
