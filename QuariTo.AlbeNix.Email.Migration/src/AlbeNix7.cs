/*
 * Migrates configuration held in CodeBase DBF tables under a given directory into the AlbeNix
 * email installation, one source table at a time. The constructor sets up the log, the
 * installation and the CodeBase engine. When PP7_Migration.dat exists, it also loads from that
 * file a dictionary keyed by the names of tables already processed. Migrate then calls a fixed
 * sequence of per-table methods. Each table method shown skips its work when its key is already in
 * that dictionary. Otherwise it adds the key, and where it creates rows it records old-to-new id
 * pairs under that key. Source rows are read with a top/eof/skip cursor that passes over rows
 * flagged as deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Net;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using CodeBase;
using QuariTo.AlbeNix.Email.Common.Settings;
using Xceed.SmartUI;

namespace QuariTo.AlbeNix.Email.Migration
{
	public partial class AlbeNix7
	{
		private Log _log = null;
		private string _path = null;
		private IAlbeNixEmailInstallation _i = null;
		private string _pipe = null;
		/// <summary>
		/// Single CodeBase engine shared by every Data4 that GetTable opens; its options are set
		/// once in the constructor and apply to all tables read.
		/// </summary>
		private Code4 _cb = null;
		/// <summary>
		/// Passed as the acting user to every add, delete-free write and setting update made during
		/// the migration.
		/// </summary>
		private IUser _user = null;

		/// <summary>
		/// Keyed by migration step name; each value maps source ids to the ids of rows created for
		/// that step, e.g. PP4_ADMIN_USERS maps AD_USR_ID values to new admin user ids. Presence of
		/// a key marks the step as already done, even when its inner map stays empty.
		/// </summary>
		private Dictionary<string, Dictionary<int, int>> _tt = null;

		public AlbeNix7(string path, IInstallation installation, string pipe)
		{
			// Licence keys for the Xceed libraries are assigned before anything else in the
			// constructor runs.
			Xceed.Editors.Licenser.LicenseKey = "XCEED-EDITORS-LICENSE-KEY";
			Xceed.Grid.Licenser.LicenseKey = "XCEED-GRID-LICENSE-KEY";
			Xceed.SmartUI.Licenser.LicenseKey = "XCEED-SMARTUI-LICENSE-KEY";
			Xceed.Zip.Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

			// Enum.Parse throws when Settings.Default.ProductTypeName is not a ProductTypeEnum
			// name, so construction fails before any table is touched; the log file goes into the
			// product's log directory.
			_log = new Log("AlbeNix.Email.Migration.7", Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Log), "AlbeNix.Email.Migration.7.log"), "100MB");
			_path = path;
			_i = new AlbeNixEmailInstallation(installation, null, true);
			// Conditions and actions are loaded here, before any table method uses the
			// installation.
			_i.LoadConditionsAndActions();
			_pipe = pipe;

			// Engine options: errOff suppresses CodeBase error messages, readOnly 0 opens tables
			// writable, and a lock is retried up to 20 times with a delay of 100 between tries.
			_cb = new Code4();
			_cb.autoOpen = 1;
			_cb.optimize = 0;
			_cb.compatibility = 30;
			_cb.errOff = 1;
			_cb.accessMode = 0;
			_cb.readOnly = 0;
			_cb.readLock = 0;
			_cb.lockAttempts = 20;
			_cb.lockDelay = 100;
			_cb.lockEnforce = 1;
			_cb.logOpenOff();

			_user = new User("AlbeNix");

			// With the progress file present, a rerun skips every table recorded in it; without it
			// every table is processed.
			if (File.Exists(Path.Combine(_path, "PP7_Migration.dat")))
			{
				_tt = (Dictionary<string, Dictionary<int, int>>)BinarySerialize.ToObject(File.ReadAllBytes(Path.Combine(_path, "PP7_Migration.dat")));
			}
			else
			{
				_tt = new Dictionary<string, Dictionary<int, int>>();
			}
		}

		/// <summary>
		/// Opens &lt;name&gt;.dbf in the migration directory through the shared engine; every
		/// caller closes the returned table itself.
		/// </summary>
		private Data4 GetTable(string name)
		{
			return new Data4(_cb, Path.Combine(_path, string.Format("{0}.dbf", name)));
		}

		/// <summary>
		/// Runs the per-table steps in a fixed order; any exception from a step is logged as fatal
		/// and rethrown, so the steps after it do not run on that call.
		/// </summary>
		public void Migrate()
		{
			try
			{
				_log.InfoFormat("----- Migration started {0} - {1}", DateTime.Now, _path);

				PP4_COUNTRIES();
				PP4_LICENSES();
				PP4_ADMIN_USERS();
				PP4_SYSPARAMS();
				PP4_EXCLUDEPROCESS();
				PP4_EXCLUDEIP();
				PP4_EXCLUDEHELO();
				PP4_FOLDERS();
				PP4_AUTOLICENSE();
				PP4_SCHEDULES();
				PP4_FIELDS();
				PP4_DISCLAIMER_MAPS();
				PP4_USERS();
				PP4_USERS_PROXY();
				PP4_TEMPLATES();
				PP4_MONITOR_FOLDERS();
				PP4_WHITELIST_EXCLUDE();
				PP4_ASCATEGORIES();
				PP4_ASACTIONS();
				PP4_BITDEFENDER();
				PP4_KASPERSKY();
				PP4_DNSBL();
				PP4_DNSBL_RETURNS();
				PP4_SURBL();
				PP4_SURBL_RETURNS();
				PP4_IP_ACTIONS();
				PP4_IP_RANGES();
				PP4_FILTERS();
				PP4_FILTER_ELEMS();
				PP4_RECIPVER();
				PP4_SPF();
				PP4_SENDERCALLOUT_MX();
				PP4_SENDERCALLOUT_SMTP();
				PP4_SENDERCALLOUT_DSN();
				PP4_GEOIP_ACTIONS();
				PP4_GEOIP_ELEMS();
				PP4_CHALLENGE_RESPONSE();
				PP4_WEBMANAGER();
				PP4_ASCOMPONENTS();
				PP4_LANGUAGES();
				PP4_LANGUAGE_ELEMS();
				PP4_ASLANGUAGE();
				PP4_POP3();
				PP4_AUTOREPLY();
				PP4_ATTACH_TYPES();
				PP4_ATTACH_TYPE_MAPS();
				PP4_REPORT_JOBS();
				PP4_REPORT_JOB_USERS();
				PP4_REPORT_JOB_EXCLUDE();
				PP4_REPORT_JOB_FOLDERS();
				PP4_RULES();
				PP4_RULE_USERS();
				PP4_RULE_EXCLUDE();
				PP4_RULE_CONDITIONS();
				PP4_RULE_ACTIONS();
				PP4_ARCHIVE();
				PP4_ARCHIVE_USERS();
				PP4_ARCHIVE_CONDITIONS();
				PP4_REPORTS_CONN();
				PP4_REPORTS();
				PP4_COUNTERS();
				PP4_GREYLIST();

				_log.Info("----- Migration completed");
			}
			catch (Exception ex)
			{
				_log.Fatal("An error occured while migrating configuration", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Seeds countries from CountryList.csv in the config directory, and only when the country
		/// table is still empty, so existing countries are not added again; no DBF table is read
		/// here.
		/// </summary>
		private void PP4_COUNTRIES()
		{
			string tableName = "PP4_COUNTRIES";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				TableCountry tc = new TableCountry(_i, _pipe);
				if (tc.Countries.Count == 0)
				{
					string[] lines = File.ReadAllLines(Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Config), "CountryList.csv"));

					foreach (string line in lines)
					{
						if (line != null && line.Length > 0 && line.Contains(","))
						{
							// Example: the line XX,"Some Land" gives key XX and value Some Land.
							// Everything after the first comma is kept as the value, and lines
							// without a comma are skipped.
							string key = line.Substring(0, line.IndexOf(","));
							string value = line.Substring(line.IndexOf(",") + 1).Trim("\"".ToCharArray());
							tc.AddCountry(_user, value, key, Guid.NewGuid());
						}
					}
				}

				_log.InfoFormat("{0} rows migrated.", tc.Rows.Count);
			}
		}

		/// <summary>
		/// Clears all existing licenses once; no rows are read from a source table.
		/// </summary>
		private void PP4_LICENSES()
		{
			string tableName = "PP4_LICENSES";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				TableLicense tl = new TableLicense(_i, _pipe);
				tl.DeleteAll();
			}
		}

		/// <summary>
		/// Deletes all admin users, then recreates one per undeleted source row and maps its old
		/// AD_USR_ID to the new id.
		/// </summary>
		private void PP4_ADMIN_USERS()
		{
			string tableName = "PP4_ADMIN_USERS";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				TableAdminUser tau = new TableAdminUser(_i, _pipe);
				tau.DeleteAll();

				Data4 t = this.GetTable(tableName);
				Field4 USR_ID = new Field4(t, "AD_USR_ID");
				Field4 DESCRIPTOR = new Field4(t, "DESCRIPTOR");

				t.top();
				while (t.eof() == 0)
				{
					if (t.deleted() == 0)
					{
						// Source id 0 is added with an empty descriptor and a false flag instead
						// of its DESCRIPTOR. A repeated AD_USR_ID would make Dictionary.Add throw.
						if (USR_ID.getInt() == 0)
						{
							_tt[tableName].Add(USR_ID.getInt(), tau.AddUser(_user, "", false).Id);
						}
						else
						{
							_tt[tableName].Add(USR_ID.getInt(), tau.AddUser(_user, DESCRIPTOR.str()).Id);
						}
					}
					t.skip(1);
				}
				t.close();

				_log.InfoFormat("{0} rows migrated.", tau.Rows.Count);
			}
		}
		/// <summary>
		/// Builds an IpAddressList from the START/END columns and writes it as the
		/// PPE_EXCLUDE_PROCESS general setting.
		/// </summary>
		private void PP4_EXCLUDEPROCESS()
		{
			string tableName = "PP4_EXCLUDEPROCESS";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				IpAddressList ial = new IpAddressList(true);

				Data4 t = this.GetTable(tableName);
				Field4 START = new Field4(t, "START");
				Field4 END = new Field4(t, "END");
				t.top();
				while (t.eof() == 0)
				{
					if (t.deleted() == 0)
					{
						IPAddress iPAddressStart = IPAddress.None;
						// TryParse sets the out value to null on failure, so a row whose START
						// does not parse is dropped.
						IPAddress.TryParse(START.str(), out iPAddressStart);
						if (iPAddressStart != null)
						{
							IPAddress iPAddresEnd = IPAddress.None;
							IPAddress.TryParse(END.str(), out iPAddresEnd);

							ial.Add(iPAddresEnd == null || iPAddresEnd.Equals(IPAddress.None) ? new IpAddressMask(iPAddressStart) : new IpAddressMask(IpAddressMaskTypeEnum.Range, iPAddressStart, iPAddresEnd));
						}
					}
					t.skip(1);
				}
				t.close();

				using (TableSettings ts = new TableSettings(_i, _pipe))
				{
					ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_EXCLUDE_PROCESS", SettingVersionEnum.v1, ial);
				}

				_log.InfoFormat("Settings migrated.");
			}
		}

        // PP4_EXCLUDEIP holds internal ip exceptions
		private void PP4_EXCLUDEIP()
		{
			string tableName = "PP4_EXCLUDEIP";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				// Same START/END parsing as PP4_EXCLUDEPROCESS; the result goes to
				// PPE_AS_INTERNALIP_EXCLUDE.
				IpAddressList ial = new IpAddressList(true);

				Data4 t = this.GetTable(tableName);
				Field4 START = new Field4(t, "START");
				Field4 END = new Field4(t, "END");
				t.top();
				while (t.eof() == 0)
				{
					if (t.deleted() == 0)
					{
						IPAddress iPAddressStart = IPAddress.None;
						IPAddress.TryParse(START.str(), out iPAddressStart);
						if (iPAddressStart != null)
						{
							IPAddress iPAddresEnd = IPAddress.None;
							IPAddress.TryParse(END.str(), out iPAddresEnd);

							ial.Add(iPAddresEnd == null || iPAddresEnd.Equals(IPAddress.None) ? new IpAddressMask(iPAddressStart) : new IpAddressMask(IpAddressMaskTypeEnum.Range, iPAddressStart, iPAddresEnd));
						}
					}
					t.skip(1);
				}
				t.close();

				using (TableSettings ts = new TableSettings(_i, _pipe))
				{
                    ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_AS_INTERNALIP_EXCLUDE", SettingVersionEnum.v1, ial);
				}

				_log.InfoFormat("Settings migrated.");
			}
		}

		private void PP4_EXCLUDEHELO()
		{
			string tableName = "PP4_EXCLUDEHELO";
			_log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
			{
                _tt.Add(tableName, new Dictionary<int, int>());

                FilterExpressionList fel = new FilterExpressionList();

                Data4 t = this.GetTable(tableName);
                Field4 DOMAIN = new Field4(t, "DOMAIN");
                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        // Each domain becomes a filter expression whose wildcard flag is taken
                        // from HasWildcard on the same text.
                        fel.Add(DOMAIN.str(), false, DOMAIN.str().HasWildcard(), false);
                    }
                    t.skip(1);
                }
                t.close();

                using (TableSettings ts = new TableSettings(_i, _pipe))
                {
                    ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_AS_HELO_EXCLUDE", SettingVersionEnum.v1, fel);
                }

                _log.InfoFormat("Settings migrated.");
			}
		}

        private void PP4_DMZLIST()
        {
            string tableName = "PP4_DMZLIST";
            _log.InfoFormat("Processing table {0}...", tableName);

            if (!_tt.ContainsKey(tableName))
            {
                _tt.Add(tableName, new Dictionary<int, int>());

                // Same START/END parsing as the other address tables; the result is written to
                // PPE_AS_DMZ.
                IpAddressList ial = new IpAddressList(true);

                Data4 t = this.GetTable(tableName);
                Field4 START = new Field4(t, "START");
                Field4 END = new Field4(t, "END");
                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0)
                    {
                        IPAddress iPAddressStart = IPAddress.None;
                        IPAddress.TryParse(START.str(), out iPAddressStart);
                        if (iPAddressStart != null)
                        {
                            IPAddress iPAddresEnd = IPAddress.None;
                            IPAddress.TryParse(END.str(), out iPAddresEnd);

                            ial.Add(iPAddresEnd == null || iPAddresEnd.Equals(IPAddress.None) ? new IpAddressMask(iPAddressStart) : new IpAddressMask(IpAddressMaskTypeEnum.Range, iPAddressStart, iPAddresEnd));
                        }
                    }
                    t.skip(1);
                }
                t.close();

                using (TableSettings ts = new TableSettings(_i, _pipe))
                {
                    ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_AS_DMZ", SettingVersionEnum.v1, ial);
                }

                _log.InfoFormat("Settings migrated.");
            }
        }

		private void PP4_WHITELIST_EXCLUDE()
		{
			// Reads PP4_FILTER_ELEMS but records completion under its own key
			// PP4_WHITELIST_EXCLUDE, so it runs whether or not the PP4_FILTER_ELEMS step has been
			// recorded.
			string tableName = "PP4_FILTER_ELEMS";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey("PP4_WHITELIST_EXCLUDE"))
			{
				_tt.Add("PP4_WHITELIST_EXCLUDE", new Dictionary<int, int>());

				using (TableSettings ts = new TableSettings(_i, _pipe))
				{
					// Reuses the existing auto-learn setting when there is one, and otherwise
					// creates a disabled one with no exceptions, so the cast of Data below always
					// has an object.
					ISetting setting = ts.GetSettingByName("PPE_AS_WL_AUTOLEARN");
					if (setting == null)
					{
						setting = ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_AS_WL_AUTOLEARN", SettingVersionEnum.v1, new WhitelistAutoLearn(false, false, new List<IFilterExpression>()));
					}

					IWhitelistAutoLearn wal = (IWhitelistAutoLearn)setting.Data;
					// Exceptions are cleared first, so afterwards the list holds only entries
					// taken from the source rows.
					wal.Exceptions.Clear();

					Data4 t = this.GetTable(tableName);
					Field4 FLT_ID = new Field4(t, "FLT_ID");
					Field4 DATA = new Field4(t, "DATA");
					t.top();
					while (t.eof() == 0)
					{
						// Only undeleted rows whose FLT_ID equals 1100003 are taken.
						if (t.deleted() == 0 && FLT_ID.getInt() == 1100003)
						{
							IFilterExpression atat = new FilterExpression(DATA.str(), false, DATA.str().HasWildcard(), false);
							wal.Exceptions.Add(atat);
						}
						t.skip(1);
					}
					t.close();

					// Learning is enabled only when the SYS_WHITELIST_LEARNING_ENABLE parameter
					// reads exactly 1, with 0 as the default. The exclude flag is set only when at
					// least one exception was collected.
					wal.Enable = GetSystemParameterCode4("SYS_WHITELIST_LEARNING_ENABLE", "0").Equals("1");
					wal.ExcludeChecked = wal.Exceptions.Count > 0;

					ts.UpdateSetting(_user, SettingTypeEnum.General, "PPE_AS_WL_AUTOLEARN", SettingVersionEnum.v1, wal);
				}

				_log.InfoFormat("Settings migrated.");
			}
		}

		private void PP4_FOLDERS()
		{
			string tableName = "PP4_FOLDERS";
			_log.InfoFormat("Processing table {0}...", tableName);

			if (!_tt.ContainsKey(tableName))
			{
				_tt.Add(tableName, new Dictionary<int, int>());

				// Removes all admin folders and permissions, then rebuilds the folder tree from
				// one open table in two phases: component roots first, then their descendants.
				TableAdminFolder taf = new TableAdminFolder(_i, _pipe);
				taf.DeleteAll();

				TableAdminPermission tap = new TableAdminPermission(_i, _pipe);
				tap.DeleteAll();

				Data4 t = this.GetTable(tableName);

				List<int> parents = new List<int>();

				// The parents list is shared by both phases. It collects every folder id already
				// created, and the second phase uses it to decide which rows can be attached.
				PP4_FOLDERS_Parents(taf, t, -1, parents);
				PP4_FOLDERS_Recursive(taf, t, parents);

				t.close();

				_log.InfoFormat("{0} rows migrated.", taf.Rows.Count);
			}
		}

        /// <summary>
        /// Walks the tree downward from parentId. At the top level (-1), a row whose component GUID
        /// matches one of the five known components becomes a root admin folder, is mapped in _tt
        /// and is added to parents. Deeper calls create nothing and only walk descendants. Matching
        /// ids are gathered into idlist before any recursion, because each recursive call moves the
        /// shared cursor back to the top.
        /// </summary>
        private void PP4_FOLDERS_Parents(TableAdminFolder taf, Data4 t, int parentId, List<int> parents)
        {
			string tableName = "PP4_FOLDERS";

			Field4 FOLDER_ID = new Field4(t, "FOLDER_ID");
            Field4 PARENT_ID = new Field4(t, "PARENT_ID");
            Field4 CMP_ID = new Field4(t, "CMP_ID");
            Field4 NAME = new Field4(t, "NAME");
            Field4 DESC = new Field4(t, "DESC");
            Field4 CREATE_SUB = new Field4(t, "CREATE_SUB");

            List<int> idlist = new List<int>();
            t.top();
            while (t.eof() == 0)
            {
                if (t.deleted() == 0 && PARENT_ID.getInt() == parentId)
                {
                    if (parentId == -1)
                    {
                        // A component that is not found gives Guid.Empty, which matches no case,
                        // as does any other unknown GUID. Such a root is not added to parents, so
                        // it and its whole subtree are left out of the rebuilt tree.
                        Guid compGuid = PP4_COMPONENTS_GetGuid(CMP_ID.getInt());
                        switch (compGuid.ToString())
                        {
                            case "e2d0225a-b4bd-46a0-a0f2-c22817f75b0c": //rules
                                _tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Rules.Enterprise.dll", ResourceUtils.GetString("PP4_RULES_COMPONENT_NAME"), ResourceUtils.GetString("PP4_RULES_COMPONENT_DESC"), true, true).Id);
								parents.Add(FOLDER_ID.getInt());
                                break;
                            case "b3c0109b-b3bd-43b0-abd2-d11717f65c0a": //disclaimer
                                _tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Rules.Disclaimer.dll", ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_DISCLAIMERS_COMPONENT_DESC"), true, true).Id);
								parents.Add(FOLDER_ID.getInt());
								break;
                            case "b3c0212b-c1ba-11c4-abc1-d12317f63c0a": //compr
                                _tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Rules.Compression.dll", ResourceUtils.GetString("PP4_COMPRESSION_COMPONENT_NAME"), ResourceUtils.GetString("PP4_COMPRESSION_COMPONENT_DESC"), true, true).Id);
								parents.Add(FOLDER_ID.getInt());
								break;
                            case "e3d0215b-b6ad-48a0-a0f3-c22817f75a0d": //atat
                                _tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Filters.dll", ResourceUtils.GetString("PP4_FILTERS_COMPONENT_NAME"), ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DESC"), true, true).Id);
								parents.Add(FOLDER_ID.getInt());
								break;
                            case "e3d0226b-b7ad-48a0-a0f3-c22817f85a0d": //template
                                _tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, null, "AlbeNix.Email.Admin.Component.Templates.dll", ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_NAME"), ResourceUtils.GetString("PP4_TEMPLATES_COMPONENT_DESC"), true, true).Id);
								parents.Add(FOLDER_ID.getInt());
								break;
                        }
                    }

                    idlist.Add(FOLDER_ID.getInt());
                }
                t.skip(1);
            }

            foreach (int id in idlist)
            {
                PP4_FOLDERS_Parents(taf, t, id, parents);
            }
        }

        /// <summary>
        /// Repeats full passes over the table, each time creating every folder whose parent has
        /// already been created, until a pass adds nothing. This copes with rows stored before
        /// their parents. Example: folder 9 under 5 under root 2, with 9 stored first: pass one
        /// creates 5, pass two creates 9, and pass three adds nothing and ends the loop.
        /// </summary>
        private void PP4_FOLDERS_Recursive(TableAdminFolder taf, Data4 t, List<int> parents)
        {
			string tableName = "PP4_FOLDERS";
			Field4 FOLDER_ID = new Field4(t, "FOLDER_ID");
            Field4 PARENT_ID = new Field4(t, "PARENT_ID");
            Field4 CMP_ID = new Field4(t, "CMP_ID");
            Field4 NAME = new Field4(t, "NAME");
            Field4 DESC = new Field4(t, "DESC");
            Field4 CREATE_SUB = new Field4(t, "CREATE_SUB");

			bool second = false;
			do
			{
				second = false;
				t.top();
				while (t.eof() == 0)
				{
					// The !parents.Contains check stops a folder from being created twice across
					// passes. Every id in parents also has an entry in _tt, so the parent lookup
					// below always finds the new parent id.
					if (t.deleted() == 0 && parents.Contains(PARENT_ID.getInt()) && !parents.Contains(FOLDER_ID.getInt()))
					{
						_tt[tableName].Add(FOLDER_ID.getInt(), taf.AddAdminFolder(_user, PARENT_ID.getInt() != -1 ? taf.GetAdminFolderByID(_tt[tableName][PARENT_ID.getInt()]) : null, NAME.str(), NAME.str(), DESC.str(), CREATE_SUB.getInt() == 1, true).Id);
						parents.Add(FOLDER_ID.getInt());
						second = true;
					}
					t.skip(1);
				}
			} while (second);
        }
		
        /// <summary>
        /// Opens PP4_COMPONENTS on every call and returns the GUID of the first undeleted row with
        /// this CMP_ID, or Guid.Empty when there is none. The finally block closes the table even
        /// when new Guid throws on a malformed value.
        /// </summary>
        private Guid PP4_COMPONENTS_GetGuid(int compId)
        {
            Guid retValue = Guid.Empty;
            string tableName = "PP4_COMPONENTS";
            Data4 t = this.GetTable(tableName);
            try
            {
                Field4 CMP_ID = new Field4(t, "CMP_ID");
                Field4 NAME = new Field4(t, "NAME");
                Field4 GUID = new Field4(t, "GUID");

                t.top();
                while (t.eof() == 0)
                {
                    if (t.deleted() == 0 && CMP_ID.getInt().Equals(compId))
                    {
                        retValue = new Guid(GUID.str());
                        break;
                    }
                    t.skip(1);
                }
            }
            finally
            {
                t.close();
            }
            return retValue;
        }
	}
}
