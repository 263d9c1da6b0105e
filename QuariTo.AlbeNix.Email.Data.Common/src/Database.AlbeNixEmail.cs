namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;
	using Microsoft.Isam.Esent.Interop;
	using QuariTo.Data;

	/// <summary>
	/// The schema of the configuration database AlbeNixEmail.edb, as the Table* classes read and
	/// write it.
	/// </summary>
	public static partial class AlbeNixDB
	{
		// Each table: its name, then its columns as Name:type, the first being the autoincrement
		// key (index PK). Types: L Long, S Short, B Bit, D DateTime, T Unicode long text,
		// A ASCII text (255), Y long binary. After "|" come the other indexes, NAME=Col+Col.
		private static readonly string[] _tables =
		{
			"Installation InstallationId:L Name:T Description:T Language:A LocalNamedPipe:A Guid:A CDate:D CUser:T LMDate:D LMUser:T",
			"Licenses LicenseId:L InstallationId:L Serial:A CDate:D CUser:T LMDate:D LMUser:T",
			"GlobalSettings GlobalSettingId:L Type:S Name:A Version:S Data:Y LMDate:D LMUser:T",
			"Settings SettingId:L InstallationId:L Type:S Name:A Version:S Data:Y LMDate:D LMUser:T | INSTALLATION_NAME=InstallationId+Name",
			"SystemParameters SystemParameterId:L InstallationId:L Name:A Value:T CDate:D CUser:T LMDate:D LMUser:T | INSTALLATION_NAME=InstallationId+Name",
			"AdminFolder AdminFolderId:L InstallationId:L ParentAdminFolderId:L Component:T Name:T Description:T CreateSubFolder:B CDate:D CUser:T LMDate:D LMUser:T",
			"AdminUser AdminUserId:L InstallationId:L Descriptor:T CDate:D CUser:T LMDate:D LMUser:T",
			"AdminPermissions AdminPermissionId:L AdminFolderId:L AdminUserId:L Permission:T CDate:D CUser:T LMDate:D LMUser:T | FOLDER=AdminFolderId",
			"LicensedUser LicensedUserId:L InstallationId:L FolderId:L Type:S Name:T Guid:A Email:T AccountName:T PathType:S Descriptor:T Path:T Options:S CDate:D CUser:T LMDate:D LMUser:T"
				+ " | INSTALLATION=InstallationId INSTALLATION_EMAIL=InstallationId+Email INSTALLATION_GUID=InstallationId+Guid INSTALLATION_ACCOUNT=InstallationId+AccountName",
			"LicensedUserProxy LicensedUserProxyId:L InstallationId:L LicensedUserId:L Type:S Email:T | INSTALLATION_EMAIL=InstallationId+Email INSTALLATION_USER=InstallationId+LicensedUserId",
			"UserSelection UserSelectionId:L InstallationId:L Type:S Scope:S Guid:A Server:T PathType:S Path:T Filter:T Descriptor:T Autolicense:B CDate:D CUser:T LMDate:D LMUser:T",
			"AntiSpamComponent AntiSpamComponentId:L InstallationId:L FolderId:L OrderId:L Type:S Scope:S Name:T Description:T Code:T Enable:B ProcNext:B Score:L Parameters:T Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"AttachmentType AttachmentTypeId:L InstallationId:L FolderId:L Type:S Name:T Description:T DynamicUpdateGuid:A CDate:D CUser:T LMDate:D LMUser:T | FOLDER=FolderId INSTALLATION_NAME=InstallationId+Name",
			"AttachmentTypeMap AttachmentTypeMapId:L AttachmentTypeId:L Type:S Map:Y DynamicUpdateGuid:A LMDate:D LMUser:T",
			"AutoReply AutoReplyId:L InstallationId:L FolderId:L Type:S Name:T Description:T Enable:B FilterId:L HasSchedule:B ScheduleId:L TemplateId:L ActionData:T CDate:D CUser:T LMDate:D LMUser:T",
			"Country CountryId:L Name:T Code:A DynamicUpdateGuid:A LMDate:D LMUser:T | CODE=Code",
			"Dnsbl DnsblId:L InstallationId:L FolderId:L OrderId:L Type:S Scope:S Name:T Description:T Enable:B ProcNext:B Host:T Descriptor:T Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"DnsblReturn DnsblReturnId:L DnsblId:L Type:S Ip:A Mask:A GenericActionId:L",
			"DynamicUpdate DynamicUpdateId:L InstallationId:L Name:T Description:T Type:S Enable:B Component:T Host:T ProxyType:S ProxyDescriptor:T UpdateIntervalMin:L LastUpdate:D LastResult:S LastError:T CDate:D CUser:T LMDate:D LMUser:T",
			"Filter FilterId:L InstallationId:L FolderId:L Type:S PredefinedType:S Name:T Description:T UseScore:B UseWholeWordMatch:B ScoreThreshold:L DynamicUpdateGuid:A GenericActionId:L CDate:D CUser:T LMDate:D LMUser:T"
				+ " | FOLDER=FolderId INSTALLATION_PREDEFINDEDTYPE=InstallationId+PredefinedType",
			"FilterElem FilterElemId:L FilterId:L Type:S Scope:S Data:T DataRegex:T Hash:L CaseSensitive:B CountMultiple:B Score:L DynamicUpdateGuid:A User:T UserHash:L LMDate:D LMUser:T"
				+ " | FILTER=FilterId FILTER_TYPE=FilterId+Type FILTER_TYPE_HASH=FilterId+Type+Hash FILTER_USER=FilterId+UserHash FILTER_USER_TYPE=FilterId+UserHash+Type FILTER_USER_TYPE_HASH=FilterId+UserHash+Type+Hash",
			"FolderReport FolderReportId:L InstallationId:L FolderId:L Name:T Description:T RuleDescription:T Type:S Enable:B AllUsers:B HasUserExclude:B AllFolders:B GenerateInterval:S GenerateTimeStart:T GenerateTimeEnd:T GenerateRepeat:S GenerateDays:T LastGenerated:D SendType:S SendFrom:T SendTo:T Subject:T Body:T Options:S StyleSheet:T Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"FolderReportMonitoringFolder FolderReportMonitoringFolderId:L FolderReportId:L MonitoringFolderId:L Scope:S LMDate:D LMUser:T",
			"FolderReportUser FolderReportUserId:L FolderReportId:L LicensedUserId:L Scope:S LMDate:D LMUser:T",
			"GenericAction GenericActionId:L InstallationId:L FolderId:L Name:T Description:T Type:S PriAction:L PriActionData:T SecActionAddHeader:B SecActionAddHeaderName:T SecActionAddHeaderValue:T"
				+ " SecActionAddTag:B SecActionAddTagId:L SecActionSetSCL:B SecActionSetSCLValue:S SecActionBlacklistIP:B SecActionBlacklistCountry:B SecActionBlacklistEmail:B SecActionBlacklistDomain:B"
				+ " SecActionWhitelistIP:B SecActionWhitelistCountry:B SecActionWhitelistEmail:B SecActionWhitelistDomain:B HasNotification:B NotificationFrom:T NotificationReplyTo:T"
				+ " NotificationToSender:B NotificationToSenderId:L NotificationToSenderManager:B NotificationToSenderManagerId:L NotificationToRecipient:B NotificationToRecipientId:L"
				+ " NotificationToRecipientManager:B NotificationToRecipientManagerId:L NotificationToAdministrator:B NotificationToAdministratorId:L NotificationToOther:B NotificationToOtherEmail:T NotificationToOtherId:L"
				+ " CDate:D CUser:T LMDate:D LMUser:T",
			"GeoIp GeoIpId:L InstallationId:L FolderId:L OrderId:L Type:S Scope:S Name:T Description:T Enable:B ProcNext:B GenericActionId:L DynamicUpdateGuid:A Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"GeoIpElem GeoIpElemId:L GeoIpId:L Type:S CountryId:L GenericActionId:L DynamicUpdateGuid:A LMDate:D LMUser:T | GEOIP_TYPE_COUNTRY=GeoIpId+Type+CountryId",
			"IpRange IpRangeId:L InstallationId:L FolderId:L OrderId:L Type:S Scope:S Name:T Description:T Enable:B ProcNext:B GenericActionId:L Log:B CDate:D CUser:T LMDate:D LMUser:T | INSTALLATION_TYPE=InstallationId+Type",
			"IPRangeElem IpRangeElemId:L IpRangeId:L Type:S Ip:A Mask:A | IPRANGE=IpRangeId IPRANGE_TYPE=IpRangeId+Type IPRANGE_TYPE_IP=IpRangeId+Type+Ip",
			"Language LanguageId:L InstallationId:L FolderId:L Type:S Name:T Description:T DynamicUpdateGuid:A CDate:D CUser:T LMDate:D LMUser:T | FOLDER=FolderId",
			"LanguageElem LanguageElemId:L LanguageId:L Type:S Charset:A DynamicUpdateGuid:A LMDate:D LMUser:T | LANGUAGE=LanguageId",
			"MailBackupCondition MailBackupConditionId:L OrderId:L IsException:B Condition:L ConditionData:T",
			"MailBackupUser MailBackupUserId:L LicensedUserId:L Scope:S",
			"MergeField MergeFieldId:L InstallationId:L Name:T Type:S Code:T CDate:D CUser:T LMDate:D LMUser:T",
			"MonitoringFolder MonitoringFolderId:L InstallationId:L ParentMonitoringFolderId:L Type:S Name:T Description:T Path:T FolderActionSettings:Y HasNotification:B NotificationFrom:T NotificationReplyTo:T"
				+ " NotificationToSender:B NotificationToSenderId:L NotificationToSenderManager:B NotificationToSenderManagerId:L NotificationToRecipient:B NotificationToRecipientId:L"
				+ " NotificationToRecipientManager:B NotificationToRecipientManagerId:L NotificationToAdministrator:B NotificationToAdministratorId:L NotificationToOther:B NotificationToOtherEmail:T NotificationToOtherId:L"
				+ " EnableDeliveryConfirmation:B DeliveryConfirmation:T EnableMoveConfirmation:B MoveConfirmation:T EnableDeleteConfirmation:B DeleteConfirmation:T CDate:D CUser:T LMDate:D LMUser:T",
			"MonitoringFolderPermissions MonitoringFolderPermissionId:L InstallationId:L MonitoringFolderId:L UserType:S AdminUserId:L Email:T Permission:T CDate:D CUser:T LMDate:D LMUser:T | FOLDER=MonitoringFolderId",
			"Pop3 Pop3Id:L InstallationId:L FolderId:L Name:T Description:T Type:S Scope:S Enable:B Host:T Port:S Descriptor:T ExtractHeader:B RecipientEmail:T Schedule:B ScheduleInterval:L AddTag:B TagId:L"
				+ " LeaveOnServer:B LastPoll:D LastPollCount:L LastPollSuccess:B ErrorMessage:T TotalPollCount:L Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"Report ReportId:L InstallationId:L FolderId:L Name:T Description:T Type:S LicenseType:S AutoGenerateInterval:S AutoGenerateSettings:Y Filename:T DisplaySettings:Y FilterSettings:Y CDate:D CUser:T LMDate:D LMUser:T",
			"Rule RuleId:L InstallationId:L FolderId:L OrderId:L Name:T Description:T RuleDescription:T Type:S Enable:B ProcNext:B AllUsers:B HasUserExclude:B Direction:S HasCondition:B ConditionAnd:B"
				+ " HasException:B ExceptionAnd:B HasSchedule:B ScheduleId:L PrimaryAction:S PrimaryActionData:T HasSecondaryAction:B Log:B CDate:D CUser:T LMDate:D LMUser:T | FOLDER=FolderId",
			"RuleAction RuleActionId:L RuleId:L OrderId:L Action:L ActionData:T",
			"RuleCondition RuleConditionId:L RuleId:L OrderId:L IsException:B Condition:L ConditionData:T | RULE=RuleId",
			"RuleUser RuleUserId:L RuleId:L LicensedUserId:L Scope:S | RULE=RuleId",
			"Schedule ScheduleId:L InstallationId:L FolderId:L Type:S Name:T Description:T UseWeekSchedule:B WeekDisplay:S WeekSelection:Y UseDateSchedule:B IgnoreYear:B DateOperator:S Date1:D Date2:D CDate:D CUser:T LMDate:D LMUser:T",
			"Surbl SurblId:L InstallationId:L FolderId:L OrderId:L Type:S Scope:S Name:T Description:T Enable:B ProcNext:B Host:T Descriptor:T Log:B CDate:D CUser:T LMDate:D LMUser:T",
			"SurblReturn SurblReturnId:L SurblId:L Type:S Ip:A Mask:A GenericActionId:L",
			"Template TemplateId:L InstallationId:L FolderId:L Name:T Description:T Type:S PredefinedType:S From:T Format:S SubjectEncoding:L HtmlEncoding:L RtfEncoding:L PlainEncoding:L"
				+ " Subject:T Html:T Rtf:T Plain:T Attachments:T CDate:D CUser:T LMDate:D LMUser:T | FOLDER=FolderId",
		};

		/// <summary>
		/// Creates the configuration database when it is missing, and adds each missing table with
		/// its columns and indexes. Existing tables are left as they are.
		/// </summary>
		public static void CreateDatabase(string fileName)
		{
			if (!Database.Exists(fileName)) Database.Create(fileName);

			foreach (string spec in _tables)
			{
				string[] parts = spec.Split('|');
				string[] columns = parts[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				string tableName = columns[0];
				if (Database.TableExists(fileName, tableName)) continue;

				Database.CreateTable(fileName, tableName, 16, 0);
				for (int i = 1; i < columns.Length; i++)
				{
					string[] c = columns[i].Split(':');
					Database.CreateTableColumn(fileName, tableName, c[0], ColumnDefinition(c[1][0], i == 1), null);
				}
				Database.CreateTableIndex(fileName, tableName, "PK", "+" + columns[1].Split(':')[0] + "\0\0", CreateIndexGrbit.IndexPrimary, 100);
				if (parts.Length > 1)
					foreach (string index in parts[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
					{
						string[] ix = index.Split('=');
						Database.CreateTableIndex(fileName, tableName, ix[0], "+" + ix[1].Replace("+", "\0+") + "\0\0", CreateIndexGrbit.None, 100);
					}
			}
		}

		private static JET_COLUMNDEF ColumnDefinition(char type, bool key)
		{
			switch (type)
			{
				case 'L': return Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, key ? ColumndefGrbit.ColumnAutoincrement : ColumndefGrbit.None);
				case 'S': return Database.CreateColumnDefinition(JET_coltyp.Short, 0, JET_CP.None, ColumndefGrbit.None);
				case 'B': return Database.CreateColumnDefinition(JET_coltyp.Bit, 0, JET_CP.None, ColumndefGrbit.None);
				case 'D': return Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, JET_CP.None, ColumndefGrbit.None);
				case 'A': return Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.ASCII, ColumndefGrbit.None);
				case 'Y': return Database.CreateColumnDefinition(JET_coltyp.LongBinary, 0, JET_CP.None, ColumndefGrbit.None);
				default: return Database.CreateColumnDefinition(JET_coltyp.LongText, 0, JET_CP.Unicode, ColumndefGrbit.None);
			}
		}
	}
}
