using System;
using System.IO;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.ChallengeResponse
{
	/// <summary>
	/// Debug-level logging shared by every page of this site.
	/// </summary>
	public static class LogUtils
	{
        /// <summary>
        /// Built once, on first use of LogUtils. If a setting fails Enum.Parse, the type
        /// initializer throws, and every later LogToFile call fails with
        /// TypeInitializationException. Environment.CurrentDirectory is passed to GetLMValue as the
        /// default log directory.
        /// </summary>
        private static Log log = new Log(
            Settings.Default.CRLogName,
            Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Constants.regLogPath, Environment.CurrentDirectory),
            Settings.Default.CRLogFilename),
            Settings.Default.CRLogMaxSize,
            (LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Settings.Default.CRLogFormat),
            (LogLevelEnum)Enum.Parse(typeof(LogLevelEnum), Settings.Default.CRLogLevel));

		/// <summary>
		/// Function that logs a message with LOG_DEBUG flags
		/// </summary>
		/// <param name="message">message to log</param>
		public static void LogToFile(string message)
		{
			log.Debug(message);
		}
		
		/// <summary>
		/// Function that logs a formatted message with LOG_DEBUG flags
		/// </summary>
		/// <param name="message">messate to log</param>
		/// <param name="args">arguments for the message</param>
        public static void LogToFile(string message, params object[] args)
        {
            log.DebugFormat(message, args);
        }
	}
}
