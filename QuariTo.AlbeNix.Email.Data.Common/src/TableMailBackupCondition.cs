/*
 * Stores mail-backup conditions and exceptions as rows of the MailBackupCondition table through
 * BaseTable's row methods, and exposes them as typed records and as XML. Add and update turn a
 * record into a column dictionary, raising an exception's OrderId by 1000. ToObject turns a row
 * back into a MailBackupCondition record. The list properties rebuild the records from Rows on
 * every read and sort them by stored OrderId. The XML methods wrap their output in a Result
 * element and use one lazily created XmlDataRecordSerializer for every record they read or write.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	#region TableMailBackupCondition
	[Serializable]
	public class TableMailBackupCondition : BaseTable, IXmlDataTableSerializable
	{
		private const string constTableName = "MailBackupCondition";
		/// <summary>
		/// Created on first use by the XmlSerializer property and then kept for the life of the
		/// table object.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer;

		#region ctors

		public TableMailBackupCondition(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName) {}

		public TableMailBackupCondition(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName) {}

		#endregion


		#region Methods

		/// <summary>
		/// Casts the admin user to IUser and forwards the call, so both overloads store rows the
		/// same way.
		/// </summary>
		public int? AddMailBackupCondition(IAdminUser user, int orderId, RuleConditionTypeEnum type, RuleConditionEnum condition, string conditionData)
		{
			return AddMailBackupCondition((IUser)user, orderId, type, condition, conditionData);
		}

		/// <summary>
		/// Exceptions get OrderId plus 1000 and IsException true, so in sorted order they come
		/// after conditions as long as condition order numbers stay below 1001. For example,
		/// orderId 3 is stored as 3 for a condition and as 1003 for an exception. The result is the
		/// value returned by AddRow.
		/// </summary>
		public int? AddMailBackupCondition(IUser user, int orderId, RuleConditionTypeEnum type, RuleConditionEnum condition, string conditionData)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			//please note that the orderId for exceptions is bigger than 1000 for ordering purpose.
			row["OrderId"] = type == RuleConditionTypeEnum.Condition ? orderId : (orderId + 1000);
			row["IsException"] = type == RuleConditionTypeEnum.Exception;
			row["Condition"] = (int)condition;
			row["ConditionData"] = conditionData;
			return AddRow(row);
		}

		public bool UpdateMailBackupCondition(IAdminUser user, IMailBackupCondition ruleCondition)
		{
			return UpdateMailBackupCondition((IUser)user, ruleCondition);
		}

		/// <summary>
		/// Only OrderId and ConditionData are written; the Condition and IsException columns keep
		/// their stored values. Whether 1000 is added depends on the Type of the record passed in.
		/// </summary>
		public bool UpdateMailBackupCondition(IUser user, IMailBackupCondition ruleCondition)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			//please note that the orderId for exceptions is bigger than 1000 for ordering purpose.
			row["OrderId"] = ruleCondition.Type == RuleConditionTypeEnum.Condition ? ruleCondition.OrderId : (ruleCondition.OrderId + 1000);
			row["ConditionData"] = ruleCondition.ConditionData;

			return UpdateRow(ruleCondition.Id, row);
		}

		public bool DeleteMailBackupCondition(IMailBackupCondition condition)
		{
			return DeleteRow(condition.Id);
		}

		/// <summary>
		/// Deletes each entry in MailBackupConditions, which skips rows flagged IsException, and
		/// returns true without checking the individual delete results.
		/// </summary>
		public bool DeleteAllMailBackupConditions()
		{
			foreach (IMailBackupCondition rc in MailBackupConditions)
			{
				DeleteMailBackupCondition(rc);
			}

			return true;
		}

		/// <summary>
		/// Returns null when GetByID finds no row for the id.
		/// </summary>
		public IMailBackupCondition GetMailBackupConditionById(int id)
		{
			Dictionary<string, object> row = GetByID(id);
			if (row != null)
			{
				return ToObject(row);
			}
			return null;
		}

		#endregion


		#region Properties
		/// <summary>
		/// Takes the largest stored OrderId over conditions and exceptions and adds one. Exceptions
		/// carry the 1000 offset, so conditions 1 and 2 plus an exception stored as 1001 give 1002,
		/// while an empty table gives 1.
		/// </summary>
		public int NextOrderId
		{
			get
			{
				int nextOrderId = 0;
				foreach (IMailBackupCondition rc in MailBackupConditions)
				{
					if (rc.OrderId > nextOrderId)
					{
						nextOrderId = rc.OrderId;
					}
				}
				foreach (IMailBackupCondition rc in MailBackupExceptions)
				{
					if (rc.OrderId > nextOrderId)
					{
						nextOrderId = rc.OrderId;
					}
				}
				return nextOrderId = nextOrderId + 1;
			}
		}

		/// <summary>
		/// Rows with the same OrderId are moved to the next free key, so two rows with OrderId 3
		/// get keys 3 and 4 and both appear. The returned Values list of the SortedList cannot be
		/// changed.
		/// </summary>
		public IList<IMailBackupCondition> MailBackupConditionsAndExceptions
		{
			get
			{
				SortedList<int, IMailBackupCondition> result = new SortedList<int, IMailBackupCondition>();

				foreach (Dictionary<string, object> row in this.Rows)
				{
					IMailBackupCondition mbc = ToObject(row);
					int orderId = mbc.OrderId;
					while (result.ContainsKey(orderId))//finds the next unique spot to put the record in
					{
						orderId++;
					}
					result.Add(orderId, mbc);
				}
				return result.Values;
			}
		}

		/// <summary>
		/// Same ordering as MailBackupConditionsAndExceptions, but rows with IsException true are
		/// skipped.
		/// </summary>
		public IList<IMailBackupCondition> MailBackupConditions
		{
			get
			{
				SortedList<int, IMailBackupCondition> result = new SortedList<int, IMailBackupCondition>();

				foreach (Dictionary<string, object> row in this.Rows)
				{
					bool exception = (bool)row["IsException"];
					if (exception) continue;
					IMailBackupCondition mbc = ToObject(row);
					int orderId = mbc.OrderId;
					while (result.ContainsKey(orderId))//finds the next unique spot to put the record in
					{
						orderId++;
					}
					result.Add(orderId, mbc);
				}
				return result.Values;
			}
		}

		/// <summary>
		/// The reverse filter of MailBackupConditions: only rows with IsException true are kept.
		/// </summary>
		public IList<IMailBackupCondition> MailBackupExceptions
		{
			get
			{
				SortedList<int, IMailBackupCondition> result = new SortedList<int, IMailBackupCondition>();

				foreach (Dictionary<string, object> row in this.Rows)
				{
					bool exception = (bool)row["IsException"];
					if (!exception) continue;
					IMailBackupCondition mbc = ToObject(row);
					int orderId = mbc.OrderId;
					while (result.ContainsKey(orderId))//finds the next unique spot to put the record in
					{
						orderId++;
					}
					result.Add(orderId, mbc);
				}
				return result.Values;
			}
		}

		/// <summary>
		/// The record's Type comes from the IsException column, and its OrderId is the stored
		/// value, which includes the 1000 offset for exceptions.
		/// </summary>
		private IMailBackupCondition ToObject(Dictionary<string, object> row)
		{
			return new MailBackupCondition((int)row["MailBackupConditionId"],
										   (int)row["OrderId"],
										   (bool)row["IsException"] ? RuleConditionTypeEnum.Exception : RuleConditionTypeEnum.Condition,
										   (RuleConditionEnum)((int)row["Condition"]),
										   (string)row["ConditionData"]);
		}

		#endregion


		#region WebService Utility Methods

		private Type XmlSerializationType
		{
			get { return typeof(MailBackupCondition); }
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
		/// Reads records from the request and uses only their Id. For each one, it writes the
		/// stored record to the result before deleting it, so the response shows the rows as they
		/// were.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteStartElement("Result");
				List<IMailBackupCondition> rows = DeserializeItems(reader);
				foreach (IMailBackupCondition idRow in rows)
				{
					XmlSerializer.Serialize(xmlw, GetMailBackupConditionById(idRow.Id));
					DeleteMailBackupCondition(idRow);
				}
				xmlw.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer)
		{
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// findColumn must name a public property of MailBackupCondition; otherwise GetProperty
		/// returns null and GetValue throws. Matching uses object.Equals on the boxed values, so
		/// findValue needs the property's exact type, for example an int and not a long.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			PropertyInfo propertyInfo = XmlSerializationType.GetProperty(findColumn);
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteStartElement("Result");
				foreach (IMailBackupCondition row in MailBackupConditionsAndExceptions)
				{
					if (object.Equals(propertyInfo.GetValue(row, null), findValue))
					{
						XmlSerializer.Serialize(xmlw, row);
					}
				}
				xmlw.WriteEndElement();
			}
		}

		/// <summary>
		/// An id of -1 writes every condition and exception, in the order of
		/// MailBackupConditionsAndExceptions.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteStartElement("Result");
				foreach (IMailBackupCondition row in MailBackupConditionsAndExceptions)
				{
					if (id == -1 || row.Id == id)
					{
						XmlSerializer.Serialize(writer, row);
					}
				}
				xmlw.WriteEndElement();
			}
		}

		/// <summary>
		/// The incoming Id is ignored and a new row is added; .Value throws if
		/// AddMailBackupCondition returns null. Each added row is read back by its new id before it
		/// is written.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteStartElement("Result");
				List<IMailBackupCondition> rows = DeserializeItems(reader);
				foreach (IMailBackupCondition row in rows)
				{
					int rowid = AddMailBackupCondition(user, row.OrderId, row.Type, row.Condition, row.ConditionData).Value;
					XmlSerializer.Serialize(writer, GetMailBackupConditionById(rowid));
				}
				xmlw.WriteEndElement();
			}
		}

		/// <summary>
		/// Updates by the Id in each incoming record, then writes the row as re-read from the
		/// table.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
			{
				xmlw.WriteStartElement("Result");
				List<IMailBackupCondition> rows = DeserializeItems(reader);
				foreach (IMailBackupCondition row in rows)
				{
					UpdateMailBackupCondition(user, row);
					XmlSerializer.Serialize(writer, GetMailBackupConditionById(row.Id));
				}
				xmlw.WriteEndElement();

			}
		}

		/// <summary>
		/// Returns an empty list when the reader is not on an element. Otherwise, inside the
		/// wrapper, child elements named like this table are deserialized with this table passed
		/// in; any other node is stepped over with a single Read.
		/// </summary>
		private List<IMailBackupCondition> DeserializeItems(XmlReader reader)
		{
			List<IMailBackupCondition> rows = new List<IMailBackupCondition>();
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader xmlr = new XmlChunkReader(reader))
				{
					while (xmlr.MoveToContent() == XmlNodeType.Element)
					{
						if (xmlr.Name == this.Name)
						{
							rows.Add((IMailBackupCondition)XmlSerializer.Deserialize(xmlr, this));
						}
						else
						{
							xmlr.Read();
						}
					}
					xmlr.ReadEndElement();
				}
			}
			return rows;
		}
		#endregion


		#region Nested Classes
		/// <summary>
		/// Wraps an ICondition so its two methods can be used as predicate delegates, matching a
		/// record's Condition against either the condition or the exception constant.
		/// </summary>
		public class FindMailBackupCondition
		{
			private ICondition _findCondition;

			public FindMailBackupCondition(ICondition findCondition)
			{
				_findCondition = findCondition;
			}

			public bool FindMailBackupConditionPredicate(IMailBackupCondition rc)
			{
				return rc.Condition == _findCondition.ConditionConstant;
			}

			public bool FindMailBackupExceptionPredicate(IMailBackupCondition rc)
			{
				return rc.Condition == _findCondition.ExceptionConstant;
			}
		}
		#endregion

		#region Record Class

		/// <summary>
		/// The record held in the table's lists and written to XML; Id, Type and Condition can only
		/// be set through the constructor or ReadXml.
		/// </summary>
		public class MailBackupCondition : IMailBackupCondition
		{

			private int _id;
			private int _orderId;
			private RuleConditionTypeEnum _type;
			private RuleConditionEnum _condition;
			private string _conditionData;

			bool _newRecord;
			bool _changedRecord;
			bool _deleteRecord;

			/// <summary>
			/// Id and OrderId of -1 mark a record that does not come from a stored row.
			/// </summary>
			public MailBackupCondition() : this(-1, -1, RuleConditionTypeEnum.Condition, RuleConditionEnum.CondDatabaseQuery, "") {}

			public MailBackupCondition(int id,
									  int orderId,
									  RuleConditionTypeEnum type,
									  RuleConditionEnum condition,
									  string conditionData)
			{
				_id = id;
				_orderId = orderId;
				_type = type;
				_condition = condition;
				_conditionData = conditionData;
			}

			public int Id
			{
				get { return _id; }
			}

			public int OrderId
			{
				get { return _orderId; }
				set { _orderId = value; }
			}

			public RuleConditionTypeEnum Type
			{
				get { return _type; }
			}

			public RuleConditionEnum Condition
			{
				get { return _condition; }
			}

			public string ConditionData
			{
				get { return _conditionData; }
				set { _conditionData = value; }
			}

			public bool NewRecord
			{
				get { return _newRecord; }
				set { _newRecord = value; }
			}

			public bool ChangedRecord
			{
				get { return _changedRecord; }
				set { _changedRecord = value; }
			}

			public bool DeleteRecord
			{
				get { return _deleteRecord; }
				set { _deleteRecord = value; }
			}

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
			/// Child elements may come in any order; unknown ones are skipped, and missing ones
			/// keep their current values. Enum.Parse expects the names that WriteXml writes and
			/// throws on any other text.
			/// </summary>
			public void ReadXml(XmlReader reader, BaseTable table)
			{
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader xmlr = new XmlChunkReader(reader))
					{
						while (xmlr.MoveToContent() == XmlNodeType.Element)
						{
							switch (xmlr.Name)
							{
								case "Id":
									_id = XmlConvert.ToInt32(xmlr.ReadElementContentAsString());
									break;
								case "OrderId":
									_orderId = XmlConvert.ToInt32(xmlr.ReadElementContentAsString());
									break;
								case "Type":
									_type = (RuleConditionTypeEnum)Enum.Parse(typeof(RuleConditionTypeEnum), xmlr.ReadElementContentAsString());
									break;
								case "Condition":
									_condition = (RuleConditionEnum)Enum.Parse(typeof(RuleConditionEnum), xmlr.ReadElementContentAsString());
									break;
								case "ConditionData":
									_conditionData = xmlr.ReadElementContentAsString();
									break;
								default:
									xmlr.Skip();
									break;
							}
						}
						xmlr.ReadEndElement();
					}
				}
			}

			/// <summary>
			/// Writes enums by name so ReadXml can parse them back; the NewRecord, ChangedRecord
			/// and DeleteRecord flags are not written.
			/// </summary>
			public void WriteXml(XmlWriter writer)
			{
				using (XmlChunkWriter xmlw = new XmlChunkWriter(writer))
				{
					xmlw.WriteElementString("Id", XmlConvert.ToString(Id));
					xmlw.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
					xmlw.WriteElementString("Type", Type.ToString());
					xmlw.WriteElementString("Condition", Condition.ToString());
					xmlw.WriteElementString("ConditionData", ConditionData);
				}
			}

			#endregion
		}
		#endregion
	}
	#endregion
}
