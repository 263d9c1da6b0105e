/*
 * Moves anti-spam, quarantine-report and mail-backup configuration from the old CodeBase tables
 * and system parameters into the new settings and report tables. Most methods first check the
 * shared translation map _tt for a marker key and add it at once, so a later call skips the work.
 * They then walk the old table from top() until eof(), ignore rows flagged deleted, and close it.
 * Old ids become new ones through _tt entries filled by other migration steps, so
 * PP4_ASCATEGORIES, PP4_LANGUAGES, PP4_USERS and PP4_MONITOR_FOLDERS must already be there, and
 * PP4_REPORT_JOBS must run before the three report association methods. A failure outside the
 * per-row handlers ends the method and is written to the log and the console.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data;
using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local : IDisposable
    {
        /// <summary>
        /// Rebuilds the PPE_AS_SPAMCHAR setting. It first finds the SpamChar component assemblies
        /// in spamCharComponentPath. It then keeps only the components that an undeleted
        /// PP4_ASCOMPONENTS row finds by its CODE, and carries over that row's enable flag, score
        /// and parameter values.
        /// </summary>
        private void PP4_ASCOMPONENTS(string spamCharComponentPath)
        {
            string tableName = "PP4_ASCOMPONENTS";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                // The marker is added before any work, so a second call does nothing, even when
                // the first call threw part way through.
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    using (TableSettings S = new TableSettings(_i, _pipe))
                    {

                        // Spam Chars * ----------------------------------------------------

                        ISetting setting = S.GetSettingByName("PPE_AS_SPAMCHAR");

                        // Holds every component found on disk, each with its defaults. It serves
                        // only as a lookup source and is never saved itself.
                        ISpamCharComponentList available = new SpamCharComponentList(0, null);

                        // When no setting is stored, one is created with threshold 10. That
                        // threshold is overwritten a few lines below in any case.
                        if (setting == null)
                        {
                            setting = S.UpdateSetting(_user, SettingTypeEnum.System, "PPE_AS_SPAMCHAR", SettingVersionEnum.v1, new SpamCharComponentList(10, null));
                        }

                        // The setting's Data is used as a spam characteristic list, changed in
                        // place and saved again at the end.
                        ISpamCharComponentList list = setting.Data as ISpamCharComponentList; 

                        // Because the list is cleared, the saved setting ends up holding exactly
                        // the components matched in the old table. A component present on disk but
                        // absent from the old table is dropped.
                        list.Components.Clear();
                        // Takes the old threshold parameter, defaulting to 5 when it is absent. A
                        // value that is not numeric makes Convert.ToInt32 throw, which sends the
                        // method to its catch block.
                        list.Threshold = Convert.ToInt32(GetSystemParameterCode4("SYS_SPAMCHAR_THRESHOLD", "5"));
                        // The generic action is the new id mapped from the category returned for
                        // 1000020. _tt must already hold PP4_ASCATEGORIES, otherwise the indexer
                        // throws and the method ends in the catch block.
                        if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000020)))
                        {
                            list.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000020)];
                        }
                        else
                        {
                            // When no category is mapped, the generic action is left unset.
                            list.GenericActionId = null;
                        }

                        // Find assemblies for built-in modules: AlbeNix.Email.AntiSpam.SpamChar.*.dll

                        foreach (string file in System.IO.Directory.GetFiles(spamCharComponentPath, "AlbeNix.Email.AntiSpam.SpamChar.*.dll", System.IO.SearchOption.TopDirectoryOnly))
                        {
                            // Each matching DLL in the top directory is loaded and must expose the
                            // type named below. The instance is cast to SpamChar, so an object of
                            // another type makes the cast throw.
                            System.Reflection.Assembly componentAssembly = System.Reflection.Assembly.LoadFile(file);

                            // Get the class type info.
                            System.Type classType = componentAssembly.GetType("QuariTo.AlbeNix.Email.AntiSpam.SpamCharacteristics.Component");

                            // Construct a new instance of the class.
                            SpamChar component;

                            component = (SpamChar)System.Activator.CreateInstance(classType);
                            string UIPage, parameterPage, name, title;
                            SpamCharComponentTypeEnum type;


                            // Only components that return true here are offered. The UI page and
                            // parameter page outputs are not used.
                            if (component.GetUIInformation(_i.Culture.Name, out UIPage, out parameterPage, out name, out title, out type))
                            { 
                                _log.DebugFormat("Loaded component '{0}'", name);
                                int score = 0;
                                // The default score is computed against the migrated threshold,
                                // which is why the threshold is set before the scan. The old SCORE
                                // replaces this value when the component is matched.
                                component.GetDefaultScore(list.Threshold, out score);

                                List<SpamCharParameter> para;
                                component.GetParameters(_i.Culture.Name, out para);

                                // The second argument is the DLL file name without its directory.
                                // The component starts enabled, with its default parameters and
                                // score.
                                ISpamCharComponent newComponent = new SpamCharComponent(
                                    name,
                                     System.IO.Path.GetFileName(file),
                                     type,
                                    true,
                                    para,
                                     score);

                                available.Components.Add(newComponent);
                            }
                        }

                        // End ------------------------------------------------------

                        // Migrate 
                        CodeBase.Data4 D = GetTable(tableName);
                        // Each Field4 is bound to a named column of D and reads whichever record
                        // the cursor is on when str() or getInt() is called.
                        CodeBase.Field4 fldName = new CodeBase.Field4(D, "NAME");
                        CodeBase.Field4 fldCode = new CodeBase.Field4(D, "CODE");
                        CodeBase.Field4 fldEnable = new CodeBase.Field4(D, "ENABLE");
                        CodeBase.Field4 fldParams = new CodeBase.Field4(D, "PARAMS");
                        CodeBase.Field4 fldScore = new CodeBase.Field4(D, "SCORE");

                        // Standard CodeBase scan: top() moves to the first record, and skip(1)
                        // advances once per pass until eof() returns nonzero.
                        D.top();
                        while (D.eof() == 0)
                        {
                            if (D.deleted() == 0)
                            {
                                _log.DebugFormat("Locating component '{0}'", fldCode.str());

                                // A row whose CODE matches no discovered component is skipped, and
                                // so that component drops out of the migrated list.
                                ISpamCharComponent comp = available.GetComponent(fldCode.str());
                                if (comp != null)
                                {
                                    _log.DebugFormat("Found component '{0}'", fldCode.str());

                                    // Only an ENABLE value of 1 enables the component; any other
                                    // value, including 0, disables it.
                                    comp.Enabled = (fldEnable.getInt() == 1);
                                    comp.Score = fldScore.getInt();

                                    // PARAMS holds code=value pairs separated by '|'. For
                                    // "Words=5|Mode=a", the parameters coded Words and Mode get 5
                                    // and a. A piece such as "Flag" or "a=b=c" does not split into
                                    // exactly two parts and is ignored, and so are codes the
                                    // component does not define.
                                    String[] paras = fldParams.str().Split('|');
                                    String[] pa;
                                    foreach (String p in paras)
                                    {
                                        pa = p.Split('=');
                                        if (pa.Length == 2)
                                        {
                                            foreach (SpamCharParameter param in comp.Parameters)
                                            {
                                                // String.Equals here is ordinal and case-sensitive,
                                                // so "words" would not match "Words".
                                                if (param.Code.Equals(pa[0]))
                                                {
                                                    param.Value = pa[1];
                                                }
                                            }
                                        }
                                    }
                                    // The component object taken from the available list is added
                                    // directly, carrying the enabled flag, score and parameter
                                    // values just set.
                                    list.Components.Add(comp);
                                }
                            }
                            D.skip(1);
                        }
                        D.close();

                        // The count includes only rows that matched a discovered component.
                        _log.DebugFormat("Component count '{0}'", list.Components.Count);
                        // Save to the new storage

                        S.UpdateSetting(_user, SettingTypeEnum.System, "PPE_AS_SPAMCHAR", SettingVersionEnum.v1, list);
                        _log.InfoFormat("Settings migrated.");
                    }
                }
            }
            catch (Exception err)
            {
                // The error goes to both the log and the console. The caller gets no exception,
                // and the marker in _tt stays set.
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        /// <summary>
        /// Builds the PPE_AS_SPAMLANG setting from the PP4_LANGUAGES rows whose AS_SEL is 1. Each
        /// LANG_ID is translated through the existing PP4_LANGUAGES translation table.
        /// </summary>
        private void PP4_ASLANGUAGE()
        {
            string tableName = "PP4_LANGUAGES";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                // The marker key differs from the table name because _tt["PP4_LANGUAGES"] already
                // holds the language id translation that is read below. Adding that key here would
                // make Dictionary.Add throw.
                if (!_tt.ContainsKey("PP4_ASLANGUAGE"))
                {
                    // Create a new translation table
                    _tt.Add("PP4_ASLANGUAGE", new Dictionary<int, int>());

                    // Migrate the requested table
                    using (TableSettings S = new TableSettings(_i, _pipe))
                    {
                        // Settings * ----------------------------------------------------

                        ISpamLanguageList list = new SpamLanguageList(SpamLanguageListTypeEnum.DenyLanguage, new List<int>(), null);

                        // Migrate 
                        CodeBase.Data4 D = GetTable(tableName);
                        CodeBase.Field4 fldLangID = new CodeBase.Field4(D, "LANG_ID");
                        CodeBase.Field4 fldName = new CodeBase.Field4(D, "NAME");
                        CodeBase.Field4 fldEnabled = new CodeBase.Field4(D, "AS_SEL");
                        
                        D.top();
                        while (D.eof() == 0)
                        {
                            // A language is kept only if its row is live, selected for anti-spam
                            // and has a translated id. Untranslated languages are skipped without
                            // a log entry. The value stored is the new id, not the old LANG_ID.
                            if (D.deleted() == 0 && fldEnabled.getInt() == 1 && _tt["PP4_LANGUAGES"].ContainsKey(fldLangID.getInt()))
                            {
                                list.Languages.Add(_tt["PP4_LANGUAGES"][fldLangID.getInt()]);
                            }
                            D.skip(1);
                        }
                        D.close();

                        // A parameter value of "1" turns the list into an allow-list
                        // (AcceptLanguage). Any other value, or no parameter (default "0"), keeps
                        // it a deny-list.
                        list.Type = (GetSystemParameterCode4("SYS_SPAMLANGUAGE_ONLY", "0").Equals("1")) ? SpamLanguageListTypeEnum.AcceptLanguage : SpamLanguageListTypeEnum.DenyLanguage;
                        
                        // Same category lookup as for spam characteristics, here for 1000022. It
                        // also needs _tt["PP4_ASCATEGORIES"] to exist, or the method ends in the
                        // catch block.
                        if (_tt["PP4_ASCATEGORIES"].ContainsKey(PP4_ASACTIONS_GetCategory(1000022)))
                        {
                            list.GenericActionId = _tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000022)];
                        }
                        else
                        {
                            list.GenericActionId = null;
                        }

                        // The setting is written whole from the freshly built list; no stored
                        // value is read first, unlike the spam characteristic setting.
                        S.UpdateSetting(_user, SettingTypeEnum.System, "PPE_AS_SPAMLANG", SettingVersionEnum.v1, list);
                        _log.InfoFormat("Settings migrated.");
                    }
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        // PP4_REPORT_JOBS -> PP3_FOLDERREPORT
        private void PP4_REPORT_JOBS()
        {
            // Copies each live PP4_REPORT_JOBS row into a new folder report under the reports
            // admin folder. It records the old JOB_ID and the new report Id in
            // _tt["PP4_REPORT_JOBS"], which the user, exclude and folder association methods use
            // for their lookups.
            string tableName = "PP4_REPORT_JOBS";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableFolderReport newTable = new TableFolderReport(_i, _pipe);

                    // All existing folder reports are removed first, so after the scan the target
                    // holds only migrated jobs.
                    newTable.DeleteAll();

                    // Migrate the requested table
                    CodeBase.Data4 oldTable = GetTable(tableName);
                    CodeBase.Field4 fldId = new CodeBase.Field4(oldTable, "JOB_ID");
                    CodeBase.Field4 fldName = new CodeBase.Field4(oldTable, "NAME");
                    CodeBase.Field4 fldDescription = new CodeBase.Field4(oldTable, "DESC");
                    CodeBase.Field4 fldType = new CodeBase.Field4(oldTable, "TYPE");
                    CodeBase.Field4 fldEnable = new CodeBase.Field4(oldTable, "ENABLE");
                    CodeBase.Field4 fldAllUsers = new CodeBase.Field4(oldTable, "ALL_USERS");
                    CodeBase.Field4 fldCondition = new CodeBase.Field4(oldTable, "HAS_EXLUDE");
                    CodeBase.Field4 fldAllMailboxes = new CodeBase.Field4(oldTable, "ALL_FLD");
                    CodeBase.Field4 fldInterval = new CodeBase.Field4(oldTable, "GEN_IVAL");
                    CodeBase.Field4 fldFrom = new CodeBase.Field4(oldTable, "GEN_TIME");
                    CodeBase.Field4 fldTo = new CodeBase.Field4(oldTable, "GEN_END");
                    CodeBase.Field4 fldLastNDays = new CodeBase.Field4(oldTable, "GEN_RPT");
                    CodeBase.Field4 fldWeekdays = new CodeBase.Field4(oldTable, "GEN_DAYS");
                    CodeBase.Field4 fldLast = new CodeBase.Field4(oldTable, "GEN_LAST");

                    CodeBase.Field4 fldFrom_ = new CodeBase.Field4(oldTable, "SND_FROM");
                    CodeBase.Field4 fldTo_ = new CodeBase.Field4(oldTable, "SND_TO");
                    CodeBase.Field4 fldSubject = new CodeBase.Field4(oldTable, "SUBJECT");
                    CodeBase.Field4 fldMessage = new CodeBase.Field4(oldTable, "BODY");

                    
                    CodeBase.Field4 fldSOpt2 = new CodeBase.Field4(oldTable, "SOPT_2");

                    using (TableAdminFolder AF = new TableAdminFolder(_i, _pipe))
                    {
                        // The admin folder is looked up by its localized component name at the
                        // root (null parent) and created when missing, so repeated runs reuse one
                        // folder.
                        IAdminFolder folder = AF.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_NAME"));
                        if (folder == null)
                        {
                            folder = AF.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Monitoring.Reports.dll", ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_REPORTJOBS_COMPONENT_DESC"),false,true);
                        }

                        oldTable.top();
                        while (oldTable.eof() == 0)
                        {
                            if (oldTable.deleted() == 0)
                            {
                                FolderReportOptionsEnum Opt = FolderReportOptionsEnum.None;
                                // SOPT_2 is read as positional 0/1 flags: characters 0 to 3 stand
                                // for SendIfEmpty, ShowBody, ShowSubject and ShowTrusted. For
                                // "1010" the options become SendIfEmpty | ShowSubject. Four
                                // characters must be present, because Substring throws otherwise
                                // and the exception ends the whole table.
                                if (fldSOpt2.str().Substring(0, 1).Equals("1")) Opt |= FolderReportOptionsEnum.SendIfEmpty; 
                                if (fldSOpt2.str().Substring(1, 1).Equals("1")) Opt |= FolderReportOptionsEnum.ShowBody; 
                                if (fldSOpt2.str().Substring(2, 1).Equals("1")) Opt |= FolderReportOptionsEnum.ShowSubject;
                                if (fldSOpt2.str().Substring(3, 1).Equals("1")) Opt |= FolderReportOptionsEnum.ShowTrusted;

                                _log.InfoFormat("Adding quarantine report '{0}'", fldName.str());
                                // Dictionary.Add throws on a repeated JOB_ID. The outer catch then
                                // ends the method, and the remaining rows are not migrated. Type
                                // and interval are cast directly from their stored integers. Each
                                // boolean is true only for a stored 1. Times, weekdays and the
                                // last run date are parsed from their strings, and the send type
                                // is always Individually.
                                _tt[tableName].Add(fldId.getInt(), newTable.AddFolderReport(
                                    _user,
                                    folder,
                                    fldName.str(),
                                    fldDescription.str(),
                                    "",
                                    (FolderReportTypeEnum)fldType.getInt(),
                                    (fldEnable.getInt() == 1),
                                    (fldAllUsers.getInt() == 1),
                                    (fldCondition.getInt() == 1),
                                    (fldAllMailboxes.getInt() == 1),
                                    (FolderReportGenerateIntervalEnum)fldInterval.getInt(),
                                    new HourMinute(fldFrom.str()),
                                    new HourMinute(fldTo.str()),
                                    (short)fldLastNDays.getInt(),
                                    new Weekdays(fldWeekdays.str()),
                                    DateTimeUtils.StrDateToDate(fldLast.str()), 
                                    FolderReportSendTypeEnum.Individually,
                                    new EmailAddress(fldFrom_.str()),
                                    new RecipientList(fldTo_.str()),
                                    fldSubject.str(),
                                    fldMessage.str(),
                                    Opt,
                                    "",
                                    true).Id);
                            }
                            oldTable.skip(1);
                        }
                    }
                    oldTable.close();
                    _log.InfoFormat("{0} rows migrated.", newTable.Rows.Count);
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        // PP4_REPORT_JOB_USERS -> PP3_FOLDERREPORTUSER
        private void PP4_REPORT_JOB_USERS()
        {
            // Links each live PP4_REPORT_JOB_USERS row to its migrated report and licensed user
            // with scope Individually. A row whose JOB_ID or USER_ID has no translation is
            // skipped.
            string tableName = "PP4_REPORT_JOB_USERS";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableFolderReport TableCreateFolder = new TableFolderReport(_i, _pipe);

                    TableFolderReportUser TableAssocUser = new TableFolderReportUser(_i, _pipe);
                    TableLicensedUser TableLicensedUser = new TableLicensedUser(_i, _pipe);
                    
                    // Clearing every report-user link here removes exclusions as well.
                    // PP4_REPORT_JOB_EXCLUDE adds to the same table without clearing it, so it has
                    // to run after this method.
                    TableAssocUser.DeleteAll();
				    
                    // Migrate the requested table
                    CodeBase.Data4 D = GetTable(tableName);
                    CodeBase.Field4 fldReportId = new CodeBase.Field4(D, "JOB_ID");
                    CodeBase.Field4 fldUserId = new CodeBase.Field4(D, "USER_ID");

                    D.top();
                    while (D.eof() == 0)
                    {
                        if (D.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(fldReportId.getInt()) && _tt["PP4_USERS"].ContainsKey(fldUserId.getInt()))
                        {
                            // Both lookups use the translated new ids. Either lookup can still
                            // return null, and then the row is skipped.
                            IFolderReport r = TableCreateFolder.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][fldReportId.getInt()]);
                            ILicensedUser u = TableLicensedUser.GetLicensedUserByID(_tt["PP4_USERS"][fldUserId.getInt()]);

                            if (r != null && u != null)
                            {
                                // A failing row is logged and the loop carries on, so one bad link
                                // does not stop the rest of the table.
                                try
                                {
                                    TableAssocUser.AddFolderReportUser(
                                        _user, r, u, RuleUserScopeEnum.Individually);
                                }
                                catch (Exception err)
                                {
                                    _log.Error("Failed to add quarntine report user.", err);
                                }
                            }
                        }
                        D.skip(1);
                    }
                    D.close();
                    _log.InfoFormat("{0} rows migrated.", TableAssocUser.Rows.Count);
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        // PP4_REPORT_JOB_EXCLUDE -> PP3_FOLDERREPORTUSER
        private void PP4_REPORT_JOB_EXCLUDE()
        {
            // Adds links with scope Exclude to the same report-user table. It uses the same
            // translation and null checks as PP4_REPORT_JOB_USERS.
            string tableName = "PP4_REPORT_JOB_EXCLUDE";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableFolderReport TableCreateFolder = new TableFolderReport(_i, _pipe);

                    // No DeleteAll here, because the table already holds the Individually links
                    // and clearing it would drop them.
                    TableFolderReportUser TableAssocUser = new TableFolderReportUser(_i, _pipe);
                    TableLicensedUser TableLicensedUser = new TableLicensedUser(_i, _pipe);
                    
                    // Migrate the requested table
                    CodeBase.Data4 D = GetTable(tableName);
                    CodeBase.Field4 fldReportId = new CodeBase.Field4(D, "JOB_ID");
                    CodeBase.Field4 fldUserId = new CodeBase.Field4(D, "USER_ID");

                    D.top();
                    while (D.eof() == 0)
                    {
                        // Needs _tt entries for PP4_REPORT_JOBS and PP4_USERS. If either key is
                        // missing, the indexer throws and the method ends in the outer catch.
                        if (D.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(fldReportId.getInt()) && _tt["PP4_USERS"].ContainsKey(fldUserId.getInt()))
                        {
                            IFolderReport r = TableCreateFolder.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][fldReportId.getInt()]);
                            ILicensedUser u = TableLicensedUser.GetLicensedUserByID(_tt["PP4_USERS"][fldUserId.getInt()]);

                            if (r != null && u != null)
                            {
                                try
                                {
                                    TableAssocUser.AddFolderReportUser(
                                        _user, r, u, RuleUserScopeEnum.Exclude);
                                }
                                catch (Exception err)
                                {
                                    _log.Error("Failed to add quarntine report user (exclude).", err);
                                }
                            }
                        }
                        D.skip(1);
                    }
                    D.close();
                    _log.InfoFormat("{0} rows migrated.", TableAssocUser.Rows.Count);
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        // PP4_REPORT_JOB_FOLDERS -> PP3_FOLDERREPORTFOLDER
        private void PP4_REPORT_JOB_FOLDERS()
        {
            // Links each live PP4_REPORT_JOB_FOLDERS row to its migrated report and monitoring
            // folder. FOLDER_ID is translated through _tt["PP4_MONITOR_FOLDERS"].
            string tableName = "PP4_REPORT_JOB_FOLDERS";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableFolderReport TableCreateFolder = new TableFolderReport(_i, _pipe);

                    TableFolderReportMonitoringFolder TableAssocFolder = new TableFolderReportMonitoringFolder(_i, _pipe);
                    TableMonitoringFolder TableMonitoringFolder = new TableMonitoringFolder(_i, _pipe);
                    
                    // Existing report-folder links are removed first, so the table holds only
                    // migrated links.
                    TableAssocFolder.DeleteAll();
				    
                    // Migrate the requested table
                    CodeBase.Data4 D = GetTable(tableName);
                    CodeBase.Field4 fldReportId = new CodeBase.Field4(D, "JOB_ID");
                    CodeBase.Field4 fldMonitorId = new CodeBase.Field4(D, "FOLDER_ID");

                    D.top();
                    while (D.eof() == 0)
                    {
                        if (D.deleted() == 0 && _tt["PP4_REPORT_JOBS"].ContainsKey(fldReportId.getInt()) && _tt["PP4_MONITOR_FOLDERS"].ContainsKey(fldMonitorId.getInt()))
                        {
                            IFolderReport r = TableCreateFolder.GetFolderReportByID(_tt["PP4_REPORT_JOBS"][fldReportId.getInt()]);
                            // A null report or folder skips the row. A failing insert is logged
                            // below, and the scan continues.
                            IMonitoringFolder f = TableMonitoringFolder.GetMonitoringFolderByID(_tt["PP4_MONITOR_FOLDERS"][fldMonitorId.getInt()]);

                            if (r != null && f != null)
                            {
                                try
                                {
                                    TableAssocFolder.AddFolderReportMonitoringFolder(
                                        _user, r, f, FolderReportMonitoringFolderScopeEnum.Individually);
                                }
                                catch (Exception err)
                                {
                                    _log.Error("Failed to add quarntine report folder.", err);
                                }
                            }
                        }
                        D.skip(1);
                    }
                    D.close();
                    _log.InfoFormat("{0} rows migrated.", TableAssocFolder.Rows.Count);
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }

        // PP4_ARCHIVE
        private void PP4_ARCHIVE()
        {
            // Rebuilds the PPE_MAILBACKUP setting entirely from old system parameters; no table
            // rows are read.
            string tableName = "PP4_ARCHIVE";

            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    // Migrate the requested table
                    using (TableSettings S = new TableSettings(_i, _pipe))
                    {
                        ISetting setting = S.GetSettingByName("PPE_MAILBACKUP");
                        // When no setting exists, a default built from the values shown is stored
                        // first, so that setting.Data exists and can be updated below.
                        if (setting == null)
                        {
                            setting = S.UpdateSetting(_user, SettingTypeEnum.System, "PPE_MAILBACKUP", SettingVersionEnum.v1, new MailBackup(
                                false,
                                null,
                                null,
                                new TimeSpanEx(TimeSpanExOperatorEnum.Days, 90),
                                MailBackupCompressionTypeEnum.Zip,
                                MailBackupUserScopeEnum.Individually,
                                false,
                                ConditionOperatorEnum.ORConditions,
                                false,
                                ConditionOperatorEnum.ORConditions));
                        }

                        IMailBackup config = setting.Data as IMailBackup;

                        // Unit codes 0, 1 and 2 map to days, weeks and months; any other code
                        // keeps the Months initial value. With unit "1" and period "4", auto
                        // delete becomes 4 weeks. With neither parameter present, it is 90 days.
                        TimeSpanExOperatorEnum unit = TimeSpanExOperatorEnum.Months;
                        switch (Convert.ToInt32(GetSystemParameterCode4("SYS_BACKUP_MAINTUNIT", "0")))
                        {
                            case 0: unit = TimeSpanExOperatorEnum.Days; break;
                            case 1: unit = TimeSpanExOperatorEnum.Weeks; break;
                            case 2: unit = TimeSpanExOperatorEnum.Months; break;
                        }
                        config.AutoDelete = new TimeSpanEx(unit, Convert.ToInt32(GetSystemParameterCode4("SYS_BACKUP_MAINTPERIOD", "90")));
                        // Only an absent parameter or the value "1" gives Zip; any other value
                        // selects Exploded.
                        config.Compression = (GetSystemParameterCode4("SYS_BACKUP_ZIP", "1").Equals("1")) ? MailBackupCompressionTypeEnum.Zip : MailBackupCompressionTypeEnum.Exploded;                        
                        config.ConnectionString = GetSystemParameterCode4("$SYS_BACKUP_CONNECTION", "");
                        // Backup is enabled only when a connection string exists and the enable
                        // parameter is "1". An empty connection string keeps it off whatever the
                        // parameter says.
                        config.Enable = (string.IsNullOrEmpty(config.ConnectionString) ? false : GetSystemParameterCode4("SYS_BACKUP_ENABLE", "0").Equals("1"));
                        config.Name = GetSystemParameterCode4("$SYS_BACKUP_SERVER", "");
                        config.HasConditions = (GetSystemParameterCode4("$SYS_BACKUP_HAS_COND", "0").Equals("1"));
                        // A value of "1" selects AND for conditions, and the same holds for
                        // exceptions two lines below; anything else gives OR.
                        config.ConditionOperator = (GetSystemParameterCode4("$SYS_BACKUP_COND_AND", "0").Equals("1")) ? ConditionOperatorEnum.ANDConditions : ConditionOperatorEnum.ORConditions;
                        config.HasExceptions = GetSystemParameterCode4("$SYS_BACKUP_HAS_EXCEPT", "0").Equals("1");
                        config.ExceptionOperator = (GetSystemParameterCode4("$SYS_BACKUP_EXCEPT_AND", "0").Equals("1")) ? ConditionOperatorEnum.ANDConditions : ConditionOperatorEnum.ORConditions;
                        // A value of "1" makes the user scope Exclude; otherwise it is
                        // Individually.
                        config.UserScope = (GetSystemParameterCode4("$SYS_BACKUP_CHECK_ONLY", "0").Equals("1")) ? MailBackupUserScopeEnum.Exclude : MailBackupUserScopeEnum.Individually; 

                        // The same object read from the setting is written back, so any field not
                        // assigned above keeps its stored value.
                        S.UpdateSetting(_user, SettingTypeEnum.System, "PPE_MAILBACKUP", SettingVersionEnum.v1, config);
                        _log.InfoFormat("Settings migrated.");
                    }
                }
            }
            catch (Exception err)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), err);
                System.Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, err.ToString()));
            }
        }
    }
}
