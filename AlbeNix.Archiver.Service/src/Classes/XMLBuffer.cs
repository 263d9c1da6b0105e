/*
 * Periodically reloads a buffered statistics XML file, passes its counts through FilesStatistics
 * when anything was counted, and saves the result back to the same file. The constructor runs one
 * pass at once, and every later pass comes from the base schedule's Tick once Startup has
 * subscribed the handler; Shutdown unsubscribes it. Errors inside WriteToAD are logged and
 * reported without being rethrown, while anything escaping the tick handler aborts the current
 * thread.
 */
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Classes;
using QuariTo.Utils;
using System;
using System.DirectoryServices;
using System.IO;
using System.Xml;
using QuariTo.Logger;

namespace QuariTo.AlbeNix.Archiver.Classes
{
	/// <summary>
    /// Periodically processes the buffered file statistics
	/// </summary>
	public class XMLBuffer : Queues.ScheduleCheckEvent
	{
		/// <summary>
		/// The base schedule uses the longer check interval, and the constructor runs one pass at
		/// once so buffered statistics are handled before the first tick.
		/// </summary>
		public XMLBuffer() : base(Constants.longertimeSpanScheduleCheckInterval)
		{
            WriteToAD();
        }

		/// <summary>
		/// Ticks of the base schedule only reach WriteToAD after this subscription.
		/// </summary>
		public void Startup()
		{
            try
            {
                // schedule check
                this.Tick += new EventHandler(this.XMLBuffer_ScheduleCheckTick);
            }
            catch (Exception exs)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_wmiLargeMessageHandlingTimerError, exs);
                throw exs;
            }
		}

		/// <summary>
		/// Unsubscribing with a new delegate instance works because delegates compare equal when
		/// their target and method match.
		/// </summary>
		public void Shutdown()
		{
            Log.Write("XMLBuffer stopping...");

            try
            {
                // veto monitoring...
                this.Tick -= new EventHandler(this.XMLBuffer_ScheduleCheckTick);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_wmiLargeMessageHandlingShutdownError, ex);
                throw ex;
            }

            Log.Write("XMLBuffer stoped");
		}

        /// <summary>
        /// check the schedule
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="e">Empty arguments</param>
        private void XMLBuffer_ScheduleCheckTick(object sender, System.EventArgs e)
        {
            // Anything escaping here is treated as fatal: it is reported, logged, and then the
            // thread running the handler is aborted.
            try
            {
                WriteToAD();
            }
            catch (Exception ex)
            {
                // shut down
                ErrorReporting.Report(ErrorCodeEnum.PPA_FatalExceptionError, ex);
                Log.WriteDetails("CRITICAL ERROR, shutting down...");
                // shut down
                System.Threading.Thread.CurrentThread.Abort();
            }
        }


        #region private methods
        /// <summary>
        /// Trailing backslashes are stripped so that a path such as "C:\Data\\" becomes "C:\Data"
        /// and joining it with the file name yields a single separator.
        /// </summary>
        private static string DataPath { get { string dataPath = Config.AntiVirusComponentsPath; while (dataPath.EndsWith(@"\")) dataPath=dataPath.Remove(dataPath.Length-1); return dataPath; }}

        /// <summary>
        /// Writes values from file to AD
        /// </summary>
        private void WriteToAD()
        {
            try
            {
                XmlDocument statistisBuffer = new XmlDocument();
                //read temp file
                string tempFileName = DataPath + "\\" + Constants.statisticsFileName;
                // When no buffer file exists the pass does nothing.
                if (File.Exists(tempFileName))
                {
                    statistisBuffer.Load(tempFileName);
                    FilesStatistics.BasicStats tempStats = (FilesStatistics.BasicStats)XMLExImp.FromDocument(typeof(FilesStatistics.BasicStats), statistisBuffer);

                    // Only statistics with a positive Total go through FilesStatistics; statistics
                    // with a zero Total are saved back unchanged.
                    if (tempStats != null && tempStats.Total > 0)
                    {
                        // The loaded statistics are placed into a new FilesStatistics for their
                        // path, AddValues runs on them, and the resulting stats are read back for
                        // saving.
                        FilesStatistics fileStats = new FilesStatistics(tempStats.Path);
                        fileStats.stats = tempStats;
                        fileStats.AddValues();
                        tempStats = fileStats.stats;
                    }

                    // The result overwrites the same file it was read from.
                    tempStats.Save(tempFileName);
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported but not rethrown, so neither the constructor nor
                // the tick fails.
                Log.Write(e.Message);
                ErrorReporting.Report(ErrorCodeEnum.DS_wmiLargeMessageHandlingTimerError, e);
            }
        }

        #endregion

    }
}
