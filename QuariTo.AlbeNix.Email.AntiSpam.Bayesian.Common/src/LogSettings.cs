/*
 * Holds the debug log settings and loads them from a fixed configuration file in the product's
 * installation root when constructed. The product type comes from the ProductTypeName setting
 * parsed into ProductTypeEnum, which throws if the name matches no member.
 */
using System;
using System.IO;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    [Serializable]
    public class LogSettings
    {
        private string _DebugLogFilename;
        private string _DebugLogName;
        private string _DebugLogMaxSize;

        /// <summary>
        /// Field initializers run before the constructor body, so Xml and Debug stay as the
        /// defaults unless the loaded configuration replaces them.
        /// </summary>
        private string _DebugLogFormat = "Xml";
        private string _DebugLogLevel = "Debug";

        public LogSettings()
        {
            String ConfigurationFile =Path.Combine(
                                      ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.InstallationRoot),
                                      "QuariTo.DataManager.exe.config");

            // Passes this instance and its type so that SettingLoader.Load can assign the
            // properties below.
            SettingLoader.Load(ConfigurationFile, typeof(LogSettings), this);
        }

        public string DebugLogFilename
        {
            get { return _DebugLogFilename; }
            set { _DebugLogFilename = value; }
        }

        public string DebugLogName
        {
            get { return _DebugLogName; }
            set { _DebugLogName = value; }
        }

        public string DebugLogMaxSize
        {
            get { return _DebugLogMaxSize; }
            set { _DebugLogMaxSize = value; }
        }

        public string DebugLogFormat
        {
            get { return _DebugLogFormat; }
            set { _DebugLogFormat = value; }
        }

        public string DebugLogLevel
        {
            get { return _DebugLogLevel; }
            set { _DebugLogLevel = value; }
        }
    }
}
