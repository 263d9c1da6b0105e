using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Implementation of the logic of persisting events in a database.
  /// </summary>
  public class TableEvents : BaseTable
  {
    #region Member variables

    private const string constTableName = "Events";

    #endregion

    #region Constructor

    public TableEvents(IInstallation installation, string pipe) : 
      base(installation, pipe, constTableName)
    {
      // Writes are deferred until the base table flushes, so a new row may not reach the database
      // at once.
      LazyFlush = true;
    }

    public TableEvents(IInstallation installation, IDataSessionManager dsm) :
      base(installation, dsm, constTableName)
    {
      LazyFlush = true;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Store an instance of an event into database.
    /// </summary>
    /// <param name="date"></param>
    /// <param name="component"></param>
    /// <param name="type"></param>
    /// <param name="description"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public IEvent AddEvent(
      DateTime date,
      AlbeNixComponentEnum component,
      EventTypeEnum type,
      string description,
      byte[] data,
      Guid dynamicUpdateGuid)
    {
      Dictionary<string, object> row = new Dictionary<string, object>();
      // Every event is tagged with the current installation; the Events property relies on this to
      // filter rows.
      row["InstallationId"] = CurrentInstallation.Id;
      row["Date"] = date;
      // Component and type are stored as 16-bit values. ToObject casts them back through Int16, so
      // the two conversions must stay the same.
      row["Component"] = (Int16)component;
      row["Type"] = (Int16)type;
      row["Description"] = description;
      row["Data"] = data;
      // The GUID is stored as its string form and parsed back with new Guid in ToObject.
      row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();

      //
      // Add a new event
      //
      Nullable<Int32> id = AddRow(row);

      // A null id means the insert produced no key. Throwing here stops a null row from being read
      // back.
      if (id == null)
      {
        throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
      }

      // The event is re-read by its new id, so the returned object reflects the stored row,
      // including its EventId.
      return GetEventByID((int)id);
    }
 
    public IEvent GetEventByID(int id)
    {
      Dictionary<string, object> row = GetByID(id);

      // Returns null for an unknown id rather than throwing.
      return (row == null) ? null : ToObject(row);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Get the list of events that has been log into the database.
    /// </summary>
    /// <value>The events.</value>
    public List<IEvent> Events
    {
      get
      {
        List<IEvent> eventList = new List<IEvent>();
        // Scans every row in the table and keeps only those for this installation, so cost grows
        // with the whole table.
        foreach (Dictionary<string, object> row in Rows)
        {
          if ((Int32)row["InstallationId"] == CurrentInstallation.Id)
            eventList.Add(ToObject(row));
        }
        return eventList;
      }
    }

    #endregion

    #region Private methods


    /// <summary>
    /// return an object instance of an given database row.
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    private IEvent ToObject(Dictionary<string, object> row)
    {
      return new Event(
        CurrentInstallation,
        (Int32)row["EventId"],
        (DateTime)row["Date"],
        (AlbeNixComponentEnum)(Int16)row["Component"],
        (EventTypeEnum)(Int16)row["Type"],
        (string)row["Description"],
        (byte[])row["Data"],
        new Guid((string)row["DynamicUpdateGuid"]));
    }


    #endregion

    /// <summary>
    /// The row representing an event
    /// </summary>
    [Serializable]
    public class Event : IEvent, ITableRecord
    {
      #region Member variables

      /// <summary>
      /// An reference to the installation this row is associated with
      /// </summary>
      private IInstallation _installation;

      /// <summary>
      /// Identity of the stored row, set only through the constructor.
      /// </summary>
      private Int32 _id;

      #endregion

      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="Event"/> class.
      /// </summary>
      public Event(
        IInstallation installation,
        Int32 id,
        DateTime date,
        AlbeNixComponentEnum component,
        EventTypeEnum type,
        string description,
        byte[] data,
        Guid dynamicUpdateGuid)
      {
        _installation = installation;
        _id = id;
        _date = date;
        _component = component;
        _type = type;
        _description = description;
        _data = data;
        _dynamicUpdateGuid = dynamicUpdateGuid;
      }

      #endregion

      #region Public methods &properties

      /// <summary>
      /// Gets the installation.
      /// </summary>
      /// <value>The installation.</value>
      public IInstallation Installation
      {
        get { return _installation; }
      }

      /// <summary>
      /// Gets the id.
      /// </summary>
      /// <value>The id.</value>
      public Int32 Id
      {
        get { return _id; }
      }
      #endregion

      #region IEvent Members

      private DateTime _date;

      /// <summary>
      /// Gets or sets the date.
      /// </summary>
      /// <value>The date.</value>
      public DateTime Date
      {
        get { return _date; }
        set { _date = value; }
      }

      private AlbeNixComponentEnum _component;

      /// <summary>
      /// Gets or sets the component.
      /// </summary>
      /// <value>The component.</value>
      public AlbeNixComponentEnum Component
      {
        get { return _component; }
        set { _component = value; }
      }

      /// <summary>
      /// Gets the component description.
      /// </summary>
      /// <value>The component description.</value>
      public string ComponentDescription
      {
        get
        {
          // Any component not listed, including values added to the enum later, falls back to the
          // "unknown" text.
          switch (this.Component)
          {
            case AlbeNixComponentEnum.PolicyFlowManager:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_BD");
            case AlbeNixComponentEnum.Journaling:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_CR");
            case AlbeNixComponentEnum.Cyren:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_KAV");
            case AlbeNixComponentEnum.MailBackup:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_MAILBACKUP");
            case AlbeNixComponentEnum.Proxy:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_PROCESSOR");
            case AlbeNixComponentEnum.Sisa:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_SISA");
            case AlbeNixComponentEnum.Updater:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_PPUPDATE");
            case AlbeNixComponentEnum.Webmanager:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_WEBMANAGER");
          }
          return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_UNKNOWN");
        }
      }

      private EventTypeEnum _type;

      /// <summary>
      /// Gets or sets the type.
      /// </summary>
      /// <value>The type.</value>
      public EventTypeEnum Type
      {
        get { return _type; }
        set { _type = value; }
      }

      /// <summary>
      /// Gets the type description.
      /// </summary>
      /// <value>The type description.</value>
      public string TypeDescription
      {
        get
        {
          switch (this.Type)
          {
            case EventTypeEnum.Error:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_ERROR");
            // Failed and successful updates share one description; Type still tells them apart.
            case EventTypeEnum.UpdateFail:
            case EventTypeEnum.UpdateSuccessful:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_PPUPDATE");
            case EventTypeEnum.AntiSpamReject:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AS_DROP");
            case EventTypeEnum.AntiVirusScanning:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AV_SCAN");
            case EventTypeEnum.AntiVirusAlert:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AV_ALERT");
            case EventTypeEnum.LicensingError:
              return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_LICENSING");
          }

          // Types with no entry of their own, including any added to the enum later, fall back to
          // the "unknown" text.
          return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_UNKNOWN");
        }
      }

      private string _description;

      /// <summary>
      /// Gets or sets the description.
      /// </summary>
      /// <value>The description.</value>
      public string Description
      {
        get { return _description; }
        set { _description = value; }
      }

      private byte[] _data;

      /// <summary>
      /// Gets or sets the data.
      /// </summary>
      /// <value>The data.</value>
      public byte[] Data
      {
        get { return _data; }
        set { _data = value; }
      }

      private Guid _dynamicUpdateGuid;

      /// <summary>
      /// Gets the dynamic update id.
      /// </summary>
      /// <value>The dynamic update id.</value>
      public Guid DynamicUpdateGuid
      {
        // Read-only after construction, unlike most of the other event fields.
        get { return _dynamicUpdateGuid; }
      }



      #endregion

      #region ITableRecord Members

      /// <summary>
      /// Member variable to indictaed if this is a new row
      /// </summary>
      private bool _newRecord = false;

      /// <summary>
      /// Gets or sets a value indicating whether [new row].
      /// </summary>
      /// <value><c>true</c> if [new row]; otherwise, <c>false</c>.</value>
      public bool NewRecord
      {
        get { return _newRecord; }
        set { _newRecord = value; }
      }

      /// <summary>
      /// Member variable to indicate if a row change
      /// </summary>
      private bool changedRecord = false;

      /// <summary>
      /// Gets a valie indicating if this record changed
      /// </summary>
      public bool ChangedRecord
      {
        get { return changedRecord; }
        set { changedRecord = value; }
      }

      private bool _deleteRecord = false;

      /// <summary>
      /// Gets a value indicating if this record is to be deleted
      /// </summary>
      public bool DeleteRecord
      {
        get { return _deleteRecord; }
        set { _deleteRecord = value; }
      }

      #endregion
    }


  }


}
