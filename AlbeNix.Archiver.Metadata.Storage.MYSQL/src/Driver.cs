/*
 * Stores and reads archiver metadata in MySQL from XML requests. Store runs script objects parsed
 * by MetadataStorageScript and stored-procedure calls parsed by ArchiverSProc. Query runs one
 * script or call and returns its rows as a DataSet, and Test only opens a connection. Before a
 * script object is created, ExistsInDB asks INFORMATION_SCHEMA whether it is present, and DropInDB
 * may remove it first; stored-procedure calls are turned into typed MySqlParameters by
 * PrepareSProcSqlCommand. Query shares the infoMessageList field with the InfoMessage handler to
 * gather server messages for the connection it owns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using MySql.Data.MySqlClient;
using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using System.Reflection;
using QuariTo.AlbeNix.Archiver.Resources;
using System.Globalization;

namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
    public class Driver : IMetaStorageDriver, IComponent
    {
        /// <summary>
        /// Maps each connection that Query has open to the info-message event args raised on it.
        /// The handler appends only for keys already present, and Query removes its key in its
        /// finally block, so an entry lives only for one Query call.
        /// </summary>
        Dictionary<object, List<object>> infoMessageList = new Dictionary<object, List<object>>();

        #region MetaDriver Components

        public string Name
        {
            get
            {
                return Config.DriverName;
            }
        }

        /// <summary>
        /// Looks up the DRIVER_DESCRIPTION resource in the culture that ResourceUtils resolves for
        /// the given language name.
        /// </summary>
        public string Description(string language)
        {
            return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
        }

        /// <summary>
        /// Always returns true. Install data is produced only for a new install while the registry
        /// value regRunSQLScriptsOnStartup reads 1, which is also the default passed to GetPPAInt
        /// when the value is absent. In every other case xmlLoadData stays null.
        /// </summary>
        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;

            if ((loadMode == ComponentLoadMode.NewInstall) &&
                RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
            {
                xmlLoadData = Install.GetXmlLoadData();
            }
            return true;
        }

        /// <summary>
        /// The driver type is not used, so loading is the same for every storage drive type.
        /// </summary>
        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            return Load(loadMode, out xmlLoadData);
        }
        public bool Unload()
        {
            return true;
        }

        #endregion
        #region IMetaStorageDriver Components

        /// <summary>
        /// Same as the three-argument overload, with any procedure output document dropped.
        /// </summary>
        public MetaStorageResult Store(string connectionString, XmlDocument xmlData)
        {
            XmlDocument xmlOutput = null;

            return Store(connectionString, xmlData, out xmlOutput);
        }

        /// <summary>
        /// Script objects are handled first and stored-procedure calls second, each only if the
        /// request contains that kind of node. When both are present, the procedure result replaces
        /// the script result, so a script failure can be hidden by a successful procedure step. Any
        /// exception that escapes either step is reported and sets the result to StorageHasErrors.
        /// </summary>
        public MetaStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
        {
            xmlOutput = null;
            MetaStorageResult metaStorageResult = MetaStorageResult.Success;

            try
            {
                if (MetadataStorageScript.Exists(xmlData))
                {
                    metaStorageResult = StoreMetaDataScript(connectionString, xmlData);
                }

                if (ArchiverSProc.Exists(xmlData))
                {
                    metaStorageResult = StoreDataSProc(connectionString, xmlData, ref xmlOutput);
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.PPA_ERR_MetaStorage, ex);
                metaStorageResult = MetaStorageResult.StorageHasErrors;
            }

            return metaStorageResult;
        }

        /// <summary>
        /// Records the event args for a connection only while Query has registered it in
        /// infoMessageList; messages from other connections are ignored.
        /// </summary>
        void sqlConn_InfoMessage(object sender, MySqlInfoMessageEventArgs e)
        {
            if (infoMessageList.ContainsKey(sender))
            {
                infoMessageList[sender].Add(e);
            }
        }

        /// <summary>
        /// Returns true only when a DataSet was filled. A script node runs first and a
        /// stored-procedure node second, each through a data adapter on the same connection; if
        /// both exist, the procedure's DataSet replaces the script's. Any exception, including
        /// those logged and rethrown by the inner handlers, is reported and leaves ds null, so the
        /// caller gets false. Server info messages collected during the call are appended as an
        /// extra table.
        /// </summary>
        public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
        {
            ds = null;
            MySqlConnection sqlConn = new MySqlConnection(connectionString);
            MySqlCommand sqlCommand = null;
            MySqlDataAdapter adapter = null;

            try
            {
                // The key must exist before Open, because the handler drops any message for a
                // connection that has no entry.
                infoMessageList.Add(sqlConn, new List<object>());

                sqlConn.InfoMessage += new MySqlInfoMessageEventHandler(sqlConn_InfoMessage);
                sqlConn.Open();

                if (MetadataStorageScript.Exists(xmlData))
                {
                    MetadataStorageScript metaScript = new MetadataStorageScript(xmlData);
                    TimeSpan timeSpanQuery = new TimeSpan(DateTime.Now.Ticks);
                    try
                    {
                        sqlCommand = new MySqlCommand(metaScript.SCRIPT, sqlConn);

                        adapter = new MySqlDataAdapter(sqlCommand);
                        // With FillError handled, rows that fail to convert are reported as
                        // warnings and skipped, and the fill is not aborted.
                        adapter.FillError += new FillErrorEventHandler(sqlAdapter_FillError);

                        ds = new DataSet();
                        adapter.Fill(ds);
                    }
                    catch (Exception exQuery)
                    {
                        Log.Write(String.Format("{0}::Query: !!!ERROR!!! script object query", Config.DriverName),
                            metaScript.objectname,
                            exQuery.Message,
                            xmlData.OuterXml);
                        throw exQuery;
                    }
                    finally
                    {
                        timeSpanQuery = new TimeSpan(DateTime.Now.Ticks);
                    }
                }

                if (ArchiverSProc.Exists(xmlData))
                {
                    ArchiverSProc metaSproc = ArchiverSProc.LoadFromXml(xmlData);
                    TimeSpan timeSpanSproc = new TimeSpan(DateTime.Now.Ticks);
                    try
                    {
                        // A command is built only for a stored-procedure command type; otherwise
                        // ds keeps whatever the script step left, which may be null.
                        if (PrepareSProcSqlCommand(sqlConn, null, metaSproc.COMMAND, out sqlCommand))
                        {
                            adapter = new MySqlDataAdapter(sqlCommand);
                            adapter.FillError += new FillErrorEventHandler(sqlAdapter_FillError);

                            ds = new DataSet();
                            adapter.Fill(ds);
                        }

                    }
                    catch (Exception exSproc)
                    {
                        Log.Write(String.Format("{0}::Query: !!!ERROR!!! stored procedure call", Config.DriverName),
                            metaSproc.COMMAND.name,
                            exSproc.Message,
                            xmlData.OuterXml);
                        throw exSproc;
                    }
                    finally
                    {
                        timeSpanSproc = new TimeSpan(DateTime.Now.Ticks);
                    }
                }

                // Built only when messages arrived and a DataSet exists. Each MySqlError in each
                // event becomes one row holding Message and Code, so two events carrying three
                // errors in total give a PPA_Information table of three rows.
                if (infoMessageList.ContainsKey(sqlConn) && infoMessageList[sqlConn].Count > 0 && ds != null)
                {
                    DataTable infoTable = new DataTable("PPA_Information");
                    infoTable.Columns.Add("Message", typeof(string));
                    infoTable.Columns.Add("Code", typeof(int));

                    foreach (MySqlInfoMessageEventArgs e in infoMessageList[sqlConn])
                    {
                        foreach (MySqlError err in e.errors)
                        {
                            DataRow tempRow = infoTable.NewRow();

                            tempRow["Message"] = err.Message;
                            tempRow["Code"] = err.Code;

                            infoTable.Rows.Add(tempRow);
                        }
                    }
                    ds.Tables.Add(infoTable);
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
                ds = null;
            }
            finally
            {
                // Removing the key stops the handler from recording for this connection and keeps
                // the shared dictionary from growing across calls.
                if (infoMessageList.ContainsKey(sqlConn))
                {
                    infoMessageList.Remove(sqlConn);
                }
                if (adapter != null)
                {
                    adapter.Dispose();
                }

                if (sqlCommand != null)
                {
                    sqlCommand.Dispose();
                }

                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                }

                sqlConn.Dispose();
            }
            return (ds != null);
        }


        /// <summary>
        /// Succeeds when the connection opens. On failure the exception is reported, its message is
        /// returned in errorMessage and false is returned. The finally block still closes and
        /// disposes the connection after the early return.
        /// </summary>
        public bool Test(string connectionString, out string errorMessage)
        {
            errorMessage = "";
            MySqlConnection sqlConn = new MySqlConnection(connectionString);

            try
            {
                sqlConn.Open();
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
                {
                    sqlConn.Close();
                }
                sqlConn.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Setting Continue lets Fill skip the failing row and go on once the errors are reported
        /// as a warning.
        /// </summary>
        void sqlAdapter_FillError(object sender, FillErrorEventArgs e)
        {
            ErrorReporting.Report(ErrorCodeEnum.PPA_WARN_MetaStorage, e.Errors);
            e.Continue = true;
        }

        /// <summary>
        /// Runs the scripts of each script object in the request on one connection. An object
        /// already in the database is skipped when its replace value is 0. With a positive replace
        /// value it is dropped first, and skipped if the drop fails. The result starts as Success,
        /// so an empty list or a list of skipped objects returns Success. Each object that reaches
        /// its scripts sets NoErrors, and an exception outside the statement loop sets
        /// StorageHasErrors, so the value returned is the one set by the last object that got that
        /// far.
        /// </summary>
        private MetaStorageResult StoreMetaDataScript(string connectionString, XmlDocument xmlData)
        {
            MetaStorageResult metaStorageResult = MetaStorageResult.Success;
            MySqlConnection sqlConn = new MySqlConnection(connectionString);

            try
            {
                sqlConn.Open();
                List<MetadataStorageScript> metaScriptList = MetadataStorageScript.LoadAllFromXml(xmlData);
                foreach (MetadataStorageScript metaScriptObj in metaScriptList)
                {
                    DateTime tempDate = System.DateTime.Now;
                    TimeSpan timeSpan = new TimeSpan(tempDate.Ticks);
                    bool isObjectInDb;
                    try
                    {
                        // ExistsInDB and DropInDB open their own connections from the same
                        // connection string, separate from the sqlConn used for the scripts.
                        isObjectInDb = ExistsInDB(connectionString, metaScriptObj.objectname);

                        if (isObjectInDb && (metaScriptObj.replace == 0))
                        {
                            continue;
                        }
                        if (isObjectInDb && (metaScriptObj.replace > 0) && !DropInDB(connectionString, metaScriptObj.objectname, metaScriptObj.type))
                        {
                            continue;
                        }

                        // Statements run in order on the shared connection. Each one is written to
                        // ppa_mysql_mmdb_script.txt under the registry LogPath before it runs,
                        // followed by a success or failure line. A failing statement is only
                        // reported as a warning, and the remaining statements still run.
                        foreach (string sqlScript in metaScriptObj.SCRIPT_LIST)
                        {
                            try
                            {
                                System.IO.File.AppendAllText(System.IO.Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mmdb_script.txt"), String.Format("--------------------------\r\n{0}\r\n", sqlScript));
                                using (MySqlCommand sqlCommand = new MySqlCommand(sqlScript, sqlConn))
                                {
                                    sqlCommand.ExecuteNonQuery();
                                }
                                System.IO.File.AppendAllText(System.IO.Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mmdb_script.txt"), String.Format("RESULT: SUCCESS\r\n--------------------------\r\n"));
                            }
                            catch (Exception ex)
                            {
                                System.IO.File.AppendAllText(System.IO.Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mysql_mmdb_script.txt"), String.Format("RESULT: !!!FAILED\r\nEXCEPTION:{0}\r\n--------------------------\r\n", ex.Message));
                                ErrorReporting.Report(ErrorCodeEnum.PPA_WARN_MetaStorage, ex, sqlScript);
                            }
                        }

                        // Reached even when some statements failed, because their exceptions were
                        // caught inside the statement loop.
                        metaStorageResult = MetaStorageResult.NoErrors;
                    }
                    catch (Exception ex)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.PPA_ERR_MetaStorage, ex, metaScriptObj.SCRIPT);
                        Log.Write(String.Format("{0}::Store: !!!ERROR!!! script object storage", Config.DriverName),
                            metaScriptObj.objectname,
                            ex.Message,
                            xmlData.OuterXml);
                        metaStorageResult = MetaStorageResult.StorageHasErrors;
                    }
                    finally
                    {
                        timeSpan = new TimeSpan(DateTime.Now.Ticks);
                    }
                }
            }
            finally
            {
                // There is no catch at this level, so a failure to open the connection or to parse
                // the script list reaches Store's handler.
                sqlConn.Close();
            }
            return metaStorageResult;
        }

        /// <summary>
        /// Runs every stored-procedure call in the request inside one transaction and gathers their
        /// output parameters into xmlOutput. If any call throws, the loop stops. A MySqlException
        /// rolls the transaction back, while any other exception, or a failure to open or begin,
        /// lands in the outer handler and is reported as a connection error. The transaction is
        /// committed and NoErrors returned only when all calls finish; a command type that yields
        /// no command is skipped without error.
        /// </summary>
        private MetaStorageResult StoreDataSProc(string connectionString, XmlDocument xmlData, ref XmlDocument xmlOutput)
        {
            xmlOutput = null;
            MetaStorageResult metaStorageResult = MetaStorageResult.Success;
            MySqlConnection sqlConn = new MySqlConnection(connectionString);
            MySqlTransaction sqlTrans = null;

            try
            {
                sqlConn.Open();
                // Only Query passes a null transaction to PrepareSProcSqlCommand; here every call
                // is bound to this one transaction.
                sqlTrans = sqlConn.BeginTransaction();
                try
                {
                    List<ArchiverSProc> metaSprocList = ArchiverSProc.LoadAllFromXml(xmlData);

                    foreach (ArchiverSProc metaSprocObj in metaSprocList)
                    {
                        TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks);
                        // A per-call exception is reported here and rethrown, so the loop ends
                        // and the earlier calls are not committed.
                        try
                        {
                            MySqlCommand sqlCommand = null;

                            //Create the instructed stored procedure command object
                            if (PrepareSProcSqlCommand(sqlConn, sqlTrans, metaSprocObj.COMMAND, out sqlCommand))
                            {
                                // Output and input-output values are filled in only once the call
                                // has run, so they are read after this.
                                sqlCommand.ExecuteNonQuery();

                                List<ReturnParameters.Parameter> lstOutputParams = new List<ReturnParameters.Parameter>();
                                ReturnParameters.Parameter outputParam;

                                foreach (MySqlParameter sqlParam in sqlCommand.Parameters)
                                {

                                    // Every non-input parameter is reported back with the code
                                    // prefix restored, so "l_total" becomes "@total". The Size set
                                    // from the variable's length is reported as its length.
                                    if (sqlParam.Direction != ParameterDirection.Input)
                                    {
                                        outputParam = new ReturnParameters.Parameter();
                                        outputParam.name = sqlParam.ParameterName.Replace(Config.VariablePrefix, Config.PrefixUsedInCode); // Delete variable Prefix
                                        outputParam.length = sqlParam.Size;
                                        outputParam.VALUE = sqlParam.Value.ToString();

                                        lstOutputParams.Add(outputParam);
                                    }
                                }

                                ReturnParameters retParams = new ReturnParameters();
                                retParams.sprocname = metaSprocObj.COMMAND.name;
                                retParams.date = DateTime.Now;
                                retParams.PARAMETER = lstOutputParams.ToArray();

                                // The first call's parameters become the document. Later calls are
                                // imported and appended under its root element, giving one
                                // ReturnParameters node per executed call.
                                if (xmlOutput == null)
                                {
                                    xmlOutput = XMLExImp.ToDocument(typeof(ReturnParameters), retParams);
                                }
                                else
                                {
                                    xmlOutput.DocumentElement.AppendChild(xmlOutput.ImportNode(XMLExImp.ToNode(typeof(ReturnParameters), retParams), true));
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            ErrorReporting.Report(ErrorCodeEnum.PPA_ERR_MetaStorage, ex, metaSprocObj.COMMAND.name);
                            Log.Write(String.Format("{0}::Store: !!!ERROR!!! stored procedure call", Config.DriverName),
                                metaSprocObj.COMMAND.name,
                                ex.Message,
                                xmlData.OuterXml);
                            metaStorageResult = MetaStorageResult.StorageHasErrors;
                            throw;
                        }
                        finally
                        {
                            timeSpan = new TimeSpan(DateTime.Now.Ticks);
                        }
                    } // foreach

                    // Reached only when no call threw, because each per-call failure is rethrown.
                    sqlTrans.Commit();
                    metaStorageResult = MetaStorageResult.NoErrors;

                }
                catch (MySqlException ex)
                {
                    // Undoes all calls made so far in this request, including those that succeeded
                    // before the failing one.
                    sqlTrans.Rollback();
                    ErrorReporting.Report(ErrorCodeEnum.PPA_WARN_MetaStorage, ex);
                    metaStorageResult = MetaStorageResult.StorageHasErrors;
                }
            }
            catch (Exception ex)
            {
                // Also catches non-MySqlException failures rethrown from a call. No rollback is
                // issued on this path, and the transaction is left uncommitted.
                ErrorReporting.Report(ErrorCodeEnum.PPA_ERR_MetaStorageConnection, ex);
                metaStorageResult = MetaStorageResult.StorageHasErrors;
            }
            finally
            {
                if (sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();
                }
            }

            return metaStorageResult;
        }

        /// <summary>
        /// Builds a stored-procedure command for metaCommandObj and returns true only when one was
        /// made; any other command type leaves sqlCommand null and returns false. Each XML variable
        /// becomes one MySqlParameter. Its name gets the MySQL prefix, its value is decoded by its
        /// encoding and converted by its declared type, and it is given a direction. Conversion
        /// errors, such as an unparsable number or date, throw to the caller.
        /// </summary>
        private bool PrepareSProcSqlCommand(MySqlConnection sqlConn, MySqlTransaction sqlTrans, ArchiverSProc.Command metaCommandObj, out MySqlCommand sqlCommand)
        {
            sqlCommand = null;

            if (metaCommandObj.type == XmlCommandTypeEnum.SP)
            {
                // Dots in the procedure name become underscores, then surrounding spaces and
                // brackets are removed, so "[Audit.Search]" becomes "Audit_Search".
                sqlCommand = new MySqlCommand(metaCommandObj.name.Replace(".", "_").Trim().Trim("[]".ToCharArray()), sqlConn);
                if (sqlTrans != null)
                {
                    sqlCommand.Transaction = sqlTrans;
                }
                sqlCommand.CommandType = CommandType.StoredProcedure;
                // CommandTimeout is in seconds, so a call may run for up to ten minutes.
                sqlCommand.CommandTimeout = 600;

                if (metaCommandObj.VARIABLE != null)
                {
                    MySqlParameter sqlParam;
                    foreach (ArchiverSProc.Variable var in metaCommandObj.VARIABLE)
                    {
                        sqlParam = new MySqlParameter();

                        // Every occurrence of the code prefix is replaced, so "@id" becomes
                        // "l_id".
                        sqlParam.ParameterName = var.name.Replace(Config.PrefixUsedInCode, Config.VariablePrefix);

                        object objParamValue = var.VALUE;
                        if (objParamValue != null)
                        {
                            // BASE64 values become byte arrays. GZIP_BASE64 values are
                            // base64-decoded and then passed through GZipCompressor.Decompress.
                            // Other encodings keep the string as given.
                            switch (var.encoding)
                            {
                                case XmlValueEncodingTypeEnum.BASE64:
                                    objParamValue = Convert.FromBase64String(var.VALUE);
                                    break;
                                case XmlValueEncodingTypeEnum.GZIP_BASE64:
                                    objParamValue = Convert.FromBase64String(var.VALUE);
                                    objParamValue = GZipCompressor.Decompress((byte[])objParamValue);
                                    break;
                                default:
                                    break;
                            }
                        }
                        if (objParamValue == null)
                        {
                            sqlParam.IsNullable = true;
                        }

                        switch (var.type)
                        {
                            case XmlVariableTypeEnum.TEXT:
                                sqlParam.MySqlDbType = MySqlDbType.String;

                                if (objParamValue == null)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                {
                                    // A value at least as long as a positive length is cut to that
                                    // length, so length 5 turns "archive" into "archi". A length
                                    // of 0 or less disables the cut.
                                    if ((var.length > 0) &&
                                        (objParamValue != null) &&
                                        (objParamValue.ToString().Length >= var.length))
                                    {
                                        objParamValue = objParamValue.ToString().Substring(0, var.length);
                                    }
                                }


                                sqlParam.Value = objParamValue;
                                break;
                            case XmlVariableTypeEnum.STRING:
                            case XmlVariableTypeEnum.CHAR:
                            case XmlVariableTypeEnum.VARCHAR:
                                sqlParam.MySqlDbType = MySqlDbType.VarChar;

                                if (objParamValue == null)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                {
                                    if ((var.length > 0) &&
                                        (objParamValue != null) &&
                                        (objParamValue.ToString().Length >= var.length))
                                    {
                                        objParamValue = objParamValue.ToString().Substring(0, var.length);
                                    }
                                }

                                sqlParam.Value = objParamValue;
                                break;
                            case XmlVariableTypeEnum.BOOLEAN:
                                // An empty or null value gives a null parameter value. Otherwise
                                // the value goes through Convert.ToByte, so "0" gives false and
                                // "1" or "7" gives true. Text that Convert.ToByte cannot parse,
                                // such as "true", throws.
                                sqlParam.MySqlDbType = MySqlDbType.Bit;

                                if (objParamValue == null ||
                                    objParamValue.ToString().Length == 0)
                                    sqlParam.Value = null;
                                else
                                {
                                    ASCIIEncoding ascii = new ASCIIEncoding();
                                    byte[] bytes = { System.Convert.ToByte(objParamValue) };
                                    char[] values = ascii.GetChars(bytes);
                                    if (values.Length > 0)
                                    {
                                        if (objParamValue.ToString() == "0" || values[0] == '0')
                                        {
                                            sqlParam.Value = false;
                                        }
                                        else
                                        {
                                            sqlParam.Value = true;
                                        }
                                    }
                                }
                                break;
                            case XmlVariableTypeEnum.INTEGER:
                                // For the numeric types an empty string is treated like null and
                                // sent as a nullable null. Otherwise Convert parses the value and
                                // throws on text that is not a number or is out of range; for
                                // example, "3000000000" overflows Int32.
                                sqlParam.MySqlDbType = MySqlDbType.Int32;

                                if (objParamValue == null ||
                                    objParamValue.ToString().Length == 0)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = System.Convert.ToInt32(objParamValue);
                                break;
                            case XmlVariableTypeEnum.LONG:
                                sqlParam.MySqlDbType = MySqlDbType.Int64;

                                if (objParamValue == null ||
                                    objParamValue.ToString().Length == 0)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = System.Convert.ToInt64(objParamValue);
                                break;
                            case XmlVariableTypeEnum.FLOAT:
                                sqlParam.MySqlDbType = MySqlDbType.Float;

                                if (objParamValue == null ||
                                    objParamValue.ToString().Length == 0)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = System.Convert.ToSingle(objParamValue);
                                break;
                            case XmlVariableTypeEnum.DOUBLE:
                                sqlParam.MySqlDbType = MySqlDbType.Float;

                                if (objParamValue == null ||
                                    objParamValue.ToString().Length == 0)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = System.Convert.ToDouble(objParamValue);
                                break;
                            case XmlVariableTypeEnum.BINARY:
                                sqlParam.MySqlDbType = MySqlDbType.LongText;

                                if (objParamValue == null)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = objParamValue;
                                break;
                            case XmlVariableTypeEnum.IMAGE:
                                sqlParam.MySqlDbType = MySqlDbType.Blob;

                                if (objParamValue == null)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = objParamValue;
                                break;
                            case XmlVariableTypeEnum.DATETIME:
                                sqlParam.MySqlDbType = MySqlDbType.DateTime;
                                // The value must be a string in the sortable "s" pattern,
                                // yyyy-MM-ddTHH:mm:ss, parsed with en-US rules; any other shape
                                // throws FormatException.
                                IFormatProvider culture = new System.Globalization.CultureInfo("en-US", false);
                                if (objParamValue == null)
                                {
                                    sqlParam.IsNullable = true;
                                    sqlParam.Value = null;
                                }
                                else
                                    sqlParam.Value = DateTime.ParseExact((string)objParamValue, "s", culture);

                                break;
                        }

                        // Size is set only for output and input-output parameters, taken from the
                        // variable's length; input parameters keep the default size.
                        switch (var.direction)
                        {
                            case XmlVariableDirectionEnum.INPUT:
                                sqlParam.Direction = ParameterDirection.Input;
                                break;
                            case XmlVariableDirectionEnum.OUTPUT:
                                sqlParam.Direction = ParameterDirection.Output;
                                sqlParam.Size = var.length;
                                break;
                            case XmlVariableDirectionEnum.INPUT_OUTPUT:
                                sqlParam.Direction = ParameterDirection.InputOutput;
                                sqlParam.Size = var.length;
                                break;
                        }

                        sqlCommand.Parameters.Add(sqlParam);
                    }
                }
            }
            // False here means no command exists, and callers skip execution instead of failing.
            return (sqlCommand != null);
        }

        #endregion
        #region Private Components

        #region Helper Functions

        /// <summary>
        /// Returns the text between the "=" that follows parameterName and the next separator,
        /// matching the name case-insensitively at its first occurrence. For
        /// "server=db1;database=arch;" and "database", startIndex is 11 + 8 = 19 (the "="), the
        /// separator is at 24, the length is 24 - 19 - 1 = 4, and the result is "arch". With no
        /// trailing separator, the value runs to the end of the string. The name must be followed
        /// directly by "=". Errors are reported and yield null.
        /// </summary>
        public string GetParameterValueFromConnectionString(string parameterName, string connectionString, string separator)
        {
            string value = null;
            try
            {
                int startIndex = connectionString.IndexOf(parameterName, 0, StringComparison.InvariantCultureIgnoreCase) + parameterName.Length;

                if (startIndex != -1)
                {
                    int toLength = 0;
                    int endIndex = connectionString.IndexOf(separator, startIndex, StringComparison.InvariantCultureIgnoreCase);
                    if (endIndex == -1)
                    {
                        toLength = connectionString.Length - startIndex - 1;
                    }
                    else
                    {
                        toLength = endIndex - startIndex - 1;
                    }
                    value = connectionString.Substring(startIndex + 1, toLength);
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error extracting paramater name from Connection String.");
            }
            return value;
        }

        /// <summary>
        /// Returns true when the embedded ObjectExists query gives a non-zero first column in its
        /// first row. The query runs against INFORMATION_SCHEMA with the lower-cased database name
        /// from connectionString and the lower-cased objectName. No rows, a zero value or any
        /// exception, which is reported, all give false.
        /// </summary>
        private bool ExistsInDB(string connectionString, string objectName)
        {

            MySqlConnection sqlConn = null;
            MySqlCommand sqlComm = null;
            MySqlDataReader sqlDreader = null;

            try
            {
                Stream sc = Assembly.GetExecutingAssembly().GetManifestResourceStream(@"QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.AlbeNix.Archiver.Information.ObjectExists.sql");
                using (StreamReader sreader = new StreamReader(sc))
                {
                    string sql = sreader.ReadToEnd();

                    //    << QUERY TO CHECK DB EXISTENCE >>

                    //***Placeholders for DBName && ObjName

                    string dbName = GetParameterValueFromConnectionString("database", connectionString, ";").ToLower();
                    // The resource marks the two names with %DBNAME% and %OBJNAME%. They become
                    // command parameters, so the names are passed as values and are not spliced
                    // into the SQL text. Backticks are then stripped from the script.
                    sql = sql.Replace(@"%DBNAME%", "@dbName");
                    sql = sql.Replace(@"%OBJNAME%", "@objName");
                    sql = sql.Replace("`", "");

                    if (sql.Length > 0)
                    {
                        // Runs on a connection rebuilt for INFORMATION_SCHEMA with the same server
                        // and credentials, not on the target database.
                        sqlConn = new MySqlConnection(ConnectionStringToMasterConnectionString(connectionString));
                        sqlConn.Open();

                        sqlComm = new MySqlCommand(sql, sqlConn);
                        sqlComm.Parameters.AddWithValue("@dbName", dbName);
                        sqlComm.Parameters.AddWithValue("@objName", (objectName ?? string.Empty).ToLower());
                        sqlDreader = sqlComm.ExecuteReader();

                        if (sqlDreader.Read())
                        {
                            if (Convert.ToInt32(sqlDreader.GetValue(0)) != 0)
                            {
                                return true;
                            }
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
                if (sqlDreader != null)
                {
                    sqlDreader.Close();
                    sqlDreader.Dispose();
                }
                if (sqlComm != null)
                {
                    sqlComm.Dispose();
                }

                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            return false;
        }

        #endregion

        #region Database Intraction Helper Functions

        /// <summary>
        /// Drops objectName with a DROP statement chosen by type and returns true once the
        /// statement executes. The name goes into the statement text exactly as given. Any failure,
        /// such as a missing object, is reported as a warning and returns false, which makes
        /// StoreMetaDataScript skip that object's scripts.
        /// </summary>
        private bool DropInDB(string connectionString, string objectName, XmlScriptObjectTypeEnum type)
        {
            MySqlConnection sqlConn = null;
            MySqlCommand sqlComm = null;

            try
            {
                sqlConn = new MySqlConnection(connectionString);
                sqlConn.Open();
                sqlComm = new MySqlCommand();
                sqlComm.Connection = sqlConn;

                // A type other than the three listed leaves CommandText unset before execution.
                switch (type)
                {
                    case XmlScriptObjectTypeEnum.View:
                        sqlComm.CommandText = String.Format(@"DROP TABLE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.StoredProcedure:
                        sqlComm.CommandText = String.Format(@"DROP PROCEDURE {0}", objectName);
                        break;
                    case XmlScriptObjectTypeEnum.Function:
                        sqlComm.CommandText = String.Format(@"DROP FUNCTION {0}", objectName);
                        break;
                }

                sqlComm.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.PPA_WARN_MetaStorageConnection, ex, String.Format(@"DropInDB:{0}", objectName));
            }
            finally
            {
                if (sqlComm != null)
                {
                    sqlComm.Dispose();
                }

                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the connection string from its server, uid and password values, with
        /// INFORMATION_SCHEMA as the database, using Config.ConnectionStringPattern. Any other
        /// settings in the input are not carried over. On an exception the input is returned
        /// unchanged.
        /// </summary>
        public string ConnectionStringToMasterConnectionString(string connectionString)
        {
            string tempStr = connectionString;
            try
            {
                string temp = GetParameterValueFromConnectionString("server", connectionString, ";");

                // The variable db holds the uid value, which fills the user-id slot of the
                // pattern.
                string db = GetParameterValueFromConnectionString("uid", connectionString, ";");

                string pwd = GetParameterValueFromConnectionString("password", connectionString, ";");

                tempStr = String.Format(Config.ConnectionStringPattern, temp, "INFORMATION_SCHEMA", db, pwd);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex, "Error creating master ConnectionString from ConnectionString");
            }
            return tempStr;
        }

        #endregion

        #endregion
    }
}
