/*
 * Maps rows of the "Rule" table to Rule objects and back, and exposes rule records as XML for bulk
 * get, insert, update and delete. Adding and updating build a dictionary from column name to value
 * out of the rule fields and pass it to the base class's AddRow or UpdateRow. Reads go through
 * GetByID, GetByIndex or Rows, keep only rows of the current installation where listing, and
 * convert each row with ToObject or ToEngineObject. Listings are ordered by OrderId through a
 * SortedList, and clashing keys are bumped so rules with equal order values are all kept. The XML
 * methods read rule elements with DeserializeItems, apply the operation to each one, and write the
 * affected rules inside a Result element through a serializer created on first use.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.Reflection;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Rule table entry
	/// </summary>
	[Serializable()]
	public class TableRule : BaseTable, IXmlDataTableSerializable
	{
		/// <summary>
		/// Passed to every base constructor as the table name, and quoted in the exception text
		/// when an insert fails.
		/// </summary>
		private const string constTableName = "Rule";
		/// <summary>
		/// Stays null until the XmlSerializer property first creates it; later calls reuse the same
		/// instance.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer;

		/// <summary>
		/// TableRule constructor
		/// </summary>
		/// <param name="installation"></param>
        /// <param name="pipe"></param>
        public TableRule(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{
		}

		/// <summary>
		/// TableRule constructor
		/// </summary>
		/// <param name="installation"></param>
		/// <param name="dsm"></param>
		public TableRule(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{
		}

		/// <summary>
		/// TableRule constructor
		/// </summary>
		/// <param name="bt"></param>
		public TableRule(BaseTable bt)
			: base(bt, constTableName)
		{
		}

		#region Add / Update / Delete rules
        /// <summary>
        /// Create new rule for an admin user
        /// </summary>
        /// <param name="user"></param>
        /// <param name="folder"></param>
        /// <param name="orderId"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="ruleDescription"></param>
        /// <param name="type"></param>
        /// <param name="enabled"></param>
        /// <param name="processNext"></param>
        /// <param name="allUsers"></param>
        /// <param name="hasUserExclude"></param>
        /// <param name="direction"></param>
        /// <param name="hasConditions"></param>
        /// <param name="conditionOperator"></param>
        /// <param name="hasExceptions"></param>
        /// <param name="exceptionOperator"></param>
        /// <param name="schedule"></param>
        /// <param name="primaryAction"></param>
        /// <param name="primaryActionData"></param>
        /// <param name="hasSecondaryActions"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public IRule AddRule(
            IAdminUser user, IAdminFolder folder, int orderId,
            string name, string description, string ruleDescription, RuleTypeEnum type, 
            bool enabled, bool processNext, bool allUsers, bool hasUserExclude, RuleDirectionEnum direction,
            bool hasConditions, ConditionOperatorEnum conditionOperator,
            bool hasExceptions, ConditionOperatorEnum exceptionOperator,
            ISchedule schedule,
            RuleActionEnum primaryAction, string primaryActionData,
            bool hasSecondaryActions,
            bool log)
        {
            // The cast makes the call bind to the IUser overload. Without it, overload resolution
            // would pick this IAdminUser overload again and the method would call itself without
            // end.
            return AddRule(((IUser)user), folder, orderId, name, description, ruleDescription, type,
                enabled, processNext, allUsers, hasUserExclude, direction,
                hasConditions, conditionOperator, hasExceptions, exceptionOperator, schedule,
                primaryAction, primaryActionData, hasSecondaryActions, log);
        }

		/// <summary>
		/// Create new rule
		/// </summary>
		/// <param name="user"></param>
		/// <param name="folder"></param>
		/// <param name="orderId"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="ruleDescription"></param>
		/// <param name="type"></param>
		/// <param name="enabled"></param>
		/// <param name="processNext"></param>
		/// <param name="allUsers"></param>
		/// <param name="hasUserExclude"></param>
		/// <param name="direction"></param>
		/// <param name="hasConditions"></param>
		/// <param name="conditionOperator"></param>
		/// <param name="hasExceptions"></param>
		/// <param name="exceptionOperator"></param>
		/// <param name="schedule"></param>
		/// <param name="primaryAction"></param>
		/// <param name="primaryActionData"></param>
		/// <param name="hasSecondaryActions"></param>
		/// <param name="log"></param>
		/// <returns>IRule</returns>
		public IRule AddRule(
			IUser user, IAdminFolder folder, int orderId,
			string name, string description, string ruleDescription, RuleTypeEnum type,
			bool enabled, bool processNext, bool allUsers, bool hasUserExclude, RuleDirectionEnum direction,
			bool hasConditions, ConditionOperatorEnum conditionOperator,
			bool hasExceptions, ConditionOperatorEnum exceptionOperator,
			ISchedule schedule,
			RuleActionEnum primaryAction, string primaryActionData,
			bool hasSecondaryActions,
			bool log)
		{
			// Keys are column names. AddRow writes each value to the column of the same name.
			Dictionary<string, object> values = new Dictionary<string, object>();
			// The installation is taken from the table's CurrentInstallation, not from the folder.
			// Rules and GetEngineEnabledRules later filter rows by this column.
			values["InstallationId"] = CurrentInstallation.Id;
			values["FolderId"] = folder.Id;
			values["OrderId"] = orderId;

			values["Name"] = name;
			values["Description"] = description;
			values["RuleDescription"] = ruleDescription;
			// Enum values are stored as short. ToObject casts the column back through short, so
			// the column must hold a short.
			values["Type"] = (short)type;
			values["Enable"] = enabled;
			values["ProcNext"] = processNext;
			values["AllUsers"] = allUsers;
			values["HasUserExclude"] = hasUserExclude;
			values["Direction"] = (short)direction;
			values["HasCondition"] = hasConditions;
			// The operator is stored as a boolean: true for And, false for any other value.
			// ToObject turns false back into Or, so Or gives false and reads back as Or.
			values["ConditionAnd"] = conditionOperator == ConditionOperatorEnum.And;
			values["HasException"] = hasExceptions;
			values["ExceptionAnd"] = exceptionOperator == ConditionOperatorEnum.And;
			// HasSchedule records whether a schedule exists. The ScheduleId key is added only when
			// a schedule is given.
			values["HasSchedule"] = schedule != null;
			if (schedule != null) values["ScheduleId"] = schedule.Id;
			values["PrimaryAction"] = (short)primaryAction;
			values["PrimaryActionData"] = primaryActionData;
			values["HasSecondaryAction"] = hasSecondaryActions;
			values["Log"] = log;
			// The creation and last-modified stamps both start as the current time and the user's
			// name. They come from two separate DateTime.Now calls.
			values["CDate"] = DateTime.Now;
			values["CUser"] = user.Name;
			values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;

			// AddRow returns the new key or null. Null raises DataAccessException. Otherwise the
			// row is read back with GetRuleByID, so the returned rule holds the stored values and
			// the folder and schedule looked up by id.
			int? id = AddRow(values);
			if (id == null)
				throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
			else
				return GetRuleByID((int)id);
		}

        /// <summary>
        /// Update rule for an admin user
        /// </summary>
        /// <param name="user"></param>
        /// <param name="rule"></param>
        /// <returns></returns>
		public bool UpdateRule(IAdminUser user, IRule rule)
        {
            // The same cast as in AddRule binds the call to the IUser overload instead of this
            // one.
            return UpdateRule(((IUser)user), rule);
        }

		/// <summary>
		/// Update rule
		/// </summary>
		/// <param name="user"></param>
		/// <param name="rule"></param>
		/// <returns></returns>
		public bool UpdateRule(IUser user, IRule rule)
		{
			// InstallationId, CDate and CUser are not written here, so an update keeps the rule's
			// installation and its creation stamp.
			Dictionary<string, object> values = new Dictionary<string, object>();
			values["FolderId"] = rule.Folder.Id;
			values["OrderId"] = rule.OrderId;

			values["Name"] = rule.Name;
			values["Description"] = rule.Description;
			values["RuleDescription"] = rule.RuleDescription;
			values["Type"] = (short)rule.Type;
			values["Enable"] = rule.Enabled;
			values["ProcNext"] = rule.ProcessNext;
			values["AllUsers"] = rule.AllUsers;
			values["HasUserExclude"] = rule.HasUserExclude;
			values["Direction"] = (short)rule.Direction;
			values["HasCondition"] = rule.HasConditions;
			values["ConditionAnd"] = rule.ConditionOperator == ConditionOperatorEnum.And;
			values["HasException"] = rule.HasExceptions;
			values["ExceptionAnd"] = rule.ExceptionOperator == ConditionOperatorEnum.And;
			values["HasSchedule"] = rule.Schedule != null;
			// Unlike AddRule, ScheduleId is always written. It is null when the rule has no
			// schedule, which removes any earlier schedule link. The (int?) cast gives both
			// branches of the conditional one type.
			values["ScheduleId"] = rule.Schedule == null ? (int?)null : rule.Schedule.Id;
			values["PrimaryAction"] = (short)rule.PrimaryAction;
			values["PrimaryActionData"] = rule.PrimaryActionData;
			values["HasSecondaryAction"] = rule.HasSecondaryActions;
			values["Log"] = rule.Log;
			values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;

			// The row is found by rule.Id. The result is whatever UpdateRow reports.
			return UpdateRow(rule.Id, values);
		}

		/// <summary>
		/// Delete rule
		/// </summary>
		/// <param name="rule"></param>
		/// <returns></returns>
		public bool DeleteRule(IRule rule)
		{
			// Only rule.Id is used to find the row. The other fields of the rule object are not
			// read.
			return DeleteRow(rule.Id);
		}
		#endregion

		#region Get rules
		/// <summary>
		/// Rule exists
		/// </summary>
		/// <param name="folderId"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool RuleExists(int folderId, string name)
		{
			// A null exclude means no rule is skipped in the check.
			return RuleExists(folderId, name, null);
		}

		/// <summary>
		/// Rule exists
		/// </summary>
		/// <param name="folderId"></param>
		/// <param name="name"></param>
		/// <param name="exclude"></param>
		/// <returns></returns>
		public bool RuleExists(int folderId, string name, IRule exclude)
		{
			// Scans the Rules list, which converts every row of the installation with ToObject,
			// including folder and schedule lookups. The cost grows with the size of the table.
			foreach (IRule rule in Rules)
			{
				// The name comparison ignores case, so "Spam" and "SPAM" in the same folder match.
				// exclude lets a caller check a rule being renamed without it matching itself.
				if (rule.Folder.Id == folderId && string.Compare(rule.Name, name, true) == 0)
					if (exclude == null || exclude.Id != rule.Id) return true;
			}

			return false;
		}

		/// <summary>
		/// Get rule by ID
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IRule GetRuleByID(int id)
		{
			// Returns null when no row has this id.
			Dictionary<string, object> row = GetByID(id);
			if (row != null) return ToObject(row);
			else return null;
		}

		/// <summary>
		/// Get rules by admin folder
		/// </summary>
		/// <param name="folder"></param>
		/// <returns></returns>
		public List<IRule> GetRulesByAdminFolder(IAdminFolder folder)
		{
			List<IRule> rules = new List<IRule>();

			// Rows are fetched through the "FOLDER" index by folder id. No InstallationId filter
			// is applied in this method.
			List<Dictionary<string, object>> values = GetByIndex("FOLDER", folder.Id);
			foreach (Dictionary<string, object> row in values)
				rules.Add(ToObject(row));

			return rules;
		}

		/// <summary>
		/// Get next order id
		/// </summary>
		public int NextOrderId
		{
			get
			{
				// Starts at 0, so an empty rule list yields 1.
				int orderId = 0;

				foreach (IRule rule in Rules)
					if (rule.OrderId > orderId) orderId = rule.OrderId;

				// One more than the highest OrderId: orders 3, 7 and 5 give 8.
				return ++orderId;
			}
		}

		/// <summary>
		/// Get list of all rules
		/// </summary>
		public IList<IRule> Rules
		{
			get
			{
				// The SortedList is keyed by order value, so Values comes back in ascending
				// OrderId order.
				SortedList<int, IRule> rules = new SortedList<int, IRule>();

				foreach (Dictionary<string, object> row in Rows)
					if ((int)row["InstallationId"] == CurrentInstallation.Id)
					{
						IRule r = ToObject(row);

						// A taken key is bumped upward until it is free. For rows in the order 5,
						// 4, 4, the keys become 5, 4 and 6, so the second order-4 rule sorts after
						// the order-5 rule. Only the sort key changes; the rule's OrderId stays as
						// stored.
						int orderId = r.OrderId;
						while (rules.ContainsKey(orderId)) orderId++;

						rules.Add(orderId, r);
					}

				// Returns the sorted list's Values collection as an IList.
				return rules.Values;
			}
		}

		/// <summary>
		/// Get enabled rules for the engine above the given order id
		/// </summary>
		/// <returns></returns>
		public IList<IRule> GetEngineEnabledRules(int minOrderId)
		{
			// Keeps only enabled rows of the current installation whose OrderId is strictly
			// greater than minOrderId. With minOrderId 3, rules from order 4 upward are returned.
			// The filter reads raw row values before any conversion.
			SortedList<int, IRule> rules = new SortedList<int, IRule>();

			foreach (Dictionary<string, object> row in Rows)
				if ((int)row["InstallationId"] == CurrentInstallation.Id &&
					((bool)row["Enable"]) && (int)row["OrderId"] > minOrderId)
				{
					// Uses the conversion that skips the folder lookup, and clashing orders are
					// bumped the same way as in Rules.
					IRule r = ToEngineObject(row);

					int orderId = r.OrderId;
					while (rules.ContainsKey(orderId)) orderId++;

					rules.Add(orderId, r);
				}

			return rules.Values;
		}

		/// <summary>
		/// Converts one row with direct casts, so each column must hold exactly int, short, bool,
		/// string or DateTime as cast; anything else throws InvalidCastException. The folder is
		/// looked up through a TableAdminFolder built from this table. The schedule is looked up
		/// only when ScheduleId is not null. The primary-action data description is always passed
		/// as an empty string.
		/// </summary>
		private IRule ToObject(Dictionary<string, object> row)
		{
            return new Rule(
                CurrentInstallation,
                new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
                (int)row["RuleId"],
                (int)row["OrderId"],
                (string)row["Name"],
                (string)row["Description"],
                (string)row["RuleDescription"],
                (RuleTypeEnum)(short)row["Type"],
                (bool)row["Enable"],
                (bool)row["ProcNext"],
                (bool)row["AllUsers"],
                (bool)row["HasUserExclude"],
                (RuleDirectionEnum)(short)row["Direction"],
                (bool)row["HasCondition"],
                (bool)row["ConditionAnd"] ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
                (bool)row["HasException"],
                (bool)row["ExceptionAnd"] ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
                row["ScheduleId"] == null ? null : new TableSchedule(this).GetScheduleByID((int)row["ScheduleId"]),
                (RuleActionEnum)(short)row["PrimaryAction"],
                (string)row["PrimaryActionData"], "",
                (bool)row["HasSecondaryAction"],
                (bool)row["Log"],
                new UserModification(
                    new User((string)row["CUser"]),
                    (DateTime)row["CDate"]),
                new UserModification(
                    new User((string)row["LMUser"]),
                    (DateTime)row["LMDate"]));
		}

		/// <summary>
		/// Same conversion as ToObject but with a null folder, which saves one folder lookup per
		/// row. Rules built here have Folder set to null.
		/// </summary>
		private IRule ToEngineObject(Dictionary<string, object> row)
		{
			return new Rule(CurrentInstallation, null,
					(int)row["RuleId"],
					(int)row["OrderId"],
					(string)row["Name"],
					(string)row["Description"],
					(string)row["RuleDescription"],
					(RuleTypeEnum)(short)row["Type"],
					(bool)row["Enable"],
					(bool)row["ProcNext"],
					(bool)row["AllUsers"],
					(bool)row["HasUserExclude"],
					(RuleDirectionEnum)(short)row["Direction"],
					(bool)row["HasCondition"],
					(bool)row["ConditionAnd"] ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
					(bool)row["HasException"],
					(bool)row["ExceptionAnd"] ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
					row["ScheduleId"] == null ? null : new TableSchedule(this).GetScheduleByID((int)row["ScheduleId"]),
					(RuleActionEnum)(short)row["PrimaryAction"],
					(string)row["PrimaryActionData"], "",
                    (bool)row["HasSecondaryAction"],
					(bool)row["Log"],
					new UserModification(
						new User((string)row["CUser"]),
						(DateTime)row["CDate"]),
					new UserModification(
						new User((string)row["LMUser"]),
						(DateTime)row["LMDate"]));
		}
		#endregion

		#region IXMLDataSerializable
		/// <summary>
		/// The type given to the record serializer, and searched by GetRowsXml for the property
		/// named by findColumn.
		/// </summary>
		private Type XmlSerializationType
		{
			get { return typeof(Rule); }
		}

		/// <summary>
		/// Creates the serializer on first access and caches it in _xmlSerializer.
		/// </summary>
		private XmlDataRecordSerializer XmlSerializer
		{
			get 
			{ 
				if (_xmlSerializer == null) 
					_xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType); 
				
				return _xmlSerializer; 
			}
		}

		/// <summary>
		/// DeleteRowsXml
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="writer"></param>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			// Each rule named in the input is written out as it was stored before being deleted,
			// all inside one Result element.
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRule item in DeserializeItems(reader))
				{
					// The rule is read again from the table before deletion, so the output shows
					// stored values rather than the XML input. Serializing must come before
					// DeleteRule, because after it the lookup would find no row.
					XmlSerializer.Serialize(cw, GetRuleByID(item.Id) as Rule);
					DeleteRule(item);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// GetRowsXML
		/// </summary>
		/// <param name="writer"></param>
		public void GetRowsXml(XmlWriter writer)
		{
			// An id of -1 selects every rule.
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// GetRowsXml
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="findColumn"></param>
		/// <param name="findValue"></param>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			// findColumn is a property name of the Rule class, not a table column name.
			// GetProperty returns null for an unknown name, and the GetValue call below then
			// throws.
			PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRule item in Rules)
				{
					object val = pi.GetValue(item, null);
					// The static object.Equals compares boxed values by type and value. With
					// findColumn "OrderId", a boxed int 5 matches a rule of order 5, but a boxed
					// short 5 does not.
					if (Equals(val, findValue))
						XmlSerializer.Serialize(cw, item as Rule);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// GetRowsXml
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="id"></param>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			// An id of -1 writes every rule; any other value writes only the rule with that Id.
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRule item in Rules)
					if (id == -1 || item.Id == id)
						XmlSerializer.Serialize(writer, item as Rule);

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// InsertRowsXml
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="writer"></param>
		/// <param name="user"></param>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				// Each deserialized rule is inserted as a new row. Its Id from the XML is not
				// used, and the table assigns a new one. Folder and Schedule were resolved while
				// reading, because DeserializeItems passes this table.
				foreach (IRule item in DeserializeItems(reader))
				{
					// The creation and modification user is the user passed in, not the Created or
					// LastModified values from the XML.
					IRule newItem = AddRule(user, item.Folder, item.OrderId,
						item.Name, item.Description, item.RuleDescription, item.Type,
						item.Enabled, item.ProcessNext, item.AllUsers, item.HasUserExclude, item.Direction,
						item.HasConditions, item.ConditionOperator, item.HasExceptions, item.ExceptionOperator, item.Schedule,
						item.PrimaryAction, item.PrimaryActionData,
						item.HasSecondaryActions,
						item.Log);

					XmlSerializer.Serialize(writer, newItem as Rule);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// UpdateRowsXml
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="writer"></param>
		/// <param name="user"></param>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRule item in DeserializeItems(reader))
				{
					// The result of UpdateRule is ignored. The rule is read back so the output
					// shows what the table now holds.
					UpdateRule(user, item);
					XmlSerializer.Serialize(writer, GetRuleByID(item.Id) as Rule);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads the children of the element the reader is on. Children whose name equals this
		/// table's Name are deserialized as Rule with this table as context; any other node is read
		/// past.
		/// </summary>
		private List<IRule> DeserializeItems(XmlReader reader)
		{
			List<IRule> items = new List<IRule>();

			// If MoveToContent does not land on an element, nothing is read and an empty list is
			// returned.
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader cr = new XmlChunkReader(reader))
				{
					while (cr.MoveToContent() == XmlNodeType.Element)
					{
						if (cr.Name == Name)
							items.Add(XmlSerializer.Deserialize(cr, this) as Rule);
						else
							cr.Read();
					}

					// Consumes the end tag of the wrapping element once all children have been
					// read.
					cr.ReadEndElement();
				}
			}

			return items;
		}
		#endregion

		/// <summary>
		/// Rule
		/// </summary>
		public class Rule : IRule, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
			#region Private attributes
			/// <summary>
			/// Null when the parameterless constructor is used, until ReadXml resolves
			/// InstallationId with a table.
			/// </summary>
			private IInstallation _installation;
			private int _id;
			private int _orderId;
			/// <summary>
			/// Null for rules built by ToEngineObject, and for rules read by ReadXml without a
			/// table.
			/// </summary>
			private IAdminFolder _folder;
			private string _name;
			private string _description;
			private string _ruleDescription;
			private RuleTypeEnum _type;
			private bool _enabled;
			private bool _processNext;
			private bool _allUsers;
			private bool _hasUserExclude;
			private RuleDirectionEnum _direction;
			private ConditionOperatorEnum _conditionOperator;
			private bool _hasConditions;
			private ConditionOperatorEnum _exceptionOperator;
			private bool _hasExceptions;
			private ISchedule _schedule;
			private RuleActionEnum _primaryAction;
			private string _primaryActionData;
			/// <summary>
			/// Never stored in the table. ToObject and ToEngineObject pass an empty string, while
			/// ReadXml and WriteXml carry it.
			/// </summary>
			private string _primaryActionDataDescription;
			private bool _hasSecondaryActions;
			private bool _log;
			private IUserModification _created;
			private IUserModification _lastModified;
			/// <summary>
			/// Record-state flags. This class only reads and writes them through the NewRecord,
			/// ChangedRecord and DeleteRecord properties.
			/// </summary>
			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;
			#endregion

			#region Constructors
			/// <summary>
			/// Constructor
			/// </summary>
			public Rule()
				: this(null, null, -1,
				-1, "", "", "", RuleTypeEnum.General,
				false, false, false, false, RuleDirectionEnum.All,
				false, ConditionOperatorEnum.Or, false, ConditionOperatorEnum.Or,
				null,
				RuleActionEnum.Unknown, "", "",
				false,
				false,
				null, null)
			{
			}

			/// <summary>
			/// Constructor.
			/// </summary>
			public Rule(
                IInstallation installation,
                IAdminFolder folder,
                int id,
				int orderId,
                string name,
                string description,
                string ruleDescription,
                RuleTypeEnum type,
				bool enabled,
                bool processNext,
                bool allUsers,
                bool hasUserExclude,
                RuleDirectionEnum direction,
				bool hasConditions,
                ConditionOperatorEnum conditionOperator,
                bool hasExceptions,
                ConditionOperatorEnum exceptionOperator,
				ISchedule schedule,
                RuleActionEnum primaryAction,
                string primaryActionData,
                string primaryActionDataDescription,
                bool hasSecondaryActions,
                bool log,
				IUserModification created,
                IUserModification lastModified)
			{
				// Every argument is stored as given, without validation or copying.
				_installation = installation;
				_folder = folder;
				_id = id;
				_orderId = orderId;
				_name = name;
				_description = description;
				_ruleDescription = ruleDescription;
				_type = type;
				_enabled = enabled;
				_processNext = processNext;
				_allUsers = allUsers;
				_hasUserExclude = hasUserExclude;
				_direction = direction;
				_hasConditions = hasConditions;
				_conditionOperator = conditionOperator;
				_hasExceptions = hasExceptions;
				_exceptionOperator = exceptionOperator;
				_schedule = schedule;
				_primaryAction = primaryAction;
				_primaryActionData = primaryActionData;
				_primaryActionDataDescription = primaryActionDataDescription;
				_hasSecondaryActions = hasSecondaryActions;
				_log = log;
				_created = created;
				_lastModified = lastModified;
			}
			#endregion

			#region Public properties
			/// <summary>
			/// Get installation
			/// </summary>
			public IInstallation Installation
			{
				get { return _installation; }
			}

			/// <summary>
			/// Id property
			/// </summary>
			public int Id
			{
				// Read-only here. It is set only by the constructor or by the Id element in
				// ReadXml.
				get { return _id; }
			}

			/// <summary>
			/// OrderId property
			/// </summary>
			public int OrderId
			{
				get { return _orderId; }
				set { _orderId = value; }
			}

			/// <summary>
			/// Folder property
			/// </summary>
			public IAdminFolder Folder
			{
				get { return _folder; }
				set { _folder = value; }
			}

			/// <summary>
			/// Get/set name
			/// </summary>
			public string Name
			{
				get { return _name; }
				set { _name = value; }
			}

			/// <summary>
			/// Get/set description
			/// </summary>
			public string Description
			{
				get { return _description; }
				set { _description = value; }
			}

			/// <summary>
			/// Get/set rule description
			/// </summary>
			public string RuleDescription
			{
				get { return _ruleDescription; }
				set { _ruleDescription = value; }
			}

			/// <summary>
			/// Get/set type
			/// </summary>
			public RuleTypeEnum Type
			{
				get { return _type; }
				set { _type = value; }
			}

			/// <summary>
			/// Get/set enable
			/// </summary>
			public bool Enabled
			{
				get { return _enabled; }
				set { _enabled = value; }
			}

			/// <summary>
			/// Get/set process next
			/// </summary>
			public bool ProcessNext
			{
				get { return _processNext; }
				set { _processNext = value; }
			}

			/// <summary>
			/// Get/set all users
			/// </summary>
			public bool AllUsers
			{
				get { return _allUsers; }
				set { _allUsers = value; }
			}

			/// <summary>
			/// Get/set has user exclude
			/// </summary>
			public bool HasUserExclude
			{
				get { return _hasUserExclude; }
				set { _hasUserExclude = value; }
			}

			/// <summary>
			/// Get/set direction
			/// </summary>
			public RuleDirectionEnum Direction
			{
				get { return _direction; }
				set { _direction = value; }
			}

			/// <summary>
			/// Get/set has conditions
			/// </summary>
			public bool HasConditions
			{
				get { return _hasConditions; }
				set { _hasConditions = value; }
			}

			/// <summary>
			/// Get/set condition operator
			/// </summary>
			public ConditionOperatorEnum ConditionOperator
			{
				get { return _conditionOperator; }
				set { _conditionOperator = value; }
			}

			/// <summary>
			/// Get/set has exceptions
			/// </summary>
			public bool HasExceptions
			{
				get { return _hasExceptions; }
				set { _hasExceptions = value; }
			}

			/// <summary>
			/// Get/set exception operator
			/// </summary>
			public ConditionOperatorEnum ExceptionOperator
			{
				get { return _exceptionOperator; }
				set { _exceptionOperator = value; }
			}

			/// <summary>
			/// Get/set schedule
			/// </summary>
			public ISchedule Schedule
			{
				get { return _schedule; }
				set { _schedule = value; }
			}

			/// <summary>
			/// Get/set primary action
			/// </summary>
			public RuleActionEnum PrimaryAction
			{
				get { return _primaryAction; }
				set { _primaryAction = value; }
			}

			/// <summary>
			/// Get/set primary action data
			/// </summary>
			public string PrimaryActionData
			{
				get { return _primaryActionData; }
				set { _primaryActionData = value; }
			}

			/// <summary>
			/// Get/set primary action data description
			/// </summary>
			public string PrimaryActionDataDescription
			{
				get { return _primaryActionDataDescription; }
				set { _primaryActionDataDescription = value; }
			}

			/// <summary>
			/// Get/set has seconday actions
			/// </summary>
			public bool HasSecondaryActions
			{
				get { return _hasSecondaryActions; }
				set { _hasSecondaryActions = value; }
			}

			/// <summary>
			/// Get/set log
			/// </summary>
			public bool Log
			{
				get { return _log; }
				set { _log = value; }
			}

			/// <summary>
			/// Get creation user/date
			/// </summary>
			public IUserModification Created
			{
				// Created and LastModified are null after the parameterless constructor, unless
				// ReadXml fills them.
				get { return _created; }
			}

			/// <summary>
			/// Get last modified user/date
			/// </summary>
			public IUserModification LastModified
			{
				get { return _lastModified; }
			}
			#endregion

			#region IDataRow implementation
			/// <summary>
			/// Get/set new record flag
			/// </summary>
			public bool NewRecord
			{
				get { return _newRecord; }
				set { _newRecord = value; }
			}

			/// <summary>
			/// Get/set changed record flag
			/// </summary>
			public bool ChangedRecord
			{
				get { return _changedRecord; }
				set { _changedRecord = value; }
			}

			/// <summary>
			/// Get/set delete record flag
			/// </summary>
			public bool DeleteRecord
			{
				get { return _deleteRecord; }
				set { _deleteRecord = value; }
			}
			#endregion

			#region IXmlSerializable implementation
			/// <summary>
			/// GetSchema
			/// </summary>
			/// <returns></returns>
			public XmlSchema GetSchema()
			{ return null; }

			/// <summary>
			/// ReadXml
			/// </summary>
			/// <param name="reader"></param>
			public void ReadXml(XmlReader reader)
			{ ReadXml(reader, null); }

			/// <summary>
			/// ReadXml
			/// </summary>
			/// <param name="reader"></param>
			/// <param name="table"></param>
			public void ReadXml(XmlReader reader, BaseTable table)
			{
				// Child elements may come in any order. Unknown ones are skipped, and any element
				// that is missing leaves its field at its current value, which is the
				// parameterless constructor's default for a fresh instance.
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader cr = new XmlChunkReader(reader))
					{
						while (cr.MoveToContent() == XmlNodeType.Element)
						{
							switch (cr.Name)
							{
								case "InstallationId":
									// With a table, the id is resolved through a TableInstallation
									// opened from the table's Computer and Pipe. Without a table,
									// the content is still read and dropped, so the reader moves
									// past the element either way.
									if (table != null)
										using (TableInstallation tbl = new TableInstallation(table.Computer, table.Pipe))
											_installation = tbl.GetInstallationByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
									else cr.ReadElementContentAsString();
									break;
								case "FolderId":
									// The folder is resolved through a TableAdminFolder built from
									// the given table. Without a table, _folder keeps its current
									// value.
									if (table != null)
										using (TableAdminFolder tbl = new TableAdminFolder(table))
											_folder = tbl.GetAdminFolderByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
									else cr.ReadElementContentAsString();
									break;
								case "Id": _id = XmlConvert.ToInt32(cr.ReadElementContentAsString()); break;
								case "OrderId": _orderId = XmlConvert.ToInt32(cr.ReadElementContentAsString()); break;
								// Enums are parsed from the names WriteXml writes with ToString.
								// Enum.Parse here is case-sensitive and throws ArgumentException
								// on an unknown name.
								case "Type": _type = (RuleTypeEnum)Enum.Parse(typeof(RuleTypeEnum), cr.ReadElementContentAsString()); break;
								case "Name": _name = cr.ReadElementContentAsString(); break;
								case "Description": _description = cr.ReadElementContentAsString(); break;
								case "RuleDescription": _ruleDescription = cr.ReadElementContentAsString(); break;
								// XmlConvert.ToBoolean accepts "true", "false", "1" and "0", and
								// throws FormatException on anything else.
								case "Enabled": _enabled = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "ProcessNext": _processNext = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "AllUsers": _allUsers = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "HasUserExclude": _hasUserExclude = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "Direction": _direction = (RuleDirectionEnum)Enum.Parse(typeof(RuleDirectionEnum), cr.ReadElementContentAsString()); break;
								// The element is named "ConditionsOperator", with an s, matching
								// the name WriteXml writes.
								case "ConditionsOperator": _conditionOperator = (ConditionOperatorEnum)Enum.Parse(typeof(ConditionOperatorEnum), cr.ReadElementContentAsString()); break;
								case "HasConditions": _hasConditions = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "ExceptionsOperator": _exceptionOperator = (ConditionOperatorEnum)Enum.Parse(typeof(ConditionOperatorEnum), cr.ReadElementContentAsString()); break;
								case "HasExceptions": _hasExceptions = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "ScheduleId":
									// The schedule is resolved only when a table is given. Because
									// WriteXml omits ScheduleId when there is no schedule,
									// _schedule then stays as it was.
									if (table != null)
										using (TableSchedule tbl = new TableSchedule(table))
											_schedule = tbl.GetScheduleByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
									else cr.ReadElementContentAsString();
									break;
								case "PrimaryAction": _primaryAction = (RuleActionEnum)Enum.Parse(typeof(RuleActionEnum), cr.ReadElementContentAsString()); break;
								case "PrimaryActionData": _primaryActionData = cr.ReadElementContentAsString(); break;
								case "PrimaryActionDataDescription": _primaryActionDataDescription = cr.ReadElementContentAsString(); break;
								case "HasSecondaryActions": _hasSecondaryActions = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "Log": _log = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
								case "Created":
									// ReadToDescendant moves into the nested UserModification
									// element, the XmlSerializer consumes it, and ReadEndElement
									// closes the Created wrapper. This matches the layout WriteXml
									// produces.
									if (cr.ReadToDescendant("UserModification"))
										_created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(cr);
									cr.ReadEndElement();
									break;
								case "LastModified":
									if (cr.ReadToDescendant("UserModification"))
										_lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(cr);
									cr.ReadEndElement();
									break;
								// Skip moves past the whole unknown element, including its
								// children.
								default: cr.Skip(); break;
							}
						}

						// Consumes the end tag of the record element after all children are read.
						cr.ReadEndElement();
					}
				}
			}

			/// <summary>
			/// WriteXml
			/// </summary>
			/// <param name="writer"></param>
			public void WriteXml(XmlWriter writer)
			{
				// Writes only the child elements. The enclosing record element is written by the
				// caller. Installation.Id and Folder.Id are dereferenced, so both must be set.
				using (XmlChunkWriter cw = new XmlChunkWriter(writer))
				{
					cw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
					cw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
					cw.WriteElementString("Id", XmlConvert.ToString(Id));
					cw.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
					cw.WriteElementString("Type", Type.ToString());
					cw.WriteElementString("Name", Name);
					cw.WriteElementString("Description", Description);
					cw.WriteElementString("RuleDescription", RuleDescription);
					cw.WriteElementString("Enabled", XmlConvert.ToString(Enabled));
					cw.WriteElementString("ProcessNext", XmlConvert.ToString(ProcessNext));
					cw.WriteElementString("AllUsers", XmlConvert.ToString(AllUsers));
					cw.WriteElementString("HasUserExclude", XmlConvert.ToString(HasUserExclude));
					cw.WriteElementString("Direction", Direction.ToString());
					cw.WriteElementString("ConditionsOperator", ConditionOperator.ToString());
					cw.WriteElementString("HasConditions", XmlConvert.ToString(HasConditions));
					cw.WriteElementString("ExceptionsOperator", ExceptionOperator.ToString());
					cw.WriteElementString("HasExceptions", XmlConvert.ToString(HasExceptions));

					// ScheduleId is written only when a schedule is set, which is how ReadXml
					// tells that there is none.
					if (Schedule != null)
						cw.WriteElementString("ScheduleId", XmlConvert.ToString(Schedule.Id));

					cw.WriteElementString("PrimaryAction", PrimaryAction.ToString());
					cw.WriteElementString("PrimaryActionData", PrimaryActionData);
					cw.WriteElementString("PrimaryActionDataDescription", PrimaryActionDataDescription);
					cw.WriteElementString("HasSecondaryActions", XmlConvert.ToString(HasSecondaryActions));
					cw.WriteElementString("Log", XmlConvert.ToString(Log));

					// Each stamp is wrapped in its own Created or LastModified element containing
					// a serialized UserModification, the layout ReadXml expects.
					cw.WriteStartElement("Created");
					new XmlSerializer(typeof(UserModification)).Serialize(cw, Created);
					cw.WriteEndElement();

					cw.WriteStartElement("LastModified");
					new XmlSerializer(typeof(UserModification)).Serialize(cw, LastModified);
					cw.WriteEndElement();
				}
			}
			#endregion
		}
	}
}
