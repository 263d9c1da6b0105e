/*
 * Remotable implementation of ConfigurationBase that serves configuration queries from the service
 * process. Metadata extractor queries walk Config.MetaDataExtractorComponents and act on the first
 * component whose Name equals the given name, returning a fixed default when none matches. Data
 * storage driver queries read the driver folder from the registry, turn the driver name into a
 * file path through GetDriverFilename, and load the driver assembly with ComponentLoader on every
 * request. Data vault properties pass straight through to Config, and SMTP notification settings
 * are read from and written to registry values.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

using QuariTo.Utils;
using System.DirectoryServices;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
    /// <summary>
    ///  a simple class that implements Remotable version of ConfigurationBase
    /// </summary>
    public class Configuration: ConfigurationBase
    {
        #region MetaDataExtractors

        /// <summary>
        /// Returns a new list on each get, in the order of Config.MetaDataExtractorComponents, so
        /// changes a caller makes to it do not affect the installed components.
        /// </summary>
        public override List<string> InstalledExtractorComponents
        {
            get
            {
                List<string> MetaExtractorComponents = new List<string>();
                foreach (IMetaExtractorComponent me in Config.MetaDataExtractorComponents)
                {
                    MetaExtractorComponents.Add(me.Name);
                }
                return MetaExtractorComponents;
            }
        }

        /// <summary>
        /// The name comparison uses string.Equals, which is ordinal and case-sensitive: "Exif" does
        /// not match "exif", and the empty-string fallback is returned instead.
        /// </summary>
        public override string GetExtractorDescription(string extractorName, string language)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.Description(language);
                }
            }
            return "";
        }

        public override bool GetExtractorEnabled(string extractorName)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.Enabled;
                }
            }
            return false;
        }

        public override bool GetExtractorReadOnly(string extractorName)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.ReadOnly;
                }
            }
            return false;
        }

        public override int GetExtractorItemsExtracted(string extractorName)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.ItemsExtracted;
                }
            }
            return 0;
        }

        public override Version GetExtractorAssemblyVersion(string extractorName)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.AssemblyVersion;
                }
            }
            return new Version();
        }

        /// <summary>
        /// When no extractor matches, the current time is returned rather than a fixed value, so
        /// two calls for an unknown name give different results.
        /// </summary>
        public override DateTime GetExtractorAssemblyDate(string extractorName)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    return comp.AssemblyDate;
                }
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Returns false only when no extractor has the given name; the new Enabled value is set on
        /// the live component object held by Config.
        /// </summary>
        public override bool SetExtractorEnabled(string extractorName, bool enable)
        {
            foreach (IMetaExtractorComponent comp in Config.MetaDataExtractorComponents)
            {
                if (comp.Name.Equals(extractorName))
                {
                    comp.Enabled = enable;
                    return true;
                }
            }
            return false;
        }

        public override int GetExtractorParameterCount(string extractorName)
        {
            foreach (IMetaExtractorComponent mde in Config.MetaDataExtractorComponents)
            {
                if (mde.Name.Equals(extractorName))
                {
                    return mde.parameterCount;
                }
            }
            return 0;
        }

        /// <summary>
        /// extractorParameter is assigned before the loop because an out parameter must be set on
        /// every path, including the null return when no extractor matches; a matching extractor
        /// then overwrites it through its own GetParameter.
        /// </summary>
        public override object GetExtractorParameter(string extractorName, int parameterIndex, string language, out ExtractorParam extractorParameter)
        {
            extractorParameter = new ExtractorParam();
            foreach (IMetaExtractorComponent mde in Config.MetaDataExtractorComponents)
            {
                if (mde.Name.Equals(extractorName))
                {
                    return mde.GetParameter(parameterIndex, language, out extractorParameter);
                }
            }
            return null;
        }

        /// <summary>
        /// True means an extractor with this name was found and SetParameter returned without
        /// throwing; it does not say whether the component accepted the index or value.
        /// </summary>
        public override bool SetExtractorParameter(string extractorName, int parameterIndex, object value)
        {
            foreach (IMetaExtractorComponent mde in Config.MetaDataExtractorComponents)
            {
                if (mde.Name.Equals(extractorName))
                {
                    mde.SetParameter(parameterIndex, value);
                    return true;
                }
            }

            return false;
        }

        #endregion

        # region DataVaults

        /// <summary>
        /// gets all DataStorageDrivers installed on the current machine
        /// </summary>
        public override List<string> InstalledDataStorageDrivers
        {
            // Lists only files in the registry-configured driver folder that match the storage
            // driver naming pattern, with the ".dll" stripped. These bare names are what
            // GetDriverFilename expects back, since it appends ".dll" again. If the folder does
            // not exist, Directory.GetFiles throws and the exception reaches the caller.
            get
            {
                List<string> sl = new List<string>();
                string[] files = Directory.GetFiles(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
                                     "AlbeNix.Archiver.Data.Storage.*.dll");
                foreach (string filename in files)
                {
                    sl.Add(Path.GetFileNameWithoutExtension(filename));
                }

                return sl;
            }
        }

        /// <summary>
        /// gets description for specifiec DataStorageDriver in specified language
        /// </summary>
        public override string GetDataStorageDriverDescription(string driverName, string language)
        {
            // The driver assembly is loaded on each call through ComponentLoader; the cast throws
            // InvalidCastException if the loaded object does not implement IDataStorageDriver.
            string driverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
                              driverName);
            IDataStorageDriver dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(driverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);

            return dataStorageDriver.Description(language);
        }

        /// <summary>
        /// gets description for specifiec MetaDataStorageDriver in specified language
        /// </summary>
        public override string GetMetaDataStorageDriverDescription(string driverName, string language)
        {
            // Same steps as the data storage variant, but with the metadata driver folder, the
            // metadata component namespace and the IMetaStorageDriver interface.
            string driverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regMetaDataStorageDriverPathValueName),
                              driverName);
            IMetaStorageDriver dataStorageDriver = (IMetaStorageDriver)ComponentLoader.LoadSingleComponent(driverFilename, Constants.MetadataStorageComponentNamespace, ComponentLoadMode.ByFilename);

            return dataStorageDriver.Description(language);
        }

        /// <summary>
        /// builds the file name of a driver assembly inside the given driver folder
        /// </summary>
        private static string GetDriverFilename(string driverFolder, string driverName)
        {
            // Path.Combine returns driverName unchanged when it is itself rooted, so an absolute
            // name bypasses driverFolder here and is caught only by the prefix check below.
            string driverFilename = Path.Combine(driverFolder, String.Format("{0}.dll", driverName));
            // An empty or null folder is treated as ".", the current directory. The trailing
            // separator is removed and then added back exactly once, so "C:\Drivers" becomes
            // "C:\Drivers\" and a sibling such as "C:\DriversOld\x.dll" cannot pass the prefix
            // test.
            string fullFolder = Path.GetFullPath(String.IsNullOrEmpty(driverFolder) ? "." : driverFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(driverFilename);
            // Example: folder "C:\Drivers" and name "Sql" resolve to "C:\Drivers\Sql.dll", which
            // starts with "C:\Drivers\" and is accepted. The name "..\Sql" resolves to
            // "C:\Sql.dll", which does not, so ArgumentException is thrown. The comparison ignores
            // case, matching Windows paths.
            if (!fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid driver name.", "driverName");
            }
            return driverFilename;
        }

        /// <summary>
        /// Id and name are both readable and writable and go straight to Config; the driver name
        /// and connection string below can only be read here.
        /// </summary>
        public override int DataVaultId
        {
            get { return Config.DataVaultId; }
            set { Config.DataVaultId = value; }
        }

        public override string DataVaultName
        {
            get { return Config.DataVaultName; }
            set { Config.DataVaultName = value; }
        }

        public override string DataStorageDriverName
        {
            get { return Config.DataStorageDriverName; }
        }

        public override string DataStorageConnectionString
        {
            get { return Config.DataStorageConnectionString; }
        }

        public override List<string> GetDatabaseServers(string dataStorageDriver, bool showLocal)
        {
            List<string> serverList = new List<string>();

            // The switch has only a default branch, so every driver name gets the same SqlBrowse
            // server list. A null driver name throws from ToLower before any lookup happens.
            switch (dataStorageDriver.ToLower())
            {
                default: // for all other database servers
                    // show all discovered database server 
                    foreach (string entry in SqlBrowse.GetServers(showLocal))
                    {
                        serverList.Add(entry);
                    }
                    break;
            }

            return serverList;
        }

        /// <summary>
        /// retrieves additional datavault parameters for specified DataStorageDriver
        /// </summary>
        public override List<IComponentParameter> GetDataVaultParameters(string language, string dataStorageDriverFilename)
        {
            // The incoming parameter is reassigned from a bare driver name to the checked file
            // path before loading. The Has* methods below repeat this validate-load-read sequence
            // for one capability flag each.
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.GetDataVaultParameters(language);
        }

        
        public override Parameters GetDataVaultParametersW(string language, string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.GetDataVaultParametersW(language);
        }
        

        public override bool HasDatabaseName(string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.HasDatabaseName;
        }

        public override bool HasDatabaseServer(string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.HasDatabaseServer;
        }

        public override bool HasPassword(string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.HasPassword;
        }

        public override bool HasUsername(string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.HasUsername;
        }

        public override bool HasFolder(string dataStorageDriverFilename)
        {
            dataStorageDriverFilename = GetDriverFilename(RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), dataStorageDriverFilename);
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverFilename, Constants.DataStorageComponentNamespace, ComponentLoadMode.ByFilename);
            return driver.HasFolder;
        }

        /// <summary>
        /// tests new datavault connection string
        /// </summary>
        /// <returns>true, if connection successful</returns>
        public override bool TestDatabaseConnection(string dataStorageDriver, string instanceName, string databaseName, string userName, string password, out string errorMessage)
        {
            // DbConnectionStringBuilder quotes values as needed, so a password such as "a;b" stays
            // one value instead of adding another key. Null arguments become empty strings so
            // every one of the four keys is always present.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = instanceName ?? "";
            builder["Initial Catalog"] = databaseName ?? "";
            builder["uid"] = userName ?? "";
            builder["pwd"] = password ?? "";
            string connectionString = builder.ConnectionString;
            return DataAccessUtils.TestDatabaseConnection(dataStorageDriver, connectionString, out errorMessage);
        }

        public override bool Connect(string language, int dataVaultId, string driverName, ConnectionStringParameters.Parameters.ParameterValues parameterValues, out string errorMessage, out ConnectionStringParameters.Parameters.ParameterTypes paramTypeError)
        {
            // Pure pass-through: errorMessage and paramTypeError come from DataAccessUtils.Connect
            // unchanged.
            return DataAccessUtils.Connect(language, dataVaultId, driverName, parameterValues, out errorMessage, out paramTypeError);
        }

        #endregion

        #region SMTP notification
        public override bool GetSmtpNotificationSettings(out string mailFrom, out string mailTo, out string smtpServer, out int smtpPort)
        {
            // The out parameters get defaults first so they are assigned even if a registry read
            // throws. Port 25 is used when nothing is stored.
            mailFrom = "";
            mailTo = "";
            smtpServer = "";
            smtpPort = 25;

            try
            {
                mailFrom = RegistryAccess.GetPPAString(Constants.regMonitoringMailNotificationFrom,"");
                mailTo = RegistryAccess.GetPPAString(Constants.regMonitoringMailNotificationTo,"");
                smtpServer = RegistryAccess.GetPPAString(Constants.regMonitoringMailServerNameValueName,"");
                smtpPort = RegistryAccess.GetPPAInt(Constants.regMonitoringMailServerPortValueName,25);
                // True is returned only after all four registry reads complete; on an exception
                // the error is reported and false is returned with whatever values were read
                // before the failure.
                return true;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }
            return false;
        }

        public override void SetSmtpNotificationSettings(string mailFrom, string mailTo, string smtpServer, int smtpPort)
        {
            // The four values are written one after another with no rollback, so an exception part
            // way leaves the earlier values stored. The error is reported and not rethrown, so the
            // caller cannot tell that it failed.
            try
            {
                RegistryAccess.SetPPAValue(Constants.regMonitoringMailNotificationFrom, mailFrom);
                RegistryAccess.SetPPAValue(Constants.regMonitoringMailNotificationTo, mailTo);
                RegistryAccess.SetPPAValue(Constants.regMonitoringMailServerNameValueName, smtpServer);
                RegistryAccess.SetPPAValue(Constants.regMonitoringMailServerPortValueName, smtpPort);
            }
            catch (Exception e)
            {
                ErrorReporting.Report(e);
            }
        }
        #endregion
    }
}
