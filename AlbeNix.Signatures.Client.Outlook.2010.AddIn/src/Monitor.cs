/*
 * Runs a background polling loop that asks a web service for signature updates for one Outlook
 * profile, applies any update it receives and confirms it back to the server. Start launches the
 * thread, while Stop and Dispose only clear a flag that the loop checks about once a second. Each
 * pass calls CheckForSignature, which sends the last-applied timestamp and, on a non-empty reply,
 * applies the signatures, confirms them and stores the reply's timestamp both in memory and in the
 * current-user registry. A true result from a pass shows a balloon message through the notifier,
 * if one was supplied.
 */
using System;
using System.Text;
using System.Globalization;
using System.Threading;

using QuariTo.Registry;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Profiles;
using QuariTo.AlbeNix.Signatures.Common;
using AlbeNix.Signatures.Client.Outlook._2010.AddIn.ClientAccessWCF;

namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn {
    public class Monitor : IDisposable {
        /////////////////////////////////////////////////////////////////////
        // Private Variables
        /////////////////////////////////////////////////////////////////////
        private ProfileEx _profile;
        private Thread _mainThread;
        private Notifier _notifier;
        /// <summary>
        /// MinSupportedDateTime works as a "not loaded yet" marker: while the field holds it,
        /// LastUpdated reads the registry instead.
        /// </summary>
        private DateTime _lstUpdated = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
        private bool _started = false;

        /////////////////////////////////////////////////////////////////////
        // CTOR
        /////////////////////////////////////////////////////////////////////
        public Monitor(ProfileEx profile, Notifier notifier) {
            _profile = profile;
            _notifier = notifier;
            // The thread is created here but only started in Start, and a Thread object can be
            // started once only, so Start cannot be called again after Stop.
            _mainThread = new Thread(new ThreadStart(ThreadEntryPoint));
            _mainThread.IsBackground = true; // When the application exits, this thread will be terminated...
            _mainThread.Name = "MONITOR";
        }

        /////////////////////////////////////////////////////////////////////
        // Public Methods
        /////////////////////////////////////////////////////////////////////
        public void Dispose() {
            Stop();
        }

        public void Start() {
            // The flag is set before the thread starts, so the loops below do not see false and
            // exit straight away.
            _started = true;
            _mainThread.Start();
        }

        public void Stop() {
            // Nothing waits for the thread here. A pass that is inside a web call keeps running
            // until that call returns or times out, and only then sees the flag.
            _started = false;
        }

        public void ThreadEntryPoint() {
            try {
                ThisAddIn.Log.InfoFormat("Profile [{0},{1},{2},{3}]", _profile.User, _profile.EmailAddress, _profile.OutlookVersion, _profile.SignaturesPath);

                // This 'cheaper' than a WaitHandle...
                DateTime until = DateTime.Now.Add(new TimeSpan(0, 0, 5));
                // This first five-second delay is checked each second, so a Stop during it ends
                // the thread without ever contacting the server.
                while ( (DateTime.Now < until) && (_started == true) ) {
                    Thread.Sleep(1000);
                }

                // The flag is checked before and after each check, so a Stop that arrives during a
                // web call skips both the notification wait and the next pause.
                do {
                    if (_started == false) { break; }

                    // Check for updated signatures...
                    if (CheckForSignature()) {
                        if (_notifier != null) {
                            _notifier.DisplayMessage(ResourceUtils.GetString("PP4_OUTLOOK2007_ADDIN_NOTIFICATIONICON_BALOON_NEWSIGNATURE"), false);
                        }
                    }

                    if (_started == false) { break; }

                    // wait for a while...
                    until = DateTime.Now.Add(Settings.Default.MonitorThreadPause);
                    // The pause comes from MonitorThreadPause and passes in one-second sleeps. A
                    // ten-minute pause, for example, is about 600 sleeps, and a Stop is noticed
                    // within about a second.
                    while ((DateTime.Now < until) && (_started == true)) {
                        Thread.Sleep(1000);
                    }
                } while (_started == true);
            } catch (Exception ex) {
                // Any exception that reaches this point ends the loop for good. CheckForSignature
                // catches its own errors, so this mostly covers the logging and notifier calls.
                ThisAddIn.Log.Error("Error in monitor thread", ex);
            }
        }

        public bool CheckForSignature() {
            ClientAccessWCF.ClientAccessWCF client;
            string rawClientUpdate;
            IClientUpdate update;

            try {
                ThisAddIn.Log.DebugFormat("Checking for updated signature ({0}/{1}/{2}/{3})", _profile.User, _profile.EmailAddress, _profile.Sid, _profile.OutlookVersion.ToString());

                client = new ClientAccessWCF.ClientAccessWCF();
                client.Url = Settings.Default.AlbeNix_Signatures_Client_Outlook_2010_AddIn_ClientAccessWCF_ClientAccessWCF;
                // The timeout is given in milliseconds, so a 30-second ServerTimeout becomes
                // 30000.
                client.Timeout = System.Convert.ToInt32(Settings.Default.ServerTimeout.TotalMilliseconds);
                // The last-updated time is sent as 14 digits with no separators, year first, which
                // is the same format used for the registry value.
                rawClientUpdate = client.GetClientUpdatesWCF(System.Environment.MachineName,
                                                                                  _profile.User.ToString(),
                                                                                  _profile.Sid,
                                                                                  (_profile.EmailAddress != null) ? _profile.EmailAddress.Address : "",
                                                                                  (int)_profile.OutlookVersion,
                                                                                  true,
                                                                                  Settings.Default.ServerInstanceId,
                                                                                  true,
                                                                                  LastUpdated.ToString("yyyyMMddHHmmss"));
                // A null or empty reply means there is nothing new. The method then skips the
                // apply and confirm steps and returns false.
                if (String.IsNullOrEmpty(rawClientUpdate) == false) {
                    update = new ClientUpdate(rawClientUpdate);
                    _profile.ApplySignatures(update, Settings.Default.LockSignature);
                    ThisAddIn.Log.DebugFormat("Aplying new signature rule '{0}' {1}...", update.RuleName, (Settings.Default.LockSignature ? "(Locking signature)" : "(Not locking signature)"));

                    // Confirm back to the server...
                    bool confirmed = false;
                    client.ConfirmClientUpdatedWCF(System.Environment.MachineName,
                                                                 _profile.User.ToString(),
                                                                 _profile.Sid,
                                                                 (_profile.EmailAddress != null) ? _profile.EmailAddress.Address : "",
                                                                 (int)_profile.OutlookVersion,
                                                                 true,
                                                                 Settings.Default.ServerInstanceId,
                                                                 true,
                                                                 update.LastUpdated.ToString("yyyyMMddHHmmss"),
                                                                 out confirmed,
                                                                 out confirmed);
                    ThisAddIn.Log.DebugFormat("Event recorded", new object[] { });

                    // Record that we checked for an update...
                    LastUpdated = update.LastUpdated;
                    // The new timestamp has already been stored whether confirmed comes back true
                    // or false, so a false result here does not cause the update to be fetched
                    // again.
                    return confirmed;
                }
            } catch (Exception ex) {
                ThisAddIn.Log.Error("Error while checking for signature update", ex);
            }
            // Both the no-update case and the error case end here and return false.
            return false;
        }

        public DateTime LastUpdated {
            get {
                // The registry result is not cached in the field. Until a value is set, each read
                // goes to the registry and falls back to the earliest supported date, so a profile
                // with no stored value asks for every update.
                if (_lstUpdated != CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime) {
                    return _lstUpdated;
                }
                return DateTimeUtils.StrDateToDate(RegistryAccess.GetCUValue(ProductTypeEnum.Outlook, "SignatureLastUpdated", CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime.ToString("yyyyMMddHHmmss")));
            }
            set {
                try {
                    _lstUpdated = value;
                    // The field is assigned before the registry write, so a failed write still
                    // leaves the value correct in memory for the rest of the session.
                    RegistryAccess.SetCUValue(ProductTypeEnum.Outlook, "SignatureLastUpdated", value.ToString("yyyyMMddHHmmss"));
                } catch (Exception ex) {
                    ThisAddIn.Log.Warn("Failed to store last updated registry value", ex);
                }
            }
        }
    }
}
