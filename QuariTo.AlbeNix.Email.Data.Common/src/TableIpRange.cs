/*
 * Stores IP range rules in the "IpRange" table and turns their rows into IpRange objects scoped to
 * the current installation. The add and update methods build column dictionaries for the base
 * table, stamp the creating and last-modifying user and time, and read the stored row back so
 * callers see what was saved. Lookups, name checks and the next order number all scan the IpRanges
 * list, which is rebuilt from the current installation's rows on each access. The XML methods read
 * IpRange items from a request, call the same add, update and delete methods, and write the
 * resulting records inside a Result element.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Reflection;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  [Serializable]
  public class TableIpRange : BaseTable, IXmlDataTableSerializable
  {
    /// <summary>
    /// Created on first use by the XmlSerializer property and reused after that.
    /// </summary>
    private XmlDataRecordSerializer _xmlSerializer;

    /// <summary>
    /// Table name passed to every base constructor and used in the error raised when an insert
    /// fails.
    /// </summary>
    private const string constTableName = "IpRange";

    public TableIpRange(IInstallation installation, string pipe)
      : base(installation, pipe, TableIpRange.constTableName)
    {
    }

    public TableIpRange(BaseTable bt)
      : base(bt, TableIpRange.constTableName)
    {
    }

    public TableIpRange(IInstallation installation, IDataSessionManager dsm)
      : base(installation, dsm, TableIpRange.constTableName)
    {
    }

    #region IIpRange Management

    /// <summary>
    /// The admin-user overload only casts to IUser and forwards, so both paths write the same
    /// columns.
    /// </summary>
    public IIpRange AddIpRange(IAdminUser user, int orderId, IAdminFolder folder, IpRangeTypeEnum type, IpRangeScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, bool log)
    {
      return this.AddIpRange((IUser)user, orderId, folder, type, scope, name, description, enabled, processNext, action, log);
    }

    /// <summary>
    /// InstallationId comes from the current installation rather than a parameter, so a new range
    /// always belongs to the installation this table was opened for. The creation and last-modified
    /// columns both get the user's name and DateTime.Now, read in two separate calls.
    /// GenericActionId is left out of the row when no action is given, and folder is dereferenced
    /// before anything is written.
    /// </summary>
    public IIpRange AddIpRange(IUser user, int orderId, IAdminFolder folder, IpRangeTypeEnum type, IpRangeScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, bool log)
    {
      Dictionary<string, object> row = new Dictionary<string, object>();
      row["InstallationId"] = base.CurrentInstallation.Id;
      row["FolderId"] = folder.Id;
      row["OrderId"] = orderId;
      row["Type"] = (short)type;
      row["Scope"] = (short)scope;
      row["Name"] = name;
      row["Description"] = description;
      row["Enable"] = enabled;
      row["ProcNext"] = processNext;
      if (action != null) row["GenericActionId"] = action.Id;
      row["Log"] = log;
      row["CDate"] = System.DateTime.Now;
      row["CUser"] = user.Name;
      row["LMDate"] = System.DateTime.Now;
      row["LMUser"] = user.Name;
      
      // AddRow reports the new key, or null when no row was created. A null becomes a
      // DataAccessException naming the table; otherwise the record is read back by id, so the
      // returned object carries stored values such as its key.
      int? id = base.AddRow(row);

      if (id == null)
      {
        throw new DataAccessException(string.Format("Failed to create record in table '{0}'", TableIpRange.constTableName));
      }

      return this.GetIpRangeByID(id.Value);
    }

    public bool UpdateIpRange(IAdminUser user, IIpRange ipRange)
    {
      return this.UpdateIpRange((IUser)user, ipRange);
    }

    /// <summary>
    /// Only the editable columns and the last-modified stamp are written; InstallationId, CDate and
    /// CUser stay as they are. GenericActionId is written even when null, so clearing the action on
    /// the object clears it in the table. The row is addressed by ipRange.Id, and the result is
    /// whatever UpdateRow returns.
    /// </summary>
    public bool UpdateIpRange(IUser user, IIpRange ipRange)
    {
      Dictionary<string, object> row = new Dictionary<string, object>();
      row["FolderId"] = ipRange.Folder.Id;
      row["OrderId"] = ipRange.OrderId;
      row["Type"] = (short)ipRange.Type;
      row["Scope"] = (short)ipRange.Scope;
      row["Name"] = ipRange.Name;
      row["Description"] = ipRange.Description;
      row["Enable"] = ipRange.Enabled;
      row["ProcNext"] = ipRange.ProcessNext;
      row["GenericActionId"] = ipRange.GenericAction == null ? null : (int?)ipRange.GenericAction.Id;
      row["Log"] = ipRange.Log;
      row["LMDate"] = System.DateTime.Now;
      row["LMUser"] = user.Name;

      return base.UpdateRow(ipRange.Id, row);
    }

    public bool DeleteIpRange(IIpRange ipRange)
    {
      return base.DeleteRow(ipRange.Id);
    }

    /// <summary>
    /// Returns null when GetByID finds no row; unlike the IpRanges list, no check is made here that
    /// the row belongs to the current installation.
    /// </summary>
    public IIpRange GetIpRangeByID(int id)
    {
      Dictionary<string, object> row = base.GetByID(id);

      if (row != null)
      {
        return this.ToObject(row);
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Returns the first range of the current installation with the given type, in the order of
    /// Rows, or null when none matches.
    /// </summary>
    public IIpRange GetIpRangeByType(IpRangeTypeEnum type)
    {
      foreach (IIpRange ipRange in IpRanges)
      {
        if (ipRange.Type == type)
        {
          return ipRange;
        }
      }

      return null;
    }
    
    public bool IpRangeExists(string name)
    {
      return IpRangeExists(name, null);
    }

    /// <summary>
    /// Names are compared ignoring case, so "Office" and "OFFICE" collide. Passing the range being
    /// edited as exclude lets a rename check skip that range itself, matched by Id.
    /// </summary>
    public bool IpRangeExists(string name, IIpRange exclude)
    {
      foreach (IIpRange ipRange in IpRanges)
      {
        if (string.Compare(ipRange.Name, name, true) == 0)
        {
          if (exclude == null || exclude.Id != ipRange.Id)
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Retrieves the next order id
    /// </summary>
    public int NextOrderId
    {
      get
      {
        // Starts from 0, keeps the largest OrderId, then adds one. With orders 3, 7 and 5 the
        // result is 8; with no ranges, or only negative orders, it is 1.
        int nextOrderId = 0;
        foreach (IIpRange proc in this.IpRanges)
        {
          if (proc.OrderId > nextOrderId)
          {
            nextOrderId = proc.OrderId;
          }
        }

        return ++nextOrderId;
      }
    }

    /// <summary>
    /// Gets a list of the IP ranges of the current installation
    /// </summary>
    public List<IIpRange> IpRanges
    {
      get
      {
        // A new list of new IpRange objects is built on every access, so edits to returned objects
        // are not seen by the next read until they are saved. Rows of other installations are
        // skipped, and each matching row repeats the folder and action lookups in ToObject.
        List<IIpRange> rules = new List<IIpRange>();
        foreach (Dictionary<string, object> row in this.Rows)
        {
          if ((int)row["InstallationId"] == base.CurrentInstallation.Id)
          {
            rules.Add(ToObject(row));
          }
        }
        return rules;
      }
    }

    /// <summary>
    /// Maps a row to an IpRange by casting each column back to the type AddIpRange stored: Type and
    /// Scope go from short to their enums, and the folder is fetched through a TableAdminFolder
    /// built from this table. The generic action is looked up only when GenericActionId is not
    /// null. The CUser and LMUser names are wrapped in User objects paired with their dates.
    /// </summary>
    private IIpRange ToObject(Dictionary<string, object> row)
    {
      IIpRange ipRange = new IpRange(
           this.CurrentInstallation,
           new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
           (int)row["IpRangeId"],
           (int)row["OrderId"],
           (IpRangeTypeEnum)((short)row["Type"]),
           (IpRangeScopeEnum)((short)row["Scope"]),
           (string)row["Name"],
           (string)row["Description"],
           (bool)row["Enable"],
           (bool)row["ProcNext"],
           row["GenericActionId"] != null ? new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"]) : null,
           (bool)row["Log"],
           new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
           new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])
           );
      return ipRange;
    }

    #endregion

    #region (class) IpRange

    /// <summary>
    /// In-memory form of one IP range row, also the XML shape exchanged by the XML methods. Id,
    /// Installation, Created and LastModified have no setters and change only through the
    /// constructor or ReadXml.
    /// </summary>
    public class IpRange : IIpRange
    {
      private IInstallation _installation;
      private IAdminFolder _folder;
      private int _id;
      private int _orderId;
      private IpRangeTypeEnum _type;
      private IpRangeScopeEnum _scope;
      private string _name;
      private string _description;
      private bool _enabled;
      private bool _processNext;
      private IGenericAction _action;
      private bool _log;
      private IUserModification _created;
      private IUserModification _lastModified;

      private bool _newRecord;
      private bool _changedRecord;
      private bool _deleteRecord;

      /// <summary>
      /// Gives Id and OrderId -1, an empty name and description and null references, so an object
      /// filled from XML keeps these values for any element the input leaves out.
      /// </summary>
      public IpRange()
        : this(null, null, -1, -1, IpRangeTypeEnum.Standard, IpRangeScopeEnum.NotAvailable, "", "", false, false, null, false, null, null) 
      {
      }

      public IpRange(IInstallation installation, IAdminFolder folder, int id, int orderId, IpRangeTypeEnum type, IpRangeScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, bool log, IUserModification created, IUserModification lastModified)
      {
        _installation = installation;
        _folder = folder;
        _id = id;
        _orderId = orderId;
        _type = type;
        _scope = scope;
        _name = name;
        _description = description;
        _enabled = enabled;
        _processNext = processNext;
        _action = action;
        _log = log;
        _created = created;
        _lastModified = lastModified;
      }

      public IInstallation Installation
      {
        get { return _installation; }
      }

      public IAdminFolder Folder
      {
        get { return _folder; }
        set { _folder = value; }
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

      public string Name
      {
        get { return _name; }
        set { _name = value; }
      }

      public string Description
      {
        get { return _description; }
        set { _description = value; }
      }

      public IpRangeTypeEnum Type
      {
        get { return _type; }
        set { _type = value; }
      }

      public IpRangeScopeEnum Scope
      {
        get { return _scope; }
        set { _scope = value; }
      }

      public bool Enabled
      {
        get { return _enabled; }
        set { _enabled = value; }
      }

      public bool ProcessNext
      {
        get { return _processNext; }
        set { _processNext = value; }
      }

      public IGenericAction GenericAction
      {
        get { return _action; }
        set { _action = value; }
      }

      public bool Log
      {
        get { return _log; }
        set { _log = value; }
      }
      
      public IUserModification Created
      {
        get { return _created; }
      }

      public IUserModification LastModified
      {
        get { return _lastModified; }
      }

      public bool NewRecord
      {
        get { return _newRecord; }
        set {
          _newRecord = value;
        }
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

      #region IXmlSerializable Members

      public System.Xml.Schema.XmlSchema GetSchema()
      {
        return null;
      }

      /// <summary>
      /// Without a table, the installation, folder and action id elements are consumed but not
      /// resolved, so those fields keep their current values.
      /// </summary>
      public void ReadXml(System.Xml.XmlReader reader)
      {
        ReadXml(reader, null);
      }

      /// <summary>
      /// Elements are matched by name, so their order does not matter and unknown ones are skipped.
      /// The loop runs while MoveToContent lands on an element, then the wrapper's closing tag is
      /// read. When table is given, InstallationId, FolderId and ActionId become objects through
      /// lookup tables that are opened for that element and disposed right after.
      /// </summary>
      public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
      {
        if (reader.MoveToContent() == System.Xml.XmlNodeType.Element)
        {
          using (XmlChunkReader r = new XmlChunkReader(reader))
          {
            while (r.MoveToContent() == System.Xml.XmlNodeType.Element)
            {
              switch (r.Name)
              {
                case "InstallationId":
                  if (table != null)
                  {
                    using (TableInstallation t = new TableInstallation(table.Computer, table.Pipe))
                    {
                      _installation = t.GetInstallationByID(System.Xml.XmlConvert.ToInt32(r.ReadElementContentAsString()));
                    }
                  } else
                  {
                    r.ReadElementContentAsString();
                  }
                  break;
                case "FolderId":
                  if (table != null)
                  {
                    using (TableAdminFolder t = new TableAdminFolder(table))
                    {
                      _folder = t.GetAdminFolderByID(System.Xml.XmlConvert.ToInt32(r.ReadElementContentAsString()));
                    }
                  } else
                  {
                    r.ReadElementContentAsString();
                  }
                  break;
                case "Id":
                  _id = System.Xml.XmlConvert.ToInt32(r.ReadElementContentAsString());
                  break;
                case "OrderId":
                  _orderId = System.Xml.XmlConvert.ToInt32(r.ReadElementContentAsString());
                  break;
                case "Type":
                  // Type and Scope are read by enum member name, matching what WriteXml writes
                  // with ToString; a name that is not a member makes Enum.Parse throw.
                  _type = (IpRangeTypeEnum)Enum.Parse(typeof(IpRangeTypeEnum), r.ReadElementContentAsString());
                  break;
                case "Scope":
                  _scope = (IpRangeScopeEnum)Enum.Parse(typeof(IpRangeScopeEnum), r.ReadElementContentAsString());
                  break;
                case "Name":
                  _name = r.ReadElementContentAsString();
                  break;
                case "Description":
                  _description = r.ReadElementContentAsString();
                  break;
                case "Enabled":
                  _enabled = System.Xml.XmlConvert.ToBoolean(r.ReadElementContentAsString());
                  break;
                case "ProcessNext":
                  _processNext = System.Xml.XmlConvert.ToBoolean(r.ReadElementContentAsString());
                  break;
                case "ActionId":
                  if (table != null)
                  {
                    using (TableGenericAction t = new TableGenericAction(table))
                    {
                      _action = t.GetGenericActionByID(System.Xml.XmlConvert.ToInt32(r.ReadElementContentAsString()));
                    }
                  } else
                  {
                    r.ReadElementContentAsString();
                  }
                  break;
                case "Log":
                  _log = System.Xml.XmlConvert.ToBoolean(r.ReadElementContentAsString());
                  break;
                case "Created":
                  // The wrapper holds a serialized UserModification, which is read with
                  // XmlSerializer; when it is not found, the field is left unchanged.
                  if (r.ReadToDescendant("UserModification"))
                  {
                    System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(UserModification));
                    _created = (IUserModification)s.Deserialize(r);
                  }
                  r.ReadEndElement();
                  break;
                case "LastModified":
                  if (r.ReadToDescendant("UserModification"))
                  {
                    System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(UserModification));
                    _lastModified = (IUserModification)s.Deserialize(r);
                  }
                  r.ReadEndElement();
                  break;
                default:
                  r.Skip();
                  break;
              }
            }
            r.ReadEndElement();
          }
        }
      }

      /// <summary>
      /// Writes the same element names ReadXml accepts, so the output can be read back. ActionId is
      /// written only when an action is set. Installation and Folder are dereferenced without null
      /// checks, so both must be set before writing.
      /// </summary>
      public void WriteXml(System.Xml.XmlWriter writer)
      {
        using (XmlChunkWriter w = new XmlChunkWriter(writer))
        {
          w.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
          w.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
          w.WriteElementString("Id", XmlConvert.ToString(Id));
          w.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
          w.WriteElementString("Type", Type.ToString());
          w.WriteElementString("Scope", Scope.ToString());
          w.WriteElementString("Name", Name);
          w.WriteElementString("Description", Description);
          w.WriteElementString("Enabled", XmlConvert.ToString(Enabled));
          w.WriteElementString("ProcessNext", XmlConvert.ToString(ProcessNext));
          if (GenericAction != null)
          {
            w.WriteElementString("ActionId", XmlConvert.ToString(GenericAction.Id));
          }
          w.WriteElementString("Log", XmlConvert.ToString(Log));
          w.WriteStartElement("Created");
          System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(UserModification));
          s.Serialize(w, Created);
          w.WriteEndElement();
          w.WriteStartElement("LastModified");
          s = new System.Xml.Serialization.XmlSerializer(typeof(UserModification));
          s.Serialize(w, LastModified);
          w.WriteEndElement();
        }
      }
      #endregion

    }
    #endregion
    #region IXmlSerializable Members

    /// <summary>
    /// Type handed to the record serializer and searched by reflection in GetRowsXml.
    /// </summary>
    private System.Type XmlSerializationType
    {
      get { return typeof(IpRange); }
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
    /// Each item's id is used to read the stored record, which is written to the Result before its
    /// row is deleted, so the response shows rows as they were just before deletion.
    /// </summary>
    public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
    {
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteStartElement("Result");
        foreach (IIpRange record in DeserializeItems(reader))
        {
          XmlSerializer.Serialize(w, GetIpRangeByID(record.Id));
          DeleteIpRange(record);
        }
        w.WriteEndElement();
      }
    }

    public void GetRowsXml(XmlWriter writer)
    {
      // -1 means no id filter, so every range of the current installation is written.
      GetRowsXml(writer, -1);
    }

    /// <summary>
    /// findColumn must name a public property of IpRange. Values are compared with object.Equals,
    /// so the boxed types must match: "OrderId" with findValue 5 as an int matches OrderId 5, while
    /// 5 as a long does not.
    /// </summary>
    public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
    {
      PropertyInfo method = XmlSerializationType.GetProperty(findColumn);
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteStartElement("Result");
        foreach (IIpRange theBase in IpRanges)
        {
          if (object.Equals(method.GetValue(theBase, null), findValue))
          {
            XmlSerializer.Serialize(w, theBase);
          }
        }
        w.WriteEndElement();
      }
    }

    /// <summary>
    /// Writes every range of the current installation when id is -1, otherwise only the range with
    /// that id.
    /// </summary>
    public void GetRowsXml(XmlWriter writer, int id)
    {
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteStartElement("Result");
        foreach (IIpRange rule in IpRanges)
        {
          if (id == -1 || rule.Id == id)
          {
            XmlSerializer.Serialize(writer, rule);
          }
        }
        w.WriteEndElement();
      }
    }

    /// <summary>
    /// Only the item's editable values are used: its Id and stamps are ignored, the calling user
    /// becomes the creator, and the record written out is the one AddIpRange read back, with its
    /// new key.
    /// </summary>
    public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
    {
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteStartElement("Result");
        foreach (IIpRange rule in DeserializeItems(reader))
        {
          IIpRange temp = this.AddIpRange(user, rule.OrderId, rule.Folder, rule.Type, rule.Scope, rule.Name, rule.Description, rule.Enabled, rule.ProcessNext, rule.GenericAction, rule.Log);
          XmlSerializer.Serialize(writer, temp);
        }
        w.WriteEndElement();
      }
    }

    /// <summary>
    /// After each update the row is read back by id, so the response carries the stored values,
    /// including the new last-modified stamp.
    /// </summary>
    public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
    {
      using (XmlChunkWriter w = new XmlChunkWriter(writer))
      {
        w.WriteStartElement("Result");
        foreach (IIpRange rule in DeserializeItems(reader))
        {
          this.UpdateIpRange(user, rule);
          XmlSerializer.Serialize(writer, GetIpRangeByID(rule.Id));
        }
        w.WriteEndElement();
      }
    }

    /// <summary>
    /// Collects child elements named after this table's Name, deserializing each with this table
    /// passed along so that references can be resolved; other nodes are stepped through one Read at
    /// a time. Returns an empty list when the reader is not on an element.
    /// </summary>
    private List<IIpRange> DeserializeItems(XmlReader reader)
    {
      List<IIpRange> records = new List<IIpRange>();
      if (reader.MoveToContent() == XmlNodeType.Element)
      {
        using (XmlChunkReader r = new XmlChunkReader(reader))
        {
          while (r.MoveToContent() == XmlNodeType.Element)
          {
            if (r.Name == this.Name)
            {
              records.Add((IIpRange)XmlSerializer.Deserialize(r, this));
            }
            else
            {
              r.Read();
            }
          }
          r.ReadEndElement();
        }
      }

      return records;
    }
    #endregion
  }
}
