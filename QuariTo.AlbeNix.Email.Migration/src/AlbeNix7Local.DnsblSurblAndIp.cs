/*
 * Migrates the PP4 antispam tables for DNS blocklists, URI blocklists and IP actions from Data4
 * source tables into the new tables, one method per source table. Each method clears its target
 * table, walks the source records from top to eof while skipping deleted ones, creates the new
 * rows and records old ID to new ID in _tt under the source table name. That shared _tt map stops
 * a table from being migrated twice and lets later methods resolve foreign keys. So PP4_DNSBL,
 * PP4_SURBL and PP4_IP_ACTIONS must run before their RETURNS and RANGES tables, and
 * PP4_ASCATEGORIES must already be in _tt. Errors are logged and printed per table and are not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CodeBase;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using QuariTo.ActiveDirectory;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local : IDisposable
    {
        #region PP4

        //Antispam Components + Return Options
        private void PP4_DNSBL()
        {
            string strTable = "PP4_DNSBL";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                // Guard keyed on the source table name, so a second call does nothing; the map is
                // registered before any row is read, so even a table that failed part way is not
                // retried.
                if (!_tt.ContainsKey(strTable))
                {
                    _tt.Add(strTable, new Dictionary<int, int>());

                    // The target table is emptied first, so rows created by an earlier run are not
                    // duplicated.
                    TableDnsbl t = new TableDnsbl(_i, _pipe);
                    t.DeleteAll();

                    // Field4 objects are bound to the open Data4 table and read the current
                    // record, so their values change each time the cursor moves with top or skip.
                    Data4 d4 = GetTable(strTable);
                    Field4 fDnsblID = new Field4(d4, "DNSBL_ID");
                    Field4 fName = new Field4(d4, "NAME");
                    Field4 fDesc = new Field4(d4, "DESC");
                    Field4 fType = new Field4(d4, "TYPE");
                    Field4 fEnable = new Field4(d4, "ENABLE");
                    Field4 fHost = new Field4(d4, "HOST");
                    Field4 fProc = new Field4(d4, "PROC_NEXT");
                    Field4 fOrder = new Field4(d4, "ORDER_ID");
                    Field4 fFolder = new Field4(d4, "FOLDER_ID");

                  

                    using (TableAdminFolder ta = new TableAdminFolder(_i, _pipe))
                    {
                        // Every imported DNSBL is placed in one admin folder, looked up by its
                        // localized name at the root (null parent) and created with the DNSBL
                        // component assembly if it does not exist yet.
                        IAdminFolder af = ta.GetAdminFolderByName(null, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_NAME"));
                        if (af == null)
                        {
                            af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.DNSBL.dll", 
                              ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_NAME"),
                              ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_DESC"),
                              false, true);
                        }

                        d4.top();
                        // eof() and deleted() return ints, where 0 means false; the loop reads
                        // each record once and skips those flagged as deleted.
                        while (d4.eof() == 0)
                        {
                            if (d4.deleted() == 0)
                            {
                                _log.InfoFormat("Adding DNSBL '{0}'", fName.str());

                                // Stores the old DNSBL_ID against the new Id so PP4_DNSBL_RETURNS
                                // can find the new row; a repeated DNSBL_ID in the source makes
                                // Add throw and ends this table through the catch below.
                                _tt[strTable].Add(fDnsblID.getInt(), 
                                  t.AddDnsbl(_user, fOrder.getInt(), af, DnsblTypeEnum.Rejection, (DnsblScopeEnum)(fType.getInt() - 1), 
                                    fName.str(), fDesc.str(), fEnable.getInt() == 1, fProc.getInt() == 1, fHost.str(), null, true).Id);
                            }
                            d4.skip(1);
                        }
                    }
                    // Closing happens only on success; if a row throws, the catch below runs
                    // without reaching this line.
                    d4.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                // Errors are caught per table, so one failing table does not stop the other
                // migration methods.
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }
        /// <summary>
        /// Creates the return-code rules that link each migrated DNSBL to a generic action from the
        /// migrated categories.
        /// </summary>
        private void PP4_DNSBL_RETURNS()
        {
            string strTable = "PP4_DNSBL_RETURNS";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                if (!_tt.ContainsKey(strTable))
                {
                    _tt.Add(strTable, new Dictionary<int, int>());

                    // The action and DNSBL tables are used only for lookups by new ID; only the
                    // return table is cleared.
                    TableGenericAction tga = new TableGenericAction(_i, _pipe);
                    TableDnsbl td = new TableDnsbl(_i, _pipe);
                    TableDnsblReturn t = new TableDnsblReturn(_i, _pipe);
                    t.DeleteAll();

                    Data4 d4 = GetTable(strTable);
                    Field4 fDnsblID  = new Field4(d4, "DNSBL_ID");
                    Field4 fRet = new Field4(d4, "RET");
                    Field4 fRetHash = new Field4(d4, "RET_HASH");

                    d4.top();
                    while (d4.eof() == 0)
                    {
                        // A row is migrated only when both its DNSBL and its RET_HASH category
                        // were migrated earlier; if PP4_DNSBL or PP4_ASCATEGORIES is missing from
                        // _tt, this indexer throws and the whole table fails through the outer
                        // catch.
                        if (d4.deleted() == 0 && _tt["PP4_DNSBL"].ContainsKey(fDnsblID.getInt()) && _tt["PP4_ASCATEGORIES"].ContainsKey(fRetHash.getInt()))
                        {
                            IDnsbl dnsbl = td.GetDnsblByID(_tt["PP4_DNSBL"][fDnsblID.getInt()]);

                            IGenericAction ga = null;
                            // Any error in the action lookup leaves ga null, and the row is then
                            // silently skipped by the check below.
                            try
                            {
                                ga = tga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][fRetHash.getInt()]);
                            }
                            catch { }

                            if (dnsbl != null && ga != null)
                            {
                                // A RET of "*" becomes the default return with no address; any
                                // other value is parsed as an IP address, and a value that will
                                // not parse throws and ends this table part way.
                                DnsblReturnTypeEnum retType = fRet.str().Equals("*") ? DnsblReturnTypeEnum.Default : DnsblReturnTypeEnum.Specific;
                                System.Net.IPAddress addr = (retType == DnsblReturnTypeEnum.Default) ? null : System.Net.IPAddress.Parse(fRet.str());
                                // No mask is carried over; every migrated return is stored with a
                                // null mask.
                                System.Net.IPAddress mask = null;

                                t.AddDnsblReturn(_user, dnsbl, retType, addr, mask, ga);
                            }
                        }
                        d4.skip(1);
                    }
                    d4.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }
        /// <summary>
        /// Same flow as PP4_DNSBL but for URI blocklists, filling the PP4_SURBL map that
        /// PP4_SURBL_RETURNS depends on.
        /// </summary>
        private void PP4_SURBL()
        {
            string strTable = "PP4_SURBL";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                if (!_tt.ContainsKey(strTable))
                {
                    _tt.Add(strTable, new Dictionary<int, int>());

                    TableSurbl t = new TableSurbl(_i, _pipe);
                    t.DeleteAll();

                    Data4 d4 = GetTable(strTable);
                    Field4 fSurblID = new Field4(d4, "SURBL_ID");
                    Field4 fName = new Field4(d4, "NAME");
                    Field4 fDesc = new Field4(d4, "DESC");
                    Field4 fType = new Field4(d4, "TYPE");
                    Field4 fEnable = new Field4(d4, "ENABLE");
                    Field4 fHost = new Field4(d4, "HOST");
                    Field4 fProc = new Field4(d4, "PROC_NEXT");
                    Field4 fOrder = new Field4(d4, "ORDER_ID");



                    using (TableAdminFolder ta = new TableAdminFolder(_i, _pipe))
                    {
                        // SURBL entries share one admin folder, created with the SURBL component
                        // assembly when no folder with the localized name exists.
                        IAdminFolder af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"));
                        if (af == null)
                        {
                            af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.SURBL.dll", 
                              ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"),
                              ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_DESC"),
                              false, true);
                        }

                        d4.top();
                        while (d4.eof() == 0)
                        {
                            if (d4.deleted() == 0)
                            {
                                _log.InfoFormat("Adding SURBL '{0}'", fName.str());

                                // Unlike DNSBL, the scope is fixed to Both whatever the source row
                                // holds; the old SURBL_ID to new Id pair goes into _tt for the
                                // returns table.
                                _tt[strTable].Add(fSurblID.getInt(), 
                                    t.AddSurbl(_user, fOrder.getInt(), af, SurblTypeEnum.Rejection, SurblScopeEnum.Both, 
                                        fName.str(), fDesc.str(), fEnable.getInt() == 1, fProc.getInt() == 1, fHost.str(), null, true).Id);
                            }
                            d4.skip(1);
                        }
                    }
                    d4.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }
        /// <summary>
        /// Mirror of PP4_DNSBL_RETURNS for SURBL entries, needing PP4_SURBL and PP4_ASCATEGORIES
        /// already in _tt.
        /// </summary>
        private void PP4_SURBL_RETURNS()
        {
            string strTable = "PP4_SURBL_RETURNS";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                if (!_tt.ContainsKey(strTable))
                {
                    _tt.Add(strTable, new Dictionary<int, int>());

                    TableGenericAction tga = new TableGenericAction(_i, _pipe);
                    TableSurbl ts = new TableSurbl(_i, _pipe);
                    TableSurblReturn t = new TableSurblReturn(_i, _pipe);
                    t.DeleteAll();

                    Data4 d4 = GetTable(strTable);
                    Field4 fSurblID = new Field4(d4, "SURBL_ID");
                    Field4 fRet = new Field4(d4, "RET");
                    Field4 fRetHash = new Field4(d4, "RET_HASH");

                    d4.top();
                    while (d4.eof() == 0)
                    {
                        // Rows whose SURBL or category was not migrated are skipped; a missing map
                        // key for either table throws and aborts the table.
                        if (d4.deleted() == 0 && _tt["PP4_SURBL"].ContainsKey(fSurblID.getInt()) && _tt["PP4_ASCATEGORIES"].ContainsKey(fRetHash.getInt()))
                        {
                            ISurbl surbl = ts.GetSurblByID(_tt["PP4_SURBL"][fSurblID.getInt()]);

                            IGenericAction ga = null;
                            try
                            {
                                ga = tga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][fRetHash.getInt()]);
                            }
                            catch { }

                            if (surbl != null && ga != null)
                            {
                                // "*" maps to the default return with a null address; any other
                                // text goes through IPAddress.Parse, which throws on bad input.
                                SurblReturnTypeEnum retType = fRet.str().Equals("*") ? SurblReturnTypeEnum.Default : SurblReturnTypeEnum.Specific;
                                System.Net.IPAddress addr = (retType == SurblReturnTypeEnum.Default) ? null : System.Net.IPAddress.Parse(fRet.str());
                                System.Net.IPAddress mask = null;

                                t.AddSurblReturn(_user, surbl, retType, addr, mask, ga);
                            }
                        }
                        d4.skip(1);
                    }
                    d4.close();
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }
        /// <summary>
        /// Turns each IP action row into an IP range header, choosing its type, folder and action
        /// from the row ID, then makes sure a whitelist and a blacklist range exist.
        /// </summary>
        private void PP4_IP_ACTIONS()
        {
            string strTable = "PP4_IP_ACTIONS";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                if (!_tt.ContainsKey(strTable))
                {
                    // Declared outside the loop because the folder is chosen again for each row
                    // and for the default ranges added after the loop.
                    IAdminFolder af = null;

                    _tt.Add(strTable, new Dictionary<int, int>());

                    TableIpRange t = new TableIpRange(_i, _pipe);
                    t.DeleteAll();

                    Data4 d4 = GetTable(strTable);
                    Field4 fID = new Field4(d4, "IPACT_ID");
                    Field4 fName = new Field4(d4, "NAME");
                    Field4 fDesc = new Field4(d4, "DESC");
                    Field4 fEnable = new Field4(d4, "ENABLE");
                    Field4 fType = new Field4(d4, "TYPE");
                    Field4 fProc = new Field4(d4, "PROC_NEXT");
                    Field4 fOrder = new Field4(d4, "ORDER_ID");
                    Field4 fArchiveID = new Field4(d4, "ARCHIVE_ID");
                    // Range addresses are not read here; PP4_IP_RANGES adds them later under the
                    // headers created by this method.
                    Field4 fFolder = new Field4(d4, "FOLDER_ID");


                    using (TableAdminFolder ta = new TableAdminFolder(_i, _pipe))
                    {
                        d4.top();
                        while (d4.eof() == 0)
                        {
                            if (d4.deleted() == 0)
                            {
                                // Starts as Error and keeps that value for any ID not matched
                                // below; only IDs 100001 and 1000003 get Whitelist and Blacklist.
                                IpRangeTypeEnum type = IpRangeTypeEnum.Error;

                                IGenericAction ga = null;
                                // A fresh action table is opened and disposed for each row,
                                // wrapping the whole switch.
                                using (TableGenericAction tga = new TableGenericAction(_i, _pipe))
                                    switch (fID.getInt())
                                    {
                                        case 100001: //Whitelist
                                            type = IpRangeTypeEnum.Whitelist;

                                            af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (af == null)
                                            {
                                                af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", 
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"),
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"),
                                                  false, true);
                                            }
                                            break;

                                        // Only the blacklist case looks up a generic action; the
                                        // category key comes from PP4_ASACTIONS_GetCategory for
                                        // this ID, and any failure in that chain leaves ga null so
                                        // the range is created without an action.
                                        case 1000003: //Blacklist
                                            type = IpRangeTypeEnum.Blacklist;

                                            af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                                            if (af == null)
                                            {
                                                af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", 
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"),
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"),
                                                  false, true);
                                            }

                                            try
                                            {
                                                ga = tga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(fID.getInt())]);
                                            }
                                            catch { }

                                            break;

                                        // Every other ID goes to the IP component folder, which is
                                        // created with the IP component assembly if missing.
                                        default:
                                            af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_IP_NAME"));
                                            if (af == null)
                                            {
                                                af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.IP.dll", 
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_IP_NAME"),
                                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_IP_DESC"),
                                                  false, true);
                                            }
                                            break;
                                    }

                                _log.InfoFormat("Adding IP range '{0}'", fName.str());

                                // The scope is the stored TYPE minus one, so TYPE 2 gives scope
                                // value 1; the old IPACT_ID to new Id pair is what PP4_IP_RANGES
                                // uses to attach address entries.
                                _tt[strTable].Add(fID.getInt(),
                                    t.AddIpRange(_user, fOrder.getInt(), af, type, (IpRangeScopeEnum)fType.getInt() - 1,
                                        fName.str(), fDesc.str(), fEnable.getInt() == 1, fProc.getInt() == 1, ga, true).Id);
                            }
                            d4.skip(1);
                        }
                        // The cursor is closed right after the loop because only the new tables
                        // are used from here on.
                        d4.close();

                        // If the source had no whitelist row, a default enabled whitelist with
                        // scope Both and no action is added, ordered by NextOrderId and mapped
                        // under ID 100001.
                        if (t.GetIpRangeByType(IpRangeTypeEnum.Whitelist) == null)
                        {
                            af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                            if (af == null)
                            {
                                af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", 
                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"),
                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"),
                                  false, true);
                            }
                            IpRangeTypeEnum type = IpRangeTypeEnum.Whitelist;

                            _log.Info("Adding whitelist IP range");

                            _tt[strTable].Add(100001,
                                t.AddIpRange(_user, t.NextOrderId, af, type, IpRangeScopeEnum.Both,
                                    ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPWHITELISTNAME_CAPTION"), "",
                                    true, true, null, true).Id);
                        }

                        // In the same way a default blacklist is added under ID 1000003, with its
                        // action taken from the category mapped for that ID when it can be found.
                        if (t.GetIpRangeByType(IpRangeTypeEnum.Blacklist) == null)
                        {
                            af = ta.GetAdminFolderByName(null, QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"));
                            if (af == null)
                            {
                                af = ta.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll", 
                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_NAME"),
                                  ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_BWLIST_DESC"),
                                  false, true);
                            }
                            IpRangeTypeEnum type = IpRangeTypeEnum.Blacklist;

                            using (TableGenericAction tga = new TableGenericAction(_i, _pipe))
                            {
                                IGenericAction ga = null;
                                try
                                {
                                    ga = tga.GetGenericActionByID(_tt["PP4_ASCATEGORIES"][PP4_ASACTIONS_GetCategory(1000003)]);
                                }
                                catch { }


                                _log.Info("Adding blacklist IP range");

                                _tt[strTable].Add(1000003,
                                    t.AddIpRange(_user, t.NextOrderId, af, type, IpRangeScopeEnum.Both,
                                        ResourceUtils.GetString("PP4_FILTERS_COMPONENT_PROPERTIES_IPBLACKLISTNAME_CAPTION"), "",
                                        true, true, ga, true).Id);
                            }
                        }
                    }

                    d4.close();
                    // The count is read from the target table, so it includes any default
                    // whitelist and blacklist added above.
                    _log.InfoFormat("{0} rows migrated.", t.Rows.Count);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }
        /// <summary>
        /// Copies the address entries of each IP action into range elements under the headers
        /// created by PP4_IP_ACTIONS.
        /// </summary>
        private void PP4_IP_RANGES()
        {
            string strTable = "PP4_IP_RANGES";
            _log.InfoFormat("Processing table {0}...", strTable);

            try
            {
                if (!_tt.ContainsKey(strTable))
                {
                    _tt.Add(strTable, new Dictionary<int, int>());

                    TableIpRange tc = new TableIpRange(_i, _pipe);
                    TableIPRangeElem t = new TableIPRangeElem(_i, _pipe);
                    // Only the element table is cleared; the range headers were rebuilt by
                    // PP4_IP_ACTIONS and are only read here.
                    t.DeleteAll();
                    Data4 d4 = GetTable(strTable);
                    Field4 fIPActionID = new Field4(d4, "IPACT_ID");
                    Field4 fStart = new Field4(d4, "START");
                    Field4 fEnd = new Field4(d4, "END");

                    // msgCount is the running total of matched rows for the final log, while count
                    // resets every 10000 rows to pace the progress messages.
                    int msgCount = 0;
                    int count = 0;

                    d4.top();
                    while (d4.eof() == 0)
                    {

                        // Rows whose IP action was not migrated are skipped and not counted; a
                        // missing PP4_IP_ACTIONS map throws and fails the table.
                        if (d4.deleted() == 0 && _tt["PP4_IP_ACTIONS"].ContainsKey(fIPActionID.getInt()))
                        {
                            IIpRange ipr = null;

                            // _ipEntryCache keeps the header for each old IPACT_ID, so many
                            // address rows sharing one action cost one lookup; a null result is
                            // cached as well and is not looked up again.
                            if (_ipEntryCache.ContainsKey(fIPActionID.getInt()))
                            {
                                ipr = _ipEntryCache[fIPActionID.getInt()];
                            }
                            else
                            {
                                ipr = tc.GetIpRangeByID(_tt["PP4_IP_ACTIONS"][fIPActionID.getInt()]);
                                _ipEntryCache.Add(fIPActionID.getInt(), ipr);
                            }

                            if (ipr != null)
                            {
                                System.Net.IPAddress addrFrom = System.Net.IPAddress.None;
                                // TryParse sets addrFrom to null when START does not parse, which
                                // the check below uses to skip the row.
                                System.Net.IPAddress.TryParse(fStart.str(), out addrFrom);
                                if (addrFrom != null)
                                {
                                    System.Net.IPAddress addrTo = null;
                                    // An END that is missing or does not parse leaves addrTo null.
                                    System.Net.IPAddress.TryParse(fEnd.str(), out addrTo);

                                    // The mask type is Length when there is no end address and
                                    // SubnetMask when END parsed, and END is stored as the second
                                    // address either way.
                                    IpAddressMaskTypeEnum mask = (addrTo == null) ? IpAddressMaskTypeEnum.Length : IpAddressMaskTypeEnum.SubnetMask;
                                    t.AddIpRangeElem(_user, ipr, mask, addrFrom, addrTo);
                                }
                            }

                            // Counting happens even when the header or START address could not be
                            // used, so the logged total can be larger than the number of elements
                            // created.
                            count++;
                            msgCount++;
                            // Logs progress every 10000 matched rows, for example at 10000 and
                            // 20000, with msgCount giving the running total.
                            if (count >= 10000)
                            {
                                _log.InfoFormat("Processed {0} entries...", msgCount);
                                count = 0;
                            }

                        }

                        d4.skip(1);
                    }
                    d4.close();

                    _log.InfoFormat("{0} rows migrated.", msgCount);
                }
            }
            catch (Exception e)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", strTable), e);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", strTable, e.ToString()));
            }
        }

        #endregion
    }
}
