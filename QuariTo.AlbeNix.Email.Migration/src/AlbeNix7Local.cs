/*
 * Moves an installation's configuration out of a folder of CodeBase dBASE tables (one <name>.dbf
 * file per table) into target table objects reached through an IAlbeNixEmailInstallation and an
 * IDataSessionManager. Migrate calls one method per source table in a fixed order. Each of those
 * methods opens its file through GetTable on the shared Code4 engine, walks the non-deleted
 * records and writes users, rows or settings to the target, acting as the fixed user "AlbeNix".
 * Progress is kept in _tt, keyed by table name, which can be preloaded from PP7_Migration.dat so
 * that tables already listed there are skipped. The table methods below log their own failures and
 * let the run go on to the next table; Dispose shuts the engine down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using IAlbeNixEmailInstallation = QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation;
using AlbeNixEmailInstallation = QuariTo.AlbeNix.Email.Admin.Common.AlbeNixEmailInstallation;

namespace QuariTo.AlbeNix.Email.Migration
{
    public partial class AlbeNix7Local : IDisposable
    {
        /// <summary>
        /// Writes to a fixed log file capped at 100MB. The file is shared by both constructors, and
        /// every table method writes its progress and failures here.
        /// </summary>
        private Log _log;
        private string _path;
        /// <summary>
        /// Target installation that every Table* object is built from. Only the full constructor
        /// sets it, and it loads conditions and actions before any table object is created.
        /// </summary>
        private IAlbeNixEmailInstallation _i;
        private IDataSessionManager _pipe;
        /// <summary>
        /// One CodeBase engine shared by every Data4 handle that GetTable opens. Closing it in
        /// Dispose or at the end of Migrate closes every table still open on it.
        /// </summary>
        private CodeBase.Code4 _cb;
        /// <summary>
        /// Acting user passed to every target write (AddUser, AddCountry, UpdateSetting). It is
        /// created once as "AlbeNix".
        /// </summary>
        private IUser _user;
        /// <summary>
        /// Outer key is a progress marker: a table method adds its key before doing any work and
        /// skips the whole table if the key is already there. The inner map records old source ids
        /// against the new target ids, as PP4_ADMIN_USERS does with AD_USR_ID.
        /// </summary>
        private Dictionary<string, Dictionary<int, int>> _tt; // Table name, old id, new Id

        /// <summary>
        /// Seed data for PP4_COUNTRIES. Each entry is "code,name" and is split only at the first
        /// comma, so names that contain commas stay whole.
        /// </summary>
        private readonly String[] countryList = new String[] { 
							"AF,Afghanistan", "AX,Aland Islands", "AL,Albania", "DZ,Algeria", "AS,American Samoa", 
							"AD,Andorra", "AO,Angola", "AI,Anguilla", "A1,Anonymous Proxy", "AQ,Antarctica", 
							"AG,Antigua and Barbuda", "AR,Argentina", "AM,Armenia", "AW,Aruba", "AP,Asia/Pacific Region", 
							"AU,Australia", "AT,Austria", "AZ,Azerbaijan", "BS,Bahamas", "BH,Bahrain", "BD,Bangladesh", 
							"BB,Barbados", "BY,Belarus", "BE,Belgium", "BZ,Belize", "BJ,Benin", "BM,Bermuda", "BT,Bhutan", 
							"BO,Bolivia", "BA,Bosnia and Herzegovina", "BW,Botswana", "BV,Bouvet Island", "BR,Brazil", 
							"BN,Brunei Darussalam", "BG,Bulgaria", "BF,Burkina Faso", "BI,Burundi", "KH,Cambodia", 
							"CM,Cameroon", "CA,Canada", "CV,Cape Verde", "KY,Cayman Islands", "CF,Central African Republic", 
							"TD,Chad", "CL,Chile", "CN,China", "CO,Colombia", "KM,Comoros", "CG,Congo", "CD,Congo, The Democratic Republic of the", 
							"CK,Cook Islands", "CR,Costa Rica", "CI,Cote D'Ivoire", "HR,Croatia", "CU,Cuba", "CY,Cyprus", 
							"CZ,Czech Republic", "DK,Denmark", "DJ,Djibouti", "DM,Dominica", "DO,Dominican Republic", "EC,Ecuador", 
							"EG,Egypt", "SV,El Salvador", "GQ,Equatorial Guinea", "ER,Eritrea", "EE,Estonia", "ET,Ethiopia", 
							"EU,Europe", "FK,Falkland Islands (Malvinas)", "FO,Faroe Islands", "FJ,Fiji", "FI,Finland", "FR,France", 
							"PF,French Polynesia", "GA,Gabon", "GM,Gambia", "GE,Georgia", "DE,Germany", "GH,Ghana", "GI,Gibraltar", 
							"GR,Greece", "GL,Greenland", "GD,Grenada", "GP,Guadeloupe", "GU,Guam", "GT,Guatemala", "GG,Guernsey", 
							"GN,Guinea", "GW,Guinea-Bissau", "GY,Guyana", "HT,Haiti", "HM,Heard Island and McDonald Islands", 
							"VA,Holy See (Vatican City State)", "HN,Honduras", "HK,Hong Kong", "HU,Hungary", "IS,Iceland", 
							"IN,India", "ID,Indonesia", "IR,Iran, Islamic Republic of", "IQ,Iraq", "IE,Ireland", "IM,Isle of Man", 
							"IL,Israel", "IT,Italy", "JM,Jamaica", "JP,Japan", "JE,Jersey", "JO,Jordan", "KZ,Kazakstan", "KE,Kenya", 
							"KR,Korea, Republic of", "KW,Kuwait", "KG,Kyrgyzstan", "LA,Lao People's Democratic Republic", "LV,Latvia", 
							"LB,Lebanon", "LS,Lesotho", "LR,Liberia", "LY,Libyan Arab Jamahiriya", "LI,Liechtenstein", "LT,Lithuania", 
							"LU,Luxembourg", "MO,Macau", "MK,Macedonia", "MG,Madagascar", "MW,Malawi", "MY,Malaysia", "MV,Maldives", 
							"ML,Mali", "MT,Malta", "MH,Marshall Islands", "MQ,Martinique", "MR,Mauritania", "MU,Mauritius", "YT,Mayotte", 
							"MX,Mexico", "FM,Micronesia, Federated States of", "MD,Moldova, Republic of", "MC,Monaco", "MN,Mongolia", 
							"ME,Montenegro", "MS,Montserrat", "MA,Morocco", "MZ,Mozambique", "MM,Myanmar", "NA,Namibia", "NP,Nepal", 
							"NL,Netherlands", "AN,Netherlands Antilles", "NC,New Caledonia", "NZ,New Zealand", "NI,Nicaragua", "NE,Niger", 
							"NG,Nigeria", "MP,Northern Mariana Islands", "NO,Norway", "OM,Oman", "PK,Pakistan", "PW,Palau", "PS,Palestinian Territory, Occupied", 
							"PA,Panama", "PG,Papua New Guinea", "PY,Paraguay", "PE,Peru", "PH,Philippines", "PL,Poland", "PT,Portugal", 
							"PR,Puerto Rico", "QA,Qatar", "RE,Reunion", "RO,Romania", "RU,Russian Federation", "RW,Rwanda", "KN,Saint Kitts and Nevis", 
							"LC,Saint Lucia", "VC,Saint Vincent and the Grenadines", "WS,Samoa", "SM,San Marino", "ST,Sao Tome and Principe", 
							"A2,Satellite Provider", "SA,Saudi Arabia", "SN,Senegal", "RS,Serbia", "SC,Seychelles", "SL,Sierra Leone", "SG,Singapore", 
							"SK,Slovakia", "SI,Slovenia", "SO,Somalia", "ZA,South Africa", "ES,Spain", "LK,Sri Lanka", "SD,Sudan", "SR,Suriname", 
							"SZ,Swaziland", "SE,Sweden", "CH,Switzerland", "SY,Syrian Arab Republic", "TW,Taiwan", "TJ,Tajikistan", 
							"TZ,Tanzania, United Republic of", "TH,Thailand", "TG,Togo", "TT,Trinidad and Tobago", "TN,Tunisia", "TR,Turkey", 
							"TM,Turkmenistan", "TC,Turks and Caicos Islands", "UG,Uganda", "UA,Ukraine", "AE,United Arab Emirates", 
							"GB,United Kingdom", "US,United States", "UM,United States Minor Outlying Islands", 
							"UY,Uruguay", "UZ,Uzbekistan", "VU,Vanuatu", "VE,Venezuela", "VN,Vietnam", "VG,Virgin Islands, British", 
							"VI,Virgin Islands, U.S.", "WF,Wallis and Futuna", "YE,Yemen", "ZM,Zambia", "ZW,Zimbabwe" };

        /// <summary>
        /// Handed straight to PP4_USERS by Migrate. Set it before calling Migrate, because it is
        /// read only at that point.
        /// </summary>
        public bool VerifyADPaths = true;
        private Dictionary<int, IIpRange> _ipEntryCache = new Dictionary<int, IIpRange>();


        #region Constructor

        /// <summary>
        /// Full constructor used for migration. It prepares the target installation, the CodeBase
        /// engine, the acting user and the progress map, so it must run before Migrate.
        /// </summary>
        public AlbeNix7Local(string path, QuariTo.Data.Common.IInstallation installation, IDataSessionManager pipe)
        {
            // Licenser keys for the Xceed editor, grid, SmartUI and zip components are assigned
            // here, before the installation object below is built with a SmartUI tree node type.
            Xceed.Editors.Licenser.LicenseKey = "XCEED-EDITORS-LICENSE-KEY";
            Xceed.Grid.Licenser.LicenseKey = "XCEED-GRID-LICENSE-KEY";
            Xceed.SmartUI.Licenser.LicenseKey = "XCEED-SMARTUI-LICENSE-KEY";
            Xceed.Zip.Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            _log = new Log("AlbeNix.Email.Migration.7", @"c:\AlbeNix.Email.Migration.7.log", "100MB");
            _path = path;
            // The tree node argument is passed as a typed null, so no UI node is attached.
            // LoadConditionsAndActions is then called right away, before any target table is used.
            _i = new AlbeNixEmailInstallation(installation, (Xceed.SmartUI.Controls.TreeView.Node)null, true);
            _i.LoadConditionsAndActions();
            _pipe = pipe;

            _cb = new CodeBase.Code4();
            // With autoOpen off, no index is opened together with a table, so top() and skip(1) in
            // the loops walk records in their stored order.
            _cb.autoOpen = 0; // False
            _cb.optimize = 0; // False
            _cb.compatibility = 30;
            // errOff is set so that CodeBase errors are not shown as messages; failures are
            // expected to come back as exceptions or return codes caught by the callers.
            _cb.errOff = 1; // true
            _cb.accessMode = 0;
            _cb.readOnly = 0; // false
            _cb.readLock = 0; // default;
            // Record and file locks are retried up to 20 times, with a lockDelay of 100 between
            // attempts, before a lock fails.
            _cb.lockAttempts = 20;
            _cb.lockDelay = 100;
            _cb.lockEnforce = 1;
            _cb.logOpenOff();

            _user = new User("AlbeNix");

            // When PP7_Migration.dat exists, it is deserialized into _tt, and every table name it
            // contains is skipped by the matching method. Otherwise the run starts from an empty
            // map and every table is processed.
            if (File.Exists(Path.Combine(_path, "PP7_Migration.dat")))
            {
                _tt = (Dictionary<string, Dictionary<int, int>>)QuariTo.Common.BinarySerialize.ToObject(File.ReadAllBytes(Path.Combine(_path, "PP7_Migration.dat")));
            }
            else
            {
                _tt = new Dictionary<string, Dictionary<int, int>>();
            }
        }

        /// <summary>
        /// Light constructor that sets up only the log, the path and the CodeBase engine. It leaves
        /// _i, _pipe, _user and _tt unset, so it suits direct reads of the dbf files such as
        /// GetMonitoringFolderPaths. Methods that touch the target or _tt need the full
        /// constructor.
        /// </summary>
        public AlbeNix7Local(string path)
        {
            _log = new Log("AlbeNix.Email.Migration.7", @"c:\AlbeNix.Email.Migration.7.log", "100MB");
            _path = path;

            _cb = new CodeBase.Code4();
            _cb.autoOpen = 0; // False
            _cb.optimize = 0; // False
            _cb.compatibility = 30;
            _cb.errOff = 1; // true
            _cb.accessMode = 0;
            _cb.readOnly = 0; // false
            _cb.readLock = 0; // default;
            _cb.lockAttempts = 20;
            _cb.lockDelay = 100;
            _cb.lockEnforce = 1;
            _cb.logOpenOff();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// closeAll closes every Data4 opened on _cb, and initUndo then releases the engine. After
        /// this no table can be opened through GetTable.
        /// </summary>
        public void Dispose()
        {
            _cb.closeAll();
            _cb.initUndo();
        }
        #endregion

        /// <summary>
        /// Opens a new Data4 handle on &lt;_path&gt;\&lt;name&gt;.dbf with each call. The caller
        /// owns the handle and closes it when its loop ends. For example, "PP4_FOLDERS" becomes
        /// PP4_FOLDERS.dbf inside _path.
        /// </summary>
        private CodeBase.Data4 GetTable(string name)
        {
            return new CodeBase.Data4(_cb, Path.Combine(_path, string.Format("{0}.dbf", name)));
        }

        #region Migrate
        /// <summary>
        /// Runs every table step in sequence on the current thread. Steps that record old-to-new
        /// ids in _tt, such as PP4_ADMIN_USERS, come before the later steps, so keep that order
        /// when inserting new steps. spamCharComponentPath is used only by PP4_ASCOMPONENTS.
        /// </summary>
        public void Migrate(string spamCharComponentPath)
        {
            try
            {
                _log.InfoFormat("----- Migration started {0} - {1}", DateTime.Now, _path);

                // A table method that catches its own error returns normally, so the next step
                // still runs. Only exceptions that escape a step reach the catch at the end of
                // Migrate.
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
                PP4_USERS(VerifyADPaths);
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
                PP4_ASCOMPONENTS(spamCharComponentPath);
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
                PP4_REPORTS(false);
                PP4_COUNTERS(false);
                PP4_GREYLIST();
                // Closes all tables and releases the engine once every step has finished. The _cb
                // instance cannot open further tables after this, even before Dispose is called.
                _cb.closeAll();
                _cb.initUndo();

                _log.Info("----- Migration completed");
            }
            catch (Exception ex)
            {
                // Anything that escapes a table step is logged as fatal and then thrown again to
                // the caller, so the remaining steps are not run.
                _log.Fatal("An error occured while migrating configuration", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Reads PP4_MONITOR_FOLDERS.dbf straight from disk, with no target installation involved,
        /// and returns MONITOR_ID mapped to PATH for each non-deleted record. An empty table gives
        /// an empty dictionary.
        /// </summary>
        public Dictionary<int, string> GetMonitoringFolderPaths()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();

            try
            {
                CodeBase.Data4 data4 = GetTable("PP4_MONITOR_FOLDERS");
                CodeBase.Field4 idField = new CodeBase.Field4(data4, "MONITOR_ID");
                CodeBase.Field4 nameField = new CodeBase.Field4(data4, "NAME");
                CodeBase.Field4 pathField = new CodeBase.Field4(data4, "PATH");

                data4.top();
                while (data4.eof() == 0)
                {
                    // deleted() is non-zero for records marked deleted in the dbf file. Those
                    // records stay in the file but are skipped here and in every other loop of
                    // this kind.
                    if (data4.deleted() == 0)
                    {
                        // Dictionary.Add throws on a repeated MONITOR_ID. That exception is logged
                        // as fatal and thrown again, so the caller gets no partial result.
                        result.Add(idField.getInt(), pathField.str());
                    }

                    data4.skip(1);
                }

                data4.close();
            }
            catch (Exception ex)
            {
                _log.Fatal("An error occured while reading monitoring folder paths", ex);
                throw ex;
            }

            return result;
        }


        #region Migrate Configuration
        /// <summary>
        /// Seeds the target country table from countryList, but only when the target holds no
        /// countries at all. An existing list is left untouched, and no id pairs are recorded
        /// because no source table is read.
        /// </summary>
        private void PP4_COUNTRIES()
        {
            string tableName = "PP4_COUNTRIES";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    // The key is added before any work, so even if this table fails below, the
                    // in-memory map marks it as handled and a later call on this instance skips
                    // it.
                    _tt.Add(tableName, new Dictionary<int, int>());
                    TableCountry tgt = new TableCountry(_i, _pipe);

                    if (tgt.Countries.Count == 0)
                    {
                        foreach (string s in countryList)
                        {
                            if (s != null && s.Length > 0 && s.Contains(","))
                            {
                                // Splits at the first comma only. For "CD,Congo, The Democratic
                                // Republic of the" the short name is "CD" and the long name is
                                // "Congo, The Democratic Republic of the". Any double quotes at
                                // either end of the long name are trimmed off.
                                string shortName = s.Substring(0, s.IndexOf(','));
                                string longName = s.Substring(s.IndexOf(',') + 1).Trim("\"".ToCharArray());
                                _log.InfoFormat("Adding country '{0}' ({1})", longName, shortName);
                                // Every country is given a new random Guid, so seeding the list on
                                // a different target produces different identifiers.
                                tgt.AddCountry(_user, longName, shortName, Guid.NewGuid());
                            }
                        }
                    }

                    // Rows.Count is the target's current row count, so it also covers countries
                    // that already existed when seeding was skipped.
                    _log.InfoFormat("{0} rows migrated.", tgt.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Reads no source data. It only empties the target license table, so no old license rows
        /// survive the migration.
        /// </summary>
        private void PP4_LICENSES()
        {
            string tableName = "PP4_LICENSES";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());
                    TableLicense tgt = new TableLicense(_i, _pipe);

                    // Delete all existing licenses
                    tgt.DeleteAll();
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Replaces all target admin users with one per non-deleted PP4_ADMIN_USERS record. Each
        /// old AD_USR_ID is stored against the new Id in _tt["PP4_ADMIN_USERS"] for later id
        /// lookups.
        /// </summary>
        private void PP4_ADMIN_USERS()
        {
            string tableName = "PP4_ADMIN_USERS";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());
                    TableAdminUser tgt = new TableAdminUser(_i, _pipe);
                    tgt.DeleteAll();

                    CodeBase.Data4 data4 = GetTable(tableName);
                    CodeBase.Field4 userIdField = new CodeBase.Field4(data4, "AD_USR_ID");
                    CodeBase.Field4 descriptorField = new CodeBase.Field4(data4, "DESCRIPTOR");

                    data4.top();
                    while (data4.eof() == 0)
                    {
                        if (data4.deleted() == 0)
                        {
                            // AD_USR_ID 0 stands for "Everyone". That row is added with an empty
                            // descriptor and the extra false argument, while other rows pass their
                            // DESCRIPTOR text. A repeated AD_USR_ID makes Add throw, which ends
                            // this table at that row through the catch below.
                            if (userIdField.getInt() == 0)
                            {
                                _log.Info("Adding admin user 'Everyone'");
                                // The new Id is cast to int to fit the Dictionary<int, int> layout
                                // of _tt.
                                _tt[tableName].Add(userIdField.getInt(), (int)tgt.AddUser(_user, "", false).Id);
                            }
                            else
                            {
                                _log.InfoFormat("Adding admin user descriptor '{0}'", descriptorField.str());
                                _tt[tableName].Add(userIdField.getInt(), (int)tgt.AddUser(_user, descriptorField.str()).Id);
                            }
                        }

                        data4.skip(1);
                    }

                    data4.close();
                    _log.InfoFormat("{0} rows migrated.", tgt.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Collects the START/END address pairs from PP4_EXCLUDEPROCESS into one IpAddressList and
        /// stores it as the AntiSpam setting PPE_EXCLUDE_PROCESS at version v1_0. The setting's
        /// previous value is replaced as a whole.
        /// </summary>
        private void PP4_EXCLUDEPROCESS()
        {
            string tableName = "PP4_EXCLUDEPROCESS";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    IpAddressList ipList = new IpAddressList(true);

                    CodeBase.Data4 data4 = GetTable(tableName);
                    CodeBase.Field4 startField = new CodeBase.Field4(data4, "START");
                    CodeBase.Field4 endField = new CodeBase.Field4(data4, "END");

                    data4.top();
                    while (data4.eof() == 0)
                    {
                        if (data4.deleted() == 0)
                        {
                            IPAddress start = IPAddress.None;
                            // IPAddress.TryParse sets the out value to null when parsing fails.
                            // The IPAddress.None start value is therefore overwritten, and the
                            // null check below skips rows whose START cannot be parsed.
                            IPAddress.TryParse(startField.str(), out start);

                            if (start != null)
                            {
                                IPAddress end = IPAddress.None;
                                IPAddress.TryParse(endField.str(), out end);

                                _log.InfoFormat("Adding exclude process {0}-{1}", start, end);
                                ipList.Add(end == null || end.Equals(IPAddress.None) ? new IpAddressMask(start) : new IpAddressMask(IpAddressMaskTypeEnum.StartEnd, start, end));
                            }
                        }

                        data4.skip(1);
                    }

                    data4.close();

                    // ADD SETTING
                    using (TableSettings tbl = new TableSettings(_i, _pipe))
                    {
                        tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_EXCLUDE_PROCESS", SettingVersionEnum.v1_0, ipList);
                    }

                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Same pattern as PP4_EXCLUDEPROCESS, reading PP4_EXCLUDEIP. It stores the list as the
        /// AntiSpam setting PPE_AS_INTERNALIP_EXCLUDE, which replaces that setting's previous
        /// value.
        /// </summary>
        private void PP4_EXCLUDEIP()
        {
            string tableName = "PP4_EXCLUDEIP";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    IpAddressList ipList = new IpAddressList(true);

                    CodeBase.Data4 data4 = GetTable(tableName);
                    CodeBase.Field4 startField = new CodeBase.Field4(data4, "START");
                    CodeBase.Field4 endField = new CodeBase.Field4(data4, "END");

                    data4.top();
                    while (data4.eof() == 0)
                    {
                        if (data4.deleted() == 0)
                        {
                            IPAddress start = IPAddress.None;
                            IPAddress.TryParse(startField.str(), out start);

                            if (start != null)
                            {
                                IPAddress end = IPAddress.None;
                                IPAddress.TryParse(endField.str(), out end);

                                _log.InfoFormat("Adding anti-spam exclude IP {0}-{1}", start, end);
                                ipList.Add(end == null || end.Equals(IPAddress.None) ? new IpAddressMask(start) : new IpAddressMask(IpAddressMaskTypeEnum.StartEnd, start, end));
                            }
                        }

                        data4.skip(1);
                    }

                    data4.close();

                    // ADD SETTING
                    using (TableSettings tbl = new TableSettings(_i, _pipe))
                    {
                        tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_AS_INTERNALIP_EXCLUDE", SettingVersionEnum.v1_0, ipList);
                    }

                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Turns each non-deleted DOMAIN value of PP4_EXCLUDEHELO into a filter expression and
        /// saves the whole list as the AntiSpam setting PPE_AS_HELO_EXCLUDE. Values are not
        /// checked, so blank domains are added too.
        /// </summary>
        private void PP4_EXCLUDEHELO()
        {
            string tableName = "PP4_EXCLUDEHELO";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    FilterExpressionList ipList = new FilterExpressionList();

                    CodeBase.Data4 data4 = GetTable(tableName);
                    CodeBase.Field4 domainField = new CodeBase.Field4(data4, "DOMAIN");

                    data4.top();
                    while (data4.eof() == 0)
                    {
                        if (data4.deleted() == 0)
                        {
                            string domain = domainField.str();
                            _log.InfoFormat("Adding anti-spam exclude helo '{0}'", domain);

                            // The wildcard flag is true only when StringUtils.HasWildcard finds a
                            // wildcard in the domain; the other two flags are always false here.
                            ipList.Add(domain, false, StringUtils.HasWildcard(domain), false);
                        }

                        data4.skip(1);
                    }

                    data4.close();

                    // ADD SETTING
                    using (TableSettings tbl = new TableSettings(_i, _pipe))
                    {
                        tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_AS_HELO_EXCLUDE", SettingVersionEnum.v1_0, ipList);
                    }

                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Same address-range pattern as PP4_EXCLUDEIP, reading PP4_DMZLIST and writing the list as
        /// the AntiSpam setting PPE_AS_DMZ.
        /// </summary>
        private void PP4_DMZLIST()
        {
            string tableName = "PP4_DMZLIST";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    IpAddressList ipList = new IpAddressList(true);

                    CodeBase.Data4 data4 = GetTable(tableName);
                    CodeBase.Field4 startField = new CodeBase.Field4(data4, "START");
                    CodeBase.Field4 endField = new CodeBase.Field4(data4, "END");

                    data4.top();
                    while (data4.eof() == 0)
                    {
                        if (data4.deleted() == 0)
                        {
                            IPAddress start = IPAddress.None;
                            IPAddress.TryParse(startField.str(), out start);

                            if (start != null)
                            {
                                IPAddress end = IPAddress.None;
                                IPAddress.TryParse(endField.str(), out end);

                                _log.InfoFormat("Adding anti-spam DMZ {0}-{1}", start, end);
                                ipList.Add(end == null || end.Equals(IPAddress.None) ? new IpAddressMask(start) : new IpAddressMask(IpAddressMaskTypeEnum.StartEnd, start, end));
                            }
                        }

                        data4.skip(1);
                    }

                    data4.close();

                    // ADD SETTING
                    using (TableSettings tbl = new TableSettings(_i, _pipe))
                    {
                        tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_AS_DMZ", SettingVersionEnum.v1_0, ipList);
                    }

                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Rebuilds the exception list of the PPE_AS_WL_AUTOLEARN setting from PP4_FILTER_ELEMS.
        /// Its progress key in _tt is "PP4_WHITELIST_EXCLUDE" rather than the table name, so this
        /// pass is tracked separately from any other pass over PP4_FILTER_ELEMS. Log messages still
        /// name the table it reads.
        /// </summary>
        private void PP4_WHITELIST_EXCLUDE()
        {
            string tableName = "PP4_FILTER_ELEMS";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey("PP4_WHITELIST_EXCLUDE"))
                {
                    _tt.Add("PP4_WHITELIST_EXCLUDE", new Dictionary<int, int>());

                    using (TableSettings tbl = new TableSettings(_i, _pipe))
                    {
                        ISetting setting = tbl.GetSettingByName("PPE_AS_WL_AUTOLEARN");
                        // When the setting does not exist yet, it is first created with both flags
                        // false and no exceptions, so the cast to IWhitelistAutoLearn below always
                        // has an object to work on.
                        if (setting == null)
                        {
                            setting = tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_AS_WL_AUTOLEARN", SettingVersionEnum.v1_0, new WhitelistAutoLearn(false, false, new List<IFilterExpression>()));
                        }

                        IWhitelistAutoLearn learnSetting = (IWhitelistAutoLearn)setting.Data;
                        // The exceptions are cleared before loading, so the stored list ends up
                        // holding only what this table supplies, not entries added before.
                        learnSetting.Exceptions.Clear();

                        CodeBase.Data4 data4 = GetTable(tableName);
                        CodeBase.Field4 filterTypeIndField = new CodeBase.Field4(data4, "FLT_ID");
                        CodeBase.Field4 dataField = new CodeBase.Field4(data4, "DATA");

                        data4.top();
                        while (data4.eof() == 0)
                        {
                            if (data4.deleted() == 0)
                            {
                                // Only rows whose FLT_ID equals 1100003 become exceptions. Each
                                // row's DATA text becomes a filter, with the wildcard flag set by
                                // HasWildcard.
                                if (filterTypeIndField.getInt() == 1100003)
                                {
                                    IFilterExpression filter = new FilterExpression(dataField.str(), false, StringUtils.HasWildcard(dataField.str()), false);
                                    learnSetting.Exceptions.Add(filter);
                                }
                            }

                            data4.skip(1);
                        }

                        data4.close();

                        // Reads the flag straight from the system parameter table on disk with a
                        // default of "0". Only the exact text "1" turns learning on, so values
                        // such as "true" or " 1" leave it off.
                        learnSetting.Enable = GetSystemParameterCode4("SYS_WHITELIST_LEARNING_ENABLE", "0").Equals("1");
                        // The exclusion flag follows the list size: it is on when at least one
                        // exception was found and off for none.
                        learnSetting.ExcludeChecked = learnSetting.Exceptions.Count > 0;

                        tbl.UpdateSetting(_user, SettingTypeEnum.AntiSpam, "PPE_AS_WL_AUTOLEARN", SettingVersionEnum.v1_0, learnSetting);
                    }

                    _log.InfoFormat("Settings migrated.");
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }

        /// <summary>
        /// Empties the target admin folders and admin permissions, then copies the folder tree from
        /// PP4_FOLDERS.dbf using a single open Data4 handle. The handle is closed once both helper
        /// calls are done.
        /// </summary>
        private void PP4_FOLDERS()
        {
            string tableName = "PP4_FOLDERS";
            _log.InfoFormat("Processing table {0}...", tableName);

            try
            {
                if (!_tt.ContainsKey(tableName))
                {
                    _tt.Add(tableName, new Dictionary<int, int>());

                    TableAdminFolder tbl = new TableAdminFolder(_i, _pipe);
                    tbl.DeleteAll();

                    TableAdminPermission tbl1 = new TableAdminPermission(_i, _pipe);
                    tbl1.DeleteAll();

                    CodeBase.Data4 data4 = GetTable(tableName);
                    List<int> parsedList = new List<int>();

                    // Get TopLevel folders
                    PP4_FOLDERS_Parents(tbl, data4, -1, parsedList);

                    // The same parsedList instance is passed to both helpers, so whatever the
                    // first call records is visible to the second. The top-level call must run
                    // first.
                    PP4_FOLDERS_Recursive(tbl, data4, parsedList);
                    data4.close();

                    _log.InfoFormat("{0} rows migrated.", tbl.Rows.Count);
                }
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("Failed to migrate table '{0}'.", tableName), ex);
                Console.WriteLine(string.Format("Failed to migrate table '{0}'. Error:{1}", tableName, ex.ToString()));
            }
        }
        #endregion
        #endregion
    }
}
