/*
 * Exposes restore and content-removal operations to remote callers through .NET Remoting; deriving
 * from MarshalByRefObject lets clients hold a proxy while each call runs in this process.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Lifetime;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Restorer.Classes;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
  public class RemoteRestorer : MarshalByRefObject, IRemoteRestorer
  {
    #region IRemoteRestorer Members

    public ItemLocationDetails GetLocationDetails(Int64 metaDataSourceLocationID)
    {
      // Every member logs the call and then delegates to the static Restorer or ContentRemover, so
      // remote and local callers share one implementation.
      Log.Write("RemoteRestorer called: GetLocationDetails metaDataSourceLocationid=" + metaDataSourceLocationID.ToString());
      return Restorer.GetLocationDetails(metaDataSourceLocationID);
    }

    public bool RestoreItem(string url, string entryid, string locationID, bool isDefault, Int64 metaDataSourceLocationID, bool overwrite, bool isStubbed, out bool alreadyExists)
    {
      Log.Write("RemoteRestorer called: RestoreItem " + url);
      // Arguments are forwarded in the target's order, with overwrite passed ahead of isDefault.
      return Restorer.RestoreItem(url, entryid, locationID, metaDataSourceLocationID, overwrite, isDefault, isStubbed, out alreadyExists);
    }

    public bool RestoreFolder(string sourceUrl, string destUrl, bool overwrite)
    {
      Log.Write("RemoteRestorer called: RestoreFolder " + sourceUrl + " to " + destUrl);
      return Restorer.RestoreFolder(sourceUrl, destUrl, overwrite);
    }

    public bool RemoveContent(string url, string messageid, string entryid, Int64 metadataStorageID, Int64 metaDataSourceLocationID, string newTextBody, string newHtmlBody)
    {
      Log.Write("RemoteRestorer called: RemoveContent " + url);
      // The trailing false is a fixed extra argument that remote callers cannot set.
      return Restorer.RemoveContent(url, messageid, entryid, metadataStorageID, metaDataSourceLocationID, newTextBody, newHtmlBody, false);
    }

    public bool RemoveExpiredContentFromItem(ItemLocationDetails itemLocationDetails)
    {
      // Reads itemLocationDetails.url for the log before delegating, so a null argument throws
      // here.
      Log.Write("RemoteRestorer called: RemoveExpiredContentFromItem " + itemLocationDetails.url);
      return ContentRemover.RemoveExpiredContentFromItem(itemLocationDetails);
    }
    #endregion

  }


}
