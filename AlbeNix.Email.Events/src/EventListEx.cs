using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Events
{
	public class EventListEx :
		MarshalByRefObject,
		IEventListEx
	{
		#region Vars
		private Logging.Log _log;
		private IComputer _localComputer;
		private IDataSessionManager _dsm;
		private ReaderWriterLock _eventListLock;
		/// <summary>
		/// The events in the list, keyed by installation id;
		/// </summary>
		private Dictionary<int, SortedList<DateTime, IEventEx>> _events;
		private DateTime _lastChanged = DateTime.MinValue;
		#endregion

		/// <summary>
		/// This class encapsulates a collection of events
		/// </summary>
		/// <param name="log"></param>
		/// <param name="dsm"></param>
		public EventListEx(Logging.Log log, IDataSessionManager dsm)
		{
			_log = log;
			_dsm = dsm;
			_localComputer = new AlbeNix.Email.Data.Common.Computer(
				(ProductTypeEnum)Enum.Parse(
					typeof(ProductTypeEnum),
					Common.Settings.Settings.Default.ProductTypeName),
				Common.Settings.Settings.Default.LocalComputerName,
				Common.Settings.Settings.Default.RemotePort);
			// The initial load is synchronous, so the constructor does not return until the
			// history is in memory.
			Init(false);
		}

		/// <summary>
		/// Initializes the list
		/// </summary>
		/// <param name="reinit"></param>
		private void Init(object reinit)
		{
			ReaderWriterLock newListLock = new ReaderWriterLock();
			Dictionary<int, SortedList<DateTime, IEventEx>> newEvents = new Dictionary<int, SortedList<DateTime, IEventEx>>();
			// Only tables 1 through 9 are prepared, each limited to MaxEventEntries. The combined
			// event set can therefore exceed the per-installation cap, and it is trimmed below.
			using (TableEventsEx tEvents = new TableEventsEx(_localComputer, _dsm))
			{
				tEvents.FlushCache();
				for (int i = 1; i < 10; i++)
				{
					tEvents.PrepareTable(i, MaxEventEntries);
				}
				foreach (IEventEx ev in tEvents.Events)
				{
					if (!newEvents.ContainsKey(ev.InstallationId))
						newEvents.Add(ev.InstallationId, new SortedList<DateTime, IEventEx>());
					// Keys are stored inverted (MaxValue minus the event date), so the ascending
					// SortedList holds newest first. For example, an event one tick after MinValue
					// gets key MaxValue minus one tick and sorts before older events.
					DateTime key = DateTime.MaxValue.Subtract(new TimeSpan(ev.Date.Ticks));
					// Events that share a date would collide as keys. Moving the key forward by 1
					// ms places the duplicate after its twin, which makes it read as slightly
					// older. Insertion order decides which duplicate comes first.
					while (newEvents[ev.InstallationId].ContainsKey(key))
					{
						//guarantee that the key is unique
						key = key.AddMilliseconds(1d);
					}
					newEvents[ev.InstallationId].Add(key, ev);
				}
				foreach (int k in newEvents.Keys)
				{
					// Because the keys are inverted, the last index holds the oldest event.
					// Trimming from the end keeps the newest MaxEventEntries events per
					// installation.
					while (newEvents[k].Count > MaxEventEntries)
					{
						//it is possible that there are more events that MaxEventEntries, because I use 
						//a sub portion of the entire event set owend by tEvents.
						newEvents[k].RemoveAt(newEvents[k].Count - 1);
					}
				}
			}
			// The new lock and dictionary are built off to the side and swapped in only at the
			// end. Readers keep using the old dictionary until then. This matters when Reload runs
			// Init on a pool thread.
			_eventListLock = newListLock;
			_events = newEvents;
			_log.Info("Event history initalized");
		}

		/// <summary>
		/// Tell the remoting system that this object has a lease of infinity so we we do not
		/// get an inordinate amount of timeout exceptions when buffered calls are made (from Reporter)
		/// replay at a later time.
		/// </summary>
		/// <returns></returns>
		public override object InitializeLifetimeService()
		{
			// Returning null gives this remoted object an unlimited lease, so it is never
			// collected while clients hold proxies.
			return null;
		}

		/// <summary>
		/// Returns the maximum number of entries we are allowed to have in a single instance's event collection
		/// </summary>
		private int MaxEventEntries
		{
			get
			{
				return Common.Settings.Settings.Default.MaxEventEntries;
			}
		}

		/// <summary>
		/// Returns the item count of the passed instance id
		/// WARNING - This does not mean it is the actual count. Events in the 
		/// queue pre add could still be waiting to be loaded
		/// </summary>
		/// <param name="installationId"></param>
		/// <returns></returns>
		public int ItemCount(int installationId)
		{
			int ret = 0;
			// An installation with no loaded events reports a count of 0.
			if (_events.ContainsKey(installationId))
				ret = _events[installationId].Count;
			return ret;
		}
		#region ItemRetrieval
		/// <summary>
		/// Returns the individual IEvent-Object by database record Id
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public IEventEx GetItem(int installationId, int id)
		{
			using (TableEventsEx tEvents = 
				new TableEventsEx(_localComputer, _dsm))
			{
				// The event is read from the database by record id. The installationId argument is
				// not used.
				return tEvents.GetEventByID(id);
			}
		}

		/// <summary>
		/// Returns all events in the list that have a date later than minDate
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="minDate"></param>
		/// <returns></returns>
		public IList<IEventEx> Items(int installationId, DateTime minDate)
		{
			IList<IEventEx> ret = new List<IEventEx>();
			// The minimum date is inverted the same way as the stored keys. "Key < minKey"
			// therefore selects events dated after minDate. An event dated exactly minDate is
			// excluded.
			DateTime minKey = DateTime.MaxValue.Subtract(new TimeSpan(minDate.Ticks));
			if (_events.ContainsKey(installationId))
			{
				//prevent concurrent modification, which was occurring in the download
				//due to a session being logged out and when the eventlist was being iterated
				lock (((ICollection)_events[installationId]).SyncRoot)
				{
					foreach (KeyValuePair<DateTime, IEventEx> eventEntry in _events[installationId])
					{
						if (eventEntry.Key < minKey)
							ret.Add(eventEntry.Value);
					}
				}

			}
			return ret;
		}

		/// <summary>
		/// returns a sorted cut of the events in the event list
		/// This is the general client entry point for requesting a portion of the event history
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public IList<IEventEx> Items(int installationId, int start, int count)
		{
			return Items(installationId, start, count, EventSortColumnEnum.Date, GenericSortDirectionEnum.Descending);
		}
		
		/// <summary>
		/// returns a sorted cut of the events in the event list
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <param name="sortColumn"></param>
		/// <param name="sortDirection"></param>
		/// <returns></returns>
		public IList<IEventEx> Items(int installationId, int start, int count, 
											EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			List<IEventEx> ret = new List<IEventEx>();
			if (_events.ContainsKey(installationId))
				ret = CutList(SortList(
									new List<IEventEx>(_events[installationId].Values),
									sortColumn, sortDirection),start, count);
			return ret;
		}

		/// <summary>
		/// returns a list of events, limited by the passed search options, and cuts it at the start and 
		/// count boundaries.
		/// This is the general client entry point for event searches
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="options"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <param name="sortColumn"></param>
		/// <param name="sortDirection"></param>
		/// <returns></returns>
		public IList<IEventEx> Search(int installationId,
											   IEventSearchOptions options,
											   int start, int count, 
											   EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			List<IEventEx> ret = new List<IEventEx>();
			if (_events.ContainsKey(installationId))
			{
				// Passing a count of -1 fetches the whole history for the installation, sorted by
				// sortColumn and sortDirection. The filtered results therefore keep that order.
				foreach (IEventEx e in Items(installationId, 0, -1, sortColumn, sortDirection))
				{
					if (options.Type == EventSearchTypeEnum.Simple)
					{
						// The simple search matches FreeText, ignoring case, against the type,
						// component and description. A hit in any one of them is enough.
						if (e.TypeDescription.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
							e.ComponentDescription.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
							e.Description.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
						{ ret.Add(e); }
					}
					else
					{
						// The date range is inclusive at both ends. Empty or null filter strings
						// are treated as "any".
						if (options.DateFrom <= e.Date && options.DateTo >= e.Date &&
							(string.IsNullOrEmpty(options.EventType) || e.TypeDescription.IndexOf(options.EventType, StringComparison.CurrentCultureIgnoreCase) != -1) &&
							(string.IsNullOrEmpty(options.Component) || e.ComponentDescription.IndexOf(options.Component, StringComparison.CurrentCultureIgnoreCase) != -1) &&
							(string.IsNullOrEmpty(options.Message) || e.Description.IndexOf(options.Message, StringComparison.CurrentCultureIgnoreCase) != -1))
						{ ret.Add(e); }
					}
				}
			}
			return CutList(ret, start, count);

		}

		#region Helper functions
		/// <summary>
		/// Helper function, cuts the list passed in into the portion defined by start and count,
		/// </summary>
		/// <param name="el"></param>
		/// <param name="start"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public List<IEventEx> CutList(IEnumerable<IEventEx> el, int start, int count)
		{
			List<IEventEx> ret = new List<IEventEx>();
			int c = 0;
			foreach (IEventEx e in el)
			{
				// Items before index start are skipped. A count of -1 means no upper limit.
				// Otherwise, adding stops once count items are collected, but the loop still walks
				// the whole sequence.
				if (c >= start && !(count != -1 && ret.Count >= count))
					ret.Add(e);
				c++;
			}
			return ret;
		}

		/// <summary>
		/// Helper function, sorts the list passed in by the spcified column and order
		/// </summary>
		/// <param name="el"></param>
		/// <param name="sortColumn"></param>
		/// <param name="sortDirection"></param>
		/// <returns></returns>
		public IEnumerable<IEventEx> SortList(IEnumerable<IEventEx> el, 
													   EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			switch (sortColumn)
			{
				case EventSortColumnEnum.Date:
					SortedDictionary<long, IEventEx> tmpDateDic = new SortedDictionary<long, IEventEx>();
					foreach (IEventEx e in el)
					{
						// Descending order is done by inverting the ticks, so the same ascending
						// SortedDictionary serves both directions.
						long date = e.Date.Ticks;
						if (sortDirection == GenericSortDirectionEnum.Descending)
							date = Int64.MaxValue - e.Date.Ticks;
						// On a tie the key is nudged by one tick, down when ascending and up when
						// descending. Either way, the later-seen duplicate lands just before its
						// twin in the output order.
						while (tmpDateDic.ContainsKey(date))
							//the item count and dateticks values are added or subtracted so that
							//we have COMPLETE flexibility between whichever sort version we use
							date = sortDirection == GenericSortDirectionEnum.Ascending ? date - 1 : date + 1;
						tmpDateDic.Add(date, e);
					}
					return tmpDateDic.Values;
				case EventSortColumnEnum.Component:
				// Sorting by Event uses the type description. Sorting by Component uses the
				// component description.
				case EventSortColumnEnum.Event:
					SortedDictionary<string, IEventEx> tmpCompDic = new SortedDictionary<string, IEventEx>();

					foreach (IEventEx e in el)
					{
						string componentCompareString = sortColumn == EventSortColumnEnum.Event ? e.TypeDescription : e.ComponentDescription;
						if (sortDirection == GenericSortDirectionEnum.Descending)
							componentCompareString = StringUtils.ReverseSortString(componentCompareString);

						while (tmpCompDic.ContainsKey(componentCompareString))
							componentCompareString += sortDirection == GenericSortDirectionEnum.Ascending ? "a" : "z";
						tmpCompDic.Add(componentCompareString, e);
					}
					return tmpCompDic.Values;
				case EventSortColumnEnum.Description:
					SortedDictionary<string, IEventEx> tmpDescDic = new SortedDictionary<string, IEventEx>();

					foreach (IEventEx e in el)
					{
						string descCompareString = e.Description;
						if (sortDirection == GenericSortDirectionEnum.Descending)
							descCompareString = StringUtils.ReverseSortString(e.Description);

						while (tmpDescDic.ContainsKey(descCompareString))
							descCompareString += sortDirection == GenericSortDirectionEnum.Ascending ? "a" : "z";
						tmpDescDic.Add(descCompareString, e);
					}
					return tmpDescDic.Values;
				// An unrecognised sort column yields an empty list, so the Items overload that
				// sorts returns nothing.
				default:
					return new List<IEventEx>();
			}
		}
		#endregion
		#endregion
		#region Ingress
		/// <summary>
		/// Adds an event to our list, and to the database
		/// </summary>
		/// <param name="installationId"></param>
		/// <param name="date"></param>
		/// <param name="component"></param>
		/// <param name="type"></param>
		/// <param name="description"></param>
		/// <param name="data"></param>
		/// <param name="dynamicUpdateGuid"></param>
		public void Add(int installationId, DateTime date, AlbeNixComponentEnum component,
							EventTypeEnum type, string description,
							Byte[] data, Guid dynamicUpdateGuid)
		{
			using (TableEventsEx tEvents = new TableEventsEx(_localComputer, _dsm))
			{
				// The event is kept in memory only if the table returns a non-null event. When it
				// is null, the in-memory list is not updated.
				IEventEx e = tEvents.AddEvent(installationId, date, component, type, description, data, dynamicUpdateGuid);
				if (e != null)
				{
					SortedList<DateTime, IEventEx> list;
					lock (((ICollection)_events).SyncRoot)
					{
						if (!_events.ContainsKey(installationId))
							_events.Add(installationId, new SortedList<DateTime, IEventEx>());
						list = _events[installationId];
					}
					lock (((ICollection)list).SyncRoot)
					{
					// This uses the same inverted key and 1 ms de-duplication as Init, so added
					// events interleave correctly with loaded ones.
					DateTime key = DateTime.MaxValue.Subtract(new TimeSpan(date.Ticks));
					while (list.ContainsKey(key))
					{
						//guarantee that the key is unique
						key = key.AddMilliseconds(1d);
					}
					list.Add(key, e);
					// _lastChanged is updated only here. A reload does not update it.
					_lastChanged = DateTime.Now;
					try
					{
						// After each add, the oldest entries (at the end) are removed until the
						// list is back within MaxEventEntries.
						while (list.Count > MaxEventEntries)
						{
							list.RemoveAt(list.Count - 1);
						}
					}
					catch
					{
						//DO NOTHING
					}
					}
				}
			}
		}

		/// <summary>
		/// Returns the last changed date time so that clients can request the
		/// event count and size based on the last pull time
		/// </summary>
		public DateTime LastChanged
		{
			get
			{
				return _lastChanged;
			}
		}
		#endregion
		#region IEventListEx Members
		/// <summary>
		/// Reloads the eventlist with the most recent n entries fromt the database
		/// </summary>
		public void Reload()
		{
			// Init runs on a pool thread, so Reload returns before the new history is in place.
			// Until the swap, callers still see the old data.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate(object reinit)
			{
				try
				{
					this.Init(reinit);
				}
				catch (Exception ex)
				{
					_log.Info("Event history reload failed: " + ex.Message);
				}
			}), true);
		}
		#endregion
		#region IEventListEx Members

		/// <summary>
		/// Gets a list of all of the component descriptions from the event list. 
		/// </summary>
		/// <param name="installationId"></param>
		/// <returns></returns>
		public IList<string> ComponentDescriptions(int installationId)
		{
			List<string> ret = new List<string>();

			if (_events.ContainsKey(installationId))
			{
				//prevent concurrent modification, which was occurring in the download
				//due to a session being logged out and when the eventlist was being iterated
				lock (((ICollection)_events[installationId]).SyncRoot)
				{
					// Items returns a copy taken from the list, so the outer lock only covers
					// building that copy. The result lists each distinct component once, newest
					// first.
					foreach (IEventEx eventEntry in Items(installationId, 0, -1))
					{
						if (!ret.Contains(eventEntry.ComponentDescription))
						{
							ret.Add(eventEntry.ComponentDescription);
						}
					}
				}

			}
			return ret;
		}

		#endregion
		#region IEventListEx Members

		public void Backup(string path)
		{
			using(TableEventsEx table = new TableEventsEx(_localComputer, _dsm))
			{
				table.Backup(path);
			}
		}
		#endregion
	}
}
