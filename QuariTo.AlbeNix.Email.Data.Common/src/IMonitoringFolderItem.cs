/*
 * One message held in a monitoring folder, identified by installation, folder id and guid, and
 * stored under an EML file name. It exposes envelope and header addresses, subject, size,
 * attachments, rule names and auto-deliver settings. IsRead and Status are the only settable
 * members.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderItem : IMonitoringFolderItemWebSafe
		{
		int InstallationId { get; }
		int MonitoringFolderId { get; }
		System.Guid Guid { get; }
		string EmlFileName { get; }
		System.DateTime DateSent { get; }
		System.DateTime DateProcessed { get; }
		System.Net.IPAddress IpAddress { get; }
		QuariTo.Common.IEmailAddress Sender { get; }
		IRecipientList Recipients { get; }
		QuariTo.Common.IEmailAddress From { get; }
		IRecipientList To { get; }
		IRecipientList Cc { get; }
		string Subject { get; }
		int SizeKB { get; }
		bool HasAttachments { get; }
		IAttachmentNameList Attachments { get; }
		IRuleNameList Rules { get; }
		bool IsRead { get; set; }
		bool ChallengeResponseSent { get; }
		void UpdateCache();
		IMonitoringFolderItemAutoDeliver AutoDeliver { get; }
		MonitoringFolderStatusEnum Status { get; set; }
		string PickupPath { get; }

		string MonitoringFolderName { get; }
		string MonitoringFolderFullName { get; }
		}
	}
