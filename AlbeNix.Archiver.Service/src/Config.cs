using System;
using System.DirectoryServices;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.Utils.Scheduling;
using RConfig = QuariTo.AlbeNix.Archiver.Restorer.Config;

namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// The archiver service's settings and shared objects: the queue monitors, the queue paths,
	/// the remoting port, the schedule and the metadata connection (on this archiver's directory
	/// object), the data vault and limits (registry), and the loaded drivers and components.
	/// </summary>
	public static class Config
	{
		private static IDataStorageDriver _dataStorageDriver;
		private static string _dataStorageDriverFile;
		private static IComponent[] _metaDataExtractorComponents, _antiVirusComponents;
		private static FileSize _dataStorageSizeLimit, _metaDataStorageSizeLimit;
		private static int _dataVaultId = int.MinValue;
		private static string _dataVaultName;
		[ThreadStatic] private static DateTime _analyzeStart;

		#region Queues

		public static QueueMonitor DataCheckQueueMonitor, DataFailedQueueMonitor, DataStorageQueueMonitor, MetaDataExtractorQueueMonitor, MetaDataStorageQueueMonitor;

		private static string QueuePath(string attribute)
		{
			return ADAccess.GetPropertyString(MyArchiver.Path, attribute);
		}

		public static string DataCheckQueuePath { get { return QueuePath(Constants.adDataCheckQueueAttribute); } }
		public static string DataFailedQueuePath { get { return QueuePath(Constants.adDataFailedQueueAttribute); } }
		public static string DataStorageQueuePath { get { return QueuePath(Constants.adDataStorageQueueAttribute); } }
		public static string MetaDataExtractorQueuePath { get { return QueuePath(Constants.adMetadataExtractorQueueAttribute); } }
		public static string MetaDataStorageQueuePath { get { return QueuePath(Constants.adMetadataStorageQueueAttribute); } }

		/// <summary>
		/// Records an item that can't be processed in the data failed queue: a warning once its
		/// data is stored (metadata stages), else a failure.
		/// </summary>
		public static void AddFailedData(XmlDocument xmlDoc, ExceptionReasonEnum reason, QueueLocationEnum location, bool removeTempFiles = false)
		{
			try
			{
				Severity severity = location == QueueLocationEnum.MetaDataExtractorFailed || location == QueueLocationEnum.MetaDataStorageFailed ? Severity.WARNING : Severity.FATAL;
				ArchiverData data = ArchiverData.Exists(xmlDoc) ? new ArchiverData(xmlDoc) : null;
				QueueException qe = new QueueException(reason, location, removeTempFiles, data, severity);
				if (!DataFailedQueueMonitor.Add(XMLExImp.ToDocument(typeof(QueueException), qe)))
					throw new Exception("Failed to add item to the data failed queue");
			}
			catch (Exception ex)
			{
				Log.Write("ERROR while adding failed data", ex.Message);
				ErrorReporting.Report(ex);
			}
		}

		public static void AddFailedData(string data, ExceptionReasonEnum reason, QueueLocationEnum location)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml(data);
			}
			catch (XmlException)
			{
				doc.LoadXml("<ROOT/>");
			}
			AddFailedData(doc, reason, location);
		}

		#endregion

		#region Directory settings

		public static DirectoryEntry MyArchiver { get { return RConfig.MyArchiver; } }

		public static int DotNetRemotingPort
		{
			get
			{
				int port = ADAccess.GetPropertyInt(MyArchiver.Path, Constants.adRemotingPortAttribute);
				return port > 0 ? port : Constants.DefaultDotNetRemotingChannel;
			}
		}

		/// <summary>
		/// RES-PPA-scheduleEnabled (ServiceEnabledEnum, Enabled when absent); under UseSchedule the
		/// schedule in RES-PPA-schedule decides.
		/// </summary>
		public static bool ServiceEnabled
		{
			get
			{
				string path = MyArchiver.Path;
				string value = ADAccess.GetPropertyString(path, Constants.adScheduleEnabledAttribute);
				ServiceEnabledEnum state = value.Length == 0 ? ServiceEnabledEnum.Enabled : (ServiceEnabledEnum)int.Parse(value);
				if (state != ServiceEnabledEnum.UseSchedule)
					return state == ServiceEnabledEnum.Enabled;
				byte[] schedule;
				return ADAccess.GetPropertyBytes(path, Constants.adScheduleAttribute, out schedule) && Schedule.Deserialize(schedule).Enabled(DateTime.Now, false);
			}
		}

		public static string MetadataStorageDriverName { get { return RConfig.MetadataStorageDriverName; } }
		public static IMetaStorageDriver MetaDataStorageDriver { get { return RConfig.MetaDataStorageDriver; } }
		public static string MetaDataStorageConnectionString { get { return RConfig.MetaDataStorageConnectionString; } }

		#endregion

		#region Registry settings

		public static bool DebugNoDBMonitoring { get { return RegistryAccess.GetPPAInt("DebugNoDBMonitoring", 0) != 0; } }
		public static TimeSpan DataCheckTimeout { get { return TimeSpan.FromSeconds(RegistryAccess.GetPPAInt("DataCheckTimeoutSec", 600)); } }
		public static TimeSpan MetaDataExtractorsTimeout { get { return TimeSpan.FromSeconds(RegistryAccess.GetPPAInt("MetaDataExtractorsTimeoutSec", 600)); } }
		public static string AntiVirusComponentsPath { get { return RegistryAccess.GetPPAString(Constants.regAntiVirusComponentPathValueName); } }

		public static int DataVaultId
		{
			get
			{
				if (_dataVaultId == int.MinValue)
					_dataVaultId = RegistryAccess.GetPPAInt(Constants.regDataVaultID, Constants.DefaultArchiverDataVaultID);
				return _dataVaultId;
			}
			set
			{
				_dataVaultId = value;
				RegistryAccess.SetPPAValue(Constants.regDataVaultID, value);
				RegistryAccess.SetPPAValue("DataVaultLocationID", 0);
			}
		}

		public static string DataVaultName
		{
			get { return _dataVaultName ?? (_dataVaultName = RegistryAccess.GetPPAString(Constants.regDataVaultName, Constants.DefaultArchiverDataVaultName)); }
			set { _dataVaultName = value; }
		}

		/// <summary>
		/// This archiver's location of the current vault, made on first use.
		/// </summary>
		public static int DataVaultLocationId
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				int id = RegistryAccess.GetPPAInt("DataVaultLocationID", 0);
				if (id <= 0 && DataVaultId > 0 && DataAccessUtils.CreateDataVaultLocation(DataVaultId, ADAccess.MyDistinguishedName, out id))
					RegistryAccess.SetPPAValue("DataVaultLocationID", id);
				return id;
			}
		}

		public static FileSize DataStorageSizeLimit
		{
			get { return _dataStorageSizeLimit ?? (_dataStorageSizeLimit = new FileSize(RegistryAccess.GetPPAInt("DataStorageSizeLimit", 0), FileSizeEnum.MBytes)); }
			set { _dataStorageSizeLimit = value; }
		}

		public static FileSize MetaDataStorageSizeLimit
		{
			get { return _metaDataStorageSizeLimit ?? (_metaDataStorageSizeLimit = new FileSize(RegistryAccess.GetPPAInt("MetaDataStorageSizeLimit", 0), FileSizeEnum.MBytes)); }
			set { _metaDataStorageSizeLimit = value; }
		}

		/// <summary>
		/// Keeps the settings changed over remoting for the next start.
		/// </summary>
		public static void SaveData()
		{
			RegistryAccess.SetPPAValue(Constants.regDataVaultName, DataVaultName);
			RegistryAccess.SetPPAValue("DataStorageSizeLimit", (int)DataStorageSizeLimit.GetSize(FileSizeEnum.MBytes));
			RegistryAccess.SetPPAValue("MetaDataStorageSizeLimit", (int)MetaDataStorageSizeLimit.GetSize(FileSizeEnum.MBytes));
		}

		#endregion

		#region Data storage

		/// <summary>
		/// The current vault's driver, else the registry value DataStorageDriverName.
		/// </summary>
		public static string DataStorageDriverName
		{
			get
			{
				string name, connection;
				if (DataVaultId > 0 && Restorer.DataAccessUtils.GetDataDriverAndConnectionString(DataVaultId, out name, out connection))
					return name;
				return RegistryAccess.GetPPAString("DataStorageDriverName");
			}
		}

		/// <summary>
		/// The current vault's connection string, else the one the service was started with.
		/// </summary>
		public static string DataStorageConnectionString
		{
			get
			{
				string name, connection;
				if (DataVaultId > 0 && Restorer.DataAccessUtils.GetDataDriverAndConnectionString(DataVaultId, out name, out connection))
					return connection;
				return Service.defaultDataStorageConnectionString;
			}
		}

		public static IDataStorageDriver DataStorageDriver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				string file = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), DataStorageDriverName + ".dll");
				if (_dataStorageDriver == null || file != _dataStorageDriverFile)
				{
					_dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(file, Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);
					_dataStorageDriverFile = file;
				}
				return _dataStorageDriver;
			}
		}

		private static FileSize DatabaseSize(bool data)
		{
			ArchiverSProc sproc = new ArchiverSProc();
			sproc.component = "AlbeNix Archiver Service";
			sproc.date = DateTime.Now;
			sproc.COMMAND.type = XmlCommandTypeEnum.exec;
			sproc.COMMAND.name = "AlbeNix.Archiver.Information.DatabaseSize";
			sproc.COMMAND.VARIABLE = new ArchiverSProc.Variable[0];
			XmlDocument doc = XMLExImp.ToDocument(typeof(ArchiverSProc), sproc);
			System.Data.DataSet ds;
			bool ok = data ? DataStorageDriver.Query(DataStorageConnectionString, doc, out ds) : MetaDataStorageDriver.Query(MetaDataStorageConnectionString, doc, out ds);
			if (!ok || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
				throw new Exception("Failed to read the database size");
			return new FileSize(Convert.ToDouble(ds.Tables[0].Rows[0][0]), FileSizeEnum.Bytes);
		}

		public static FileSize DataStorageSize { get { return DatabaseSize(true); } }
		public static FileSize MetadataStorageSize { get { return DatabaseSize(false); } }

		/// <summary>
		/// The files of a file system vault (FileSystem=folder in its connection string).
		/// </summary>
		public static FileSize DataStorageFSSize
		{
			get
			{
				double size = 0;
				foreach (string part in DataStorageConnectionString.Split(';'))
				{
					string[] kv = part.Split(new char[] { '=' }, 2);
					if (kv.Length == 2 && kv[0].Trim().Equals("FileSystem", StringComparison.OrdinalIgnoreCase) && Directory.Exists(kv[1].Trim()))
						foreach (string f in Directory.GetFiles(kv[1].Trim(), "*", SearchOption.AllDirectories))
							size += new FileInfo(f).Length;
				}
				return new FileSize(size, FileSizeEnum.Bytes);
			}
		}

		#endregion

		#region Components

		private static IComponent[] LoadComponents(string pathValue, string filter, string nameSpace)
		{
			ComponentLoader cl = new ComponentLoader(RegistryAccess.GetPPAString(pathValue), filter, nameSpace, false);
			cl.ComponentLoaded += new ComponentLoadEventHandler(ComponentLoader_ComponentLoaded);
			cl.ComponentLoadError += new ComponentLoadErrorEventArgsEventHandler(ComponentLoader_ComponentLoadError);
			cl.LoadAll(ComponentLoadMode.LoadScripts, MetadataStorageDriverName.EndsWith("MYSQL") ? ComponentStorageDriveType.MYSQL : ComponentStorageDriveType.MSSQL);
			return cl.Components;
		}

		public static IComponent[] MetaDataExtractorComponents
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _metaDataExtractorComponents ?? (_metaDataExtractorComponents = LoadComponents(Constants.regMetaDataExtractorComponentPathValueName, Constants.MetadataExtractorComponentSearchFilter, Constants.MetadataExtractorComponentNamespace)); }
		}

		public static IComponent[] AntiVirusComponents
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get { return _antiVirusComponents ?? (_antiVirusComponents = LoadComponents(Constants.regAntiVirusComponentPathValueName, Constants.AntiVirusComponentSearchFilter, Constants.AntiVirusComponentNamespace)); }
		}

		// The scripts a component hands back at load go to the metadata storage queue.
		private static void ComponentLoader_ComponentLoaded(object sender, ComponentLoadEventArgs e)
		{
			if (e.XmlLoadData != null && !MetaDataStorageQueueMonitor.Add(e.XmlLoadData))
				ErrorReporting.Report(ErrorCodeEnum.FailedToAddToMessageQueue, "Failed to add component scripts to the metadata storage queue");
		}

		private static void ComponentLoader_ComponentLoadError(object sender, ComponentLoadErrorEventArgs e)
		{
			ErrorReporting.Report(e.ErrException);
		}

		/// <summary>
		/// Installs the metadata database (its driver's scripts) during the start, so that a data
		/// vault can be made as soon as a first start is done; when the database can't be reached
		/// then, the scripts wait in the metadata storage queue. Then loads the extractors
		/// and scanners, whose scripts go through the queue.
		/// </summary>
		public static void InitAllObjects()
		{
			XmlDocument install;
			string lib = Path.Combine(RegistryAccess.GetPPAString(Constants.regMetaDataStorageDriverPathValueName), MetadataStorageDriverName + ".dll");
			ComponentLoader.LoadSingleComponent(lib, Constants.MetadataStorageComponentNamespace, ComponentLoadMode.NewInstall, out install);
			if (install != null && (MetaDataStorageDriver.Store(MetaDataStorageConnectionString, install) & MetaStorageResult.Failed) != 0
				&& !MetaDataStorageQueueMonitor.Add(install))
				ErrorReporting.Report(ErrorCodeEnum.FailedToAddToMessageQueue, "Failed to add the metadata install scripts to the queue");
			Log.Write("Metadata extractors loaded: " + MetaDataExtractorComponents.Length);
			Log.Write("Anti-virus scanners loaded: " + AntiVirusComponents.Length);
		}

		#endregion

		#region Data check timing

		public static void AnalyzeStartEvent(DateTime start)
		{
			_analyzeStart = start;
		}

		public static TimeSpan AnalyzeDuration { get { return DateTime.Now - _analyzeStart; } }

		public static void AnalyzeCompleteEvent(TimeSpan duration, int result, bool success)
		{
			Log.Write(string.Format("Data check {0} in {1} ms: {2}", success ? "done" : "failed", (long)duration.TotalMilliseconds, (DataCheckResult)result));
		}

		#endregion
	}
}
