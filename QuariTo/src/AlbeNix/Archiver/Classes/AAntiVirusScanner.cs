using System;
using System.IO;
using System.Xml;
using QuariTo.Logger;
using AlbeNix.Archiver.Alert;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Constants = QuariTo.AlbeNix.Archiver.Constants;


namespace QuariTo.AlbeNix.Archiver.Classes
{
    public abstract class AAntiVirusScanner : IAntiVirusScanner, IComponent, IThreader
    {
		#region Private members
		/// <summary>
		/// dataPath starts equal to this default, which is what marks it as not yet read from the
		/// registry.
		/// </summary>
		private static string defaultDataPath = @"C:\";
		private static string dataPath = @"C:\";
		#endregion Private members

        /// <summary>
        /// priority
        /// </summary>
        public int Priority;
               
		/// <summary>
		/// AVCustomScan, this is the main scanning routine, it is recursive.
		/// </summary>
		/// <param name="retVal">see AntiVirusScanResult</param>
		/// <param name="avDataObj">a struct to return data</param>
		/// <param name="filePath">full source path of file/folder to be scanned</param>
		/// <param name="originalPath">full shortcutless path of file/folder to be scanned if shortcut was used to select file/folder</param>
		/// <param name="isPermanent">true if the file is not to be moved to iVault temporary removal database</param>
		/// <returns>see AntiVirusScanResult</returns>
        public abstract AntiVirusScanResult AVCustomScan(AntiVirusScanResult retVal, AntiVirusData avDataObj, string filePath, string originalPath, bool isPermanent);
                
        /// <summary>
        /// get pattern expired date
        /// </summary>
        public abstract System.DateTime LicenseExpires { get; }

        /// <summary>
        /// get license validation for antivirus as a whole (PP5.x only App Sec Module is supported)
        /// </summary>
        public abstract bool AntiVirusLicenseIsValid { get; }

        /// <summary>
        /// is engine enabled or not.
        /// </summary>
        public abstract bool Enabled { get; set; }

        /// <summary>
        /// gets the indication for proper av scanner engine loading
        /// </summary>
        public abstract bool ScannerOK { get; }

        /// <summary>
        /// gets if the scanner engine is currently updating itself
        /// </summary>
        public abstract bool IsUpdating { get; }

        /// <summary>
        /// gets if the scanner engine is currently installing itself
        /// </summary>
        public abstract bool IsInstalling { get; }		

		/// <summary>
		/// AV Description.  used when scanning / sent in smtp alerts
		/// </summary>
        public abstract string Name{ get; }
       
        /// <summary>
        /// GetDescription, localised for the given language
        /// </summary>
        /// <param name="language">language of the description</param>
        public abstract string Description(string language);
        /// <summary>
        /// is license expired or not.
        /// </summary>
        public abstract bool LicenseExpired{ get; }

        /// <summary>
        /// gets the license expiry time
        /// </summary>
        public abstract System.DateTime LicenseExpiryDate { get; }

        /// <summary>
        /// when Antivirus was last updated?
        /// </summary>
        public abstract DateTime AVLastUpdated { get; }
                  
        /// <summary>
		/// UpdateNow
        /// updates antivirus engine. recommend to download update here for equal updating across av engines
		/// </summary>
		/// <returns>true if success</returns>
        public abstract bool UpdateNow();
		/// <summary>
		/// returns the unique string identifying this scanner type
		/// </summary>
		public abstract string UniqueID { get; }
        #region Smtp Notification
        /// <summary>
        /// GetAVSmtpNotificationSettings
        /// get alert settings.  engine will use nearly all available information to represent smptp settings(like lockout strings etc)
        /// as these details will either require resources lookup or config methods etc, ONLY return user from values
        /// </summary>
        /// <param name="mallert">holds Avant smtp smtpNotificationSettings</param>
        /// <returns>true if method suceeds</returns>
        public abstract bool GetAVSmtpNotificationSettings(out MailAlertSettings mallert);
        
        /// <summary>
        /// SetAVSmtpNotificationSettings, sets the smtp settings
        /// </summary>
        /// <param name="value">contains alert</param>
        public abstract void SetAVSmtpNotificationSettings(MailAlertSettings value);
        #endregion Smtp Notification

		/// <summary>
		/// FilesStatisticsInfo, property containing data simiar to perfomance counters, but in xml (FilesStatistics)  datatype
		/// </summary>
		public abstract FilesStatistics FilesStatisticsInfo
		{
			get;
			set;
		}

		/// <summary>
		/// give a chance to stop GUI log forms
		/// </summary>
		public abstract void StopPerformanceCounters();
        
		/// <summary>
		/// UI is a separate process so we need to stop performance counters that might be used by UI to show progress information.
		/// 
		/// </summary>
		public abstract void StopIfNeeded();

		/// <summary>
		/// resume/reinitialize IAntiVirusScanner.StopIsNeeded/StartIfStopped
		/// </summary>
        public abstract void RestartIfNeeded();
	           
        public abstract void Start();

		public abstract int ProcessedCountPercent
		{
			get;
		}

		public abstract int ProcessedSizePercent
		{
			get;
		}

        /// <summary>
        /// Gets/Sets the thread status of the engine
        /// </summary>
        public abstract ThreadStatusOperation ThreadOperationStatus
        {
            get;
            set;
        }

		public abstract bool Started { get; }
		public abstract bool IsCompleted { get; }
		public abstract void Pause();
		public abstract void Resume();
		public abstract void Stop();

		protected void Dispose()
		{
		}

		/// <summary>
		/// Scan, main process
		/// </summary>
		/// <param name="xmlData">archiving process data</param>
		/// <param name="isPermanent">true if file should not be moved to iVault temporary storage</param>
		/// <returns>see AntiVirusScanResult</returns>
		public AntiVirusScanResult Scan(ref XmlDocument xmlData, bool isPermanent)
		{
			//debug Output Debug string
			Log.Write("AntiVirus Engine Scan");

			// Starts as Success and is passed into AVCustomScan, which returns the value that is
			// counted and returned; if the record has no archiver data, Success is returned
			// without any scan or counting.
			AntiVirusScanResult retVal = AntiVirusScanResult.Success;
			try
            {
                if (ArchiverData.Exists(xmlData))
                {
                    ArchiverData iVaultData = new ArchiverData(xmlData);
                    AntiVirusData avDataObj = new AntiVirusData();

                    string filePath = iVaultData.LocalDataPath;
                    // Check is file exist or not ?
                    if (!File.Exists(filePath) && !Directory.Exists(filePath))
                    {
                        // Thrown inside the try, so a missing path ends as an Error result and an
                        // error report rather than escaping to the caller.
                        throw new Exception("File/folder " + filePath + " does not exist !\n");
                    }
                    // Get source path if file is recived via email.
                    string originalPath = iVaultData.VALUE_REFERENCES.Count > 0 ? iVaultData.VALUE_REFERENCES[0].path : "";
                    //call custom scan
                    retVal = AVCustomScan(retVal, avDataObj, filePath, originalPath, isPermanent);

                    // Counters are updated before the result node is appended, so a failure while
                    // appending still leaves the item counted while the method returns Error.
                    PerformanceCountersIncrement(retVal);

                    // The result data is imported into xmlData because the node comes from another
                    // document; xmlData is changed in place, which is what the ref parameter lets
                    // the caller see.
                    xmlData.DocumentElement.AppendChild(
                        xmlData.ImportNode(XMLExImp.ToNode(typeof(AntiVirusData), avDataObj), true));
                }
            }
            catch (Exception ex)
            {
                Log.Write("AntiVirus Engine exception " + ex.Message);
                ErrorReporting.Report(ex);
                retVal = AntiVirusScanResult.Error;
            }

            return retVal;
		}
		
		/// <summary>
		/// increment perfmance counters
		/// </summary>
		/// <param name="retVal">value to increment according to</param>
		public void PerformanceCountersIncrement(AntiVirusScanResult retVal)
		{
			try
			{
                bool itemScanned = false;
                if ((retVal & AntiVirusScanResult.Success) != 0)
                {
                    itemScanned = true;
                }
                // Each flag is tested on its own, so a result carrying several flags adds to
                // ItemsInfected once per matching flag; Deleted plus Moved counts two infections
                // for one item.
                if ((retVal & AntiVirusScanResult.Deleted) != 0)
                {
                    FilesStatisticsInfo.stats.ItemsInfected++;
                    FilesStatisticsInfo.stats.ItemsDeleted++;
                    itemScanned = true;
                }

                if ((retVal & AntiVirusScanResult.Disinfected) != 0)
                {
                    FilesStatisticsInfo.stats.ItemsInfected++;
                    FilesStatisticsInfo.stats.ItemsCleaned++;
                    itemScanned = true;
                }
                if ((retVal & AntiVirusScanResult.VirusFound) != 0)
                {
                    FilesStatisticsInfo.stats.ItemsInfected++;
                    FilesStatisticsInfo.stats.ItemsPermanent++;
                    itemScanned = true;
                }
                if ((retVal & AntiVirusScanResult.Moved) != 0)
                {
                    FilesStatisticsInfo.stats.ItemsMoved++;
                    FilesStatisticsInfo.stats.ItemsInfected += 1;
                    itemScanned = true;
                }
                if ((retVal & AntiVirusScanResult.SuspiciousVirus) != 0)
                {
                    FilesStatisticsInfo.stats.ItemsInfected += 1;
                    itemScanned = true;
                }

                // ItemsScanned grows by at most one per call however many flags are set, and not
                // at all when no counted flag is present, as with Error alone.
                if (itemScanned)
                {
                    FilesStatisticsInfo.stats.ItemsScanned++;
                }
                // The statistics file is rewritten after every scan, so each scanned item costs
                // one file write under DataPath.
                string filename = DataPath  + @"\" + Constants.statisticsFileName;
                FilesStatisticsInfo.stats.Save(filename);
			}
			catch(Exception catchEx)
			{
				ErrorReporting.Report(ErrorCodeEnum.FailedToUpdatePerformanceCounter, catchEx);
			}
		}
				
		/// <summary>
		/// notice Data, will be used by all to get data path and use/load data
		/// </summary>
		public static string DataPath
		{
			get
			{
				// The registry is read only while dataPath still equals the default, so a registry
				// value of "C:\" or an empty/missing value keeps the lookup repeating on every
				// access instead of being cached.
				if(dataPath == defaultDataPath)
				{
					dataPath = RegistryAccess.GetPPAString(Constants.regAntiVirusComponentPathValueName, defaultDataPath);
					// Trailing backslashes are stripped because callers append "\" themselves; for
					// example "D:\AV\\" becomes "D:\AV", giving "D:\AV\" plus the statistics file
					// name. A path of only backslashes becomes an empty string.
					while(dataPath.EndsWith(@"\"))
					{
						dataPath = dataPath.Remove(dataPath.Length - 1);
					}
				}
				return dataPath;                 
			}
		}

		/// <summary>
		/// we need to explicitly Create this from base call so we can get data path
		/// </summary>
		public virtual bool Load(ComponentLoadMode loadMode, out System.Xml.XmlDocument xmlLoadData)
		{
			// The base load does no work and always succeeds with no load data; the overload below
			// ignores driverType and forwards here.
			xmlLoadData = null;
			return true;
		}

		/// <summary>
		/// Load Overload, use driverType
		/// </summary>
		public virtual bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out System.Xml.XmlDocument xmlLoadData)
		{
			return Load(loadMode, out xmlLoadData);
		}
	
		/// <summary>
		/// Unload
		/// </summary>
		public bool Unload()
		{
			return true;
		}
	}
	
}
