/*
 * Stores archived files in a folder tree and keeps their metadata in a SQL Server database. A
 * single connection string describes both: its database part and an optional "FileSystem=" part
 * naming the root folder, which GetDBConnectionString and GetFileSystemConnectionString split
 * apart. StoreData compresses a source file to a path built from its content id and encryption id,
 * then records location and checksum in one transaction. QueryData, VerifyIntegrity and
 * DeleteData/RemoveData read, check or remove what StoreData wrote. Generic XML requests holding
 * scripts or stored-procedure descriptions run through Store and Query, and
 * CreateDataVault/RemoveDataVault build or drop the database from embedded SQL scripts. The only
 * shared mutable state is _State: Store and StoreData throw unless Load has run first.
 */
#nullable disable
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver;
using QuariTo.Utils;
using QuariTo.Logger;
using System.IO;
using QuariTo.AlbeNix.Archiver.Enums;
using System.Reflection;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters;
using System.Text.RegularExpressions;
using System.Globalization;
 
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// Serves both as the storage driver and as a loadable component. The static Default instance
    /// and any instance built with new each keep their own load state, so Load must be called on
    /// the same instance that later stores data.
    /// </summary>
    public class Driver : IDataStorageDriver, IComponent
    {
        /// <summary>
        /// Opening and closing brackets wrapped around stored-procedure names in
        /// PrepareSProcSqlCommand, so names containing dots are sent as one quoted identifier.
        /// </summary>
        private const char separatorStart = '[';
        private const char separatorEnd = ']';

        /// <summary>
        /// Starts Unloaded; only Load moves it to Loaded. Store and StoreData check it before doing
        /// any work and throw if it is anything else.
        /// </summary>
        private DriverState _State = DriverState.Unloaded;
        /// <summary>
        /// Same two bracket characters as the constants, in the array form that string.Trim needs
        /// when PrepareSProcSqlCommand strips existing brackets from a procedure name.
        /// </summary>
        private char[] sepArray = new char[] { '[', ']' };

        /// <summary>
        /// Shared instance for callers that do not create their own; its load state is separate
        /// from every other Driver instance.
        /// </summary>
        public static Driver Default = new Driver();

        #region Constructor
        public Driver() { }
        #endregion


        #region IDataStorageDriver Members

        /// <summary>
        /// Read-only view of the load state set by Load.
        /// </summary>
        public DriverState State
        {
            get { return _State; }
        }

        private static string GetEncryptionID(CompressionMethod compression, EncryptionMethod encryption)
        {
            return MD5.hash(ArchiverDataStorage.DeclaredName(compression) + ArchiverDataStorage.DeclaredName(encryption));
        }

        /// <summary>
        /// Writes the compressed (or copied) source to fileNameDest and returns the byte length of
        /// the file as it lies on disk, which StoreData reports as the stored size.
        /// </summary>
        private static long Compress(string fileNameSource, string fileNameDest, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    GZipCompressor.Compress(fileNameSource, fileNameDest);
                    break;
                case CompressionMethod.GZIPSharpZipLib:
                    GZipSharpZipLibCompressor.Compress(fileNameSource, fileNameDest);
                    break;
                case CompressionMethod.none:
                default:
                    // The overwrite flag lets the copy replace an existing destination; StoreData
                    // only calls Compress when the destination does not exist yet.
                    File.Copy(fileNameSource, fileNameDest , true);
                    break;
            }
            // The size is taken from the destination after writing, so for GZIP it is the
            // compressed size, not the source size.
            var f = new FileInfo(fileNameDest);
            if (f == null) return 0;
            return f.Length;
        }

        /// <summary>
        /// Inverse of Compress for an already open pair of streams. The method must match the one
        /// used when storing, which QueryData reads back from the database; none and unknown values
        /// fall back to a plain stream copy.
        /// </summary>
        private static void Decompress(Stream stmSrc, Stream stmDst, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    GZipCompressor.Decompress(stmSrc, stmDst);
                    break;
                case CompressionMethod.GZIPSharpZipLib:
                    GZipSharpZipLibCompressor.Decompress(stmSrc, stmDst);
                    break;
                case CompressionMethod.none:
                default:
                    StreamUtils.Copy(stmSrc, stmDst, true);
                    break;
            }
        }

        public string Name
        {
            get { return "AlbeNix.Archiver.Data.Storage.MSSQLFS"; }
        }

        /// <summary>
        /// Short driver key handed to every parameter constructor and to resource lookups, so the
        /// parameters and messages produced here are tied to this driver.
        /// </summary>
        public string DriverName
        {
            get { return "SQL"; }
        }

		/// <summary> Description of driver. </summary>
        public string Description(string language)
        {
            // Resolves the culture for the language code, then reads the DRIVER_DESCRIPTION
            // resource string for that culture.
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
        }

        /// <summary>
        /// Returns a Parameters object holding the five empty parameter objects (server, database,
        /// user, password, folder), the same set GetDataVaultParameters returns as a list.
        /// </summary>
        public Parameters GetDataVaultParametersW(string language)
        {
            var parameters = new Parameters();
            parameters.DatabaseServer = new DatabaseServerParameter(DriverName);
            parameters.DatabaseName = new DatabaseNameParameter(DriverName);
            parameters.Username = new UsernameParameter(DriverName);
            parameters.Password = new PasswordParameter(DriverName);
            parameters.Folder = new FolderParameter(DriverName);
            return parameters;
        }

        /// <summary>
        /// Creates Parameters from the given connestion string
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <returns>Parameters from the given connection string</returns>
        public Parameters GetConnectionStringParametersW(string connectionString)
        {
            // Parses a connection string into a Parameters object. All five properties are
            // assigned only at the end, so if anything throws (for instance a null
            // connectionString in Regex.Match) the error is reported and an object with none of
            // them set is returned.
            var parameters = new Parameters();
            try
            {
                Match match = null;

                var dbParamServer = new DatabaseServerParameter(DriverName);
                // The lazy group stops at the first ';', so a terminating ';' is required: "Data
                // Source=srv;Initial Catalog=db" yields "srv", while a string ending in "Data
                // Source=srv" leaves the value unset.
                match = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (match.Success) dbParamServer.ParameterValue = match.Groups[1].Value;

                var dbParamName = new DatabaseNameParameter(DriverName);
                // \w+ only takes letters, digits and underscores: "Initial Catalog=Archive_01;"
                // yields "Archive_01", but "Initial Catalog=My-DB;" yields "My".
                match = Regex.Match(connectionString, @"Initial Catalog=(\w+);?");
                if (match.Success) dbParamName.ParameterValue = match.Groups[1].Value;

                var dbParamUser = new UsernameParameter(DriverName);
                // Group 1 is the key alternative (uid or User ID), so the value sits in group 2;
                // "uid=sa;" yields "sa". Matching is case-sensitive.
                match = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (match.Success) dbParamUser.ParameterValue = match.Groups[2].Value;

                // The password is never read from the string; the parameter keeps whatever its
                // constructor sets.
                var dbParamPassword = new PasswordParameter(DriverName);

                var dbParamFolder = new FolderParameter(DriverName);
                // Everything after "FileSystem=" up to the next ';' is taken as the folder path.
                match = Regex.Match(connectionString, @"FileSystem=([^;]+);?");
                if (match.Success) dbParamFolder.ParameterValue = match.Groups[1].Value;

                parameters.DatabaseServer = dbParamServer;
                parameters.DatabaseName = dbParamName;
                parameters.Username = dbParamUser;
                parameters.Password = dbParamPassword;
                parameters.Folder = dbParamFolder;
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Archiver.ErrorReporting.Report(ex);
            }
            return parameters;
        }

		/// <summary> Description of driver parameters. </summary>
        public List<IComponentParameter> GetDataVaultParameters(string language)
        {
            // Order is server, database, user, password, folder; GetConnectionStringParameters
            // fills its list in the same order.
            List<IComponentParameter> parameterList = new List<IComponentParameter>();
            parameterList.Add(new DatabaseServerParameter(DriverName));
            parameterList.Add(new DatabaseNameParameter(DriverName));
            parameterList.Add(new UsernameParameter(DriverName));
            parameterList.Add(new PasswordParameter(DriverName));
            parameterList.Add(new FolderParameter(DriverName));

            return parameterList;
        }

        /// <summary>
        /// Reads the Data Source value with the same lazy regex as the parameter parsers, so a ';'
        /// must follow it. Connect compares this value against the server named in a failed login.
        /// Returns an empty string when nothing matches or parsing throws.
        /// </summary>
        private string GetServer(string connectionString)
        {
            var server = "";
            try
            {
                Match match = null;

                match = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (match.Success) server = match.Groups[1].Value;
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Archiver.ErrorReporting.Report(ex);
            }
            return server;
        }

         /// <summary>
        /// Creates ParameterValues from the given connestion string
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <returns>ParameterValues from the given connection string</returns>
        public QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterValues GetParameterValuesFromConnStr(string connectionString)
        {
            // Splits purely by position and assumes the exact order Data Source;Initial
            // Catalog;uid;pwd;FileSystem produced by CreateConnectionString. For "Data
            // Source=s;Initial Catalog=d;uid=u;pwd=p;FileSystem=C:\v" it adds s, d, u, p and C:\v.
            // With fewer than five segments the index error is reported and the values added so
            // far are returned.
            var parameterValues = new QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterValues();
            try
            {
                var split = connectionString.Split(';');
            
                //Database Server
                var splitTemp = split[0].Split('=');
                // Split('=')[1] keeps only the text between the first and second '=', so "pwd=a=b"
                // gives "a".
                parameterValues.Add(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer, splitTemp[1]);

                //Database
                splitTemp = split[1].Split('=');
                parameterValues.Add(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterTypes.Database, splitTemp[1]);

                //Username
                splitTemp = split[2].Split('=');
                parameterValues.Add(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterTypes.Username, splitTemp[1]);

                //Password
                splitTemp = split[3].Split('=');
                parameterValues.Add(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterTypes.Password, splitTemp[1]);

                //Folder
                splitTemp = split[4].Split('=');
                parameterValues.Add(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterTypes.Folder, splitTemp[1]);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            return parameterValues;
        }
        /// <summary>
        /// Creates a list of component parameters with the values from the given connestion string
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <returns>List of IComponentParameters from the given connection string</returns>
        public List<IComponentParameter> GetConnectionStringParameters(string connectionString)
        {
            // Same regex parsing as GetConnectionStringParametersW, but returned as a list. Items
            // are added only after all parsing succeeds, so an exception leaves the list empty.
            List<IComponentParameter> parameterList = new List<IComponentParameter>();
            try
            {
                Match match = null;

                var dbParamServer = new DatabaseServerParameter(DriverName);
                match = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (match.Success) dbParamServer.ParameterValue = match.Groups[1].Value;

                var dbParamName = new DatabaseNameParameter(DriverName);
                match = Regex.Match(connectionString, @"Initial Catalog=(\w+);?");
                if (match.Success) dbParamName.ParameterValue = match.Groups[1].Value;

                var dbParamUser = new UsernameParameter(DriverName);
                match = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (match.Success) dbParamUser.ParameterValue = match.Groups[2].Value;

                var dbParamPassword = new PasswordParameter(DriverName);

                var dbParamFolder = new FolderParameter(DriverName);
                match = Regex.Match(connectionString, @"FileSystem=([^;]+);?");
                if (match.Success) dbParamFolder.ParameterValue = match.Groups[1].Value;

                parameterList.Add(dbParamServer);
                parameterList.Add(dbParamName);
                parameterList.Add(dbParamUser);
                parameterList.Add(dbParamPassword);
                parameterList.Add(dbParamFolder);
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Archiver.ErrorReporting.Report(ex);
            }
            return parameterList;
        }

		/// <summary> Function is used to construct connection string parameters dependent on specific driver implementation. </summary>
		/// <param name="dataVaultParameterValues"> contains specific connection string parameters and their values</param>
		/// <param name="connectionString"> specific connection string</param>
		/// <returns> true on success</returns>
        public bool CreateMasterConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            // Needs the keys SERVER, USER and PASSWORD; a missing key throws KeyNotFoundException,
            // which is reported, and false is returned with connectionString left null.
            connectionString = null;

            try
            {
                // The catalog is fixed to master so the database itself can be created there; the
                // result has no trailing ';' and no FileSystem part, so it can go straight to
                // SqlConnection.
                connectionString = String.Format(
                    "Data Source={0};Initial Catalog={1};uid={2};pwd={3}",
                    dataVaultParameterValues["SERVER"].ToString(),
                    "master",
                    dataVaultParameterValues["USER"].ToString(),
                    dataVaultParameterValues["PASSWORD"].ToString());

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating master ConnectionString");
                return false;
            }

        }

        /// <summary>
        /// Keeps segments 0, 2 and 3 and swaps segment 1 for the master catalog: "Data
        /// Source=s;Initial Catalog=d;uid=u;pwd=p;FileSystem=f" becomes "Data Source=s;Initial
        /// Catalog=master;uid=u;pwd=p;". Fewer than four segments throws, is reported and gives
        /// false.
        /// </summary>
        public bool CreateMasterConnectionString(string connectionString, out string masterConnectionString)
        {
            masterConnectionString = "";
            try
            {
                var connSplitted = connectionString.Split(';');
                masterConnectionString = connSplitted[0] + ";" + "Initial Catalog=master;" + connSplitted[2] + ";" + connSplitted[3] + ";";
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating master ConnectionString");
                return false;
            }
        }

		/// <summary> Function is used to construct connection string parameters dependent on specific driver implementation. </summary>
		/// <param name="dataVaultParameterValues"> contains specific connection string parameters and their values</param>
		/// <param name="connectionString"> specific connection string</param>
		/// <returns> true on success</returns>
        public bool CreateConnectionString(QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterValues dataVaultParameterValues,
                                           QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters.ParameterValues oldValues,
                                           out string connectionString, bool withFolder)
        {
            // When the form sends the placeholder password (compared case-insensitively against
            // Constants.DefaultPassword) and old values exist, the stored password from oldValues
            // is reused, so an edit that leaves the password field untouched keeps the real one.
            connectionString = null;

            try
            {
                var password = dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Password].ToString();
                if (oldValues != null && password.ToUpperInvariant() == Constants.DefaultPassword.ToUpperInvariant())
                {
                    password = oldValues[ConnectionStringParameters.Parameters.ParameterTypes.Password].ToString();
                }

                // The database part ends with ';', so a FileSystem segment appended below follows
                // directly.
                connectionString = String.Format(
                     "Data Source={0};Initial Catalog={1};uid={2};pwd={3};",
                     dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer].ToString(),
                     dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Database].ToString(),
                     dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Username].ToString(),
                     password);
                // With withFolder false the string has no FileSystem part;
                // GetFileSystemConnectionString would then return the whole string as the folder
                // path.
                if (withFolder)
                    connectionString += String.Format("FileSystem={0};", dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Folder].ToString());

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

		/// <summary> Function is used to construct connection string parameters dependent on specific driver implementation. </summary>
		/// <param name="dataVaultParameterValues"> contains specific connection string parameters and their values</param>
		/// <param name="connectionString"> specific connection string</param>
		/// <returns> true on success</returns>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            // Needs SERVER, DB, USER, PASSWORD and FOLDER; any missing key is reported and gives
            // false. The result always carries the FileSystem segment with a trailing ';'.
            connectionString = null;

            try
            {
                connectionString = String.Format(
                     "Data Source={0};Initial Catalog={1};uid={2};pwd={3};FileSystem={4};",
                     dataVaultParameterValues["SERVER"].ToString(),
                     dataVaultParameterValues["DB"].ToString(),
                     dataVaultParameterValues["USER"].ToString(),
                     dataVaultParameterValues["PASSWORD"].ToString(),
                     dataVaultParameterValues["FOLDER"].ToString());

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

		/// <summary> Function is used to construct connection string parameters dependent on specific driver implementation. </summary>
		/// <param name="dataVaultParameterValues"> contains specific connection string parameters and their values</param>
		/// <param name="connectionString"> specific connection string</param>
		/// <returns> true on success</returns>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, string oldConnectionString, out string connectionString)
        {
            // Reads server, database, user and password from the old string by position, so it
            // must follow the Data Source;Initial Catalog;uid;pwd order. The stored password
            // replaces the placeholder only when server, database and user are all unchanged
            // (case-insensitive); otherwise the placeholder itself is written.
            connectionString = null;

            try
            {
                var connSplitted = oldConnectionString.Split(';');
                var currServer = connSplitted[0].Split('=')[1];
                var currDB = connSplitted[1].Split('=')[1];
                var currUser = connSplitted[2].Split('=')[1];
                var currPassword = connSplitted[3].Split('=')[1];

                var newServer = dataVaultParameterValues["SERVER"].ToString();
                var newDB = dataVaultParameterValues["DB"].ToString();
                var newUser = dataVaultParameterValues["USER"].ToString();
                var newFolder = dataVaultParameterValues["FOLDER"].ToString();
                var newPassword = dataVaultParameterValues["PASSWORD"].ToString();

                if (currServer.ToUpper() == newServer.ToUpper() && currDB.ToUpper() == newDB.ToUpper() && currUser.ToUpper() == newUser.ToUpper()
                        && newPassword.ToUpper() == Constants.DefaultPassword.ToUpper())
                {
                    //PASSWORD SET TO DEFAULT PASSWORD - take it not from form automatically from datavault
                    newPassword = currPassword;
                }

                // Unlike the dictionary-only overload, there is no trailing ';' after the folder;
                // GetFileSystemConnectionString splits on ';' and takes the first part, so both
                // forms give the same folder.
                connectionString = String.Format(
                     "Data Source={0};Initial Catalog={1};uid={2};pwd={3};FileSystem={4}",
                     newServer,
                     newDB,
                     newUser,
                     newPassword,
                     newFolder);

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

        /// <summary>
        /// Install script data is handed back only for the pre-vault-creation mode and only while
        /// the registry setting (default 1 when absent) equals 1; otherwise xmlLoadData stays null.
        /// The state becomes Loaded and true is returned in every case.
        /// </summary>
        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;

            if (loadMode == ComponentLoadMode.preDataVaultCreation && RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
            {
                xmlLoadData = Install.GetXmlLoadData();
            }

            _State = DriverState.Loaded;

            return true;
        }

        /// <summary>
        /// The drive type is ignored; this overload behaves exactly like the two-argument Load.
        /// </summary>
        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            return Load(loadMode, out xmlLoadData);
        }

        public bool Unload()
        {
            _State = DriverState.Loaded;

            return true;
        }

        /// <summary>
        /// Convenience overload that runs the same dispatch and discards any output parameters.
        /// </summary>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData)
        {
            XmlDocument xmlOutput;
            return Store(connectionString, xmlData, out xmlOutput);
        }

        /// <summary>
        /// Dispatches by what the XML contains. Both blocks can run; when the document holds
        /// scripts and stored-procedure commands, the result of the procedure run replaces the
        /// script result. With neither, UNKNOWN_ERROR is returned.
        /// </summary>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            var result = DataStorageResult.UNKNOWN_ERROR;

            // Thrown before the try, so this exception reaches the caller instead of being turned
            // into an ERROR result.
            if (_State != DriverState.Loaded) throw new Exception("Driver uninitialized. Please call Load method.");

            try
            {
                if (DataStorageScript.Exists(xmlData))
                {
                    result = StoreDataScript(connectionString, xmlData);
                }

                if (ArchiverSProc.Exists(xmlData))
                {
                    result = StoreDataSProc(connectionString, xmlData, out xmlOutput);
                }
            }
            catch (Exception ex)
            {
                result = DataStorageResult.ERROR;
                ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex);
            }
            return result;
        }


        /// <summary>
        /// Stores one file: looks up or creates its database records, writes the compressed file if
        /// it is not already present, records its checksum, then commits. Returns SUCCESS,
        /// SUCCESS_LOCATION_REUSABLE, FAILED_INVALID_DATA or ERROR; sizeStored is the number of
        /// bytes written by this call, 0 when nothing was written.
        /// </summary>
        public DataStorageResult StoreData(string connectionString, XmlDocument xmlData,
                                           CompressionMethod defaultCompression, EncryptionMethod defaultEncryption,
                                           out long sizeStored)
        {
            var result = DataStorageResult.UNKNOWN_ERROR;
            sizeStored = 0;

            if (_State != DriverState.Loaded) throw new Exception("Driver uninitialized. Please call Load method.");
            try
            {
                // Without an ArchiverData element nothing is touched in the database or on disk.
                if (!ArchiverData.Exists(xmlData))
                    return DataStorageResult.FAILED_INVALID_DATA;

                CompressionMethod compression = defaultCompression;
                EncryptionMethod encryption = defaultEncryption;

                long parentDataId = 0;
                // An existing ArchiverDataStorage element overrides the default methods and
                // supplies the parent data id; without one the defaults apply and the parent id is
                // 0.
                if (ArchiverDataStorage.Exists(xmlData))
                {
                    ArchiverDataStorage labDS = new ArchiverDataStorage(xmlData);
                    compression = labDS.compressionMethod;
                    encryption = labDS.encryptionMethod;
                    parentDataId = labDS.dataId;
                }
                String encId = GetEncryptionID(compression, encryption);

                ArchiverData labData = new ArchiverData(xmlData);

                // The FileSystem segment is stripped first because SqlConnection rejects keywords
                // it does not know.
                System.Data.SqlClient.SqlConnection sqlConn = new SqlConnection(GetDBConnectionString(connectionString));

                SqlTransaction sqlTrans = null;

                int retVal = 0;
                bool locReusable = false;

                try
                {
                    sqlConn.Open();

                    sqlTrans = sqlConn.BeginTransaction();
                    // The procedure name contains dots, so it is bracketed to be read as one
                    // identifier; both procedure calls share one transaction so they commit or
                    // roll back together.
                    SqlCommand sqlComm = new SqlCommand("[AlbeNix.Archiver.DataStorage.StoreLocation]", sqlConn, sqlTrans);
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.Add("@PARENTDATAID", SqlDbType.BigInt, 8).Value = parentDataId;
                    sqlComm.Parameters.Add("@CID", SqlDbType.Char, 47).Value = labData.contentid;
                    sqlComm.Parameters.Add("@ENID", SqlDbType.Char, 32).Value = encId;
                    sqlComm.Parameters.Add("@COMPRESSION", SqlDbType.Char, 10).Value = ArchiverDataStorage.DeclaredName(compression);
                    sqlComm.Parameters.Add("@ENCRYPTION", SqlDbType.Char, 10).Value = ArchiverDataStorage.DeclaredName(encryption);
                    sqlComm.Parameters.Add("@LOCATIONID", SqlDbType.Char, 32).Value = labData.locationid;
                    // The stored name is the file name and extension concatenated, limited to 100
                    // characters by the parameter size.
                    sqlComm.Parameters.Add("@NAME", SqlDbType.VarChar, 100).Value = labData.name + labData.extension;
                    sqlComm.Parameters.Add("@LOCATION", SqlDbType.VarChar, 100).Value = labData.location;
                    sqlComm.Parameters.Add("@LOCATIONTYPE", SqlDbType.Char, 10).Value = labData.locationtype;
                    sqlComm.Parameters.Add("@DATECREATED", SqlDbType.DateTime).Value = labData.datecreated;
                    sqlComm.Parameters.Add("@DATEMODIFIED", SqlDbType.DateTime).Value = labData.datemodified;
                    sqlComm.Parameters.Add("@USERGUID", SqlDbType.Char, 36).Value = labData.userGuid;
                    sqlComm.Parameters.Add("@MANAGERGUID", SqlDbType.Char, 36).Value = labData.managerGuid;

                    // The procedure returns the new or existing ids and an error code through
                    // these four output parameters.
                    var par = new SqlParameter("@DATAID", SqlDbType.BigInt);
                    par.Direction = ParameterDirection.Output;
                    sqlComm.Parameters.Add(par);

                    par = new SqlParameter("@DATASTORAGEID", SqlDbType.BigInt);
                    par.Direction = ParameterDirection.Output;
                    sqlComm.Parameters.Add(par);

                    par = new SqlParameter("@DATASOURCELOCATIONID", SqlDbType.BigInt);
                    par.Direction = ParameterDirection.Output;
                    sqlComm.Parameters.Add(par);

                    par = new SqlParameter("@ERRORCODE", SqlDbType.Int);
                    par.Direction = ParameterDirection.Output;
                    sqlComm.Parameters.Add(par);

                    sqlComm.ExecuteNonQuery();

                    // Negative codes mean failure and trigger the rollback below; 1 means the
                    // location record could be reused; any other non-negative value is plain
                    // success.
                    retVal = int.Parse(sqlComm.Parameters["@ERRORCODE"].Value.ToString());
                    locReusable = (retVal == 1);
                    if (retVal < 0)
                        throw new Exception("Failed to store data location information");


                    long dataId = long.Parse(sqlComm.Parameters["@DATAID"].Value.ToString());
                    long storageId = long.Parse(sqlComm.Parameters["@DATASTORAGEID"].Value.ToString());
                    long locationId = long.Parse(sqlComm.Parameters["@DATASOURCELOCATIONID"].Value.ToString());

                    // Identical content with identical compression/encryption maps to the same
                    // file, so it is written once and shared by every record that refers to it.
                    string fileNameDest = CreateFilePath(connectionString, labData.contentid, encId);
                    // When the file already exists no compression happens and sizeStored stays 0;
                    // a second store of the same content therefore reports 0 bytes.
                    if (!File.Exists(fileNameDest))
                    {
                        sizeStored = Compress(labData.LocalDataPath, fileNameDest, compression);
                        Log.Write("Size stored for " + fileNameDest + ": " + sizeStored);
                    }
                    // The checksum is taken from the file on disk, whether just written or already
                    // there; VerifyIntegrity computes the same value later and lets the database
                    // compare the two.
                    int chksum = MD5.optimizedHash(fileNameDest).GetHashCode();

                    sqlComm = new SqlCommand("[AlbeNix.Archiver.DataStorage.SetChecksum]", sqlConn, sqlTrans);
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.Add("@CID", SqlDbType.Char, 47).Value = labData.contentid;
                    sqlComm.Parameters.Add("@ENID", SqlDbType.Char, 32).Value = encId;
                    sqlComm.Parameters.Add("@CHECKSUM", SqlDbType.Int, 4).Value = chksum;

                    par = new SqlParameter("@ERRORCODE", SqlDbType.Int);
                    par.Direction = ParameterDirection.Output;
                    sqlComm.Parameters.Add(par);

                    sqlComm.ExecuteNonQuery();

                    retVal = int.Parse(sqlComm.Parameters["@ERRORCODE"].Value.ToString());
                    if (retVal < 0)
                        throw new Exception("Failed to set checksum in database");


                    // Commits only after both procedures and the file write succeeded. A failure
                    // after Compress rolls back the database changes, but the file already written
                    // stays on disk.
                    sqlTrans.Commit();

                    // The storage element is added only when the input had none, so the caller's
                    // document then carries the methods and data id used; an existing element is
                    // left unchanged.
                    if (!ArchiverDataStorage.Exists(xmlData))
                    {
                        ArchiverDataStorage labDS = new ArchiverDataStorage();
                        labDS.compressionMethod = compression;
                        labDS.encryptionMethod = encryption;
                        labDS.dataId = dataId;
                        xmlData.DocumentElement.AppendChild(xmlData.ImportNode(XMLExImp.ToNode(typeof(ArchiverDataStorage), labDS), true));
                    }

                    // The outcome is decided by the error code from StoreLocation, not by
                    // SetChecksum.
                    if (locReusable)
                    {
                        result = DataStorageResult.SUCCESS_LOCATION_REUSABLE;
                    }
                    else
                        result = DataStorageResult.SUCCESS;
                }
                catch (Exception ex)
                {
                    // The rollback undoes both procedure calls made in this transaction.
                    ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex);
                    sqlTrans.Rollback();
                    result = DataStorageResult.ERROR;
                }
                finally
                {
                    #region Release
                    // The transaction and connection are released whether the store succeeded or
                    // not.
                    if (sqlTrans != null)
                        sqlTrans.Dispose();

                    if (sqlConn != null && sqlConn.State == ConnectionState.Open)
                        sqlConn.Close();
                    sqlConn.Dispose();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                result = DataStorageResult.ERROR;
                ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex);
            }
            return result;
            
        }

        /// <summary>
        /// Builds "&lt;contentid&gt;-&lt;encid&gt;.dat" inside the nested folder from
        /// CreateDataFolderPath; that folder is created on disk as a side effect.
        /// </summary>
        public string CreateFilePath(string connectionString, string contentid, string encryptionId) 
        {
            string dataFolder = CreateDataFolderPath(connectionString, contentid, encryptionId);
            string fileName = string.Format("{0}-{1}.dat", contentid, encryptionId);
            return Path.Combine(dataFolder, fileName);
        }

        /// <summary>
        /// Runs a script or a described stored procedure and returns its result set. If the
        /// document has both, the procedure's DataSet replaces the script's. Returns true only when
        /// a DataSet was filled; any failure is reported and gives false with ds null.
        /// </summary>
        public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
        {
            ds = null;

            SqlConnection sqlConn = new SqlConnection(GetDBConnectionString(connectionString));

            SqlCommand sqlComm = null;
            SqlDataAdapter da = null;

            try
            {
                // The connection is opened before checking the content, so a document with neither
                // element still opens and closes a connection and returns false.
                sqlConn.Open();

                if (DataStorageScript.Exists(xmlData))
                {
                    DataStorageScript labDS = new DataStorageScript(xmlData);

                    sqlComm = new SqlCommand(labDS.SCRIPT, sqlConn);
                    da = new SqlDataAdapter(sqlComm);
                    ds = new DataSet();
                    da.Fill(ds);
                }
                
                if (ArchiverSProc.Exists(xmlData))
                {
                    var labDS = ArchiverSProc.LoadFromXml(xmlData);

                    // No transaction is passed, so the procedure runs on its own outside any
                    // transaction.
                    if (PrepareSProcSqlCommand(connectionString, sqlConn, null, labDS.COMMAND, out sqlComm))
                    {
                        da = new SqlDataAdapter(sqlComm);
                        ds = new DataSet();
                        da.Fill(ds);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                ds = null;
            }
            finally
            {
                if (da != null)
                    da.Dispose();

                if (sqlComm != null)
                    sqlComm.Dispose();

                if (sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
                sqlConn.Dispose();
            }

            return (ds!=null);
        }

        /// <summary>
        /// Looks up the stored methods for the content/encryption pair, then decompresses the
        /// stored file into dataFileName. Any failure (no row, missing file, parse error) is
        /// reported as a data error and gives false; the out values then hold whatever was set
        /// before the failure.
        /// </summary>
        public bool QueryData(string connectionString, string contentId, string encryptionId, string dataFileName,
            out CompressionMethod compressionMethod, out EncryptionMethod encryptionMethod)
        {
            compressionMethod = CompressionMethod.none;
            encryptionMethod = EncryptionMethod.none;

            try
            {
                // Ids are trimmed so that padded values produce the same procedure arguments and
                // file path as the values used when storing.
                contentId = contentId.Trim();
                encryptionId = encryptionId.Trim();

                ArchiverSProc labSProc = new ArchiverSProc();
                labSProc.component = Config.DriverName;
                labSProc.date = DateTime.Now;
                labSProc.COMMAND.type = XmlCommandTypeEnum.SPROC;
                labSProc.COMMAND.name = "AlbeNix.Archiver.DataStorage.GetData";
                List<ArchiverSProc.Variable> labVariable = new List<ArchiverSProc.Variable>();
                ArchiverSProc.Variable labVar = null;
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@CID";
                labVar.direction = XmlVariableDirectionEnum.Input;
                labVar.type = XmlVariableTypeEnum.STRING;
                // Length matters only for output parameters in PrepareSProcSqlCommand; for these
                // input values it is not applied to the command.
                labVar.length = 47;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                labVar.VALUE = contentId;
                labVariable.Add(labVar);
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@ENID";
                labVar.direction = XmlVariableDirectionEnum.Input;
                labVar.type = XmlVariableTypeEnum.STRING;
                labVar.length = 47;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                labVar.VALUE = encryptionId;
                labVariable.Add(labVar);
                // The request is built as an ArchiverSProc object and serialised to XML, so it
                // travels through the same Query path as external requests.
                labSProc.COMMAND.VARIABLE = labVariable.ToArray();

                DataSet ds = null;

                try
                {
                    if (!Query(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), labSProc), out ds))
                        throw new Exception("Failed to read data from database");

                    // Only the first row of the first table is used; extra rows are ignored.
                    if (ds.Tables.Count == 0)
                        throw new Exception("Failed to read data (No data table returned)");

                    DataTable dt = ds.Tables[0];
                    if (dt.Rows.Count == 0)
                        throw new Exception("Failed to read data (No data row returned)");

                    // Enum.Parse needs the column text to exactly match a member name. StoreData
                    // writes the declared member name, which keeps the two in step. Trailing padding
                    // from a char column would make the parse fail.
                    compressionMethod = ((CompressionMethod)Enum.Parse(typeof(CompressionMethod),
                                                                    dt.Rows[0]["compressionMethodID"].ToString()));
                    encryptionMethod = ((EncryptionMethod)Enum.Parse(typeof(EncryptionMethod),
                                                                    dt.Rows[0]["encryptionMethodID"].ToString()));

                    // Gives the same path as CreateFilePath; the folder is created if missing, so
                    // only the file itself can be absent here.
                    string filePath = CreateFileFolderPath(connectionString, contentId, encryptionId);
                    if (!File.Exists(filePath))
                        throw new Exception(string.Format("Data file not found '{0}'.", filePath));

                    var fsComp = File.OpenRead(filePath);

                    // This only logs; File.Create creates the file anyway, and truncates an
                    // existing one first.
                    if (!File.Exists(dataFileName))
                    {
                        Log.Write(dataFileName + " does not exist!");
                    }
                    var fsDecomp = File.Create(dataFileName);

                    // The method read from the database decides how the file is decoded, so a file
                    // stored with GZIP is always decoded with GZIP even if the current defaults
                    // differ.
                    Decompress(fsComp, fsDecomp, compressionMethod);

                    fsComp.Close();
                    fsDecomp.Close();
                }
                finally
                {
                    // The DataSet is released whether decoding succeeded or threw.
                    if (ds != null)
                        ds.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.Driver_DataError, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same formula as CreateFilePath: "&lt;contentId&gt;-&lt;encryptionId&gt;.dat" inside the
        /// folder from CreateDataFolderPath.
        /// </summary>
        public string CreateFileFolderPath(string connectionString, string contentId, string encryptionId)
        {
            string dataFolder = CreateDataFolderPath(connectionString, contentId, encryptionId);
            string fileName = string.Format("{0}-{1}.dat", contentId, encryptionId);
            return Path.Combine(dataFolder, fileName);
        }


        /// <summary>
        /// Removes the file first, then the database record. A missing file is only logged, and the
        /// database removal still runs. The result of RemoveData is not checked: true is returned
        /// once both steps finish without throwing.
        /// </summary>
        public bool DeleteData(string connectionString, string contentId, string locationId, string encryptionId, out long sizeDeleted)
        {
            try
            {
                sizeDeleted = 0;
                contentId = contentId.Trim();
                encryptionId = encryptionId.Trim();

                string dataFolder = CreateDataFolderPath(connectionString, contentId, encryptionId);
                string fileName = string.Format("{0}-{1}.dat", contentId, encryptionId);
                string filePath = Path.Combine(dataFolder, fileName);

                if (File.Exists(filePath))
                {
                    var fi = new FileInfo(filePath);
                    // The size is read before deletion, since it can no longer be read afterwards.
                    sizeDeleted = fi.Length;
                    StringUtils.DeleteFileAndEmptyParentDirs(fi);
                }
                else
                    Log.Write("DeleteData Failed to delete data: File " + filePath + " does not exist");

                RemoveData(connectionString, contentId, locationId, encryptionId);
            }
            catch (Exception ex)
            {
                sizeDeleted = 0;
                ErrorReporting.Report(ErrorCodeEnum.Driver_DataError, ex);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Sends the RemoveData procedure through Store, so it runs in StoreDataSProc's transaction
        /// and requires this instance to be Loaded. Returns true only when the store succeeds and
        /// the procedure's error code is not negative.
        /// </summary>
        public bool RemoveData(string connectionString, string contentId, string locationId, string encryptionId)
        {
            try
            {
                ArchiverSProc labSProc = new ArchiverSProc();
                labSProc.component = Config.DriverName;
                labSProc.date = DateTime.Now;
                labSProc.COMMAND.type = XmlCommandTypeEnum.SPROC;
                labSProc.COMMAND.name = "AlbeNix.Archiver.DataStorage.RemoveData";
                // Four variables: three inputs identifying the record and one output error code
                // whose initial "0" must stay numeric because PrepareSProcSqlCommand converts it
                // with Convert.ToInt32.
                labSProc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];
                labSProc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                labSProc.COMMAND.VARIABLE[0].name = "@CID";
                labSProc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
                labSProc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.STRING;
                labSProc.COMMAND.VARIABLE[0].length = 47;
                labSProc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.CDATA;
                labSProc.COMMAND.VARIABLE[0].VALUE = contentId;
                labSProc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                labSProc.COMMAND.VARIABLE[1].name = "@LID";
                labSProc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
                labSProc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.STRING;
                labSProc.COMMAND.VARIABLE[1].length = 47;
                labSProc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.CDATA;
                labSProc.COMMAND.VARIABLE[1].VALUE = locationId;
                labSProc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                labSProc.COMMAND.VARIABLE[2].name = "@ENID";
                labSProc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
                labSProc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.STRING;
                labSProc.COMMAND.VARIABLE[2].length = 32;
                labSProc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.CDATA;
                labSProc.COMMAND.VARIABLE[2].VALUE = encryptionId;
                labSProc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                labSProc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                labSProc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
                labSProc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.INTEGER;
                labSProc.COMMAND.VARIABLE[3].length = 1;
                labSProc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.CDATA;
                labSProc.COMMAND.VARIABLE[3].VALUE = "0";

                XmlDocument outputXmlDoc = null;
                // Store's result is tested as a flag: the call counts as failed unless the
                // returned value shares a bit with SUCCESS.
                if ((((int)DataStorageResult.SUCCESS) & (int)Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), labSProc), out outputXmlDoc)) == 0)
                {
                    return false;
                }

                // The output document from StoreDataSProc holds one ReturnParameters entry per
                // executed command; here there is only one, so @ERRORCODE is read from it
                // directly.
                ReturnParameters labReturnParams = new ReturnParameters(outputXmlDoc);
                if (int.Parse(labReturnParams.GetParameter("@ERRORCODE").VALUE.ToString()) < 0)
                {
                    Log.Write("RemoveData failed for " + contentId);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.Driver_DataError, ex);
                Log.Write("RemoveData failed for " + contentId + " because " + ex.Message);

            }
            return false;
        }

        public bool VerifyIntegrity(string connectionString, string contentId, string encryptionId)
        {
            try
            {
                contentId = contentId.Trim();
                encryptionId = encryptionId.Trim();

                string dataFolder = CreateDataFolderPath(connectionString, contentId, encryptionId);
                string fileName = string.Format("{0}-{1}.dat", contentId, encryptionId);
                string filePath = Path.Combine(dataFolder, fileName);

                if (!File.Exists(filePath))
                    throw new Exception(string.Format("Data file not found '{0}'.", filePath));

                ArchiverSProc labSProc = new ArchiverSProc();
                labSProc.component = Config.DriverName;
                labSProc.date = DateTime.Now;
                labSProc.COMMAND.type = XmlCommandTypeEnum.SPROC;
                labSProc.COMMAND.name = "AlbeNix.Archiver.DataStorage.VerifyIntegrity.File";
                List<ArchiverSProc.Variable> labVariable = new List<ArchiverSProc.Variable>();
                ArchiverSProc.Variable labVar = null;
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@CID";
                labVar.direction = XmlVariableDirectionEnum.Input;
                labVar.type = XmlVariableTypeEnum.STRING;
                labVar.length = 47;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                labVar.VALUE = contentId;
                labVariable.Add(labVar);
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@ENID";
                labVar.direction = XmlVariableDirectionEnum.Input;
                labVar.type = XmlVariableTypeEnum.STRING;
                labVar.length = 47;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                labVar.VALUE = encryptionId;
                labVariable.Add(labVar);
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@CHECKSUM";
                labVar.direction = XmlVariableDirectionEnum.Input;
                labVar.type = XmlVariableTypeEnum.INTEGER;
                labVar.length = 4;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                // The checksum is passed as the decimal text of the int value, which
                // PrepareSProcSqlCommand converts back with Convert.ToInt32 for the INTEGER type.
                labVar.VALUE = MD5.optimizedHash(filePath).GetHashCode().ToString();
                labVariable.Add(labVar);
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@ISVALID";
                labVar.direction = XmlVariableDirectionEnum.Output;
                labVar.type = XmlVariableTypeEnum.BIT;
                labVar.length = 1;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                // The BIT output comes back through StoreDataSProc as the ToString of a bool,
                // "True" or "False", which bool.Parse below accepts.
                labVar.VALUE = "0";
                labVariable.Add(labVar);
                labVar = new ArchiverSProc.Variable();
                labVar.name = "@ERRORCODE";
                labVar.direction = XmlVariableDirectionEnum.Output;
                labVar.type = XmlVariableTypeEnum.INTEGER;
                labVar.length = 4;
                labVar.encoding = XmlValueEncodingTypeEnum.CDATA;
                labVar.VALUE = "0";
                labVariable.Add(labVar);
                labSProc.COMMAND.VARIABLE = labVariable.ToArray();

                XmlDocument outputXmlDoc = null;
                // Same flag test as RemoveData: failure unless the result shares a bit with
                // SUCCESS.
                if ((((int)DataStorageResult.SUCCESS) & (int)Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), labSProc), out outputXmlDoc)) == 0)
                    throw new Exception("Failed to check data integrity");

                ReturnParameters labReturnParams = new ReturnParameters(outputXmlDoc);
                if (int.Parse(labReturnParams.GetParameter("@ERRORCODE").VALUE) < 0)
                    throw new Exception("Failed to check data integrity");

                return bool.Parse(labReturnParams.GetParameter("@ISVALID").VALUE);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.Driver_DataError, ex);
            }

            return false;

        }

        /// <summary>
        /// Checks that the database part of the connection string opens and that the folder exists,
        /// creating it if needed. On failure the exception message is returned in errorMessage and
        /// false is returned; the connection is closed in every case.
        /// </summary>
        public bool Test(string connectionString, out string errorMessage)
        {
            var sqlConn = new SqlConnection(GetDBConnectionString(connectionString));
            errorMessage = "";

            try
            {
                sqlConn.Open();
                // Without a FileSystem segment the whole connection string is used as the
                // directory path.
                if (!Directory.Exists(GetFileSystemConnectionString(connectionString)))
                {
                    Directory.CreateDirectory(GetFileSystemConnectionString(connectionString));
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                errorMessage = ex.Message;
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
                sqlConn.Dispose();
            }

            return false;
        }

		/// <summary> Gets the parameter value from the connection string using the parameter name. </summary>
		/// <param name="parameterName"> name of parameter</param>
		/// <param name="connectionString"> connection string</param>
		/// <returns> The value of the connection string parameter on success(specified by the parameter) null on failure</returns>
		public string GetParameterValueFromConnectionString(string parameterName, string connectionString, string separator)
		{
			string parameterValue = null;

			try
			{
				// For "Data Source=s;Initial Catalog=db;uid=u" and "Initial Catalog": the name
				// starts at 14, so startIndex is 29, the '='.
				int startIndex = connectionString.IndexOf(parameterName,0, StringComparison.InvariantCultureIgnoreCase) + parameterName.Length;

                if (startIndex != -1)
				{
					int valueLength = 0;

					// In the example the next ';' is at 32, so valueLength is 32 - 29 - 1 = 2 and
					// Substring(30, 2) returns "db".
					int endIndex = connectionString.IndexOf(separator, startIndex, StringComparison.InvariantCultureIgnoreCase);

					if (endIndex == -1)
					{
						// With no separator after the value, it runs to the end of the string.
						valueLength = connectionString.Length - startIndex - 1;
					}
					else
					{
						valueLength = endIndex - startIndex - 1;
					}

					parameterValue = connectionString.Substring(startIndex + 1, valueLength);
				}
			}
			catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error extracting paramater name from Connection String.");
            }


			return parameterValue;
		}

		/// <summary> Removes the DataVault from the destination defined by the given connection string \</summary>
		/// <param name="dataVaultId"> the DataVaultId on success</param>
		/// <param name="connectionString"> the connection string to the destination</param>
		/// <param name="errorMessage"> error message, if operation fails</param>
        /// <returns> true on success false otherwise</returns>
		public bool RemoveDataVault(int dataVaultId, string connectionString, out string errorMessage)
		{
			errorMessage = string.Empty;
            var ret = true;

            SqlConnection sqlMasterConn = null;
            SqlConnection sqlConn = null;
            SqlCommand sqlComm = null;

            try
            {
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                   string.Format(@"--------------------------" + Environment.NewLine));

                string masterConnectionString = "";
                // The positional master-string builder needs at least four ';'-separated segments;
                // with fewer the result is false and nothing is executed.
                if (CreateMasterConnectionString(connectionString, out masterConnectionString))
                {
                    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                   string.Format(@"masterConnectionString:{0}" + Environment.NewLine, HidePassword(masterConnectionString)));

                    sqlMasterConn = new SqlConnection(masterConnectionString);

                    if (sqlMasterConn.State != ConnectionState.Open)
                        sqlMasterConn.Open();

                    bool? dbexists = null;
                    // Reads the catalog name from the full connection string, e.g. "Data
                    // Source=s;Initial Catalog=arc;uid=u" gives "arc".
                    string dbname = GetParameterValueFromConnectionString("Initial Catalog", connectionString, ";");
                    // The name is later pasted into SQL text through %DBNAME%, so only word
                    // characters are let through before any script runs.
                    if (!IsDatabaseName(dbname))
                        throw new Exception("Invalid database name!");

                    using (sqlComm = new SqlCommand())
                    {
                        sqlComm.Connection = sqlMasterConn;
                        sqlComm.CommandType = System.Data.CommandType.Text;
                        // The query uppercases the stored names but passes the parameter as given,
                        // and the result is only recorded: the delete script runs whether or not a
                        // row is found.
                        sqlComm.CommandText = "SELECT NAME FROM SYSDATABASES WHERE UPPER(NAME) = @dbname";

                        SqlParameter p = new SqlParameter("@dbname", System.Data.SqlDbType.NVarChar, 40);
                        p.Direction = System.Data.ParameterDirection.Input;
                        p.Value = dbname;
                        sqlComm.Parameters.Add(p);

                        using (var dataReader = sqlComm.ExecuteReader())
                        {
                            dbexists = dataReader.HasRows;
                        }
                    }

                    if (dbexists == null)
                        throw new Exception("Error getting information about db existance!");

                    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                       string.Format(@"deleting database" + Environment.NewLine));

                    // The embedded script is read from the assembly resources; the resource name
                    // must match the embedded file exactly.
                    var istrm = Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.DBDelete.sql");

                    var reader = new StreamReader(istrm);
                    // The script is cut into batches at lines that hold only GO, since the server
                    // does not accept GO itself. Only CRLF endings match: "A\r\nGO\r\nB" gives two
                    // batches "A" and "B". Any '|' already in the script also splits it.
                    var delActions = reader.ReadToEnd().Replace("%DBNAME%", dbname).Replace("\r\nGO\r\n", "|").Split("|".ToCharArray());
                    foreach (string delAction in delActions)
                    {
                        // Empty pieces, such as after a GO at the very end, are skipped.
                        if (delAction.Length > 0)
                        {
                            File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                               string.Format(@"running:{0}" + Environment.NewLine, delAction));
                            try
                            {
                                sqlComm = new SqlCommand(delAction, sqlMasterConn);
                                sqlComm.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                ret = false;
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                                    string.Format(@"!!!ERROR:{0}" + Environment.NewLine, ex.Message));
                            }
                        }
                    }
                }
                else
                    ret = false;

                if (!ret)
                    return false;

                return (ret);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                errorMessage = ex.Message;
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_delete_datavault.txt"),
                                   string.Format(@"!!!MAJOR ERROR:{0}" + Environment.NewLine, ex.Message));
                return false;
            }
            finally
            {
                // Only the last command assigned is disposed here; the batch commands created in
                // the loop are each replaced by the next.
                if (sqlComm != null)
                    sqlComm.Dispose();

                if (sqlConn != null)
                {
                    if (sqlConn.State == ConnectionState.Open)
                        sqlConn.Close();
                    sqlConn.Dispose();
                }

                if (sqlMasterConn != null)
                {
                    if (sqlMasterConn.State == ConnectionState.Open)
                        sqlMasterConn.Close();
                    sqlMasterConn.Dispose();
                }
            }
		}

		/// <summary> Creates a new DataVault from the given connection string. </summary>
		/// <param name="dataVaultParameterValues"> parameter values from the user. </param>
		/// <param name="connectionString"> The connection string of the DataVault created on success</param>
		/// <param name="errorMessage"> error message, if operation failes</param>
        /// <returns> true on success false otherwise </returns>
		public bool CreateDataVault(Dictionary<string, object> dataVaultParameterValues, out string connectionString, out string errorMessage)
        {
            errorMessage = "";
            connectionString = "";
            
            SqlConnection sqlConn = null;
            SqlCommand sqlCmd = null;
            bool ret = true;
            
            try
            {
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                   string.Format(@"--------------------------" + Environment.NewLine));

                string masterConnectionString;
				// Needs SERVER, USER and PASSWORD in the dictionary; otherwise the exception below
				// ends creation with false.
				if (!CreateMasterConnectionString(dataVaultParameterValues, out masterConnectionString))
				{
					throw new Exception("Error creating master connection string!");
				}
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                            string.Format(@"masterConnectionString:{0}" + Environment.NewLine, HidePassword(masterConnectionString)));

                sqlConn = new SqlConnection(masterConnectionString);

                sqlConn.Open();

                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                            string.Format(@"dbname:{0}" + Environment.NewLine, dataVaultParameterValues["DB"].ToString()));

                // The database name is inserted into the create script as text, so only word
                // characters pass.
                if (!IsDatabaseName(dataVaultParameterValues["DB"].ToString()))
                    throw new Exception("Invalid database name!");

				sqlCmd = new SqlCommand("SELECT NAME FROM SYSDATABASES WHERE UPPER(NAME) = @dbname", sqlConn);
                // Size 128 bounds the name parameter; IsDatabaseName has already ensured the value
                // holds only word characters.
                sqlCmd.Parameters.Add("@dbname", SqlDbType.NVarChar, 128).Value = dataVaultParameterValues["DB"].ToString();
                var reader = sqlCmd.ExecuteReader();
                bool resBool = reader.HasRows;
                reader.Close();
                reader.Dispose();

                // An existing database is kept and only the install scripts below are run against
                // it.
                if (!resBool)
                {
				    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
									   string.Format(@"creating database" + Environment.NewLine));

                    var istrm = Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.DBCreate.sql");
                    
                    var reader2 = new StreamReader(istrm);
                    var insertActions = reader2.ReadToEnd().Replace("%DBNAME%", dataVaultParameterValues["DB"].ToString()).Replace("\r\nGO\r\n", "|").Split("|".ToCharArray());
                    foreach (string insertAction in insertActions)
                    {
                        if (insertAction.Length > 0)
                        {
						    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
											   string.Format(@"running:{0}" + Environment.NewLine, insertAction));
                        
                            try
                            {
                                // Failures of single batches are logged only; they do not change
                                // the return value, so creation continues with the next batch.
                                sqlCmd = new SqlCommand(insertAction, sqlConn);
                                sqlCmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                                    string.Format(@"!!!ERROR:{0}" + Environment.NewLine, ex.Message));
                            }
                        }
                    }
                }

                // Database-only string without FileSystem, used to run the install scripts inside
                // the new database.
                string conStr = string.Format(@"Data Source={0};Initial Catalog={1};uid={2};pwd={3}",
                                    dataVaultParameterValues["SERVER"].ToString(),
                                    dataVaultParameterValues["DB"].ToString(),
                                    dataVaultParameterValues["USER"].ToString(),
                                    dataVaultParameterValues["PASSWORD"].ToString());
                
                // The result is true only when Store's result shares a bit with SUCCESS; an
                // exception thrown by Store, such as the not-loaded check, goes to the catch below
                // instead.
                ret = (((int)DataStorageResult.SUCCESS) & (int)Store(conStr, Install.GetXmlLoadData())) > 0;


                // The connection string is returned even when the install step failed; the return
                // value tells the caller whether to use it.
                connectionString =
                String.Format(
                       @"Data Source={0};Initial Catalog={1};uid={2};pwd={3};FileSystem={4}",
                    // server
                    dataVaultParameterValues["SERVER"].ToString(),
                    // database name
                    dataVaultParameterValues["DB"].ToString(),
                    // username
                    dataVaultParameterValues["USER"].ToString(),
                    // password
                    dataVaultParameterValues["PASSWORD"].ToString(),
                    // filesystem location
                    dataVaultParameterValues["FOLDER"].ToString());


                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                                    string.Format(@"new connection string:{0}" + Environment.NewLine, HidePassword(connectionString)));
                //Code to create skip list
                String indexerFolderPath = dataVaultParameterValues["FOLDER"].ToString();
                // CreateIndex creates the folder if needed and writes indexer.res into it, so the
                // folder exists after this call whether or not the install step succeeded.
                CreateIndex(indexerFolderPath);

                if (ret)
                {
                    if (!Directory.Exists(dataVaultParameterValues["FOLDER"].ToString())) Directory.CreateDirectory(dataVaultParameterValues["FOLDER"].ToString());
                }
            }
            catch (Exception ex)
            {
                // The outer error goes only to errorMessage and the create log file;
                // connectionString keeps whatever was assigned before the failure.
                errorMessage = ex.Message;

                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_create_datavault.txt"),
                                   String.Format(@"!!!MAJOR ERROR:{0}" + Environment.NewLine, ex.Message));

                return false;               
            }
            finally
            {
                if (sqlCmd != null)
                    sqlCmd.Dispose();

                if (sqlConn != null)
                {
                    if (sqlConn.State == ConnectionState.Open)
                        sqlConn.Close();
                    sqlConn.Dispose();
                }
            }

            return (ret);

		}

        /// <summary>
        /// True for non-empty names made only of word characters up to the true end of the string:
        /// "Archive_01" passes, "my db" and "a;b" fail. \z rejects a trailing newline that $ would
        /// let through.
        /// </summary>
        private static bool IsDatabaseName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^\w+\z");
        }

        /// <summary>
        /// Masks every pwd= or password= value up to the next ';', case-insensitively, keeping the
        /// key as written: "uid=u;Password=x;" becomes "uid=u;Password=*****;". Null stays null.
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            if (connectionString == null) return null;
            return Regex.Replace(connectionString, @"(pwd|password)=[^;]*", "$1=*****", RegexOptions.IgnoreCase);
        }

        //Code to create skip-folder file after data vault creation    
        private static void CreateIndex(String folder)
        {
            if (!Directory.Exists(folder)) 
            { 
                Directory.CreateDirectory(folder);
            }
            
            XmlDocument doc = new XmlDocument();
            XmlNode docNode = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(docNode);
            XmlNode skipItemsNode = doc.CreateNode(XmlNodeType.Element, "SkippedItems", "");
            XmlNode skipItemNode = doc.CreateNode(XmlNodeType.Element, "SkippedItem", "");
            skipItemNode.InnerText = "*";
            skipItemsNode.AppendChild(skipItemNode);
            doc.AppendChild(skipItemsNode);
            string resPath = folder + "\\indexer.res";
            // File.CreateText replaces an existing indexer.res; the writer is flushed and closed
            // even if saving throws.
            StreamWriter writer = File.CreateText(resPath);
            try
            {
                doc.Save(writer);
            }
            finally
            {
                writer.Flush();
                writer.Close();
            }            
            
        }
  
        #region Driver internal
        
        /// <summary>
        /// Runs each script element from the document. An element whose object already exists is
        /// skipped when replace is 0 and dropped first when replace is above 0. ExistsInDB and
        /// DropInDB use their own connections and no transaction is involved. The returned value
        /// reflects only the last element, and an empty list leaves UNKNOWN_ERROR.
        /// </summary>
        private DataStorageResult StoreDataScript(string connectionString, XmlDocument xmlData)
        {
            var result = DataStorageResult.UNKNOWN_ERROR;

            var sqlConn = new SqlConnection(GetDBConnectionString(connectionString));

            try
            {
                // If opening fails, the exception leaves this method and Store turns it into
                // ERROR; the finally still closes the connection.
                sqlConn.Open();

                List<DataStorageScript> labDSScriptList = DataStorageScript.LoadAllFromXml(xmlData);
                foreach (DataStorageScript labDS in labDSScriptList)
                {
                    DateTime beforeTime = DateTime.Now;
                    TimeSpan beforeSpan = new TimeSpan(beforeTime.Ticks);
                    try
                    {
                        bool objectFound = ExistsInDB(connectionString, labDS.objectname);
                        // replace 0 means an existing object is kept and its scripts are not run.
                        if (objectFound && labDS.replace == 0) continue;

                        // A failed drop is reported but the scripts still run, so a following
                        // CREATE may then fail on the existing object.
                        if (objectFound && (labDS.replace > 0) && !DropInDB(connectionString, labDS.objectname, labDS.type))
                        {
                            ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, string.Format("Failed to drop item '{0}'.", labDS.objectname));
                        }

                        // Each script entry runs as one command; GO separators are not handled
                        // here, so every entry must be a single batch.
                        foreach (string labSCRIPT in labDS.SCRIPT_LIST)
                        {
                            try
                            {
                                // Every script and its outcome is appended to the script log file
                                // under the registry LogPath.
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_script.txt"),
                                   string.Format("--------------------------" + Environment.NewLine + @"{0}" + Environment.NewLine, labSCRIPT));

                                var sqlComm = new SqlCommand(labSCRIPT, sqlConn);
                                sqlComm.ExecuteNonQuery();

                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_script.txt"),
                                   string.Format("RESULT: SUCCESS" + Environment.NewLine + "--------------------------" + Environment.NewLine));
                            }
                            catch (Exception ex)
                            {
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), @"ppa_mdb_script.txt"),
                                   string.Format("RESULT: !!!FAILED" + Environment.NewLine + "EXCEPTION:{0}" + Environment.NewLine + "--------------------------" + Environment.NewLine, ex.Message));

                                // A failing script is logged and reported but does not stop the
                                // remaining scripts or change the element's result.
                                ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex, labSCRIPT);
                            }
                        }
                        // Set after all scripts ran, even if some of them failed.
                        result = DataStorageResult.SUCCESS;
                    }
                    catch (Exception ex)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex);
                        result = DataStorageResult.ERROR;
                    }
                    finally
                    {
                        DateTime afterTime = DateTime.Now;
                        TimeSpan executionSpan = new TimeSpan(afterTime.Ticks);
                    }
                }
            }
            finally
            {
                sqlConn.Close();
            }

            return result;
        }

        /// <summary>
        /// Runs every stored-procedure command in the document inside one transaction and collects
        /// their output parameters into xmlOutput.
        /// </summary>
        private DataStorageResult StoreDataSProc(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            // A failing command ends the loop: the whole transaction is rolled back, the failure
            // is reported once below and ERROR is returned.
            var result = DataStorageResult.UNKNOWN_ERROR;

            var sqlConn = new SqlConnection(GetDBConnectionString(connectionString));
            try
            {

                sqlConn.Open();

                // One transaction covers all commands, so a later failure also undoes earlier
                // successful commands.
                SqlTransaction sqlTrans = sqlConn.BeginTransaction();

                try
                {
                    List<ArchiverSProc> labDSCommandList = ArchiverSProc.LoadAllFromXml(xmlData);
                    foreach (ArchiverSProc labDS in labDSCommandList)
                    {
                        DateTime beforeTime = DateTime.Now;
                        TimeSpan beforeSpan = new TimeSpan(beforeTime.Ticks);
                        try
                        {
                            SqlCommand sqlComm = null;
                            // Commands whose type is not SPROC give false and are skipped without
                            // error or output.
                            if (PrepareSProcSqlCommand(connectionString, sqlConn, sqlTrans, labDS.COMMAND, out sqlComm))
                            {
                                sqlComm.ExecuteNonQuery();

                                List<ReturnParameters.Parameter> labOutputList = new List<ReturnParameters.Parameter>();
                                foreach (SqlParameter labParam in sqlComm.Parameters)
                                {
                                    // Only Output parameters are returned; input values are not
                                    // echoed back.
                                    if (labParam.Direction == ParameterDirection.Output)
                                    {
                                        ReturnParameters.Parameter labOutput = new ReturnParameters.Parameter();
                                        labOutput.name = labParam.ParameterName;
                                        labOutput.length = labParam.Size;
                                        // ToString of a DBNull output gives an empty string, which
                                        // callers doing int.Parse would reject.
                                        labOutput.VALUE = labParam.Value.ToString();
                                        labOutputList.Add(labOutput);
                                    }
                                }
                                ReturnParameters labOutputParameters = new ReturnParameters();
                                labOutputParameters.sprocname = labDS.COMMAND.name;
                                labOutputParameters.date = DateTime.Now;
                                labOutputParameters.PARAMETER = labOutputList.ToArray();

                                // The first command creates the document; each later command's
                                // ReturnParameters is appended under its root element, in command
                                // order.
                                if (xmlOutput == null)
                                    xmlOutput = XMLExImp.ToDocument(typeof(ReturnParameters), labOutputParameters);
                                else
                                    xmlOutput.DocumentElement.AppendChild(xmlOutput.ImportNode(XMLExImp.ToNode(typeof(ReturnParameters), labOutputParameters), true));
                            }
                        }
                        finally
                        {
                            DateTime afterTime = DateTime.Now;
                            TimeSpan executionSpan = new TimeSpan(afterTime.Ticks);
                        }
                    }

                    sqlTrans.Commit();

                    result = DataStorageResult.SUCCESS;
                }
                catch (Exception ex)
                {
                    sqlTrans.Rollback();
                    ErrorReporting.Report(ErrorCodeEnum.Driver_GeneralError, ex);
                    result = DataStorageResult.ERROR;
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the connection or starting the transaction fails.
                ErrorReporting.Report(ErrorCodeEnum.Lib_SQLBadConnection, ex);
                result = DataStorageResult.ERROR;
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
            }
            return result;
        }

        /// <summary>
        /// Builds a stored-procedure command from the XML description; returns false with a null
        /// command for any type other than SPROC. The caller owns and executes the command.
        /// </summary>
        private bool PrepareSProcSqlCommand(string connectionString, SqlConnection sqlConn, SqlTransaction sqlTrans,
                                            ArchiverSProc.Command metaCommandObj, out SqlCommand sqlCommand)
        {
            sqlCommand = null;

            if (metaCommandObj.type == XmlCommandTypeEnum.SPROC)
            {
                sqlCommand = new SqlCommand();
                sqlCommand.Connection = sqlConn;

                // The name is trimmed of whitespace and existing brackets, then bracketed once: "
                // [Proc.Name] " and "Proc.Name" both become "[Proc.Name]".
                sqlCommand = new SqlCommand(separatorStart + metaCommandObj.name.Trim().Trim("[]".ToCharArray()).Trim(sepArray)
                                            + separatorEnd, sqlConn);
                if (sqlTrans != null)
                    sqlCommand.Transaction = sqlTrans;
                sqlCommand.CommandType = CommandType.StoredProcedure;
                // Allows each procedure up to 300 seconds before SqlClient times it out.
                sqlCommand.CommandTimeout = 300;

                
                if (metaCommandObj.VARIABLE != null )
                {
                    foreach (var labVariable in metaCommandObj.VARIABLE )
                    {
                        SqlParameter par = new SqlParameter();
                        par.ParameterName = labVariable.name;

                        // The XML type decides the SQL type and how VALUE is converted; a type not
                        // listed leaves the parameter with SqlClient's defaults and no value.
                        switch (labVariable.type)
                        {
                            case XmlVariableTypeEnum.STRING:
                                // STRING maps to fixed-width Char, so string outputs from the
                                // database can come back space-padded.
                                par.SqlDbType = SqlDbType.Char;
                                par.Value = labVariable.VALUE;
                                break;
                            case XmlVariableTypeEnum.VARSTRING:
                                par.SqlDbType = SqlDbType.NVarChar;
                                par.Value = labVariable.VALUE;
                                break;
                            case XmlVariableTypeEnum.BIT:
                                par.SqlDbType = SqlDbType.Bit;
                                // BIT is converted via Convert.ToInt32, so VALUE must be numeric
                                // text such as "0" or "1"; "True" would throw FormatException.
                                par.Value = Convert.ToInt32(labVariable.VALUE);
                                break;
                            case XmlVariableTypeEnum.INTEGER:
                                par.SqlDbType = SqlDbType.Int;
                                par.Value = Convert.ToInt32(labVariable.VALUE);
                                break;
                            case XmlVariableTypeEnum.BIGINT:
                                par.SqlDbType = SqlDbType.BigInt;
                                // The BIGINT value is converted through Int64, so the full range
                                // is accepted.
                                par.Value = Convert.ToInt64(labVariable.VALUE);
                                break;
                            case XmlVariableTypeEnum.FLOAT:
                                par.SqlDbType = SqlDbType.Float;
                                // FLOAT goes through Convert.ToSingle, so only single precision
                                // reaches the Float parameter; DOUBLE keeps full precision.
                                par.Value = Convert.ToSingle(labVariable.VALUE);
                                break;
                            case XmlVariableTypeEnum.DOUBLE:
                                par.SqlDbType = SqlDbType.Float;
                                par.Value = Convert.ToDouble(labVariable.VALUE);
                                break;
                            case XmlVariableTypeEnum.MEMO:
                                par.SqlDbType = SqlDbType.Text;
                                par.Value = labVariable.VALUE;
                                break;
                            case XmlVariableTypeEnum.BINARY:
                                par.SqlDbType = SqlDbType.Text;
                                par.Value = labVariable.VALUE;
                                break;
                            case XmlVariableTypeEnum.DATE:
                                par.SqlDbType = SqlDbType.DateTime;
                                var enUSCulture = new CultureInfo("en-US", false);
                                // DATE must be in the sortable pattern yyyy-MM-ddTHH:mm:ss; any
                                // other text throws FormatException.
                                par.Value = DateTime.ParseExact(labVariable.VALUE, "s", enUSCulture);
                                break;
                        }

                        // Size is applied only to outputs, so length values given for inputs (47
                        // or 32 for @ENID in different callers) have no effect; SqlClient sizes
                        // inputs from their values.
                        switch (labVariable.direction)
                        {
                            case XmlVariableDirectionEnum.Input:
                                par.Direction = ParameterDirection.Input;
                                break;
                            case XmlVariableDirectionEnum.Output:
                                par.Direction = ParameterDirection.Output;
                                par.Size = labVariable.length;
                                break;
                        }

                        sqlCommand.Parameters.Add(par);
                    }
                }
            }

            return (sqlCommand != null);
        }

        /// <summary>
        /// Returns true when object_id finds the named object in the target database. Opens its own
        /// connection; connection or query errors are reported and give false, the same as "not
        /// found".
        /// </summary>
        private bool ExistsInDB(string connectionString, string objectName)
        {

            SqlConnection sqlConn = null;
            SqlCommand sqlComm = null;
            SqlDataReader sqlReader = null;

            try
            {
                sqlConn = new SqlConnection(GetDBConnectionString(connectionString));
                sqlConn.Open();

                sqlComm = new SqlCommand(@"SELECT object_id(@objectName)", sqlConn);
                // A null name is sent as an empty string, for which object_id returns NULL and the
                // method returns false.
                sqlComm.Parameters.Add("@objectName", SqlDbType.NVarChar, 776).Value = objectName ?? string.Empty;
                sqlReader = sqlComm.ExecuteReader();
                if (sqlReader.Read() && (!sqlReader.IsDBNull(0)))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (sqlReader != null)
                {
                    sqlReader.Close();
                    sqlReader.Dispose();
                }

                if (sqlComm != null)
                    sqlComm.Dispose();

                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            //default
            return false;
        }

        /// <summary>
        /// Drops a table, procedure or function by name on its own connection. Returns true only
        /// when the DROP ran; errors are reported and give false.
        /// </summary>
        private bool DropInDB(string connectionString, string objectName, XmlScriptObjectTypeEnum type)
        {

            SqlConnection sqlConn = null;
            SqlCommand sqlComm = null;
            try
            {
                sqlConn = new SqlConnection(GetDBConnectionString(connectionString));
                sqlConn.Open();

                sqlComm = new SqlCommand();
                sqlComm.Connection = sqlConn;

                switch (type)
                {
                    case XmlScriptObjectTypeEnum.TABLE:
                        // DDL cannot take the object name as a parameter, so it is formatted into
                        // the command text.
                        sqlComm.CommandText = string.Format("DROP TABLE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.SPROC:
                        sqlComm.CommandText = string.Format("DROP PROCEDURE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.FUNCTION:
                        sqlComm.CommandText = string.Format("DROP FUNCTION {0}", objectName);
                        break;
                }

                // For a type other than the three handled, CommandText is still empty and
                // ExecuteNonQuery throws, which ends in the catch and returns false.
                sqlComm.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (sqlComm != null)
                    sqlComm.Dispose();

                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Cuts the string one character before "FileSystem=", removing the ';' in front of it:
        /// "Data Source=s;Initial Catalog=d;uid=u;pwd=p;FileSystem=C:\v;" gives "Data
        /// Source=s;Initial Catalog=d;uid=u;pwd=p". Anything after FileSystem is dropped too, so it
        /// must be the last segment. The search is case-sensitive.
        /// </summary>
        private string GetDBConnectionString(string connectionString)
        {
            if (connectionString.Contains(@"FileSystem="))
                return connectionString.Substring(0, connectionString.IndexOf(@"FileSystem=") - 1);

            return connectionString;
        }

        /// <summary>
        /// Returns the text after "FileSystem=" up to the next ';': the example above gives "C:\v".
        /// Without the token, the whole input is returned unchanged.
        /// </summary>
        private string GetFileSystemConnectionString(string connectionString)
        {
            string sToken = @"FileSystem=";
            if (connectionString.Contains(sToken))
                return connectionString.Substring(connectionString.IndexOf(sToken) + sToken.Length).Split(';')[0];

            return connectionString;
        }

        public string CreateDataFolderPath(string connectionString, string contentId, string encryptionId)
        {
            // The root folder is everything after "FileSystem=" up to the next ';', so the
            // trailing ';' from CreateConnectionString is not part of the path. Without the token,
            // the whole connection string is used as the path.
            string path = GetFileSystemConnectionString(connectionString);

            // Each 3-character slice of the content id becomes one folder level while the slice
            // start is below length - 6. For "abcdefghijkl" (12) the starts 0 and 3 qualify,
            // giving root\abc\def; for a 47-character id starts 0 to 39 give 14 levels. Ids of 6
            // characters or fewer get no subfolders.
            for (int labIndex = 0; labIndex < contentId.Length - 6; labIndex += 3)
                path = Path.Combine(path, contentId.Substring(labIndex, 3));

            // The folder is created on every call, so reading, deleting and verifying also create
            // it when it is missing.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property is true, telling callers the driver needs all five parameters: database
        /// name, server, password, user name and folder.
        /// </summary>
        public bool HasDatabaseName { get { return true; } }
        public bool HasDatabaseServer { get { return true; } }
		public bool HasPassword { get { return true; } }
        public bool HasUsername { get { return true; } }
        public bool HasFolder { get { return true; } }

        #endregion


        #region Connect Methods

		/// <summary> Connects to the server defined by the connection string. </summary>
		/// <param name="sqlConnectionString">The connection string</param>
		/// <param name="errorMessage">Error message, if operation fails</param>
		/// <param name="paramTypeError">The type of the parameter that is in error if operation fails</param>
        /// <returns>true on success</returns>
        public bool Connect(string language, string sqlConnectionString, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
        {
            errorMessage = ""; paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.None;

            string server = GetServer(sqlConnectionString);

            // Try to connect for max 5 seconds
            sqlConnectionString += "Connect Timeout=5;";

            // The timeout text is appended as is, so the input must already end with ';':
            // "…;pwd=p" would become "…;pwd=pConnect Timeout=5;". The input must also lack a
            // FileSystem segment, since the constructor runs outside the try and an exception it
            // raises reaches the caller.
            var sqlConn = new SqlConnection(sqlConnectionString);

            try
            {
                sqlConn.Open();
                return true;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                errorMessage = ex.Message;
                // Errors 53 or 2 are blamed on the server field only when their class is 20 and
                // the exception names no server; otherwise the raw exception message is kept.
                if (ex.Number == 53 || ex.Number == 2)
                {
                    if ((ex.Class == 20) && ex.Server == string.Empty)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer;

                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", DriverName);
                    }
                }

                // Error 18456 with class 14 is blamed on the user name only when the reported
                // server equals the Data Source parsed by GetServer.
                if ((ex.Number == 18456) && (ex.Class == 14) && ex.Server == server)
                {

                    paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.Username;

                    errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", DriverName);

                }

                // Error 4060 with class 11 is blamed on the database name; a later matching block
                // would overwrite an earlier one, but each tests a different error number.
                if ((ex.Number == 4060) && ex.Class == 11)
                {
                    paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.Database;

                    errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", DriverName);
                }
            }
            
            // Reached after any mapped SqlException; errorMessage then holds either the localised
            // text or the raw exception message.
            return false;
        }

        #endregion

        
        #endregion
    }
}
