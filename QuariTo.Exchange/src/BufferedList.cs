/*
 * Keeps key/value pairs that expire a set time after each write, pairing a Hashtable from key to
 * stamped value with a SortedList from expiry tick to key. Write records each entry in both
 * collections, and Read drops an expired entry when asked for it. A background thread sweeps every
 * minute, removing entries in expiry order. Mutators and Read lock on the instance, so both
 * collections change together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace QuariTo.Exchange {
	class BufferedList : IDisposable {

		/// <summary>
		/// Holds a value and its expiry tick; the constructor stores creation time, which Write
		/// then pushes forward by the expiration span.
		/// </summary>
		class TimestampedValue {
			public long timestamp;
			public object value;

			public TimestampedValue(object value) {
				this.value = value;
				timestamp = DateTime.Now.Ticks;
			}
		} //end

		Hashtable _Data = new Hashtable();
		/// <summary>
		/// Keys are unique expiry ticks in ascending order, so the soonest-due entry sits at index
		/// 0.
		/// </summary>
		SortedList<long, object> _Timetable = new SortedList<long, object>();
		TimeSpan _ExpirationTime = new TimeSpan(0);
		Thread _thread = null;
		bool RemoverThreadWorking = true;

		public int Count {
			get { return _Data.Count; }
		}

		public ICollection Keys {
			get { return _Data.Keys; }
		}

		/// <summary>
		/// Create a new instance of the BufferedList class.
		/// </summary>
		public BufferedList() {
			// MaxValue means entries never expire; the thread still runs but RemoveExpiredItems
			// returns at once.
			_ExpirationTime = System.TimeSpan.MaxValue;
			_thread = new Thread(RemoverThread);
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// Create a new instance of the BufferedList.
		/// </summary>
		/// <remarks>Items are automatically removed when their expiration time is longer than the specified time</remarks>
		/// <param name="expirationTime">Length of time after which items expire</param>
		public BufferedList(TimeSpan expirationTime)
			: this() {
			_ExpirationTime = expirationTime;
		}		

		/// <summary>
		/// An entry is live only while its expiry tick is later than now; MinValue expires
		/// everything, MaxValue nothing.
		/// </summary>
		private bool IsExpired(TimestampedValue tValue) {
			if (_ExpirationTime == TimeSpan.MinValue)
				return true;

			if (_ExpirationTime == TimeSpan.MaxValue)
				return false;

			if (tValue == null)
				return true;

			if (tValue.timestamp > DateTime.Now.Ticks)
				return false;

			return true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Write(object key, object value) {
			try {
				TimestampedValue existingValue;

				if ((existingValue = (TimestampedValue)_Data[key]) != null) {
					_Timetable.Remove(existingValue.timestamp);
				}

				TimestampedValue tValue = new TimestampedValue(value);

				if (_ExpirationTime == TimeSpan.MaxValue)
					tValue.timestamp = TimeSpan.MaxValue.Ticks;
				else
					tValue.timestamp += _ExpirationTime.Ticks;

				// Bumps by one tick until free, so two writes in the same tick keep separate
				// timetable slots.
				while (_Timetable.ContainsKey(tValue.timestamp))
					tValue.timestamp++;

				_Timetable[tValue.timestamp] = key;
				_Data[key] = tValue;

			} catch (Exception) {}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public object Read(object key) {			
			TimestampedValue tValue = (TimestampedValue)_Data[key];

			if (tValue == null)
				return null;

			// With a five-minute span, a value written at tick T expires at T + 3,000,000,000; a
			// later Read removes it and returns null.
			if (IsExpired(tValue)) {
				RemoveItem(key);
				tValue.value = null;
			}

			return tValue.value;
		}

		/// <summary>
		/// A key stored with a null value reports false, as if absent.
		/// </summary>
		public bool Exists(object key) {			
			return (Read(key) != null);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool RemoveAll() {
			try {
				_Timetable.Clear();
				_Data.Clear();

				return true;
			} catch (Exception) {
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool RemoveItem(object key) {
			try {
				// For an absent key tValue is null, the dereference throws and the catch returns
				// false.
				TimestampedValue tValue = (TimestampedValue)_Data[key];

				_Timetable.Remove(tValue.timestamp);
				_Data.Remove(key);

				return true;
			} catch (Exception) {
				return false;
			}
		}

		private void RemoverThread() {
			try {
				int second = 1000;
				int sleepTime = 1 * (60 * second);

				// Dispose only clears this flag, so the thread exits after its current sleep, up
				// to a minute later.
				while (RemoverThreadWorking) {	//while dispose hasn't been called
					Thread.Sleep(sleepTime);	//sleep for 1 minute
					RemoveExpiredItems();		//clean up expired items
				}
			} catch (Exception) { }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveExpiredItems() {
			if ((Count == 0) || (_ExpirationTime == TimeSpan.MaxValue))
				return;

			long ticks = DateTime.Now.Ticks;

			try {
				// Stops at the first entry not yet due; each RemoveItem shifts the next expiry to
				// index 0.
				while ((_Timetable.Count > 0) && (_Timetable.Keys[0] < ticks)) {
					object key = _Timetable.Values[0];
					RemoveItem(key);
				}
			} catch (Exception) {}
		}
		
		/// <summary>
		/// Stops the thread automatically spawned by this class
		/// </summary>
		public void Dispose() {
			RemoverThreadWorking = false;
		}

	}
}
