/*
 * Describes a folder report as a table record tied to an installation and an admin folder. Its
 * fields say which users and folders it covers, with all-users, user-exclude and all-folders
 * flags. It also holds a generation window between two hour-minute times on chosen weekdays, with
 * a repeat count and interval, and how the result is sent, with sender, recipients, subject, body
 * and stylesheet. LastGenerated and RunNow are settable, while Log, Created and LastModified are
 * read-only.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IFolderReport : ITableRecord
		{
		IInstallation Installation { get; }
		IAdminFolder Folder { get; }
		string Name { get; set; }
		string Description { get; set; }
		string RuleDescription { get; set; }
		FolderReportTypeEnum Type { get; set; }
		bool Enabled { get; set; }
		bool AllUsers { get; set; }
		bool HasUserExclude { get; set; }
		bool AllFolders { get; set; }
		FolderReportGenerateIntervalEnum GenerateInterval { get; set; }
		IHourMinute GenerateTimeStart { get; set; }
		IHourMinute GenerateTimeEnd { get; set; }
		short GenerateRepeat { get; set; }
		IWeekdays GenerateDays { get; set; }
		System.DateTime LastGenerated { get; set; }
		FolderReportSendTypeEnum SendType { get; set; }
		QuariTo.Common.IEmailAddress SendFrom { get; set; }
		IRecipientList SendTo { get; set; }
		FolderReportOptionsEnum Options { get; set; }
		string Subject { get; set; }
		string Body { get; set; }
		string Stylesheet { get; set; }
		bool Log { get; }
		IUserModification Created { get; }
		IUserModification LastModified { get; }
		bool RunNow { get; set; }
		}
	}
