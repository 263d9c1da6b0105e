/*
 * Runs a low-priority background thread that repeatedly walks the folder reports of installations
 * holding an anti-spam license and, for each report whose RunNow flag is set, builds an XML
 * listing of monitoring-folder items, transforms it with a localized XSL stylesheet into HTML and
 * saves it as an .eml file in the temp path. Creating the object calls Init, which picks the
 * installations and starts the thread; Reload and Shutdown stop it by switching _state to Stopped
 * and joining for up to 30 seconds. A set of 32-bit hashes of report id, user address and item
 * guid, stored as raw 4-byte integers in a log-folder file, keeps items that were already reported
 * out of later reports. RunNow sets a report's RunNow flag, which the worker thread checks when it
 * walks the reports.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Monitoring.Folders;

namespace QuariTo.AlbeNix.Email.Monitoring.Reports {
	/// <summary>
	/// Hosted as a remoting object; the worker thread, Reload, Shutdown and RunNow all share
	/// _instances, _state and the hash set.
	/// </summary>
	public class JobMonitor : MarshalByRefObject, IFolderReportMonitor, IRemoteObjectShutdown {
		private IComputer _localComputer;
		/// <summary>
		/// Same product type and computer name as _localComputer, but carrying RemotePort, so
		/// RunReport can reach the remote MonitoringFolderItems object through it.
		/// </summary>
		private IComputer _monitoringComputer;
		private Log _log;
		private IDataSessionManager _dsm;

		/// <summary>
		/// Written by Init, Reload and Shutdown on the caller's thread and polled by the worker
		/// loop, which stops between reports and within about a second of a pause when it leaves
		/// Started.
		/// </summary>
		private FolderReportMonitorStateEnum _state;
		private Thread _workerThread;
		/// <summary>
		/// Replaced as a whole by each Init, so a Reload picks up installations and licenses that
		/// changed.
		/// </summary>
		private List<IInstallation> _instances;

		/// <summary>
		/// Used as a set: keys are item hashes and the values stay null. Loaded lazily by UIDList
		/// and kept across Reload.
		/// </summary>
		private Dictionary<int, object> _UIDList;

		public JobMonitor(Log log, IDataSessionManager dsm) {
			_log = log;
			_dsm = dsm;

			_instances = null;

			_localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
			_monitoringComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, Settings.Default.RemotePort);

			// The constructor returns with the worker thread already running.
			Init();
		}

		/// <summary>
		/// A null lease means the remoting infrastructure never expires this object, so it lives as
		/// long as its host.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

		/// <summary>
		/// Gives the worker up to 30 seconds to notice Stopped and finish its current report before
		/// aborting it, then writes the hash set to disk. Unlike Reload, an exception from Abort is
		/// not caught here.
		/// </summary>
		public void Shutdown() {
			_state = FolderReportMonitorStateEnum.Stopped;
			if(!_workerThread.Join(new TimeSpan(0, 0, 30))) {
				_log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
				_workerThread.Abort();
			}
			SaveUIDL();
		}

		/// <summary>
		/// Rebuilds the installation list from the local computer's installations, keeping each one
		/// whose license table reports an anti-spam license, then starts a fresh worker thread.
		/// </summary>
		private void Init() {
			_instances = new List<IInstallation>();
			using(TableInstallation ti = new TableInstallation(_localComputer, _dsm)) {
				foreach(IInstallation i in ti.Installations) {
					using(TableLicense tl = new TableLicense(i, _dsm)) {
						if(tl.HasAntiSpamLicense) {
							_instances.Add(i);
						}
					}
				}
			}
			if(_instances.Count == 0) {
				_log.Info("No valid license found for folder reports");
			}
			else {
				_log.InfoFormat("{0} instance(s) found for folder reports", _instances.Count);
			}
			// Must be set before the thread starts: MonitorThread runs one pass regardless, but
			// only keeps looping and pausing while the state is Started.
			_state = FolderReportMonitorStateEnum.Started;
			_workerThread = new Thread(new ThreadStart(MonitorThread));
			_workerThread.Name = "FOLDERREPORTS";
			_workerThread.Priority = ThreadPriority.Lowest;
			_workerThread.Start();
			_log.Info("Folder reports monitor inited");
		}

		/// <summary>
		/// Stops the current worker the same way Shutdown does, swallowing any failure of Abort,
		/// then lets Init build a new installation list and a new thread. The hash set is neither
		/// saved nor cleared here.
		/// </summary>
		public void Reload() {
			_state = FolderReportMonitorStateEnum.Stopped;
			if(!_workerThread.Join(new TimeSpan(0, 0, 30))) {
				_log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
				try {
					_workerThread.Abort();
				}
				catch {
					_log.Warn("Failed to kill thread, ignoring...");
				}
			}
			Init();
		}

		/// <summary>
		/// Searches only the licensed installations in _instances, so an unlicensed installation id
		/// ends up as "not found". The cache is flushed so the report is read fresh before its flag
		/// is set. Returns true on a match; otherwise the error message is filled and the method
		/// returns false because that message is not empty.
		/// </summary>
		public bool RunNow(int installationId, int folderReportId, out string errorMessage) {
			errorMessage = "";
			try {
				foreach(IInstallation i in _instances) {
					if(i.Id == installationId) {
						using(TableFolderReport tfr = new TableFolderReport(i, _dsm)) {
							tfr.FlushCache();
							IFolderReport fr = tfr.GetFolderReportByID(folderReportId);
							if(fr != null) {
								fr.RunNow = true;
								return true;
							}
						}
					}
				}
				// Thrown inside the try so it is caught below and handed back through errorMessage
				// instead of leaving the method.
				throw new Exception(string.Format("Report not found (Id: {0}, Installation Id:{1})", folderReportId, installationId));
			}
			catch(Exception e) {
				errorMessage = e.Message;
			}
			return string.IsNullOrEmpty(errorMessage);
		}

		/// <summary>
		/// Each pass visits every installation and every report whose RunNow flag is set, running
		/// it through RunReport. Exceptions from one report are logged so the rest still run.
		/// _state is checked after each report that ran and after each installation, so a stop
		/// request takes effect between reports and never in the middle of one.
		/// </summary>
		private void MonitorThread() {
			_log.Info("Folder reports monitor thread started");
			do {
				try {
					foreach(IInstallation inst in _instances) {
						using(TableFolderReport tfr = new TableFolderReport(inst, _dsm)) {
							tfr.FlushCache();
							foreach(IFolderReport fr in tfr.FolderReports) {
								if(fr.RunNow) {
									_log.InfoFormat("Running report '{0}'...", fr.Name);
									try {
										RunReport(fr);
										_log.InfoFormat("Folder report '{0}' completed", fr.Name);
									}
									catch(Exception e) {
										_log.Error(string.Format("Folder report '{0}' failed", fr.Name), e);
									}
									if(_state != FolderReportMonitorStateEnum.Started) {
										break;
									}
								}
							}
						}
						if(_state != FolderReportMonitorStateEnum.Started) {
							break;
						}
					}
				}
				catch(Exception e) {
					// Catches failures that happen outside a single report, such as reading the
					// report table, so the thread survives and retries after the pause.
					_log.Error("Excpetion in Folder reports monitor thread", e);
				}
				// The pause is cut into one-second sleeps so a stop request is noticed quickly; a
				// five-minute pause, for example, is up to 300 checks of _state.
				DateTime pauseUntil = DateTime.Now.Add(Settings.Default.QuaranntineReportsMonitorThreadPause);
				while(DateTime.Now < pauseUntil && _state == FolderReportMonitorStateEnum.Started) {
					Thread.Sleep(1000);
				}
			}
			while(_state == FolderReportMonitorStateEnum.Started);
			_log.Info("Folder reports monitor thread stopped");
		}

		/// <summary>
		/// Loaded on first use from the hash file in the log folder; a missing file gives an empty
		/// set. The file is read 4 bytes at a time and each group becomes one int through
		/// BitConverter in machine byte order. Duplicates in the file are skipped.
		/// </summary>
		private Dictionary<int, object> UIDList {
			get {
				if(_UIDList == null) {
					_UIDList = new Dictionary<int,object>();

					string filePath = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Log), "PP4_rptjobuidl.dat");
					if(File.Exists(filePath)) {
						using(FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)) {
							byte[] buffer = new byte[4];
							while(fs.Read(buffer, 0, 4) > 0) {
								int hash = BitConverter.ToInt32(buffer, 0);
								if(!_UIDList.ContainsKey(hash)) {
									_UIDList.Add(hash, null);
								}
							}
						}
					}
				}
				return _UIDList;
			}
		}

		/// <summary>
		/// Rewrites the whole file from the current keys (FileMode.Create truncates it), 4 bytes
		/// per hash, in the same layout UIDList reads. Does nothing if the set was never loaded.
		/// Errors are logged and not thrown, so Shutdown and RunReport carry on.
		/// </summary>
		private void SaveUIDL() {
			try {
				if(_UIDList != null) {
					string filePath = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Log), "PP4_rptjobuidl.dat");
					using(FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read)) {
						foreach(int hash in _UIDList.Keys) {
							byte[] buffer = BitConverter.GetBytes(hash);
							fs.Write(buffer, 0, 4);
						}
					}
					_log.InfoFormat("PP4_rptjobuidl.dat saved");
				}
			}
			catch(Exception e) {
				_log.Error("Failed to save PP4_rptjobuidl.dat", e);
			}
		}

		/// <summary>
		/// Throws if the Web Manager link is missing; the exception reaches MonitorThread's
		/// per-report catch. Otherwise it gathers recipients and folders, produces one report per
		/// user or one combined report depending on the report type, and then records the reported
		/// items and the generation time.
		/// </summary>
		private void RunReport(IFolderReport f) {
			bool debugMode = SystemParameters.GetSystemParameter(_dsm, f.Installation, "SYS_DEBUG_FOLDER_REPORT", false);

			Uri webManagerPath = null;
			using(TableSettings ts = new TableSettings(f.Installation, _dsm)) {
				ISetting wm = ts.GetSettingByName("PPE_WEB_MANAGER_OPTIONS");
				if(wm != null) {
					webManagerPath = (wm.Data as IWebManagerOptions).Link;
				}
			}
			if(webManagerPath == null) {
				throw new Exception("Web Manager settings not found");
			}

			// Keys are primary addresses that contain '@'; when an address is seen again, the
			// first entry added is kept.
			IDictionary<string, IRecipientList> userList = new Dictionary<string, IRecipientList>();			// EmailAddress -> EmailAddresses
			using(TableLicensedUser tlu = new TableLicensedUser(f.Installation, _dsm)) {
				if(f.AllUsers) {
					foreach(ILicensedUser user in tlu.LicensedUsers) {
						if(user.Type == UserTypeEnum.Individual && !String.IsNullOrEmpty(user.EmailAddress) && user.EmailAddress.Contains("@") && !userList.ContainsKey(user.EmailAddress)) {
							userList.Add(user.EmailAddress, user.GetProxyAddressesSafe());
						}
					}
				}
				else {
					// Both include passes run before any exclude pass, so an exclusion removes an
					// address even when an include listed after it added the address.
					using(TableFolderReportUser tfru = new TableFolderReportUser(f.Installation, _dsm)) {
						foreach(IFolderReportUser fru in tfru.FolderReportUsers(f)) {
							if(fru.Scope == RuleUserScopeEnum.Include && fru.User != null) {
								switch(fru.User.Type) {
									case UserTypeEnum.Individual:
										if(!String.IsNullOrEmpty(fru.User.EmailAddress) && fru.User.EmailAddress.Contains("@") && !userList.ContainsKey(fru.User.EmailAddress)) {
											userList.Add(fru.User.EmailAddress, fru.User.GetProxyAddressesSafe());
										}
										break;
									// The group's own address is added with an empty list, so it
									// will be queried and mailed under that address alone; its
									// members, resolved through GetMembersSafe(true), are added
									// with their proxy addresses.
									case UserTypeEnum.Group:
										if(!String.IsNullOrEmpty(fru.User.EmailAddress) && fru.User.EmailAddress.Contains("@") && !userList.ContainsKey(fru.User.EmailAddress)) {
											userList.Add(fru.User.EmailAddress, new RecipientList());
										}
										foreach(ILicensedUser user in fru.User.GetMembersSafe(true)) {
											if(!String.IsNullOrEmpty(user.EmailAddress) && user.EmailAddress.Contains("@") && !userList.ContainsKey(user.EmailAddress)) {
												userList.Add(user.EmailAddress, user.GetProxyAddressesSafe());
											}
											Thread.Sleep(1);
										}
										break;
								}
							}
						}
						foreach(IFolderReportUser fru in tfru.FolderReportUsers(f)) {
							if(fru.Scope == RuleUserScopeEnum.Exclude && fru.User != null) {
								// Individuals and the group itself are matched by the parsed
								// address, while group members below are matched by their raw
								// EmailAddress string.
								IEmailAddress ea = new EmailAddress(fru.User.EmailAddress);
								switch(fru.User.Type) {
									case UserTypeEnum.Individual:
										if(userList.ContainsKey(ea.Address)) {
											userList.Remove(ea.Address);
										}
										break;
									case UserTypeEnum.Group:
										if(userList.ContainsKey(ea.Address)) {
											userList.Remove(ea.Address);
										}
										foreach(ILicensedUser user in fru.User.GetMembersSafe(true)) {
											if(!String.IsNullOrEmpty(user.EmailAddress) && userList.ContainsKey(user.EmailAddress)) {
												userList.Remove(user.EmailAddress);
											}
										}
										break;
								}
							}
						}
					}
				}
			}

			// A single remote connection serves every folder query made for this report.
			IMonitoringFolderItems mfis = (IMonitoringFolderItems)RemoteUtils.Connect(_monitoringComputer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
			List<IMonitoringFolder> folderList = new List<IMonitoringFolder>();
			if(f.AllFolders) {
				using(TableMonitoringFolder tmf = new TableMonitoringFolder(f.Installation, _dsm)) {
					foreach(IMonitoringFolder folder in tmf.MonitoringFolders) {
						folderList.Add(folder);
					}
				}
			}
			else {
				using(TableFolderReportMonitoringFolder tfrmf = new TableFolderReportMonitoringFolder(f.Installation, _dsm)) {
					foreach(IFolderReportMonitoringFolder folder in tfrmf.FolderReportMonitoringFolders(f)) {
						if(folder.MonitoringFolder != null) {
							folderList.Add(folder.MonitoringFolder);
						}
					}
				}
			}
			// Hashes of every item written into any report in this run; they join the persistent
			// set only after all reports are built, so an exception midway keeps none of them and
			// leaves LastGenerated unchanged.
			List<int> uidlist = new List<int>();
			// One report per user: items are looked up by the user's proxy addresses, or by the
			// primary address when there are none, and the mail goes to the primary address.
			if(f.Type == FolderReportTypeEnum.UserReport) {
				foreach(KeyValuePair<string, IRecipientList> kvp in userList) {
					IRecipientList recipient = new RecipientList(kvp.Value);
					if(recipient.Count == 0) {
						recipient.Add(new EmailAddress(kvp.Key));
					}
					if(debugMode) {
						_log.InfoFormat("Running report for user '{0}'...", kvp.Key);
						// In debug mode this lists the stored proxy addresses, which may be empty
						// even when the primary address was used for the lookup.
						foreach(IEmailAddress ea in kvp.Value) {
							_log.InfoFormat("User proxy address '{0}'...", ea.Address);
						}
					}
					string contents = CreateXmlDocument(f, folderList, new EmailAddress(kvp.Key), recipient, new RecipientList(kvp.Key), webManagerPath, mfis, ref uidlist);
					if(!String.IsNullOrEmpty(contents)) {
						SendEmail(f.SendFrom, new RecipientList(kvp.Key), null, null, f.Subject, null, contents);
						_log.InfoFormat("Report sent to user '{0}'", kvp.Key);
					}
					else {
						_log.InfoFormat("No new messages from user '{0}'", kvp.Key);
					}
					Thread.Sleep(1);
				}
			}
			else {
				// The combined report queries items for every collected address at once; a user
				// without proxies adds its primary address instead. The hashes are keyed by the
				// first SendTo address.
				IRecipientList userListAll = new RecipientList();
				foreach(KeyValuePair<string, IRecipientList> kvp in userList) {
					if(kvp.Value.Count == 0) {
						userListAll.Add(new EmailAddress(kvp.Key));
					}
					else {
						userListAll.AddRange(kvp.Value);
					}
				}
				if(debugMode) {
					_log.InfoFormat("Running report for all users");
					foreach(IEmailAddress ea in userListAll) {
						_log.InfoFormat("User address '{0}'...", ea.Address);
					}
				}
				string contents = CreateXmlDocument(f, folderList, f.SendTo.GetAt(0), userListAll, f.SendTo, webManagerPath, mfis, ref uidlist);
				if(!String.IsNullOrEmpty(contents)) {
					SendEmail(f.SendFrom, f.SendTo, null, null, f.Subject, null, contents);
					_log.InfoFormat("Report sent to user '{0}'", f.SendTo);
				}
				else {
					_log.InfoFormat("No new messages for report '{0}'", f.Name);
				}
				
			}
			// Merges this run's hashes into the persistent set and saves it straight away, so
			// later runs and TrimList skip these items.
			foreach(int hash in uidlist) {
				if(!UIDList.ContainsKey(hash)) {
					UIDList.Add(hash, null);
				}
			}
			SaveUIDL();

			using(TableFolderReport tfr = new TableFolderReport(f.Installation, _dsm)) {
				tfr.UpdateFolderReportLastGenerated(f, DateTime.Now);
			}
		}

		/// <summary>
		/// Writes the XML to a temp file in UTF-16 and returns the transformed HTML, or null when
		/// no folder had new items, which RunReport logs as "no new messages". The finally block
		/// deletes the temp file on every path, including the return from inside the try.
		/// </summary>
		private string CreateXmlDocument(IFolderReport f, List<IMonitoringFolder> folderList, IEmailAddress user, IRecipientList userList, IRecipientList recipient, Uri webManagerPath, IMonitoringFolderItems mfis, ref List<int> uidlist) {
			bool emailBodyEmpty = true;

			string filePath = System.IO.Path.GetTempFileName();
			try {
				using(XmlTextWriter xwr = new XmlTextWriter(filePath, Encoding.Unicode)) {
					xwr.Formatting = Formatting.Indented;
					xwr.WriteStartDocument();
					xwr.WriteStartElement("FOLDERS");
					xwr.WriteAttributeString("reportId", f.Id.ToString());
					xwr.WriteAttributeString("reportName", f.Name);
					xwr.WriteAttributeString("genDate", DateTime.Now.ToString("yyyyMMddHHmmss"));
					xwr.WriteAttributeString("genDateStr", DateTime.Now.ToString());
					xwr.WriteAttributeString("recipientName", recipient.Format(RecipientListTypeEnum.UINameThisLine));
					xwr.WriteAttributeString("recipientEmail", recipient.Format(RecipientListTypeEnum.EmailAddressThisLine));
					// Each flag is tested with a bitwise AND, so the attribute is "true" when that
					// option bit is set, whatever other bits are set.
					xwr.WriteAttributeString("showDeliver", (f.Options & FolderReportOptionsEnum.Deliver) > 0  ? "true" : "false");
					xwr.WriteAttributeString("showDeliverWhitelist", (f.Options & FolderReportOptionsEnum.DeliverAndWhitelist) > 0 ? "true" : "false");
					xwr.WriteAttributeString("showDelete", (f.Options & FolderReportOptionsEnum.Delete) > 0 ? "true" : "false");
					xwr.WriteAttributeString("showDeleteBlacklist", (f.Options & FolderReportOptionsEnum.DeleteAndBlacklist) > 0 ? "true" : "false");
					foreach(IMonitoringFolder folder in folderList) {
						// Items come back sorted by scan date, newest first; TrimList keeps that
						// order and drops items already reported for this report and user, and
						// folders left with no items are not written.
						List<IMonitoringFolderItem> list = TrimList(f, user, mfis.Items(f.Installation.Id, folder.Id, null, userList, 0, -1, MonitoringFolderItemSortColumnEnum.DateScanned, GenericSortDirectionEnum.Descending));
						if(list.Count > 0) {
							emailBodyEmpty = false;
							xwr.WriteStartElement("FOLDER");
							xwr.WriteAttributeString("id", folder.Id.ToString());
							xwr.WriteAttributeString("name", folder.Name);
							xwr.WriteAttributeString("desc", folder.Description);
							xwr.WriteAttributeString("folderLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}", folder.Id)).ToString());
							xwr.WriteAttributeString("adminFolderLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}", folder.Id)).ToString());

							foreach(IMonitoringFolderItem item in list) {
								// Message
								xwr.WriteStartElement("GROUP");
								xwr.WriteAttributeString("groupId", item.Guid.ToString());
								xwr.WriteStartElement("MESSAGE");
								xwr.WriteAttributeString("ppId", item.Guid.ToString());
								xwr.WriteAttributeString("dateProcessed", item.DateProcessed.ToString("yyyyMMddHHmmss"));
								xwr.WriteAttributeString("dateProcessedStr", item.DateProcessed.ToString());
								xwr.WriteAttributeString("dateSent", item.DateProcessed.ToString("yyyyMMddHHmmss"));
								xwr.WriteAttributeString("dateSentStr", item.DateProcessed.ToString());
								xwr.WriteAttributeString("hasAttachments", item.HasAttachments ? "true" : "false");
								xwr.WriteAttributeString("pendingCR", item.ChallengeResponseSent ? "true" : "false");
								xwr.WriteAttributeString("isRead", item.IsRead ? "true" : "false");
								xwr.WriteAttributeString("sizeKb", item.SizeKB.ToString());
								xwr.WriteAttributeString("viewLink", new Uri(webManagerPath, string.Format("MessageDetail.aspx?folder={0}&ppid={1}", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deliverLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=deliver", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deliverAndWhileListEmalLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=deliverandwhite", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deliverAndWhileListIpLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=deliverandwhiteip", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deleteLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=delete", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deleteAndBlacklistEmailLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=deleteandblack", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("deleteAndBlacklistIpLink", new Uri(webManagerPath, string.Format("WebManager.aspx?folder={0}&ppid={1}&action=deleteandblackip", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeliverLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=deliver", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeliverAndWhileListEmalLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=deliverandwhite", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeliverAndWhileListIpLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=deliverandwhiteip", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeleteLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=delete", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeleteAndBlacklistEmailLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=deleteandblack", folder.Id, item.Guid)).ToString());
								xwr.WriteAttributeString("adminDeleteAndBlacklistIpLink", new Uri(webManagerPath, string.Format("Admin.aspx?folder={0}&ppid={1}&action=deleteandblackip", folder.Id, item.Guid)).ToString());
								xwr.WriteStartElement("SENDER");
								xwr.WriteAttributeString("email", item.From.Address);
								xwr.WriteString(item.From.DisplayName);
								xwr.WriteEndElement();
								xwr.WriteStartElement("RECIPIENTS");
								foreach(IEmailAddress ea in item.Recipients) {
									xwr.WriteStartElement("RECIPIENT");
									xwr.WriteAttributeString("email", ea.Address);
									xwr.WriteString(ea.DisplayName);
									xwr.WriteEndElement();
								}
								xwr.WriteEndElement();
								xwr.WriteStartElement("SUBJECT");
								xwr.WriteString(item.Subject);
								xwr.WriteEndElement();
								xwr.WriteEndElement();		// MESSAGE

								int hash = StringUtils.GetHashCode32(string.Format("{0}_{1}_{2}", f.Id, user.Address, item.Guid));
								uidlist.Add(hash);

								xwr.WriteEndElement();		// GROUP
								Thread.Sleep(1);
							}
							xwr.WriteEndElement();			// FOLDER
						}
					}
					// REPORT BODY
					xwr.WriteStartElement("REPORTBODY");
					xwr.WriteString(f.Body);
					xwr.WriteEndElement();

					xwr.WriteEndElement();					// FOLDERS
				}
				if(!emailBodyEmpty) {
					// Optionally removes characters outside the ranges XML 1.0 allows (tab, LF,
					// CR, 0x20–0xD7FF, the surrogate range and 0xE000–0xFFFD). A subject
					// containing U+0001, for example, loses that one character; the length then
					// differs and the file is rewritten. A failure is logged and the unstripped
					// file is still transformed.
					if(SystemParameters.GetSystemParameter(_dsm, f.Installation, "SYS_FOLDER_REPORT_STRIP_HIGH_CHARS", false)) {
						string str = null;
						try {
							str = File.ReadAllText(filePath, Encoding.Unicode);
							int len = str.Length;
							str = Regex.Replace(str, "[^\\u0009\\u000A\\u000D\\u0020-\\uD7FF\\uD800-\\uDFFF\\uE000-\\uFFFD]", string.Empty);
							if(str.Length != len) {
								File.WriteAllText(filePath, str, Encoding.Unicode);
							}
						}
						catch(Exception e) {
							_log.Error(string.Format("Failed to trim high characters:{0}", str), e);
						}
					}
					try {
						using(MemoryStream ms = new MemoryStream()) {
							XPathDocument xpdoc = new XPathDocument(filePath);
							// The stylesheet depends on the report type, with the U file for
							// per-user reports and the A file for the others, and is localized for
							// the current resource language.
							XslTransform xsl = XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Emails), (f.Type == FolderReportTypeEnum.UserReport) ? "PPE_ReportJobU.xsl" : "PPE_ReportJobA.xsl", ResourceUtils.Language));
							using(XmlTextWriter xmlWriter = new XmlTextWriter(ms, Encoding.Unicode)) {
								xsl.Transform(xpdoc, null, xmlWriter);
								// The stream is rewound after the transform, or ReadToEnd would
								// start at its end and return an empty string.
								ms.Position = 0;
								using(StreamReader sr = new StreamReader(ms, Encoding.Unicode)) {
									string s = sr.ReadToEnd();
									return s;
								}
							}
						}
					}
					catch(Exception e) {
						// Logs the whole XML to help diagnose the stylesheet failure, then
						// rethrows so the report counts as failed and its hashes are not saved.
						_log.Error(string.Format("Failed to transform XML:{0}", File.ReadAllText(filePath, Encoding.Unicode)), e);
						throw;
					}
				}
			}
			finally {
				File.Delete(filePath);
			}
			return null;
		}

		/// <summary>
		/// Returns the items whose hash, built the same way as in CreateXmlDocument, is not yet in
		/// the persistent set, keeping their order. The first call loads the set from disk.
		/// </summary>
		private List<IMonitoringFolderItem> TrimList(IFolderReport fr, IEmailAddress user, IList<IMonitoringFolderItem> list) {
			List<IMonitoringFolderItem> newList = new List<IMonitoringFolderItem>();
			foreach(IMonitoringFolderItem i in list) {
				int hash = StringUtils.GetHashCode32(string.Format("{0}_{1}_{2}", fr.Id, user.Address, i.Guid));
				if(!UIDList.ContainsKey(hash)) {
					newList.Add(i);
				}
			}
			return newList;
		}

		/// <summary>
		/// Builds a notification message for the local product type and mail server version; a
		/// non-empty HTML body wins over the plain body. Nothing is sent from here: the message is
		/// written to a file.
		/// </summary>
		private void SendEmail(IEmailAddress from, IRecipientList to, IRecipientList cc, IRecipientList bcc, string subject, string plainBody, string htmlBody) {
			// Create e-mail
			INotificationEmailMessage m = EmailMessageParserLoader.CreateNotificationEmailInstance(_localComputer.ProductType, ProductInformation.GetMailServerVersion(_localComputer.ProductType));

			m.From = from;
			m.To = to;
			m.Cc = cc;
			m.Bcc = bcc;
			m.Subject = subject;

			if(!String.IsNullOrEmpty(htmlBody)) {
				m.IsBodyHtml = true;
				m.Body = htmlBody;
			}
			else {
				m.IsBodyHtml = false;
				m.Body = plainBody;
			}
			// A fresh GUID in the file name keeps each saved message from overwriting an earlier
			// one in the temp folder.
			m.SaveToFile(Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.Temp), String.Format("__PP2__{0}.eml", Guid.NewGuid())));
		}
	}
}
