/*
 * Holds the debug log's file name, log name, maximum size, format and level, read from a
 * configuration file in the product's root folder when an instance is built. The constructor
 * parses the configured product type name into ProductTypeEnum, which throws if the name matches
 * no member, finds the root path for that product, then lets SettingLoader.Load fill this
 * instance's properties.
 */
using System;
using System.IO;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.GreyListing.Commands
{
    [Serializable]
    public class LogSettings
   {
        public LogSettings()
        {
            string configFilename = Path.Combine(
                                            ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName),
                                                                      AlbeNixPathEnum.Root),
                                            "QuariTo.DataManager.exe.config");
            SettingLoader.Load(configFilename, typeof(LogSettings), this);
        }



        private string _DebugLogFilename;
        public string DebugLogFilename
        {
            get { return _DebugLogFilename; }
            set { _DebugLogFilename = value; }
        }
        private string _DebugLogName;
        public string DebugLogName
        {
            get { return _DebugLogName; }
            set { _DebugLogName = value; }
        }
        private string _DebugLogMaxSize;
        public string DebugLogMaxSize
        {
            get { return _DebugLogMaxSize; }
            set { _DebugLogMaxSize = value; }
        }
        /// <summary>
        /// Logger parses these two strings into LogFormatEnum and LogLevelEnum, so any loaded value
        /// must name a member of those enums; otherwise "Xml" and "Debug" stand unless loading
        /// replaces them.
        /// </summary>
        private string _DebugLogFormat="Xml";
        public string DebugLogFormat
        {
            get { return _DebugLogFormat; }
            set { _DebugLogFormat = value; }
        }
        private string _DebugLogLevel = "Debug";
        public string DebugLogLevel
        {
            get { return _DebugLogLevel; }
            set { _DebugLogLevel = value; }
        }
    }
}
