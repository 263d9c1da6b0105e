/*
 * Restores, stubs and removes archived mail items in mailbox stores, driving each step through
 * stored procedures on the metadata store and through a remote store manager reached on the
 * mailbox server. Most methods build an ArchiverSProc request, serialize it with XMLExImp and pass
 * it to Config.MetaDataStorageDriver, using Query when rows come back and Store when output
 * parameters or no rows are expected. Mailbox operations go through GetRemoteStoreMgr, which
 * resolves a URL to a mailbox nickname, server DN, computer name and remoting port in the
 * directory, or through GetStoreManager, which keeps those connections in a shared buffered list.
 * A restore reads storage details, loads the data storage driver named for the vault, pulls the
 * archived bytes and hands them to the store manager with every known location of the item, then
 * adjusts metadata flags and additional locations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Xml;
using QuariTo.AlbeNix.Archiver.Classes;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
    /// <summary>
    /// Static entry points with no state apart from the store manager cache below. Every method
    /// logs its steps, and several catch exceptions, report them through ErrorReporting and return
    /// a default such as false, an empty list or an empty dictionary instead of throwing.
    /// </summary>
    public static class Restorer
    {
        /// <summary>
        /// Cache of remote store managers keyed by the URL passed to GetStoreManager and shared by
        /// all callers. BufferedList is given a one-minute TimeSpan, and a Read that returns null
        /// makes GetStoreManager resolve the manager again and write it back.
        /// </summary>
        private static BufferedList _StoreManagers = new BufferedList(new TimeSpan(0, 1, 0));

        /// <summary>
        /// Loads the location row for one metadata source location and tries to replace its stored
        /// URL with one the mailbox server reports. A failed query throws; a result that is not
        /// exactly one table with one row yields a fresh, unfilled ItemLocationDetails.
        /// </summary>
        public static ItemLocationDetails GetLocationDetails(long metaDataSourceLocationID)
        {
            Log.Write("GetLocationDetails start");
            // Define the ItemLocationDetails object
            ItemLocationDetails ISDetails = new ItemLocationDetails();

            // First fill in the standard information
            ArchiverSProc archiverSProc = new ArchiverSProc();
            archiverSProc.COMMAND = new ArchiverSProc.Command();
            archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetItemLocationDetailsEx";
            archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
            archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];
            archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
            archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
            archiverSProc.COMMAND.VARIABLE[0].length = 8;
            // The ID travels as text in VALUE. The length of 8 matches the 64-bit long it came
            // from, the same pairing used for every @METADATASOURCELOCATIONID parameter below.
            archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
            archiverSProc.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();

            // Run the query and check the result
            XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
            DataSet resultTable;
            // Query returns false on failure, and the DataSet is then not used. The thrown message
            // names the stored procedure so the log shows which call failed.
            if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, xmlRequest, out resultTable))
                throw new Exception("Failed to call: " + archiverSProc.COMMAND.name);

            // Verify everything is in order
            if (resultTable.Tables.Count == 1 && resultTable.Tables[0].Rows.Count == 1)
            {
                DataRow Row = resultTable.Tables[0].Rows[0];

                // The wrapper maps the row's columns into its itemLocationDetails, which replaces
                // the empty instance created above.
                ItemLocationDetailsWrapper wrapper = new ItemLocationDetailsWrapper();
                wrapper.GetLocationDetails(Row);

                ISDetails = wrapper.itemLocationDetails;

                // Modify and replace the URL with a valid one
                try
                {
                    // The store manager is resolved from the location held in the row. A missing
                    // nickname, server or port throws here and is swallowed by the empty catch
                    // below, which leaves the URL from the database in place.
                    IRemoteStoreManager storeMgr = GetRemoteStoreMgr(ISDetails.location);
                    Log.Write("StoreMgr != null" + (storeMgr != null).ToString());
                    if (storeMgr != null)
                    {
                        // First ask the server for the item's current URL by location, message ID
                        // and entry ID; a null or empty answer falls through to a second attempt.
                        ISDetails.url = storeMgr.GetUrl(ISDetails.location, ISDetails.messageID, ISDetails.entryID);

                        // if location return error we have to try the url in database

                        if (String.IsNullOrEmpty(ISDetails.url))
                        {
                            // The second attempt uses the mailbox URL stored in the row instead of
                            // the location. If it is also empty, the details keep that empty URL.
                            ISDetails.url = storeMgr.GetUrl(ISDetails.mailboxUrl, ISDetails.messageID, ISDetails.entryID);
                        }

                    }
                }
                catch { }

            }

            // Reached on both the one-row path and the other path, so the DataSet is released
            // whether or not details were filled.
            resultTable.Dispose();

            return ISDetails;
        }


        /// <summary>
        /// Removes the metadata record that ties an extra copy of the item, given as folder URL
        /// plus entry ID, to the source location. An empty URL or entry ID counts as nothing to
        /// remove and returns true. Any exception is logged, reported and turns into false.
        /// </summary>
        private static bool DeleteAdditionalLocation(long metadataSourceLocationID,string itemURL, string itemEntryID)
        {
            if (string.IsNullOrEmpty(itemURL) || string.IsNullOrEmpty(itemEntryID))
                return true;
            try
            {
                // The record is keyed by folder, not by item. For 'mbx/Inbox/Note.eml',
                // LastIndexOf gives 9 and locationUrl becomes 'mbx/Inbox'. With no slash the index
                // is -1 and Substring throws, which the catch turns into false.
                int index = itemURL.LastIndexOf('/');
                string locationUrl = itemURL.Substring(0, index);

                Log.Write("Removing secondary location...", "metadatasourcelocationid = " + metadataSourceLocationID, "entryid = " + itemEntryID, "location = " + locationUrl);

                ArchiverSProc archiverSProc = new ArchiverSProc();
                // component and date stamp the request with this assembly's full name and the
                // local time of the call.
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = System.DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.DeleteAdditionalLocation";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[3];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@ADDITIONALLOCATION";
                // The declared length follows the actual folder URL, so the NVARCHAR parameter is
                // sized to its value rather than to a fixed width.
                archiverSProc.COMMAND.VARIABLE[1].length = locationUrl.Length;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = locationUrl;
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.vtNVARCHAR;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[2].name = "@ADDITIONALENTRYID";
                // Entry IDs are sent as VARCHAR with a fixed width of 255, the same width
                // AddAdditionalLocation uses, so both procedures see the ID in the same form.
                archiverSProc.COMMAND.VARIABLE[2].length = 255;
                archiverSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[2].VALUE = itemEntryID;
                archiverSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.vtVARCHAR;
                archiverSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.dtIN;

                XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResult = null;

                // Store's boolean result is not checked here. Only an exception, from Store or
                // from constructing ReturnParameters over xmlResult, leads to the false path.
                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlRequest, out xmlResult);
                new ReturnParameters(xmlResult);

                return true;

            }
            catch (Exception e)
            {
                Log.Write("ERROR while deleting additional location ", e.Message);
                ErrorReporting.Report(e);
                return false;
            }
        }
        
        /// <summary>
        /// Records a new copy of the item as an additional location of the source location, split
        /// into folder URL, decoded item name and entry ID. This is the record RestoreItem writes
        /// after the server creates a copy. Empty input returns true without touching the metadata;
        /// any failure is logged, reported and returns false.
        /// </summary>
        private static bool AddAdditionalLocation(long metadataSourceLocationID, string newUrl, string newEntryid)
        {
            if (string.IsNullOrEmpty(newUrl) || string.IsNullOrEmpty(newEntryid))
                return true;

            try
            {
                // For 'mbx/Inbox/My%20Note.eml' the split gives the folder 'mbx/Inbox' and the
                // name 'My%20Note.eml'. UrlDecode turns the name into 'My Note.eml' before it is
                // stored, and it also turns '+' into a space. A URL without a slash throws in
                // Substring and ends in false.
                int index = newUrl.LastIndexOf('/');
                string locationUrl = newUrl.Substring(0, index);
                string itemName = newUrl.Substring(index + 1);
                itemName = HttpUtility.UrlDecode(itemName);
                Log.Write("Adding secondary location...", "metadatasourcelocationid = " + metadataSourceLocationID, "new entryid = " + newEntryid, "location = " + locationUrl, "name = " + itemName);

                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = System.DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.AddAdditionalLocation";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@ADDITIONALLOCATION";
                archiverSProc.COMMAND.VARIABLE[1].length = locationUrl.Length;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = locationUrl;
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.vtNVARCHAR;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[2].name = "@ADDITIONALNAME";
                // Unlike the entry ID, the name parameter is sized to its decoded length.
                archiverSProc.COMMAND.VARIABLE[2].length = itemName.Length;
                archiverSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[2].VALUE = itemName;
                archiverSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.vtNVARCHAR;
                archiverSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[3].name = "@ADDITIONALENTRYID";
                archiverSProc.COMMAND.VARIABLE[3].length = 255;
                archiverSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[3].VALUE = newEntryid;
                archiverSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.vtVARCHAR;
                archiverSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.dtIN;

                XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResult = null;

                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlRequest, out xmlResult);
                new ReturnParameters(xmlResult);

                return true;

            }
            catch (Exception e)
            {
                Log.Write("ERROR while adding additional location ", e.Message);
                ErrorReporting.Report(e);
                return false;
            }
        }
        /// <summary>
        /// Returns pairs of folder-URL-plus-name and entry ID for every additional location
        /// recorded for the source location under the folder of newUrl. Any error, including a
        /// duplicate key from Add, ends the loop and returns the pairs gathered so far, possibly
        /// none. The caller cannot tell a failure from an empty result.
        /// </summary>
        public static Dictionary<string, string> GetAdditionalLocations(long metadataSourceLocationID, string newUrl, bool archived)
        {
            Dictionary<string, string> additionalLocations = new Dictionary<string, string>();
            try
            {
                string locationUrl;


                // A URL with a slash is cut back to its folder, as in the other methods. A URL
                // without one is taken whole as the folder, so this method, unlike Add and Delete,
                // does not fail on such input.
                if (newUrl.Contains("/"))
                {
                    int index = newUrl.LastIndexOf('/');
                    locationUrl = newUrl.Substring(0, index);
                }
                else
                {
                    locationUrl = newUrl;
                }


                Log.Write("Getting secondary locations...", "metadatasourcelocationid = " + metadataSourceLocationID, "location = " + locationUrl);

                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = System.DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetAdditionalLocations";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metadataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@ADDITIONALLOCATION";
                archiverSProc.COMMAND.VARIABLE[1].length = locationUrl.Length;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[1].VALUE = locationUrl;
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.vtNVARCHAR;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.dtIN;

                XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                DataSet additionalLocationDataset;
                // Query's result is not checked here. If the DataSet is null or has no table, the
                // access to Tables[0] below throws into the catch and an empty dictionary comes
                // back.
                Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, xmlRequest, out additionalLocationDataset);

                foreach (DataRow row in additionalLocationDataset.Tables[0].Rows)
                {
                    // The direct casts require the columns to come back as bigint and string. A
                    // DBNull in any of them throws InvalidCastException and stops the loop.
                    long metaDataSourceLocationId = (long)row["metaDataSourceLocationID"];
                    String name = (string)row["additionalName"];


                    // When archived is true, the stored name is passed through the
                    // PPA_RESTORING_CONTENT_REPLACER_SUBJECT resource. This is skipped when the
                    // name already starts with that resource fetched with an empty argument, so a
                    // name is not wrapped twice. With archived false, the name is used as stored.
                    if (archived && !name.StartsWith(ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_SUBJECT", "")))
                    {
                        name = ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_SUBJECT", name);
                    }
                    // The key rebuilds a full item URL as folder, slash and name. This matches the
                    // form of the url passed to GetLocations, so keys can be compared there.
                    string url = (string)row["additionalLocation"] + "/" + name;
                    string entryId = (string)row["additionalEntryID"];
                    additionalLocations.Add(url, entryId);
                }

                additionalLocationDataset.Dispose();

            }
            catch (Exception e)
            {
                Log.Write("ERROR while getting additional location ", e.Message);
                ErrorReporting.Report(e);

            }
            return additionalLocations;
        }
        /// <summary>
        /// Convenience overload that takes the URL, message ID, entry ID and both metadata IDs from
        /// an ItemLocationDetails, such as the one GetLocationDetails returns.
        /// </summary>
        public static bool RemoveContent(ItemLocationDetails item, string newTextBody, string newHtmlBody, bool forced)
        {
            return RemoveContent(item.url, item.messageID, item.entryID, item.metaDataStorageID, item.metaDataSourceLocationID, newTextBody, newHtmlBody, forced);

        }
        /// <summary>
        /// Calls RemoveMessageContent on the mailbox server with the new text and HTML bodies, for
        /// the primary URL and for every additional location, then updates the item's flags in
        /// metadata on success. Directory and connection failures from GetStoreManager are not
        /// caught here and reach the caller.
        /// </summary>
        public static bool RemoveContent(string url, string messageid, string entryid, long metadataStorageID, long metaDataSourceLocationID, string newTextBody, string newHtmlBody, bool forced)
        {
            Log.Write("`", url);
            bool success = false;

            // The cached manager is keyed by the connection URL that ADAccess derives from the
            // item URL, so item URLs that map to the same connection URL share one cached manager.
            string MailBoxLocationId = ADAccess.GetConnectionUrl(url);
            // GetLocations puts the given URL and entry ID first and adds the recorded additional
            // copies, with archived names passed through the replacer resource, so the server can
            // act on every copy in one call.
            Dictionary<string, string> locationAndEntryIDs = GetLocations(url, entryid, metaDataSourceLocationID);

            // Call RemotingLibrary to update the Store and actually remove the message content
            IRemoteStoreManager StoreMgr = GetStoreManager(MailBoxLocationId);
            if (StoreMgr != null)
            {


                success = StoreMgr.RemoveMessageContent(locationAndEntryIDs, messageid, entryid, newTextBody, newHtmlBody, forced);
                if (success)
                {
                    // On success the flags are switched through ReplaceFlag with NO_STUB and
                    // ISCREM. RestoreItem makes the matching call with the two constants in the
                    // opposite order and false as the last argument.
                    Flags.ReplaceFlag(metadataStorageID, metaDataSourceLocationID, Constants.MetadataStorageFlag_NO_STUB, Constants.MetadataStorageFlag_ISCREM, true);
                    Log.Write("Message stubbed");
                }
                else
                {
                    Log.Write("Message not stubbed");
                }
            }
            else
            {
                Log.Write("ERROR getting RemoteStoreManager");
            }

            return success;
        }
        /// <summary>
        /// Overload that never forces removal; the overload below does the work and the flag
        /// updates.
        /// </summary>
        public static bool RemoveItemWithAdditionalLocations(bool isDefault, string url, string entryid, long metadataStorageId, long metaDataSourceLocationID, out bool confirmationRequired)
        {
            return RemoveItemWithAdditionalLocations(isDefault, url, entryid, metadataStorageId, metaDataSourceLocationID, false, out confirmationRequired);
        }
        /// <summary>
        /// Removes the item and all its recorded copies from the mailbox store in one RemoveMessage
        /// call, then on success updates metadata flags and drops the additional-location record.
        /// When the server refuses, success is false, confirmationRequired carries the server's
        /// answer and nothing in metadata changes.
        /// </summary>
        public static bool RemoveItemWithAdditionalLocations(bool isDefault, string url, string entryid, long metadataStorageId, long metaDataSourceLocationID, bool forced, out bool confirmationRequired)
        {
            confirmationRequired = false;
            Log.Write("Removing item  and Additional Locations from Information Store", url);
            bool success = false;
            Log.Write("Url=" + url);
            // Get messageid
            string messageid = ReadEmailMessageID(metaDataSourceLocationID);
            Dictionary<string, string> locationAndEntryIDs = GetLocations(url, entryid, metaDataSourceLocationID);

            // Call RemotingLibrary to update the Store and actually remove the message
            IRemoteStoreManager StoreMgr = GetRemoteStoreMgr(url);
            if (StoreMgr != null)
            {

                success = StoreMgr.RemoveMessage(locationAndEntryIDs, messageid, forced, out confirmationRequired);
                if (success)
                {
                    Log.Write("Message removed");
                    // Only the default location also gets the delete flag; ISREM is set for every
                    // successful removal.
                    if (isDefault)
                    {
                        Flags.SetDeleteFlag(metaDataSourceLocationID);
                    }
                    Flags.SetISREMFlag(metadataStorageId, metaDataSourceLocationID);
                    // The record removed is the one matching this item's folder and entry ID. Its
                    // boolean result does not affect the returned success.
                    DeleteAdditionalLocation(metaDataSourceLocationID, url, entryid);
                    Log.Write("Message Additional Locations removed");

                }
                else
                {
                    Log.Write("Message NOT removed (confirmation flag set)");
                }
            }
            else
            {
                Log.Write("ERROR getting RemoteStoreManager");
            }

            return success;
        }


        /// <summary>
        /// Overload that never forces removal.
        /// </summary>
        public static bool RemoveItem(string url, string entryid, long metaDataStorageID, long metaDataSourceLocationID, out bool confirmationRequired)
        {
            return RemoveItem(url, entryid, metaDataStorageID, metaDataSourceLocationID, false, out confirmationRequired);
        }
        /// <summary>
        /// Removes only the item at url with its entry ID, without gathering additional locations.
        /// On success the ISREM flag is set. On a refusal, including when the server asks for
        /// confirmation, the MARKED_IS_DEL flag is set instead and false is returned.
        /// </summary>
        public static bool RemoveItem(string url, string entryid, long metaDataStorageID, long metaDataSourceLocationID, bool forced, out bool confirmationRequired)
        {
            confirmationRequired = false;
            Log.Write("Removing item from Information Store", url);
            bool success = false;
            Log.Write("Url=" + url);
            // Get messageid
            ReadEmailMessageID(metaDataSourceLocationID);

            // Call RemotingLibrary to update the Store and actually remove the message
            IRemoteStoreManager StoreMgr = GetRemoteStoreMgr(url);
            if (StoreMgr != null)
            {
                success = StoreMgr.RemoveMessage(url, entryid, forced, out confirmationRequired);
                if (success)
                {
                    Log.Write("Message removed");

                    Flags.SetISREMFlag(metaDataStorageID, metaDataSourceLocationID);
                }
                else
                {

                    Log.Write("Message NOT removed (confirmation flag set); settting MARKED_IS_DEL flag");
                    Flags.SetMARKEDISDEL(metaDataStorageID, metaDataSourceLocationID);

                }
            }
            else
            {
                Log.Write("ERROR getting RemoteStoreManager");
            }

            
            return success;
        }

        /// <summary>
        /// Brings one archived item back into the mailbox. It reads the stored bytes from the data
        /// vault and hands them to the server with every known location of the item, then records
        /// the new copy and resets flags. Every failure is logged and reported and leaves the
        /// result false; alreadyExists stays false unless the server sets it.
        /// </summary>
        public static bool RestoreItem(string url, string entryid, string locationID, long metaDataSourceLocationID, bool overwrite, bool isDefault, bool isStubbed, out bool alreadyExists)
        {
            alreadyExists = false;
            bool success = false;
            try
            {
                Log.Write("Restoring Item", "url = " + url, "entryid = " + entryid, "locationid = " + locationID, "overwrite = " + overwrite);
                // The name after the last slash has '+' replaced by spaces. Unlike
                // AddAdditionalLocation, no other URL decoding happens, so '%20' stays as it is. A
                // URL without a slash throws in Substring and ends in the catch.
                int index = url.LastIndexOf('/');
                string locationUrl = url.Substring(0, index);
                string itemName = url.Substring(index + 1);
                itemName = itemName.Replace("+", " ");

                // A stubbed item gets its name passed through the replacer resource. Two kinds of
                // name are kept as they are: a name that already starts with that resource's
                // empty-argument form, and a name that equals, ignoring case, the replacer key
                // resource followed by '.EML'.
                if (isStubbed && !itemName.StartsWith(ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_SUBJECT", ""))
                    && itemName.ToUpper() != ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_SUBJECT_KEY").ToUpper() + ".EML")
                {
                    itemName = ResourceUtils.GetString("PPA_RESTORING_CONTENT_REPLACER_SUBJECT", itemName);
                }

                Log.Write("Name=" + itemName);
                // The rebuilt URL is used for the primary entry in GetLocations and for the
                // connection lookup. The replaced name has to match how GetAdditionalLocations
                // forms its keys, or the same copy is not dropped as a duplicate.
                url = locationUrl + "/" + itemName;

                Log.Write("Url=" + url);
                string contentID = null;
                string encryptionID = null;
                long storageid;
                long dataVaultID;
                // Resolves the content ID, encryption ID, vault and metadata storage ID for the
                // location ID. A false result means the row was not found exactly once, and the
                // restore is aborted through the catch.
                if (!GetItemStorageDetails(locationID, out storageid, out contentID, out encryptionID, out dataVaultID))
                    throw new Exception(string.Format("Failed to GetItemStorageDetails ({0})", url));

                // Reads the whole archived item into memory before the server is contacted.
                // ReadArchiverData throws on any driver or vault failure.
                byte[] archiverData = ReadArchiverData(contentID, encryptionID, dataVaultID);
                string messageid = ReadEmailMessageID(metaDataSourceLocationID);

                // building location/entryId Pairs to send to remoting to gather correct location and entryid values
                Dictionary<string, string> locationAndEntryIDs = GetLocations(url, entryid, metaDataSourceLocationID);

                string restoreUrl = "";
                string restoreEntryId = "";

                string MailBoxLocationId = ADAccess.GetConnectionUrl(url);
                // Uses the cached manager keyed by connection URL, as RemoveContent does.
                IRemoteStoreManager StoreMgr = GetStoreManager(MailBoxLocationId);
                if (StoreMgr != null)
                {
                    // The server reports whether the item already existed and, when it wrote a
                    // copy, the copy's URL and entry ID. Those two values stay empty until the
                    // server sets them.
                    success = StoreMgr.RestoreMessage(locationAndEntryIDs, messageid, archiverData, overwrite, out alreadyExists, out restoreUrl, out restoreEntryId);
                    Log.Write("Restoring completed. Success = " + success);

                    if (success)
                    {
                        if (isDefault)
                        {
                            Flags.SetDeleteFlag(metaDataSourceLocationID);
                        }
                        // A new copy is recorded as an additional location only when the server
                        // did not find an existing one. AddAdditionalLocation returns true without
                        // writing when the server left the URL or entry ID empty.
                        if (!alreadyExists)
                            AddAdditionalLocation(metaDataSourceLocationID, restoreUrl, restoreEntryId);

                        // Flags are reset with the storage ID read from GetItemStorageDetails, not
                        // with one supplied by the caller. ISCREM with NO_STUB, then ISREM with
                        // NO_IS_DEL, each pass through ReplaceFlag with false. The first pair is
                        // the reverse of the pair RemoveContent passes.
                        Flags.ReplaceFlag(storageid, metaDataSourceLocationID, Constants.MetadataStorageFlag_ISCREM, Constants.MetadataStorageFlag_NO_STUB, false);
                        Flags.ReplaceFlag(storageid, metaDataSourceLocationID, Constants.MetadataStorageFlag_ISREM, Constants.MetadataStorageFlag_NO_IS_DEL, false);

                    }
                }
                else
                {
                    Log.Write("StoreMgr is null");
                }


            }
            catch (Exception e)
            {
                Log.Write(e.Message, e.Source, e.StackTrace, e.InnerException);
                ErrorReporting.Report(e);
            }

            return success;
        }

        /// <summary>
        /// Builds the dictionary handed to the store manager. The given URL and entry ID come
        /// first, then each additional location from GetAdditionalLocations with archived set to
        /// true. A key already present keeps its first entry ID, so the caller's pair wins over a
        /// recorded one. Example: url 'mbx/Inbox/A.eml' with two records in Inbox, one of them for
        /// the same key, yields two entries.
        /// </summary>
        private static Dictionary<string, string> GetLocations(string url, string entryid, long metaDataSourceLocationID)
        {
            Dictionary<string, string> locationAndEntryIDs = new Dictionary<string, string>();

            locationAndEntryIDs.Add(url, entryid);
            Dictionary<string, string> additionalLocations = GetAdditionalLocations(metaDataSourceLocationID, url, true);

            foreach (KeyValuePair<string, string> item in additionalLocations)
            {
                if (!locationAndEntryIDs.ContainsKey(item.Key))
                    locationAndEntryIDs.Add(item.Key, item.Value);
            }
            return locationAndEntryIDs;
        }

        /// <summary>
        /// Looks up storage details for a location ID. A failed query throws. Otherwise every out
        /// value is set on both paths, with nulls and zeros when the result is not exactly one
        /// table with one row, and the finally block disposes the DataSet whichever path returns.
        /// </summary>
        private static bool GetItemStorageDetails(string locationID, out long metadataStorageID, out string contentID, out string encryptionID, out long dataVaultID)
        {
            Log.Write("Getting item details...");

            // Fill in the stored procedure details in the XML request
            ArchiverSProc archiverSProc = new ArchiverSProc();
            archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
            archiverSProc.date = DateTime.Now;
            archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
            archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetItemStorageDetails";
            archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];

            archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
            archiverSProc.COMMAND.VARIABLE[0].name = "@LOCATIONID";
            archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;
            archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtVARCHAR;
            // The location ID is sent as VARCHAR with a width of 32.
            archiverSProc.COMMAND.VARIABLE[0].length = 32;
            archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
            archiverSProc.COMMAND.VARIABLE[0].VALUE = locationID;


            DataSet resultDataSet = null;

            if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc), out resultDataSet))
                throw new Exception(string.Format("Failed to run {0}", archiverSProc.COMMAND.name));

            try
            {
                if (resultDataSet.Tables.Count == 1 && resultDataSet.Tables[0].Rows.Count == 1)
                {
                    DataRow row = resultDataSet.Tables[0].Rows[0];
                    contentID = (string)row["contentID"];
                    encryptionID = (string)row["encryptionID"];
                    // The casts to long require bigint columns. A DBNull or another type throws
                    // InvalidCastException out of this method after the finally block runs.
                    dataVaultID = (long)row["dataVaultID"];
                    metadataStorageID = (long)row["metaDataStorageID"];
                    return true;

                }
                else
                {
                    contentID = null;
                    encryptionID = null;
                    dataVaultID = 0;
                    metadataStorageID = 0;
                    Log.Write("ERROR while getting item details");
                    return false;
                }
            }
            finally
            {
                resultDataSet.Dispose();
            }
        }

        /// <summary>
        /// Lists mailbox URLs for every information store service in the directory. For each server
        /// it reads the store paths, computer name, remoting port and SMTP domain, then formats
        /// each mailbox's mailNickname with that domain through EXCHANGE_URL_FORMAT. Any failure
        /// ends the whole walk; the error is reported and the URLs gathered before it are returned.
        /// </summary>
        public static List<string> GetMailboxList()
        {
            Log.Write("Getting mailboxes list...");

            List<string> mailboxes = new List<string>();
            try
            {
                foreach (DirectoryEntry de in ADAccess.AllISServices)
                {
                    // Get the hostname
                    string dn = ADAccess.GetPropertyString(de.Path, Constants.adHostAttribute);
                    List<string> storePaths;
                    // Get the store paths
                    if (!ADAccess.GetMailboxStorePaths(dn, out storePaths))
                        throw new Exception("Cant read mailbox stores of: " + dn);

                    // Get the computer name
                    string computerName = ADAccess.GetComputerName(dn);
                    Log.Write(dn);
                    Log.Write(computerName);

                    if (computerName == null || computerName.Length == 0)
                        throw new Exception(string.Format("Failed to get computer name for mailbox server DN ({0})", dn));

                    // Read the remote control port
                    object val = ADAccess.GetISService(dn).Properties[Constants.adRemotingPortAttribute].Value;
                    // The port is read as a boxed int. A null or zero value throws, and a value of
                    // another type fails the cast with InvalidCastException.
                    if (val == null)
                        throw new Exception(string.Format("Failed to get remote port for host ({0})", computerName));

                    int port = (int)val;
                    if (port == 0)
                        throw new Exception(string.Format("Failed to get remote port for host ({0})", computerName));

                    // Connect and get the data
                    IConfig configComponent = Connect.GetConfigObject(computerName, port);

                    // The config component on that server and port supplies the SMTP domain. An
                    // empty domain throws, because every URL for this server is built from it.
                    string smtpDomainName = configComponent.GetSMTPDomainName();

                    if (smtpDomainName == string.Empty)
                        throw new Exception("SMTP Domain Name is empty. We couldn't determine which is the SMPT Domain Name.");

                    foreach (string storePath in storePaths)
                    {
                        List<string> lstMailboxes;
                        if (!ADAccess.GetMailboxes(storePath, out lstMailboxes))
                            throw new Exception("Cant read mailbox list from Mailbox Store: " + storePath);

                        // A store with no mailboxes, or a null list, adds nothing and is not an
                        // error; only a false return from GetMailboxes throws.
                        if (lstMailboxes != null && lstMailboxes.Count > 0)
                        {
                            foreach (string mailbox in lstMailboxes)
                            {
                                // A nickname value that is not a string fails the cast and ends
                                // the listing through the catch.
                                string mailboxNickname = (string)ADAccess.GetProperty(mailbox, "mailNickname").Value;
                                string location = string.Format(Constants.EXCHANGE_URL_FORMAT, smtpDomainName, mailboxNickname);

                                mailboxes.Add(location);

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write("ERROR while getting mailboxes list", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.GenericError,e);
            }

            return mailboxes;
        }

        /// <summary>
        /// Lists the subfolders of a mailbox folder by asking the store manager resolved from the
        /// path. Any error, including a path that cannot be resolved, is logged and reported, and
        /// the list gathered so far is returned.
        /// </summary>
        public static List<string> GetSubfolderList(string path)
        {
            Log.Write("Listing subfolders of: " + path);
            List<string> subfolders = new List<string>();

            try
            {
                IRemoteStoreManager storeMgr = GetRemoteStoreMgr(path);

                if (storeMgr != null)
                {
                    subfolders.AddRange(storeMgr.ListSubfolders(path));

                }
            }
            catch (Exception e)
            {
                Log.Write("ERROR while listing subfolders", path, e.Message);
                ErrorReporting.Report(ErrorCodeEnum.GenericError, e);
            }

            return subfolders;
        }

        /// <summary>
        /// Queues every item archived under sourceUrl for a separate restore. Nothing is written to
        /// the mailbox here. The items keep their archived name and their place below sourceUrl,
        /// which destUrl takes, and each request carries overwrite.
        /// </summary>
        public static bool RestoreFolder(string sourceUrl, string destUrl, bool overwrite)
        {
            Log.Write("Restoring folder...", "from: " + sourceUrl, "to:   " + destUrl, "overwrite: " + overwrite);
            try
            {
                Log.Write("Listing archived folder items...");

                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = System.DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.ListArchivedFolder";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@LOCATION";
                // The source folder is sent as VARCHAR with a fixed width of 200.
                archiverSProc.COMMAND.VARIABLE[0].length = 200;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = sourceUrl;
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtVARCHAR;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                DataSet resultTable = null;

                if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc), out resultTable))
                    throw new Exception(string.Format("Failed to run {0}", archiverSProc.COMMAND.name));

                // An empty folder counts as an error. It throws, is reported as InvalidArgument,
                // and the method returns false with nothing queued.
                if (resultTable.Tables[0].Rows.Count < 1)
                    throw new Exception(string.Format("No data returned by {0}", archiverSProc.COMMAND.name));

                foreach (DataRow row in resultTable.Tables[0].Rows)
                {
                    RestoreEmailRequest r = new RestoreEmailRequest();
                    r.locationid = (string)row["locationID"];
                    r.entryid = (string)row["entryID"];
                    string location = (string)row["location"];
                    // Rows under the source folder are moved under destUrl with the rest of their
                    // path kept, using a case-sensitive ordinal prefix test. Example: sourceUrl
                    // 'mbx/Inbox', destUrl 'mbx/Restored', row location 'mbx/Inbox/Sub' and name
                    // 'A.eml' give 'mbx/Restored/Sub/A.eml'. A location without that prefix is
                    // kept unchanged.
                    if (location.StartsWith(sourceUrl, StringComparison.Ordinal))
                        location = destUrl + location.Substring(sourceUrl.Length);
                    r.destinationPath = location + "/" + (string)row["name"];
                    r.overwrite = overwrite;
                    r.metadatasourcelocationid = (long)row["metaDataSourceLocationID"];

                    Log.Write("Queuing item to restore ", r.locationid, r.destinationPath);

                    // Store the request in the RestoreQueue
                    XmlDocument docinq = XMLExImp.ToDocument(r);
                    // Requests are queued one by one. A failure partway leaves the earlier
                    // requests in the queue while the method reports false.
                    if (!Config.RestorerRequestQueueMonitor.Add(docinq))
                    {
                        // We failed to enqueue the request
                        throw new Exception("Failed to add item to queue");
                    }
                }

                resultTable.Dispose();
            }
            catch (Exception e)
            {
                Log.Write("ERROR while Restoring folder!", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.InvalidArgument, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a store manager from the shared cache. When the cache has none for the URL, it
        /// resolves one with GetRemoteStoreMgr and stores it. A resolution error throws before
        /// anything is written, and a null read always leads to a new resolve.
        /// </summary>
        private static IRemoteStoreManager GetStoreManager(string url)
        {
            object o = _StoreManagers.Read(url);
            if (o == null)
            {
                o = GetRemoteStoreMgr(url);
                _StoreManagers.Write(url, o);
            }

            return (IRemoteStoreManager)o;
        }

        /// <summary>
        /// Resolves the remote store manager for the server that hosts the mailbox in url. The
        /// chain runs from the mailbox nickname to the mailbox server DN, the computer name and the
        /// remoting port stored on its information store service, then to a connection on that host
        /// and port. Each empty lookup, and a null or zero port, throws with the value that failed.
        /// </summary>
        private static IRemoteStoreManager GetRemoteStoreMgr(string url)
        {
            Log.Write("Getting RemoteStoreManager...");
            Log.Write("Url=" + url);
            string mailbox = ADAccess.GetMailNickname(url);

            if (mailbox == null || mailbox.Length == 0)
                throw new Exception(string.Format("Failed to get mailbox nickname ({0})", url));

            string msDN = ADAccess.GetMailboxServerDN(mailbox);

            if (msDN == null || msDN.Length == 0)
                throw new Exception(string.Format("Failed to get mailbox server DN ({0})", mailbox));

            string computerName = ADAccess.GetComputerName(msDN);
            Log.Write(msDN);
            Log.Write(computerName);

            if (computerName == null || computerName.Length == 0)
                throw new Exception(string.Format("Failed to get computer name for mailbox server DN ({0})", msDN));

            // Read the remote control port
            object val = ADAccess.GetISService(msDN).Properties[Constants.adRemotingPortAttribute].Value;
            if (val == null)
                throw new Exception(string.Format("Failed to get remote port for host ({0})", computerName));

            // Unboxing requires the attribute value to be an int; another boxed type throws
            // InvalidCastException.
            int port = (int)val;
            if (port == 0)
                throw new Exception(string.Format("Failed to get remote port for host ({0})", computerName));

            Log.Write("RemoteStoreManager found on " + computerName + ":" + port);

            return Connect.GetRemoteStoreManagerObject(computerName, port);
        }

        
        /// <summary>
        /// Loads the data storage driver assembly configured for the vault and has it write the
        /// item to a fresh temporary file. It then reads that file into memory, deletes it and
        /// unloads the driver. Every failure throws to RestoreItem.
        /// </summary>
        private static byte[] ReadArchiverData(String contentID,
            String encryptionID,
            long dataVaultID)
        {
            // Try to obtain access to the DataVault
            Log.Write("Reading Item data...");

            byte[] returnvalue;

            // Get the name of the DataStorageDriver and the  connection string for the datavaultid
            string dataStorageDriverName = "";
            string dataStorageConnectionString = "";

            if (!GetDataDriverAndConnectionString(dataVaultID, out dataStorageDriverName, out dataStorageConnectionString))
            {
                throw new Exception(string.Format("Failed to get Data Storage Driver name and/or connection string (Data vault id:{0})", dataVaultID));
            }
            


            Log.Write("Loading data storage driver...");

            // Load the Datastoragedriver
            string datastoragedriverpath = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
                String.Format("{0}.dll", dataStorageDriverName));

            // The driver file is the name followed by '.dll', in the folder stored under the
            // registry value regDataStorageDriverPathValueName. An object from that assembly's
            // data storage namespace is created and cast to IDataStorageDriver.
            IDataStorageDriver dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(datastoragedriverpath, Constants.DataStorageComponentNamespace, ComponentLoadMode.CreateObject);
            if (dataStorageDriver == null)
            {
                throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", datastoragedriverpath));
            }

            CompressionMethod compressionMethod = CompressionMethod.None;
            EncryptionMethod encryptionMethod = EncryptionMethod.None;

            // A unique temporary file receives the driver's output. The compression and encryption
            // methods that the driver reports are not passed on to the caller.
            string outputTmpFile = TmpPath.GetUniqueFile();
            if (!dataStorageDriver.QueryData(dataStorageConnectionString, contentID, encryptionID, outputTmpFile, out compressionMethod, out encryptionMethod))
            {
                throw new Exception(string.Format("Failed to query for data"));
            }
            // The whole item is read into memory, and the temporary file is deleted before the
            // driver is unloaded.
            returnvalue = File.ReadAllBytes(outputTmpFile);
            File.Delete(outputTmpFile);
            
            dataStorageDriver.Unload();
            Log.Write("Data read");

            return returnvalue;

        }

        /// <summary>
        /// Runs GetDataDriver as a Store call with output parameters, then takes the driver name
        /// and decrypts the connection string with RijndaelEncryptor. Returns true only when both
        /// are non-empty. Any exception, including a failed decryption, is reported and returns
        /// false, with the outputs left as they were set before the failure.
        /// </summary>
        private static bool GetDataDriverAndConnectionString(long dataVaultId, out string driverName, out string connectionString)
        {
            Log.Write("Getting Driver and ConnectionString...");

            driverName = "";
            connectionString = "";

            try
            {
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetDataDriver";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[5];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = dataVaultId.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@NAME";
                archiverSProc.COMMAND.VARIABLE[1].length = 100;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.plain;
                // Output parameters are sent with placeholder values; only @DRIVER and @CONNECTION
                // are read back.
                archiverSProc.COMMAND.VARIABLE[1].VALUE = "";
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.vtCHAR;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.dtOUT;

                archiverSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[2].name = "@DRIVER";
                archiverSProc.COMMAND.VARIABLE[2].length = 100;
                archiverSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[2].VALUE = "";
                archiverSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.vtCHAR;
                archiverSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.dtOUT;

                archiverSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[3].name = "@CONNECTION";
                archiverSProc.COMMAND.VARIABLE[3].length = 1000;
                archiverSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[3].VALUE = "";
                archiverSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.vtCHAR;
                archiverSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.dtOUT;

                archiverSProc.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[4].name = "@ERRORCODE";
                archiverSProc.COMMAND.VARIABLE[4].length = 0;
                archiverSProc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[4].VALUE = "0";
                archiverSProc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.vtINT;
                archiverSProc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.dtOUT;

                XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResult = null;

                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlRequest, out xmlResult);
                ReturnParameters returnParameters = new ReturnParameters(xmlResult);

                driverName = returnParameters.GetParameter("@DRIVER").VALUE;
                string crypted_string = returnParameters.GetParameter("@CONNECTION").VALUE;
                Log.Write("Decrypting ConnectionString...");
                // The connection string comes back encrypted and is decrypted with the
                // ConnectionStringPassword constant.
                connectionString = RijndaelEncryptor.DecryptString(crypted_string, Constants.ConnectionStringPassword);
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
                Log.Write("Error while getting Driver and ConnectionString", e.Message);
                return false;
            }

            // An empty driver name or connection string counts as failure, so ReadArchiverData
            // throws rather than loading a driver with no name.
            return driverName.Length > 0 && connectionString.Length > 0;
        }

        /// <summary>
        /// Get the message id for the item.
        /// </summary>
        /// <param name="metaDataSourceLocationID">Source location id in meta data.</param>
        /// <returns>The message id of the item.</returns>
        private static string ReadEmailMessageID(long metaDataSourceLocationID)
        {
            // Any error is logged and reported and gives an empty string, so callers go on without
            // a message ID rather than failing.
            Log.Write("Reading Email MessageID...", "metaDataSourceLocationID=" + metaDataSourceLocationID);

            try
            {
                // Fill in the stored procedure details in the XML request
                ArchiverSProc archiverSProc = new ArchiverSProc();
                archiverSProc.component = Assembly.GetExecutingAssembly().FullName;
                archiverSProc.date = System.DateTime.Now;
                archiverSProc.COMMAND.type = XmlCommandTypeEnum.ttSQL;
                archiverSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.Email.GetMessageID";
                archiverSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];

                archiverSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
                archiverSProc.COMMAND.VARIABLE[0].length = 8;
                archiverSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.plain;
                archiverSProc.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();
                archiverSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.vtINT_IDENTITY;
                archiverSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.dtIN;

                archiverSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                archiverSProc.COMMAND.VARIABLE[1].name = "@MESSAGEID";
                archiverSProc.COMMAND.VARIABLE[1].length = 255;
                archiverSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.plain;
                // The output parameter is sent with '0' as a placeholder and a fixed width of 255;
                // the value read back replaces it.
                archiverSProc.COMMAND.VARIABLE[1].VALUE = "0";
                archiverSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.vtCHAR;
                archiverSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.dtOUT;

                XmlDocument xmlRequest = XMLExImp.ToDocument(typeof(ArchiverSProc), archiverSProc);
                XmlDocument xmlResult = null;

                Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlRequest, out xmlResult);
                ReturnParameters returnParameters = new ReturnParameters(xmlResult);

                return returnParameters.GetParameter("@MESSAGEID").VALUE;
            }
            catch (Exception e)
            {
                Log.Write("ERROR while Reading Email MessageID", e.Message);
                ErrorReporting.Report(e);
            }
            return "";

        }
        
    }
}
