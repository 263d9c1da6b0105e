/*
 * Migrates old PP4 tables, read row by row through CodeBase Data4 cursors, into the new store. The
 * data covered is monitoring folders, automatic licensing selections, licensed users, user proxy
 * addresses, rules and the users each rule includes or excludes. Each table walk moves from top to
 * eof, skips rows marked deleted and writes through a table object. Old-to-new ID pairs are stored
 * in the shared _tt map, keyed by table name, and later steps translate references by looking them
 * up there. So PP4_USERS must run before proxies and rule users, PP4_RULES before the rule user
 * steps, and folders, schedules, templates and monitor folders before the rows that point at them.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.Logging;

using QuariTo.Common;
using QuariTo.ActiveDirectory;

using QuariTo.Data;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7
    {
        #region PP4_MONITOR_FOLDERS
        /// <summary>
        /// Migrates the single PP4_MONITOR_FOLDERS row whose FOLDER_ID equals folderId and stores
        /// the new folder Id in _tt["PP4_MONITOR_FOLDERS"] under folderId. That map must already
        /// exist in _tt or the Add at the end throws. Templates for enabled notifications are
        /// resolved through the PP4_TEMPLATES map, so templates must be migrated first. A child
        /// migrated before its parent is created with no parent.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_AddFolder(int parentId, int folderId)
        {
            string tableName = "PP4_MONITOR_FOLDERS";

            TableMonitoringFolder tmf = new TableMonitoringFolder(_i, _pipe);

            CodeBase.Data4 t = this.GetTable(tableName);
            CodeBase.Field4 MONITOR_ID = new CodeBase.Field4(t, "MONITOR_ID");
            CodeBase.Field4 NAME = new CodeBase.Field4(t, "NAME");
            CodeBase.Field4 DESC = new CodeBase.Field4(t, "DESC");
            CodeBase.Field4 PATH = new CodeBase.Field4(t, "PATH");
            CodeBase.Field4 AUTOCLEAN = new CodeBase.Field4(t, "AUTOCLEAN");
            CodeBase.Field4 AUTO_SPAN = new CodeBase.Field4(t, "AUTO_SPAN");
            CodeBase.Field4 ACTION = new CodeBase.Field4(t, "ACTION");
            CodeBase.Field4 MOVETO_ID = new CodeBase.Field4(t, "MOVETO_ID");
            CodeBase.Field4 NOT_FROM = new CodeBase.Field4(t, "NOT_FROM");
            CodeBase.Field4 NOT_SND = new CodeBase.Field4(t, "NOT_SND");
            CodeBase.Field4 SND_ID = new CodeBase.Field4(t, "SND_ID");
            CodeBase.Field4 NOT_SNM = new CodeBase.Field4(t, "NOT_SNM");
            CodeBase.Field4 SNM_ID = new CodeBase.Field4(t, "SNM_ID");
            CodeBase.Field4 NOT_ADM = new CodeBase.Field4(t, "NOT_ADM");
            CodeBase.Field4 ADM_ID = new CodeBase.Field4(t, "ADM_ID");
            CodeBase.Field4 NOT_OTH = new CodeBase.Field4(t, "NOT_OTH");
            CodeBase.Field4 OTH_ID = new CodeBase.Field4(t, "OTH_ID");
            CodeBase.Field4 OTH_EMAIL = new CodeBase.Field4(t, "OTH_EMAIL");
            CodeBase.Field4 NOT_RCP = new CodeBase.Field4(t, "NOT_RCP");
            CodeBase.Field4 RCP_ID = new CodeBase.Field4(t, "RCP_ID");
            CodeBase.Field4 NOT_RCM = new CodeBase.Field4(t, "NOT_RCM");
            CodeBase.Field4 RCM_ID = new CodeBase.Field4(t, "RCM_ID");
            CodeBase.Field4 DELIV_CONF = new CodeBase.Field4(t, "DELIV_CONF");
            CodeBase.Field4 DELIV_MSG = new CodeBase.Field4(t, "DELIV_MSG");
            CodeBase.Field4 MOVE_CONF = new CodeBase.Field4(t, "MOVE_CONF");
            CodeBase.Field4 MOVE_MSG = new CodeBase.Field4(t, "MOVE_MSG");
            CodeBase.Field4 DEL_CONF = new CodeBase.Field4(t, "DEL_CONF");
            CodeBase.Field4 DEL_MSG = new CodeBase.Field4(t, "DEL_MSG");
            CodeBase.Field4 FOLDER_ID = new CodeBase.Field4(t, "FOLDER_ID");

            // The whole table is scanned on every call instead of seeking to the row. A second
            // live row with the same FOLDER_ID would reach the Add below with a key already
            // present, and Dictionary.Add throws on that.
            t.top();
            while (t.eof() == 0)
            {
                if (t.deleted() == 0 && FOLDER_ID.getInt() == folderId)
                {
                    IMonitoringFolder parent = null;

                    // A parentId of -1 marks a top-level folder. Otherwise the parent's new Id
                    // comes from the map, and a parent that hasn't been migrated yet leaves parent
                    // null.
                    if (parentId != -1)
                    {
                        if (_tt[tableName].ContainsKey(parentId))
                        {
                            parent = tmf.GetMonitoringFolderByID(_tt[tableName][parentId]);
                        }
                    }

                    // Every migrated folder is created as an Inbox; no type column is read from
                    // the row.
                    MonitoringFolderTypeEnum typ = MonitoringFolderTypeEnum.Inbox;

                    // An empty AUTO_SPAN defaults to Equals with a value of 7. Otherwise the first
                    // character is a digit giving the operator, offset by one, and the remainder
                    // is the amount. For example, "014" gives operator value 1 and amount 14.
                    // MOVETO_ID is still an old monitor folder ID here;
                    // PP4_MONITOR_FOLDERS_UpdateFolderActionFolder remaps it after all folders
                    // exist.
                    IFolderActionSettings fa = new FolderActionSettings(
                        AUTOCLEAN.getInt() == 1,
                        (FolderActionTypeEnum)ACTION.getInt(),
                        (string.IsNullOrEmpty(AUTO_SPAN.str()) ?
                            new TimeSpanEx(TimeSpanExOperatorEnum.Equals, 7) : 
                            new TimeSpanEx((TimeSpanExOperatorEnum)(Convert.ToInt32(AUTO_SPAN.str().Substring(0, 1)) + 1), Convert.ToInt32(AUTO_SPAN.str().Substring(1)))),
                        MOVETO_ID.getInt());

                    INotification ntfy = null;

                    using (TableTemplate tt = new TableTemplate(_i, _pipe))
                    {
                        // When the raw NOT_FROM value reads as a single character, it is read
                        // again with strUnicode, and that result is used instead.
                        string from = NOT_FROM.str().Length == 1 ? NOT_FROM.strUnicode() : NOT_FROM.str();
                        string fromName = "";

                        // A value of the form "address|name" is split in two. "a@x|Ann" gives
                        // address "a@x" and name "Ann", and any segments after the second are
                        // ignored. Without a pipe, the same text serves as both address and
                        // display name.
                        if (from.Contains("|"))
                        {
                            fromName = from.Split(new char[] { '|' })[1];
                            from = from.Split(new char[] { '|' })[0];

                        }
                        else
                        {
                            fromName = from;
                        }
                        
                        // Each of the six notification kinds takes its enable flag plus a
                        // template. The template is fetched only when the flag is 1 and the old
                        // template ID is in the PP4_TEMPLATES map; otherwise it is null. Because
                        // && short-circuits, the PP4_TEMPLATES map is indexed only for enabled
                        // kinds. The recipient list is filled from OTH_EMAIL, with the same
                        // single-character strUnicode rule, only when the other-recipient
                        // notification is on.
                        ntfy = new Notification(
                            new EmailAddress(from),
                            new EmailAddress(fromName),
                            NOT_SND.getInt() == 1,
                            NOT_SND.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(SND_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][SND_ID.getInt()]) :
                            null,
                            NOT_SNM.getInt() == 1,
                            NOT_SNM.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(SNM_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][SNM_ID.getInt()]) :
                            null,
                            NOT_RCP.getInt() == 1,
                            NOT_RCP.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(RCP_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][RCP_ID.getInt()]) :
                            null,
                            NOT_RCM.getInt() == 1,
                            NOT_RCM.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(RCM_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][RCM_ID.getInt()]) :
                            null,
                            NOT_ADM.getInt() == 1,
                            NOT_ADM.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(ADM_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][ADM_ID.getInt()]) :
                            null,
                            NOT_OTH.getInt() == 1,
                            NOT_OTH.getInt() == 1 &&
                            _tt["PP4_TEMPLATES"].ContainsKey(OTH_ID.getInt()) ?
                            tt.GetTemplateByID(_tt["PP4_TEMPLATES"][OTH_ID.getInt()]) :
                            null,
                            NOT_OTH.getInt() == 1 ?
                            new RecipientList(OTH_EMAIL.str().Length == 1 ? OTH_EMAIL.strUnicode() : OTH_EMAIL.str()) :
                            new RecipientList());
                    }
                    
                    // The old FOLDER_ID is recorded against the new Id, so later children can find
                    // this folder as their parent. Rules with a MonitorFolder action also use this
                    // mapping.
                    _tt[tableName].Add(
                        folderId,
                        tmf.AddMonitoringFolder(
                        _user, parent, typ, NAME.str(), DESC.str(), PATH.str(), fa, ntfy,
                        DELIV_CONF.getInt() == 1, DELIV_MSG.str(),
                        MOVE_CONF.getInt() == 1, MOVE_MSG.str(),
                        DEL_CONF.getInt() == 1, DEL_MSG.str(),
                        true).Id);
                }

                t.skip(1);
            }
            t.close();
        }

        /// <summary>
        /// Runs after every monitoring folder has been added, because Move actions were stored with
        /// old MOVETO_ID values that only then have new equivalents. Each folder whose Move target
        /// is a key in the PP4_MONITOR_FOLDERS map gets the mapped Id and is saved. Folders with
        /// other action types, no target or an unmapped target are left as they are.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_UpdateFolderActionFolder()
        {
            using (TableMonitoringFolder tmf = new TableMonitoringFolder(_i, _pipe))
            {
                foreach (IMonitoringFolder folder in tmf.MonitoringFolders)
                {
                    if (folder.FolderAction.Type == FolderActionTypeEnum.Move && folder.FolderAction.FolderId.HasValue)
                    {
                        if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(folder.FolderAction.FolderId.Value))
                        {
                            // The old target ID is overwritten in place, then the folder is
                            // written back through UpdateMonitoringFolder.
                            folder.FolderAction.FolderId = _tt["PP4_MONITOR_FOLDERS"][folder.FolderAction.FolderId.Value];
                            tmf.UpdateMonitoringFolder(_user, folder);
                        }
                    }
                }
            }
        }
        #endregion

        #region PP4_AUTOLICENSE
        /// <summary>
        /// Replaces all existing user selections with one GlobalServer-scoped User selection per
        /// live PP4_AUTOLICENSE row.
        /// </summary>
        private void PP4_AUTOLICENSE()
        {
            string tableName = "PP4_AUTOLICENSE";

            _log.InfoFormat("Processing table {0}...", tableName);

            // The table-name key in _tt is the once-only guard. A repeat call only logs and
            // returns, and this table's map stays empty because nothing references its rows.
            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                TableUserSelection autoLicense = new TableUserSelection(_i, _pipe);
                // All existing selections are removed first, so the result holds only migrated
                // rows.
                autoLicense.DeleteAll();

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 TYPE = new CodeBase.Field4(t, "TYPE");
                CodeBase.Field4 SERVER = new CodeBase.Field4(t, "SERVER");
                CodeBase.Field4 FAILED = new CodeBase.Field4(t, "FAILED");
                CodeBase.Field4 PATH = new CodeBase.Field4(t, "PATH");

                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        // TYPE is cast straight to UserPathTypeEnum, and SERVER and PATH are
                        // copied unchanged.
                        autoLicense.AddUserSelection(_user,
                            UserSelectionTypeEnum.User, UserSelectionScopeEnum.GlobalServer,
                            Guid.NewGuid(),  // cannot get old GUID
                            SERVER.str(), (UserPathTypeEnum)TYPE.getInt(), PATH.str(),
                            null, null, true);
                    }
                    t.skip(1);
                }
                t.close();

                // The count is taken from the table object's Rows after the inserts.
                _log.InfoFormat("{0} rows migrated.", autoLicense.Rows.Count);
            }
        }
        #endregion

        #region PP4_USERS
        /// <summary>
        /// Replaces all licensed users with those from live PP4_USERS rows and maps each old
        /// USER_ID to the new user Id. Proxy, rule-user and rule-exclude migration depend on that
        /// map. It also makes sure a root admin folder named by the PP4_USERS_COMPONENT_NAME
        /// resource exists.
        /// </summary>
        private void PP4_USERS()
        {
            string tableName = "PP4_USERS";

            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                TableLicensedUser tlcu = new TableLicensedUser(_i, _pipe);
                // Existing licensed users are deleted before import, so old IDs map only to users
                // created in this run.
                tlcu.DeleteAll();

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 USER_ID = new CodeBase.Field4(t, "USER_ID");
                CodeBase.Field4 TYPE = new CodeBase.Field4(t, "TYPE");
                CodeBase.Field4 NAME = new CodeBase.Field4(t, "NAME");
                CodeBase.Field4 NAME_HASH = new CodeBase.Field4(t, "NAME_HASH");
                CodeBase.Field4 NAME_AHASH = new CodeBase.Field4(t, "NAME_AHASH");
                CodeBase.Field4 DOM_NAME = new CodeBase.Field4(t, "DOM_NAME");
                CodeBase.Field4 GUID = new CodeBase.Field4(t, "GUID");
                CodeBase.Field4 GUID_HASH = new CodeBase.Field4(t, "GUID_HASH");
                CodeBase.Field4 GUID_AHASH = new CodeBase.Field4(t, "GUID_AHASH");
                CodeBase.Field4 EMAIL = new CodeBase.Field4(t, "EMAIL");
                CodeBase.Field4 EMAIL_HASH = new CodeBase.Field4(t, "EMAIL_HASH");
                CodeBase.Field4 EMAIL_AHSH = new CodeBase.Field4(t, "EMAIL_AHSH");
                CodeBase.Field4 MAN_NAME = new CodeBase.Field4(t, "MAN_NAME");
                CodeBase.Field4 MAN_EMAIL = new CodeBase.Field4(t, "MAN_EMAIL");
                CodeBase.Field4 PATH_TYPE = new CodeBase.Field4(t, "PATH_TYPE");
                CodeBase.Field4 PATH = new CodeBase.Field4(t, "PATH");
                CodeBase.Field4 PATH_HASH = new CodeBase.Field4(t, "PATH_HASH");
                CodeBase.Field4 PATH_AHASH = new CodeBase.Field4(t, "PATH_AHASH");
                CodeBase.Field4 ACC_NAME = new CodeBase.Field4(t, "ACC_NAME");
                CodeBase.Field4 MBX_SERVER = new CodeBase.Field4(t, "MBX_SERVER");
                CodeBase.Field4 MBX_PATH = new CodeBase.Field4(t, "MBX_PATH");
                CodeBase.Field4 JUNKENABLE = new CodeBase.Field4(t, "JUNKENABLE");
                CodeBase.Field4 FOLDER_ID = new CodeBase.Field4(t, "FOLDER_ID");
                CodeBase.Field4 DATE_ADDED = new CodeBase.Field4(t, "DATE_ADDED");
                CodeBase.Field4 ADDED_BY = new CodeBase.Field4(t, "ADDED_BY");

                using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
                {
                    // The folder is looked up by name at the root (null parent) and created with
                    // the Users component assembly only when absent.
                    IAdminFolder usersFolder = taf.GetAdminFolderByName(
                        null, ResourceUtils.GetString("PP4_USERS_COMPONENT_NAME"));

                    if (usersFolder == null)
                    {
                        usersFolder = taf.AddAdminFolder(_user, null,
                            "AlbeNix.Email.Admin.Component.Users.dll",
                            ResourceUtils.GetString("PP4_USERS_COMPONENT_NAME"),
                            ResourceUtils.GetString("PP4_USERS_COMPONENT_DESC"), false, true);
                    }

                    t.top();
                    while (t.eof() == 0)
                    {
                        if (t.deleted() == 0)
                        {
                            // A blank or whitespace GUID column gets a fresh random GUID. A
                            // non-blank one is parsed, and an unparsable value throws here,
                            // outside the try below.
                            Guid guid = string.IsNullOrEmpty(GUID.str().Trim()) ? Guid.NewGuid() : new Guid(GUID.str());

                            try
                            {
                                // Only rows with PATH_TYPE 1 and no stored GUID query Active
                                // Directory. The object GUID read from PATH replaces the random
                                // one.
                                if (PATH_TYPE.getInt() == 1 && string.IsNullOrEmpty(GUID.str().Trim()))
                                {
                                    _log.InfoFormat("Attempting to obtain GUID for user '{0}' using path '{1}'...", NAME.str(), PATH.str());

                                    guid = ActiveDirectoryAccess.GetObjectGuid(PATH.str());

                                    _log.InfoFormat("Obtained GUID '{0}'", guid.ToString());
                                }
                            }
                            catch
                            {
                                // Any failure of the lookup keeps the random GUID from above, and
                                // the user is still added.
                                _log.InfoFormat("Failed to obtain GUID, using old path...");
                            }

                            // JUNKENABLE of 1 becomes the AutoSpamCheck option, and any other
                            // value becomes None. The group path argument is passed as null.
                            _tt[tableName].Add(
                                USER_ID.getInt(),
                                tlcu.AddLicensedUser(_user,
                                (UserTypeEnum)TYPE.getInt(), NAME.str(), guid, EMAIL.str(), DOM_NAME.str(),
                                (UserPathTypeEnum)PATH_TYPE.getInt(), null, PATH.str(),
                                (JUNKENABLE.getInt() == 1 ? UserOptionsEnum.AutoSpamCheck : UserOptionsEnum.None)).Id);
                        }

                        t.skip(1);
                    }
                }
                t.close();

                _log.InfoFormat("{0} rows migrated.", tlcu.Rows.Count);
            }
        }
        #endregion

        #region PP4_USERS_PROXY
        /// <summary>
        /// Adds an Email proxy address to each migrated user for every live PP4_USERS_PROXY row.
        /// Rows with an empty EMAIL or a USER_ID missing from the PP4_USERS map are skipped.
        /// </summary>
        private void PP4_USERS_PROXY()
        {
            string tableName = "PP4_USERS_PROXY";

            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                TableLicensedUser tlcu = new TableLicensedUser(_i, _pipe);
                // The proxy table is built over the licensed user table. DeleteAll clears only
                // proxies, not users.
                TableLicensedUserProxy tlcup = new TableLicensedUserProxy(tlcu);
                tlcup.DeleteAll();

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 USER_ID = new CodeBase.Field4(t, "USER_ID");
                CodeBase.Field4 EMAIL = new CodeBase.Field4(t, "EMAIL");

                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        // Every failure in a row is swallowed, so one bad row doesn't stop the
                        // rest. If PP4_USERS hasn't run, the missing map key throws on every row,
                        // and nothing is added with nothing reported.
                        try
                        {
                            if (_tt["PP4_USERS"].ContainsKey(USER_ID.getInt()) && !string.IsNullOrEmpty(EMAIL.str()))
                            {
                                ILicensedUser lcu = tlcu.GetLicensedUserByID(_tt["PP4_USERS"][USER_ID.getInt()]);

                                if (lcu != null)
                                {
                                    tlcup.AddLicensedUserProxy(_user, lcu, UserProxyTypeEnum.Email, EMAIL.str());
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    t.skip(1);
                }
                t.close();

                _log.InfoFormat("{0} rows migrated.", tlcup.Rows.Count);
            }
        }
        #endregion

        #region PP4_RULES
        /// <summary>
        /// Replaces all rules with those from live PP4_RULES rows and maps RULE_ID to the new rule
        /// Id. Folder, schedule and monitor-folder references are translated through the
        /// PP4_FOLDERS, PP4_SCHEDULES and PP4_MONITOR_FOLDERS maps.
        /// </summary>
        private void PP4_RULES()
        {
            string tableName = "PP4_RULES";

            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                TableRule tr = new TableRule(_i, _pipe);
                // All existing rules are deleted before the import.
                tr.DeleteAll();

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 RULE_ID = new CodeBase.Field4(t, "RULE_ID");
                CodeBase.Field4 TYPE = new CodeBase.Field4(t, "TYPE");
                CodeBase.Field4 NAME = new CodeBase.Field4(t, "NAME");
                CodeBase.Field4 DESC = new CodeBase.Field4(t, "DESC");
                CodeBase.Field4 RULE_DESC = new CodeBase.Field4(t, "RULE_DESC");
                CodeBase.Field4 ENABLE = new CodeBase.Field4(t, "ENABLE");
                CodeBase.Field4 GLOBAL = new CodeBase.Field4(t, "GLOBAL");
                CodeBase.Field4 HAS_EXLUDE = new CodeBase.Field4(t, "HAS_EXLUDE");
                CodeBase.Field4 PROTCOL = new CodeBase.Field4(t, "PROTCOL");
                CodeBase.Field4 INT_SENT = new CodeBase.Field4(t, "INT_SENT");
                CodeBase.Field4 INT_REC = new CodeBase.Field4(t, "INT_REC");
                CodeBase.Field4 EXT_SENT = new CodeBase.Field4(t, "EXT_SENT");
                CodeBase.Field4 EXT_REC = new CodeBase.Field4(t, "EXT_REC");
                CodeBase.Field4 HAS_COND = new CodeBase.Field4(t, "HAS_COND");
                CodeBase.Field4 COND_AND = new CodeBase.Field4(t, "COND_AND");
                CodeBase.Field4 HAS_EXCEPT = new CodeBase.Field4(t, "HAS_EXCEPT");
                CodeBase.Field4 EXCEPT_AND = new CodeBase.Field4(t, "EXCEPT_AND");
                CodeBase.Field4 HAS_SCH = new CodeBase.Field4(t, "HAS_SCH");
                CodeBase.Field4 SCH_ID = new CodeBase.Field4(t, "SCH_ID");
                CodeBase.Field4 PRI_ACT = new CodeBase.Field4(t, "PRI_ACT");
                CodeBase.Field4 ACT_DATA = new CodeBase.Field4(t, "ACT_DATA");
                CodeBase.Field4 HAS_SECACT = new CodeBase.Field4(t, "HAS_SECACT");
                CodeBase.Field4 SPLIT_MSG = new CodeBase.Field4(t, "SPLIT_MSG");
                CodeBase.Field4 PROC_NEXT = new CodeBase.Field4(t, "PROC_NEXT");
                CodeBase.Field4 ORDER_ID = new CodeBase.Field4(t, "ORDER_ID");
                CodeBase.Field4 FOLDER_ID = new CodeBase.Field4(t, "FOLDER_ID");

                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
                        {
                            // A rule whose FOLDER_ID isn't in the PP4_FOLDERS map is dropped and
                            // gets no entry in this table's map. Its rule users and exclusions are
                            // then skipped too.
                            if (_tt["PP4_FOLDERS"].ContainsKey(FOLDER_ID.getInt()))
                            {
                                // The four 0/1 direction columns are OR'd into one flag set. For
                                // example, INT_SENT=1 and EXT_REC=1 give InternalSend |
                                // ExternalReceive, and all zeros leave None.
                                RuleDirectionEnum dir = RuleDirectionEnum.None;

                                if (INT_SENT.getInt() == 1)
                                {
                                    dir |= RuleDirectionEnum.InternalSend;
                                }

                                if (INT_REC.getInt() == 1)
                                {
                                    dir |= RuleDirectionEnum.InternalReceive;
                                }

                                if (EXT_SENT.getInt() == 1)
                                {
                                    dir |= RuleDirectionEnum.ExternalSend;
                                }

                                if (EXT_REC.getInt() == 1)
                                {
                                    dir |= RuleDirectionEnum.ExternalReceive;
                                }

                                IAdminFolder af = taf.GetAdminFolderByID(
                                    _tt["PP4_FOLDERS"][FOLDER_ID.getInt()]);

                                ISchedule s = null;

                                // A schedule is attached only when HAS_SCH is 1 and the old
                                // schedule ID is mapped; otherwise the rule gets a null schedule.
                                // Short-circuiting means the PP4_SCHEDULES map is indexed only
                                // when HAS_SCH is 1.
                                if (HAS_SCH.getInt() == 1 &&
                                    _tt["PP4_SCHEDULES"].ContainsKey(SCH_ID.getInt()))
                                {
                                    using (TableSchedule ts = new TableSchedule(_i, _pipe))
                                    {
                                        s = ts.GetScheduleByID(
                                            _tt["PP4_SCHEDULES"][SCH_ID.getInt()]);
                                    }
                                }

                                RuleActionEnum act = (RuleActionEnum)PRI_ACT.getInt();
                                string actData = ACT_DATA.str();

                                switch (act)
                                {
                                    // The first pipe-separated field of a MonitorFolder action's
                                    // data is an old monitor folder ID. It is swapped for the new
                                    // one and the remaining fields are appended unchanged. With
                                    // old ID 12 mapped to 57, "12|a|b" becomes "57|a|b". A
                                    // non-numeric or unmapped first field leaves actData
                                    // untouched. This case needs the PP4_MONITOR_FOLDERS map to
                                    // exist.
                                    case RuleActionEnum.MonitorFolder:
                                        string[] p = actData.Split('|');
                                        int w = 0;

                                        if (int.TryParse(p[0], out w))
                                        {
                                            if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(w))
                                            {
                                                actData = _tt["PP4_MONITOR_FOLDERS"][w].ToString();

                                                for (int i = 1; i < p.Length; i++)
                                                {
                                                    actData += string.Format(
                                                        "|{0}", p[i]);
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Every other column is passed through with 1/0 flags turned into
                                // booleans. COND_AND and EXCEPT_AND pick And for 1 and Or for
                                // anything else.
                                _tt[tableName].Add(RULE_ID.getInt(), tr.AddRule(
                                    _user, af, ORDER_ID.getInt(),
                                    NAME.str(), DESC.str(), RULE_DESC.str(), (RuleTypeEnum)TYPE.getInt(),
                                    ENABLE.getInt() == 1, PROC_NEXT.getInt() == 1, GLOBAL.getInt() == 1, HAS_EXLUDE.getInt() == 1,
                                    dir, HAS_COND.getInt() == 1,
                                    COND_AND.getInt() == 1 ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
                                    HAS_EXCEPT.getInt() == 1,
                                    EXCEPT_AND.getInt() == 1 ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or,
                                    s, act, actData, HAS_SECACT.getInt() == 1, true).Id);
                            }
                        }
                    }

                    t.skip(1);
                }
                t.close();

                _log.InfoFormat("{0} rows migrated.", tr.Rows.Count);
            }
        }
        #endregion

        #region PP4_RULE_USERS
        /// <summary>
        /// Replaces all rule-user links with Include links for each live row whose rule and user
        /// were both migrated.
        /// </summary>
        private void PP4_RULE_USERS()
        {
            string tableName = "PP4_RULE_USERS";

            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                TableRule tr = new TableRule(_i, _pipe);
                TableRuleUser tru = new TableRuleUser(_i, _pipe);
                TableLicensedUser tlcu = new TableLicensedUser(_i, _pipe);
                // Clearing here also removes exclusion links, so PP4_RULE_EXCLUDE has to run after
                // this method or its rows are lost.
                tru.DeleteAll();

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 RULE_ID = new CodeBase.Field4(t, "RULE_ID");
                CodeBase.Field4 USER_ID = new CodeBase.Field4(t, "USER_ID");
                
                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        // Both old IDs must be in their maps, and both lookups must return an
                        // object. Otherwise the row is skipped without logging.
                        if (_tt["PP4_RULES"].ContainsKey(RULE_ID.getInt()) &&
                            _tt["PP4_USERS"].ContainsKey(USER_ID.getInt()))
                        {
                            IRule r = tr.GetRuleByID(_tt["PP4_RULES"][RULE_ID.getInt()]);
                            ILicensedUser lcu = tlcu.GetLicensedUserByID(_tt["PP4_USERS"][USER_ID.getInt()]);

                            if (r != null && lcu != null)
                            {
                                tru.AddRuleUser(_user, r, lcu, RuleUserScopeEnum.Include);
                            }

                        }
                    }

                    t.skip(1);
                }
                t.close();

                _log.InfoFormat("{0} rows migrated.", tru.Rows.Count);
            }
        }
        #endregion

        #region PP4_RULE_EXCLUDE
        /// <summary>
        /// Adds Exclude links to the rule-user table for live rows whose rule and user were both
        /// migrated.
        /// </summary>
        private void PP4_RULE_EXCLUDE()
        {
            string tableName = "PP4_RULE_EXCLUDE";

            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                // Unlike the include step, nothing is deleted first. These links are appended to
                // those already written by PP4_RULE_USERS.
                TableRule tr = new TableRule(_i, _pipe);
                TableRuleUser tru = new TableRuleUser(_i, _pipe);
                TableLicensedUser tlcu = new TableLicensedUser(_i, _pipe);

                CodeBase.Data4 t = this.GetTable(tableName);
                CodeBase.Field4 RULE_ID = new CodeBase.Field4(t, "RULE_ID");
                CodeBase.Field4 USER_ID = new CodeBase.Field4(t, "USER_ID");

                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        // The same skip rules as the include step apply. An unmapped rule or user,
                        // or a lookup returning null, drops the row.
                        if (_tt["PP4_RULES"].ContainsKey(RULE_ID.getInt()) &&
                            _tt["PP4_USERS"].ContainsKey(USER_ID.getInt()))
                        {
                            IRule r = tr.GetRuleByID(_tt["PP4_RULES"][RULE_ID.getInt()]);
                            ILicensedUser lcu = tlcu.GetLicensedUserByID(_tt["PP4_USERS"][USER_ID.getInt()]);

                            if (r != null && lcu != null)
                            {
                                tru.AddRuleUser(_user, r, lcu, RuleUserScopeEnum.Exclude);
                            }

                        }
                    }

                    t.skip(1);
                }
                t.close();

                _log.InfoFormat("{0} rows migrated.", tru.Rows.Count);
            }
        }
        #endregion
    }
}
