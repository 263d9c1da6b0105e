/*
 * Builds one shared Log for all command classes from Settings.LogSettings when Logger is first
 * touched, so that first use also triggers reading the configuration file.
 */
using System;
using System.IO;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.GreyListing.Commands
{
    /// <summary>
    /// static logger created for all GreyListing.Commands
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// The file goes in the product's log folder; a format or level string naming no enum
        /// member makes Enum.Parse throw during type initialization.
        /// </summary>
        public static Log Log = new Log(Settings.LogSettings.DebugLogName,
                                        Path.Combine(
                                            ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Log),
                                            Settings.LogSettings.DebugLogFilename),
                                        Settings.LogSettings.DebugLogMaxSize,
                                        (LogFormatEnum)Enum.Parse(typeof (LogFormatEnum), Settings.LogSettings.DebugLogFormat),
                                        (LogLevelEnum)Enum.Parse(typeof (LogLevelEnum), Settings.LogSettings.DebugLogLevel));
    }


}
