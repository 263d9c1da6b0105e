/*
 * Copies legacy CodeBase tables for schedules, merge fields, templates, filters and filter entries
 * into the new data tables, and moves the virus-scanner settings across. Each of the five table
 * methods runs only if its table name is not yet a key in _tt. It then empties the target table,
 * walks the source records from top to end while leaving out deleted ones, and, where it keeps
 * one, fills _tt[table] with a map from each legacy id to the new record's Id. Later steps read
 * those maps, so order matters: folders before templates and filters, PP4_ASCATEGORIES before
 * filters, filters before filter entries, and templates plus PP4_ASACTIONS before the scanner
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CodeBase;

using QuariTo.Common;
using static QuariTo.Editor.DateTimePickerWF;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7
    {
        /// <summary>
        /// Turns each live schedule record into a Simple schedule in one shared admin folder, and
        /// maps its SCH_ID to the new Id in _tt["PP4_SCHEDULES"].
        /// </summary>
        private void PP4_SCHEDULES()
        {
            string strTable = "PP4_SCHEDULES";
            _log.InfoFormat("Processing table {0}...", strTable);
            // Adding the key at once marks the table as handled, so a repeat call does nothing;
            // the map itself is filled below as rows are added.
            if (!_tt.ContainsKey(strTable))
            {
                _tt.Add(strTable, new Dictionary<int, int>());
                TableSchedule t = new TableSchedule(_i, _pipe);
                // Empties the target table first, so after this run it holds only the schedules
                // added here.
                t.DeleteAll();
                Data4 d4 = GetTable(strTable);
                Field4 iID = new Field4(d4, "SCH_ID");
                Field4 strName = new Field4(d4, "NAME");
                Field4 strDescription = new Field4(d4, "DESC");
                Field4 bUseWeek = new Field4(d4, "USE_WEEK");
                Field4 iWeekDisplay = new Field4(d4, "WEEK_DISP");
                Field4 bUseDate = new Field4(d4, "USE_DATE");
                Field4 iDateIgnoreYear = new Field4(d4, "IGNORE_YR");
                Field4 iDateOP = new Field4(d4, "DATE_OP");
                Field4 dDate1 = new Field4(d4, "DATE_1");
                Field4 dDate2 = new Field4(d4, "DATE_2");

                using (TableAdminFolder a = new TableAdminFolder(_i, _pipe))
                {
                    // The schedules folder is looked up at root by its localised name and created
                    // only if absent; every migrated schedule is filed under this one folder.
                    IAdminFolder f = a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME"));
                    if (f == null)
                    {
                        f = a.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Schedules.dll", ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_NAME"), ResourceUtils.GetString("PP4_SCHEDULE_COMPONENT_DESC"), false, true);
                    }

                    // Walks from the top record and skips until eof; deleted() being nonzero marks
                    // a record flagged as deleted, which is left out.
                    d4.top();
                    while (d4.eof() == 0)
                    {
                        if (d4.deleted() == 0)
                        {
                            ScheduleWeek subWeek = new ScheduleWeek();
                            // Builds the week grid hour by hour. Each hour has four quarter-hour
                            // columns in the source, named WK plus start hour and minute plus end
                            // hour and minute. For x = 9 the names are WK09000915, WK09150930,
                            // WK09300945 and WK09451000.
                            for (int x = 0; x < 24; x++)
                            {
                                string strWeek = "WK" + x.ToString("00") + "00" + x.ToString("00") + "15";
                                string strWeek15 = "";

                                string strWeek2 = "WK" + x.ToString("00") + "15" + x.ToString("00") + "30";
                                string strWeek215 = "";

                                string strWeek3 = "WK" + x.ToString("00") + "30" + x.ToString("00") + "45";
                                string strWeek315 = "";

                                // The last quarter ends at the next hour, which wraps to 00 after
                                // hour 23, giving WK23450000.
                                string strWeek4 = "WK" + x.ToString("00") + "45" + ((x < 23) ? ((x + 1).ToString("00")) : ("00")) + "00";
                                string strWeek415 = "";

                                Field4 iWeek = new Field4(d4, strWeek);
                                Field4 iWeek2 = new Field4(d4, strWeek2);
                                Field4 iWeek3 = new Field4(d4, strWeek3);
                                Field4 iWeek4 = new Field4(d4, strWeek4);

                                strWeek15 = iWeek.str();
                                strWeek215 = iWeek2.str();
                                strWeek315 = iWeek3.str();
                                strWeek415 = iWeek4.str();

                                // Each column value holds one character per day, for days 0 to 6,
                                // and a '1' at a day's position switches that quarter on. The
                                // value therefore needs at least seven characters, or Substring
                                // throws.
                                for (int day = 0; day < 7; day++)
                                {
                                    subWeek.Days[day].Hours[x].ZeroToFifteen = (strWeek15.Substring(day, 1) == "1");
                                    subWeek.Days[day].Hours[x].FifteenToThirty = (strWeek215.Substring(day, 1) == "1");
                                    subWeek.Days[day].Hours[x].ThrirtyToFortyFive = (strWeek315.Substring(day, 1) == "1");
                                    subWeek.Days[day].Hours[x].FortyFiveToZero = (strWeek415.Substring(day, 1) == "1");
                                }
                            }

                            // Flags stored as 1 become true, the display and date-operator ints
                            // are cast straight to their enums, and both dates are parsed from
                            // their stored strings. SCH_ID must be unique, since Add on the int
                            // map rejects a duplicate key.
                            _tt[strTable].Add(iID.getInt(), t.AddSchedule(_user, f, ScheduleTypeEnum.Simple, strName.str(), strDescription.str(), (bUseWeek.getInt() == 1),
                                                                (ScheduleWeekDisplayEnum)iWeekDisplay.getInt(), subWeek, (bUseDate.getInt() == 1),
                                                                (iDateIgnoreYear.getInt() == 1), (DateOperatorEnum)iDateOP.getInt(), QuariTo.Common.DateTimeUtils.StrDateToDate(dDate1.str()), QuariTo.Common.DateTimeUtils.StrDateToDate(dDate2.str())).Id);
                        }
                        // Moves to the next record whether or not this one was copied.
                        d4.skip(1);
                    }
                }
                d4.close();
                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Copies merge fields. No legacy-to-new id map is kept for this table, so its _tt entry
        /// stays empty and only marks the table as done.
        /// </summary>
        private void PP4_FIELDS()
        {
            string strTable = "PP4_FIELDS";
            _log.InfoFormat("Processing table {0}...", strTable);
            if (!_tt.ContainsKey(strTable))
            {
                _tt.Add(strTable, new Dictionary<int, int>());
                TableMergeField t = new TableMergeField(_i, _pipe);
                t.DeleteAll();
                Data4 d4 = GetTable(strTable);
                Field4 iID = new Field4(d4, "FIELD_ID");
                Field4 strName = new Field4(d4, "NAME");
                Field4 iType = new Field4(d4, "TYPE");
                Field4 strCode = new Field4(d4, "CODE");

                d4.top();
                while (d4.eof() == 0)
                {
                    // TYPE is cast to MergeFieldTypeEnum exactly as stored.
                    if (d4.deleted() == 0) t.AddMergeField(_user, strName.str(), (MergeFieldTypeEnum)iType.getInt(), strCode.str());
                    d4.skip(1);
                }
                d4.close();
                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Copies templates into the admin folders already mapped from PP4_FOLDERS. Records with an
        /// unmapped folder are dropped, except id 1000001, which becomes the challenge-response
        /// template.
        /// </summary>
        private void PP4_TEMPLATES()
        {
            string strTable = "PP4_TEMPLATES";
            _log.InfoFormat("Processing table {0}...", strTable);
            if (!_tt.ContainsKey(strTable))
            {
                _tt.Add(strTable, new Dictionary<int, int>());
                TableTemplate t = new TableTemplate(_i, _pipe);
                t.DeleteAll();
                Data4 d4 = GetTable(strTable);
                Field4 iID = new Field4(d4, "TMPL_ID");
                Field4 strName = new Field4(d4, "NAME");
                Field4 strDescription = new Field4(d4, "DESC");
                Field4 iType = new Field4(d4, "TYPE");
                Field4 strCodePage = new Field4(d4, "CODEPAGE");
                Field4memo memSubject = new Field4memo(d4, "SUBJECT");
                Field4 iFormat = new Field4(d4, "FORMAT");
                Field4memo memHTML = new Field4memo(d4, "HTML");
                Field4memo memPlain = new Field4memo(d4, "PLAIN");
                Field4memo memRTF = new Field4memo(d4, "RTF");
                Field4memo memAttachments = new Field4memo(d4, "ATTACH");
                Field4 iFolderID = new Field4(d4, "FOLDER_ID");

                d4.top();
                while (d4.eof() == 0)
                {
                    if (d4.deleted() == 0)
                    {
                        using (TableAdminFolder a = new TableAdminFolder(_i, _pipe))
                        {
                            // Reads _tt["PP4_FOLDERS"], so the folder migration must have run
                            // before this.
                            if (_tt["PP4_FOLDERS"].ContainsKey(iFolderID.getInt()))
                            {
                                IAdminFolder f = a.GetAdminFolderByID(_tt["PP4_FOLDERS"][iFolderID.getInt()]);

                                // A CODEPAGE value of exactly "unicode" makes every memo read
                                // through strUnicode, because Equals is case-sensitive; any other
                                // value uses str.
                                string strSubject = strCodePage.str().Equals("unicode") ? memSubject.strUnicode() : memSubject.str();
                                string strHTML = strCodePage.str().Equals("unicode") ? memHTML.strUnicode() : memHTML.str();
                                // The RTF memo feeds the text argument, which sits before the
                                // plain-text memo in the AddTemplate call.
                                string strText = strCodePage.str().Equals("unicode") ? memRTF.strUnicode() : memRTF.str();
                                string strPlain = strCodePage.str().Equals("unicode") ? memPlain.strUnicode() : memPlain.str();
                                string strAttachments = strCodePage.str().Equals("unicode") ? memAttachments.strUnicode() : memAttachments.str();
                                // Attachment names are stored as one '|'-separated memo. For
                                // example, "a.pdf|b.doc" gives two names.
                                IAttachmentNameList lAttachments = new AttachmentNameList(strAttachments.Split(new char[] { '|' }));

                                // All four encodings passed are Encoding.Default whatever the code
                                // page, the predefined type is None and no sender is set.
                                _tt[strTable].Add(iID.getInt(), t.AddTemplate(_user, f, strName.str(), strDescription.str(), (QuariTo.AlbeNix.Email.Data.Common.TemplateTypeEnum)iType.getInt(),
                                                                                PredefinedTemplateTypeEnum.None, null, (TemplateFormatEnum)iFormat.getInt(),
                                                                                Encoding.Default, Encoding.Default, Encoding.Default, Encoding.Default,
                                                                                strSubject, strHTML, strText, strPlain, lAttachments).Id);
                            }
                            else if (iID.getInt() == 1000001)
                            {
                                // The challenge-response template gets its own root folder, found
                                // by localised name or created with the component DLL name.
                                IAdminFolder f = a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_CHALLENGERESPONSE_NAME"));
                                if (f == null)
                                {
                                    f = a.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.ChallengeResponse.dll", ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_CHALLENGERESPONSE_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_CHALLENGERESPONSE_LBLDESC"), false, true);
                                }

                                // The sender address comes from the system parameter SYS_CR_FROM.
                                IEmailAddress eFrom = new EmailAddress(GetSystemParameterCode4("SYS_CR_FROM", ""));
                                string strSubject = strCodePage.str().Equals("unicode") ? memSubject.strUnicode() : memSubject.str();
                                string strHTML = strCodePage.str().Equals("unicode") ? memHTML.strUnicode() : memHTML.str();
                                string strText = strCodePage.str().Equals("unicode") ? memRTF.strUnicode() : memRTF.str();
                                string strPlain = strCodePage.str().Equals("unicode") ? memPlain.strUnicode() : memPlain.str();
                                string strAttachments = strCodePage.str().Equals("unicode") ? memAttachments.strUnicode() : memAttachments.str();
                                IAttachmentNameList lAttachments = new AttachmentNameList(strAttachments.Split(new char[] { '|' }));

                                // Same call as the folder branch, but typed ChallengeResponse and
                                // carrying the sender address.
                                _tt[strTable].Add(iID.getInt(), t.AddTemplate(_user, f, strName.str(), strDescription.str(), (QuariTo.AlbeNix.Email.Data.Common.TemplateTypeEnum)iType.getInt(),
                                                                                PredefinedTemplateTypeEnum.ChallengeResponse, eFrom, (TemplateFormatEnum)iFormat.getInt(),
                                                                                Encoding.Default, Encoding.Default, Encoding.Default, Encoding.Default,
                                                                                strSubject, strHTML, strText, strPlain, lAttachments).Id);
                            }
                        }
                    }
                    d4.skip(1);
                }
                d4.close();
                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Copies filters. Ids 1000001 to 1000004 become predefined list filters in the anti-spam
        /// list folder, 1100003 is never copied, and the rest go to their mapped PP4_FOLDERS folder
        /// or are dropped when unmapped.
        /// </summary>
        private void PP4_FILTERS()
        {
            string strTable = "PP4_FILTERS";
            _log.InfoFormat("Processing table {0}...", strTable);
            if (!_tt.ContainsKey(strTable))
            {
                _tt.Add(strTable, new Dictionary<int, int>());
                TableFilter t = new TableFilter(_i, _pipe);
                t.DeleteAll();
                Data4 d4 = GetTable(strTable);
                Field4 iID = new Field4(d4, "FLT_ID");
                Field4 iType = new Field4(d4, "TYPE");
                Field4 strName = new Field4(d4, "NAME");
                Field4 strDescription = new Field4(d4, "DESC");
                Field4 bWholeWord = new Field4(d4, "WHOLE_WORD");
                Field4 bUseScore = new Field4(d4, "USE_SCORE");
                Field4 iThreshold = new Field4(d4, "THRESHOLD");
                Field4 iFolderID = new Field4(d4, "FOLDER_ID");

                d4.top();
                while (d4.eof() == 0)
                {
                    if (d4.deleted() == 0)
                    {
                        using (TableAdminFolder a = new TableAdminFolder(_i, _pipe))
                        {
                            IAdminFolder f = null;
                            PredefinedFilterTypeEnum e = PredefinedFilterTypeEnum.None;
                            // The generic action attached to the filter stays null except for ids
                            // 1000001 and 1000002.
                            IGenericAction x = null;

                            using (TableGenericAction g = new TableGenericAction(_i, _pipe))
                            {
                                switch (iID.getInt())
                                {
                                    case 1000001: //DWL
                                        e = PredefinedFilterTypeEnum.DNWL;
                                        // Finds the anti-spam component folder at root, then its
                                        // list folder as a child of it by name.
                                        f = a.GetAdminFolderByName(a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME")), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                        // Looks up the legacy action's ARCHIVE_ID in
                                        // PP4_ASACTIONS, then maps it through
                                        // _tt["PP4_ASCATEGORIES"] to a new generic action.
                                        // PP4_ASCATEGORIES must be migrated first, and an action
                                        // with no match yields category 0, which must then be a
                                        // key of that map.
                                        x = g.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(iID.getInt())]);
                                        break;
                                    case 1000002: //DBL
                                        e = PredefinedFilterTypeEnum.DNBL;
                                        f = a.GetAdminFolderByName(a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME")), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                        x = g.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(iID.getInt())]);
                                        break;
                                    case 1000003: //IWL
                                        e = PredefinedFilterTypeEnum.IWL;
                                        f = a.GetAdminFolderByName(a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME")), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                        break;
                                    case 1000004: //IBL
                                        e = PredefinedFilterTypeEnum.IBL;
                                        f = a.GetAdminFolderByName(a.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME")), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                        break;
                                    case 1100003: //ISM
                                        // Leaving f null means this filter is never added below
                                        // and its id gets no mapping.
                                        f = null;
                                        break;
                                    default:
                                        // An unmapped folder id leaves f null, so the record is
                                        // skipped.
                                        if (_tt["PP4_FOLDERS"].ContainsKey(iFolderID.getInt())) f = a.GetAdminFolderByID(_tt["PP4_FOLDERS"][iFolderID.getInt()]);
                                        break;
                                }
                            }

                            // Only filters with a folder enter the map. Each one gets a fresh
                            // Guid, and USE_SCORE and WHOLE_WORD stored as 1 become true.
                            if (f != null) _tt[strTable].Add(iID.getInt(), t.AddFilter(_user, f, (FilterTypeEnum)iType.getInt(), e, strName.str(), strDescription.str(), (bUseScore.getInt() == 1), (bWholeWord.getInt() == 1), iThreshold.getInt(), Guid.NewGuid(), x).Id);
                        }
                    }
                    d4.skip(1);
                }
                d4.close();
                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Copies filter entries under the filters already migrated, so PP4_FILTERS must run first.
        /// Entries with empty DATA, or with a filter that is unmapped or not found, are skipped.
        /// </summary>
        private void PP4_FILTER_ELEMS()
        {
            string strTable = "PP4_FILTER_ELEMS";
            _log.InfoFormat("Processing table {0}...", strTable);
            if (!_tt.ContainsKey(strTable))
            {
                _tt.Add(strTable, new Dictionary<int, int>());
                // x reads migrated filters back by their new id, while t receives the entries.
                TableFilter x = new TableFilter(_i, _pipe);
                TableFilterElem t = new TableFilterElem(_i, _pipe);
                t.DeleteAll();
                Data4 d4 = GetTable(strTable);
                Field4 iFilterID = new Field4(d4, "FLT_ID");
                Field4 iID = new Field4(d4, "FLT_ID");
                Field4 strData = new Field4(d4, "DATA");
                Field4 bRegEx = new Field4(d4, "IS_REGEX");
                Field4 bHasWildcard = new Field4(d4, "HAS_WLDCRD");
                Field4 bCaseSensitive = new Field4(d4, "CASE_SENS");
                Field4 bMultiplyCount = new Field4(d4, "MULTI_CNT");
                Field4 iScore = new Field4(d4, "SCORE");

                {
                    // Caches each filter by new id so GetFilterByID runs once per filter however
                    // many entries it has; a null result is cached as well.
                    Dictionary<int, IFilter> tmpFilter = new Dictionary<int, IFilter>();
                    d4.top();
                    while (d4.eof() == 0)
                    {
                        // A failure on one record is logged and the loop goes on to the next.
                        try
                        {
                        if (d4.deleted() == 0)
                        {
                            if (!string.IsNullOrEmpty(strData.str()))
                            {
                                if (_tt["PP4_FILTERS"].ContainsKey(iFilterID.getInt()))
                                {
                                    if (!tmpFilter.ContainsKey(_tt["PP4_FILTERS"][iFilterID.getInt()])) tmpFilter.Add(_tt["PP4_FILTERS"][iFilterID.getInt()], x.GetFilterByID(_tt["PP4_FILTERS"][iFilterID.getInt()]));
                                    IFilter f = tmpFilter[_tt["PP4_FILTERS"][iFilterID.getInt()]];
                                    if (f != null)
                                    {
                                        // The wildcard flag is computed from the data by
                                        // StringUtils.HasWildcard, with the second argument false
                                        // only for URL filters.
                                        IFilterExpression fe = new FilterExpression(strData.str(), (bRegEx.getInt() == 1), StringUtils.HasWildcard(strData.str(), !(f.Type == FilterTypeEnum.URL)), (bCaseSensitive.getInt() == 1));
                                        // Every entry gets the SubjectAndBody scope, a fresh Guid
                                        // and its stored score.
                                        t.AddFilterElem(_user, f, FilterElemScopeEnum.SubjectAndBody, fe, (bMultiplyCount.getInt() == 1), iScore.getInt(), null, Guid.NewGuid());
                                    }
                                }
                            }
                        }
                        }
                        catch (Exception ex) { _log.InfoFormat("Filter entry skipped: {0}", ex.Message); } //don't stop if error
                        // This skip sits outside the try, so it still runs after an error and the
                        // loop keeps advancing.
                        d4.skip(1);
                    }
                }

                d4.close();
                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Moves BitDefender scanner settings, rewriting the disclaimer template and three actions
        /// as new ids from _tt. PP4_TEMPLATES and PP4_ASACTIONS must already be keys in _tt. Unlike
        /// the table methods, it runs on every call.
        /// </summary>
        private void PP4_BITDEFENDER()
        {
            _log.Info("Processing table PP4_BITDEFENDER...");
            using (TableSettings t = new TableSettings(_i, _pipe))
            {
                // Clears the disclaimer first, so it stays null when the disclaimer is off or its
                // template was not migrated.
                t.UpdateSetting(_user, SettingTypeEnum.BitDefenderVirusScanner, "PPE_BD_DISCALIMER", SettingVersionEnum.Version1, null);

                string strTable = "PP4_TEMPLATES";
                int cnt = 0;
                if (GetSystemParameterCode4("SYS_BITDEFENDER_DISCLAIMER", "0").Equals("1"))
                {
                    // The stored id is parsed with Convert.ToInt32, which throws FormatException
                    // on a non-numeric value. For example, the value "42" for a template that
                    // migrated as 7 sets the disclaimer to 7.
                    cnt = Convert.ToInt32(GetSystemParameterCode4("SYS_BITDEFENDER_DISCLAIMERID", "0"));
                    if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.BitDefenderVirusScanner, "PPE_BD_DISCALIMER", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                }

                strTable = "PP4_ASACTIONS";

                // Each fixed legacy action id is translated through the PP4_ASACTIONS map; an id
                // absent from that map leaves its setting as it was.
                cnt = 1000201; //PPE_BD_INFECTED_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.BitDefenderVirusScanner, "PPE_BD_INFECTED_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                cnt = 1000202; //PPE_BD_SUSPICIOUS_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.BitDefenderVirusScanner, "PPE_BD_SUSPICIOUS_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                cnt = 1000203; //PPE_BD_PASSWORD_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.BitDefenderVirusScanner, "PPE_BD_PASSWORD_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
            }
            _log.InfoFormat("Settings migrated.");
        }

        /// <summary>
        /// Same steps as the BitDefender method, applied to the Kaspersky settings and legacy
        /// action ids 1000101 to 1000103.
        /// </summary>
        private void PP4_KASPERSKY()
        {
            _log.Info("Processing table PP4_KASPERSKY...");
            using (TableSettings t = new TableSettings(_i, _pipe))
            {
                string strTable = "PP4_TEMPLATES";
                int cnt = 0;

                t.UpdateSetting(_user, SettingTypeEnum.KasperskyVirusScanner, "PPE_KAV_DISCALIMER", SettingVersionEnum.Version1, null);
                if (GetSystemParameterCode4("SYS_KASPERSKY_DISCLAIMER", "0").Equals("1"))
                {
                    cnt = Convert.ToInt32(GetSystemParameterCode4("SYS_KASPERSKY_DISCLAIMERID", "0"));
                    if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.KasperskyVirusScanner, "PPE_KAV_DISCALIMER", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                }

                strTable = "PP4_ASACTIONS";

                cnt = 1000101; //PPE_KAV_INFECTED_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.KasperskyVirusScanner, "PPE_KAV_INFECTED_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                cnt = 1000102; //PPE_KAV_SUSPICIOUS_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.KasperskyVirusScanner, "PPE_KAV_SUSPICIOUS_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
                cnt = 1000103; //PPE_KAV_PASSWORD_ACTION
                if (_tt[strTable].ContainsKey(cnt)) t.UpdateSetting(_user, SettingTypeEnum.KasperskyVirusScanner, "PPE_KAV_PASSWORD_ACTION", SettingVersionEnum.Version1, _tt[strTable][cnt]);
            }

            _log.InfoFormat("Settings migrated.");
        }

        /// <summary>
        /// Returns the ARCHIVE_ID of the first live PP4_ASACTIONS record whose ACT_ID equals id, or
        /// 0 if none matches. It opens and scans the whole table on each call and logs a processing
        /// line each time.
        /// </summary>
        private int PP4_ASACTIONS_GetCategory(int id)
        {
            string strTable = "PP4_ASACTIONS";
            _log.InfoFormat("Processing table {0}...", strTable);
            Data4 d4 = GetTable(strTable);

            // The finally block closes the table even on the early return from inside the loop.
            try
            {
                Field4 iID = new Field4(d4, "ACT_ID");
                Field4 iCat = new Field4(d4, "ARCHIVE_ID");
                d4.top();
                while (d4.eof() == 0)
                {
                    if (d4.deleted() == 0)
                    {
                        if (iID.getInt() == id) return iCat.getInt();
                    }
                    d4.skip(1);
                }
            }
            finally { d4.close(); }
            return 0;
        }
    }
}
