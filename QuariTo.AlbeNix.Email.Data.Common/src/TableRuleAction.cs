/*
 * Wraps the RuleAction table, whose rows hold RuleId, OrderId, Action and ActionData keyed by
 * RuleActionId. It maps each row to a RuleAction bound to its IRule, which is looked up through a
 * TableRule built from this table. Within a rule, actions are ordered by OrderId: RuleActions
 * sorts them, NextOrderId appends after the highest, and UpdateRuleAction moves an action up to
 * the first free slot at or above the position it asks for. The XML methods read RuleAction
 * elements, apply an add, update or delete to each, and write the affected records inside a Result
 * element.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data;
using QuariTo.Common;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Data.Common;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable()]
	public class TableRuleAction : BaseTable, IXmlDataTableSerializable
	{
		#region private member variables

		private const string constTableName = "RuleAction";
		/// <summary>
		/// Created on first use by the XmlSerializer property and then reused.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer;

		#endregion

		#region constructors

		/// <summary>
		/// Creates an instance of a TableRuleAction from a named pipe
		/// </summary>
		/// <param name="installation"></param>
		/// <param name="pipe">The pipe that specifies the database</param>
		public TableRuleAction(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{
		}

		/// <summary>
		/// Creates an instance of a TableRuleAction from an existing data session manager
		/// </summary>
		/// <param name="dsm">The already establish data session manager to use for this table.</param>
		public TableRuleAction(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{
		}

		#endregion




		#region public methods

		#region Table Methods

		public int? AddRuleAction(IAdminUser user, IRule rule, int orderId, RuleSecondaryActionEnum action, string actionData)
		{
			// Forwards to the IUser overload by casting the admin user.
			return AddRuleAction((IUser)user, rule, orderId, action, actionData);
		}



		public int? AddRuleAction(IUser user, IRule rule, int orderId, RuleSecondaryActionEnum action, string actionData)
		{
			// RuleActionId is left out, and InsertRowsXml takes the new id from the Value of
			// AddRow's result.
			Dictionary<string, object> buffer = new Dictionary<string,object>();

			// The rule must not be null, because its Id is read here.
			buffer["RuleId"] = rule.Id;
			buffer["OrderId"] = orderId;
			buffer["Action"] = (int)action;
			buffer["ActionData"] = actionData;

			return AddRow(buffer);
		}




		public bool UpdateRuleAction(IAdminUser user, IRuleAction ruleAction)
		{
			return UpdateRuleAction((IUser)user, ruleAction);
		}



		public bool UpdateRuleAction(IUser user, IRuleAction ruleAction)
		{
			// make sure out orderid's are in order, since we're changing the orderId for this rule action
			// this is the highest place
			IRuleAction existingRuleAction = GetRuleActionByOrderId(ruleAction.Rule, ruleAction.OrderId);
			// Example: action 7 asks for OrderId 2 while other actions hold 2 and 3. The loop
			// moves on to 3 and then 4, which is free, so 4 is stored. Only the passed action's
			// OrderId changes, and the caller's object is modified in place.
			while (existingRuleAction != null && existingRuleAction.Id != ruleAction.Id)
			{
				// bump it up one, since the old one was bumped up one
				existingRuleAction = GetRuleActionByOrderId(ruleAction.Rule, ++ruleAction.OrderId);
			}
			// if it doesn't exist, well we don't need to worry, since we just update the information from the rule action object
			// otherwise we move up the rule actions, and update this one.

			Dictionary<string, object> buffer = new Dictionary<string, object>();

			// Only OrderId and ActionData are written, so RuleId and Action keep their stored
			// values.
			buffer["OrderId"] = ruleAction.OrderId;
			buffer["ActionData"] = ruleAction.ActionData;

			return UpdateRow(ruleAction.Id, buffer);
		}




		public bool DeleteRuleAction(IRuleAction action)
		{
			return DeleteRow(action.Id);
		}


		public bool DeleteAllRuleActions(IRule rule)
		{
			// The whole list is loaded before any deletes. The method returns true whatever each
			// delete returns.
			IList<IRuleAction> ruleActions = RuleActions(rule);
			foreach (IRuleAction ruleAction in ruleActions)
			{
				DeleteRuleAction(ruleAction);
			}
			return true;
		}


		/// <summary>
		/// Returns a rule action when given the dbid
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IRuleAction GetRuleActionById(int id)
		{
			Dictionary<string, object> row = GetByID(id);

			if (row != null)
			{
				// Returns null both when the row is missing and when its rule cannot be found.
				using (TableRule tableRule = new TableRule(this))
				{
					IRule rule = tableRule.GetRuleByID((int)row["RuleId"]);
					if (rule != null)
						return ToObject(rule, row);
				}
			}

			return null;
		}



		/// <summary>
		/// Gets a rule action by its order id for a specified rule
		/// </summary>
		/// <param name="rule"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public IRuleAction GetRuleActionByOrderId(IRule rule, int orderId)
		{
			// This compares the stored OrderId, not the shifted sort key from RuleActions. When
			// two actions share an OrderId, the first in sorted order is returned.
			foreach (IRuleAction ra in RuleActions(rule))
			{
				if (ra.OrderId == orderId)
					return ra;
			}

			return null;
		}




		/// <summary>
		/// Gets the next order ID for a given rule
		/// </summary>
		/// <param name="rule"></param>
		/// <returns></returns>
		public int NextOrderId(IRule rule)
		{
			// Starting from 0 means a rule with no actions gets 1. For orders 1 and 3 the result
			// is 4.
			int orderId = 0;
			foreach (IRuleAction ra in RuleActions(rule))
			{
				if (ra.OrderId > orderId)
					orderId = ra.OrderId;
			}
			return ++orderId;
		}

		#endregion

		#region Collection Properties

		public IList<IRuleAction> AllRuleActions
		{
			get
			{
                List<IRuleAction> ruleActions = new List<IRuleAction>();

                // Each row needs its own rule lookup. Rows whose rule is not found are left out.
                using (TableRule tableRule = new TableRule(this))
                {
                    foreach (Dictionary<string, object> row in Rows)
                    {
                        IRule rule = tableRule.GetRuleByID((int)row["RuleId"]);
                        if (rule != null)
                            ruleActions.Add(ToObject(rule, row));
                    }
                }
                
                return ruleActions;
			}
		}

		#endregion

		#region collection methods

		public IList<IRuleAction> RuleActions(IRule rule)
		{
			// Duplicate OrderIds are moved to the next free key so that SortedList.Add does not
			// throw. For stored orders 2, 2, 3 the keys become 2, 3 and 4, while each object keeps
			// its stored OrderId.
			SortedList<int, IRuleAction> ruleActions = new SortedList<int, IRuleAction>();

            IRuleAction ra;
            int orderId;
            foreach (Dictionary<string, object> row in Rows)
			{
				if ((int)row["RuleId"] == rule.Id)
				{
					ra = ToObject(rule, row);
                    orderId = ra.OrderId;
                    while (ruleActions.ContainsKey(orderId))
                    {
                        orderId++;
                    }
					ruleActions.Add(orderId, ra);
				}
			}
			
            return ruleActions.Values;
		}

		#endregion

		#endregion

		#region private methods



		private IRuleAction ToObject(IRule rule, Dictionary<string, object> row)
		{
			// The RuleActionId column becomes the object's Id.
			return new RuleAction((int)row["RuleActionId"], rule, (int)row["OrderId"], (RuleSecondaryActionEnum)(int)row["Action"], (string)row["ActionData"]);
		}

		#endregion

		#region IXmlDataTableSerializable Members

		private Type XmlSerializationType
		{
			get
			{
				return typeof(RuleAction);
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

		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				// Each record is serialized as currently stored before it is deleted, so the
				// output shows what was removed.
				foreach (IRuleAction ra in DeserializeItems(reader))
				{
					XmlSerializer.Serialize(cw, GetRuleActionById(ra.Id));
					DeleteRuleAction(ra);
				}
				cw.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer)
		{
			GetRowsXml(writer, -1);
		}

		public void GetRowsXml(System.Xml.XmlWriter writer, string findColumn, object findValue)
		{
			// findColumn names a public property of RuleAction, not a database column. Values are
			// compared with object.Equals, so findValue must have the property's type: an int 5
			// does not equal the string "5".
			PropertyInfo p = XmlSerializationType.GetProperty(findColumn);
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRuleAction ra in AllRuleActions)
				{
					if (object.Equals(p.GetValue(ra, null), findValue))
					{
						XmlSerializer.Serialize(cw, ra);
					}
				}
				cw.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRuleAction ra in AllRuleActions)
				{
					// An id of -1 selects every rule action.
					if (id == -1 || ra.Id == id)
					{
						XmlSerializer.Serialize(writer, ra);
					}
				}
				cw.WriteEndElement();
			}
		}

		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRuleAction ra in DeserializeItems(reader))
				{
					// The id in the incoming XML is not used. The record is reloaded with the
					// newly assigned id so the output shows what was stored.
					int id = AddRuleAction(user, ra.Rule, ra.OrderId, ra.Action, ra.ActionData).Value;
					XmlSerializer.Serialize(writer, GetRuleActionById(id));
				}
				cw.WriteEndElement();
			}
		}

		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (IRuleAction ra in DeserializeItems(reader))
				{
					// UpdateRuleAction may raise ra.OrderId, so the record is reloaded to show the
					// stored order.
					UpdateRuleAction(user, ra);
					XmlSerializer.Serialize(writer, GetRuleActionById(ra.Id));
				}
				cw.WriteEndElement();
			}
		}

		#endregion

		private List<IRuleAction> DeserializeItems(XmlReader reader)
		{
			List<IRuleAction> ruleActions = new List<IRuleAction>();
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader cr = new XmlChunkReader(reader))
				{
					while (cr.MoveToContent() == XmlNodeType.Element)
					{
						// Only elements whose name equals this table's Name are deserialized.
						// Other elements are stepped over with Read, and ReadEndElement then
						// consumes the wrapper's closing tag.
						if (cr.Name == Name)
						{ // because our read is semi-fail safe, we don't want records that get read before this one
						  // to make us dump just because we don't know what table they are for.
							ruleActions.Add((IRuleAction)XmlSerializer.Deserialize(cr, this));
						}
						else
						{
							cr.Read();
						}
					}
					cr.ReadEndElement();
				}
			}
			return ruleActions;
		}

		
		#region FindRuleAction

		/// <summary>
		/// Supplies a predicate that matches rule actions whose Action equals the Constant of the
		/// given IAction.
		/// </summary>
		public class FindRuleAction
		{
			#region private member variables

			private IAction _findAction;

			#endregion

			#region constructor

			public FindRuleAction(IAction findAction)
			{
				_findAction = findAction;

			}


			#endregion

			public bool FindRuleActionPredicate(IRuleAction ra)
			{
				return ra.Action == _findAction.Constant;
			}
			
		}
		#endregion

		#region RuleAction

		public class RuleAction : IRuleAction
		{
			#region private member variables

			private IRule _rule;

			private int _id;
			private int _orderId;
			private RuleSecondaryActionEnum _action;
			private string _actionData;

			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;

			#endregion

			/// <summary>
			/// Gives id -1, no rule and OrderId -1 as placeholders until ReadXml fills the fields.
			/// </summary>
			public RuleAction()
				: this(-1, null, -1, RuleSecondaryActionEnum.AddAttachments, "")
			{ }

			public RuleAction(int id, IRule rule, int orderId, RuleSecondaryActionEnum action, string actionData)
			{
				_rule = rule;
				_id = id;
				_orderId = orderId;
				_action = action;
				_actionData = actionData;
			}

			#region accessors

			public IRule Rule
			{
				get
				{
					return _rule;
				}
			}

			public int Id
			{
				get
				{
					return _id;
				}
			}

			public int OrderId
			{
				get
				{
					return _orderId;
				}
				set
				{
					_orderId = value;
				}
			}


			public RuleSecondaryActionEnum Action
			{
				get
				{
					return _action;
				}
			}

			public string ActionData
			{
				get
				{
					return _actionData;
				}
				set
				{
					_actionData = value;
				}
			}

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

			#region IXmlSerializable Members

			public System.Xml.Schema.XmlSchema GetSchema()
			{
				return null;
			}

			public void ReadXml(XmlReader reader)
			{
				ReadXml(reader, null);
			}

			/// <summary>
			/// With a table, RuleId is resolved to an IRule. Without one, the value is read and
			/// discarded, so _rule is left unchanged. Each continue skips the Read below, because
			/// ReadElementContentAsString has already moved past the element. Unknown elements are
			/// stepped over by that Read.
			/// </summary>
			public void ReadXml(XmlReader reader, BaseTable table)
			{
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader cr = new XmlChunkReader(reader))
					{
						while (cr.MoveToContent() == XmlNodeType.Element)
						{
							switch (cr.Name)
							{
								case "RuleId":
									if (table != null)
									{
										using (TableRule tableRule = new TableRule(table))
										{
											_rule = tableRule.GetRuleByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
											continue;
										}
									}
									cr.ReadElementContentAsString();
									continue;
								case "Id":
									_id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
									continue;
								case "OrderId":
									_orderId = XmlConvert.ToInt32(cr.ReadElementContentAsString());
									continue;
								case "Action":
									// WriteXml writes the enum by name with ToString, and
									// Enum.Parse reads that name back. Enum.Parse also accepts a
									// numeric string.
									_action = (RuleSecondaryActionEnum) Enum.Parse(typeof(RuleSecondaryActionEnum), cr.ReadElementContentAsString());
									continue;
								case "ActionData":
									_actionData = cr.ReadElementContentAsString();
									continue;
							}
							cr.Read();
						}
						cr.ReadEndElement();
					}
				}
			}

			public void WriteXml(XmlWriter writer)
			{
				using (XmlChunkWriter cw = new XmlChunkWriter(writer))
				{
					// A Rule must be set before writing, because its Id is read here.
					cw.WriteElementString("RuleId", XmlConvert.ToString(_rule.Id));
					cw.WriteElementString("Id", XmlConvert.ToString(Id));
					cw.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
					cw.WriteElementString("Action", Action.ToString());
					cw.WriteElementString("ActionData", ActionData);
				}
			}
			#endregion
		}
		#endregion
	}
}
