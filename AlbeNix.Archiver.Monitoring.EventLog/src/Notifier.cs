/*
 * Writes a notification from XML data to the Windows event log; loading and unloading do no work
 * and report success. Notify returns Failure when the data holds no notification, Continue after a
 * write, and Stop when anything throws.
 */
using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Xml;

using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	#region Notifier
	/// <summary>
	/// Sends information to the event log
	/// </summary>
	public class Notifier : INotificationComponent
	{
		public string Name
		{
			get { return "AlbeNix.Archiver.Monitoring.EventLog"; }
		}

		public string Description(string language)
		{
			return Name;
		}

		public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
		{
			xmlLoadData = null;
			return true;
		}

		public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
		{
			return Load(loadMode, out xmlLoadData);
		}

		public bool Unload()
		{
			return true;
		}

		public NotificationResult Notify(XmlDocument xmlData)
		{
			// no message sent
			NotificationResult ret = NotificationResult.Failure;
			
			// Without a notification in the data, nothing is written and Failure is returned.
			if (NotificationEventViewer.Exists(xmlData))
			{
				try
				{
					NotificationEventViewer notification = new NotificationEventViewer(xmlData);

					// A source must be registered before WriteEntry; CATEGORY is passed as the log
					// name the new source is registered under.
					if (!EventLog.SourceExists(notification.SOURCE))
					{
						EventLog.CreateEventSource(notification.SOURCE, notification.CATEGORY);
					}
					EventLog.WriteEntry(notification.SOURCE, notification.EVENT, notification.TYPE, notification.EVENTID);

					ret = NotificationResult.Continue;
				}
				catch (Exception ex)
				{
					// Any exception, including one from registering the source, is reported and
					// ends with Stop.
					ErrorReporting.Report(ex);
					ret = NotificationResult.Stop;
				}
			}
			
			return ret;
		}
	}
	#endregion
}
