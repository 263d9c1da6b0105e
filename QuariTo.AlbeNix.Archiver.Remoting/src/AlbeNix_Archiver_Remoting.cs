using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Diagnostics;
using System.ServiceProcess;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters;
using QuariTo.AlbeNix.Archiver.Classes.Storage;

using QuariTo.Licenses;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
	/// <summary>
	/// Full data-access contract, reached through GetDataAccessObject at the DataAccess URI; it
	/// adds storage queries, deletion flags and performance-counter reads to the audited operations
	/// it inherits.
	/// </summary>
	public interface IDataAccess : IDataAccessAudited
	{
		void VerifyConnection();
		bool DataStorageQuery(string xmlData, out DataSet ds);
		bool MetaDataStorageQuery(string xmlData, out DataSet ds);
		bool MetaDataStorageStore(string xmlData);
		bool MetaDataStorageStore(string xmlData, out string xmlOutput);
		/// <summary>
		/// Reports three separate deletion marks for one location ID through out flags; the bool
		/// return is separate from those three flags.
		/// </summary>
		bool IsMarkedForDeletion(int metaDataSourceLocationID, out bool isMarkedForArchiveDeletion, out bool isMarkedForAgent1Deletion, out bool isMarkedForAgent2Deletion);
		List<string> GetMailboxList();
		List<string> ListSubfolders(string path);
		string GetHeader(int metadataLocationID);
		List<string> GetStubbedMessagesList();
		/// <summary>
		/// The caller passes the counter category, counter name, instance and computer name, so the
		/// server does not fix which counter is read.
		/// </summary>
		float GetDataStorageValue(string perfCounterMsmqCategoryName, string perfCounterMsmqMessagesInQueue, string perfCounterDataStorageInstance, string computerName);
		float GetDataQueueValue(string perfCounterQueueCategoryName, string perfCounterNumberOfItemsProcessedInQueueName, string perfCounterDataStorageInstance, string computerName);
	}

	/// <summary>
	/// Being a MarshalByRefObject, a client holding a proxy from GetConfigurationObject runs these
	/// members on the server's instance, so an override there takes effect for every client. Each
	/// virtual member here only returns a neutral value.
	/// </summary>
	public class ConfigurationBase : MarshalByRefObject
	{
		#region ISubConfig Members

		public virtual void VerifyConnection()
		{
		}

		/// <summary>
		/// Builds a new empty list on every read, so a caller that adds to the result changes
		/// nothing stored here.
		/// </summary>
		public virtual List<string> InstalledExtractorComponents
		{
			get
			{
				return new List<string>();
			}
		}

		/// <summary>
		/// Gives an empty string for every extractor and language.
		/// </summary>
		public virtual string GetExtractorDescription(string extractorName, string language)
		{
			return ("");
		}

		public virtual bool GetExtractorEnabled(string extractorName)
		{
			return (false);
		}
		public virtual bool GetExtractorReadOnly(string extractorName)
		{
			return (false);
		}

		/// <summary>
		/// get the count of items extracted by the extractor, can be 0 if not supported
		/// </summary>
		/// <param name="extractorName"></param>
		/// <returns></returns>
		public virtual int GetExtractorItemsExtracted(string extractorName)
		{
			return (0);
		}

		/// <summary>
		/// A default Version, which is 0.0, so callers cannot tell this apart from a real assembly
		/// with that version.
		/// </summary>
		public virtual Version GetExtractorAssemblyVersion(string extractorName)
		{
			return (new Version());
		}

		public virtual DateTime GetExtractorAssemblyDate(string extractorName)
		{
			// Returns the current local time at the moment of the call, on the machine where this
			// object lives, not a stored build date.
			return (DateTime.Now);
		}

		public virtual bool SetExtractorEnabled(string extractorName, bool enable)
		{
			return (false);
		}

		public virtual int GetExtractorParameterCount(string extractorName)
		{
			return (0);
		}

		/// <summary>
		/// Still creates a new ExtractorParam for the out parameter, because C# requires every out
		/// parameter to be assigned before returning, even when the result is null.
		/// </summary>
		public virtual object GetExtractorParameter(string extractorName, int parameterIndex, string language, out ExtractorParam extractorParameter)
		{
			extractorParameter = new ExtractorParam();
			return (null);
		}

		public virtual bool SetExtractorParameter(string extractorName, int parameterIndex, object value)
		{
			return (false);
		}
		#endregion

		#region IConfiguration Members

		public virtual List<string> InstalledDataStorageDrivers
		{
			get
			{
				return (new List<string>());
			}
		}

		/// <summary>
		/// Echoes the driver name back as its own description, whatever the language.
		/// </summary>
		public virtual string GetDataStorageDriverDescription(string driverName, string language)
		{
			return (driverName);
		}

		public virtual string GetMetaDataStorageDriverDescription(string driverName, string language)
		{
			return (driverName);
		}
		
		/// <summary>
		/// The setter discards its value, so setting 7 and then reading gives 0 again until a
		/// subclass overrides both accessors.
		/// </summary>
		public virtual int DataVaultId
		{
			get
			{
				return (0);
			}
			set
			{}
		}

		public virtual string DataVaultName
		{
			get
			{
				return ("");
			}
			set
			{}
		}

		/// <summary>
		/// Reads as -1 rather than 0, and like the other vault properties ignores any value that is
		/// set.
		/// </summary>
		public virtual int DataVaultSizeLimit
		{
			get
			{
				return (-1);
			}
			set
			{ }
		}

		public virtual string DataStorageDriverName
		{
			get
			{
				return ("");
			}
		}

		public virtual string DataStorageConnectionString
		{
			get
			{
				return ("");
			}
		}

		public virtual List<string> GetDatabaseServers(string dataStorageDriver, bool showLocal)
		{
			return (new List<string>());
		}

		public virtual List<IComponentParameter> GetDataVaultParameters(string language, string dataStorageDriver)
		{
			return (new List<IComponentParameter>());
		}

		/// <summary>
		/// Same purpose as GetDataVaultParameters but returns a Parameters container; the default
		/// is an empty one.
		/// </summary>
		public virtual Parameters GetDataVaultParametersW(string language, string dataStorageDriver)
		{
			return (new Parameters());
		}

		/// <summary>
		/// The Has* defaults report database name, server, password and username as present (true)
		/// and folder as absent (false).
		/// </summary>
		public virtual bool HasDatabaseName(string dataStorageDriver)
		{
			return (true);
		}

		public virtual bool HasDatabaseServer(string dataStorageDriver)
		{
			return (true);
		}

		public virtual bool HasPassword(string dataStorageDriver)
		{
			return (true);
		}

		public virtual bool HasUsername(string dataStorageDriver)
		{
			return (true);
		}

		public virtual bool HasFolder(string dataStorageDriver)
		{
			return (false);
		}

		/// <summary>
		/// Reports failure while leaving errorMessage empty, since the out parameter must still be
		/// assigned.
		/// </summary>
		public virtual bool TestDatabaseConnection(string dataStorageDriver, string InstanceName, string databaseName, string userName, string password, out string errorMessage)
		{
			errorMessage = "";
			return (false);
		}

		/// <summary>
		/// Fails with ParameterTypes.None as the type of the faulty parameter and an empty message.
		/// </summary>
		public virtual bool Connect(string language, int dataVaultId, string driverName, ConnectionStringParameters.Parameters.ParameterValues parameterValues, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
		{
			errorMessage = "";
			paramTypeError = ConnectionStringParameters.Parameters.ParameterTypes.None;
			return (false);
		}
		#endregion

		/// <summary>
		/// Not virtual: it always goes to Licenses.Stamp.GetStamp, and through a proxy that lookup
		/// runs in the server process.
		/// </summary>
		public DateTime GetStamp(string applicationName)
		{
			return (QuariTo.Licenses.Stamp.GetStamp(applicationName));
		}

		/// <summary>
		/// Port 25 is the standard SMTP port; it is filled in even though the method reports that
		/// no settings exist.
		/// </summary>
		public virtual bool GetSmtpNotificationSettings(out string mailFrom, out string mailTo, out string smtpServer, out int smtpPort)
		{
			mailFrom = "";
			mailTo = "";
			smtpServer = "";
			smtpPort = 25;
			return false;
		}

		/// <summary>
		/// Does nothing by default, so settings written through a plain ConfigurationBase are not
		/// kept.
		/// </summary>
		public virtual void SetSmtpNotificationSettings(string mailFrom, string mailTo, string smtpServer, int smtpPort)
		{
		}
	}

	/// <summary>
	/// Factory for typed proxies; every method concatenates host, port and a fixed object URI and
	/// throws RemotingException if no proxy comes back.
	/// </summary>
	public static class Connect
	{
		/// <summary>
		/// Runs once per application domain, before the first use of any Connect member. The
		/// TcpChannel is created without a port, and false turns off channel security.
		/// </summary>
		static Connect()
		{
			// RegisterChannel throws if a channel with the same name is already registered in the
			// domain. The empty catch hides that case and any other failure to register.
			try
			{
				ChannelServices.RegisterChannel(new TcpChannel(), false);
			}
			catch
			{
				//already registered, ignore
			}
		}

		public static object GetObject(string host, int port, Type objType, string nameSpace)
		{
			object obj = Activator.GetObject(objType, "tcp://" + host + ":" + port.ToString() + "/" + nameSpace);
			if (obj == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (obj);
		}

		public static IDataAccess GetDataAccessObject(string host, int port)
		{
			IDataAccess dataAccessObject;
			// The same DataAccess URI is also used for IVerifyDatabaseConsistency,
			// IDataAccessAudited and IDataStatistics. One server object is therefore reached
			// through several interface types.
			dataAccessObject = (IDataAccess)Activator.GetObject(typeof(IDataAccess), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.DataAccess");
			if (dataAccessObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (dataAccessObject);
		}

		public static IVerifyDatabaseConsistency GetVerifyDatabaseConsistencyObject(string host, int port)
		{
			IVerifyDatabaseConsistency verifyDatabaseConsistencyObject;
			verifyDatabaseConsistencyObject = (IVerifyDatabaseConsistency)Activator.GetObject(typeof(IVerifyDatabaseConsistency), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.DataAccess");
			if (verifyDatabaseConsistencyObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (verifyDatabaseConsistencyObject);
		}

		public static IRestoreWorker GetRestoreWorkerObject(string host, int port)
		{
			IRestoreWorker restoreWorkerObject;
			// RestoreWorker has its own URI, separate from the DataAccess object, even though
			// IRestoreWorker also declares GetItemPermission.
			restoreWorkerObject = (IRestoreWorker)Activator.GetObject(typeof(IRestoreWorker), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.RestoreWorker");
			if (restoreWorkerObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (restoreWorkerObject);
		}

		public static IDataAccessAudited GetDataAccessAuditedObject(string host, int port)
		{
			IDataAccessAudited dataAccessAuditedObject;
			dataAccessAuditedObject = (IDataAccessAudited)Activator.GetObject(typeof(IDataAccessAudited), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.DataAccess");
			if (dataAccessAuditedObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (dataAccessAuditedObject);
		}

		public static IDataStatistics GetDataStatisticsObject(string host, int port)
		{
			IDataStatistics dataStatisticsObject;
			dataStatisticsObject = (IDataStatistics)Activator.GetObject(typeof(IDataStatistics), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.DataAccess");
			if (dataStatisticsObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (dataStatisticsObject);
		}

		public static IAntiVirus GetAVObject(string host, int port)
		{
			IAntiVirus AVObject;
			// AntiVirusInfo URI; each IAntiVirus member then picks a scanner by its name argument.
			AVObject = (IAntiVirus)Activator.GetObject(typeof(IAntiVirus), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.AntiVirusInfo");
			if (AVObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (AVObject);
		}

		#region SpecificFileSystemConnections
		public static ConfigurationBase GetConfigurationObject(string host, int port)
		{
			ConfigurationBase configurationObject;
			// Casts to the concrete class ConfigurationBase rather than an interface, at the
			// Configuration URI that GetConfigObject also uses.
			configurationObject = (ConfigurationBase)Activator.GetObject(typeof(ConfigurationBase), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.Configuration");
			if (configurationObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (configurationObject);
		}

		public static RemoteControlBase GetRemoteControlObject(string host, int port)
		{
			RemoteControlBase remoteControlObject;
			// Service and counter calls made on this proxy act on the machine running the server,
			// not the client.
			remoteControlObject = (RemoteControlBase)Activator.GetObject(typeof(RemoteControlBase), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.RemoteControl");
			if (remoteControlObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (remoteControlObject);
		}

		public static PSTUtilityBase GetPSTUtilityObject(string host, int port)
		{
			PSTUtilityBase pstUtilityObject;
			pstUtilityObject = (PSTUtilityBase)Activator.GetObject(typeof(PSTUtilityBase), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.PSTUtility");
			if (pstUtilityObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (pstUtilityObject);
		}

		public static IRemoteStoreManager GetRemoteStoreManagerObject(string host, int port)
		{
			IRemoteStoreManager remoteStoreManagerObject;
			remoteStoreManagerObject = (IRemoteStoreManager)Activator.GetObject(typeof(IRemoteStoreManager), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.RemoteStoreManager");
			if (remoteStoreManagerObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (remoteStoreManagerObject);
		}

		public static IRemoteStoreImporter GetRemoteStoreImporterObject(string host, int port)
		{
			IRemoteStoreImporter remoteStoreImporterObject;
			remoteStoreImporterObject = (IRemoteStoreImporter)Activator.GetObject(typeof(IRemoteStoreImporter), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.RemoteStoreImporter");
			if (remoteStoreImporterObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (remoteStoreImporterObject);
		}

		public static IManage GetRemoteFileManagerObject(string host, int port)
		{
			IManage remoteFileManagerObject;
			// ManageFS URI exposed as IManage.
			remoteFileManagerObject = (IManage)Activator.GetObject(typeof(IManage), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.ManageFS");
			if (remoteFileManagerObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (remoteFileManagerObject);
		}

		public static IRemoteRestorer GetRemoteRestorerObject(string host, int port)
		{
			IRemoteRestorer remoteRestorerObject;
			remoteRestorerObject = (IRemoteRestorer)Activator.GetObject(typeof(IRemoteRestorer), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.RemoteRestorer");
			if (remoteRestorerObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (remoteRestorerObject);
		}

		public static IDataEntryPoint GetDataEntryPointObject(string host, int port)
		{
			IDataEntryPoint dataEntryPointObject;
			dataEntryPointObject = (IDataEntryPoint)Activator.GetObject(typeof(IDataEntryPoint), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.DataEntryPoint");
			if (dataEntryPointObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (dataEntryPointObject);
		}

		public static IFolderEnumerator GetFolderEnumeratorObject(string host, int port)
		{
			IFolderEnumerator folderEnumeratorObject;
			folderEnumeratorObject = (IFolderEnumerator)Activator.GetObject(typeof(IFolderEnumerator), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.FolderEnumerator");
			if (folderEnumeratorObject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (folderEnumeratorObject);
		}

		public static IRemoteUpdateRestoreLink GetUpdateRestoreLinkObject(string host, int port)
		{
			IRemoteUpdateRestoreLink UpdateRestoreLink;
			// UpdateStubbedItems URI exposed as IRemoteUpdateRestoreLink.
			UpdateRestoreLink = (IRemoteUpdateRestoreLink)Activator.GetObject(typeof(IRemoteUpdateRestoreLink), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.UpdateStubbedItems");
			if (UpdateRestoreLink == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (UpdateRestoreLink);
		}

		#endregion

		public static IConfig GetConfigObject(string host, int port)
		{
			IConfig configobject;
			// Same Configuration URI as GetConfigurationObject, but typed as the narrow IConfig
			// with its single SMTP domain lookup.
			configobject = (IConfig)Activator.GetObject(typeof(IConfig), "tcp://" + host + ":" + port.ToString() + "/QuariTo.AlbeNix.Archiver.Remoting.Configuration");
			if (configobject == null)
			{
				throw (new RemotingException("Failed to connect to server."));
			}
			return (configobject);
		}
		
		
	}

	/// <summary>
	/// Base for remote PST handling. Each virtual member reports failure or empty output, and only
	/// VerifyConnection is not virtual.
	/// </summary>
	public class PSTUtilityBase : MarshalByRefObject
	{
		public void VerifyConnection()
		{
		}

		/// <summary>
		/// The default grants the lock at once without using id or timeOut, and Unlock has nothing
		/// to release.
		/// </summary>
		public virtual bool TryLock(int id, TimeSpan timeOut)
		{
			return (true);
		}

		public virtual void Unlock()
		{
		}

		/// <summary>
		/// Always sets invalidPassword to false, so a failed load here is never blamed on the
		/// password.
		/// </summary>
		public virtual bool LoadFromXml(string xmlData, string password, out bool invalidPassword)
		{
			invalidPassword = false;
			return (false);
		}

		public virtual bool Load(string fileName, string password, out bool invalidPassword)
		{
			invalidPassword = false;
			return (false);
		}

		public virtual bool Load(byte[] bufPst, string password, out bool invalidPassword)
		{
			invalidPassword = false;
			return (false);
		}

		/// <summary>
		/// Returns false with an empty itemID and a null newMsgXmlData.
		/// </summary>
		public virtual bool GetNextMessage(out string itemID, out string newMsgXmlData)
		{
			itemID = "";
			newMsgXmlData = null;
			return (false);
		}

		public virtual bool LogOff()
		{
			return (false);
		}

		/// <summary>
		/// Ignores messageList and returns a null buffer with false.
		/// </summary>
		public virtual bool Save(Dictionary<string, byte[]> messageList, out byte[] bufPst)
		{
			bufPst = null;
			return (false);
		}
	}

	/// <summary>
	/// Unlike the other bases, these methods do real work through ServiceController and
	/// PerformanceCounter, on whatever machine hosts the instance.
	/// </summary>
	public class RemoteControlBase : MarshalByRefObject
	{
		public void VerifyConnection()
		{
		}

		public virtual void StartService(string serviceName)
		{
			// TimeSpan.MaxValue makes the wait below effectively unbounded.
			StartService(serviceName, TimeSpan.MaxValue);
		}

		public virtual void StartService(string serviceName, TimeSpan timeout)
		{
			ServiceController sc = new ServiceController(serviceName);
			// Start is called only when the service is not already Running. The wait still happens
			// in every case, so a service already running returns almost at once.
			if (sc.Status != ServiceControllerStatus.Running)
			{
				sc.Start();
			}
			// WaitForStatus throws System.ServiceProcess.TimeoutException if the status is not
			// reached within the timeout.
			sc.WaitForStatus(ServiceControllerStatus.Running, timeout);
		}

		public virtual void StopService(string serviceName)
		{
			// Same unbounded wait as StartService.
			StopService(serviceName, TimeSpan.MaxValue);
		}

		public virtual void StopService(string serviceName, TimeSpan timeout)
		{
			ServiceController sc = new ServiceController(serviceName);
			// Stop is called only when the service is not already Stopped; the wait below then
			// blocks until Stopped or the timeout.
			if (sc.Status != ServiceControllerStatus.Stopped)
			{
				sc.Stop();
			}
			sc.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
		}

		public virtual bool GetCounterValue(string machineName, string categoryName, string counterName, string instanceName, out float counterValue)
		{
			// Set before the try so the out value is 0 on every failure path.
			counterValue = 0;
			PerformanceCounter pc = null;
			try
			{
				// Builds a new counter on each call, for the given machine, category, counter and
				// instance, and reads it once with NextValue.
				pc = new PerformanceCounter(categoryName, counterName, instanceName, machineName);
				counterValue = pc.NextValue();
				return true;
			}
			catch { }
			finally
			{
				// Disposes the counter on both the success and the failure path.
				if (pc != null)
					pc.Dispose();
			}
			return false;
		}
	}
	/// <summary>
	/// Anti-virus contract in which every member picks the scanner by its name string; thread
	/// control comes from IAVThreader.
	/// </summary>
	public interface IAntiVirus : IAVThreader
	{
		bool GetLicenseExpired(string name);
		DateTime GetLicenseExpiryDate(string name);
		DateTime GetAVLastUpdated(string name);
		bool UpdateNow(string name);
		bool GetEnabled(string name);
		bool SetEnabled(string name, bool value);
		bool GetScannerStatus(string name);
		bool GetUpdateStatus(string name);
		bool GetInstallStatus(string name);
		string GetUniqueID(string name);
		/// <summary>
		/// Mail alert settings travel as the out parameter, and the bool reports whether they were
		/// found.
		/// </summary>
		bool GetAVSmtpNotificationSettings(string name, out global::AlbeNix.Archiver.Alert.MailAlertSettings mallert);
		void SetAVSmtpNotificationSettings(string name, global::AlbeNix.Archiver.Alert.MailAlertSettings value);
		bool GetAntiVirusLicenseIsValid(string name);
		DateTime GetLicenseExpires(string name);
		FilesStatistics GetFilesStatistics(string name);
	}

	#region AVs
	/// <summary>
	/// Start, Pause, Resume and Stop, with progress given both as a count percentage and as a size
	/// percentage.
	/// </summary>
	public interface IAVThreader
	{
		void Start(string name);
		ThreadStatusOperation GetThreadOperationStatus(string name);
		int GetProcessedCountPercent(string name);
		int GetProcessedSizePercent(string name);
		bool GetIsCompleted(string name);
		void Pause(string name);
		void Resume(string name);
		void Stop(string name);
	}
	#endregion


	/// <summary>
	/// Declares only VerifyConnection, the same reachability check found on several other contracts
	/// here.
	/// </summary>
	public interface IAgent
	{
		void VerifyConnection();
	}

	public interface IConfig
	{
		string GetSMTPDomainName();
	}

	/// <summary>
	/// Audited item, restore, search and data-vault operations. Many of them take xmlAuditDetails
	/// describing the action, and most return success as a bool with results in out parameters.
	/// </summary>
	public interface IDataAccessAudited
	{
		bool GetItemPermission(string documentTypeID, int metaDataSourceLocationID, Guid guid, out bool allow);
		bool SetItemPermission(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, Guid guid, bool allow);
		bool GetItemData(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out byte[] data);
		/// <summary>
		/// Bundles several items into zip bytes. Items that cannot be read come back in
		/// failedToReadItems as pairs of an int and a string.
		/// </summary>
		bool GetItemDataZip(string documentTypeID, List<KeyValuePair<int, string>> itemList, string xmlAuditDetails, string outputFileName, out byte[] zipData, out List<KeyValuePair<int, string>> failedToReadItems);
		bool VerifyDataIntegrity(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out bool isValid);
		bool SetOwner(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, Guid guid);
		bool SetPassword(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, string password);
		bool RestoreFolder(string documentTypeID, string sourcePath, bool overwrite, string xmlAuditDetails);
	    bool RestoreFolderTo(string documentTypeID, string sourcePath, string destPath, bool overwrite, string xmlAuditDetails);
	    bool RestoreItem(string documentTypeID, Int64 metaDataSourceLocationID, string xmlAuditDetails);
		/// <summary>
		/// This overload adds overwrite control and reports through alreadyExists whether the
		/// target was present.
		/// </summary>
		bool RestoreItem(string documentTypeID, Int64 metaDataSourceLocationID, bool overWrite, string xmlAuditDetails, out bool alreadyExists);
		bool RestoreItemTo(string documentTypeID, Int64 metaDataSourceLocationID, string destinationFolder, bool overwrite, string xmlAuditDetails, out bool alreadyExists);
		/// <summary>
		/// On success it also returns the content ID, location, location type ID and computer name
		/// of the removed item.
		/// </summary>
		bool DeleteItemFromArchive(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out string contentID, out string location, out string metaDataSourceLocationTypeID, out string computerName);
		bool DeleteLocalizedItemFromInformationStore(string documentTypeID, string url, string entryID, int metaDataSourceLocationID, string xmlAuditDetails);
		bool DeleteItemFromInformationStore(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails);
		bool MarkItemAsDeletedFromArchive(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails);
		bool SearchItemSimple(string documentTypeID, string xmlData, string xmlAuditDetails, out DataSet ds);
		bool SearchItemAdvanced(string documentTypeID, string xmlData, string xmlAuditDetails, out DataSet ds);
		bool GetAuditLog(string xmlData, out DataSet ds);
		bool CreateDataVault(string language, string name, string description, string driverName, Dictionary<string, object> dataVaultParameterValues, string xmlAuditDetails, out int dataVaultId, out int dataVaultLocationId, out string errorMessage);
		bool UpdateDataVault(int dataVaultId, string language, string name, string description, string driverName, Dictionary<string, object> dataVaultParameterValues, string xmlAuditDetails, out string errorMessage);
		bool IsDataVaultAccessible(int dataVaultId);
		bool SetDataVaultStatus(int dataVaultId, bool online);
		bool GetDataVaultDetails(int dataVaultId, out List<IComponentParameter> dataVaultParameterValues);
		/// <summary>
		/// Overloads can differ only in the type of an out parameter: this one fills a Parameters
		/// object, and the one above fills a list.
		/// </summary>
		bool GetDataVaultDetails(int dataVaultId, out Parameters dataVaultParameterValues);
		bool RemoveDataVault(int dataVaultId, out string errorMessage);
		bool IsAssociatedWith(string metaDataSourceLocationGuid);
	}

	public interface IExternal
	{
		void VerifyConnection();
	}

	/// <summary>
	/// Three string-based calls; PushData also takes an adAgentPath.
	/// </summary>
	public interface IDataEntryPoint
	{
		bool IsDataRequired(string data);
		bool PushData(string adAgentPath, string data);
		bool DataExists(string data);
	}

	/// <summary>
	/// Sizes are read-only FileSize values, while the size limits can be read and written.
	/// </summary>
	public interface IDataStatistics
	{
		FileSize DataStorageSize{get;}
		FileSize MetadataStorageSize{get;}
		int DataStorageSizeLimit{get;set;}
		int MetaDataStorageSizeLimit{get;set;}
	}

	public interface IFolderEnumerator
	{
		/// <summary>
		/// Lists the folders under a root; IsSkipped and WriteToIndexFile work per folder and per
		/// file path.
		/// </summary>
		List<String> GetFolders(String root);
		void VerifyConnection();
		bool IsSkipped(string folder);
		bool WriteToIndexFile(string fullPath, string contentID);
	}

	public interface IManage
	{
		void AddFiles(List<String> filesList);
	}

	public interface IRemoteRestorer
	{
		/// <summary>
		/// Location details from this call are the input RemoveExpiredContentFromItem takes.
		/// </summary>
		ItemLocationDetails GetLocationDetails(Int64 metaDataSourceLocationID);
		bool RestoreItem(string url, string entryid, string locationID, bool isDefault, long metaDataSourceLocationID, bool overwrite, bool isStubbed, out bool alreadyExists);
		bool RestoreFolder(string sourceUrl, string destUrl, bool overwrite);
		bool RemoveContent(string url, string messageid, string entryid, long metadataStorageID, long metaDataSourceLocationID, string newTextBody, string newHtmlBody);
		bool RemoveExpiredContentFromItem(ItemLocationDetails itemLocationDetails);
	}

	/// <summary>
	/// Importer contract with counters and percentages that can be read during a run; Start, Stop
	/// and the import methods drive it.
	/// </summary>
	public interface IRemoteStoreImporter
	{
		int PublicFoldersCount { get; }
		int ProcessedPublicFoldersCount { get; }
		int MailboxesCount { get; }
		int ProcessedMailboxesCount { get; }
		int ProcessedItemsCount { get; }
		int ProcessedPercent { get; }
		int ImportsCount { get; }
		bool Started { get; }
		bool IsCompleted { get; }
		void Start();
		void StartFromBegining();
		void StartFromBegining(List<string> urlListExcluded);
		/// <summary>
		/// Limits the import to the entries in a NameValueCollection.
		/// </summary>
		void StartWithLimitedList(System.Collections.Specialized.NameValueCollection itemsList);
		void Stop();
		void ImportLimitedList(object obj);
		void ImportAll();
		bool ImportMailboxes();
		bool ImportPublicFolders();
	}

	public interface IRemoteStoreManager
	{
		void VerifyConnection();
		/// <summary>
		/// Locations maps string to string. The overload with forced adds a flag that the shorter
		/// overload lacks.
		/// </summary>
		bool RemoveMessageContent(Dictionary<string, string> Locations,
									string messageid, string entryid,
									string newTextBody, string newHtmlBody);
		bool RemoveMessageContent(Dictionary<string, string> Locations,
									string messageid, string entryid,
									string newTextBody, string newHtmlBody, bool forced);
		/// <summary>
		/// confirmationRequired is an out flag in each RemoveMessage overload. The forced or force
		/// variants add an input flag.
		/// </summary>
		bool RemoveMessage(string url, string entryid, out bool confirmationRequired);
		bool RemoveMessage(string url, string entryid, bool forced, out bool confirmationRequired);
		bool RemoveMessage(Dictionary<string, string> Locations, string messageId, out bool confirmationRequired);
		bool RemoveMessage(Dictionary<string, string> Locations, string messageId, bool force, out bool confirmationRequired);
		/// <summary>
		/// Returns the new URL and entry ID of the restored message, and alreadyExists when
		/// overwrite applies.
		/// </summary>
		bool RestoreMessage(Dictionary<string, string> locations, string messageId, byte[] newMsgData, bool overwrite, out bool alreadyExists, out string newUrl, out string newEntryid);
		string GetUrl(string mailbox, string messageid, string entryid);
		List<string> ListSubfolders(string path);
		bool GetPublicFolders(string storePath, string rootUrl, out List<string> folderUrls);
	}

	/// <summary>
	/// Control contract with Initialize, Start and Stop, plus progress, completion and an
	/// UpdateRestoreLinkStatusEnum status that can be read.
	/// </summary>
	public interface IRemoteUpdateRestoreLink
	{
		int ProcessedItemsCount { get; }
		int ProcessedPercent { get; }
		void Start();
		 bool Started { get; }
		 UpdateRestoreLinkStatusEnum UpdateRestoreLinkStatus { get; }
		bool IsCompleted { get; }
		void Initialize();
		void Stop();
	}

	public interface IRestoreWorker
	{
		/// <summary>
		/// Returns the same outcome values that RestoreItems hands back directly (allValid,
		/// atLeastOneValid, failedBecauseExists, RowIndexStatus) plus an overall result flag.
		/// </summary>
		void GetRestoreParams(out bool _allValid, out bool _atLeastOneValid, out List<string> _failedBecauseExists, out Dictionary<int, bool> _RowIndexStatus, out bool _Result);
		bool RestoreFinished { get; }
		/// <summary>
		/// Takes the selected items as MasterKeysStruct entries, with user and group Guids and
		/// audit details; alreadyExists is reported out.
		/// </summary>
		void StartRestore(List<MasterKeysStruct> SelectedItems, bool overwrite, string dstFolder, bool isComplianceOfficer, Guid user, Guid group, string xmlAuditDetails, out bool alreadyExists);
		bool RestoreItems(List<MasterKeysStruct> SelectedItems, bool overwrite, string dstFolder, bool isComplianceOfficer, Guid user, Guid group, string xmlAuditDetails, out bool alreadyExists, out List<string> _failedBecauseExists, out Dictionary<int, bool> _RowIndexStatus, out bool _allValid, out bool _atLeastOneValid);
		bool GetItemPermission(string documentTypeID, int metaDataSourceLocationID, Guid guid, out bool allow);
	}

	/// <summary>
	/// Reached through the DataAccess URI; both members return their lists as out parameters with a
	/// bool for success.
	/// </summary>
	public interface IVerifyDatabaseConsistency
	{
		bool GetStorageFolderList(out List<StorageFolder> storageFolderList);
		bool GetArchiverFoldersList(out List<String> archiverFoldersList);
	}
}
