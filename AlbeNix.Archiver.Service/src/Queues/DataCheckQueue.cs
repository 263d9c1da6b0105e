/*
 * Drives the data-check stage. The constructor creates the data-check queue monitor and stores it
 * in Config, where other code adds to it. Each entry must pass the archiver and agent license
 * checks, then a DataCheckWorker runs the antivirus analysis on its own thread under
 * Config.DataCheckTimeout. Depending on the worker's result bits, the document goes on to the data
 * storage queue monitor or is recorded through Config.AddFailedData with a reason. Startup
 * attaches the handlers after construction, the inherited Tick starts or stops listening according
 * to Config.ServiceEnabled, and Shutdown stops listening and detaches both handlers.
 */
namespace QuariTo.AlbeNix.Archiver.Queues {
	using System;
	using System.Diagnostics;
	using System.Messaging;
	using System.ServiceProcess;
	using System.Timers;
	using System.Threading;
	using System.Xml;
	
	using QuariTo.Logger;
	using QuariTo.AlbeNix.Archiver;
	using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
	using QuariTo.AlbeNix.Archiver.Enums;
	using QuariTo.AlbeNix.Archiver.Queuing;
	using QuariTo.AlbeNix.Archiver.XML;
	using QuariTo.Utils;
	
	
	public class DataCheckQueue : AlbeNix.Archiver.Queues.ScheduleCheckEvent {
		public MonitorStatus Status {
			get {
				// Reads the shared monitor in Config, so it reflects whichever instance was last
				// stored there.
				return Config.DataCheckQueueMonitor.Status;
			}
		}
		
		public DataCheckQueue() {
			try {
				// Replaces the monitor in Config; DataEntryPoint.PushData adds to this same
				// instance.
				Config.DataCheckQueueMonitor = new QueueMonitor(Config.DataCheckQueuePath, true);
				}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.ServiceBufferQueueMonitorNotCreated, ex);
				throw ex;
				}
			}
		
		public override void Dispose() {
			base.Dispose();
			}
		
		public void	Startup() {
			Log.Write("DataCheckQueue starting...");

			try {
				// Attaching does not start listening; the next Tick does that when the service is
				// enabled.
				Config.DataCheckQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(this.queueMonitor_NewQueueEntry);
				}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStart, ex);
				throw ex;
				}
			try {
				this.Tick += new EventHandler(this.DataCheckQueue_ScheduleCheckTick);
				}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStart, ex);
				throw ex;
				}
			Log.Write("DataCheckQueue started");
			}
		
		public void	Shutdown() {
			Log.Write("DataCheckQueue stopping...");
			try {
				// Tick is detached before StopListen so that a later tick cannot call Listen again
				// and restart the monitor.
				this.Tick -= new EventHandler(this.DataCheckQueue_ScheduleCheckTick);
				}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStop, ex);
				throw ex;
				}
			try {
				Config.DataCheckQueueMonitor.StopListen();
				Config.DataCheckQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(this.queueMonitor_NewQueueEntry);
				}
			catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStop, ex);
				throw ex;
				}
			Log.Write("DataCheckQueue stoped");
			}

		private void DataCheckQueue_ScheduleCheckTick(object sender, EventArgs e) {
			try {
				// Each tick brings the monitor in line with the enabled flag. When disabled it is
				// stopped unless already Stopped, and when enabled it is started unless already
				// listening. Failures here are reported, and the next tick tries again.
				if(Config.ServiceEnabled == false) {
					try {
						if(Config.DataCheckQueueMonitor.Status != MonitorStatus.Stopped) {
							Config.DataCheckQueueMonitor.StopListen();
						}
					}
					catch(Exception ex) {
						ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStop, ex);
					}
				} else {
					try {
						if(Config.DataCheckQueueMonitor.Status != MonitorStatus.Listen) {
							Config.DataCheckQueueMonitor.Listen();
						}
						return;
					} catch (Exception ex) {
						ErrorReporting.Report(ErrorCodeEnum.DataCheckQueueWontStart, ex);
					}
				}	
			} catch(Exception ex) {
				ErrorReporting.Report(ErrorCodeEnum.UnhandledException, ex);
				Log.WriteDetails("CRITICAL ERROR, shutting down...");

				// Only an exception escaping the inner handlers reaches here, and it aborts the
				// thread that raised the tick.
				System.Threading.Thread.CurrentThread.Abort();
			}
		}

		private void queueMonitor_NewQueueEntry(object sender, QueueEventArgs e)
		{
			System.Xml.XmlDocument xmlDoc = e.Data;
			Log.Write("DataCheckQueue xml =" +xmlDoc.OuterXml);
			ArchiverData data = null;
			try
			{
				Log.Write("DataCheckQueue: New item");
				// license
				if(!Licensing.ArchiverLicenseIsValid) {
					throw new LicenseInvalidException();
				}
				// Check and create agent license list information if exists
				bool agentLicenseFound = false;
				string agentPath = "";
				// An entry with no LicenseInformation leaves agentLicenseFound false and agentPath
				// empty, so it fails the agent check below.
				if(LicenseInformation.Exists(xmlDoc)) {
					LicenseInformation li = new LicenseInformation(xmlDoc);
					// get the serial numbers from AD config
					string[] tmp_sn_array = QuariTo.Utils.ADAccess.GetAlbeNixSerialNumbers(li.ID).ToArray();
                    if (tmp_sn_array.Length > 0)
					{
						// Serial numbers from AD replace those in the document only when AD
						// returns at least one.
						li.SERIAL = tmp_sn_array;
					}
					// license
					agentLicenseFound = Licensing.AgentLicenseIsValid(li);
					agentPath = li.ID;
				}
				if(!agentLicenseFound) {
					throw new AgentLicenseInvalidException(@agentPath);
				}
				try
				{
					// get the document or throw an exception
					if(!ArchiverData.Exists(xmlDoc)) {
						throw new NoArchiverDataException();
					}
					// get the data
					data = new ArchiverData(xmlDoc);
					// get the data path
					string dataPath = data.LocalDataPath;
					
					// update XML doc
					XMLExImp.ReplaceNode(typeof(ArchiverData), data, xmlDoc);

					Log.Write("DataCheckQueue: Running worker thread at path " + dataPath);
					// The worker gets this queue, the entry's transaction and the document, and
					// its result field is read once the thread has ended.
					DataCheckWorker worker = new DataCheckWorker(this, e.Transaction, xmlDoc);
					DateTime garbageTimeOut = DateTime.Now.Add(Config.DataCheckTimeout);
					Thread workerThread = new Thread(new ThreadStart(worker.Analyze));
					workerThread.Start();
					// Joins in 10-second slices until the worker ends or the deadline passes, so
					// the deadline is noticed up to about 10 seconds late. The test below looks
					// only at the clock, so a worker that ends just after the deadline still
					// counts as timed out.
					do {}
					while ( (!(workerThread.Join(new TimeSpan(0, 0, 10)))) && (DateTime.Now <= garbageTimeOut) );
					if ((DateTime.Now > garbageTimeOut)) {
						workerThread.Abort();
						throw new ThreadTimeOutException("Data Check thread timeout.");
					}
					DataCheckResult result = worker.result;
					// Any Error bit, whether set by a failing scanner or by a failed analysis,
					// sends the entry to DataCheckFailed.
					if((result & DataCheckResult.Error) != 0)
					{
						throw new DataCheckFailedException("Data Check failed");
					}

					bool storeData = false;
					bool checkModified = false;
					// checkModified stays true unless the worker reports the virus as fixed, moved
					// to the vault or forcibly deleted.
					if(((result & DataCheckResult.VirusDeletedForcibly)==0) && ((result & DataCheckResult.VirusMovedToVault)==0) && ((result & DataCheckResult.VirusFixed)==0)) {
						checkModified = true;
					}
					// The switch compares the whole value, so only exactly NoVirus or DataIgnored
					// is stored outright; any other result is stored only when a treatment bit is
					// set. For example, VirusFound alone is rejected as FailedVirusCheck, while
					// VirusFixed is stored.
					switch(result) {
						case DataCheckResult.NoVirus: 
						case DataCheckResult.DataIgnored:
							storeData = true;
							break;
						default:
							if(!checkModified) {
								storeData = true;
							}
							break;
					}
					if(storeData) {
						// continue processing; send to data storage queue
						Log.Write("DataCheckQueue: Adding data to data storage queue");
						// A refused add becomes an XmlDataException, which is recorded below as an
						// XML parse failure.
						if ( !Config.DataStorageQueueMonitor.Add(xmlDoc) ) {
							throw new XmlDataException( xmlDoc, ErrorCodeEnum.DataCheckQueueFailure);
						}
					} else {
						Config.AddFailedData(xmlDoc, ExceptionReasonEnum.FailedVirusCheck, QueueLocationEnum.DataCheckQueue, true);
						return;
					}
				}
				catch(ThreadTimeOutException ex) {
					// A timed-out scan is reported as an antivirus process error and recorded as
					// AntiVirusTimeOut.
					ErrorReporting.ReportProcessError(Constants.AntiVirusComponentNamespace, Constants.ERR_DATA_CHECK, ex.Message, ex.StackTrace, xmlDoc);
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.AntiVirusTimeOut, QueueLocationEnum.DataCheckQueue, true);
				}
				catch(DataCheckFailedException) {
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.DataCheckFailed, QueueLocationEnum.DataCheckQueue, true);
				}
				catch(XmlDataException) {
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.XMLDocumentInformationParseFailure, QueueLocationEnum.DataCheckQueue, true);
				}
				catch(NoArchiverDataException) {
					Log.Write("DataCheckQueue: NO ARCHIVER DATA!");
					ErrorReporting.Report(ErrorCodeEnum.NoDataInTransmission, "No ArchiverData object found in XML");
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.NoArchiverData, QueueLocationEnum.DataCheckQueue, true);
					return;
				}
				catch(Exception ex) {
					Log.Write("DataCheckQueue: INNER EXCEPTION!", ex.Message, ex.StackTrace);
					ErrorReporting.Report(ex);
					ErrorReporting.ReportProcessError(Constants.AntiVirusComponentNamespace, Constants.ERR_DATA_CHECK, ex.Message, ex.StackTrace, xmlDoc);
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.UnableToProcess, QueueLocationEnum.DataCheckQueue, true);
				}
				finally
				{
					// A short pause follows every entry, whether handled or not, before the
					// handler returns.
					System.Threading.Thread.Sleep(10);
				}
			}
			catch(AgentLicenseInvalidException ex)
			{
				Log.Write("DataCheckQueue: NO VALID AGENT SERIAL NUMBER!");
				// AgentPath is empty when the entry carried no license information.
				ErrorReporting.Report(ErrorCodeEnum.InvalidLicense, string.Format("No valid license found for Agent ({0})", ex.AgentPath));
				Config.AddFailedData(xmlDoc, ExceptionReasonEnum.AgentLicenseInvalid, QueueLocationEnum.DataCheckQueue, true);
				return;
			}
			catch(LicenseInvalidException)
			{
				Log.Write("DataCheckQueue: NO VALID ARCHIVER SERIAL NUMBER!");
				ErrorReporting.Report(ErrorCodeEnum.InvalidLicense, string.Format("No valid license found for Archiver instance on '{0}'!", Environment.MachineName));
				Config.AddFailedData(xmlDoc, ExceptionReasonEnum.ArchiverLicenseInvalid, QueueLocationEnum.DataCheckQueue, true);
				return;
			}
			catch(Exception ex)
			{
				Log.Write("DataCheckQueue: EXCEPTION!", ex.Message, ex.StackTrace);
				ErrorReporting.Report(ex);
				Config.AddFailedData(xmlDoc, ExceptionReasonEnum.UnableToProcess, QueueLocationEnum.DataCheckQueue, true);
				ErrorReporting.ReportProcessError(Constants.AntiVirusComponentNamespace, Constants.ERR_DATA_CHECK, ex.Message, ex.StackTrace, xmlDoc);
			}
			finally
			{
				try
				{
					// Every path ends here. The transaction is begun if still untouched and
					// committed if pending, so failed entries, already recorded as failed data,
					// are committed just like stored ones.
					if(e.Transaction.Status == MessageQueueTransactionStatus.Initialized) {
						e.Transaction.Begin();
					}
					if(e.Transaction.Status == MessageQueueTransactionStatus.Pending) {
						e.Transaction.Commit();
					}
				}
				catch(Exception ex) {
					Log.Write(ex.Message);
					ErrorReporting.Report(ErrorCodeEnum.UnhandledException, ex);
					Config.AddFailedData(xmlDoc, ExceptionReasonEnum.UnableToProcess, QueueLocationEnum.DataCheckQueue);
				}
			}
		}
	}
}
