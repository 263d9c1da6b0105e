/*
 * Migrates legacy anti-spam language, report job, archive and reporting data into the new settings
 * and folder-report tables. The sources are CodeBase tables read with Data4/Field4 and system
 * parameters read through GetSystemParameterCode4. The shared _tt dictionary does two jobs. Each
 * method registers its table name there and does nothing if the name is already present. It also
 * holds per-table maps from old ids to new ids, which later steps use to translate references.
 * Because of that, PP4_REPORT_JOBS must run before the job user, exclude and folder steps, and the
 * PP4_USERS, PP4_LANGUAGES, PP4_ASCATEGORIES and PP4_MONITOR_FOLDERS maps must already exist, or
 * indexing _tt throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using CodeBase;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7
    {
        #region private methods

        /// <summary>
        /// Builds one spam-language list setting from the PP4_LANGUAGES rows whose AS_SEL is 1,
        /// translating each LANG_ID through the _tt["PP4_LANGUAGES"] map, and saves it as the
        /// PPE_AS_SPAMLANG reporting setting.
        /// </summary>
        void PP4_ASLANGUAGE()
        {
            string table = "PP4_LANGUAGES";
            _log.InfoFormat("Processing table {0}...", table);

            // The guard key is PP4_ASLANGUAGE, not the PP4_LANGUAGES table that is read, so this
            // step is tracked separately from the language table migration whose id map it
            // consumes.
            if (!_tt.ContainsKey("PP4_ASLANGUAGE"))
            {
                // An empty map is registered only to mark the step as done; this setting produces
                // no id translations.
                _tt.Add("PP4_ASLANGUAGE", new Dictionary<int, int>());

                using (TableSettings tableSettings = new TableSettings(_i, _pipe))
                {
                    // The list starts as a plain language list with no entries; its type and
                    // action are set after the rows are read.
                    ISpamLanguageList languageList = new SpamLanguageList(SpamLanguageListTypeEnum.LanguageList,
                                                                          new List<Int32>(), null);

                    Data4 data = GetTable(table);

                    Field4 id = new Field4(data, "LANG_ID");
                    Field4 name = new Field4(data, "NAME");
                    Field4 select = new Field4(data, "AS_SEL");

                    // CodeBase cursor loop: top() moves to the first record, eof() stays 0 while a
                    // record is current, and skip(1) advances; this same pattern is used by every
                    // method here.
                    data.top();

                    while (data.eof() == 0)
                    {
                        // skip all rows that are marked as deleted in the database
                        if (data.deleted() == 0)
                        {
                            // Languages without a mapping in the new system are dropped silently
                            // rather than failing the migration.
                            if (select.getInt() == 1 && _tt["PP4_LANGUAGES"].ContainsKey(id.getInt()))
                            {
                                languageList.Languages.Add(_tt["PP4_LANGUAGES"][id.getInt()]);
                            }
                        }

                        data.skip(1);
                    }

                    data.close();

                    // A system parameter of "1" makes the list a whitelist; any other value, or
                    // the "0" default when the parameter is missing, keeps it a language list.
                    languageList.Type = GetSystemParameterCode4("SYS_SPAMLANGUAGE_ONLY", "0").Equals("1")
                                            ? SpamLanguageListTypeEnum.WhiteList
                                            : SpamLanguageListTypeEnum.LanguageList;

                    // The category for this action is translated through the PP4_ASCATEGORIES map;
                    // when it has no mapping the generic action is left null instead of pointing
                    // at a missing category.
                    if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000022)))
                    {
                        languageList.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000022)];
                    }
                    else
                    {
                        languageList.GenericActionId = null;
                    }

                    // UpdateSetting writes the whole list object under its setting name, replacing
                    // any previous value.
                    tableSettings.UpdateSetting(_user, SettingTypeEnum.Reporting, "PPE_AS_SPAMLANG",
                                                SettingVersionEnum.VersionOne, languageList);

                    _log.InfoFormat("Settings migrated.");
                }
            }
        }

        /// <summary>
        /// Recreates every report job as a folder report under one admin folder and records old
        /// JOB_ID to new report Id in _tt["PP4_REPORT_JOBS"] for the job user, exclude and folder
        /// steps.
        /// </summary>
        void PP4_REPORT_JOBS()
        {
            string fromTableName = "PP4_REPORT_JOBS";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());

                TableFolderReport tableReportFolder = new TableFolderReport(_i, _pipe);
                // All existing folder reports are removed first, so the result mirrors the source
                // table rather than adding to earlier data.
                tableReportFolder.DeleteAll();

                Data4 data = GetTable(fromTableName);
                Field4 jobId = new Field4(data, "JOB_ID");
                Field4 jobName = new Field4(data, "NAME");
                Field4 jobDescription = new Field4(data, "DESC");
                Field4 jobType = new Field4(data, "TYPE");
                Field4 jobEnable = new Field4(data, "ENABLE");
                Field4 jobAllUsers = new Field4(data, "ALL_USERS");
                Field4 jobHasExcludeUsers = new Field4(data, "HAS_EXLUDE");
                Field4 jobAllFolders = new Field4(data, "ALL_FLD");
                Field4 jobGenerateInterval = new Field4(data, "GEN_IVAL");
                Field4 jobGenerateTime = new Field4(data, "GEN_TIME");
                Field4 jobGenerateTimeEnd = new Field4(data, "GEN_END");
                Field4 jobGenerateReports = new Field4(data, "GEN_RPT");
                Field4 jobGenerateDays = new Field4(data, "GEN_DAYS");
                Field4 jobGenerateLast = new Field4(data, "GEN_LAST");
                Field4 jobSendFrom = new Field4(data, "SND_FROM");
                Field4 jobSendTo = new Field4(data, "SND_TO");
                Field4 jobSubject = new Field4(data, "SUBJECT");
                Field4 jobBody = new Field4(data, "BODY");
                Field4 jobOptions = new Field4(data, "SOPT_2");

                using (TableAdminFolder tableAdminFolder = new TableAdminFolder(_i, _pipe))
                {
                    // The parent admin folder is found by its localized component name at the root
                    // (null parent), so a repeated run reuses the same folder.
                    IAdminFolder efmain = tableAdminFolder.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_NAME"));

                    // If the folder is missing it is created with the reports component assembly,
                    // the localized name and description, and the two flags shown.
                    if (efmain == null)
                    {
                        efmain = tableAdminFolder.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Monitoring.Reports.dll", ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_DESC"), false, true);
                    }

                    data.top();

                    while (data.eof() == 0)
                    {
                        // skip all rows that are marked as deleted in the database
                        if (data.deleted() == 0)
                        {
                            // SOPT_2 is a string of "0"/"1" flags read by position, and it must
                            // have at least four characters or Substring throws; for example
                            // "1010" gives HistMessagesPrivateWhenDisabled | VirusReportRemoveZip.
                            FolderReportOptionsEnum options = FolderReportOptionsEnum.None;

                            if (jobOptions.str().Substring(0, 1).Equals("1"))
                            {
                                options = options | FolderReportOptionsEnum.HistMessagesPrivateWhenDisabled;
                            }

                            if (jobOptions.str().Substring(1, 1).Equals("1"))
                            {
                                options = options | FolderReportOptionsEnum.HistMessagesPublicWhenDisabled;
                            }

                            if (jobOptions.str().Substring(2, 1).Equals("1"))
                            {
                                options = options | FolderReportOptionsEnum.VirusReportRemoveZip;
                            }

                            if (jobOptions.str().Substring(3, 1).Equals("1"))
                            {
                                options = options | FolderReportOptionsEnum.VirusReportRemoveAttach;
                            }

                            // Integer columns are cast straight to the new enum types, and 1 is
                            // read as true for the boolean columns. Times, weekdays, the last
                            // date, sender and recipients are parsed from their string forms. A
                            // JOB_ID that appears twice makes Dictionary.Add throw
                            // ArgumentException.
                            _tt[fromTableName].Add(jobId.getInt(), tableReportFolder.AddFolderReport(_user, efmain, jobName.str(), jobDescription.str(), "", (FolderReportTypeEnum)jobType.getInt(), jobEnable.getInt() == 1, jobAllUsers.getInt() == 1, jobHasExcludeUsers.getInt() == 1, jobAllFolders.getInt() == 1, (FolderReportGenerateIntervalEnum)jobGenerateInterval.getInt(), new HourMinute(jobGenerateTime.str()), new HourMinute(jobGenerateTimeEnd.str()), (short)jobGenerateReports.getInt(), new Weekdays(jobGenerateDays.str()), QuariTo.Common.DateTimeUtils.StrDateToDate(jobGenerateLast.str()), FolderReportSendTypeEnum.ReportEmail, new EmailAddress(jobSendFrom.str()), new RecipientList(jobSendTo.str()), jobSubject.str(), jobBody.str(), options, "", true).Id);
                        }

                        data.skip(1);
                    }
                }
                data.close();

                // The logged count is the row count held by the folder-report table object after
                // the inserts, not a tally kept by this loop.
                _log.InfoFormat("{0} rows migrated.", tableReportFolder.Rows.Count);
            }
        }

        /// <summary>
        /// Links report jobs to licensed users as inclusions, translating both ids through _tt and
        /// skipping any row whose job or user has no mapping or cannot be loaded.
        /// </summary>
        void PP4_REPORT_JOB_USERS()
        {
            string fromTableName = "PP4_REPORT_JOB_USERS";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());

                TableFolderReport tableFolderReport = new TableFolderReport(_i, _pipe);
                TableFolderReportUser tableFolderReportUser = new TableFolderReportUser(_i, _pipe);
                TableLicensedUser tableLicense = new TableLicensedUser(_i, _pipe);

                // Clears every folder-report user row, both inclusions and exclusions, before the
                // include rows are added.
                tableFolderReportUser.DeleteAll();

                Data4 data = GetTable(fromTableName);
                Field4 job_id = new Field4(data, "JOB_ID");
                Field4 user_id = new Field4(data, "USER_ID");

                data.top();

                while (data.eof() == 0)
                {
                    // The lookups are checked first, so the later indexers cannot throw for this
                    // row; deleted source rows are skipped too.
                    if (data.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(job_id.getInt()) && _tt["PP4_USERS"].ContainsKey(user_id.getInt()))
                    {
                        IFolderReport folderReport = tableFolderReport.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][job_id.getInt()]);
                        ILicensedUser user = tableLicense.GetLicensedUserByID(_tt["PP4_USERS"][user_id.getInt()]);
                        
                        // A mapped id can still resolve to no record; such rows are skipped
                        // instead of adding a link with a null end.
                        if (folderReport != null && user != null)
                        {
                            tableFolderReportUser.AddFolderReportUser(_user, folderReport, user, RuleUserScopeEnum.IncludeLicensedUser);
                        }
                    }
                    data.skip(1);
                }

                data.close();

                _log.InfoFormat("{0} rows migrated.", tableFolderReportUser.Rows.Count);
            }
        }

        /// <summary>
        /// Adds exclusion links between report jobs and licensed users in the same table that
        /// PP4_REPORT_JOB_USERS fills, using the same id translation and skip rules.
        /// </summary>
        void PP4_REPORT_JOB_EXCLUDE()
        {
            string fromTableName = "PP4_REPORT_JOB_EXCLUDE";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());

                TableFolderReport tableFolderReport = new TableFolderReport(_i, _pipe);
                TableFolderReportUser tableFolderReportUser = new TableFolderReportUser(_i, _pipe);
                TableLicensedUser tableLicense = new TableLicensedUser(_i, _pipe);

                // Unlike the include step, this one does not clear the table, so its rows are
                // added after the include rows, and the logged count covers both.
                Data4 data = GetTable(fromTableName);
                Field4 job_id = new Field4(data, "JOB_ID");
                Field4 user_id = new Field4(data, "USER_ID");

                data.top();

                while (data.eof() == 0)
                {
                    if (data.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(job_id.getInt()) && _tt["PP4_USERS"].ContainsKey(user_id.getInt()))
                    {
                        IFolderReport folderReport = tableFolderReport.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][job_id.getInt()]);
                        ILicensedUser user = tableLicense.GetLicensedUserByID(_tt["PP4_USERS"][user_id.getInt()]);

                        if (folderReport != null && user != null)
                        {
                            // The only difference from the include step is the ExcludeLicensedUser
                            // scope.
                            tableFolderReportUser.AddFolderReportUser(_user, folderReport, user, RuleUserScopeEnum.ExcludeLicensedUser);
                        }
                    }
                    data.skip(1);
                }

                data.close();

                _log.InfoFormat("{0} rows migrated.", tableFolderReportUser.Rows.Count);
            }
        }

        /// <summary>
        /// Links report jobs to monitoring folders as inclusions, translating job ids through the
        /// PP4_REPORT_JOBS map and folder ids through the PP4_MONITOR_FOLDERS map.
        /// </summary>
        void PP4_REPORT_JOB_FOLDERS()
        {
            string fromTableName = "PP4_REPORT_JOB_FOLDERS";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());

                TableFolderReport tableFolderReport = new TableFolderReport(_i, _pipe);
                TableFolderReportMonitoringFolder tableFolderReportFolder = new TableFolderReportMonitoringFolder(_i, _pipe);
                TableMonitoringFolder tableFolder = new TableMonitoringFolder(_i, _pipe);

                // Existing report-to-folder links are removed so only the migrated ones remain.
                tableFolderReportFolder.DeleteAll();

                Data4 data = GetTable(fromTableName);
                Field4 job_id = new Field4(data, "JOB_ID");
                Field4 folder_id = new Field4(data, "FOLDER_ID");

                data.top();

                while (data.eof() == 0)
                {
                    // Rows whose job or folder has no new id are skipped, as are rows marked
                    // deleted.
                    if (data.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(job_id.getInt()) && _tt["PP4_MONITOR_FOLDERS"].ContainsKey(folder_id.getInt()))
                    {
                        IFolderReport folderReport = tableFolderReport.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][job_id.getInt()]);
                        IMonitoringFolder folder = tableFolder.GetMonitoringFolderByID(_tt["PP4_MONITOR_FOLDERS"][folder_id.getInt()]);

                        if (folderReport != null && folder != null)
                        {
                            tableFolderReportFolder.AddFolderReportMonitoringFolder(_user, folderReport, folder, FolderReportMonitoringFolderScopeEnum.IncludeMonitoringFolder);
                        }
                    }
                    data.skip(1);
                }

                data.close();

                _log.InfoFormat("{0} rows migrated.", tableFolderReportFolder.Rows.Count);
            }
        }

        /// <summary>
        /// Moves the mail backup system parameters into the PPE_MAILBACKUP setting, creating it
        /// with defaults first if it does not exist yet.
        /// </summary>
        void PP4_ARCHIVE()
        {
            string table = "PP4_ARCHIVE";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table))
            {
                using (TableSettings tableSettings = new TableSettings(_i, _pipe))
                {
                    ISetting setting = tableSettings.GetSettingByName("PPE_MAILBACKUP");

                    // The default has backup disabled, a 90-day auto-delete, Zip compression, the
                    // included-users scope and OR for both conditions and exceptions; its fields
                    // are overwritten just below.
                    if (setting == null)
                    {
                        setting = tableSettings.UpdateSetting(_user, SettingTypeEnum.Reporting, "PPE_MAILBACKUP", SettingVersionEnum.VersionOne, new MailBackup(false, null, null, new TimeSpanEx(TimeSpanExOperatorEnum.Day, 90), MailBackupCompressionTypeEnum.Zip, MailBackupUserScopeEnum.IncludeLicensedUser, false, ConditionOperatorEnum.OR, false, ConditionOperatorEnum.OR));
                    }

                    // The stored object is changed in place and then written back under the same
                    // name.
                    IMailBackup data = (IMailBackup)setting.Data;

                    TimeSpanExOperatorEnum op = TimeSpanExOperatorEnum.Month;
                    // Unit codes 0, 1 and 2 map to day, week and month; any other number keeps the
                    // Month default, and a non-numeric value makes Convert.ToInt32 throw
                    // FormatException.
                    switch (Convert.ToInt32(GetSystemParameterCode4("SYS_BACKUP_MAINTUNIT", "0")))
                    {
                        case 0: op = TimeSpanExOperatorEnum.Day;
                            break;
                        case 1: op = TimeSpanExOperatorEnum.Week;
                            break;
                        case 2: op = TimeSpanExOperatorEnum.Month;
                            break;
                    }
                    // For example, unit "1" with period "4" gives a four-week auto-delete; with
                    // both parameters missing it is 90 days.
                    data.AutoDelete = new TimeSpanEx(op, Convert.ToInt32(GetSystemParameterCode4("SYS_BACKUP_MAINTPERIOD", "90")));
                    data.Compression = GetSystemParameterCode4("SYS_BACKUP_ZIP", "1").Equals("1") ? MailBackupCompressionTypeEnum.Zip : MailBackupCompressionTypeEnum.None;
                    data.ConnectionString = GetSystemParameterCode4("$SYS_BACKUP_CONNECTION", "");
                    // Backup is enabled only when a connection string is present and the enable
                    // flag is "1", so an empty connection always leaves it disabled.
                    data.Enable = !String.IsNullOrEmpty(data.ConnectionString) && GetSystemParameterCode4("SYS_BACKUP_ENABLE", "0").Equals("1");
                    data.Name = GetSystemParameterCode4("$SYS_BACKUP_SERVER", "");
                    data.HasConditions = GetSystemParameterCode4("$SYS_BACKUP_HAS_COND", "0").Equals("1");
                    data.ConditionOperator = GetSystemParameterCode4("$SYS_BACKUP_COND_AND", "0").Equals("1") ? ConditionOperatorEnum.AND : ConditionOperatorEnum.OR;
                    data.HasExceptions = GetSystemParameterCode4("$SYS_BACKUP_HAS_EXCEPT", "0").Equals("1");
                    data.ExceptionOperator = GetSystemParameterCode4("$SYS_BACKUP_EXCEPT_AND", "0").Equals("1") ? ConditionOperatorEnum.AND : ConditionOperatorEnum.OR;
                    // A check-only value of "1" widens the scope to all licensed users; otherwise
                    // only the users added by PP4_ARCHIVE_USERS are included.
                    data.UserScope = GetSystemParameterCode4("$SYS_BACKUP_CHECK_ONLY", "0").Equals("1") ? MailBackupUserScopeEnum.IncludeAllLicensedUsers : MailBackupUserScopeEnum.IncludeLicensedUser;

                    tableSettings.UpdateSetting(_user, SettingTypeEnum.Reporting, "PPE_MAILBACKUP", SettingVersionEnum.VersionOne, data);

                    _log.InfoFormat("Settings migrated.");
                }
            }
        }

        /// <summary>
        /// Replaces the backup user list with the licensed users that the old archive user ids map
        /// to, each added with the include scope.
        /// </summary>
        void PP4_ARCHIVE_USERS()
        {
            string fromTableName = "PP4_ARCHIVE_USERS";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());
                TableMailBackupUser tableMailBackupUser = new TableMailBackupUser(_i, _pipe);
                TableLicensedUser tableLicense = new TableLicensedUser(_i, _pipe);

                // The whole backup user table is cleared first, so the migrated list replaces
                // anything already there.
                tableMailBackupUser.DeleteAll();

                Data4 data = GetTable(fromTableName);
                Field4 user_id = new Field4(data, "USER_ID");

                data.top();

                while (data.eof() == 0)
                {
                    // Unmapped or deleted source rows are skipped, and so are mapped ids that no
                    // longer load a user.
                    if (data.deleted() == 0 && _tt["PP4_USERS"].ContainsKey(user_id.getInt()))
                    {
                        ILicensedUser user = tableLicense.GetLicensedUserByID(_tt["PP4_USERS"][user_id.getInt()]);

                        if (user != null)
                        {
                            tableMailBackupUser.AddMailBackupUser(_user, user, RuleUserScopeEnum.IncludeLicensedUser);
                        }
                    }
                    data.skip(1);
                }

                data.close();

                _log.InfoFormat("{0} rows migrated.", tableMailBackupUser.Rows.Count);
            }
        }

        /// <summary>
        /// Rebuilds the mail backup conditions and exceptions, converting each rule's stored data
        /// through its rule dialog so that old ids inside it become new ids.
        /// </summary>
        void PP4_ARCHIVE_CONDITIONS()
        {
            string fromTableName = "PP4_ARCHIVE_CONDITIONS";
            _log.InfoFormat("Processing table {0}...", fromTableName);

            if (!_tt.ContainsKey(fromTableName))
            {
                _tt.Add(fromTableName, new Dictionary<int, int>());

                TableMailBackupCondition tableMailBackupCondition = new TableMailBackupCondition(_i, _pipe);
                // The admin folder table is built from the condition table instance, and its first
                // folder is passed to the data translation below.
                TableAdminFolder tableAdminFolder = new TableAdminFolder(tableMailBackupCondition);

                tableMailBackupCondition.DeleteAll();

                Data4 data = GetTable(fromTableName);
                Field4 exceptionConditionType = new Field4(data, "IS_EXCEPT");
                Field4 condition = new Field4(data, "COND");
                Field4 conditionData = new Field4(data, "COND_DATA");

                data.top();

                while (data.eof() == 0)
                {
                    if (data.deleted() == 0)
                    {
                        // The condition type comes from the raw COND value; codes with no
                        // registered condition are skipped.
                        ICondition c = _i.Conditions.GetCondition((RuleConditionEnum)condition.getInt());
                        if (c != null)
                        {
                            // TranslateData reads the old COND_DATA string and writes the
                            // converted form to newConditionData, using the _tt maps for id
                            // lookups; an empty string is the starting value.
                            string newConditionData = "";
                            (c.RuleDialog as ucBaseRuleDialog).TranslateData(tableAdminFolder.AdminFolders[0], _tt, conditionData.str(), out newConditionData);

                            // NextOrderId appends each entry after the previous ones, so source
                            // order is kept; IS_EXCEPT of 1 marks an exception and anything else a
                            // condition.
                            tableMailBackupCondition.AddMailBackupCondition(_user, tableMailBackupCondition.NextOrderId, exceptionConditionType.getInt() == 1 ? RuleConditionTypeEnum.Exception : RuleConditionTypeEnum.Condition, (RuleConditionEnum)condition.getInt(), newConditionData);
                        }
                    }
                    data.skip(1);
                }

                data.close();

                _log.InfoFormat("{0} rows migrated.", tableMailBackupCondition.Rows.Count);
            }
        }

        /// <summary>
        /// Copies the reporting database parameters into the PPE_REPORTING setting, creating a
        /// disabled empty setting first if none exists.
        /// </summary>
        private void PP4_REPORTS_CONN()
        {
            string table = "PP4_REPORTS_CONN";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table))
            {
                using (TableSettings tableSettings = new TableSettings(_i, _pipe))
                {
                    ISetting setting = tableSettings.GetSettingByName("PPE_REPORTING");

                    if (setting == null)
                    {
                        // The new setting is saved right away so that its Data object can be
                        // loaded and filled in the same way as an existing one.
                        setting = tableSettings.UpdateSetting(_user, SettingTypeEnum.Reporting, "PPE_REPORTING", SettingVersionEnum.VersionOne, new Reporting(false, null, null));
                    }

                    IReporting data = (IReporting)setting.Data;

                    data.ConnectionString = GetSystemParameterCode4("$SYS_REPORT_CONNECTION", "");
                    // As with backup, reporting is enabled only when a connection string is set
                    // and the enable parameter is "1".
                    data.Enable = !String.IsNullOrEmpty(data.ConnectionString) && GetSystemParameterCode4("SYS_REPORTING_ENABLE", "0").Equals("1");
                    data.Name = GetSystemParameterCode4("$SYS_REPORT_SERVER", "");

                    tableSettings.UpdateSetting(_user, SettingTypeEnum.Reporting, "PPE_REPORTING", SettingVersionEnum.VersionOne, data);

                    _log.InfoFormat("Settings migrated.");
                }
            }
        }

        #endregion
    }
}
