/*
 * Migrates the old store's filter, filter element, antivirus scanner setting and POP3 account
 * tables into the new data layer, one method per source table. The row-copying methods read a
 * CodeBase table from top to eof, skip rows flagged deleted, and write through the matching Table
 * class using the shared _i, _pipe and _user. The shared _tt map holds, per source table name, old
 * row ids mapped to new ids. It keeps those methods from migrating a table twice and lets later
 * tables translate foreign keys, so entries such as PP4_FOLDERS, PP4_TEMPLATES and PP4_ASACTIONS
 * are read here and must be filled by earlier steps. Each migration method catches its own errors,
 * logs them and writes them to the console.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using CodeBase;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local : IDisposable
    {
        #region DATA MIGRATION

        #region PP4_FILTERS
        /// <summary>
        /// Copies source filter rows into TableFilter and records old FLT_ID to new filter Id in
        /// _tt["PP4_FILTERS"], so PP4_FILTER_ELEMS can attach elements later. A row is added only
        /// when a target admin folder is resolved; a row without one gets no mapping, and its
        /// elements are then dropped as well.
        /// </summary>
        private void PP4_FILTERS()
        {
            string sTable = "PP4_FILTERS";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                // The entry is added before any rows are copied. A second call therefore does
                // nothing, and a run that fails partway still leaves the table marked as handled,
                // with whatever mappings were recorded up to that point.
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    // to
                    TableFilter to = new TableFilter(_i, _pipe);
                    // Existing target filters are cleared first, so the import does not stack on
                    // an earlier run.
                    to.DeleteAll();
                    // from
                    CodeBase.Data4 data = GetTable(sTable);
                    CodeBase.Field4 FLT_ID = new CodeBase.Field4(data, "FLT_ID");
                    CodeBase.Field4 TYPE = new CodeBase.Field4(data, "TYPE");
                    CodeBase.Field4 NAME = new CodeBase.Field4(data, "NAME");
                    CodeBase.Field4 DESCR = new CodeBase.Field4(data, "DESC");
                    CodeBase.Field4 WHOLE_WORD = new CodeBase.Field4(data, "WHOLE_WORD");
                    CodeBase.Field4 USE_SCORE = new CodeBase.Field4(data, "USE_SCORE");
                    CodeBase.Field4 THRESHOLD = new CodeBase.Field4(data, "THRESHOLD");
                    CodeBase.Field4 FOLDER = new CodeBase.Field4(data, "FOLDER_ID");
                    data.top();
                    while (data.eof() == 0)
                    {
                        // Rows flagged deleted in the source are skipped, but the cursor still
                        // advances below.
                        if (data.deleted() == 0)
                        {
                            // A fresh folder table and action table are opened for each row and
                            // disposed when that row is done.
                            using (QuariTo.AlbeNix.Email.Data.Common.TableAdminFolder t = new QuariTo.AlbeNix.Email.Data.Common.TableAdminFolder(_i, _pipe))
                            {
                                QuariTo.AlbeNix.Email.Data.Common.IAdminFolder folder = null;
                                // Custom remains the predefined type for every FLT_ID that is not
                                // one of the four fixed list ids below. Action remains null unless
                                // the black or white address list lookup succeeds.
                                QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum type = QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum.Custom;
                                QuariTo.AlbeNix.Email.Data.Common.IGenericAction action = null;
                                using (QuariTo.AlbeNix.Email.Data.Common.TableGenericAction ga = new QuariTo.AlbeNix.Email.Data.Common.TableGenericAction(_i, _pipe))
                                {
                                    // Four fixed source ids map to predefined list types that all
                                    // live in one shared component folder, found by name or
                                    // created on first need. For example, a row with FLT_ID
                                    // 1000002 becomes a WhiteList filter in that folder even if
                                    // its FOLDER_ID points elsewhere.
                                    switch (FLT_ID.getInt())
                                    {
                                        case 1000001: //AS-BWLIST-B
                                            type = QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum.BlackList;
                                            folder = t.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (folder == null)
                                            {
                                                folder = t.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"), false, true);
                                            }
                                            // The action is found by taking the ARCHIVE_ID of the
                                            // matching PP4_ASACTIONS row and translating it
                                            // through the PP4_ASCATEGORIES mapping. Any failure,
                                            // such as that mapping not existing yet or the id
                                            // being absent from it, leaves action null, and the
                                            // filter is still added.
                                            try
                                            {
                                                action = ga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(FLT_ID.getInt())]);
                                            }
                                            catch { }
                                            break;
                                        case 1000002: //AS-BWLIST-W
                                            type = QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum.WhiteList;
                                            folder = t.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (folder == null)
                                            {
                                                folder = t.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"), false, true);
                                            }
                                            try
                                            {
                                                action = ga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(FLT_ID.getInt())]);
                                            }
                                            catch { }
                                            break;
                                        // Term lists get a predefined type and the shared folder
                                        // but no action.
                                        case 1000003: //AS-BTXLIST-B
                                            type = QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum.BlacktermList;
                                            folder = t.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (folder == null)
                                            {
                                                folder = t.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"), false, true);
                                            }
                                            break;
                                        case 1000004: //AS-BTXLIST-W
                                            type = QuariTo.AlbeNix.Email.Data.Common.PredefinedFilterTypeEnum.WhitetermList;
                                            folder = t.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (folder == null)
                                            {
                                                folder = t.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"), false, true);
                                            }
                                            break;
                                        // Leaving folder null makes the row be skipped below, so
                                        // this filter gets no mapping.
                                        case 1100003: //AS-EMAILPARSER
                                            folder = null;
                                            break;

                                        // Other filters go to the folder their FOLDER_ID was
                                        // migrated to, and an unmapped id leaves folder null so
                                        // the row is skipped. Indexing _tt["PP4_FOLDERS"] throws
                                        // if folders were never migrated, and the outer catch
                                        // turns that into a logged failure of the whole table.
                                        default:
                                            if (_tt["PP4_FOLDERS"].ContainsKey(FOLDER.getInt()))
                                            {
                                                folder = t.GetAdminFolderByID(_tt["PP4_FOLDERS"][FOLDER.getInt()]);
                                            }
                                            break;
                                    }
                                }
                                if (folder != null)
                                {
                                    _log.InfoFormat("Adding filter '{0}'", NAME.str());
                                    // TYPE is cast straight to FilterTypeEnum. USE_SCORE and
                                    // WHOLE_WORD count as true only when stored as 1. A duplicate
                                    // FLT_ID would make Dictionary.Add throw and end this table's
                                    // migration.
                                    _tt[sTable].Add(FLT_ID.getInt(), to.AddFilter(_user, folder, (QuariTo.AlbeNix.Email.Data.Common.FilterTypeEnum)TYPE.getInt(), type, NAME.str(), DESCR.str(), USE_SCORE.getInt() == 1, WHOLE_WORD.getInt() == 1, THRESHOLD.getInt(), Guid.NewGuid(), action).Id);
                                }
                            }
                        }
                        data.skip(1);
                    }
                    data.close();
                    _log.InfoFormat("{0} rows migrated.", to.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                // Errors go to both the log and the console and are not rethrown, so the caller
                // moves on to the next table.
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
        #endregion

        #region PP4_FILTER_ELEMS
        /// <summary>
        /// Copies filter elements onto the filters migrated by PP4_FILTERS, translating FLT_ID
        /// through _tt["PP4_FILTERS"]. Unlike PP4_FILTERS, a row that fails is logged and skipped
        /// rather than ending the table.
        /// </summary>
        private void PP4_FILTER_ELEMS()
        {
            string sTable = "PP4_FILTER_ELEMS";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    // to
                    TableFilter to = new TableFilter(_i, _pipe);
                    TableFilterElem toElem = new TableFilterElem(_i, _pipe);
                    // Only elements are cleared; the filters created by PP4_FILTERS stay.
                    toElem.DeleteAll();
                    // from
                    CodeBase.Data4 data = GetTable(sTable);
                    CodeBase.Field4 FLT_ID = new CodeBase.Field4(data, "FLT_ID");
                    new CodeBase.Field4(data, "FLT_ID");
                    CodeBase.Field4 DATA = new CodeBase.Field4(data, "DATA");
                    CodeBase.Field4 IS_REGEX = new CodeBase.Field4(data, "IS_REGEX");
                    new CodeBase.Field4(data, "HAS_WLDCRD");
                    CodeBase.Field4 CASE_SENS = new CodeBase.Field4(data, "CASE_SENS");
                    CodeBase.Field4 MULTI_CNT = new CodeBase.Field4(data, "MULTI_CNT");
                    CodeBase.Field4 SCORE = new CodeBase.Field4(data, "SCORE");

                    int iRows = 0;
                    try
                    {
                        // Keyed by the new filter id. A null lookup result is cached too, so a
                        // missing filter is queried only once and its remaining elements are
                        // skipped.
                        Dictionary<int, IFilter> fltcache = new Dictionary<int, IFilter>(); //global filters cache
                        // Counts rows since the last progress message and is reset at 10000.
                        int skipped = 0;

                        data.top();
                        while (data.eof() == 0)
                        {
                            try
                            {
                            // Rows with empty DATA are ignored and not counted.
                            if (data.deleted() == 0 && !String.IsNullOrEmpty(DATA.str()))
                            {
                                if (_tt["PP4_FILTERS"].ContainsKey(FLT_ID.getInt())) // no all filters are migrated, so we ignore it here
                                {
                                    if (!fltcache.ContainsKey(_tt["PP4_FILTERS"][FLT_ID.getInt()]))
                                    {
                                        fltcache.Add(_tt["PP4_FILTERS"][FLT_ID.getInt()], to.GetFilterByID(_tt["PP4_FILTERS"][FLT_ID.getInt()]));
                                    }
                                    IFilter flt = fltcache[_tt["PP4_FILTERS"][FLT_ID.getInt()]];
                                    if (flt != null)
                                    {
                                        // The wildcard flag is derived from the text itself, with
                                        // the check's second argument true for every filter type
                                        // except Url. The regex and case flags are true only when
                                        // stored as 1.
                                        IFilterExpression fe = new FilterExpression(DATA.str(), IS_REGEX.getInt() == 1, StringUtils.HasWildcard(DATA.str(), flt.Type != FilterTypeEnum.Url), CASE_SENS.getInt() == 1);
                                        // Every migrated element gets Subject scope and a new
                                        // Guid.
                                        toElem.AddFilterElem(_user, flt, FilterElemScopeEnum.Subject, fe, MULTI_CNT.getInt() == 1, SCORE.getInt(), null, Guid.NewGuid());
                                    }
                                }
                                // Both counters advance for every non-deleted row with DATA,
                                // including rows whose filter was not migrated, so the final count
                                // can exceed the number of elements added. After the 10000th
                                // counted row the log reads "Processed 10000 entries...", and the
                                // next message comes at 20000.
                                skipped++;
                                iRows++;
                                if (skipped >= 10000)
                                {
                                    _log.InfoFormat("Processed {0} entries...", iRows);
                                    skipped = 0;
                                }
                            }
                            }
                            catch (Exception ex) { _log.InfoFormat("Filter entry skipped: {0}", ex.Message); } //don't stop if error
                            // Kept outside the per-row try, so the cursor always moves on, even
                            // after a skipped entry.
                            data.skip(1);
                        }
                    }
                    catch
                    {
                        // Closes the source table before the error reaches the outer catch, which
                        // then logs the table as failed.
                        data.close();
                        throw;
                    }
                    data.close();
                    _log.InfoFormat("{0} rows migrated.", iRows);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
        #endregion

        #region PP4_BITDEFENDER
        /// <summary>
        /// Builds the BitDefender scanner configuration from system parameters and earlier id
        /// mappings instead of copying rows. It has no _tt guard, so every call rewrites these
        /// settings.
        /// </summary>
        private void PP4_BITDEFENDER()
        {
            string sTable = "PP4_BITDEFENDER";
            _log.Info("Processing table PP4_BITDEFENDER...");
            try
            {
                // Global settings are opened with _i.Computer, not _i. The update schedule is
                // created only when absent, enabled, hourly, with DateTime.MinValue as the last
                // run, so an existing schedule is kept.
                using (QuariTo.AlbeNix.Email.Data.Common.TableGlobalSettings t = new QuariTo.AlbeNix.Email.Data.Common.TableGlobalSettings(_i.Computer, _pipe))
                {
                    IGlobalSetting setting = t.GetGlobalSettingByName("PPE_BD_UPDATE");
                    if (setting == null)
                    {
                        t.UpdateSetting(_user, GlobalSettingTypeEnum.GlobalSettings, "PPE_BD_UPDATE", GlobalSettingVersionEnum.Version2_5_1, new UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Hours, 1), System.DateTime.MinValue));
                    }
                }

                using (QuariTo.AlbeNix.Email.Data.Common.TableSettings t = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
                {
                    // The disclaimer is reset to null first, so it ends up cleared unless the
                    // source flag is "1" and the template id has a mapping.
                    t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_BD_DISCALIMER", SettingVersionEnum.Version2_5_1, null);

                    string sTemplateTable = "PP4_TEMPLATES";
                    int id = 0;
                    if (GetSystemParameterCode4("SYS_BITDEFENDER_DISCLAIMER", "0").Equals("1"))
                    {
                        // A non-numeric parameter makes Convert.ToInt32 throw. The outer catch
                        // then logs the failure, and the action settings below are not written.
                        id = Convert.ToInt32(GetSystemParameterCode4("SYS_BITDEFENDER_DISCLAIMERID", "0"));
                        // PP4_TEMPLATES must already be in _tt here, or the indexer throws. The
                        // same holds for PP4_ASACTIONS below, which is read even when the
                        // disclaimer is off.
                        if (_tt[sTemplateTable].ContainsKey(id))
                        {
                            t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_BD_DISCALIMER", SettingVersionEnum.Version2_5_1, (_tt[sTemplateTable][id]));
                        }
                    }
                    string sActionTable = "PP4_ASACTIONS";
                    // Fixed source action ids are paired with the infected, suspicious and
                    // password action settings. Each setting is written only when its id was
                    // migrated; otherwise the existing setting is left alone.
                    id = 1000201;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_BD_INFECTED_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                    id = 1000202;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_BD_SUSPICIOUS_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                    id = 1000203;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_BD_PASSWORD_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                }
                _log.InfoFormat("Settings migrated.");
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
        #endregion

        #region PP4_KASPERSKY
        /// <summary>
        /// Follows the same steps as PP4_BITDEFENDER, using the Kaspersky setting names, system
        /// parameters and source action ids 1000101 to 1000103.
        /// </summary>
        private void PP4_KASPERSKY()
        {
            string sTable = "PP4_KASPERSKY";
            _log.Info("Processing table PP4_KASPERSKY...");
            try
            {
                using (QuariTo.AlbeNix.Email.Data.Common.TableGlobalSettings t = new QuariTo.AlbeNix.Email.Data.Common.TableGlobalSettings(_i.Computer, _pipe))
                {
                    IGlobalSetting setting = t.GetGlobalSettingByName("PPE_KAV_UPDATE");
                    if (setting == null)
                    {
                        t.UpdateSetting(_user, GlobalSettingTypeEnum.GlobalSettings, "PPE_KAV_UPDATE", GlobalSettingVersionEnum.Version2_5_1, new UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Hours, 1), System.DateTime.MinValue));
                    }
                }
                using (QuariTo.AlbeNix.Email.Data.Common.TableSettings t = new QuariTo.AlbeNix.Email.Data.Common.TableSettings(_i, _pipe))
                {
                    string sTemplateTable = "PP4_TEMPLATES";
                    int id = 0;
                    // Cleared before the flag check, so a disabled or unmapped disclaimer ends up
                    // null.
                    t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_KAV_DISCALIMER", SettingVersionEnum.Version2_5_1, null);
                    if (GetSystemParameterCode4("SYS_KASPERSKY_DISCLAIMER", "0").Equals("1"))
                    {
                        id = Convert.ToInt32(GetSystemParameterCode4("SYS_KASPERSKY_DISCLAIMERID", "0"));
                        if (_tt[sTemplateTable].ContainsKey(id))
                        {
                            t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_KAV_DISCALIMER", SettingVersionEnum.Version2_5_1, (_tt[sTemplateTable][id]));
                        }
                    }
                    string sActionTable = "PP4_ASACTIONS";
                    id = 1000101;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_KAV_INFECTED_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                    id = 1000102;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_KAV_SUSPICIOUS_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                    id = 1000103;
                    if (_tt[sActionTable].ContainsKey(id))
                    {
                        t.UpdateSetting(_user, SettingTypeEnum.Settings, "PPE_KAV_PASSWORD_ACTION", SettingVersionEnum.Version2_5_1, (_tt[sActionTable][id]));
                    }
                }
                _log.InfoFormat("Settings migrated.");
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
        #endregion

        #region PP4_ASACTIONS_GetCategory
        /// <summary>
        /// Returns the ARCHIVE_ID of the first non-deleted PP4_ASACTIONS row whose ACT_ID equals
        /// id, or 0 when none matches. The source table is opened and scanned from the top on each
        /// call. It is closed in finally, so the early return also releases it.
        /// </summary>
        private int PP4_ASACTIONS_GetCategory(int id)
        {
            string sTable = "PP4_ASACTIONS";
            CodeBase.Data4 data = GetTable(sTable);
            try
            {
                CodeBase.Field4 ACT_ID = new CodeBase.Field4(data, "ACT_ID");
                CodeBase.Field4 ARCHIVE = new CodeBase.Field4(data, "ARCHIVE_ID");
                data.top();
                while (data.eof() == 0)
                {
                    if (data.deleted() == 0 && ACT_ID.getInt() == id)
                    {
                        return ARCHIVE.getInt();
                    }
                    data.skip(1);
                }
            }
            finally
            {
                data.close();
            }
            return 0;
        }
        #endregion

        #region PP4_POP3
        /// <summary>
        /// Copies POP3 accounts into TablePop3 under one shared admin folder. The _tt entry acts
        /// only as the run-once guard; no id pairs are added to it here.
        /// </summary>
        private void PP4_POP3()
        {
            string sTable = "PP4_POP3";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    // from
                    CodeBase.Data4 data = GetTable(sTable);
                    CodeBase.Field4 POP3_ID = new CodeBase.Field4(data, "POP3_ID");
                    CodeBase.Field4 NAME = new CodeBase.Field4(data, "NAME");
                    CodeBase.Field4 DESCR = new CodeBase.Field4(data, "DESC");
                    CodeBase.Field4 TYPE = new CodeBase.Field4(data, "TYPE");
                    CodeBase.Field4 ENABLE = new CodeBase.Field4(data, "ENABLE");
                    CodeBase.Field4 HOST = new CodeBase.Field4(data, "HOST");
                    CodeBase.Field4 PORT = new CodeBase.Field4(data, "PORT");
                    CodeBase.Field4 USER = new CodeBase.Field4(data, "USER");
                    CodeBase.Field4 PASS = new CodeBase.Field4(data, "PASS");
                    CodeBase.Field4 DEST = new CodeBase.Field4(data, "DEST");
                    CodeBase.Field4 HEAD_DST = new CodeBase.Field4(data, "HEAD_DST");
                    CodeBase.Field4 ADD_TAG = new CodeBase.Field4(data, "ADD_TAG");
                    CodeBase.Field4 TAG_ID = new CodeBase.Field4(data, "TAG_ID");
                    CodeBase.Field4 SCHEDULE = new CodeBase.Field4(data, "SCHEDULE");
                    CodeBase.Field4 SCH_INT = new CodeBase.Field4(data, "SCH_INT");
                    CodeBase.Field4 LEAVE = new CodeBase.Field4(data, "LEAVE");
                    CodeBase.Field4 POLL_LAST = new CodeBase.Field4(data, "LAST_POLL");
                    CodeBase.Field4 RES_LAST = new CodeBase.Field4(data, "LAST_RES");
                    CodeBase.Field4 TOT_MSG = new CodeBase.Field4(data, "TOT_MSG");
                    CodeBase.Field4 FOLDER = new CodeBase.Field4(data, "FOLDER_ID");
                    CodeBase.Field4 ERR_LAST = new CodeBase.Field4(data, "LAST_ERR");
                    // to
                    TablePop3 to = new TablePop3(_i, _pipe);
                    // Existing accounts are deleted before the import.
                    to.DeleteAll();
                    using (QuariTo.AlbeNix.Email.Data.Common.TableAdminFolder t = new QuariTo.AlbeNix.Email.Data.Common.TableAdminFolder(_i, _pipe))
                    {
                        // The folder is found by its resource name or created once, and every
                        // account goes into it whatever the row's FOLDER_ID.
                        QuariTo.AlbeNix.Email.Data.Common.IAdminFolder folder = t.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_POP3_COMPONENT_NAME"));
                        if (folder == null)
                        {
                            folder = t.AddAdminFolder(_user, null, @"AlbeNix.Email.Admin.Component.POP3.dll", ResourceUtils.GetString("PP4_POP3_COMPONENT_NAME"), ResourceUtils.GetString("PP4_POP3_COMPONENT_DESC"), false, true);
                        }

                        data.top();
                        while (data.eof() == 0)
                        {
                            if (data.deleted() == 0)
                            {
                                // Credentials are decrypted only for TYPE 1 or 8; other types are
                                // used as stored. TYPE goes no further, since every account is
                                // added as Standard with Normal scope.
                                string sUsername = TYPE.getInt() == 1 || TYPE.getInt() == 8 ? QuariTo.Common.Encryption.DecryptString(USER.str()) : USER.str();
                                string sPassword = TYPE.getInt() == 1 || TYPE.getInt() == 8 ? QuariTo.Common.Encryption.DecryptString(PASS.str()) : PASS.str();
                                ICredentials c = new Credentials(CredentialsTypeEnum.Private, sUsername, sPassword);

                                using (QuariTo.AlbeNix.Email.Data.Common.TableTemplate t2 = new QuariTo.AlbeNix.Email.Data.Common.TableTemplate(_i, _pipe))
                                {
                                    // A TAG_ID without a template mapping gives a null template.
                                    // _tt["PP4_TEMPLATES"] itself must exist, or the row throws
                                    // and ends the table.
                                    QuariTo.AlbeNix.Email.Data.Common.ITemplate template = _tt["PP4_TEMPLATES"].ContainsKey(TAG_ID.getInt()) ? t2.GetTemplateByID(_tt["PP4_TEMPLATES"][TAG_ID.getInt()]) : null;
                                    _log.InfoFormat("Adding POP3 account '{0}'", NAME.str());
                                    // PORT is narrowed to short without overflow checks, so values
                                    // above 32767 wrap; for example, 65535 becomes -1.
                                    unchecked
                                    {
                                        // SCH_INT is read as minutes, so 90 gives a TimeSpan of 1
                                        // hour 30 minutes. An empty LAST_POLL becomes
                                        // DateTime.MinValue and any other value is parsed. A
                                        // LAST_RES of 0 is passed as true.
                                        to.AddPop3(_user, folder, NAME.str(), DESCR.str(), Pop3TypeEnum.Standard, Pop3ScopeEnum.Normal, ENABLE.getInt() == 1, HOST.str(), (short)PORT.getInt(), c, HEAD_DST.getInt() == 1, new EmailAddress(DEST.str()), SCHEDULE.getInt() == 1, new TimeSpan(0, SCH_INT.getInt(), 0), template, LEAVE.getInt() == 1, String.IsNullOrEmpty(POLL_LAST.str()) ? DateTime.MinValue : DateTimeUtils.StrDateToDate(POLL_LAST.str()), RES_LAST.getInt() == 0, 0, ERR_LAST.str(), TOT_MSG.getInt(), true);
                                    }
                                }
                            }
                            // Advances past deleted and migrated rows alike.
                            data.skip(1);
                        }
                    }
                    data.close();
                    _log.InfoFormat("{0} rows migrated.", to.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
        #endregion
        #endregion
    }
}
