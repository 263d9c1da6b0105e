/*
 * Runs XML-described work against SQL Server for the archiver's metadata storage. Store first
 * creates or replaces database objects from script nodes, running each script part on its own and
 * only reporting its failures, then runs the procedure calls inside one transaction and gathers
 * their non-input parameter values into an XML output document. Query fills a DataSet from a
 * script node or a procedure node, then adds the server's info messages, which the InfoMessage
 * handler collects in infoMessageList under the connection that raised them.
 * PrepareSProcSqlCommand turns an XML command into a stored procedure call with typed parameters.
 * ExistsInDB and DropInDB each open their own connection from the same connection string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuariTo.AlbeNix.Archiver.XML;
using System.Xml;
using QuariTo.Utils;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using QuariTo.Logger;
using System.Globalization;
using QuariTo.AlbeNix.Archiver.Resources;

namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
	/// <summary>
	/// The only instance state is infoMessageList, which every Query call on the same instance
	/// shares.
	/// </summary>
	public class Driver : IMetaStorageDriver, IComponent
	{
		public string Name
		{
			get
			{
				return Config.DriverName;
			}
		}

		/// <summary>
		/// Looks up the DRIVER_DESCRIPTION resource in the culture that ResourceUtils returns for
		/// the given language.
		/// </summary>
		public string Description(string language)
		{
			// get driver description from resource
			return ResourceUtils.GetString(ResourceUtils.GetCulture(language), "DRIVER_DESCRIPTION");
		}

		/// <summary>
		/// Install data is returned only when the component is opened and RegistryAccess gives 1
		/// for the run-scripts-on-startup setting; in every other case xmlLoadData is null, and the
		/// method returns true either way.
		/// </summary>
		public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
		{
			xmlLoadData = null;
			if (loadMode == ComponentLoadMode.Open &&
					RegistryAccess.GetPPAInt(Constants.regRunSQLScriptsOnStartup, 1) == 1)
				xmlLoadData = Install.GetXmlLoadData();
			return true;
		}

		/// <summary>
		/// driverType is ignored, so this behaves exactly like the two-argument Load.
		/// </summary>
		public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
		{
			return this.Load(loadMode, out xmlLoadData);
		}

		public bool Unload()
		{
			return true;
		}

		/// <summary>
		/// Same as the three-argument Store, but any procedure output document is thrown away.
		/// </summary>
		public MetaStorageResult Store(string connectionString, XmlDocument xmlData)
		{
			XmlDocument xmlOutput = null;
			return Store(connectionString, xmlData, out xmlOutput);
		}

		/// <summary>
		/// Returns Failed when the connection cannot be opened or a procedure call fails.
		/// Individual script failures are only reported.
		/// </summary>
		public MetaStorageResult Store(string connectionString, XmlDocument xmlData, out XmlDocument xmlOutput)
		{
			xmlOutput = null;
			MetaStorageResult result = MetaStorageResult.Done;
			// Script parts and procedure calls share this connection, while ExistsInDB and
			// DropInDB run their checks and drops on separate connections.
			SqlConnection sqlConn = new SqlConnection(connectionString);
			SqlTransaction sqlTrans = null;
			try
			{
				sqlConn.Open();
				try
				{

					#region store script, CREATE the database object if it does not exist
					// The script phase runs with no transaction, so each object stays created even
					// if a later script or procedure fails.
					if (MetadataStorageScript.Exists(xmlData))
					{
						List<MetadataStorageScript> scripts = MetadataStorageScript.LoadAllFromXml(xmlData);

						foreach (MetadataStorageScript script in scripts)
						{
							TimeSpan timeSpanStart = new TimeSpan(DateTime.Now.Ticks);
							TimeSpan timeSpanEnd;
							try
							{
								#region check existance of object in db, and create anew, if it is not there
								// ExistsInDB also returns false when the lookup itself fails, so a
								// failed check leads on to the create step.
								bool exists = ExistsInDB(connectionString, script.objectname);
								// A replace value of 0 keeps an existing object and any positive
								// value drops and recreates it; with a negative value an existing
								// object is neither skipped nor dropped, and the create step runs
								// anyway.
								if (exists && script.replace == 0)
								{
									continue;
								}

								if (exists && script.replace > 0)
								{
									// DropInDB returns false on any failure, and the script is
									// then skipped rather than run against the object that is
									// still there.
									if (!DropInDB(connectionString, script.objectname, script.type))
									{
										continue;
									}
								}
								#endregion

								#region create db object
								// Each part is executed as its own command, so a failing part is
								// logged and reported and the following parts of the same script
								// still run.
								foreach (string scriptpart in script.SCRIPT_LIST)
								{
									try
									{
										// Because this log write sits inside the try, a failure to
										// write the file is reported as a create-object error and
										// that part is not executed.
										File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mmdb_script.txt"),
																			 string.Format("--------------------------\r\n" + "{0}\r\n", scriptpart));
										SqlCommand sqlCmd = new SqlCommand(scriptpart, sqlConn);
										sqlCmd.ExecuteNonQuery();
										File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mmdb_script.txt"),
																			 string.Format(                      "RESULT: SUCCESS\r\n--------------------------\r\n"));
									}
									catch (Exception ex)
									{
										File.AppendAllText(Path.Combine(RegistryAccess.GetPPAString("LogPath"), "ppa_mmdb_script.txt"),
																			 string.Format(                      "RESULT: !!!FAILED\r\nEXCEPTION:{0}\r\n--------------------------\r\n", ex.Message));
										ErrorReporting.Report(ErrorCodeEnum.DB_CREATE_OBJECT, ex, scriptpart);
									}
								}
								#endregion
							}
							catch (Exception ex)
							{
								// Reached for failures outside the part loop; the error is
								// reported and logged, and processing moves on to the next script.
								ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_STORE_GENERAL, ex, script.SCRIPT);
								// an exception occured while creating a db object
								string log = string.Format("{0}::Store: !!!ERROR!!! script object storage", Config.DriverName);
								Log.Write(log, script.objectname, ex.Message, xmlData.OuterXml);
							}
							finally
							{
								// timer used for statistic output (optional)
								timeSpanEnd = new TimeSpan(DateTime.Now.Ticks);
							}
						}
					}
					#endregion store script

					#region call storage procedures, that have a SPROC part (are defined as test or not defined)
					// The transaction is opened only when procedure nodes exist, so a script-only
					// document never starts one.
					if (ArchiverSProc.Exists(xmlData))
					{
						sqlTrans = sqlConn.BeginTransaction();

						List<ArchiverSProc> storeNodes = ArchiverSProc.LoadAllFromXml(xmlData);
						foreach (ArchiverSProc storenode in storeNodes)
						{
							TimeSpan timeSpanStart = new TimeSpan(DateTime.Now.Ticks);
							TimeSpan timeSpanEnd;
							// A failing procedure is reported here and rethrown, so the loop ends
							// and all the calls are rolled back below.
							try
							{
								SqlCommand sqlCommand = null;

								// Commands whose type is not SPROC get no SqlCommand and are
								// skipped without adding anything to the output.
								if (PrepareSProcSqlCommand(sqlConn, sqlTrans, storenode.COMMAND, out sqlCommand))
								{
									sqlCommand.ExecuteNonQuery();

									List<XML.ReturnParameters.Parameter> OutParams = new List<XML.ReturnParameters.Parameter>();
									foreach (SqlParameter outParam in sqlCommand.Parameters)
									{
										// Output, InputOutput and ReturnValue parameters are all
										// copied; a DBNull value becomes an empty string through
										// ToString.
										if (outParam.Direction != ParameterDirection.Input)
										{
											XML.ReturnParameters.Parameter newParamNode = new XML.ReturnParameters.Parameter();
											newParamNode.name = outParam.ParameterName;
											newParamNode.length = outParam.Size;
											newParamNode.VALUE = outParam.Value.ToString();
											OutParams.Add(newParamNode);
										}
									}

									XML.ReturnParameters retParams = new XML.ReturnParameters();
									retParams.sprocname = storenode.COMMAND.name;
									retParams.date = DateTime.Now;
									retParams.PARAMETER = OutParams.ToArray();

									// The first procedure's result becomes the document and later
									// ones are imported under its root element; for example, three
									// procedures give one document whose root also holds two
									// imported ReturnParameters nodes.
									if (xmlOutput == null)
									{
										xmlOutput = XMLExImp.ToDocument(typeof(ReturnParameters), retParams);
									}
									else
									{
										xmlOutput.DocumentElement.AppendChild(
												xmlOutput.ImportNode(
														XMLExImp.ToNode(typeof(XML.ReturnParameters), retParams), true));
									}
								}
							}
							catch (Exception ex)
							{
								ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_STORE_GENERAL, ex, storenode.COMMAND.name);
								string log = string.Format("{0}::Store: !!!ERROR!!! stored procedure call", Config.DriverName);
								Log.Write(log, storenode.COMMAND.name, ex.Message, xmlData.OuterXml);
								// The rethrow ends the loop and reaches the catch below, which
								// rolls back every procedure call made so far in this transaction.
								throw;
							}
							finally
							{
								// timer used for statistic output (optional)
								timeSpanEnd = new TimeSpan(DateTime.Now.Ticks);
							}
						}

						// Commit is reached only after every procedure node has run without an
						// exception.
						sqlTrans.Commit();
					}
					#endregion call storage procedures
				}
				catch (Exception ex)
				{
					// Rolls back the procedure calls when one of them, BeginTransaction or Commit
					// fails.
					if (sqlTrans != null)
						sqlTrans.Rollback();
					// Failures after the connection opened are reported here and give Failed,
					// whether they happened during the scripts or the procedure calls.
					ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_STORE_GENERAL, ex);
					result = MetaStorageResult.Failed;
				}
			}
			catch (Exception ex)
			{
				// Reached when Open fails and also when Rollback itself throws in the inner catch.
				ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_STORE_CONN_ERR, ex);
				result = MetaStorageResult.Failed;
			}
			finally
			{
				if (sqlConn.State == ConnectionState.Open)
					sqlConn.Close();
			}

			return result;
		}

		#region InfoMessage event handler
		/// <summary>
		/// Dictionary for connection to infomessage-mapping, to be able to add the infomessage to the right queue.
		/// The Sql InfoMesasgeEvent does not work with asynchronally called functions other than within the message callback routine.
		/// </summary>
		Dictionary<object, List<object>> infoMessageList = new Dictionary<object, List<object>>();

		/// <summary>
		/// This is the event that is raised within the driver by mssql driver framwork to get the info-messages that has been added with the raiserror function.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sqlConn_InfoMessage(object sender, SqlInfoMessageEventArgs e)
		{
			// Only connections that Query has registered collect messages; events from any other
			// connection are dropped.
			if (infoMessageList.ContainsKey(sender))
			{
				infoMessageList[sender].Add(e);
			}
		}
		#endregion

		public bool Query(string connectionString, XmlDocument xmlData, out DataSet ds)
		{
			ds = null;
			SqlConnection sqlConn = new SqlConnection(connectionString);
			SqlCommand sqlCmd = null;
			SqlDataAdapter sqlAdapt = null;
			try
			{
				// The connection is registered and the handler attached before Open, so messages
				// raised while opening and executing are both captured.
				infoMessageList.Add(sqlConn, new List<object>());
				sqlConn.InfoMessage += new SqlInfoMessageEventHandler(sqlConn_InfoMessage);
				sqlConn.Open();

				if (MetadataStorageScript.Exists(xmlData))
				{
					// Only a single script is read here, where Store loads every script node.
					MetadataStorageScript script = new MetadataStorageScript(xmlData);
					TimeSpan timeSpanStart = new TimeSpan(DateTime.Now.Ticks);
					TimeSpan timeSpanEnd;
					try
					{
						// The script text runs as plain command text, and each result set it
						// returns becomes a table in ds.
						sqlCmd = new SqlCommand(script.SCRIPT, sqlConn);
						sqlAdapt = new SqlDataAdapter(sqlCmd);
						sqlAdapt.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
						ds = new DataSet();
						sqlAdapt.Fill(ds);
					}
					catch (Exception ex)
					{
						string log = string.Format("{0}::Query: !!!ERROR!!! script object query", Config.DriverName);
						Log.Write(log, script.objectname, ex.Message, xmlData.OuterXml);
						// The rethrow reaches the outer catch, which reports the error and sets ds
						// to null, so Query returns false.
						throw ex;
					}
					finally
					{
						// timer used for statistic output (optional)
						timeSpanEnd = new TimeSpan(DateTime.Now.Ticks);
					}
				}

				if (ArchiverSProc.Exists(xmlData))
				{
					// A single procedure node is read and run with no transaction; when a script
					// also ran, this new DataSet replaces the script's result.
					ArchiverSProc sproc = ArchiverSProc.LoadFromXml(xmlData);
					TimeSpan timeSpanStart = new TimeSpan(DateTime.Now.Ticks);
					TimeSpan timeSpanEnd;
					try
					{
						// For a non-SPROC command nothing runs, and ds keeps its earlier value,
						// which is null when no script ran.
						if (PrepareSProcSqlCommand(sqlConn, null, sproc.COMMAND, out sqlCmd))
						{
							sqlAdapt = new SqlDataAdapter(sqlCmd);
							sqlAdapt.FillError += new FillErrorEventHandler(sqlAdapter_FillError);
							ds = new DataSet();
							sqlAdapt.Fill(ds);
						}
					}
					catch (Exception ex)
					{
						string log = string.Format("{0}::Query: !!!ERROR!!! stored procedure call", Config.DriverName);
						Log.Write(log, sproc.COMMAND.name, ex.Message, xmlData.OuterXml);
						throw ex;
					}
					finally
					{
						// timer used for statistic output (optional)
						timeSpanEnd = new TimeSpan(DateTime.Now.Ticks);
					}
				}

				// The info table is added only when a DataSet exists and at least one message
				// arrived; each SqlError becomes one row, so one event carrying two errors adds
				// two rows.
				if (infoMessageList.ContainsKey(sqlConn) && infoMessageList[sqlConn].Count > 0 && ds != null)
				{
					DataTable dtInfo = new System.Data.DataTable("PPA_Information");
					dtInfo.Columns.Add("Message", typeof(string));
					dtInfo.Columns.Add("Code", typeof(int));
					foreach (object errorObj in infoMessageList[sqlConn])
					{
						foreach (SqlError error in ((SqlInfoMessageEventArgs)errorObj).Errors)
						{
							DataRow newRow = dtInfo.NewRow();
							newRow["Message"] = error.Message;
							newRow["Code"] = error.Number;
							dtInfo.Rows.Add(newRow);
						}
					}
					ds.Tables.Add(dtInfo);
				}
			}
			catch (Exception e)
			{
				ErrorReporting.Report(e);
				ds = null;
			}
			finally
			{
				// Removing the entry in finally keeps the shared dictionary from growing across
				// calls, including calls that fail.
				if (infoMessageList.ContainsKey(sqlConn))
				{
					infoMessageList.Remove(sqlConn);
				}
				if (sqlAdapt != null)
				{
					sqlAdapt.Dispose();
				}
				if (sqlCmd != null)
				{
					sqlCmd.Dispose();
				}
				if (sqlConn.State == ConnectionState.Open)
				{
					sqlConn.Close();
				}
				sqlConn.Dispose();
			}

			// An empty result still counts as success, since only a null DataSet gives false.
			return (ds != null);
		}


		/// <summary>
		/// Success means only that Open worked; the finally block still closes and disposes the
		/// connection, and errorMessage stays empty.
		/// </summary>
		public bool Test(string connectionString, out string errorMessage)
		{
			errorMessage = "";
			SqlConnection sqlConn = new SqlConnection(connectionString);
			try
			{
				sqlConn.Open();
				return true;
			}
			catch (Exception e)
			{
				ErrorReporting.Report(e);
				errorMessage = e.Message;
			}
			finally
			{
				if (sqlConn.State == ConnectionState.Open)
					sqlConn.Close();
				sqlConn.Dispose();
			}

			return false;
		}


		/// <summary>
		/// handling of error while filling the dataset
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sqlAdapter_FillError(object sender, FillErrorEventArgs e)
		{
			// the error has already been logged within the query function, thus, only log debug information
			ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_QUERY_DEBUG, e.Errors);
			// With Continue set, Fill skips the row that failed and goes on loading, so Query can
			// still return a partial DataSet.
			e.Continue = true; //"return" this by assinging it back to the event object
		}

		private bool PrepareSProcSqlCommand(SqlConnection sqlConn, SqlTransaction sqlTrans, ArchiverSProc.Command metaCommandObj, out SqlCommand sqlCommand)
		{
			sqlCommand = null;

			// Only SPROC commands yield a command; for any other type the method returns false and
			// sqlCommand stays null.
			if (metaCommandObj.type == XmlCommandTypeEnum.SPROC)
			{
				// prepare the procedure execution call
				sqlCommand = new SqlCommand("[" + metaCommandObj.name.Trim().Trim("[]".ToCharArray()) + "]", sqlConn);
				if (sqlTrans != null)
					sqlCommand.Transaction = sqlTrans;
				sqlCommand.CommandType = CommandType.StoredProcedure;
				// The timeout is 600 seconds per procedure call.
				sqlCommand.CommandTimeout = 600;

				// bind parameters
				if (metaCommandObj.VARIABLE != null)
				{
					foreach (ArchiverSProc.Variable input in metaCommandObj.VARIABLE)
					{
						SqlParameter param = new SqlParameter();
						param.ParameterName = input.name;
						object objectValue = input.VALUE;

						// convert to binary data
						if (objectValue != null)
						{
							// BASE64 values are decoded to bytes and BASE64ZLIB values are also
							// passed through GZipCompressor.Decompress; any other encoding keeps
							// the string.
							switch (input.encoding)
							{
								case XmlValueEncodingTypeEnum.BASE64:
									objectValue = System.Convert.FromBase64String(input.VALUE);
									break;
								case XmlValueEncodingTypeEnum.BASE64ZLIB:
									objectValue = System.Convert.FromBase64String(input.VALUE);
									objectValue = GZipCompressor.Decompress((byte[])objectValue);
									break;
							}
						}
						// check for null value type
						if (objectValue == null)
						{
							param.IsNullable = true;
						}

						// check type
						switch (input.type)
						{
							case XmlVariableTypeEnum.CHAR:
								param.SqlDbType = SqlDbType.Char;
								if (objectValue == null)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									// cut
									if (input.length > 0 && objectValue != null && objectValue.ToString().Length >= input.length)
									{
										objectValue = objectValue.ToString().Substring(0, input.length);
									}
								}
								param.Value = objectValue;
								break;
							case XmlVariableTypeEnum.VARCHAR:
								param.SqlDbType = SqlDbType.NVarChar;
								if (objectValue == null)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									// cut
									if (input.length > 0 && objectValue != null && objectValue.ToString().Length >= input.length)
									{
										objectValue = objectValue.ToString().Substring(0, input.length);
									}
								}
								param.Value = objectValue;
								break;
							case XmlVariableTypeEnum.BIT:
								// An empty string gives NULL, and any other value goes through
								// Convert.ToInt32, so "1" gives 1 while "true" throws a
								// FormatException that reaches the caller's catch.
								param.SqlDbType = SqlDbType.Bit;
								if (objectValue == null || objectValue.ToString().Length == 0)
								{
									param.Value = null;
								}
								else
								{
									param.Value = System.Convert.ToInt32(objectValue);
								}
								break;
							case XmlVariableTypeEnum.INT:
								param.SqlDbType = SqlDbType.Int;
								if (objectValue == null || objectValue.ToString().Length == 0)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = System.Convert.ToInt32(objectValue);
								}
								break;
							case XmlVariableTypeEnum.BIGINT:
								param.SqlDbType = SqlDbType.BigInt;
								if (objectValue == null || objectValue.ToString().Length == 0)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = System.Convert.ToInt64(objectValue);
								}
								break;
							// REAL is sent as SqlDbType.Float but its value is first converted to
							// a single-precision number.
							case XmlVariableTypeEnum.REAL:
								param.SqlDbType = SqlDbType.Float;
								if (objectValue == null || objectValue.ToString().Length == 0)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = System.Convert.ToSingle(objectValue);
								}
								break;
							case XmlVariableTypeEnum.FLOAT:
								param.SqlDbType = SqlDbType.Float;
								if (objectValue == null || objectValue.ToString().Length == 0)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = System.Convert.ToDouble(objectValue);
								}
								break;
							case XmlVariableTypeEnum.TEXT:
								param.SqlDbType = SqlDbType.Text;
								if (objectValue == null)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = objectValue;
								}
								break;
							case XmlVariableTypeEnum.IMAGE:
								param.SqlDbType = SqlDbType.Image;
								if (objectValue == null)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									param.Value = objectValue;
								}
								break;
							case XmlVariableTypeEnum.DATETIME:
								param.SqlDbType = SqlDbType.DateTime;
								IFormatProvider format = new System.Globalization.CultureInfo("en-US", false);
								if (objectValue == null)
								{
									param.IsNullable = true;
									param.Value = null;
								}
								else
								{
									// The value must be a string in the sortable "s" pattern,
									// parsed with en-US culture; any other layout throws a
									// FormatException.
									param.Value = DateTime.ParseExact((string) objectValue, "s", format);
								}
								
								//"YYYY-MM-DDTHH:MM:SS"
								break;
						}

						// A null Value would leave the argument unsent, so it becomes DBNull and
						// goes as SQL NULL; an unlisted type never sets Value and is sent as NULL
						// too.
						if (param.Value == null)
							param.Value = DBNull.Value;

						// check direction
						switch (input.direction)
						{
							// An unlisted direction leaves the parameter's default Input
							// direction.
							case XmlVariableDirectionEnum.IN:
								param.Direction = ParameterDirection.Input;
								break;
							// Output parameters take their size from input.length.
							case XmlVariableDirectionEnum.OUT:
								param.Direction = ParameterDirection.Output;
								param.Size = input.length;
								break;
							case XmlVariableDirectionEnum.INOUT:
								param.Direction = ParameterDirection.InputOutput;
								param.Size = input.length;
								break;
						}

						sqlCommand.Parameters.Add(param);
					}
				}
			}

			return (sqlCommand != null);
		}

		/// <summary>
		/// object_id gives NULL for an unknown name, and a null objectName is sent as an empty
		/// string, which also gives false; lookup errors are reported at debug level and give false
		/// as well.
		/// </summary>
		private bool ExistsInDB(string connectionString, string objectName)
		{
			SqlConnection sqlConn = null;
			SqlCommand sqlCmd = null;
			SqlDataReader sqlReader = null;

			try
			{
				sqlConn = new SqlConnection(connectionString);
				sqlConn.Open();

				sqlCmd = new SqlCommand("SELECT object_id(@objectName)", sqlConn);
				sqlCmd.Parameters.AddWithValue("@objectName", (object)objectName ?? string.Empty);
				sqlReader = sqlCmd.ExecuteReader();
				// no NULL value
				if (sqlReader.Read() && !sqlReader.IsDBNull(0))
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.PPA_METADATA_QUERY_DEBUG, ex, string.Format("ExistsInDB:{0}", objectName));
			}
			finally
			{
				if (sqlReader != null)
				{
					sqlReader.Close();
					sqlReader.Dispose();
				}
				if (sqlCmd != null)
				{
					sqlCmd.Dispose();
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
		/// Returns true only after the DROP ran; an unknown object, a failed command or an unlisted
		/// type is reported and gives false.
		/// </summary>
		private bool DropInDB(string connectionString, string objectName, XmlScriptObjectTypeEnum type)
		{
			SqlConnection sqlConn = null;
			SqlCommand sqlCmd = null;

			try
			{
				sqlConn = new SqlConnection(connectionString);
				sqlConn.Open();

				sqlCmd = new SqlCommand();
				sqlCmd.Connection = sqlConn;

				// resolve the object name to its quoted schema and name as known by the server
				sqlCmd.CommandText = "SELECT QUOTENAME(OBJECT_SCHEMA_NAME(object_id(@objectName))) + '.' + QUOTENAME(OBJECT_NAME(object_id(@objectName)))";
				sqlCmd.Parameters.AddWithValue("@objectName", (object)objectName ?? string.Empty);
				object resolvedName = sqlCmd.ExecuteScalar();
				if (resolvedName == null || resolvedName == DBNull.Value)
				{
					throw new InvalidOperationException(string.Format("Object not found: {0}", objectName));
				}
				string quotedName = (string)resolvedName;
				sqlCmd.Parameters.Clear();
				// Clearing the text means an unlisted type leaves it empty, so ExecuteNonQuery
				// throws, the error is reported and the method returns false.
				sqlCmd.CommandText = string.Empty;

				switch (type)
				{
					case XmlScriptObjectTypeEnum.TABLE:
						sqlCmd.CommandText = string.Format("DROP TABLE {0}", quotedName);
						break;
					case XmlScriptObjectTypeEnum.SPROC:
						sqlCmd.CommandText = string.Format("DROP PROCEDURE {0}", quotedName);
						break;
					case XmlScriptObjectTypeEnum.FUNCTION:
						sqlCmd.CommandText = string.Format("DROP FUNCTION {0}", quotedName);
						break;
				}

				sqlCmd.ExecuteNonQuery();

				return true;
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.DB_DROP_OBJECT_EXIST, ex, string.Format("DropInDB:{0}", objectName));
			}
			finally
			{
				if (sqlCmd != null)
				{
					sqlCmd.Dispose();
				}
				if (sqlConn != null)
				{
					sqlConn.Close();
					sqlConn.Dispose();
				}
			}

			return false;
		}
	}
}
