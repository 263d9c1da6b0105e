/*
 * A generic expiring cache: keys of type T map to timestamped values of type U, each holding its
 * expiry tick, and a sorted timetable maps expiry ticks back to keys so the soonest expiry is
 * first. Read evicts expired entries on access, and a thread-pool loop purges them every minute
 * until Dispose. Missing or expired entries read as default(U). Write, Read and RemoveExpiredItems
 * hold the instance lock; RemoveAll and RemoveItem do not take it themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading; 
using System.Runtime.CompilerServices;

namespace QuariTo.Utils
{
    public class BufferedTypedList<T, U> : IDisposable
    {
        #region Variables

        /// <summary>
        /// Cleared only by Dispose; the loop notices it after its current sleep.
        /// </summary>
        bool RemoverThreadWorking = true;
        Hashtable _Data = new Hashtable();
        SortedList<long, T> _Timetable = new SortedList<long, T>();
        TimeSpan _ExpirationTime = new TimeSpan(0);
        
        private class TimestampedValue<V>
        {
            public long timestamp;
            public V value;
            public TimestampedValue(V value)
            {
                this.value = value;
                timestamp = DateTime.Now.Ticks;
            }
        }
        
        #endregion

        #region Constructors

        public BufferedTypedList(TimeSpan expirationTime) : this()
        {
            _ExpirationTime = expirationTime;
        }

        public BufferedTypedList()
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
        /// The timestamp is the expiry tick: with a 2-minute expiry, an entry written at tick T
        /// expires once the clock reaches T+2min.
        /// </summary>
        private bool IsExpired(TimestampedValue <U>tValue)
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
        public void Write (T key, U value)
        {
            // Failures are swallowed; Write gives no error to the caller.
            try
            {
                // remove from time table
                TimestampedValue <U> oldtValue;
                if ((oldtValue = (TimestampedValue <U>)_Data[key]) != null)
                {
                    _Timetable.Remove(oldtValue.timestamp);
                }

                TimestampedValue <U>tValue = new TimestampedValue <U>(value);
                // With no expiry, every entry gets the largest tick value and the periodic purge
                // skips the list.
                if (_ExpirationTime == TimeSpan.MaxValue)
                {
                    tValue.timestamp = TimeSpan.MaxValue.Ticks;
                }
                else
                {
                    tValue.timestamp += _ExpirationTime.Ticks;
                }

                // Keeps timetable keys unique: two writes with the same expiry tick T end up at T
                // and T+1.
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
        public U Read(T key)
        {
            // A missing key gives null from the Hashtable, returned as default(U), for example 0
            // when U is int.
            TimestampedValue <U>tValue = (TimestampedValue<U>)_Data[key];
            if (tValue == null)
            {
                return default(U);
            }
            if (IsExpired(tValue))
            {
                RemoveItem(key);
                tValue.value = default(U);
            }

            return tValue.value;
        }

        public bool Exists(T key)
        {
            // Read alone cannot decide for value types: with U = int a missing key reads as 0,
            // which is never null, so ContainsKey settles it. An expired key is removed by Read
            // first, so ContainsKey then returns false.
            return Read(key) != null && _Data.ContainsKey(key);
        }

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

        public bool RemoveItem(T key)
        {
            try
            {
                // A missing key leaves tValue null; the exception is caught and false returned.
                TimestampedValue <U>tValue = (TimestampedValue < U>)_Data[key];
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
            // One minute between purges, so unread expired entries can linger that long.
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
                T key;

                // The timetable is ascending, so the loop stops at the first unexpired entry;
                // expiries 10, 20 and 30 at time 25 remove the first two.
                while (_Timetable.Count >0 && (_Timetable.Keys[0] < currentTime))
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
