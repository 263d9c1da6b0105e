/*
 * Implements an archive storage driver on SQL Server: it creates and removes the database behind a
 * data vault, runs scripts and stored procedures described in XML documents, and stores or
 * restores files as numbered chunks. Load must run first, because Store and StoreData throw while
 * the instance is not Loaded, and CreateDataVault, QueryData, DeleteData and VerifyIntegrity all
 * reach the database through Store. StoreData registers a location with one stored procedure and
 * then writes the file chunk by chunk inside a single transaction, compressing each chunk on its
 * own. QueryData asks for the chunk count and rebuilds the file by reading, decompressing and
 * appending each chunk in turn. Connection strings use the form "Data Source=..;Initial
 * Catalog=..;uid=..;pwd=..", and several helpers split them by field position, so that order is a
 * rule for every string passed in.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Data.Storage;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using System.Text.RegularExpressions;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// Acts both as the storage driver and as a configurable component: the component members
    /// describe which connection parameters it needs (server, database, user, password, no folder),
    /// and the driver members do the database work. Most public methods catch their own exceptions,
    /// report them through ErrorReporting and signal failure with a false or Failed result instead
    /// of throwing.
    /// </summary>
    public class Driver
        : IDataStorageDriver, IComponent
    {
        #region Private Members

        /// <summary>
        /// Starts as Unloaded and becomes Loaded in Load; Store and StoreData throw while it holds
        /// any other value. The field belongs to each instance, so an instance other than Default
        /// needs its own Load call before it can store anything.
        /// </summary>
        private DriverState _State = DriverState.Unloaded;
        #endregion

        /// <summary>
        /// Shared ready-made instance; its load state is shared by every caller that uses Default.
        /// </summary>
        public static Driver Default = new Driver();

        #region Private Methods

        private static string GetEncryptionID(CompressionMethod compression, EncryptionMethod encryption)
        {
            return Utils.MD5.hash(ArchiverDataStorage.DeclaredName(compression) + ArchiverDataStorage.DeclaredName(encryption));
        }

        /// <summary>
        /// Works on one chunk at a time in StoreData; CompressionMethod.None and any value without
        /// a case of its own fall through to default and return the input array itself.
        /// </summary>
        private static byte[] Compress(byte[] data, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZip: return Utils.GZipCompressor.Compress(data);
                // Decompress has a matching GZipSharpZipLib case.
                case CompressionMethod.GZipSharpZipLib: return Utils.GZipSharpZipLibCompressor.Compress(data);
                case CompressionMethod.None:
                default: return data;
            }
        }

        /// <summary>
        /// Must be given the method read back from the stored row, because every chunk was
        /// compressed on its own; QueryData calls it before Decrypt, the reverse of StoreData,
        /// which compresses and then encrypts.
        /// </summary>
        private static byte[] Decompress(byte[] data, CompressionMethod compression)
        {
            switch (compression)
            {
                case CompressionMethod.GZip: return Utils.GZipCompressor.Decompress(data);
                case CompressionMethod.GZipSharpZipLib: return Utils.GZipSharpZipLibCompressor.Decompress(data);
                case CompressionMethod.None:
                default: return data;
            }
        }

        private static byte[] Encrypt(byte[] data, EncryptionMethod encryption)
        {
            switch (encryption)
            {
                case EncryptionMethod.None: return data;
                default: return data;
            }
        }

        private static byte[] Decrypt(byte[] data, EncryptionMethod encryption)
        {
            switch (encryption)
            {
                case EncryptionMethod.None: return data;
                default: return data;
            }
        }
        
        public string CreateFilePath(string connectionString, string contentid, string encryptionId)
        {
            return "";
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Read-only view of the load state that Load sets.
        /// </summary>
        public DriverState State { get { return _State; } }

        /// <summary>
        /// Fixed identifier of this driver component.
        /// </summary>
        public string Name { get { return "AlbeNix.Archiver.Data.Storage.MSSQL"; } }

        /// <summary>
        /// Short tag passed to every parameter object this class creates and used as the format
        /// argument of the localized error messages in Connect.
        /// </summary>
        private string DriverName { get { return "SQL"; } }

        // internationalization
        public string Description(string language)
        {
            // Looks up the resource text DRIVER_DESCRIPTION in the culture that ResourceUtils
            // picks for the language code.
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
        }

        // DB Driver Parameters
        public Parameters GetDataVaultParametersW(string language)
        {
            // initialize parameters
            Parameters dataStorageDriverParameters = new Parameters();

            // Returns fresh, empty parameter objects for server, database, user and password, one
            // per property of Parameters, for a caller to fill in when a vault is set up.
            dataStorageDriverParameters.DatabaseServer = new DatabaseServerParameter(DriverName);

            dataStorageDriverParameters.DatabaseName = new DatabaseNameParameter(DriverName);
            dataStorageDriverParameters.Username = new UsernameParameter(DriverName);
            dataStorageDriverParameters.Password = new PasswordParameter(DriverName);

            return dataStorageDriverParameters;
        }

        public Parameters GetConnectionStringParametersW(string connectionString)
        {
            // Reads server, database and user back out of a connection string with regular
            // expressions, so unlike the positional helpers it does not depend on field order.
            // Fields that do not match keep the empty value of a fresh parameter object.
            Parameters connStrParams = new Parameters();
            try
            {
                Match regEx = null;
                DatabaseServerParameter dbServerParam = new DatabaseServerParameter(DriverName);
                // The lazy group stops at the first ';', so the server is found only when a ';'
                // follows it; "Data Source=S;Initial Catalog=D" yields "S".
                regEx = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (regEx.Success) { dbServerParam.ParameterValue = regEx.Groups[1].Value; }

                DatabaseNameParameter dbNameParam = new DatabaseNameParameter(DriverName);
                // Only word characters are captured, so a catalog name is read up to the first
                // character outside letters, digits and underscore.
                regEx = Regex.Match(connectionString, @"Initial Catalog=(\w+);?");
                if (regEx.Success) { dbNameParam.ParameterValue = regEx.Groups[1].Value; }

                UsernameParameter usernameParam = new UsernameParameter(DriverName);
                // Accepts either key spelling; group 1 holds the key and group 2 the user name,
                // which is why Groups[2] is read.
                regEx = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (regEx.Success) { usernameParam.ParameterValue = regEx.Groups[2].Value; }

                // The password is never read from the string, so the returned password parameter
                // carries no value.
                PasswordParameter passwordParam = new PasswordParameter(DriverName);

                connStrParams.DatabaseServer = dbServerParam;

                connStrParams.DatabaseName = dbNameParam;
                connStrParams.Username = usernameParam;
                connStrParams.Password = passwordParam;

            }
            catch (Exception e)
            {
                // On an exception the method still returns the object, with whichever properties
                // were set before the failure.
                ErrorReporting.Report(e);
            }

            return connStrParams;
        }

        /// <summary>
        /// Same four empty parameters as GetDataVaultParametersW, in the order server, database,
        /// user, password, but as a list of the common parameter interface.
        /// </summary>
        public List<IComponentParameter> GetDataVaultParameters(string language)
        {
            // initialize parameters
            List<IComponentParameter> dataStorageDriverParameters = new List<IComponentParameter>();

            dataStorageDriverParameters.Add(new DatabaseServerParameter(DriverName));

            dataStorageDriverParameters.Add(new DatabaseNameParameter(DriverName));
            dataStorageDriverParameters.Add(new UsernameParameter(DriverName));
            dataStorageDriverParameters.Add(new PasswordParameter(DriverName));

            return dataStorageDriverParameters;
        }

        /// <summary>
        /// Returns the text between "name=" and the next separator, matching the name without
        /// regard to case and using its first occurrence. Example: name "Initial Catalog" in
        /// "Initial Catalog=Foo;uid=x" gives "Foo". On an exception it reports the error and
        /// returns null.
        /// </summary>
        public string GetParameterValueFromConnectionString(string parameterName, string connectionString, string separator)
        {
            string parameterValue = null;
            try
            {
                // valueBegin lands on the character right after the name, which is expected to be
                // '='. For "Initial Catalog=Foo;uid=x", IndexOf gives 0 and the name length 15, so
                // valueBegin is 15.
                int valueBegin = connectionString.IndexOf(parameterName, 0, StringComparison.InvariantCultureIgnoreCase) + parameterName.Length;
                if (valueBegin != -1)
                {
                    int valueLength = 0;
                    int valueEnd = connectionString.IndexOf(separator, valueBegin, StringComparison.InvariantCultureIgnoreCase);

                    if (valueEnd == -1)
                    {
                        // Without a separator the value runs to the end of the string: for
                        // "database=Foo", valueBegin is 8 and the length is 12 - 8 - 1 = 3.
                        valueLength = connectionString.Length - valueBegin - 1;
                    }
                    else
                    {
                        // The extra minus one leaves out the '=' at valueBegin; in the first
                        // example the ';' is at 19, so the length is 19 - 15 - 1 = 3.
                        valueLength = valueEnd - valueBegin - 1;
                    }

                    // Starting one past valueBegin skips the '='; Substring(16, 3) on the first
                    // example gives "Foo".
                    parameterValue = connectionString.Substring(valueBegin + 1, valueLength);
                }
            }
            catch (Exception e)
            {
                // Any exception, a null connection string included, ends here and the method
                // returns null.
                ErrorReporting.Report(e, "Error extracting paramater name from Connection String.");
            }

            return parameterValue;
        }

        /// <summary>
        /// Drops the vault database by running the embedded DBDelete.sql script over a connection
        /// to master, logging each step to ppa_mdb_delete_datavault.txt in the configured log
        /// folder. It returns false if the master string cannot be built, if any script batch
        /// fails, or on any other exception, in which case errorMessage holds the exception text.
        /// </summary>
        public bool RemoveDataVault(int dataVaultId, string connectionString, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool success = true;

            SqlConnection conn = null;
            SqlConnection connSys = null;
            SqlCommand command = null;
            try
            {
                // Writes a separator line so that each removal attempt is easy to tell apart in
                // the shared log file.
                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("--------------------------\r\n"));

                //Create master connection string..
                string masterConnectionString = "";
                // The database cannot be dropped over a connection that has it open as the current
                // catalog, so the work runs against master with the same server and login.
                if (CreateMasterConnectionString(connectionString, out masterConnectionString))
                {
                    // Values of pwd or Password, in any case, are replaced with asterisks before
                    // the string reaches the log file.
                    System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("masterConnectionString:{0}\r\n", Regex.Replace(masterConnectionString, @"(pwd|Password)=[^;]*", "$1=*****", RegexOptions.IgnoreCase)));
                    using (conn = new SqlConnection(masterConnectionString))
                    {
                        if (conn.State != ConnectionState.Open) { conn.Open(); }

                        //-------------------------------------------
                        //Database exists?
                        bool? dbExist = null;
                        // The vault string may name its database with either "Initial Catalog" or
                        // "database"; whichever key is present selects how the name is looked up.
                        string dbName = GetParameterValueFromConnectionString(connectionString.IndexOf("Initial Catalog", StringComparison.InvariantCultureIgnoreCase) >= 0 ? "Initial Catalog" : "database", connectionString, ";");
                        // The name is later pasted into the script text in place of %DBNAME%, so
                        // only names made of word characters get past this check; null, empty or
                        // names with spaces or brackets throw.
                        if (dbName == null || !Regex.IsMatch(dbName, @"^\w+$"))
                        {
                            throw new Exception("Invalid database name!");
                        }

                        using (command = new SqlCommand())
                        {
                            command.Connection = conn;
                            command.CommandType = CommandType.Text;
                            // The name is passed as a parameter, so it is never pasted into this
                            // lookup's SQL text.
                            command.CommandText = new StringBuilder().Append("SELECT NAME FROM SYSDATABASES WHERE UPPER(NAME) = @dbname").ToString();
                            SqlParameter param = new SqlParameter("@dbname", SqlDbType.NVarChar, 40);
                            param.Direction = ParameterDirection.Input;
                            param.Value = dbName;
                            command.Parameters.Add(param);
                            using (SqlDataReader dataReader = command.ExecuteReader())
                            {
                                dbExist = new bool?(dataReader.HasRows);
                            }
                        }
                        if (!dbExist.HasValue)
                        {
                            throw new Exception("Error getting information about db existance!");
                        }

                        //Delete database / objects.
                        System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), string.Format("deleting database\r\n"));

                        //-------------------------------------------
                        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.DBDelete.sql");
                        // Loads the drop script embedded in this assembly under the given manifest
                        // resource name.
                        StreamReader reader = new StreamReader(stream);

                        // Each batch must be separated by a line holding only GO with CRLF line
                        // endings on both sides; the separators become '|' and the text is split
                        // there, so the script must not contain '|' itself.
                        string[] sqlCommandsCreateDB = reader.ReadToEnd().Replace("%DBNAME%", dbName).Replace("\r\nGO\r\n", "|").Split("|".ToCharArray());

                        foreach (string sqlCommand in sqlCommandsCreateDB)
                        {
                            // Consecutive separators or a separator at either end produce empty
                            // pieces, which are skipped.
                            if (sqlCommand.Length > 0)
                            {
                                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), "running:" + sqlCommand + "\r\n");
                                try
                                {
                                    // A failing batch is logged and marks the removal as failed,
                                    // but the loop goes on with the remaining batches.
                                    command = new SqlCommand(sqlCommand, conn);
                                    command.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    success = false;
                                    System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), "!!!ERROR:" + ex.Message + "\r\n");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No master connection string could be built, so nothing was run and the
                    // removal counts as failed.
                    success = false;
                }

                // success is true only when every batch that ran completed without an exception.
                if (success == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Reached for connection failures, a bad database name, a missing resource or a
                // log write failure; the exception text goes to errorMessage and the major error
                // is logged.
                ErrorReporting.Report(e);
                errorMessage = e.Message;
                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_delete_datavault.txt"), "!!!MAJOR ERROR:" + e.Message + "\r\n");
                return false;
            }
            finally
            {
                // Disposes the last command created in the batch loop.
                if (command != null)
                    command.Dispose();

                if (connSys != null)
                {
                    if (connSys.State == System.Data.ConnectionState.Open) { connSys.Close(); }
                    connSys.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates the vault database from the embedded DBCreate.sql when it does not exist yet,
        /// then builds the vault connection string and runs the install instructions from
        /// Install.GetXmlLoadData against it through Store. The dictionary must hold the keys
        /// SERVER, DB, USER and PASSWORD; a missing key throws and the method returns false with
        /// the exception text in errorMessage.
        /// </summary>
        public bool CreateDataVault(Dictionary<string, object> dataVaultParameterValues, out string connectionString, out string errorMessage)
        {
            errorMessage = String.Empty;
            connectionString = String.Empty;
            bool success = true;

            SqlConnection conn = null;
            SqlConnection connSys = null;
            SqlCommand command = null;

            try
            {
                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("--------------------------\r\n"));

                string masterConnectionString = "";
                // Builds a string for the master database with the same server and credentials,
                // because the vault database may not exist yet.
                if (!CreateMasterConnectionString(dataVaultParameterValues, out masterConnectionString))
                {
                    throw new Exception("Error creating master connection string!");
                }

                using (conn = new SqlConnection(masterConnectionString))
                {
                    if (conn.State != ConnectionState.Open) { conn.Open(); }
                    
                    // The DB value is written to the log before it is validated, so rejected names
                    // still appear there.
                    string dbName = dataVaultParameterValues["DB"].ToString();
                    System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("dbname:{0}\r\n", dbName));
                    // The name is pasted into the script text in place of %DBNAME%, so only word
                    // characters are accepted; "Archive_01" passes, "Archive 01" or "a;b" throws.
                    if (!Regex.IsMatch(dbName, @"^\w+$"))
                    {
                        throw new Exception("Invalid database name!");
                    }

                    //-------------------------------------------
                    //Database exists?
                    bool? dbExist = null;
                    // Checks whether the database already exists; the name is sent as a parameter
                    // rather than pasted into the query.
                    using (command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandType = CommandType.Text;
                        command.CommandText = new StringBuilder().Append("SELECT NAME FROM SYSDATABASES WHERE UPPER(NAME) = @dbname").ToString();
                        SqlParameter param = new SqlParameter("@dbname", SqlDbType.NVarChar, 40);
                        param.Direction = ParameterDirection.Input;
                        param.Value = dbName;
                        command.Parameters.Add(param);
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            dbExist = new bool?(dataReader.HasRows);
                        }
                    }
                    if (!dbExist.HasValue)
                    {
                        throw new Exception("Error getting information about db existance!");
                    }

                    //-------------------------------------------
                    if (dbExist != true)
                    {
                        //Create database / objects.
                        System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("creating database\r\n"));
                        // Runs the create script only when the lookup found no row; an existing
                        // database is kept as it is, and the install instructions below still run
                        // against it.
                        using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.DBCreate.sql"))
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // Same batch rule as the drop script: batches are split on CRLF GO
                            // CRLF and must not contain '|'.
                            string[] sqlCommandsCreateDB = reader.ReadToEnd().Replace("%DBNAME%", dbName).Replace("\r\nGO\r\n", "|").Split("|".ToCharArray());

                            foreach (string sqlCommand in sqlCommandsCreateDB)
                            {
                                if (sqlCommand.Length > 0)
                                {
                                    System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("running:{0}\r\n", sqlCommand));
                                    try
                                    {
                                        // Each batch gets its own command, disposed right after it
                                        // runs; a failure is logged, marks the creation as failed
                                        // and the next batch still runs.
                                        using (SqlCommand cmd = new SqlCommand(sqlCommand, conn))
                                        {
                                            cmd.ExecuteNonQuery();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        success = false;
                                        System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("!!!ERROR:{0}\r\n", ex.Message));
                                    }
                                }
                            }                            
                        }
                    }
                }

                // After a failed batch no connection string is returned and the install
                // instructions are not run; errorMessage stays empty in this case.
                if (!success)
                {
                    return false;
                }
                
                // The returned string carries the vault database name and ends with ';', the form
                // that the positional helpers and Connect expect.
                if (!CreateConnectionString(dataVaultParameterValues, out connectionString))
                {
                    throw new Exception("Error creating connection string!");
                }

                // Store throws when the driver is not Loaded, which lands in the catch below, so
                // Load must come before this call. Any result whose bits include those of
                // Succeeded counts as success.
                if (((int)Store(connectionString, Install.GetXmlLoadData()) & (int)DataStorageResult.Succeeded) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike RemoveDataVault this catch only logs to the file and does not call
                // ErrorReporting.
                errorMessage = ex.Message;
                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_create_datavault.txt"), string.Format("!!!MAJOR ERROR:{0}\r\n", ex.Message));
                return false;
            }
            finally
            {
                if (command != null)
                    command.Dispose();

                if (connSys != null)
                {
                    if (connSys.State == System.Data.ConnectionState.Open) { connSys.Close(); }
                    connSys.Dispose();
                }
            }
        }

        /// <summary>
        /// Splits strictly by position: field 0 is the server, 1 the database, 2 the user and 3 the
        /// password, each taken as the text after the first '='. "Data Source=S;Initial
        /// Catalog=D;uid=U;pwd=P;" gives S, D, U and P. A string with fewer than four fields
        /// throws, and the values added before that point are returned.
        /// </summary>
        public ParameterValues GetParameterValuesFromConnStr(string connectionString)
        {
            ParameterValues connStrParams = new ParameterValues();
            try
            {
                string[] temp1 = connectionString.Split(';');

                string[] temp = temp1[0].Split('=');
                connStrParams.Add(ParameterTypes.DatabaseServer, temp[1]);

                temp = temp1[1].Split('=');
                connStrParams.Add(ParameterTypes.DatabaseName, temp[1]);

                temp = temp1[2].Split('=');
                connStrParams.Add(ParameterTypes.Username, temp[1]);

                temp = temp1[3].Split('=');
                connStrParams.Add(ParameterTypes.Password, temp[1]);

            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return connStrParams;
        }

        /// <summary>
        /// List form of GetConnectionStringParametersW with the same regular expressions and the
        /// same order server, database, user, password; the password is not read from the string
        /// here either.
        /// </summary>
        public List<IComponentParameter> GetConnectionStringParameters(string connectionString)
        {
            List<IComponentParameter> connStrParams = new List<IComponentParameter>();
            try
            {
                Match regEx = null;
                DatabaseServerParameter dbServerParam = new DatabaseServerParameter(DriverName);
                regEx = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (regEx.Success) { dbServerParam.ParameterValue = regEx.Groups[1].Value; }

                DatabaseNameParameter dbNameParam = new DatabaseNameParameter(DriverName);
                regEx = Regex.Match(connectionString, @"Initial Catalog=(\w+);?");
                if (regEx.Success) { dbNameParam.ParameterValue = regEx.Groups[1].Value; }

                UsernameParameter usernameParam = new UsernameParameter(DriverName);
                regEx = Regex.Match(connectionString, @"(uid|User ID)=(\w+);?");
                if (regEx.Success) { usernameParam.ParameterValue = regEx.Groups[2].Value; }

                PasswordParameter passwordParam = new PasswordParameter(DriverName);

                connStrParams.Add(dbServerParam);

                connStrParams.Add(dbNameParam);
                connStrParams.Add(usernameParam);
                connStrParams.Add(passwordParam);

            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return connStrParams;
        }

        /// <summary>
        /// Rebuilds a vault string from new values while keeping the stored password when the
        /// caller leaves the placeholder password unchanged. The old string is parsed by position,
        /// so it must have at least four fields in the order server, catalog, user, password, each
        /// with an '='.
        /// </summary>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues,
                                           string oldConnectionString,
                                           out string connectionString)
        {
            connectionString = null;
            try
            {
                //Old string.
                string[] split1 = oldConnectionString.Split(';');
                // Each field's value is taken from after its first '=', so the key names
                // themselves are not checked; "Server=S" in first place would be read as the
                // server just the same.
                string[] split2 = split1[0].Split('=');
                string oldServer = split2[1];
                split2 = split1[1].Split('=');
                string oldDB = split2[1];
                split2 = split1[2].Split('=');
                string oldUSER = split2[1];
                split2 = split1[3].Split('=');
                string oldPASSWORD = split2[1];

                //New string.
                string newServer = dataVaultParameterValues["SERVER"].ToString();
                string newDB = dataVaultParameterValues["DB"].ToString();
                string newUSER = dataVaultParameterValues["USER"].ToString();
                string newPASSWORD = dataVaultParameterValues["PASSWORD"].ToString();

                //If old == new && password == default, then set the password = old.
                if (oldServer.ToUpper() == newServer.ToUpper() &&
                   oldDB.ToUpper() == newDB.ToUpper() &&
                   oldUSER.ToUpper() == newUSER.ToUpper() &&
                   newPASSWORD.ToUpper() == Constants.DefaultPassword.ToUpper())
                {
                    // Server, database and user match without regard to case and the new password
                    // equals Constants.DefaultPassword, also without regard to case: the
                    // placeholder is replaced by the stored password so it is not saved as the
                    // real one. If any of the three differ the placeholder is kept as the
                    // password.
                    newPASSWORD = oldPASSWORD;
                }

                // This overload leaves no ';' after the password, unlike the other two overloads.
                connectionString = string.Format("Data Source={0};Initial Catalog={1};uid={2};pwd={3}", newServer, newDB, newUSER, newPASSWORD);
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, "Error creating ConnectionString");
            }
            return false;
        }

        /// <summary>
        /// Builds a vault string from typed parameter values, swapping the placeholder password for
        /// the one in oldValues when it is given. A missing key or a null value throws, which is
        /// reported and gives false with a null string.
        /// </summary>
        public bool CreateConnectionString(ParameterValues dataVaultParameterValues,
                                           ParameterValues oldValues,
                                           out string connectionString,
                                           bool withFolder)
        {
            connectionString = null;
            try
            {
                string newPASSWORD = dataVaultParameterValues[ParameterTypes.Password].ToString();

                //If password == default, then set the password = old.
                if (oldValues != null && newPASSWORD.ToUpperInvariant() == Constants.DefaultPassword.ToUpperInvariant())
                {
                    // Only the password is compared here; unlike the overload above, the server,
                    // database and user are not checked before the old password is reused.
                    newPASSWORD = oldValues[ParameterTypes.Password].ToString();
                }

                // The trailing ';' lets Connect append its timeout setting directly.
                connectionString = string.Format("Data Source={0};Initial Catalog={1};uid={2};pwd={3};",
                                                    dataVaultParameterValues[ParameterTypes.DatabaseServer].ToString(),
                                                    dataVaultParameterValues[ParameterTypes.DatabaseName].ToString(),
                                                    dataVaultParameterValues[ParameterTypes.Username].ToString(),
                                                    newPASSWORD);
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, "Error creating ConnectionString");
            }
            return false;
        }

        /// <summary>
        /// Builds a vault string straight from the dictionary keys SERVER, DB, USER and PASSWORD,
        /// with no password substitution; a missing key throws, is reported and gives false.
        /// </summary>
        public bool CreateConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            connectionString = null;
            try
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};uid={2};pwd={3};",
                                                  dataVaultParameterValues["SERVER"].ToString(),
                                                  dataVaultParameterValues["DB"].ToString(),
                                                  dataVaultParameterValues["USER"].ToString(),
                                                  dataVaultParameterValues["PASSWORD"].ToString());
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, "Error creating ConnectionString");
            }
            return false;
        }

        /// <summary>
        /// Swaps the catalog of a vault string for master by position: "Data Source=S;Initial
        /// Catalog=D;uid=U;pwd=P;" becomes "Data Source=S;Initial Catalog=master;uid=U;pwd=P;".
        /// Fields 0, 2 and 3 are copied as they are, so the user must be third and the password
        /// fourth; fewer than four fields throw, are reported and give false.
        /// </summary>
        public bool CreateMasterConnectionString(string connectionString, out string masterConnectionString)
        {
            masterConnectionString = "";
            try
            {
                string[] split = connectionString.Split(';');
                masterConnectionString = split[0] + ';' + "Initial Catalog=master;" + split[2] + ';' + split[3] + ';';
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, "Error creating master ConnectionString");
            }
            return false;
        }

        /// <summary>
        /// Builds the master string from the dictionary rather than from an existing string; a
        /// missing SERVER, USER or PASSWORD key is reported and gives false with a null string.
        /// </summary>
        public bool CreateMasterConnectionString(Dictionary<string, object> dataVaultParameterValues, out string connectionString)
        {
            connectionString = null;
            try
            {
                connectionString = string.Format("Data Source={0};Initial Catalog={1};uid={2};pwd={3}",
                                                  dataVaultParameterValues["SERVER"].ToString(),
                                                  "master",
                                                  dataVaultParameterValues["USER"].ToString(),
                                                  dataVaultParameterValues["PASSWORD"].ToString());
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e, "Error creating master ConnectionString");
            }
            return false;
        }

        // Load
        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            // Marks the instance as Loaded and, in normal mode, hands back the install
            // instructions so the caller can run them through Store.
            xmlLoadData = null;

            // The registry value defaults to 1 when it is absent, so the instructions are returned
            // unless the setting is present and holds another number; in every other load mode
            // xmlLoadData stays null.
            if (loadMode == ComponentLoadMode.Normal &&
                (Utils.RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1)) == 1)
            {
                xmlLoadData = Install.GetXmlLoadData();
            }

            // Set in every mode, so Load always succeeds and returns true.
            _State = DriverState.Loaded;

            return true;
        }

        /// <summary>
        /// Loads the same way for every drive type; the type takes no part in it.
        /// </summary>
        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            return Load(loadMode, out xmlLoadData);
        }

        // Unload
        public bool Unload()
        {
            _State = DriverState.Loaded;

            return true;
        }

        /// <summary>
        /// Convenience form that drops the output parameters of any stored procedures.
        /// </summary>
        public DataStorageResult Store(string connectionString, XmlDocument xmlData)
        {
            XmlDocument xmlOutput = null;
            return Store(connectionString, xmlData, out xmlOutput);
        }

        // Store
        public DataStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {

            // Runs the instructions found in xmlData: script objects first, then stored
            // procedures. If the document holds both, the stored procedure result replaces the
            // script result, and Unknown is returned when it holds neither.
            xmlOutput = null;

            DataStorageResult result = DataStorageResult.Unknown;

            // This check sits outside the try, so the exception reaches the caller instead of
            // being turned into a Failed result.
            if (_State != DriverState.Loaded)
                throw new Exception("Driver uninitialized. Please call Load method.");
            try
            {
                //run datascript operation
                if (DataStorageScript.Exists(xmlData)) { result = StoreDataScript(connectionString, xmlData); }

                //run sproc operations
                if (ArchiverSProc.Exists(xmlData)) { result = StoreDataSProc(connectionString, xmlData, out xmlOutput); }
            }
            catch (Exception e)
            {
                // Only exceptions thrown while checking or dispatching the instructions end here;
                // the two helpers catch their own failures and return Failed.
                result = DataStorageResult.Failed;
                ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e);
            }

            return result;
        }

        // StoreData
        public DataStorageResult StoreData(string connectionString,
                                             System.Xml.XmlDocument xmlData,
                                             Enums.CompressionMethod defaultCompression,
                                             Enums.EncryptionMethod defaultEncryption,
                                             out long sizeStored)
        {
            // Stores one file described by the ArchiverData node in xmlData: it registers the
            // location, then writes the file in compressed chunks unless the database reports a
            // duplicate. Returns Missing when the document has no data node, Succeeded or
            // SucceededDuplicate when the transaction commits, and Failed otherwise; sizeStored
            // counts bytes after compression.
            DataStorageResult result = DataStorageResult.Unknown;
            sizeStored = 0;

            if (_State != DriverState.Loaded)
                throw new Exception("Driver uninitialized. Please call Load method.");
            try
            {
                //load data instruction
                if (!ArchiverData.Exists(xmlData)) { return DataStorageResult.Missing; }

                // The defaults apply only when the document has no storage node of its own.
                CompressionMethod compression = defaultCompression;
                EncryptionMethod encryption = defaultEncryption;

                long dataId = 0, parentDataId = 0;

                //load datastorage instruction
                if (ArchiverDataStorage.Exists(xmlData))
                {
                    // A storage node already in the document overrides the default methods and
                    // supplies the parent data id passed to the location procedure.
                    ArchiverDataStorage cd = new ArchiverDataStorage(xmlData);
                    compression = cd.compressionMethod;
                    encryption = cd.encryptionMethod;
                    parentDataId = cd.dataId;
                }

                ArchiverData cdata = new ArchiverData(xmlData);
                string LocalDataFilePath = cdata.LocalDataPath;

                // A missing source file is reported and gives Failed before any connection is
                // opened.
                if (!File.Exists(LocalDataFilePath)) { throw new Exception("File " + LocalDataFilePath + " does not exist!"); }

                //----------------------------------------
                //save location
                SqlConnection conn = new SqlConnection(connectionString);
                SqlTransaction trans = null;

                int result_code = 0;
                bool isDuplicate = false;

                try
                {
                    conn.Open();

                    // The location row and every chunk go through this one transaction, so a
                    // failure at any chunk rolls back the location as well.
                    trans = conn.BeginTransaction();

                    if (!File.Exists(cdata.LocalDataPath))
                    {
                        throw new Exception("File does not exist");
                    }

                    //AlbeNix.Archiver.DataStorage.StoreLocation
                    SqlCommand cmd = new SqlCommand("[AlbeNix.Archiver.DataStorage.StoreLocation]", conn, trans);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@PARENTDATAID", SqlDbType.BigInt, 8).Value = parentDataId;
                    cmd.Parameters.Add("@CID", SqlDbType.Char, 47).Value = cdata.contentid;
                    // The id is built from the chosen methods, so it matches the one for any file
                    // stored with the same pair.
                    cmd.Parameters.Add("@ENID", SqlDbType.Char, 32).Value = GetEncryptionID(compression, encryption);
                    cmd.Parameters.Add("@COMPRESSION", SqlDbType.Char, 10).Value = ArchiverDataStorage.DeclaredName(compression);
                    cmd.Parameters.Add("@ENCRYPTION", SqlDbType.Char, 10).Value = ArchiverDataStorage.DeclaredName(encryption);
                    cmd.Parameters.Add("@LOCATIONID", SqlDbType.Char, 32).Value = cdata.locationid;
                    // The stored name is the base name with the extension appended, for example
                    // "report" and ".pdf" give "report.pdf".
                    cmd.Parameters.Add("@NAME", SqlDbType.VarChar, 100).Value = cdata.name + cdata.extension;
                    cmd.Parameters.Add("@LOCATION", SqlDbType.VarChar, 100).Value = cdata.location;
                    cmd.Parameters.Add("@LOCATIONTYPE", SqlDbType.Char, 10).Value = cdata.locationtype;
                    cmd.Parameters.Add("@DATECREATED", SqlDbType.DateTime).Value = cdata.datecreated;
                    cmd.Parameters.Add("@DATEMODIFIED", SqlDbType.DateTime).Value = cdata.datemodified;
                    cmd.Parameters.Add("@USERGUID", SqlDbType.Char, 36).Value = cdata.userGuid;
                    cmd.Parameters.Add("@MANAGERGUID", SqlDbType.Char, 36).Value = cdata.managerGuid;
                    // The procedure returns the new ids and an error code through these output
                    // parameters.
                    SqlParameter param = new SqlParameter("@DATAID", SqlDbType.BigInt); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                    param = new SqlParameter("@DATASTORAGEID", SqlDbType.BigInt); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                    param = new SqlParameter("@DATASOURCELOCATIONID", SqlDbType.BigInt); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                    param = new SqlParameter("@ERRORCODE", SqlDbType.Int); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                    cmd.ExecuteNonQuery();

                    // The error code decides the path: below zero throws and rolls back, 1 marks a
                    // duplicate and any other value is a new entry.
                    result_code = int.Parse(cmd.Parameters["@ERRORCODE"].Value.ToString());
                    isDuplicate = (result_code == 1); //1 returned from stored procedure if duplicate..

                    if (result_code < 0) { throw new Exception("Failed to store data location information"); }

                    // The ids are parsed from their string form; an empty or non-numeric output
                    // value throws here and the transaction rolls back.
                    dataId = long.Parse(cmd.Parameters["@DATAID"].Value.ToString());
                    long dataStorageId = long.Parse(cmd.Parameters["@DATASTORAGEID"].Value.ToString());
                    long dataSourceLocationId = long.Parse(cmd.Parameters["@DATASOURCELOCATIONID"].Value.ToString());

                    if (!isDuplicate)
                    {
                        //save data
                        using (FileStream stream = new FileStream(cdata.LocalDataPath, FileMode.Open, FileAccess.Read))
                        {
                        int chunkId = 0;
                        while (true)
                        {
                            // Reads up to Config.MaxDataChunkSizeBytes at a time; with a limit of
                            // 4 MB a 10 MB file is read as chunks 0, 1 and 2 of 4, 4 and 2 MB, and
                            // an empty file stores no chunk at all.
                            int bytesToRead = (int)Math.Min(stream.Length - stream.Position, Config.MaxDataChunkSizeBytes);
                            // Zero means the position has reached the end of the file.
                            if (bytesToRead == 0) { break; }

                            byte[] data = new byte[bytesToRead];
                            stream.Read(data, 0, bytesToRead);

                            // Each chunk is compressed on its own, which is why QueryData can
                            // decompress every chunk separately when rebuilding the file.
                            data = Compress(data, compression); if (data == null) { throw new Exception("Failed to compress data"); }
                            data = Encrypt(data, encryption); if (data == null) { throw new Exception("Failed to encrypt data"); }

                            // Counts bytes after compression and encryption, so sizeStored can be
                            // smaller than the file.
                            sizeStored += data.Length;

                            // The command variable is reused for each chunk; every call joins the
                            // same transaction as the location call.
                            cmd = new SqlCommand("[AlbeNix.Archiver.DataStorage.StoreChunk]", conn, trans);
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@DATASTORAGEID", SqlDbType.BigInt, 8).Value = dataStorageId;
                            // Chunk ids start at 0 and rise by one, the order in which QueryData
                            // requests them.
                            cmd.Parameters.Add("@CHUNKID", SqlDbType.Int, 4).Value = chunkId;
                            cmd.Parameters.Add("@DATA", SqlDbType.Image, data.Length).Value = data;
                            param = new SqlParameter("@DATASTORAGECHUNKID", SqlDbType.BigInt); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                            param = new SqlParameter("@ERRORCODE", SqlDbType.Int); param.Direction = ParameterDirection.Output; cmd.Parameters.Add(param);
                            cmd.ExecuteNonQuery();

                            result_code = int.Parse(cmd.Parameters["@ERRORCODE"].Value.ToString());

                            // A negative code from any chunk aborts the whole store and rolls back
                            // the location and all chunks written so far.
                            if (result_code < 0) { throw new Exception("Failed to store data chunk"); }

                            chunkId++;
                        }
                        }
                    }

                    //Commit @ TRANSACTION.
                    trans.Commit();

                    // Duplicates log a size of 0 because no chunk was written.
                    Log.Write("Size stored for " + cdata.LocalDataPath + ": " + sizeStored);

                    // A duplicate still commits, so the location row written by the procedure is
                    // kept.
                    if (isDuplicate)
                        result = DataStorageResult.SucceededDuplicate;
                    else
                        result = DataStorageResult.Succeeded;
                }
                catch (Exception e)
                {
                    ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e);
                    // Undoes the location row and any chunks written in this transaction before
                    // reporting Failed.
                    trans.Rollback();
                    result = DataStorageResult.Failed;
                }
                finally
                {
                    // The connection is closed and disposed whether the store committed or not.
                    if (trans != null)
                        trans.Dispose();

                    if (conn != null)
                    {
                        if (conn.State == ConnectionState.Open) { conn.Close(); }
                        conn.Dispose();
                    }
                }

                // Records the methods and the new data id in the document when it had no storage
                // node, so later steps can read back how the file was stored. This runs after a
                // failed store too, in which case dataId may still be 0.
                if (!ArchiverDataStorage.Exists(xmlData))
                {
                    ArchiverDataStorage cds = new ArchiverDataStorage();
                    cds.compressionMethod = compression;
                    cds.encryptionMethod = encryption;
                    cds.dataId = dataId;
                    xmlData.DocumentElement.AppendChild(xmlData.ImportNode(Utils.XMLExImp.ToNode(typeof(ArchiverDataStorage), cds), true));
                }
            }
            catch (Exception e)
            {
                // Catches failures before the transaction starts, such as a missing data node path
                // or file, and the errors of the storage node append.
                result = DataStorageResult.Failed;
                ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e);
            }

            return result;
        }

        // Query
        public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
        {
            // Fills a DataSet from either a script or a stored procedure described in xmlData and
            // returns true when a DataSet was produced. If both are present, the stored procedure
            // fills a new DataSet that replaces the script result; if neither is present, ds stays
            // null and false is returned.
            ds = null;

            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand dcmd = null;
            SqlDataAdapter da = null;
            try
            {
                conn.Open();

                //Datascript
                if (DataStorageScript.Exists(xmlData))
                {
                    // The script text is run as a plain command on the open connection.
                    DataStorageScript ccd = new DataStorageScript(xmlData);
                    dcmd = new SqlCommand(ccd.SCRIPT, conn);
                    da = new SqlDataAdapter(dcmd);
                    // Row errors during the fill are reported and skipped rather than aborting the
                    // fill.
                    da.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
                    ds = new DataSet();
                    da.Fill(ds);
                }

                //SProc
                if (ArchiverSProc.Exists(xmlData))
                {
                    ArchiverSProc instruction = ArchiverSProc.LoadFromXml(xmlData);
                    // No transaction is passed, so the procedure runs on its own; a command type
                    // other than SProc yields no command and leaves ds as it was.
                    if (PrepareSProcSqlCommand(conn, null, instruction.COMMAND, out dcmd))
                    {
                        da = new SqlDataAdapter(dcmd);
                        da.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
                        ds = new DataSet();
                        da.Fill(ds);
                    }
                }
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
                ds = null;
            }

            // Cleanup runs after both success and failure, since the catch above does not return.
            if (da != null)
                da.Dispose();

            if (dcmd != null)
                dcmd.Dispose();

            if (conn.State == ConnectionState.Open) { conn.Close(); }
            conn.Dispose();

            // Any exception has already set ds to null, so true means a fill completed.
            return (ds != null) ? true : false;
        }

        // QueryData
        public bool QueryData(string connectionString, string contentId, string encryptionId, string dataFileName, out CompressionMethod compressionMethod, out EncryptionMethod encryptionMethod)
        {
            // Rebuilds a stored file into dataFileName: it asks GetDataChunkCount how many chunks
            // exist for the content and method id, then reads chunks 0 to count-1 with
            // ReadDataChunk, decompresses each one and appends it. Store is used for the count, so
            // the driver must be Loaded; an error code below zero or any read failure returns
            // false.
            compressionMethod = default(CompressionMethod);
            encryptionMethod = default(EncryptionMethod);
            try
            {
                //sp getDataChunkCount @CID char(47), @ENID char(32), @CHUNKCOUNT int output
                ArchiverSProc instruction = new ArchiverSProc();
                // The instruction is built in memory and serialized to XML so that it runs through
                // the same Store and Query paths as instructions from outside.
                instruction.component = Config.DriverName;
                instruction.date = DateTime.Now;
                instruction.COMMAND.type = XmlCommandTypeEnum.SProc;
                instruction.COMMAND.name = "AlbeNix.Archiver.DataStorage.GetDataChunkCount";

                List<ArchiverSProc.Variable> vars = new List<ArchiverSProc.Variable>();
                ArchiverSProc.Variable cvar = null;

                cvar = new ArchiverSProc.Variable();
                cvar.name = "@CID";
                cvar.direction = XmlVariableDirectionEnum.Input;
                cvar.type = XmlVariableTypeEnum.CHAR;
                cvar.length = 47;
                cvar.encoding = XmlValueEncodingTypeEnum.HEX;
                cvar.VALUE = contentId;
                vars.Add(cvar);

                cvar = new ArchiverSProc.Variable();
                cvar.name = "@ENID";
                cvar.direction = XmlVariableDirectionEnum.Input;
                cvar.type = XmlVariableTypeEnum.CHAR;
                cvar.length = 47;
                cvar.encoding = XmlValueEncodingTypeEnum.HEX;
                cvar.VALUE = encryptionId;
                vars.Add(cvar);

                cvar = new ArchiverSProc.Variable();
                cvar.name = "@CHUNKCOUNT";
                cvar.direction = XmlVariableDirectionEnum.Output;
                cvar.type = XmlVariableTypeEnum.INT;
                cvar.length = 4;
                // Output variables start at "0" because PrepareSProcSqlCommand converts their
                // value to an int before the call.
                cvar.encoding = XmlValueEncodingTypeEnum.HEX; ;
                cvar.VALUE = "0";
                vars.Add(cvar);

                cvar = new ArchiverSProc.Variable();
                cvar.name = "@ERRORCODE";
                cvar.direction = XmlVariableDirectionEnum.Output;
                cvar.type = XmlVariableTypeEnum.INT;
                cvar.length = 4;
                cvar.encoding = XmlValueEncodingTypeEnum.HEX;
                cvar.VALUE = "0";
                vars.Add(cvar);

                // Order in the array is the order in which the parameters are added to the
                // command.
                instruction.COMMAND.VARIABLE = vars.ToArray();

                XmlDocument xmlData = null;
                // Store runs the procedure and returns its output parameters as a ReturnParameters
                // document in xmlData; the Store result itself is not checked here.
                this.Store(connectionString, Utils.XMLExImp.ToDocument(typeof(ArchiverSProc), instruction), out xmlData);

                // If Store failed, xmlData is null and reading it throws, which ends in the catch
                // below and returns false.
                ReturnParameters output = new ReturnParameters(xmlData);
                // A negative error code from the procedure means the count cannot be trusted, so
                // nothing is written.
                if (int.Parse(output.GetParameter("@ERRORCODE").VALUE.ToString()) < 0) { throw new Exception("Failed to read data chunk count"); }
                if (!File.Exists(dataFileName)) { Log.Write(dataFileName + " does not exist!"); }
                // With a chunk count of zero the loop below does not run: the result is an empty
                // file, true is returned and both out parameters keep their defaults.
                FileStream dataFile = new FileStream(dataFileName, FileMode.Create, FileAccess.Write);
                // Chunks are requested in order 0 to CHUNKCOUNT-1 and appended, so the file is
                // rebuilt in the order it was stored. FileMode.Create truncates an existing file
                // first.
                for (int i = 0; i < int.Parse(output.GetParameter("@CHUNKCOUNT").VALUE.ToString()); i++)
                {
                    //sp readDataChunk @CID char(47), @ENID char(32), @CHUNKID int
                    instruction = new ArchiverSProc();
                    instruction.component = Config.DriverName;
                    instruction.date = DateTime.Now;
                    instruction.COMMAND.type = XmlCommandTypeEnum.SProc;
                    instruction.COMMAND.name = "AlbeNix.Archiver.DataStorage.ReadDataChunk";

                    vars = new List<ArchiverSProc.Variable>();

                    cvar = new ArchiverSProc.Variable();
                    cvar.name = "@CID";
                    cvar.direction = XmlVariableDirectionEnum.Input;
                    cvar.type = XmlVariableTypeEnum.CHAR;
                    cvar.length = 47;
                    cvar.encoding = XmlValueEncodingTypeEnum.HEX; ;
                    cvar.VALUE = contentId;
                    vars.Add(cvar);

                    cvar = new ArchiverSProc.Variable();
                    cvar.name = "@ENID";
                    cvar.direction = XmlVariableDirectionEnum.Input;
                    cvar.type = XmlVariableTypeEnum.CHAR;
                    cvar.length = 47;
                    cvar.encoding = XmlValueEncodingTypeEnum.HEX; ;
                    cvar.VALUE = encryptionId;
                    vars.Add(cvar);

                    cvar = new ArchiverSProc.Variable();
                    cvar.name = "@CHUNKID";
                    cvar.direction = XmlVariableDirectionEnum.Input;
                    cvar.type = XmlVariableTypeEnum.INT;
                    cvar.length = 4;
                    cvar.encoding = XmlValueEncodingTypeEnum.HEX;
                    // The loop index is the chunk id, matching the ids StoreData assigned from 0
                    // upward.
                    cvar.VALUE = i.ToString();
                    vars.Add(cvar);
                    
                    instruction.COMMAND.VARIABLE = vars.ToArray();

                    DataSet ds = null;
                    try
                    {
                        // Query is used here rather than Store because the chunk comes back as a
                        // result set row and not as an output parameter.
                        if (Query(connectionString, Utils.XMLExImp.ToDocument(typeof(ArchiverSProc), instruction), out ds))
                        {
                            if (ds.Tables.Count == 0) { throw new Exception("Failed to read data (No data table returned)"); }
                            DataTable dt = ds.Tables[0];
                            if (dt.Rows.Count == 0) { throw new Exception("Failed to read data (No data row returned)"); }

                            // The methods are read again from every row, so the values left in the
                            // out parameters are those of the last chunk.
                            compressionMethod = (CompressionMethod)Enum.Parse(typeof(CompressionMethod), dt.Rows[0]["compressionMethodID"].ToString());
                            encryptionMethod = (EncryptionMethod)Enum.Parse(typeof(EncryptionMethod), dt.Rows[0]["encryptionMethodID"].ToString());

                            // The data column must hold a byte array; any other type throws here.
                            byte[] data = (byte[])dt.Rows[0]["data"];

                            // Decompression comes before decryption, the reverse of the order used
                            // when storing.
                            data = Decompress(data, compressionMethod); if (data == null) { throw new Exception("Failed to decompress data"); }
                            data = Decrypt(data, encryptionMethod); if (data == null) { throw new Exception("Failed to decrypt data"); }

                            dataFile.Write(data, 0, data.Length);
                        }
                        else
                        {
                            throw new Exception("Failed to read data");
                        }
                    }
                    finally
                    {
                        // Disposes each chunk's DataSet whether the chunk was written or an
                        // exception ends the loop.
                        if (ds != null)
                            ds.Dispose();
                    }
                }

                // Reached only after every chunk was written.
                dataFile.Close();
            }
            catch (Exception e)
            {
                // Reports the failure and returns false; the file may hold the chunks written
                // before the failure.
                ErrorReporting.Report((ErrorCodeEnum)(0 - ErrorCodeEnum.FAILEDTOREADDATA), e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes stored data through the RemoveDataChunk procedure, selected by content id,
        /// location id and method id. It returns true only when Store reports success and the
        /// procedure's error code is zero or above; exceptions, an unloaded driver included, are
        /// reported and give false. sizeDeleted is set to 0.
        /// </summary>
        public bool DeleteData(string connectionString, string contentId, string locationId, string encryptionId, out long sizeDeleted)
        {
            sizeDeleted = 0;
            try
            {
                ArchiverSProc instruction = new ArchiverSProc();
                instruction.component = Config.DriverName;
                instruction.date = DateTime.Now;
                instruction.COMMAND.type = XmlCommandTypeEnum.SProc;
                instruction.COMMAND.name = "AlbeNix.Archiver.DataStorage.RemoveDataChunk";

                // Exactly four variables: three inputs and the error code output.
                instruction.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];

                instruction.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[0].name = "@CID";
                instruction.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
                instruction.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.CHAR;
                instruction.COMMAND.VARIABLE[0].length = 47;
                instruction.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[0].VALUE = contentId;

                instruction.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[1].name = "@LID";
                instruction.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
                instruction.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.CHAR;
                instruction.COMMAND.VARIABLE[1].length = 47;
                instruction.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[1].VALUE = locationId;

                instruction.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[2].name = "@ENID";
                instruction.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Input;
                instruction.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.CHAR;
                instruction.COMMAND.VARIABLE[2].length = 32;
                instruction.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[2].VALUE = encryptionId;

                instruction.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                instruction.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
                instruction.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.INT;
                instruction.COMMAND.VARIABLE[3].length = 1;
                instruction.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.HEX; ;
                instruction.COMMAND.VARIABLE[3].VALUE = "0";
                
                XmlDocument xmlData = null;
                // Any Store result without the Succeeded bits returns false before the output is
                // read.
                if (((int)this.Store(connectionString, Utils.XMLExImp.ToDocument(typeof(ArchiverSProc), instruction), out xmlData) & (int)DataStorageResult.Succeeded) == 0) { return false; }

                ReturnParameters output = new ReturnParameters(xmlData);
                // A negative error code from the procedure means the removal failed.
                if (int.Parse(output.GetParameter("@ERRORCODE").VALUE.ToString()) < 0) { return false; }

                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report((ErrorCodeEnum)(0 - ErrorCodeEnum.FAILEDTOREADDATA), e);
            }

            return false;
        }

        public bool VerifyIntegrity(string connectionString, string contentId, string encryptionId)
        {
            try
            {
                ArchiverSProc instruction = new ArchiverSProc();
                // Unlike the other generated instructions, the component is set to this assembly's
                // full name instead of Config.DriverName.
                instruction.component = System.Reflection.Assembly.GetExecutingAssembly().FullName;
                instruction.date = DateTime.Now;
                instruction.COMMAND.type = XmlCommandTypeEnum.SProc;
                instruction.COMMAND.name = "AlbeNix.Archiver.DataStorage.VerifyIntegrityChunk";

                instruction.COMMAND.VARIABLE = new ArchiverSProc.Variable[4];

                instruction.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[0].name = "@CID";
                instruction.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.Input;
                instruction.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.CHAR;
                instruction.COMMAND.VARIABLE[0].length = 47;
                instruction.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[0].VALUE = contentId;

                instruction.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[1].name = "@ENID";
                instruction.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.Input;
                instruction.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.CHAR;
                instruction.COMMAND.VARIABLE[1].length = 32;
                instruction.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[1].VALUE = encryptionId;

                instruction.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[2].name = "@ISVALID";
                instruction.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.Output;
                instruction.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.BIT;
                instruction.COMMAND.VARIABLE[2].length = 1;
                instruction.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.HEX;
                instruction.COMMAND.VARIABLE[2].VALUE = "0";

                instruction.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
                instruction.COMMAND.VARIABLE[3].name = "@ERRORCODE";
                instruction.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.Output;
                instruction.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.INT;
                instruction.COMMAND.VARIABLE[3].length = 1;
                instruction.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.HEX; ;
                instruction.COMMAND.VARIABLE[3].VALUE = "0";

                XmlDocument xmlData = null;
                // A result without the Succeeded bits is turned into an exception naming the
                // procedure, which the catch below reports.
                if (((int)this.Store(connectionString, Utils.XMLExImp.ToDocument(typeof(ArchiverSProc), instruction), out xmlData) & (int)DataStorageResult.Succeeded) == 0)
                {
                    throw new Exception(string.Format("Failed to run {0}", instruction.COMMAND.name));
                }

                ReturnParameters output = new ReturnParameters(xmlData);
                // The bit output comes back as a bool, whose string form "True" or "False" parses
                // back with bool.Parse.
                return bool.Parse(output.GetParameter("@ISVALID").VALUE.ToString());
            }
            catch (Exception e)
            {
                ErrorReporting.Report((ErrorCodeEnum)(0 - ErrorCodeEnum.FAILEDTOREADDATA), e);
            }

            return false;
        }
        
        // Test
        public bool Test(string connectionString, out string errorMessage)
        {
            // Opens and closes a connection to check the string; the exception text goes to
            // errorMessage on failure.
            SqlConnection conn = new SqlConnection(connectionString);
            errorMessage = "";
            try
            {
                conn.Open();
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
                errorMessage = e.Message;
            }
            finally
            {
                // Runs on success as well as failure, so the test never leaves a connection open.
                if (conn.State == ConnectionState.Open) { conn.Close(); }
                conn.Dispose();
            }

            return false;
        }

        #endregion
        #region Private Helper Methods

        /// <summary>
        /// Reports the row errors of a fill and sets Continue so the adapter skips the bad row
        /// instead of throwing.
        /// </summary>
        private void sqlAdapter_FillError(object sender, FillErrorEventArgs e)
        {
            ErrorReporting.Report((ErrorCodeEnum)(0 - ErrorCodeEnum.FAILEDTOREADDATA), e.Errors);
            e.Continue = true;
        }

        // Store Data Script
        private DataStorageResult StoreDataScript(string connectionString, XmlDocument xmlData)
        {
            // Creates or replaces each database object described by the script nodes in xmlData,
            // running their statements one by one on a single connection. The result comes from
            // the last script object processed: Succeeded once its statements have been attempted,
            // Failed only when an exception escapes outside the statement loop, and Unknown for an
            // empty list.
            DataStorageResult result = DataStorageResult.Unknown;
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();

                // Objects are processed in document order, so an object that depends on another
                // must come after it.
                List<DataStorageScript> ddlList = DataStorageScript.LoadAllFromXml(xmlData);
                foreach (DataStorageScript ddl in ddlList)
                {
                    try
                    {
                        // The check opens its own connection with the same string, separate from
                        // conn.
                        bool existsInDB = ExistsInDB(connectionString, ddl.objectname);

                        // With a replace value of 0 an existing object is kept and its scripts are
                        // skipped.
                        if (existsInDB && ddl.replace == 0) { continue; }
                        if (existsInDB && ddl.replace > 0)
                        {
                            // A failed drop is reported but the scripts still run, so a create
                            // statement may then fail because the object is still there.
                            if (!DropInDB(connectionString, ddl.objectname, ddl.type))
                            {
                                ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, "Failed to drop item '" + ddl.objectname + "'.");
                            }
                        }

                        // Each statement runs on its own; statement failures are logged and
                        // reported but do not change the result.
                        foreach (string sql in ddl.SCRIPT_LIST)
                        {
                            try
                            {
                                // Every statement and its outcome are appended to
                                // ppa_mdb_script.txt in the configured log folder.
                                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_script.txt"), string.Format("--------------------------\r\n{0}\r\n", sql));
                                SqlCommand cmd = new SqlCommand(sql, conn);
                                cmd.ExecuteNonQuery();
                                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_script.txt"), string.Format("RESULT: SUCCESS\r\n--------------------------\r\n"));
                            }
                            catch (Exception e)
                            {
                                System.IO.File.AppendAllText(Path.Combine(Utils.RegistryAccess.GetPPAString("LogPath"), "ppa_mdb_script.txt"), string.Format("RESULT: !!!FAILED\r\nEXCEPTION:{0}\r\n--------------------------\r\n", e.Message));
                                // The failing SQL text is passed along with the exception so the
                                // report shows which statement failed.
                                ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e, sql);
                            }
                        }

                        // Set even when some statements above failed, because those failures were
                        // caught inside the statement loop.
                        result = DataStorageResult.Succeeded;
                    }
                    catch (Exception e)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e);
                        // Catches failures of the existence check or drop steps and of the script
                        // loading for this object; the next object is still processed.
                        result = DataStorageResult.Failed;
                    }
                }
            }
            finally
            {
                // Closes the connection even when opening it or loading the list throws; such
                // exceptions are not caught here and reach Store.
                conn.Close();
            }
            return result;
        }

        // Store Data SProc
        private DataStorageResult StoreDataSProc(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            // Runs every stored procedure instruction in xmlData inside one transaction and
            // collects their output parameters into one XML document. The first instruction's
            // outputs become the document, later ones are appended under its root. Instructions
            // whose command type is not SProc are skipped and add nothing to the output.
            xmlOutput = null;
            DataStorageResult result = DataStorageResult.Unknown;

            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();

                // Start a local transaction.
                SqlTransaction sqlTransaction = conn.BeginTransaction();
                // Any exception in this block rolls back all procedures run so far, so none of
                // their changes are kept.
                try
                {

                    // read the instructions to be executed
                    List<ArchiverSProc> instructions = ArchiverSProc.LoadAllFromXml(xmlData);

                    // A failing instruction ends the loop: the whole transaction is rolled back,
                    // the failure is reported once below and Failed is returned.
                    foreach (ArchiverSProc instruction in instructions)
                    {
                        SqlCommand cmd = null;
                        // The command joins the transaction so all instructions commit or roll
                        // back together.
                        if (PrepareSProcSqlCommand(conn, sqlTransaction, instruction.COMMAND, out cmd))
                        {
                            cmd.ExecuteNonQuery();

                            // and collect output
                            List<ReturnParameters.Parameter> rpList = new List<ReturnParameters.Parameter>();

                            // Only Output parameters are collected, together with their name and
                            // size.
                            foreach (SqlParameter par in cmd.Parameters)
                            {
                                if (par.Direction == ParameterDirection.Output)
                                {
                                    ReturnParameters.Parameter rp = new ReturnParameters.Parameter();
                                    rp.name = par.ParameterName;
                                    rp.length = par.Size;
                                    // A NULL output comes back as DBNull, whose string form is
                                    // empty.
                                    rp.VALUE = par.Value.ToString();

                                    rpList.Add(rp);
                                }
                            }

                            ReturnParameters rpParams = new ReturnParameters();
                            rpParams.sprocname = instruction.COMMAND.name;
                            rpParams.date = DateTime.Now;
                            rpParams.PARAMETER = rpList.ToArray();

                            // The first instruction's outputs create the document and each later
                            // one is imported and appended under its root, so several procedures
                            // can be read from one result.
                            if (xmlOutput == null)
                            {
                                xmlOutput = Utils.XMLExImp.ToDocument(typeof(ReturnParameters), rpParams);
                            }
                            else
                            {
                                xmlOutput.DocumentElement.AppendChild(xmlOutput.ImportNode(Utils.XMLExImp.ToNode(typeof(ReturnParameters), rpParams), true));
                            }
                        }

                    }

                    // Commit @ TRANSACTION.
                    sqlTransaction.Commit();
                    // Succeeded is set only after the commit, including when the document held no
                    // runnable instruction.
                    result = DataStorageResult.Succeeded;

                }
                catch (Exception e)
                {
                    // On rollback xmlOutput may already hold the outputs of procedures that ran
                    // before the failure.
                    sqlTransaction.Rollback();
                    ErrorReporting.Report(ErrorCodeEnum.FAILEDTOUPDATEDATASTORAGE, e);
                    result = DataStorageResult.Failed;
                }
            }
            catch(Exception e)
            {
                // Reached when the connection or the transaction cannot be started; this is
                // reported as a connection failure.
                ErrorReporting.Report((ErrorCodeEnum)(0 - ErrorCodeEnum.FAILEDTOCONNECTDATASTORAGE), e);
                result = DataStorageResult.Failed;
            }
            finally
            {
                // Closes the connection in every case; an open transaction was already committed
                // or rolled back above.
                if (conn.State == ConnectionState.Open) { conn.Close(); }
            }

            return result;
        }

        /// <summary>
        /// Turns a command description into a stored procedure call with typed parameters; returns
        /// false and a null command when the command type is not SProc. An empty variable list
        /// gives a call with no parameters.
        /// </summary>
        private bool PrepareSProcSqlCommand(SqlConnection sqlConn, SqlTransaction sqlTrans, ArchiverSProc.Command metaCommandObj, out SqlCommand sqlCommand)
        {
            sqlCommand = null;
            if (metaCommandObj.type == XmlCommandTypeEnum.SProc)
            {
                // Surrounding spaces and brackets are trimmed and the name is wrapped in brackets
                // again, so " [A.B] " and "A.B" both become "[A.B]", treated as a single name.
                sqlCommand = new SqlCommand(
                                "[" + metaCommandObj.name.Trim().Trim("[]".ToCharArray()) + "]",
                                sqlConn);

                if (sqlTrans != null) { sqlCommand.Transaction = sqlTrans; }

                sqlCommand.CommandType = CommandType.StoredProcedure;
                // Five minutes per call, a limit that applies to every procedure built here.
                sqlCommand.CommandTimeout = 300; // in [s]

                if (metaCommandObj.VARIABLE != null)
                {
                    foreach (ArchiverSProc.Variable variable in metaCommandObj.VARIABLE)
                    {
                        SqlParameter param = new SqlParameter();
                        param.ParameterName = variable.name;

                        switch (variable.type)
                        {
                            case XmlVariableTypeEnum.CHAR:
                                param.SqlDbType = SqlDbType.Char;

                                // Truncate
                                if (variable.length > 0 && variable.VALUE != null && variable.VALUE.Length >= variable.length)
                                {
                                    // Values as long as the limit or longer are cut to it: with
                                    // length 47 a 50-character value keeps its first 47
                                    // characters. This changes the variable object passed in as
                                    // well.
                                    variable.VALUE = variable.VALUE.Substring(0, variable.length);
                                }
                                param.Value = variable.VALUE;
                                break;
                            case XmlVariableTypeEnum.STRING:
                                param.SqlDbType = SqlDbType.NVarChar;

                                // Truncate
                                if (variable.length > 0 && variable.VALUE != null && variable.VALUE.Length >= variable.length)
                                {
                                    variable.VALUE = variable.VALUE.Substring(0, variable.length);
                                }
                                param.Value = variable.VALUE;
                                break;
                            case XmlVariableTypeEnum.BIT:
                                param.SqlDbType = SqlDbType.Bit;
                                // Bit values must be numeric strings such as "0" or "1"; a null
                                // value converts to 0 and "True" throws a FormatException.
                                param.Value = Convert.ToInt32(variable.VALUE);
                                break;
                            case XmlVariableTypeEnum.INT:
                                param.SqlDbType = SqlDbType.Int;
                                param.Value = Convert.ToInt32(variable.VALUE);
                                break;
                            case XmlVariableTypeEnum.BIGINT:
                                param.SqlDbType = SqlDbType.BigInt;
                                // Integer and bigint values are parsed from their string form; a
                                // null value becomes 0.
                                param.Value = Convert.ToInt64(variable.VALUE);
                                break;
                            case XmlVariableTypeEnum.FLOAT:
                                param.SqlDbType = SqlDbType.Float;
                                // FLOAT values are parsed as single precision before being sent as
                                // a SQL float, so they carry single precision only.
                                param.Value = Convert.ToSingle(variable.VALUE);
                                break;
                            case XmlVariableTypeEnum.DOUBLE:
                                param.SqlDbType = SqlDbType.Float;
                                param.Value = Convert.ToDouble(variable.VALUE);
                                break;
                            case XmlVariableTypeEnum.TEXT:
                                param.SqlDbType = SqlDbType.Text;
                                param.Value = variable.VALUE;
                                break;
                            case XmlVariableTypeEnum.WTEXT:
                                param.SqlDbType = SqlDbType.Text;
                                param.Value = variable.VALUE;
                                break;
                            case XmlVariableTypeEnum.BINARY:
                                param.SqlDbType = SqlDbType.VarBinary;
                                param.Value = variable.VALUE;
                                break;
                            case XmlVariableTypeEnum.DATETIME:
                                param.SqlDbType = SqlDbType.DateTime;
                                CultureInfo us = new CultureInfo("en-US", false);
                                // Date values must use the sortable pattern "yyyy-MM-ddTHH:mm:ss",
                                // parsed with a fixed US culture so the machine's regional
                                // settings do not change the result.
                                param.Value = DateTime.ParseExact(variable.VALUE, "s", us);
                                break;
                        }

                        switch (variable.direction)
                        {
                            case XmlVariableDirectionEnum.Input:
                                param.Direction = ParameterDirection.Input;
                                break;
                            case XmlVariableDirectionEnum.Output:
                                param.Direction = ParameterDirection.Output;
                                // Output parameters need a size so that variable-length values
                                // such as CHAR outputs can come back; the declared length is used.
                                param.Size = variable.length;
                                break;
                        }

                        sqlCommand.Parameters.Add(param);
                    }
                }
            }

            // A command is returned only for SProc instructions.
            return (sqlCommand != null) ? true : false;
        }

        /// <summary>
        /// Returns true when OBJECT_ID finds the name in the current database. Any error is
        /// reported and also gives false, so a failed check looks the same as a missing object to
        /// StoreDataScript.
        /// </summary>
        private bool ExistsInDB(string connectionString, string objectName)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader dataReader = null;
            try
            {
                conn = new SqlConnection(connectionString);
                conn.Open();

                cmd = new SqlCommand("SELECT object_id(@objectName)", conn);
                // A null name is sent as an empty string, for which OBJECT_ID returns NULL, so the
                // result is false.
                cmd.Parameters.AddWithValue("@objectName", (object)objectName ?? string.Empty);
                dataReader = cmd.ExecuteReader();
                // OBJECT_ID returns NULL for an unknown name, which means the object is not there.
                if (dataReader.Read() && dataReader.IsDBNull(0) == false)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // The cleanup in finally still closes the reader, command and connection.
                ErrorReporting.Report(e);
            }
            finally
            {
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }

                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            return false;

        }

        /// <summary>
        /// Drops a table, procedure or function by name and returns true when the statement runs
        /// without error. The name is only passed as a parameter; the SQL looks up its id and
        /// builds the DROP from the quoted schema and object names.
        /// </summary>
        private bool DropInDB(string connectionString, string objectName, XmlScriptObjectTypeEnum type)
        {
            SqlConnection conn = null;
            SqlCommand cmd = null;
            try
            {
                conn = new SqlConnection(connectionString);
                conn.Open();
                cmd = new SqlCommand();
                cmd.Connection = conn;
                // A null name becomes an empty string, which OBJECT_ID does not find, so the drop
                // raises its not-found error.
                cmd.Parameters.AddWithValue("@objectName", (object)objectName ?? string.Empty);

                // Raising an error with severity 16 when the object is missing surfaces as a
                // SqlException, so the method returns false instead of true for a name that does
                // not exist.
                const string dropSql =
                    "DECLARE @id int; SET @id = OBJECT_ID(@objectName); " +
                    "IF @id IS NULL RAISERROR(N'Object not found.', 16, 1); " +
                    "ELSE BEGIN DECLARE @sql nvarchar(max); " +
                    "SET @sql = @dropStatement + QUOTENAME(OBJECT_SCHEMA_NAME(@id)) + N'.' + QUOTENAME(OBJECT_NAME(@id)); " +
                    "EXEC (@sql); END";

                // A type other than table, procedure or function leaves the command text empty, so
                // executing it throws and the method reports the error and returns false.
                switch (type)
                {
                    case XmlScriptObjectTypeEnum.table:
                        cmd.CommandText = dropSql;
                        cmd.Parameters.AddWithValue("@dropStatement", "DROP TABLE ");
                        break;
                    case XmlScriptObjectTypeEnum.procedure:
                        cmd.CommandText = dropSql;
                        cmd.Parameters.AddWithValue("@dropStatement", "DROP PROCEDURE ");
                        break;
                    case XmlScriptObjectTypeEnum.function:
                        cmd.CommandText = dropSql;
                        cmd.Parameters.AddWithValue("@dropStatement", "DROP FUNCTION ");
                        break;
                }

                // Runs the lookup and the dynamic DROP in one batch on this connection.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            return false;

        }
        #endregion

        #region IComponent Members

        /// <summary>
        /// This driver uses a database name, a server, a password and a user name.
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
        /// No folder parameter applies to this driver.
        /// </summary>
        public bool HasFolder
        {
            get { return false; }
        }

        /// <summary>
        /// Tries to open a connection and, when it fails, maps certain SQL error numbers to the
        /// parameter that the user should correct, with a localized message. Errors outside these
        /// cases return false with the raw exception message and ParameterTypes.None.
        /// </summary>
        public bool Connect(string language, string sqlConnectionString, out string errorMessage, out ParameterTypes paramTypeError)
        {
            errorMessage = "";
            paramTypeError = ParameterTypes.None;

            // The server is read before the timeout is appended, for comparison with the server
            // named in a login error below.
            string server = GetServer(sqlConnectionString);

            // Set the Connection Timeout to 5 seconds for Testing...
            sqlConnectionString += "Connect Timeout=5;";

            // The timeout setting is appended without a separator of its own, so the incoming
            // string must end with ';', as the ParameterValues and dictionary overloads of
            // CreateConnectionString produce.
            SqlConnection conn = new SqlConnection(sqlConnectionString);

            try
            {
                conn.Open();
                return true;
            }
            catch (SqlException e)
            {
                errorMessage = e.Message;
                
                // Errors 53 or 2 are taken as a server problem only with class 20 and no server
                // named in the exception.
                if (e.Number == 53 || e.Number == 2)
                {
                    if (e.Class == 20 && e.Server == string.Empty)
                    {
                        paramTypeError = ParameterTypes.DatabaseServer;
                        errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_SERVER_INVALIDSERVERSPECIFIED", DriverName);
                    }
                }

                // A login error counts against the user only when the exception names the same
                // server as the connection string.
                if (e.Number == 18456 && e.Class == 14 && e.Server == server)
                {
                    paramTypeError = ParameterTypes.Username;
                    errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_USER_NOUSERSPECIFIED", DriverName);
                }

                // Error 4060 with class 11 points at the database name.
                if (e.Number == 4060 && e.Class == 11)
                {
                    paramTypeError = ParameterTypes.DatabaseName;
                    errorMessage = ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_PARAM_DATABASE_NODATABASESPECIFIED", DriverName);
                }
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open) { conn.Close(); }
                conn.Dispose();
            }

            // Non-SQL exceptions such as a malformed connection string are not caught here and
            // reach the caller.
            return false;
        }

        /// <summary>
        /// Returns the Data Source value up to the first ';', or an empty string when the string
        /// has no such field or is null.
        /// </summary>
        private string GetServer(string connectionString)
        {
            string server = String.Empty;

            try
            {
                Match regEx = null;
                regEx = Regex.Match(connectionString, @"Data Source=(.*?);");
                if (regEx.Success) { server = regEx.Groups[1].Value; }
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }

            return server;
        }

        #endregion
    }
}
