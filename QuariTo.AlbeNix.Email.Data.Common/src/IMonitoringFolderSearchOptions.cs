/*
 * Filters for monitoring folder Search: a type, a nullable folder id with a subfolder flag, free
 * text, a date range, and text for From, To, Cc, subject, attachments and rules.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMonitoringFolderSearchOptions
		{
		MonitoringFolderSearchTypeEnum Type { get; set; }
		int? MonitoringFolderId { get; set; }
		bool SearchSubFolders { get; set; }
		string FreeText { get; set; }
		System.DateTime DateFrom { get; set; }
		System.DateTime DateTo { get; set; }
		string From { get; set; }
		string To { get; set; }
		string Cc { get; set; }
		string Subject { get; set; }
		string Attachments { get; set; }
		string Rules { get; set; }
		}
	}
