/*
 * Stores events in the Events table under a composite key of event ID and installation ID, with a
 * per-installation counter kept in a reserved row whose EventId is 0. PrepareTable must run first
 * to create that row: its Description holds the ID limit as text, and its Data holds the last
 * issued ID as four bytes. GetNextEventID increments this counter under a static lock and wraps it
 * back to 1 at the limit. AddEvent uses the result either to insert a new row or to overwrite the
 * row already holding that ID, so old events are reused in a ring. EventEx carries one row as an
 * object and adds localized and HTML-encoded descriptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// This is just an internal patch for the broken Events table, without breaking the interface.
	/// </summary>
	public class TableEventsEx : BaseTable
	{
		#region private members

		private const string constTableName = "Events";
		/// <summary>
		/// This is static, so every instance in the process shares one lock around the read,
		/// increment and write of the counter row.
		/// </summary>
		private static object nextIdLock = new object();

		#endregion

		#region constructor

		/// <summary>
		/// Creates an instance of a TableEventsEx from a named pipe
		/// </summary>
		/// <param name="computer"></param>
		/// <param name="pipe"></param>
		public TableEventsEx(IComputer computer, string pipe)
			: base(computer, pipe, constTableName)
		{
			LazyFlush = false;
		}

		/// <summary>
		/// Creates an instance of a TableEventsEx from an existing data session manager
		/// </summary>
		/// <param name="dsm">The already establish data session manager to use for this table.</param>
		public TableEventsEx(IComputer computer, IDataSessionManager dsm)
			: base(computer, dsm, constTableName)
		{
			LazyFlush = false;
		}
		#endregion

		#region public methods

		#region Table Methods


		/// <summary>
		/// Adds a new event to the DB
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="date"></param>
		/// <param name="component"></param>
		/// <param name="type"></param>
		/// <param name="description"></param>
		/// <param name="data"></param>
		public IEventEx AddEvent(int installationId, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid)
		{
			// The buffer first gets only the non-key columns, so the same dictionary can go to
			// UpdateRow without changing the key. The key columns are added afterwards so that
			// ToObject can read them.
			Dictionary<string, object> buffer = new Dictionary<string, object>();
			buffer["Date"] = date;
			buffer["Component"] = (short)component;
			buffer["Type"] = (short)type;
			buffer["Description"] = description;
			buffer["Data"] = data;
			// The Guid is stored as text, and ToObject parses it back with new Guid(string).
			buffer["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();

			// This throws if PrepareTable has not created row 0 for this installation.
			int newID = GetNextEventID(installationId);

			List<DBIndexValueDefinition> indexValue = new List<DBIndexValueDefinition>();
			// The key values are given as EventId then InstallationId, the same order
			// GetNextEventID and PrepareTable use for the PK index.
			indexValue.Add(new DBIndexValueDefinition(typeof(int), newID));
			indexValue.Add(new DBIndexValueDefinition(typeof(int), installationId));

			List<Dictionary<string, object>> rows = GetByIndex("PK", indexValue);
			// After the counter wraps, the new ID already has a row, so that row is overwritten in
			// place. For example, with a limit of 1001 the IDs run 1..1000, and the event after ID
			// 1000 replaces event 1.
			if (rows.Count == 0)
			{
				// not found
				buffer["EventId"] = newID;
				buffer["InstallationId"] = installationId;

				AddRow(buffer);
			}
			else
			{
				UpdateRow("PK", indexValue, buffer);

				buffer["EventId"] = newID;
				buffer["InstallationId"] = installationId;
			}

			// The returned object is built from the buffer just written, not read back from the
			// database.
			return ToObject(buffer);
		}



		/// <summary>
		/// Gets an event when given its id
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public IEventEx GetEventByID(int id)
		{
			Dictionary<string, object> row = GetByID(id);

			// Returns null when the base lookup finds no row for the id.
			if (row != null)
				return ToObject(row);
			else
				return null;
		}

		/// <summary>
		/// This gets the next Event ID in the sequence.
		/// This is required because the original design was broken and had on ID column, but was missing
		/// the intended index. Therefore we fake an event ID using row 0, which contains our global event ID
		/// </summary>
		/// <returns></returns>
		public int GetNextEventID(int installationId)
		{
			// Without the lock, two callers could read the same last ID and both hand it out.
			lock (nextIdLock)
			{
				List<DBIndexValueDefinition> indexValue = new List<DBIndexValueDefinition>();
				indexValue.Add(new DBIndexValueDefinition(typeof(int), 0));
                indexValue.Add(new DBIndexValueDefinition(typeof(int), installationId));
				List<Dictionary<string, object>> row = GetByIndex("PK", indexValue);
				if (row.Count == 0)
				{
                    throw new Exception("Row 0 not found");
				}

				// Description holds the limit as decimal text written by PrepareTable. Data holds
				// the last issued ID, which BitConverter packs in the machine's byte order.
				int maxId = Convert.ToInt32(row[0]["Description"]);
				int newId = BitConverter.ToInt32((byte[])row[0]["Data"], 0) + 1;
				// Example: with entries = 1000, maxId is 1001. After last ID 1000, newId is 1001,
				// which is not below 1001, so it becomes 1. IDs therefore range over 1..entries.
				// If entries is 0 or less, every call returns 1.
				if (newId >= maxId)
				{
					newId = 1;
				}

				// Only the Data column is updated, so the stored limit in Description stays
				// unchanged.
				Dictionary<string, object> nextId = new Dictionary<string, object>();
				nextId.Add("Data", BitConverter.GetBytes(newId));
				UpdateRow("PK", indexValue, nextId);
				return newId;
			}
		}

		#endregion

		#region Collection Properties

		public List<IEventEx> Events
		{
			get
			{
                List<IEventEx> events = new List<IEventEx>();

				foreach (Dictionary<string, object> row in Rows)
				{
					// Skips the counter row, which is not a real event.
					if ((int)row["EventId"] > 0) // event 0 doesn't exist
						events.Add(ToObject(row));
				}

				return events;
			}
		}
		#endregion

		#endregion

		#region private methods

		private IEventEx ToObject(Dictionary<string, object> row)
		{
			// The casts must match the stored column types: short for Component and Type, and
			// string for DynamicUpdateGuid.
			return new EventEx((int)row["InstallationId"], (int)row["EventId"], (DateTime)row["Date"], (AlbeNixComponentEnum)(short)row["Component"], (EventTypeEnum)(short)row["Type"], (string)row["Description"], (byte[])row["Data"], new Guid((string)row["DynamicUpdateGuid"]));
		}


		/// <summary>
		/// This method prepares the Events table such that we are ready to
		/// go in adding IDs for the global event ID system
		/// </summary>
		/// <param name="installationId"></param>
		public void PrepareTable(int installationId, int entries)
		{
			// Date, Component, Type, Description and the Guid are refreshed on every call. Data is
			// set only when the row is first created.
			Dictionary<string, object> buffer = new Dictionary<string, object>();
			buffer["Date"] = DateTime.Now;
			buffer["Component"] = (short)0;
			buffer["Type"] = (short)0;
			// The limit is stored as entries + 1 because GetNextEventID wraps when newId reaches
			// it, which leaves exactly entries usable IDs.
			buffer["Description"] = (entries + 1).ToString();		// we abuse this for the maximum number of events. Which depends on the certificate. So we store that here.
			buffer["DynamicUpdateGuid"] = Guid.NewGuid().ToString();

			List<DBIndexValueDefinition> indexValue = new List<DBIndexValueDefinition>();
			indexValue.Add(new DBIndexValueDefinition(typeof(int), 0));
			indexValue.Add(new DBIndexValueDefinition(typeof(int), installationId));

			List<Dictionary<string, object>> rows = GetByIndex("PK", indexValue);
			// If the row already exists, only the non-key columns in the buffer are updated, so
			// the counter position is kept. If the new limit is at or below that position, the
			// next ID wraps to 1.
			if (rows.Count == 0)
			{
				// not found
				buffer["EventId"] = 0;
				buffer["InstallationId"] = installationId;

				// this is where event is stored:
				buffer["Data"] = BitConverter.GetBytes(0);

				AddRow(buffer);
			}
			else
			{
				UpdateRow("PK", indexValue, buffer);
			}
		}

		#endregion

		#region EventEx
		/// <summary>
		/// Holds one event row. InstallationId, Id and DynamicUpdateGuid are read-only, and the
		/// other fields can be changed. The NewRecord, ChangedRecord and DeleteRecord flags are
		/// only stored here.
		/// </summary>
		[Serializable()]
		public class EventEx : IEventEx
		{
			#region private member variables

			private int _installationId;
			private int _id;
			private DateTime _date;
			private AlbeNixComponentEnum _component;
			private EventTypeEnum _type;
			private string _description;
			private byte[] _data;
			private Guid _dynamicUpdateGuid;

			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;

			#endregion

			public EventEx(int installationId, int id, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid)
			{
				_installationId = installationId;
				_id = id;
				_date = date;
				_component = component;
				_type = type;
				_description = description;
				_data = data;
				_dynamicUpdateGuid = dynamicUpdateGuid;
			}

			#region accessors

			public int InstallationId
			{
				get
				{
					return _installationId;
				}
			}


			public int Id
			{
				get
				{
					return _id;
				}
			}


			public DateTime Date
			{
				get
				{
					return _date;
				}
				set
				{
					_date = value;
				}
			}


			public AlbeNixComponentEnum Component
			{
				get
				{
					return _component;
				}
				set
				{
					_component = value;
				}
			}


			public string ComponentDescription
			{
				get
				{
					// The text is looked up in resources on each read. Any component not listed
					// gets the UNKNOWN string.
					switch (Component)
					{
						case AlbeNixComponentEnum.BDMRemote:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_BD");
						case AlbeNixComponentEnum.ConfigBuilder:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_CR");
						case AlbeNixComponentEnum.KAV_MCaffeeLinux:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_KAV");
						case AlbeNixComponentEnum.MailBackup:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_MAILBACKUP");
						case AlbeNixComponentEnum.MailProcessor:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_PROCESSOR");
						case AlbeNixComponentEnum.SISA_SpamAssasin:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_SISA");
						case AlbeNixComponentEnum.SMUpdate:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_PPUPDATE");
						case AlbeNixComponentEnum.WebManager:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_WEBMANAGER");
						default:
							return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_UNKNOWN");
					}
				}
			}


			public EventTypeEnum Type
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


            public string TypeDescription
            {
                get
                {
                    switch (Type)
                    {
                        case EventTypeEnum.Error:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_ERROR");

                        // Both update outcomes map to the same PPUPDATE text. Types not listed
                        // fall to the UNKNOWN string.
                        case EventTypeEnum.UpdateFail:
                        case EventTypeEnum.UpdateSuccessful:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_PPUPDATE");
                        
                        case EventTypeEnum.AntiSpamReject:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AS_DROP");
                        
                        case EventTypeEnum.AntiVirusScanning:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AV_SCAN");
                        
                        case EventTypeEnum.AntiVirusAlert:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_AV_ALERT");

                        case EventTypeEnum.LicensingError:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_LICENSING");

                        default:
                            return QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_UNKNOWN");
                    }
                }
            }


			public string Description
			{
				get
				{
					return _description;
				}
				set
				{
					_description = value;
				}
			}


			public byte[] Data
			{
				get
				{
					return _data;
				}
				set
				{
					_data = value;
				}
			}


			public Guid DynamicUpdateGuid
			{
				get
				{
					return _dynamicUpdateGuid;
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

			#region IEventExWebSafe Members

			public string IpAddressWebSafe
			{
				get
				{
					// Always empty, because this event type holds no address.
					return "";
				}
			}

			public string TypeDescriptionWebSafe
			{
                // HTML-encodes the localized text so a page shows it as text rather than markup.
                get { return System.Web.HttpUtility.HtmlEncode(this.TypeDescription); }
            }

			public string ComponentDescriptionWebSafe
			{
                get { return System.Web.HttpUtility.HtmlEncode(this.ComponentDescription); }
            }

			public string DescriptionWebSafe
			{
                get { return System.Web.HttpUtility.HtmlEncode(this.Description); }
            }

            #endregion
        }
		#endregion

	}
}
