/*
 * Stores Dnsbl return entries. Each row links a Dnsbl by DnsblId and holds a return type, an
 * optional IP and mask kept as strings, and a generic action id where 0 means none. Rows pass
 * through BaseTable's AddRow, UpdateRow, GetByID and DeleteRow as column-name dictionaries.
 * ToObject turns each row into a nested DnsblReturn, loading the Dnsbl and action through sibling
 * tables opened on this one. Lookups scan Rows in memory. The XML methods wrap their output in a
 * Result element and send records through a serializer created on first use.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class TableDnsblReturn : BaseTable, IXmlDataTableSerializable
	{
		/// <summary>
		/// Passed to every base constructor and used in the failure message when a row cannot be
		/// added.
		/// </summary>
		private const string constTableName = "DnsblReturn";

		#region Constructors

		public TableDnsblReturn(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{
		}

		/// <summary>
		/// Builds on an existing table's base state; the code here opens TableDnsbl and
		/// TableGenericAction on itself in the same way.
		/// </summary>
		public TableDnsblReturn(BaseTable bt)
			: base(bt, constTableName)
		{
		}

		public TableDnsblReturn(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{
		}

		#endregion

		#region Functions

		/// <summary>
		/// Casts the admin user to IUser and forwards to the general overload.
		/// </summary>
		public IDnsblReturn AddDnsblReturn(IAdminUser user, IDnsbl dnsbl, DnsblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
		{
			return AddDnsblReturn((IUser) user, dnsbl, type, ipAddress, mask, action);
		}

		public IDnsblReturn AddDnsblReturn(IUser user, IDnsbl dnsbl, DnsblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args["DnsblId"] = dnsbl.Id;
			args["Type"] = (short) type;
			// Addresses are stored as their ToString text, or null when absent; ToObject turns
			// them back with IPAddress.Parse.
			args["Ip"] = (ipAddress == null) ? null : ipAddress.ToString();
			args["Mask"] = (mask == null) ? null : mask.ToString();
			// No action is stored as 0, and ToObject treats any value not above 0 as no action.
			args["GenericActionId"] = (action == null) ? 0 : action.Id;
			int? id = base.AddRow(args);

			// AddRow gives null when no row was created, so the failure surfaces as an exception
			// rather than a null result.
			if (id == null)
			{
				throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
			}

			// Re-reads the new row by scanning that Dnsbl's returns, so the caller gets the values
			// as stored.
			return GetDnsblReturnByID(dnsbl, id.Value);
		}

		public bool UpdateDnsblReturn(IAdminUser user, IDnsblReturn dr)
		{
			return UpdateDnsblReturn((IUser) user, dr);
		}

		/// <summary>
		/// Only Type, Ip, Mask and the action id are written, so an update cannot move a record to
		/// another Dnsbl. IpAddress1 maps to Ip and IpAddress2 to Mask, as in the constructor.
		/// </summary>
		public bool UpdateDnsblReturn(IUser user, IDnsblReturn dr)
		{
			Dictionary<string, object> args = new Dictionary<string, object>();
			args["Type"] = (short) dr.Type;
			args["Ip"] = (dr.IpMask != null && (dr.IpMask.IpAddress1 != null)) ? dr.IpMask.IpAddress1.ToString() : null;
			args["Mask"] = (dr.IpMask != null && (dr.IpMask.IpAddress2 != null)) ? dr.IpMask.IpAddress2.ToString() : null;
			args["GenericActionId"] = (dr.GenericAction == null) ? 0 : dr.GenericAction.Id;

			return base.UpdateRow(dr.Id, args);
		}

		/// <summary>
		/// Works in two steps: the raw row gives the DnsblId, then the Dnsbl is loaded and its
		/// returns are scanned for the id. Returns null if the row or its Dnsbl is not found.
		/// </summary>
		public IDnsblReturn GetDnsblReturnByID(int id)
		{
			Dictionary<string, object> dict = base.GetByID(id);
			if (dict != null)
			{
				using (TableDnsbl td = new TableDnsbl(this))
				{
					IDnsbl dnsbl = td.GetDnsblByID((int) dict["DnsblId"]);
					if (dnsbl != null)
					{
						return GetDnsblReturnByID(dnsbl, id);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Linear scan over DnsblReturns(dnsbl); an id that belongs to another Dnsbl gives null.
		/// </summary>
		public IDnsblReturn GetDnsblReturnByID(IDnsbl dnsbl, int id)
		{
			foreach (IDnsblReturn dr in DnsblReturns(dnsbl))
			{
				if (dr.Id == id)
				{
					return dr;
				}
			}
			return null;
		}

		public bool DeleteDnsblReturn(IDnsblReturn dnsblRet)
		{
			return base.DeleteRow(dnsblRet.Id);
		}

		/// <summary>
		/// The list is built before any delete, so removing rows does not disturb the loop over
		/// Rows. Results of the single deletes are not checked and the method returns true.
		/// </summary>
		public bool DeleteAllDnsblReturn(IDnsbl dnsbl)
		{
			foreach (IDnsblReturn dr in DnsblReturns(dnsbl))
			{
				DeleteDnsblReturn(dr);
			}

			return true;
		}

		/// <summary>
		/// Rows whose DnsblId does not resolve to a Dnsbl are left out. One TableDnsbl serves the
		/// whole loop.
		/// </summary>
		public List<IDnsblReturn> AllDnsblReturns
		{
			get
			{
				List<IDnsblReturn> returnValues = new List<IDnsblReturn>();

				using (TableDnsbl td = new TableDnsbl(this))
				{
					foreach (Dictionary<string, object> row in Rows)
					{
						IDnsbl dnsbl = td.GetDnsblByID((int) row["DnsblId"]);
						if (dnsbl != null)
						{
							returnValues.Add(ToObject(row, dnsbl));
						}
					}
				}

				return returnValues;
			}
		}

		/// <summary>
		/// dnsbl must not be null, since its Id is read once for every row.
		/// </summary>
		public List<IDnsblReturn> DnsblReturns(IDnsbl dnsbl)
		{
			List<IDnsblReturn> returnValues = new List<IDnsblReturn>();

			foreach (Dictionary<string, object> row in Rows)
			{
				if ((int) row["DnsblId"] == dnsbl.Id)
				{
					returnValues.Add(ToObject(row, dnsbl));
				}
			}

			return returnValues;
		}

		private IDnsblReturn ToObject(Dictionary<string, object> row, IDnsbl dnsbl)
		{
			return new DnsblReturn((int) row["DnsblReturnId"], 
				dnsbl, 
				(DnsblReturnTypeEnum) ((short) (row["Type"])),
				((row["Ip"] != null) ? IPAddress.Parse((string) row["Ip"]) : null),
				((row["Mask"] != null) ? IPAddress.Parse((string) row["Mask"]) : null),
				(((int) row["GenericActionId"]) > 0) ? new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"]) : null);
		}

		#region IXmlDataTableSerializable

		/// <summary>
		/// Created once, on first use, by the XmlSerializer property.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer;

		private Type XmlSerializationType
		{
			get
			{
				return typeof (DnsblReturn);
			}
		}

		private XmlDataRecordSerializer XmlSerializer
		{

			get
			{
				if (_xmlSerializer == null)
				{
					_xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
				}

				return _xmlSerializer;
			}
		}

		/// <summary>
		/// Each stored record is written before it is deleted, so the Result lists what was
		/// removed. The lookup must come first, because after the delete it returns null.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter w = new XmlChunkWriter(writer))
			{
				// Result
				w.WriteStartElement("Result");

				foreach (IDnsblReturn r in DeserializeItems(reader))
				{
					// <DataRecord ...>
					XmlSerializer.Serialize(w, GetDnsblReturnByID(r.Id));

					// Delete from table
					DeleteDnsblReturn(r);
				}

				// /Result
				w.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer)
		{
			// -1 is the marker for every row in the id overload.
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// findColumn names a DnsblReturn property, read by reflection. object.Equals needs
		/// matching types, so a boxed int 5 does not equal a boxed long 5.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			System.Reflection.PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
			using (XmlChunkWriter w = new XmlChunkWriter(writer))
			{
				// Result
				w.WriteStartElement("Result");

				foreach (IDnsblReturn r in AllDnsblReturns)
				{
					if (object.Equals(pi.GetValue(r, null), findValue))
					{
						// <DataRecord ...>
						XmlSerializer.Serialize(w, r);
					}
				}

				// /Result
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// With id -1 every record is written; otherwise only the record with that Id.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter w = new XmlChunkWriter(writer))
			{
				// Result
				w.WriteStartElement("Result");

				foreach (IDnsblReturn r in AllDnsblReturns)
				{
					if ((id == -1) || (r.Id == id))
					{
						// <DataRecord ...>
						XmlSerializer.Serialize(writer, r);
					}
				}

				// /Result
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Each item read is added as a new row. Its XML Id is not used, since AddRow assigns the
		/// id, and the re-read record is written out.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter w = new XmlChunkWriter(writer))
			{
				// Result
				w.WriteStartElement("Result");

				foreach (IDnsblReturn r in DeserializeItems(reader))
				{
					// <DataRecord ...>
					IDnsblReturn created = AddDnsblReturn(user, r.Dnsbl, r.Type, r.IpMask.IpAddress1, r.IpMask.IpAddress2, r.GenericAction);
					XmlSerializer.Serialize(writer, created);
				}

				// /Result
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the record as re-read after the update, so the output shows the stored state.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter w = new XmlChunkWriter(writer))
			{
				// Result
				w.WriteStartElement("Result");

				foreach (IDnsblReturn r in DeserializeItems(reader))
				{
					UpdateDnsblReturn(user, r);
					// <DataRecord ...>
					XmlSerializer.Serialize(writer, GetDnsblReturnByID(r.Id));
				}

				// /Result
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Expects a wrapper element. Children whose name equals Name are deserialized with this
		/// table, so Dnsbl and action ids resolve; other nodes are read past. ReadEndElement
		/// consumes the wrapper's closing tag. Content that is not an element gives an empty list.
		/// </summary>
		private List<IDnsblReturn> DeserializeItems(XmlReader reader)
		{
			List<IDnsblReturn> returnValues = new List<IDnsblReturn>();

			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader r = new XmlChunkReader(reader))
				{
					while (r.MoveToContent() == XmlNodeType.Element)
					{
						if (r.Name == Name)
						{
							returnValues.Add((IDnsblReturn) XmlSerializer.Deserialize(r, this));
						}
						else
						{
							r.Read();
						}
					}
					r.ReadEndElement();
				}
			}

			return returnValues;
		}

		#endregion

		#endregion

		#region Sub class: DnsblReturn

		/// <summary>
		/// In-memory form of one row. IpMask holds Ip as IpAddress1 and Mask as IpAddress2. The
		/// record flags are plain settable values that nothing here reads.
		/// </summary>
		public class DnsblReturn : IDnsblReturn, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
			#region Memvars

			private IDnsbl _dnsbl;
			private int _id;
			private DnsblReturnTypeEnum _type;
			private IIpAddressMask _ipMask;
			private IGenericAction _action;

			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;

			#endregion

			#region Constructors

			/// <summary>
			/// Used when deserializing: id -1, no Dnsbl, Standard type, and Any for both address
			/// and mask, which gives a Range mask.
			/// </summary>
			public DnsblReturn()
				: this(-1, null, DnsblReturnTypeEnum.Standard, IPAddress.Any, IPAddress.Any, null)
			{
			}

			public DnsblReturn(int id, IDnsbl dnsbl, DnsblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
			{
				_dnsbl = dnsbl;
				_id = id;
				_type = type;
				// Whether a mask is present decides the form: with a mask it is a Range from
				// ipAddress to mask, without one it holds the single address.
				if (mask != null)
				{
					_ipMask = new IpAddressMask(IpAddressMaskTypeEnum.Range, ipAddress, mask);
				}
				else
				{
					_ipMask = new IpAddressMask(ipAddress);
				}
				_action = action;
			}

			#endregion

			#region IDnsblReturn

			public IDnsbl Dnsbl
			{
				get
				{
					return _dnsbl;
				}
			}

			public int Id
			{
				get
				{
					return _id;
				}
			}

			public DnsblReturnTypeEnum Type
			{
				get
				{
					return _type;
				}
				set
				{
					_type = value;
				}
			}

			public IIpAddressMask IpMask
			{
				get
				{
					return _ipMask;
				}
				set
				{
					_ipMask = value;
				}
			}

			public IGenericAction GenericAction
			{
				get
				{
					return _action;
				}
				set
				{
					_action = value;
				}
			}

			#endregion

			#region Table info

			public bool NewRecord
			{
				get
				{
					return _newRecord;
				}
				set
				{
					_newRecord = value;
				}
			}

			public bool ChangedRecord
			{
				get
				{
					return _changedRecord;
				}
				set
				{
					_changedRecord = value;
				}
			}

			public bool DeleteRecord
			{
				get
				{
					return _deleteRecord;
				}
				set
				{
					_deleteRecord = value;
				}
			}

			#endregion

			#region IXmlSerializable

			public System.Xml.Schema.XmlSchema GetSchema()
			{
				return null;
			}

			public void ReadXml(XmlReader reader)
			{
				ReadXml(reader, null);
			}

			/// <summary>
			/// The table gives the lookups. With a null table, as from ReadXml(reader), the DnsblId
			/// and ActionId text is consumed but _dnsbl and _action keep their values. Elements are
			/// matched by name, in any order.
			/// </summary>
			public void ReadXml(XmlReader reader, BaseTable table)
			{
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader r = new XmlChunkReader(reader))
					{
						while (r.MoveToContent() == XmlNodeType.Element)
						{
							switch (r.Name)
							{
								case "DnsblId":
									if (table != null)
									{
										using (TableDnsbl td = new TableDnsbl(table))
										{
											_dnsbl = td.GetDnsblByID(XmlConvert.ToInt32(r.ReadElementContentAsString()));
										}
									}
									else
									{
										r.ReadElementContentAsString();
									}
									break;
								case "Id":
									_id = XmlConvert.ToInt32(r.ReadElementContentAsString());
									break;
								case "Type":
									// Takes the name written by Type.ToString(); Enum.Parse also
									// accepts a numeric string.
									_type = (DnsblReturnTypeEnum) Enum.Parse(typeof(DnsblReturnTypeEnum), r.ReadElementContentAsString());
									break;
								case "IpAddresses":
									// Moves into IpAddresses to its IpAddressMask child; if there
									// is none, _ipMask keeps its value.
									if (r.ReadToDescendant("IpAddressMask"))
									{
										_ipMask = (IIpAddressMask) (new System.Xml.Serialization.XmlSerializer(typeof (IpAddressMask)).Deserialize(r));
									}
									r.ReadEndElement();
									break;
								case "ActionId":
									if (table != null)
									{
										using (TableGenericAction tga = new TableGenericAction(table))
										{
											_action = tga.GetGenericActionByID(XmlConvert.ToInt32(r.ReadElementContentAsString()));
										}
									}
									else
									{
										r.ReadElementContentAsString();
									}
									break;
								// Unknown elements are skipped whole, so newer or
								// extra fields do not stop the read.
								default:
									r.Skip();
									break;
							}
						}
						// Consumes the record's end tag so the caller's reader sits after it.
						r.ReadEndElement();
					}
				}
			}

			/// <summary>
			/// Elements are written in the same order ReadXml handles them. _dnsbl must be set, and
			/// a missing action is written as 0, as in the GenericActionId column.
			/// </summary>
			public void WriteXml(XmlWriter writer)
			{
				using (XmlChunkWriter w = new XmlChunkWriter(writer))
				{
					w.WriteElementString("DnsblId", XmlConvert.ToString(_dnsbl.Id));
					w.WriteElementString("Id", XmlConvert.ToString(Id));
					w.WriteElementString("Type", Type.ToString());
					w.WriteStartElement("IpAddresses");
					// Written through the IpAddressMask type, so ReadXml can read it back as an
					// IpAddressMask element.
					new System.Xml.Serialization.XmlSerializer(typeof (IpAddressMask)).Serialize(w, IpMask);
					w.WriteEndElement();
					w.WriteElementString("ActionId", XmlConvert.ToString((GenericAction == null) ? 0 : GenericAction.Id));
				}
			}

			#endregion
		}

		#endregion
	}
}
