/*
 * Runs the configured antivirus scanners over the file or directory named in the last
 * VALUE_REFERENCES entry of a data document, and reduces their answers to one DataCheckResult bit
 * set. Analyze is the thread entry point: it calls PerformScan for each component in
 * Config.AntiVirusComponents, which folds each scanner answer into the running value through
 * SetCorrespondingResult. SetResult then collapses clean outcomes into a single verdict.
 * DataCheckQueue reads the public result field after the thread ends, and the AnalyzeCompleted
 * event is raised with the same outcome if anyone subscribed.
 */
namespace QuariTo.AlbeNix.Archiver.Queues {
	using System;
	using System.IO;
	using System.Messaging;
	using System.Threading;
	using System.Xml;
	
	using QuariTo.AlbeNix.Archiver;
	using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
	using QuariTo.AlbeNix.Archiver.Queuing;
	using QuariTo.AlbeNix.Archiver.XML;
	using QuariTo.Logger;
	
	public class DataCheckWorker : IDisposable {
		private DataCheckQueue queueDataCheck;
		private QueueMonitor queueMonitorDataStorage;
		private MessageQueueTransaction transaction;
		private XmlDocument xmlDoc;
		/// <summary>
		/// Read by DataCheckQueue after the thread ends; Analyze writes it only as its last step
		/// before raising the event.
		/// </summary>
		public DataCheckResult result = DataCheckResult.NoVirus;

		public event AnalyzeCompleteEventHandler AnalyzeCompleted;
		
		public DataCheckWorker(DataCheckQueue queueDataCheck, MessageQueueTransaction transaction, XmlDocument xmlDoc) {
			this.queueDataCheck = queueDataCheck;
			this.transaction = transaction;
			this.xmlDoc = xmlDoc;
			try {
				// If the monitor cannot be created, the failure is reported and rethrown, so no
				// worker is built.
				queueMonitorDataStorage = new QueueMonitor(Config.DataCheckQueuePath, true);
			}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.ServiceBufferQueueMonitorNotCreated, ex);
				throw ex;
			}
		}
		
		public void Dispose() {}
		
		public void Analyze() {
			AnalyzeCompleteEventArgs completeEvents = new AnalyzeCompleteEventArgs(this.xmlDoc, this.transaction);
			string path = "";
			int _result = (int)DataCheckResult.NoVirus;
			bool virusTreated = false;
			bool successFound = false;
			try {
				// A missing VALUE_REFERENCES node, a node with no children, or a missing path or
				// permanent attribute throws here, and the outer catch turns the run into Error.
				XmlNode node = xmlDoc.SelectSingleNode("ROOT/DATA/VALUE_REFERENCES").LastChild;
				path = node.Attributes["path"].Value;
				string boolPermanent = node.Attributes["permanent"].Value;
				bool isPermanent = true;
				// Convert.ToBoolean accepts only true or false text in any case; anything else
				// throws and ends as Error.
				isPermanent = Convert.ToBoolean(boolPermanent);

				// For a path that is neither a file nor a directory, no scanner runs and _result
				// keeps its starting NoVirus value.
				if(File.Exists(path) || Directory.Exists(path)) {
					Config.AnalyzeStartEvent(DateTime.Now);
					try {
						IAntiVirusScanner iAVComponent;
						foreach (IComponent iComponent in Config.AntiVirusComponents) {
							// A component that is not an IAntiVirusScanner makes this cast throw,
							// and the catch below treats it as a failed analysis.
							iAVComponent = (IAntiVirusScanner)iComponent;
							PerformScan(path, ref _result, ref virusTreated, ref successFound, isPermanent, iAVComponent);
							// Scanning stops at the first scanner that fixed, quarantined or
							// deleted the virus, and later scanners are skipped.
							if(virusTreated) break;
						}
						try {
                            _result = SetResult(_result, successFound);
							Config.AnalyzeCompleteEvent(Config.AnalyzeDuration, _result, true);
						}
						catch(Exception ex) {
							completeEvents.Success = false;
							ErrorReporting.Report(ex);
						}
					}
					catch(Exception ex) {
						completeEvents.Success = false;
						Config.AnalyzeCompleteEvent(Config.AnalyzeDuration, _result, false);
						ErrorReporting.Report(ex);
					}
				}
			}
			catch(Exception ex) {
				completeEvents.Success = false;
				Config.AnalyzeCompleteEvent(Config.AnalyzeDuration, _result, false);
				ErrorReporting.Report(ex);
			} finally {
				try{
					GC.Collect();
					GC.WaitForPendingFinalizers();
				} catch(Exception ex) {
					ErrorReporting.Report(ex);
				}
			}
			// A cleared Success overrides whatever bits were gathered, and the result becomes
			// plain Error.
			this.result = (DataCheckResult)((completeEvents.Success)?_result:(int)DataCheckResult.Error);
			if (AnalyzeCompleted != null) {
                AnalyzeCompleted(this, completeEvents);
			}
		}

		private AntiVirusScanResult PerformScan(string path, ref int result, ref bool virusTreated, ref bool successFound, bool isPermanent, IAntiVirusScanner iAVComponent) {
			AntiVirusScanResult resultAV = AntiVirusScanResult.IGNORED;
			try {
				// A scanner that is disabled, not ready or unlicensed counts as IGNORED rather
				// than as a failure.
				if(iAVComponent.Enabled && iAVComponent.ScannerOK && iAVComponent.AntiVirusLicenseIsValid) {
					resultAV = iAVComponent.Scan(ref xmlDoc, isPermanent);
				} else {
					resultAV = AntiVirusScanResult.IGNORED;
				}
				SetCorrespondingResult(path, ref result, resultAV, ref virusTreated, ref successFound, iAVComponent);
			}
			catch(Exception ex) {
				Log.Write("AntiVirus Scan exception:" + ex.Message);
				ErrorReporting.Report(ex);
				// A throwing scanner replaces the whole running value with Error and drops the
				// bits gathered so far. The loop still goes on to the next scanner.
				result = (int)DataCheckResult.Error;
			}
			return resultAV;
		}

		/// <summary>
		/// Collapses the bits to a clean verdict when no virus, suspicious, error, unknown error or
		/// treatment bit is set: a NO_VIRUS from any scanner gives NoVirus, and otherwise a
		/// DataIgnored bit gives DataIgnored. Anything else is returned as it is. For example, a
		/// timeout from one scanner plus NO_VIRUS from another gives NoVirus, since
		/// AntiVirusTimeout and PasswordProtected are not among the bits tested.
		/// </summary>
		private static int SetResult(int result, bool successFound)
		{
            bool checkModified = false;
            if ((result & ((int)DataCheckResult.VirusFound)) == 0 &&
                (result & ((int)DataCheckResult.SuspiciousFound)) == 0 &&
                (result & ((int)DataCheckResult.Error)) == 0 &&
                (result & ((int)DataCheckResult.UnknownError)) == 0) {
                checkModified = true;
            }

            bool checkTreated = false;
            if (((result & ((int)DataCheckResult.VirusFixed)) == 0) &&
                ((result & ((int)DataCheckResult.VirusMovedToVault)) == 0) &&
                ((result & ((int)DataCheckResult.VirusDeletedForcibly)) == 0)) {
                checkTreated = true;
            }

            if (checkModified && checkTreated)
            {
                if (successFound) {
                    result = (int)DataCheckResult.NoVirus;
                } else if ((result & ((int)DataCheckResult.DataIgnored)) != 0){
                    result = (int)DataCheckResult.DataIgnored;
                }
            }

            return result;
		}

		private void SetCorrespondingResult(string path, ref int result, AntiVirusScanResult resultAV, ref bool virusTreated, ref bool successFound, IAntiVirusScanner iAVComponent)
		{
			// Flags are tested in a fixed order and the first match wins, so an answer carrying
			// several flags counts only as the earliest one listed here.
			if ((resultAV & AntiVirusScanResult.NO_VIRUS) != 0)
			{
				// NO_VIRUS adds no bit; it only lets SetResult later report NoVirus.
				successFound = true;
				return;
			}

			if ((resultAV & AntiVirusScanResult.IGNORED) != 0)
			{
				Log.Write("Skipped scanning " + path + "with " + iAVComponent.Name);
				result |=(int)DataCheckResult.DataIgnored;
				return;
			}

			if ((resultAV & AntiVirusScanResult.TIMEOUT) != 0)
			{
				Log.Write("Timeout when scanning " + path + "with " + iAVComponent.Name);
				result |= (int)DataCheckResult.AntiVirusTimeout;
				return;
			}
			if ((resultAV & AntiVirusScanResult.PASSWORD_PROTECTED) != 0)
			{
				Log.Write("Password protected error when scanning " + path + "with " + iAVComponent.Name);
				result |= (int)DataCheckResult.PasswordProtected;
				return;
			}
			if ((resultAV & AntiVirusScanResult.ERROR) != 0)
			{
				Log.Write("Error scanning " + path + "with " + iAVComponent.Name);
				result |=(int)DataCheckResult.Error;
				XmlDataException xmlEx = new XmlDataException(xmlDoc, ErrorCodeEnum.UnhandledAntiVirusException);
				ErrorReporting.Report(xmlEx);
				return;
			}
			if ((resultAV & AntiVirusScanResult.VIRUS_FOUND) != 0)
			{
				Log.Write("Virus found on scanning " + path + "with " + iAVComponent.Name);
				result |=(int)DataCheckResult.VirusFound;
				return;
			}
            if ((resultAV & AntiVirusScanResult.SUSPICIOUS) != 0)
            {
                Log.Write("Suspicious Virus found on scanning " + path + "with " + iAVComponent.Name);
                result |= (int)DataCheckResult.SuspiciousFound;
                return;
            }
			if ((resultAV & AntiVirusScanResult.FIXED) != 0)
			{
				Log.Write("Virus file or suspicious file found on scanning " + path + "with " + iAVComponent.Name + " was disinfected");
				// The treatment cases assign rather than OR, which discards bits from earlier
				// scanners, and they set virusTreated so Analyze stops the loop.
				result  = (int)DataCheckResult.VirusFixed;
				virusTreated = true;
				return;
			}
			if ((resultAV & AntiVirusScanResult.MOVED_TO_QUARANTINE) != 0)
			{
				Log.Write("Virus found on scanning " + path + "with " + iAVComponent.Name + " was moved to vault");
				result = (int)DataCheckResult.VirusMovedToVault;
				virusTreated = true;
				return;
			}
			if ((resultAV & AntiVirusScanResult.DELETED) != 0)
			{
				Log.Write("Virus found on scanning " + path + "with " + iAVComponent.Name + " was forcibly deleted");
				result = (int)DataCheckResult.VirusDeletedForcibly;
				virusTreated = true;
				return;
			}
			// Reached only when the answer carries none of the flags tested above.
			Log.Write("Unknown error while scanning " + path + "with " + iAVComponent.Name);
			result |= (int)DataCheckResult.UnknownError;
		}
	}
}
