/*
 * Stores signature rules in the "Rule" table through BaseTable, where each row is a dictionary
 * keyed by column name. AddRule and UpdateRule build partial rows for AddRow and UpdateRow. Reads
 * go through GetByID or Rows and then ToObject, which builds the nested Rule record and looks up
 * its folder and templates through TableAdminFolder and TableTemplate. Rules and GetRuleByType
 * keep only rows whose InstallationId matches CurrentInstallation. RunRuleNow decides whether a
 * rule should run now by combining a per-process check on the last-modified day with a schedule
 * check. Rule.RunNow repeats both checks against the same static cache.
 */
using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
	[Serializable]
	public class TableRule: BaseTable
	{
		/// <summary>
		/// Table name given to every base constructor and used in the insert failure message.
		/// </summary>
		const string constTableName = "Rule";
		/// <summary>
		/// Static, so it is shared by every TableRule instance and by Rule.RunNow. It maps a rule
		/// id to the date part of the last modification seen, and every access locks on the
		/// dictionary itself.
		/// </summary>
		[NonSerialized]
		static Dictionary<Int32, DateTime> lastModifiedCache = new Dictionary<Int32, DateTime>();

		public TableRule( IInstallation installation, string pipe ) : base( installation, pipe, constTableName )
		{
		}

		public TableRule( BaseTable bt ) : base( bt, constTableName )
		{
		}

		public TableRule(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
		{
		}

		/// <summary>
		/// Stamps both the created and last-modified columns with the current time and user. After
		/// inserting, it reads the record back so the caller gets a Rule with its folder and
		/// templates resolved.
		/// </summary>
		public IRule AddRule ( IUser user, IAdminFolder folder, string name, string description, RuleTypeEnum type, bool enabled, bool hasUserExclude, ITemplate newTemplate, ITemplate replyTemplate, IRuleUpdateSettings updateSettings )
		{
			Dictionary<string, object>		row;

			row									= new Dictionary<string, object>();
			row["InstallationId"]				= CurrentInstallation.Id;
			row["FolderId"]						= folder.Id;
			row["Name"]							= name;
			row["Description"]					= description;
			row["Type"]							= (Int16)type;
			row["Enable"]						= enabled;
			row["HasUserExclude"]				= hasUserExclude;
			// Template columns are only set when a template is given, so the row leaves them out
			// instead of writing null.
			if ( newTemplate != null )
			{
				row["NewTemplateId"]			= newTemplate.Id;
			}
			if ( replyTemplate != null )
			{
				row["ReplyTemplateId"]			= replyTemplate.Id;
			}
			// The calendar's minimum date keeps a new rule's LastUpdated from ever falling on
			// today.
			row["LastUpdated"]					= System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
			row["UpdateSettings"]				= updateSettings;
			row["CDate"]						= DateTime.Now;
			row["CUser"]						= user.Name;
			row["LMDate"]						= DateTime.Now;
			row["LMUser"]						= user.Name;
			
			// AddRow returns a nullable id, and null is treated as a failed insert.
			Int32? newID						= base.AddRow(row);
			if ( !newID.HasValue )
			{
				throw new DataAccessException ( string.Format("Failed to create record in table '{0}'", constTableName ));
			}
			return GetRuleByID ( newID.Value );
		}

		/// <summary>
		/// Writes every editable column but only the LMDate and LMUser stamps, so the created stamp
		/// is kept.
		/// </summary>
		public bool UpdateRule ( IUser user, IRule rule )
		{
			Dictionary<string, object>		row;

			row									= new Dictionary<string, object>();
			row["FolderId"]						= rule.Folder.Id;
			row["Name"]							= rule.Name;
			row["Description"]					= rule.Description;
			row["Type"]							= (Int16)rule.Type;
			row["Enable"]						= rule.Enabled;
			row["HasUserExclude"]				= rule.HasUserExclude;
			// Unlike AddRule, a missing template is written as an explicit null, so removing a
			// template clears the column.
			row["NewTemplateId"]				= rule.NewTemplate == null ? (Int32?)null : rule.NewTemplate.Id;
			row["ReplyTemplateId"]				= rule.ReplyTemplate == null ? (Int32?)null : rule.ReplyTemplate.Id;
			// Copies the stored LastRun onto the incoming settings, which also changes the
			// caller's rule object. Without this, saving an edited rule would overwrite the run
			// time recorded by UpdateRuleLastRun.
			if ( rule.UpdateSettings != null )
			{
				IRule r							= GetRuleByID ( rule.Id );
				if ( r != null && r.UpdateSettings != null )
				{
					rule.UpdateSettingsEx2.LastRun	= r.UpdateSettingsEx2.LastRun;
				}
			}
			row["UpdateSettings"]				= rule.UpdateSettings;
			row["LMDate"]						= DateTime.Now;
			row["LMUser"]						= user.Name;

			return base.UpdateRow ( rule.Id, row );
		}

		/// <summary>
		/// Writes only LastUpdated. The last-modified stamp is left as it was.
		/// </summary>
		public bool UpdateRuleLastUpdated ( IRule r, DateTime date )
		{
			Dictionary<string, object>		row;

			row									= new Dictionary<string, object>();
			row["LastUpdated"]					= date;
			return base.UpdateRow(r.Id, row);
		}

		/// <summary>
		/// Sets both LastUpdated and the LastRun inside the settings to date, changing r too, and
		/// saves them together. Without Ex2 settings, nothing is written and false is returned.
		/// </summary>
		public bool UpdateRuleLastRun ( IRule r, DateTime date )
		{
			Dictionary<string, object>		row;

			row								= new Dictionary<string, object>();
			row["LastUpdated"]				= date;
			if ( r.UpdateSettingsEx2 != null )
			{
				r.UpdateSettingsEx2.LastRun		= date;
				row["UpdateSettings"]			= r.UpdateSettingsEx2;
				return base.UpdateRow(r.Id, row);
			}

			return false;
		}

		public bool DeleteRule ( IRule rule )
		{
			return DeleteRow ( rule.Id );
		}

		public bool RuleExists ( Int32 folderId, string name )
		{
			return RuleExists ( folderId, name, null );			
		}

		/// <summary>
		/// Names are compared case-insensitively within one folder of this installation. Passing
		/// exclude lets a rename ignore the rule itself. For example, rule 5 named "Sales" in
		/// folder 2 gives false for (2, "sales", rule 5) and true for (2, "sales", null). Every
		/// rule is built in full through Rules for this check.
		/// </summary>
		public bool RuleExists ( Int32 folderId, string name, IRule exclude )
		{
			foreach ( IRule r in this.Rules )
			{
				if ( r.Folder.Id == folderId )
				{
					if ( string.Compare( r.Name, name, true ) == 0 )
					{
						if ( exclude == null || exclude.Id != r.Id )
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns null when no row has this id.
		/// </summary>
		public IRule GetRuleByID ( Int32 id )
		{
			Dictionary<string, object>	row;

			row										= this.GetByID(id);
			if ( row != null )
			{
				return ToObject(row);
			}
			return null;
		}

		/// <summary>
		/// A missing row also yields false, so a missing rule looks the same as a disabled one.
		/// </summary>
		public bool RuleEnabled ( Int32 id )
		{
			Dictionary<string, object>	row;

			row										= this.GetByID(id);
			if ( row != null )
			{
				return (bool)row["Enable"];
			}

			return false;
		}

		/// <summary>
		/// Filters Rows in memory, comparing Type as the Int16 it is stored as.
		/// </summary>
		public List<IRule> GetRuleByType(RuleTypeEnum type)
		{
			List<IRule>					retval;

			retval										= new List<IRule> ();
			foreach ( Dictionary<string, object> r in Rows )
			{
				if ( (Int32)r["InstallationId"] == CurrentInstallation.Id )
				{
					if ( (Int16)r["Type"] == (Int16)type )
					{
						retval.Add(this.ToObject(r));
					}
				}
			}
			return retval;
		}
		
		/// <summary>
		/// Builds a new list on each read, so changes to the returned list are not saved.
		/// </summary>
		public IList<IRule> Rules
		{
			get
			{
				List<IRule>					retval;

				retval										= new List<IRule> ();
				foreach ( Dictionary<string, object> r in Rows )
				{
					if ( (Int32)r["InstallationId"] == CurrentInstallation.Id )
					{
						retval.Add(this.ToObject(r));
					}
				}
				return retval;
			}
		}

		/// <summary>
		/// Both checks run before they are combined, so the last-modified cache is refreshed even
		/// when the schedule already matches. The result is true when either check passes.
		/// isScheduled is true exactly when the schedule matched: modified only gives (true,
		/// false), scheduled gives (true, true), and neither gives (false, false).
		/// </summary>
		public bool RunRuleNow ( IRule r, out bool isScheduled )
		{
			isScheduled								= false;
			bool		modified					= RunRuleNowCheckLastModified ( r );
			bool		scheduled					= RunRuleNowCheckSchedule ( r );

			if ( modified && scheduled )
			{
				isScheduled							= true;
				return true;
			}
			if ( modified )
			{
				return true;
			}
			if ( scheduled )
			{
				isScheduled							= true;
				return true;
			}
			return false;
		}

		#region " private methods "
		/// <summary>
		/// The casts assume Int32 ids, an Int16 Type, bool flags and DateTime stamps. Null template
		/// columns become null templates. Each call constructs new TableAdminFolder and
		/// TableTemplate objects from this table and looks up by id.
		/// </summary>
		private IRule ToObject ( Dictionary<string, object> row )
		{
			return new Rule ( this.CurrentInstallation,
								new TableAdminFolder(this).GetAdminFolderByID((Int32)row["FolderId"]),
								(Int32)row["RuleId"],
								(string)row["Name"],
								(string)row["Description"],
								(RuleTypeEnum)((Int16)row["Type"]),
								(bool)row["Enable"],
								(bool)row["HasUserExclude"],
								row["NewTemplateId"] == null ? null : new TableTemplate(this).GetTemplateByID((Int32)row["NewTemplateId"]),
								row["ReplyTemplateId"] == null ? null : new TableTemplate(this).GetTemplateByID((Int32)row["ReplyTemplateId"]),
								(DateTime)row["LastUpdated"],
								(IRuleUpdateSettings)row["UpdateSettings"],
								new UserModification( new User((string)row["CUser"]), (DateTime)row["CDate"]),
								new UserModification( new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
		}

		/// <summary>
		/// The first time a rule id is seen, its day is recorded, and it returns true only if the
		/// rule has no enabled schedule, so such rules fire once per process. After that, it
		/// returns true when LastModified falls on a different day than the cached one and then
		/// stores that day. For example, with day D cached, an edit on day D+1 gives true once and
		/// false on the next call. A second edit on the same day is not detected.
		/// </summary>
		private bool RunRuleNowCheckLastModified ( IRule r )
		{
			lock ( lastModifiedCache )
			{
				if ( lastModifiedCache.ContainsKey ( r.Id ) )
				{
					if ( lastModifiedCache[r.Id] != r.LastModified.Date )
					{
						lastModifiedCache[r.Id]	= r.LastModified.Date;
						return true;
					}
				}
				else
				{
					lastModifiedCache.Add ( r.Id, r.LastModified.Date );
					if ( r.UpdateSettings == null || r.UpdateSettings.Enabled == false )
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// No settings or disabled settings mean no scheduled run.
		/// </summary>
		private bool RunRuleNowCheckSchedule ( IRule r )
		{
			if ( r.UpdateSettings == null || r.UpdateSettings.Enabled == false )
			{
				return false;
			}

			// A rule that already ran today does not run again. Ex2 settings use their own
			// LastRun, and others fall back to the rule's LastUpdated.
			if ( r.UpdateSettings is IRuleUpdateSettingsEx2 )
			{
				DateTime	dt				= r.UpdateSettingsEx2.LastRun;
				if (  dt.Date == DateTime.Now.Date )
				{
					return false;
				}
			}
			else
			{
				DateTime	dt				= r.LastUpdated;
				if (  dt.Date == DateTime.Now.Date )
				{
					return false;
				}
			}

			// Nothing is due until the schedule's start moment has passed.
			if ( r.UpdateSettings.Start.ToDateTime() < DateTime.Now )
			{
				switch ( r.UpdateSettings.Type )
				{
					// Daily runs on any weekday whose flag is set in Days.
					case RuleUpdateTypeEnum.Daily:
					{
						if ( r.UpdateSettings.Days.Day(DateTime.Now.DayOfWeek) )
						{
							return true;
						}
						break;
					}
					// Weekly runs only on the single configured weekday.
					case RuleUpdateTypeEnum.Weekly:
					{
						if ( r.UpdateSettings.Weekday == DateTime.Now.DayOfWeek )
						{
							return true;
						}
						break;
					}
					// Monthly first needs the current month's flag. It then matches either a day
					// number (a MonthDay of 31 never matches in shorter months) or a weekday
					// within a week of the month from DateTimeUtils.GetWeekMonth.
					case RuleUpdateTypeEnum.Monthly:
					{
						if ( r.UpdateSettings.Months.Month(DateTime.Now.Month) )
						{
							switch ( r.UpdateSettings.MonthType )
							{
							  case RuleUpdateMonthTypeEnum.DayNumber:
							  {
								if ( r.UpdateSettings.MonthDay == DateTime.Now.Day )
								{
									return true;
								}
								break;
							  }
							  case RuleUpdateMonthTypeEnum.DayOfMonth:
							  {
								if ( DateTime.Now.DayOfWeek == r.UpdateSettings.MonthWeekDay && r.UpdateSettings.MonthWeek == DateTimeUtils.GetWeekMonth(DateTime.Now) )
								{
									return true;
								}
								break;
							  }
							}
						}
						break;
					}
				}
			}
			return false;
		}
		#endregion
		
		#region helper class
		/// <summary>
		/// In-memory form of one row. The constructor and setters turn any settings type into
		/// IRuleUpdateSettingsEx2, so UpdateSettings, UpdateSettingsEx and UpdateSettingsEx2 all
		/// return the same object.
		/// </summary>
		public class Rule: IRule, ITableRecord
		{
			private IInstallation					_installation;
			private Int32							_id;
			private IAdminFolder					_folder;
			private string							_name;
			private string							_description;
			private RuleTypeEnum					_type;
			private bool							_enabled;
			private bool							_hasUserExclude;
			private	ITemplate						_newTemplate;
			private ITemplate						_replyTemplate;
			private DateTime						_lastUpdated;
			private IRuleUpdateSettingsEx2			_updateSettings;
			private IUserModification				_created;
			private IUserModification				_lastModified;
			/// <summary>
			/// ITableRecord state flags. This class only stores them, and they start false.
			/// </summary>
			private bool							_newRecord;
			private bool							_changedRecord;
			private bool							_deleteRecord;

			public Rule ( IInstallation installation, IAdminFolder folder, Int32 id, string name, string description, RuleTypeEnum type, bool enabled, bool hasUserExclude, ITemplate newTemplate, ITemplate replyTemplate, DateTime lastUpdated, IRuleUpdateSettings updateSettings, IUserModification created, IUserModification lastModified )
			{
				_installation					= installation;
				_folder							= folder;
				_id								= id;
				_name							= name;
				_description					= description;
				_type							= type;
				_enabled						= enabled;
				_hasUserExclude					= hasUserExclude;
				_newTemplate					= newTemplate;
				_replyTemplate					= replyTemplate;
				_lastUpdated					= lastUpdated;
				
				// Null becomes default Ex2 settings, Ex2 is kept as is, and older types are
				// wrapped with the calendar's minimum date.
				if ( updateSettings == null )
				{
					_updateSettings				= new RuleUpdateSettingsEx2();
				}
				else if ( updateSettings is IRuleUpdateSettingsEx2 )
				{
					_updateSettings				= (IRuleUpdateSettingsEx2)updateSettings;
				}
				else if ( updateSettings is IRuleUpdateSettingsEx )
				{
					_updateSettings				= new RuleUpdateSettingsEx2((IRuleUpdateSettingsEx)updateSettings, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime  );
				}
				else
				{
					_updateSettings				= new RuleUpdateSettingsEx2(updateSettings, false, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
				}
				
				_created						= created;
				_lastModified					= lastModified;
			}

			public IInstallation Installation
			{
				get
				{
					return _installation;
				}
			}

			public Int32 Id
			{
				get
				{
					return _id;
				}
			}

			public IAdminFolder Folder
			{
				get
				{
					return _folder;
				}
				set
				{
					_folder						= value;
				}
			}
			
			public string Name
			{
				get
				{
					return _name;
				}
				set
				{
					_name						= value;
				}
			}
			
			public string Description
			{
				get
				{
					return _description;
				}
				set
				{
					_description				= value;
				}
			}

			public RuleTypeEnum Type
			{
				get
				{
					return _type;
				}
				set
				{
					_type						= value;
				}
			}

			public bool Enabled
			{
				get
				{
					return _enabled;
				}
				set
				{
					_enabled					= value;
				}
			}

			public bool HasUserExclude
			{
				get
				{
					return _hasUserExclude;
				}
				set
				{
					_hasUserExclude				= value;
				}
			}

			public ITemplate NewTemplate
			{
				get
				{
					return _newTemplate;
				}
				set
				{
					_newTemplate				= value;
				}
			}
			
			public ITemplate ReplyTemplate
			{
				get
				{
					return _replyTemplate;
				}
				set
				{
					_replyTemplate				= value;
				}
			}
			
			public DateTime LastUpdated
			{
				get
				{
					return _lastUpdated;
				}
				set
				{
					_lastUpdated				= value;
				}
			}

			public IRuleUpdateSettings UpdateSettings
			{
				get
				{
					return _updateSettings;
				}
				// Converts the value the same way the constructor does.
				set
				{
					if ( value is IRuleUpdateSettingsEx2 )
					{
						_updateSettings			= (IRuleUpdateSettingsEx2)value;
					}
					else if ( value is IRuleUpdateSettingsEx )
					{
						_updateSettings			= new RuleUpdateSettingsEx2((IRuleUpdateSettingsEx)value, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
					}
					else
					{
						_updateSettings			= new RuleUpdateSettingsEx2(value, false, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
					}
				}
			}
			
			public IRuleUpdateSettingsEx UpdateSettingsEx
			{
				get
				{
					return _updateSettings;
				}
				set
				{
					if ( value is IRuleUpdateSettingsEx2 )
					{
						_updateSettings					= (IRuleUpdateSettingsEx2)value;
					}
					else
					{
						_updateSettings					= new RuleUpdateSettingsEx2(value, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
					}
				}
			}
				
			public IRuleUpdateSettingsEx2 UpdateSettingsEx2
			{
				get
				{
					return _updateSettings;
				}
				// Stored without conversion.
				set
				{
					_updateSettings						= value;
				}
			}

			public IUserModification Created
			{
				get
				{
					return _created;
				}
			}
			
			public IUserModification LastModified
			{
				get
				{
					return _lastModified;
				}
			}

			#region ITableRecord Members
			public bool NewRecord
			{
				get
				{
					return _newRecord;
				}
				set
				{
					_newRecord					= value;
				}
			}

			public bool ChangedRecord
			{
				get
				{
					return _changedRecord;
				}
				set
				{
					_changedRecord				= value;
				}
			}

			public bool DeleteRecord
			{
				get
				{
					return _deleteRecord;
				}
				set
				{
					_deleteRecord				= value;
				}
			}
			#endregion
			
			/// <summary>
			/// Has the same logic as RunRuleNowCheckLastModified followed by
			/// RunRuleNowCheckSchedule, using the shared static cache. Reading it updates that
			/// cache, so two reads in a row can differ. It returns as soon as the last-modified
			/// check passes, so the schedule is not evaluated in that case.
			/// </summary>
			public bool RunNow
			{
				get
				{
					lock ( lastModifiedCache )
					{
						if ( lastModifiedCache.ContainsKey ( _id ) )
						{
							if ( lastModifiedCache[this.Id] != this.LastModified.Date )
							{
								lastModifiedCache[this.Id]	= this.LastModified.Date;
								return true;
							}
						}
						else
						{
							lastModifiedCache.Add ( this.Id, this.LastModified.Date );
							if ( this._updateSettings == null || this._updateSettings.Enabled == false )
							{
								return true;
							}
						}
					}

					// Reached when the cache check did not fire. Only an enabled schedule can
					// still make the rule due.
					if ( this._updateSettings == null || this._updateSettings.Enabled == false )
					{
						return false;
					}

					if ( this._updateSettings is IRuleUpdateSettingsEx2 )
					{
						DateTime	dt				= this._updateSettings.LastRun;
						if (  dt.Date == DateTime.Now.Date )
						{
							return false;
						}
					}
					else
					{
						DateTime	dt				= this.LastUpdated;
						if (  dt.Date == DateTime.Now.Date )
						{
							return false;
						}
					}

					// Same schedule matching as RunRuleNowCheckSchedule, using this record's
					// settings.
					if ( this._updateSettings.Start.ToDateTime() < DateTime.Now )
					{
						switch ( this._updateSettings.Type )
						{
							case RuleUpdateTypeEnum.Daily:
							{
								if ( this._updateSettings.Days.Day(DateTime.Now.DayOfWeek) )
								{
									return true;
								}
								break;
							}
							case RuleUpdateTypeEnum.Weekly:
							{
								if ( this._updateSettings.Weekday == DateTime.Now.DayOfWeek )
								{
									return true;
								}
								break;
							}
							case RuleUpdateTypeEnum.Monthly:
							{
								if ( this._updateSettings.Months.Month(DateTime.Now.Month) )
								{
									switch ( this._updateSettings.MonthType )
									{
									  case RuleUpdateMonthTypeEnum.DayNumber:
									  {
										if ( this._updateSettings.MonthDay == DateTime.Now.Day )
										{
											return true;
										}
										break;
									  }
									  case RuleUpdateMonthTypeEnum.DayOfMonth:
									  {
										if ( DateTime.Now.DayOfWeek == this._updateSettings.MonthWeekDay && this._updateSettings.MonthWeek == DateTimeUtils.GetWeekMonth(DateTime.Now) )
										{
											return true;
										}
										break;
									  }
									 }
								 }
								 break;
							 }
						}
					}
					return false;
				}
			}
		}
		#endregion
	}
}
