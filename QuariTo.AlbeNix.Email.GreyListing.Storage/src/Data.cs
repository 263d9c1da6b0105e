/*
 * Static data access for a greylisting store: triplets (sender IP, sender, recipient) keyed by a
 * 32-bit hash, plus IP groups and their member elements. Each method creates a fresh table adapter
 * from the typed dataset, runs one query or command, and either returns the loaded row or table,
 * or turns the affected-row count into a bool. Apart from one rethrow in AddTriplet, database
 * exceptions are logged as warnings and become false or null, so callers must check results rather
 * than catch. Triplet lookups by strings and by hash only meet if both sides hash through GetHash.
 * The caching methods load whole tables and return row enumerators for in-memory use.
 */
using System;
using System.Collections;
using System.Data;
using System.Net;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.GreyListing.Commands;
using QuariTo.AlbeNix.Email.GreyListing.Storage.GreyListingDataSetTableAdapters;
using TripletTableAdapter = QuariTo.AlbeNix.Email.GreyListing.Storage.GreyListingDataSetTableAdapters.TripletTableAdapter;

namespace QuariTo.AlbeNix.Email.GreyListing.Storage
{
    public class Data
    {
        #region Triplet Methods
        public static int GetHash(string senderIP, string sender, string receipient)
        {
            IPAddress IP;
            if (IPAddress.TryParse(senderIP, out IP))
            {
                return StringUtils.GetHashCode32(string.Format("{0} | {1} | {2}", IP, sender, receipient).ToLower());
            }
            return 0;
        }

        /// <summary>
        /// Returns the first row matching the hash. It returns null both when nothing matches and
        /// when the query throws, so a caller cannot tell a missing triplet from a database
        /// failure.
        /// </summary>
        public static GreyListingDataSet.TripletRow FindTriplet(int hash)
        {
            Logger.Log.InfoFormat("Searching for triplet: {0}", hash);
            try
            {
                TripletTableAdapter adapter = new TripletTableAdapter();
                using (GreyListingDataSet.TripletDataTable table = adapter.GetDataByHash(hash))
                {
                    if (table.Count > 0)
                    {
                        return table[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Searching triplet failed!", ex);
            }
            return null;
        }

        /// <summary>
        /// String convenience overload; an unparseable IP becomes a lookup of hash 0.
        /// </summary>
        public static GreyListingDataSet.TripletRow FindTriplet(string senderIP, string sender, string receipient)
        {
            int hash = GetHash(senderIP, sender, receipient);
            return FindTriplet(hash);
        }

        /// <summary>
        /// Inserts only when no row with this hash exists; an existing triplet is left unchanged
        /// and the method still returns true. The insert passes 1, 0 and the current time for the
        /// trailing columns.
        /// </summary>
        public static bool AddTriplet(int hash, int iptype, string senderIP,
            long? groupId, string sender, string receipient, DateTime blockUntil, DateTime acceptUntil)
        {
            Logger.Log.InfoFormat("Adding new triplet: {0}", hash);
            try
            {
                // The lookup and the insert are separate commands, so another writer can insert
                // the same hash in between; the catch below handles that case.
                if (FindTriplet(hash) == null)
                {
                    TripletTableAdapter adapter = new TripletTableAdapter();
                    int numInserted = adapter.Insert(hash, iptype, senderIP, groupId, sender,
                        receipient, blockUntil, acceptUntil, 1, 0, DateTime.Now);
                    return numInserted > 0;
                }
                return true;
            } 
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Matches the SQLite message text exactly, including the embedded CRLF, so a
                // differently worded duplicate-key error is rethrown instead. On a match the
                // existing row is blocked and the method falls through to return false.
                if (ex.Message == "Abort due to constraint violation\r\nPRIMARY KEY must be unique")
                {
                    // a race condition occured here
                    Block(hash);
                }
                else
                {
                    // The rethrown exception leaves the method, because the general catch below
                    // applies to the try block only, not to a sibling handler; callers therefore
                    // see any other SQLiteException.
                    throw;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Adding triplet failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// Null returns false without logging. adapter.Update writes the row according to its row
        /// state, so an unmodified row updates nothing and yields false.
        /// </summary>
        public static bool UpdateTriplet(GreyListingDataSet.TripletRow triplet)
        {
            if (triplet == null)
            {
                return false;
            }
            Logger.Log.InfoFormat("Updating triplet: {0}", triplet.tripletHash);
            try
            {
                TripletTableAdapter adapter = new TripletTableAdapter();
                int numUpdated = adapter.Update(triplet);
                return numUpdated > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Updating triplet failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// Takes a long, so int hashes from GetHash widen implicitly. True only if the adapter's
        /// Block command touched at least one row.
        /// </summary>
        public static bool Block(long hash)
        {
            Logger.Log.InfoFormat("Blocking triplet {0}", hash);
            try
            {
                TripletTableAdapter adapter = new TripletTableAdapter();
                int numUpdated = adapter.Block(hash);
                return numUpdated > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Blocking triplet failed!", ex);
            }
            return false;
        }

        public static bool Accept(long hash, DateTime acceptUntil)
        {
            Logger.Log.InfoFormat("Accepting triplet {0}", hash);
            try
            {
                TripletTableAdapter adapter = new TripletTableAdapter();
                // The adapter expects the new acceptUntil value before the hash, the reverse of
                // this method's parameter order.
                int numUpdated = adapter.Accept(acceptUntil, hash);
                return numUpdated > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Accepting triplet failed!", ex);
            }
            return false;
        }
        #endregion

        #region Group methods
        /// <summary>
        /// Returns the first row for the id, or null for no match, a null table or a database
        /// error.
        /// </summary>
        public static GreyListingDataSet.IPGroupRow GetGroup(long groupId)
        {
            Logger.Log.InfoFormat("Loading IPGroup data...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter();
                GreyListingDataSet.IPGroupDataTable table = adapter.GetDataByID(groupId);
                if (table != null && table.Count > 0)
                {
                    return table[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Loading IPGroup data failed!", ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the whole IPGroup table, or null if loading failed.
        /// </summary>
        public static GreyListingDataSet.IPGroupDataTable GetGroups()
        {
            Logger.Log.Info("Getting IPGroup table data...");
            try
            {
                GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter();
                return adapter.GetData();
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Getting IPGroup data failed!", ex);
            }
            return null;
        }

        /// <summary>
        /// Returns every element row across all groups, or null if loading failed.
        /// </summary>
        public static GreyListingDataSet.IPGroupElemDataTable GetGroupElementsTable()
        {
            Logger.Log.Info("Getting IPGroupElem table data...");
            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                        new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                return adapter.GetData();
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Getting IPGroupElem data failed!", ex);
            }
            return null;
        }

        /// <summary>
        /// An empty table means the group has no elements; null means the query failed.
        /// </summary>
        public static GreyListingDataSet.IPGroupElemDataTable GetGroupElementsByGroupId(long groupId)
        {
            Logger.Log.InfoFormat("Loading IPGroup elements...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                return adapter.GetDataByGroupId(groupId);
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Loading IPGroup elements failed!", ex);
            }
            return null;
        }

        /// <summary>
        /// DateTime.Now and createdBy are each passed twice, filling two timestamp columns and two
        /// user columns on insert. The two Now calls are separate reads of the clock.
        /// </summary>
        public static bool AddGroup(long type, string name, string description, string createdBy,
            long dynamicUpdate, long updateType, string updateDomain)
        {
            Logger.Log.InfoFormat("Adding new IPGroup...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter();
                int numInserted = adapter.Insert(type, name, description, DateTime.Now,
                    createdBy, DateTime.Now, createdBy, dynamicUpdate, updateType, updateDomain);
                return numInserted > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Adding new IPGroup failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// Elements are removed before the group so no element row is left holding this group id.
        /// The two deletes are separate commands, so elements removed by the first stay removed
        /// even if the group delete then affects no row and false is returned.
        /// </summary>
        public static bool DeleteGroup(long groupId)
        {
            Logger.Log.InfoFormat("Deleting IPGroup...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter elemAdapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                // first delete group elements
                elemAdapter.DeleteByGroupId(groupId);

                GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter();
                int numDeleted = adapter.Delete(groupId);
                return numDeleted > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Deleting IPGroup failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// The adapter's Update takes groupId last, as the key of the row to change; created-by
        /// data is not touched here.
        /// </summary>
        public static bool UpdateGroup(long groupId, long type, string name, string description,
            long dynamicUpdate, long updateType, string updateDomain)
        {
            Logger.Log.InfoFormat("Updating IPGroup...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter();
                int numUpdated = adapter.Update(type, name, description,
                    dynamicUpdate, updateType, updateDomain, groupId);
                return numUpdated > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Updating IPGroup failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// No check that ipGroup names an existing group is made here; any constraint error is
        /// logged and returns false.
        /// </summary>
        public static bool AddGroupElement(long ipGroup, long type, string net, string mask, long dynamicUpdate)
        {
            Logger.Log.InfoFormat("Adding new IPGroupElement...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                int numInsreted = adapter.Insert(ipGroup, type, net, mask, dynamicUpdate);
                return numInsreted > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Adding IPGroupElement failed!", ex);
            }
            return false;
        }

        public static bool DeleteGroupElement(long ipId)
        {
            Logger.Log.InfoFormat("Deleting IPGroupElement...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                int numDeleted = adapter.Delete(ipId);
                return numDeleted > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Deleting IPGroupElement failed!", ex);
            }
            return false;
        }

        /// <summary>
        /// The adapter takes ipId last as the row key, after the new column values.
        /// </summary>
        public static bool UpdateGroupElement(long ipId, long type, string net, string mask, long dynamicUpdate)
        {
            Logger.Log.InfoFormat("Updating IPGroupElement...");

            try
            {
                GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter();
                int numUpdated = adapter.Update(type, net, mask, dynamicUpdate, ipId);
                return numUpdated > 0;
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error. Updating IPGroupElement failed!", ex);
            }
            return false;
        }

        #endregion

        #region Maintenace methods
        /// <summary>
        /// Returns true even when zero rows were deleted; false only when the delete threw. The
        /// count is logged only on success.
        /// </summary>
        public static bool RemoveExpiredTriplets()
        {
            Logger.Log.Info("Deleting expired triplets...");
            int numDeleted = 0;
            try
            {
                TripletTableAdapter adapter = new TripletTableAdapter();
                numDeleted = adapter.DeleteExpired();
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("Error while removing expired triplets!", ex);
                return false;
            }
            Logger.Log.InfoFormat("{0} expired triplets has been deleted", numDeleted);
            return true;
        }
        #endregion

        #region Caching
        /// <summary>
        /// Returns null if loading fails, so callers must check before calling MoveNext. The
        /// adapter is disposed on leaving the using block, but the filled table stays reachable
        /// through the returned enumerator.
        /// </summary>
        public static IEnumerator GetTripletsEnumerator()
        {
            Logger.Log.Info("Getting Triplet enumerator...");
            IEnumerator enumerator = null;
            GreyListingDataSet.TripletDataTable triplets = null;
            
            try
            {
                using (TripletTableAdapter adapter = new TripletTableAdapter())
                {
                    triplets = new GreyListingDataSet.TripletDataTable();
                    // Constraints are cleared before Fill, so stored rows that break the typed
                    // table's constraints still load instead of making Fill throw.
                    triplets.Constraints.Clear();
                    adapter.Fill(triplets);
                    enumerator = triplets.Rows.GetEnumerator();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error! Failed to get Triplet enumerator", ex);
            }
            
            return enumerator;
        }

        /// <summary>
        /// Unlike the triplet loader this keeps the table's constraints, so a constraint violation
        /// during Fill lands in the catch and the result is null.
        /// </summary>
        public static IEnumerator GetIPGroupsEnumerator()
        {
            Logger.Log.Info("Getting IPGroup enumerator...");
            IEnumerator enumerator = null;
            try
            {
                using (GreyListingDataSetTableAdapters.IPGroupTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupTableAdapter())
                {
                    GreyListingDataSet.IPGroupDataTable groups = new GreyListingDataSet.IPGroupDataTable();
                    adapter.Fill(groups);
                    enumerator = groups.Rows.GetEnumerator();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error! Failed to get IPGroup enumerator", ex);
            }
            
            return enumerator;
        }

        /// <summary>
        /// Loads every element of every group in one table; as with groups, constraints stay active
        /// and any failure returns null.
        /// </summary>
        public static IEnumerator GetIPGroupElementsEnumerator()
        {
            Logger.Log.Info("Getting IPGroupElement enumerator...");
            IEnumerator enumerator = null;
            try
            {
                using (GreyListingDataSetTableAdapters.IPGroupElemTableAdapter adapter =
                    new GreyListingDataSetTableAdapters.IPGroupElemTableAdapter())
                {
                    GreyListingDataSet.IPGroupElemDataTable elements = new GreyListingDataSet.IPGroupElemDataTable();
                    adapter.Fill(elements);
                    enumerator = elements.Rows.GetEnumerator();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Warn("DB Error! Failed to get IPGroupElement enumerator", ex);
            }
            
            return enumerator;
        }
        #endregion
    }
}
