/*
 * Periodically purges expired archive items in three passes run on a background worker thread:
 * stubbing message content, removing messages from the Information Store, then deleting or
 * flagging their archive metadata. Timer ticks and change events from Active Directory monitors
 * both go through StartRemovalThread. It starts at most one worker at a time, and only while the
 * timer is enabled. The constructor leaves the timer disabled, so Start must be called before any
 * trigger has effect, and Stop disables it again. Each pass gets its item list by sending an
 * XML-encoded stored-procedure command through the configured metadata driver.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using QuariTo.Utils;
using System.IO;
using System.Data;
using System.Messaging;
using QuariTo.Logger;
using System.DirectoryServices;
using QuariTo.AlbeNix.Archiver.Restorer.Classes;
using QuariTo.AlbeNix.Archiver.XML;
using System.Configuration;
using System.Threading;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
  public class ContentRemover
  {
    /// <summary>
    /// Drives the periodic passes. Its Enabled flag is also the on/off switch that
    /// StartRemovalThread checks for both timer and Active Directory triggers.
    /// </summary>
    private readonly System.Timers.Timer RemoverTimer = new System.Timers.Timer();
    /// <summary>
    /// Holds the last worker started, so that a new trigger can be dropped while that worker is
    /// still alive and so that Stop can reach it.
    /// </summary>
    private Thread workerThread;
    /// <summary>
    /// Mirrors the timer state; the private setter means only Start and Stop switch it.
    /// </summary>
    public bool Enabled
    {
      get { return RemoverTimer.Enabled; }
      private set { RemoverTimer.Enabled = value; }
    }

    private List<ADObjectMonitor> adMonitors = new List<ADObjectMonitor>();
    public ContentRemover()
    {
      ADObjectMonitor Monitor = null;
      //Setup monitors for an archiver object found in Active Directory

      foreach (DirectoryEntry de in ADAccess.AllArchivers)
      {
        // Each archiver, IS service and FS service entry gets a monitor whose change event starts
        // a removal run, so a directory change can trigger a pass without waiting for the next
        // interval.
        Monitor = new ADObjectMonitor(de);
        Monitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
      }

      //Setup monitor for an IS Service object found in Active Directory
      foreach (DirectoryEntry de in ADAccess.AllISServices)
      {
        Monitor = new ADObjectMonitor(de);
        Monitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
      }

      //Setup monitor for an FS Service object found in Active Directory
      foreach (DirectoryEntry de in ADAccess.AllFSServices)
      {
        Monitor = new ADObjectMonitor(de);
        Monitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
      }



      //Make sure we dont attempt to run until we are all setup
      RemoverTimer.Enabled = false;

      //Setup remover that checks for expired messages every 'x' minutes
      RemoverTimer.Elapsed += new ElapsedEventHandler(RemoverTimer_Elapsed);

      //interval in minutes is read from registry, default 90
      Int32 loginterval = RegistryAccess.GetPPAInt("ContentRemoverInterval", 90);
      // Converts whole minutes to milliseconds; for example, the default 90 gives 90 × 60,000 =
      // 5,400,000 ms.
      RemoverTimer.Interval = new TimeSpan(0, loginterval, 0).TotalMilliseconds;
    }

    /// <summary>
    /// Raised on each interval. It only hands off to StartRemovalThread, which drops the tick if
    /// the previous run is still going.
    /// </summary>
    private void RemoverTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
      StartRemovalThread();
    }

    /// <summary>
    /// Starts removal thread 
    /// </summary>
    void adMonitor_ObjectChanged(object sender, EventArgs e)
    {
      StartRemovalThread();
    }

    /// <summary>
    /// Starts workerthread for content removing 
    /// </summary>
    public void StartRemovalThread()
    {
      //Starts removal thread only if remover enabled and worker thread not running
      if (RemoverTimer.Enabled)
      {
        // A trigger arriving while a run is in progress is dropped rather than queued. The next
        // timer tick or directory change starts a fresh pass over whatever the queries then
        // return.
        if ((workerThread != null) && workerThread.IsAlive)
          return;

        // Runs the static three-pass routine, so the worker touches no instance state.
        workerThread = new Thread(new ThreadStart(ContentRemover.RemoveAllExpiredItems));
        workerThread.Start();
      }
    }

    /// <summary>
    /// Starts remover timer
    /// </summary>
    public void Start()
    {
      Log.Write("Starting ContentRemover...");

      
      // Enabling the timer starts the interval countdown. The first pass happens after one full
      // interval, or earlier if a directory change arrives.
      Enabled = true;

      Log.Write("ContentRemover started");
    }

    /// <summary>
    /// Stops remover timer
    /// </summary>
    public void Stop()
    {
      Log.Write("Stoppng ContentRemover...");

      try
      {
        if ((workerThread != null) && workerThread.IsAlive)
        {
          Log.Write("Killing worker thread...");

          workerThread.Abort();
        }
      }
      catch { }

      // Turning the timer off also makes StartRemovalThread ignore later directory-change events,
      // since both trigger paths check the same flag.
      Enabled = false;

      Log.Write("ContentRemover stopped");
    }

    /// <summary>
    /// Removes text and html content from expired messages
    /// </summary>
    public static void RemoveExpiredContent()
    {
      Log.Write("Removing expired content...");

      DataSet itemList = null;
      // The item list comes from the GetExpiredAgent1Items procedure. A failing query throws
      // rather than returning false, and RemoveAllExpiredItems reports it.
      if (!GetExpiredAgent1ItemList(out itemList))
        return;

      if (itemList != null)
      {
        // Stubbing needs the web interface path; when none is configured, the whole batch is
        // skipped for this run.
        if (string.IsNullOrEmpty(CommonFunctions.WebInterfacePath))
        {
          Log.Write("No installed WebInterface found. Messages stubbing skipped...");
          return;
        }

        // Only the first table of the result is used; its row count is the batch size.
        Log.Write("Messages to stub: " + itemList.Tables[0].Rows.Count);

        CommonFunctions.RemoveMessageContent(itemList);

        itemList.Dispose();
      }
    }

    /// <summary>
    /// Removes text and html content from a single message
    /// </summary>
    public static bool RemoveExpiredContentFromItem(ItemLocationDetails itemLocationDetails)
    {
      Log.Write("Removing expired content from item...");

      // Returns false so a caller, including a remote one, can tell that no stubbing took place.
      if (string.IsNullOrEmpty(CommonFunctions.WebInterfacePath))
      {
        Log.Write("No installed WebInterface found. Messages stubbing skipped...");
        return false;
      }

      Log.Write("One Message to stub: ");
      return CommonFunctions.RemoveMessageContentFromItem(itemLocationDetails);
    }

    /// <summary>
    /// Removes expired messages from Information Store
    /// </summary>
    public static void RemoveExpiredEntriesFromStore()
    {
      Log.Write("Removing expired messages from Information Store...");

      DataSet itemList = null;
      if (!GetExpiredAgent2ItemList(out itemList))
        return;

      if (itemList != null)
      {
        Log.Write("Messages to remove: " + itemList.Tables[0].Rows.Count);

        foreach (DataRow row in itemList.Tables[0].Rows)
        {
          // The cast unboxes the column value, so metaDataSourceLocationID must come back as a
          // 64-bit integer. Otherwise the cast throws, and the remaining rows of this pass are
          // abandoned to RemoveAllExpiredItems' handler.
          ItemLocationDetails locationDetails = Restorer.GetLocationDetails((Int64)row["metaDataSourceLocationID"]);

          // Items with both an entry ID and a URL are deleted through the restorer. Items lacking
          // them but having a non-zero location ID only get their ISREM flag set in metadata. Rows
          // with neither are left alone.
          if (locationDetails.entryID != null && !string.IsNullOrEmpty(locationDetails.url))
          {
            Log.Write("Removing message: " + locationDetails.url);

            bool confirmationSet = false;
            if (!Restorer.RemoveItem(locationDetails.url, locationDetails.entryID, locationDetails.metaDataStorageID, locationDetails.metaDataSourceLocationID, out confirmationSet))
            {
              // confirmationSet tells a deliberate skip apart from a real failure; in both cases
              // the loop moves on to the next row.
              if (confirmationSet)
                Log.Write("Exchange Agent has confirmation flag set, skipping.");
              else
                Log.Write("Failed to remove message.");
            }
          }
          else if (locationDetails.metaDataSourceLocationID != 0)
          {
            Flags.SetISREMFlag(locationDetails.metaDataStorageID, locationDetails.metaDataSourceLocationID);
          }
        }
        itemList.Dispose();
      }
    }

    /// <summary>
    /// Deletes expired entries from Archiver metadata or marks them for deletion when confirmation is required
    /// </summary>
    public static void RemoveExpiredEntriesFromArchive()
    {
      // With confirmation off, expired metadata and the stored data behind it are deleted right
      // away. With it on, items are only flagged MARK_ARDEL by a stored procedure, and nothing is
      // deleted here.
      if (!Config.ArchiverExpirySelection.DeleteItem.Confirm)
      {
        Log.Write("Removing expired entries from Archiver MetaData...");
        // Both branches limit the work to this archiver's own Active Directory distinguished name.
        DeleteExpiredItems(ADAccess.MyDistinguishedName);
        return;
      }

      Log.Write("Setting flag MARK_ARDEL for expired entries from Archiver MetaData...");
      SetDeleteFlagForExpiredItems(ADAccess.MyDistinguishedName);
    }

    #region private staff
    private bool RemoveExpiredItem(ItemLocationDetails itemLocationDetails)
    {
      try
      {
        return RemoveExpiredContentFromItem(itemLocationDetails);
      }
      catch (Exception e)
      {
        ErrorReporting.Report(ErrorCodeEnum.ContentRemoverGeneralError, e, "Error stubing messages");
      }
      return false;
    }

    /// <summary>
    /// Work each item one at a time
    /// </summary>
    private static void RemoveAllExpiredItems()
    {
      //remove text and html content from messages.  
      try
      {
        // Each pass has its own try/catch, so a failure in one is reported and the later passes
        // still run. The order is stubbing, then Information Store removal, then archive metadata.
        RemoveExpiredContent();
      }
      catch (Exception e)
      {
        ErrorReporting.Report(ErrorCodeEnum.ContentRemoverGeneralError, e, "Error stubing messages");
      }

      //remove expired messages from information store for Agent2
      try
      {
        RemoveExpiredEntriesFromStore();
      }
      catch (Exception e)
      {
        ErrorReporting.Report(ErrorCodeEnum.ContentRemoverGeneralError, e, "Error removing messages from Information Store");
      }


      //delete or mark expired entries in Archiver metadata
      try
      {
        RemoveExpiredEntriesFromArchive();
      }
      catch (Exception e)
      {
        ErrorReporting.Report(ErrorCodeEnum.ContentRemoverGeneralError, e, "Error removing items from Archiver Metadata");
      }
    }

    /// <summary>
    /// Gets the list of expired items of the given archiver
    /// </summary>
    private static bool GetExpiredItemList(string archiver, bool filterForMarkedItems, out DataSet dsExpiredItems)
    {
      Log.Write("Getting Expired Items list...");

      // Builds an XML stored-procedure request: a command of type sp named after the procedure,
      // plus one Variable entry per parameter giving its name, direction, SQL type, length and
      // value encoding.
      ArchiverSProc itemListSProc = new ArchiverSProc();

      itemListSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
      itemListSProc.date = System.DateTime.Now;

      itemListSProc.COMMAND.type = XmlCommandTypeEnum.sp;
      itemListSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetExpiredItemsByArchiver";

      itemListSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[2];

      itemListSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();

      itemListSProc.COMMAND.VARIABLE[0].name = "@ARCHIVERPATH";
      itemListSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
      itemListSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.varchar;
      // The declared length follows the archiver string; for example, a 40-character distinguished
      // name is sent as a varchar of length 40.
      itemListSProc.COMMAND.VARIABLE[0].length = archiver.Length;
      itemListSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.asciihex;
      itemListSProc.COMMAND.VARIABLE[0].VALUE = archiver;


      itemListSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();

      itemListSProc.COMMAND.VARIABLE[1].name = "@FILTERMARKED";
      itemListSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
      itemListSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.varchar;
      itemListSProc.COMMAND.VARIABLE[1].length = 1;
      itemListSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.asciihex;
      // The bool is sent as one character: false gives "0" and true gives "1". DeleteExpiredItems
      // passes false.
      itemListSProc.COMMAND.VARIABLE[1].VALUE = Convert.ToInt32(filterForMarkedItems).ToString();

      // Query fills dsExpiredItems and reports success. A failure becomes an exception, so this
      // method either returns true or throws.
      if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), itemListSProc), out dsExpiredItems))
        throw new Exception(string.Format("Failed to run {0}", itemListSProc.COMMAND.name));



      return true;
    }
    private static bool GetExpiredItemList(out DataSet dsExpiredItems)
    {
      Log.Write("Getting Expired Items list...");

      ArchiverSProc itemListSProc = new ArchiverSProc();

      itemListSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
      itemListSProc.date = System.DateTime.Now;

      itemListSProc.COMMAND.type = XmlCommandTypeEnum.sp;
      itemListSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetExpiredItems";

      itemListSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[0];

      if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), itemListSProc), out dsExpiredItems))
        throw new Exception(string.Format("Failed to run {0}", itemListSProc.COMMAND.name));

      return true;
    }

    /// <summary>
    /// Gets the list of items whose content needs to be removed 
    /// </summary>
    private static bool GetExpiredAgent1ItemList(out DataSet dsExpiredItems)
    {
      Log.Write("Getting Expired Agent1 Items list...");

      ArchiverSProc itemListSProc = new ArchiverSProc();

      itemListSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
      itemListSProc.date = System.DateTime.Now;

      itemListSProc.COMMAND.type = XmlCommandTypeEnum.sp;
      itemListSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetExpiredAgent1Items";

      // An empty variable array runs the procedure with no parameters, so this call does not
      // narrow the result to this archiver.
      itemListSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[0];

      if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), itemListSProc), out dsExpiredItems))
        throw new Exception(string.Format("Failed to run {0}", itemListSProc.COMMAND.name));

      return true;
    }

    /// <summary>
    /// Gets the list of items from Information Store that need to be removed 
    /// </summary>
    private static bool GetExpiredAgent2ItemList(out DataSet dsExpiredItems)
    {
      Log.Write("Getting Expired Agent2 Items list...");

      ArchiverSProc itemListSProc = new ArchiverSProc();

      itemListSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
      itemListSProc.date = System.DateTime.Now;

      itemListSProc.COMMAND.type = XmlCommandTypeEnum.sp;
      itemListSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetExpiredAgent2Items";

      itemListSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[0];

      if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), itemListSProc), out dsExpiredItems))
        throw new Exception(string.Format("Failed to run {0}", itemListSProc.COMMAND.name));

      return true;
    }

    #region deleting rows and flags from Metadata based on archiver path
    private static bool DeleteExpiredItems(string archiver)
    {
      Log.Write("Deleting expired items from Metadata by " + archiver);

      DataSet itemList = null;
      // Passes false for @FILTERMARKED, which is sent as "0".
      if (!GetExpiredItemList(archiver, false, out itemList))
        return false;

      if (itemList != null)
      {
        Log.Write("Items to remove from archiver: " + itemList.Tables[0].Rows.Count);

        foreach (DataRow row in itemList.Tables[0].Rows)
        {
          // Narrowed to int because the Remover methods take an int. A value outside the Int32
          // range throws OverflowException, which ends this pass in RemoveAllExpiredItems'
          // handler.
          Int32 id = Convert.ToInt32(row["metaDataSourceLocationID"]);

          //delete item subroutine
          String contentID;
          String location;
          String metaDataSourceLocationTypeID;
          String computerName;
          // Deletes the item's metadata with its children, plus every content ID the procedure
          // reports. Errors are reported inside Remover, and the loop continues with the next row.
          Remover.DeleteItemWithAttachmentsFromArchive(id, out contentID, out location, out metaDataSourceLocationTypeID, out computerName);
        }
        itemList.Dispose();
      }
      return true;
    }
    private static bool SetDeleteFlagForExpiredItems(string archiver)
    {
      Log.Write("Setting flag for expired items from Metadata by " + archiver);

      ArchiverSProc deleteItemsFlagSProc = new ArchiverSProc();

      deleteItemsFlagSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
      deleteItemsFlagSProc.date = System.DateTime.Now;

      deleteItemsFlagSProc.COMMAND.type = XmlCommandTypeEnum.sp;
      // One stored procedure flags all of this archiver's expired items in a single call, unlike
      // the delete path, which goes row by row.
      deleteItemsFlagSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.SetDeleteFlagForExpiredItemsByArchiver";

      deleteItemsFlagSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];


      deleteItemsFlagSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();

      deleteItemsFlagSProc.COMMAND.VARIABLE[0].name = "@ARCHIVER";
      deleteItemsFlagSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
      deleteItemsFlagSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.varchar;
      deleteItemsFlagSProc.COMMAND.VARIABLE[0].length = archiver.Length;
      deleteItemsFlagSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.asciihex;
      deleteItemsFlagSProc.COMMAND.VARIABLE[0].VALUE = archiver;

      DataSet deleteItemsFlagResult;
      // Only the success flag is checked; a failure throws, as in the list queries.
      if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), deleteItemsFlagSProc), out deleteItemsFlagResult))
        throw new Exception(string.Format("Failed to run {0}", deleteItemsFlagSProc.COMMAND.name));

      return true;
    }
    #endregion
    #endregion
  }
}
