/*
 * Delivers one queued XML document to every loaded monitoring component in turn, usually on a
 * thread-pool thread. Each component is treated as an INotificationComponent.
 */
using System;
using System.Xml;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Queuing;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	public class NotificationWorker : System.IDisposable
	{
		private XmlDocument xmlDoc;


		public NotificationWorker( XmlDocument xmlDoc )
		{	this.xmlDoc = xmlDoc;	}

		public void Dispose()
		{
		}


		public void Analyze(object oStateInfo)
		{
			foreach(IComponent comp in Config.MonitoringComponents)
			{
				INotificationComponent notification = (INotificationComponent) comp;
				try
				{
					NotificationResult res = notification.Notify( xmlDoc );
					// This is a flag test, so any result that has the Error bit set counts as a
					// failure even when other bits are set, and the loop then continues with the
					// next component.
					if( (res & NotificationResult.Error) != 0)
					{
						throw new Exception("Failed to run component '" + notification.Name + "'");
					}
				}
				catch(Exception ex)
				{
					ErrorReporting.Report( ex );
				}
			}
		}
	}
}
