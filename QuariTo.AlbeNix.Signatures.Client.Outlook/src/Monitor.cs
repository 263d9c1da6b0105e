/*
 * Runs one background thread that asks the server for signature updates for each logged-on Outlook
 * profile, applies any update it receives, confirms it, and remembers the update time per profile.
 * It waits a startup pause, logs the profiles once, then loops with a pause between passes. The
 * loop ends when Client.State is no longer Started, so Client must set that state before this
 * thread finishes its startup pause. An error in one pass is logged and the next pass still runs.
 */
using System.Globalization;
using System.Threading;
using QuariTo.Common;
using QuariTo.Logging;
using DataManagerStateEnum = QuariTo.DataManager.DataManagerStateEnum;
using QuariTo.AlbeNix.Signatures.Client.Outlook.ClientAccessWCF;
using QuariTo.AlbeNix.Signatures.Client.Outlook.Properties;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Profiles;

namespace QuariTo.AlbeNix.Signatures.Client.Outlook {
    public class Monitor {
        #region Private Fields

        private Log _log;

        /// <summary>
        /// Timestamp sent for any profile with no entry yet: the earliest date the current calendar
        /// supports.
        /// </summary>
        private System.DateTime _lastUpdated;

        /// <summary>
        /// Last update time per profile key, changed only after an update is applied and confirmed;
        /// it lives only in memory, so a restart sends the earliest date again.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.DateTime> _lastUpdatedByProfile = new System.Collections.Generic.Dictionary<string, System.DateTime>();

        private System.Threading.Thread _main;

        #endregion

        #region Constructors & Destructors

        public Monitor(Log log) {
            _log = log;
            _lastUpdated = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            // A background thread, so it does not keep the process alive once the service ends.
            _main = new Thread(Start);
            _main.Name = "MONITOR";
            _main.IsBackground = true;
            _main.Start();
        }
        #endregion

        #region Business Logic Methods

        #region Private Methods

        private void Start() {
            try {
                _log.InfoFormat("Monitor thread started ({0})", Settings.Default.AlbeNix_Signatures_Client_Outlook_ClientAccessWCF_ClientAccessWCF);
                // The pause comes from settings before profiles are listed; the first loop only
                // logs each profile, and polling starts below.
                System.Threading.Thread.Sleep(Settings.Default.StartupPause);
                
                // Log profiles
                foreach (Profile profile in new ProfileList()) {
                    _log.InfoFormat("Profile [{0},{1},{2},{3},{4}]", profile.User, profile.EmailAddress, profile.OutlookVersion, profile.SignaturesPath, profile.LoggedOn);
                }
                do {
                    // Start monitor
                    try {
                        foreach (Profile profile in new ProfileList()) {
                            // Skips profiles that are logged off, have no user, have no Outlook
                            // version, or whose profile folder is missing.
                            if ((profile.LoggedOn == true) && (profile.User != null) && (profile.OutlookVersion != OutlookVersionEnum.None) && 
                                    (System.IO.Directory.Exists(profile.ProfilePath) == true)) {
                                _log.DebugFormat("Checking for updated signature ({0}/{1}/{2}/({3}))", profile.User, profile.EmailAddress, profile.Sid, profile.OutlookVersion.ToString());
                                if (Settings.Default.UseSOAP == true) {
                                    
                                    // Get ClientUpdate from server via SOAP
                                    string profileKey = profile.User.ToString() + "|" + profile.Sid + "|" + ((profile.EmailAddress == null) ? "" : profile.EmailAddress.Address) + "|" + profile.OutlookVersion.ToString();
                                    // The key joins user, SID, email address (empty if there is
                                    // none) and Outlook version with '|', for example user u1, SID
                                    // s1, no email and version V gives "u1|s1||V".
                                    System.DateTime profileLastUpdated;
                                    if (_lastUpdatedByProfile.TryGetValue(profileKey, out profileLastUpdated) == false) {
                                        profileLastUpdated = _lastUpdated;
                                    }
                                    // A new proxy is made for each profile on each pass; the
                                    // timeout setting is turned into milliseconds, so 30 seconds
                                    // becomes 30000.
                                    ClientAccessWCF.ClientAccessWCF clientAccess = new ClientAccessWCF.ClientAccessWCF();
                                    clientAccess.Timeout = System.Convert.ToInt32(Settings.Default.ServerTimeout.TotalMilliseconds);
                                    // The timestamp is sent as 14 digits (four-digit year, then
                                    // month, day, 24-hour hour, minute and second) in local time
                                    // with no time zone.
                                    string clientUpdateContent = clientAccess.GetClientUpdatesWCF(System.Environment.MachineName, 
                                            profile.User.ToString(), profile.Sid, (profile.EmailAddress == null) ? "" : profile.EmailAddress.Address, 
                                            (int) profile.OutlookVersion, true, 
                                            Settings.Default.ServerInstanceId, true,
                                            profileLastUpdated.ToString("yyyyMMddHHmmss"));
                                    
                                    // If we got content then apply it
                                    if (string.IsNullOrEmpty(clientUpdateContent) == false)
                                    {
                                        // A null or empty reply means there is nothing to apply,
                                        // and the stored time for the profile stays as it was.
                                        _log.DebugFormat("Got XML result ({0} bytes)", clientUpdateContent.Length);
                                        IClientUpdate clientUpdate = new ClientUpdate(clientUpdateContent);

                                        _log.DebugFormat("Aplying new signature rule '{0}' {1}...", clientUpdate.RuleName, LockSignature ? "(Locking signature)" : "(Not locking signature)");
                                        // LockSignature is read again here; if reading the setting
                                        // throws, the property returns true.
                                        profile.ApplySignatures(clientUpdate, LockSignature);
                                        _log.DebugFormat("Application complete");

                                        // Confirm the update with the server
                                        bool eventId;
                                        clientAccess.ConfirmClientUpdatedWCF(System.Environment.MachineName, profile.User.ToString(), 
                                            profile.Sid, (profile.EmailAddress == null) ? "" : profile.EmailAddress.Address, 
                                            (int) profile.OutlookVersion, true, Settings.Default.ServerInstanceId, true,
                                            clientUpdate.LastUpdated.ToString("yyyyMMddHHmmss"), out eventId, out eventId);
                                        _log.DebugFormat("Event recorded");
                                        // Reached only when apply and confirm have both succeeded;
                                        // if either throws, the key keeps its old time and the
                                        // same update is requested on the next pass.
                                        _lastUpdatedByProfile[profileKey] = clientUpdate.LastUpdated;
                                    }
                                }
                                else {
                                    // When SOAP is turned off, every pass fails here and the catch
                                    // below logs it.
                                    throw new System.NotImplementedException("Only SOAP transport supported");
                                }
                            }
                        }
                    }
                    catch (System.Exception ex) {
                        // One failing profile ends the rest of this pass, but the outer loop goes
                        // on to the next pass.
                        Client.Log.Error(ex.Message, ex);
                    }
                    
                    // Sleep monitor
                    System.DateTime endSleep = System.DateTime.Now.Add(Settings.Default.MonitorThreadPause);
                    // Sleeps in one-second steps so a stop is seen within about a second and not
                    // only after the full pause.
                    while ((System.DateTime.Now < endSleep) && (Client.State == DataManagerStateEnum.Started)) {
                        System.Threading.Thread.Sleep(1000);
                    }
                } while (Client.State == DataManagerStateEnum.Started);
                _log.Info("Monitor thread stopped");
            }
            catch (System.Exception ex) {
                Client.Log.Fatal(ex.Message, ex);
            }
        }
        #endregion

        #endregion

        #region Registry Values Accessor Methods

        /// <summary>
        /// Falls back to locking the signature if reading the setting throws.
        /// </summary>
        private bool LockSignature {
            get{
                try {
                    return Settings.Default.LockSignature;
                } catch {
                    return true;
                }
            }
        }
        #endregion

    }
}
