/*
 * Exposes the program's application-scoped configuration as typed, read-only properties on one
 * shared instance reached through Settings.Default. Each getter passes its own property name to
 * the base class indexer. The settings provider fills that value from the executable's
 * configuration file, and if a key is missing it falls back to the text in the property's
 * DefaultSettingValueAttribute, converted to the declared type. The groups cover pipe sizes and
 * pauses, ESE-prefixed storage tuning with per-database name lists, debug logging, remoting
 * registrations held as several equal-length string lists, listener ports and performance
 * monitoring. No property has a setter, and Save on ApplicationSettingsBase does not write
 * application-scoped values, so callers can only read these values.
 */
namespace QuariTo.DataManager.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once by the static initializer and wrapped by
        /// ApplicationSettingsBase.Synchronized, so every caller of Default gets the same wrapper
        /// object, and reads from several threads are serialized through it. The cast back to
        /// Settings is needed because Synchronized is declared to return the base settings type.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Returns the static field directly with no null check. The field is assigned by the type
        /// initializer before any static member can run, so Default never returns null.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        /// <summary>
        /// Declared uint, so the configured text must parse as a non-negative whole number, and the
        /// default text 200 becomes 200u. ApplicationScopedSetting keeps the value fixed at
        /// runtime. DebuggerNonUserCode, which appears on every getter in this class, lets the
        /// debugger step over the getter when Just My Code is on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public uint NumberOfPipes {
            get {
                // The indexer returns object, and the cast here unboxes it, which works only
                // because the provider has already converted the stored value to uint. If the
                // property type changes, the cast must change with it, or the first read throws
                // InvalidCastException. The key string must match the property name exactly, or
                // the indexer throws SettingsPropertyNotFoundException at runtime rather than
                // failing at compile time. Every getter below follows this same pattern.
                return ((uint)(this["NumberOfPipes"]));
            }
        }
        
        /// <summary>
        /// Unsigned like NumberOfPipes, with a default of 512. A negative number in the
        /// configuration file cannot be converted into this type.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("512")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint PipeOutBuffer {
            get {
                return ((uint)(this["PipeOutBuffer"]));
            }
        }
        
        /// <summary>
        /// Shares the 512 default and the unsigned type with PipeOutBuffer, so the two sizes start
        /// out equal. This class does not require them to stay equal.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("512")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint PipeInBuffer {
            get {
                return ((uint)(this["PipeInBuffer"]));
            }
        }
        
        /// <summary>
        /// Unlike the two buffer sizes, this is a signed int, which is what allows its default of
        /// -1 to load at all; a uint setting could not hold a negative value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int PipeMaxReadBytes {
            get {
                return ((int)(this["PipeMaxReadBytes"]));
            }
        }
        
        /// <summary>
        /// Plain int with a default of 1000. No unit is attached here, so any unit comes only from
        /// the code that reads the value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int PipeStartSleep {
            get {
                return ((int)(this["PipeStartSleep"]));
            }
        }
        
        /// <summary>
        /// Same 1000 default as PipeStartSleep and NoSessionAvailablePause. Each of the three is
        /// read independently, so changing one leaves the others unchanged.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NoPipeAvailablePause {
            get {
                return ((int)(this["NoPipeAvailablePause"]));
            }
        }
        
        /// <summary>
        /// Read as a bool from the text True. The bool conversion ignores case, so True, true and
        /// TRUE in the configuration file all give the same result.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ESECircularLog {
            get {
                return ((bool)(this["ESECircularLog"]));
            }
        }
        
        /// <summary>
        /// ESE-prefixed ints, this one and those below, are read as plain Int32 with no range check
        /// in this class. Any text that parses as an int is accepted, including zero and negative
        /// numbers.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4096")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxVerPages {
            get {
                return ((int)(this["ESEMaxVerPages"]));
            }
        }
        
        /// <summary>
        /// Returned as the raw configured string, with no conversion or checking.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AlbeNixEmail8")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProductTypeName {
            get {
                return ((string)(this["ProductTypeName"]));
            }
        }
        
        /// <summary>
        /// The default of 3 matches the three entries in each default of PipeManagerNames,
        /// ESEDBNames and ESEInstanceNames. Nothing in this class checks that a configured count
        /// and those list lengths still agree.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public uint NumberOfPipeManagers {
            get {
                return ((uint)(this["NumberOfPipeManagers"]));
            }
        }
        
        /// <summary>
        /// List defaults are XML-serialized string arrays that the provider turns into a
        /// StringCollection when the setting is first loaded. The three default names here are in a
        /// fixed order, and ESEDBNames and ESEInstanceNames list their three defaults in the same
        /// order.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>RESDATA</string>
  <string>RESHISTORY</string>
  <string>RESEVENTS</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection PipeManagerNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PipeManagerNames"]));
            }
        }
        
        /// <summary>
        /// Three database file names whose order follows PipeManagerNames, so the first name here
        /// sits at the same index as the first pipe manager name. A configured list with a
        /// different length or order breaks that alignment without any error here.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>AlbeNixEmail.edb</string>
  <string>AlbeNixHistory.edb</string>
  <string>AlbeNixEvents.edb</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ESEDBNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ESEDBNames"]));
            }
        }
        
        /// <summary>
        /// Three instance names in the same index order as PipeManagerNames and ESEDBNames. Index 0
        /// of all three lists starts at the first entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>ConfigInstance</string>
  <string>HistoryInstance</string>
  <string>EventsInstance</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ESEInstanceNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ESEInstanceNames"]));
            }
        }
        
        /// <summary>
        /// File name kept as a plain string. Its extension agrees with the Xml default of
        /// DebugLogFormat, but this class does not link the two.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QuariTo.DataManager.xml")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogFilename {
            get {
                return ((string)(this["DebugLogFilename"]));
            }
        }
        
        /// <summary>
        /// Plain string, returned unchanged.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QuariTo.DataManager")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogName {
            get {
                return ((string)(this["DebugLogName"]));
            }
        }
        
        /// <summary>
        /// Stored as text with a unit suffix. This class does not convert 100MB into a byte count,
        /// so the value reaches its reader as the string "100MB".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100MB")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogMaxSize {
            get {
                return ((string)(this["DebugLogMaxSize"]));
            }
        }
        
        /// <summary>
        /// Plain string, returned as configured.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QuariTo Data Manager")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ESEEventSource {
            get {
                return ((string)(this["ESEEventSource"]));
            }
        }
        
        /// <summary>
        /// Int setting with a default of 1024, read without any bounds check.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESELogBuffers {
            get {
                return ((int)(this["ESELogBuffers"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 5120. No unit is attached in this class.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5120")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESELogFileSize {
            get {
                return ((int)(this["ESELogFileSize"]));
            }
        }
        
        /// <summary>
        /// Default of 1024, the same as ESELogBuffers, though the two settings are independent.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxCursors {
            get {
                return ((int)(this["ESEMaxCursors"]));
            }
        }
        
        /// <summary>
        /// Default of 256, equal to the ESEMaxSessions default. Changing one does not change the
        /// other.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxOpenTables {
            get {
                return ((int)(this["ESEMaxOpenTables"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 100, read as configured.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxTemporaryTables {
            get {
                return ((int)(this["ESEMaxTemporaryTables"]));
            }
        }
        
        /// <summary>
        /// Defaults to 0. As an int, the configuration file can also give it a negative value,
        /// which this class does not reject.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEPageTempDBMin {
            get {
                return ((int)(this["ESEPageTempDBMin"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 256, read without any bounds check.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("256")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxSessions {
            get {
                return ((int)(this["ESEMaxSessions"]));
            }
        }
        
        /// <summary>
        /// Three entries by default: a file path first, then 0 in the other two slots.
        /// RequestProcessorNamespace has the same three-slot shape, and both match the three-entry
        /// pipe manager lists in length. The 0 entries stay strings and are not converted to
        /// numbers here.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Engine\bin\Debug\AlbeNix.Email.Engine.dll</string>
  <string>0</string>
  <string>0</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RequestProcessors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RequestProcessors"]));
            }
        }
        
        /// <summary>
        /// Holds a fully qualified type name in the first slot and 0 in the other two, so the type
        /// name sits at index 0, the same index as the path in RequestProcessors.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>QuariTo.DataManager.Processor.RequestProcessor</string>
  <string>0</string>
  <string>0</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RequestProcessorNamespace {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RequestProcessorNamespace"]));
            }
        }
        
        /// <summary>
        /// Same 1000 default as NoPipeAvailablePause, stored as a separate setting.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NoSessionAvailablePause {
            get {
                return ((int)(this["NoSessionAvailablePause"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 4096, read as configured with no check that it is a power of two
        /// or in any range.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4096")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEDatabasePageSize {
            get {
                return ((int)(this["ESEDatabasePageSize"]));
            }
        }
        
        /// <summary>
        /// Defaults to 0 and is kept apart from ESECacheSizeMin and ESECacheSizeMax. This class
        /// relates none of the three to the others.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESECacheSize {
            get {
                return ((int)(this["ESECacheSize"]));
            }
        }
        
        /// <summary>
        /// Int with a large numeric default. This class does not compare it with ESECacheSizeMin,
        /// so a configured minimum above the maximum loads without error.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("384708")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESECacheSizeMax {
            get {
                return ((int)(this["ESECacheSizeMax"]));
            }
        }
        
        /// <summary>
        /// Default of 100, well below the ESECacheSizeMax default, but this class does not enforce
        /// that ordering.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESECacheSizeMin {
            get {
                return ((int)(this["ESECacheSizeMin"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 16, read as configured.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ESEMaxInstances {
            get {
                return ((int)(this["ESEMaxInstances"]));
            }
        }
        
        /// <summary>
        /// Holds 21 entries by default, the same count as RemoteClasses, RemoteObjectMode,
        /// RemoteObjectMarshal and RemoteObjectDataSessionManager. The first entry is a bare file
        /// name and the rest are full paths. A path repeats in consecutive positions where
        /// RemoteClasses lists several types from the same assembly, for example positions 2 to 4
        /// for the three filter types.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>QuariTo.Registry.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter\bin\Debug\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter\bin\Debug\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter\bin\Debug\QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.GreyListing\bin\Debug\QuariTo.AlbeNix.Email.GreyListing.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.GreyListing\bin\Debug\QuariTo.AlbeNix.Email.GreyListing.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.GreyListing\bin\Debug\QuariTo.AlbeNix.Email.GreyListing.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.GreyListing\bin\Debug\QuariTo.AlbeNix.Email.GreyListing.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\QuariTo.AlbeNix.Email.GreyListing.Common\bin\Debug\QuariTo.AlbeNix.Email.GreyListing.Common.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Greylisting\bin\Debug\AlbeNix.Email.Greylisting.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Events\bin\Debug\AlbeNix.Email.Events.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.History\bin\Debug\AlbeNix.Email.History.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.POP3\bin\Debug\AlbeNix.Email.POP3.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.MailBackup\bin\Debug\AlbeNix.Email.MailBackup.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Reporting\bin\Debug\AlbeNix.Email.Reporting.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Reporting\bin\Debug\AlbeNix.Email.Reporting.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Monitoring.Folders\bin\Debug\AlbeNix.Email.Monitoring.Folders.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Monitoring.Reports\bin\Debug\AlbeNix.Email.Monitoring.Reports.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.Updates\bin\Debug\AlbeNix.Email.Updates.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.AntiVirus\bin\Debug\AlbeNix.Email.AntiVirus.dll</string>
  <string>D:\Projects\AlbeNix\8.0\Source\AlbeNix.Email.AntiVirus\bin\Debug\AlbeNix.Email.AntiVirus.dll</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoteAssemblies {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoteAssemblies"]));
            }
        }
        
        /// <summary>
        /// Fully qualified type names, 21 in all, in the same order as RemoteAssemblies. The type
        /// at position 1 has a namespace matching the bare file name at position 1 of that list,
        /// and every later position follows the same pairing. Editing one list without the others
        /// breaks the alignment by position, and this class cannot detect that.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>QuariTo.Registry.RemoteRegistryAccess</string>
  <string>QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.TokenManager</string>
  <string>QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.Learner</string>
  <string>QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter.Analyzer</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.TripletManager</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.GroupManager</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.ElementManager</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.GreyList</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.Common.Config</string>
  <string>QuariTo.AlbeNix.Email.GreyListing.GreylistMaintenance</string>
  <string>QuariTo.AlbeNix.Email.Events.EventListEx</string>
  <string>QuariTo.AlbeNix.Email.History.HistoryListEx</string>
  <string>QuariTo.AlbeNix.Email.POP3.Pop3Downloader</string>
  <string>QuariTo.AlbeNix.Email.MailBackup.MailBackupProcessor</string>
  <string>QuariTo.AlbeNix.Email.Reporting.ReportMaintenance</string>
  <string>QuariTo.AlbeNix.Email.Reporting.ReportMonitor</string>
  <string>QuariTo.AlbeNix.Email.Monitoring.Folders.MonitoringFolderItems</string>
  <string>QuariTo.AlbeNix.Email.Monitoring.Reports.JobMonitor</string>
  <string>QuariTo.AlbeNix.Email.Updates.Updater</string>
  <string>QuariTo.AlbeNix.Email.AntiVirus.KasperskyAntiVirusEngine</string>
  <string>QuariTo.AlbeNix.Email.AntiVirus.BitDefenderAntiVirusEngine</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoteClasses {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoteClasses"]));
            }
        }
        
        /// <summary>
        /// The default of 8015 differs from the TcpListenerPort default of 8016 and the
        /// IpcListenerPort default of 8017. Nothing here stops configuration from making two of
        /// these ports equal.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8015")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RemotePort {
            get {
                return ((int)(this["RemotePort"]));
            }
        }
        
        /// <summary>
        /// The values match member names of the remoting WellKnownObjectMode enum. There is one
        /// SingleCall at position 1, which lines up with the first RemoteClasses entry, followed by
        /// 20 Singleton entries, for 21 in total. They stay strings in the collection; this class
        /// does not convert them to the enum.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>SingleCall</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
  <string>Singleton</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoteObjectMode {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoteObjectMode"]));
            }
        }
        
        /// <summary>
        /// Lower-case true and false texts: nine false followed by twelve true, 21 in all. Read by
        /// position against RemoteClasses, the first nine types get false and the last twelve get
        /// true. The entries stay strings here, not bools.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>false</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
  <string>true</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoteObjectMarshal {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoteObjectMarshal"]));
            }
        }
        
        /// <summary>
        /// Every entry is 0 except positions 11 and 12, which hold 2 and 1. Those positions line up
        /// with the EventListEx and HistoryListEx entries of RemoteClasses. The 21 values remain
        /// strings and are not converted to numbers in this class.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>2</string>
  <string>1</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
  <string>0</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoteObjectDataSessionManager {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoteObjectDataSessionManager"]));
            }
        }
        
        /// <summary>
        /// Bool with a default of False. Like ESECircularLog, it accepts True or False in any
        /// letter case.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool MigrationMode {
            get {
                return ((bool)(this["MigrationMode"]));
            }
        }
        
        /// <summary>
        /// Int with a default of 250, returned without any bounds check.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("250")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ThreadPoolMaxThreads {
            get {
                return ((int)(this["ThreadPoolMaxThreads"]));
            }
        }
        
        /// <summary>
        /// Parsed from hh:mm:ss text into a TimeSpan, so 00:01:00 gives one minute, with
        /// TotalSeconds equal to 60. The cast unboxes the TimeSpan the provider already built.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan PipeMaxStuffedTime {
            get {
                return ((global::System.TimeSpan)(this["PipeMaxStuffedTime"]));
            }
        }
        
        /// <summary>
        /// Plain string; the default Xml is returned as text, not as an enum member.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Xml")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogFormat {
            get {
                return ((string)(this["DebugLogFormat"]));
            }
        }
        
        /// <summary>
        /// Bool defaulting to False, read like the other bool settings.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseNetSecurity {
            get {
                return ((bool)(this["UseNetSecurity"]));
            }
        }
        
        /// <summary>
        /// Kept as the string None. Any mapping of this text to a lock kind happens outside this
        /// class.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogLockType {
            get {
                return ((string)(this["DebugLogLockType"]));
            }
        }
        
        /// <summary>
        /// Listener port defaulting to 8016, one above the RemotePort default and one below the
        /// IpcListenerPort default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8016")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int TcpListenerPort {
            get {
                return ((int)(this["TcpListenerPort"]));
            }
        }
        
        /// <summary>
        /// The level is held as the text Debug, not as an enum, so any spelling is accepted here
        /// and passed through unchanged.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Debug")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DebugLogLevel {
            get {
                return ((string)(this["DebugLogLevel"]));
            }
        }
        
        /// <summary>
        /// Uses the same hh:mm:ss format as PipeMaxStuffedTime, so the default 00:01:00 is 60
        /// seconds.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:01:00")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan WaitForOldProcessTimeout {
            get {
                return ((global::System.TimeSpan)(this["WaitForOldProcessTimeout"]));
            }
        }
        
        /// <summary>
        /// A list with one process name by default. Because it is a StringCollection, more names
        /// can be added in configuration without changing this type.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>keepup2date8</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection KillProcessOnStartup {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["KillProcessOnStartup"]));
            }
        }
        
        /// <summary>
        /// Defaults to 8017, distinct from the other two port defaults.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8017")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int IpcListenerPort {
            get {
                return ((int)(this["IpcListenerPort"]));
            }
        }
        
        /// <summary>
        /// Bool defaulting to False. PerformanceMonitorInterval and PerformanceMonitorOutput are
        /// separate settings whose values load whether or not this flag is set.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool PerformanceMonitor {
            get {
                return ((bool)(this["PerformanceMonitor"]));
            }
        }
        
        /// <summary>
        /// 00:00:10 parses to ten seconds, with TotalMilliseconds equal to 10000.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("00:00:10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.TimeSpan PerformanceMonitorInterval {
            get {
                return ((global::System.TimeSpan)(this["PerformanceMonitorInterval"]));
            }
        }
        
        /// <summary>
        /// Plain string returned unchanged.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LogPerfMon")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PerformanceMonitorOutput {
            get {
                return ((string)(this["PerformanceMonitorOutput"]));
            }
        }
        
        /// <summary>
        /// Group name kept as text. This class does not resolve it to an account or check that the
        /// group exists.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Everyone")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string IpcPermissionGroupName {
            get {
                return ((string)(this["IpcPermissionGroupName"]));
            }
        }
    }
}
