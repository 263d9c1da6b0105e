/*
 * Provides one shared static logger so any page can write debug-level messages, plain or
 * formatted, to a single log file configured from application settings.
 */
using System;
using System.IO;



using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.WebManager
{
	public static class LogUtils
	{
		/// <summary>
		/// Created once when the class is first used; the format and level settings are parsed with
		/// Enum.Parse, so an unknown name throws and breaks type initialization.
		/// </summary>
		private static readonly QuariTo.Logging.Log log = new QuariTo.Logging.Log(Settings.Default.WebManagerLogName, Path.Combine(QuariTo.Registry.RegistryAccess.GetLMValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Settings.Default.ProductTypeName), QuariTo.Common.Constants.regLogPath, System.Environment.CurrentDirectory), Settings.Default.WebManagerLogFilename), Settings.Default.WebManagerLogMaxSize, (QuariTo.Logging.LogFormatEnum)Enum.Parse(typeof(QuariTo.Logging.LogFormatEnum), Settings.Default.WebManagerLogFormat), (QuariTo.Logging.LogLevelEnum)Enum.Parse(typeof(QuariTo.Logging.LogLevelEnum), Settings.Default.WebManagerLogLevel));


		public static void LogToFile(string message)
		{
			log.Debug(message);
		}
		public static void LogToFile(String message, params Object[] args)
		{
			log.DebugFormat(message, args);
		}

	}
}
