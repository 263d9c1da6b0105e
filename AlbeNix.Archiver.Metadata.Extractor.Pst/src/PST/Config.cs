/*
 * Holds the PST extractor's settings, which come from three sources. Enabled, Debug and the
 * extracted-item count are read from and written to the registry under RegistryPath on every
 * access. This archiver's directory entry, its remoting port and the content filter are read from
 * the directory once and cached in bufferedList until the monitored archiver object changes.
 * Stored-procedure and view names depend on StorageDriverType, which Extractor.Load sets before
 * install data is built; the other names and ids are fixed.
 */
using System;
using System.IO;
using System.DirectoryServices;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Remoting;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors.PST
{
	public static class Config
	{
		/// <summary>
		/// Keys for values cached in bufferedList.
		/// </summary>
		private const string MY_ACRHIVER = "MY_ACRHIVER";
		private const string DOTNET_REMOTING_PORT = "DOTNET_REMOTING_PORT";
		private const string CONTENT_FILTER = "CONTENT_FILTER";

		/// <summary>
		/// Runs once before Config is first used and after the field initializers, so bufferedList
		/// exists before the change handler can clear it.
		/// </summary>
		static Config()
		{
			if( adMonitor == null )
			{
				adMonitor = new ADObjectMonitor( ADAccess.GetArchiver( ADAccess.MyDistinguishedName ) );
				adMonitor.ObjectChanged += new System.EventHandler( adMonitor_ObjectChanged );
			}
		}

		private static void adMonitor_ObjectChanged( object sender, System.EventArgs e )
		{
			// Drops every cached directory value, so the next read of MyArchiver,
			// DotNetRemotingPort or ContentFilter fetches it again.
			bufferedList.RemoveAll();
		}

		public static readonly int ParameterCount = 0;
		
		public static string RegistryPath
		{
			get
			{
				// Combines regPPAPath with Extractors\ and the extractor name, giving one registry
				// key per extractor.
				return Path.Combine( Constants.regPPAPath, string.Format( @"Extractors\{0}", ExtractorName ) );
			}
		}

		public static readonly string regExtractorEnabledValueName = "Enabled";
		public static readonly string regExtractorExtractedItemsNo = "ExtractedItems";

		private static BufferedList bufferedList = new BufferedList();
		private static ADObjectMonitor adMonitor = null;
		/// <summary>
		/// Defaults to SQLServer until Extractor.Load sets it; being static, it is shared by all
		/// extractor instances in the process.
		/// </summary>
		private static ComponentStorageDriveType storageDriverType = ComponentStorageDriveType.SQLServer;

		public static int DotNetRemotingPort
		{
			get
			{
                object port = bufferedList.Read( DOTNET_REMOTING_PORT );
                if ( port == null )
                {
                    // The first value of the directory's remoting-port attribute is converted to
                    // int and cached boxed, so later reads only unbox it.
                    port = Convert.ToInt32( MyArchiver.Properties[ Constants.adRemotingPortAttribute ][ 0 ] );
                    bufferedList.Write( DOTNET_REMOTING_PORT, port );
                }
                return ( int )port;
			}
		}

		public static DirectoryEntry MyArchiver
		{
			get
			{
				object archiver = bufferedList.Read( MY_ACRHIVER );
				if( archiver == null )
				{
					archiver = ADAccess.GetArchiver( ADAccess.MyDistinguishedName );
					bufferedList.Write( MY_ACRHIVER, archiver );
				}
				return ( DirectoryEntry )archiver;
			}
		}

		public static int PSTIconID { get { return 7; } }
		public static int PSTImageID { get { return 1; } }
		
		public static string ExtractorName { get { return "AlbeNix.Archiver.Metadata.Extractor.Pst"; } }
		public static string ExtractorFlagName { get { return "EXTR_PST"; } }
		
		
		/// <summary>
		/// SQLServer and any unlisted driver get the bracketed, dbo-qualified name; ODBC gets the
		/// bare name. The same rule holds for the other procedure names and the view below.
		/// </summary>
		public static string SimpleSearchStoredProcedureName
		{
			get
			{
				string retVal = "[dbo].[AlbeNix.Archiver.Search.Simple]";
				switch( StorageDriverType )
				{
					case ComponentStorageDriveType.SQLServer:
						retVal = "[dbo].[AlbeNix.Archiver.Search.Simple]";
						break;
					case ComponentStorageDriveType.ODBC:
						retVal = "AlbeNix.Archiver.Search.Simple";
						break;
				}
				return retVal;
			}
		}
		public static string AdvSearchStoredProcedureName
		{
			get
			{
				string retVal = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
				switch( StorageDriverType )
				{
					case ComponentStorageDriveType.SQLServer:
						retVal = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
						break;
					case ComponentStorageDriveType.ODBC:
						retVal = "AlbeNix.Archiver.Search.Advanced";
						break;
				}
				return retVal;
			}
		}
		public static string GetChildrenStoredProcedureName
		{
			get
			{
				string retVal = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
				switch( StorageDriverType )
				{
					case ComponentStorageDriveType.SQLServer:
						retVal = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
						break;
					case ComponentStorageDriveType.ODBC:
						retVal = "AlbeNix.Archiver.Search.GetDetails";
						break;
				}
				return retVal;
			}
		}
		public static string SortColumnTableSource
		{
			get
			{
				return "";
			}
		}
		public static string SortColumnTableSourceCondition
		{
			get
			{
				return "";
			}
		}
		public static string BaseViewName
		{
			get
			{
				string retVal = "[dbo].[AlbeNix.Archiver.Data.PST]";
				switch( StorageDriverType )
				{
					case ComponentStorageDriveType.SQLServer:
						retVal = "[dbo].[AlbeNix.Archiver.Data.PST]";
						break;
					case ComponentStorageDriveType.ODBC:
						retVal = "AlbeNix.Archiver.Data.PST";
						break;
				}
				return retVal;
			}
		}

		public static bool ExtractorEnabled
		{
			get
			{
				// A missing value defaults to 1, so the extractor stays enabled unless the
				// registry holds another number.
				return RegistryAccess.GetInt( RegistryPath, Config.regExtractorEnabledValueName, 1 ) == 1;
			}
			set
			{
				RegistryAccess.SetValue( RegistryPath, Config.regExtractorEnabledValueName, value ? 1 : 0 );
			}
		}

		public static int ExtractedItemsNo
		{
			get
			{
				// A missing value reads as 0, so Analyze's ++ first writes 1.
				return RegistryAccess.GetInt( RegistryPath, Config.regExtractorExtractedItemsNo, 0 );
			}
			set
			{
				RegistryAccess.SetValue( RegistryPath, Config.regExtractorExtractedItemsNo, value );
			}
		}

		public static DirectoryEntry GetOnePstProcessor()
		{
			DirectoryEntry pstProcessor = null;
			try
			{
				if( ADAccess.AllPstProcessors.Count > 0 )
				{
					// Example: with three processors, Next(3) returns 0, 1 or 2.
					pstProcessor = ADAccess.AllPstProcessors[ new Random().Next( ADAccess.AllPstProcessors.Count ) ];
				}
			}
			catch( Exception ex )
			{
				// Lookup errors are reported and turned into null, which Analyze treats as no
				// processor being available.
				ErrorReporting.Report( ex );
			}
			return pstProcessor;
		}

		public static string PstProcessorDotNetRemotingHost( DirectoryEntry currentPstProcessor )
		{
			string computerName = "";
			// Resolves the first value of the processor's host attribute to a computer name.
			ADAccess.GetComputerName( currentPstProcessor.Properties[ Constants.adHostAttribute ][ 0 ].ToString(), out computerName );
			return computerName;
		}

		public static int PstProcessorDotNetRemotingPort( DirectoryEntry currentPstProcessor )
		{
			return Convert.ToInt32( currentPstProcessor.Properties[ Constants.adRemotingPortAttribute ][ 0 ] );
		}

		public static FullTextContentFilterSelection ContentFilter
		{
			get
			{
				object contentFilter = bufferedList.Read( CONTENT_FILTER );
				if( contentFilter == null )
				{
					contentFilter = new FullTextContentFilterSelection();
					byte[] bytes = null;
					// A default filter is used when the property cannot be read or holds one byte
					// or fewer, and either result is cached.
					if( ADAccess.GetPropertyBytes( ADAccess.GetArchiverPath( ADAccess.MyDistinguishedName ), Constants.adContentFilter, out bytes ) )
					{
						if( bytes != null && bytes.Length > 1 )
						{
							contentFilter = FullTextContentFilterSelection.Deserialize( bytes );
						}
					}
					bufferedList.Write( CONTENT_FILTER, contentFilter );
				}
				return ( FullTextContentFilterSelection )contentFilter;
			}
		}

		public static bool Debug
		{
			get
			{
				return RegistryAccess.GetInt( RegistryPath, "Debug", 0 ) == 1;
			}
			set
			{
				RegistryAccess.SetValue( RegistryPath, "Debug", ( value ? 1 : 0 ) );
			}
		}

		public static string DebugFolder
		{
			get
			{
				// Creates the folder on first access if it is missing. With no data path
				// configured, it is Debug\PST relative to the working directory.
				string folder = Path.Combine( RegistryAccess.GetPPAString( Constants.regDataPath, "" ), @"Debug\PST" );
				if( !Directory.Exists( folder ) )
				{
					Directory.CreateDirectory( folder );
				}
				return folder;
			}
		}

		public static ComponentStorageDriveType StorageDriverType
		{
			get
			{
				return storageDriverType;
			}
			set
			{
				storageDriverType = value;
			}
		}
	}
}
