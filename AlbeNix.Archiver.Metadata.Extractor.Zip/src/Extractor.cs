/*
 * Implements a metadata extractor for .zip archives that the archiver host loads, configures and
 * calls once per item. Analyze takes an item's XML description and skips items that already carry
 * this extractor's flag. It handles items whose extension matches; the content-type list is empty,
 * so the extension alone decides. It opens the archive with any supplied password, reads the
 * archive comment and builds a stored-procedure call document that saves it. When contents
 * extraction is on, each file entry that can be decompressed is written to a temporary file and
 * described by a new XML document in the queue list, and flags are added to the metadata document.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.RemoteFileStreaming;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Resources;
using System.IO;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
  {
  /// <summary>
  /// Enabled, the single parameter and the item counter are all read from and written to
  /// Zip.Config, so they persist in the registry rather than in this instance.
  /// </summary>
  public class Extractor : IMetaExtractorComponent
    {

    #region IComponent Member

    public int Priority
    {
      get { return 0; }
    }

      #region configuration
    public bool Enabled
      {
      get
        {
        return Zip.Config.ExtractorEnabled;
        }
      set
        {
        Zip.Config.ExtractorEnabled = value;
        }
      }
    /// <summary>
    /// Registry counter that StoreAndExtractData increments once per successfully handled archive.
    /// </summary>
    public int ItemsExtracted
      {
      get
        {
        return Zip.Config.ExtractedItemsNo;
        }
      }

    public Version AssemblyVersion
      {
      get
        {
        return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }
      }

    /// <summary>
    /// Uses the last write time of the assembly file on disk, so copying or touching the file
    /// changes the reported date.
    /// </summary>
    public DateTime AssemblyDate
      {
      get
        {
        FileInfo me = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
        return me.LastWriteTime;
        }
      }

    public bool ReadOnly
      {
      get { return false; }
      }

    public int parameterCount
      {
      get { return Zip.Config.ParameterCount; }
      }

    /// <summary>
    /// Only index 0 is defined: it returns the current ExtractZipContents bool with a name and
    /// description localised for the language. Any other index yields an empty, read-only
    /// descriptor typed as Object and a null value. Index 0 matches Config.ParameterCount, which is
    /// 1.
    /// </summary>
    public object GetParameter(int index, string language, out ExtractorParam extractorParameter)
      {
      extractorParameter = new ExtractorParam();
      switch (index)
        {
        case 0:
          extractorParameter.Name = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_PARAM_0_NAME");
          extractorParameter.Description = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_PARAM_0_DESC");
          extractorParameter.Type = Type.GetType("System.Boolean");
          extractorParameter.ReadOnly = false;
          return Zip.Config.ExtractZipContents;
        }

      extractorParameter.Name = "";
      extractorParameter.Description = "";
      extractorParameter.Type = Type.GetType("System.Object");
      extractorParameter.ReadOnly = true;
      return null;
      }

    /// <summary>
    /// Index 0 accepts only a boxed bool; any other value type, and any other index, is ignored
    /// without error.
    /// </summary>
    public void SetParameter(int index, object value)
      {
      switch (index)
        {
        case 0:
          if (value is bool)
            {
            Zip.Config.ExtractZipContents = (bool)value;
            }
          break;
        }
      }
      #endregion

    public string Name
      {
      get
        {
        return Zip.Config.ExtractorName;
        }
      }

    public string Description(string language)
      {
      return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_DESCRIPTION");
      }

    /// <summary>
    /// Always empty, so isContentTypeRecognized returns false for every input and recognition
    /// depends on Extensions alone.
    /// </summary>
    public string[] ContentTypes
      {
      get
        {
        List<string> me = new List<string>();
        return me.ToArray();
        }
      }

    public string[] Extensions
      {
      get
        {
        List<string> me = new List<string>();
        me.Add(".zip");
        return me.ToArray();
        }
      }

    /// <summary>
    /// Case-insensitive suffix match, e.g. "Backup.ZIP" lowercases to "backup.zip", which ends with
    /// ".zip", so it returns true.
    /// </summary>
    public bool isExtensionRecognized(string filename)
      {
      foreach (string realExtension in Extensions)
        {
        if (filename.ToLower().EndsWith(realExtension.ToLower()) == true)
          return true;
        }
      return false;
      }

    /// <summary>
    /// A null content type returns false before any comparison is made.
    /// </summary>
    public bool isContentTypeRecognized(string contenttype)
      {
      if (contenttype == null)
        return false;

      foreach (string realContentType in ContentTypes)
        {
        if (contenttype.ToLower().Equals(realContentType.ToLower()))
          return true;
        }
      return false;
      }

    public MetaExtractorSendToQueueEnum ResendToQueue
      {
      get { return MetaExtractorSendToQueueEnum.ALLWAYS; }
      }

    /// <summary>
    /// Only SQL_INSTALLATION mode does work. It records the driver type that Config's procedure and
    /// view name properties switch on, and registers the extractor. When regRunSQLScriptsOnStartup
    /// is 1 (the default), it also returns the install XML. Any exception gives false. Other modes
    /// return true with a null xmlLoadData.
    /// </summary>
    public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
      {
      // The second license key is assigned only if assigning the first one throws.
      try
        {
        Xceed.Zip.Licenser.LicenseKey = "XCEED-LICENSE-KEY-1"; // add the Xceed license
        }
      catch
        {
        Xceed.Zip.Licenser.LicenseKey = "XCEED-LICENSE-KEY-2"; // add the Xceed license
        }
      xmlLoadData = null;
      try
        {
        if (loadMode == ComponentLoadMode.SQL_INSTALLATION)
          {
          Zip.Config.StorageDriverType = driverType;
          Install.RegisterExtractor();
          if (RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
            xmlLoadData = Install.GetXmlLoadData(driverType);
          }
        }
      catch (Exception)
        {
        return false;
        }
      return true;
      }

    /// <summary>
    /// Does nothing but return an empty document and true.
    /// </summary>
    public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
      {
      xmlLoadData = new XmlDocument();
      return true;
      }

    public bool Unload()
      {
      return true;
      }

    /// <summary>
    /// Synchronized locks on the instance, so concurrent Analyze calls on one extractor run one at
    /// a time, including the read-then-write of the item counter.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public MetaExtractorResult Analyze(XmlDocument xmlData, out XmlDocument xmlMetaData, out List<XmlDocument> listQueue)
      {
      // Returned unchanged when the extractor flag is already present, when there is no
      // ArchiverData element, or when the extension is not recognised. In those cases xmlMetaData
      // and listQueue stay null.
      MetaExtractorResult me = MetaExtractorResult.COULD_NOT_PREPROCESS_ITEM;
      ArchiverData objArchiverData = null;
      Boolean fileExists = false;
      xmlMetaData = null;
      listQueue = null;

        // ---- distribution_options ---- (following options need to be turned off (default on) when processing data for distribution_options)
      try
      {
        if (ArchiverFlags.Exists(xmlData))
          {
          ArchiverFlags objFlags = new ArchiverFlags(xmlData);
          // SetMetadataFlags sets this same flag on every processed item, so an item sent back
          // through the queue with it is skipped and not extracted twice.
          if (objFlags.FlagExists(Zip.Config.ExtractorFlagName))
            {
            return me;
            }
          }
        // ---- distribution_options ---- until here

        if (ArchiverData.Exists(xmlData))
          {
          objArchiverData = new ArchiverData(xmlData);
          string localFilePath = objArchiverData.LocalDataPath;
          // Captured before processing so the catch block can decide whether a debug copy of the
          // file is possible.
          fileExists = File.Exists(localFilePath);
          ArchiverDataStorage objArchiverStorage = new ArchiverDataStorage(xmlData);
          ArchiverMetadataStorage objMetadataStorage = new ArchiverMetadataStorage(xmlData);
          LicenseInformation objLicenseInformation = new LicenseInformation(xmlData);

          if (isContentTypeRecognized(objArchiverData.contenttype) || isExtensionRecognized(objArchiverData.extension))
            {
            me = StoreAndExtractData(xmlData, objArchiverData, localFilePath, fileExists, objMetadataStorage, out xmlMetaData, objArchiverStorage, objLicenseInformation, ref listQueue);
            }
          }
        }
      catch (Exception ex)
        {

        ErrorReporting.Report(ErrorCodeEnum.METADATA_EXTRACTOR_ERROR, ex);
        ErrorReporting.ReportProcessError(Zip.Config.ExtractorName, Constants.ERR_META_EXTR, ex.Message, ex.StackTrace, xmlData);

        // Any exception escaping extraction is reported to both error channels and turned into
        // this result, so Analyze itself does not throw.
        me = MetaExtractorResult.FAILED_TO_PROCESS_ITEM;

        try
          {
          // When the Debug registry value is 1, the failing file is copied into Config.DebugFolder
          // for inspection. Errors from the copy are swallowed so the FAILED result is still
          // returned.
          if (fileExists && 
              Zip.Config.Debug &&
              objArchiverData != null)
            File.Copy(objArchiverData.LocalDataPath, Path.Combine(Zip.Config.DebugFolder, TmpPath.GetFileName(objArchiverData.LocalDataPath, true)));
          }
        catch
          { }
        }

      return me;
      }

      /// <summary>
      /// A missing file is reported and logged, but processing goes on with an empty password and
      /// comment, so a comment row is still built. Every path that does not throw returns OK.
      /// </summary>
      private MetaExtractorResult StoreAndExtractData(
        XmlDocument xmlData, 
        ArchiverData objArchiverData,
        string filePath,
        bool fileExists,
        ArchiverMetadataStorage objMetadataStorage, 
        out XmlDocument xmlMetaData, 
        ArchiverDataStorage objArchiverStorage,
        LicenseInformation objLicenseInformation,
        ref List<XmlDocument> listQueue)
        {
        MetaExtractorResult me;
        ZipFile zip = null;
        String password = "";
        String comment = "";

        if (fileExists)
          {
          zip = SetPasswordAndGetComment(xmlData, filePath, ref password, ref comment);
          }
        else
          {
          ErrorReporting.Report(ErrorCodeEnum.FILE_NOT_FOUND, new Exception("File " + filePath + " does not exist!"));
          QuariTo.Logger.Log.Write("Metadata Extractor failed! File not found:" + filePath);
          }
        
        // create the storage document
        xmlMetaData = StoreToZipTable(comment, objMetadataStorage);
        // The full, untruncated comment is passed through the configured content filter and stored
        // as full-text headers in the same metadata document.
        QuariTo.Utils.XmlClassUtils.StoreFullTextHeaders(Name, objMetadataStorage.metadatastorageid, FullTextContentFilterUtils.Process(comment, Zip.Config.ContentFilter), ref xmlMetaData);

          // store the zip contents
        if (Zip.Config.ExtractZipContents)
          ExtractZipContents(xmlData, objArchiverData, objArchiverStorage, objMetadataStorage, objLicenseInformation, ref xmlMetaData, ref listQueue, password, zip);

          // do last - since it counts processed items
        Zip.Config.ExtractedItemsNo++;

        me = MetaExtractorResult.OK;

        return me;
        }

      /// <summary>
      /// Builds, but does not run, a serialised call to the zip store procedure with four
      /// parameters: the metadata storage id in, the comment in, the new zip id out and an error
      /// code out, whose values start at "0".
      /// </summary>
      private static XmlDocument StoreToZipTable(string comment, ArchiverMetadataStorage objMetadataStorage)
        {
        XmlDocument xmlZipTable;
        ArchiverSProc objZipSProc = new ArchiverSProc();
        objZipSProc.component = Assembly.GetExecutingAssembly().FullName;
        objZipSProc.date = DateTime.Now;
        objZipSProc.COMMAND.type = XmlCommandTypeEnum.SPROC;
        objZipSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.Zip.Store";
        objZipSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];
        objZipSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
        objZipSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
        objZipSProc.COMMAND.VARIABLE[0].length = 8;
        objZipSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.NONE;
        objZipSProc.COMMAND.VARIABLE[0].VALUE = objMetadataStorage.metadatastorageid.ToString();
        objZipSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.INTEGER;
        objZipSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;

        objZipSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
        objZipSProc.COMMAND.VARIABLE[1].name = "@COMMENT";
        objZipSProc.COMMAND.VARIABLE[1].length = 450;
        objZipSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.NONE;
        // Matches the declared length of 450, e.g. a 600-character comment keeps only its first
        // 450 characters here.
        objZipSProc.COMMAND.VARIABLE[1].VALUE = (comment.Length > 450) ? comment.Substring(0, 450) : comment;
        objZipSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.NVARCHAR;
        objZipSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;

        objZipSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
        objZipSProc.COMMAND.VARIABLE[2].name = "@ZIPID";
        objZipSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.OUT;
        objZipSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.INTEGER;
        objZipSProc.COMMAND.VARIABLE[2].length = 8;
        objZipSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.NONE;
        objZipSProc.COMMAND.VARIABLE[2].VALUE = "0";

          // end the sproc call with an error code.. to know if the sql server expects errors..
        objZipSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
        objZipSProc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
        objZipSProc.COMMAND.VARIABLE[3].length = 0;
        objZipSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.NONE;
        objZipSProc.COMMAND.VARIABLE[3].VALUE = "0";
        objZipSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.INT;
        objZipSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.OUT;

        xmlZipTable = XMLExImp.ToDocument(typeof(ArchiverSProc), objZipSProc);
        return xmlZipTable;
        }

      /// <summary>
      /// The password comes from an ArchiverPassword element or is empty, and is set on the archive
      /// only when non-empty. Exceptions are reported and swallowed. The returned archive is null
      /// if the constructor threw, while password may already have been filled in through the ref
      /// parameter.
      /// </summary>
      private static ZipFile SetPasswordAndGetComment(XmlDocument xmlData, String filePath, ref String password, ref String comment)
        {
        ZipFile zip = null;

        try
          {
          password = (ArchiverPassword.Exists(xmlData) == true) ? new ArchiverPassword(xmlData).password : "";

          zip = new ZipFile(filePath);

          if (password.Length > 0)
            zip.Password = password;

          comment = zip.ZipFileComment;
          }
        catch (Exception ex)
          { 
          ErrorReporting.Report(ErrorCodeEnum.METADATA_EXTRACTOR_ERROR, ex);
          ErrorReporting.ReportProcessError(Zip.Config.ExtractorName, Constants.ERR_META_EXTR, ex.Message, ex.StackTrace, xmlData);
          }

        return zip;
        }

      /// <summary>
      /// Walks the entries; only file entries that can be decompressed produce queue documents.
      /// listQueue is created lazily, so it stays null when no entry qualifies. Flags are reapplied
      /// to the metadata document on each pass of the loop. The result is true only if at least one
      /// entry was queued.
      /// </summary>
      private bool ExtractZipContents(XmlDocument xmlData, ArchiverData objArchiverData, ArchiverDataStorage objArchiverStorage, ArchiverMetadataStorage objMetadataStorage, LicenseInformation objLicenseInformation, ref XmlDocument xmlMetaData, ref List<XmlDocument> listQueue, String password, ZipFile zip)
        {
        Boolean output = false;

        // An archive with no entries gets no flags and no queue documents.
        if (zip.Count > 0)
          {
          try
            {
            foreach (ZipEntry ze in zip)
              {
              if ((ze.IsFile) && ze.CanDecompress)
                {
                if (listQueue == null)
                  listQueue = new List<XmlDocument>();

                listQueue.Add(ExtractZipContent(zip, ze, objMetadataStorage, objArchiverData, objArchiverStorage, objLicenseInformation, out output));
                }
              xmlMetaData = SetMetadataFlags(objMetadataStorage, xmlData, xmlMetaData, password, Name);
              }
            }
          catch (ZipException ex)
            {
              // if we try to read an encrypted stream and the archiver has not been sent a password - ex.Message will read the following:
            if (ex.Message.Equals("No password available for encrypted stream"))
              {
              // The loop stops at the first entry that needs a password. Documents queued before
              // it stay in listQueue, and the NOPASSWORD flag is recorded in the metadata
              // document.
              XmlClassUtils.SetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData);
              }
            else
              {
              // Other zip errors propagate to Analyze, which reports them and returns
              // FAILED_TO_PROCESS_ITEM.
              throw ex;
              }
            }
          catch (Exception ex)
            {
            throw ex;
            }
          }
      return output;
      }

      /// <summary>
      /// If the incoming item carried NOPASSWORD, for example an item resubmitted with a password,
      /// that flag is cleared. PASSWORD is set when a password was used. The extractor's own flag
      /// is always set, and Analyze checks it to skip the item later.
      /// </summary>
      private static XmlDocument SetMetadataFlags(ArchiverMetadataStorage objMetadataStorage, XmlDocument xmlData, XmlDocument xmlMetaData, string password, string name)
        {
        if (ArchiverFlags.Exists(xmlData))
          {
          ArchiverFlags objFlags = new ArchiverFlags(xmlData);
          if (objFlags.FlagExists(Constants.MetadataStorageFlag_NOPASSWORD)) // remove the flag NO_PASSWORD if it exists....
            XmlClassUtils.UnsetFlag(name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData);
          }

        if (password.Length > 0)
          XmlClassUtils.SetFlag(name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_PASSWORD, ref xmlMetaData);

        XmlClassUtils.SetFlag(name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Zip.Config.ExtractorFlagName, ref xmlMetaData); // set the flag with the name of the extractor that created this stream

        return xmlMetaData;
        }
      /// <summary>
      /// Copies the entry into a unique file under the registry data path, or the system temp path
      /// by default. It describes that file as a new item on this machine, tied to the parent
      /// through belongsto (the parent's metadata id) and the copied entryid. The content id is a
      /// hash of the copied file.
      /// </summary>
      private static XmlDocument ExtractZipContent(ZipFile zip, ZipEntry ze, ArchiverMetadataStorage objMetadataStorage, ArchiverData objArchiverData, ArchiverDataStorage objArchiverStorage, LicenseInformation objLicenseInformation, out Boolean output)
        {
        XmlDocument result = null;
        ArchiverData objNewArchiverData = new ArchiverData();
        objNewArchiverData.name = TmpPath.GetFileName(ze.Name, false).Trim();
        objNewArchiverData.extension = TmpPath.GetExtension(ze.Name);

          string saveTo = TmpPath.GetUniqueFile(RegistryAccess.GetPPAString(Constants.regDataPath, Path.GetTempPath()), objNewArchiverData.extension);
          StreamUtils.CopyNoPosReset(zip.GetInputStream(ze), File.OpenWrite(saveTo), true, true);
            objNewArchiverData.AddDataReference(System.Environment.MachineName, Server.port, saveTo, false);
          objNewArchiverData.belongsto = objMetadataStorage.metadataid;
          objNewArchiverData.contentid = MD5.optimizedHash(saveTo);
          objNewArchiverData.entryid = objArchiverData.entryid;

        String contentType;
        // The content type is looked up from the entry name in the registry; when no mapping
        // exists, "unknown" is stored.
        if (RegistryAccess.GetFileContentType(ze.Name, out contentType))
          objNewArchiverData.contenttype = contentType;
        else
          objNewArchiverData.contenttype = "unknown";
        // Entries whose timestamp year is 1900 or earlier, such as unset DOS dates, fall back to
        // the parent item's created and modified dates.
        objNewArchiverData.datecreated = ze.DateTime.Year > 1900 ? ze.DateTime : objArchiverData.datecreated;
        objNewArchiverData.datemodified = ze.DateTime.Year > 1900 ? ze.DateTime : objArchiverData.datemodified;
        objNewArchiverData.encoding = objArchiverData.encoding;
        objNewArchiverData.location = objArchiverData.location;
        objNewArchiverData.locationtype = objArchiverData.locationtype;
        objNewArchiverData.managerGuid = objArchiverData.managerGuid;
        objNewArchiverData.type = objArchiverData.type;
        objNewArchiverData.userGuid = objArchiverData.userGuid;
        objNewArchiverData.doNotStoreOriginalData = false;

        result = XMLExImp.ToDocument(typeof(ArchiverData), objNewArchiverData);

        ArchiverDataStorage objStorage = new ArchiverDataStorage();
        objStorage.compressionMethod = objArchiverStorage.compressionMethod;
        objStorage.encryptionMethod = objArchiverStorage.encryptionMethod;
        // Nodes serialised separately must be imported into result before they can be appended.
        // Only compression and encryption methods are carried over into the new storage element.
        result.DocumentElement.AppendChild(result.ImportNode(XMLExImp.ToNode(typeof(ArchiverDataStorage), objStorage), true));

        LicenseInformation objLicense = new LicenseInformation();
        objLicense.AgentType = objLicenseInformation.AgentType;
        objLicense.ID = objLicenseInformation.ID;
        objLicense.INSTALLATION_DATE = objLicenseInformation.INSTALLATION_DATE;
        objLicense.SERIAL = objLicenseInformation.SERIAL;
        result.DocumentElement.AppendChild(result.ImportNode(XMLExImp.ToNode(typeof(LicenseInformation), objLicense), true));
        // Set to true whenever this point is reached, so the flag only shows that a document was
        // built.
        output = true;

        return result;
        }
    }
    #endregion
  }
