/*
 * Creates a single-instance performance counter category holding one 64-bit item counter if the
 * category is missing, then opens that counter for writing and zeroes it. Callers then add one to
 * it per processed request.
 */
using System.IO;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.NamedPipes;
using QuariTo.Registry;

namespace QuariTo.DataManager
{
    public class PerformanceMonitor
    {
        private const string CATEGORY_NAME = "AlbeNix Email";
        private const string CATEGORY_HELP = "AlbeNix Email performance monitoring";

        private const string COUNTER_TOTAL_REQUESTS_NAME = "Total number of requests";
        private const string COUNTER_TOTAL_REQUESTS_HELP = "Total number of requests processed by AlbeNix Email";

        private System.Diagnostics.PerformanceCounter _numberOfRequests;

        public PerformanceMonitor()
        {
            if (!System.Diagnostics.PerformanceCounterCategory.Exists(CATEGORY_NAME))
            {
                System.Diagnostics.CounterCreationDataCollection counterCreationDatas = new System.Diagnostics.CounterCreationDataCollection();
                counterCreationDatas.Add(new System.Diagnostics.CounterCreationData(COUNTER_TOTAL_REQUESTS_NAME, COUNTER_TOTAL_REQUESTS_HELP, System.Diagnostics.PerformanceCounterType.NumberOfItems64));
                System.Diagnostics.PerformanceCounterCategory.Create(CATEGORY_NAME, CATEGORY_HELP, System.Diagnostics.PerformanceCounterCategoryType.SingleInstance, counterCreationDatas);
            }

            // The false argument opens the counter writable, which the RawValue reset below and
            // Increment both require.
            _numberOfRequests = new System.Diagnostics.PerformanceCounter(CATEGORY_NAME, COUNTER_TOTAL_REQUESTS_NAME, false);
            // The counter is shared across the machine, so each new monitor restarts the count at
            // zero.
            _numberOfRequests.RawValue = 0;
        }

        public void IncreaseNumberOfRequests()
        {
            // Adds exactly one; three calls after construction leave the value at 3.
            _numberOfRequests.Increment();
        }
    }
}
