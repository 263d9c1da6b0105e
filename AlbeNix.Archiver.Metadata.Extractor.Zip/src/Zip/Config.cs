/*
 * Holds the zip extractor's static settings. Switches and the item counter are stored in the
 * registry under a per-extractor key. Directory lookups are cached in a BufferedList that is
 * emptied whenever the monitored archiver object changes. Database object names vary with the
 * storage driver type, and a debug folder is created on demand. The static constructor builds the
 * directory monitor, so the first use of any member performs a directory lookup.
 */
using System;
using System.DirectoryServices;
using System.IO;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors.Zip
{
  public static class Config
  {
    #region BufferedList keys
    private const string CONTENT_FILTER = "CONTENT_FILTER";
    private const string IS_PST_INSTALLED = "IS_PST_INSTALLED";
    #endregion BufferedList keys

    public static readonly int ParameterCount = 1;
    public static readonly string regExtractorExtractZipContents = "ExtractContents";
    public static readonly string regExtractorExtractedItemsNo = "ExtractedItems";
    public static readonly string regExtractorEnabledValueName = "Enabled";

    /// <summary>
    /// Subscribes to ObjectChanged so cached directory values are reloaded after the archiver
    /// object changes.
    /// </summary>
    static Config()
      {
      if (adMonitor == null)
        {
          adMonitor = new ADObjectMonitor(ADAccess.GetArchiver(ADAccess.MyDistinguishedName));
          adMonitor.ObjectChanged += new EventHandler(adMonitor_ObjectChanged);
        }
      }

    /// <summary>
    /// Only BufferedList entries are dropped; _MyArchiver and _DotNetRemotingPort keep their first
    /// values.
    /// </summary>
    private static void adMonitor_ObjectChanged(object sender, EventArgs e)
      {
      bufferedList.RemoveAll();
      }

    //--- non standard configuration ---//
    public static string RegistryPath
      {
      // Appends Extractors\AlbeNix.Archiver.Metadata.Extractor.Zip to Constants.regPPAPath.
      get { return Path.Combine(Constants.regPPAPath, String.Format(@"Extractors\{0}", ExtractorName)); }
      }

    private static BufferedList bufferedList = new BufferedList();

    private static ADObjectMonitor adMonitor = null;

    private static int _DotNetRemotingPort = 0;

    /// <summary>
    /// The port is cached after the first non-zero read; a stored value of 0 is read again from the
    /// directory on every access.
    /// </summary>
    public static int DotNetRemotingPort
      {
      get
        {
        if (_DotNetRemotingPort == 0)
          {
          _DotNetRemotingPort = Convert.ToInt32(MyArchiver.Properties[Constants.adRemotingPortAttribute][0]);
          }
        return _DotNetRemotingPort;
        }
      }

    private static DirectoryEntry _MyArchiver = null;

    public static DirectoryEntry MyArchiver
      {
      get
        {
        if (_MyArchiver == null)
          {
          _MyArchiver = ADAccess.GetArchiver(ADAccess.MyDistinguishedName);
          }

        return _MyArchiver;
        }
      }

    /// <summary>
    /// A missing registry value defaults to 1, so contents extraction is on unless it was turned
    /// off explicitly.
    /// </summary>
    public static bool ExtractZipContents
      {
      get
        {
        return (RegistryAccess.GetInt(RegistryPath, regExtractorExtractZipContents, 1) == 1);
        }
      set
        {
          RegistryAccess.SetValue(RegistryPath, regExtractorExtractZipContents, (value == true ? 1 : 0));
        }
      }

    public static int ZIPIconID
      {
      get { return 10; }
      }

    public static int ZIPImageID
      {
      get { return 1; }
      }

    public static string ExtractorName
      {
      get { return "AlbeNix.Archiver.Metadata.Extractor.Zip"; }
      }

    public static string ExtractorFlagName
      {
      get
        {
        return "EXTR_ZIP";
        }
      }

    public static string SimpleSearchStoredProcedureName
      {
      get
        {
        string me = "[dbo].[AlbeNix.Archiver.Search.Simple]";
        // StorageDriverType is set by Extractor.Load in SQL_INSTALLATION mode. MySQL gets the bare
        // name; any other value keeps the bracketed dbo-qualified form. The same pattern repeats
        // in the name properties below.
        switch (StorageDriverType)
          {
          case ComponentStorageDriveType.MSSQLSERVER:
            me = "[dbo].[AlbeNix.Archiver.Search.Simple]";
            break;
          case ComponentStorageDriveType.MYSQL:
            me = "AlbeNix.Archiver.Search.Simple";
            break;
          }
        return me;
        }
      }

    public static string AdvSearchStoredProcedureName
      {
      get
        {
        string me = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
        switch (StorageDriverType)
          {
          case ComponentStorageDriveType.MSSQLSERVER:
            me = "[dbo].[AlbeNix.Archiver.Search.Advanced]";
            break;
          case ComponentStorageDriveType.MYSQL:
            me = "AlbeNix.Archiver.Search.Advanced";
            break;
          }
        return me;
        }
      }

    public static string GetChildrenStoredProcedureName
      {
      get
        {
        string me = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
        switch (StorageDriverType)
          {
          case ComponentStorageDriveType.MSSQLSERVER:
            me = "[dbo].[AlbeNix.Archiver.Search.GetDetails]";
            break;
          case ComponentStorageDriveType.MYSQL:
            me = "AlbeNix.Archiver.Search.GetDetails";
            break;
          }
        return me;
        }
      }

    public static string SortColumnTableSource
      {
      get { return "ppaZip"; }
      }

    public static string SortColumnTableSourceCondition
      {
      get { return ""; }
      }

    public static string BaseViewName
      {
      get
        {
        string me = "[dbo].[AlbeNix.Archiver.Data.ZIP]";
        switch (StorageDriverType)
          {
          case ComponentStorageDriveType.MSSQLSERVER:
            me = "[dbo].[AlbeNix.Archiver.Data.ZIP]";
            break;
          case ComponentStorageDriveType.MYSQL:
            me = "AlbeNix.Archiver.Data.ZIP";
            break;
          }
        return me;
        }
      }

    public static string GetItemDataStoredProcedureName
      {
      get
        {
        string me = "[dbo].[AlbeNix.Archiver.Search.GetChildren]";
        switch (StorageDriverType)
          {
          case ComponentStorageDriveType.MSSQLSERVER:
            me = "[dbo].[AlbeNix.Archiver.Search.GetChildren]";
            break;
          case ComponentStorageDriveType.MYSQL:
            me = "AlbeNix.Archiver.Search.GetChildren";
            break;
          }
        return me;
        }
      }

    public static bool ExtractorEnabled
      {
      get
        {
        return (RegistryAccess.GetInt(RegistryPath, regExtractorEnabledValueName, 1) == 1);
        }
      set
        {
          RegistryAccess.SetValue(RegistryPath, regExtractorEnabledValueName, (value == true ? 1 : 0));
        }
      }
    /// <summary>
    /// Defaults to 0. The increment in StoreAndExtractData is a separate registry read and write.
    /// </summary>
    public static int ExtractedItemsNo
      {
      get
        {
        return RegistryAccess.GetInt(RegistryPath, regExtractorExtractedItemsNo, 0);
        }
      set
        {
        RegistryAccess.SetValue(RegistryPath, regExtractorExtractedItemsNo, value);
        }
      }

    /// <summary>
    /// The first read fetches the filter bytes from the directory. When the property is absent or
    /// holds one byte or fewer, a default selection is cached instead, so the lookup is not retried
    /// until the cache is cleared.
    /// </summary>
    public static FullTextContentFilterSelection ContentFilter
      {
      get
        {
        object me = bufferedList.Read(CONTENT_FILTER);

        if (me == null)
          {
          me = new FullTextContentFilterSelection();
          Byte[] resultArray = null;
          if (ADAccess.GetPropertyBytes(ADAccess.GetArchiverPath(ADAccess.MyDistinguishedName), Constants.adContentFilter, out resultArray) == true)
            {
            if (resultArray != null && resultArray.Length > 1)
              me = FullTextContentFilterSelection.Deserialize(resultArray);
            }
          bufferedList.Write(CONTENT_FILTER, me);
          }
        return (FullTextContentFilterSelection)me;
        }
      }

    /// <summary>
    /// Caches whether at least one PST processor is listed in the directory, until the next
    /// directory change clears it.
    /// </summary>
    public static bool IsPSTProcessorInstalled
      {
      get
        {
        object tmp = bufferedList.Read(IS_PST_INSTALLED);

        if (tmp == null)
          {
          tmp = ADAccess.AllPstProcessors.Count > 0;
          bufferedList.Write(IS_PST_INSTALLED, tmp);
          }
        return (bool)tmp;
        }
      }

    public static bool Debug
      {
      get
        {
        return RegistryAccess.GetInt(RegistryPath, "Debug", 0) == 1;
        }
      set
        {
          RegistryAccess.SetValue(RegistryPath, "Debug", (value == true ? 1 : 0));
        }
      }

    /// <summary>
    /// Creates the folder if needed. With an empty data-path registry value the result is the
    /// relative path "Debug\ZIP", which resolves against the current directory.
    /// </summary>
    public static string DebugFolder
      {
      get
        {
        String result = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""),"Debug\\ZIP");
        if (Directory.Exists(result) == false)
          Directory.CreateDirectory(result);
        return result;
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
    /// <summary>
    /// Holds the enum's default value until Load assigns the driver type.
    /// </summary>
    private static ComponentStorageDriveType storageDriverType;
    } // class
} // namespace
