/*
 * Decides whether a given moment falls inside a configured schedule. A Schedule keeps an ordered
 * list of ScheduleEntry objects, and each entry combines up to three optional tests: a calendar
 * date range (DateSchedule, optionally year-independent), a weekly grid at hour or minute
 * resolution (through IWeekSchedule), and a minimum interval since the entry last fired. An entry
 * passes only when every configured test passes, and Schedule.Enabled reports the first entry in
 * list order that passes, optionally stamping its last-triggered time. The whole graph is stored
 * with BinaryFormatter, and reading it back goes through a binder that limits which types may be
 * created.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;

namespace QuariTo.Utils.Scheduling
{
    [Serializable]
    public class DateSchedule
    {
        // A leap year, so that 29 February can be compared when the year is ignored
        private const int IgnoredYear = 2000;

        /// <summary>
        /// Defaults of MinValue and MaxValue make an unconfigured range cover every date, so
        /// StartDate and EndDate can be set in either order the first time; moving an existing
        /// range later needs EndDate set first, or the start check throws.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;
        private bool _ignoreYear;

        public DateSchedule()
        {
            _startDate = DateTime.MinValue;
            _endDate = DateTime.MaxValue;
            _ignoreYear = false;
        }

        public DateTime StartDate
        {
            get { return this._startDate; }
            set
            {
                // The untruncated value is compared with the end, which the EndDate setter keeps
                // at 23:59:59, so a start on the same day as the end is accepted.
                if (value > this._endDate)
                {
                    throw new Exception("Start date cannot be greater than End date");
                }
                // Time of day is dropped so the first day counts from midnight.
                this._startDate = new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
            }
        }

        public DateTime EndDate
        {
            get { return this._endDate; }
            set
            {
                if (value < this._startDate)
                {
                    throw new Exception("End date cannot be greater than Start date");
                }
                // Pushed to 23:59:59 so the whole last day is inside the range.
                this._endDate = new DateTime(value.Year, value.Month, value.Day, 23, 59, 59);
            }
        }

        public bool IgnoreYear
        {
            get { return this._ignoreYear; }
            set { this._ignoreYear = value; }
        }

        public bool Enabled(DateTime date)
        {
            // With IgnoreYear all three values are moved into the leap year 2000, so only month,
            // day and time are compared, and a 29 February in any year stays valid.
            DateTime s = new DateTime((_ignoreYear) ? IgnoredYear : _startDate.Year, this._startDate.Month, this._startDate.Day, 0, 0, 0);
            DateTime e = new DateTime((_ignoreYear) ? IgnoredYear : _endDate.Year, this._endDate.Month, this._endDate.Day, 23, 59, 59);
            // Milliseconds are dropped, so 23:59:59.900 on the end day still compares as not later
            // than e.
            DateTime d = new DateTime((_ignoreYear) ? IgnoredYear : date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
            // Year-independent ranges may wrap past New Year: start 1 Dec 2023 and end 31 Jan 2024
            // become 1 Dec and 31 Jan of 2000 with s > e, so 15 Jan passes through the OR branch
            // and 15 Jun fails.
            return (_ignoreYear && s > e) ? (d >= s || d <= e) : (d >= s && d <= e);
        }
    } //DateSchedule

    [Serializable]
    public class HourWeekSchedule : IWeekSchedule
    {
        /// <summary>
        /// Rows are indexed by the DayOfWeek cast (Sunday is 0, Saturday is 6) and columns by hour
        /// of day.
        /// </summary>
        private bool[,] _grid;

        public HourWeekSchedule()
        {
            //Create a 7 (days), 24(hours) grid, and initialize
            _grid = new bool[7, 24];
            for (int today = 0; today < 7; today++)
            {
                for (int thishour = 0; thishour < 24; thishour++)
                {
                    _grid[today, thishour] = false;
                }
            }
        }

        public void Set(DayOfWeek day, bool enable)
        {
            for (int thishour = 0; thishour <= 23; thishour++)
            {
                this.Set(day, thishour, enable);
            }
        }

        /// <summary>
        /// Both ends are inclusive: 9 to 17 enables hours 9 through 17, that is, up to 17:59. A
        /// start below zero throws at once, but an end above 23 throws only after hours up to 23
        /// have been written.
        /// </summary>
        public void Set(DayOfWeek day, int starthour, int endhour, bool enable)
        {
            if (starthour > endhour)
            {
                throw new Exception("Start hour cannot be less than end hour");
            }
            for (int thishour = starthour; thishour <= endhour; thishour++)
            {
                this.Set(day, thishour, enable);
            }
        }

        public void Set(DayOfWeek day, int hour, bool enable)
        {
            if (hour < 0 || hour > 23)
            {
                throw new Exception("Invalid hour value");
            }
            _grid[(int)day, hour] = enable;
        }

        /// <summary>
        /// Minutes are ignored here, so 17:45 is enabled whenever hour 17 is set.
        /// </summary>
        public bool Enabled(DateTime date)
        {
            return _grid[(int)date.DayOfWeek, date.Hour];
        }
    } // HourWeekSchedule

    [Serializable]
    public class MinuteWeekSchedule : IWeekSchedule
    {
        /// <summary>
        /// Indexed by DayOfWeek cast, hour, then minute.
        /// </summary>
        private bool[,,] _grid;

        public MinuteWeekSchedule()
        {
            //Create a 7 (days), 24(hours), 60(minutes) grid, and initialize
            _grid = new bool[7, 24, 60];
            for (int today = 0; today < 7; today++)
            {
                for (int thishour = 0; thishour < 24; thishour++)
                {
                    for (int thismin = 0; thismin < 60; thismin++)
                    {
                        _grid[today, thishour, thismin] = false;
                    }
                }
            }
        }

        public void Set(DayOfWeek day, bool enable)
        {
            // Covers 00:00 through 23:59 of the given day.
            this.Set(day, 0, 23, enable);
        }

        public void Set(DayOfWeek day, int hour, bool enable)
        {
            // Covers every minute of the single hour.
            this.Set(day, hour, 0, hour, 59, enable);
        }

        public void Set(DayOfWeek day, int startHour, int endHour, bool enable)
        {
            this.Set(day, startHour, 0, endHour, 59, enable);
        }

        /// <summary>
        /// Today's date serves only to walk clock minutes; the DateTime constructor rejects an hour
        /// outside 0 to 23 or a minute outside 0 to 59 before any cell is written. For example,
        /// 9:30 to 10:15 writes 46 cells, from 9:30 through 10:15 inclusive, and the range cannot
        /// cross midnight.
        /// </summary>
        public void Set(DayOfWeek day, int startHour, int startMin, int endHour, int endMin, bool enable)
        {
            DateTime curDate = DateTime.Now;
            DateTime s = new DateTime(curDate.Year, curDate.Month, curDate.Day, startHour, startMin, 0);
            DateTime e = new DateTime(curDate.Year, curDate.Month, curDate.Day, endHour, endMin, 0);

            if (s > e)
            {
                throw new Exception("Start time cannot be less than end time");    
            }

            while (s <= e)
            {
                _grid[(int)day, s.Hour, s.Minute] = enable;
                s = s.AddMinutes(1);
            }
        } //Set

        public bool Enabled(DateTime date)
        {
            return _grid[(int)date.DayOfWeek, date.Hour, date.Minute];
        }
    } // MinuteWeekSchedule

    [Serializable]
    public class Schedule
    {
        /// <summary>
        /// Order matters: the first entry that passes wins in Enabled.
        /// </summary>
        private List<ScheduleEntry> _list;

        public Schedule()
        {
            _list = new List<ScheduleEntry>();
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public void Add(ScheduleEntry entry)
        {
            _list.Add(entry);
        }

        /// <summary>
        /// Matching uses case-sensitive string Equals and returns the first entry with that name;
        /// when no entry matches, an ArgumentException is thrown.
        /// </summary>
        public ScheduleEntry GetItem(string name)
        {
            foreach(ScheduleEntry entry in _list)
            {
                if (entry.Name.Equals(name))
                {
                    return entry;
                }
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Only the upper bound is checked here; a negative index is rejected by the List indexer.
        /// </summary>
        public ScheduleEntry GetItemAt(int index)
        {
            if (index >= _list.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _list[index];
        }

        public bool Enabled(DateTime date, bool resetInterval)
        {
            ScheduleEntry entry = null;
            return Enabled(date, resetInterval, out entry);
        }

        /// <summary>
        /// Stops at the first passing entry, so when resetInterval is true only that entry gets a
        /// new trigger time, even if later entries would also pass.
        /// </summary>
        public bool Enabled(DateTime date, bool resetInterval, out ScheduleEntry entry)
        {
            entry = null;
            foreach (ScheduleEntry item in _list)
            {
                if(item.Enabled(date, resetInterval))
                {
                    entry = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stamps every entry, whether or not it currently passes.
        /// </summary>
        public void ResetIntervalTrigger(DateTime date)
        {
            foreach (ScheduleEntry item in _list)
            {
                item.ResetIntervalTrigger(date);
            }
        }

        public byte[] Serialize()
        {
            byte[] buf = null;
            IFormatter formatter = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            formatter.Serialize(ms, this);
            // Rewinding before the copy is needed; after Serialize the position is at the end and
            // Read would return nothing.
            ms.Position = 0;
            buf = new byte[ms.Length];
            ms.Read(buf, 0, buf.Length);
            ms.Close();
            return buf;
        } //Serialize

        public static Schedule Deserialize(byte[] buf)
        {
            Schedule sched = null;
            IFormatter formatter = new BinaryFormatter();
            // The binder is set before Deserialize so each type named in the data is resolved
            // through it.
            formatter.Binder = new ScheduleBinder();
            MemoryStream ms = new MemoryStream(buf);
            sched = (Schedule)formatter.Deserialize(ms);
            return sched;
        } //Deserialize

        // Restricts deserialization to the types a schedule is made of
        private sealed class ScheduleBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes = new Type[]
            {
                typeof(Schedule),
                typeof(ScheduleEntry),
                typeof(DateSchedule),
                typeof(HourWeekSchedule),
                typeof(MinuteWeekSchedule),
                typeof(List<ScheduleEntry>),
                typeof(ScheduleEntry[]),
                typeof(DateTime),
                typeof(TimeSpan),
                typeof(string),
                typeof(bool[,]),
                typeof(bool[,,])
            };

            /// <summary>
            /// The type is looked up from the assembly-qualified name without throwing; an unknown
            /// name yields null and ends in the SerializationException below. Listed types and any
            /// IWeekSchedule implementer are accepted.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (Array.IndexOf(AllowedTypes, type) >= 0 || typeof(IWeekSchedule).IsAssignableFrom(type)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in schedule data: " + typeName);
            }
        } //ScheduleBinder

    } // Schedule

    [Serializable]
    public class ScheduleEntry
    {
        private string _name;
        private string _description;
        private DateSchedule _dateSchedule;
        /// <summary>
        /// Each has-flag records whether its part is configured; the getters for an unconfigured
        /// part throw rather than return null or zero.
        /// </summary>
        private bool _hasDateSchedule;
        private IWeekSchedule _weekSchedule;
        private bool _hasWeekSchedule;        
        private TimeSpan _interval;
        private bool _hasInterval;
        /// <summary>
        /// Starts as DateTime.MinValue, so an entry with an interval passes its first interval
        /// check.
        /// </summary>
        private DateTime _lastTriggered;        

        public ScheduleEntry(string name, string description)
        {
            this._name = name;
            this._description = description;
            this._dateSchedule = null;
            this._hasDateSchedule = false;
            this._weekSchedule = null;
            this._hasWeekSchedule = false;            
            this._interval = TimeSpan.Zero;
            this._hasInterval = false;
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public bool HasWeekSchedule
        {
            get { return this._hasWeekSchedule; }
        }

        public IWeekSchedule WeekScheduleItem
        {
            get 
            {
                if (!_hasWeekSchedule)
                {
                    throw new Exception("No week schedule has been configured");
                }
                return this._weekSchedule; 
            }
            set 
            {
                // Assigning null removes the week test.
                this._hasWeekSchedule = (value != null);
                this._weekSchedule = value; 
            }
        }

        public bool HasDateSchedule
        {
            get { return this._hasDateSchedule; }
        }

        public DateSchedule DateScheduleItem
        {
            get 
            {
                if (!_hasDateSchedule)
                {
                    throw new Exception("No date schedule has been configured");
                }
                return this._dateSchedule; 
            }
            set 
            {
                // Assigning null removes the date test.
                this._hasDateSchedule = (value != null);
                this._dateSchedule = value; 
            }
        }

        public bool HasInterval
        {
            get { return this._hasInterval; }
        }

        public void ResetIntervalTrigger(DateTime date)
        {
            this._lastTriggered = date;
        }

        public TimeSpan Interval
        {
            get 
            {
                if (!_hasInterval)
                {
                    throw new Exception("No interval has been configured");
                }
                return this._interval; 
            }
            set 
            {
                // TimeSpan.Zero removes the interval test; any other value, including a negative
                // one, enables it.
                this._hasInterval = (value != TimeSpan.Zero);
                this._interval = value; 
            }
        }

        public bool Enabled(DateTime date, bool resetInterval)
        {
            // All configured tests must pass. With a one-hour interval last triggered at 10:00, a
            // check at exactly 11:00 fails because the comparison is strict, and 11:00:01 passes.
            if (!this._hasDateSchedule || (this._hasDateSchedule && this._dateSchedule.Enabled(date)))
            {
                if (!this._hasWeekSchedule || (this._hasWeekSchedule && this._weekSchedule.Enabled(date)))
                {
                    if (!this._hasInterval || (this._hasInterval && (this._lastTriggered.Add(this._interval) < date)))
                    {
                        // The trigger time moves only when the entry passes, so a failed check
                        // never delays the next one.
                        if (resetInterval)
                        {
                            ResetIntervalTrigger(date);
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    } // ScheduleEntry

    /// <summary>
    /// Common check used by both grid classes; the binder also admits any type that implements it.
    /// </summary>
    public interface IWeekSchedule
    {
        bool Enabled(DateTime date);
    } //IWeekSchedule
}
