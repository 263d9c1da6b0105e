/*
 * Collects message sizes and processing times over an hourly or daily window and reports the
 * count, maximum and average of each. Add calls Validate first. When the current hour or day of
 * year differs from the window start, Validate writes a summary to the log (if there is one) and
 * starts a new window before the sample is counted. Samples are stored in two SortedLists keyed by
 * the sample value itself, so the largest sample is always the last entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.History
{
   class HistoryStatisticsEntry : IHistoryStatisticsEntry
   {
      #region Fields ---------------------------------------------------------
      private Log _log;
      private DateTime _start;
      private HistoryStatisticsTypeEnum _type;
      private int _noMessages;
      /// <summary>
      /// Keys are the size as a double, raised slightly when a key is already taken so that equal
      /// sizes can coexist. The values keep the exact size.
      /// </summary>
      private SortedList<double, int> _sizes;
      private SortedList<double, TimeSpan> _processingTimes;
      #endregion

      #region Constructors ---------------------------------------------------

      /// <summary>
      /// Constructor
      /// </summary>
      public HistoryStatisticsEntry(Log log, HistoryStatisticsTypeEnum type)
      {
         _log = log;
         _start = DateTime.Now;
         _type = type;
         _sizes = new SortedList<double, int>();
         _processingTimes = new SortedList<double, TimeSpan>();
      }

      #endregion

      #region Properties -----------------------------------------------------
      /// <summary>
      /// Max Size (KB)
      /// </summary>
      public int MaxSizeKB
      {
         get
         {
            lock (_sizes)
            {
               // Keys sort ascending and follow the value, so the last value is the maximum.
               if(_sizes.Count>0)
                 return _sizes.Values[_sizes.Values.Count - 1];
            }
            return 0;
            
         }
      }

      /// <summary>
      /// Average Size (KB)
      /// </summary>
      public int AvgSizeKB
      {
         get
         {
            lock (_sizes)
            {
               if (_sizes.Values.Count == 0)
                  return 0;
               long total = 0;
               foreach (int val in _sizes.Values)
               {
                  total += val;
               }
               // Integer division of the long total truncates: sizes 3 and 4 give 7 / 2 = 3.
               return Convert.ToInt32(total / _sizes.Values.Count);
            }
         }
      }

      /// <summary>
      /// Number of Messages
      /// </summary>
      public int NoMessages
      {
         get
         {
            return _noMessages;
         }
      }

      /// <summary>
      /// Max Processing time 
      /// </summary>
      public TimeSpan MaxProcessingTime
      {
         get
         {
            lock (_processingTimes)
            {
               if(_processingTimes.Count>0)
                  return _processingTimes.Values[_processingTimes.Values.Count - 1];
            }
            return new TimeSpan(0);
         }
      }

      /// <summary>
      /// Average processing time
      /// </summary>
      public TimeSpan AverageProcessingTime
      {
         get
         {
            lock (_processingTimes)
            {
               if (_processingTimes.Values.Count == 0)
                  return new TimeSpan(0);
               double total = 0;
               foreach (TimeSpan span in _processingTimes.Values)
               {
                  total += span.TotalMilliseconds;
               }
               // The millisecond average is rounded to a whole millisecond by Convert.ToInt32 (to
               // even on ties): samples of 1.2 ms and 1.6 ms average 1.4, giving 1 ms.
               return new TimeSpan(0,0,0,0,Convert.ToInt32(total / _processingTimes.Values.Count));
            }
         }
      }

      #endregion

      #region Methods --------------------------------------------------------

      /// <summary>
      /// Add Message size and processing time to statistics collection.
      /// </summary>
      public void Add(int sizeKB, TimeSpan processingTime)
      {
         // Runs before counting, so a sample that arrives in a new hour or day opens the new
         // window and is not reported with the old one.
         Validate();
         _noMessages++;
         lock (_sizes)
         {
            double key = sizeKB;
            // SortedList.Add throws on a duplicate key, so the key is stepped up until it is free.
            // Three 10 KB samples get keys 10, about 10.00001 and about 10.00002. The step is a
            // float literal, so it is only approximately 1e-5.
            while (_sizes.ContainsKey(key))
            {
               key += 0.00001f;//rounding off
            }
            _sizes.Add(key, sizeKB);
         }

         lock (_processingTimes)
         {
            double key = processingTime.TotalMilliseconds;
            while (_processingTimes.ContainsKey(key))
            {
               key += 0.00001f;//rounding off
            }
            _processingTimes.Add(key, processingTime);
         }
      }

      /// <summary>
      /// Validation for statistics method execution entries. 
      /// </summary>
      private void Validate()
      {
         bool validate = false;
         // Any type other than Hour or Day leaves validate false, so that window never resets.
         switch (_type)
         {
            case HistoryStatisticsTypeEnum.Hour:
               // Only the hour of day is compared, not the date.
               validate = (_start.Hour != DateTime.Now.Hour);
               break;
            case HistoryStatisticsTypeEnum.Day:
               // Only the day of year is compared, not the year.
               validate = (_start.DayOfYear != DateTime.Now.DayOfYear);
               break;
         }

         if (validate)
         {
            if (_log != null)
            {
               // The summary reads the properties while the old lists are still in place, so it
               // must be built before the reset below.
               StringBuilder stats = new StringBuilder();
               stats.AppendLine(string.Format("Engine processing statistics ({0}): ", _type.ToString()));
               stats.AppendLine(string.Format("Total messages:{0} ", this.NoMessages));
               stats.AppendLine(string.Format("Max size (KB) :{0} ", this.MaxSizeKB));
               stats.AppendLine(string.Format("Avg size (KB) :{0} ", this.AvgSizeKB));
               stats.AppendLine(string.Format("Max time (ms) :{0} ", Convert.ToInt32(this.MaxProcessingTime.TotalMilliseconds)));
               stats.AppendLine(string.Format("Avg time (ms) :{0} ", Convert.ToInt32(this.AverageProcessingTime.TotalMilliseconds)));
               _log.Debug(stats.ToString());
            }
            // Starts a new window: the start time, count and both sample lists are replaced.
            _start = DateTime.Now;
            _noMessages = 0;
            _sizes = new SortedList<double, int>();
            _processingTimes = new SortedList<double, TimeSpan>();
         }
      }
      #endregion
   }
}
