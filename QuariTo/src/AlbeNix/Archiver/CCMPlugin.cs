/*
 * Keeps per-path file counters for the archiver, fills item location details from a data row,
 * turns stored values into display text, and carries mail alert settings. FilesStatistics caches
 * six counters in a nested BasicStats object, where -1 means "not loaded yet". Each Files* getter
 * loads its counter from the matching AD* property on first read, and StopPerformanceCounters or
 * AddValues write the cached numbers back to directory attributes at stats.Path. Every format
 * provider returns itself from GetFormat, so one instance serves as both provider and formatter in
 * String.Format. MailAlertSettings converts to and from a byte array with BinaryFormatter.
 */
namespace QuariTo.AlbeNix.Archiver
{
	using System;
	using System.IO;
    using System.Data;
    using System.Data.SqlClient;
	using Microsoft.Win32;
	using System.Xml;
    using System.Text.RegularExpressions;
    using Resources;
	using Classes;

	#region MasterKeysStruct
	/// <summary>
	/// Plain serializable record of one master-key row.
	/// </summary>
	[Serializable]
	public class MasterKeysStruct
	{
		public int	Id;
		public int	MetadataId;
		public string InternalName;
		public string Extension;
		public string DocumentTypeId;
		public string Action;
		public string Status;
		public int RowIndex;

		/// <summary>
		/// Copies the eight arguments into the same-named fields in order; index goes to RowIndex.
		/// </summary>
		public MasterKeysStruct(int id, int metaId, string internalName, string ext, string docTypeId, 
			string action, string status, int index)
		{
			Id				= id;
			MetadataId      = metaId;
			InternalName	= internalName;
			Extension		= ext;
			DocumentTypeId	= docTypeId;
			Action			= action;
			Status			= status;
			RowIndex		= index;
		}
	}

	#endregion

	#region FilesStatistics
	[Serializable]
	public class FilesStatistics
	{

		/// <summary>
		/// Snapshot of the six counters plus the directory path they belong to. Every counter
		/// starts at -1, which the FilesStatistics getters read as "not loaded yet".
		/// </summary>
		[Serializable]
		public class BasicStats
		{
			public	int		ItemsMoved		= -1;
			public	int		ItemsCleaned	= -1;
			public	int		ItemsInfected	= -1;
			public	int		ItemsScanned	= -1;
			public	int		ItemsDeleted	= -1;
			public	int		ItemsPermanent	= -1;
			public	string  Path			= "";
			/// <summary>
			/// Adds only counters above zero, so unloaded (-1) and zero counters add nothing; e.g.
			/// Scanned=10, Moved=3 and the rest -1 gives 13.
			/// </summary>
			public int Total
			{
				get
				{
					int total = 0;
					if(this.ItemsScanned>0) total += ItemsScanned;
					if(this.ItemsPermanent>0) total += ItemsPermanent;
					if(this.ItemsMoved>0) total += ItemsMoved;
					if(this.ItemsInfected>0) total += ItemsInfected;
					if(this.ItemsDeleted>0) total += ItemsDeleted;
					if(this.ItemsCleaned>0) total += ItemsCleaned;
					return total;
				}
			}
		
			public BasicStats()
			{
			}

			public BasicStats(string path)
			{
				Path	= path;
			}
	
			public void Save(string path)
			{
				// Locks on this instance, so other code that also locks this object cannot change
				// it mid-save. Utils.XMLExImp builds the XML, and XmlDocument.Save writes it to
				// path, overwriting any file already there.
				lock(this)
				{
					XmlDocument	doc = Utils.XMLExImp.ToDocument(typeof(BasicStats), this);
					doc.Save(path);
				}
			}

			/// <summary>
			/// Prints the raw values, so a counter that was never loaded shows as -1.
			/// </summary>
			public override string ToString()
			{
				return "Files scanned= " + ItemsScanned.ToString() 
							+ ", Files Infected= " + ItemsInfected 
							+ ", Files Cleaned= " + ItemsCleaned 
							+ ", Files Moved= " + ItemsMoved
							+ ", Files Deleted= " + ItemsDeleted
							+ ", Files Permanent on disk= " + ItemsPermanent;
			}

		}


		/// <summary>
		/// Last values read from the directory for each counter. If a stored attribute cannot be
		/// read or converted, the ADFiles* getter returns the value kept here instead. These fields
		/// are NonSerialized, so only stats travels with a serialized instance.
		/// </summary>
		[NonSerialized]
		private		int	_ADFilesMoved		= 0;
		[NonSerialized]
		private		int	_ADFilesCleaned		= 0;
		[NonSerialized]
		private		int	_ADFilesInfected	= 0;
		[NonSerialized]
		private		int	_ADFilesScanned		= 0;
		[NonSerialized]
		private		int	_ADFilesDeleted		= 0;
		[NonSerialized]
		private		int	_ADFilesPermanent		= 0;

		/// <summary>
		/// The cache every Files* getter fills lazily; AddValues sets each counter back to -1 after
		/// writing it out.
		/// </summary>
		public	BasicStats	stats	= new BasicStats();

		public FilesStatistics()
		{
		}

		/// <summary>
		/// Sets the path first because every AD* access opens stats.Path. It then reads each Files*
		/// property once only to load all six counters into stats; the values themselves are thrown
		/// away.
		/// </summary>
		public FilesStatistics(string path)
		{
			stats.Path = path;
			int _dummy;

			_dummy = FilesScanned;
			_dummy = FilesMoved;
			_dummy = FilesInfected;
			_dummy = FilesDeleted;
			_dummy = FilesCleaned;
			_dummy = FilesPermanent;
		}



		/// <summary>
		/// Reads the moved-count attribute at stats.Path. If the lookup fails or returns no
		/// collection, the result is 0. If the first value cannot be read or converted to int, the
		/// exception is swallowed and the previous cached value is returned.
		/// </summary>
		public int ADFilesMoved
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsMovedAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesMoved = Convert.ToInt32(propVals[0]);
					}
					catch
					{
					}
				}
				else
				{
					_ADFilesMoved = 0;
				}
				return _ADFilesMoved;	
			}

			// Opens the entry at stats.Path, adds the value if the attribute has none, or replaces
			// the first value otherwise. It commits at once, so each assignment is a separate
			// directory write.
			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsMovedAttribute].Count == 0)
					de.Properties[Constants.adAVItemsMovedAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsMovedAttribute][0]=value;

				de.CommitChanges();	
			}
		}


		/// <summary>
		/// Reads the directory only while the cache holds -1; later reads return the cached number.
		/// If the directory also yields -1, it is raised to 0, so callers never get -1 here.
		/// Example: cache -1 and directory 7 returns 7.
		/// </summary>
		public int FilesMoved
		{
			get
			{
				if (stats.ItemsMoved==-1)
					stats.ItemsMoved=ADFilesMoved;

				if(stats.ItemsMoved==-1)
					stats.ItemsMoved++;
				return stats.ItemsMoved;
			}

			// Writes only to the directory; stats.ItemsMoved keeps its cached value, so this
			// getter still returns the old number.
			set
			{
				ADFilesMoved=value;
			}
		}

		/// <summary>
		/// Same read-and-write pattern as ADFilesMoved, applied to the cleaned-count attribute.
		/// </summary>
		public int ADFilesCleaned
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsCleanedAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesCleaned = Convert.ToInt32(propVals[0]);
					}
					catch
					{
					}
				}
				else
				{
					_ADFilesCleaned = 0;
				}
				return _ADFilesCleaned;
			}
			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsCleanedAttribute].Count == 0)
					de.Properties[Constants.adAVItemsCleanedAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsCleanedAttribute][0]=value;

				de.CommitChanges();	


			}
		}

		


		/// <summary>
		/// Same lazy load as FilesMoved: ItemsCleaned is filled from ADFilesCleaned when it is -1,
		/// and the setter goes to the directory only.
		/// </summary>
		public int FilesCleaned 
		{
			get
			{
				if (stats.ItemsCleaned==-1)
					stats.ItemsCleaned=ADFilesCleaned;

				if(stats.ItemsCleaned==-1)
					stats.ItemsCleaned++;
				return stats.ItemsCleaned;
			}

			set
			{
				ADFilesCleaned=value;
			}
		}

		/// <summary>
		/// Infected-count counterpart of ADFilesMoved: 0 when the lookup fails, the previous value
		/// when conversion fails.
		/// </summary>
		public int ADFilesInfected
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsInfectedAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesInfected = Convert.ToInt32(propVals[0]);
					}
					catch
					{
					}
				}
				else
				{
					_ADFilesInfected = 0;
				}
				return _ADFilesInfected;

			}

			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsInfectedAttribute].Count == 0)
					de.Properties[Constants.adAVItemsInfectedAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsInfectedAttribute][0]=value;

				de.CommitChanges();	
			}
		}

		/// <summary>
		/// Lazily loads ItemsInfected from the directory and never returns -1.
		/// </summary>
		public int FilesInfected 
		{
			get
			{
				if (stats.ItemsInfected==-1)
					stats.ItemsInfected=ADFilesInfected;

				if(stats.ItemsInfected==-1)
					stats.ItemsInfected++;
				return 	stats.ItemsInfected;
			}

			set
			{
				ADFilesInfected=value;
			}
		}
		
		/// <summary>
		/// Scanned-count counterpart of ADFilesMoved, with the same add-or-replace write and an
		/// immediate commit.
		/// </summary>
		public int ADFilesScanned
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsScannedAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesScanned = Convert.ToInt32(propVals[0]);
					}
					catch
					{
					}
				}
				else
				{
					_ADFilesScanned = 0;
				}
				return _ADFilesScanned;
			}

			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsScannedAttribute].Count == 0)
					de.Properties[Constants.adAVItemsScannedAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsScannedAttribute][0]=value;
				de.CommitChanges();	
			}
		}

		/// <summary>
		/// Lazily loads ItemsScanned; the constructor that takes a path calls this getter first.
		/// </summary>
		public int FilesScanned 
		{
			get
			{
				if (stats.ItemsScanned==-1)
					stats.ItemsScanned=ADFilesScanned;

				if(stats.ItemsScanned==-1)
					stats.ItemsScanned++;
				return stats.ItemsScanned;
			}
				
			set
			{
				ADFilesScanned=value;
			}
		}

		/// <summary>
		/// Deleted-count counterpart of ADFilesMoved.
		/// </summary>
		public int ADFilesDeleted
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsDeletedAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesDeleted = Convert.ToInt32( propVals[0]);
					}
					catch
					{
					}
				}
				else
				{
					_ADFilesDeleted = 0;
				}

				return _ADFilesDeleted;
			}

			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsDeletedAttribute].Count == 0)
					de.Properties[Constants.adAVItemsDeletedAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsDeletedAttribute][0]=value;

				de.CommitChanges();	

			}
		}

		/// <summary>
		/// Lazily loads ItemsDeleted from the directory; assigning to it writes the directory, not
		/// the cache.
		/// </summary>
		public int FilesDeleted
		{
			get
			{
				if (stats.ItemsDeleted==-1)
					stats.ItemsDeleted=ADFilesDeleted;

				if(stats.ItemsDeleted==-1)
					stats.ItemsDeleted++;
				return stats.ItemsDeleted;
			}

			set
			{
				ADFilesDeleted=value;
			}
		}


		/// <summary>
		/// Permanent-count counterpart of ADFilesMoved.
		/// </summary>
		public int ADFilesPermanent
		{
			get
			{
				System.DirectoryServices.PropertyValueCollection propVals=null;

				if (Utils.ADAccess.GetProperty(stats.Path, Constants.adAVItemsPermanentAttribute, out propVals)
				    && propVals != null)
				{
					try
					{
						_ADFilesPermanent = Convert.ToInt32(propVals[0]);

					}
					catch
					{
					}
				}
				else
				{
					_ADFilesPermanent = 0;
				}

				return _ADFilesPermanent;
			}

			set
			{
				System.DirectoryServices.DirectoryEntry de = new System.DirectoryServices.DirectoryEntry(stats.Path);
				if (de.Properties[Constants.adAVItemsPermanentAttribute].Count == 0)
					de.Properties[Constants.adAVItemsPermanentAttribute].Add(value);
				else
					de.Properties[Constants.adAVItemsPermanentAttribute][0]=value;

				de.CommitChanges();	

			}
		}

		/// <summary>
		/// Lazily loads ItemsPermanent and raises a -1 result to 0.
		/// </summary>
		public int FilesPermanent
		{
			get
			{
				if (stats.ItemsPermanent==-1)
					stats.ItemsPermanent=ADFilesPermanent;

				if(stats.ItemsPermanent==-1)
					stats.ItemsPermanent++;
				return stats.ItemsPermanent;
			}

			set
			{
				ADFilesPermanent=value;
			}
		}

		/// <summary>
		/// Writes every cached counter to its directory attribute through the Files* setters, one
		/// commit per counter. The cache keeps its values, so later Files* reads return them
		/// without a directory lookup. A counter still at -1 is written as -1.
		/// </summary>
		public void StopPerformanceCounters()
		{
			FilesScanned	= stats.ItemsScanned;
			FilesInfected	= stats.ItemsInfected;
			FilesCleaned	= stats.ItemsCleaned;
			FilesMoved		= stats.ItemsMoved;
			FilesDeleted	= stats.ItemsDeleted;
			FilesPermanent	= stats.ItemsPermanent;
		}

		/// <summary>
		/// Writes each cached counter straight to its AD* property, then sets it to -1. The next
		/// Files* read therefore reloads that counter from the directory instead of returning the
		/// old cache.
		/// </summary>
		public void AddValues()
		{
			ADFilesCleaned	= stats.ItemsCleaned;
			stats.ItemsCleaned=-1; //Just and extra prevention
			ADFilesDeleted	= stats.ItemsDeleted;
			stats.ItemsDeleted=-1; //Just and extra prevention
			ADFilesInfected	= stats.ItemsInfected;
			stats.ItemsInfected=-1;//Just and extra prevention
			ADFilesMoved	= stats.ItemsMoved;
			stats.ItemsMoved=-1; //Just and extra prevention
			ADFilesPermanent= stats.ItemsPermanent;
			stats.ItemsPermanent=-1; //Just and extra prevention
			ADFilesScanned	= stats.ItemsScanned;
			stats.ItemsScanned=-1;//Just and extra prevention
		}

		/// <summary>
		/// Delegates to BasicStats, so counters that were never loaded show as -1.
		/// </summary>
		public override string ToString()
		{
			return stats.ToString();
		}
	}
	#endregion

	namespace Classes
	{
		#region ItemLocationDetailsWrapper

		/// <summary>
		/// Builds an ItemLocationDetails from one query row plus two directory lookups.
		/// </summary>
		public class ItemLocationDetailsWrapper
		{
			public ItemLocationDetails itemLocationDetails = new ItemLocationDetails();

			public ItemLocationDetailsWrapper(ItemLocationDetails i)
			{
				itemLocationDetails = i;
			}
			public ItemLocationDetailsWrapper()
			{
			}

			/// <summary>
			/// The row must contain every column named here. The two long columns are unboxed with
			/// a direct cast, so they must hold Int64 values and not DBNull. userGUID and
			/// managerGUID must hold text the Guid constructor accepts. Any failure raises an
			/// exception to the caller. Only entryid is trimmed.
			/// </summary>
			public void GetLocationDetails(DataRow row)
			{
				itemLocationDetails.locationID				= row["locationid"].ToString();
				itemLocationDetails.location				= row["location"].ToString();
				itemLocationDetails.name					= row["name"].ToString();

				itemLocationDetails.entryID					= row["entryid"].ToString().Trim();
				itemLocationDetails.messageID				= row["internetMessageID"].ToString();
				itemLocationDetails.metaDataSourceLocationID = (long)row["metaDataSourceLocationID"];
				itemLocationDetails.metaDataStorageID		= (long)row["metaDataStorageID"];
				//Convert to real guid
				itemLocationDetails.userGuid = new Guid(row["userGUID"].ToString());
				itemLocationDetails.managerGuid = new Guid(row["managerGUID"].ToString());
				itemLocationDetails.itemGuid =	row["itemGUID"].ToString();

				//Get the MailNickName for this mailbox from AD
				itemLocationDetails.mailboxName = Utils.ADAccess.GetMailNickname(itemLocationDetails.location);
				itemLocationDetails.mailboxUrl = Utils.ADAccess.GetMailboxUrl(itemLocationDetails.location);
			}
		}

		#endregion
	}

    #region PriorityFormatProvider class
    /// <summary>
    /// Maps a message priority, given as a word or a digit, to localized text.
    /// </summary>
    public class PriorityFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Compares the argument upper-cased and trimmed, so " urgent " matches URGENT. Digits 1
        /// and 2 mean urgent, 3 normal, 4 and 5 non-urgent. Anything else, or a null argument that
        /// throws on ToString, gives PRIORITY_UNKNOWN. The format string and provider are ignored;
        /// e.g. arg 2 yields the PRIORITY_URGENT text.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                string temp = arg.ToString().ToUpper().Trim();
                
                switch (temp)
                {
                    case ("NORMAL"):
                    case ("3"):
                        return ResourceUtils.GetString("PRIORITY_NORMAL");

                    case ("URGENT"):
                    case ("1"):
                    case ("2"):
                        return ResourceUtils.GetString("PRIORITY_URGENT");
                    case ("NON-URGENT"):
                    case ("4"):
                    case ("5"):
                        return ResourceUtils.GetString("PRIORITY_NON_URGENT");

                    default:
                        return ResourceUtils.GetString("PRIORITY_UNKNOWN");
                }
            }
            catch 
            {
                return ResourceUtils.GetString("PRIORITY_UNKNOWN");
            }
        }

        #endregion
    }
    #endregion

    #region ImportanceFormatProvider class
    public class ImportanceFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Uses the same word and digit matching as PriorityFormatProvider, but returns the HIGH,
        /// NORMAL, LOW or UNKNOWN resource strings.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                string temp = arg.ToString().ToUpper().Trim();

                switch (temp)
                {
                    case ("NORMAL"):
                    case ("3"):
                        return ResourceUtils.GetString("NORMAL");

                    case ("HIGH"):
                    case ("1"):
                    case ("2"):
                        return ResourceUtils.GetString("HIGH");
                    case ("LOW"):
                    case ("4"):
                    case ("5"):
                        return ResourceUtils.GetString("LOW");

                    default:
                        return ResourceUtils.GetString("UNKNOWN");
                }
            }
            catch
            {
                return ResourceUtils.GetString("UNKNOWN");
            }
        }


        #endregion
    }

    #endregion

    #region LocationFormatProvider

    public class LocationFormatProvider : ICustomFormatter, IFormatProvider
    {
        #region IFormatProvider Members

        public object GetFormat(Type formatType)
        {
            return this;
        }

        #endregion

        #region ICustomFormatter Members

        /// <summary>
        /// Picks a formatter by the case-sensitive prefix before the first pipe: EX, FILE or PST.
        /// Any other string is returned unchanged.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            try
            {
                string temp = (string)arg;
                if (Regex.Match(temp, "^EX\\|").Success)
                    return FormatEX(temp);
                else if (Regex.Match(temp, "^FILE\\|").Success)
                    return FormatFILE(temp);
                else if (Regex.Match(temp, "^PST\\|").Success)
                    return FormatPST(temp);
                else
                    return (string)arg;
            }
            catch
            {
                return (string)arg;
            }
        }
        #endregion


        /// <summary>
        /// The greedy groups split at the last pipe and then at the last @ after it. For example,
        /// 'PST|Inbox@X' becomes 'Inbox (&lt;PST source text&gt; - X)'. If the pattern does not
        /// match, the input comes back as is.
        /// </summary>
        public static string FormatPST(string input)
        {
            string format = input;
            try
            {
                Match m = Regex.Match(input, @"(.*)\|(.*)@(.*)");
                if (m.Success && m.Groups.Count==4)
                {
                    string location_desc = m.Groups[2].ToString();
                    string source_desc = ResourceUtils.GetString("PPA_LOCATION_SOURCE_PST");
                    string dateintervall = m.Groups[3].ToString();

                    format = String.Format("{0} ({1} - {2})", location_desc, source_desc, dateintervall);
                }
            }
            catch
            {
            }
            return format;
        }

        /// <summary>
        /// After the pipe, the pattern expects name@, then any text, then MBX or Public Folder, one
        /// skipped character and a tail. For example, 'EX|Bob@srv/MBX/part' gives 'Bob (&lt;mailbox
        /// text&gt; - part)'.
        /// </summary>
        public static string FormatEX(string input)
        {
            string format = input;
            try
            {
                Match m = Regex.Match(input, @"(.*)\|(.*)@.*(MBX|Public Folder).(.*)");
                if (m.Success && m.Groups.Count == 5)
                {
                    string location_desc = m.Groups[2].ToString();
                    // Only MBX is replaced by a localized label; "Public Folder" is shown
                    // literally.
                    string source_desc = (m.Groups[3].ToString() == "MBX") ? ResourceUtils.GetString("PPA_LOCATION_SOURCE_EXCHANGEMAILBOX") : m.Groups[3].ToString();
                    string dateintervall = m.Groups[4].ToString();

                    format = String.Format("{0} ({1} - {2})", location_desc, source_desc, dateintervall);
                }
            }
            catch
            {
            }
            return format;
        }

        public static string FormatFILE(string input)
        {
            string format = input;
            try
            {
                Match m = Regex.Match(input, @"(.*)\|(.*)@(.*)");
                if (m.Success && m.Groups.Count == 4)
                {
                    string source_desc = ResourceUtils.GetString("PPA_LOCATION_SOURCE_FILE");
                    string location_desc = m.Groups[2].ToString();
                    string dateintervall = m.Groups[3].ToString();

                    format = String.Format("{0} {1} ({2})", source_desc, location_desc, dateintervall).Trim();
                }
            }
            catch 
            {
            }
            return format;
        }
    }
    #endregion


	#region NameFormatProvider class
	public class NameFormatProvider : ICustomFormatter, IFormatProvider
	{
		#region IFormatProvider Members

		public object GetFormat(Type formatType)
		{
			return this;
		}

		#endregion

		#region ICustomFormatter Members

		/// <summary>
		/// The format string picks the mode: exactly "UNKNOWN" returns the name unchanged, and any
		/// other format strips the extension. Each call is logged first, so a null argument or
		/// provider throws there, and the catch returns the argument cast to string.
		/// </summary>
		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			string return_value = null;
			try
			{
				Logger.Log.Write("Fromat=" + format + ", arg=" + arg.ToString() + ", provider=" + formatProvider.ToString());
				string temp = (string)arg;
				

				if (format == "UNKNOWN")
				{
					return_value = FormatUnknownType(temp);
				}
				else
				{
					return_value = FormatKnownType(temp);
				}

				return return_value;
			}
			catch 
			{
				return (string)arg;
			}
		}


		#endregion

		/// <summary>
		/// String.Replace removes every occurrence of the extension, not only the last one. If no
		/// extension is found, or the lookup throws, the input is returned unchanged. For example,
		/// if GetExtension returns ".txt", "a.txt" becomes "a".
		/// </summary>
		public static string FormatKnownType(string input) 
		{
			string temp = input;
			try 
			{
				string splittedExtension = Utils.TmpPath.GetExtension(input);
				if (!String.IsNullOrEmpty(splittedExtension)) 
				{
					temp = input.Replace(splittedExtension, "");
				}
			}
			catch 
			{}
			return temp;
		}
		
		public static string FormatUnknownType(string input) 
		{
			return input;
		}
	}

	#endregion

	#region ResourceImageListFormatProvider class
	public class ResourceImageListFormatProvider : ICustomFormatter, IFormatProvider 
	{

		#region ICustomFormatter Members

		/// <summary>
		/// Parses the argument as an ItemStatus name or number. It then builds "value|resourceKey"
		/// pairs joined by pipes, in the fixed order below. Input that does not parse yields an
		/// empty string.
		/// </summary>
		public string Format(string format, object arg, IFormatProvider formatProvider) 
		{
			string return_value;
			try 
			{
				string imageIndex = String.Empty;

                ItemStatus itemStatus = (ItemStatus) Enum.Parse(typeof(ItemStatus), arg.ToString());

                // The offline pair is added when the Online bit is clear; every later pair is
                // added when its own bit is set.
                if ((itemStatus & ItemStatus.Online) == 0)
                    imageIndex += "|" + ((int)ItemStatus.Online).ToString() + "|PPA_ADMIN_ITEM_OFFLINE_TEXT";

                if ((itemStatus & ItemStatus.MessageStubbed) != 0)
                    imageIndex += "|" + ((int)ItemStatus.MessageStubbed).ToString() + "|PPA_ADMIN_ITEM_STUBBED";

                if ((itemStatus & ItemStatus.PendingDeletionFromArchive) != 0)
                    imageIndex += "|" + ((int)ItemStatus.PendingDeletionFromArchive).ToString() + "|PPA_ADMIN_PENDING_DELETION_FROM_ARCHIVE_TEXT";

                if ((itemStatus & ItemStatus.PendingDeletionFromInformationStore) != 0)
                    imageIndex += "|" + ((int)ItemStatus.PendingDeletionFromInformationStore).ToString() + "|PPA_ADMIN_PENDING_DELETION_FROM_IS_TEXT";

                if ((itemStatus & ItemStatus.MarkedForAuditor) != 0)
                    imageIndex += "|" + ((int)ItemStatus.MarkedForAuditor).ToString() + "|PPA_ADMIN_MARKED_FOR_AUDITOR_TEXT";

                if ((itemStatus & ItemStatus.IsAttachment) != 0)
                    imageIndex += "|" + ((int)ItemStatus.IsAttachment).ToString() + "|PPA_ADMIN_ISATTACHMENT";

                if ((itemStatus & ItemStatus.RemovedFromIS) != 0)
                    imageIndex += "|" + ((int)ItemStatus.RemovedFromIS).ToString() + "|PPA_ADMIN_REMOVED_FROM_IS";

				// Removes the pipe that starts every pair, so a single match gives "<flag
				// value>|<resource key>" with no leading separator.
				return_value = imageIndex.Trim(new char[] {'|'});
			}
			catch 
			{
				return_value = "";
			}
			
			return return_value;
		}

		#endregion

		#region IFormatProvider Members

		public object GetFormat(Type formatType) 
		{
			return this;
		}

		#endregion
	}

	#endregion
}

namespace AlbeNix.Archiver.Alert
{
	using System;
	using System.IO;

	#region MailAlertSettings

	/// <summary>
	/// SMTP alert settings that are stored and passed around as a byte array.
	/// </summary>
	[Serializable]
	public class MailAlertSettings : QuariTo.AlbeNix.Archiver.Classes.ASerializableClass
	{
		private string _mailFrom;
		private string _mailTo;
		private string _smtpServer;
		private int _smtpPort;

		public string MailFrom
		{
			get 
			{
				return _mailFrom;
			}
			set
			{
				_mailFrom=value;
			}
		}

		public string MailTo
		{
			get
			{
				return _mailTo; 
			}
			set
			{
				_mailTo=value;
			}
		}

		public string SMTPServer
		{
			get
			{
				return _smtpServer; 
			}
			set
			{
				_smtpServer=value;
			}
		}

		public int SMTPPort
		{
			get
			{
				return _smtpPort; 
			}
			set
			{
				_smtpPort=value;
			}
		}

		public MailAlertSettings(string mailFrom, string mailTo, string smtpServer, int smtpPort)
		{
			MailFrom	= mailFrom;
			MailTo		= mailTo;
			SMTPServer	= smtpServer;
			SMTPPort	= smtpPort;

		}

		/// <summary>
		/// Reads one object from buf with a RestrictedSerializationBinder attached, so type
		/// resolution goes through that binder. The cast throws if the bytes hold a different type.
		/// </summary>
		public static MailAlertSettings Deserialize(byte[] buf)
		{
			MailAlertSettings obj = null;
			System.Runtime.Serialization.IFormatter f;
			f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			f.Binder = new QuariTo.Utils.RestrictedSerializationBinder();
			MemoryStream s = new MemoryStream(buf);
			obj = (MailAlertSettings)f.Deserialize(s);
			return obj;
		}

		/// <summary>
		/// Serializes into a memory stream, rewinds it, and copies its full length into a new
		/// array; Deserialize reverses this.
		/// </summary>
		public byte[] Serialize()
		{
			byte[] buf = null;
			System.Runtime.Serialization.IFormatter f;
			f = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			MemoryStream s = new MemoryStream();
			f.Serialize(s, this);
			s.Position = 0;
			buf = new byte[s.Length];
			s.Read(buf, 0, buf.Length);
			s.Close();
			return buf;

		}
	}

	#endregion MailAlertSettings
}
