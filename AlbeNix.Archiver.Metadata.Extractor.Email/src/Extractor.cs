using System;
using System.Xml;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using CDO;
using ADODB;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Email;
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
    /// <summary>
    /// AlbeNix meta-extractor for Email message files
    /// </summary>
    public class Extractor : IMetaExtractorComponent
    {
        #region member variables

        #endregion

        #region Mandatory interface methods...
        /// <summary>
        /// Gets the execution priority of the Component Module
        /// </summary>
        /// <value>The execution priority.</value>
        public int Priority{ get { return 0; } }

        /// <summary>
        /// Gets or sets the state of the extractor.
        /// </summary>
        /// <value><c>true</c> if [extractor enabled]; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            // The enabled state is held in Config, so it is shared by every Extractor instance in
            // the process rather than belonging to this one.
            get { return Config.ExtractorEnabled; }
            set { Config.ExtractorEnabled = value; }
        }

        /// <summary>
        /// Gets the count of items extracted
        /// </summary>
        /// <value>The items extracted.</value>
        public int ItemsExtracted { get { return Config.ExtractedItemsNo; } }

        /// <summary>
        /// Gets a value indicating whether the class is marked as ready-only.
        /// </summary>
        /// <value><c>true</c> if the property value is ready-only; otherwise, <c>false</c>.</value>
        public bool ReadOnly { get { return true; } }

        /// <summary>
        /// Gets the assembley version.
        /// </summary>
        /// <value>The assembley version.</value>
        public Version AssemblyVersion
        {
            get
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                return assembly.GetName().Version;
            }
        }

        /// <summary>
        /// Gets the assembly date.
        /// </summary>
        /// <value>The assembly date.</value>
        public DateTime AssemblyDate
        {
            get
            {
                FileInfo fileInfo = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                return fileInfo.LastWriteTime;
            }
        }

        /// <summary>
        /// Gets the number of paramaters this extractor has.
        /// </summary>
        /// <value>The parameter count.</value>
        public int parameterCount{ get { return Config.ParameterCount; } }

        /// <summary>
        /// Gets the extractor parameter for the specified name.
        /// </summary>
        /// <param name="index">Index of parameter.</param>
        /// <param name="language">Language.</param>
        /// <param name="extractorParameter">The extractor parameter.</param>
        /// <returns></returns>
        public Object GetParameter(int index, string language, out ExtractorParam extractorParameter)
        {
            // The out parameter is always assigned, even for an unknown index. Unknown indexes get
            // empty texts and an Object type, and return null.
            extractorParameter = new ExtractorParam();

            switch (index)
            {
                case 0:
                    // Name and description are looked up in the resources for the caller's
                    // language, so the texts follow the UI culture passed in.
                    extractorParameter.Name = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_PARAM_0_NAME");
                    extractorParameter.Description = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_PARAM_0_DESC");
                    extractorParameter.Type = Type.GetType("System.Boolean");
                    extractorParameter.ReadOnly = true;
                    return Config.ExtractAttachments;
                default:
                    extractorParameter.Name = "";
                    extractorParameter.Description = "";
                    extractorParameter.Type = Type.GetType("System.Object");
                    extractorParameter.ReadOnly = true;
                    return null;
            }
        }

        /// <summary>
        /// Sets the extractor parameter for the specified name.
        /// </summary>
        /// <param name="index">Index of parameter.</param>
        /// <param name="value">The value for the requested parameter.</param>
        /// <returns></returns>
        public void SetParameter(int index, Object value)
        {
            switch (index)
            {
                case 0:
                    // A value that is not a Boolean is silently ignored, and the setting keeps its
                    // previous value.
                    if (value is Boolean)
                        Config.ExtractAttachments = (Boolean)value;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Gets the extractor name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Config.ExtractorName; }
        }

        /// <summary>
        /// Gets the description of this module.
        /// </summary>
        /// <returns></returns>
        public string Description(string language)
        {
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "EXTRACTOR_DESCRIPTION");
        }
        /// <summary>
        /// Gets the content types extractor can analyze.
        /// </summary>
        /// <value>The content types.</value>
        public string[] ContentTypes
        {
            get
            {
                List<string> lItems = new List<string>();
                lItems.Add("message/rfc822");
                return lItems.ToArray();
            }
        }

        /// <summary>
        /// Gets the extensions extractor can analyze.
        /// </summary>
        /// <value>The extensions.</value>
        public string[] Extensions
        {
            get
            {
                List<string> lItems = new List<string>();
                lItems.Add(".eml");
                return lItems.ToArray();
            }
        }

        /// <summary>
        /// Returns a value indicating how the extractor should pass resend messages to the next queue
        /// </summary>
        /// <value>The sendToQueueEnum.</value>
        public MetaExtractorSendToQueueEnum ResendToQueue
        {
            get { return MetaExtractorSendToQueueEnum.Always; }
        }

        /// <summary>
        /// Load meta-data extraction class
        /// </summary>
        /// <param name="loadMode">Indicates reason why this method was called.</param>
        /// <param name="driverType">Archiver database driver type used.</param>
        /// <param name="xmlLoadData">Extractors can pass XML data for execution by the storage driver 
        /// at start-up (i.e. dictionary settings).
        /// Return null if no XML data should be passed.
        /// </param>
        /// <returns>Indicates if extractor class was initialized successfully</returns>
        public Boolean Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;

            try
            {
                if (loadMode == ComponentLoadMode.Extracting)
                {
                    // The driver type is stored before registration, so that registration and the
                    // load data below can use it.
                    Config.StorageDriverType = driverType;
                    // register as "Email" extractor in database
                    Install.RegisterExtractor();
                    // Disable component specific SQL execution?
                    if (RegistryAccess.GetPPAInt(
                        Constants.regRunSQLScriptsOnStartup,
                        1) == 1)
                        xmlLoadData = Install.GetXmlLoadData(driverType);
                }
            }
            catch
            {
                // Any failure during registration makes Load return false. xmlLoadData stays null
                // in that case.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Load meta-data extraction class
        /// </summary>
        /// <param name="loadMode">Indicates reason why this method was called.</param>
        /// <param name="xmlLoadData">Extractors can pass XML data to use during Load().
        /// (i.e. dictionary settings, the XML data will be passed to the storage driver)
        /// Return empty/null if no XML data should be passed.
        /// </param>
        /// <returns>Indicates if extractor class was initialized successfully</returns>
        public Boolean Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            // This overload returns an empty document rather than null, and it always succeeds.
            xmlLoadData = new XmlDocument();
            return true;
        }

        /// <summary>
        /// Unload this meta-data extraction class
        /// </summary>
        /// <returns>Indicates if extractor class was shut down successfully</returns>
        public Boolean Unload()
        {
            return true;
        }

        /// <summary>
        /// Extract meta-data
        /// </summary>
        /// <param name="xmlData">XML data structure containing meta-data about the file to be extracted.
        /// In addition the structure contains an element list that the extractor can use to pass runtime 
        /// information to the next extraction module and/or the calling program.
        /// </param>
        /// <param name="xmlMetaData">Returned XML meta-data extraction data to be stored by the storage driver</param>
        /// <param name="listQueue">If the extractor can detect new items to index (e.g. files within ZIP files, 
        /// then these new items must be added to this list, so that the core components can re-submit them for
        /// indexing.
        /// </param>
        /// <returns>Result indicating if data was changed <see cref="MetaExtractorResult"/></returns>
        public MetaExtractorResult Analyze(XmlDocument xmlData, out XmlDocument xmlMetaData, out List<XmlDocument> listQueue)
        {
            // NotHandled is what every skip path returns. Add is returned only after
            // StoreAndExtractData completes.
            MetaExtractorResult retVal = MetaExtractorResult.NotHandled;
            CDO.IMessage msg = null;
            xmlMetaData = null;
            listQueue = null;

            try
            {
                // Check if file was indexed by this extractor before
                if (ArchiverFlags.Exists(xmlData))
                {
                    ArchiverFlags xmlFlags = new ArchiverFlags(xmlData);
                    if (xmlFlags.FlagExists(Config.ExtractorFlagName))
                        return retVal;
                }

                // Both the archiver data and the metadata storage sections are required.
                // StoreAndExtractData reads metadatastorageid and metadataid from them, so without
                // either section the file is left as NotHandled.
                if (!(ArchiverData.Exists(xmlData) && ArchiverMetadataStorage.Exists(xmlData)))
                {
                    return retVal;
                }


                // Retrieve Archiver config class
                ArchiverData objArchiverData = new ArchiverData(xmlData);
                // The file is accepted if either the content type matches (case-insensitive) or
                // the extension is ".eml" (lowercased first). So a ".eml" file with a different
                // content type is still processed, and so is an rfc822 item with any extension.
                if (String.Compare(objArchiverData.contenttype, "message/rfc822", true) != 0
                    && !objArchiverData.extension.ToLower().Equals(".eml"))
                    return retVal;

                // Store and Extract
                retVal = this.StoreAndExtractData(xmlData, objArchiverData, ref msg, out xmlMetaData, ref listQueue);
            }
            catch (Exception ex)
            {
                // Any exception that escapes the per-step handlers ends up here. It is reported
                // with the input document and returns FatalError, while the finally block still
                // releases the message.
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
                return MetaExtractorResult.FatalError;
            }
            finally
            {
                if (msg != null)
                {
                    // This runs on every exit path, including the early returns and the FatalError
                    // path. The message created in StoreAndExtractData through the ref parameter
                    // is therefore always released here, and never inside that method.
                    if (Marshal.IsComObject(msg))
                        Marshal.ReleaseComObject(msg);
                    msg = null;
                }
            }

            return retVal;
        }
        #endregion


        #region Entry execution methods...
        /// <summary>
        /// Store and extract the content of the given email object
        /// </summary>
        /// <param name="xmlData">The XML data</param>
        /// <param name="objArchiverData">Archiver data</param>
        /// <param name="msg">Message object</param>
        /// <param name="xmlMetaData">Returned XML meta-data to be stored by the storage driver</param>
        /// <param name="listQueue">List of resulting attachment items to process</param>
        /// <returns>Result of the extraction <see cref="MetaExtractorResult"/></returns>
        private MetaExtractorResult StoreAndExtractData(
            XmlDocument xmlData,
            ArchiverData objArchiverData, ref CDO.IMessage msg, out XmlDocument xmlMetaData,
            ref List<XmlDocument> listQueue)
        {
            ArchiverDataStorage objArchiverStorage = new ArchiverDataStorage(xmlData);
            ArchiverMetadataStorage objMetadataStorage = new ArchiverMetadataStorage(xmlData);
            LicenseInformation objLicenseInformation = new LicenseInformation(xmlData);
            xmlMetaData = null;

            // Get the message object
            if (!(GetMessage(objArchiverData.LocalDataPath, out msg, xmlData)))
                return MetaExtractorResult.FatalError;

            // Signed and encrypted status must be known before StoreEmail, because both are
            // written into its parameters. The encrypted status also decides below whether the
            // body, headers and attachments are read at all.
            bool msgIsSigned = GetMessageIsSigned(msg, xmlData);
            bool msgIsEncrypted = GetMessageIsEncrypted(msg, xmlData);

            // Store Email
            ArchiverSProc objSProc = this.StoreEmail(objArchiverData, msg, objMetadataStorage, msgIsEncrypted, msgIsSigned);
            // The Email.Store command becomes the root document. Every later command is appended
            // beneath it, so the message row is always first, ahead of the recipient, format and
            // full-text entries that follow.
            xmlMetaData = XMLExImp.ToDocument(typeof(ArchiverSProc), objSProc);

            // Store recipients
            int seqNumber = 0;
            foreach (KeyValuePair<string, string> recipientEntry in CreateEmailRecipientList(msg))
            {
                objSProc = EmailMessageRecipientStore(objMetadataStorage, ref seqNumber, recipientEntry);
                xmlMetaData.DocumentElement.AppendChild(
                        xmlMetaData.ImportNode(
                            XMLExImp.ToNode(typeof(ArchiverSProc), objSProc), true));
            }

            // For an encrypted message the content cannot be read meaningfully. Format, body and
            // attachments are therefore skipped, and only an empty header entry and the ENCRYPT
            // flag are recorded. The sender, recipients and subject are still stored above in both
            // cases.
            if (!msgIsEncrypted)
            {
                // Store Email body
                StoreEmailFormat(xmlData, msg, objMetadataStorage, xmlMetaData);

                // Store Headers (Must be included in FTX for selection!!!)
                this.StoreEmailHeaders(xmlData, msg, objMetadataStorage, ref xmlMetaData);

                // Store the mail body
                this.StoreEmailBody(xmlData, msg, objMetadataStorage, ref xmlMetaData);

                // Extract all items attachments
                if (Config.ExtractAttachments)
                    ExtractAttachments(
                        xmlData,
                        objArchiverData,
                        objArchiverStorage,
                        objMetadataStorage,
                        objLicenseInformation,
                        msg.Attachments, ref listQueue);
            }
            else
            {
                // Store empty headers for the encrypted message
                XmlClassUtils.StoreFullTextHeaders(
                    this.Name,
                    objMetadataStorage.metadatastorageid,
                    String.Empty,
                    ref xmlMetaData);

                // We don't store data flag (SQL run by Archiver)
                XmlClassUtils.SetFlag(
                    this.Name,
                    objMetadataStorage.metadatastorageid,
                    objMetadataStorage.metadatasourcelocationid,
                    Constants.MetadataStorageFlag_ENCRYPT,
                    ref xmlMetaData);
            }

            // This flag is what Analyze checks on a later pass to skip the file. It is set on
            // every path that reaches here, including encrypted messages.
            XmlClassUtils.SetFlag(
                this.Name,
                objMetadataStorage.metadatastorageid,
                objMetadataStorage.metadatasourcelocationid,
                Config.ExtractorFlagName,
                ref xmlMetaData);

            // The counter lives in Config, so it is shared by all Extractor instances in the
            // process and is what ItemsExtracted reports.
            Config.ExtractedItemsNo++;
            return MetaExtractorResult.Add;
        }

        /// <summary>
        /// Store the email headers
        /// </summary>
        /// <param name="xmlData">The XML data</param>
        /// <param name="msg">The message object</param>
        /// <param name="objMetadataStorage">The metadata storage class</param>
        /// <param name="xmlMetaData">Returned XML meta-data to be stored by the storage driver</param>
        private void StoreEmailHeaders(
            XmlDocument xmlData,
            CDO.IMessage msg,
            ArchiverMetadataStorage objMetadataStorage,
            ref XmlDocument xmlMetaData)
        {
            String strEmailHeaders = "";

            try
            {
                // Create the FTX headers
                strEmailHeaders = GetHeaders(msg);

                // Resize?
                if (strEmailHeaders.Length > Config.ExtractedContentMaxSize)
                    strEmailHeaders = strEmailHeaders.Substring(0, Config.ExtractedContentMaxSize);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
            }
            XmlClassUtils.StoreFullTextHeaders(
                this.Name,
                objMetadataStorage.metadatastorageid,
                FullTextContentFilterUtils.Process(strEmailHeaders, Config.ContentFilter),
                ref xmlMetaData);
        }

        /// <summary>
        /// Store the email body
        /// </summary>
        /// <param name="xmlData">The XML data</param>
        /// <param name="msg">The message object</param>
        /// <param name="objMedtadataStorage">The metadata storage class</param>
        /// <param name="xmlMetaData">Returned XML meta-data to be stored by the storage driver</param>
        private void StoreEmailBody(
            XmlDocument xmlData,
            CDO.IMessage msg,
            ArchiverMetadataStorage objMedtadataStorage,
            ref XmlDocument xmlMetaData)
        {
            String strEmailBody = "";

            try
            {
                // A null or empty TextBody becomes "", so the length check and the filter never
                // see null. An HTML-only message can therefore store empty body text.
                strEmailBody = !String.IsNullOrEmpty(msg.TextBody) ? msg.TextBody : "";

                // Resize?
                if (strEmailBody.Length > Config.ExtractedContentMaxSize)
                    strEmailBody = strEmailBody.Substring(0, Config.ExtractedContentMaxSize);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
            }
            // A body text entry is stored even when reading the body failed, in which case the
            // text is empty. This entry is identified by the assembly's full name rather than by
            // the extractor Name that the headers use.
            XmlClassUtils.StoreFullTextData(
                Assembly.GetExecutingAssembly().FullName,
                objMedtadataStorage.metadatastorageid,
                FullTextContentFilterUtils.Process(strEmailBody, Config.ContentFilter),
                ref xmlMetaData);
        }

        /// <summary>
        /// Store the email format
        /// </summary>
        /// <param name="xmlData">The XML data</param>
        /// <param name="msg">The message object</param>
        /// <param name="objMedtadataStorage">The metadata storage class</param>
        /// <param name="xmlMetaData">Returned XML meta-data to be stored by the storage driver</param>
        private static void StoreEmailFormat(
            XmlDocument xmlData,
            CDO.IMessage msg,
            ArchiverMetadataStorage objMedtadataStorage,
            XmlDocument xmlMetaData)
        {
            try
            {
                // HTML takes precedence: a message with both an HTML and a text body is recorded
                // as "HTML". If both are empty, no format row is added at all.
                if (msg.HTMLBody.Length > 0)
                {
                    //
                    // Store Email Message Format
                    //
                    ArchiverSProc objSProc = EmailMessageFormatStore(objMedtadataStorage, "HTML");
                    xmlMetaData.DocumentElement.AppendChild(
                        xmlMetaData.ImportNode(
                            XMLExImp.ToNode(typeof(ArchiverSProc), objSProc), true));
                }
                else if (msg.TextBody.Length > 0)
                {
                    //
                    // Store Email Message Format
                    //
                    ArchiverSProc objSProc = EmailMessageFormatStore(objMedtadataStorage, "PLAIN");
                    xmlMetaData.DocumentElement.AppendChild(
                        xmlMetaData.ImportNode(
                            XMLExImp.ToNode(typeof(ArchiverSProc), objSProc), true));
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
            }
        }

        /// <summary>
        /// Creates an email message object from a file
        /// </summary>
        /// <param name="filePath">The email local path</param>
        /// <param name="msg">The returned message object</param>
        /// <param name="xmlData">The XML data</param>
        /// <returns>Indicates if message object was created (true) or NOT (false)</returns>
        private static bool GetMessage(String filePath, out CDO.IMessage msg, XmlDocument xmlData)
        {
            msg = null;

            // Create the message object
            try
            {
                msg = CreateMessage(filePath);

                // If the message could not be loaded, report the failure
                if (msg == null)
                    throw new Exception("Failed to load email message");

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
                return false;
            }
        }

        /// <summary>
        /// Creates a new message from a file
        /// </summary>
        /// <param name="filename">The file path to the message</param>
        /// <returns>Email message object</returns>
        private static CDO.IMessage CreateMessage(String filename)
        {
            CDO.IMessage objMessage = null;

            try
            {
                objMessage = new CDO.Message();
                ADODB.Stream objStream = new ADODB.Stream();
                IDataSource dataSource = objMessage.DataSource;

                // The stream is opened empty, and Charset can only be set while its type is text.
                // The type is then switched to binary so that LoadFromFile reads the file's bytes
                // unchanged. Changing this order makes the Charset assignment fail or makes the
                // load convert the bytes.
                objStream.Open(Missing.Value, ADODB.ConnectModeEnum.adModeUnknown, ADODB.StreamOpenOptionsEnum.adOpenStreamUnspecified, "", "");
                objStream.Type = ADODB.StreamTypeEnum.adTypeText;
                objStream.Charset = "windows-1252"; 
                objStream.Type = ADODB.StreamTypeEnum.adTypeBinary;
                objStream.LoadFromFile(filename);
                // Loading leaves the position at the end of the stream. It is reset to 0 so that
                // OpenObject reads the whole message from the first byte.
                objStream.Position = 0;
                // "_Stream" names the interface of the object being passed. The message copies its
                // content from the stream here, which is why the stream can be closed and released
                // immediately afterwards.
                dataSource.OpenObject(objStream, "_Stream");

                // The stream and the data source are released explicitly so their COM references
                // are not held until finalization. The message object itself is returned
                // unreleased, and Analyze releases it in its finally block.
                objStream.Close();
                // Only COM objects are released; a managed object is left to the garbage collector.
                if (Marshal.IsComObject(objStream))
                    Marshal.ReleaseComObject(objStream);
                objStream = null;
                if (Marshal.IsComObject(dataSource))
                    Marshal.ReleaseComObject(dataSource);
                dataSource = null;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown to GetMessage, which reports it and returns false. When
                // that happens, a half-created message is never returned to the caller.
                throw ex;
            }

            return objMessage;
        }

        /// <summary>
        /// Verifies if the mail message is encrypted
        /// </summary>
        /// <param name="msg">The email message object</param>
        /// <param name="xmlData">The XML data</param>
        /// <returns>Indicates if the messages is encrypted (true) or NOT (false)</returns>
        private static bool GetMessageIsEncrypted(CDO.IMessage msg, XmlDocument xmlData)
        {
            bool msgIsEncrypted = false;

            try
            {
                // Only the top-level media type is compared, case-insensitively. Any of the three
                // encrypted types marks the whole message as encrypted.
                if (string.Compare(msg.BodyPart.ContentMediaType, "multipart/encrypted", true) == 0
                 || string.Compare(msg.BodyPart.ContentMediaType, "application/pkcs7-mime", true) == 0
                 || string.Compare(msg.BodyPart.ContentMediaType, "application/x-pkcs7-mime", true) == 0)
                {
                    msgIsEncrypted = true;
                }
                else
                {
                    // Without an encrypted top-level type, a message still counts as encrypted if
                    // any attachment has this exact file name. This comparison is case-sensitive,
                    // unlike the media type checks above.
                    foreach (CDO.IBodyPart tmpBp in msg.Attachments)
                    {
                        if (string.Compare(tmpBp.FileName, "PGPexch.htm.pgp") == 0)
                            msgIsEncrypted = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while inspecting the message is reported, and the method then returns
                // whatever value had been reached so far, normally false. The message is then
                // processed as not encrypted.
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
            }
            return msgIsEncrypted;
        }

        /// <summary>
        /// Verifies if the mail message is signed
        /// </summary>
        /// <param name="msg">The email message object</param>
        /// <param name="xmlData">The XML data</param>
        /// <returns>Indicates if the messages is signed (true) or NOT (false)</returns>
        private static bool GetMessageIsSigned(CDO.IMessage msg, XmlDocument xmlData)
        {
            bool msgIsSigned = false;

            try
            {
                // Only the top-level media type decides the signed status. Signed parts nested
                // inside other parts are not looked at.
                if (string.Compare(msg.BodyPart.ContentMediaType, "multipart/signed", true) == 0
                 || string.Compare(msg.BodyPart.ContentMediaType, "application/pkcs7-signature", true) == 0
                 || string.Compare(msg.BodyPart.ContentMediaType, "application/x-pkcs7-signature", true) == 0)
                {
                    msgIsSigned = true;
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorNew, ex);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
            }
            return msgIsSigned;
        }

        /// <summary>
        /// Creates an email format store stored procedure
        /// </summary>
        /// <param name="objMetadataStorage">The metadata storage class, where the email info is stored</param>
        /// <param name="emailMessageFormat">The email message format (plain/html)</param>
        /// <returns>Stored procedure object</returns>
        private static ArchiverSProc EmailMessageFormatStore(ArchiverMetadataStorage objMetadataStorage, string emailMessageFormat)
        {
            ArchiverSProc objSProc = new ArchiverSProc();
            objSProc.component = Assembly.GetExecutingAssembly().FullName;
            objSProc.date = DateTime.Now;
            objSProc.COMMAND.type = XmlCommandTypeEnum.SYNC;
            objSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.EmailMessageFormat.Store";
            // The array size must equal the number of variables filled in below. A slot left
            // unassigned stays null in the serialized command.
            objSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];
            objSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            objSProc.COMMAND.VARIABLE[0].length = 8;
            objSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The storage id ties this format row to the message row written by Email.Store.
            objSProc.COMMAND.VARIABLE[0].VALUE = objMetadataStorage.metadatastorageid.ToString();
            objSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[1].name = "@EMAILMESSAGEFORMATTYPEID";
            objSProc.COMMAND.VARIABLE[1].length = 10;
            objSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The value is "HTML" or "PLAIN", as passed by StoreEmailFormat.
            objSProc.COMMAND.VARIABLE[1].VALUE = emailMessageFormat;
            objSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.LONGVARCHAR;
            objSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[2].name = "@EMAILMESSAGEFORMATID";
            objSProc.COMMAND.VARIABLE[2].length = 0;
            objSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The OUT variables carry "0" as a placeholder value. The generated id and the error
            // code come back from the command.
            objSProc.COMMAND.VARIABLE[2].VALUE = "0";
            objSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.OUT;
            objSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
            objSProc.COMMAND.VARIABLE[3].length = 0;
            objSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[3].VALUE = "0";
            objSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.INTEGER;
            objSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.OUT;
            return objSProc;
        }

        /// <summary>
        /// Creates a email message recipient store stored procedure
        /// </summary>
        /// <param name="objMedtadataStorage">The metadata storage class, where the email info is stored</param>
        /// <param name="seqNumber">The sequence number</param>
        /// <param name="recipientEntry">The recipient email information (email address and name)</param>
        /// <returns>Stored procedure object</returns>
        private static ArchiverSProc EmailMessageRecipientStore(
            ArchiverMetadataStorage objMedtadataStorage, ref int seqNumber, KeyValuePair<string, string> recipientEntry
        )
        {
            ArchiverSProc objSProc = new ArchiverSProc();
            objSProc.component = Assembly.GetExecutingAssembly().FullName;
            objSProc.date = DateTime.Now;
            objSProc.COMMAND.type = XmlCommandTypeEnum.SYNC;
            objSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.EmailMessageRecipient.Store";
            // Seven variables; indexes 0 to 6 are all assigned below.
            objSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[7];
            objSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            objSProc.COMMAND.VARIABLE[0].length = 8;
            objSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[0].VALUE = objMedtadataStorage.metadatastorageid.ToString();
            objSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[1].name = "@SEQNUMBER";
            objSProc.COMMAND.VARIABLE[1].length = 8;
            objSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The post-increment updates the caller's counter. Each call uses the current number
            // and leaves the next one for the following recipient.
            objSProc.COMMAND.VARIABLE[1].VALUE = (seqNumber++).ToString();
            objSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[2].name = "@RECIPIENTTYPEID";
            objSProc.COMMAND.VARIABLE[2].length = 10;
            objSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[2].VALUE = "RECIPIENT";
            objSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.LONGVARCHAR;
            objSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[3].name = "@NAME";
            objSProc.COMMAND.VARIABLE[3].length = 255;
            objSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // Value holds the display name and Key the lowercased address, as built by
            // GetEmailAddress. For a bare address with no quoted name, the name is the original
            // text, including its case and any spaces.
            objSProc.COMMAND.VARIABLE[3].VALUE = recipientEntry.Value;
            objSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[4].name = "@EMAILADDRESS";
            objSProc.COMMAND.VARIABLE[4].length = 133;
            objSProc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[4].VALUE = recipientEntry.Key;
            objSProc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.IN;
            objSProc.COMMAND.VARIABLE[5] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[5].name = "@EMAILMESSAGERECIPIENTID";
            objSProc.COMMAND.VARIABLE[5].length = 0;
            objSProc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[5].VALUE = "0";
            objSProc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.OUT;
            objSProc.COMMAND.VARIABLE[6] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[6].name = "@ERRORCODE";
            objSProc.COMMAND.VARIABLE[6].length = 0;
            objSProc.COMMAND.VARIABLE[6].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[6].VALUE = "0";
            objSProc.COMMAND.VARIABLE[6].type = XmlVariableTypeEnum.INTEGER;
            objSProc.COMMAND.VARIABLE[6].direction = XmlVariableDirectionEnum.OUT;
            return objSProc;
        }

        /// <summary>
        /// Creates an email store stored procedure
        /// </summary>
        /// <param name="objArchiverData">Archiver data</param>
        /// <param name="msg">The email message object</param>
        /// <param name="objMetadataStorage">The metadata storage class, where the email info is stored</param>
        /// <param name="msgIsEncrypted">Indicates if the email message is encrypted (true) or not (false)</param>
        /// <param name="msgIsSigned">Indicates if the email message is signed (true) or not (false)</param>
        /// <returns>Stored procedure object</returns>
        private ArchiverSProc StoreEmail(ArchiverData objArchiverData,
            CDO.IMessage msg,
            ArchiverMetadataStorage objMetadataStorage,
            Boolean msgIsEncrypted, Boolean msgIsSigned)
        {
            ArchiverSProc objSProc = new ArchiverSProc();
            objSProc.component = Assembly.GetExecutingAssembly().FullName;
            objSProc.date = DateTime.Now;
            objSProc.COMMAND.type = XmlCommandTypeEnum.SYNC;
            objSProc.COMMAND.name = "AlbeNix.Archiver.MetaData.Email.Store";
            // 23 variables in a fixed order. The numbered comments below count from 1, while the
            // array indexes count from 0.
            objSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[23];
            //
            // 1
            objSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[0].name = "@METADATASTORAGEID";
            objSProc.COMMAND.VARIABLE[0].length = 8;
            objSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[0].VALUE = objMetadataStorage.metadatastorageid.ToString();
            objSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;

            //
            // 2
            objSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[1].name = "@INTERNETMESSAGEID";
            objSProc.COMMAND.VARIABLE[1].length = 255;
            objSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // A missing Message-ID header gives an empty string rather than null.
            objSProc.COMMAND.VARIABLE[1].VALUE = msg.Fields["urn:schemas:mailheader:message-id"].Value != null
                ? msg.Fields["urn:schemas:mailheader:message-id"].Value.ToString()
                : "";
            objSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.LONGVARCHAR;
            objSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;

            //
            // 3
            objSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[2].name = "@ITEMCLASS";
            objSProc.COMMAND.VARIABLE[2].length = 25;
            objSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[2].VALUE = msg.Fields["urn:schemas:mailheader:content-class"].Value != null
                ? msg.Fields["urn:schemas:mailheader:content-class"].Value.ToString()
                : "";
            objSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.IN;

            //
            // 4
            objSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[3].name = "@CREATEDON";
            objSProc.COMMAND.VARIABLE[3].length = 0;
            objSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The "s" format gives a sortable local time such as "yyyy-MM-ddTHH:mm:ss" with no
            // time zone offset. The same applies to SentOn below.
            objSProc.COMMAND.VARIABLE[3].VALUE = objArchiverData.datecreated.ToString("s");
            objSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.DATETIME;
            objSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.IN;

            //
            // 5
            objSProc.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[4].name = "@SENTON";
            objSProc.COMMAND.VARIABLE[4].length = 0;
            objSProc.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[4].VALUE = msg.SentOn.ToString("s");
            objSProc.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.DATETIME;
            objSProc.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.IN;

            //
            // 6
            objSProc.COMMAND.VARIABLE[5] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[5].name = "@HASATTACHMENTS";
            objSProc.COMMAND.VARIABLE[5].length = 0;
            objSProc.COMMAND.VARIABLE[5].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // Counts every body part in the attachment collection, regardless of whether
            // attachments are later extracted.
            objSProc.COMMAND.VARIABLE[5].VALUE = msg.Attachments.Count > 0 ? "1" : "0";
            objSProc.COMMAND.VARIABLE[5].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[5].direction = XmlVariableDirectionEnum.IN;

            //
            // 7
            objSProc.COMMAND.VARIABLE[6] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[6].name = "@ISENCRYPTED";
            objSProc.COMMAND.VARIABLE[6].length = 0;
            objSProc.COMMAND.VARIABLE[6].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[6].VALUE = msgIsEncrypted ? "1" : "0";
            objSProc.COMMAND.VARIABLE[6].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[6].direction = XmlVariableDirectionEnum.IN;

            //
            // 8
            objSProc.COMMAND.VARIABLE[7] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[7].name = "@ISSIGNED";
            objSProc.COMMAND.VARIABLE[7].length = 0;
            objSProc.COMMAND.VARIABLE[7].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[7].VALUE = msgIsSigned ? "1" : "0";
            objSProc.COMMAND.VARIABLE[7].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[7].direction = XmlVariableDirectionEnum.IN;
            //
            // 9
            objSProc.COMMAND.VARIABLE[8] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[8].name = "@ISRESEND";
            objSProc.COMMAND.VARIABLE[8].length = 0;
            objSProc.COMMAND.VARIABLE[8].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // Fixed at 0; this extractor never marks a message as resent. The same applies to
            // ISRESPONSEREQUESTED below.
            objSProc.COMMAND.VARIABLE[8].VALUE = "0";
            objSProc.COMMAND.VARIABLE[8].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[8].direction = XmlVariableDirectionEnum.IN;
            //
            // 10
            objSProc.COMMAND.VARIABLE[9] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[9].name = "@ISREADRECEIPTREQUESTED";
            objSProc.COMMAND.VARIABLE[9].length = 0;
            objSProc.COMMAND.VARIABLE[9].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // The header value is cast to string. A missing header gives null and therefore "0",
            // while any non-empty value gives "1". The same rule applies to the delivery receipt
            // flag below.
            objSProc.COMMAND.VARIABLE[9].VALUE = String.IsNullOrEmpty((string)msg.Fields["urn:schemas:mailheader:disposition-notification-to"].Value) ? "0" : "1";
            objSProc.COMMAND.VARIABLE[9].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[9].direction = XmlVariableDirectionEnum.IN;
            //
            // 11
            objSProc.COMMAND.VARIABLE[10] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[10].name = "@ISDELIVERYRECEIPTREQUESTED";
            objSProc.COMMAND.VARIABLE[10].length = 0;
            objSProc.COMMAND.VARIABLE[10].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[10].VALUE = String.IsNullOrEmpty((string)msg.Fields["urn:schemas:mailheader:return-receipt-to"].Value) ? "0" : "1";
            objSProc.COMMAND.VARIABLE[10].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[10].direction = XmlVariableDirectionEnum.IN;
            //
            // 12
            objSProc.COMMAND.VARIABLE[11] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[11].name = "@ISRESPONSEREQUESTED";
            objSProc.COMMAND.VARIABLE[11].length = 0;
            objSProc.COMMAND.VARIABLE[11].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[11].VALUE = "0";
            objSProc.COMMAND.VARIABLE[11].type = XmlVariableTypeEnum.BIT;
            objSProc.COMMAND.VARIABLE[11].direction = XmlVariableDirectionEnum.IN;
            //
            // 13
            objSProc.COMMAND.VARIABLE[12] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[12].name = "@IMPORTANCE";
            objSProc.COMMAND.VARIABLE[12].length = 10;
            objSProc.COMMAND.VARIABLE[12].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            // Importance and priority are lowercased. When the header is absent they default to
            // "normal".
            objSProc.COMMAND.VARIABLE[12].VALUE = msg.Fields["urn:schemas:mailheader:importance"].Value != null
                ? msg.Fields["urn:schemas:mailheader:importance"].Value.ToString().ToLower()
                : "normal";
            objSProc.COMMAND.VARIABLE[12].type = XmlVariableTypeEnum.LONGVARCHAR;
            objSProc.COMMAND.VARIABLE[12].direction = XmlVariableDirectionEnum.IN;
            //
            // 14
            objSProc.COMMAND.VARIABLE[13] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[13].name = "@PRIORITY";
            objSProc.COMMAND.VARIABLE[13].length = 10;
            objSProc.COMMAND.VARIABLE[13].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[13].VALUE = msg.Fields["urn:schemas:mailheader:priority"].Value != null
                ? msg.Fields["urn:schemas:mailheader:priority"].Value.ToString().ToLower()
                : "normal";
            objSProc.COMMAND.VARIABLE[13].type = XmlVariableTypeEnum.LONGVARCHAR;
            objSProc.COMMAND.VARIABLE[13].direction = XmlVariableDirectionEnum.IN;
            //
            // 15
            objSProc.COMMAND.VARIABLE[14] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[14].name = "@FROM";
            objSProc.COMMAND.VARIABLE[14].length = 150;
            objSProc.COMMAND.VARIABLE[14].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[14].VALUE = msg.From;
            objSProc.COMMAND.VARIABLE[14].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[14].direction = XmlVariableDirectionEnum.IN;
            //
            // 16
            objSProc.COMMAND.VARIABLE[15] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[15].name = "@SENDER";
            objSProc.COMMAND.VARIABLE[15].length = 150;
            objSProc.COMMAND.VARIABLE[15].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[15].VALUE = GetEmailAddress(msg.From).Key;
            objSProc.COMMAND.VARIABLE[15].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[15].direction = XmlVariableDirectionEnum.IN;
            //
            // 17
            objSProc.COMMAND.VARIABLE[16] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[16].name = "@REPLYTO";
            objSProc.COMMAND.VARIABLE[16].length = 150;
            objSProc.COMMAND.VARIABLE[16].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[16].VALUE = msg.ReplyTo;
            objSProc.COMMAND.VARIABLE[16].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[16].direction = XmlVariableDirectionEnum.IN;
            //
            // 18
            objSProc.COMMAND.VARIABLE[17] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[17].name = "@TO";
            objSProc.COMMAND.VARIABLE[17].length = 1000;
            objSProc.COMMAND.VARIABLE[17].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[17].VALUE = msg.To;
            objSProc.COMMAND.VARIABLE[17].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[17].direction = XmlVariableDirectionEnum.IN;
            //
            // 19
            objSProc.COMMAND.VARIABLE[18] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[18].name = "@CC";
            objSProc.COMMAND.VARIABLE[18].length = 1000;
            objSProc.COMMAND.VARIABLE[18].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[18].VALUE = msg.CC;
            objSProc.COMMAND.VARIABLE[18].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[18].direction = XmlVariableDirectionEnum.IN;
            //
            // 20
            objSProc.COMMAND.VARIABLE[19] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[19].name = "@BCC";
            objSProc.COMMAND.VARIABLE[19].length = 1000;
            objSProc.COMMAND.VARIABLE[19].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[19].VALUE = msg.BCC;
            objSProc.COMMAND.VARIABLE[19].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[19].direction = XmlVariableDirectionEnum.IN;
            //
            // 21
            objSProc.COMMAND.VARIABLE[20] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[20].name = "@SUBJECT";
            objSProc.COMMAND.VARIABLE[20].length = 1000;
            objSProc.COMMAND.VARIABLE[20].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[20].VALUE = msg.Subject;
            objSProc.COMMAND.VARIABLE[20].type = XmlVariableTypeEnum.VARCHAR;
            objSProc.COMMAND.VARIABLE[20].direction = XmlVariableDirectionEnum.IN;

            //
            // 22 - EMAILMESSAGEID
            objSProc.COMMAND.VARIABLE[21] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[21].name = "@EMAILMESSAGEID";
            objSProc.COMMAND.VARIABLE[21].length = 0;
            objSProc.COMMAND.VARIABLE[21].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[21].VALUE = "0";
            objSProc.COMMAND.VARIABLE[21].type = XmlVariableTypeEnum.INT;
            objSProc.COMMAND.VARIABLE[21].direction = XmlVariableDirectionEnum.OUT;

            //
            // 23 - ERRORCODE
            objSProc.COMMAND.VARIABLE[22] = new ArchiverSProc.Variable();
            objSProc.COMMAND.VARIABLE[22].name = "@ERRORCODE";
            objSProc.COMMAND.VARIABLE[22].length = 0;
            objSProc.COMMAND.VARIABLE[22].encoding = XmlValueEncodingTypeEnum.UNDEFINED;
            objSProc.COMMAND.VARIABLE[22].VALUE = "0";
            objSProc.COMMAND.VARIABLE[22].type = XmlVariableTypeEnum.INTEGER;
            objSProc.COMMAND.VARIABLE[22].direction = XmlVariableDirectionEnum.OUT;

            return objSProc;
        }

        /// <summary>
        /// Get the attachments from an email message
        /// </summary>
        /// <param name="xmlData">XML data</param>
        /// <param name="objArchiverData">Archiver data</param>
        /// <param name="objArchiverStorage">Archiver data storage</param>
        /// <param name="objMetaDataStorage">Metadata storage</param>
        /// <param name="objLicenseInformation">License information</param>
        /// <param name="bpAttachments">The attachments collection</param>
        /// <param name="listQueue">List of XML items to re-submit for indexing</param>
        /// <returns></returns>
        private static bool ExtractAttachments(XmlDocument xmlData,
            ArchiverData objArchiverData, ArchiverDataStorage objArchiverStorage, ArchiverMetadataStorage objMetaDataStorage,
            LicenseInformation objLicenseInformation, CDO.IBodyParts bpAttachments, ref List<XmlDocument> listQueue
        )
        {
            bool output = false;
            // The queue list is created lazily, on the first attachment only. A message without
            // attachments leaves listQueue null for the caller.
            if (bpAttachments.Count > 0)
            {
                foreach (CDO.IBodyPart tmpBp in bpAttachments)
                {
                    if (listQueue == null)
                        listQueue = new List<XmlDocument>();
                    // ExtractAttachment returns null when an attachment fails, and that null is
                    // still added to the list. The output flag becomes true if at least one
                    // attachment succeeded, and stays true after later failures.
                    listQueue.Add(ExtractAttachment(tmpBp, objMetaDataStorage, objArchiverData, objArchiverStorage, objLicenseInformation, xmlData, ref output));
                }
            }
            return output;
        }

        /// <summary>
        /// Extracts an attachment from an email message
        /// </summary>
        /// <param name="tmpBp">Body part</param>
        /// <param name="objMetaDataStorage">Metadata storage</param>
        /// <param name="objArchiverData">Archiver data</param>
        /// <param name="objArchiverStorage">Archiver data storage</param>
        /// <param name="objLicenseInformation">License information</param>
        /// <param name="xmlData">The XML data</param>
        /// <param name="output">Indicates if processing was successful (true) or NOT (false)</param>
        /// <returns></returns>
        private static XmlDocument ExtractAttachment(
            CDO.IBodyPart tmpBp,
            ArchiverMetadataStorage objMetaDataStorage, ArchiverData objArchiverData,
            ArchiverDataStorage objArchiverStorage, LicenseInformation objLicenseInformation,
            XmlDocument xmlData, ref bool output)
        {
            XmlDocument xmlDocNewItem = null;
            try
            {
                // The order matters. The new item's document must exist before the storage and
                // license sections are appended to its root element.
                xmlDocNewItem = GetObjNewArchiverData(tmpBp, objMetaDataStorage, objArchiverData);
                GetArchiverDataStorage(objArchiverStorage, xmlDocNewItem);
                GetLicenseInfo(xmlDocNewItem, objLicenseInformation);
                output = true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERR_EmailExtractorAttach, ex, tmpBp.FileName);
                ErrorReporting.ReportProcessError(
                    Config.ExtractorName,
                    Constants.ERR_META_EXTR,
                    ex.Message,
                    ex.StackTrace,
                    xmlData);
                try
                {
                    // In debug mode the whole parent message file is copied to the debug folder,
                    // not the attachment itself. A failed copy is only reported, so it never
                    // replaces the original error.
                    if (Config.Debug)
                        File.Copy(objArchiverData.LocalDataPath, Path.Combine(Config.DebugFolder, TmpPath.GetFileName(objArchiverData.LocalDataPath, true)));
                }
                catch (Exception exc)
                {
                    ErrorReporting.Report(ErrorCodeEnum.ERR_Debug, exc);
                }
            }
            return xmlDocNewItem;
        }

        /// <summary>
        /// Get the archiver data storage information
        /// </summary>
        /// <param name="objArchiverStorage">Archiver data storage</param>
        /// <param name="xmlDocNewItem">XML document</param>
        private static void GetArchiverDataStorage(ArchiverDataStorage objArchiverStorage, XmlDocument xmlDocNewItem)
        {
            // Only compression, encryption and data id are carried over to the attachment's
            // storage section. Other fields of the parent's storage are not copied.
            ArchiverDataStorage objStorage = new ArchiverDataStorage();
            objStorage.compressionMethod = objArchiverStorage.compressionMethod;
            objStorage.encryptionMethod = objArchiverStorage.encryptionMethod;
            objStorage.dataId = objArchiverStorage.dataId;
            xmlDocNewItem.DocumentElement.AppendChild(
                xmlDocNewItem.ImportNode(
                    XMLExImp.ToNode(typeof(ArchiverDataStorage), objStorage), true));
        }

        /// <summary>
        /// Get the license information
        /// </summary>
        /// <param name="xmlDocNewItem">XML document</param>
        /// <param name="objLicenseInformation">License information</param>
        private static void GetLicenseInfo(XmlDocument xmlDocNewItem, LicenseInformation objLicenseInformation)
        {
            // The attachment item carries a copy of the parent's license fields, so it can be
            // indexed on its own when resubmitted.
            LicenseInformation objInfo = new LicenseInformation();
            objInfo.AgentType = objLicenseInformation.AgentType;
            objInfo.ID = objLicenseInformation.ID;
            objInfo.INSTALLATION_DATE = objLicenseInformation.INSTALLATION_DATE;
            objInfo.SERIAL = objLicenseInformation.SERIAL;

            xmlDocNewItem.DocumentElement.AppendChild(
                xmlDocNewItem.ImportNode(
                    XMLExImp.ToNode(typeof(LicenseInformation), objInfo), true));
        }

        /// <summary>
        /// Get the archiver data
        /// </summary>
        /// <param name="tmpBp">Body part</param>
        /// <param name="objMetaDataStorage">Metadata storage</param>
        /// <param name="objArchiverData">Archiver data</param>
        /// <returns></returns>
        private static XmlDocument GetObjNewArchiverData(CDO.IBodyPart tmpBp,
            ArchiverMetadataStorage objMetaDataStorage, ArchiverData objArchiverData)
        {
            ArchiverData objNewArchiverData = new ArchiverData();

            // An attachment without a file name gets a 32-character hex name from a new GUID with
            // the hyphens removed. This keeps the later name and extension logic working on a
            // non-empty string.
            string fileName = tmpBp.FileName.Length > 0
                ? tmpBp.FileName.Trim()
                : Guid.NewGuid().ToString().Replace("-", "");
            // Embedded messages are forced to ".eml" whatever their file name says. When the
            // queued item is resubmitted, Analyze accepts it by extension, and this extractor
            // processes it as a message in its own right.
            if (String.Compare(tmpBp.ContentMediaType, "message/rfc822", true) == 0)
            {
                objNewArchiverData.name = TmpPath.StripExtension(fileName);
                objNewArchiverData.extension = ".eml";
            }
            else
            {
                objNewArchiverData.name = TmpPath.StripExtension(fileName);
                objNewArchiverData.extension = TmpPath.GetExtension(fileName);
            }

            // Create the file path
            String localFilePath = TmpPath.GetUniqueFile(RegistryAccess.GetPPAString(Constants.regDataPath, Path.GetTempPath()), objNewArchiverData.extension);

            // Store content stream in temp file
            StreamUtils.Copy(tmpBp.GetDecodedContentStream(), File.OpenWrite(localFilePath), true, true);

            objNewArchiverData.AddDataReference(Environment.MachineName, Config.DotNetRemotingPort, localFilePath, false);
            // The content id is a hash computed from the temp file just written, so it must come
            // after the copy.
            objNewArchiverData.contentid = MD5.optimizedHash(localFilePath);
            // belongsto links the attachment to the parent message's metadata id.
            objNewArchiverData.belongsto = objMetaDataStorage.metadataid;
            objNewArchiverData.contenttype = tmpBp.ContentMediaType;
            // Dates, location, owner and type are inherited from the parent message, so the
            // attachment is archived under the same context.
            objNewArchiverData.datecreated = objArchiverData.datecreated;
            objNewArchiverData.datemodified = objArchiverData.datemodified;
            objNewArchiverData.entryid = objArchiverData.entryid;
            objNewArchiverData.encoding = "base64Binary";
            objNewArchiverData.location = objArchiverData.location;
            objNewArchiverData.locationtype = objArchiverData.locationtype;
            objNewArchiverData.managerGuid = objArchiverData.managerGuid;
            objNewArchiverData.doNotStoreOriginalData = false;
            objNewArchiverData.type = objArchiverData.type;
            objNewArchiverData.userGuid = objArchiverData.userGuid;
            return XMLExImp.ToDocument(typeof(ArchiverData), objNewArchiverData);
        }

        /// <summary>
        /// Creates a list of email recipients
        /// </summary>
        /// <param name="msg">Email message</param>
        /// <returns>A list of email recipients</returns>
        private Dictionary<string, string> CreateEmailRecipientList(CDO.IMessage msg)
        {
            // Addresses are merged in To, CC, BCC order. An address already present keeps the name
            // from its first occurrence, and empty addresses are skipped.
            Dictionary<string, string> recipients = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> kvp in GetEmailAddressList(msg.To))
            {
                if (kvp.Key.Length > 0)
                    if (!recipients.ContainsKey(kvp.Key))
                        recipients.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, string> kvp in GetEmailAddressList(msg.CC))
            {
                if (kvp.Key.Length > 0)
                    if (!recipients.ContainsKey(kvp.Key))
                        recipients.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, string> kvp in GetEmailAddressList(msg.BCC))
            {
                if (kvp.Key.Length > 0)
                    if (!recipients.ContainsKey(kvp.Key))
                        recipients.Add(kvp.Key, kvp.Value);
            }

            return recipients;
        }

        /// <summary>
        /// Retrieves and email address and splits it into email address and name
        /// </summary>
        /// <param name="address">Email address to be processed</param>
        /// <returns>Name/value pair containing email address and name</returns>
        private KeyValuePair<string, string> GetEmailAddress(string address)
        {
            string sAddress = address.ToLower();
            string sName = address;

            // Without angle brackets, the whole lowercased input is used as the address, including
            // any surrounding spaces.
            if (sAddress.Contains("<"))
            {
                string pattern = "<([^>]*)>";
                Match m = Regex.Match(sAddress, pattern, (RegexOptions.Singleline | RegexOptions.IgnoreCase));

                // Empty brackets "<>" leave the key as the whole lowercased input.
                if (m.Success && m.Groups[1].Value.Length > 0)
                    sAddress = m.Groups[1].Value;
            }

            // Without a quoted part, the name stays the whole original input. An empty quote pair
            // "\"\"" leaves it unchanged as well.
            if (sName.Contains("\""))
            {
                string pattern = "\\\"([^\\\"]*)\\\"";
                Match m = Regex.Match(sName, pattern, (RegexOptions.Singleline | RegexOptions.IgnoreCase));

                if (m.Success && m.Groups[1].Value.Length > 0)
                    sName = m.Groups[1].Value;
            }

            return new KeyValuePair<string, string>(sAddress, sName);
        }

        /// <summary>
        /// Retrieves a list of email addresses and splits them into email address and name pairs
        /// </summary>
        /// <param name="address">Email addresses to be processed</param>
        /// <returns>Name/value pair collection containing email address and name pair collections</returns>
        private Dictionary<string, string> GetEmailAddressList(string address)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();

            // The list is split on every comma, including commas inside a quoted name. Parts are
            // not trimmed, so "a@x, b@y" yields " b@y" as the second part. Its key keeps the
            // leading space unless the address is in angle brackets.
            foreach (string s in address.Split(",".ToCharArray()))
            {
                if (s.Length > 0)
                {
                    KeyValuePair<string, string> recipient = GetEmailAddress(s);
                    // Within one header field, a duplicate address keeps its first name. A null
                    // input string throws here, since Split is called on it.
                    if (!list.ContainsKey(recipient.Key))
                        list.Add(recipient.Key, recipient.Value);
                }
            }

            return list;
        }

        /// <summary>
        /// Retrieves the email headers
        /// </summary>
        /// <param name="msg">Email message</param>
        /// <returns>Email headers</returns>
        private string GetHeaders(CDO.IMessage msg)
        {
            // Store headers
            StringBuilder headers = new StringBuilder();

            // Define header label to lookup
            string HeaderLabel = "urn:schemas:mailheader:";

            // Only fields in the mail header namespace are kept. The prefix check is
            // case-insensitive, but the part after the prefix keeps its original case.
            foreach (ADODB.Field fieldItem in msg.Fields)
            {
                if (fieldItem.Name != null && fieldItem.Name.ToLower().StartsWith(HeaderLabel))
                {
                    if (fieldItem.Value != null)
                    {

                        // Each header becomes one "name:value" line ending in CRLF. For example,
                        // "urn:schemas:mailheader:subject" with the value "Hi" gives
                        // "subject:Hi\r\n". Headers with a null value are left out.
                        headers.Append(fieldItem.Name.Substring(HeaderLabel.Length));
                        headers.Append(":");
                        headers.Append(fieldItem.Value.ToString());
                        headers.Append("\r\n");
                    }
                }
            }

            return headers.ToString();
        }
        #endregion
    }
}
