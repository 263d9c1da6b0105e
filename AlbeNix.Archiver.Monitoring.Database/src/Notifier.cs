using System;
using System.Xml;
using QuariTo.AlbeNix.Archiver.XML;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	#region class Notifier
	public class Notifier: INotificationComponent
	{
		/// <summary>
		/// MetaStorage driver. This object implements access to
		/// the database
		/// </summary>
		private IMetaStorageDriver storageDriver;

		/// <summary>
		/// The name of this component
		/// </summary>
		/// <value>AlbeNix.Archiver.Monitoring.Database</value>
		public string Name
		{
			// Fixed identifier reported to the host. It is also returned as the description.
			get
			{
				return "AlbeNix.Archiver.Monitoring.Database";
			}
		}

		/// <summary>
		/// Description of the component
		/// </summary>
		/// <param name="language">The language invariant name. This information
		/// allows for the component to return the description in the desired language, if available</param>
		/// <returns>String that contains the description of the component for the requested language</returns>
		public string Description(string language)
		{
			return (Name);
		}

		/// <summary>
		/// Component load function. It gets called when the host application or parent
		/// component loads a component. 
		/// </summary>
		/// <param name="loadMode">Requesting LoadMode</param>
		/// <param name="xmlLoadData">An XML documement which is parsed by the component. The component determines
		/// from the document's contents if and how it can load with the specified load mode</param>
		/// <returns>true if the parameters specified allow for loading, false otherwise</returns>
		public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
		{
			// Needs no load data and accepts every load mode.
			xmlLoadData = null;
			return true;
		}

		/// <summary>
		/// Component load function. It gets called when the host application or parent
		/// component loads a component. 
		/// </summary>
		/// <param name="loadMode">Requesting LoadMode</param>
		/// <param name="driverType">Describes the intended usage of the files passed in through xmlLoadData</param>
		/// <param name="xmlLoadData">An XML documement which is parsed by the component. The component determines
		/// from the document's contents if and how it can load with the specified load mode</param>
		/// <returns>true if the parameters specified allow for loading, false otherwise</returns>
		public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
		{
			// The driver type is ignored, so this overload behaves exactly like the simpler one.
			return Load(loadMode, out xmlLoadData);
		}

		/// <summary>
		/// Unloads a component
		/// </summary>
		/// <returns>true if the component was successfully unloaded prior to returning, false if an
		/// error occurred </returns>
		public bool Unload()
		{
			// Uses the instance field, which no code here ever assigns. The driver in Config is a
			// separate reference.
			if(storageDriver != null)
				storageDriver.Unload();

			return true;
		}

		/// <summary>
		/// Instructs the plug-in to handle this email as appropriate
		/// </summary>
		/// <param name="xmlData">Holds the message to be handled by this notification component</param>
		/// <returns>The result of the notification</returns>
		public NotificationResult Notify(XmlDocument xmlData)
		{
			// Starts as UnknownFailure, which a skipped message or a failed store keeps; a store
			// that does not fail returns Success.
			NotificationResult	notificationResult = NotificationResult.UnknownFailure;

			try
			{
				// Metadata is written only for messages that already exist in the archive. Other
				// messages are silently skipped.
				if(ArchiverSProc.Exists(xmlData))
				{
					// The first call here loads the driver and decrypts the connection string. If
					// the driver failed to load, this call throws and is reported below.
					if ((Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlData) & MetaStorageResult.Failed) == 0)
						notificationResult = NotificationResult.Success;
				}
			}
			catch(Exception e)
			{
				ErrorReporting.Report(ErrorCodeEnum.UnhandledException, e);
				// Every exception is reported and turned into a result, so none reaches the host.
				notificationResult = NotificationResult.UnhandledException;
			}

			return notificationResult;
		}
	}
	#endregion
}
