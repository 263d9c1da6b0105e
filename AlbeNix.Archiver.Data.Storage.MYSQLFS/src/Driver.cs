using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

using MySql.Data.MySqlClient;
using QuariTo.Utils;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// MySQL index with the item content kept as compressed files in a folder tree
    /// (FileSystem=folder at the end of the connection string).
    /// </summary>
    public class Driver : IDataStorageDriver, IComponent
    {
        private DriverState _State = DriverState.UNINITIALIZED;

        public Driver() { }

        public static Driver Default = new Driver();

        public DriverState State { get { return _State; } }

        public string Name { get { return Config.DriverName; } }

        public string DriverName { get { return "MySQL"; } }

        public string Description(string language)
        {
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
        }

        public bool HasDatabaseName { get { return true; } }
        public bool HasDatabaseServer { get { return true; } }
        public bool HasPassword { get { return true; } }
        public bool HasUsername { get { return true; } }
        public bool HasFolder { get { return true; } }

        private static string GetEncryptionID(CompressionMethod compression, EncryptionMethod encryption)
        {
            return MD5.hash(ArchiverDataStorage.DeclaredName(compression) + ArchiverDataStorage.DeclaredName(encryption));
        }

        private static long Compress(string fileNameSource, string fileNameDest, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    GZipCompressor.Compress(fileNameSource, fileNameDest);
                    break;
                case CompressionMethod.GZIPCSHARP:
                    GZipSharpZipLibCompressor.Compress(fileNameSource, fileNameDest);
                    break;
                default:
                    File.Copy(fileNameSource, fileNameDest, true);
                    break;
            }
            return new FileInfo(fileNameDest).Length;
        }

        private static void Decompress(Stream stmSrc, Stream stmDst, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZIP:
                    GZipCompressor.Decompress(stmSrc, stmDst);
                    break;
                case CompressionMethod.GZIPCSHARP:
                    GZipSharpZipLibCompressor.Decompress(stmSrc, stmDst);
                    break;
                default:
                    StreamUtils.Copy(stmSrc, stmDst, true);
                    break;
            }
        }

        #region Connection strings and parameters

        private static string Value(string connectionString, string pattern)
        {
            Match m = Regex.Match(connectionString, pattern + @"=([^;]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>The MySQL part of the connection string (everything before FileSystem=).</summary>
        private static string GetDBConnectionString(string connectionString)
        {
            int i = connectionString.IndexOf("FileSystem=", StringComparison.OrdinalIgnoreCase);
            return i < 0 ? connectionString : connectionString.Substring(0, i);
        }

        private static string GetFolder(string connectionString)
        {
            return Value(connectionString, "FileSystem");
        }

        private static string MasterConnectionString(string server, string user, string password)
        {
            return string.Format(Config.MySQLConnectionStringPattern, server, "INFORMATION_SCHEMA", user, password);
        }

        public Parameters GetDataVaultParametersW(string language)
        {
            return new Parameters(new DatabaseServerParameter(DriverName), new DatabaseNameParameter(DriverName),
                new UsernameParameter(DriverName), new PasswordParameter(DriverName), new FolderParameter(DriverName));
        }

        public Parameters GetConnectionStringParametersW(string connectionString)
        {
            List<IComponentParameter> l = GetConnectionStringParameters(connectionString);
            return new Parameters((DatabaseServerParameter)l[0], (DatabaseNameParameter)l[1], (UsernameParameter)l[2],
                (PasswordParameter)l[3], (FolderParameter)l[4]);
        }

        public List<IComponentParameter> GetDataVaultParameters(string language)
        {
            Parameters p = GetDataVaultParametersW(language);
            return new List<IComponentParameter> { p.DatabaseServer, p.DatabaseName, p.Username, p.Password, p.Folder };
        }

        /// <summary>The password is never read back from the string.</summary>
        public List<IComponentParameter> GetConnectionStringParameters(string connectionString)
        {
            List<IComponentParameter> l = GetDataVaultParameters(null);
            l[0].ParameterValue = Value(connectionString, "server");
            l[1].ParameterValue = Value(connectionString, "database");
            l[2].ParameterValue = Value(connectionString, "uid");
            l[4].ParameterValue = GetFolder(connectionString);
            return l;
        }

        public ConnectionStringParameters.Parameters.ParameterValues GetParameterValuesFromConnStr(string connectionString)
        {
            ConnectionStringParameters.Parameters.ParameterValues ret = new ConnectionStringParameters.Parameters.ParameterValues();
            ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer, Value(connectionString, "server"));
            ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName, Value(connectionString, "database"));
            ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.Username, Value(connectionString, "uid"));
            ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.Password, Value(connectionString, "password"));
            ret.Add(ConnectionStringParameters.Parameters.ParameterTypes.Folder, GetFolder(connectionString));
            return ret;
        }

        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            connectionString = null;
            try
            {
                connectionString = string.Format(Config.ConnectionStringPattern, dataVaultParameterValues["SERVER"], dataVaultParameterValues["DB"],
                    dataVaultParameterValues["USER"], dataVaultParameterValues["PASSWORD"], dataVaultParameterValues["FOLDER"]);
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

        public bool CreateConnectionString(ConnectionStringParameters.Parameters.ParameterValues dataVaultParameterValues,
                                           ConnectionStringParameters.Parameters.ParameterValues oldValues, out string connectionString, bool withFolder)
        {
            connectionString = null;
            try
            {
                object password = dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Password];
                if (oldValues != null && password.ToString().ToUpperInvariant() == Constants.DefaultPassword.ToUpperInvariant())
                    password = oldValues[ConnectionStringParameters.Parameters.ParameterTypes.Password];

                connectionString = string.Format(Config.MySQLConnectionStringPattern,
                    dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer],
                    dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName],
                    dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Username], password);
                if (withFolder)
                    connectionString += string.Format(Config.MySQLFileConnectionStringPattern, null, null, null, null,
                        dataVaultParameterValues[ConnectionStringParameters.Parameters.ParameterTypes.Folder]);
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating ConnectionString");
                return false;
            }
        }

        /// <summary>
        /// The stored password is kept when the form sends the default password for the same
        /// server, database and user.
        /// </summary>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, string oldConnectionString, out string connectionString)
        {
            Dictionary<string, object> values = new Dictionary<string, object>(dataVaultParameterValues);
            if (string.Equals(values["SERVER"].ToString(), Value(oldConnectionString, "server"), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(values["DB"].ToString(), Value(oldConnectionString, "database"), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(values["USER"].ToString(), Value(oldConnectionString, "uid"), StringComparison.OrdinalIgnoreCase) &&
                values["PASSWORD"].ToString().ToUpperInvariant() == Constants.DefaultPassword.ToUpperInvariant())
                values["PASSWORD"] = Value(oldConnectionString, "password");
            return CreateConnectionString(values, out connectionString);
        }

        #endregion

        #region IComponent

        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;
            if (loadMode == ComponentLoadMode.LoadScripts && RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
                xmlLoadData = Install.GetXmlLoadData();
            _State = DriverState.INITIALIZED;
            return true;
        }

        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            return Load(loadMode, out xmlLoadData);
        }

        public bool Unload()
        {
            _State = DriverState.INITIALIZED;
            return true;
        }

        #endregion

        #region Data

        public DataStorageResult StoreData(string connectionString, XmlDocument xmlData, CompressionMethod defaultCompression, EncryptionMethod defaultEncryption, out long sizeStored)
        {
            sizeStored = 0;
            if (State != DriverState.INITIALIZED)
                throw new Exception("Driver uninitialized. Please call Load method.");
            try
            {
                if (!ArchiverData.Exists(xmlData))
                    return DataStorageResult.DATA_STORAGE_ERROR_NODATA;

                CompressionMethod compression = defaultCompression;
                EncryptionMethod encryption = defaultEncryption;
                long parentDataId = 0, dataId;
                if (ArchiverDataStorage.Exists(xmlData))
                {
                    ArchiverDataStorage ds = new ArchiverDataStorage(xmlData);
                    compression = ds.compressionMethod;
                    encryption = ds.encryptionMethod;
                    parentDataId = ds.dataId;
                }
                string encId = GetEncryptionID(compression, encryption);
                ArchiverData data = new ArchiverData(xmlData);
                string localPath = data.LocalDataPath;
                if (!File.Exists(localPath))
                    throw new Exception("File " + localPath + " does not exist!");

                bool reused;
                using (MySqlConnection conn = new MySqlConnection(GetDBConnectionString(connectionString)))
                {
                    conn.Open();
                    MySqlTransaction trans = conn.BeginTransaction();
                    try
                    {
                        MySqlCommand cmd = new MySqlCommand("AlbeNix_Archiver_DataStorage_StoreLocation", conn, trans);
                        cmd.CommandType = CommandType.StoredProcedure;
                        string fileName = data.name + data.extension;
                        if (fileName.Length > 255)
                            fileName = fileName.Remove(252) + "...";
                        Add(cmd, "PARENTDATAID", MySqlDbType.Int64, parentDataId);
                        Add(cmd, "CID", MySqlDbType.String, data.contentid);
                        Add(cmd, "ENID", MySqlDbType.String, encId);
                        Add(cmd, "COMPRESSION", MySqlDbType.String, ArchiverDataStorage.DeclaredName(compression));
                        Add(cmd, "ENCRYPTION", MySqlDbType.String, ArchiverDataStorage.DeclaredName(encryption));
                        Add(cmd, "LOCATIONID", MySqlDbType.String, data.locationid);
                        Add(cmd, "NAME", MySqlDbType.VarChar, fileName);
                        Add(cmd, "LOCATION", MySqlDbType.VarChar, data.location);
                        Add(cmd, "LOCATIONTYPE", MySqlDbType.String, data.locationtype);
                        Add(cmd, "DATECREATED", MySqlDbType.DateTime, data.datecreated);
                        Add(cmd, "DATEMODIFIED", MySqlDbType.DateTime, data.datemodified);
                        Add(cmd, "USERGUID", MySqlDbType.String, data.userGuid);
                        Add(cmd, "MANAGERGUID", MySqlDbType.String, data.managerGuid);
                        Out(cmd, "DATAID", MySqlDbType.Int64);
                        Out(cmd, "DATASTORAGEID", MySqlDbType.Int64);
                        Out(cmd, "DATASOURCELOCATIONID", MySqlDbType.Int64);
                        Out(cmd, "ERRORCODE", MySqlDbType.Int32);
                        cmd.ExecuteNonQuery();

                        int err = Convert.ToInt32(cmd.Parameters[Config.VariablePrefix + "ERRORCODE"].Value);
                        if (err < 0)
                            throw new Exception("Failed to store data location information");
                        reused = (err == 1);
                        dataId = Convert.ToInt64(cmd.Parameters[Config.VariablePrefix + "DATAID"].Value);

                        // Files are shared by content id and encryption id, so an existing file is
                        // not written again.
                        string fileNameDest = CreateFilePath(connectionString, data.contentid, encId);
                        if (!File.Exists(fileNameDest))
                        {
                            sizeStored = Compress(localPath, fileNameDest, compression);
                            Log.Write("Size stored for " + fileNameDest + ": " + sizeStored);
                        }

                        cmd = new MySqlCommand("AlbeNix_Archiver_DataStorage_SetChecksum", conn, trans);
                        cmd.CommandType = CommandType.StoredProcedure;
                        Add(cmd, "CID", MySqlDbType.String, data.contentid);
                        Add(cmd, "ENID", MySqlDbType.String, encId);
                        Add(cmd, "CHECKSUM", MySqlDbType.Int32, Checksum(fileNameDest));
                        Out(cmd, "ERRORCODE", MySqlDbType.Int32);
                        cmd.ExecuteNonQuery();
                        if (Convert.ToInt32(cmd.Parameters[Config.VariablePrefix + "ERRORCODE"].Value) < 0)
                            throw new Exception("Failed to set checksum in database");

                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                }

                if (!ArchiverDataStorage.Exists(xmlData))
                {
                    ArchiverDataStorage ds = new ArchiverDataStorage();
                    ds.compressionMethod = compression;
                    ds.encryptionMethod = encryption;
                    ds.dataId = dataId;
                    xmlData.DocumentElement.AppendChild(xmlData.ImportNode(XMLExImp.ToNode(typeof(ArchiverDataStorage), ds), true));
                }
                return reused ? DataStorageResult.DATA_STORAGE_FOLDERALREADYEXISTS : DataStorageResult.DATA_STORAGE_OK;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex);
                return DataStorageResult.DATA_STORAGE_ERROR;
            }
        }

        /// <summary>A stable checksum of the stored file (the first four bytes of its MD5).</summary>
        private static int Checksum(string filePath)
        {
            using (FileStream fs = File.OpenRead(filePath))
                return BitConverter.ToInt32(System.Security.Cryptography.MD5.Create().ComputeHash(fs), 0);
        }

        private static void Add(MySqlCommand cmd, string name, MySqlDbType type, object value)
        {
            cmd.Parameters.Add(Config.VariablePrefix + name, type).Value = value;
        }

        private static void Out(MySqlCommand cmd, string name, MySqlDbType type)
        {
            cmd.Parameters.Add(Config.VariablePrefix + name, type).Direction = ParameterDirection.Output;
        }

        public bool QueryData(string connectionString, string contentId, string encryptionId, string dataFileName, out CompressionMethod compressionMethod, out EncryptionMethod encryptionMethod)
        {
            compressionMethod = CompressionMethod.NONE;
            encryptionMethod = EncryptionMethod.NONE;
            try
            {
                contentId = contentId.Trim();
                encryptionId = encryptionId.Trim();
                DataSet ds;
                if (!Query(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), SProc("AlbeNix.Archiver.DataStorage.GetData",
                        Var("@CID", contentId, XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 47),
                        Var("@ENID", encryptionId, XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 32))), out ds))
                    throw new Exception("Failed to read data from database");
                using (ds)
                {
                    if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                        throw new Exception("Failed to read data (No data row returned)");
                    DataRow row = ds.Tables[0].Rows[0];
                    compressionMethod = (CompressionMethod)Enum.Parse(typeof(CompressionMethod), row["compressionMethodID"].ToString().Trim());
                    encryptionMethod = (EncryptionMethod)Enum.Parse(typeof(EncryptionMethod), row["encryptionMethodID"].ToString().Trim());
                }
                string filePath = CreateFileFolderPath(connectionString, contentId, encryptionId);
                if (!File.Exists(filePath))
                    throw new Exception(string.Format("Data file not found '{0}'.", filePath));
                using (FileStream src = File.OpenRead(filePath))
                using (FileStream dst = new FileStream(dataFileName, FileMode.Create, FileAccess.Write))
                    Decompress(src, dst, compressionMethod);
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
                return false;
            }
        }

        public bool DeleteData(string connectionString, string contentId, string locationId, string encryptionId, out long sizeDeleted)
        {
            sizeDeleted = 0;
            try
            {
                contentId = contentId.Trim();
                encryptionId = encryptionId.Trim();
                XmlDocument output;
                if ((Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), SProc("AlbeNix.Archiver.DataStorage.RemoveData",
                        Var("@CID", contentId, XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 47),
                        Var("@LID", locationId, XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 47),
                        Var("@ENID", encryptionId, XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 32),
                        Var("@REMOVEFILE", "0", XmlVariableTypeEnum.Bit, XmlVariableDirectionEnum.OUT, 1),
                        Var("@ERRORCODE", "0", XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.OUT, 4))), out output) & DataStorageResult.DATA_STORAGE_OK) == 0)
                    return false;
                ReturnParameters ret = new ReturnParameters(output);
                if (Convert.ToInt32(ret.GetParameter("@ERRORCODE").VALUE) < 0)
                    return false;

                // The file goes only with the last location that refers to it.
                string filePath = CreateFileFolderPath(connectionString, contentId, encryptionId);
                if (ret.GetParameter("@REMOVEFILE").VALUE == "1" && File.Exists(filePath))
                {
                    FileInfo fi = new FileInfo(filePath);
                    sizeDeleted = fi.Length;
                    StringUtils.DeleteFileAndEmptyParentDirs(fi);
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
                return false;
            }
        }

        public bool VerifyIntegrity(string connectionString, string contentId, string encryptionId)
        {
            try
            {
                string filePath = CreateFileFolderPath(connectionString, contentId.Trim(), encryptionId.Trim());
                if (!File.Exists(filePath))
                    throw new Exception(string.Format("Data file not found '{0}'.", filePath));
                XmlDocument output;
                if ((Store(connectionString, XMLExImp.ToDocument(typeof(ArchiverSProc), SProc("AlbeNix.Archiver.DataStorage.VerifyIntegrity.File",
                        Var("@CID", contentId.Trim(), XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 47),
                        Var("@ENID", encryptionId.Trim(), XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.IN, 32),
                        Var("@CHECKSUM", Checksum(filePath).ToString(), XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.IN, 4),
                        Var("@ISVALID", "0", XmlVariableTypeEnum.Bit, XmlVariableDirectionEnum.OUT, 1),
                        Var("@ERRORCODE", "0", XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.OUT, 4))), out output) & DataStorageResult.DATA_STORAGE_OK) == 0)
                    throw new Exception("Failed to check data integrity");
                ReturnParameters ret = new ReturnParameters(output);
                return Convert.ToInt32(ret.GetParameter("@ERRORCODE").VALUE) >= 0 && ret.GetParameter("@ISVALID").VALUE == "1";
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_QUERYING_DB, ex);
            }
            return false;
        }

        /// <summary>The file of a content id, its folders created.</summary>
        public string CreateFilePath(string connectionString, string contentid, string encryptionId)
        {
            return Path.Combine(CreateDataFolderPath(connectionString, contentid, encryptionId), string.Format("{0}-{1}.dat", contentid, encryptionId));
        }

        public string CreateFileFolderPath(string connectionString, string contentId, string encryptionId)
        {
            return CreateFilePath(connectionString, contentId, encryptionId);
        }

        /// <summary>
        /// The folder under the vault root: the content id in 3-character levels, the last six
        /// characters left out.
        /// </summary>
        public string CreateDataFolderPath(string connectionString, string contentId, string encryptionId)
        {
            string path = GetFolder(connectionString);
            for (int i = 0; i < contentId.Length - 6; i += 3)
                path = Path.Combine(path, contentId.Substring(i, 3));
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }

        #endregion

        #region Scripts and stored procedures

        private static ArchiverSProc SProc(string name, params ArchiverSProc.Variable[] vars)
        {
            ArchiverSProc sproc = new ArchiverSProc();
            sproc.component = Config.DriverName;
            sproc.date = DateTime.Now;
            sproc.COMMAND.type = XmlCommandTypeEnum.SProc;
            sproc.COMMAND.name = name;
            sproc.COMMAND.VARIABLE = vars;
            return sproc;
        }

        private static ArchiverSProc.Variable Var(string name, string value, XmlVariableTypeEnum type, XmlVariableDirectionEnum direction, int length)
        {
            return new ArchiverSProc.Variable(name, length, XmlValueEncodingTypeEnum.Text, value, type, direction);
        }

        public DataStorageResult Store(string connectionString, XmlDocument xmlData)
        {
            XmlDocument xmlOutput;
            return Store(connectionString, xmlData, out xmlOutput);
        }

        /// <summary>
        /// Runs the install scripts and then the stored procedures of the document; the output
        /// parameters come back as ReturnParameters.
        /// </summary>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            if (State != DriverState.INITIALIZED)
                throw new Exception("Driver uninitialized. Please call Load method.");
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_UNKNOWN;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(GetDBConnectionString(connectionString)))
                {
                    conn.Open();
                    if (DataStorageScript.Exists(xmlData))
                        ret = StoreDataScript(connectionString, conn, xmlData);
                    if (ArchiverSProc.Exists(xmlData))
                    {
                        MySqlTransaction trans = conn.BeginTransaction();
                        foreach (ArchiverSProc sproc in ArchiverSProc.LoadAllFromXml(xmlData))
                        {
                            MySqlCommand cmd = PrepareSProcSqlCommand(conn, trans, sproc.COMMAND);
                            cmd.ExecuteNonQuery();
                            List<ReturnParameters.Parameter> pars = new List<ReturnParameters.Parameter>();
                            foreach (MySqlParameter p in cmd.Parameters)
                            {
                                if (p.Direction == ParameterDirection.Input)
                                    continue;
                                ReturnParameters.Parameter rp = new ReturnParameters.Parameter();
                                rp.name = Config.PrefixUsedInCode + p.ParameterName.Substring(Config.VariablePrefix.Length);
                                rp.length = p.Size;
                                rp.VALUE = p.Value is bool ? ((bool)p.Value ? "1" : "0") : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                                pars.Add(rp);
                            }
                            ReturnParameters xml = new ReturnParameters();
                            xml.sprocname = sproc.COMMAND.name;
                            xml.date = DateTime.Now;
                            xml.PARAMETER = pars.ToArray();
                            if (xmlOutput == null)
                                xmlOutput = XMLExImp.ToDocument(typeof(ReturnParameters), xml);
                            else
                                xmlOutput.DocumentElement.AppendChild(xmlOutput.ImportNode(XMLExImp.ToNode(typeof(ReturnParameters), xml), true));
                        }
                        trans.Commit();
                        ret = DataStorageResult.DATA_STORAGE_OK;
                    }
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
        /// An object that exists is kept (replace 0) or dropped and created again; a failing
        /// statement is logged and reported, and the others still run.
        /// </summary>
        private DataStorageResult StoreDataScript(string connectionString, MySqlConnection conn, XmlDocument xmlData)
        {
            DataStorageResult ret = DataStorageResult.DATA_STORAGE_OK;
            string log = Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysqlfs_mdb_script.txt");
            foreach (DataStorageScript script in DataStorageScript.LoadAllFromXml(xmlData))
            {
                bool exists = ExistsInDB(conn, script.objectname);
                if (exists && script.replace == 0)
                    continue;
                foreach (string sql in script.SCRIPT_LIST)
                {
                    try
                    {
                        if (exists)
                            new MySqlCommand(string.Format("DROP {0} {1}", script.type == XmlScriptObjectTypeEnum.Table ? "TABLE" :
                                script.type == XmlScriptObjectTypeEnum.Function ? "FUNCTION" : "PROCEDURE", script.objectname), conn).ExecuteNonQuery();
                        exists = false;
                        new MySqlCommand(sql, conn).ExecuteNonQuery();
                        File.AppendAllText(log, string.Format("--------------------------\r\n{0}\r\nRESULT: SUCCESS\r\n", sql));
                    }
                    catch (Exception ex)
                    {
                        File.AppendAllText(log, string.Format("--------------------------\r\n{0}\r\nRESULT: !!!FAILED\r\nEXCEPTION:{1}\r\n", sql, ex.Message));
                        ErrorReporting.Report(ErrorCodeEnum.ERROR_CODE_RUNNING_SQL_SCRIPT, ex, sql);
                        ret = DataStorageResult.DATA_STORAGE_ERROR;
                    }
                }
            }
            return ret;
        }

        private static bool ExistsInDB(MySqlConnection conn, string objectName)
        {
            using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM (SELECT TABLE_NAME AS n FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE() " +
                "UNION ALL SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()) o WHERE LOWER(o.n) = LOWER(@name)", conn))
            {
                cmd.Parameters.AddWithValue("@name", (objectName ?? "").Trim('`'));
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
        {
            ds = null;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(GetDBConnectionString(connectionString)))
                {
                    conn.Open();
                    MySqlCommand cmd = null;
                    if (DataStorageScript.Exists(xmlData))
                        cmd = new MySqlCommand(new DataStorageScript(xmlData).SCRIPT, conn);
                    if (ArchiverSProc.Exists(xmlData))
                        cmd = PrepareSProcSqlCommand(conn, null, ArchiverSProc.LoadFromXml(xmlData).COMMAND);
                    if (cmd != null)
                    {
                        ds = new DataSet();
                        new MySqlDataAdapter(cmd).Fill(ds);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                ds = null;
            }
            return ds != null;
        }

        private static MySqlCommand PrepareSProcSqlCommand(MySqlConnection conn, MySqlTransaction trans, ArchiverSProc.Command command)
        {
            MySqlCommand cmd = new MySqlCommand(command.name.Trim().Trim("[]".ToCharArray()).Replace(".", "_"), conn, trans);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandTimeout = 300;
            foreach (ArchiverSProc.Variable var in command.VARIABLE ?? new ArchiverSProc.Variable[0])
            {
                MySqlParameter p = new MySqlParameter();
                p.ParameterName = Config.VariablePrefix + var.name.TrimStart('@');
                string v = var.VALUE;
                switch (var.type)
                {
                    case XmlVariableTypeEnum.Bit:
                        p.MySqlDbType = MySqlDbType.Bit;
                        p.Value = !(v == null || v == "0" || v.Equals("false", StringComparison.OrdinalIgnoreCase));
                        break;
                    case XmlVariableTypeEnum.Int:
                        p.MySqlDbType = MySqlDbType.Int32;
                        p.Value = Convert.ToInt32(v);
                        break;
                    case XmlVariableTypeEnum.BigInt:
                        p.MySqlDbType = MySqlDbType.Int64;
                        p.Value = Convert.ToInt64(v);
                        break;
                    case XmlVariableTypeEnum.DateTime:
                        p.MySqlDbType = MySqlDbType.DateTime;
                        p.Value = DateTime.ParseExact(v, "s", CultureInfo.InvariantCulture);
                        break;
                    default:
                        p.MySqlDbType = MySqlDbType.VarChar;
                        p.Value = (var.length > 0 && v != null && v.Length > var.length) ? v.Substring(0, var.length) : v;
                        break;
                }
                if (var.direction != XmlVariableDirectionEnum.Input)
                {
                    p.Direction = var.direction == XmlVariableDirectionEnum.Output ? ParameterDirection.Output : ParameterDirection.InputOutput;
                    p.Size = var.length;
                }
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        #endregion

        #region Data vaults

        public bool Test(string connectionString, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                using (MySqlConnection conn = new MySqlConnection(GetDBConnectionString(connectionString)))
                    conn.Open();
                if (!Directory.Exists(GetFolder(connectionString)))
                    throw new Exception(string.Format("Folder '{0}' does not exist.", GetFolder(connectionString)));
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                errorMessage = ex.Message;
            }
            return false;
        }

        public bool Connect(string language, string connectionString, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
        {
            errorMessage = "";
            paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.NONE;
            using (MySqlConnection conn = new MySqlConnection(GetDBConnectionString(connectionString) + "Connection Timeout=5;"))
            {
                try
                {
                    conn.Open();
                    return true;
                }
                catch (MySqlException ex)
                {
                    errorMessage = ex.Message;
                    // 1045: access denied, 1049: unknown database; anything else is the server.
                    if (ex.Number == 1045)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.Username;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", DriverName);
                    }
                    else if (ex.Number == 1049)
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.DatabaseName;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", DriverName);
                    }
                    else
                    {
                        paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.DatabaseServer;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", DriverName);
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Creates the database if it is missing, installs the scripts, and creates the folder.
        /// </summary>
        public bool CreateDataVault(Dictionary<string, object> dataVaultParameterValues, out string connectionString, out string errorMessage)
        {
            errorMessage = "";
            connectionString = "";
            try
            {
                string dbName = dataVaultParameterValues["DB"].ToString();
                if (!Regex.IsMatch(dbName, @"^\w+\z"))
                    throw new Exception("Invalid database name!");
                using (MySqlConnection conn = new MySqlConnection(MasterConnectionString(dataVaultParameterValues["SERVER"].ToString(),
                    dataVaultParameterValues["USER"].ToString(), dataVaultParameterValues["PASSWORD"].ToString())))
                {
                    conn.Open();
                    MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.SCHEMATA WHERE SCHEMA_NAME = @db", conn);
                    cmd.Parameters.AddWithValue("@db", dbName);
                    if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                        new MySqlCommand(string.Format("CREATE DATABASE `{0}` CHARACTER SET utf8mb4", dbName), conn).ExecuteNonQuery();
                }
                string folder = dataVaultParameterValues["FOLDER"].ToString();
                if (!Directory.Exists(folder))
                    Directory.CreateDirectory(folder);
                if (!CreateConnectionString(dataVaultParameterValues, out connectionString))
                    throw new Exception("Error creating connection string!");
                if (State != DriverState.INITIALIZED)
                    _State = DriverState.INITIALIZED;
                return (Store(connectionString, Install.GetXmlLoadData()) & DataStorageResult.DATA_STORAGE_OK) != 0;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>Drops the database; the folder and its files stay.</summary>
        public bool RemoveDataVault(int dataVaultId, string connectionString, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                string dbName = Value(connectionString, "database");
                if (!Regex.IsMatch(dbName, @"^\w+\z"))
                    throw new Exception("Invalid database name!");
                using (MySqlConnection conn = new MySqlConnection(MasterConnectionString(Value(connectionString, "server"),
                    Value(connectionString, "uid"), Value(connectionString, "password"))))
                {
                    conn.Open();
                    new MySqlCommand(string.Format("DROP DATABASE IF EXISTS `{0}`", dbName), conn).ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                errorMessage = ex.Message;
                return false;
            }
        }

        #endregion
    }
}
