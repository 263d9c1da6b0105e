using System;
using System.IO;
using System.DirectoryServices;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Text;

using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.XML;
using AlbeNix.Archiver.Common.Business.Alert;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.Utils;

namespace AlbeNix.Archiver.Common.Business
{
    /// <summary>
    /// One instance is bound to one archiver entry path and one UserDetails object. The user's
    /// GUIDs, type and request IP feed the stored procedure parameters and the audit XML for the
    /// instance's lifetime, so a different user needs a different instance.
    /// </summary>
    public class ArchiverClass : IInstalledComponent
    {
        /// <summary>
        /// ADsPath of the archiver's directory entry. Name, RemotingPort, the metadata attributes,
        /// expiry and content filter are all read from it, and ComputerName reads the host
        /// attribute from it to find the remoting server.
        /// </summary>
        private string		path			;
        private string		distName		;
        private UserDetails	userDetails		;
        /// <summary>
        /// Filled only by GetRequireConfirmationItemCount and otherwise left at 0, so reading it
        /// before that call returns 0 rather than a count.
        /// </summary>
        public int RequireConfirmationCount;

        /// <summary>
        /// Initializes the new archiver class object
        /// </summary>
        /// <param name="de">The directory entry to read properties from</param>
        /// <param name="userDetails">The user account information to connect to domain</param>
        public ArchiverClass(DirectoryEntry de, UserDetails userDetails)
        {
            // Only the path is kept, not the DirectoryEntry, so later property reads go back to
            // the directory through ADAccess and see current values.
            this.path = de.Path;
            this.userDetails = userDetails;
            // Read once here; ComputerName reads the same attribute again on every call and
            // resolves it to a server name.
            this.distName = ADAccess.GetPropertyString(de.Path, Constants.adHostAttribute);
        }

        /// <summary>
        /// Builds the full list through LoadAll and returns the first archiver whose cn equals
        /// archiverName. It therefore searches only archivers under the first matching service
        /// entry, and returns null when none matches.
        /// </summary>
        public static ArchiverClass Load(string archiverName, UserDetails userDetails, string serverName)
        {
            // Name performs a directory lookup per candidate, so the cost grows with the number of
            // archivers returned by LoadAll.
            foreach (ArchiverClass archiver in LoadAll(userDetails, serverName))
            {
                // The two-argument string.Compare is case-sensitive, so "Archive1" does not match
                // "archive1", unlike the case-insensitive server comparison in LoadAll.
                if (string.Compare(archiver.Name, archiverName) == 0)
                {
                    return archiver;
                }
            }
            // Null signals no match; callers must check before use.
            return null;
        }

        /// <summary>
        /// Returns all active archivers
        /// </summary>
        /// <returns></returns>
        public static List<ArchiverClass> LoadAll(UserDetails userDetails, string serverName)
        {
            // Returned as an empty list rather than null when no service entry resolves or matches
            // serverName.
            List<ArchiverClass> result = new List<ArchiverClass>();
            string serverCanonicalName;

            // Find archiver in AD
            foreach (DirectoryEntry serviceEntry in ADAccess.AllArchivers)
            {
                // Only the first service entry whose computer name resolves, and matches
                // serverName when one is given, is used. The break stops further entries from
                // adding their archivers.
                if (ADAccess.GetComputerName(serviceEntry.Path, out serverCanonicalName) &&
                    (string.IsNullOrEmpty(serverName) || string.Compare(serverCanonicalName, serverName, true) == 0))
                {
                    // Archivers are selected under the matched service entry's path; each is
                    // wrapped below with the same userDetails instance.
                    List<DirectoryEntry> archivers = ADAccess.SelectedArchivers(serviceEntry.Path);
                    foreach (DirectoryEntry entry in archivers)
                    {
                        // The constructor reads the host attribute for each entry, so building the
                        // list costs one directory read per archiver.
                        result.Add(new ArchiverClass(entry, userDetails));
                    }
                    break;
                }
            }
            return result;

        }

        /// <summary>
        /// Returns names of all archivers
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllNames()
        {
            // Unlike LoadAll there is no server filter and no resolution of computer names; the
            // names come straight from ADAccess.AllArchivers.
            List<string> result = new List<string>();

            foreach (DirectoryEntry entry in ADAccess.AllArchivers)
            {
                // DirectoryEntry.Name is the relative distinguished name including its prefix (for
                // example "CN=x"), not the bare cn value returned by the Name property of this
                // class.
                result.Add(entry.Name.ToString());
            }
            return result;

        }

        /// <summary>
        /// Returns the same object passed to the constructor, so changes made through it affect
        /// later parameters and audit details built by this instance.
        /// </summary>
        public UserDetails UserDetails 
        {
            get { return this.userDetails; }
        }

        /// <summary>
        /// The name of the archiver
        /// </summary>
        public string Name
        {
            get
            {
                PropertyValueCollection values = null;

                // Reads the cn attribute on each access; members that use Name several times pay
                // for several directory reads.
                if (ADAccess.GetProperty(this.path, "cn", out values))
                {
                    // Only the first value of a multi-valued attribute is used; an absent
                    // attribute yields an empty string instead of null.
                    return values[0].ToString();
                }
                return "";
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
        }


        /// <summary>
        /// Returns the name of the current language
        /// </summary>
        public string LanguageName
        {
            // Taken from the calling thread's UI culture, for example "en-US", so two threads can
            // send different @LANGUAGEID values. Cached tables keep the language of the call that
            // first filled them.
            get { return System.Globalization.CultureInfo.CurrentUICulture.Name; }
        }

        /// <summary>
        /// DistinguishedName for this archiver
        /// </summary>
        public string DistinguishedName
        {
            get
            {
                // Returns the host attribute value captured at construction; it is sent with a
                // declared length equal to its own character count in UpdateArchiverExpiryDate.
                return this.distName;
            }
        }


        /// <summary>
        /// Seconds become milliseconds for VerifyConnection, so 5 becomes 5000. Any exception from
        /// starting, waiting on or ending the asynchronous check is reported as false.
        /// </summary>
        public bool IsAlive(int timeoutSecs)
        {
            try
            {
                // Perform a timeout check for the remoting connection
                return VerifyConnection(timeoutSecs * 1000);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Performs real check of the connection as it will actually contact remoting server
        /// </summary>
        /// <param name="timeoutMiliseconds">Millisecond delay after which an operation will
        /// timeout and return false</param>
        /// <returns></returns>
        private bool VerifyConnection(int timeoutMiliseconds)
        {
            // Here asynchronous call is done to stop method from hanging the check indefinitely.
            // When the connection times out the check returns false execution of actual check is
            // left to complete at its own pace.  In such a case it might complete correctly and return
            // an expired object so that remoting methods for that object fail.
            VerifyConnectionTimeoutDelegate del =
                new VerifyConnectionTimeoutDelegate(this.verifyConnectionWithTimeout);
            // BeginInvoke runs verifyConnectionWithTimeout on a thread-pool thread; no callback is
            // given and the state object is not read anywhere.
            IAsyncResult res = del.BeginInvoke(null, new object());

            // A timeout of 0 only checks whether the call has already finished; -1 waits without
            // limit, and any other negative value makes WaitOne throw, which IsAlive turns into
            // false.
            if (!res.AsyncWaitHandle.WaitOne(timeoutMiliseconds /* TimeSpan in Milliseconds */,
                                             false))
            {
                // Time allocated for execution had elapsed without result
                return false;
            }
            else
            {
                // Successful completion - any kind of result as it does not matter here
                return del.EndInvoke(res);
            }
        }

        /// <summary>
        /// The delegate signature
        /// </summary>
        private delegate bool VerifyConnectionTimeoutDelegate();

        /// <summary>
        /// Real code that checks remoting connection
        /// </summary>
        /// <returns></returns>
        private bool verifyConnectionWithTimeout()
        {
            try
            {
                // ComputerName and RemotingPort each read the directory; a missing port attribute
                // arrives here as 0.
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);
                if (da != null)
                {
                    // Whatever VerifyConnection returns is not used; only completing without an
                    // exception counts as a live connection, and any exception gives false.
                    da.VerifyConnection();
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The canonical name of the server where the archiver is installed.
        /// </summary>
        public string ComputerName
        {
            get
            {
                string serverName = "";
                // The boolean result is not checked; because C# requires the callee to assign an
                // out parameter, serverName holds whatever GetComputerName assigned even when
                // resolution fails, replacing the initial empty string.
                ADAccess.GetComputerName(ADAccess.GetPropertyString(path, Constants.adHostAttribute), out serverName);
                return serverName;
            }
        }


        /// <summary>
        /// The port that the archiver is listening for remoting connections.
        /// </summary>
        public int RemotingPort
        {
            get
            {
                PropertyValueCollection values = null;

                // Read on each access like the other directory-backed properties; the value feeds
                // every Connect call in this class.
                if (ADAccess.GetProperty(this.path, Constants.adRemotingPortAttribute, out values))
                {
                    // The first attribute value is converted with Convert.ToInt32, so a
                    // non-numeric value throws FormatException; an absent attribute gives 0.
                    return Convert.ToInt32(values[0]);
                }
                return 0;
            }
        }

        /// <summary>
        /// The name of the module used to store the meta-data
        /// </summary>
        public string MetaDataStorageDriverName
        {
            get
            {
                PropertyValueCollection values = null;

                // Returns the first value as text, or an empty string when the attribute is
                // absent.
                if (ADAccess.GetProperty(this.path, Constants.adMetadataStorageDriverAttribute, out values))
                {
                    return values[0].ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// The connectionstring to the database containing the meta-data.
        /// </summary>
        public string MetaDataStorageDatabaseConnectionString
        {
            get
            {
                PropertyValueCollection values = null;

                if (ADAccess.GetProperty(this.path, Constants.adMetadataStorageConnectionStringAttribute, out values))
                {
                    // The stored attribute holds encrypted text; it is decrypted with
                    // RijndaelEncryptor and a key from Constants, and the plain connection string
                    // is returned. A decryption failure is not caught here.
                    return RijndaelEncryptor.DecryptString(values[0].ToString(), Constants.ConnectionStringPassword);
                }
                return "";
            }
        }

        /// <summary>
        /// The server of the MetaDataStorageDatabaseConnectionString
        /// </summary>
        public string MetaDataStorageServer
        {
            get
            {
                string result = "";
                // Splitting on ';' gives one segment per key/value pair;
                // MetaDataStorageDatabaseConnectionString is read and decrypted again on each
                // access.
                string[] values = MetaDataStorageDatabaseConnectionString.Split(";".ToCharArray()); 
                
                foreach ( string entry in values )
                {
                    // Matching is case-insensitive through ToLower, but the whole key with "="
                    // must appear with no spaces, so "Data Source = x" is not recognised and falls
                    // through.
                    if (entry.ToLower().Contains("data source="))
                    {
                        // Text after the first '=' keeps its original casing. For "Data
                        // Source=SQL01\INST;Initial Catalog=Arch" the first segment yields
                        // "SQL01\INST". Leading spaces inside the value are kept.
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                    else if (entry.ToLower().Contains("server="))
                    {
                        // Segments are checked in order, so whichever of the two keys comes first
                        // in the string wins. Contains also matches any key ending in "server=".
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                }

                // Empty when no segment carries either key, including when the connection string
                // is empty.
                return result;
            }
        }

        /// <summary>
        /// The database of the MetaDataStorageDatabaseConnectionString
        /// </summary>
        public string MetaDataStorageDatabase
        {
            get
            {
                string result = "";
                // Uses the same decrypted metadata connection string as MetaDataStorageServer.
                string[] values = MetaDataStorageDatabaseConnectionString.Split(";".ToCharArray());

                foreach (string entry in values)
                {
                    // Only "initial catalog=" is recognised, so a string naming the database with
                    // a "Database=" key yields an empty result.
                    if (entry.ToLower().Contains("initial catalog="))
                    {
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                }

                return result;
            }
        }

        public FileSize MetaDataStorageSize
        {
            get
            {
                try
                {
                    // Each read opens a remote statistics object; any exception, including access
                    // being denied, falls through to the sentinel below.
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    return ds.MetadataStorageSize;
                }
                catch
                {
                    // It is feasible to get permission denied errors accessing this
                }
                // -1 KB marks failure, whereas DataStorageSize reports failure as 0 KB, so callers
                // cannot treat the two properties' failure values alike.
                return new FileSize(-1, FileSizeEnum.KB);
            }
        }

        /// <summary>
        /// The list of all meta-data extractors installed for this
        /// server.
        /// </summary>
        public List<string> MetaDataExtractors
        {
            get
            {
                string serverName = "";

                // The check resolves the entry's own path and throws a localized error if that
                // fails; the connection below still uses ComputerName, which resolves the host
                // attribute.
                if (!ADAccess.GetComputerName(path, out serverName))
                {
                    throw new Exception(ResourceUtils.GetString("PPA_ADMIN_GENERAL_ERROR_SERVERNOTFOUND"));
                }

                // The extractor list comes from the remote configuration, not from the directory.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.InstalledExtractorComponents;
            }
        }

        public MailAlertSettings AlertMailSetting
        {
            get
            {
                string mailFrom, mailTo, server;
                int port;

                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                // A false result from the remote call becomes an exception, so this getter throws
                // rather than returning partial settings.
                if (!config.GetSmtpNotificationSettings(out mailFrom, out mailTo, out server, out port))
                {
                    throw new Exception("Loading smtp notification settings failed");
                }

                // The four out values are passed to the constructor in the order they were
                // received.
                return new MailAlertSettings(mailFrom, mailTo, server, port);
            }
            set
            {
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                // The four fields of value are passed straight through; a null value throws
                // NullReferenceException before any remote call is made.
                config.SetSmtpNotificationSettings(value.MailFrom, value.MailTo, value.SMTPServer, value.SMTPPort);


            }
        }

        /// <summary>
        /// The list of all data storage drivers installed for this
        /// server.
        /// </summary>
        public List<string> DataStorageDrivers
        {
            get
            {
                string serverName = "";

                // Same guard as MetaDataExtractors: a failed resolution of the entry path throws a
                // localized error before the remote configuration is contacted.
                if (!ADAccess.GetComputerName(path, out serverName))
                {
                    throw new Exception(ResourceUtils.GetString("PPA_ADMIN_GENERAL_ERROR_SERVERNOTFOUND"));
                }

                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.InstalledDataStorageDrivers;
            }
        }

        public string GetDataStorageDriverDescription(string driverName)
        { 
            try
            {
                // The description is localized with LanguageName, the caller's current UI culture.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.GetDataStorageDriverDescription(driverName, LanguageName);
            }
            catch
            {
                // Any failure, including an unreachable server, returns the driver name itself, so
                // the caller still has text to show.
                return driverName;
            }
        }

        /// <summary>
        /// The name of the module used to store the data
        /// </summary>
        public string DataStorageDriverName
        {
            get
            {
                // Read live from the remote configuration, not from the directory attributes used
                // for the metadata store.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.DataStorageDriverName;
            }
        }

        /// <summary>
        /// The server of the data.
        /// </summary>
        public string DataStorageServer
        {
            get
            {
                string result = "";
                // Parsing matches MetaDataStorageServer, but the source string comes from the
                // remote configuration and is used without decryption.
                string[] values = DataStorageConnectionString.Split(";".ToCharArray());

                foreach (string entry in values)
                {
                    if (entry.ToLower().Contains("data source="))
                    {
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                    else if (entry.ToLower().Contains("server="))
                    {
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// The database of the data
        /// </summary>
        public string DataStorageDatabase
        {
            get
            {
                string result = "";
                // Same "initial catalog=" rule as MetaDataStorageDatabase, applied to the data
                // storage connection string.
                string[] values = DataStorageConnectionString.Split(";".ToCharArray());

                foreach (string entry in values)
                {
                    if (entry.ToLower().Contains("initial catalog="))
                    {
                        result = entry.Substring(entry.ToLower().IndexOf("=") + 1);
                        return result;
                    }
                }

                return result;
            }
        }

        public FileSize DataStorageSize
        {
            get
            {
                try
                {
                    // Statistics are fetched over remoting on each read, so repeated reads can
                    // differ.
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    return ds.DataStorageSize;
                }
                catch
                {
                    // Failure is reported as 0 KB, which cannot be told apart from an empty store.
                    return new FileSize(0, FileSizeEnum.KB);
                }
            }
        }

        public int DataStorageSizeLimit
        {
            get
            {
                try
                {
                    // A failure reads as a limit of 0.
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    return ds.DataStorageSizeLimit;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    // Exceptions in the setter are swallowed, so a failed write leaves the old
                    // limit without any signal to the caller.
                    ds.DataStorageSizeLimit = value;
                }
                catch
                { }
            }
        }

        public int MetaDataStorageSizeLimit
        {
            get
            {
                try
                {
                    // A failure reads as a limit of 0, as in DataStorageSizeLimit.
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    return ds.MetaDataStorageSizeLimit;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    IDataStatistics ds = Connect.GetDataStatisticsObject(ComputerName, RemotingPort);
                    // Exceptions are swallowed here as well, so a failed write is silent.
                    ds.MetaDataStorageSizeLimit = value;
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The connectionstring to the database containing the data.
        /// </summary>
        public string DataStorageConnectionString
        {
            get
            {
                // Read remotely on each access; DataStorageServer and DataStorageDatabase each
                // trigger this remote read.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.DataStorageConnectionString;
            }
        }

        public int DataVaultId
        {
            get
            {
                // The current data vault id lives in the remote configuration; CreateDataVault
                // writes it when setAsCurrent is true.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.DataVaultId;
            }

            set
            {
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);
                // The setter writes the id on its own; DataVaultName is a separate remote write.
                config.DataVaultId = value;
            }
        }

        public string DataVaultName
        {
            get
            {
                // Read from the same remote configuration object type as DataVaultId.
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

                return config.DataVaultName;
            }
            set
            {
                ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);
                config.DataVaultName = value;
            }
        }

        public DataTable MetaDataStorageVaults
        {
            get
            {
                // Stays null when the query reports failure, so callers must check the result.
                DataTable dt = null;
                // Open the database with the default class
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                // Build a XML document for the query
                ArchiverSProc sproc;
                sproc = new ArchiverSProc();
                sproc.date = DateTime.Now;
                sproc.component = "AlbeNix Archiver Administration";
                sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.GetDataVaults";
                sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                // Parameters
                ArchiverSProc.Variable[] vars = new ArchiverSProc.Variable[]{};
                // The procedure takes no parameters, so an empty variable array is sent.
                sproc.COMMAND.VARIABLE = vars;

                // Create document
                XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                // Get detailed request
                DataSet ds = null;
                // Only the first table of the returned DataSet is used; a successful query with no
                // tables would throw at Tables[0].
                if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                {
                    dt = ds.Tables[0];
                }

                return dt;
            }
        }


        public DataTable DocumentTypes
        {
            get
            {
                // Null is returned when the metadata query reports failure.
                DataTable dt = null;

                // Open the database with the default class
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                // Build a XML document for the query
                ArchiverSProc sproc;
                sproc = new ArchiverSProc();
                sproc.date = DateTime.Now;
                sproc.component = "AlbeNix Archiver Administration";
                sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchDocumentList";
                sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                // Parameters
                List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(2);

                // The language and the caller's user type decide which document types the
                // procedure returns.
                ArchiverSProc.Variable param = new ArchiverSProc.Variable();
                param.name = "@LANGUAGEID";
                param.VALUE = this.LanguageName;
                param.type = XmlVariableTypeEnum.StringVariable;
                param.length = 10;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                param = new ArchiverSProc.Variable();
                param.name = "@GROUPACCESS";
                // The UserType enum becomes its integer value and then text; an enum member with
                // value 2 is sent as "2" in a 4-byte integer variable.
                param.VALUE = Convert.ToInt32(userDetails.UserType).ToString();
                param.type = XmlVariableTypeEnum.IntegerVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                sproc.COMMAND.VARIABLE = arrParams.ToArray();

                // Create document
                XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                // Get detailed request
                DataSet ds = null;
                if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                {
                    dt = ds.Tables[0];
                }


                return dt;
            }
        }


        public DataTable SavedSearches
        {
            get
            {
                // Saved searches are filtered by the caller's GUID only, not by group.
                DataTable dt = null;

                // Open the database with the default class
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                // Build a XML document for the query
                ArchiverSProc sproc;
                sproc = new ArchiverSProc();
                sproc.date = DateTime.Now;
                sproc.component = "AlbeNix Archiver Administration";
                sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSavedSearches";
                sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                // Parameters
                List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>();

                ArchiverSProc.Variable param = new ArchiverSProc.Variable();
                param.name = "@userGUID";
                // Guid.ToString() uses the 36-character hyphenated form (8-4-4-4-12 hex digits),
                // which matches the declared length of 36.
                param.VALUE = this.userDetails.UserGuid.ToString();
                param.type = XmlVariableTypeEnum.StringVariable;
                param.length = 36;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                sproc.COMMAND.VARIABLE = arrParams.ToArray();

                // Create document
                XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                // Get detailed request
                DataSet ds = null;
                if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                {
                    dt = ds.Tables[0];
                }


                return dt;
            }
        }


        public bool SaveSearch(string name, string description, string xml)
        {
            // Open the database with the default class
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.SaveSearch";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>();

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@NAME";
            param.VALUE = name;
            // Name and description are Unicode variables declared with lengths 50 and 100; no
            // truncation is done on this side.
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 50;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DESCRIPTION";
            param.VALUE = description;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 100;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SEARCHDATA";
            param.VALUE = xml;
            // The search XML travels in a binary variable while the other text parameters are
            // strings.
            param.type = XmlVariableTypeEnum.BinaryVariable;
            // The declared length is the character count, so a 1200-character search sends length
            // 1200; a null xml throws NullReferenceException here.
            param.length = xml.Length;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@userGUID";
            param.VALUE = this.userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            // Seeded with "0" and marked InputOutput so the procedure can return the new id; this
            // method does not read it.
            param.name = "@SAVESEARCHID";
            param.VALUE = "0";
            param.type = XmlVariableTypeEnum.BigIntVariable;
            param.length = 8;
            param.direction = XmlVariableDirectionEnum.InputOutput;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            // The error code is also InputOutput with a seed of "0" and is not inspected here.
            param.name = "@ERRORCODE";
            param.VALUE = "0";
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.InputOutput;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            if (da.MetaDataStorageStore(xmlDoc.OuterXml))
            {
                // True means only that MetaDataStorageStore reported success.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes by the 64-bit saved search id; as with SaveSearch, the returned error code is
        /// not inspected.
        /// </summary>
        public bool DeleteSearch(long saveSearchID)
        {
            // Open the database with the default class
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.DeleteSearch";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>();

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@SAVESEARCHID";
            // long.ToString gives plain decimal digits for the BigInt variable, for example 42
            // becomes "42".
            param.VALUE = saveSearchID.ToString();
            param.type = XmlVariableTypeEnum.BigIntVariable;
            param.length = 8;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@ERRORCODE";
            param.VALUE = "0";
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.InputOutput;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            if (da.MetaDataStorageStore(xmlDoc.OuterXml))
            {
                // Success reflects the store call only; deleting an id that does not exist is
                // decided by the procedure.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Reads the expiry selection stored as serialized bytes in the directory and falls back to
        /// a default when it cannot.
        /// </summary>
        public ArchiverExpirySelection GetExpirySelection()
        {
            // Default used when the attribute is missing or cannot be read: zero days with the
            // flag set to true.
            ArchiverExpirySelection selection = new ArchiverExpirySelection(new ExpirySelection(0, TimeOperatorEnum.Day, true));

            PropertyValueCollection values = null;

            // Both a false return and a null collection keep the default.
            if (ADAccess.GetProperty(path, Constants.adExpiryAttribute, out values) && values != null)
            {
                try
                {
                    // The first value is cast to byte[]; an invalid cast or a deserialization
                    // error is swallowed by the empty catch, leaving the default.
                    selection = ArchiverExpirySelection.Deserialize((byte[])values[0]);
                }
                catch { }
            }

            return selection;
        }

        /// <summary>
        /// Writes the serialized selection to the expiry attribute; the change is committed through
        /// a DirectoryEntry opened on path.
        /// </summary>
        public bool SaveExpirySelection(ArchiverExpirySelection selection)
        {
            byte[] data = selection.Serialize();

            // DirectoryEntry(string) binds with the current process security context, not with the
            // credentials in userDetails.
            DirectoryEntry de = new DirectoryEntry(path);

            // An empty property collection needs Add; assigning index 0 of an empty collection
            // would throw.
            if (de.Properties[Constants.adExpiryAttribute].Count == 0)
            {
                de.Properties[Constants.adExpiryAttribute].Add(data);
            }
            else
            {
                // Only the first value is replaced; any further values on the attribute stay as
                // they are.
                de.Properties[Constants.adExpiryAttribute][0] = data;
            }

            // Exceptions from CommitChanges propagate to the caller, unlike
            // SaveFullTextContentFilterSelection, which catches them.
            de.CommitChanges();

            // True is returned whenever CommitChanges did not throw.
            return true;
        }

        /// <summary>
        /// Each extractor member opens its own remote configuration object; the description is
        /// localized with LanguageName.
        /// </summary>
        public string GetExtractorDescription(string name)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetExtractorDescription(name, LanguageName);
        }

        public bool GetExtractorEnabled(string name)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetExtractorEnabled(name);
        }

        /// <summary>
        /// Returns the remote result unchanged, so false comes from the server, while connection
        /// failures surface as exceptions.
        /// </summary>
        public bool SetExtractorEnabled(string name, bool enable)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.SetExtractorEnabled(name, enable);
        }

        public int GetExtractorParameterCount(string name)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetExtractorParameterCount(name);
        }

        /// <summary>
        /// The returned object is the parameter's value; its descriptor, localized with
        /// LanguageName, comes back through extractorParameter.
        /// </summary>
        public object GetExtractorParameter(string name, int parameterIndex, out ExtractorParam extractorParameter)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetExtractorParameter(name, parameterIndex, LanguageName, out extractorParameter);
        }

        public void SetExtractorParameter(string name, int parameterIndex, object value)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            config.SetExtractorParameter(name, parameterIndex, value);
        }

        /// <summary>
        /// Returns the Parameters form of the same data that GetDataVaultParameters returns as a
        /// list.
        /// </summary>
        public Parameters GetDataVaultParametersW(string driverName)
        {

            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetDataVaultParametersW(LanguageName, driverName);
        }

        /// <summary>
        /// Uses the audited connection; the out value is returned without checking what
        /// GetDataVaultDetails reports.
        /// </summary>
        public Parameters GetDataVaultParametersDetailsW(int dataVaultId)
        {
            Parameters parameters;
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            // The overload chosen by the out type fills a Parameters object;
            // GetDataVaultParametersDetails uses the list overload.
            connection.GetDataVaultDetails(dataVaultId, out parameters);

            return parameters;
        }

        public List<IComponentParameter> GetDataVaultParameters(string driverName)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetDataVaultParameters(LanguageName, driverName);
        }

        /// <summary>
        /// List form of GetDataVaultParametersDetailsW, read through the same audited connection.
        /// </summary>
        public List<IComponentParameter> GetDataVaultParametersDetails(int dataVaultId)
        {
            List<IComponentParameter> parameters;
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            connection.GetDataVaultDetails(dataVaultId, out parameters);

            return parameters;
        }
        /// <summary>
        /// Creates dataVault
        /// </summary>
        /// <param name="name">Data valut name</param>
        /// <param name="description">Data valut description</param>
        /// <param name="driverName">Driver name</param>
        /// <param name="parameterValueList">Parameter values</param>
        /// <param name="setAsCurrent">Set archiver current data vault</param>
        /// <param name="errorMessage">Error message</param>
        /// <returns>True when succeed</returns>
        public bool CreateDataVault(string name, string description, string driverName, Dictionary<string, object> parameterValueList, bool setAsCurrent, out string errorMessage)
        {
            // Placeholders for the out values; a failed create leaves the current vault settings
            // unchanged.
            int dataVaultId = 0;
            int errorCode = 0;
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            // The audit XML is built here, with a host lookup and the current time, and sent with
            // the creation request.
            if (connection.CreateDataVault(LanguageName, name, description, driverName, parameterValueList, XmlAuditDetails, out dataVaultId, out errorCode, out errorMessage))
            {
                // setAsCurrent takes effect only after a successful create.
                if (setAsCurrent)
                {
                    // The id and the name are two separate remote writes; an exception in the
                    // second leaves the new id set with the old name.
                    this.DataVaultId = dataVaultId;
                    this.DataVaultName = name;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Passes the call through to the audited connection, together with the current language
        /// and fresh audit XML.
        /// </summary>
        public bool UpdateDataVault(int dataVaultId, string name, string description, string driverName, Dictionary<string, object> parameterValueList, out string errorMessage)
        {
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            return connection.UpdateDataVault(dataVaultId, LanguageName, name, description, driverName, parameterValueList, XmlAuditDetails, out errorMessage);
        }


        /// <summary>
        /// showLocal is passed straight to the server, which decides what the list contains.
        /// </summary>
        public List<string> InstalledDatabaseServers(string dataStorageDriver, bool showLocal)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.GetDatabaseServers(dataStorageDriver, showLocal);
        }

        /// <summary>
        /// The connection test runs on the archiver's server, so it checks reachability from there,
        /// not from this process.
        /// </summary>
        public bool TestDataStorageConnection(string dataStorageDriver, string instanceName, string databaseName,
                                              string userName, string password,
                                              out string errorMessage)
        {
            ConfigurationBase config = Connect.GetConfigurationObject(ComputerName, RemotingPort);

            return config.TestDatabaseConnection(dataStorageDriver, instanceName, databaseName, userName, password, out errorMessage);
        }

        /// <summary>
        /// A new audit XML string is built on every read, carrying the time of that read.
        /// </summary>
        public string XmlAuditDetails
        {
            get
            {
                // Each read creates a new object, so two reads in one call can carry slightly
                // different times.
                AuditDetails audittDetails = new AuditDetails();
                audittDetails.Application = "AlbeNix Archiver Administration";

                // A null UserDetails throws NullReferenceException here; a null request IP takes
                // the localized placeholder instead of a host lookup.
                if (this.UserDetails.UserRequestIP != null)
                {
                    // The host name is looked up through ADAccess on every read, which adds a
                    // lookup to each audited operation.
                    audittDetails.Host = ADAccess.GetHostName(this.UserDetails.UserRequestIP);
                }
                else
                {
                    audittDetails.Host = ResourceUtils.GetString("PPA_ADMIN_WEB_AUDIT_UNKNOWN_COMPUTER_NAME_OR_IP");
                }

                // Local time, not UTC, is recorded.
                audittDetails.Date = DateTime.Now;
                audittDetails.UserName = this.UserDetails.UserName;
                audittDetails.UserGuid = this.UserDetails.UserGuid.ToString();
                audittDetails.UserType = (int)this.UserDetails.UserType;

                // Serialized with the same XMLExImp helper that builds the stored procedure
                // documents.
                XmlDocument doc = XMLExImp.ToDocument(typeof(QuariTo.AlbeNix.Archiver.XML.AuditDetails), audittDetails);

                return doc.OuterXml;
            }
        }

        /// <summary>
        /// Per-instance cache of search element tables keyed by the exact documentTypeID string, so
        /// "EMAIL" and "EMAIL " are separate entries; the language is not part of the key.
        /// </summary>
        Hashtable _SearchElements = new Hashtable();

        /// <summary>
        /// Returns all elements for the specified search document.
        /// </summary>
        public DataTable SearchElements(string documentTypeID)
        {
            DataTable results = null;

            // A cache hit skips the remote query entirely, even if the UI culture has changed
            // since the table was fetched.
            if (_SearchElements.ContainsKey(documentTypeID))
            {
                results = (DataTable)_SearchElements[documentTypeID];
            }
            else
            {
                // Get the search
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                // Build a XML document for the query
                ArchiverSProc sproc = new ArchiverSProc();
                sproc.date = DateTime.Now;
                sproc.component = "AlbeNix Archiver Administration";
                sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchElementList";
                sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                // Parameters
                List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>();

                ArchiverSProc.Variable param = new ArchiverSProc.Variable();
                param.name = "@LANGUAGEID";
                param.VALUE = this.LanguageName;
                param.type = XmlVariableTypeEnum.StringVariable;
                param.length = 10;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                param = new ArchiverSProc.Variable();
                param.name = "@DOCUMENTTYPEID";
                param.VALUE = documentTypeID;
                param.type = XmlVariableTypeEnum.StringVariable;
                param.length = 10;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                param = new ArchiverSProc.Variable();
                param.name = "@GROUPACCESS";
                param.VALUE = Convert.ToInt32(userDetails.UserType).ToString();
                param.type = XmlVariableTypeEnum.IntegerVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                sproc.COMMAND.VARIABLE = arrParams.ToArray();

                // Create document
                XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                // Get detailed request
                DataSet ds = null;
                // A failed query adds nothing, so the next call with the same id tries again.
                if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                {
                    // Hashtable.Add throws on a duplicate key; the cache check above keeps this
                    // from being reached twice for the same id on one thread.
                    _SearchElements.Add(documentTypeID, ds.Tables[0]);
                }
                // The Hashtable indexer returns null for a missing key, so a failed query yields
                // null without throwing.
                results = (DataTable)_SearchElements[documentTypeID];
            }

            return results;
        }

        public DataTable GetAllMetaDataOptions(string procName)
        {
            DataTable dt = null;

            // Open the database with the default class
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // Unlike the fixed names elsewhere, this name is not trimmed.
            sproc.COMMAND.name = procName;
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = this.userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                dt = ds.Tables[0];
            }

            return dt;
        }

        /// <summary>
        /// Cached for the instance's lifetime after the first successful query; it is never cleared
        /// in this class.
        /// </summary>
        DataTable _SearchCriterias = null;

        /// <summary>
        /// Returns all search criterias.
        /// </summary>
        public DataTable SearchCriterias
        {
            get
            {
                // The cached table is returned whatever the current UI culture is.
                if (_SearchCriterias != null)
                {
                    return _SearchCriterias;
                }
                else
                {
                    // Get the search
                    IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                    // Build a XML document for the query
                    ArchiverSProc sproc = new ArchiverSProc();
                    sproc.date = DateTime.Now;
                    sproc.component = "AlbeNix Archiver Administration";
                    sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchCriteriaList";
                    sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                    // Parameters
                    List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

                    ArchiverSProc.Variable param;
                    param = new ArchiverSProc.Variable();
                    param.name = "@LANGUAGEID";
                    param.VALUE = this.LanguageName;
                    param.type = XmlVariableTypeEnum.StringVariable;
                    param.length = 10;
                    param.direction = XmlVariableDirectionEnum.Input;
                    param.encoding = XmlValueEncodingTypeEnum.Default;
                    arrParams.Add(param);

                    sproc.COMMAND.VARIABLE = arrParams.ToArray();

                    // Create document
                    XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                    // Get detailed request
                    DataSet ds = null;
                    // When the query fails the field stays null and the next access queries again.
                    if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                    {
                        _SearchCriterias = ds.Tables[0];
                    }

                    return _SearchCriterias;
                }
            }
        }


        /// <summary>
        /// Not cached, and the language comes from the argument rather than from LanguageName, so
        /// any language can be fetched.
        /// </summary>
        public DataTable GetLanguageTranslations(string languageName)
        {
            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Text.GetTranslations";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = languageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                return ds.Tables[0];
            }

            return null;
        }

        /// <summary>
        /// Lazy cache with the same null-means-retry rule as _SearchCriterias.
        /// </summary>
        DataTable _SearchConditions = null;

        /// <summary>
        /// Returns all search conditions.
        /// </summary>
        public DataTable SearchConditions
        {
            get
            {
                // The first successful table is reused until the instance is discarded.
                if (_SearchConditions != null)
                {
                    return _SearchConditions;
                }
                else
                {
                    // Get the search
                    IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                    // Build a XML document for the query
                    ArchiverSProc sproc = new ArchiverSProc();
                    sproc.date = DateTime.Now;
                    sproc.component = "AlbeNix Archiver Administration";
                    sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchConditions";
                    sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                    // Parameters
                    List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

                    ArchiverSProc.Variable param;
                    param = new ArchiverSProc.Variable();
                    param.name = "@LANGUAGEID";
                    param.VALUE = this.LanguageName;
                    param.type = XmlVariableTypeEnum.StringVariable;
                    param.length = 10;
                    param.direction = XmlVariableDirectionEnum.Input;
                    param.encoding = XmlValueEncodingTypeEnum.Default;
                    arrParams.Add(param);

                    sproc.COMMAND.VARIABLE = arrParams.ToArray();

                    // Create document
                    XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                    // Get detailed request
                    DataSet ds = null;
                    if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                    {
                        _SearchConditions = ds.Tables[0];
                    }

                    return _SearchConditions;
                }
            }
        }

        /// <summary>
        /// Lazy cache of search values; it follows the same retry-on-null rule.
        /// </summary>
        DataTable _SearchValues = null;

        /// <summary>
        /// Gets a list of search values to be used in a drop down box for
        /// trinary search fields in advanced search.
        /// </summary>
        /// <returns></returns>
        public DataTable SearchValues
        {
            get
            {
                if (_SearchValues != null)
                {
                    return _SearchValues;
                }
                else
                {
                    // Get the search
                    IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                    // Build a XML document for the query
                    ArchiverSProc sproc = new ArchiverSProc();
                    sproc.date = DateTime.Now;
                    sproc.component = "AlbeNix Archiver Administration";
                    sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchValueList";
                    sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                    // Parameters
                    List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

                    ArchiverSProc.Variable param;
                    param = new ArchiverSProc.Variable();
                    param.name = "@LANGUAGEID";
                    param.VALUE = this.LanguageName;
                    param.type = XmlVariableTypeEnum.StringVariable;
                    param.length = 10;
                    param.direction = XmlVariableDirectionEnum.Input;
                    param.encoding = XmlValueEncodingTypeEnum.Default;
                    arrParams.Add(param);

                    sproc.COMMAND.VARIABLE = arrParams.ToArray();

                    // Create document
                    XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

                    // Get detailed request
                    DataSet ds = null;
                    if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
                    {
                        _SearchValues = ds.Tables[0];
                    }

                    return _SearchValues;
                }
            }
        }


        /// <summary>
        /// Gets the stored procedure to be used to execute an advanced search.
        /// </summary>
        /// <returns></returns>
        public string AdvancedSearchSProc(string documentTypeId)
        {
            // Stays empty when the query fails, so the trimmed result is "".
            string result = "";

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchSProcNames";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // GetSearchSProcNames returns one row of procedure names; this method reads its second
            // column, FullTextSearchSProc reads the first.
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // An empty table throws IndexOutOfRangeException at Rows[0], and a DBNull value
                // throws InvalidCastException on the string cast.
                result = (string)ds.Tables[0].Rows[0][1];
                // The DataSet is disposed only on this success path.
                ds.Dispose();
            }
            // Trimming removes padding around the name before it is used as a command name.
            return result.Trim();
        }


        /// <summary>
        /// Uses a separate lookup procedure and reads column 0 of its first row; the same
        /// empty-table and DBNull behaviour as AdvancedSearchSProc applies.
        /// </summary>
        public string GetChildrenSProcName(string documentTypeId)
        {
            string result = "";

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetChildrenSProcName";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // The name returned here becomes the command of GetDetailsWithChildren and
                // GetItemChildren.
                result = (string)ds.Tables[0].Rows[0][0];
                ds.Dispose();
            }
            return result.Trim();
        }


        /// <summary>
        /// Gets the stored procedure to be used to obtain the total number of results for an advanced search.
        /// </summary>
        /// <returns></returns>
        public string AdvancedSearchResultCountSProc(string documentTypeId)
        {
            // Derives the count procedure from the advanced search procedure name in the same
            // lookup row.
            string result = "";

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchSProcNames";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // Column 1 is trimmed, its last character is dropped and ".GetTotalRowsNumber]" is
                // appended. For example "[dbo].[SearchX]" becomes
                // "[dbo].[SearchX.GetTotalRowsNumber]". An empty value makes Substring throw
                // ArgumentOutOfRangeException.
                result = ((string)ds.Tables[0].Rows[0][1]).Trim();
                // Replace the last character with .GetTotalRowsNumber]
                result = result.Substring(0, result.Length - 1) + ".GetTotalRowsNumber]";
                ds.Dispose();
            }
            // When the query fails no suffix is added and "" is returned.
            return result.Trim();
        }


        /// <summary>
        /// Does an advanced search, calling the correct stored procedure to do the search.
        /// </summary>
        public DataTable DoAdvancedSearch(string documentTypeID, XmlDocument xmlSearchDoc)
        {
            // Two round trips are made: one through AdvancedSearchSProc to find the procedure,
            // then the audited search itself.
            DataTable searchResults = null;

            // Do the search
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // If the lookup failed, the command name is "" and the search is still sent.
            sproc.COMMAND.name = AdvancedSearchSProc(documentTypeID);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;
            // The full archiver name is sent here, while DoAdvancedSearchWithPaging shortens it.
            sproc.ArchiverName = Name;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(3);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@FileContents";
            // The whole search document is sent as a Unicode string with a declared length of
            // 4000.
            param.VALUE = xmlSearchDoc.OuterXml;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4000;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            // Group GUID uses the same 36-character form as the user GUID.
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // Goes through the audited interface with fresh audit XML; null is returned when the
            // search reports failure.
            if (da.SearchItemAdvanced(documentTypeID, xmlDoc.OuterXml, this.XmlAuditDetails, out ds))
            {
                searchResults = ds.Tables[0];
            }

            return searchResults;
        }

        /// <summary>
        /// Gets the total number of search results for an advanced search.
        /// </summary>
        /// <param name="documentTypeID"></param>
        /// <param name="xmlSearchDoc"></param>
        /// <returns></returns>
        public int DoAdvancedSearchResultCount(string documentTypeID, XmlDocument xmlSearchDoc, int complianceOfficer)
        {
            // Counts go through the plain data access object, not the audited one, so no audit XML
            // is sent.
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // Takes the procedure name derived by AdvancedSearchResultCountSProc, which costs one
            // extra query.
            sproc.COMMAND.name = AdvancedSearchResultCountSProc(documentTypeID);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@FileContents";
            param.VALUE = xmlSearchDoc.OuterXml;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4000;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            // The literal "UNKNOWN" is sent as the document type, whereas
            // DoSimpleSearchResultCount sends the real id.
            param.name = "@DOCTYPE";
            param.VALUE = "UNKNOWN";
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            // Audit don't need that since they are not managed
            if (documentTypeID.Trim() != "AUDIT")
            {
                // Added only when the trimmed id is not exactly "AUDIT"; the comparison is
                // case-sensitive, so "audit" still gets the parameter.
                param = new ArchiverSProc.Variable();
                param.name = "@ComplianceOfficer";
                param.VALUE = complianceOfficer.ToString();
                param.type = XmlVariableTypeEnum.UnicodeStringVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);
            }
            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds;
            // The short-circuit checks guarantee that cell [0][0] exists before it is parsed.
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds) &&
                ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Count > 0)
            {
                // int.Parse throws FormatException when the cell is not numeric; a DBNull cell
                // becomes "" and also throws.
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }
            // 0 covers both a failed query and an empty result, so the two cannot be told apart.
            return 0;
        }

        /// <summary>
        /// Does an advanced search and returns a page worth of results.
        /// </summary>
        /// <param name="documentTypeID"></param>
        /// <param name="xmlSearchDoc"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public DataSet DoAdvancedSearchWithPaging(string documentTypeID, XmlDocument xmlSearchDoc, int startIndex, int endIndex,
                                                  string sortColumn, string sortOrder, int complianceOfficer)
        {
            // Get the search
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // The procedure is the same one DoAdvancedSearch uses; paging and sorting come from
            // the extra parameters.
            sproc.COMMAND.name = AdvancedSearchSProc(documentTypeID);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;
            // The last 11 characters of the name are removed, so a 20-character name sends its
            // first 9. A name shorter than 11 characters makes Substring throw
            // ArgumentOutOfRangeException, and Name is read from the directory twice here.
            sproc.ArchiverName = Name.Substring(0, Name.Length - 11);

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(9);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@FileContents";
            param.VALUE = xmlSearchDoc.OuterXml;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4000;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DocType";
            param.VALUE = documentTypeID;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            // The page bounds are sent as integers with no length or encoding assigned here.
            param.name = "@StartIndex";
            param.VALUE = startIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@EndIndex";
            param.VALUE = endIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortColumn";
            // The column name is wrapped in brackets, so "Subject" is sent as "[Subject]", in a
            // 30-character variable.
            param.VALUE = string.Format("[{0}]", sortColumn);
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 30;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortOrder";
            // The sort order is passed as given, in a 4-character variable.
            param.VALUE = sortOrder;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            // Audit don't need that since they are not managed
            if (documentTypeID.Trim() != "AUDIT")
            {
                param = new ArchiverSProc.Variable();
                param.name = "@ComplianceOfficer";
                param.VALUE = complianceOfficer.ToString();
                param.type = XmlVariableTypeEnum.UnicodeStringVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);
            }

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // A failed search throws ApplicationException here, whereas DoAdvancedSearch returns
            // null.
            if (!da.SearchItemAdvanced(documentTypeID, xmlDoc.OuterXml, this.XmlAuditDetails, out ds))
            {
                throw new ApplicationException("There was a problem during data retrival!");
            }

            // The whole DataSet is returned so callers can read any extra tables the procedure
            // returns.
            return ds;
        }

        /// <summary>
        /// Runs the document type's children procedure for one item id; the procedure name costs
        /// one extra query through GetChildrenSProcName.
        /// </summary>
        public DataSet GetDetailsWithChildren(int id, string docTypeId, int complianceOfficer)
        {
            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // If the name lookup failed, an empty command name is sent.
            sproc.COMMAND.name = GetChildrenSProcName(docTypeId);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            // The id is sent as an integer variable here, while GetItemChildren sends its id as
            // BigInt.
            param.name = "@ID";
            param.VALUE = id.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.BinaryVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@ComplianceOfficer";
            param.VALUE = complianceOfficer.ToString();
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // This call passes the document's InnerXml where the other queries pass OuterXml; a
            // failed query throws ApplicationException.
            if (!da.MetaDataStorageQuery(xmlDoc.InnerXml, out ds))
            {
                throw new ApplicationException("There was a problem during data retrival!");
            }

            return ds;
        }

        /// <summary>
        /// Gets all columns for editing
        /// </summary>
        DataTable _editableColumns = null;
        /// <summary>
        /// Cached after the first success and keyed to nothing, so the first caller's language is
        /// kept.
        /// </summary>
        public DataTable EditableColumns
        {
            get
            {
                // A non-null cache returns at once without contacting the server.
                if (_editableColumns != null)
                {
                    return _editableColumns;
                }

                // Get the search
                IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

                // Build a XML document for the Editable Columns query
                ArchiverSProc sprocModule = new ArchiverSProc();
                sprocModule.date = DateTime.Now;
                sprocModule.component = "AlbeNix Archiver Administration";
                sprocModule.COMMAND.name = "AlbeNix.Archiver.Edition.GetAllEditableColumnList";
                sprocModule.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

                // Parameters
                List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

                ArchiverSProc.Variable param = new ArchiverSProc.Variable();
                param.name = "@LANGUAGEID";
                param.VALUE = this.LanguageName;
                param.type = XmlVariableTypeEnum.StringVariable;
                param.length = 10;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);

                sprocModule.COMMAND.VARIABLE = arrParams.ToArray();

                // Create document
                XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sprocModule);

                // Get detailed request
                DataSet dsSprocModule = null;
                if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out dsSprocModule))
                {
                    // A failed query leaves the cache null so the next read retries.
                    _editableColumns = dsSprocModule.Tables[0];
                }

                return _editableColumns;
            }
        }

        /// <summary>
        /// Returns a list of columns for the search grid.
        /// </summary>
        public DataTable SearchGridColumns(string documentTypeId)
        {
            // Not cached; each call queries the grid columns for the given document type and the
            // current language.
            DataTable dt = null;

            // Open the database with the default class
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchGridColumns";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(2);

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = this.LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                dt = ds.Tables[0];
            }


            return dt;
        }


        /// <summary>
        /// This method saves the updated metadata value in the specified columns.
        /// </summary>
        /// <param name="editValidator"></param>
        /// <param name="saveSProcName"></param>
        /// <param name="metaDataSourceLocationID"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateItemMetaData(IEditValidator editValidator, string saveSProcName, int metaDataSourceLocationID, object value)
        {
            // A null validator skips validation and the value is saved as given.
            if (editValidator != null)
            {
                // Validates that the data may be saved
                if (!editValidator.IsValid(ref value))
                {
                    // Invalid data returns false before any remote call; the validator may also
                    // replace value through ref before it is saved.
                    return false;
                }
            }

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // Trailing spaces are removed from the caller's procedure name before it is used as
            // the command name.
            sproc.COMMAND.name = saveSProcName.TrimEnd();
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(3);

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@METADATASOURCELOCATIONID";
            param.VALUE = metaDataSourceLocationID.ToString();
            param.type = XmlVariableTypeEnum.BigIntVariable;
            param.length = 8;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = this.userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@VALUE";
            // A null value throws NullReferenceException here; other values are sent through
            // ToString in a 1000-character Unicode variable.
            param.VALUE = value.ToString();
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 1000;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            return da.MetaDataStorageStore(xmlDoc.OuterXml);
        }


        /// <summary>
        /// Gets the stored procedure to be used to execute a full text search.
        /// </summary>
        /// <returns></returns>
        public string FullTextSearchSProc(string documentTypeId)
        {
            // Reads column 0 of the GetSearchSProcNames row, the full-text procedure, with the
            // same empty-table and DBNull behaviour as AdvancedSearchSProc.
            string result = "";

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchSProcNames";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // Column 0 here and column 1 in AdvancedSearchSProc come from one row, so both
                // names come from a single lookup result.
                result = (string)ds.Tables[0].Rows[0][0];
                ds.Dispose();
            }
            return result.Trim();
        }

        /// <summary>
        /// Gets the stored procedure to be used to obtain the total number of results for a full text search.
        /// </summary>
        /// <returns></returns>
        public string FullTextSearchResultCountSProc(int searchType, string documentTypeId)
        {
            // searchType chooses the column of the lookup row; the only caller in this class
            // passes 0, the full-text column.
            string result = "";

            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.GetSearchSProcNames";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(1);

            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DOCUMENTTYPEID";
            param.VALUE = documentTypeId;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // The chosen column is trimmed and given the same suffix as
                // AdvancedSearchResultCountSProc, for example "[dbo].[FullX]" becomes
                // "[dbo].[FullX.GetTotalRowsNumber]". A column index outside the row throws
                // IndexOutOfRangeException.
                result = ((string)ds.Tables[0].Rows[0][searchType]).Trim();
                // Replace the last character with .GetTotalRowsNumber]
                result = result.Substring(0, result.Length - 1) + ".GetTotalRowsNumber]";
                ds.Dispose();
            }
            return result.Trim();
        }


        /// <summary>
        /// Does a simple search, calling the correct stored procedure to do the search.
        /// </summary>
        public DataTable DoSimpleSearch(string documentTypeID, string find)
        {
            // Null is returned when the audited simple search reports failure.
            DataTable searchResults = null;

            // Do the search
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // One extra query runs first to find the full-text procedure for the document type.
            sproc.COMMAND.name = FullTextSearchSProc(documentTypeID);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;
            sproc.ArchiverName = Name;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(3);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@SearchCriteria";
            param.VALUE = find;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 256;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // Uses SearchItemSimple on the audited interface, with fresh audit XML.
            if (da.SearchItemSimple(documentTypeID, xmlDoc.OuterXml, this.XmlAuditDetails, out ds))
            {
                searchResults = ds.Tables[0];
            }

            return searchResults;
        }

        /// <summary>
        /// Gets the total number of search results for a simple search.
        /// </summary>
        /// <param name="documentTypeID"></param>
        /// <param name="find"></param>
        /// <returns></returns>
        public int DoSimpleSearchResultCount(string documentTypeID, string find, int complianceOfficer)
        {
            // Counts go through the plain data access object, as in DoAdvancedSearchResultCount.
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // 0 picks the full-text column of the lookup row before the count suffix is added.
            sproc.COMMAND.name = FullTextSearchResultCountSProc( 0 , documentTypeID );
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@SearchCriteria";
            param.VALUE = find;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 256;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DocType";
            // The real document type id is sent here, unlike the "UNKNOWN" literal in the advanced
            // count.
            param.VALUE = documentTypeID;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

             // Audit don't need that since they are not managed
            if (documentTypeID.Trim() != "AUDIT")
            {
                param = new ArchiverSProc.Variable();
                param.name = "@ComplianceOfficer";
                param.VALUE = complianceOfficer.ToString();
                param.type = XmlVariableTypeEnum.UnicodeStringVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);
            }

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds) &&
                ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Count > 0)
            {
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }
            return 0;
        }

        /// <summary>
        /// Does a simple search and returns a page worth of results.
        /// </summary>
        /// <param name="documentTypeID"></param>
        /// <param name="find"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public DataSet DoSimpleSearchWithPaging(string documentTypeID, string find, string findSimplified, int startIndex, int endIndex, string sortColumn, string sortOrder, int complianceOfficer)
        {
            // Get the search
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // Paging uses the same full-text procedure as DoSimpleSearch, with page, sort and
            // compliance parameters added.
            sproc.COMMAND.name = FullTextSearchSProc(documentTypeID);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;
            // The full archiver name is sent, unlike DoAdvancedSearchWithPaging, which drops the
            // last 11 characters.
            sproc.ArchiverName = Name;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(9);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@SearchCriteria";
            param.VALUE = find;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 256;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DocType";
            param.VALUE = documentTypeID;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@StartIndex";
            param.VALUE = startIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@EndIndex";
            param.VALUE = endIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortColumn";
            param.VALUE = string.Format("[{0}]", sortColumn);
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 30;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortOrder";
            param.VALUE = sortOrder;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

             // Audit don't need that since they are not managed
            if (documentTypeID.Trim() != "AUDIT")
            {
                param = new ArchiverSProc.Variable();
                param.name = "@ComplianceOfficer";
                param.VALUE = complianceOfficer.ToString();
                param.type = XmlVariableTypeEnum.UnicodeStringVariable;
                param.length = 4;
                param.direction = XmlVariableDirectionEnum.Input;
                param.encoding = XmlValueEncodingTypeEnum.Default;
                arrParams.Add(param);
            }

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

           // Adding the encoded version of Find value
            XmlAttribute att = xmlDoc.CreateAttribute("SearchValueSimplified");
            // The simplified text is encoded with Encoding.Default and then Base64, so "abc"
            // becomes bytes 61 62 63 and then "YWJj". A null findSimplified throws
            // ArgumentNullException.
            att.Value = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(findSimplified));
            // SelectSingleNode returns the first VARIABLE element in document order, and the
            // attribute is added there; if the path is missing the result is null and Attributes
            // throws NullReferenceException.
            xmlDoc.SelectSingleNode("/ROOT/SPROC/COMMAND/VARIABLE").Attributes.Append(att);

            // Get detailed request
            DataSet ds = null;
            // A failed search throws ApplicationException rather than returning null.
            if (!da.SearchItemSimple(documentTypeID, xmlDoc.OuterXml, this.XmlAuditDetails, out ds))
            {
                throw new ApplicationException("There was a problem during data retrival!");
            }

            return ds;
        }
        /// <summary>
        /// Stores the count in the public RequireConfirmationCount field instead of returning it,
        /// so callers read the field after calling.
        /// </summary>
        public void GetRequireConfirmationItemCount()
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.RequireConfirmationCount";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(2);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                // Parses cell [0][0]; an empty table throws IndexOutOfRangeException and a
                // non-numeric or DBNull cell throws FormatException.
                RequireConfirmationCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }
            else
            {
                // A failed query throws, and the field keeps its previous value.
                throw new ApplicationException("There was a problem during data retrival!");
            }
        }

        /// <summary>
        /// Runs a fixed procedure with no lookup step and pages through the items for the given
        /// document type.
        /// </summary>
        public DataSet DoRequireConfirmationSearchWithPaging(string documentTypeID, string find, int startIndex, int endIndex, string sortColumn, string sortOrder, int complianceOfficer)
        {
            // Get the search
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.Search.RequireConfirmation";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;
            // The full archiver name is sent.
            sproc.ArchiverName = Name;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(8);
            ArchiverSProc.Variable param;
            param = new ArchiverSProc.Variable();
            param.name = "@DocType";
            param.VALUE = documentTypeID;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@LANGUAGEID";
            param.VALUE = LanguageName;
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 10;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@StartIndex";
            param.VALUE = startIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@EndIndex";
            param.VALUE = endIndex.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortColumn";
            param.VALUE = string.Format("[{0}]", sortColumn);
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 30;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@SortOrder";
            param.VALUE = sortOrder;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@ComplianceOfficer";
            param.VALUE = complianceOfficer.ToString();
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);
            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            // Uses the plain data access object; a failed query throws ApplicationException.
            if (!da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                throw new ApplicationException("There was a problem during data retrival!");
            }

            return ds;
        }

        /// <summary>
        /// System administrators get true without a query; other users, and a null userDetails, are
        /// checked remotely.
        /// </summary>
        public bool GetItemPermission(string documentTypeID, int metaDataSourceLocationID, Guid guid)
        {
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            bool result = false;
            // The null check keeps the role test from throwing; the connection object above is
            // obtained even when it is not used.
            if (userDetails != null && userDetails.IsInRole(UserTypeEnum.SystemAdministrator))
            {
                result = true;
            }
            else
            {
                // The boolean returned by the remote call is not checked; the out value decides
                // the result.
                da.GetItemPermission(documentTypeID, metaDataSourceLocationID, guid, out result);
            }
            return result;
        }

        public bool SetItemPermission(string documentTypeID, int metaDataSourceLocationID, Guid guid, bool allow)
        {
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            // The change is recorded with fresh audit XML through the audited interface.
            return da.SetItemPermission(documentTypeID, metaDataSourceLocationID, XmlAuditDetails, guid, allow);
        }

        public DataTable GetItemChildren(string documentTypeId, int metaDataID, int complianceOfficer)
        {
            DataTable dt = null;
            // Open the database with the default class
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // Build a XML document for the query
            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            // The children procedure is looked up first, which costs one extra query.
            sproc.COMMAND.name = GetChildrenSProcName(documentTypeId);
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(3);

            ArchiverSProc.Variable param = new ArchiverSProc.Variable();
            param.name = "@ID";
            param.VALUE = metaDataID.ToString();
            // The id is sent as BigInt with length 8 here, while GetDetailsWithChildren sends it
            // as an integer.
            param.type = XmlVariableTypeEnum.BigIntVariable;
            param.length = 8;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);
            param = new ArchiverSProc.Variable();
            param.name = "@USERGUID";
            param.VALUE = userDetails.UserGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);
            
            param = new ArchiverSProc.Variable();
            param.name = "@GROUPGUID";
            param.VALUE = userDetails.GroupGuid.ToString();
            param.type = XmlVariableTypeEnum.StringVariable;
            param.length = 36;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@ComplianceOfficer";
            param.VALUE = complianceOfficer.ToString();
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 4;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            DataSet ds = null;
            if (da.MetaDataStorageQuery(xmlDoc.OuterXml, out ds))
            {
                dt = ds.Tables[0];
            }


            return dt;
        }

        /// <summary>
        /// The header text comes straight from the remote data access object for the given location
        /// id.
        /// </summary>
        public string GetHeader(int metadataLocationID)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.GetHeader(metadataLocationID);
        }
        /// <summary>
        /// Relative form: the expiry offset is measured from the current local time.
        /// </summary>
        public bool UpdateArchiverExpiryDate(TimeOperatorEnum datepart, int value)
        {
            return UpdateArchiverExpiryDate(datepart, value, DateTime.Now);
        }
        /// <summary>
        /// Absolute form: a null date part and a value of 0 select the custom path in the private
        /// overload.
        /// </summary>
        public bool UpdateArchiverExpiryDate(DateTime dateTime)
        {
            return UpdateArchiverExpiryDate(null, 0, dateTime);
        }
        /// <summary>
        /// Relative agent expiry, measured from the current local time.
        /// </summary>
        public bool UpdateAgentExpiryDate(string agentDistinguishedName, TimeOperatorEnum datepart, int value)
        {
            return UpdateAgentExpiryDate(agentDistinguishedName, datepart, value, DateTime.Now);
        }
        public bool UpdateAgentExpiryDate(string agentDistinguishedName, DateTime dateTime)
        {
            return UpdateAgentExpiryDate(agentDistinguishedName, null, 0, dateTime);
        }
        /// <summary>
        /// Relative message stubbing expiry for an agent, measured from the current local time.
        /// </summary>
        public bool UpdateAgentMessageStubbingExpiryDate(string agentDistinguishedName, TimeOperatorEnum datepart, int value)
        {
            return UpdateAgentMessageStubbingExpiryDate(agentDistinguishedName, datepart, value, DateTime.Now);
        }
        public bool UpdateAgentMessageStubbingExpiryDate(string agentDistinguishedName, DateTime dateTime)
        {
            return UpdateAgentMessageStubbingExpiryDate(agentDistinguishedName, null, 0, dateTime);
        }
        /// <summary>
        /// The four parameter builds mirror the two agent variants; only the procedure name and the
        /// first parameter differ.
        /// </summary>
        private bool UpdateArchiverExpiryDate(TimeOperatorEnum? datepart, int timespanValue, DateTime datetime)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.UpdateArchiverExpiryDate";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@Archiver";
            param.VALUE = this.DistinguishedName;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            // The declared length is the name's own character count, so a 40-character name
            // declares 40; a null value throws NullReferenceException.
            param.length = this.DistinguishedName.Length;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DatePart";
            // Null means an absolute date was given, and the "custom" literal tells the procedure
            // to use @Datetime.
            if (datepart == null)
                param.VALUE = "custom";
            else
            {
                // Only Day and Year are mapped, to "day" and "year".
                switch (datepart.Value)
                {
                    case TimeOperatorEnum.Day:
                        param.VALUE = "day";
                        break;
                    case TimeOperatorEnum.Year:
                        param.VALUE = "year";
                        break;
                    default:
                        // Any other TimeOperatorEnum value throws before anything is sent.
                        throw new ArgumentException("Unrecogniseable datepart value");
                }
            }

            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 12;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Value";
            param.VALUE = timespanValue.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Datetime";
            // The "s" format gives yyyy-MM-ddTHH:mm:ss with no time zone, so local time is sent as
            // is.
            param.VALUE = datetime.ToString("s");
            param.type = XmlVariableTypeEnum.DateTimeVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            string errorMessage;
            // This overload returns an error message as well, but the message is not used and only
            // the boolean reaches the caller.
            return da.MetaDataStorageStore(xmlDoc.OuterXml, out errorMessage);
        }
        /// <summary>
        /// Builds the message stubbing expiry update for one agent; its parameters mirror
        /// UpdateAgentExpiryDate.
        /// </summary>
        private bool UpdateAgentMessageStubbingExpiryDate(string agentDistinguishedName, TimeOperatorEnum? datepart, int timespanValue, DateTime datetime)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.UpdateAgentMessageStubbingExpiryDate";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@Agent";
            param.VALUE = agentDistinguishedName;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            // The declared length equals the agent name's length; a null name throws
            // NullReferenceException.
            param.length = agentDistinguishedName.Length;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DatePart";
            if (datepart == null)
                param.VALUE = "cutom";
            else
            {
                // The same mapping as the archiver variant: Day and Year only, and other values
                // throw ArgumentException.
                switch (datepart.Value)
                {
                    case TimeOperatorEnum.Day:
                        param.VALUE = "day";
                        break;
                    case TimeOperatorEnum.Year:
                        param.VALUE = "year";
                        break;
                    default:
                        throw new ArgumentException("Unrecogniseable datepart value");
                }
            }

            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 12;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Value";
            param.VALUE = timespanValue.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Datetime";
            param.VALUE = datetime.ToString("s");
            param.type = XmlVariableTypeEnum.DateTimeVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            string errorMessage;
            return da.MetaDataStorageStore(xmlDoc.OuterXml, out errorMessage);
        }

        /// <summary>
        /// Agent expiry update; it differs from the stubbing variant only in the procedure name.
        /// </summary>
        private bool UpdateAgentExpiryDate(string agentDistinguishedName, TimeOperatorEnum? datepart, int timespanValue, DateTime datetime)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            ArchiverSProc sproc;
            sproc = new ArchiverSProc();
            sproc.date = DateTime.Now;
            sproc.component = "AlbeNix Archiver Administration";
            sproc.COMMAND.name = "AlbeNix.Archiver.UpdateAgentExpiryDate";
            sproc.COMMAND.type = XmlCommandTypeEnum.StoredProcedure;

            // Parameters
            List<ArchiverSProc.Variable> arrParams = new List<ArchiverSProc.Variable>(4);
            ArchiverSProc.Variable param;

            param = new ArchiverSProc.Variable();
            param.name = "@Agent";
            param.VALUE = agentDistinguishedName;
            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = agentDistinguishedName.Length;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@DatePart";
            if (datepart == null)
                param.VALUE = "cutom";
            else
            {
                switch (datepart.Value)
                {
                    case TimeOperatorEnum.Day:
                        param.VALUE = "day";
                        break;
                    case TimeOperatorEnum.Year:
                        param.VALUE = "year";
                        break;
                    default:
                        throw new ArgumentException("Unrecogniseable datepart value");
                }
            }

            param.type = XmlVariableTypeEnum.UnicodeStringVariable;
            param.length = 12;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Value";
            param.VALUE = timespanValue.ToString();
            param.type = XmlVariableTypeEnum.IntegerVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            param = new ArchiverSProc.Variable();
            param.name = "@Datetime";
            param.VALUE = datetime.ToString("s");
            param.type = XmlVariableTypeEnum.DateTimeVariable;
            param.direction = XmlVariableDirectionEnum.Input;
            param.encoding = XmlValueEncodingTypeEnum.Default;
            arrParams.Add(param);

            sproc.COMMAND.VARIABLE = arrParams.ToArray();

            // Create document
            XmlDocument xmlDoc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);

            // Get detailed request
            string errorMessage;
            return da.MetaDataStorageStore(xmlDoc.OuterXml, out errorMessage);
        }

        /// <summary>
        /// Reads the content filter as raw bytes from the directory entry; a missing value gives a
        /// new default selection.
        /// </summary>
        public FullTextContentFilterSelection GetFullTextContentFilterSelection()
        {
            FullTextContentFilterSelection selection = new FullTextContentFilterSelection();
            byte[] data = null;
            // Data of one byte or fewer is treated as absent and keeps the default.
            if (ADAccess.GetPropertyBytes(path, Constants.adContentFilter, out data) && data != null &&
                data.Length > 1)
            {
                // Deserialization errors are not caught here, unlike GetExpirySelection, so
                // corrupt data throws to the caller.
                selection = FullTextContentFilterSelection.Deserialize(data);
            }
            return selection;
        }
        /// <summary>
        /// Returns false on failure instead of throwing, in contrast to SaveExpirySelection.
        /// </summary>
        public bool SaveFullTextContentFilterSelection(FullTextContentFilterSelection selection)
        {
            // Serialization happens outside the try, so a failure here throws instead of returning
            // false.
            byte[] data = selection.Serialize();
            try
            {
                // Binds with the current process security context, as SaveExpirySelection does.
                DirectoryEntry de = new DirectoryEntry(path);

                if (de.Properties[Constants.adContentFilter].Count == 0)
                {
                    de.Properties[Constants.adContentFilter].Add(data);
                }
                else
                {
                    de.Properties[Constants.adContentFilter][0] = data;
                }
                de.CommitChanges();
                return true;
            }
            catch
            {
                // Any bind, write or commit error becomes false with no detail.
                return false;
            }
        }

        /// <summary>
        /// The verdict comes back through isValid; the boolean return says whether the check itself
        /// ran.
        /// </summary>
        public bool VerifyDataIntegrity(string documentTypeID, int metaDataSourceLocationID, out bool isValid)
        {
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            return da.VerifyDataIntegrity(documentTypeID, metaDataSourceLocationID, XmlAuditDetails, out isValid);
        }

        /// <summary>
        /// Item content is fetched through the audited interface, so each read is audited.
        /// </summary>
        public bool GetItemData(string documentTypeID, int metaDataSourceLocationID, out byte[] data)
        {
            // Assigning null first is redundant for the compiler's purposes, because the out
            // argument below is always assigned by the callee.
            data = null;
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            return da.GetItemData(documentTypeID, metaDataSourceLocationID, XmlAuditDetails, out data);
        }

        /// <summary>
        /// Items that could not be read are appended to the caller's list when both lists exist;
        /// passing null ignores them.
        /// </summary>
        public bool GetItemsDataZIP(string documentTypeID, List<KeyValuePair<int, string>> itemList,
            string outputFileName, out byte[] zipData, List<KeyValuePair<int, string>> failedToReadItemList)
        {
            IDataAccessAudited da = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);

            List<KeyValuePair<int, string>> failedItems;
            bool result = da.GetItemDataZip(documentTypeID, itemList, XmlAuditDetails, outputFileName, out zipData, out failedItems);
            // The caller's list is added to, not replaced, so entries from earlier calls remain.
            if (failedToReadItemList != null && failedItems != null)
            {
                failedToReadItemList.AddRange(failedItems);
            }
            return result;
        }

        /// <summary>
        /// This overload never overwrites an existing item; alreadyExists reports whether one was
        /// found.
        /// </summary>
        public bool RestoreItem(string documentTypeID, long metaDataSourceLocationID, out bool alreadyExists)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.RestoreItem(documentTypeID, metaDataSourceLocationID, false, XmlAuditDetails, out alreadyExists);
        }

        /// <summary>
        /// The overwrite choice is passed straight to the server.
        /// </summary>
        public bool RestoreItem(string documentTypeID, int metaDataSourceLocationID, bool overwrite, out bool alreadyExists)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.RestoreItem(documentTypeID, metaDataSourceLocationID, overwrite, XmlAuditDetails, out alreadyExists);
        }

        /// <summary>
        /// Restores the item into dstFolder through RestoreItemTo, with the same overwrite rule as
        /// the other overloads.
        /// </summary>
        public bool RestoreItem(string documentTypeID, int metaDataSourceLocationID, bool overwrite, string dstFolder, out bool alreadyExists)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.RestoreItemTo(documentTypeID, metaDataSourceLocationID, dstFolder, overwrite, XmlAuditDetails, out alreadyExists);
        }

        /// <summary>
        /// Reports three separate deletion flags, for the archive and for two agents, in one call.
        /// </summary>
        public bool VerifyMarkedForDeletion(int metaDataSourceLocationID, out bool isMarkedForArchiveDeletion, out bool isMarkedForAgent1Deletion, out bool isMarkedForAgent2Deletion)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.IsMarkedForDeletion(metaDataSourceLocationID, out isMarkedForArchiveDeletion, out isMarkedForAgent1Deletion, out isMarkedForAgent2Deletion);
        }

        /// <summary>
        /// The long id is cast to int in an unchecked context, so values above int.MaxValue wrap;
        /// for example 4294967297 becomes 1.
        /// </summary>
        public bool DeleteItemFromArchive(string documentTypeID, long metaDataSourceLocationID, out string contentID, out string location, out string metaDataSourceLocationTypeID, out string computerName)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.DeleteItemFromArchive(documentTypeID, (int) metaDataSourceLocationID, XmlAuditDetails, out contentID, out location, out metaDataSourceLocationTypeID, out computerName);
        }

        public bool DeleteItemFromIS(string documentTypeID, long metaDataSourceLocationID)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // The same int cast applies before removing the item from the information store.
            return da.DeleteItemFromInformationStore(documentTypeID, (int) metaDataSourceLocationID, XmlAuditDetails);
        }

        /// <summary>
        /// Marks the item as deleted with audit details; the outcome is decided on the server.
        /// </summary>
        public bool MarkAsDeleted(string documentTypeID, int metaDataSourceLocationID)
        {
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.MarkItemAsDeletedFromArchive(documentTypeID, metaDataSourceLocationID, XmlAuditDetails);
        }

        /// <summary>
        /// Returns whether the item is marked for deletion from the archive
        /// </summary>
        public bool IsExpired(string documentTypeID, int metaDataSourceLocationID)
        {
            // The flags start as false, but the out arguments are assigned by the callee anyway.
            bool isMarkedForArchiveDeletion = false;
            bool isMarkedForAgent1Deletion = false;
            bool isMarkedForAgent2Deletion = false;
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            // The call's boolean result is not checked, and only the archive flag is returned.
            da.IsMarkedForDeletion(metaDataSourceLocationID, out isMarkedForArchiveDeletion, out isMarkedForAgent1Deletion, out isMarkedForAgent2Deletion);
            return isMarkedForArchiveDeletion;
        }

        /// <summary>
        /// Gets all SMTP message stubbing agent mailboxes
        /// </summary>
        public List<string> GetMailboxList()
        {
            // The mailbox list is fetched from the archiver's server on each call.
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.GetMailboxList();
        }

        /// <summary>
        /// Gets the mailbox subfolders for the specified path
        /// </summary>
        public List<string> GetSubfoldersList(string path)
        {
            // The parameter path hides the field of the same name, so the caller's mailbox path is
            // sent, not the directory entry path.
            IDataAccess da = Connect.GetDataAccessObject(ComputerName, RemotingPort);

            return da.ListSubfolders(path);
        }

        public DateTime InstallationDate
        {
            get
            {
                DateTime stamp = DateTime.MinValue;
                QuariTo.AlbeNix.Archiver.Remoting.ConfigurationBase config = QuariTo.AlbeNix.Archiver.Remoting.Connect.GetConfigurationObject(ComputerName, RemotingPort);

                // The stamp for the archiver service name comes from the remote configuration; the
                // MinValue start is always replaced by this call's result.
                stamp = config.GetStamp(Constants.servnameArchiver);
                return stamp;
            }
        }
        /// <summary>
        /// Verifies that the data vault is accessible
        /// </summary>
        /// <param name="dataVaultId">Requested data vault id</param>
        public bool VerifyDataVaultAccess(int dataVaultId)
        {
            // Accessibility is decided by the archiver's server for the given vault id.
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            return connection.IsDataVaultAccessible(dataVaultId);
        }
        /// <summary>
        /// Sets Data Vault online or offline status
        /// </summary>
        /// <param name="dataVaultId"></param>
        /// <param name="online"></param>
        /// <returns>True if status was sucesfully changed</returns>
        internal bool SetDataVaultStatus(int dataVaultId, bool online)
        {
            // Only callers within this assembly can change a vault's online status.
            IDataAccessAudited connection = Connect.GetDataAccessAuditedObject(ComputerName, RemotingPort);
            return connection.SetDataVaultStatus(dataVaultId, online);
        }


    }
}
