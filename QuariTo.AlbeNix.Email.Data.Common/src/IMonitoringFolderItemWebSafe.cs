/*
 * Web-safe strings for a folder item's IP address, sender, recipients, From, To, Cc and subject,
 * and for the folder's name and full name.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderItemWebSafe
		{
		string IpAddressWebSafe { get; }
		string SenderWebSafe { get; }
		string RecipientsWebSafe { get; }
		string FromWebSafe { get; }
		string ToWebSafe { get; }
		string CcWebSafe { get; }
		string SubjectWebSafe { get; }

		string MonitoringFolderNameWebSafe { get; }
		string MonitoringFolderFullNameWebSafe { get; }
		}
	}
