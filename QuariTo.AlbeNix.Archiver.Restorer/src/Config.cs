/*
 * Config holds the restorer's settings as static properties, read from the archiver's directory
 * entry, the registry and the SMTP domain helper. The two storage drivers are loaded on first use
 * from DLLs in a directory named in the registry, and they are cached. The decrypted metadata
 * connection string is cached the same way. AddToVaultSize ties these together: it asks
 * DataAccessUtils for a vault's driver name, then sends an UpdateDataVaultSize command through
 * MetaDataStorageDriver. The synchronized getters all lock on the same type, so a load in one of
 * them blocks the others until it finishes.
 */
using System;
using System.DirectoryServices;
using System.Runtime.CompilerServices;
using System.Xml;
using Utils = QuariTo.Utils;
using XUtils = QuariTo.Utils.XMLExImp;
using QM = QuariTo.AlbeNix.Archiver.Queuing.QueueMonitor;
using Crypt = QuariTo.Utils.RijndaelEncryptor;
using ADAccess = QuariTo.Utils.ADAccess;
using DS = QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Restorer
{
	public static class Config
	{
		#region Data members

		/// <summary>
		/// Both driver fields stay null until a load succeeds, so after a failed load the next
		/// access tries again.
		/// </summary>
		private static DS.IDataStorageDriver _dataStorageDriver = null;
		private static IMetaStorageDriver _metaDataStorageDriver = null;

		/// <summary>
		/// This initializer runs once, when the type is initialized, so the monitor keeps the queue
		/// path read at that moment, which is "" if the directory lookup failed.
		/// </summary>
		public static readonly QM RestorerRequestQueueMonitor = new QM(RestorerRequestQueuePath, true);

		private static string _metaDataStorageConnectionString = null;

		private static string _domainName = null;

		#endregion

		#region Public properties

		public static DS.IDataStorageDriver DataStorageDriver
		{
			// On a static accessor, Synchronized locks on the Config type, so two threads that
			// reach the first access together load the DLL only once.
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if (_dataStorageDriver == null)
				{
					try
					{
						// The file name is fixed; only its directory comes from the registry
						// value.
						string lib = System.IO.Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
							string.Format("{0}.dll","AlbeNix.Archiver.Data.Storage.MSSQL"));
						XmlDocument err = null;

						// The err output is not examined, and a null result is cast to null, so
						// callers must expect this property to return null.
						_dataStorageDriver = (DS.IDataStorageDriver)
							ComponentLoader.LoadSingleComponent(lib, Constants.DataStorageComponentNamespace,
							ComponentLoadMode.FullOrNameAndNamespaceMatch, out err);
					}
					catch (Exception ex)
					{
						// error reporting
						ErrorReporting.Report(ex);
					}
				}
				return _dataStorageDriver;
			}
		}

		public static string MetadataStorageDriverName
		{
			get
			{
				// Each read does a fresh directory lookup and takes the attribute's first value.
				// An exception reaches the caller, though inside MetaDataStorageDriver it is
				// caught and reported.
				return Utils.ADAccess.GetArchiver(ADAccess.MyDistinguishedName).
					Properties[Constants.adMetadataStorageDriverAttribute][0].ToString();
			}
		}

		public static IMetaStorageDriver MetaDataStorageDriver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if (_metaDataStorageDriver == null)
				{
					try
					{
						// The DLL name comes from the directory attribute: name N in registry
						// directory D gives D\N.dll.
						string lib = System.IO.Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regMetaDataStorageDriverPathValueName),
							string.Format("{0}.dll",MetadataStorageDriverName));
						XmlDocument err = null;

						_metaDataStorageDriver = (IMetaStorageDriver)
							ComponentLoader.LoadSingleComponent(lib, Constants.MetadataStorageComponentNamespace, 
							ComponentLoadMode.FullOrNameAndNamespaceMatch, out err);
					}
					catch (Exception ex)
					{
						// error reporting
						ErrorReporting.Report(ex);
					}
				}
				return _metaDataStorageDriver;
			}
		}

		public static string RestorerRequestQueuePath
		{
			get
			{
				// Any failure, such as a missing attribute or a failed lookup, yields "" instead
				// of an exception.
				try
				{
					return MyArchiver.Properties[Constants.adRestoreQueueAttribute][0].ToString();
				}
				catch
				{
				}
				return "";
			}
		}

		public static string MetaDataStorageConnectionString
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if (_metaDataStorageConnectionString == null)
				{
					// The value is decrypted once and kept. If the lookup or the decryption
					// throws, nothing is cached, the exception reaches the caller, and the next
					// read tries again.
					_metaDataStorageConnectionString = Crypt.DecryptString(Utils.ADAccess.GetArchiver(ADAccess.MyDistinguishedName)
						.Properties[Constants.adMetadataStorageConnectionStringAttribute][0].ToString(), Constants.ConnectionStringPassword);
				}

				return _metaDataStorageConnectionString;
			}
		}

		public static DirectoryEntry MyArchiver
		{
			get
			{
				// Not cached: every access does a new directory lookup.
				return Utils.ADAccess.GetArchiver(ADAccess.MyDistinguishedName);
			}
		}


		public static ArchiverExpirySelection ArchiverExpirySelection
		{
			get
			{
				// Used when the attribute is absent: 0 months, with the flag set to true.
				ArchiverExpirySelection aes = new ArchiverExpirySelection(
					 new ExpirySelection(0, TimeOperatorEnum.months, true)
					 );

				PropertyValueCollection propCol;

				if (Utils.ADAccess.GetProperty(MyArchiver.Path, Constants.adExpiryAttribute, out propCol) == true &&
					 propCol != null)
				{
					// Only the first value is used, and it must be the serialized byte array.
					aes = ArchiverExpirySelection.Deserialize((byte[])propCol[0]);
				}

				return aes;
			}
		}


		#region DomainName
		/// <summary>
		/// Gets the domain name.
		/// </summary>
		public static string DomainName
		{
			get
			{
				// Fetch the domain name
				if (_domainName == null ||
					 _domainName == String.Empty)
				{
					_domainName = QuariTo.AlbeNix.Archiver.Classes.SMTPUtils.GetSMTPDomain();
				}

				return Config._domainName;
			}
		}
		#endregion


		#endregion

		#region Methods


		public static int AddToVaultSize(int dataVaultID, long value)
		{
			string driverName = "";
			string connectionString = "";
			DataAccessUtils.GetDataDriverAndConnectionString(dataVaultID, out driverName, out connectionString);
			// A driver named, say, "XFS" goes on to the update. Any other name gives 1 without
			// touching storage, and so does "" left by a failed lookup.
			if (driverName.EndsWith("FS") == false)
			{
				return 1;
			}
			System.Data.DataSet ds = null;
			try
			{
				ArchiverSProc sproc = new ArchiverSProc();

				sproc.date = DateTime.Now;
				sproc.component = "AlbeNix Archiver Administration";
				sproc.COMMAND.name = "AlbeNix.Archiver.MetaData.UpdateDataVaultSize";
				sproc.COMMAND.type = XmlCommandTypeEnum.exec;
				sproc.COMMAND.VARIABLE = new ArchiverSProc.Variable[3];
				
				// @DATAVAULTID int,
				sproc.COMMAND.VARIABLE[0] = new ArchiverSProc.Variable();
				sproc.COMMAND.VARIABLE[0].name = "@DATAVAULTID";
				sproc.COMMAND.VARIABLE[0].direction = XmlVariableDirectionEnum.input;
				sproc.COMMAND.VARIABLE[0].type = XmlVariableTypeEnum.BigInt;
				sproc.COMMAND.VARIABLE[0].length = 8; // int
				sproc.COMMAND.VARIABLE[0].encoding = XmlValueEncodingTypeEnum.ascii;
				sproc.COMMAND.VARIABLE[0].VALUE = dataVaultID.ToString();

				// @DATAVAULTSIZE bigint,
				sproc.COMMAND.VARIABLE[1] = new ArchiverSProc.Variable();
				sproc.COMMAND.VARIABLE[1].name = "@DATAVAULTSIZE";
				sproc.COMMAND.VARIABLE[1].direction = XmlVariableDirectionEnum.input;
				sproc.COMMAND.VARIABLE[1].type = XmlVariableTypeEnum.BigInt;
				sproc.COMMAND.VARIABLE[1].length = 8; // big int
				sproc.COMMAND.VARIABLE[1].encoding = XmlValueEncodingTypeEnum.ascii;
				sproc.COMMAND.VARIABLE[1].VALUE = value.ToString();

				// @ERRORCODE int OUTPUT
				sproc.COMMAND.VARIABLE[2] = new ArchiverSProc.Variable();
				sproc.COMMAND.VARIABLE[2].name = "@ERRORCODE";
				sproc.COMMAND.VARIABLE[2].direction = XmlVariableDirectionEnum.output;
				sproc.COMMAND.VARIABLE[2].type = XmlVariableTypeEnum.Int;
				sproc.COMMAND.VARIABLE[2].length = 1;
				sproc.COMMAND.VARIABLE[2].encoding = XmlValueEncodingTypeEnum.ascii;
				sproc.COMMAND.VARIABLE[2].VALUE = "0";

				#region Execute sql querry
				XmlDocument sprocDoc = XUtils.ToDocument(typeof(ArchiverSProc), sproc);
				XmlDocument resultDoc = null;

				// Store fills resultDoc with the procedure's output parameters, read back below.
				MetaDataStorageDriver.Store(MetaDataStorageConnectionString, sprocDoc, out resultDoc);
				#endregion

				if (resultDoc != null)
				{
					ReturnParameters res = new ReturnParameters(resultDoc);
					// This returns the procedure's own error code. A value that is not numeric
					// throws, is caught below, and gives 1.
					return Convert.ToInt32(res.GetParameter("@ERRORCODE").VALUE);
				}
			}
			catch
			{

			}
			finally
			{
				if (ds != null) ds.Dispose();
			}

			// This is also reached after any exception or a null resultDoc, so a result of 1 does
			// not tell which of these cases occurred.
			return 1;
		}

		#endregion
	}
}
