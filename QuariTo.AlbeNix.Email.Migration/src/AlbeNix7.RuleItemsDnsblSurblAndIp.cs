/*
 * Migrates legacy CodeBase tables into the new data layer: rule conditions and actions, DNSBL and
 * SURBL lists with their return codes, and IP action lists with their address ranges. Each method
 * works on shared state in _tt. It registers its table name there, clears the target table, walks
 * every undeleted source record and, for parent tables, records each legacy ID against the new
 * object's Id. Child tables find their parents through those maps (PP4_RULES, PP4_DNSBL,
 * PP4_SURBL, PP4_ASCATEGORIES, PP4_IP_ACTIONS). The parent's method must therefore run first, or
 * indexing _tt by the missing name throws KeyNotFoundException. Child rows whose parent isn't
 * mapped or can't be loaded are dropped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Migration {
    public partial class AlbeNix7 {

        /// <summary>
        /// Copies each legacy condition onto its migrated rule, translating the stored condition
        /// data into the new format; its own map in _tt stays empty and only marks the table as
        /// done.
        /// </summary>
        private void PP4_RULE_CONDITIONS() {
            string table = "PP4_RULE_CONDITIONS";
            _log.InfoFormat("Processing table {0}...", table);

            // Adding the table name before doing any work turns every later call into a no-op, so
            // the target table is cleared and refilled at most once per _tt.
            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableRule tr = new TableRule(_i, _pipe);
                TableRuleCondition t = new TableRuleCondition(_i, _pipe);
                // Existing conditions are removed first, so a rerun with a fresh _tt replaces rows
                // instead of appending duplicates.
                t.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 rule_id = new CodeBase.Field4(d, "RULE_ID");
                CodeBase.Field4 is_except = new CodeBase.Field4(d, "IS_EXCEPT");
                CodeBase.Field4 cond = new CodeBase.Field4(d, "COND");
                CodeBase.Field4 cond_data = new CodeBase.Field4(d, "COND_DATA");

                // CodeBase scan: top() moves to the first record, eof() returns nonzero once past
                // the last, skip(1) advances, and the Field4 objects always read the current
                // record.
                d.top();
                while (d.eof() == 0) {
                    // Deleted source records are skipped, as are conditions whose RULE_ID wasn't
                    // mapped by PP4_RULES.
                    if (d.deleted() == 0 &&
                        _tt["PP4_RULES"].ContainsKey(rule_id.getInt())) {

                        IRule r = tr.GetRuleByID(_tt["PP4_RULES"][rule_id.getInt()]);
                        if (r != null) {
                            // The legacy COND integer is cast directly to RuleConditionEnum, so
                            // both numberings must agree; a code with no registered condition
                            // makes the row drop out.
                            ICondition c = _i.Conditions.GetCondition((RuleConditionEnum)cond.getInt());
                            if (c != null) {
                                // The condition's dialog converts the raw COND_DATA text into the
                                // stored form, using the rule's folder and the old-to-new ID maps
                                // in _tt for any legacy references.
                                string s = "";
                                ((c.RuleDialog as ucBaseRuleDialog)).TranslateData(r.Folder, _tt, cond_data.str(), out s);
                                // IS_EXCEPT equal to 1 makes an exception; 0 or any other value
                                // makes an ordinary condition.
                                t.AddRuleCondition(_user, r,
                                    is_except.getInt() == 1 ? RuleConditionTypeEnum.Exception : RuleConditionTypeEnum.Condition,
                                    (RuleConditionEnum)cond.getInt(), s);
                            }
                        }
                    }
                    d.skip(1);
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Copies legacy rule actions onto their migrated rules, translating ACT_DATA through the
        /// action's dialog as conditions do, and keeps each rule's action order where it can.
        /// </summary>
        private void PP4_RULE_ACTIONS() {
            string table = "PP4_RULE_ACTIONS";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableRule tr = new TableRule(_i, _pipe);
                TableRuleAction t = new TableRuleAction(_i, _pipe);
                t.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 rule_id = new CodeBase.Field4(d, "RULE_ID");
                CodeBase.Field4 order_id = new CodeBase.Field4(d, "ORDER_ID");
                CodeBase.Field4 act = new CodeBase.Field4(d, "ACT");
                CodeBase.Field4 act_data = new CodeBase.Field4(d, "ACT_DATA");

                d.top();
                while (d.eof() == 0) {
                    if (d.deleted() == 0 &&
                        _tt["PP4_RULES"].ContainsKey(rule_id.getInt())) {

                        IRule r = tr.GetRuleByID(_tt["PP4_RULES"][rule_id.getInt()]);
                        if (r != null) {
                            // ACT is cast to RuleSecondaryActionEnum only to find the action
                            // handler; the row is then stored with the handler's Constant, not the
                            // raw code.
                            IAction a = _i.Actions.GetAction((RuleSecondaryActionEnum)act.getInt());
                            if (a != null) {
                                string s = "";
                                ((a.RuleDialog as ucBaseRuleDialog)).TranslateData(r.Folder, _tt, act_data.str(), out s);
                                // The legacy ORDER_ID is kept when that slot is free for the rule;
                                // otherwise the action takes NextOrderId(r). For example, two
                                // legacy actions of one rule both with ORDER_ID 2: the first keeps
                                // 2, the second goes to the next free order.
                                int newId = order_id.getInt();
                                if (t.GetRuleActionByOrderId(r, newId) != null) {
                                    newId = t.NextOrderId(r);
                                }
                                t.AddRuleAction(_user, r, newId, a.Constant, s);
                            }
                        }
                    }
                    d.skip(1);
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
            }
        }

        /// <summary>
        /// Creates one DNSBL entry per undeleted legacy row, all in a DNSBL admin folder, and maps
        /// each DNSBL_ID to the new entry's Id for PP4_DNSBL_RETURNS.
        /// </summary>
        private void PP4_DNSBL() {
            string table = "PP4_DNSBL";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableDnsbl td = new TableDnsbl(_i, _pipe);
                td.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 dnsbl_id = new CodeBase.Field4(d, "DNSBL_ID");
                CodeBase.Field4 name = new CodeBase.Field4(d, "NAME");
                CodeBase.Field4 desc = new CodeBase.Field4(d, "DESC");
                CodeBase.Field4 type = new CodeBase.Field4(d, "TYPE");
                CodeBase.Field4 enable = new CodeBase.Field4(d, "ENABLE");
                CodeBase.Field4 host = new CodeBase.Field4(d, "HOST");
                CodeBase.Field4 proc_next = new CodeBase.Field4(d, "PROC_NEXT");
                CodeBase.Field4 order_id = new CodeBase.Field4(d, "ORDER_ID");
                CodeBase.Field4 folder_id = new CodeBase.Field4(d, "FOLDER_ID");

                // The folder is searched at the root (null parent) by its localized name and
                // created there, tied to the DNSBL component assembly, only when absent, so reruns
                // reuse it.
                using (TableAdminFolder ad = new TableAdminFolder(_i, _pipe)) {
                    IAdminFolder a = ad.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_NAME"));
                    if (a == null) {
                        a = ad.AddAdminFolder(_user, null,
                        "AlbeNix.Email.Admin.Component.AntiSpam.DNSBL.dll",
                        ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_NAME"),
                        ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_DESC"),
                        false, true);
                    }

                    d.top();
                    while (d.eof() == 0) {
                        if (d.deleted() == 0) {

                            // Legacy TYPE is one-based against DnsblScopeEnum: TYPE 1 becomes
                            // scope value 0 and TYPE 2 becomes 1. Every entry is RealTime, and
                            // ENABLE and PROC_NEXT are true only when equal to 1. Dictionary.Add
                            // throws ArgumentException if the source repeats a DNSBL_ID.
                            _tt[table].Add(dnsbl_id.getInt(), td.AddDnsbl(_user, order_id.getInt(), a,
                                DnsblTypeEnum.RealTime, (DnsblScopeEnum)(type.getInt() - 1),
                                name.str(), desc.str(), enable.getInt() == 1, proc_next.getInt() == 1, host.str(), null, true).Id);
                        }
                        d.skip(1);
                    }
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", td.Rows.Count);
            }
        }

        /// <summary>
        /// Attaches legacy return codes to migrated DNSBL entries, each linked to the generic
        /// action migrated from the category that RET_HASH identifies; PP4_DNSBL and
        /// PP4_ASCATEGORIES must already be mapped.
        /// </summary>
        private void PP4_DNSBL_RETURNS() {
            string table = "PP4_DNSBL_RETURNS";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableGenericAction tg = new TableGenericAction(_i, _pipe);
                TableDnsbl td = new TableDnsbl(_i, _pipe);
                TableDnsblReturn tdr = new TableDnsblReturn(_i, _pipe);
                tdr.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 dnsbl_id = new CodeBase.Field4(d, "DNSBL_ID");
                CodeBase.Field4 ret = new CodeBase.Field4(d, "RET");
                CodeBase.Field4 ret_hash = new CodeBase.Field4(d, "RET_HASH");

                d.top();
                while (d.eof() == 0) {
                    // A row is used only when both its DNSBL and its category were migrated; both
                    // lookups below must then also return objects.
                    if (d.deleted() == 0 &&
                        _tt["PP4_DNSBL"].ContainsKey(dnsbl_id.getInt()) &&
                        _tt["PP4_ASCATEGORIES"].ContainsKey(ret_hash.getInt())) {

                        IDnsbl dnsbl = td.GetDnsblByID(_tt["PP4_DNSBL"][dnsbl_id.getInt()]);
                        IGenericAction genericAction = tg.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][ret_hash.getInt()]);

                        if (dnsbl != null &&
                            genericAction != null) {

                            // RET "*" matches any returned address and stores no bound. Any other
                            // text must be a literal IP address, because IPAddress.Parse throws
                            // FormatException otherwise and stops the migration.
                            DnsblReturnTypeEnum type = ret.str().Equals("*") ? DnsblReturnTypeEnum.All : DnsblReturnTypeEnum.Specific;
                            IPAddress lowerBound = type == DnsblReturnTypeEnum.All ? null : IPAddress.Parse(ret.str());
                            // A specific return is stored as one address, so the upper bound is
                            // always left null.
                            IPAddress upperBound = null;

                            tdr.AddDnsblReturn(_user, dnsbl, type, lowerBound, upperBound, genericAction);

                        }
                    }
                    d.skip(1);
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", tdr.Rows.Count);
            }
        }

        /// <summary>
        /// Creates SURBL entries the same way PP4_DNSBL creates DNSBL entries, in a SURBL admin
        /// folder, and maps each SURBL_ID to the new Id for PP4_SURBL_RETURNS.
        /// </summary>
        private void PP4_SURBL() {
            string table = "PP4_SURBL";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableSurbl ts = new TableSurbl(_i, _pipe);
                ts.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 surbl_id = new CodeBase.Field4(d, "SURBL_ID");
                CodeBase.Field4 name = new CodeBase.Field4(d, "NAME");
                CodeBase.Field4 desc = new CodeBase.Field4(d, "DESC");
                CodeBase.Field4 type = new CodeBase.Field4(d, "TYPE");
                CodeBase.Field4 enable = new CodeBase.Field4(d, "ENABLE");
                CodeBase.Field4 host = new CodeBase.Field4(d, "HOST");
                CodeBase.Field4 proc_next = new CodeBase.Field4(d, "PROC_NEXT");
                CodeBase.Field4 order_id = new CodeBase.Field4(d, "ORDER_ID");

                // The folder is looked up and created only when missing, as in PP4_DNSBL, but with
                // the SURBL folder name and component assembly.
                using (TableAdminFolder ad = new TableAdminFolder(_i, _pipe)) {
                    IAdminFolder a = ad.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"));
                    if (a == null) {
                        a = ad.AddAdminFolder(_user, null,
                        "AlbeNix.Email.Admin.Component.AntiSpam.SURBL.dll",
                        ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"),
                        ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_DESC"),
                        false, true);
                    }

                    d.top();
                    while (d.eof() == 0) {
                        if (d.deleted() == 0) {

                            // Every SURBL gets RealTime type and HeaderBody scope whatever the
                            // source row holds; ENABLE and PROC_NEXT are true only when equal to
                            // 1, and a repeated SURBL_ID makes Add throw.
                            _tt[table].Add(surbl_id.getInt(), ts.AddSurbl(_user, order_id.getInt(), a,
                                SurblTypeEnum.RealTime, SurblScopeEnum.HeaderBody,
                                name.str(), desc.str(), enable.getInt() == 1, proc_next.getInt() == 1, host.str(), null, true).Id);
                        }
                        d.skip(1);
                    }
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", ts.Rows.Count);
            }
        }

        /// <summary>
        /// Attaches legacy return codes to migrated SURBL entries exactly as PP4_DNSBL_RETURNS does
        /// for DNSBL; PP4_SURBL and PP4_ASCATEGORIES must run first.
        /// </summary>
        private void PP4_SURBL_RETURNS() {
            string table = "PP4_SURBL_RETURNS";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableGenericAction tg = new TableGenericAction(_i, _pipe);
                TableSurbl ts = new TableSurbl(_i, _pipe);
                TableSurblReturn tsr = new TableSurblReturn(_i, _pipe);
                tsr.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 surbl_id = new CodeBase.Field4(d, "SURBL_ID");
                CodeBase.Field4 ret = new CodeBase.Field4(d, "RET");
                CodeBase.Field4 ret_hash = new CodeBase.Field4(d, "RET_HASH");

                d.top();
                while (d.eof() == 0) {
                    // Rows are kept only when both the SURBL and the category behind RET_HASH were
                    // migrated.
                    if (d.deleted() == 0 &&
                        _tt["PP4_SURBL"].ContainsKey(surbl_id.getInt()) &&
                        _tt["PP4_ASCATEGORIES"].ContainsKey(ret_hash.getInt())) {

                        ISurbl surbl = ts.GetSurblByID(_tt["PP4_SURBL"][surbl_id.getInt()]);
                        IGenericAction genericAction = tg.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][ret_hash.getInt()]);

                        if (surbl != null &&
                            genericAction != null) {

                            // "*" becomes All with no bound; any other value goes through
                            // IPAddress.Parse, which throws on text that isn't an address.
                            SurblReturnTypeEnum type = ret.str().Equals("*") ? SurblReturnTypeEnum.All : SurblReturnTypeEnum.Specific;
                            IPAddress lowerBound = type == SurblReturnTypeEnum.All ? null : IPAddress.Parse(ret.str());
                            IPAddress upperBound = null;

                            tsr.AddSurblReturn(_user, surbl, type, lowerBound, upperBound, genericAction);

                        }
                    }
                    d.skip(1);
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", tsr.Rows.Count);
            }
        }

        /// <summary>
        /// Turns legacy IP action rows into IP range lists of white, grey or black type, maps each
        /// IPACT_ID to the new list's Id, and then makes sure a white and a grey list exist.
        /// </summary>
        private void PP4_IP_ACTIONS() {
            string table = "PP4_IP_ACTIONS";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableIpRange ti = new TableIpRange(_i, _pipe);
                ti.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 ipact_id = new CodeBase.Field4(d, "IPACT_ID");
                CodeBase.Field4 name = new CodeBase.Field4(d, "NAME");
                CodeBase.Field4 desc = new CodeBase.Field4(d, "DESC");
                CodeBase.Field4 enable = new CodeBase.Field4(d, "ENABLE");
                CodeBase.Field4 type = new CodeBase.Field4(d, "TYPE");
                CodeBase.Field4 proc_next = new CodeBase.Field4(d, "PROC_NEXT");
                CodeBase.Field4 order_id = new CodeBase.Field4(d, "ORDER_ID");
                CodeBase.Field4 archive_id = new CodeBase.Field4(d, "ARCHIVE_ID");
                CodeBase.Field4 folder_id = new CodeBase.Field4(d, "FOLDER_ID");

                using (TableAdminFolder af = new TableAdminFolder(_i, _pipe)) {
                    // The antispam component folder is looked up by its localized name and used as
                    // found; unlike the DNSBL and SURBL folders it is never created here.
                    IAdminFolder a = af.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));

                    d.top();
                    while (d.eof() == 0) {
                        if (d.deleted() == 0) {
                            // Black list with no action is the default for every IPACT_ID the
                            // switch doesn't name.
                            IpRangeTypeEnum iprt = IpRangeTypeEnum.BlackList;
                            IGenericAction genericAction = null;

                            using (TableGenericAction tg = new TableGenericAction(_i, _pipe)) {
                                // IPACT_ID 100001 becomes the white list and 1000003 the grey
                                // list. Only the grey list gets a generic action, found through
                                // PP4_ASACTIONS_GetCategory and the PP4_ASCATEGORIES map, which
                                // must already be filled or the indexer throws
                                // KeyNotFoundException.
                                switch (ipact_id.getInt()) {
                                    case 100001:
                                        iprt = IpRangeTypeEnum.WhiteList;
                                        break;
                                    case 1000003:
                                        iprt = IpRangeTypeEnum.GreyList;
                                        genericAction = tg.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(ipact_id.getInt())]);
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // TYPE is shifted down by one into IpRangeScopeEnum, as with DNSBL
                            // scopes, so TYPE 1 becomes scope value 0.
                            _tt[table].Add(ipact_id.getInt(), ti.AddIpRange(_user, order_id.getInt(), a,
                                iprt, (IpRangeScopeEnum)(type.getInt() - 1), name.str(), desc.str(), enable.getInt() == 1, proc_next.getInt() == 1, genericAction, true).Id);
                        }
                        d.skip(1);
                    }
                    d.close();

                    #region ensure that both a white and grey list entry exist
                    // If no source row produced a white list, a default enabled one with scope
                    // Both is appended at ti.NextOrderId. It is registered under key 100001 so
                    // PP4_IP_RANGES rows with that IPACT_ID still find a list.
                    if (ti.GetIpRangeByType(IpRangeTypeEnum.WhiteList) == null) {
                        a = af.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));

                        IpRangeTypeEnum iprt = IpRangeTypeEnum.WhiteList;
                        _tt[table].Add(100001, ti.AddIpRange(_user, ti.NextOrderId, a,
                            iprt, IpRangeScopeEnum.Both, ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPWHITELISTNAME_CAPTION"), "", true, true, null, true).Id);

                    }
                    // The grey list fallback works the same way under key 1000003 and gets the
                    // same generic action the grey case in the switch would assign.
                    if (ti.GetIpRangeByType(IpRangeTypeEnum.GreyList) == null) {
                        a = af.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"));

                        IpRangeTypeEnum iprt = IpRangeTypeEnum.GreyList;
                        using (TableGenericAction tg = new TableGenericAction(_i, _pipe)) {
                            IGenericAction genericAction = tg.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000003)]);
                            _tt[table].Add(1000003, ti.AddIpRange(_user, ti.NextOrderId, a,
                                iprt, IpRangeScopeEnum.Both, ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPBLACKLISTNAME_CAPTION"), "", true, true, genericAction, true).Id);
                        }
                    }
                    #endregion
                }
                d.close();

                _log.InfoFormat("{0} rows migrated.", ti.Rows.Count);
            }
        }

        /// <summary>
        /// Adds address elements to the lists migrated by PP4_IP_ACTIONS; only the element table is
        /// cleared, the lists themselves are kept.
        /// </summary>
        private void PP4_IP_RANGES() {
            string table = "PP4_IP_RANGES";
            _log.InfoFormat("Processing table {0}...", table);

            if (!_tt.ContainsKey(table)) {
                _tt.Add(table, new Dictionary<int, int>());

                TableIpRange ti = new TableIpRange(_i, _pipe);
                TableIPRangeElem tie = new TableIPRangeElem(_i, _pipe);
                tie.DeleteAll();

                CodeBase.Data4 d = GetTable(table);
                CodeBase.Field4 ipact_id = new CodeBase.Field4(d, "IPACT_ID");
                CodeBase.Field4 start = new CodeBase.Field4(d, "START");
                CodeBase.Field4 end = new CodeBase.Field4(d, "END");

                d.top();
                while (d.eof() == 0) {
                    // Elements whose IPACT_ID has no entry in the PP4_IP_ACTIONS map, including
                    // keys created only by its fallbacks, are skipped.
                    if (d.deleted() == 0 &&
                        _tt["PP4_IP_ACTIONS"].ContainsKey(ipact_id.getInt())) {

                        IIpRange r = ti.GetIpRangeByID(_tt["PP4_IP_ACTIONS"][ipact_id.getInt()]);
                        if (r != null) {
                            // IPAddress.TryParse sets its out value to null on failure, so the
                            // initial None is overwritten and a START that isn't an address makes
                            // the row drop out.
                            IPAddress lowerBound = IPAddress.None;
                            IPAddress.TryParse(start.str(), out lowerBound);
                            if (lowerBound != null) {
                                IPAddress upperBound = null;
                                // An END that fails to parse, such as an empty field, leaves
                                // upperBound null.
                                IPAddress.TryParse(end.str(), out upperBound);

                                IpAddressMaskTypeEnum type = upperBound == null ? IpAddressMaskTypeEnum.Single : IpAddressMaskTypeEnum.Range;

                                tie.AddIpRangeElem(_user, r, type, lowerBound, upperBound);
                            }
                        }
                    }
                    d.skip(1);
                }
                d.close();


                _log.InfoFormat("{0} rows migrated.", tie.Rows.Count);
            }
        }

    }
}
