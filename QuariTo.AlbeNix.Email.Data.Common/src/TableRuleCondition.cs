using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Reflection;


namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// The TableRuleCondition Contains the Rule Conditions to be used by the Rules class
  /// </summary>
  [Serializable()]
  public class TableRuleCondition : BaseTable, IXmlDataTableSerializable
  {
    #region RuleCondition
    /// <summary>
    /// The RuleCondition class is where information about RuleCondition is stored. 
    /// </summary>
    /// 
    public class RuleCondition : IRuleCondition, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
    {
      private IRule _rule;
      private int _id;
      private int _orderId;
      private RuleConditionTypeEnum _type;
      private RuleConditionEnum _condition;
      private string _conditionData;

      // For Internal Operations
      private bool _newRecord;
      private bool _changedRecord;
      private bool _deleteRecord;

      /// <summary>
      /// Default Constructor for deserialization
      /// </summary>
      public RuleCondition()
        : this(-1, null, -1, RuleConditionTypeEnum.Condition, RuleConditionEnum.CondDatabaseQuery, "")
      { }


      /// <summary>
      /// This constructor is designed for the administration classes.
      /// </summary>
      /// <param name="id"></param>
      /// <param name="rule"></param>
      /// <param name="orderId"></param>
      /// <param name="type"></param>
      /// <param name="condition"></param>
      /// <param name="conditionData"></param>
      public RuleCondition(int id, IRule rule, int orderId, RuleConditionTypeEnum type, RuleConditionEnum condition, string conditionData)
      {
        _rule = rule;
        _id = id;
        _orderId = orderId;
        _type = type;
        _condition = condition;
        _conditionData = conditionData;
      }


      public IRule Rule
      {
        get { return _rule; }
      }


      /// <summary>
      /// The ID of this rule condition
      /// </summary>
      public int Id
      {
        get { return _id; }
      }


      /// <summary>
      /// The order to read all conditions
      /// </summary>
      public int OrderId
      {
        get { return _orderId; }
        set { _orderId = value; }
      }


      /// <summary>
      /// The type of condition this is (rule or exception)
      /// </summary>
      public RuleConditionTypeEnum Type
      {
        get { return _type; }
      }


      /// <summary>
      /// The condition to use the value in the handler for
      /// </summary>
      public RuleConditionEnum Condition
      {
        get { return _condition; }
      }



      /// <summary>
      /// The typed parameter for the condition to use by the Condition or exception handler objects.
      /// </summary>
      public string ConditionData
      {
        get { return _conditionData; }
        set { _conditionData = value; }
      }



      #region ITableRecord Members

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

      #endregion

      #region IXmlSerializable Members

      public XmlSchema GetSchema()
      {
        return null;
      }

      public void ReadXml(XmlReader reader)
      {
        ReadXml(reader, null);
      }

      public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
      {
        // Loop through all rows
        if (reader.MoveToContent() == XmlNodeType.Element)
        {
          using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
          {
            while (chunkReader.MoveToContent() == XmlNodeType.Element)
            {
              // Get XML Element Value
              switch (chunkReader.Name)
              {
                // A rule can only be looked up when a table is given to borrow a session from.
                // Without one the value is still read so the reader moves past it, and the rule
                // stays as it was, which is null for the default constructor.
                case "RuleId":
                  if (table != null)
                  {
                    using (TableRule TblRule = new TableRule(table))
                      _rule = TblRule.GetRuleByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                  }
                  else
                    chunkReader.ReadElementContentAsString();
                  break;
                case "Id":
                  _id = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
                  break;
                case "OrderId":
                  _orderId = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
                  break;
                case "Type":
                  // Enum.Parse takes the member name written by WriteXml and throws on a name that
                  // is not defined.
                  _type = (RuleConditionTypeEnum)(Enum.Parse(typeof(RuleConditionTypeEnum), chunkReader.ReadElementContentAsString()));
                  break;
                case "Condition":
                  _condition = (RuleConditionEnum)(Enum.Parse(typeof(RuleConditionEnum), chunkReader.ReadElementContentAsString()));
                  break;
                case "ConditionData":
                  _conditionData = chunkReader.ReadElementContentAsString();
                  break;
                // An unknown element is skipped whole with Skip instead of being parsed, so newer or
                // extra fields do not stop the load.
                default:
                  chunkReader.Skip();
                  break;
              }
            }
            // The record's end element is consumed so the caller's reader stands on the next
            // sibling record.
            chunkReader.ReadEndElement();
          }
        }
      }

      public void WriteXml(System.Xml.XmlWriter writer)
      {
        using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
        {
          // This needs a rule. A record built by the default constructor, or read with no table,
          // has none and fails here.
          chunkWriter.WriteElementString("RuleId", XmlConvert.ToString(_rule.Id));
          chunkWriter.WriteElementString("Id", XmlConvert.ToString(Id));
          chunkWriter.WriteElementString("Type", Type.ToString());
          chunkWriter.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
          chunkWriter.WriteElementString("Condition", Condition.ToString());
          chunkWriter.WriteElementString("ConditionData", ConditionData);
        }
      }

      #endregion
    }
    #endregion

    private const string constTableName = "RuleCondition";

    private XmlDataRecordSerializer _xmlSerializer;



    #region Constructor Functions

    /// <summary>
    /// Opens the RuleCondition table using the given pipe, which should be connected to a
    /// configuration session.
    /// </summary>
    /// <param name="installation">Installation handle</param>
    /// <param name="pipe">Configuration Database Session "pipe"</param>
    public TableRuleCondition(IInstallation installation, string pipe)
      : base(installation, pipe, constTableName)
    { }



    /// <summary>
    /// Opens the RuleCondition table within a configuration session
    /// </summary>
    /// <param name="installation">Installation handle</param>
    /// <param name="dsm">Configuration data sesson manager</param>
    public TableRuleCondition(IInstallation installation, IDataSessionManager dsm)
      : base(installation, dsm, constTableName) { }

    #endregion Constructor Functions



    #region Add, Update and Delete Functions

    /// <summary>
    /// Add a Rule Condition
    /// </summary>
    /// <param name="rule">The rule to associate this condition with</param>
    /// <param name="type">The type of condition this condition is (rule or exception)</param>
    /// <param name="condition">The RuleConditionEnum item to associate this condition with</param>
    /// <param name="conditionData">The data to use for the condition when the condition is intterpreted, the data used by the exception or condition is dependent on the RuleConditionEnum passed into this function</param>
    public int? AddRuleCondition(IAdminUser user, IRule rule, RuleConditionTypeEnum type, RuleConditionEnum condition, string conditionData)
    {
      return AddRuleCondition((IUser)user, rule, type, condition, conditionData);
    }

    /// <summary>
    /// Add a Rule Condition
    /// </summary>
    /// <param name="rule">The rule to associate this condition with</param>
    /// <param name="type">The type of condition this condition is (rule or exception)</param>
    /// <param name="condition">The RuleConditionEnum item to associate this condition with</param>
    /// <param name="conditionData">The data to use for the condition when the condition is intterpreted, the data used by the exception or condition is dependent on the RuleConditionEnum passed into this function</param>
    public int? AddRuleCondition(IUser user, IRule rule, RuleConditionTypeEnum type, RuleConditionEnum condition, string conditionData)
    {
      Dictionary<string, object> data = new Dictionary<string, object>();

      data["RuleId"] = rule.Id;
      // The order is read from the table before the row is added. If two adds for the same rule
      // run at once, both can get the same OrderId, and the read side then separates them as shown
      // in RuleConditionsAndExceptions.
      data["OrderId"] = NextOrderId(rule);
      // The table keeps the type as a flag. Any type other than Exception is stored as false and
      // comes back as Condition in ToObject.
      data["IsException"] = type == RuleConditionTypeEnum.Exception;
      data["Condition"] = (int)condition;
      data["ConditionData"] = conditionData;

      return AddRow(data);
    }


    /// <summary>
    /// Update a rule condition based off the condition it was
    /// called with.
    /// </summary>
    /// <param name="ruleCondition">Rule Condition</param>
    public bool UpdateRuleCondition(IAdminUser user, IRuleCondition ruleCondition)
    {
      return UpdateRuleCondition((IUser)user, ruleCondition);
    }

    /// <summary>
    /// Update a rule condition based off the condition it was
    /// called with.
    /// </summary>
    /// <param name="ruleCondition">Rule Condition</param>
    public bool UpdateRuleCondition(IUser user, IRuleCondition ruleCondition)
    {
      Dictionary<string, object> data = new Dictionary<string, object>();

      // Only ConditionData is written. A changed OrderId, Type or Condition on the object passed
      // in is not saved.
      data["ConditionData"] = ruleCondition.ConditionData;

      return UpdateRow(ruleCondition.Id, data);
    }


    /// <summary>
    /// Delete a rule condition by its ID
    /// </summary>
    /// <param name="condition">Rule Condition to delete</param>
    public bool DeleteRuleCondition(IRuleCondition condition)
    {
      return DeleteRow(condition.Id);
    }


    /// <summary>
    /// Delete all the rule conditions and exceptions on a rule.
    /// </summary>
    /// <param name="rule">The rule that is being deleted.</param>
    public bool DeleteAllRuleConditionsAndExceptions(IRule rule)
    {
      // The conditions are deleted one row at a time, and each DeleteRow result is ignored. The
      // method always returns true.
      foreach (IRuleCondition rc in RuleConditionsAndExceptions(rule))
        DeleteRuleCondition(rc);

      return true;
    }

    #endregion


    #region NextOrderID Function

    /// <summary>
    /// Get the Next Rule Condition Order Id. Will use this to
    /// keep the rules in order so they work correctly.
    /// </summary>
    /// <param name="rule">the rule</param>
    /// <returns>The Next OrderId</returns>
    public int NextOrderId(IRule rule)
    {
      // This starts at 0, so an OrderId of zero or below never raises the result above 1.
      int finalOrderId = 0;

      foreach (IRuleCondition rc in RuleConditionsAndExceptions(rule))
        if (rc.OrderId > finalOrderId)
          finalOrderId = rc.OrderId;

      // One past the highest OrderId on the rule, so a new condition sorts last. A rule with no
      // conditions gets 1, and a rule whose highest OrderId is 4 gets 5, even if 2 and 3 are free.
      return finalOrderId = finalOrderId + 1;
    }
    #endregion



    #region FindItem Function

    /// <summary>
    /// Loads a Rule Condtion into an instance of RuleCondition based off its ID.
    /// </summary>
    /// <param name="id">the ID of the rule condition</param>
    /// <returns>The RuleCondition that was loaded, or NULL if the id doesn't exist.</returns>
    public IRuleCondition GetRuleConditionById(int id)
    {
      Dictionary<string, object> row = base.GetByID(id);

      if (row != null)
        using (TableRule TblRule = new TableRule(this))
        {
          // A condition whose rule no longer exists is treated the same as a missing id and
          // returns null.
          IRule rule = TblRule.GetRuleByID((int)row["RuleId"]);

          if (rule != null)
            return ToObject(rule, row);
        }

      return null;
    }



    /// <summary>
    /// All rules and exceptions
    /// </summary>
    public IList<IRuleCondition> AllRuleConditionsAndExceptions
    {
      get
      {
        List<IRuleCondition> ruleList = new List<IRuleCondition>();

        using (TableRule TblRule = new TableRule(this))
          foreach (Dictionary<string, object> row in this.Rows)
          {
            // Rows whose rule cannot be found are left out of the list. Unlike
            // RuleConditionsAndExceptions, this list keeps table order and is not sorted by
            // OrderId.
            IRule rule = TblRule.GetRuleByID((int)row["RuleId"]);
            if (rule != null)
              ruleList.Add(ToObject(rule, row));
          }
        return ruleList;
      }
    }



    /// <summary>
    /// Find a list of rules and exceptions for this rule.
    /// </summary>
    /// <param name="rule">Rule to match</param>
    /// <returns>List of rule conditions and exceptions</returns>
    public IList<IRuleCondition> RuleConditionsAndExceptions(IRule rule)
    {
      SortedList<int, IRuleCondition> ruleList = new SortedList<int, IRuleCondition>();

      List<DBIndexValueDefinition> whereClause = new List<DBIndexValueDefinition>();

      whereClause.Add(new DBIndexValueDefinition(typeof(int), rule.Id));

      // The "RULE" index is searched with the rule id as its only key value.
      List<Dictionary<string, object>> rows = GetByIndex("RULE", whereClause);

      foreach (Dictionary<string, object> row in rows)
      {
        IRuleCondition ruleCondition = ToObject(rule, row);
        int j = ruleCondition.OrderId;
        // Several rows of one rule can share an OrderId, and SortedList rejects a duplicate key.
        // Each clash is moved to the next free key instead, so no row is lost. For example,
        // OrderIds 1, 1, 2 are stored under keys 1, 2, 3, and rows that tie keep the order the
        // index returned them in.
        while (ruleList.ContainsKey(j))
          j++;
        ruleList.Add(j, ruleCondition);
      }
      return ruleList.Values;
    }



    /// <summary>
    /// Find a list of rule conditions for this rule.
    /// </summary>
    /// <param name="rule">Rule to match</param>
    /// <returns>List of rule conditions</returns>
    public IList<IRuleCondition> RuleConditions(IRule rule)
    {
      SortedList<int, IRuleCondition> conditionList = new SortedList<int, IRuleCondition>();

      foreach (IRuleCondition ruleCondition in RuleConditionsAndExceptions(rule))
        if (ruleCondition.Type == RuleConditionTypeEnum.Condition)
        {
          int j = ruleCondition.OrderId;
          // The keys are renumbered here as well, because the list passed in holds its own bumped
          // keys only inside RuleConditionsAndExceptions. The OrderId values that come back can
          // still repeat.
          while (conditionList.ContainsKey(j))
            j++;
          conditionList.Add(j, ruleCondition);
        }

      return conditionList.Values;
    }



    /// <summary>
    /// Find a list of rule exceptionsfor this rule.
    /// </summary>
    /// <param name="rule">Rule to match</param>
    /// <returns>List of rule exceptions</returns>
    public IList<IRuleCondition> RuleExceptions(IRule rule)
    {
      SortedList<int, IRuleCondition> ruleList = new SortedList<int, IRuleCondition>();

      foreach (IRuleCondition ruleCondition in RuleConditionsAndExceptions(rule))
        if (ruleCondition.Type == RuleConditionTypeEnum.Exception)
        {
          int j = ruleCondition.OrderId;
          while (ruleList.ContainsKey(j))
            j++;
          ruleList.Add(j, ruleCondition);
        }

      return ruleList.Values;
    }

    #endregion



    #region IRuleCondition ToObject Function

    /// <summary>
    /// Converts a databse row into an object
    /// </summary>
    /// <param name="rule">The rule of this database row</param>
    /// <param name="row">The database row</param>
    /// <returns>A IRuleCondition</returns>
    private IRuleCondition ToObject(IRule rule, Dictionary<string, object> row)
    {
      // Rows are expected to hold non-null values of exactly these types. A DBNull or a different
      // numeric type makes the cast throw.
      return new RuleCondition((int)row["RuleConditionId"],
                               rule,
                               (int)row["OrderId"],
                               (bool)row["IsException"] ? RuleConditionTypeEnum.Exception : RuleConditionTypeEnum.Condition,
                               (RuleConditionEnum)(int)row["Condition"],
                               (string)row["ConditionData"]);
    }

    #endregion



    #region XML Functions

    private Type XmlSerializationType
    {
      get { return typeof(RuleCondition); }
    }

    private XmlDataRecordSerializer XmlSerializer
    {
      get
      {
        // The serializer is created on first use and then kept for the life of this table object.
        if (_xmlSerializer == null)
          _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
        return _xmlSerializer;
      }
    }

    public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
    {
      using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
      {
        // Add Root Element
        chunkWriter.WriteStartElement("Result");

        // All items are read before anything is deleted. Each row is written to the result as it
        // stood before its delete.
        foreach (IRuleCondition ruleCondition in DeserializeItems(reader))
        {
          XmlSerializer.Serialize(chunkWriter, GetRuleConditionById(ruleCondition.Id));
          DeleteRuleCondition(ruleCondition);
        }

        // Close Root Element
        chunkWriter.WriteEndElement();
      }
    }

    public void GetRowsXml(XmlWriter writer)
    {
      // An id of -1 selects every row, as the check in the overload below shows.
      GetRowsXml(writer, -1);
    }

    public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
    {
      // Find the property
      PropertyInfo propInfo = XmlSerializationType.GetProperty(findColumn);

      using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
      {
        // Add Root Element
        chunkWriter.WriteStartElement("Result");

        // Compare property values
        foreach (IRuleCondition ruleCondition in AllRuleConditionsAndExceptions)
          if (object.Equals(propInfo.GetValue(ruleCondition, null), findValue))
            XmlSerializer.Serialize(chunkWriter, ruleCondition);

        // Close Root Element
        chunkWriter.WriteEndElement();
      }
    }

    public void GetRowsXml(XmlWriter writer, int id)
    {
      using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
      {
        // Add Root Element
        chunkWriter.WriteStartElement("Result");

        // Save rows
        foreach (IRuleCondition ruleCondition in AllRuleConditionsAndExceptions)
          if ((id == -1) || (ruleCondition.Id == id))
            XmlSerializer.Serialize(writer, ruleCondition);
          
        // Close Root Element
        chunkWriter.WriteEndElement();

      }
    }

    public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
    {
      using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
      {
        // Add Root Element
        chunkWriter.WriteStartElement("Result");

        int id;
        foreach (IRuleCondition ruleCondition in DeserializeItems(reader))
        {
          // Only the rule, type, condition and data come from the input. The id is given by the
          // table and the order by NextOrderId, so the Id and OrderId in the input are ignored.
          id = AddRuleCondition(user, ruleCondition.Rule, ruleCondition.Type, ruleCondition.Condition, ruleCondition.ConditionData).Value;
          // The stored row is read back, so the result shows the id and order the table assigned.
          XmlSerializer.Serialize(writer, GetRuleConditionById(id));
        }

        // Close Root Element
        chunkWriter.WriteEndElement();
      }
    }

    public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
    {
      using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
      {
        // Add Root Element
        chunkWriter.WriteStartElement("Result");

        foreach (IRuleCondition ruleCondition in DeserializeItems(reader))
        {
          UpdateRuleCondition(user, ruleCondition);
          // The row is read back after the update, so the result shows what the table holds and
          // not what was sent.
          XmlSerializer.Serialize(writer, GetRuleConditionById(ruleCondition.Id));
        }

        // Close Root Element
        chunkWriter.WriteEndElement();
      }
    }

    private List<IRuleCondition> DeserializeItems(XmlReader reader)
    {
      List<IRuleCondition> list = new List<IRuleCondition>();

      if (reader.MoveToContent() == XmlNodeType.Element)
        using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
        {
          while (chunkReader.MoveToContent() == XmlNodeType.Element)
          {
            // Only elements named after the table are read as records, and any other element is
            // skipped.
            if (chunkReader.Name == base.Name)
              list.Add((IRuleCondition)XmlSerializer.Deserialize(chunkReader, this));
            else
              chunkReader.Read();
          }
          chunkReader.ReadEndElement();
        }
      return list;
    }

    #endregion


    #region Call back Functions
    /// <summary>
    /// These predicates match a rule condition against one ICondition. One compares with its
    /// condition constant and the other with its exception constant, so the same handler can be
    /// found as either type.
    /// </summary>
    public class FindRuleCondition
    {
      private ICondition _findCondition;

      public FindRuleCondition(ICondition findCondition)
      {
        _findCondition = findCondition;
      }

      public bool FindRuleConditionPredicate(IRuleCondition rc)
      {
        return rc.Condition == _findCondition.ConditionConstant;
      }

      public bool FindRuleExceptionPredicate(IRuleCondition rc)
      {
        return rc.Condition == _findCondition.ExceptionConstant;
      }
    }

    #endregion
  }
}
