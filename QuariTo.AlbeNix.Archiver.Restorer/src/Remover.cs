/*
 * Deletes one archived item. It reads the item's details, runs a metadata delete stored procedure
 * whose output parameters say what stored content to drop, and loads the data vault's storage
 * driver from a DLL to delete that content. It then adjusts the vault size.
 * DeleteItemWithAttachmentsFromArchive deletes the item with its children and every content ID
 * returned. DeleteItemFromArchive deletes only the item, and removes its content only when the
 * procedure allows it. Both return true on success; they return false when details cannot be read
 * or any step throws, reporting the error rather than rethrowing it.
 */
using System.Data;
using QuariTo.Utils;
using QuariTo.Logger;
using QuariTo.AlbeNix;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using System.IO;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
  public static class Remover
  {
    /// <summary>
    /// The out values are set to empty strings first, so they are defined even on an early false
    /// return. Once the details are read, they are filled from them.
    /// </summary>
    public static bool DeleteItemWithAttachmentsFromArchive(int metaDataSourceLocationID, out string contentID, out string location,
        out string metaDataSourceLocationTypeID, out string computerName)
    {
      DataSet readResult = null;
      long dataSize = 0;
      // -1 means no vault has been read yet, so the finally block skips the size update when the
      // details were never loaded.
      int dataVaultId = -1;
      contentID = "";
      location = "";
      computerName = "";
      metaDataSourceLocationTypeID = "";


      try
      {
        // Returns false without reporting an error when the details read fails.
        if (!DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out readResult))
        {
          return false;
        }

        ArchiverDataDetailsWrapper readItemInfo = new ArchiverDataDetailsWrapper(readResult);

        dataVaultId = readItemInfo.DataVaultID;
        contentID = readItemInfo.ContentID;
        location = readItemInfo.Location;
        computerName = readItemInfo.ComputerName;
        metaDataSourceLocationTypeID = readItemInfo.MetaDataSourceLocationTypeID;

        Log.Write("Deleting item with metaDataSourceLocationID=" + metaDataSourceLocationID + " and location=" + location);

        //delete from db
        ArchiverSProc deleteItemSProc = new ArchiverSProc();

        deleteItemSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
        deleteItemSProc.date = System.DateTime.Now;

        deleteItemSProc.COMMAND.type = XmlCommandTypeEnum.sp;
        deleteItemSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.DeleteWithChildren";

        deleteItemSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[3];


        deleteItemSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();

        deleteItemSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
        deleteItemSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
        deleteItemSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.bigint;
        deleteItemSProc.COMMAND.VARIABLE[0].length = 8;
        deleteItemSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();

        deleteItemSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();

        // Sent as "0" and read back after the call as a comma-separated list of content IDs to
        // remove from the data store.
        deleteItemSProc.COMMAND.VARIABLE[1].name = "@CONTENTIDS";
        deleteItemSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.inputoutput;
        deleteItemSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.varchar;
        deleteItemSProc.COMMAND.VARIABLE[1].length = -1;
        deleteItemSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[1].VALUE = "0";

        deleteItemSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();

        deleteItemSProc.COMMAND.VARIABLE[2].name = "@ERRORCODE";
        deleteItemSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.inputoutput;
        deleteItemSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.integer;
        deleteItemSProc.COMMAND.VARIABLE[2].length = 1;
        deleteItemSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[2].VALUE = "0";


        XmlDocument xmlResult = null;
        // Store returns the procedure's output parameters as XML. The metadata delete is stored
        // before any stored data is touched, so a later driver failure still leaves the metadata
        // deleted.
        Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), deleteItemSProc), out xmlResult);

        ReturnParameters deleteResult = new ReturnParameters(xmlResult);
        // A non-zero @ERRORCODE stops the method before any data is deleted. A non-numeric value
        // makes int.Parse throw, which is reported the same way.
        if (int.Parse(deleteResult.GetParameter("@ERRORCODE").VALUE.ToString()) != 0)
          throw new System.Exception("Failed to delete metadata for metaDataSourceLocationID=" + metaDataSourceLocationID);

        //start deleting data


        string driverName = "";
        string connectionString = "";
        if (!DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out driverName, out connectionString))
          throw new System.Exception(string.Format("Failed to get Data Storage Driver name and/or connection string (Data vault id:{0})", dataVaultId));

        // The DLL is named after the vault's driver; for example, driver name X in the
        // registry-configured folder gives folder\X.dll.
        string driverFileName = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), string.Format("{0}.dll", driverName));
        IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(driverFileName, Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);

        if (driver == null)
          throw new System.Exception(string.Format("Failed to load Data Storage Driver ({0})", driverFileName));

        //get string of contentIDs that need to be removed
        string ContentIDsString = deleteResult.GetParameter("@CONTENTIDS").VALUE.ToString();

        //parse string
        foreach (string ContentID in ContentIDsString.Split(','))
        {
          long deletedSize;
          // Each entry is trimmed; for example, "12, 15" splits into "12" and " 15", which are
          // deleted as "12" and "15". The first failure throws and stops the loop.
          if (!driver.DeleteData(connectionString, ContentID.Trim(), readItemInfo.LocationID.Trim(), readItemInfo.EncryptionID, out deletedSize))
            throw new System.Exception("Failed to delete data for contentID=" + ContentID);
          // Sizes accumulate; for example, 100 and 250 bytes give a dataSize of 350, which is
          // later subtracted from the vault.
          dataSize += deletedSize;
        }

        driver.Unload();

        //end deleting data
        return true;
      }
      catch (System.Exception e)
      {
        // Zeroing dataSize makes the finally block subtract nothing after a failure.
        dataSize = 0;
        ErrorReporting.Report(e);
      }
      finally
      {
        if (readResult != null)
        {
          readResult.Dispose();
        }
        if (dataVaultId != -1)
        {
          // Runs on both success and failure whenever a vault ID was read. The negative size
          // shrinks the vault's recorded size, for example by 350 after the example above.
          Config.AddToVaultSize(dataVaultId, -dataSize);
        }
      }
      return false;
    }

    /// <summary>
    /// Follows the same flow as DeleteItemWithAttachmentsFromArchive, but uses the Delete procedure
    /// and removes only the item's own content ID.
    /// </summary>
    public static bool DeleteItemFromArchive(int metaDataSourceLocationID, out string contentID, out string location,
        out string metaDataSourceLocationTypeID, out string computerName)
    {
      DataSet readResult = null;
      long dataSize = 0;
      int dataVaultId = -1;
      contentID = "";
      string locationAttID = "";
      location = "";
      computerName = "";
      metaDataSourceLocationTypeID = "";


      try
      {
        if (!DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out readResult))
        {
          return false;
        }

        ArchiverDataDetailsWrapper readItemInfo = new ArchiverDataDetailsWrapper(readResult);


        dataVaultId = readItemInfo.DataVaultID;
        contentID = readItemInfo.ContentID;
        location = readItemInfo.Location;
        metaDataSourceLocationTypeID = readItemInfo.MetaDataSourceLocationTypeID;
        computerName = readItemInfo.ComputerName;
        locationAttID = readItemInfo.LocationID;

        ArchiverSProc deleteItemSProc = new ArchiverSProc();

        deleteItemSProc.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
        deleteItemSProc.date = System.DateTime.Now;

        deleteItemSProc.COMMAND.type = XmlCommandTypeEnum.sp;
        deleteItemSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.Delete";

        deleteItemSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[3];


        deleteItemSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();

        deleteItemSProc.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
        deleteItemSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
        deleteItemSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.bigint;
        deleteItemSProc.COMMAND.VARIABLE[0].length = 8;
        deleteItemSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();

        deleteItemSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();

        // This output flag from the procedure decides whether the stored content may be removed;
        // when it comes back false, only the metadata is deleted.
        deleteItemSProc.COMMAND.VARIABLE[1].name = "@CANDELETEDATA";
        deleteItemSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.inputoutput;
        deleteItemSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.bit;
        deleteItemSProc.COMMAND.VARIABLE[1].length = 1;
        deleteItemSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[1].VALUE = "0";

        deleteItemSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();

        deleteItemSProc.COMMAND.VARIABLE[2].name = "@ERRORCODE";
        deleteItemSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.inputoutput;
        deleteItemSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.integer;
        deleteItemSProc.COMMAND.VARIABLE[2].length = 1;
        deleteItemSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.asciihex;
        deleteItemSProc.COMMAND.VARIABLE[2].VALUE = "0";

        XmlDocument xmlResult = null;
        Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), deleteItemSProc), out xmlResult);

        ReturnParameters deleteResult = new ReturnParameters(xmlResult);
        if (int.Parse(deleteResult.GetParameter("@ERRORCODE").VALUE.ToString()) != 0)
          throw new System.Exception("Failed to delete metadata for metaDataSourceLocationID=" + metaDataSourceLocationID);

        // bool.Parse accepts only the text true or false, ignoring case. Any other value throws,
        // and the call is reported and returns false.
        bool canDeleteData = bool.Parse(deleteResult.GetParameter("@CANDELETEDATA").VALUE);

        if (canDeleteData)
        {
          string driverName = "";
          string connectionString = "";
          if (!DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out driverName, out connectionString))
            throw new System.Exception(string.Format("Failed to get Data Storage Driver name and/or connection string (Data vault id:{0})", dataVaultId));

          string driverFileName = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), string.Format("{0}.dll", driverName));
          IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(driverFileName, Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);

          if (driver == null)
            throw new System.Exception(string.Format("Failed to load Data Storage Driver ({0})", driverFileName));


          // DeleteData writes the freed size straight into dataSize, which the finally block
          // subtracts from the vault. When the data is kept, dataSize stays 0.
          if (!driver.DeleteData(connectionString, contentID, locationAttID, readItemInfo.EncryptionID, out dataSize))
            throw new System.Exception("Failed to delete data");

          driver.Unload();


        }
        return true;
      }
      catch (System.Exception e)
      {
        dataSize = 0;
        ErrorReporting.Report(e);
      }
      finally
      {
        if (readResult != null)
        {
          readResult.Dispose();
        }
        if (dataVaultId != -1)
        {
          Config.AddToVaultSize(dataVaultId, -dataSize);
        }
      }
      return false;
    }
  }
}
