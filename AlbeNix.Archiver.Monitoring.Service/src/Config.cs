/*
 * Holds the monitoring service's shared settings and objects in static members. The queue paths
 * are read from directory entries found through ADAccess.MyDistinguishedName, and the component
 * path is read from the registry; these are looked up again on each access. The monitoring
 * components are loaded once, on first request. As each component loads, its XmlLoadData is added
 * to the meta data storage queue monitor, which is created on first use. Load failures and queue
 * failures are reported through ErrorReporting rather than thrown to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Queuing;

namespace QuariTo.AlbeNix.Archiver
{
	internal static class Config
	{
		#region Monitoring

			public static string MonitoringComponentsPath
			{
				get { return RegistryAccess.GetPPAString(Constants.regMonitoringComponentPathValueName); }
			}

			public static string MonitoringQueuePath
			{
				// Takes the first value of the queue attribute on the monitor's directory entry,
				// queried again on every get.
				get { return ADAccess.GetMonitor(ADAccess.MyDistinguishedName).Properties[Constants.adMonitorMsgQueueAttribute][0].ToString(); }
			}

			//	The monitor needs a singleton reference since two classes use it.
			private static QueueMonitor _monitoringQueueMonitor;
			/// <summary>
			/// Null until the MonitoringQueue constructor assigns it, so Status, Startup and
			/// Shutdown depend on that constructor having run.
			/// </summary>
			public static QueueMonitor MonitoringQueueMonitor
			{
				get { return _monitoringQueueMonitor; }
				set { _monitoringQueueMonitor = value; }
			}

			private static IComponent[] _monitoringComponents;
			public static IComponent[] MonitoringComponents
			{
				// Synchronized on a static member locks on the type, so thread-pool workers
				// calling Analyze at the same time wait here and share one loaded set.
				[MethodImpl(MethodImplOptions.Synchronized)]
				get
				{
					if(_monitoringComponents == null)
					{
						ComponentLoader cl = new ComponentLoader(MonitoringComponentsPath, Constants.MonitoringComponentSearchFilter, Constants.MonitoringComponentNamespace, false);
						// The handlers are attached before LoadAll so that events raised during
						// loading reach them.
						cl.ComponentLoaded += new ComponentLoadEventHandler(MonitoringComponentLoader_ComponentLoaded);
						cl.ComponentLoadError += new ComponentLoadErrorEventArgsEventHandler(MonitoringComponentLoader_ComponentLoadError);
						cl.LoadAll(ComponentLoadMode.Monitoring);
						// If LoadAll throws, the field stays null and the next get tries the load
						// again.
						_monitoringComponents = cl.Components;
					}
					return _monitoringComponents;
				}
			}

		#endregion

		#region Meta Data Storage
        
			public static string MetaDataStorageQueuePath
			{
				get { return ADAccess.GetArchiver(ADAccess.MyDistinguishedName).Properties[Constants.adMetadataStorageQueueAttribute][0].ToString(); }
			}
        
			private static QueueMonitor _metaDataStorageQueueMonitor;
			public static QueueMonitor MetaDataStorageQueueMonitor
			{
				get 
				{
					if(_metaDataStorageQueueMonitor == null)
					{
						_metaDataStorageQueueMonitor = new QueueMonitor(MetaDataStorageQueuePath, true);
					}
					return _metaDataStorageQueueMonitor;
				}
			}

			/// <summary>
			/// Runs once per loaded component while LoadAll is in progress. A null XmlLoadData is
			/// skipped. A false result from Add becomes an exception so that it is reported, and it
			/// is caught here so the remaining components still load.
			/// </summary>
			private static void MonitoringComponentLoader_ComponentLoaded(object sender, ComponentLoadEventArgs e)
			{
				try
				{
					//	The loaded xml is passed to the Meta Data Storage components
					if(e.XmlLoadData != null && !MetaDataStorageQueueMonitor.Add(e.XmlLoadData))
						throw new Exception("Failed to add item to queue");
				}
				catch(Exception ex)
				{
					ErrorReporting.Report(ex);
				}
			}

			private static void MonitoringComponentLoader_ComponentLoadError(object sender, ComponentLoadErrorEventArgs e)
			{	ErrorReporting.Report(ErrorCodeEnum.MonitoringServiceComponentLoadFailed, e.ErrException);	}

		#endregion

	}
}
