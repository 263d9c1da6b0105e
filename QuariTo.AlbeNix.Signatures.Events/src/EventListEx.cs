/*
 * Keeps an in-memory cache of event records for each installation, backed by an events table, and
 * answers count, paging, sorting and search queries from that cache. Init loads the table into one
 * SortedList per installation, keyed by an inverted date so the newest event comes first, then
 * trims each list to the configured maximum. The constructor runs Init synchronously and Reload
 * runs it again on a pool thread. Add writes to the table first and caches only an event the table
 * returned. Readers lock a single list's SyncRoot, while Add also holds a shared lock and adds an
 * installation by replacing the whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Threading;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Events
{
  /// <summary>
  /// As a MarshalByRefObject, calls from another application domain reach this one instance, and
  /// its cache, through a proxy.
  /// </summary>
  public class EventListEx : MarshalByRefObject, IEventListEx
  {
    private Log _log;
    private IComputer _localComputer;
    private IDataSessionManager _dsm;
    private ReaderWriterLock _eventListLock;
    private readonly object _addLock = new object();
    /// <summary>
    /// Maps an installation id to its events, keyed by DateTime.MaxValue minus the event date, so
    /// ascending key order is newest first; an event at 200 ticks gets a smaller key than one at
    /// 100 ticks.
    /// </summary>
    private Dictionary<int, SortedList<DateTime, IEventEx>> _events;
    /// <summary>
    /// Starts at the earliest date the current calendar supports and is moved only by Add.
    /// </summary>
    private DateTime _lastChanged = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

    public EventListEx(Log log, IDataSessionManager dsm)
    {
      _log = log;
      _dsm = dsm;
      // Enum.Parse throws if ProductTypeName is not a member name of ProductTypeEnum, so
      // construction fails on such a setting.
      _localComputer =
        new Data.Common.Computer((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
                                                              CommonSettings.Default.
                                                                ProductTypeName),
                                 CommonSettings.Default.LocalComputerName, CommonSettings.Default.RemotePort);

      // Runs with reinit false, so the startup clear can apply, and the cache is filled before the
      // constructor returns.
      Init(false);
    }

    #region private methods
    /// <summary>
    /// The parameter is an object so the method can also serve as the ThreadPool callback in
    /// Reload, and it must hold a boxed bool. The new collections are built in locals and assigned
    /// to the fields only after loading, so readers keep using the old ones until then.
    /// </summary>
    private void Init(object reinit)
    {
      ReaderWriterLock eventListLock = new ReaderWriterLock();
      Dictionary<int, SortedList<DateTime, IEventEx>> events = new Dictionary<int, SortedList<DateTime, IEventEx>>();

      using (TableEventsEx eventsTable = new TableEventsEx(_localComputer, _dsm))
      {
        // The table is emptied only on the first load, never on a reload.
        if (!(bool)reinit && CommonSettings.Default.ClearEventOnStartup)
        {
          eventsTable.DeleteAll();
        }
        eventsTable.FlushCache();

        // Installation ids 1 through 9 are prepared with the current maximum, whether or not they
        // have events.
        for(int installationId = 1; installationId < 10; installationId++)
        {
          eventsTable.PrepareTable(installationId, MaxEventEntries);
        }

        foreach (IEventEx e in eventsTable.Events)
        {
          if (!events.ContainsKey(e.InstallationId))
          {
            events.Add(e.InstallationId, new SortedList<DateTime, IEventEx>());
          }

          // When events share a date, each later one has its key moved 1 ms later, so it sorts as
          // slightly older than the one already stored.
          DateTime date = DateTime.MaxValue.Subtract(new TimeSpan(e.Date.Ticks));
          while (events[e.InstallationId].ContainsKey(date))
          {
            date = date.AddMilliseconds(1);
          }

          events[e.InstallationId].Add(date, e);
        }

        

        foreach(int installationId in events.Keys)
        {
          // The last entry has the largest key and so the oldest date, which means trimming drops
          // the oldest events first.
          while (events[installationId].Count > MaxEventEntries)
          {
            events[installationId].RemoveAt(events[installationId].Count - 1);
          }
        }
        
      }

      _eventListLock = eventListLock;
      _events = events;

      _log.Info("Event history initalized");
    }
    #endregion

    #region remoting
    /// <summary>
    /// A null lease tells .NET Remoting to keep this object alive for the life of the application
    /// domain rather than letting it expire.
    /// </summary>
    public override object InitializeLifetimeService()
    {
      return null;
    }
    #endregion

    #region private properties
    /// <summary>
    /// Reads a new AssemblySettings on every access; a non-empty MaxEventEntries value there
    /// overrides the common setting, and a non-numeric one makes Convert.ToInt32 throw. The trim
    /// loops read it again on every pass.
    /// </summary>
    private int MaxEventEntries
    {
      get
      {
        AssemblySettings settings = new AssemblySettings();
          
        if(!String.IsNullOrEmpty(settings["MaxEventEntries"]))
        {
          return Convert.ToInt32(settings["MaxEventEntries"]);
        }

        return CommonSettings.Default.MaxEventEntries;
      }
    }
    #endregion    

    #region public methods
    /// <summary>
    /// Returns 0 for an installation that has no cached list.
    /// </summary>
    public int ItemCount(int installationId)
    {
      int count = 0;

      if (_events.ContainsKey(installationId))
      {
        count = _events[installationId].Count;
      }
      
      return count;
    }

    /// <summary>
    /// Reads from the events table by id instead of from the cache, so the result does not depend
    /// on what is held in memory.
    /// </summary>
    public IEventEx GetItem(int installationId, int id)
    {
      using(TableEventsEx eventsTable = new TableEventsEx(_localComputer, _dsm))
      {
        return eventsTable.GetEventByID(id);
      } 
    }

    public IList<IEventEx> Items(int installationId, DateTime minDate)
    {
      IList<IEventEx> eventList = new List<IEventEx>();

      // minDate is inverted the same way as the keys, so Key < mDate means the event is strictly
      // newer. With minDate at 100 ticks, an event at 150 ticks is kept and one at exactly 100
      // ticks is not. Results come out newest first.
      DateTime mDate = DateTime.MaxValue.Subtract(new TimeSpan(minDate.Ticks));
      if(_events.ContainsKey(installationId))
      {
        lock (((ICollection)_events[installationId]).SyncRoot)
        {
          foreach (KeyValuePair<DateTime, IEventEx> e in _events[installationId])
          {
            if (e.Key < mDate)
            {
              eventList.Add(e.Value);
            }
          }
        }
      }
      
      return eventList;
    }

    public IList<IEventEx> Items(int installationId, int start, int count)
    {
      return Items(installationId, start, count, EventSortColumnEnum.Time, GenericSortDirectionEnum.Descending);
    }

    public IList<IEventEx> Items(int installationId, int start, int count, EventSortColumnEnum sortColumn,
                                 GenericSortDirectionEnum sortDirection)
    {
      List<IEventEx> eventList = new List<IEventEx>();

      if(_events.ContainsKey(installationId))
      {
        List<IEventEx> values;
        // The values are copied under the list's lock, so sorting and paging run without holding
        // it while Add may insert in the meantime.
        lock (((ICollection)_events[installationId]).SyncRoot)
        {
          values = new List<IEventEx>(_events[installationId].Values);
        }
        eventList = CutList(SortList(values, sortColumn, sortDirection), start, count); 
      }

      return eventList;
    }

    public IList<IEventEx> Search(int installationId, IEventSearchOptions options, int start, int count, EventSortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
    {
      List<IEventEx> eventList = new List<IEventEx>();

      if (_events.ContainsKey(installationId))
      {
        // Passing a count of -1 returns the whole list, sorted by sortColumn and sortDirection,
        // before filtering. Paging is applied to the matches afterward.
        foreach (IEventEx e in Items(installationId, 0, -1, sortColumn, sortDirection))
        {
          // In All mode an event matches if FreeText appears in its type, its component or its
          // message, ignoring case under the current culture.
          if (options.Type == EventSearchTypeEnum.All)
          {
            if (e.TypeDescription.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                e.ComponentDescription.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                e.Description.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
              eventList.Add(e);
            }
          }
          else
          {
            // Otherwise the date range is inclusive at both ends, and every non-empty criterion
            // must also match.
            if (options.DateFrom <= e.Date && options.DateTo >= e.Date)
            {
              if (string.IsNullOrEmpty(options.EventType) ||
                      e.TypeDescription.IndexOf(options.EventType, StringComparison.CurrentCultureIgnoreCase) != -1)
              {
                if (string.IsNullOrEmpty(options.Component) ||
                        e.ComponentDescription.IndexOf(options.Component, StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                  if (string.IsNullOrEmpty(options.Message) ||
                          e.Description.IndexOf(options.Message, StringComparison.CurrentCultureIgnoreCase) != -1)
                  {
                    eventList.Add(e);
                  }
                }
              }
            }
          }
        }
      }

      return CutList(eventList, start, count);
    }

    /// <summary>
    /// Skips the first start items and takes up to count of the rest, and a count of -1 takes all
    /// of them. For 10 items, start 2 and count 3 give the items at positions 2, 3 and 4. A start
    /// at or past the end, or a count of 0, gives an empty list.
    /// </summary>
    public List<IEventEx> CutList(IEnumerable<IEventEx> el, int start, int count)
    {
      List<IEventEx> result = new List<IEventEx>();

      int i = 0;
      foreach (IEventEx e in el)
      {
        if (i >= start)
        {
          if (count == -1 || result.Count < count)
          {
            result.Add(e);
          }
        }
        i += 1;
      }
      return result;
    }

    public IEnumerable<IEventEx> SortList(IEnumerable<IEventEx> el, EventSortColumnEnum sortColumn,
                                          GenericSortDirectionEnum sortDirection)
    {
      switch (sortColumn)
      {
        case EventSortColumnEnum.Time:
          {
            // For ascending order the key is the date's ticks; for descending order it is
            // long.MaxValue minus the ticks, so later dates sort first.
            SortedDictionary<long, IEventEx> result = new SortedDictionary<long, IEventEx>();
            foreach (IEventEx e in el)
            {
              long timeValue = e.Date.Ticks;
              if (sortDirection == GenericSortDirectionEnum.Descending)
              {
                timeValue = long.MaxValue - e.Date.Ticks;
              }

              // On a clash, ascending order lowers the key by 1 and descending order raises it by
              // 1. For two ascending events at 500 ticks, the second gets 499 and is listed before
              // the first; in descending order the second comes after the first.
              while (result.ContainsKey(timeValue))
              {
                timeValue = (sortDirection == GenericSortDirectionEnum.Ascending ? timeValue - 1 : timeValue + 1);
              }

              result.Add(timeValue, e);
             
            }
            return result.Values;
          }
        case EventSortColumnEnum.Type:
          {
            // Keys are ordered by the default string comparer, and for descending order each key
            // first goes through StringUtils.ReverseSortString.
            SortedDictionary<string, IEventEx> result = new SortedDictionary<string, IEventEx>();
            foreach (IEventEx e in el)
            {
              string sortKey = e.TypeDescription;
              if (sortDirection == GenericSortDirectionEnum.Descending)
              {
                sortKey = StringUtils.ReverseSortString(e.TypeDescription);
              }

              // A duplicate key gets "a" or "z" appended until it is unique, so no event is
              // dropped.
              while (result.ContainsKey(sortKey))
              {
                sortKey += (sortDirection == GenericSortDirectionEnum.Ascending ? "a" : "z");
              }

              result.Add(sortKey, e);
            }
            return result.Values;
          }
        case EventSortColumnEnum.Component:
          {
            SortedDictionary<string, IEventEx> result = new SortedDictionary<string, IEventEx>();
            foreach (IEventEx e in el)
            {
              string sortKey = e.ComponentDescription;
              if (sortDirection == GenericSortDirectionEnum.Descending)
              {
                sortKey = StringUtils.ReverseSortString(e.ComponentDescription);
              }

              while (result.ContainsKey(sortKey))
              {
                sortKey += (sortDirection == GenericSortDirectionEnum.Ascending ? "a" : "z");
              }

              result.Add(sortKey, e);
            }
            return result.Values;
          }
        case EventSortColumnEnum.Message:
          {
            SortedDictionary<string, IEventEx> result = new SortedDictionary<string, IEventEx>();
            foreach (IEventEx e in el)
            {
              string sortKey = e.Description;
              if (sortDirection == GenericSortDirectionEnum.Descending)
              {
                sortKey = StringUtils.ReverseSortString(e.Description);
              }

              while (result.ContainsKey(sortKey))
              {
                sortKey += (sortDirection == GenericSortDirectionEnum.Ascending ? "a" : "z");
              }

              result.Add(sortKey, e);
            }
            return result.Values;
          }
        default:
          // An unknown column gives an empty list, so Items and Search return nothing for it.
          return new List<IEventEx>();
      }
    }

    public void Add(int installationId, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data)
    {
      // Each call gets a new Guid as its dynamic update id.
      Add(installationId, date, component, type, description, data, Guid.NewGuid());
    }

    public void Add(int installationId, DateTime date, AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid)
    {
      using (TableEventsEx eventsTable = new TableEventsEx(_localComputer, _dsm))
      {
        // The event is written to the table first, and a null result leaves the cache unchanged.
        IEventEx e = eventsTable.AddEvent(installationId, date, component, type, description, data, dynamicUpdateGuid);
        
        if (e != null)
        {
          // The shared lock serialises calls to Add, so two threads cannot both add the same new
          // installation.
          lock (_addLock)
          {
            if (!_events.ContainsKey(installationId))
            {
              // A copy that includes the new installation is built and the field is then swapped,
              // so a reader holding the old dictionary never sees it change while it reads.
              Dictionary<int, SortedList<DateTime, IEventEx>> events = new Dictionary<int, SortedList<DateTime, IEventEx>>(_events);
              events.Add(installationId, new SortedList<DateTime, IEventEx>());
              _events = events;
            }

            SortedList<DateTime, IEventEx> list = _events[installationId];
            lock (((ICollection)list).SyncRoot)
            {
              // Uses the same inverted key and 1 ms bump as Init, so the cached order matches a
              // fresh load.
              DateTime time = DateTime.MaxValue.Subtract(new TimeSpan(date.Ticks));
              while (list.ContainsKey(time))
              {
                time = time.AddMilliseconds(1);
              }

              list.Add(time, e);
              _lastChanged = DateTime.Now;

              // Trimming from the end drops the oldest entries, and it removes the new event
              // itself if that event is older than every kept one and the list is over the limit.
              while(list.Count > MaxEventEntries)
              {
                list.RemoveAt(list.Count - 1);
              }
            }
          }
        }
        
      }
    }

    public DateTime LastChanged
    {
      get { return _lastChanged; }
    }

    public IList<string> ComponentDescriptions(int installationId)
    {
      List<string> componentsList = new List<string>();

      if (_events.ContainsKey(installationId))
      {
        // Items takes this same lock again, and because Monitor locks are re-entrant on one
        // thread, this does not block.
        lock (((ICollection)_events[installationId]).SyncRoot)
        {
          foreach (IEventEx e in Items(installationId, 0, -1))
          {
            // Each description is kept once, in order of first appearance among events sorted
            // newest first.
            if (!componentsList.Contains(e.ComponentDescription))
            {
              componentsList.Add(e.ComponentDescription);
            }
          }
        }
      }

      return componentsList;
    }

    /// <summary>
    /// Passes the path to the table, and the cache plays no part.
    /// </summary>
    public void Backup(string path)
    {
      using (TableEventsEx eventsTable = new TableEventsEx(_localComputer, _dsm))
      {
        eventsTable.Backup(path);
      }
    }

    public void Reload()
    {
      // Init runs on a pool thread with reinit set to true. Callers see the old lists until the
      // new set is swapped in; a failed reload is logged and the old lists stay.
      ThreadPool.QueueUserWorkItem(delegate(object reinit)
      {
        try
        {
          Init(reinit);
        }
        catch (Exception ex)
        {
          _log.Error("Event history reload failed", ex);
        }
      }, true);
    }
    #endregion
  }
}
