// ############################################################################
//  MsOffice-Dokumenten MetaData Extractor-Plugin für Archiver
// ############################################################################
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;

using AlbeNix.Archiver.Metadata.Extractor.Office;
// ############################################################################
namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
   /// <summary>
   /// offic extractor class implementation
   /// </summary>
   public class Extractor : IMetaExtractorComponent, IComponent, IConfiguration
   {
      private string[] _OfficeContentTypes;
      private string[] _TxtContentTypes;
      private string[] _OfficeExtensions;
      private string[] _TxtExtensions;
      
      /// <summary>
      /// interface definition: IComponent
      /// </summary>
      #region IComponent Member

      /// <summary>
      /// Gets the processing priority of the component
      /// -2 Should process early (right after the task execution)
      /// -1 Should process early, but after task creation (always true at the moment)
      ///  0 Default
      ///  1 Should process late
      ///  2 Should process late, after finishing the task
      /// not used for extractor at the moment
      /// </summary>
      public Int32 Priority
      {
         get { return 0; }
      }

      /// <summary>
      /// Gets or sets the activity status of the component
      /// </summary>
      public Boolean Enabled
      {
         // The enabled state lives in Office.Config, not in this instance.
         get { return Office.Config.ExtractorEnabled; }
         set { Office.Config.ExtractorEnabled = value; }
      }

      /// <summary>
      /// Returns false if component can change its own configuration, otherwise true (Enabled attribute excluded)
      /// </summary>
      public Boolean ReadOnly
      {
         get { return false; }
      }

      /// <summary>
      /// Gets the number of items the component has processed after archiver 
      /// start, regardless of success or failure of the processing itself
      /// </summary>
      public Int32 ItemsExtracted
      {
         // This value is incremented once for each document that StoreAndExtractData finishes.
         get { return Office.Config.ExtractedItemsNo; }
      }

      /// <summary>
      /// Gets a version as major, minor, build and revsion number
      /// </summary>
      public Version AssemblyVersion
      {
         get
         {
            return Assembly.GetExecutingAssembly().GetName().Version;
         }
      }

      /// <summary>
      /// Gets a UTC of the last modification of the component
      /// </summary>
      public DateTime AssemblyDate
      {
         get
         {
            FileInfo cFileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
            return cFileInfo.LastWriteTime;
         }
      }
      #endregion

      /// <summary>
      /// interface definition: IConfigurable
      /// </summary>
      #region IConfiguration Members

      /// <summary>
      /// Gets the number of exposed configuration parameters
      /// </summary>
      public Int32 parameterCount
      {
         get { return Office.Config.ParameterCount; }
      }

      /// <summary>
      /// Gets the value and the description of a configuration parameter
      /// </summary>
      /// <param name="index">index</param>
      /// <param name="language">language</param>
      /// <param name="extractorParameter">extractor parameter</param>
      /// <returns>object converted to dataType, or null, if failed</returns>
      public Object GetParameter(Int32 index, String language, out ExtractorParam extractorParameter)
      {
         extractorParameter = new ExtractorParam();

         // Index 0, the timeout, is the only parameter this component exposes.
         switch (index)
         {
            case 0:
               extractorParameter.Name = ResourceUtils.GetString("PARAM_TIMEOUT");
               extractorParameter.Description = ResourceUtils.GetString("PARAM_TIMEOUT_DETAIL");
               extractorParameter.Type = Type.GetType("System.Int32");
               extractorParameter.ReadOnly = true;
               return (Int32)Office.Config.ExtractTimeout.TotalMinutes;
         }

         // For an unknown index the caller gets an empty read-only descriptor of type Object and a
         // null value.
         extractorParameter.Name = "";
         extractorParameter.Description = "";
         extractorParameter.Type = Type.GetType("System.Object");
         extractorParameter.ReadOnly = true;

         return null;
      }

      /// <summary>
      /// Sets the value of a configuration parameter
      /// </summary>
      /// <param name="index">index</param>
      /// <param name="value">value</param>
      public void SetParameter(Int32 index, Object value)
      {
         switch (index)
         {
            case 0:
               // Only a boxed Int32 is accepted, and it is read as minutes. For example, 5 becomes
               // a TimeSpan of 00:05:00. Values of any other type, and any index other than 0, are
               // ignored without an error.
               if (value is Int32)
                  Office.Config.ExtractTimeout = new TimeSpan(0, (Int32)value, 0);
               break;
         }
      }
      #endregion

      /// <summary>
      /// interface definition: IMetaExtractorComponent
      /// </summary>
      #region IMetaExtractorComponent Members

      /// <summary>
      /// Gets the unique name of the extractor
      /// </summary>
      public String Name
      {
         // The same name is used as the component name when the full-text headers and the flags
         // are written.
         get { return Office.Config.ExtractorName; }
      }

      /// <summary>
      /// Gets the language specific description of the extractor
      /// </summary>
      /// <param name="language">language id as used by ppa data storage engine</param>
      /// <returns>string representing a description</returns>
      public String Description(String language)
      {
         // The storage language id is mapped to a culture before the resource lookup.
         return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_DESCRIPTION");
      }

      /// <summary>
      /// Gets a list of supported content types; may be a partial list!
      /// </summary>
      public String[] ContentTypes
      {
         get
         {
            List<String> lst = new List<String>();
            // A new array is built on every call, with office types first and text types after
            // them.
            lst.AddRange(OfficeContentTypes);
            lst.AddRange(TxtContentTypes);
            return lst.ToArray();
         }
      }

      /// <summary>
      /// Gets a list of supported file type extensions
      /// </summary>
      public String[] Extensions
      {
         get
         {
            List<String> lst = new List<String>();
            // A new array is built on every call, with office extensions first and text extensions
            // after them.
            lst.AddRange(OfficeExtensions);
            lst.AddRange(TxtExtensions);
            return lst.ToArray();
         }
      }

      /// <summary>
      /// Gets the list of supported MsOffice content types
      /// </summary>
      public String[] OfficeContentTypes
      {
         get
         {
            // Each list is built once and the cached array itself is returned. A caller that
            // changes an element changes the list for every later check.
            if (_OfficeContentTypes == null)
            {
               List<String> list = new List<String>();
               list.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
               list.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.template");
               list.Add("application/vnd.ms-word");
               list.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
               list.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.template");
               list.Add("application/vnd.ms-word.document.macroEnabled.12");
               list.Add("application/vnd.ms-word.template.macroEnabled.12");
               list.Add("application/vnd.ms-excel");
               list.Add("application/vnd.ms-excel.sheet.macroEnabled.12");
               list.Add("application/vnd.ms-excel.sheet.binary.macroEnabled.12");
               list.Add("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
               list.Add("application/vnd.ms-excel.template.macroEnabled.12");
               list.Add("application/vnd.openxmlformats-officedocument.spreadsheetml.template");
               list.Add("application/vnd.ms-powerpoint.template.macroEnabled.12");
               list.Add("application/vnd.openxmlformats-officedocument.presentationml.template");
               list.Add("application/vnd.ms-powerpoint.addin.macroEnabled.12");
               list.Add("application/vnd.ms-powerpoint.slideshow.macroEnabled.12");
               list.Add("application/vnd.openxmlformats-officedocument.presentationml.slideshow");
               list.Add("application/vnd.ms-powerpoint.presentation.macroEnabled.12");
               list.Add("application/vnd.openxmlformats-officedocument.presentationml.presentation");
               _OfficeContentTypes = list.ToArray();
            }
            return _OfficeContentTypes;
         }
      }

      /// <summary>
      /// Gets the list of supported text content types
      /// </summary>
      public String[] TxtContentTypes
      {
         get
         {
            if (_TxtContentTypes == null)
            {
               List<String> list = new List<String>();
               list.Add("text/plain");
               _TxtContentTypes = list.ToArray();
            }
            return _TxtContentTypes;
         }
      }

      /// <summary>
      /// Gets the list of supported file extensions
      /// </summary>
      public String[] OfficeExtensions
      {
         get
         {
            if (_OfficeExtensions == null)
            {
               List<String> list = new List<String>();
               list.Add(".doc");
               list.Add(".docx");
               list.Add(".docm");
               list.Add(".dot");
               list.Add(".dotx");
               list.Add(".xls");
               list.Add(".xlsx");
               list.Add(".xlsm");
               list.Add(".xlsb");
               list.Add(".xla");
               list.Add(".xlam");
               list.Add(".ppt");
               list.Add(".pptx");
               list.Add(".pptm");
               list.Add(".vsd");
               _OfficeExtensions = list.ToArray();
            }
            return _OfficeExtensions;
         }
      }

      /// <summary>
      /// Gets the list of supported file extensions
      /// </summary>
      public String[] TxtExtensions
      {
         get
         {
            if (_TxtExtensions == null)
            {
               List<String> list = new List<String>();
               list.Add(".txt");
               _TxtExtensions = list.ToArray();
            }
            return _TxtExtensions;
         }
      }

      /// <summary>
      /// returns true if the result is in the list (contains)
      /// </summary>
      /// <param name="filename">filename to test</param>
      /// <param name="contenttype">contenttype to test</param>
      /// <returns>true if (partly) supported; false otherwise</returns>
      public Boolean IsOfficeDocument(String filename, String contenttype)
      {
         // convert to lower characters
         filename = filename.ToLower();

         // check if the filename is supported
         foreach (String ext in OfficeExtensions)
            if (filename.EndsWith(ext))
               return true;

         // With a null content type only the extension decides. The file name itself must not be
         // null, because ToLower is called on it first.
         if (contenttype != null)
         {
            // convert to lower characters
            contenttype = contenttype.ToLower();
            // check if the contenttype is supported
            foreach (String type in OfficeContentTypes)
            if (contenttype.Equals(type))
               return true;
         }

         // Neither the extension nor the content type matched an entry in the office lists.
         return false;
      }

      /// <summary>
      /// returns true if the result is in the list (contains)
      /// </summary>
      /// <param name="filename">filename to test</param>
      /// <param name="contenttype">contenttype to test</param>
      /// <returns>true if (partly) supported; false otherwise</returns>
      public Boolean IsTextDocument(String filename, String contenttype)
      {
         // convert to lower characters
         filename = filename.ToLower();

         // check if the filename is supported
         foreach (String ext in TxtExtensions)
            if (filename.EndsWith(ext))
               return true;

         // With a null content type only the extension decides. The file name itself must not be
         // null, because ToLower is called on it first.
         if (contenttype != null)
         {
            // convert to lower characters
            contenttype = contenttype.ToLower();
            // check if the contenttype is supported
            foreach (String type in TxtContentTypes)
            if (contenttype.Equals(type))
               return true;
         }

         // Neither the extension nor the content type matched an entry in the text lists.
         return false;
      }

      /// <summary>
      /// resend the extractor xml package to the queue if "resend" is set
      /// </summary>
      public MetaExtractorSendToQueueEnum ResendToQueue
      {
         get { return MetaExtractorSendToQueueEnum.NONMETACALL; }
      }

      /// <summary>
      /// Loads the component and sets up the runtime.
      /// Before this method is called all methods and properties that are listed in the IComponent interface and IMetaExtractorComponent return 0L or an empty array.
      /// </summary>
      /// <param name="loadMode">Indicates the mode in which the load operation is supposed to be performed</param>
      /// <param name="driverType">Specifies the component storage driver type</param>
      /// <param name="xmlLoadData">Depending on the storage driver, a xml document is returned that contains SQL statements to construct and initialize the component storage.</param>
      /// <returns>true if successful, otherwise false</returns>
      public Boolean Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
      {
         xmlLoadData = null;

         try
         {
            // Only MODE_INITIAL does any work. Every other mode returns true and leaves
            // xmlLoadData null.
            if (loadMode == ComponentLoadMode.MODE_INITIAL)
            {
               // store the storage driver type for use throughout the run
               Office.Config.StorageDriverType = driverType;

               // register the component
               Install.RegisterExtractor();

               // setup the script sproc data if runSQLScriptsOnStartup is set
               if (RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
                  xmlLoadData = Install.GetXmlLoadData(driverType);
            }
         }
         catch
         {
            // Any exception from registration or from building the load data is discarded, and the
            // caller sees only false.
            return false;
         }
         return true;
      }

      /// <summary>
      /// Call for 'old' archiver to store storage driver information in a component storage (OBSOLETE)
      /// </summary>
      /// <param name="loadMode">Indicates the mode in which the load operation is supposed to be performed</param>
      /// <param name="xmlLoadData">Depending on the storage driver, a xml document is returned that contains SQL statements to construct and initialize the component storage.</param>
      /// <returns>true if successful, otherwise false</returns>
      public Boolean Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
      {
         // This obsolete overload always returns an empty document, never null, and does no
         // registration.
         xmlLoadData = new XmlDocument();
         return true;
      }

      /// <summary>
      /// Unloads the component. This method is called shortly before the archiver runtime stops.
      /// </summary>
      /// <returns>true if successful, otherwise false</returns>
      public Boolean Unload()
      {
         return true;
      }

      /// <summary>
      /// Analysis a xml document and returns a result.
      /// </summary>
      /// <param name="xmlData">xml document for anylsis</param>
      /// <param name="xmlMetaData">xml document representing the data containing (sproc) information to store meta data</param>
      /// <param name="listQueue">A list of xml packages to be stored in the queue</param>
      /// <returns>true if successful, otherwise false</returns>
      public MetaExtractorResult Analyze(XmlDocument xmlData, out XmlDocument xmlMetaData, out List<XmlDocument> listQueue)
      {
         // This value is returned unchanged when the package has no data element, is not an office
         // document, or was already handled.
         MetaExtractorResult ret = MetaExtractorResult.RESULT_SUCCESS;
         xmlMetaData = null;
         listQueue = null;

         try
         {
            // skip the package if this extractor has already processed it
            if (ArchiverFlags.Exists(xmlData))
            {
               ArchiverFlags xmlFlag = new ArchiverFlags(xmlData);
               // An already flagged package returns RESULT_SUCCESS with xmlMetaData left null, so
               // the caller gets nothing to store.
               if (xmlFlag.FlagExists(Office.Config.ExtractorFlagName))
                  return ret;
            }

            // check if the sender has provided the loose data xml package
            if (ArchiverData.Exists(xmlData))
            {
               // get necessary objects
               ArchiverData objArchiverData = new ArchiverData(xmlData);
               // The metadatastorageid from this object keys the store command, the full-text
               // entries and every flag written for the package.
               ArchiverMetadataStorage objMetadataStorage = new ArchiverMetadataStorage(xmlData);

               // test to see if it is a valid document
               Boolean isOfficeDoc = IsOfficeDocument(objArchiverData.extension, objArchiverData.contenttype);

               // only if the content type is supported
               if (isOfficeDoc)
                  ret = StoreAndExtractData(xmlData, objArchiverData, isOfficeDoc, objMetadataStorage, out xmlMetaData);
            }
         }
         catch (Exception e)
         {
            // Because out parameters write through to the caller, xmlMetaData can already hold the
            // partly built document when a later step throws. Callers should not take a non-null
            // document as a sign of success.
            ErrorReporting.Report(ErrorCodeEnum.ERR_NODETAILS, e);
            ErrorReporting.ReportProcessError(Office.Config.ExtractorName, Constants.ERR_META_EXTR, e.Message, e.StackTrace, xmlData);
            ret = MetaExtractorResult.RESULT_FAIL;
         }

         return ret;
      }

      /// <summary>
      /// taken out of Analyze(...)
      /// </summary>
      private MetaExtractorResult StoreAndExtractData(XmlDocument xmlData, ArchiverData objArchiverData, Boolean isOfficeDoc, ArchiverMetadataStorage objMetadataStorage, out XmlDocument xmlMetaData)
      {
         MetaExtractorResult ret;

         // get password from package
         string password = ArchiverPassword.Exists(xmlData) ? new ArchiverPassword(xmlData).password : "";

         // check whether extraction not possible, e.g. because bad password
         Boolean requireMaintenance = false;

         // document properties
         OfficeInfo info = default(OfficeInfo);

         // read metadata
         try
         {
            // If reading the properties fails, the error is reported and processing continues with
            // info at default(OfficeInfo). The store command and the headers are built from that
            // value.
            if (isOfficeDoc)
               info = OfficeMetadata.Read(objArchiverData.LocalDataPath);
         }
         catch (Exception e)
         {
            ErrorReporting.Report(ErrorCodeEnum.ERR_NODETAILS, e);
            ErrorReporting.ReportProcessError(Office.Config.ExtractorName, Constants.ERR_META_EXTR, e.Message, e.StackTrace, xmlData);
         }

         // prepare/store metadata extraction
         xmlMetaData = OfficeStore(objMetadataStorage.metadatastorageid, info);

         // add standard headers
         XmlClassUtils.StoreFullTextHeaders(Name, objMetadataStorage.metadatastorageid, FullTextContentFilterUtils.Process(info.AllFields, Office.Config.ContentFilter), ref xmlMetaData);

         // extract text
         String extractedText;
         // A missing input file makes GetExtractedText throw before its own try block. That
         // exception is not caught here, so it reaches Analyze and turns the whole package into
         // RESULT_FAIL.
         Boolean skip = GetExtractedText(xmlData, objArchiverData, out extractedText);

         // A skipped file gets no full-text data entry, but the property headers stored above
         // remain in xmlMetaData.
         if (skip == false)
            XmlClassUtils.StoreFullTextData(Assembly.GetExecutingAssembly().FullName, objMetadataStorage.metadatastorageid, FullTextContentFilterUtils.Process(extractedText, Office.Config.ContentFilter), ref xmlMetaData);

         if (!requireMaintenance)
         {
            // clear 'no password flag', if set
            if (ArchiverFlags.Exists(xmlData))
            {
               ArchiverFlags xmlFlag = new ArchiverFlags(xmlData);
               // A NOPASSWORD flag that arrives with the package is cleared once extraction has
               // gone through.
               if (xmlFlag.FlagExists(Constants.MetadataStorageFlag_NOPASSWORD))
                  XmlClassUtils.UnsetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData);
            }

            // needs password, set password flag if password is present
            if (password.Length > 0)
               XmlClassUtils.SetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_PASSWORD, ref xmlMetaData);

            // This flag is what the FlagExists check in Analyze looks for. Once it is stored, the
            // same package is returned untouched on a later pass.
            XmlClassUtils.SetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Office.Config.ExtractorFlagName, ref xmlMetaData);
         }
         else
         {
            // extraction not possible, set 'no password' flag
            XmlClassUtils.SetFlag(Name, objMetadataStorage.metadatastorageid, objMetadataStorage.metadatasourcelocationid, Constants.MetadataStorageFlag_NOPASSWORD, ref xmlMetaData);
         }

         // This counts every document that reached this point, including ones whose properties
         // could not be read or whose text was skipped. ItemsExtracted reports this count.
         Office.Config.ExtractedItemsNo++;
         // Every path through this method that does not throw ends with this result. Analyze keeps
         // its plain RESULT_SUCCESS only for packages it does not handle.
         ret = MetaExtractorResult.RESULT_SUCCESS_NO_OTHER_METAEXTRACTORS;

         return ret;
      }

      private XmlDocument OfficeStore(Int32 metadatastorageid, OfficeInfo info)
      {
         // the command object to store the meta data into archive
         ArchiverSProc objCommand = new ArchiverSProc();
         objCommand.component = Assembly.GetExecutingAssembly().FullName;
         // DateTime.Now gives local time, not UTC.
         objCommand.date = DateTime.Now;
         objCommand.COMMAND.type = XmlCommandTypeEnum.CMD_SPROC;
         objCommand.COMMAND.name = "AlbeNix.Archiver.MetaData.MsOfficeDoc.Store";
         // The array length must equal the number of variables filled in below, indexes 0 to 11.
         // An index past 11 throws IndexOutOfRangeException.
         objCommand.COMMAND.VARIABLE = new ArchiverSProc.Variable[12];
         objCommand.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
         objCommand.COMMAND.VARIABLE[0].length = 8;
         objCommand.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[0].VALUE = metadatastorageid.ToString();
         objCommand.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.VAR_INTEGER;
         objCommand.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[1].name = "@TITLE";
         objCommand.COMMAND.VARIABLE[1].length = 100;
         objCommand.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[1].VALUE = info.Title;
         objCommand.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[2].name = "@SUBJECT";
         objCommand.COMMAND.VARIABLE[2].length = 100;
         objCommand.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[2].VALUE = info.Subject;
         objCommand.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[3].name = "@AUTHOR";
         objCommand.COMMAND.VARIABLE[3].length = 100;
         objCommand.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[3].VALUE = info.Author;
         objCommand.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[4].name = "@MANAGER";
         objCommand.COMMAND.VARIABLE[4].length = 100;
         objCommand.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[4].VALUE = info.Manager;
         objCommand.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[5] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[5].name = "@COMPANY";
         objCommand.COMMAND.VARIABLE[5].length = 100;
         objCommand.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[5].VALUE = info.Company;
         objCommand.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[6] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[6].name = "@CATEGORY";
         objCommand.COMMAND.VARIABLE[6].length = 100;
         objCommand.COMMAND.VARIABLE[6].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[6].VALUE = info.Category;
         objCommand.COMMAND.VARIABLE[6].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[6].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[7] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[7].name = "@STATUS";
         objCommand.COMMAND.VARIABLE[7].length = 100;
         objCommand.COMMAND.VARIABLE[7].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[7].VALUE = info.ContentStatus;
         objCommand.COMMAND.VARIABLE[7].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[7].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[8] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[8].name = "@KEYWORDS";
         objCommand.COMMAND.VARIABLE[8].length = 100;
         objCommand.COMMAND.VARIABLE[8].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[8].VALUE = info.Keywords;
         objCommand.COMMAND.VARIABLE[8].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[8].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[9] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[9].name = "@COMMENT";
         objCommand.COMMAND.VARIABLE[9].length = 100;
         objCommand.COMMAND.VARIABLE[9].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[9].VALUE = info.Comments;
         objCommand.COMMAND.VARIABLE[9].type = XmlVariableTypeEnum.VAR_VARCHAR;
         objCommand.COMMAND.VARIABLE[9].direction = XmlVariableDirectionEnum.VAR_IN;
         objCommand.COMMAND.VARIABLE[10] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[10].name = "@MSOFFICEDOCID";
         objCommand.COMMAND.VARIABLE[10].length = 8;
         objCommand.COMMAND.VARIABLE[10].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         // @MSOFFICEDOCID and @ERRORCODE are output variables. The "0" only fills the value until
         // the stored procedure returns.
         objCommand.COMMAND.VARIABLE[10].VALUE = "0";
         objCommand.COMMAND.VARIABLE[10].type = XmlVariableTypeEnum.VAR_INTEGER;
         objCommand.COMMAND.VARIABLE[10].direction = XmlVariableDirectionEnum.VAR_OUT;
         objCommand.COMMAND.VARIABLE[11] = new ArchiverSProc.Variable();
         objCommand.COMMAND.VARIABLE[11].name = "@ERRORCODE";
         objCommand.COMMAND.VARIABLE[11].length = 0;
         objCommand.COMMAND.VARIABLE[11].encoding = XmlValueEncodingTypeEnum.ENC_NONE;
         objCommand.COMMAND.VARIABLE[11].VALUE = "0";
         objCommand.COMMAND.VARIABLE[11].type = XmlVariableTypeEnum.VAR_ERRORCODE;
         objCommand.COMMAND.VARIABLE[11].direction = XmlVariableDirectionEnum.VAR_OUT;

         // convert the data object to xml representation
         XmlDocument xmlMetaData = XMLExImp.ToDocument(typeof(ArchiverSProc), objCommand);
         // The returned document carries only the store command. The full-text entries and the
         // flags are added to it afterwards by reference.
         return xmlMetaData;
      }

      #endregion

      private static Boolean GetExtractedText(XmlDocument xmlData, ArchiverData objArchiverData, out String extractedText)
      {
         Boolean skip = false;
         extractedText = String.Empty;

         // check if input file exists
         String file = objArchiverData.LocalDataPath;
         // This check sits outside the try below, so a missing file is not treated as a read
         // failure and the exception goes to the caller.
         if (!File.Exists(file))
            throw new Exception("File " + file + " does not exist!");

         try
         {
            // check whether to skip very large files to avoid problems with memory management when processing them
            if (Office.Config.ExtractedContentSkipSize > 0)
            {
               // The stream is opened only to get the file length. The using block closes it
               // before TextData.Read opens the same file.
               using (Stream stream = File.OpenRead(file))
               {
                  if (stream.Length > Office.Config.ExtractedContentSkipSize)
                  {
                     Log.Write(String.Format("Content of file '{0}' is larger ({1}) than the maximum processing size ({2}), skipping", file, new FileSize(stream.Length, FileSizeEnum.BY).ToString(), new FileSize(Office.Config.ExtractedContentSkipSize, FileSizeEnum.BY).ToString()));
                     // set skip = true
                     skip = true;
                  }
               }
            }

            if (skip == false)
               extractedText = TextData.Read(file, Office.Config.ExtractedContentMaxSize);
         }
         catch (Exception e)
         {
            // Any failure while checking the size or reading the text is reported and then
            // swallowed. skip stays false and extractedText may still be empty, so the caller then
            // stores an empty full-text entry.
            ErrorReporting.Report(ErrorCodeEnum.ERR_NODETAILS, "Timeout when waiting for IFilter worker");
            ErrorReporting.ReportProcessError(Office.Config.ExtractorName, Constants.ERR_META_EXTR, e.Message, e.StackTrace, xmlData);
         }
         return skip;
      }
   }
}
// ############################################################################
