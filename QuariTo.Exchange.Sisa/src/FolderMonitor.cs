/*
 * Watches a configured pending folder for .sisa files, each paired with a same-named .eml file,
 * and hands each pair to a Modifier on a background thread. The constructor reads the folder and
 * timing settings from the registry and starts the worker. MonitorLoop then scans the folder,
 * builds a SisaEntry per file, and retries each one until the modify succeeds or its timeout
 * passes, after which both files are deleted. Retry and timeout deadlines live in static
 * dictionaries keyed by .sisa path, so they persist across scans even though a fresh SisaEntry is
 * built on every pass. Stop only sets a flag that the worker polls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Collections;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Registry;


namespace QuariTo.Exchange.Sisa {
	/// <summary>
	/// Remoted object that looks for .sisa files, processes them than deletes
	/// </summary>
	public class FolderMonitor : MarshalByRefObject {
		[Serializable]
		private class SisaEntry {
			public string SisaFileName;
			public string EmlFileName;

			public string Mailbox;
			public string MessageId;
			public string Subject;
			public string ThreadContent;
			public string ThreadIndex;
			public DateTime Date;
			public bool Timeout;
			public string Id;

			private static object staticLock = new object();
			/// <summary>
			/// Shared by all entries and guarded by staticLock, this holds the first-seen deadline
			/// for each .sisa path; entries are removed only by Delete.
			/// </summary>
			private static IDictionary<string, DateTime> timeoutList = new Dictionary<string, DateTime>();
			/// <summary>
			/// Holds the next time each .sisa path may be retried; it starts at the first-seen
			/// time, so the first RetryNow call returns true at once.
			/// </summary>
			private static IDictionary<string, DateTime> retryList = new Dictionary<string, DateTime>();

			public SisaEntry(string fileName, TimeSpan retryInterval, TimeSpan timeout) {
				SisaFileName = fileName;
				EmlFileName = Path.ChangeExtension(fileName, ".eml");

				// Throws before reading when the companion .eml is absent; MonitorLoop logs it,
				// and the file is tried again on the next scan.
				if (!File.Exists(EmlFileName))
					throw new Exception(String.Format("'{0}' not found", EmlFileName));

				try {
					using (FileStream fs = File.OpenRead(SisaFileName)) {
						using (StreamReader sr = new StreamReader(fs, true))	{
							Mailbox = sr.ReadLine();
							MessageId = sr.ReadLine();
							string dateString = sr.ReadLine();
							// The third line is a 14-digit local timestamp read as year (4
							// digits), then month, day, hour, minute and second (2 digits each); a
							// shorter or non-numeric line throws and is rethrown as invalid.
							Date = new DateTime(Convert.ToInt32(dateString.Substring(0, 4)), 
								Convert.ToInt32(dateString.Substring(4, 2)), 
								Convert.ToInt32(dateString.Substring(6, 2)), 
								Convert.ToInt32(dateString.Substring(8, 2)), 
								Convert.ToInt32(dateString.Substring(10, 2)), 
								Convert.ToInt32(dateString.Substring(12, 2)));
							Subject = sr.ReadLine();
							try {
								// Files may end after the subject; ReadLine then returns null,
								// leaving these fields null, and any read error here is swallowed.
								ThreadContent = null;
								ThreadIndex = null;
								Id = null;
								ThreadContent = sr.ReadLine();
								ThreadIndex = sr.ReadLine();
								Id = sr.ReadLine();
							}
							catch { }
						}
					}
				}
				catch (Exception ex) {
					throw new Exception(String.Format("'{0}' is invalid ", SisaFileName), ex);
				}

				lock (staticLock) {
					if (!timeoutList.ContainsKey(SisaFileName))
						timeoutList.Add(SisaFileName, DateTime.Now.Add(timeout));

					// With the default 90 s timeout, a file first seen at time T is marked Timeout
					// on any scan after T+90 s.
					Timeout = timeoutList[SisaFileName] < DateTime.Now;

					if (!retryList.ContainsKey(SisaFileName))
						retryList.Add(SisaFileName, DateTime.Now);
				}
			}

			public bool RetryNow(TimeSpan retryInterval) {
				lock (staticLock) {
					// The next retry time advances from the previous due time, not from now: with
					// a 10 s interval, a file first seen at T retries at T, then at the first scan
					// at or after T+10, then T+20.
					if (DateTime.Now >= retryList[SisaFileName]) {
						retryList[SisaFileName] = retryList[SisaFileName].Add(retryInterval);
						log.DebugFormat("Next retry date/time={0}", retryList[SisaFileName].ToString());
						return true;
					}
				}

				return false;
			}

			/// <summary>
			/// Forgets the path's deadlines before deleting, so a file later recreated under the
			/// same name starts fresh; delete failures are logged and not rethrown.
			/// </summary>
			public void Delete() {
				lock (staticLock) {
					if (timeoutList.ContainsKey(SisaFileName))
						timeoutList.Remove(SisaFileName);

					if (retryList.ContainsKey(SisaFileName))
						retryList.Remove(SisaFileName);
				}

				try {
					File.Delete(SisaFileName);
				}
				catch(Exception ex) {
					log.Error(String.Format("Failed to delete '{0}'", SisaFileName), ex);
				}

				try {
					File.Delete(EmlFileName);
				}
				catch (Exception ex) {
					log.Error(String.Format("Failed to delete '{0}'", EmlFileName), ex);
				}
			}
		}

		/// <summary>
		/// Static and set by each constructor, so the most recently constructed monitor's logger is
		/// the one SisaEntry uses.
		/// </summary>
		internal static Log log;

		private Thread _workerThread;

		private string _path;
		private TimeSpan _loopSleep;
		private TimeSpan _timeout;
		private TimeSpan _retryInterval;

		private bool _stop = false;

		public FolderMonitor(Log logger) {
			log = logger;
			Sisa.log = log;
			Context.log = log;

			_path = RegistryAccess.GetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), 
				Constants.regSisaPendingPath, "");
			
			// Without a path the worker thread is never started and the timing fields stay at
			// zero.
			if (String.IsNullOrEmpty(_path)) {
				log.Error("SisaPendingPath not configured");
				return;
			}

			if (!Directory.Exists(_path))
				Directory.CreateDirectory(_path);

			_loopSleep = new TimeSpan(0, 0, RegistryAccess.GetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), 
				Constants.regSisaPendingSleep, 3)); // 3 seconds default
			
			// The registry value is in seconds, scaled by 10,000,000 ticks per second; the default
			// 90 gives 90 s.
			_timeout = new TimeSpan(10000000L * RegistryAccess.GetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), 
				Constants.regSisaTimeoutS, 90));
			
			// The registry value is in milliseconds.
			_retryInterval = new TimeSpan(0, 0, 0, 0, RegistryAccess.GetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), 
				Constants.regSisaRetryMS, 10000));	//10 seconds default

			_workerThread = new Thread(new ThreadStart(MonitorLoop));
			_workerThread.Name = "SISAMONITOR";
			_workerThread.IsBackground = true;
			_workerThread.Start();

			log.Debug("Sisa Folder monitor started");
		}

		public void Stop() {
			_stop = true;
		}

		/// <summary>
		/// A null lease keeps this remoted object alive for the life of the application domain.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

		private void MonitorLoop() {
			Modifier modifier = new Modifier(log);

			do {
				if (!String.IsNullOrEmpty(_path)) {
					// process all the sisa files
					string[] sisaFiles = Directory.GetFiles(_path, "*.sisa");

					foreach (string sisaFile in sisaFiles) {
						try {
							SisaEntry sisa = new SisaEntry(sisaFile, _retryInterval, _timeout);

							try {
								// An expired entry gets one last attempt regardless of the retry
								// schedule.
								if (sisa.Timeout || sisa.RetryNow(_retryInterval)) {
									log.DebugFormat("Processing file '{0}'", sisaFile);

									if (modifier.ModifySyncEx(sisa.Mailbox, sisa.MessageId, sisa.Subject, sisa.Date, sisa.ThreadContent, sisa.ThreadIndex, sisa.EmlFileName, sisa.Id))	{
										log.Debug("Processing completed");
										sisa.Delete();
										// Success deletes both files and skips the expiry check
										// below.
										continue;
									}
								}
							}
							catch (Exception ex) {
								log.Error("Failed to replace content", ex);
							}

							// Reached when the entry was not due, or when the modify returned
							// false or threw; an expired item is dropped in every case.
							if (sisa.Timeout) {
								log.DebugFormat("Item '{0}' has expired, deleting", sisaFile);
								sisa.Delete();
							}
						}
						catch (Exception ex) {
							log.Error(String.Format("Failed to process item '{0}'", sisaFile), ex);
						}

						// Checked after each file so that Stop takes effect mid-scan.
						if (_stop)
							break;
					}
				}

				// wake every 100 ms to check _stop
				DateTime endTimer = DateTime.Now.Add(_loopSleep);

				// Sleeps in 100 ms slices so that Stop is noticed within about 100 ms rather than
				// after the full _loopSleep.
				while (!_stop && endTimer > DateTime.Now) {
					Thread.Sleep(100);
				}
			}
			while (!_stop);
		}
	}
}
