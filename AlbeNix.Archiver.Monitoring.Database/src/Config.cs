/*
 * Lazily resolves the metadata storage driver and its connection string for this archiver from its
 * directory entry. The driver getter builds a DLL path from a registry value and the driver name,
 * loads the component and caches it. The connection string is decrypted once and cached. Both
 * caching getters are synchronized, so concurrent first calls load only once.
 */
using System;
using System.IO;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	#region Config for Helper Classes
	internal static class Config
	{
		#region Private Attributes
		/// <summary>
		/// The driver used for Metadata Storage
		/// </summary>
		private static IMetaStorageDriver _metaDataStorageDriver = null;
		/// <summary>
		/// Null until the first successful decrypt in MetaDataStorageConnectionString.
		/// </summary>
		private static string _metaDataStorageConnectionString;
		#endregion
		#region Public Properties
		public static string MetadataStorageDriverName
		{
			#region Get MetadataStorageDriverName
			get
			{
				// Not cached: each read queries the directory again and takes the attribute's
				// first value.
				return ADAccess.GetArchiver(ADAccess.MyDistinguishedName).Properties[Constants.adMetadataStorageDriverAttribute][0].ToString();; 
			}
			#endregion
		}

		public static IMetaStorageDriver MetaDataStorageDriver
		{
			#region Get MetaDataStorageDriver
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				// A failed load is reported and leaves the field null, so this call returns null
				// and the next call tries again.
				if(_metaDataStorageDriver == null)
				{
					try
					{
						String fileName;

						fileName = Path.Combine(RegistryAccess.GetPPAString(Constants.regMetaDataStorageDriverPathValueName),MetadataStorageDriverName + ".dll");
						_metaDataStorageDriver = (IMetaStorageDriver)ComponentLoader.LoadSingleComponent(fileName, Constants.MetadataStorageComponentNamespace, ComponentLoadMode.NoLoad);
					}
					catch(Exception e)
					{
						ErrorReporting.Report(ErrorCodeEnum.LoadingMetaStorageDriverFailed, e);
					}
				}
				return _metaDataStorageDriver;
			}
			#endregion
		}

		public static string MetaDataStorageConnectionString
		{
			#region Get MetaDataStorageConnectionString
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				if(_metaDataStorageConnectionString == null)
				{
					// If the lookup or the decrypt throws, nothing is cached and the exception
					// reaches the caller.
					_metaDataStorageConnectionString = RijndaelEncryptor.DecryptString(ADAccess.GetArchiver(ADAccess.MyDistinguishedName).Properties[Constants.adMetadataStorageConnectionStringAttribute][0].ToString(), Constants.ConnectionStringPassword);
				}
				return _metaDataStorageConnectionString;
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
