using System;
using System.IO;
using QuariTo.AlbeNix.Signatures.Profiles;
using QuariTo.Logging;

namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn {
    // Started by Outlook: watches the server for the signature of the Windows user Outlook runs as.
    public partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase {
        private static Log _log;
        private Notifier _notifier;
        private Monitor _monitor;

        public ThisAddIn() {
            this.Startup += new EventHandler(ThisAddIn_Startup);
            this.Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }

        public static Log Log {
            get { return _log; }
        }

        private void ThisAddIn_Startup(object sender, EventArgs e) {
            _log = new Log(Settings.Default.DebugLogName, Path.Combine(Path.GetTempPath(), Settings.Default.DebugLogFilename),
                Settings.Default.DebugLogMaxSize, LogFormatEnum.Xml);
            ProfileEx profile = CurrentProfile();
            if (profile == null) {
                _log.WarnFormat("No Windows profile found for '{0}'", Environment.UserName);
                return;
            }
            _notifier = new Notifier();
            _monitor = new Monitor(profile, _notifier);
            _monitor.Start();
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e) {
            if (_monitor != null) {
                _monitor.Dispose();
            }
            if (_notifier != null) {
                _notifier.Dispose();
            }
        }

        // The profile of the Windows account Outlook runs as, as the client service lists them.
        private static ProfileEx CurrentProfile() {
            foreach (Profile profile in new ProfileList()) {
                if (profile.User != null && string.Equals(profile.User.User, Environment.UserName, StringComparison.OrdinalIgnoreCase)) {
                    return profile;
                }
            }
            return null;
        }
    }
}
