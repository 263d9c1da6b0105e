/*
 * DataAccessUtils builds ArchiverSProc command objects, serializes them to XML and runs them
 * through Config.MetaDataStorageDriver with Config.MetaDataStorageConnectionString.
 * ReadArchiverDataDetails takes its result as a DataSet from Query.
 * GetDataDriverAndConnectionString reads output parameters that Store returns. Both report
 * exceptions through ErrorReporting and return false rather than throw. Because the driver and
 * connection string load lazily, the first call may also trigger the driver DLL load in Config.
 */
using System;
using System.DirectoryServices;
using System.Reflection;
using System.Runtime;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Xml;
using System.Data;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.Logger;
using Utils = QuariTo.Utils;
using XMLUtils = QuariTo.Utils.XMLExImp;
using Crypt = QuariTo.Utils.RijndaelEncryptor;
using ADAccess = QuariTo.Utils.ADAccess;
using QuariTo.AlbeNix.Archiver.Restorer.Classes;
using Q = QuariTo.AlbeNix.Archiver.Queuing;
using DS = QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;



namespace QuariTo.AlbeNix.Archiver.Restorer
{
	public static class DataAccessUtils
	{
		#region Methods


		/// <summary>
		/// This returns true only when the procedure yields exactly one row for the given source
		/// location id, and the caller then reads that row from ds.
		/// </summary>
		public static bool ReadArchiverDataDetails(long metaDataSourceLocationID, out DataSet ds)
		{
			ds = null;
			try
			{
				ArchiverData archiverDataDoc = new ArchiverData();
				ArchiverDataStorage archiverDataStore = new ArchiverDataStorage();

				ArchiverSProc getArchiverDataDetails = new ArchiverSProc();

				// Set SProc details
				getArchiverDataDetails.component = Assembly.GetExecutingAssembly().FullName;
				getArchiverDataDetails.date = DateTime.Now;
				getArchiverDataDetails.COMMAND.type = XmlCommandTypeEnum.exec;
				getArchiverDataDetails.COMMAND.name = "AlbeNix.Archiver.MetaData.GetArchiverDataDetails";

				// add the variable we need for the sproc (default values)
				getArchiverDataDetails.COMMAND.VARIABLE = new ArchiverSProc.Variable[1];
				getArchiverDataDetails.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
				getArchiverDataDetails.COMMAND.VARIABLE[0].name = "@METADATASOURCELOCATIONID";
				getArchiverDataDetails.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
				getArchiverDataDetails.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
				getArchiverDataDetails.COMMAND.VARIABLE[0].length = 8; // bigint
				getArchiverDataDetails.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.ascii;
				getArchiverDataDetails.COMMAND.VARIABLE[0].VALUE = metaDataSourceLocationID.ToString();

				// If Query returns false, the exception thrown here is caught below, reported, and
				// turned into a false result.
				if (Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, XMLUtils.ToDocument
					(typeof(ArchiverSProc), getArchiverDataDetails), out ds) == false)
				{
					throw new Exception(string.Format("Failed to run {0}", getArchiverDataDetails.COMMAND.name));
				}
				// Zero rows and several rows both fail here. ds stays assigned even then, so
				// callers must rely on the return value, not on ds being null.
				if (ds.Tables[0].Rows.Count != 1)
				{
					throw new Exception(string.Format("No data returned by {0}", getArchiverDataDetails.COMMAND.name));
				}
				return true;
			}
			catch (Exception ex)
			{
				// error reporting
				ErrorReporting.Report(ex);
			}
			return false;
		}

		/// <summary>
		/// This looks up the data driver name and the decrypted connection string for a vault, and
		/// returns true only when both come back non-empty.
		/// </summary>
		public static bool GetDataDriverAndConnectionString(int dataVaultId, out string driverName, out string connectionString)
		{
			driverName = "";
			connectionString = "";
			try
			{
				ArchiverSProc getDataDriver = new ArchiverSProc();

				getDataDriver.component = Assembly.GetExecutingAssembly().FullName;
				getDataDriver.date = DateTime.Now;
				getDataDriver.COMMAND.type = XmlCommandTypeEnum.exec;
				getDataDriver.COMMAND.name = "AlbeNix.Archiver.MetaData.GetDataDriver";

				// There is one input and four output parameters. The VALUE strings on the outputs
				// are only initial values that the procedure's results replace.
				getDataDriver.COMMAND.VARIABLE = new ArchiverSProc.Variable[5];
				getDataDriver.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
				getDataDriver.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
				getDataDriver.COMMAND.VARIABLE[0].length = 8; //int
				getDataDriver.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.ascii;
				getDataDriver.COMMAND.VARIABLE[0].VALUE = dataVaultId.ToString();
				getDataDriver.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
				getDataDriver.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;

				getDataDriver.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
				getDataDriver.COMMAND.VARIABLE[1].name = "@NAME";
				getDataDriver.COMMAND.VARIABLE[1].length = 100;
				getDataDriver.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.ascii;
				getDataDriver.COMMAND.VARIABLE[1].VALUE = "";
				getDataDriver.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.VarChar;
				getDataDriver.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.output;

				getDataDriver.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
				getDataDriver.COMMAND.VARIABLE[2].name = "@DRIVER";
				getDataDriver.COMMAND.VARIABLE[2].length = 100;
				getDataDriver.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.ascii;
				getDataDriver.COMMAND.VARIABLE[2].VALUE = "";
				getDataDriver.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.VarChar;
				getDataDriver.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.output;

				getDataDriver.COMMAND.VARIABLE[3] = new ArchiverSProc.Variable();
				getDataDriver.COMMAND.VARIABLE[3].name = "@CONNECTION";
				getDataDriver.COMMAND.VARIABLE[3].length = 1000;
				getDataDriver.COMMAND.VARIABLE[3].encoding = XmlValueEncodingTypeEnum.ascii;
				getDataDriver.COMMAND.VARIABLE[3].VALUE = "";
				getDataDriver.COMMAND.VARIABLE[3].type = XmlVariableTypeEnum.VarChar;
				getDataDriver.COMMAND.VARIABLE[3].direction = XmlVariableDirectionEnum.output;

				getDataDriver.COMMAND.VARIABLE[4] = new ArchiverSProc.Variable();
				getDataDriver.COMMAND.VARIABLE[4].name = "@ERRORCODE";
				getDataDriver.COMMAND.VARIABLE[4].length = 0;
				getDataDriver.COMMAND.VARIABLE[4].encoding = XmlValueEncodingTypeEnum.ascii;
				getDataDriver.COMMAND.VARIABLE[4].VALUE = "0";
				getDataDriver.COMMAND.VARIABLE[4].type = XmlVariableTypeEnum.Int;
				getDataDriver.COMMAND.VARIABLE[4].direction = XmlVariableDirectionEnum.output;

				XmlDocument sproc = XMLUtils.ToDocument(typeof(ArchiverSProc), getDataDriver);
				XmlDocument result = null;

				// The result document from Store is parsed for output parameters by name, so the
				// names set above must match the procedure's.
				Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, sproc, out result);
				ReturnParameters res = new ReturnParameters(result);
				driverName = res.GetParameter("@DRIVER").VALUE;
				// This uses the same password as Config's connection string. If the decryption
				// throws, driverName has already been set, yet false is returned.
				// Config.AddToVaultSize checks only driverName, so it still goes ahead in that
				// case.
				connectionString = Crypt.DecryptString(res.GetParameter("@CONNECTION").VALUE,
					Constants.ConnectionStringPassword);
			}
			catch (Exception ex)
			{
				// error reporting
				ErrorReporting.Report(ex);
				return false;
			}
			// For example, a driver of "XFS" with an empty connection string gives false, even
			// though driverName keeps "XFS".
			if (driverName.Length > 0 && connectionString.Length > 0)
			{
				return true;
			}
			else
				return false;
		}
		#endregion
	}
}
