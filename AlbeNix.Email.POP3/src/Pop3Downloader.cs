/*
 * Runs a long-lived remoting service that polls remote POP3 accounts and drops each fetched
 * message into the local incoming folder as a pickup file. The constructor and Reload call Init,
 * which picks the licensed installations and starts one low-priority worker thread. In each round,
 * the worker reads every installation's POP3 table and connects to each account that is due. For
 * each account it fetches messages whose UID hash is not yet known, optionally rewrites them, and
 * works out the sender and recipients. It then writes one file per allowed recipient, deletes
 * server copies unless told to keep them, and records poll results. Seen UIDs are kept as 32-bit
 * hashes in a queue that is loaded lazily and saved to a data file after each poll and on
 * Shutdown. Shutdown and Reload stop the worker by setting _state, which the worker checks between
 * messages, between accounts and once a second while it pauses.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading;

using QuariTo.POP3;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;

#endregion

namespace QuariTo.AlbeNix.Email.POP3
{
	#region Pop3Downloader

	/// <summary>
	/// Pop3Downloader is responsible for retreiving messages from remote POP3 servers and deliver them locally
	/// </summary>
	public class Pop3Downloader : MarshalByRefObject, IPop3Downloader, IRemoteObjectShutdown
	{
		#region ctor/dtor

        /// <summary>
        /// Builds the local computer from the configured product type name and local computer name,
        /// then calls Init, so a worker thread is already running when the constructor returns.
        /// Enum.Parse throws if the configured name is not a ProductTypeEnum member.
        /// </summary>
        public Pop3Downloader(Log log, IDataSessionManager dsm)
		{
			_log = log;
			_dsm = dsm;
            _instances = null;

			// Initialize POP3 service
            
#pragma warning disable 612,618
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
#pragma warning restore 612,618
			Init();
		}

        /// <summary>
        /// Makes sure service doesn't time out
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
          // Returning null gives the remoting object an infinite lease, so it is not collected for
          // being idle.
          return null;
        }

        #endregion

        #region private members
        #region Shutdown

        /// <summary>
        /// Stops Pop3Downloader
        //  Note: This method will perform a Join() on the thread and wait for it to return
        // It will wait for 30 seconds and if the thread hasn't returned it will be killed
        /// </summary>
        public void Shutdown()
		{
			// Setting Stopped first makes the worker leave its one-second pause loop, or its
			// account and message loops at their next state check. Join then waits up to 30
			// seconds.
			_state = Pop3DownloaderStateEnum.Stopped;

            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                // Abort raises ThreadAbortException in the worker, which ends it even though the
                // worker catches exceptions.
                _workerThread.Abort();
            }

            // The UID queue is saved once more after the worker ends, so hashes queued since its
            // last save, such as during a poll cut short by Abort, are kept.
            SaveUIDL();
		}

		#endregion

        #region Init

        private void Init()
		{
            // The list is rebuilt on every Init, so Reload picks up installations and licences
            // that changed since the last start.
            _instances = new List<IInstallation>();

            using (TableInstallation tblInstallation = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation inst in tblInstallation.Installations)
                {
                    using (TableLicense tblLicense = new TableLicense(inst, _dsm))
                    {
                        // Only installations licensed for anti-spam or mail tools are polled.
                        if (tblLicense.HasAntiSpamLicense || tblLicense.HasMailToolsLicense)
                        {
                            _instances.Add(inst);
                        }
                    }
                }
            }

			if(_instances.Count == 0)
			{
                _log.Info("No valid license found for POP3 downloader");
			}
			else
			{
                _log.InfoFormat("{0} instance(s) found for POP3 downloader", _instances.Count);
			}

			// Initialize and start our working thread
			_state = Pop3DownloaderStateEnum.Started;
			// _state must already be Started when the thread starts, because the worker leaves its
			// loops as soon as it sees any other state.
			_workerThread = new Thread(new ThreadStart(DownloadThread));
			_workerThread.Name = "POP3DOWNLOADER";
            _workerThread.Priority = ThreadPriority.Lowest;
			_workerThread.Start();
            _log.Info("POP3 downloader Inited");
		}

        /// <summary>
        /// Reloads Pop3Downloader
        /// Note: This method will perform a Join() on the thread and wait for it to return
        // It will wait for 30 seconds and if the thread hasn't returned it will be killed
        /// </summary>
        public void Reload()
		{
			// Stops the worker the same way as Shutdown, then Init rebuilds the instance list and
			// starts a new thread. The UID queue is not saved or reset here; it stays in memory
			// and the new thread reuses it.
			_state = Pop3DownloaderStateEnum.Stopped;
			if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
			{
				_log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
				// A failed abort is only logged, so Init still runs and a new worker is started.
				try
				{
					_workerThread.Abort();
				}
				catch
				{
					_log.Warn("Failed to kill thread, ignoring...");
				}
			}
			Init();
		}

        #endregion
        #endregion

        #region Main POP3 download thread

		/// <summary>
		/// This is the main working thread
		/// </summary>
		private void DownloadThread()
		{
			_log.InfoFormat("POP3 downloader thread started ({0} instances)", _instances.Count);

            // Each round polls every due account of every installation and then pauses; the loop
            // ends only when _state is no longer Started.
            while (true)
            {
                // Failures outside a single account's session, such as reading a table, are logged
                // here and end the round early; the next round retries after the pause.
                try
                {
                    foreach (IInstallation inst in _instances)
                    {
#pragma warning disable 612,618
                        using (TablePop3 tblPop3 = new TablePop3(inst, _dsm))
#pragma warning restore 612,618
                        {
                            tblPop3.FlushCache();
                            if (Debug)
                            {
                                _log.InfoFormat("Got {0} POP3 entries", tblPop3.Pop3s.Count);
                            }
                            foreach (IPop3 pop3 in tblPop3.Pop3s)
                            {
                                if (Debug)
                                {
                                    _log.InfoFormat("Checking schedule for '{0}' (Last poll:{1})...", pop3.Name, pop3.LastPoll);
                                }
                                bool resetWasDone = false;
                                // PollNow decides whether this account is polled in this round.
                                // When it reports resetWasDone, the table's ResetPollNow is called
                                // before the session starts.
                                if (pop3.PollNow(out resetWasDone))
                                {
                                    if(resetWasDone) tblPop3.ResetPollNow(pop3);

                                    // nDownloadCount counts the messages fetched and routed in
                                    // this session and becomes the poll count. strLastErrorMessage
                                    // stays empty unless the session throws, and that emptiness is
                                    // what marks the poll as successful.
                                    int nDownloadCount = 0;
                                    string strLastErrorMessage = "";
                                    POPClient pop = null;

                                    try
                                    {
                                        _log.InfoFormat("Polling from server {0}...", pop3.Host);
                                        pop = new POPClient(pop3.Host, pop3.Port, pop3.Credentials.UserName, pop3.Credentials.Password, AuthenticationMethod.USERPASS);
                                        // POP3 message numbers run from 1 to the count; with 3
                                        // messages on the server, i takes the values 1, 2 and 3.
                                        int nMessageCount = pop.GetMessageCount();
                                        // Starts at the server count and drops by one for each
                                        // message skipped because its hash is already known; it is
                                        // used only in the summary log line.
                                        int nDeliverCount = nMessageCount;
                                        for (int i = 1; i <= nMessageCount; i++)
                                        {
                                            // make sure we keep track of every message
                                            string uidl = null;
                                            try
                                            {
                                                uidl = pop.GetMessageUID(i);
                                            }
                                            catch(Exception exc)
                                            {
                                                _log.Warn("Failed to get messsage UID, creating new one", exc);
                                                // A fresh GUID stands in for an unreadable UID, so
                                                // such a message gets a new hash on each poll and is
                                                // treated as not yet downloaded.
                                                uidl = Guid.NewGuid().ToString();
                                            }

                                            // The queue stores 32-bit hashes of UIDs rather than
                                            // the UIDs, so a match means only that the hashes are
                                            // equal.
                                            if (!string.IsNullOrEmpty(uidl))
                                            {
                                                // use simple message UID
                                                int hash = uidl.GetHashCode32();

                                                // skip already downloaded messages
                                                //
                                                if (UseUIDLList && UIDList.Contains(hash))
                                                {
                                                    // this one has been downloaded already
                                                    //
                                                    nDeliverCount--;
                                                }
                                                else
                                                {
                                                    // download
                                                    //
                                                    string msg = pop.GetMessage(i, false);
                                                    // An empty message is not delivered, counted,
                                                    // recorded or deleted, so it is fetched again on the
                                                    // next poll.
                                                    if (!string.IsNullOrEmpty(msg))
                                                    {
                                                        // no trailing dot
                                                        if (msg.EndsWith("\r\n.\r\n"))
                                                        {
                                                            // For a message ending in CR LF, dot, CR LF, the
                                                            // last three characters are cut, leaving the CR LF
                                                            // of its last line.
                                                            msg = msg.Substring(0, msg.Length - 3);
                                                        }

                                                        // fix message content if needed
                                                        if(Ensure7bitContent)
                                                        {
                                                            // Ensure7bitContent takes precedence: when it is on,
                                                            // FixCodepage is not applied even if it is enabled.
                                                            msg = StringUtils.Ensure7bitAscii(msg);
                                                        }
                                                        else if (FixCodepage)
                                                        {
                                                            msg = Misc.FixCodepage(msg);
                                                        }

                                                        // With ExtractSender off, or when no From address is
                                                        // found, the sender is the empty address "<>".
                                                        IEmailAddress xsender = ExtractSender ? Misc.ExtractSenderFromHeaders(msg, new EmailAddress("<>")) : new EmailAddress("<>");
                                                        // Without header extraction the account's Recipient
                                                        // is the only recipient; with it, Misc falls back to
                                                        // that same Recipient when no header yields an
                                                        // address.
                                                        List<IEmailAddress> xrecipientList = pop3.ExtractHeader ? Misc.ExtractRecipientFromHeaders(msg, pop3.Recipient) : new List<IEmailAddress>(new IEmailAddress[] { pop3.Recipient });

                                                        if (Debug)
                                                        {
                                                            _log.InfoFormat("Got message", msg);
                                                        }

                                                        // One pickup file is written per allowed recipient,
                                                        // each holding the full message. Recipients outside
                                                        // the allowed domains are dropped. Even when none is
                                                        // allowed, the message is still counted, recorded
                                                        // and possibly deleted from the server.
                                                        foreach (IEmailAddress recipient in xrecipientList)
                                                        {
                                                            if (ExistsInAllowedDomainList(recipient))
                                                            {
                                                                // Each file gets a new GUID name in the Incoming
                                                                // folder, and the optional copy folder gets its own
                                                                // file under a different GUID.
                                                                SavePickupFile(Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Incoming), string.Format("__PPPOP3__{0}.eml", Guid.NewGuid().ToString())), pop3, xsender, recipient, msg);
                                                                if (!string.IsNullOrEmpty(SaveCopyToFolder))
                                                                {
                                                                    SavePickupFile(Path.Combine(SaveCopyToFolder, string.Format("__PPPOP3__{0}.eml", Guid.NewGuid().ToString())), pop3, xsender, recipient, msg);
                                                                }
                                                            }
                                                        }

                                                        // count message as successfully downloaded&routed
                                                        nDownloadCount++;

                                                        // keep UIDL in internal file
                                                        if (UseUIDLList)
                                                        {
                                                            // The hash is queued only after routing. If writing
                                                            // a pickup file throws, the session jumps to the
                                                            // outer catch first, so the message stays unrecorded
                                                            // and undeleted and is fetched again later.
                                                            UIDList.Enqueue(hash);
                                                        }

                                                        // delete message from server if wanted
                                                        if (!pop3.LeaveOnServer)
                                                        {
                                                            if (Debug)
                                                            {
                                                                _log.Info("Deleting message");
                                                            }
                                                            // Under POP3, DELE only marks a message; a server
                                                            // removes marked messages when the session ends with
                                                            // QUIT.
                                                            pop.DeleteMessage(i);
                                                        }
                                                        // The session also ends on a stop request or once i
                                                        // exceeds MaxMessagesPerSession, where -1 means no
                                                        // limit. With a limit of 5, the loop leaves after
                                                        // message 6 has been handled. Skipped and empty
                                                        // messages do not reach this check.
                                                        if (_state != Pop3DownloaderStateEnum.Started || (MaxMessagesPerSession != -1 && i > MaxMessagesPerSession)) break;
                                                    }
                                                }
                                            }
                                        }
                                        _log.InfoFormat("{0} messages downloaded and delivered", nDeliverCount);
                                    }
                                    catch (Exception exc)
                                    {
                                        // Any failure during the session lands here, not just a
                                        // failed connection. Its message marks the poll as failed,
                                        // while messages already handled keep their count.
                                        _log.Error(String.Format("Failed to connect to POP3 server {0}", pop3.Host), exc);
                                        strLastErrorMessage = exc.Message;
                                    }
                                    finally
                                    {
                                        // A disconnect failure is only logged, so the poll info
                                        // below is still written.
                                        try
                                        {
                                            if (pop != null)
                                            {
                                                if (Debug)
                                                {
                                                    _log.InfoFormat("Disconnecting from POP3 server {0}...", pop3.Host);
                                                }
                                                pop.Disconnect();
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            _log.Error(String.Format("Failed to disconnect from POP3 server {0}", pop3.Host), exc);
                                        }
                                    }

                                    // always update poll info regardless of success or not
                                    pop3.LastPoll = DateTime.Now;
                                    // TotalPollCount grows by this session's count whether or not
                                    // the poll failed partway.
                                    pop3.LastPollSuccess = string.IsNullOrEmpty(strLastErrorMessage);
                                    pop3.ErrorMessage = strLastErrorMessage;
                                    pop3.LastPollCount = nDownloadCount;
                                    pop3.TotalPollCount += nDownloadCount;
                                    tblPop3.UpdatePop3PollInfo(pop3);

                                    _log.InfoFormat("Polling from server {0} completed", pop3.Host);

                                    // save uidl every time a poll has been made
                                    SaveUIDL();

                                    // the while should get out ASAP if we should stop
                                    if (_state != Pop3DownloaderStateEnum.Started)
                                    {
                                        // Leaves the account loop; the check after the using block
                                        // then leaves the installation loop.
                                        break;
                                    }
                                }
                            }
                        }
                        if (_state != Pop3DownloaderStateEnum.Started)
                        {
                            break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    _log.Error("Excpetion in POP3 downloader thread", exc);
                }

                // sleep for a while and dont do any other work in the meantime
                //
                DateTime quitTime = DateTime.Now.Add(Settings.Default.POP3DownloadThreadPause);
                // The pause is checked every second, so a stop request ends it within about a
                // second rather than after the full POP3DownloadThreadPause.
                while (DateTime.Now < quitTime && _state == Pop3DownloaderStateEnum.Started)
                {
                    Thread.Sleep(1000);
                }
                
                // check global state
                //
                if (_state != Pop3DownloaderStateEnum.Started) break;
            }

			// Completely done
			_log.Info("POP3 downloader thread stopped");
		}

		#endregion

		#region UIDList

		/// <summary>
		/// Loads the hash queue lazily on first use. It prefers the binary file of 4-byte hashes;
		/// if that is absent, it reads the older text file of one UID per line and hashes each
		/// line. Duplicate hashes are dropped while loading. With UseUIDLList off, the queue stays
		/// empty.
		/// </summary>
		private Queue<int> UIDList
		{
			get
			{
				// only create UIDL when needed
				//
				if (_UIDList == null)
				{
					_UIDList = new Queue<int>();

					if (UseUIDLList)
					{
						string uidlFilename = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.DataPath), "PP4_pop3uidl.dat");
						string oldUidlFilename = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.DataPath), "pop3uidl.txt");
						if (File.Exists(uidlFilename))
						{
							//
							// PP4
							//

							using (FileStream uidlstream = new FileStream(uidlFilename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
							{
								byte[] buf = new byte[4];
								while (uidlstream.Read(buf, 0, 4) > 0)
								{
									// Each record is an Int32 in the machine's byte order,
									// matching what SaveUIDL writes with BitConverter.GetBytes.
									int hash = BitConverter.ToInt32(buf, 0);
									if (!_UIDList.Contains(hash))
									{
										_UIDList.Enqueue(hash);
									}
								}
							}
						}
						else if (File.Exists(oldUidlFilename))
						{
							//
							// PP3
							//

							using (FileStream uidlstream = new FileStream(oldUidlFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								using (StreamReader sr = new StreamReader(uidlstream))
								{
									string strUidl = sr.ReadLine();
									// Reading stops at the first empty line or at end of file.
									while (!string.IsNullOrEmpty(strUidl))
									{
										int hash = strUidl.GetHashCode32();
										if (!_UIDList.Contains(hash))
										{
											_UIDList.Enqueue(hash);
										}
										strUidl = sr.ReadLine();
									}
								}
							}
						}
					}
				}
				return _UIDList;
			}
		}

		/// <summary>
		/// Stores POP3 UIDL information
		/// </summary>
		private void SaveUIDL()
		{
			// Rewrites the whole binary file from the in-memory queue, replacing its old content,
			// so the binary file is the one loaded next time. Nothing is written while the queue
			// was never loaded or the UID list is turned off. Errors are logged rather than
			// thrown, so the worker's poll continues.
			try
			{
				if (UseUIDLList)
				{
					if (_UIDList != null)
					{
						_log.InfoFormat("Saving {0}", "PP4_pop3uidl.dat");
						string filename = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.DataPath), "PP4_pop3uidl.dat");
						using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
						{
							foreach (int hash in _UIDList)
							{
								stream.Write(BitConverter.GetBytes(hash), 0, 4);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				_log.Error(String.Format("Failed to write {0}", "PP4_pop3uidl.dat"), exc);
			}
		}

		#endregion

		#region Local definitions

		/// <summary>
		/// This and the settings below are read through RegistryAccess.GetLMValue on every access,
		/// so a change takes effect at its next read without a Reload. The last argument is the
		/// value used when none is set.
		/// </summary>
		private bool Debug
		{
			get
			{
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3Debug", false);
#pragma warning restore 612,618
            }
		}

        private bool FixCodepage
        {
            get
            {
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3FixCodepage", false);
#pragma warning restore 612,618
            }
        }

		private bool ExtractSender
		{
			get
			{
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3ExtractSender", true);
#pragma warning restore 612,618
            }
		}

        private bool Ensure7bitContent
        {
            get
            {
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3Ensure7bitContent", false);
#pragma warning restore 612,618
            }
        }

        private int MaxMessagesPerSession
        {
            get
            {
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3SessionMaxMsg", -1);
#pragma warning restore 612,618
            }
        }

        private string SaveCopyToFolder
        {
            get
            {
#pragma warning disable 612,618
                return RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3SaveCopyToFolder", "");
#pragma warning restore 612,618
            }
        }

        private bool UseUIDLList
		{
			get
			{
#pragma warning disable 612,618
                // The setting is stored as POP3NoUIDL, so its value is inverted: the UID list is
                // used unless that value is true.
                return !RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3NoUIDL", false);
#pragma warning restore 612,618
            }
		}

        /// <summary>
        /// An empty setting allows every recipient. Otherwise the list is split on '|' and each
        /// entry is compared case-insensitively with the address's EmailDomain. For example,
        /// "a.com|b.com" allows a domain of "B.com". The setting is re-read for each recipient.
        /// </summary>
        private bool ExistsInAllowedDomainList(IEmailAddress emailAddress)
        {

#pragma warning disable 612,618
            string strAllowedDomains = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "POP3AllowedDomainList", "");
#pragma warning restore 612,618
            if (string.IsNullOrEmpty(strAllowedDomains))
            {
                return true;
            }
            else
            {
                foreach (string s in strAllowedDomains.Split("|".ToCharArray()))
                {
                    if (string.Compare(s, emailAddress.EmailDomain, true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Writes X-sender and X-receiver lines, then a folded Received header naming the POP3 host
        /// and this machine, then an X-pp-from-pop3 marker and an optional tag line, followed by
        /// the message unchanged. The StreamWriter uses its default UTF-8 encoding.
        /// </summary>
        private void SavePickupFile(string filename, IPop3 pop, IEmailAddress xsender, IEmailAddress xreceiver, string msg)
        {
            using (FileStream stream = File.Create(filename))
            {
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    sw.WriteLine("X-sender:{0}", xsender.Address);
                    sw.WriteLine("X-receiver:{0}", xreceiver.Address);

                    DateTime now = DateTime.Now;
                    sw.WriteLine("Received: from " + pop.Host + " by " + Environment.MachineName + " with AlbeNix POP3 downloader (8.0);\r\n\t" + String.Format("{0}, {1} {2} {3}",
                        now.GetEnglishDayOfWeek(), now.Day, now.GetEnglishMonthShortName(), now.ToString("yyyy HH:mm:ss zz00")));
                    sw.WriteLine("X-pp-from-pop3:yes");
                    if (pop.Tag != null)
                    {
                        sw.WriteLine("X-pp-add-tag:{0}", pop.Tag.Id);
                    }
                    sw.Write(msg);
                }
            }
        }
        #endregion

        #region Local members

        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;

        /// <summary>
        /// Written by Shutdown and Reload on the caller's thread and polled by the worker as its
        /// stop signal.
        /// </summary>
        private Pop3DownloaderStateEnum _state;
		private Thread _workerThread;
        /// <summary>
        /// Replaced by each Init and read by the worker thread that Init starts.
        /// </summary>
        private List<IInstallation> _instances;

        /// <summary>
        /// Created by the UIDList getter and kept across Reload; SaveUIDL writes nothing while it
        /// is null.
        /// </summary>
        private Queue<int> _UIDList;

        #endregion
    }

	#endregion
}
