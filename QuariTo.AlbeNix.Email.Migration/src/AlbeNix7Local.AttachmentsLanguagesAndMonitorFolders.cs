/*
 * Migrates several legacy tables into the new mail-admin store: auto-replies, attachment types and
 * their byte maps, languages and their elements, and monitoring folders. Each step reads a
 * cursor-style legacy table, clears the target table, rebuilds its rows, and records old-to-new id
 * pairs under the table's name in _tt so later steps can resolve references. Steps depend on one
 * another through _tt: auto-replies need the template, filter and schedule mappings; maps need
 * attachment types; elements need languages. Monitoring folders are built in several passes: find
 * qualifying root folders, add children level by level, then remap move-to folder ids once every
 * new id exists.
 */
using System;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Data.Common;
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using CodeBase;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Migration
{

    public partial class AlbeNix7Local : IDisposable
    {
        /// <summary>
        /// Rebuilds auto-replies from PP4_AUTOREPLY under an admin folder for the auto-reply
        /// component. No old-to-new ids are recorded for this table, so nothing later can resolve
        /// references to it.
        /// </summary>
        private void PP4_AUTOREPLY()
        {
            var t = "PP4_AUTOREPLY";
            _log.InfoFormat("Processing table {0}...", t);
            try
            {
                // The _tt entry is added before any work, so the table is migrated at most once
                // per run. If a step fails partway, it is not retried, and later steps see
                // whatever partial mapping it left.
                if (!_tt.ContainsKey(t))
                {
                    _tt.Add(t, new Dictionary<int, int>());
                    var d = new TableAutoReplies(_i, _pipe);
                    // The target table is emptied first so the migration replaces existing rows
                    // instead of appending to them.
                    d.DeleteAll();
                    var f = new TableTemplate(_i, _pipe);
                    var fr = new TableFilter(_i, _pipe);
                    var s = new TableSchedule(_i, _pipe);
                    var td = GetTable(t);
                    var fReplyId = new Field4(td, "REPLY_ID");
                    var fName = new Field4(td, "NAME");
                    var fDescription = new Field4(td, "DESC");
                    var fEnable = new Field4(td, "ENABLE");
                    var fType = new Field4(td, "TYPE");
                    var fFilterId = new Field4(td, "FILTER_ID");
                    var fTemplateId = new Field4(td, "TMPL_ID");
                    var fUseSchedule = new Field4(td, "USE_SCH");
                    var fScheduleId = new Field4(td, "SCH_ID");
                    var fActionData = new Field4(td, "ACT_DATA");
                    var fFolderId = new Field4(td, "FOLDER_ID");
                    using (var tf = new TableAdminFolder(_i, _pipe))
                    {
                        // Gets or creates the top-level admin folder by its localized component
                        // name, so a second run reuses the folder created by the first.
                        var f4 = tf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_NAME"));
                        if (f4 is null)
                            f4 = tf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AutoReplies.dll",
                                ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_NAME"), ResourceUtils.GetString("PP4_AUTOREPLY_COMPONENT_DESC"), false, true);
                        // Cursor walk: top() positions at the first record, the loop runs while
                        // eof() returns 0, and skip(1) advances. Rows whose deleted() is nonzero
                        // are passed over.
                        td.top();
                        while (td.eof() == 0)
                        {
                            if (td.deleted() == 0)
                            {
                                // Each legacy id is translated through the mapping of an earlier
                                // step. If PP4_TEMPLATES, PP4_FILTERS or PP4_SCHEDULES has no _tt
                                // entry yet, the indexer throws and the outer catch abandons the
                                // whole table.
                                var tF = _tt["PP4_TEMPLATES"].ContainsKey(fTemplateId.getInt()) ? f.GetTemplateByID(_tt["PP4_TEMPLATES"][fTemplateId.getInt()]) : null;
                                var fF = _tt["PP4_FILTERS"].ContainsKey(fFilterId.getInt()) ? fr.GetFilterByID(_tt["PP4_FILTERS"][fFilterId.getInt()]) : null;
                                var tS = _tt["PP4_SCHEDULES"].ContainsKey(fScheduleId.getInt()) ? s.GetScheduleByID(_tt["PP4_SCHEDULES"][fScheduleId.getInt()]) : null;
                                // A row is migrated only when both its template and its filter
                                // resolve. A missing schedule does not block it.
                                if ((!(tF is null)) && (!(fF is null)))
                                {
                                    _log.InfoFormat("Adding Auto-Reply '{0}'", fName.str());
                                    // Scheduling is switched on whenever a schedule resolved. The
                                    // type is always Status, and ENABLE counts as true only when
                                    // it equals 1.
                                    d.AddAutoReply(_user, f4, AutoReplyTypeEnum.Status, fName.str(), fDescription.str(), fEnable.getInt() == 1, fF, !(tS is null), tS, tF, fActionData.str());
                                }
                            }
                            td.skip(1);
                        }
                    }
                    td.close();

                    // The logged figure is d.Rows.Count, taken after the loop.
                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
            }
            catch (Exception x)
            {
                // Errors are logged and printed but not rethrown, so the caller goes on to the
                // next table.
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds attachment types from PP4_ATTACH_TYPES as extension types under the
        /// attachment-maps admin folder. Each ATT_TYP_ID is recorded against the new id for
        /// PP4_ATTACH_TYPE_MAPS.
        /// </summary>
        private void PP4_ATTACH_TYPES()
        {
            var t = "PP4_ATTACH_TYPES";
            _log.InfoFormat("Processing table {0}...", t);
            try
            {
                if (!_tt.ContainsKey(t))
                {
                    _tt.Add(t, new Dictionary<int, int>());
                    var d = new TableAttachmentType(_i, _pipe);
                    d.DeleteAll();
                    var td = GetTable(t);
                    var fAttTypeId = new Field4(td, "ATT_TYP_ID");
                    var fExt = new Field4(td, "EXT");
                    var fExtHash = new Field4(td, "EXT_HASH");
                    var fDescription = new Field4(td, "DESC");
                    using (var tf = new TableAdminFolder(_i, _pipe))
                    {
                        var f = tf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_NAME"));
                        if (f is null)
                            f = tf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AttachmentMaps.dll",
                                ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_ATTACHMAPS_COMPONENT_DESC"), false, true);
                        td.top();
                        while (td.eof() == 0)
                        {
                            if (td.deleted() == 0)
                            {
                                // A per-row catch keeps one bad row from stopping the table. If an
                                // ATT_TYP_ID repeats, the type is still added, but Add throws on
                                // the duplicate key, so the mapping keeps the first id.
                                try
                                {
                                    _log.InfoFormat("Adding attachment type '{0}'", fExt.str());
                                    _tt[t].Add(fAttTypeId.getInt(), d.AddAttachmentType(_user, f, AttachmentTypeTypeEnum.Extension, fExt.str(), fDescription.str(), Guid.NewGuid()).Id);
                                }
                                catch { }
                            }
                            td.skip(1);
                        }
                    }
                    td.close();

                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
            }
            catch (Exception x)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds binary attachment maps and attaches each one to the new attachment type found
        /// through the PP4_ATTACH_TYPES mapping. Rows whose type id is unmapped, or whose type
        /// lookup returns null, are skipped.
        /// </summary>
        private void PP4_ATTACH_TYPE_MAPS()
        {
            var t = "PP4_ATTACH_TYPE_MAPS";
            _log.InfoFormat("Processing table {0}...", t);
            try
            {
                if (!_tt.ContainsKey(t))
                {
                    _tt.Add(t, new Dictionary<int, int>());
                    var at = new TableAttachmentType(_i, _pipe);
                    var d = new TableAttachmentTypeMap(_i, _pipe);
                    d.DeleteAll();
                    var td = GetTable(t);
                    var fAttTypeId = new Field4(td, "ATT_TYP_ID");
                    var fMap = new Field4(td, "MAP");
                    td.top();
                    while (td.eof() == 0)
                    {
                        // Reading _tt["PP4_ATTACH_TYPES"] throws if that step never ran, and the
                        // outer catch then abandons this table.
                        if (td.deleted() == 0 && _tt["PP4_ATTACH_TYPES"].ContainsKey(fAttTypeId.getInt()))
                        {
                            var f = at.GetAttachmentTypeByID(_tt["PP4_ATTACH_TYPES"][fAttTypeId.getInt()]);
                            if (!(f is null))
                            {
                                // Any token that fails to convert skips the whole row, and the
                                // catch swallows the error. Values above 255 overflow a byte and
                                // also fail.
                                try
                                {
                                    var ml = new List<byte>();
                                    // MAP is a comma list of byte values, hex when prefixed 0x in
                                    // either case, otherwise decimal. For example "0x1F,255,0X0a"
                                    // becomes the bytes 31, 255 and 10.
                                    foreach (var m0 in fMap.str().Split(new char[] { ',' }))
                                        ml.Add(m0.ToLower().StartsWith("0x") ? Convert.ToByte(m0.Substring(2), 16) : Convert.ToByte(m0, 10));
                                    d.AddAttachmentTypeMap(_user, f, AttachmentTypeMapTypeEnum.Binary, ml.ToArray(), Guid.NewGuid());
                                }
                                catch { }
                            }
                        }
                        td.skip(1);
                    }
                    td.close();

                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
            }
            catch (Exception x)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds languages under the languages admin folder and records each LANG_ID against the
        /// new language id.
        /// </summary>
        private void PP4_LANGUAGES()
        {
            var t = "PP4_LANGUAGES";
            _log.InfoFormat("Processing table {0}...", t);
            try
            {
                if (!_tt.ContainsKey(t))
                {
                    _tt.Add(t, new Dictionary<int, int>());
                    var d = new TableLanguage(_i, _pipe);
                    d.DeleteAll();
                    var td = GetTable(t);
                    var fLangId = new Field4(td, "LANG_ID");
                    var fName = new Field4(td, "NAME");
                    var fDescription = new Field4(td, "DESC");
                    var fType = new Field4(td, "TYPE");
                    using (var tf = new TableAdminFolder(_i, _pipe))
                    {
                        var f = tf.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_NAME"));
                        if (f is null)
                            f = tf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Languages.dll",
                                ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_NAME"), ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_DESC"), false, true);
                        td.top();
                        while (td.eof() == 0)
                        {
                            if (td.deleted() == 0)
                            {
                                _log.InfoFormat("Adding language '{0}'", fName.str());
                                // No per-row catch here. A repeated LANG_ID makes Add throw after
                                // the language was created, and the outer catch stops the
                                // remaining rows.
                                _tt[t].Add(fLangId.getInt(), d.AddLanguage(_user, f, LanguageTypeEnum.Normal, fName.str(), fDescription.str(), Guid.NewGuid()).Id);
                            }
                            td.skip(1);
                        }
                    }
                    td.close();

                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
            }
            catch (Exception x)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds language elements, each tied to the new language found through the
        /// PP4_LANGUAGES mapping. Rows with an unmapped language are skipped.
        /// </summary>
        private void PP4_LANGUAGE_ELEMS()
        {
            var t = "PP4_LANGUAGE_ELEMS";
            _log.InfoFormat("Processing table {0}...", t);
            try
            {
                if (!_tt.ContainsKey(t))
                {
                    _tt.Add(t, new Dictionary<int, int>());
                    var lt = new TableLanguage(_i, _pipe);
                    var d = new TableLanguageElem(_i, _pipe);
                    d.DeleteAll();
                    var td = GetTable(t);
                    var fLangId = new Field4(td, "LANG_ID");
                    var fData = new Field4(td, "DATA");
                    td.top();
                    while (td.eof() == 0)
                    {
                        if (td.deleted() == 0 && _tt["PP4_LANGUAGES"].ContainsKey(fLangId.getInt()))
                        {
                            var f = lt.GetLanguageByID(_tt["PP4_LANGUAGES"][fLangId.getInt()]);
                            if (!(f is null))
                            {
                                try
                                {
                                    // DATA holds a charset name. An empty value falls back to
                                    // Encoding.Default; otherwise the name is resolved by
                                    // CharsetEncoding.GetEncodingSafe.
                                    var enc = Encoding.Default;
                                    if (!string.IsNullOrEmpty(fData.str()))
                                        enc = CharsetEncoding.GetEncodingSafe(fData.str());
                                    d.AddLanguageElem(_user, f, LanguageElemTypeEnum.Normal, enc, Guid.NewGuid());
                                }
                                catch { }
                            }
                        }
                        td.skip(1);
                    }
                    td.close();

                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
            }
            catch (Exception x)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Rows are read from the PP4_FOLDERS table, but the results are recorded under
        /// PP4_MONITOR_FOLDERS. The key stored in the mapping is each folder's FOLDER_ID.
        /// </summary>
        private void PP4_MONITOR_FOLDERS()
        {
            var t = "PP4_FOLDERS";
            _log.Info("Processing table PP4_MONITOR_FOLDERS...");
            try
            {
                if (!_tt.ContainsKey("PP4_MONITOR_FOLDERS"))
                {
                    // Same once-only guard as the other steps, but keyed by the mapping name
                    // rather than by the source table t.
                    _tt.Add("PP4_MONITOR_FOLDERS", new Dictionary<int, int>());
                    var d = new TableMonitoringFolder(_i, _pipe);
                    d.DeleteAll();
                    // Permissions are cleared through a table built from d, alongside the folders
                    // themselves.
                    var d2 = new TableMonitoringFolderPermissions(d);
                    d2.DeleteAll();
                    var td = GetTable(t);

                    // The order matters. Roots are collected first, then descendants are added,
                    // and only then are move-to ids remapped, because the remapping needs every
                    // new folder id to exist.
                    var root = new List<int>();
                    PP4_MONITOR_FOLDERS_Parents(td, -1, root);
                    PP4_MONITOR_FOLDERS_Recursive(td, root);
                    PP4_MONITOR_FOLDERS_UpdateFolderActionFolder();

                    td.close();

                    _log.InfoFormat("{0} rows migrated.", d.Rows.Count);
                }
                // Sits outside the once-only guard, so the default display setting (automatic
                // paging, 100) is written on any run where it is still missing.
                using (var tfds = new TableSettings(_i, _pipe))
                {
                    var fds = tfds.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY");
                    if (fds is null)
                        tfds.UpdateSetting(_user, SettingTypeEnum.User, "PPE_MONITORING_FOLDER_DISPLAY", SettingVersionEnum.Version1, new MonitoringFolderDisplaySettings(MonitoringFolderPagingEnum.Auto, 100));
                }
            }
            catch (Exception x)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", t), x);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", t, x.ToString()));
            }
        }

        /// <summary>
        /// Walks the folder tree depth-first from PARENT_ID -1 and collects the FOLDER_IDs of
        /// top-level folders whose component GUID equals the fixed value. Deeper calls only
        /// traverse, since only the -1 level can add to parents. The recursion expects PARENT_ID
        /// links to form a tree.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_Parents(Data4 t, int parentId, List<int> parents)
        {
            var fFolderId = new Field4(t, "FOLDER_ID");
            var fParentId = new Field4(t, "PARENT_ID");
            var fCmpId = new Field4(t, "CMP_ID");
            var al = new List<int>();
            t.top();
            while (t.eof() == 0)
            {
                if (t.deleted() == 0 && fParentId.getInt() == parentId)
                {
                    // Only top-level rows are tested. The component GUID comes from
                    // PP4_COMPONENTS_GetGuid for the row's CMP_ID.
                    if (parentId == -1)
                    {
                        var cmpId = PP4_COMPONENTS_GetGuid(fCmpId.getInt());
                        // Guid.ToString() yields lowercase hyphenated text, so the case label must
                        // be written in that form to match.
                        switch (cmpId.ToString())
                        {
                            case "e3d0207b-b6ad-46a0-a0f3-c22817f75a0d":
                                parents.Add(fFolderId.getInt());
                                break;
                            default:
                                break;
                        }
                    }
                    al.Add(fFolderId.getInt());
                }
                t.skip(1);
            }
            // Children are collected first and recursed into after the scan, because each
            // recursive call moves the same cursor back to top().
            foreach (int item in al)
                PP4_MONITOR_FOLDERS_Parents(t, item, parents);
        }

        /// <summary>
        /// Adds every descendant of the collected roots, one monitoring folder per qualifying row.
        /// Roots are already in parents, so they are never added themselves.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_Recursive(Data4 t, List<int> parents)
        {
            var fFolderId = new Field4(t, "FOLDER_ID");
            var fParentId = new Field4(t, "PARENT_ID");
            var fCmpId = new Field4(t, "CMP_ID");
            var fName = new Field4(t, "NAME");
            var fDescription = new Field4(t, "DESC");
            var fCreateSub = new Field4(t, "CREATE_SUB");

            var b = false;

            // Passes repeat until one adds nothing, so a child that appears before its parent in
            // table order is picked up on a later pass. Each folder joins parents once, which
            // guarantees the loop ends.
            do
            {
                b = false;
                t.top();
                while (t.eof() == 0)
                {
                    // A row qualifies once its parent is known and the row itself is not yet
                    // added. A child added earlier in the same pass can therefore qualify its own
                    // children later in that pass.
                    if (t.deleted() == 0 && parents.Contains(fParentId.getInt()) && !parents.Contains(fFolderId.getInt()))
                    {
                        // For a direct child of a root, parentId is a root's FOLDER_ID, which has
                        // no monitoring-folder mapping. AddFolder then creates it with a null
                        // parent, as a top-level folder.
                        PP4_MONITOR_FOLDERS_AddFolder(fParentId.getInt(), fFolderId.getInt());
                        parents.Add(fFolderId.getInt());
                        b = true;
                    }
                    t.skip(1);
                }
            }
            while (b);
        }

        /// <summary>
        /// Creates monitoring folders for every PP4_MONITOR_FOLDERS row whose FOLDER_ID matches,
        /// and records folderId against the new id. A second matching row throws on the duplicate
        /// key, and that error reaches PP4_MONITOR_FOLDERS's catch.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_AddFolder(int parentId, int folderId)
        {
            var t = "PP4_MONITOR_FOLDERS";
            var d = new TableMonitoringFolder(_i, _pipe);
            var td = GetTable(t);
            var fId = new Field4(td, "MONITOR_ID");
            var fName = new Field4(td, "NAME");
            var fDescription = new Field4(td, "DESC");
            var fPath = new Field4(td, "PATH");
            var fAutoClean = new Field4(td, "AUTOCLEAN");
            var fAutoSpan = new Field4(td, "AUTO_SPAN");
            var fAction = new Field4(td, "ACTION");
            var fMoveToId = new Field4(td, "MOVETO_ID");
            var fNotFrom = new Field4(td, "NOT_FROM");
            var fNotSender = new Field4(td, "NOT_SND");
            var fSenderId = new Field4(td, "SND_ID");
            var fNotSenderManager = new Field4(td, "NOT_SNM");
            var fSenderManagerId = new Field4(td, "SNM_ID");
            var fNotAdmin = new Field4(td, "NOT_ADM");
            var fAdminId = new Field4(td, "ADM_ID");
            var fNotOther = new Field4(td, "NOT_OTH");
            var fOtherId = new Field4(td, "OTH_ID");
            var fOtherEMail = new Field4(td, "OTH_EMAIL");
            var fNotRecipient = new Field4(td, "NOT_RCP");
            var fRecipientId = new Field4(td, "RCP_ID");
            var fNotRecipientManager = new Field4(td, "NOT_RCM");
            var fRecipientManagerId = new Field4(td, "RCM_ID");
            var fDeliverConf = new Field4(td, "DELIV_CONF");
            var fDeliverMsg = new Field4(td, "DELIV_MSG");
            var fMoveConf = new Field4(td, "MOVE_CONF");
            var fMoveMsg = new Field4(td, "MOVE_MSG");
            var fDeleteConf = new Field4(td, "DEL_CONF");
            var fDeleteMsg = new Field4(td, "DEL_MSG");
            var fFolderId = new Field4(td, "FOLDER_ID");
            td.top();
            while (td.eof() == 0)
            {
                if (td.deleted() == 0 && fFolderId.getInt() == folderId)
                {
                    IMonitoringFolder parent = null;
                    // The parent resolves only when it was added earlier. Recursive guarantees
                    // that for every parent except roots.
                    if (parentId != -1 && _tt[t].ContainsKey(parentId))
                        parent = d.GetMonitoringFolderByID(_tt[t][parentId]);
                    var monitorType = MonitoringFolderTypeEnum.Normal;
                    // AUTO_SPAN is a digit followed by an amount, and the digit plus one becomes
                    // the operator. For example "230" gives operator 3 with amount 30, while an
                    // empty value gives Nothing with 7. MOVETO_ID is still a legacy id here and is
                    // remapped later.
                    var action = new FolderActionSettings(fAutoClean.getInt() == 1, (FolderActionTypeEnum)fAction.getInt(),
                        string.IsNullOrEmpty(fAutoSpan.str()) ? new TimeSpanEx(TimeSpanExOperatorEnum.Nothing, 7) : new TimeSpanEx((TimeSpanExOperatorEnum)(Convert.ToInt32(fAutoSpan.str().Substring(0, 1)) + 1), Convert.ToInt32(fAutoSpan.str().Substring(1))), fMoveToId.getInt());
                    INotification notify = null;
                    using (var tt = new TableTemplate(_i, _pipe))
                    {
                        // A one-character NOT_FROM is read again through strUnicode(), and the
                        // same rule applies to OTH_EMAIL.
                        var notFrom = fNotFrom.str().Length == 1 ? fNotFrom.strUnicode() : fNotFrom.str();
                        var ccNotFrom = "";
                        // "a|b" gives sender a and CC b. Text after a second pipe is ignored, and
                        // a value with no pipe uses the same address for both.
                        if (notFrom.Contains("|"))
                        {
                            ccNotFrom = notFrom.Split(new char[] { '|' })[1];
                            notFrom = notFrom.Split(new char[] { '|' })[0];
                        }
                        else
                            ccNotFrom = notFrom;
                        // Each notification template is looked up only when its flag is 1 and its
                        // legacy id is in the PP4_TEMPLATES mapping; otherwise it is null. Other
                        // recipients come from OTH_EMAIL only when NOT_OTH is 1.
                        notify = new Notification(new EmailAddress(notFrom), new EmailAddress(ccNotFrom),
                            fNotSender.getInt() == 1, fNotSender.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fSenderId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fSenderId.getInt()]) : null,
                            fNotSenderManager.getInt() == 1, fNotSenderManager.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fSenderManagerId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fSenderManagerId.getInt()]) : null,
                            fNotRecipient.getInt() == 1, fNotRecipient.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fRecipientId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fRecipientId.getInt()]) : null,
                            fNotRecipientManager.getInt() == 1, fNotRecipientManager.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fRecipientManagerId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fRecipientManagerId.getInt()]) : null,
                            fNotAdmin.getInt() == 1, fNotAdmin.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fAdminId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fAdminId.getInt()]) : null,
                            fNotOther.getInt() == 1, fNotOther.getInt() == 1 && _tt["PP4_TEMPLATES"].ContainsKey(fOtherId.getInt()) ? tt.GetTemplateByID(_tt["PP4_TEMPLATES"][fOtherId.getInt()]) : null,
                            fNotOther.getInt() == 1 ? new RecipientList(fOtherEMail.str().Length == 1 ? fOtherEMail.strUnicode() : fOtherEMail.str()) : new RecipientList());
                    }
                    _log.InfoFormat("Adding monitoring folder '{0}'", fName.str());
                    _tt[t].Add(folderId, d.AddMonitoringFolder(_user, parent, monitorType, fName.str(), fDescription.str(), fPath.str(),
                        action, notify, fDeliverConf.getInt() == 1, fDeliverMsg.str(), fMoveConf.getInt() == 1, fMoveMsg.str(),
                        fDeleteConf.getInt() == 1, fDeleteMsg.str(), true).Id);
                }
                td.skip(1);
            }
            td.close();
        }

        /// <summary>
        /// Rewrites the legacy folder ids held by Foldering actions into the new monitoring-folder
        /// ids and saves each changed folder. Ids with no mapping are left as they were. It must
        /// not run twice over the same data, since the new ids would then be looked up as legacy
        /// keys.
        /// </summary>
        private void PP4_MONITOR_FOLDERS_UpdateFolderActionFolder()
        {
            using (var d = new TableMonitoringFolder(_i, _pipe))
            {
                foreach (var mf in d.MonitoringFolders)
                {
                    if (mf.FolderAction.Type == FolderActionTypeEnum.Foldering)
                    {
                        if (mf.FolderAction.FolderId.HasValue)
                        {
                            // The mapping is keyed by FOLDER_ID, so MOVETO_ID is treated as a
                            // legacy FOLDER_ID.
                            if (_tt["PP4_MONITOR_FOLDERS"].ContainsKey(mf.FolderAction.FolderId.Value))
                            {
                                mf.FolderAction.FolderId = _tt["PP4_MONITOR_FOLDERS"][mf.FolderAction.FolderId.Value];
                                d.UpdateMonitoringFolder(_user, mf);
                            }
                        }
                    }
                }
            }
        }
    }
}
