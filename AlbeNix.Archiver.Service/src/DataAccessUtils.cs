using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using AlbeNix.Archiver.Audit;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using RUtils = QuariTo.AlbeNix.Archiver.Restorer.DataAccessUtils;

namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// The archiver's metadata calls: stored procedures run through the metadata storage driver,
	/// the audit log (AuditLogger) and the data vault drivers. Failures are reported and give false.
	/// </summary>
	public static class DataAccessUtils
	{
		#region Helpers

		private static ArchiverSProc.Variable V(string name, object value, XmlVariableTypeEnum type)
		{
			return new ArchiverSProc.Variable(name, 0, XmlValueEncodingTypeEnum.Text, value == null ? null : value.ToString(), type, XmlVariableDirectionEnum.Input);
		}

		private static ArchiverSProc.Variable Out(string name, XmlVariableTypeEnum type)
		{
			return new ArchiverSProc.Variable(name, 1000, XmlValueEncodingTypeEnum.Text, "", type, XmlVariableDirectionEnum.Output);
		}

		private static ArchiverSProc.Variable ErrorCode { get { return Out("@ERRORCODE", XmlVariableTypeEnum.Int); } }

		private static XmlDocument SProc(string name, ArchiverSProc.Variable[] vars)
		{
			ArchiverSProc sp = new ArchiverSProc();
			sp.component = Assembly.GetExecutingAssembly().FullName;
			sp.date = DateTime.Now;
			sp.COMMAND.type = XmlCommandTypeEnum.exec;
			sp.COMMAND.name = name;
			sp.COMMAND.VARIABLE = vars;
			return XMLExImp.ToDocument(typeof(ArchiverSProc), sp);
		}

		/// <summary>Runs a procedure and returns its output parameters; an error code other than 0 throws.</summary>
		private static ReturnParameters Exec(string name, params ArchiverSProc.Variable[] vars)
		{
			XmlDocument result;
			if ((Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, SProc(name, vars), out result) & MetaStorageResult.Failed) != 0 || result == null)
				throw new Exception(string.Format("Failed to run {0}", name));
			ReturnParameters res = new ReturnParameters(result);
			ReturnParameters.Parameter error = res.GetParameter("@ERRORCODE");
			if (error != null && error.VALUE != "0" && error.VALUE != "")
				throw new Exception(string.Format("{0} returned error {1}", name, error.VALUE));
			return res;
		}

		private static DataTable Query(string name, params ArchiverSProc.Variable[] vars)
		{
			DataSet ds;
			if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, SProc(name, vars), out ds) || ds.Tables.Count == 0)
				throw new Exception(string.Format("Failed to run {0}", name));
			return ds.Tables[0];
		}

		private static bool Run(Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ex);
				return false;
			}
		}

		private static ArchiverSProc.Variable Id(long metaDataSourceLocationID)
		{
			return V("@METADATASOURCELOCATIONID", metaDataSourceLocationID, XmlVariableTypeEnum.BigInt);
		}

		private static IDataStorageDriver LoadDriver(string driverName)
		{
			string file = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), driverName + ".dll");
			IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(file, Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);
			if (driver == null)
				throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", file));
			return driver;
		}

		/// <summary>The item's location row, its vault's driver and connection string.</summary>
		private static DataRow ItemDetails(long metaDataSourceLocationID, out IDataStorageDriver driver, out string connectionString)
		{
			DataSet ds;
			string driverName;
			if (!RUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out ds))
				throw new Exception("No item " + metaDataSourceLocationID);
			DataRow row = ds.Tables[0].Rows[0];
			if (!RUtils.GetDataDriverAndConnectionString(Convert.ToInt32(row["dataVaultID"]), out driverName, out connectionString))
				throw new Exception("No data vault for item " + metaDataSourceLocationID);
			driver = LoadDriver(driverName);
			return row;
		}

		#endregion

		#region Metadata storage

		/// <summary>
		/// Stores the item's content and location records (AlbeNix.Archiver.MetaData.Store) and adds
		/// their ids to the document (METADATA_STORAGE) for the extractors. Content already stored
		/// gets only the new location, and its extraction is skipped.
		/// </summary>
		public static MetaStorageResult WriteMetaDataStorageAndLocation(XmlDocument xmlData)
		{
			try
			{
				ArchiverData data = new ArchiverData(xmlData);
				ArchiverDataStorage storage = new ArchiverDataStorage(xmlData);
				ArchiverDataVault vault = new ArchiverDataVault(xmlData);
				ExpirySelection expiry = Restorer.Config.ArchiverExpirySelection.DeleteItem;
				DateTime expiryDate = expiry != null && expiry.ExpiryValue > 0 ? DateTime.Now.Add(expiry.Expiry) : DateTime.MaxValue.Date;
				string computer = data.VALUE_REFERENCES.Count > 0 ? data.VALUE_REFERENCES[data.VALUE_REFERENCES.Count - 1].host : Environment.MachineName;
				ReturnParameters res = Exec("AlbeNix.Archiver.MetaData.Store",
					V("@CID", data.contentid, XmlVariableTypeEnum.VarChar), V("@ENID", storage.encryptionid, XmlVariableTypeEnum.VarChar),
					V("@DATAID", storage.dataId, XmlVariableTypeEnum.BigInt), V("@DATAVAULTID", vault.datavaultid, XmlVariableTypeEnum.BigInt),
					V("@DATAVAULTLOCATIONID", vault.datavaultlocationid, XmlVariableTypeEnum.BigInt), V("@DOCUMENTTYPEID", data.locationtype, XmlVariableTypeEnum.Char),
					V("@CONTENTTYPE", data.contenttype, XmlVariableTypeEnum.VarChar), V("@SIZE", data.ValueSize, XmlVariableTypeEnum.BigInt),
					V("@PARENTID", data.belongsto, XmlVariableTypeEnum.BigInt), V("@LOCATIONID", data.locationid, XmlVariableTypeEnum.Char),
					V("@ENTRYID", data.entryid, XmlVariableTypeEnum.VarChar), V("@NAME", data.name, XmlVariableTypeEnum.NVarChar),
					V("@EXTENSION", data.extension, XmlVariableTypeEnum.NVarChar), V("@LOCATION", data.location, XmlVariableTypeEnum.NVarChar),
					V("@LOCATIONTYPE", data.locationtype, XmlVariableTypeEnum.Char), V("@COMPUTERNAME", computer, XmlVariableTypeEnum.VarChar),
					V("@ARCHIVER", ADAccess.MyDistinguishedName, XmlVariableTypeEnum.VarChar), V("@DATECREATED", data.datecreated.ToString("s"), XmlVariableTypeEnum.DateTime),
					V("@DATEMODIFIED", data.datemodified.ToString("s"), XmlVariableTypeEnum.DateTime), V("@EXPIRYDATE", expiryDate.ToString("s"), XmlVariableTypeEnum.DateTime),
					V("@USERGUID", data.userGuid, XmlVariableTypeEnum.Char), V("@MANAGERGUID", data.managerGuid, XmlVariableTypeEnum.Char),
					Out("@METADATASTORAGEID", XmlVariableTypeEnum.BigInt), Out("@METADATASOURCELOCATIONID", XmlVariableTypeEnum.BigInt),
					new ArchiverSProc.Variable("@ERRORCODE", 0, XmlValueEncodingTypeEnum.Text, "0", XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.InputOutput));
				ArchiverMetadataStorage ids = new ArchiverMetadataStorage();
				ids.metadatastorageid = ids.metadataid = int.Parse(res.GetParameter("@METADATASTORAGEID").VALUE);
				ids.metadatasourcelocationid = int.Parse(res.GetParameter("@METADATASOURCELOCATIONID").VALUE);
				xmlData.DocumentElement.AppendChild(xmlData.ImportNode(XMLExImp.ToNode(typeof(ArchiverMetadataStorage), ids), true));
				return MetaStorageResult.Success;
			}
			catch (Exception ex)
			{
				if (ex.Message.EndsWith("returned error 1"))
					return MetaStorageResult.SkipLocation;
				ErrorReporting.Report(ex);
				return MetaStorageResult.Failed;
			}
		}

		/// <summary>The item as the archiver received it, its data read back from its vault into a temporary file.</summary>
		public static bool ReadArchiverData(long metaDataSourceLocationID, out XmlDocument xmlData)
		{
			xmlData = null;
			try
			{
				IDataStorageDriver driver;
				string connection, file = TmpPath.GetUniqueFile();
				DataRow row = ItemDetails(metaDataSourceLocationID, out driver, out connection);
				CompressionMethod compression;
				EncryptionMethod encryption;
				if (!driver.QueryData(connection, row["contentID"].ToString(), row["encryptionID"].ToString(), file, out compression, out encryption))
					throw new Exception("Failed to read the data of item " + metaDataSourceLocationID);
				ArchiverData data = new ArchiverData();
				data.name = row["name"].ToString();
				data.extension = row["extension"].ToString();
				data.location = row["location"].ToString();
				data.locationtype = row["metaDataSourceLocationTypeID"].ToString();
				data.entryid = row["entryID"].ToString();
				data.contentid = row["contentID"].ToString();
				data.AddDataReference(Environment.MachineName, 0, file, false);
				xmlData = XMLExImp.ToDocument(typeof(ArchiverData), data);
				return true;
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ex);
				return false;
			}
		}

		public static bool VerifyDataIntegrity(long metaDataSourceLocationID, out bool isValid)
		{
			bool valid = false;
			bool ok = Run(delegate
			{
				IDataStorageDriver driver;
				string connection;
				DataRow row = ItemDetails(metaDataSourceLocationID, out driver, out connection);
				valid = driver.VerifyIntegrity(connection, row["contentID"].ToString(), row["encryptionID"].ToString());
			});
			isValid = valid;
			return ok;
		}

		public static string GetHeader(int metadataID)
		{
			DataTable t = Query("AlbeNix.Archiver.MetaData.Email.GetHeader", Id(metadataID));
			return t.Rows.Count > 0 ? Convert.ToString(t.Rows[0][0]) : "";
		}

		public static bool GetItemPermission(long metaDataSourceLocationID, Guid guid, out bool allow)
		{
			bool result = false;
			bool ok = Run(delegate
			{
				result = Exec("AlbeNix.Archiver.MetaData.GetItemPermission", Id(metaDataSourceLocationID), V("@GUID", guid, XmlVariableTypeEnum.Char),
					Out("@ALLOW", XmlVariableTypeEnum.Bit), ErrorCode).GetParameter("@ALLOW").VALUE == "1";
			});
			allow = result;
			return ok;
		}

		public static bool SetItemPermission(long metaDataSourceLocationID, Guid guid, bool allow)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.SetItemPermission", Id(metaDataSourceLocationID), V("@GUID", guid, XmlVariableTypeEnum.Char), V("@ALLOW", allow ? 1 : 0, XmlVariableTypeEnum.Bit), ErrorCode); });
		}

		public static bool IsMarkedForDeletion(long metaDataSourceLocationID, out bool archive, out bool agent1, out bool agent2)
		{
			ReturnParameters res = null;
			bool ok = Run(delegate
			{
				res = Exec("AlbeNix.Archiver.MetaData.IsMarkedForDeletion", Id(metaDataSourceLocationID), Out("@ARCHIVE", XmlVariableTypeEnum.Bit),
					Out("@AGENT1", XmlVariableTypeEnum.Bit), Out("@AGENT2", XmlVariableTypeEnum.Bit), ErrorCode);
			});
			archive = ok && res.GetParameter("@ARCHIVE").VALUE == "1";
			agent1 = ok && res.GetParameter("@AGENT1").VALUE == "1";
			agent2 = ok && res.GetParameter("@AGENT2").VALUE == "1";
			return ok;
		}

		public static bool MarkItemAsDeletedFromArchive(long metaDataSourceLocationID)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.MarkAsDeletedWithChildren", Id(metaDataSourceLocationID), ErrorCode); });
		}

		public static bool GetAgentEntry(long metaDataSourceLocationID, out string agentEntry)
		{
			string entry = "";
			bool ok = Run(delegate { entry = Exec("AlbeNix.Archiver.MetaData.GetAgentEntry", Id(metaDataSourceLocationID), Out("@AGENTENTRY", XmlVariableTypeEnum.VarChar), ErrorCode).GetParameter("@AGENTENTRY").VALUE; });
			agentEntry = entry;
			return ok && entry.Length > 0;
		}

		public static bool UpdateExpiryDateAgent1(long metaDataSourceLocationID, DateTime expiryDate)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.UpdateExpiryDateAgent1", Id(metaDataSourceLocationID), V("@EXPIRYDATE", expiryDate.ToString("s"), XmlVariableTypeEnum.DateTime), ErrorCode); });
		}

		/// <summary>The DN of the archiver that stored the item.</summary>
		public static string GetAssociatedArchiver(string metaDataSourceLocationGuid)
		{
			return Exec("AlbeNix.Archiver.MetaData.GetAssociatedArchiver", V("@LOCATIONID", metaDataSourceLocationGuid, XmlVariableTypeEnum.Char),
				Out("@ARCHIVER", XmlVariableTypeEnum.VarChar), ErrorCode).GetParameter("@ARCHIVER").VALUE;
		}

		#endregion

		#region Audit

		public static bool GetDocumentTypeAudit(string documentTypeID, out bool audit)
		{
			bool result = true;
			bool ok = Run(delegate
			{
				result = Exec("AlbeNix.Archiver.MetaData.GetDocumentTypeAudit", V("@DOCUMENTTYPEID", documentTypeID, XmlVariableTypeEnum.Char),
					Out("@AUDIT", XmlVariableTypeEnum.Bit), ErrorCode).GetParameter("@AUDIT").VALUE != "0";
			});
			audit = result;
			return ok;
		}

		private static void PrepareAuditLogger()
		{
			AuditLogger.metaStorageDriver = Config.MetaDataStorageDriver;
			AuditLogger.MetaDataStorageConnectionString = Config.MetaDataStorageConnectionString;
			AuditLogger.FullNameAssembly = Assembly.GetExecutingAssembly().FullName;
		}

		public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, long metaDataSourceLocationID)
		{
			PrepareAuditLogger();
			return AuditLogger.WriteAuditLog(auditLogTypeID, auditDetails, xmlData, (int)metaDataSourceLocationID);
		}

		public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData, DataTable itemTable, bool logChildren)
		{
			PrepareAuditLogger();
			return AuditLogger.WriteAuditLog(auditLogTypeID, auditDetails, xmlData, itemTable, logChildren);
		}

		public static bool WriteAuditLog(string auditLogTypeID, AuditDetails auditDetails, XmlDocument xmlData)
		{
			PrepareAuditLogger();
			return AuditLogger.WriteAuditLog(auditLogTypeID, auditDetails, xmlData);
		}

		#endregion

		#region Data vaults

		public static bool CreateDataVault(string name, string description, string driverName, string connectionString, out int dataVaultId)
		{
			int id = 0;
			bool ok = Run(delegate
			{
				id = int.Parse(Exec("AlbeNix.Archiver.MetaData.CreateDataVault", V("@NAME", name, XmlVariableTypeEnum.NVarChar), V("@DESC", description, XmlVariableTypeEnum.NVarChar),
					V("@DRIVER", driverName, XmlVariableTypeEnum.VarChar), V("@CONNECTION", RijndaelEncryptor.EncryptString(connectionString, Constants.ConnectionStringPassword), XmlVariableTypeEnum.Text),
					Out("@DATAVAULTID", XmlVariableTypeEnum.BigInt), ErrorCode).GetParameter("@DATAVAULTID").VALUE);
			});
			dataVaultId = id;
			return ok;
		}

		public static bool CreateDataVaultLocation(int dataVaultId, string archiverDN, out int dataVaultLocationId)
		{
			int id = 0;
			bool ok = Run(delegate
			{
				id = int.Parse(Exec("AlbeNix.Archiver.MetaData.CreateDataVaultLocation", V("@DATAVAULTID", dataVaultId, XmlVariableTypeEnum.BigInt),
					V("@ARCHIVER", archiverDN, XmlVariableTypeEnum.VarChar), Out("@DATAVAULTLOCATIONID", XmlVariableTypeEnum.BigInt), ErrorCode).GetParameter("@DATAVAULTLOCATIONID").VALUE);
			});
			dataVaultLocationId = id;
			return ok;
		}

		public static bool UpdateDataVault(int dataVaultId, string name, string description, string driverName, string connectionString)
		{
			return Run(delegate
			{
				Exec("AlbeNix.Archiver.MetaData.UpdateDataVault", V("@DATAVAULTID", dataVaultId, XmlVariableTypeEnum.BigInt), V("@NAME", name, XmlVariableTypeEnum.NVarChar),
					V("@DESC", description, XmlVariableTypeEnum.NVarChar), V("@DRIVER", driverName, XmlVariableTypeEnum.VarChar),
					V("@CONNECTION", RijndaelEncryptor.EncryptString(connectionString, Constants.ConnectionStringPassword), XmlVariableTypeEnum.Text), ErrorCode);
			});
		}

		public static bool SetDataVaultStatus(int dataVaultId, bool online)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.SetDataVaultStatus", V("@DATAVAULTID", dataVaultId, XmlVariableTypeEnum.BigInt), V("@ONLINE", online ? 1 : 0, XmlVariableTypeEnum.Bit), ErrorCode); });
		}

		public static bool RemoveDataVault(int dataVaultId)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.RemoveDataVault", V("@DATAVAULTID", dataVaultId, XmlVariableTypeEnum.BigInt), ErrorCode); });
		}

		public static bool RemoveDataVaultLocations(int dataVaultId)
		{
			return Run(delegate { Exec("AlbeNix.Archiver.MetaData.RemoveDataVaultLocations", V("@DATAVAULTID", dataVaultId, XmlVariableTypeEnum.BigInt), ErrorCode); });
		}

		public static bool TestDatabaseConnection(string dataStorageDriver, string connectionString, out string errorMessage)
		{
			try
			{
				return LoadDriver(dataStorageDriver).Test(connectionString, out errorMessage);
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Connects a driver with the given values; a vault's own values fill what is left out.
		/// </summary>
		public static bool Connect(string language, int dataVaultId, string driverName, ConnectionStringParameters.Parameters.ParameterValues parameterValues, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
		{
			paramTypeError = default(ConnectionStringParameters.Parameters.ParameterTypes);
			try
			{
				IDataStorageDriver driver = LoadDriver(driverName);
				string oldDriver, oldConnection, connectionString;
				ConnectionStringParameters.Parameters.ParameterValues oldValues = dataVaultId > 0 && RUtils.GetDataDriverAndConnectionString(dataVaultId, out oldDriver, out oldConnection) ? driver.GetParameterValuesFromConnStr(oldConnection) : null;
				if (!driver.CreateConnectionString(parameterValues, oldValues, out connectionString, true))
					throw new Exception("Failed to create the connection string");
				return driver.Connect(language, connectionString, out errorMessage, out paramTypeError);
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}

		#endregion
	}
}
