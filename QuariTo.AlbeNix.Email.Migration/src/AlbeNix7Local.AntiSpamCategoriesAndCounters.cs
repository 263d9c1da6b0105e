using System;
using System.Collections.Generic;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local
    {
        /// <summary>
        /// Each old anti-spam category becomes an anti-spam generic action in the anti-spam
        /// component folder (made when missing); _tt["PP4_ASCATEGORIES"] maps its ARCHIVE_ID to the new action.
        /// </summary>
        private void PP4_ASCATEGORIES()
        {
            string sTable = "PP4_ASCATEGORIES";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    IAdminFolder folder;
                    using (TableAdminFolder taf = new TableAdminFolder(_i, _pipe))
                    {
                        folder = taf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));
                        if (folder == null)
                        {
                            folder = taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.dll",
                              ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_DESC"), false, true);
                        }
                    }
                    CodeBase.Data4 data = GetTable(sTable);
                    CodeBase.Field4 ARCHIVE_ID = new CodeBase.Field4(data, "ARCHIVE_ID");
                    CodeBase.Field4 NAME = new CodeBase.Field4(data, "NAME");
                    CodeBase.Field4 DESC = new CodeBase.Field4(data, "DESC");
                    CodeBase.Field4 PRI_ACT = new CodeBase.Field4(data, "PRI_ACT");
                    CodeBase.Field4 ACT_DATA = new CodeBase.Field4(data, "ACT_DATA");
                    using (TableGenericAction t = new TableGenericAction(_i, _pipe))
                    {
                        for (data.top(); data.eof() == 0; data.skip(1))
                        {
                            if (data.deleted() == 0)
                            {
                                GenericPrimaryActionEnum act = (GenericPrimaryActionEnum)PRI_ACT.getInt();
                                string actData = PP4_ASCATEGORIES_MapFolder(act, ACT_DATA.str(), _tt);
                                _tt[sTable].Add(ARCHIVE_ID.getInt(), t.AddGenericAction(_user, folder, NAME.str(), DESC.str(), GenericActionTypeEnum.AntiSpam, act, actData,
                                    false, null, false, null, false, null, false, false, false, false, false, false, false, false, null).Id);
                            }
                        }
                    }
                    data.close();
                    _log.InfoFormat("{0} rows migrated.", _tt[sTable].Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }

        /// <summary>
        /// For a move to a monitoring folder the first '|' item of ACT_DATA is an old
        /// PP4_MONITOR_FOLDERS id, replaced by the new one when that folder was migrated.
        /// </summary>
        internal static string PP4_ASCATEGORIES_MapFolder(GenericPrimaryActionEnum act, string actData, Dictionary<string, Dictionary<int, int>> tt)
        {
            string[] items = actData.Split('|');
            int id;
            if (act == GenericPrimaryActionEnum.MoveToFolder && int.TryParse(items[0], out id) && tt.ContainsKey("PP4_MONITOR_FOLDERS") && tt["PP4_MONITOR_FOLDERS"].ContainsKey(id))
            {
                items[0] = tt["PP4_MONITOR_FOLDERS"][id].ToString();
            }
            return string.Join("|", items);
        }

        /// <summary>
        /// _tt["PP4_ASACTIONS"] maps each old ACT_ID to the generic action of its category
        /// (ARCHIVE_ID), as the virus scanner settings store it.
        /// </summary>
        private void PP4_ASACTIONS()
        {
            string sTable = "PP4_ASACTIONS";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    CodeBase.Data4 data = GetTable(sTable);
                    CodeBase.Field4 ACT_ID = new CodeBase.Field4(data, "ACT_ID");
                    CodeBase.Field4 ARCHIVE_ID = new CodeBase.Field4(data, "ARCHIVE_ID");
                    for (data.top(); data.eof() == 0; data.skip(1))
                    {
                        if (data.deleted() == 0 && _tt["PP4_ASCATEGORIES"].ContainsKey(ARCHIVE_ID.getInt()))
                        {
                            _tt[sTable][ACT_ID.getInt()] = _tt["PP4_ASCATEGORIES"][ARCHIVE_ID.getInt()];
                        }
                    }
                    data.close();
                    _log.InfoFormat("{0} rows migrated.", _tt[sTable].Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }

        /// <summary>
        /// The merge field counters (setting PPE_COUNTERS); with replace the stored counters are
        /// dropped first, otherwise codes missing from the old table keep their values.
        /// </summary>
        private void PP4_COUNTERS(bool replace)
        {
            string sTable = "PP4_COUNTERS";
            _log.InfoFormat("Processing table {0}...", sTable);
            try
            {
                if (!_tt.ContainsKey(sTable))
                {
                    _tt.Add(sTable, new Dictionary<int, int>());
                    using (TableSettings ts = new TableSettings(_i, _pipe))
                    {
                        ISetting s = replace ? null : ts.GetSettingByName("PPE_COUNTERS");
                        IMergeFieldCounters c = s == null ? new MergeFieldCounters() : (IMergeFieldCounters)s.Data;
                        CodeBase.Data4 data = GetTable(sTable);
                        CodeBase.Field4 CODE = new CodeBase.Field4(data, "CODE");
                        CodeBase.Field4 CURR_VALUE = new CodeBase.Field4(data, "CURR_VALUE");
                        CodeBase.Field4 STARTAT = new CodeBase.Field4(data, "STARTAT");
                        for (data.top(); data.eof() == 0; data.skip(1))
                        {
                            if (data.deleted() != 0) continue;
                            int start = STARTAT.getInt(), current = CURR_VALUE.getInt();
                            switch (CODE.str())
                            {
                                case "CTR_DAY1": c.Daily1 = new MergeFieldCounterDaily(start, current); break;
                                case "CTR_DAY2": c.Daily2 = new MergeFieldCounterDaily(start, current); break;
                                case "CTR_MONTH1": c.Month1 = new MergeFieldCounterMonthly(start, current); break;
                                case "CTR_MONTH2": c.Month2 = new MergeFieldCounterMonthly(start, current); break;
                                case "CTR_YEAR1": c.Year1 = new MergeFieldCounterYearly(start, current); break;
                                case "CTR_YEAR2": c.Year2 = new MergeFieldCounterYearly(start, current); break;
                                case "CTR_UNIQUE1": c.Unique1 = new MergeFieldCounterUnique(start, current); break;
                                case "CTR_UNIQUE2": c.Unique2 = new MergeFieldCounterUnique(start, current); break;
                                case "CTR_UNIQUE3": c.Unique3 = new MergeFieldCounterUnique(start, current); break;
                                case "CTR_UNIQUE4": c.Unique4 = new MergeFieldCounterUnique(start, current); break;
                                case "CTR_UNIQUE5": c.Unique5 = new MergeFieldCounterUnique(start, current); break;
                            }
                        }
                        data.close();
                        ts.UpdateSetting(_user, SettingTypeEnum.Application, "PPE_COUNTERS", SettingVersionEnum.v1, c);
                    }
                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", sTable), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", sTable, ex.ToString()));
            }
        }
    }
}
