/*
 * Creates the shared Log on first use of Logger. It reads the name, size, format and level from
 * Settings.LogSettings and places the file under the product's LocalData path.
 */
using System;
using System.IO;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public static class Logger
    {
        /// <summary>
        /// Enum.Parse is case-sensitive here, so DebugLogFormat and DebugLogLevel must match member
        /// names exactly. A failing parse throws inside the type initializer, and every later use
        /// of Logger then fails with TypeInitializationException.
        /// </summary>
        public static Log Log = new Log(Settings.LogSettings.DebugLogName,
                                        Path.Combine(
                                            Email.Common.ProductInformation.GetPath(
                                                (QuariTo.Common.ProductTypeEnum) Enum.Parse(typeof (QuariTo.Common.ProductTypeEnum),
                                                                             QuariTo.AlbeNix.Email.Common.Settings.Settings.
                                                                                 Default.ProductTypeName),
                                                Email.Common.AlbeNixPathEnum.LocalData),
                                            Settings.LogSettings.DebugLogFilename),
                                        Settings.LogSettings.DebugLogMaxSize,
                                        (LogFormatEnum) Enum.Parse(typeof (LogFormatEnum), Settings.LogSettings.DebugLogFormat),
                                        (LogLevelEnum) Enum.Parse(typeof (LogLevelEnum), Settings.LogSettings.DebugLogLevel));
    }
}
