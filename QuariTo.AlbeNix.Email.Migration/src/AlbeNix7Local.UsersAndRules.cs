/*
 * Copies mailbox-store selections, licensed users and their email proxies, and rules with their
 * conditions, actions and user links from legacy tables read through CodeBase cursors into the new
 * admin tables, one method per source table. Each method returns early if its table name is
 * already a key in the shared _tt map. Otherwise it adds that key, mostly clears its target, walks
 * the records not marked deleted, and stores old-to-new id pairs in the table's inner dictionary.
 * Later methods read those pairs, so the _tt entries they index, such as PP4_USERS, PP4_RULES and
 * PP4_FOLDERS, must already exist when they run. A table-level failure is logged and echoed to the
 * console, and the caller carries on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using System.Data;
using QuariTo.Data;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Resources;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local : IDisposable
    {
        /// <summary>
        /// Migrate PP4_AUTOLICENSE
        /// </summary>
        private void PP4_AUTOLICENSE()
        {
            // The name is used both as the source table passed to GetTable and as this table's key
            // in _tt.
            string tableName = "PP4_AUTOLICENSE";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                // A present key means the table was already handled in this run, so only the
                // heading is logged.
                if (!_tt.ContainsKey(tableName))
                {
                    // The key is added before any record is read, so a later call skips this table
                    // even if this run fails part way. The inner dictionary is never filled here,
                    // since selections have no old id to map.
                    _tt.Add(tableName, new Dictionary<int, int>());

                    // DeleteAll runs before the loop, so the selections added below go into a
                    // cleared target.
                    TableUserSelection t = new TableUserSelection(_i, _pipe);
                    t.DeleteAll();
                    // The cursor returned by GetTable is closed with close() once the loop has
                    // finished.
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vTypeId = new CodeBase.Field4(tbl, "TYPE");
                    // Each Field4 is bound to a column of tbl and yields the value of whichever
                    // record the cursor is on, so they are created once before the loop.
                    CodeBase.Field4 vServer = new CodeBase.Field4(tbl, "SERVER");
                    CodeBase.Field4 vFailed = new CodeBase.Field4(tbl, "FAILED");
                    CodeBase.Field4 vPath = new CodeBase.Field4(tbl, "PATH");
                    /* seek */
                    tbl.top();
                    // top() places the cursor on the first record, and eof() stays 0 while it is
                    // on one.
                    while (tbl.eof() == 0)
                    {
                        // Records flagged as deleted are still visited by skip, so they are passed
                        // over here.
                        if (tbl.deleted() == 0)
                        {
                            // Each record becomes an Included MailboxStore selection with a fresh
                            // Guid. TYPE is cast straight to UserPathTypeEnum, so its numeric
                            // codes must match that enum.
                            t.AddUserSelection(_user, UserSelectionTypeEnum.MailboxStore, UserSelectionScopeEnum.Included, Guid.NewGuid(), vServer.str(), (UserPathTypeEnum)vTypeId.getInt(), vPath.str(), null, null, true);
                        }
                        // skip(1) sits outside the deleted check so deleted records also advance
                        // the cursor; moving it inside would make the loop repeat one record
                        // forever.
                        tbl.skip(1);
                    }
                    tbl.close();
                    // The count is taken from t.Rows, the target table object, not from the number
                    // of source records read.
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                // Any exception, from opening the table to adding a row, ends this table's
                // migration; it is logged and echoed to the console, and the caller continues.
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_USERS
        /// </summary>
        private void PP4_USERS(bool verifyADPaths)
        {
            // verifyADPaths turns on a directory lookup of the GUID for Active Directory users
            // whose source row has none.
            string tableName = "PP4_USERS";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    // The USER_ID to new licensed-user Id pairs stored here are what
                    // PP4_USERS_PROXY, PP4_RULE_USERS and PP4_RULE_EXCLUDE use to find migrated
                    // users.
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableLicensedUser t = new TableLicensedUser(_i, _pipe);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vUserID = new CodeBase.Field4(tbl, "USER_ID");
                    CodeBase.Field4 vTypeId = new CodeBase.Field4(tbl, "TYPE");
                    CodeBase.Field4 vName = new CodeBase.Field4(tbl, "NAME");
                    CodeBase.Field4 vNameHash = new CodeBase.Field4(tbl, "NAME_HASH");
                    CodeBase.Field4 vNameAHash = new CodeBase.Field4(tbl, "NAME_AHASH");
                    CodeBase.Field4 vDomName = new CodeBase.Field4(tbl, "DOM_NAME");
                    CodeBase.Field4 vGuid = new CodeBase.Field4(tbl, "GUID");
                    CodeBase.Field4 vGuidHash = new CodeBase.Field4(tbl, "GUID_HASH");
                    CodeBase.Field4 vGuidAHash = new CodeBase.Field4(tbl, "GUID_AHASH");
                    CodeBase.Field4 vEmail = new CodeBase.Field4(tbl, "EMAIL");
                    CodeBase.Field4 vEmailHash = new CodeBase.Field4(tbl, "EMAIL_HASH");
                    CodeBase.Field4 vEmailAHash = new CodeBase.Field4(tbl, "EMAIL_AHSH");
                    CodeBase.Field4 vManName = new CodeBase.Field4(tbl, "MAN_NAME");
                    CodeBase.Field4 vManEmail = new CodeBase.Field4(tbl, "MAN_EMAIL");
                    CodeBase.Field4 vPathType = new CodeBase.Field4(tbl, "PATH_TYPE");
                    CodeBase.Field4 vPath = new CodeBase.Field4(tbl, "PATH");
                    CodeBase.Field4 vPathHash = new CodeBase.Field4(tbl, "PATH_HASH");
                    CodeBase.Field4 vPathAHash = new CodeBase.Field4(tbl, "PATH_AHASH");
                    CodeBase.Field4 vAccName = new CodeBase.Field4(tbl, "ACC_NAME");
                    CodeBase.Field4 vMbxServer = new CodeBase.Field4(tbl, "MBX_SERVER");
                    CodeBase.Field4 vMbxPath = new CodeBase.Field4(tbl, "MBX_PATH");
                    CodeBase.Field4 vJunkEnable = new CodeBase.Field4(tbl, "JUNKENABLE");
                    CodeBase.Field4 vFolderId = new CodeBase.Field4(tbl, "FOLDER_ID");
                    CodeBase.Field4 vDateAdded = new CodeBase.Field4(tbl, "DATE_ADDED");
                    CodeBase.Field4 vAddedBy = new CodeBase.Field4(tbl, "ADDED_BY");

                    // The admin folder table stays open for the whole row loop and is disposed
                    // when the using block ends.
                    using (TableAdminFolder s = new TableAdminFolder(_i, _pipe))
                    {
                        // Looks for a root-level folder (null parent) under the localized
                        // component name and creates it with the localized description only if it
                        // is absent, so repeated runs reuse one folder.
                        IAdminFolder f = s.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_USERS_COMPONENT_NAME"));
                        if (f == null)
                        {
                            f = s.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Users.dll", ResourceUtils.GetString("PP4_USERS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_USERS_COMPONENT_DESC"), false, true);
                        }
                        /* seek */
                        tbl.top();
                        while (tbl.eof() == 0)
                        {
                            if (tbl.deleted() == 0)
                            {
                                Guid objectGuid;
                                // A blank or whitespace-only GUID column gets a random Guid. A
                                // non-blank value must parse as a Guid, or the constructor throws
                                // and the outer catch abandons the remaining rows of the table.
                                if (string.IsNullOrEmpty(vGuid.str().Trim()))
                                {
                                    objectGuid = Guid.NewGuid();
                                }
                                else
                                {
                                    // new Guid(string) accepts the usual forms, for example 32 hex
                                    // digits with or without hyphens or braces.
                                    objectGuid = new Guid(vGuid.str());
                                }
                                try
                                {
                                    // The lookup runs only when verification is on, PATH_TYPE is
                                    // ActiveDirectory and the source GUID was blank, so it can
                                    // only replace a random Guid made above.
                                    if (verifyADPaths && vPathType.getInt() == (int)UserPathTypeEnum.ActiveDirectory && string.IsNullOrEmpty(vGuid.str().Trim()))
                                    {
                                        _log.InfoFormat("Attempting to obtain GUID for user '{0}' using path '{1}'...", vName.str(), vPath.str());
                                        // GetObjectGuid is given the stored PATH; any exception
                                        // from it is caught just below.
                                        objectGuid = ActiveDirectoryAccess.GetObjectGuid(vPath.str());
                                        _log.InfoFormat("Obtained GUID '{0}'", objectGuid.ToString());
                                    }
                                }
                                catch
                                {
                                    // After a failed lookup the random Guid from above is kept and
                                    // the user is still added.
                                    _log.InfoFormat("Failed to obtain GUID, using old path...");
                                }
                                _log.InfoFormat("Adding user '{0}'/{1} ({2})...", vName.str(), vEmail.str(), vPath.str());

                                try
                                {
                                    // The new user's Id is stored under the source USER_ID.
                                    // JUNKENABLE equal to 1 sets the SafetyPatrol option and any
                                    // other value gives no options. TYPE and PATH_TYPE are cast
                                    // directly to their enums, and only the User part that
                                    // DomainUser takes from ACC_NAME is passed on.
                                    _tt[tableName].Add(vUserID.getInt(), t.AddLicensedUser(_user, (UserTypeEnum)vTypeId.getInt(), vName.str(), objectGuid, vEmail.str(), new DomainUser(vAccName.str()).User, (UserPathTypeEnum)vPathType.getInt(), null, vPath.str(), (vJunkEnable.getInt() == 1 ? UserOptionsEnum.SafetyPatrol : 0)).Id);
                                }
                                catch(Exception e)
                                {
                                    // When adding fails, an already present user with the same
                                    // email is treated as the migrated one and its Id is mapped
                                    // under this USER_ID, so later tables can still link to it.
                                    bool addedNow = false;
                                    /* try to locate user by email if not already migrated */
                                    try
                                    {
                                        // Rows with an empty email skip the lookup and fall
                                        // through to the error log.
                                        if (!string.IsNullOrEmpty(vEmail.str()))
                                        {
                                            ILicensedUser u = t.GetLicensedUserByEmail(vEmail.str(), false);
                                            if (u != null)
                                            {
                                                _tt[tableName].Add(vUserID.getInt(), u.Id);
                                                addedNow = true;
                                            }
                                        }
                                    }
                                    catch { }
                                    // Errors from the lookup are swallowed above; only when no
                                    // mapping was made is the original add exception logged. The
                                    // loop moves on to the next record either way.
                                    if (!addedNow)
                                    {
                                        _log.Error("Failed to add user.", e);
                                    }
                                }
                            }
                            tbl.skip(1);
                        }
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_USERS_PROXY
        /// </summary>
        private void PP4_USERS_PROXY()
        {
            string tableName = "PP4_USERS_PROXY";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    // The proxy table is built on the licensed-user table object lu, which also
                    // resolves the mapped user ids below.
                    TableLicensedUser lu = new TableLicensedUser(_i, _pipe);
                    TableLicensedUserProxy t = new TableLicensedUserProxy(lu);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vUserID = new CodeBase.Field4(tbl, "USER_ID");
                    CodeBase.Field4 vEmail = new CodeBase.Field4(tbl, "EMAIL");

                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        if (tbl.deleted() == 0)
                        {
                            try
                            {
                                // A proxy is added only when its USER_ID was mapped by PP4_USERS
                                // and EMAIL is not empty. If _tt has no PP4_USERS entry, the
                                // indexer throws and the empty catch below turns that into a
                                // silent skip of every row.
                                if (_tt["PP4_USERS"].ContainsKey(vUserID.getInt()) && !string.IsNullOrEmpty(vEmail.str()))
                                {
                                    // The old USER_ID is turned into the new Id through the
                                    // PP4_USERS map; a null user skips the row.
                                    ILicensedUser l = lu.GetLicensedUserByID(_tt["PP4_USERS"][vUserID.getInt()]);
                                    if (l != null)
                                    {
                                        // Every accepted row becomes one Email-type proxy on the
                                        // resolved user.
                                        t.AddLicensedUserProxy(_user, l, UserProxyTypeEnum.Email, vEmail.str());
                                    }
                                }
                            }
                            catch { }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    // The count comes from the proxy table object t.
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_RULES
        /// </summary>
        private void PP4_RULES()
        {
            string tableName = "PP4_RULES";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    // The RULE_ID to new rule Id pairs stored here are what the condition, action,
                    // rule-user and exclude migrations look up.
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableRule t = new TableRule(_i, _pipe);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vRuleID = new CodeBase.Field4(tbl, "RULE_ID");
                    CodeBase.Field4 vTypeID = new CodeBase.Field4(tbl, "TYPE");
                    CodeBase.Field4 vName = new CodeBase.Field4(tbl, "NAME");
                    CodeBase.Field4 vDesc = new CodeBase.Field4(tbl, "DESC");
                    CodeBase.Field4 vRuleDesc = new CodeBase.Field4(tbl, "RULE_DESC");
                    CodeBase.Field4 vEnable = new CodeBase.Field4(tbl, "ENABLE");
                    CodeBase.Field4 vGlobal = new CodeBase.Field4(tbl, "GLOBAL");
                    CodeBase.Field4 vHasExclude = new CodeBase.Field4(tbl, "HAS_EXLUDE");
                    CodeBase.Field4 vInterSent = new CodeBase.Field4(tbl, "INT_SENT");
                    CodeBase.Field4 vInterRec = new CodeBase.Field4(tbl, "INT_REC");
                    CodeBase.Field4 vExtSent = new CodeBase.Field4(tbl, "EXT_SENT");
                    CodeBase.Field4 vExtRec = new CodeBase.Field4(tbl, "EXT_REC");
                    CodeBase.Field4 vHasCond = new CodeBase.Field4(tbl, "HAS_COND");
                    CodeBase.Field4 vCondAnd = new CodeBase.Field4(tbl, "COND_AND");
                    CodeBase.Field4 vHasExcept = new CodeBase.Field4(tbl, "HAS_EXCEPT");
                    CodeBase.Field4 vExceptAnd = new CodeBase.Field4(tbl, "EXCEPT_AND");
                    CodeBase.Field4 vHasSched = new CodeBase.Field4(tbl, "HAS_SCH");
                    CodeBase.Field4 vSchedID = new CodeBase.Field4(tbl, "SCH_ID");
                    CodeBase.Field4 vPriAction = new CodeBase.Field4(tbl, "PRI_ACT");
                    CodeBase.Field4 vActData = new CodeBase.Field4(tbl, "ACT_DATA");
                    CodeBase.Field4 vHasSecAct = new CodeBase.Field4(tbl, "HAS_SECACT");
                    CodeBase.Field4 vProcNext = new CodeBase.Field4(tbl, "PROC_NEXT");
                    CodeBase.Field4 vOrderID = new CodeBase.Field4(tbl, "ORDER_ID");
                    CodeBase.Field4 vFolderID = new CodeBase.Field4(tbl, "FOLDER_ID");
                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        if (tbl.deleted() == 0)
                        {
                            // A TableAdminFolder is opened and disposed for each record.
                            using (TableAdminFolder fo = new TableAdminFolder(_i, _pipe))
                            {
                                // Rows whose FOLDER_ID has no entry in the PP4_FOLDERS map are
                                // skipped without logging. If _tt has no PP4_FOLDERS entry at all,
                                // the indexer throws and the outer catch ends the whole table.
                                if (_tt["PP4_FOLDERS"].ContainsKey(vFolderID.getInt()))
                                {
                                    /* determine direction */
                                    RuleDirectionEnum dir = RuleDirectionEnum.None;
                                    // Each of the four flags adds one direction bit when it equals
                                    // 1. For example, INT_SENT = 1 and EXT_REC = 1 give
                                    // InternalSender | ExternalRecipient, while all four at 0
                                    // leave None.
                                    if (vInterSent.getInt() == 1)
                                    {
                                        dir |= RuleDirectionEnum.InternalSender;
                                    }
                                    if (vInterRec.getInt() == 1)
                                    {
                                        dir |= RuleDirectionEnum.InternalRecipient;
                                    }
                                    if (vExtSent.getInt() == 1)
                                    {
                                        dir |= RuleDirectionEnum.ExternalSender;
                                    }
                                    if (vExtRec.getInt() == 1)
                                    {
                                        dir |= RuleDirectionEnum.ExternalRecipient;
                                    }


                                    // The folder is fetched by the new Id that the PP4_FOLDERS map
                                    // gives for FOLDER_ID.
                                    IAdminFolder f = fo.GetAdminFolderByID(_tt["PP4_FOLDERS"][vFolderID.getInt()]);

                                    /* schedule */
                                    ISchedule s = null;
                                    // The && order means the PP4_SCHEDULES map is only read for
                                    // rows with HAS_SCH = 1. Otherwise, or when the schedule id is
                                    // unmapped, the rule gets a null schedule.
                                    if (vHasSched.getInt() == 1 && _tt["PP4_SCHEDULES"].ContainsKey(vSchedID.getInt()))
                                    {
                                        using (TableSchedule sche = new TableSchedule(_i, _pipe))
                                        {
                                            s = sche.GetScheduleByID(_tt["PP4_SCHEDULES"][vSchedID.getInt()]);
                                        }
                                    }

                                    // Only NotifyTemplate has its data rewritten; for every other
                                    // action ACT_DATA passes through unchanged.
                                    RuleActionEnum act = (RuleActionEnum)vPriAction.getInt();
                                    string actData = vActData.str();
                                    /* migrate table ids */
                                    switch (act)
                                    {
                                        case RuleActionEnum.NotifyTemplate:
                                            // ACT_DATA is a '|' separated list whose first item is
                                            // an old PP4_MONITOR_FOLDERS id. For example, '12|a|b'
                                            // with 12 mapped to 57 becomes '57|a|b'.
                                            string[] actDataSplit = actData.Split('|');
                                            int actDataId;
                                            // Split returns at least one element, so index 0
                                            // exists even for an empty string. A non-numeric or
                                            // unmapped first item leaves actData as read.
                                            if (int.TryParse(actDataSplit[0], out actDataId))
                                            {
                                                // _tt must hold a PP4_MONITOR_FOLDERS entry for
                                                // NotifyTemplate rows, or the indexer throws and the
                                                // outer catch ends the table.
                                                if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(actDataId))
                                                {
                                                    actData = _tt["PP4_MONITOR_FOLDERS"][actDataId].ToString();
                                                    // The remaining items are appended in their original
                                                    // order after the new id, each with its leading '|'.
                                                    for (int i = 1; i < actDataSplit.Length; i++)
                                                    {
                                                        actData += string.Format("|{0}", actDataSplit[i]);
                                                    }
                                                }
                                            }
                                            break;
                                    }

                                    _log.InfoFormat("Adding rule '{0}'", vName.str());
                                    // Flags equal to 1 become true and any other value false;
                                    // COND_AND and EXCEPT_AND choose And on 1 and Or otherwise. An
                                    // exception from AddRule is not caught per row, so it ends the
                                    // loop and leaves later rules unmigrated.
                                    _tt[tableName].Add(vRuleID.getInt(), t.AddRule(_user, f, vOrderID.getInt(), vName.str(), vDesc.str(), vRuleDesc.str(), (RuleTypeEnum)vTypeID.getInt(), vEnable.getInt() == 1, vProcNext.getInt() == 1, vGlobal.getInt() == 1, vHasExclude.getInt() == 1, dir, vHasCond.getInt() == 1, (vCondAnd.getInt() == 1 ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or), vHasExcept.getInt() == 1, (vExceptAnd.getInt() == 1 ? ConditionOperatorEnum.And : ConditionOperatorEnum.Or), s, (RuleActionEnum)vPriAction.getInt(), actData, vHasSecAct.getInt() == 1, false).Id);
                                }
                            }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_RULE_USERS
        /// </summary>
        private void PP4_RULE_USERS()
        {
            string tableName = "PP4_RULE_USERS";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    // This table's dictionary stays empty; its key only marks the table as
                    // processed.
                    _tt.Add(tableName, new Dictionary<int, int>());

                    // r and lu turn mapped ids back into rule and user objects, and t receives the
                    // new links.
                    TableRule r = new TableRule(_i, _pipe);
                    TableRuleUser t = new TableRuleUser(_i, _pipe);
                    TableLicensedUser @lu = new TableLicensedUser(_i, _pipe);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vRuleID = new CodeBase.Field4(tbl, "RULE_ID");
                    CodeBase.Field4 vUserID = new CodeBase.Field4(tbl, "USER_ID");
                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        // A row is used only when both RULE_ID and USER_ID were mapped, so rules
                        // or users that failed earlier drop their links. Both PP4_RULES and
                        // PP4_USERS must be keys in _tt, or the indexer throws and the whole table
                        // fails.
                        if (tbl.deleted() == 0 && _tt["PP4_RULES"].ContainsKey(vRuleID.getInt()) && _tt["PP4_USERS"].ContainsKey(vUserID.getInt()))
                        {
                            IRule rule = r.GetRuleByID(_tt["PP4_RULES"][vRuleID.getInt()]);
                            ILicensedUser user = lu.GetLicensedUserByID(_tt["PP4_USERS"][vUserID.getInt()]);
                            // A null from either lookup skips the row.
                            if (rule != null && user != null)
                            {
                                try
                                {
                                    // Each row links the rule to the user with Include scope; a
                                    // failure is logged and the next row is tried.
                                    t.AddRuleUser(_user, rule, user, RuleUserScopeEnum.Include);
                                }
                                catch (Exception e)
                                {
                                    _log.Error("Failed to add rule user.", e);
                                }
                            }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_RULE_EXCLUDE
        /// </summary>
        private void PP4_RULE_EXCLUDE()
        {
            string tableName = "PP4_RULE_EXCLUDE";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    // No DeleteAll runs here, so these Exclude rows are added to the same
                    // TableRuleUser target that PP4_RULE_USERS fills with Include rows.
                    TableRule r = new TableRule(_i, _pipe);
                    TableRuleUser t = new TableRuleUser(_i, _pipe);
                    TableLicensedUser @lu = new TableLicensedUser(_i, _pipe);
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vRuleID = new CodeBase.Field4(tbl, "RULE_ID");
                    CodeBase.Field4 vUserID = new CodeBase.Field4(tbl, "USER_ID");
                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        // Same filter as PP4_RULE_USERS: both ids must be mapped, otherwise the
                        // row is skipped.
                        if (tbl.deleted() == 0 && _tt["PP4_RULES"].ContainsKey(vRuleID.getInt()) && _tt["PP4_USERS"].ContainsKey(vUserID.getInt()))
                        {
                            IRule rule = r.GetRuleByID(_tt["PP4_RULES"][vRuleID.getInt()]);
                            ILicensedUser user = lu.GetLicensedUserByID(_tt["PP4_USERS"][vUserID.getInt()]);
                            if (rule != null && user != null)
                            {
                                try
                                {
                                    // Exclude scope is what sets these rows apart from those
                                    // written by PP4_RULE_USERS.
                                    t.AddRuleUser(_user, rule, user, RuleUserScopeEnum.Exclude);
                                }
                                catch (Exception e)
                                {
                                    _log.Error("Failed to add rule user (Exclude).", e);
                                }
                            }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_RULE_CONDITIONS
        /// </summary>
        private void PP4_RULE_CONDITIONS()
        {
            string tableName = "PP4_RULE_CONDITIONS";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableRule r = new TableRule(_i, _pipe);
                    TableRuleCondition t = new TableRuleCondition(_i, _pipe);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vRuleID = new CodeBase.Field4(tbl, "RULE_ID");
                    CodeBase.Field4 vExcept = new CodeBase.Field4(tbl, "IS_EXCEPT");
                    CodeBase.Field4 vCond = new CodeBase.Field4(tbl, "COND");
                    CodeBase.Field4 vCondData = new CodeBase.Field4(tbl, "COND_DATA");
                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        // Conditions whose RULE_ID was not mapped by PP4_RULES are skipped.
                        if (tbl.deleted() == 0 && _tt["PP4_RULES"].ContainsKey(vRuleID.getInt()))
                        {
                            IRule rule = r.GetRuleByID(_tt["PP4_RULES"][vRuleID.getInt()]);
                            if (rule != null)
                            {
                                // The COND code is cast to RuleConditionEnum and resolved through
                                // _i.Conditions; a null result drops the row.
                                ICondition c = _i.Conditions.GetCondition((RuleConditionEnum)vCond.getInt());
                                if (c != null)
                                {
                                    // TranslateData receives the rule's folder, the whole _tt map
                                    // and the raw COND_DATA, and its out value is what gets
                                    // stored. If RuleDialog is not a ucBaseRuleDialog, the as-cast
                                    // yields null, the call throws and the outer catch stops the
                                    // table.
                                    string data = "";
                                    ((c.RuleDialog as ucBaseRuleDialog)).TranslateData(rule.Folder, _tt, vCondData.str(), out data);
                                    // IS_EXCEPT equal to 1 stores the condition as an Except entry
                                    // and any other value as Normal.
                                    t.AddRuleCondition(_user, rule, (vExcept.getInt() == 1 ? RuleConditionTypeEnum.Except : RuleConditionTypeEnum.Normal), (RuleConditionEnum)vCond.getInt(), data);
                                }
                            }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

        /// <summary>
        /// Migrate PP4_RULE_ACTIONS
        /// </summary>
        private void PP4_RULE_ACTIONS()
        {
            string tableName = "PP4_RULE_ACTIONS";
            _log.InfoFormat("Processing table {0}...", tableName);
            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableRule r = new TableRule(_i, _pipe);
                    TableRuleAction t = new TableRuleAction(_i, _pipe);
                    t.DeleteAll();
                    CodeBase.Data4 tbl = GetTable(tableName);

                    /* variables */
                    CodeBase.Field4 vRuleID = new CodeBase.Field4(tbl, "RULE_ID");
                    CodeBase.Field4 vOrderID = new CodeBase.Field4(tbl, "ORDER_ID");
                    CodeBase.Field4 vAction = new CodeBase.Field4(tbl, "ACT");
                    CodeBase.Field4 vActionData = new CodeBase.Field4(tbl, "ACT_DATA");
                    /* seek */
                    tbl.top();
                    while (tbl.eof() == 0)
                    {
                        // Actions whose RULE_ID was not mapped by PP4_RULES are skipped.
                        if (tbl.deleted() == 0 && _tt["PP4_RULES"].ContainsKey(vRuleID.getInt()))
                        {
                            IRule rule = r.GetRuleByID(_tt["PP4_RULES"][vRuleID.getInt()]);
                            if (rule != null)
                            {
                                // ACT is read as a secondary action code and resolved through
                                // _i.Actions; a null result drops the row.
                                IAction a = _i.Actions.GetAction((RuleSecondaryActionEnum)vAction.getInt());
                                if (a != null)
                                {
                                    // ACT_DATA is converted by the action dialog's TranslateData
                                    // with the rule folder and the _tt map, in the same way as
                                    // condition data.
                                    string data = "";
                                    ((a.RuleDialog as ucBaseRuleDialog)).TranslateData(rule.Folder, _tt, vActionData.str(), out data);
                                    int orderId = vOrderID.getInt();
                                    // If the rule already has an action at this ORDER_ID,
                                    // NextOrderId supplies another number. Two source rows with
                                    // ORDER_ID 2 for one rule therefore both survive, the second
                                    // under the number that NextOrderId returns.
                                    if (t.GetRuleActionByOrderId(rule, orderId) != null)
                                    {
                                        orderId = t.NextOrderId(rule);
                                    }
                                    // The action is stored under a.Constant, the resolved action's
                                    // own code, not the raw ACT value.
                                    t.AddRuleAction(_user, rule, orderId, a.Constant, data);
                                }
                            }
                        }
                        tbl.skip(1);
                    }
                    tbl.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                // An exception that escapes the row loop, such as a throwing TranslateData, ends
                // this table here and the remaining rows are not added.
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, e.ToString()));
            }
        }

    }
}
