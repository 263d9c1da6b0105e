/*
 * Migrates legacy tables of POP3 accounts, auto-replies, attachment types and their byte maps,
 * languages, language elements and monitoring folders into new tables, with one method per source
 * table. Each method registers a key in _tt, whose value maps old integer ids to new ids, and
 * returns at once if that key is already there, so a repeated call does nothing. Later methods
 * read earlier tables' maps from _tt, so attachment types must run before their maps, languages
 * before their elements, and templates, filters and schedules before POP3 and auto-replies. Each
 * method empties its target table first, then walks the source with top, eof and skip, passing
 * over deleted records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Data;
using QuariTo.Data.Common;

using Data4 = CodeBase.Data4;
using Field4 = CodeBase.Field4;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration
{

    public partial class AlbeNix7
    {

        /// <summary>
        /// Copies each undeleted POP3 record into a fresh TablePop3 under a shared admin folder,
        /// linking the template migrated for TAG_ID when one exists.
        /// </summary>
        private void PP4_POP3()
        {

            var tableName = "PP4_POP3";
            _log.InfoFormat("Processing table {0}...", tableName);
            // The key is added before any rows are read, so a second call returns here even if
            // this run failed partway.
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());

            var mpop3 = new TablePop3(_i, _pipe);
            // The target is emptied before the copy, so each run rebuilds the POP3 table from the
            // source alone.
            mpop3.DeleteAll();

            var d4pop3 = GetTable(tableName);
            var f4pop3_id = new Field4(d4pop3, "POP3_ID");
            var f4name = new Field4(d4pop3, "NAME");
            var f4desc = new Field4(d4pop3, "DESC");
            var f4type = new Field4(d4pop3, "TYPE");
            var f4enable = new Field4(d4pop3, "ENABLE");
            var f4host = new Field4(d4pop3, "HOST");
            var f4port = new Field4(d4pop3, "PORT");
            var f4user = new Field4(d4pop3, "USER");
            var f4pass = new Field4(d4pop3, "PASS");
            var f4dest = new Field4(d4pop3, "DEST");
            var f4head_dst = new Field4(d4pop3, "HEAD_DST");
            var f4add_tag = new Field4(d4pop3, "ADD_TAG");
            var f4tag_id = new Field4(d4pop3, "TAG_ID");
            var f4schedule = new Field4(d4pop3, "SCHEDULE");
            var f4sch_int = new Field4(d4pop3, "SCH_INT");
            var f4leave = new Field4(d4pop3, "LEAVE");
            var f4last_err = new Field4(d4pop3, "LAST_ERR");
            var f4last_poll = new Field4(d4pop3, "LAST_POLL");
            var f4last_res = new Field4(d4pop3, "LAST_RES");
            var f4last_msg = new Field4(d4pop3, "LAST_MSG");
            var f4tot_msg = new Field4(d4pop3, "TOT_MSG");
            var f4folder_id = new Field4(d4pop3, "FOLDER_ID");

            using (var madminFolder = new TableAdminFolder(_i, _pipe))
            {

                // The admin folder is looked up by its localized name with a null parent and
                // created only when missing, so reruns reuse one folder.
                var fp = madminFolder.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_POP3_COMPONENT_NAME"));
                if (fp == null) fp = madminFolder.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.POP3.dll", ResourceUtils.GetString("PP4_POP3_COMPONENT_NAME"), ResourceUtils.GetString("PP4_POP3_COMPONENT_DESC"), false, true);

                d4pop3.top();
                while (d4pop3.eof() == 0)
                {
                    // Exceptions are caught per record and logged, so one bad record is skipped
                    // and the loop still reaches skip and moves on.
                    try
                    {
                        if (d4pop3.deleted() == 0)
                        {

                            // USER and PASS are decrypted only when TYPE is 1 or 8; for other
                            // types the stored text is used as it is.
                            var user = f4type.getInt() == 1 || f4type.getInt() == 8 ? Encryption.DecryptString(f4user.str()) : f4user.str();
                            var pass = f4type.getInt() == 1 || f4type.getInt() == 8 ? Encryption.DecryptString(f4pass.str()) : f4pass.str();
                            ICredentials credentials = new Credentials(QuariTo.Common.CredentialsTypeEnum.BasicPassword, user, pass);

                            using (var mtemplate = new TableTemplate(_i, _pipe))
                            {

                                // A TAG_ID with no entry in the templates map gives a null
                                // template. The lookup needs _tt to hold "PP4_TEMPLATES"; if it
                                // does not, the indexer throws and each record is logged as an
                                // error.
                                var template = _tt["PP4_TEMPLATES"].ContainsKey(f4tag_id.getInt()) ? mtemplate.GetTemplateByID(_tt["PP4_TEMPLATES"][f4tag_id.getInt()]) : null;
                                // PORT is cast to short, so values above 32767 wrap (40000 becomes
                                // -25536). SCH_INT is taken as minutes: 90 gives a TimeSpan of 1 h
                                // 30 min. An empty LAST_POLL becomes DateTime.MinValue, and the
                                // flag after it is true only when LAST_RES is 0.
                                mpop3.AddPop3(_user, fp, f4name.str(), f4desc.str(), Pop3TypeEnum.Direct, Pop3ScopeEnum.Subscribed, f4enable.getInt() == 1, f4host.str(), (short)f4port.getInt(), credentials, f4head_dst.getInt() == 1, new EmailAddress(f4dest.str()), f4schedule.getInt() == 1, new TimeSpan(0, f4sch_int.getInt(), 0), template, f4leave.getInt() == 1, string.IsNullOrEmpty(f4last_poll.str()) ? DateTime.MinValue : DateTimeUtils.StrDateToDate(f4last_poll.str()), f4last_res.getInt() == 0, 0, f4last_err.str(), f4tot_msg.getInt(), true);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }
                    d4pop3.skip();
                }
            }
            d4pop3.close();

            // The count logged is the size of mpop3.Rows after the loop.
            _log.InfoFormat("{0} rows migrated.", mpop3.Rows.Count);
        }

        /// <summary>
        /// Copies auto-reply records, resolving template, filter and schedule ids through the maps
        /// that earlier migrations stored in _tt.
        /// </summary>
        private void PP4_AUTOREPLY()
        {

            var tableName = "PP4_AUTOREPLY";
            _log.InfoFormat("Processing table {0}...", tableName);
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());

            var mreply = new TableAutoReplies(_i, _pipe);
            mreply.DeleteAll();

            // These three tables are only used for lookups by new id and are not emptied.
            var mtemplate = new TableTemplate(_i, _pipe);
            var mfilter = new TableFilter(_i, _pipe);
            var mschedule = new TableSchedule(_i, _pipe);

            var d4reply = GetTable(tableName);
            var f4reply_id = new Field4(d4reply, "REPLY_ID");
            var f4name = new Field4(d4reply, "NAME");
            var f4desc = new Field4(d4reply, "DESC");
            var f4enable = new Field4(d4reply, "ENABLE");
            var f4type = new Field4(d4reply, "TYPE");
            var f4filter_id = new Field4(d4reply, "FILTER_ID");
            var f4tmpl_id = new Field4(d4reply, "TMPL_ID");
            var f4use_sch = new Field4(d4reply, "USE_SCH");
            var f4sch_id = new Field4(d4reply, "SCH_ID");
            var f4act_data = new Field4(d4reply, "ACT_DATA");
            var f4folder_id = new Field4(d4reply, "FOLDER_ID");

            using (var madminFolder = new TableAdminFolder(_i, _pipe))
            {

                var fp = madminFolder.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_NAME"));
                if (fp == null) fp = madminFolder.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AutoReplies.dll", ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_NAME"), ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_DESC"), false, true);

                d4reply.top();
                while (d4reply.eof() == 0)
                {
                    // No try block surrounds this loop, so an exception from a lookup or from
                    // AddAutoReply ends the whole method.
                    if (d4reply.deleted() == 0)
                    {
                        // Each old id is turned into a new id through its table's map and then
                        // loaded. An id missing from its map yields null.
                        var template = _tt["PP4_TEMPLATES"].ContainsKey(f4tmpl_id.getInt()) ? mtemplate.GetTemplateByID(_tt["PP4_TEMPLATES"][f4tmpl_id.getInt()]) : null;
                        var filter = _tt["PP4_FILTERS"].ContainsKey(f4filter_id.getInt()) ? mfilter.GetFilterByID(_tt["PP4_FILTERS"][f4filter_id.getInt()]) : null;
                        var schedule = _tt["PP4_SCHEDULES"].ContainsKey(f4sch_id.getInt()) ? mschedule.GetScheduleByID(_tt["PP4_SCHEDULES"][f4sch_id.getInt()]) : null;

                        // Records with no mapped template or filter are skipped. A missing
                        // schedule is allowed, and the schedule flag passed is whether one was
                        // found.
                        if (template != null && filter != null)
                        {
                            mreply.AddAutoReply(_user, fp, AutoReplyTypeEnum.Automated, f4name.str(), f4desc.str(), f4enable.getInt() == 1, filter, schedule != null, schedule, template, f4act_data.str());
                        }
                    }
                    d4reply.skip();
                }
            }
            d4reply.close();

            _log.InfoFormat("{0} rows migrated.", mreply.Rows.Count);
        }

        /// <summary>
        /// Copies attachment extensions and records each old ATT_TYP_ID against the id of the new
        /// type, which PP4_ATTACH_TYPE_MAPS needs.
        /// </summary>
        private void PP4_ATTACH_TYPES()
        {

            var tableName = "PP4_ATTACH_TYPES";
            _log.InfoFormat("Processing table {0}...", tableName);
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());

            var mextension = new TableAttachmentType(_i, _pipe);
            mextension.DeleteAll();

            var d4extension = GetTable(tableName);
            var f4att_typ_id = new Field4(d4extension, "ATT_TYP_ID");
            var f4ext = new Field4(d4extension, "EXT");
            var f4ext_hash = new Field4(d4extension, "EXT_HASH");
            var f4desc = new Field4(d4extension, "DESC");

            using (var madminFolder = new TableAdminFolder(_i, _pipe))
            {

                var fp = madminFolder.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_NAME"));
                if (fp == null) fp = madminFolder.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AttachmentMaps.dll", ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_DESC"), false, true);

                d4extension.top();
                while (d4extension.eof() == 0)
                {
                    if (d4extension.deleted() == 0)
                    {
                        try
                        {
                            // AddAttachmentType runs before Dictionary.Add, so a repeated
                            // ATT_TYP_ID still creates a type, but the empty catch drops the
                            // second mapping and any other failure.
                            _tt[tableName].Add(f4att_typ_id.getInt(), mextension.AddAttachmentType(_user, fp, AttachmentTypeTypeEnum.TypedExtension, f4ext.str(), f4desc.str(), Guid.NewGuid()).Id);
                        }
                        catch { }
                    }
                    d4extension.skip();
                }
            }
            d4extension.close();

            _log.InfoFormat("{0} rows migrated.", mextension.Rows.Count);

        }

        /// <summary>
        /// Rebuilds byte maps for attachment types, keeping only records whose ATT_TYP_ID was
        /// mapped by PP4_ATTACH_TYPES.
        /// </summary>
        private void PP4_ATTACH_TYPE_MAPS()
        {

            var tableName = "PP4_ATTACH_TYPE_MAPS";
            _log.InfoFormat("Processing table {0}...", tableName);
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());

            // This instance is used only to load types by their new id and is not emptied.
            var mextension = new TableAttachmentType(_i, _pipe);
            var mext_map = new TableAttachmentTypeMap(_i, _pipe);
            mext_map.DeleteAll();

            var d4ext_map = GetTable(tableName);
            var f4att_typ_id = new Field4(d4ext_map, "ATT_TYP_ID");
            var f4map = new Field4(d4ext_map, "MAP");

            d4ext_map.top();
            while (d4ext_map.eof() == 0)
            {
                // The map check also needs "PP4_ATTACH_TYPES" to be in _tt; if it is missing, the
                // indexer throws outside any try and ends the method.
                if (d4ext_map.deleted() == 0 && _tt["PP4_ATTACH_TYPES"].ContainsKey(f4att_typ_id.getInt()))
                {
                    var type = mextension.GetAttachmentTypeByID(_tt["PP4_ATTACH_TYPES"][f4att_typ_id.getInt()]);
                    if (type != null)
                    {
                        try
                        {
                            // MAP is a comma-separated list where each item is hex with a 0x
                            // prefix (any case) or decimal; for example "0x1F,200" gives bytes 31
                            // and 200.
                            var m = new List<byte>();
                            foreach (var s in (f4map.str()).Split(','))
                            {
                                // Convert.ToByte throws for values over 255 or bad digits. The
                                // catch then drops the whole record, so no partial map is stored.
                                m.Add(s.ToLower().StartsWith("0x") ? Convert.ToByte(s.Substring(2), 16) : Convert.ToByte(s, 10));
                            }
                            mext_map.AddAttachmentTypeMap(_user, type, AttachmentTypeMapTypeEnum.Binary, m.ToArray(), Guid.NewGuid());
                        }
                        catch { }
                    }
                }
                d4ext_map.skip();
            }
            d4ext_map.close();

            _log.InfoFormat("{0} rows migrated.", mext_map.Rows.Count);
        }


        /// <summary>
        /// Copies languages and maps each LANG_ID to the new language id for PP4_LANGUAGE_ELEMS.
        /// </summary>
        private void PP4_LANGUAGES()
        {

            var tableName = "PP4_LANGUAGES";
            _log.InfoFormat("Processing table {0}...", tableName);
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());


            var mlanguage = new TableLanguage(_i, _pipe);
            mlanguage.DeleteAll();

            var d4language = GetTable(tableName);
            var f4lang_id = new Field4(d4language, "LANG_ID");
            var f4name = new Field4(d4language, "NAME");
            var f4desc = new Field4(d4language, "DESC");
            var f4type = new Field4(d4language, "TYPE");

            using (var madminFolder = new TableAdminFolder(_i, _pipe))
            {

                var fp = madminFolder.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_NAME"));
                if (fp == null) fp = madminFolder.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Languages.dll", ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_NAME"), ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_DESC"), false, true);

                d4language.top();
                while (d4language.eof() == 0)
                {
                    if (d4language.deleted() == 0)
                    {
                        // No try block is used here, so a repeated LANG_ID makes Dictionary.Add
                        // throw and ends the method after that language has been created.
                        _tt[tableName].Add(f4lang_id.getInt(), mlanguage.AddLanguage(_user, fp, LanguageTypeEnum.Appliable, f4name.str(), f4desc.str(), Guid.NewGuid()).Id);
                    }
                    d4language.skip();
                }
            }
            d4language.close();

            _log.InfoFormat("{0} rows migrated.", mlanguage.Rows.Count);

        }

        /// <summary>
        /// Adds one language element for each undeleted record whose LANG_ID maps to a migrated
        /// language.
        /// </summary>
        private void PP4_LANGUAGE_ELEMS()
        {

            var tableName = "PP4_LANGUAGE_ELEMS";
            _log.InfoFormat("Processing table {0}...", tableName);
            if (_tt.ContainsKey(tableName)) return;
            _tt.Add(tableName, new Dictionary<int, int>());

            var mlanguage = new TableLanguage(_i, _pipe);
            var melement = new TableLanguageElem(_i, _pipe);
            melement.DeleteAll();

            var d4element = GetTable(tableName);
            var f4lang_id = new Field4(d4element, "LANG_ID");
            var f4data = new Field4(d4element, "DATA");

            d4element.top();
            while (d4element.eof() == 0)
            {
                if (d4element.deleted() == 0 && _tt["PP4_LANGUAGES"].ContainsKey(f4lang_id.getInt()))
                {
                    var lang = mlanguage.GetLanguageByID(_tt["PP4_LANGUAGES"][f4lang_id.getInt()]);
                    if (lang != null)
                    {
                        try
                        {
                            // An empty DATA keeps Encoding.Default; otherwise DATA is passed to
                            // GetEncodingSafe.
                            var e = System.Text.Encoding.Default;
                            if(!string.IsNullOrEmpty(f4data.str()))
                            { 
                                e = CharsetEncoding.GetEncodingSafe(f4data.str()); 
                            }
                            // Any exception from the lookup or the add is swallowed, so that
                            // record adds no element.
                            melement.AddLanguageElem(_user, lang, LanguageElemTypeEnum.Binary, e, Guid.NewGuid());
                        }
                        catch { }
                    }
                }
                d4element.skip();
            }
            d4element.close();

            _log.InfoFormat("{0} rows migrated.", melement.Rows.Count);

        }


        /// <summary>
        /// Migrates monitoring folders from the PP4_FOLDERS table under the _tt key
        /// "PP4_MONITOR_FOLDERS". It first collects root ids, then adds descendants level by level,
        /// then runs the action-folder update.
        /// </summary>
        private void PP4_MONITOR_FOLDERS()
        {

            var tableName = "PP4_FOLDERS";
            _log.Info("Processing table PP4_MONITOR_FOLDERS...");
            if (_tt.ContainsKey("PP4_MONITOR_FOLDERS")) return;
            _tt.Add("PP4_MONITOR_FOLDERS", new Dictionary<int, int>());

            var mfolder = new TableMonitoringFolder(_i, _pipe);
            mfolder.DeleteAll();

            var d4folders = GetTable(tableName);

            // Filled with qualifying root folder ids first; PP4_MONITOR_FOLDERS_Recursive then
            // uses it as the set of folders already placed.
            var parents = new List<int>();
            PP4_MONITOR_FOLDERS_Parents(d4folders, -1, parents);
            PP4_MONITOR_FOLDERS_Recursive(d4folders, parents);
            PP4_MONITOR_FOLDERS_UpdateFolderActionFolder();

            d4folders.close();

            _log.InfoFormat("{0} rows migrated.", mfolder.Rows.Count);

        }

        /// <summary>
        /// Walks the folder tree from parentId down and adds to parents only top-level folders
        /// (PARENT_ID -1) whose component GUID matches the one literal in the switch. Deeper calls
        /// still recurse but never add an id.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_Parents(Data4 t, int parentId, List<int> parents)
        {
            var f4folder_id = new Field4(t, "FOLDER_ID");
            var f4parent_id = new Field4(t, "PARENT_ID");
            var f4cmp_id = new Field4(t, "CMP_ID");
            // Child ids are gathered in a list and the recursion waits until the scan ends,
            // because each nested call rewinds t with top() and would move the outer loop's
            // cursor.
            var ids = new List<int>();
            t.top();
            while (t.eof() == 0)
            {
                if (t.deleted() == 0 && f4parent_id.getInt() == parentId)
                {
                    if (parentId == -1)
                    {
                        var cmpId = PP4_COMPONENTS_GetGuid(f4cmp_id.getInt());
                        // The GUID is compared as a string, so only an exact match of its ToString
                        // form counts.
                        switch (cmpId.ToString())
                        {
                            case "e3d0207b-b6ad-46a0-a0f3-c22817f75a0d":
                                parents.Add(f4folder_id.getInt());
                                break;
                        }
                    }
                    ids.Add(f4folder_id.getInt());
                }
                t.skip();
            }
            foreach (var id in ids)
            {
                PP4_MONITOR_FOLDERS_Parents(t, id, parents);
            }
        }

        /// <summary>
        /// Repeats full scans, adding any folder whose parent is already placed and which is not
        /// placed itself, until a scan adds nothing. Root folders are never passed to AddFolder
        /// here, since they start in parents.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_Recursive(Data4 t, List<int> parents)
        {
            var f4folder_id = new Field4(t, "FOLDER_ID");
            var f4parent_id = new Field4(t, "PARENT_ID");
            var f4cmp_id = new Field4(t, "CMP_ID");
            var f4name = new Field4(t, "NAME");
            var f4desc = new Field4(t, "DESC");
            var f4create_sub = new Field4(t, "CREATE_SUB");

            var repeat = false;
            do
            {
                repeat = false;
                t.top();
                while (t.eof() == 0)
                {
                    // parents grows during the scan, so a child that comes after its parent in
                    // record order is picked up in the same pass. With records ordered C (parent
                    // B), B (parent A) and A as a root, pass 1 adds B, pass 2 adds C, and pass 3
                    // finds nothing and stops.
                    if (t.deleted() == 0 && parents.Contains(f4parent_id.getInt()) && !parents.Contains(f4folder_id.getInt()))
                    {
                        PP4_MONITOR_FOLDERS_AddFolder(f4parent_id.getInt(), f4folder_id.getInt());
                        // Adding the id to parents both lets its children qualify and keeps this
                        // folder from being added twice.
                        parents.Add(f4folder_id.getInt());
                        repeat = true;
                    }
                    t.skip();
                }
            } while (repeat);
        }

    }

}
