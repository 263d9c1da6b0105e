using System;
using System.Configuration;

namespace AlbeNix.Signatures.Client.Outlook._2010.AddIn {
    // The add-in's settings, read from the host's configuration; the server is this machine until
    // the installer names it.
    internal sealed class Settings : ApplicationSettingsBase {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting, SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://127.0.0.1:8026/AlbeNixSignatures/2/ClientAccess")]
        public string AlbeNix_Signatures_Client_Outlook_2010_AddIn_ClientAccessWCF_ClientAccessWCF {
            get { return (string)this["AlbeNix_Signatures_Client_Outlook_2010_AddIn_ClientAccessWCF_ClientAccessWCF"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan ServerTimeout {
            get { return (TimeSpan)this["ServerTimeout"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("1")]
        public int ServerInstanceId {
            get { return (int)this["ServerInstanceId"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("00:00:30")]
        public TimeSpan MonitorThreadPause {
            get { return (TimeSpan)this["MonitorThreadPause"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool LockSignature {
            get { return (bool)this["LockSignature"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("AlbeNix.Signatures.Client.Outlook.2010.AddIn")]
        public string DebugLogName {
            get { return (string)this["DebugLogName"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("AlbeNix.Signatures.Client.Outlook.2010.AddIn.log")]
        public string DebugLogFilename {
            get { return (string)this["DebugLogFilename"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("4DAYS")]
        public string DebugLogMaxSize {
            get { return (string)this["DebugLogMaxSize"]; }
        }
    }
}
