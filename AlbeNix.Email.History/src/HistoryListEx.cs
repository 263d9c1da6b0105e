/*
 * Keeps an in-memory, per-installation copy of the email message history, loaded from a
 * TableHistoryEx table and capped at a configured number of entries per installation. Each
 * per-installation list is keyed by an inverted date, so the newest entries come first and the
 * oldest are trimmed from the end. Paging, sorting and searching run over that copy. Add writes a
 * row through the table, puts the returned entry straight into the copy, and feeds
 * per-installation day, week and month statistics. Reload rebuilds the whole copy on a pool thread
 * and swaps it in as one reference.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Net;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;

using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.History
{
	public class HistoryListEx : MarshalByRefObject, IHistoryListEx, IHistoryStatistics
	{
		Log _log;
		IDataSessionManager _dsm;
		IComputer _localComputer;

		/// <summary>
		/// Keyed by installation id. Each inner key is DateTime.MaxValue minus the entry date,
		/// nudged by a millisecond on collisions, so ascending key order is newest first.
		/// </summary>
		Dictionary<int, SortedList<DateTime, IHistoryEx>> _entires;

		/// <summary>
		/// Stays MinValue until the first successful Add; Init does not change it.
		/// </summary>
		DateTime _lastChanged;

		/// <summary>
		/// Filled only by Add, so after a restart no installation has statistics until a message is
		/// recorded for it.
		/// </summary>
		Dictionary<int, Dictionary<HistoryStatisticsTypeEnum, HistoryStatisticsEntry>> _statistics;

		public HistoryListEx(Log log, IDataSessionManager dsm)
		{
			_lastChanged = DateTime.MinValue;

			_log = log;
			_dsm = dsm;

			// hardcoded for non-server clients
			_localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, Settings.Default.RemotePort);

			_statistics = new Dictionary<int, Dictionary<HistoryStatisticsTypeEnum, HistoryStatisticsEntry>>();

			// Loads synchronously, so the list is usable as soon as the constructor returns.
			Init(false);
		}

		/// <summary>
		/// Read from settings on every use, so a changed cap takes effect at the next add or
		/// reload.
		/// </summary>
		int MaxHistoryEntries { get { return Settings.Default.MaxHistoryEntries; } }

		void Init(object reinit)
		{
			// Built in a local map and assigned to _entires only at the end, so readers keep the
			// previous map during a reload.
			Dictionary<int, SortedList<DateTime, IHistoryEx>> entries = new Dictionary<int, SortedList<DateTime, IHistoryEx>>();
			using (TableHistoryEx t = new TableHistoryEx(_localComputer, _dsm))
			{
				// ensure we read from database
				t.FlushCache();

				// Runs i from 1 through 9, passing each value to PrepareTable together with the
				// per-installation cap.
				for (int i = 1; i < 10; ++i)
					t.PrepareTable(i, MaxHistoryEntries);

				foreach (IHistoryEx he in t.HistoryEntries)
				{
					if (!entries.ContainsKey(he.InstallationId))
						entries.Add(he.InstallationId, new SortedList<DateTime, IHistoryEx>());

					DateTime date;
					// Example: two rows with the same date get keys K and K plus 1 ms, so the one
					// read second sorts just after the first.
					for (date = DateTime.MaxValue.Subtract(new TimeSpan(he.Date.Ticks)); entries[he.InstallationId].ContainsKey(date);)
						date = date.AddMilliseconds(1);

					entries[he.InstallationId].Add(date, he);
				}

				// The largest keys are the oldest dates, so removing from the end drops the oldest
				// entries beyond the cap.
				foreach (int installationId in entries.Keys)
					while (entries[installationId].Count > MaxHistoryEntries)
						entries[installationId].RemoveAt(entries[installationId].Count - 1);
			}

			_entires = entries;

			_log.Info("Message history initalized");
		}

		public override object InitializeLifetimeService()
		{
			// A null lease keeps this remoted object alive for as long as its domain runs.
			return null;
		}

		public int ItemCount(int installationId)
		{
			int retval = 0;

			if (_entires.ContainsKey(installationId))
				retval = _entires[installationId].Count;

			return retval;
		}

		public IList<IHistoryEx> Items(int installationId, DateTime minDate)
		{
			IList<IHistoryEx> retval = new List<IHistoryEx>();

			// Keys below minKey belong to dates later than minDate. Example: an entry one tick
			// newer than minDate gets a key one tick smaller, so it is included, while an entry
			// dated exactly minDate is not.
			DateTime minKey = DateTime.MaxValue.Subtract(new TimeSpan(minDate.Ticks));

			if (_entires.ContainsKey(installationId))
			{
				lock (((ICollection)_entires[installationId]).SyncRoot)
				{
					foreach (KeyValuePair<DateTime, IHistoryEx> kvp in _entires[installationId])
						if (kvp.Key < minKey)
							retval.Add(kvp.Value);
				}
			}

			return retval;
		}

		public IList<IHistoryEx> Items(int installationId, int start, int count)
		{
			return Items(installationId, start, count, HistorySortColumnEnum.Date, GenericSortDirectionEnum.Desc);
		}

		/// <summary>
		/// Copies the newest-first values, re-sorts them by the chosen column, then cuts out the
		/// requested page. An unknown installation gives an empty list.
		/// </summary>
		public IList<IHistoryEx> Items(int installationId, int start, int count, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			List<IHistoryEx> retval = new List<IHistoryEx>();

			if (_entires.ContainsKey(installationId))
				retval = CutList(SortList(new List<IHistoryEx>(_entires[installationId].Values), sortColumn, sortDirection), start, count);

			return retval;
		}

		public IList<IHistoryEx> Search(int installationId, IHistorySearchOptions options, int start, int count, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			List<IHistoryEx> filtered = new List<IHistoryEx>();

			if (_entires.ContainsKey(installationId))
			{
				lock (((ICollection)_entires[installationId]).SyncRoot)
				{
					// Count -1 asks for all entries, so filtering runs over the full sorted list
					// before paging. The lock is reentrant, so Items can be called while it is
					// held.
					foreach (IHistoryEx he in Items(installationId, 0, -1, sortColumn, sortDirection))
					{
						// Generic search keeps an entry when the free text appears in any one of
						// sender, recipients, subject, action or categories. Null categories count
						// as no match.
						if (options.Type == HistorySearchTypeEnum.Generic)
						{
							if ((he.Sender.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
								|| (he.Recipients.ToString().IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
								|| (he.Subject.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
								|| (he.ActionDescription.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)
								|| ((he.Categories != null) && (he.Categories.IndexOf(options.FreeText, StringComparison.CurrentCultureIgnoreCase) != -1)))
							{
								filtered.Add(he);
							}
						}
						else
						{
							// Advanced search requires the date to fall in the inclusive DateFrom
							// to DateTo range, and every non-empty criterion must match its field,
							// ignoring case.
							if (((options.DateFrom <= he.Date) && (options.DateTo >= he.Date))
								&& (string.IsNullOrEmpty(options.Sender) || (he.Sender.ToString().IndexOf(options.Sender, StringComparison.CurrentCultureIgnoreCase) != -1))
								&& (string.IsNullOrEmpty(options.Recipient) || he.Recipients.ToString().IndexOf(options.Recipient, StringComparison.CurrentCultureIgnoreCase) != -1)
								&& (string.IsNullOrEmpty(options.Subject) || (he.Subject.IndexOf(options.Subject, StringComparison.CurrentCultureIgnoreCase) != -1))
								&& (string.IsNullOrEmpty(options.Action) || he.ActionDescription.IndexOf(options.Action, StringComparison.CurrentCultureIgnoreCase) != -1)
								&& (string.IsNullOrEmpty(options.Category) || ((he.Categories != null) && (he.Categories.IndexOf(options.Category, StringComparison.CurrentCultureIgnoreCase) != -1))))
							{
								filtered.Add(he);
							}
						}
					}
				}
			}

			return CutList(filtered, start, count);
		}

		/// <summary>
		/// A count of -1 means no limit. Example: start 2 and count 3 over ten items returns the
		/// items at positions 2, 3 and 4. The loop still walks the rest of the sequence.
		/// </summary>
		public List<IHistoryEx> CutList(IEnumerable<IHistoryEx> hl, int start, int count)
		{
			List<IHistoryEx> retval = new List<IHistoryEx>();

			int i = 0;
			foreach (IHistoryEx he in hl)
			{
				if ((i >= start) && ((count == -1) || (retval.Count < count)))
					retval.Add(he);

				++i;
			}

			return retval;
		}

		public IEnumerable<IHistoryEx> SortList(IEnumerable<IHistoryEx> hl, HistorySortColumnEnum sortColumn, GenericSortDirectionEnum sortDirection)
		{
			switch (sortColumn)
			{
				case HistorySortColumnEnum.Date:
					{
						// Ascending uses the raw ticks. Descending uses long.MaxValue minus the
						// ticks, so the dictionary's ascending order puts the newest first.
						SortedDictionary<long, IHistoryEx> sortedEntries = new SortedDictionary<long, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							long date = he.Date.Ticks;
							if (sortDirection == GenericSortDirectionEnum.Desc)
								date = long.MaxValue - he.Date.Ticks;

							// On a tie the key moves toward the front of the chosen direction:
							// minus one tick for ascending, plus one for descending.
							for (; sortedEntries.ContainsKey(date);)
								date = sortDirection == GenericSortDirectionEnum.Asc ? (date - 1) : (date + 1);

							sortedEntries.Add(date, he);
						}

						return sortedEntries.Values;
					}
				case HistorySortColumnEnum.Sender:
					{
						// In descending order the keys pass through StringUtils.ReverseSortString,
						// and the dictionary still orders them ascending with the default string
						// comparer.
						SortedDictionary<string, IHistoryEx> sortedEntries = new SortedDictionary<string, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							string key = he.Sender.Address;
							if (sortDirection == GenericSortDirectionEnum.Desc)
								key = StringUtils.ReverseSortString(key);

							// A duplicate address gets letters appended until its key is unique,
							// so no entry is dropped. "a" is used for ascending and "z" for
							// descending.
							for (; sortedEntries.ContainsKey(key);)
								key += sortDirection == GenericSortDirectionEnum.Asc ? "a" : "z";

							sortedEntries.Add(key, he);
						}

						return sortedEntries.Values;
					}
				case HistorySortColumnEnum.Recipients:
					{
						SortedDictionary<string, IHistoryEx> sortedEntries = new SortedDictionary<string, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							// assume a@a - we don't want this sorted in line with the alphabet - return before anything else
							string key = he.Recipients.Count > 0 ? he.Recipients.GetAt(0).Address : "a";
							if (sortDirection == GenericSortDirectionEnum.Desc)
								key = StringUtils.ReverseSortString(key);

							for (; sortedEntries.ContainsKey(key);)
								key += sortDirection == GenericSortDirectionEnum.Asc ? "a" : "z";

							sortedEntries.Add(key, he);
						}

						return sortedEntries.Values;
					}
				case HistorySortColumnEnum.Subject:
					{
						SortedDictionary<string, IHistoryEx> sortedEntries = new SortedDictionary<string, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							string key = he.Subject;
							if (sortDirection == GenericSortDirectionEnum.Desc)
								key = StringUtils.ReverseSortString(he.Subject);

							for (; sortedEntries.ContainsKey(key);)
								key += sortDirection == GenericSortDirectionEnum.Asc ? "a" : "z";

							sortedEntries.Add(key, he);
						}

						return sortedEntries.Values;
					}
				case HistorySortColumnEnum.IpAddress:
					{
						SortedDictionary<string, IHistoryEx> sortedEntries = new SortedDictionary<string, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							string key = he.IpAddress.ToString();
							if (sortDirection == GenericSortDirectionEnum.Desc)
								key = StringUtils.ReverseSortString(he.IpAddress.ToString());

							for (; sortedEntries.ContainsKey(key);)
								key += sortDirection == GenericSortDirectionEnum.Asc ? "a" : "z";

							sortedEntries.Add(key, he);
						}

						return sortedEntries.Values;
					}
				case HistorySortColumnEnum.Action:
					{
						SortedDictionary<string, IHistoryEx> sortedEntries = new SortedDictionary<string, IHistoryEx>();

						foreach (IHistoryEx he in hl)
						{
							string key = he.ActionDescription;
							if (sortDirection == GenericSortDirectionEnum.Desc)
								key = StringUtils.ReverseSortString(he.ActionDescription);

							for (; sortedEntries.ContainsKey(key);)
								key += sortDirection == GenericSortDirectionEnum.Asc ? "a" : "z";

							sortedEntries.Add(key, he);
						}

						return sortedEntries.Values;
					}
				// Any other column yields an empty result, not an unsorted one.
				default:
					return new List<IHistoryEx>();
			}
		}

		/// <summary>
		/// Reads the stored data from the table on each call; the in-memory copy does not hold it.
		/// </summary>
		public byte[] GetItemData(int installationId, int historyId)
		{
			using (TableHistoryEx t = new TableHistoryEx(_localComputer, _dsm))
			{
				return t.GetHistoryDataByID(installationId, historyId);
			}
		}

		public void Add(int installationId, DateTime date, TimeSpan processTime, IPAddress ipAddress, IAlbeNixUser sender, IAlbeNixUserList recipients, string subject, int sizeKb, HistoryFromActionEnum fromAction, string fromActionData, HistoryToActionEnum toAction, string toActionData, string categories, byte[] data)
		{
			// calling PrepareTable is too expensive here if the history table is large
			if (string.IsNullOrEmpty(System.Threading.Thread.CurrentThread.Name))
				System.Threading.Thread.CurrentThread.Name = "HISTORY";

			IHistoryEx history;
			using (TableHistoryEx t = new TableHistoryEx(_localComputer, _dsm))
			{
				history = t.UpdateNextHistoryEntry(installationId, date, processTime, ipAddress, sender.EmailAddress, recipients.ToRecipientList(true), subject, sizeKb, fromAction, fromActionData, toAction, toActionData, categories, data);

				// When the table returns no entry, the in-memory copy is left unchanged, but the
				// statistics below are still updated.
				if (history != null)
				{
					// NOTE: we don't automatically call PrepareTable anymore but add directly to the entires
					lock (_entires)
					{
						if (!_entires.ContainsKey(installationId))
							_entires.Add(installationId, new SortedList<DateTime, IHistoryEx>());
					}

					lock (((ICollection)_entires[installationId]).SyncRoot)
					{
					DateTime dt;
					// Uses the same inverted-date keying and millisecond nudging as Init, so added
					// and loaded entries interleave in date order.
					for (dt = DateTime.MaxValue.Subtract(new TimeSpan(date.Ticks)); _entires[installationId].ContainsKey(dt); )
						dt = dt.AddMilliseconds(1);

					_entires[installationId].Add(dt, history);
				
					_lastChanged = DateTime.Now;

					// there might be too many entries in the history - remove them
					try
					{
						// Each add can push the list one entry over the cap, and trimming from the
						// end removes the oldest entry.
						while (_entires[installationId].Count > MaxHistoryEntries)
							_entires[installationId].RemoveAt(_entires[installationId].Count - 1);
					}
					catch
					{ }
					}
				}
			}

			// gather history statistics
			try
			{
				// there may not always be an entry for this installation - create one now
				if (!_statistics.ContainsKey(installationId))
				{
					_statistics.Add(installationId, new Dictionary<HistoryStatisticsTypeEnum, HistoryStatisticsEntry>());
					_statistics[installationId].Add(HistoryStatisticsTypeEnum.OneDay, new HistoryStatisticsEntry(_log, HistoryStatisticsTypeEnum.OneDay));
					_statistics[installationId].Add(HistoryStatisticsTypeEnum.OneWeek, new HistoryStatisticsEntry(_log, HistoryStatisticsTypeEnum.OneWeek));
					_statistics[installationId].Add(HistoryStatisticsTypeEnum.OneMonth, new HistoryStatisticsEntry(_log, HistoryStatisticsTypeEnum.OneMonth));
				}

				// The same size and process time go into all three windows.
				_statistics[installationId][HistoryStatisticsTypeEnum.OneDay].Add(sizeKb, processTime);
				_statistics[installationId][HistoryStatisticsTypeEnum.OneWeek].Add(sizeKb, processTime);
				_statistics[installationId][HistoryStatisticsTypeEnum.OneMonth].Add(sizeKb, processTime);
			}
			catch (Exception e)
			{
				_log.Warn("Failed to record history statistics", e);
			}
		}

		/// <summary>
		/// Returns each distinct action description once, in newest-first order of the first entry
		/// that has it. Lookups are linear on the list built so far.
		/// </summary>
		public IList<string> ActionDataDescriptions(int installationId)
		{
			List<string> retval = new List<string>();

			if (_entires.ContainsKey(installationId))
			{
				lock (((ICollection)_entires[installationId]).SyncRoot)
				{
					foreach (IHistoryEx he in Items(installationId, 0, -1))
					{
						if (!retval.Contains(he.ActionDescription))
							retval.Add(he.ActionDescription);
					}
				}
			}

			return retval;
		}

		public DateTime LastChanged
		{
			get { return _lastChanged; }
		}

		/// <summary>
		/// Hands the target path to the table's own backup.
		/// </summary>
		public void Backup(string path)
		{
			using (TableHistoryEx t = new TableHistoryEx(_localComputer, _dsm))
			{
				t.Backup(path);
			}
		}

		public void Reload()
		{
			// Reload returns at once. The old entries stay visible until Init swaps in the new
			// map; a failed reload is logged and the old entries stay.
			ThreadPool.QueueUserWorkItem(delegate(object reinit)
			{
				try
				{
					// The queued state is true, so Init receives true as its argument.
					Init(reinit);
				}
				catch (Exception e)
				{
					_log.Warn("Message history reload failed", e);
				}
			}, true);
		}

		/// <summary>
		/// Returns null for an unknown installation. Asking for a type other than the three windows
		/// Add creates throws KeyNotFoundException from the dictionary indexer.
		/// </summary>
		public IHistoryStatisticsEntry GetStatistics(int instanceId, HistoryStatisticsTypeEnum type)
		{
			if (_statistics.ContainsKey(instanceId))
				return _statistics[instanceId][type];

			return null;
		}
	}
}
