/*
 * Runs two anti-spam checks and records each step as items and attributes in a process document
 * tree. SenderCallout.Check reads the MX and SMTP-connection settings and resolves the sender
 * domain's MX records through a configured or default DNS server. It adds a configured generic
 * action when the domain has no MX records, or when no MX host accepts a HELO; an action marked
 * StopProcessing turns the result into Spam. The HELO probe runs on a thread-pool worker,
 * SenderCalloutLookupHandler, which the caller waits for with a timeout through a shared
 * AutoResetEvent and can abandon. RecipientVerification.Check skips DMZ and internal sources
 * unless forced, then asks the enabled lookup points that match the recipient's domain whether the
 * recipient exists.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Dns;
using MxLookup = QuariTo.Dns.MxLookup;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    public class SenderCallout : IDisposable
    {
        #region Fields

        /// <summary>
        /// Used only for warnings about DNS server parsing and MX lookup failures.
        /// </summary>
        private Log _log;
        private ISmtpCommand _cmd;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        /// <summary>
        /// Parent item; each check adds its SENDER_CALLOUT, MX_RECORDS, MX_VERIFICATION and
        /// SMTP_VERIFICATION items directly under it, as siblings.
        /// </summary>
        private IProcessDocumentItem _pdi;
        
        #endregion

        #region Object Lifetime

        public SenderCallout(Log log, ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
        {
            _log = log;
            _cmd = cmd;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns fork.AntiSpamStatus unchanged unless a generic action with StopProcessing fires,
        /// which returns Spam at once. The action list is always created, even on early returns,
        /// and holds at most two actions: one from the MX check and one from the connection check.
        /// </summary>
        public AntiSpamStatusEnum Check(IEmailMessageFork fork, IEmailAddress emailAddress, out List<IGenericAction> action)
        {
            action = new List<IGenericAction>();

            // Created before the try, so the finally block can always record triggered and result,
            // including on early returns.
            IProcessDocumentItem pdiSenderCallout = _pdi.AddItem("SENDER_CALLOUT");
            AntiSpamStatusEnum result = fork.AntiSpamStatus;

            try
            {
                using (StopWatch sw = new StopWatch(pdiSenderCallout))
                {
                    pdiSenderCallout.AddAttribute("emailAddress", emailAddress.Address);
                    // Postmaster senders return before any settings are read; the finally block
                    // records the unchanged status and triggered false.
                    if (emailAddress.IsPostmaster == true)
                    {
                        pdiSenderCallout.AddAttribute("message", "Sender is posmaster. Skipping.");
                        return result;
                    }

                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        IMxLookup mxLookup = null;
                        ISenderConnection smtpConnection = null;
                        ISetting s = null;
                        // A missing setting leaves the matching check disabled; Data is cast
                        // directly, so a value of another type throws out of Check after the
                        // finally block runs.
                        s = ts.GetSettingByName("PPE_AS_MX");
                        if (s != null)
                        {
                            mxLookup = (IMxLookup)s.Data;
                        }

                        s = ts.GetSettingByName("PPE_AS_SMTP");
                        if (s != null)
                        {
                            smtpConnection = (ISenderConnection)s.Data;
                        }

                        // DNS work is done only when at least one check is enabled; otherwise the
                        // status is returned unchanged with nothing triggered.
                        if ((mxLookup != null && mxLookup.Enable == true) ||
                            (smtpConnection != null && smtpConnection.Enable == true))
                        {
                            IPAddress dnsAddress = IPAddress.None;

                            // An empty value selects the default server; a value that is not an IP
                            // literal, such as a host name, also falls back but logs a warning
                            // first.
                            string dnsServer = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_SENDERCALLOUT_DNSSERVER", "");
                            if (String.IsNullOrEmpty(dnsServer) == false)
                            {
                                if (IPAddress.TryParse(dnsServer, out dnsAddress) == false)
                                {
                                    dnsAddress = Utils.GetDnsServer();
                                    _log.WarnFormat("Failed to parse SYS_SENDERCALLOUT_DNSSERVER value '{0}'. Using default DNS server '{1}'.", dnsServer, dnsAddress);
                                }
                            }
                            else
                            {
                                dnsAddress = Utils.GetDnsServer();
                            }

                            MxLookup mx = new MxLookup(dnsAddress);
                            MXRecord[] mxList = null;
                            try
                            {
                                mxList = mx.MXLookup(emailAddress.EmailDomain);
                                // A null result is treated as no records, so the MX check triggers
                                // and the connection probe has no hosts to try.
                                if (mxList == null)
                                {
                                    mxList = new MXRecord[0];
                                }
                            }
                            catch (Exception ex)
                            {
                                // A lookup exception ends the whole check before either test runs,
                                // so no action is added and the status is unchanged.
                                _log.WarnFormat("Failed to lookup domain '{0}'. Error: {1}", emailAddress.EmailDomain, ex.Message);
                                pdiSenderCallout.AddAttribute("message", $"Failed to lookup domain '{emailAddress.EmailDomain}'."); 
                                return result;
                            }

                            // Every record is logged before either test runs, in the order the
                            // lookup returned them.
                            IProcessDocumentItem pdiMxRecords = _pdi.AddItem("MX_RECORDS");
                            pdiMxRecords.AddAttribute("dnsServer", dnsAddress.ToString());
                            foreach (MXRecord r in mxList)
                            {
                                IProcessDocumentItem pdiEntry = pdiMxRecords.AddItem("ENTRY");
                                pdiEntry.AddAttribute("address", r.DomainName);
                                pdiEntry.AddAttribute("preference", r.Preference);
                            }

                            pdiSenderCallout.AddAttribute("checkMx", (mxLookup != null && mxLookup.Enable == true));
                            if (mxLookup != null && mxLookup.Enable == true)
                            {
                                IProcessDocumentItem pdiMx = _pdi.AddItem("MX_VERIFICATION");
                                // Triggers only on an empty list; a domain with one or more MX
                                // records passes this check whatever their preference.
                                pdiMx.AddAttribute("triggered", (mxList.Length == 0));

                                if (mxList.Length == 0)
                                {
                                    // Execute generic action
                                    if (mxLookup.GenericActionId.HasValue == true)
                                    {
                                        using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                        {
                                            IGenericAction g = tga.GetGenericActionByID(mxLookup.GenericActionId.Value);
                                            if (g != null)
                                            {
                                                action.Add(g);
                                            }

                                            // A found action is kept even without StopProcessing,
                                            // and control continues to the connection check; with
                                            // StopProcessing the connection check is skipped.
                                            if (g != null && g.StopProcessing == true)
                                            {
                                                result = AntiSpamStatusEnum.Spam;
                                                return result;
                                            }
                                        }
                                    }

                                }
                            }

                            pdiSenderCallout.AddAttribute("checkConnection", (smtpConnection != null && smtpConnection.Enable == true));
                            if (smtpConnection != null && smtpConnection.Enable == true)
                            {
                                // Falls back to the local host name when the parameter is not set.
                                string heloDomain = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_SENDERCALLOUT_HELO_DOMAIN", System.Net.Dns.GetHostName());

                                IProcessDocumentItem pdiSmtp = _pdi.AddItem("SMTP_VERIFICATION");
                                pdiSmtp.AddAttribute("heloDomain", heloDomain);

                                // The worker sets this event in its finally block, so WaitOne
                                // returns as soon as the probe ends on any path.
                                AutoResetEvent autoEvent = new AutoResetEvent(false);

                                SenderCalloutLookupHandler handler = new SenderCalloutLookupHandler(this, pdiSmtp, mxList, heloDomain, autoEvent); 
                                // The event is also passed as state, but the handler signals
                                // through the reference it received in its constructor.
                                ThreadPool.QueueUserWorkItem((WaitCallback)handler.ExecuteSync, autoEvent);

                                // If the wait times out, the worker is told to stop waiting for
                                // replies, its outcome is ignored, and no action is added for the
                                // connection check.
                                if (!autoEvent.WaitOne(QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.SmtpCalloutTimeout, false))
                                {
                                    // Abandon is only checked while polling for replies, so a
                                    // worker blocked in DNS resolution or Connect keeps running
                                    // after the timeout.
                                    handler.Abandon();
                                    pdiSmtp.AddAttribute("timeout", true);
                                }
                                else
                                {
                                    // Triggered only when the probe finished without an exception
                                    // and no host accepted HELO. If every host answers 554, the
                                    // check triggers. An empty MX list also triggers, because the
                                    // loop never runs. If the first host refuses the connection,
                                    // the exception ends the loop: the error is recorded,
                                    // triggered is false and the remaining hosts are never tried.
                                    bool triggered = ((handler.Result == false) && (String.IsNullOrEmpty(handler.ErrorMessage) == true));
                                    pdiSmtp.AddAttribute("triggered", triggered);
                                    if (String.IsNullOrEmpty(handler.ErrorMessage) == false)
                                    {
                                        pdiSmtp.AddAttribute("error", handler.ErrorMessage);
                                    }

                                    if (triggered == true)
                                    {
                                        // Execute generic action
                                        if (smtpConnection.GenericActionId.HasValue == true)
                                        {
                                            using (TableGenericAction tga = new TableGenericAction(_installation, _dsm))
                                            {
                                                IGenericAction g = tga.GetGenericActionByID(smtpConnection.GenericActionId.Value);
                                                if (g != null)
                                                {
                                                    action.Add(g);
                                                }

                                                if (g != null && g.StopProcessing == true)
                                                {
                                                    result = AntiSpamStatusEnum.Spam;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Derived from the action list, so a StopProcessing return records triggered true
                // together with the Spam result.
                pdiSenderCallout.AddAttribute("triggered", (action.Count > 0));
                pdiSenderCallout.AddAttribute("result", result.ToString());
            }

            return result;
        }
        #endregion

        #region IDisposable members

        public void Dispose()
        {
        }
        #endregion		
    }
    #region shadow classes

    /// <summary>
    /// Runs the HELO probe on a worker thread. Its result fields are written by the worker and read
    /// by the caller only after the event is set.
    /// </summary>
    internal class SenderCalloutLookupHandler
    {
        private AutoResetEvent _resetEvent;

        private IProcessDocumentItem _pdi;
        private MXRecord[] _lookup;
        private string _heloDomain;

        /// <summary>
        /// MinValue until ExecuteSync stamps them; ExecutingTime reads them.
        /// </summary>
        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;

        private object _sender;

        private bool _result;
        private string _errorMessage;
        /// <summary>
        /// Volatile so the worker's polling loop sees an Abandon call made on the caller's thread.
        /// </summary>
        private volatile bool _abandoned;

        public SenderCalloutLookupHandler(object sender, IProcessDocumentItem pdi, MXRecord[] lookup, string heloDomain, AutoResetEvent resetEvent)
        {
            _pdi = pdi;
            _lookup = lookup;
            _heloDomain = heloDomain;
            _resetEvent = resetEvent;
            _sender = sender;

            _result = false;
            _errorMessage = null;
        }

        public object Sender
        {
            get { return _sender; }
        }

        public IProcessDocumentItem ProcessDocumentItem
        {
            get { return _pdi; }
        }

        public MXRecord[] Lookup
        {
            get { return _lookup; }
        }

        public TimeSpan ExecutingTime
        {
            // Zero before the worker finishes, since tStop stays MinValue until the finally block.
            get { return (tStop > tStart) ? (tStop - tStart) : new TimeSpan(0); }
        }

        public bool Result
        {
            get { return _result; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Tells the worker to stop waiting for server replies.
        /// </summary>
        public void Abandon()
        {
            _abandoned = true;
        }

        /// <summary>
        /// Tries the MX hosts in list order and stops at the first one that accepts HELO. Any
        /// exception ends the loop and is kept as ErrorMessage, leaving Result false.
        /// </summary>
        public void ExecuteSync(Object state)
        {
            tStart = DateTime.Now;
            try
            {
                foreach (MXRecord mx in _lookup)
                {
                    if (TryConnect(mx.DomainName) == true)
                    {
                        _result = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
            }
            finally
            {
                tStop = DateTime.Now;
                // Signalled in finally, so a failed probe does not make the caller wait for the
                // full timeout.
                _resetEvent.Set();
            }
        }

        /// <summary>
        /// Resolves the host, connects to port 25 on its first address, expects 220, sends HELO and
        /// expects 250, then sends QUIT. It returns true once HELO is accepted, whatever the reply
        /// to QUIT is. A resolution or connect failure throws to ExecuteSync.
        /// </summary>
        private bool TryConnect(string host)
        {
            // find server address from dns record
            IPHostEntry entry = System.Net.Dns.GetHostEntry(host);
            IPEndPoint ipEnd = new IPEndPoint(entry.AddressList[0], 25);

            // open a connection using the address
            using (Socket socket = new Socket(ipEnd.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
            {
                socket.Connect(ipEnd);

                // connection refused
                if (CheckResponse(socket, 220) == false)
                {
                    return false;
                }

                SendData(socket, string.Format("HELO {0}\r\n", _heloDomain));
                if (CheckResponse(socket, 250) == false)
                {
                    return false;
                }

                SendData(socket, "QUIT\r\n");
                CheckResponse(socket, 221);

                return true;
            }
        }

        /// <summary>
        /// Encode and send data to the remote server
        /// </summary>
        /// <param name="data"></param>
        private void SendData(Socket socket, string data)
        {
            // ASCII encoding replaces any non-ASCII character in the HELO domain with '?'.
            byte[] dataBytes = Encoding.ASCII.GetBytes(data);
            socket.Send(dataBytes, 0, dataBytes.Length, SocketFlags.None);
        }

        /// <summary>
        /// Check the error code coming back from the remote server.
        /// </summary>
        /// <param name="expectedCode"></param>
        private bool CheckResponse(Socket socket, int expectedCode)
        {
            // Polls every 100 ms until the whole reply has arrived; stops when the server closes
            // the connection or the caller has stopped waiting.
            Byte[] bytes = new Byte[1024];
            StringBuilder received = new StringBuilder();
            string response = null;

            // Appends chunks until GetFinalLine sees a complete final line. For example,
            // "250-a\r\n" arriving first yields null, and once "250 ok\r\n" follows, "250 ok" is
            // returned.
            while (response == null)
            {
                while (socket.Available == 0)
                {
                    // A readable socket with no bytes available means the peer has closed the
                    // connection, so waiting stops with false.
                    if (_abandoned || (socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0))
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(100);
                }

                // Reads at most 1024 bytes per pass, even if more is available.
                int count = socket.Receive(bytes, 0, Math.Min(socket.Available, bytes.Length), SocketFlags.None);
                received.Append(Encoding.ASCII.GetString(bytes, 0, count));
                response = GetFinalLine(received.ToString());
            }

            // The first three characters must be digits; a shorter or non-numeric final line
            // throws, and ExecuteSync records that as the error.
            int responseCode = Convert.ToInt32(response.Substring(0, 3));

            if (responseCode == expectedCode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the final line of a complete reply, or null while more lines are expected.
        /// </summary>
        private static string GetFinalLine(string text)
        {
            // Takes the last newline-terminated line. For "250-a\r\n250 b\r\n" the last newline
            // ends "250 b", which is returned. Text with no newline yet returns null.
            int end = text.LastIndexOf('\n');
            if (end < 0)
            {
                return null;
            }

            // When the text holds only one line, LastIndexOf returns -1 and the line starts at 0.
            int start = end > 0 ? text.LastIndexOf('\n', end - 1) + 1 : 0;
            string line = text.Substring(start, end - start).TrimEnd('\r');
            // A hyphen after the three-digit code marks a continuation line, so more lines are
            // still expected.
            if (line.Length >= 4 && line[3] == '-')
            {
                return null;
            }

            return line;
        }

    }
    #endregion    

    public partial class RecipientVerification : IDisposable
    {
        #region Fields

        private Log _log;
        private ISmtpCommand _cmd;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        private IProcessDocumentItem _pdi;
        #endregion

        #region Method

        public RecipientVerification(Log log, ISmtpCommand cmd, IDataSessionManager dsm, IInstallation installation, IProcessDocumentItem pdi)
        {
            _log = log;
            _cmd = cmd;
            _dsm = dsm;
            _installation = installation;
            _pdi = pdi;
        }

        /// <summary>
        /// Returns true only when at least one enabled lookup point covers the recipient's domain
        /// and none of them finds the recipient. Skipped sources, a missing harvest setting or no
        /// matching point all give false.
        /// </summary>
        public bool Check(IEmailMessageFork fork, IAlbeNixUser user)
        {
            IProcessDocumentItem pdiRecipientVerifcation = _pdi.AddItem("RECIPIENT_VERIFICATION");

            bool rejected = false;

            try
            {
                using (StopWatch sw = new StopWatch(pdiRecipientVerifcation))
                {
                    // Forcing the general check also forces checks for internal addresses.
                    bool forceCheck = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FORCE_RECIPVER", false);
                    bool forceCheckInternalIP = forceCheck || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ANTISPAM_RECIPVER_CHECK_INTERNALIP", false);

                    if (_cmd.FromDMZ && !forceCheck)
                    {
                        pdiRecipientVerifcation.AddAttribute("message", "IP Address is DMZ");
                        return rejected;
                    }

                    if (IpUtils.IsInternal(_cmd.IpAddress) && !forceCheckInternalIP)
                    {
                        pdiRecipientVerifcation.AddAttribute("message", "IP Address is internal");
                        return rejected;
                    }

                    // Only recorded; finding the address in the address book does not change the
                    // result.
                    if (_cmd.AddressBook != null && _cmd.AddressBook.IsAddressbook)
                    {
                        pdiRecipientVerifcation.AddAttribute("foundIn", "addressBook");
                    }
                    
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        // Without this setting nothing is looked up and the recipient is not
                        // rejected.
                        ISetting s = ts.GetSettingByName("PPE_AS_HARVEST");
                        if (s != null)
                        {
                            IAddressHarvest harvest = (IAddressHarvest)s.Data;
                            pdiRecipientVerifcation.AddAttribute("harvestProtectionEnabled", harvest.Enable);
                            
                            pdiRecipientVerifcation.AddAttribute("checked", true);
                            pdiRecipientVerifcation.AddAttribute("emailAddress", user.EmailAddress.Address);

                            bool foundDomain = false;
                            bool found = false;

                            foreach (IRecipientLookup lookup in harvest.LookupPoints)
                            {
                                IProcessDocumentItem pdiLookup = _pdi.AddItem("LOOKUP_POINT");
                                pdiLookup.AddAttribute("enabled", lookup.Enabled);
                                pdiLookup.AddAttribute("anyDomain", lookup.AnyDomain);
                                // Domain is read only for points not marked AnyDomain.
                                pdiLookup.AddAttribute("domain", lookup.AnyDomain? "": lookup.Domain.Value);

                                if (lookup.Enabled == true && 
                                    (lookup.AnyDomain == true || lookup.Domain.Match(user.EmailAddress.EmailDomain)))
                                {
                                    foundDomain = true;
                                    try
                                    {
                                        // A point that does not find the recipient leaves found
                                        // false, and the loop moves on to the next matching point.
                                        found = RecipientLookup(user, lookup, pdiLookup);
                                    }
                                    catch (Exception ex)
                                    {
                                        _log.Error("RecipientVerification.Check: Failed to perform recipient lookup", ex);
                                        pdiLookup.AddAttribute("error", ex.ToString());
                                        // Recipient lookup error occured assume recipient was found to avoid false harvesting
                                        // attacks positives.
                                        found = true;
                                    }
                                    pdiLookup.AddAttribute("found", found);
                                    if (found == true)
                                    {
                                        break;
                                    }
                                }
                            }

                            // For example, two matching points that both return false give true,
                            // while no matching point gives false even though nothing was found.
                            rejected = (foundDomain == true) && (found == false);
                            // Potential harvesting attack
                            if (rejected == true && harvest.Enable == true && harvest.Threshold > 0 && _cmd.RejectRecipientCount + 1 >= harvest.Threshold)
                            {
                                pdiRecipientVerifcation.AddAttribute("harvestProtectionTriggered", true);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Records the outcome on every path, including the DMZ and internal-address
                // returns, where it is false.
                pdiRecipientVerifcation.AddAttribute("triggered", rejected);
            }

            return rejected;
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
