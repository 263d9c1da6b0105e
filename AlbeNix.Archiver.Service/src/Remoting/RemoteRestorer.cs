/*
 * Exposes restore and content-removal operations to remote callers. Each method logs the call,
 * then forwards it to a static Restorer or ContentRemover method and returns that result
 * unchanged. RemoveContent also adds one fixed argument. The type is a MarshalByRefObject that the
 * service registers as a singleton, so one instance serves every remote client, and it keeps no
 * state of its own.
 */
using System;
using QuariTo.AlbeNix.Archiver.Restorer;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
    /// <summary>
    /// Remote Restorer provides remote call for RestoreItem and RestoreFolder
    /// </summary>
    public class RemoteRestorer : MarshalByRefObject, IRemoteRestorer
    {
        public ItemLocationDetails GetLocationDetails(long metaDataSourceLocationID)
        {
            Logger.Log.Write(String.Format("RemoteRestorer called: GetLocationDetails metaDataSourceLocationid={0}", metaDataSourceLocationID));
            return Restorer.Restorer.GetLocationDetails(metaDataSourceLocationID);
        }
        /// <summary>
        /// IRemoteRestorer
        /// </summary>
        public bool RestoreItem(string url, string entryid, string locationID, bool isDefault, long metaDataSourceLocationID, bool overwrite, bool isStubbed, out bool alreadyExists)
        {
            Logger.Log.Write("RemoteRestorer called: RestoreItem " + url);
            // The arguments go in Restorer.RestoreItem's own order, which differs from this
            // method's: metaDataSourceLocationID comes before overwrite, and isDefault comes after
            // it. Keep both lists aligned when either signature changes.
            return Restorer.Restorer.RestoreItem(url, entryid, locationID, metaDataSourceLocationID, overwrite, isDefault, isStubbed, out alreadyExists); 
        }

        /// <summary>
        /// IRemoteRestorer
        /// </summary>
        public bool RestoreFolder(string sourceUrl, string destUrl, bool overwrite)
        {
            Logger.Log.Write("RemoteRestorer called: RestoreFolder " + sourceUrl + " to " + destUrl);
            return Restorer.Restorer.RestoreFolder(sourceUrl, destUrl, overwrite);
        }
    
        /// <summary>
        /// IRemoteRestorer
        /// </summary>
        public bool RemoveContent(string url, string messageid, string entryid, long metadataStorageID, long metaDataSourceLocationID, string newTextBody, string newHtmlBody)
        {
            Logger.Log.Write("RemoteRestorer called: RemoveContent " + url);              		
            // The remote signature has no counterpart for the final argument, so every remote call
            // passes false for it.
            return Restorer.Restorer.RemoveContent(url, messageid, entryid, metadataStorageID, metaDataSourceLocationID, newTextBody, newHtmlBody, false);
        }


        /// <summary>
        /// Remote interface to call for removing expired content from an item
        /// </summary>
        public bool RemoveExpiredContentFromItem(ItemLocationDetails itemLocationDetails)
        {
            Logger.Log.Write("RemoteRestorer called: RemoveExpiredContentFromItem " + itemLocationDetails.url);
            // itemLocationDetails is dereferenced for the log line before the call, so a null
            // argument throws here rather than inside ContentRemover.
            return ContentRemover.RemoveExpiredContentFromItem(itemLocationDetails);
        }

    }
}
