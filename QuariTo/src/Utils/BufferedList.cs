/*
 * An in-memory key-value cache whose entries can expire. Each entry stores its expiry moment in
 * ticks; _Data maps keys to timestamped values, and _Timetable maps each expiry tick back to its
 * key in ascending order, so the earliest expiry is first. Read evicts an expired entry when it
 * meets one, and a thread-pool loop started by the constructor calls RemoveExpiredItems once a
 * minute until Dispose. The parameterless constructor makes entries never expire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

namespace QuariTo.Utils
{
    [Serializable()]
    public class BufferedList : IDisposable {
        #region Variables

        /// <summary>
        /// Read by the pool loop; after Dispose sets it false, the loop still finishes its current
        /// one-minute sleep and purge.
        /// </summary>
        bool RemoverThreadWorking = true;
        Hashtable _Data = new Hashtable();
        SortedList<long, object> _Timetable = new SortedList<long, object>();
        TimeSpan _ExpirationTime = new TimeSpan(0);

        [Serializable()]
        private class TimestampedValue
        {
            public long timestamp;
            public object value;
            public TimestampedValue(object value)
            {
                this.value = value;
                timestamp = DateTime.Now.Ticks;
            }
        }

        #endregion

        #region Constructors

        public BufferedList(TimeSpan expirationTime) : this()
        {
            _ExpirationTime = expirationTime;
        }

        public BufferedList()
        {
            _ExpirationTime = TimeSpan.MaxValue;
            ThreadPool.QueueUserWorkItem(RemoverThread);
        }
        #endregion

        #region Methods

        public int Count
        {
            get { return _Data.Count; }
        }

        public ICollection Keys
        {
            get { return _Data.Keys; }
        }
        
        /// <summary>
        /// With a 5-minute expiry, an entry written at tick T holds T+5min, so a read before then
        /// keeps it and any read at or after then expires it.
        /// </summary>
        private bool IsExpired(TimestampedValue tValue)
        {
            if (_ExpirationTime == TimeSpan.MinValue) //everything expires
            {
                return true;
            }
            if (_ExpirationTime == TimeSpan.MaxValue) // nothing expires
            {
                return false;
            }
            if (tValue == null)
            {
                return true;
            }
            if (tValue.timestamp > DateTime.Now.Ticks)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Write (object key, object value)
        {
            // Any exception is swallowed, so Write never reports failure to its caller.
            try
            {
                // remove from time table
                TimestampedValue oldtValue;
                if ((oldtValue = (TimestampedValue)_Data[key]) != null)
                {
                    _Timetable.Remove(oldtValue.timestamp);
                }

                TimestampedValue tValue = new TimestampedValue(value);
                // Never-expiring entries get the largest tick value, and RemoveExpiredItems skips
                // such lists entirely.
                if (_ExpirationTime == TimeSpan.MaxValue)
                {
                    tValue.timestamp = TimeSpan.MaxValue.Ticks;
                }
                else
                {
                    tValue.timestamp += _ExpirationTime.Ticks;
                }

                // Timetable keys must be unique, so two entries with the same expiry tick T end up
                // at T and T+1.
                while (_Timetable.ContainsKey(tValue.timestamp))
                {
                    tValue.timestamp++;
                }

                _Timetable[tValue.timestamp] = key;
                _Data[key] = tValue;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public object Read(object key)
        {
            // Hashtable returns null for a missing key, so absent keys and stored nulls both read
            // as null.
            TimestampedValue tValue = (TimestampedValue)_Data[key];
            if (tValue == null)
            {
                return null;
            }
            if (IsExpired(tValue))
            {
                // The entry is removed, and null is returned instead of the stale value.
                RemoveItem(key);
                tValue.value = null;
            }

            return tValue.value;
        }

        /// <summary>
        /// Cannot tell a stored null from a missing key, and evicts the entry if it has expired.
        /// </summary>
        public bool Exists(object key)
        {
            return Read(key) != null;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveAll()
        {
            try
            {
                _Timetable.Clear();
                _Data.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RemoveItem(object key)
        {
            try
            {
                TimestampedValue tValue = (TimestampedValue)_Data[key];
                // A missing key makes tValue null, and the resulting exception is caught to return
                // false.
                _Timetable.Remove(tValue.timestamp);
                _Data.Remove(key);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void RemoverThread(object arg)
        {
            int second = 1000; //ms
            // 60,000 ms, so an entry nobody reads can outlive its expiry by up to about a minute.
            int sleepTime = 1 * 60 * second;

            // RemoverThreadWorking must be turned off elsewhere
            while (RemoverThreadWorking)
            {
                Thread.Sleep(sleepTime);
                RemoveExpiredItems();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveExpiredItems()
        {
            if (Count == 0 || _ExpirationTime == TimeSpan.MaxValue)
            {
                return;
            }
            long currentTime = DateTime.Now.Ticks;
            try
            {
                object key;

                // The timetable is ascending, so the loop stops at the first entry not yet
                // expired; with expiries 10, 20 and 30 and the current time 25, the first two are
                // removed.
                while (_Timetable.Count > 0 && (_Timetable.Keys[0] < currentTime))
                {
                    key = _Timetable.Values[0];
                    RemoveItem(key);
                }
            }
            catch
            {
            }
        }

        public void Dispose()
        {
            RemoverThreadWorking = false;
        }

        #endregion
    }
}
