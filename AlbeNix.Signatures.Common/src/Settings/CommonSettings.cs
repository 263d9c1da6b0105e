/*
 * Holds process-wide settings as static fields: the over-licence policy, plus one object each for
 * Office 365, Google Apps and other options. Each settings object loads itself in its constructor
 * from AlbeNix.Signatures.Common.dll.config. That file sits in the folder the registry gives as
 * the Outbound installation path. So when CommonSettings is initialized, the file is read three
 * times and the registry value must be readable. An exception thrown there reaches callers wrapped
 * in a TypeInitializationException.
 */
using System;
using QuariTo.Common;
using System.IO;

namespace QuariTo.AlbeNix.Signatures.Common.Settings
{
    public static class CommonSettings
    {
        /// <summary>
        /// A public, writable static field, so any code can change the policy for the whole
        /// process.
        /// </summary>
        public static OverLicenseProcessingTypeEnum OverlicenseProcessType = OverLicenseProcessingTypeEnum.RemoveRandomUsers;
        
        public static Office365Settings Office365 = new Office365Settings(); 
        public static GoogleAppsSettings GoogleApps = new GoogleAppsSettings();
        public static OtherSettings Default = new OtherSettings();
    } 

    /// <summary>
    /// Settings filled by SettingLoader from AlbeNix.Signatures.Common.dll.config in the
    /// install folder.
    /// </summary>
    public class OtherSettings 
    {
        public string ProductTypeName { get; set; }

        public string AdministrationLogName { get; set; }
        public string AdministrationLogFilename { get; set; }
        public string AdministrationLogMaxSize { get; set; }
        public int RemotePort { get; set; }
        public string ConfigurationPipeName { get; set; }
        public string LocalComputerName { get; set; }
        public int MaxEventEntries { get; set; }
        public Int16 AlbeNixVersion { get; set; }
        public string EngineRequestFormatting { get; set; }
        public string DataManagerServiceName { get; set; }
        public bool UseNetSecurity { get; set; }
        public string AdministrationLogFormat { get; set; }
        public TimeSpan EngineProcessorThreadPause { get; set; }
        public string EngineProcessorThreadPriority { get; set; }
        public Boolean EnableWCFOutlookAccess { get; set; }
        public string WCFOutlookUrl { get; set; }
        public Int32 WCFOutlookPort { get; set; }
        public string WCFOutlookClass { get; set; }
        public string OutlookHtmlImageBasePath { get; set; }

        public string UpdateProxyUrl { get; set; }
        public string UpdateProxyUser { get; set; }
        public string UpdateProxyPassword { get; set; }

        public bool ClearEventOnStartup {get;set;}

        /// <summary>
        /// Loads into this instance through SettingLoader, passing the type and this object.
        /// Properties the loader leaves alone keep their defaults, such as null, 0, false or
        /// TimeSpan.Zero.
        /// </summary>
        public OtherSettings() 
        {
            string path = Path.Combine( ProductInformation.GetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath), "AlbeNix.Signatures.Common.dll.config");
            SettingLoader.Load(path, typeof(OtherSettings), this); 
        }
    }
}
