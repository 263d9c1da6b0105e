/*
 * Stores archived files in a MySQL database, reads them back, creates and removes the database
 * that holds them, and builds the connection strings it needs. Load has to run first, because
 * Store and StoreData throw until _State is INITIALIZED. StoreData records a file's location
 * through one stored procedure, then cuts the file into chunks, passes each through Compress and
 * Encrypt and saves it with a second procedure, all inside one transaction. QueryData, DeleteData
 * and VerifyIntegrity describe stored-procedure calls as ArchiverSProc XML and run them through
 * Store or Query, which turn that XML into MySqlCommand objects via PrepareSProcSqlCommand.
 * Several connection-string helpers split the string by position and expect server, database, user
 * and password in that order.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

using MySql.Data;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;

using MySQL = MySql.Data.MySqlClient;
using System.Threading;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// MySQL implementation of the DataStorage driver interface
    /// </summary>
    public class Driver : IDataStorageDriver, IComponent
    {
        #region IDataStorageDriver members

        /// <summary>
        /// Current driver state
        /// </summary>
        public DriverState State { get { return _State; } }

        /// <summary>
        /// Gets encryption identification string
        /// </summary>
        /// <param name="compression">Compression method</param>
        /// <param name="encryption">Encryption method</param>
        /// <returns>Encryption identification string</returns>
        private static string GetEncryptionID(CompressionMethod compression, EncryptionMethod encryption)
        {
            // The ID depends only on the declared names of the two methods joined together, so
            // every file stored with the same compression and encryption pair gets the same ID.
            // StoreData sends it as the ENID procedure argument, declared 32 characters long.
            return MD5.hash(ArchiverDataStorage.DeclaredName(compression) + ArchiverDataStorage.DeclaredName(encryption));
        }

        public string CreateFilePath(string connectionString, string contentid, string encryptionId)
        {
            return "";
        }

        /// <summary>
        /// Compress data using specified compression method
        /// </summary>
        /// <param name="data">Raw data</param>
        /// <param name="compression">Compression method</param>
        /// <returns>Compressed data</returns>
        private static byte[] Compress(byte[] data, CompressionMethod compression)
        {
            // The compressor is chosen from the method. Any method value without its own case
            // returns the input array as given, so callers get the bytes unchanged. StoreData
            // treats a null result as a failure and rolls back.
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    return GZipCompressor.Compress(data);
                case CompressionMethod.GZIPSHARPZIPLIB:
                    return GZipSharpZipLibCompressor.Compress(data);
                default:
                    return data;
            }
        }

        /// <summary>
        /// Decompress data using gzip
        /// </summary>
        /// <param name="data">Compressed data</param>
        /// <param name="compression">Compression method</param>
        /// <returns>Decompressed data</returns>
        private static byte[] Decompress(byte[] data, CompressionMethod compression)
        {
            // Mirrors Compress: each GZip variant uses its own decompressor, and any other method
            // returns the array as given. QueryData takes the method for each chunk from the row
            // it reads, not from the caller.
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    return GZipCompressor.Decompress(data);
                case CompressionMethod.GZIPSHARPZIPLIB:
                    return GZipSharpZipLibCompressor.Decompress(data);

                default:
                    return data;
            }
        }

        /// <summary>
        /// Encrypt data using specified encryption method
        /// </summary>
        /// <param name="data">Raw data</param>
        /// <param name="encryption">Encryption method</param>
        /// <returns>Encrypted data</returns>
        private static byte[] Encrypt(byte[] data, EncryptionMethod encryption)
        {
            switch (encryption)
            {
                case EncryptionMethod.NONE:
                    return data;
                default:
                    return data;
            }
        }

        /// <summary>
        /// Decrypt data using specified encryption method
        /// </summary>
        /// <param name="data">Raw data</param>
        /// <param name="encryption">Encryption method</param>
        /// <returns>Decrypted data</returns>
        private static byte[] Decrypt(byte[] data, EncryptionMethod encryption)
        {
            switch (encryption)
            {
                case EncryptionMethod.NONE:
                    return data;
                default:
                    return data;
            }
        }

        /// <summary>
        /// DataStorage driver name
        /// </summary>
        public string Name { get { return "AlbeNix.Archiver.Data.Storage.MYSQL"; } }

        /// <summary>
        /// DataStorage driver alias
        /// </summary>
        public string DriverName { get { return "MySQL"; } }

        /// <summary>
        /// DataStorage Driver description in selected language
        /// </summary>
        /// <param name="language">Selected language</param>
        /// <returns>Driver description</returns>
        public string Description(string language)
        {
            // Looks up the DRIVER_DESCRIPTION resource for the culture that ResourceUtils derives
            // from the language string. The description therefore varies by language, while Name
            // and DriverName stay fixed.
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
        }

        public Parameters GetDataVaultParametersW(string language)
        {
            // Builds the four parameter slots the driver asks for (server, database, user,
            // password) with no values filled in. Each slot is tagged with DriverName so it
            // belongs to this driver.
            Parameters parameters = new Parameters();
            parameters.DatabaseServer = new DatabaseServerParameter(DriverName);
            parameters.DatabaseName = new DatabaseNameParameter(DriverName);
            parameters.Username = new UsernameParameter(DriverName);
            parameters.Password = new PasswordParameter(DriverName);
            return parameters;
        }

        public Parameters GetConnectionStringParametersW(string connectionString)
        {
            Parameters parameters = new Parameters();

            // Any exception is reported and swallowed. The four members are assigned only at the
            // end, so a failure leaves every member of the returned Parameters unset.
            try
            {
                Match m = null;

                DatabaseServerParameter databaseServerParameter = new DatabaseServerParameter(DriverName);
                // The lazy match stops at the first ';' and is case-sensitive, so the key must be
                // lowercase 'server' followed by a semicolon. For
                // 'server=h1;database=d1;uid=u1;password=p1;' this yields 'h1'. With no match the
                // parameter keeps the state it was constructed with.
                m = Regex.Match(connectionString, @"server=(.*?);");
                if (m.Success)
                {
                    databaseServerParameter.ParameterValue = m.Groups[1].Value;
                }

                DatabaseNameParameter databaseNameParameter = new DatabaseNameParameter(DriverName);
                // Only word characters are captured, so a name such as 'my-db' yields just 'my'.
                // The trailing ';' is optional, so the entry may end the string.
                m = Regex.Match(connectionString, @"database=(\w+);?");
                if (m.Success)
                {
                    databaseNameParameter.ParameterValue = m.Groups[1].Value;
                }

                UsernameParameter userNameParameter = new UsernameParameter(DriverName);
                // Accepts either the 'uid' or the 'User ID' key. The value is in group 2 because
                // group 1 holds whichever key matched.
                m = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (m.Success)
                {
                    userNameParameter.ParameterValue = m.Groups[2].Value;
                }

                // The password is never read back from the string. Callers get server, database
                // and user filled from the string, and this parameter exactly as constructed.
                PasswordParameter passwordParameter = new PasswordParameter(DriverName);

                parameters.DatabaseServer = databaseServerParameter;
                parameters.DatabaseName = databaseNameParameter;
                parameters.Username = userNameParameter;
                parameters.Password = passwordParameter;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return parameters;
        }

        /// <summary>
        /// Define parameters needed in order to create a DataVault in this storage
        /// </summary>
        /// <param name="language">Desired language for the parameter descriptions</param>
        /// <returns>List of parameters needed to create a DataVault</returns>
        public List<IComponentParameter> GetDataVaultParameters(string language)
        {
            // Holds the same four parameters as GetDataVaultParametersW, but as a list in the
            // fixed order server, database, user, password.
            List<IComponentParameter> parameters = new List<IComponentParameter>();
            parameters.Add(new DatabaseServerParameter(DriverName));
            parameters.Add(new DatabaseNameParameter(DriverName));
            parameters.Add(new UsernameParameter(DriverName));
            parameters.Add(new PasswordParameter(DriverName));

            return parameters;
        }

        public ConnectionStringParameters.Parameters.ParameterValues GetParameterValuesFromConnStr(string connectionString)
        {
            // Holds values keyed by parameter type. It is returned even after a failure, holding
            // only the entries added before the exception.
            ConnectionStringParameters.Parameters.ParameterValues ret = new ConnectionStringParameters.Parameters.ParameterValues();

            try
            {
                // Parsing is purely positional: part 0 is taken as the server, 1 as the database,
                // 2 as the user and 3 as the password, whatever their key names are. For
                // 'server=h1;database=d1;uid=u1;password=p1;' the split gives five parts, the last
                // one empty, and the value after '=' in each of the first four is added.
                string[] connStrParts = connectionString.Split(';');

                string[] kv;

                // Splitting on '=' keeps only the text between the first and the second '=', so a
                // value that itself contains '=' is cut short there. A part without '=' throws an
                // index error. So does a string with fewer than four parts. The catch reports it
                // and ret keeps the values added so far.
                kv = connStrParts[0].Split('=');
                ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer, kv[1]);

                kv = connStrParts[1].Split('=');
                ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName, kv[1]);

                kv = connStrParts[2].Split('=');
                ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.Username, kv[1]);

                kv = connStrParts[3].Split('=');
                ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.Password, kv[1]);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return ret;
        }

        /// <summary>
        /// Define parameters needed in order to access this DataStorage driver
        /// </summary>
        /// <param name="connectionString">ConnectionString to read the parameter values from</param>
        /// <returns>List of parameters needed to access this DataStorage driver</returns>
        public List<IComponentParameter> GetConnectionStringParameters(string connectionString)
        {
            // Parses the string with the same regexes as GetConnectionStringParametersW but
            // returns a list ordered server, database, user, password. Because the four adds come
            // last, an exception returns an empty list.
            List<IComponentParameter> parameters = new List<IComponentParameter>();

            try
            {
                Match m = null;

                DatabaseServerParameter databaseServerParameter = new DatabaseServerParameter(DriverName);
                m = Regex.Match(connectionString, @"server=(.*?);");
                if (m.Success)
                {
                    databaseServerParameter.ParameterValue = m.Groups[1].Value;
                }

                DatabaseNameParameter databaseNameParameter = new DatabaseNameParameter(DriverName);
                m = Regex.Match(connectionString, @"database=(\w+);?");
                if (m.Success)
                {
                    databaseNameParameter.ParameterValue = m.Groups[1].Value;
                }

                UsernameParameter userNameParameter = new UsernameParameter(DriverName);
                m = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (m.Success)
                {
                    userNameParameter.ParameterValue = m.Groups[2].Value;
                }

                PasswordParameter passwordParameter = new PasswordParameter(DriverName);

                parameters.Add(databaseServerParameter);
                parameters.Add(databaseNameParameter);
                parameters.Add(userNameParameter);
                parameters.Add(passwordParameter);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return parameters;
        }

        /// <summary>
        /// Create master ConnectionString from provided parameter values
        /// </summary>
        /// <param name="dataVaultParameterValues">List of parameter values</param>
        /// <param name="connectionString">Return ConnectionString</param>
        /// <returns>true if successful</returns>
        public bool CreateMasterConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            // The output starts as null, so a false return never hands back a partial string.
            connectionString = null;

            try
            {
                // Config.ConnectionStringPattern takes server, database, user and password in that
                // order. The database slot is fixed to INFORMATION_SCHEMA, so the connection works
                // before the vault database exists. A missing SERVER, USER or PASSWORD key throws
                // and makes the method return false.
                connectionString = string.Format(Config.ConnectionStringPattern, dataVaultParameterValues["SERVER"].ToString(),
                                                                                 "INFORMATION_SCHEMA",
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
        /// Create master ConnectionString from an existing ConnectionString
        /// </summary>
        /// <param name="connectionString">Existing ConnectionString</param>
        /// <param name="masterConnectionString">Return master ConnectionString</param>
        /// <returns>true if successful</returns>
        public bool CreateMasterConnectionString(string connectionString, out string masterConnectionString)
        {
            // The output stays empty when the split below fails, because the assignment happens
            // only after all four parts are read.
            masterConnectionString = "";

            try
            {
                // Keeps parts 0, 2 and 3 unchanged and replaces part 1 with the INFORMATION_SCHEMA
                // database, so the existing string must list server, database, user and password
                // in that order. For example, 'server=h1;database=d1;uid=u1;password=p1;' becomes
                // 'server=h1;database=INFORMATION_SCHEMA;uid=u1;password=p1;'. Fewer than four
                // parts throws and the method returns false.
                string[] connParts = connectionString.Split(';');
                masterConnectionString = connParts[0] + ";" + "database=INFORMATION_SCHEMA;" + connParts[2] + ";" + connParts[3] + ";";

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating master ConnectionString");
                return false;
            }
        }

        /// <summary>
        /// Create ConnectionString from provided parameter values
        /// </summary>
        /// <param name="dataVaultParameterValues">List of parameter values</param>
        /// <param name="oldConnectionString">Old ConnectionString</param>
        /// <param name="connectionString">Return ConnectionString</param>
        /// <returns>true if successful</returns>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, string oldConnectionString, out string connectionString)
        {
            connectionString = null;

            try
            {
                // The old string is read by position, as in GetParameterValuesFromConnStr, to
                // recover the stored password and the three values it is compared with.
                string[] connStrParts = oldConnectionString.Split(';');
                string[] kv;

                kv = connStrParts[0].Split('=');
                string oldServer = kv[1];

                kv = connStrParts[1].Split('=');
                string oldDB = kv[1];

                kv = connStrParts[2].Split('=');
                string oldUser = kv[1];

                kv = connStrParts[3].Split('=');
                string oldPassword = kv[1];

                string newServer = dataVaultParameterValues["SERVER"].ToString();
                string newDB = dataVaultParameterValues["DB"].ToString();
                string newUser = dataVaultParameterValues["USER"].ToString();
                string newPassword = dataVaultParameterValues["PASSWORD"].ToString();

                // When server, database and user are unchanged (compared case-insensitively) and
                // the new password equals Constants.DefaultPassword, the password field is treated
                // as unedited and the old password is kept. If any of the three differs, the
                // default password value itself goes into the new string.
                if (oldServer.ToUpper() == newServer.ToUpper() &&
                    oldDB.ToUpper() == newDB.ToUpper() &&
                    oldUser.ToUpper() == newUser.ToUpper() &&
                    newPassword.ToUpper() == Constants.DefaultPassword.ToUpper())
                {
                    newPassword = oldPassword;
                }

                // The placeholder order matches the other overloads: server, database, user,
                // password.
                connectionString = string.Format(Config.ConnectionStringPattern, newServer, newDB, newUser, newPassword);

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

        public bool CreateConnectionString(ConnectionStringParameters.Parameters.ParameterValues dataVaultParameterValues,
                                           ConnectionStringParameters.Parameters.ParameterValues oldValues,
                                           out string connectionString,
                                           bool withfolder
                                           )
        {
            connectionString = null;

            try
            {
                string newPassword = dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Password].ToString();
                // Unlike the dictionary overload, this keeps the old password whenever oldValues
                // is given and the new password matches Constants.DefaultPassword, without
                // checking whether server, database or user changed. When oldValues is null, the
                // new password is always used as given.
                if (oldValues != null && newPassword.ToUpperInvariant() == Constants.DefaultPassword.ToUpperInvariant())
                {
                    newPassword = oldValues[ConnectionStringParameters.Parameters.ParameterTypes.Password].ToString();
                }

                connectionString = string.Format(Config.ConnectionStringPattern,
                                                 dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer].ToString(),
                                                 dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName].ToString(),
                                                 dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Username].ToString(),
                                                 newPassword
                                                 );

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            connectionString = null;

            try
            {
                // Builds the vault's own connection string from the SERVER, DB, USER and PASSWORD
                // keys with no password substitution. CreateDataVault calls it once the database
                // exists, and a missing key makes it return false.
                connectionString = string.Format(Config.ConnectionStringPattern, dataVaultParameterValues["SERVER"].ToString(),
                                                                                 dataVaultParameterValues["DB"].ToString(),
                                                                                 dataVaultParameterValues["USER"].ToString(),
                                                                                 dataVaultParameterValues["PASSWORD"].ToString());

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }


        /// <summary>
        /// Component Load method
        /// </summary>
        /// <param name="loadMode">Component Load Mode</param>
        /// <param name="xmlLoadData">Component load data</param>
        /// <returns>true if successful</returns>
        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            // The output stays null unless a web-mode load needs the install scripts.
            xmlLoadData = null;

            if (loadMode == ComponentLoadMode.Web)
            {
                // Reads the integer registry setting named by Constants.regRunSQLScriptsOnStartup,
                // with 1 as its default. When the setting is absent or 1, the install XML is
                // handed back so the caller can run the SQL scripts. Any other value skips them,
                // and other load modes never return load data.
                if (RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
                    xmlLoadData = Install.GetXmlLoadData();
            }

            // This is the state Store and StoreData check; without a Load call both throw.
            _State = DriverState.INITIALIZED;

            return true;
        }

        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            // Delegates to the two-argument Load, so it returns the same data and sets the same
            // state.
            return Load(loadMode, out xmlLoadData);
        }

        /// <summary>
        /// Component Unload method
        /// </summary>
        /// <returns>true if successful</returns>
        public bool Unload()
        {
            _State = DriverState.INITIALIZED;
            return true;
        }

        /// <summary>
        /// Stores data (non Component interface)
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="xmlData">Data to be stored</param>
        /// <returns>Data Storage Result</returns>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData)
        {
            // An overload for callers that need no output parameters; the output document is
            // discarded.
            XmlDocument xmlOutput = null;
            return Store(connectionString, xmlData, out xmlOutput);
        }

        /// <summary>
        /// Stores data (non Component interface)
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="xmlData">Data to be stored</param>
        /// <param name="xmlOutput">Output parameters</param>
        /// <returns>Data Storage Result</returns>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_UNKNOWN;

            // The initialization check sits outside the try, so this exception reaches the caller
            // instead of being reported and turned into an error result.
            if (State != DriverState.INITIALIZED)
                throw new Exception("Driver uninitialized. Please call Load method.");
            // Script elements run first, then stored-procedure elements. When the XML holds both,
            // the returned result is the sproc step's, and xmlOutput comes only from that step.
            // XML with neither kind leaves DATA_STORAGE_UNKNOWN.
            try
            {
                //handle DataStorage scripts
                if (DataStorageScript.Exists(xmlData))
                    ret = StoreDataScript(connectionString, xmlData);
                //handle SProcs
                if (ArchiverSProc.Exists(xmlData))
                    ret = StoreDataSProc(connectionString, xmlData, out xmlOutput);
            }
            catch (Exception ex)
            {
                // Exceptions that escape the helpers become DATA_STORAGE_ERROR. StoreDataScript
                // has no catch around its connection opening, so its open failures end up here.
                ret = DataStorageResult.DATA_STORAGE_ERROR;
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);
            }

            return ret;
        }

        /// <summary>
        /// Stores data (non component interface)
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="xmlData">Data to be stored</param>
        /// <param name="defaultCompression">Default Compression</param>
        /// <param name="defaultEncryption">Default Encryption</param>
        /// <param name="sizeStored">Size stored</param>
        /// <returns>Data Storage Result</returns>
        public DataStorageResult StoreData(string connectionString, XmlDocument xmlData, CompressionMethod defaultCompression, EncryptionMethod defaultEncryption, out long sizeStored)
        {
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_UNKNOWN;
            // sizeStored counts bytes after compression and encryption, not the file's length on
            // disk.
            sizeStored = 0;

            if (State != DriverState.INITIALIZED)
                throw new Exception("Driver uninitialized. Please call Load method.");
            try
            {
                //handle data (must have data)
                if (!ArchiverData.Exists(xmlData))
                    return DataStorageResult.DATA_STORAGE_ERROR_NODATA;

                //prepare
                CompressionMethod methodCompression = defaultCompression;
                EncryptionMethod methodEncryption = defaultEncryption;
                long dataId = 0; long parentDataId = 0;

                //handle dataStorage options id exists
                if (ArchiverDataStorage.Exists(xmlData))
                {
                    // Settings from an existing data-storage element override the caller's
                    // defaults. Its dataId becomes the parent ID passed to the location procedure;
                    // without the element, parentDataId stays 0.
                    ArchiverDataStorage xmlDataStorage = new ArchiverDataStorage(xmlData);
                    methodCompression = xmlDataStorage.compressionMethod;
                    methodEncryption = xmlDataStorage.encryptionMethod;
                    parentDataId = xmlDataStorage.dataId;
                }

                // Supplies the local file path and the content, location, name and user fields
                // sent to the location procedure.
                ArchiverData xmlDataInfo = new ArchiverData(xmlData);

                //get filename
                string dataFileName = xmlDataInfo.LocalDataPath;

                //check file exists
                if (!File.Exists(dataFileName))
                    throw new Exception("File " + dataFileName + " does not exist!");

                //MySQL Connecion
                MySQL.MySqlConnection sqlConn = new MySQL.MySqlConnection(connectionString);
                // Declared before the inner try so the catch and finally can roll back and dispose
                // whatever was created.
                MySQL.MySqlTransaction sqlTrans = null;
                Int32 err = 0;
                // Set when the location procedure returns error code 1. In that case no chunks are
                // written and the result is DATA_STORAGE_FOLDERALREADYEXISTS.
                bool folderAlreadyExists = false;

                MySQL.MySqlCommand sqlCommand = null;
                try
                {
                    //open connection
                    sqlConn.Open();
                    // One transaction covers the location record and every chunk, so a failure at
                    // any chunk also rolls back the location record.
                    sqlTrans = sqlConn.BeginTransaction();

                    //create command
                    sqlCommand = new MySQL.MySqlCommand("AlbeNix_Archiver_DataStorage_StoreLocation", sqlConn, sqlTrans);
                    // The file is checked again once the connection is open. A missing file now
                    // throws inside the transaction and rolls it back.
                    if (!File.Exists(xmlDataInfo.LocalDataPath))
                        throw new Exception("File does not exist");

                    //setup input parameters
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    // Each name is Config.VariablePrefix plus the procedure's argument name. The
                    // declared sizes are 47 for the content ID, 32 for the encryption and location
                    // IDs, 10 for the method names and location type, and 36 for the two GUIDs.
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "PARENTDATAID", MySQL.MySqlDbType.Int64, 8).Value = parentDataId;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "CID", MySQL.MySqlDbType.String, 47).Value = xmlDataInfo.contentid;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "ENID", MySQL.MySqlDbType.String, 32).Value = GetEncryptionID(methodCompression, methodEncryption);
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "COMPRESSION", MySQL.MySqlDbType.String, 10).Value = ArchiverDataStorage.DeclaredName(methodCompression);
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "ENCRYPTION", MySQL.MySqlDbType.String, 10).Value = ArchiverDataStorage.DeclaredName(methodEncryption);
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "LOCATIONID", MySQL.MySqlDbType.String, 32).Value = xmlDataInfo.locationid;
                    // Name plus extension is limited to 255 characters for the NAME argument.
                    // Anything longer keeps its first 252 characters and gains '...', so a
                    // 300-character name becomes 252 + 3 = 255.
                    string fileName = xmlDataInfo.name + xmlDataInfo.extension;
                    if (fileName.Length > 255)
                        fileName = fileName.Remove(252) + "...";
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "NAME", MySQL.MySqlDbType.VarChar, 255).Value = fileName;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "LOCATION", MySQL.MySqlDbType.VarChar, 100).Value = xmlDataInfo.location;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "LOCATIONTYPE", MySQL.MySqlDbType.String, 10).Value = xmlDataInfo.locationtype;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "DATECREATED", MySQL.MySqlDbType.DateTime).Value = xmlDataInfo.datecreated;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "DATEMODIFIED", MySQL.MySqlDbType.DateTime).Value = xmlDataInfo.datemodified;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "USERGUID", MySQL.MySqlDbType.String, 36).Value = xmlDataInfo.userGuid;
                    sqlCommand.Parameters.Add(Config.VariablePrefix + "MANAGERGUID", MySQL.MySqlDbType.String, 36).Value = xmlDataInfo.managerGuid;
                    
                    //setup output parameters
                    MySQL.MySqlParameter paramDataIDOut = new MySQL.MySqlParameter(Config.VariablePrefix + "DATAID", MySQL.MySqlDbType.Int64);
                    // Four values come back from the procedure as output parameters: the new data
                    // ID, the data-storage ID, the source-location ID and an error code.
                    paramDataIDOut.Direction = ParameterDirection.Output;
                    sqlCommand.Parameters.Add(paramDataIDOut);

                    MySQL.MySqlParameter paramDataStorageIDOut = new MySQL.MySqlParameter(Config.VariablePrefix + "DATASTORAGEID", MySQL.MySqlDbType.Int64);
                    paramDataStorageIDOut.Direction = ParameterDirection.Output;
                    sqlCommand.Parameters.Add(paramDataStorageIDOut);

                    MySQL.MySqlParameter paramDataSourceLocationIDOut = new MySQL.MySqlParameter(Config.VariablePrefix + "DATASOURCELOCATIONID", MySQL.MySqlDbType.Int64);
                    paramDataSourceLocationIDOut.Direction = ParameterDirection.Output;
                    sqlCommand.Parameters.Add(paramDataSourceLocationIDOut);

                    MySQL.MySqlParameter paramMethodStatus = new MySQL.MySqlParameter(Config.VariablePrefix + "ERRORCODE", MySQL.MySqlDbType.Int32);
                    paramMethodStatus.Direction = ParameterDirection.Output;
                    sqlCommand.Parameters.Add(paramMethodStatus);

                    //exectue
                    sqlCommand.ExecuteNonQuery();

                    //get output values
                    err = Int32.Parse(sqlCommand.Parameters[Config.VariablePrefix + "ERRORCODE"].Value.ToString());

                    //If return value < 0, end request
                    folderAlreadyExists = (err == 1);
                    // A negative code aborts the whole store through the catch below. Code 1 is
                    // treated as an existing folder. Zero and other positive codes carry on
                    // normally.
                    if (err < 0)
                        throw new Exception("Failed to store data location information");

                    //get the dataID and storageID of inserts
                    dataId = Int64.Parse(sqlCommand.Parameters[Config.VariablePrefix + "DATAID"].Value.ToString());
                    // dataStorageId is passed with every chunk, so the chunk rows belong to this
                    // storage record. An output that comes back empty makes Int64.Parse throw,
                    // which rolls back.
                    Int64 dataStorageId = Int64.Parse(sqlCommand.Parameters[Config.VariablePrefix + "DATASTORAGEID"].Value.ToString());
                    Int64 dataSourceLocationId = Int64.Parse(sqlCommand.Parameters[Config.VariablePrefix + "DATASOURCELOCATIONID"].Value.ToString());

                    //store the file as data chunks
                    if (!folderAlreadyExists)
                    {
                        // The file is opened read-only and disposed when the chunk loop ends,
                        // before the commit.
                        using (FileStream fileStream = new FileStream(xmlDataInfo.LocalDataPath, FileMode.Open, FileAccess.Read))
                        {

                        //read from file stream
                        int chunkId = 0;
                        // Chunk IDs run 0, 1, 2 and so on in file order, which is the order
                        // QueryData reads them back in.
                        while (true)
                        {
                            // Each chunk is the smaller of the bytes left and
                            // Config.MaxDataChunkSizeBytes. If that limit were 1000, a 2500-byte
                            // file would give chunks 0, 1 and 2 of 1000, 1000 and 500 bytes; then
                            // 0 bytes are left and the loop ends. An empty file stores no chunks
                            // but still commits its location record.
                            int chunkSize = (int)Math.Min(fileStream.Length - fileStream.Position, (Int64)Config.MaxDataChunkSizeBytes);
                            if (chunkSize == 0)
                                break;

                            byte[] data = new byte[chunkSize];
                            fileStream.Read(data, 0, chunkSize);

                            //compress chunlk
                            data = Compress(data, methodCompression);
                            // Each chunk is compressed and encrypted on its own, so any chunk can
                            // be decoded without the others. A null from either step aborts and
                            // rolls back the transaction.
                            if (data == null)
                                throw new Exception("Failed to compress data");

                            //encrypt chunk
                            data = Encrypt(data, methodEncryption);
                            if (data == null)
                                throw new Exception("Failed to encrypt data");

                            // Counted after compression and encryption, so this is the byte count
                            // sent to the database.
                            sizeStored += data.Length;

                            {
                                // A new command is built for each chunk on the same connection and
                                // transaction. The variable is reassigned, so the catch below logs
                                // the text of the last command built.
                                sqlCommand = new MySQL.MySqlCommand("AlbeNix_Archiver_DataStorage_StoreChunk", sqlConn, sqlTrans);
                                sqlCommand.CommandType = CommandType.StoredProcedure;
                                sqlCommand.Parameters.Add(Config.VariablePrefix + "DATASTORAGEID", MySQL.MySqlDbType.Int64, 8).Value = dataStorageId;
                                sqlCommand.Parameters.Add(Config.VariablePrefix + "CHUNKID", MySQL.MySqlDbType.Int32, 4).Value = chunkId;
                                sqlCommand.Parameters.Add(Config.VariablePrefix + "DATA", MySQL.MySqlDbType.Blob, data.Length).Value = data;
                                MySQL.MySqlParameter paramDataStorageChunkIDOut = new MySQL.MySqlParameter(Config.VariablePrefix + "DATASTORAGECHUNKID", MySQL.MySqlDbType.Int64);
                                paramDataStorageChunkIDOut.Direction = ParameterDirection.Output;
                                sqlCommand.Parameters.Add(paramDataStorageChunkIDOut);
                                paramMethodStatus = new MySQL.MySqlParameter(Config.VariablePrefix + "ERRORCODE", SqlDbType.Int);
                                paramMethodStatus.Direction = ParameterDirection.Output;
                                sqlCommand.Parameters.Add(paramMethodStatus);

                                sqlCommand.ExecuteNonQuery();

                                err = Int32.Parse(sqlCommand.Parameters[Config.VariablePrefix + "ERRORCODE"].Value.ToString());
                                // A negative code from the chunk procedure aborts the loop and
                                // rolls back every chunk along with the location record.
                                if (err < 0)
                                    throw new Exception("Failed to store data chunk");
                            }

                            chunkId++;
                        }
                        }
                    }

                    // The commit runs only after every chunk is stored, or straight after the
                    // location call when the folder already exists.
                    sqlTrans.Commit();

                    Logger.Log.Write("Size stored for " + xmlDataInfo.LocalDataPath + ": " + sizeStored);
                    if(folderAlreadyExists)
                        ret = DataStorageResult.DATA_STORAGE_FOLDERALREADYEXISTS;
                    else
                        ret = DataStorageResult.DATA_STORAGE_OK;
                }
                catch (Exception ex)
                {
                    // Any failure inside the transaction is reported, logged with the command text
                    // and the full input XML, and rolled back. The method then returns
                    // DATA_STORAGE_ERROR.
                    ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);

                    Logger.Log.Write(string.Format("{0}::Store Data: !!!ERROR!!! stored procedure call", Config.DriverName), sqlCommand != null ? sqlCommand.CommandText : "", ex.Message, xmlData.OuterXml);
                    sqlTrans.Rollback();
                    ret = DataStorageResult.DATA_STORAGE_ERROR;
                }
                finally
                {
                    // Runs on both paths: the transaction is disposed, the connection is closed if
                    // still open, and the connection is always disposed.
                    if (sqlTrans != null) sqlTrans.Dispose();
                    if (sqlConn != null && sqlConn.State == ConnectionState.Open) sqlConn.Close();
                    sqlConn.Dispose();
                }

                //attempt to create dataStorage element
                if (!ArchiverDataStorage.Exists(xmlData))
                {
                    // When the input had no data-storage element, one is appended to the caller's
                    // XML with the methods actually used and the new dataId, so the caller learns
                    // how the data was stored. An existing element is left unchanged.
                    ArchiverDataStorage xmlData2 = new ArchiverDataStorage();
                    xmlData2.compressionMethod = methodCompression;
                    xmlData2.encryptionMethod = methodEncryption;
                    xmlData2.dataId = dataId;
                    xmlData.DocumentElement.AppendChild(xmlData.ImportNode(XMLExImp.ToNode(typeof(ArchiverDataStorage), xmlData2), true));
                }
            }
            catch (Exception ex)
            {
                ret = DataStorageResult.DATA_STORAGE_ERROR;
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);
            }

            return ret;
        }

        /// <summary>
        /// Querries for data (non Component interface)
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="xmlData">Data to be querried</param>
        /// <param name="ds">Returned DataSet</param>
        /// <returns>true if successful</returns>
        public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
        {
            ds = null;

            //MySQL Connecion
            MySQL.MySqlConnection connection = new MySQL.MySqlConnection(connectionString);

            // Kept outside the try so the finally can dispose the command and adapter from
            // whichever branch created them.
            MySQL.MySqlCommand selectCommand = null;
            MySQL.MySqlDataAdapter adapter = null;

            try
            {
                // An open failure lands in the catch and makes the method return false.
                connection.Open();


                //handle Data Script element if it exists
                if (DataStorageScript.Exists(xmlData))
                {
                    // A script element runs as plain command text, and the adapter fills the
                    // DataSet with the returned result sets.
                    DataStorageScript sqlScriptXml = new DataStorageScript(xmlData);
                    TimeSpan start = new TimeSpan(DateTime.Now.Ticks);
                    try
                    {
                        selectCommand = new MySQL.MySqlCommand(sqlScriptXml.SCRIPT, connection);
                        adapter = new MySQL.MySqlDataAdapter(selectCommand);
                        //Attach event handler for when the adapter is filling
                        adapter.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
                        // The FillError handler is attached before Fill, so row errors are
                        // reported and skipped instead of aborting the fill.
                        ds = new DataSet();
                        adapter.Fill(ds);
                    }
                    finally
                    {
                        TimeSpan duration = new TimeSpan(DateTime.Now.Ticks);
                    }
                }

                //handle sprocs if they exist
                if (ArchiverSProc.Exists(xmlData))
                {
                    // When sproc XML is present as well, its DataSet replaces the script's. The
                    // command runs without a transaction. If the command type is not SProc,
                    // PrepareSProcSqlCommand returns false and ds keeps what the script step
                    // produced.
                    ArchiverSProc sprocXml = ArchiverSProc.LoadFromXml(xmlData);
                    TimeSpan start = new TimeSpan(DateTime.Now.Ticks);

                    try
                    {
                        if (PrepareSProcSqlCommand(connection, null, sprocXml.COMMAND, out selectCommand))
                        {
                            adapter = new MySQL.MySqlDataAdapter(selectCommand);
                            //Attach event handler for when the adapter is filling
                            adapter.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
                            ds = new DataSet();
                            adapter.Fill(ds);
                        }
                    }
                    finally
                    {
                        TimeSpan duration = new TimeSpan(DateTime.Now.Ticks);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and ds is reset, so a partially filled DataSet is never
                // returned.
                ErrorReporting.Report(ex);
                ds = null;
            }
            finally
            {
                if (adapter != null) adapter.Dispose();
                if (selectCommand != null) selectCommand.Dispose();
                if (connection.State == ConnectionState.Open) connection.Close();
                connection.Dispose();
            }

            // True only when a DataSet was built, which needs a script element or an SProc-type
            // command. XML with neither gives false.
            return (ds != null);
        }

        /// <summary>
        /// Querries for actual data identified by parameters
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="contentId">content ID</param>
        /// <param name="encryptionId">encryption ID</param>
        /// <param name="dataFileName">File the data is written to</param>
        /// <param name="compressionMethod">Compression method used</param>
        /// <param name="encryptionMethod">Encryption method used</param>
        /// <returns>true if successful</returns>
        public bool QueryData(string connectionString, string contentId, string encryptionId, string dataFileName, out CompressionMethod compressionMethod, out EncryptionMethod encryptionMethod)
        {
            //init out
            compressionMethod = default(CompressionMethod);
            encryptionMethod = default(EncryptionMethod);
            try
            {
                //init variables
                DataSet ds = null;
                ArchiverSProc sproc = new ArchiverSProc();
                sproc.component = Config.DriverName;
                sproc.date = DateTime.Now;
                sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
                // The chunk count is fetched by describing a stored-procedure call in XML and
                // running it through Store, which returns the output parameters as
                // ReturnParameters XML. PrepareSProcSqlCommand turns the dotted name into its
                // underscore form.
                sproc.COMMAND.name = "AlbeNix.Archiver.DataStorage.GetDataChunkCount";
                List<ArchiverSProc.Variable> vars = new List<ArchiverSProc.Variable>();
                ArchiverSProc.Variable var = null;

                //create number of chunks sproc
                var = new ArchiverSProc.Variable();
                // Names use the '@' form. PrepareSProcSqlCommand replaces Config.PrefixUsedInCode
                // with Config.VariablePrefix in each name, and StoreDataSProc maps returned names
                // back the other way before GetParameter looks them up.
                var.name = "@CID";
                var.direction = XmlVariableDirectionEnum.IN;
                var.type = XmlVariableTypeEnum.TSTRING;
                // With length 47, PrepareSProcSqlCommand cuts any longer content ID to its first
                // 47 characters.
                var.length = 47;
                var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                var.VALUE = contentId;
                vars.Add(var);

                var = new ArchiverSProc.Variable();
                var.name = "@ENID";
                var.direction = XmlVariableDirectionEnum.IN;
                var.type = XmlVariableTypeEnum.TSTRING;
                var.length = 47;
                var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                var.VALUE = encryptionId;
                vars.Add(var);

                var = new ArchiverSProc.Variable();
                var.name = "@CHUNKCOUNT";
                // OUT variables still carry the starting value '0', because the TINT case in
                // PrepareSProcSqlCommand converts VALUE for every direction, and non-numeric text
                // there would throw.
                var.direction = XmlVariableDirectionEnum.OUT;
                var.type = XmlVariableTypeEnum.TINT;
                var.length = 4;
                var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                var.VALUE = "0";
                vars.Add(var);

                var = new ArchiverSProc.Variable();
                var.name = "@ERRORCODE";
                var.direction = XmlVariableDirectionEnum.OUT;
                var.type = XmlVariableTypeEnum.TINT;
                var.length = 4;
                var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                var.VALUE = "0";
                vars.Add(var);

                sproc.COMMAND.VARIABLE = vars.ToArray();

                //run sproc to get number of chunks
                XmlDocument arcxml = null;
                // Running this requires a loaded driver. The store result is not inspected here;
                // the error code is read from the returned parameters instead.
                DataStorageResult storeResult = Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sproc), out arcxml);
                ReturnParameters xmlReturnParameters = new ReturnParameters(arcxml);

                //parse output parameters
                int err = Int32.Parse(xmlReturnParameters.GetParameter("@ERRORCODE").VALUE.ToString());
                // A negative error code stops before the output file is created.
                if (err < 0)
                    throw new Exception("Failed to read data chunk count");

                //open file for writing
                FileStream fs = File.Create(dataFileName);

                //iterate through chunks
                for (int i = 0; i < Int32.Parse(xmlReturnParameters.GetParameter("@CHUNKCOUNT").VALUE.ToString()); i++)
                {
                    //create sproc
                    sproc = new ArchiverSProc();
                    // One ReadDataChunk call is made per chunk ID, from 0 up to the count minus 1.
                    // The count is parsed from the output again at every loop test.
                    sproc.component = Config.DriverName;
                    sproc.date = DateTime.Now;
                    sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
                    sproc.COMMAND.name = "AlbeNix.Archiver.DataStorage.ReadDataChunk";
                    vars = new List<ArchiverSProc.Variable>();

                    var = new ArchiverSProc.Variable();
                    var.name = "@CID";
                    var.direction = XmlVariableDirectionEnum.IN;
                    var.type = XmlVariableTypeEnum.TSTRING;
                    var.length = 47;
                    var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                    var.VALUE = contentId;
                    vars.Add(var);

                    var = new ArchiverSProc.Variable();
                    var.name = "@ENID";
                    var.direction = XmlVariableDirectionEnum.IN;
                    var.type = XmlVariableTypeEnum.TSTRING;
                    var.length = 47;
                    var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                    var.VALUE = encryptionId;
                    vars.Add(var);

                    var = new ArchiverSProc.Variable();
                    var.name = "@CHUNKID";
                    var.direction = XmlVariableDirectionEnum.IN;
                    var.type = XmlVariableTypeEnum.TINT;
                    var.length = 4;
                    var.encoding = XmlValueEncodingTypeEnum.PLAIN;
                    // The chunk index travels as text, and the TINT case converts it back to
                    // Int32.
                    var.VALUE = i.ToString();
                    vars.Add(var);

                    sproc.COMMAND.VARIABLE = vars.ToArray();

                    //read data chunk
                    DataSet dsData = null;
                    try
                    {
                        // Query opens its own connection for each chunk. A false return, no table
                        // or no row throws, which skips the remaining chunks and makes the method
                        // return false.
                        if (Query(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sproc), out dsData))
                        {
                            //check number of tables returned
                            if (dsData.Tables.Count == 0)
                                throw new Exception("Failed to read data (No data table returned)");

                            //get first table
                            DataTable dataChunk = dsData.Tables[0];

                            //check number of rows returned
                            if (dataChunk.Rows.Count == 0)
                                throw new Exception("Failed to read data (No data row returned)");

                            //get compression and encryption method
                            compressionMethod = (CompressionMethod)System.Enum.Parse(typeof(CompressionMethod), dataChunk.Rows[0]["compressionMethodID"].ToString());
                            // The methods are read from the chunk row as enum names or numbers,
                            // both of which Enum.Parse accepts, and returned through the out
                            // parameters. With several chunks, the last chunk's values are the
                            // ones returned.
                            encryptionMethod = (EncryptionMethod)System.Enum.Parse(typeof(EncryptionMethod), dataChunk.Rows[0]["encryptionMethodID"].ToString());

                            //get chunk data
                            byte[] dataBytes = (byte[])dataChunk.Rows[0]["data"];
                            //decompress
                            dataBytes = Decompress(dataBytes, compressionMethod);
                            // Each chunk goes through Decompress and then Decrypt before its bytes
                            // are appended, so the file is rebuilt in chunk ID order.
                            if (dataBytes == null)
                                throw new Exception("Failed to decompress data");

                            //decrypt
                            dataBytes = Decrypt(dataBytes, encryptionMethod);
                            if (dataBytes == null)
                                throw new Exception("Failed to decrypt data");

                            //write decoded data to file
                            fs.Write(dataBytes, 0, dataBytes.Length);
                        }
                        else
                            throw new Exception("Failed to read data");
                    }
                    finally
                    {
                        // Each chunk's DataSet is disposed even when decoding throws.
                        if (dsData != null) dsData.Dispose();
                    }
                }
                //close stream
                fs.Close();
            }
            catch (Exception ex)
            {
                // Any failure is reported with the querying-database code and gives false.
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes data
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="contentId">content ID</param>
        /// <param name="locationId">location ID</param>
        /// <param name="encryptionId">encryption ID</param>
        /// <param name="sizeDeleted">Size deleted</param>
        /// <returns>true if successful</returns>
        public bool DeleteData(string connectionString, string contentId, string locationId, string encryptionId, out long sizeDeleted)
        {
            sizeDeleted = 0;

            try
            {
                //create delete sproc
                ArchiverSProc sproc = new ArchiverSProc();
                sproc.component = Config.DriverName;
                sproc.date = DateTime.Now;
                sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
                sproc.COMMAND.name = "AlbeNix.Archiver.DataStorage.RemoveDataChunk";
                // Four variables are needed: content ID, location ID and encryption ID going in,
                // and the error code coming out. The array has exactly four slots, and each is
                // filled below.
                sproc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];

                //input CID
                sproc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[0].name = "@CID";
                sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;
                sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.TSTRING;
                sproc.COMMAND.VARIABLE[0].length = 47;
                sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[0].VALUE = contentId;

                sproc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[1].name = "@LID";
                sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;
                sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.TSTRING;
                sproc.COMMAND.VARIABLE[1].length = 47;
                sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[1].VALUE = locationId;

                //input ENID
                sproc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[2].name = "@ENID";
                sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.IN;
                sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.TSTRING;
                sproc.COMMAND.VARIABLE[2].length = 32;
                sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[2].VALUE = encryptionId;

                //return ERRORCODE
                sproc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.OUT;
                sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.TINT;
                sproc.COMMAND.VARIABLE[3].length = 1;
                sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[3].VALUE = "0";

                //run sproc to delete data
                XmlDocument arcxml = null;
                DataStorageResult storeResult = Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sproc), out arcxml);
                // DataStorageResult is tested as bit flags: any result without the DATA_STORAGE_OK
                // bit returns false before the output parameters are read.
                if ((storeResult & DataStorageResult.DATA_STORAGE_OK) == 0)
                    return false;
                ReturnParameters xmlReturnParameters = new ReturnParameters(arcxml);

                //parse output
                int errorcode = Int32.Parse(xmlReturnParameters.GetParameter("@ERRORCODE").VALUE.ToString());
                // Negative procedure codes mean failure; zero and positive codes count as success.
                if (errorcode < 0)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are reported and fall through to the false return.
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
            }

            return false;
        }

        /// <summary>
        /// Verifies data integrity
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        /// <param name="contentId">content ID</param>
        /// <param name="encryptionId">encryption ID</param>
        /// <returns>true if successful</returns>
        public bool VerifyIntegrity(string connectionString, string contentId, string encryptionId)
        {
            try
            {
                //create verify integrity sproc
                ArchiverSProc sproc = new ArchiverSProc();
                // Unlike the other calls built here, component is set to the assembly's full name
                // rather than Config.DriverName.
                sproc.component = Assembly.GetExecutingAssembly().FullName;
                sproc.date = DateTime.Now;
                sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
                sproc.COMMAND.name = "AlbeNix.Archiver.DataStorage.VerifyIntegrityChunk";
                sproc.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];

                //input CID
                sproc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[0].name = "@CID";
                sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.IN;
                sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.TSTRING;
                sproc.COMMAND.VARIABLE[0].length = 47;
                sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[0].VALUE = contentId;

                //input ENID
                sproc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[1].name = "@ENID";
                sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.IN;
                sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.TSTRING;
                sproc.COMMAND.VARIABLE[1].length = 32;
                sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[1].VALUE = encryptionId;
                //output ISVALID
                sproc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[2].name = "@ISVALID";
                sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.OUT;
                // ISVALID is a TBIT output, so PrepareSProcSqlCommand sends its starting '0' as
                // false.
                sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.TBIT;
                sproc.COMMAND.VARIABLE[2].length = 1;
                sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[2].VALUE = "0";

                //return ERRORCODE
                sproc.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                sproc.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                sproc.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.OUT;
                sproc.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.TINT;
                sproc.COMMAND.VARIABLE[3].length = 1;
                sproc.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.PLAIN;
                sproc.COMMAND.VARIABLE[3].VALUE = "0";


                //run sproc to verify data
                XmlDocument arcxml = null;
                DataStorageResult storeResult = Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), sproc), out arcxml);
                // A result lacking the OK bit throws, so the catch reports the procedure name and
                // the method returns false.
                if ((storeResult & DataStorageResult.DATA_STORAGE_OK) == 0)
                    throw new Exception(string.Format("Failed to run {0}", sproc.COMMAND.name));
                ReturnParameters xmlReturnParameters = new ReturnParameters(arcxml);

                // bool.Parse accepts only 'True' or 'False' text, in any letter case. An output
                // rendered as '1' or '0' throws, and the method then returns false.
                return bool.Parse(xmlReturnParameters.GetParameter("@ISVALID").VALUE.ToString());
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
            }

            return false;
        }
        #endregion


        public bool Test(string connectionString, out string errorMessage)
        {
             // Test only proves that a connection opens. The connection is closed and disposed in
             // finally, and on failure the exception's message is reported and copied to
             // errorMessage.
             MySQL.MySqlConnection sqlConn = new MySQL.MySqlConnection(connectionString);
             errorMessage = "";
             try
             {
                 sqlConn.Open();
                 return true;
             }
             catch(Exception ex)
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



        #region Private methods

        /// <summary>
        /// Returns the text that follows the name and one more character, up to the next separator.
        /// It returns null when the name is absent or extraction throws.
        /// </summary>
        public string GetParameterValueFromConnectionString(string parameterName, string connectionString, string separator)
        {
            string result = null;
            try
            {
                // Finds the first occurrence of the name anywhere in the string, ignoring case,
                // then skips the name and one more character taken to be '='. For 'server' in
                // 'server=h1;database=d1;', startIndex goes from 0 to 6 and endIndex is 9. The
                // length is 9 - 6 - 1 = 2, so Substring(7, 2) gives 'h1'.
                int startIndex = connectionString.IndexOf(parameterName, 0,
                                                    StringComparison.InvariantCultureIgnoreCase);
                if (startIndex != (-1))
                {
                    startIndex += parameterName.Length;
                    int resultLength = 0;
                    int endIndex = connectionString.IndexOf(
                        separator,
                        startIndex,
                        StringComparison.InvariantCultureIgnoreCase);
                    // With no separator after the name, the value runs to the end. For 'uid' in
                    // 'uid=u1', startIndex is 3 and the length is 6 - 3 - 1 = 2, so Substring(4,
                    // 2) gives 'u1'.
                    if (endIndex == (-1))
                    {
                        resultLength = connectionString.Length - startIndex - 1;
                    }
                    else
                    {
                        resultLength = endIndex - startIndex - 1;
                    }
                    result = connectionString.Substring(startIndex + 1, resultLength);
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error extracting paramater name from Connection String.");
            }

            return result;
        }

        public bool RemoveDataVault(int dataVaultId, string connectionString, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool res = true;
            MySQL.MySqlConnection connection = null;
            MySQL.MySqlCommand cmd = null;
            try
            {
                // Every step appends to a log file under the registry LogPath, starting with a
                // separator line for this run.
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("--------------------------\r\n"));


                string masterConnectionString = string.Empty;

                // The master string comes from the positional overload, so connectionString must
                // list server, database, user and password in that order.
                if (!CreateMasterConnectionString(connectionString, out masterConnectionString))
                    return false;

                // Password and pwd values are masked with asterisks before the string is written
                // to the log.
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("masterConnectionString:{0}\r\n", Regex.Replace(masterConnectionString, @"(password|pwd)=[^;]*", "$1=*****", RegexOptions.IgnoreCase)));

                using (connection = new MySQL.MySqlConnection(masterConnectionString))
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    bool? dbExists = null;
                    // The vault name is read with the key-searching helper rather than by
                    // position.
                    string dbName = GetParameterValueFromConnectionString("database", connectionString, ";");
                    using (cmd = new MySQL.MySqlCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = "SELECT NAME FROM SYSDATABASES WHERE UPPER(NAME) = @dbname";

                        MySQL.MySqlParameter pdbname = new MySQL.MySqlParameter("@dbname", MySQL.MySqlDbType.VarChar, 40);
                        pdbname.Direction = System.Data.ParameterDirection.Input;
                        pdbname.Value = dbName;
                        cmd.Parameters.Add(pdbname);

                        using (MySQL.MySqlDataReader dbnamereader = cmd.ExecuteReader())
                        {
                            dbExists = dbnamereader.HasRows;
                        }
                    }
                    if (!dbExists.HasValue)
                        throw new Exception("Error getting information about db existance!");

                    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("deleting database\r\n"));

                    using (System.IO.Stream deletestream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                                                                        "QuariTo.AlbeNix.Archiver.Data.Storage.Resources.DBDelete.sql"))
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(deletestream))
                        {
                            // Batches in the embedded script are separated by lines holding only
                            // GO, after %DBNAME% is replaced. Each separator becomes '|' and the
                            // text is split there, so a '|' anywhere else in the script also
                            // splits it. Empty pieces are skipped below.
                            string[] mySqlCommands = sr.ReadToEnd().Replace("%DBNAME%", dbName).Replace("\r\nGO\r\n", "|").Split("|".ToCharArray());
                            foreach (string item in mySqlCommands)
                            {
                                if (item.Length > 0)
                                {
                                    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("running:{0}\r\n", item));

                                    try
                                    {
                                        cmd = new MySQL.MySqlCommand(item, connection);
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failing batch is logged and marks the result false,
                                        // but the remaining batches still run.
                                        res = false;
                                        File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("!!!ERROR:{0}\r\n", ex.Message));
                                    }
                                }
                            }
                        }
                    }
                }

                // Any failed batch makes the method return false while errorMessage stays empty.
                if (res == false)
                    return false;


                return true;
            }
            catch (Exception ex)
            {
                // Exceptions outside a batch, such as a failed open, are reported, logged and
                // returned through errorMessage.
                ErrorReporting.Report(ex);

                errorMessage = ex.Message;
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("!!!MAJOR ERROR:{0}\r\n", ex.Message));
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        public bool CreateDataVault(Dictionary<string, object> dataVaultParameterValues, out string connectionString, out string errorMessage)
        {
            errorMessage = string.Empty;
            connectionString = string.Empty;
            bool res = true;
            MySQL.MySqlConnection connection = null;
            MySQL.MySqlConnection cnn1 = null;
            MySQL.MySqlCommand cmd = null;
            try
            {
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("--------------------------\r\n"));

                string masterConnectionString;
                // The master connection uses INFORMATION_SCHEMA, so the server can be reached
                // before the vault database exists.
                if (!CreateMasterConnectionString(dataVaultParameterValues, out masterConnectionString))
                {
                    throw new Exception("Error creating master connection string!");
                }

                using (connection = new MySQL.MySqlConnection(masterConnectionString))
                {
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    string dbName = dataVaultParameterValues["DB"].ToString();

                    File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("dbname:{0}\r\n", dbName));

                    bool? dbExists = null;
                    using (cmd = new MySQL.MySqlCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandType = System.Data.CommandType.Text;
                        // The ?dbname parameter is compared exactly against SCHEMA_NAME, and
                        // HasRows then tells whether the schema is present.
                        cmd.CommandText = "SELECT SCHEMA_NAME FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = ?dbname";

                        MySQL.MySqlParameter pdbname = new MySQL.MySqlParameter("?dbname", MySQL.MySqlDbType.VarChar, 40);
                        pdbname.Direction = System.Data.ParameterDirection.Input;
                        pdbname.Value = dbName;
                        cmd.Parameters.Add(pdbname);

                        using (MySQL.MySqlDataReader dbnamereader = cmd.ExecuteReader())
                        {
                            dbExists = dbnamereader.HasRows;
                        }
                    }
                    if (!dbExists.HasValue)
                        throw new Exception("Error getting information about db existance!");
                    
                    // An existing database skips the creation script but still goes on to build
                    // the connection string and run the install scripts below, so those scripts
                    // are applied again.
                    if (dbExists.Value == false)
                    {
                        File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("creating database\r\n"));

                        using (System.IO.Stream deletestream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                                                                            "QuariTo.AlbeNix.Archiver.Data.Storage.Resources.CreateDatabase.sql"))
                        {
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(deletestream))
                            {
                                // As in RemoveDataVault, %DBNAME% is replaced by the DB value, GO
                                // lines are turned into '|', and the text is split there into
                                // batches.
                                string[] mySqlCommands = sr.ReadToEnd().Replace("%DBNAME%", dataVaultParameterValues["DB"].ToString())
                                                                       .Replace("\r\nGO\r\n", "|")
                                                                       .Split("|".ToCharArray());
                                foreach (string item in mySqlCommands)
                                {
                                    if (item.Length > 0)
                                    {
                                        File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("running:{0}\r\n", item));

                                        try
                                        {
                                            // Each batch gets its own command, disposed after use.
                                            // Failures are logged and set res to false but do not
                                            // stop later batches.
                                            using (cmd = new MySQL.MySqlCommand(item, connection))
                                            {
                                                cmd.ExecuteNonQuery();
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            res = false;
                                            File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("!!!ERROR:{0}\r\n", ex.Message));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A failed batch returns false before any connection string is produced, so
                // connectionString stays empty.
                if (res == false)
                    return false;

                // The vault's connection string names the new database from the DB key.
                if (!CreateConnectionString(dataVaultParameterValues, out connectionString))
                {
                    throw new Exception("Error creating connection string!");
                }

                // The install scripts from Install.GetXmlLoadData are run through Store, which
                // requires a loaded driver. Success needs the DATA_STORAGE_OK bit in the result.
                return (Store(connectionString, Install.GetXmlLoadData()) & DataStorageResult.DATA_STORAGE_OK) > 0;
            }
            catch (Exception ex)
            {
                //Should not report on what is intended behaviour
                errorMessage = ex.Message;
                // Exceptions here are not reported; they are only logged to the create log and
                // passed back through errorMessage.
                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mdb_create_datavault.txt"), string.Format("!!!MAJOR ERROR:{0}\r\n", ex.Message));
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (cnn1 != null)
                {
                    if (cnn1.State == ConnectionState.Open)
                        cnn1.Close();
                    cnn1.Dispose();
                }
            }
        }

        /// <summary>
        /// Reports each fill error and sets Continue, so the adapter keeps filling the remaining
        /// rows instead of throwing.
        /// </summary>
        void sqlAdapter_FillError(object sender, FillErrorEventArgs e)
        {
            ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, e.Errors);
            e.Continue = true;
        }

        private DataStorageResult StoreDataScript(string connectionString, XmlDocument xmlData)
        {
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_UNKNOWN;

            // One connection runs every script, while the existence check and the drop each open
            // their own connection.
            MySQL.MySqlConnection connection = new MySQL.MySqlConnection(connectionString);
            try
            {
                connection.Open();
                List<DataStorageScript> sqlScriptXmls = DataStorageScript.LoadAllFromXml(xmlData);

                foreach (DataStorageScript sqlScriptXml in sqlScriptXmls)
                {
                    TimeSpan start = new TimeSpan(DateTime.Now.Ticks);
                    try
                    {
                        // With an existing object, replace 0 skips the element and leaves ret
                        // unchanged, while replace above 0 drops the object first. A failed drop
                        // is only reported, and the scripts run anyway.
                        bool exists = ExistsInDB(connectionString, sqlScriptXml.objectname);
                        if (exists && sqlScriptXml.replace == 0)
                            continue; //was previously success requesting routineexist when no replace (success)

                        if (exists && sqlScriptXml.replace > 0)
                        {
                            //attempt to drop the objectname
                            if (!DropInDB(connectionString, sqlScriptXml.objectname, sqlScriptXml.type))
                            {
                                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT,
                                                      string.Format("Failed to drop item '{0}'.", sqlScriptXml.objectname));
                                //drop failed but we will attempt to run anyway
                            }
                        }

                        // Each script in the element runs separately. A failing script is logged
                        // and reported but does not change ret, so the element still ends as
                        // DATA_STORAGE_OK.
                        foreach (string script in sqlScriptXml.SCRIPT_LIST)
                        {
                            try
                            {
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"),
                                                                "ppa_mysql_mdb_script.txt"),
                                                   string.Format("--------------------------\r\n{0}\r\n",
                                                                 script));

                                MySQL.MySqlCommand command = new MySQL.MySqlCommand(script, connection);
                                command.ExecuteNonQuery();

                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"),
                                                                "ppa_mysql_mdb_script.txt"),
                                                   string.Format("RESULT: SUCCESS\r\n--------------------------\r\n"));
                            }
                            catch (Exception ex)
                            {
                                File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"),
                                                                "ppa_mysql_mdb_script.txt"),
                                                   string.Format(
                                                       "RESULT: !!!FAILED\r\nEXCEPTION:{0}\r\n--------------------------\r\n",
                                                       ex.Message));

                                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex,
                                                      script);
                            }
                        }
                        // ret holds the outcome of the last element processed, so a later OK can
                        // replace an earlier ERROR. With no elements, or all of them skipped, it
                        // stays UNKNOWN.
                        ret = DataStorageResult.DATA_STORAGE_OK;
                    }
                    catch (Exception ex)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);
                        ret = DataStorageResult.DATA_STORAGE_ERROR;
                    }
                    finally
                    {
                        TimeSpan duration = new TimeSpan(DateTime.Now.Ticks);
                    }
                }
            }
            finally
            {
                // The connection is only closed here. An exception from Open or from loading the
                // list propagates to Store's catch.
                connection.Close();
            }

            return ret;
        }




        private DataStorageResult StoreDataSProc(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_UNKNOWN;

            MySQL.MySqlConnection sqlConn = new MySQL.MySqlConnection(connectionString);
            try
            {
                sqlConn.Open();
                // All procedures in the XML share one transaction. They commit together, and a
                // MySqlException from any of them rolls back every one.
                MySQL.MySqlTransaction sqlTrans = sqlConn.BeginTransaction();
                try
                {
                    List<ArchiverSProc> sqlSProcXmls = ArchiverSProc.LoadAllFromXml(xmlData);
                    foreach (ArchiverSProc sqlSProcXml in sqlSProcXmls)
                    {
                        TimeSpan start = new TimeSpan(DateTime.Now.Ticks);
                        try
                        {
                            MySQL.MySqlCommand sqlCommand = null;
                            // Entries whose command type is not SProc are skipped without any
                            // result.
                            if (PrepareSProcSqlCommand(sqlConn, sqlTrans, sqlSProcXml.COMMAND, out sqlCommand))
                            {
                                sqlCommand.ExecuteNonQuery();
                                //prepare return parameters
                                List<ReturnParameters.Parameter> xmlParameters = new List<ReturnParameters.Parameter>();
                                foreach (MySQL.MySqlParameter sqlpParameter in sqlCommand.Parameters)
                                {
                                    // Only pure Output parameters are copied into the return XML;
                                    // Input and InputOutput parameters are left out.
                                    if (sqlpParameter.Direction != ParameterDirection.Output)
                                        continue;
                                    ReturnParameters.Parameter xmlParameter = new ReturnParameters.Parameter();
                                    // Names are mapped from Config.VariablePrefix back to
                                    // Config.PrefixUsedInCode, so callers look them up in the same
                                    // form they used when building the call.
                                    xmlParameter.name = sqlpParameter.ParameterName.Replace(Config.VariablePrefix, Config.PrefixUsedInCode);
                                    xmlParameter.length = sqlpParameter.Size;
                                    // A DBNull output becomes an empty string here.
                                    xmlParameter.VALUE = sqlpParameter.Value.ToString();
                                    xmlParameters.Add(xmlParameter);
                                }
                                ReturnParameters xml = new ReturnParameters();
                                xml.sprocname = sqlSProcXml.COMMAND.name;
                                xml.date = DateTime.Now;
                                xml.PARAMETER = xmlParameters.ToArray();

                                // The first procedure's parameters become the document. Later ones
                                // are appended as children of its root element.
                                if (xmlOutput == null)
                                    xmlOutput = XMLExImp.ToDocument(typeof(ReturnParameters), xml);
                                else
                                    xmlOutput.DocumentElement.AppendChild(xmlOutput.ImportNode(XMLExImp.ToNode(typeof(ReturnParameters), xml), true));
                            }
                        }
                        catch (MySQL.MySqlException ex)
                        {
                            ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);

                            Logger.Log.Write(string.Format("{0}::Store Data SProc: !!!ERROR!!! stored procedure call", Config.DriverName), sqlSProcXml.COMMAND.name, ex.Message, xmlData.OuterXml);
                            ret = DataStorageResult.DATA_STORAGE_ERROR;
                            // Rethrown so the outer catch rolls back the shared transaction.
                            throw;
                        }
                        finally
                        {
                            TimeSpan duration = new TimeSpan(DateTime.Now.Ticks);
                        }
                    }

                    // Reached only when no MySqlException escaped. A commit failure of that type
                    // is caught below and rolled back.
                    sqlTrans.Commit();
                    if (ret != DataStorageResult.DATA_STORAGE_ERROR)
                        ret = DataStorageResult.DATA_STORAGE_OK;
                }
                catch (MySQL.MySqlException ex)
                {
                    sqlTrans.Rollback();
                    ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);
                    ret = DataStorageResult.DATA_STORAGE_ERROR;
                }
            }
            catch (Exception ex)
            {
                // Failures in Open or BeginTransaction, and any exception that is not a
                // MySqlException, land here and are reported as connection errors.
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_CONNECTING_TO_DB, ex);
                ret = DataStorageResult.DATA_STORAGE_ERROR;
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open)
                    sqlConn.Close();
            }

            return ret;
        }

        private bool PrepareSProcSqlCommand(MySQL.MySqlConnection sqlConn, MySQL.MySqlTransaction sqlTrans, ArchiverSProc.Command metaCommandObj, out MySQL.MySqlCommand sqlCommand)
        {
            sqlCommand = null;

            // Only SProc commands are prepared. Any other type returns false and leaves the
            // command null.
            if (metaCommandObj.type != XmlCommandTypeEnum.SProc)
                return false;

            // The name becomes a MySQL routine name: dots turn into underscores, then surrounding
            // spaces and square brackets are trimmed, so '[a.b.c]' becomes 'a_b_c'.
            sqlCommand = new MySQL.MySqlCommand(metaCommandObj.name.Replace(".", "_").Trim().Trim(@"[]".ToCharArray()), sqlConn);
            if (sqlTrans != null)
                sqlCommand.Transaction = sqlTrans;

            sqlCommand.CommandType = CommandType.StoredProcedure;
            // Allows each procedure up to 300 seconds.
            sqlCommand.CommandTimeout = 300; //5 mins
            if (metaCommandObj.VARIABLE != null)
            {
                foreach (ArchiverSProc.Variable var in metaCommandObj.VARIABLE)
                {
                    MySQL.MySqlParameter sqlParam = new MySQL.MySqlParameter();
                    // Swaps the in-code prefix for the database prefix; StoreDataSProc reverses
                    // this for returned names.
                    sqlParam.ParameterName = var.name.Replace(Config.PrefixUsedInCode, Config.VariablePrefix);
                    switch (var.type)
                    {
                        case XmlVariableTypeEnum.TSTRING:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.String;
                            // A string value at or above the declared length is cut to that
                            // length, so length 47 and a 50-character ID keep the first 47
                            // characters. A length of 0 disables the cut. The shortened value is
                            // written back into the variable object.
                            if (var.length > 0 && var.VALUE != null && var.VALUE.Length >= var.length)
                                var.VALUE = var.VALUE.Substring(0, var.length);
                            sqlParam.Value = var.VALUE;
                            break;
                        case XmlVariableTypeEnum.TSTRUNICODE:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.VarChar;
                            if (var.length > 0 && var.VALUE != null && var.VALUE.Length >= var.length)
                                var.VALUE = var.VALUE.Substring(0, var.length);
                            sqlParam.Value = var.VALUE;
                            break;
                        case XmlVariableTypeEnum.TBIT:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Bit;
                            ASCIIEncoding ae = new ASCIIEncoding();
                            // VALUE must be decimal text from 0 to 255. '0' gives false directly.
                            // '48' becomes byte 48, the character '0', and also gives false. '1'
                            // becomes byte 1, which is not '0', and gives true. Non-numeric text
                            // throws.
                            byte[] getBytes = new byte[] { Convert.ToByte(var.VALUE) };
                            char[] getStrings = ae.GetChars(getBytes);
                            if (getStrings.Length > 0)
                            {
                                if (var.VALUE == "0" || getStrings[0] == '0')
                                    sqlParam.Value = false;
                                else
                                    sqlParam.Value = true;
                            }
                            break;
                        case XmlVariableTypeEnum.TINT:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Int32;
                            // A null VALUE converts to 0, while non-numeric text throws and aborts
                            // the whole preparation.
                            sqlParam.Value = Convert.ToInt32(var.VALUE);
                            break;
                        case XmlVariableTypeEnum.TLONG:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Int64;
                            sqlParam.Value = Convert.ToInt64(var.VALUE);
                            break;
                        case XmlVariableTypeEnum.TFLOAT:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Float;
                            sqlParam.Value = Convert.ToSingle(var.VALUE);
                            break;
                        case XmlVariableTypeEnum.TDOUBLE:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Float;
                            sqlParam.Value = Convert.ToDouble(var.VALUE);
                            break;
                        case XmlVariableTypeEnum.TDATE:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.LongText;
                            sqlParam.Value = var.VALUE;
                            break;
                        case XmlVariableTypeEnum.TBINARY:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.Blob;
                            sqlParam.Value = var.VALUE;
                            break;
                        case XmlVariableTypeEnum.TENUM:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.VarBinary;
                            sqlParam.Value = var.VALUE;
                            break;
                        case XmlVariableTypeEnum.TDATETIME:
                            sqlParam.MySqlDbType = MySql.Data.MySqlClient.MySqlDbType.DateTime;
                            IFormatProvider culture = new CultureInfo("en-US", false);
                            // TDATETIME text must follow the sortable 's' layout,
                            // yyyy-MM-ddTHH:mm:ss; any other layout throws.
                            sqlParam.Value = DateTime.ParseExact(var.VALUE, "s", culture);
                            break;
                    }

                    // Output and InputOutput parameters take the declared length as their size.
                    // Input parameters leave the size unset.
                    switch (var.direction)
                    {
                        case XmlVariableDirectionEnum.IN:
                            sqlParam.Direction = ParameterDirection.Input;
                            break;
                        case XmlVariableDirectionEnum.OUT:
                            sqlParam.Direction = ParameterDirection.Output;
                            sqlParam.Size = var.length;
                            break;
                        case XmlVariableDirectionEnum.INOUT:
                            sqlParam.Direction = ParameterDirection.InputOutput;
                            sqlParam.Size = var.length;
                            break;
                    }
                    sqlCommand.Parameters.Add(sqlParam);
                }
            }

            // The command is always created once the type check passes, so this returns true for
            // every SProc command.
            return (sqlCommand != null);
        }

        private bool ExistsInDB(string connectionString, string objectName)
        {
            MySQL.MySqlConnection cnn1 = null;
            MySQL.MySqlCommand cmd = null;
            MySQL.MySqlDataReader reader = null;
            try
            {
                using (System.IO.Stream sqlscript = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                                                                "QuariTo.AlbeNix.Archiver.Data.Storage.Resources.AlbeNix.Archiver.Information.ObjectExists.StoredProcedure.sql"))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(sqlscript))
                    {
                        string sql = sr.ReadToEnd();
                        // Both placeholders become lowercased, single-quoted literals, with
                        // backslashes doubled and single quotes doubled so the names stay inside
                        // the quotes. The database name comes from the 'database' entry of
                        // connectionString.
                        sql = sql.Replace("%DBNAME%", "'" + GetParameterValueFromConnectionString("database", connectionString, ";").ToLower().Replace("\\", "\\\\").Replace("'", "''") + "'");
                        sql = sql.Replace("%OBJNAME%", "'" + objectName.ToLower().Replace("\\", "\\\\").Replace("'", "''") + "'");

                        //Remove ` from code
                        sql = sql.Replace("`", "");

                        // Backticks were stripped from the whole script text just before this,
                        // including any inside the substituted names. An empty script returns
                        // false without connecting.
                        if (sql.Length > 0)
                        {
                            // The check runs against INFORMATION_SCHEMA on a connection built from
                            // the server, uid and password entries.
                            cnn1 = new MySQL.MySqlConnection(ConnectionStringToMasterConnectionString(connectionString, "INFORMATION_SCHEMA"));
                            cnn1.Open();
                            cmd = new MySQL.MySqlCommand(sql, cnn1);
                            reader = cmd.ExecuteReader();
                            // The object counts as existing only when the first row's first column
                            // is nonzero. No row, a zero, or any exception (including a missing
                            // 'database' entry) returns false.
                            if (reader.Read() && (Convert.ToInt32(reader.GetValue(0)) != 0))
                                return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (cmd != null) cmd.Dispose();
                if (cnn1 != null)
                {
                    cnn1.Close();
                    cnn1.Dispose();
                }
            }

            return false;
        }

        private bool DropInDB(string connectionString, string objectName, XmlScriptObjectTypeEnum type)
        {
            MySQL.MySqlConnection sqlConn = null;
            MySQL.MySqlCommand sqlCommand = null;
            try
            {
                sqlConn = new MySQL.MySqlConnection(connectionString);
                sqlConn.Open();

                sqlCommand = new MySQL.MySqlCommand();
                sqlCommand.Connection = sqlConn;
                // The object name is inserted into the statement text as given. Types other than
                // table, procedure and function leave the command text unset. Any exception is
                // reported and returns false.
                switch (type)
                {
                    case XmlScriptObjectTypeEnum.table:
                        sqlCommand.CommandText = string.Format("DROP TABLE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.procedure:
                        sqlCommand.CommandText = string.Format("DROP PROCEDURE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.function:
                        sqlCommand.CommandText = string.Format("DROP FUNCTION {0}", objectName);
                        break;
                }
                sqlCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_DROPPING_DB_OBJECT, ex, string.Format("DropInDB:{0}", objectName));
            }
            finally
            {
                if (sqlCommand != null) sqlCommand.Dispose();
                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            return false;
        }

        public string ConnectionStringToMasterConnectionString(string connectionString, string masterDatabase)
        {
            // If building the new string throws, the input string is returned unchanged.
            string masterConnectionString = connectionString; //just in case

            try
            {
                // Values are found by key name rather than position, so order does not matter, but
                // the keys searched are 'server', 'uid' and 'password'. The database slot is
                // always INFORMATION_SCHEMA.
                string server = GetParameterValueFromConnectionString("server", connectionString, ";");
                string user = GetParameterValueFromConnectionString("uid", connectionString, ";");
                string password = GetParameterValueFromConnectionString("password", connectionString, ";");

                masterConnectionString = string.Format(Config.ConnectionStringPattern, server, "INFORMATION_SCHEMA", user, password);
                return masterConnectionString;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating master ConnectionString from ConnectionString");
            }

            return masterConnectionString;
        }
        #endregion



        #region DriverName

        /// <summary>
        /// Starts as UNINITIALIZED. Load sets it to INITIALIZED, which Store and StoreData require.
        /// </summary>
        private DriverState _State = DriverState.UNINITIALIZED;

        /// <summary>
        /// Initializes a new instance of the <see cref="Driver"/> class.
        /// </summary>
        public Driver() {}

        /// <summary>
        /// Default driver object initialization
        /// </summary>
        public static Driver Default = new Driver();

        #endregion

        /// <summary>
        /// These flags tell callers which connection parameters the driver uses: server, database,
        /// user and password.
        /// </summary>
        public bool HasDatabaseName
        {
            get { return true; }
        }

        public bool HasDatabaseServer
        {
            get { return true; }
        }

        public bool HasPassword
        {
            get { return true; }
        }

        public bool HasUsername
        {
            get { return true; }
        }

        /// <summary>
        /// No folder parameter, matching GetDataVaultParametersW, which builds none.
        /// </summary>
        public bool HasFolder
        {
            get { return false; }
        }

        public bool Connect(string language, string mySqlConnectionString, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
        {
            errorMessage = "";
            paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.NONE;

            // The timeout entry is appended directly, so the incoming string must end with ';' for
            // it to form its own entry. It limits the open attempt to a Connection Timeout of 5.
            mySqlConnectionString += "Connection Timeout=5;";

            using (MySQL.MySqlConnection sqlConn = new MySQL.MySqlConnection(mySqlConnectionString))
            {
                try
                {
                    // Only MySqlException is caught; other exceptions propagate to the caller.
                    sqlConn.Open();
                    return true;
                }
                catch (MySQL.MySqlException mysqlEx)
                {
                    errorMessage = mysqlEx.Message;

                    // Error numbers 53 and 2 are mapped to the server parameter, 18456 to the user
                    // and 4060 to the database, each with a localized message naming the driver.
                    // Any other number keeps the exception's own message and NONE.
                    if (mysqlEx.Number == 53 || mysqlEx.Number == 2)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", DriverName);
                    }

                    if (mysqlEx.Number == 18456)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.Username;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", DriverName);
                    }

                    if (mysqlEx.Number == 4060)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", DriverName);
                    }

                    return false;
                }
            }//using sqlConn
        }
    }
}
