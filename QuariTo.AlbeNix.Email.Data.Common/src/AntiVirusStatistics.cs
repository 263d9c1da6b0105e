/*
 * Sets up five Windows performance counters for antivirus scan results and exposes each one as a
 * readable and writable long property. The constructor creates the counter category once if it
 * does not exist yet, then opens one writable counter per name for the given instance. Counter
 * names come from resource strings, and the same keys are used both to create and to open them.
 */
using System;
using System.Diagnostics;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers in another application domain use this object
	/// by reference.
	/// </summary>
	public class AntiVirusStatistics : MarshalByRefObject, IAntiVirusStatistics
	{
		public AntiVirusStatistics(string category, string categoryHelp, string instance)
		{
			// Records whether this call created the category, so counts are reset only for a
			// brand-new category.
			bool createdCategory = false;

			// Create antivirus counters
			if (!PerformanceCounterCategory.Exists(category))
			{
				// Each entry below defines one counter; the collection is passed whole to Create,
				// because counters are fixed when a category is created.
				CounterCreationDataCollection counterCollection = new CounterCreationDataCollection();

				CounterCreationData cd;

				cd = new CounterCreationData();
				cd.CounterName = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSCANNED");
				cd.CounterHelp = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSCANNED_HELP");
				// NumberOfItems64 holds a raw 64-bit count that is shown as is, without rate or
				// average calculation.
				cd.CounterType = PerformanceCounterType.NumberOfItems64;
				counterCollection.Add(cd);

				cd = new CounterCreationData();
				cd.CounterName = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALINFECTED");
				cd.CounterHelp = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALINFECTED_HELP");
				cd.CounterType = PerformanceCounterType.NumberOfItems64;
				counterCollection.Add(cd);

				cd = new CounterCreationData();
				cd.CounterName = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSUSPICIOUS");
				cd.CounterHelp = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSUSPICIOUS_HELP");
				cd.CounterType = PerformanceCounterType.NumberOfItems64;
				counterCollection.Add(cd);

				cd = new CounterCreationData();
				cd.CounterName = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALPASSWORDPROTECTED");
				cd.CounterHelp = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALPASSWORDPROTECTED_HELP");
				cd.CounterType = PerformanceCounterType.NumberOfItems64;
				counterCollection.Add(cd);

				cd = new CounterCreationData();
				cd.CounterName = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSKIPPED");
				cd.CounterHelp = ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSKIPPED_HELP");
				cd.CounterType = PerformanceCounterType.NumberOfItems64;
				counterCollection.Add(cd);

				// MultiInstance lets each instance name passed to the constructor keep its own set
				// of the five counters.
				PerformanceCounterCategory.Create(category, categoryHelp, PerformanceCounterCategoryType.MultiInstance, counterCollection);

				createdCategory = true;
			}

			#region Initialize Counters

			// Initialize counters
			_totalScanned = new PerformanceCounter(category, ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSCANNED"), instance, false);
			// The readOnly argument is false, so the property setters can write RawValue.
			_totalInfected = new PerformanceCounter(category, ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALINFECTED"), instance, false);
			_totalSuspicious = new PerformanceCounter(category, ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSUSPICIOUS"), instance, false);
			_totalPasswordProtected = new PerformanceCounter(category, ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALPASSWORDPROTECTED"), instance, false);
			_totalSkipped = new PerformanceCounter(category, ResourceUtils.GetString("PP4_ANTIVIRUS_PERFCOUNTER_TOTALSKIPPED"), instance, false);
			#endregion

			// Counts are zeroed only right after creation; if the category already existed, the
			// values already stored for this instance are left as they are.
			if (createdCategory)
			{
				_totalScanned.RawValue = 0;
				_totalInfected.RawValue = 0;
				_totalSuspicious.RawValue = 0;
				_totalPasswordProtected.RawValue = 0;
				_totalSkipped.RawValue = 0;
			}
		}

		/// <summary>
		/// Leaves every counter null, so any property get or set on an object built this way throws
		/// a NullReferenceException.
		/// </summary>
		public AntiVirusStatistics()
		{
			_totalScanned = null;
			_totalInfected = null;
			_totalSuspicious = null;
			_totalPasswordProtected = null;
			_totalSkipped = null;
		}

		#region Properties
		/// <summary>
		/// Reads and writes RawValue directly, so callers assign totals themselves rather than
		/// calling an increment method.
		/// </summary>
		public long TotalScanned
		{
			get { return _totalScanned.RawValue; }
			set { _totalScanned.RawValue = value; }
		}

		public long TotalInfected
		{
			get { return _totalInfected.RawValue; }
			set { _totalInfected.RawValue = value; }
		}

		public long TotalSuspicious
		{
			get { return _totalSuspicious.RawValue; }
			set { _totalSuspicious.RawValue = value; }
		}

		public long TotalPasswordProtected
		{
			get { return _totalPasswordProtected.RawValue; }
			set { _totalPasswordProtected.RawValue = value; }
		}

		public long TotalSkipped
		{
			get { return _totalSkipped.RawValue; }
			set { _totalSkipped.RawValue = value; }
		}
		#endregion

		#region Private
		private PerformanceCounter _totalScanned;
		private PerformanceCounter _totalInfected;
		private PerformanceCounter _totalSuspicious;
		private PerformanceCounter _totalPasswordProtected;
		private PerformanceCounter _totalSkipped;
		#endregion
	}
}
