/*
 * Writes incoming XML notifications to disk as a notification component. Notify appends an error
 * notification as a formatted block to a daily log under a static lock. Separately, it saves a
 * process error's XML data to a new file in a timestamped, per-computer folder. Load and Unload
 * keep no state.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using System.Runtime;
using System.Xml;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	public class Notifier : INotificationComponent, IComponent
	{
		#region INotificationComponent
		public string Name
		{
			get { return "AlbeNix.Archiver.Monitoring.File"; }
		}

		public string Description(string language)
		{
			return Name;
		}

		public bool Load (ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
		{
			xmlLoadData = null;
			return true;
		}

		/// <summary>
		/// Ignores the drive type and gives the same result as the two-argument overload.
		/// </summary>
		public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
		{
			return Load(loadMode, out xmlLoadData);
		}

		public bool Unload()
		{
			return true;
		}

		/// <summary>
		/// Static, so appends from all Notifier instances in the process are serialized on the
		/// shared daily log.
		/// </summary>
		static object localLock = new object();
		public NotificationResult Notify(XmlDocument xmlData)
		{
			// Stays RW_UNSPECIFIED when the document holds no error notification, because the
			// process-error branch never changes it.
			NotificationResult result = NotificationResult.RW_UNSPECIFIED;

			if (NotificationError.Exists(xmlData))
			{
				try
				{
					lock (localLock)
					{
						NotificationError notificationError = new NotificationError(xmlData);

						// One file per local day, named PPA_ plus the current yyyyMMdd;
						// FileShare.Read lets readers open it during the append.
						StreamWriter sw = new StreamWriter(
							File.Open(
								Path.Combine(Config.MonitoringLogFilePath, "PPA_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
								FileMode.Append, FileAccess.Write, FileShare.Read));
						sw.WriteLine("=[START]=================================================================================");
						sw.WriteLine("Date       : " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString());
						sw.WriteLine("Type       : ERROR");
						sw.WriteLine("Computer   : " + notificationError.computer);
						sw.WriteLine("Code       : " + notificationError.code);
						sw.WriteLine("Description: " + notificationError.description);
						if (notificationError.source != null && notificationError.source.Length > 0)
							sw.WriteLine("Source     : " + notificationError.source);
						if (notificationError.stack != null && notificationError.stack.Length > 0)
							sw.WriteLine("Stack      : " + notificationError.stack);
						if (notificationError.xmldata != null && notificationError.xmldata.Length > 0)
							sw.WriteLine("Xml data   : " + notificationError.xmldata);
						if (notificationError.additionalInfo != null && notificationError.additionalInfo.Length > 0)
							sw.WriteLine("Additional : " + notificationError.additionalInfo);
						sw.WriteLine("=[END]==================================================================================");
						sw.WriteLine();
						sw.Close();
					}

					result = NotificationResult.HANDLED;
				}
				catch (Exception ex)
				{
					ErrorReporting.Report(ex);
					// Any failure while building or writing the entry reports the exception and
					// asks for the component to be restarted.
					result = NotificationResult.COMPONENT_NEEDS_RESTART;
				}
			}

			// Checked independently, so a document carrying both kinds of error is logged and also
			// saved.
			if(QuariTo.AlbeNix.Archiver.XML.ProcessError.Exists(xmlData))
			{
				try
				{
					QuariTo.AlbeNix.Archiver.XML.ProcessError processError = new QuariTo.AlbeNix.Archiver.XML.ProcessError(xmlData);

					string logPath = RegistryAccess.GetPPAString(
						"ProcessErrorPath",
						RegistryAccess.GetPPAString("LogPath")
						);

					if (!Directory.Exists(logPath))
						Directory.CreateDirectory(logPath);

					// The sortable "s" format contains colons, which are replaced with hyphens so
					// the timestamp can serve as a folder name.
					string timeFolder = DateTime.Now.ToString("s").Replace(':', '-');

					string fileName = Path.Combine(logPath, string.Format(
						"{0}/{1}/{2}.xml",
						timeFolder,
						processError.computer,
						Guid.NewGuid().ToString())
						);

					// Both paths are made absolute so a computer value with relative segments
					// cannot place the file outside the timestamped folder; a mismatch throws, and
					// the file is not written.
					string timeFolderPath = Path.GetFullPath(Path.Combine(logPath, timeFolder))
						.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
					fileName = Path.GetFullPath(fileName);
					if (!fileName.StartsWith(timeFolderPath, StringComparison.OrdinalIgnoreCase))
						throw new UnauthorizedAccessException("Process error file path is outside the log folder.");

					Directory.CreateDirectory(Path.GetDirectoryName(fileName));

					File.WriteAllText(fileName, processError.xmldata);
				}
				catch
				{
					// cant do anything; just dont save it
				}
			}


			return result;
		}
		#endregion
	}
}
