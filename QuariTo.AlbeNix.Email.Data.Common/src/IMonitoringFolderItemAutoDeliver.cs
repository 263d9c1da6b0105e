/*
 * Auto-delivery setting with a type and two dates; DeliverNow returns a bool.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderItemAutoDeliver
		{
		MonitoringFolderItemAutoDeliverEnum Type { get; }
		System.DateTime Date1 { get; }
		System.DateTime Date2 { get; }
		bool DeliverNow();
		}
	}
