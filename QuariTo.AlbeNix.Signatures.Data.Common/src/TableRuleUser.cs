/*
 * Stores entries of the "RuleUser" table, each tying a rule id to a directory user, group, query
 * or organizational unit, and turns rows into RuleUser objects and objects back into column maps.
 * Lookups by id go through BaseTable, while lookups by guid, account or email use indexes keyed on
 * installation, rule type and that value. RuleUser expands an entry into concrete members against
 * Active Directory, Google Apps or Office 365, flattening nested groups, and reads directory
 * properties through caches shared by every instance in the process. The table remembers the
 * objects RuleUsers(rule) returns, so that after callers run ResolveAll on them,
 * UnresolvedRuleUsers can list the ones whose last resolution found nobody or failed;
 * DisposeRuleUsers forgets them. SerializableRuleUser is a flat snapshot without rule,
 * installation or audit data, made by ToSerializableRuleUser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Web.SessionState;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.ActiveDirectory;
using QuariTo.GoogleApps;
using QuariTo.Office365;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Resources;
using BufferedList = QuariTo.Utils.BufferedList;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// The table object is serializable, but the handed-out list is marked NonSerialized, so after
    /// deserialization UnresolvedRuleUsers returns an empty list until RuleUsers(rule) is called
    /// again on that instance.
    /// </summary>
    [Serializable()]
    public class TableRuleUser : BaseTable
    {
        /// <summary>
        /// Every constructor passes this name to BaseTable, and AddRuleUser puts it in its error
        /// message, so all reads and writes of this class address the same table.
        /// </summary>
        private const string constTableName = "RuleUser";

        // the users RuleUsers(rule) handed out, for UnresolvedRuleUsers
        [NonSerialized]
        private List<IRuleUser> _handedOut;

        /// <summary>
        /// The three constructors only differ in how BaseTable gets its connection: an installation
        /// with a pipe name, an existing table to share with, or an installation with a data
        /// session manager. ToObject relies on the table-sharing form when it builds a TableRule
        /// from this table.
        /// </summary>
        public TableRuleUser(IInstallation installation, string pipe)
            : base(installation, pipe, TableRuleUser.constTableName)
        {
        }
        public TableRuleUser(BaseTable bt)
            : base(bt, TableRuleUser.constTableName)
        {
        }
        public TableRuleUser(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, TableRuleUser.constTableName)
        {
        }

        /// <summary>
        /// Builds a column map from the arguments, inserts it, then reads the new row back by its
        /// id, so the caller gets an object with the database-assigned RuleUserId and the stored
        /// values rather than the arguments.
        /// </summary>
        public IRuleUser AddRuleUser(IUser user, IRule rule, UserTypeEnum type, RuleUserScopeEnum scope, string name, Guid guid, string emailAddress, string accountName, UserPathTypeEnum pathType, ILdapCredentials credentials, string path, string filter, PathScopeEnum pathScope, UserOptionsEnum options)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data["InstallationId"] = CurrentInstallation.Id;
            data["RuleId"] = rule.Id;
            // The rule type is copied from the rule into this row because the guid, account and
            // email lookups filter on installation and rule type without loading the rule.
            data["RuleType"] = (short)rule.Type;
            data["Type"] = (short)type;
            data["Scope"] = (short)scope;
            data["Name"] = name;
            // The guid is stored as its hyphenated text from Guid.ToString, the same form
            // GetIRuleUserUserByGuid builds when it searches, so the two must keep using the same
            // format.
            data["Guid"] = guid.ToString();
            // Empty strings for email and account are stored as null, so an empty value and a
            // missing one look the same to later lookups and comparisons.
            data["Email"] = string.IsNullOrEmpty(emailAddress) ? null : emailAddress;
            data["Account"] = string.IsNullOrEmpty(accountName) ? null : accountName;
            data["PathType"] = (short)pathType;
            // The Descriptor key is only put in the map when credentials are given; without them
            // the column is left out of the insert entirely instead of being set to null.
            if (credentials != null)
            {
                data["Descriptor"] = credentials.Descriptor;
            }
            data["Path"] = path;
            data["Filter"] = filter;
            data["PathScope"] = (short)pathScope;
            data["Options"] = (int)options;
            // Creation and last-modified stamps both take the local time and the same user name,
            // so a fresh row shows its creator as its last modifier; the two DateTime.Now calls
            // can differ by a few ticks.
            data["CDate"] = DateTime.Now;
            data["CUser"] = user.Name;
            data["LMDate"] = DateTime.Now;
            data["LMUser"] = user.Name;

            // AddRow gives the new id or null; null is turned into a DataAccessException, so this
            // method either returns a row object or throws.
            int? id = this.AddRow(data);
            if (!id.HasValue)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", TableRuleUser.constTableName));
            }
            // Reading back goes through ToObject, which also loads the rule by id; if the row
            // cannot be read again, the result is null even though the insert succeeded.
            return this.GetRuleUserByID(id.Value);
        }

        /// <summary>
        /// Writes every editable field of ru back to the row with id ru.Id and returns what
        /// UpdateRow reports. InstallationId, CDate and CUser are left out, so the installation and
        /// the creation stamp of the row are kept.
        /// </summary>
        public bool UpdateRuleUser(IUser user, IRuleUser ru)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data["RuleId"] = ru.Rule.Id;
            data["RuleType"] = (short)ru.Rule.Type;
            data["Type"] = (short)ru.Type;
            data["Scope"] = (short)ru.Scope;
            data["Name"] = ru.Name;
            // RuleUser offers no setter for Guid, so for objects loaded from this table this
            // column is normally written back with its stored value.
            data["Guid"] = ru.Guid.ToString();
            data["Email"] = String.IsNullOrEmpty(ru.EmailAddress) ? null : ru.EmailAddress;
            data["Account"] = String.IsNullOrEmpty(ru.AccountName) ? null : ru.AccountName;
            data["PathType"] = (short)ru.PathType;
            // Unlike AddRuleUser, a missing credentials object writes an explicit null, so
            // clearing Credentials on the object clears the stored descriptor.
            data["Descriptor"] = ru.Credentials == null ? null : ru.Credentials.Descriptor;
            data["Path"] = ru.Path;
            // Filter and PathScope are part of the update, so changes to them on the object are
            // saved.
            data["Filter"] = ru.Filter;
            data["PathScope"] = (short)ru.PathScope;
            data["Options"] = (int)ru.Options;
            data["LMDate"] = DateTime.Now;
            data["LMUser"] = user.Name;

            // The row is found by ru.Id only; expanded members from the Resolve methods carry
            // their parent's id, so updating one of them writes over the parent row.
            return this.UpdateRow(ru.Id, data);
        }

        /// <summary>
        /// Deletes the single row with the object's id and passes DeleteRow's result through.
        /// </summary>
        public bool DeleteRuleUser(IRuleUser user)
        {
            return this.DeleteRow(user.Id);
        }

        /// <summary>
        /// Loads the rule's users from Rows and deletes them one at a time; single results are not
        /// checked and the method returns true. Since it goes through RuleUsers(rule), the deleted
        /// objects are also added to the handed-out list.
        /// </summary>
        public bool DeleteAllRuleUsers(IRule rule)
        {
            foreach (IRuleUser user in this.RuleUsers(rule))
            {
                this.DeleteRuleUser(user);
            }
            return true;
        }

        /// <summary>
        /// Returns null when GetByID finds no row for the id; otherwise the row goes through
        /// ToObject, which also loads the rule.
        /// </summary>
        public IRuleUser GetRuleUserByID(int id)
        {
            Dictionary<string, object> row = this.GetByID(id);
            if (row != null)
            {
                return this.ToObject(row);
            }
            return null;
        }

        /// <summary>
        /// Looks the guid up in the index over installation, rule type and guid; the values are
        /// added in that order, matching the index name. The guid text is passed with ASCII
        /// encoding, while the account and email lookups pass Unicode.
        /// </summary>
        public IRuleUser GetIRuleUserUserByGuid(RuleTypeEnum ruleType, Guid guid)
        {
            List<DBIndexValueDefinition> valDefList = new List<DBIndexValueDefinition>();
            valDefList.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
            valDefList.Add(new DBIndexValueDefinition(typeof(short), (short)ruleType));
            valDefList.Add(new DBIndexValueDefinition(typeof(string), guid.ToString(), Encoding.ASCII));

            List<Dictionary<string, object>> rows = this.GetByIndex("INSTALLATION_RULETYPE_GUID", valDefList);
            // When several rows share the key, the first row the index returns wins and the rest
            // are ignored.
            if (rows.Count > 0)
            {
                return ToObject(rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Same pattern as the guid lookup, on the installation, rule type and account index, with
        /// the account name passed as Unicode text; null when nothing matches.
        /// </summary>
        public IRuleUser GetRuleUserByAccount(RuleTypeEnum ruleType, string accountName)
        {
            List<DBIndexValueDefinition> valDefList = new List<DBIndexValueDefinition>();
            valDefList.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
            valDefList.Add(new DBIndexValueDefinition(typeof(short), (short)ruleType));
            valDefList.Add(new DBIndexValueDefinition(typeof(string), accountName, Encoding.Unicode));

            List<Dictionary<string, object>> rows = this.GetByIndex("INSTALLATION_RULETYPE_ACCOUNT", valDefList);
            if (rows.Count > 0)
            {
                return ToObject(rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Same pattern on the installation, rule type and email index; the address is passed as
        /// given, so callers must supply it in the form it was stored.
        /// </summary>
        public IRuleUser GetRuleUserByEmail(RuleTypeEnum ruleType, string emailAddress)
        {
            List<DBIndexValueDefinition> valDefList = new List<DBIndexValueDefinition>();
            valDefList.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
            valDefList.Add(new DBIndexValueDefinition(typeof(short), (short)ruleType));
            valDefList.Add(new DBIndexValueDefinition(typeof(string), emailAddress, Encoding.Unicode));

            List<Dictionary<string, object>> rows = this.GetByIndex("INSTALLATION_RULETYPE_EMAIL", valDefList);
            if (rows.Count > 0)
            {
                return ToObject(rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Tries the string as an account name, then as an email address, then as a guid, and stops
        /// at the first hit. For "jdoe": the account lookup runs; if it misses, the email lookup
        /// runs; then new Guid("jdoe") throws a FormatException, which is caught, and null is
        /// returned.
        /// </summary>
        public IRuleUser GetRuleUserByAccountEmailOrGuid(RuleTypeEnum ruleType, string user)
        {
            IRuleUser rawUser = null;

            if (rawUser == null)
            {
                rawUser = this.GetRuleUserByAccount(ruleType, user);
            }

            if (rawUser == null)
            {
                rawUser = this.GetRuleUserByEmail(ruleType, user);
            }

            if (rawUser == null)
            {
                // The empty catch covers both a string that does not parse as a guid and any
                // failure of the guid lookup itself, so neither reaches the caller; both give
                // null.
                try
                {
                    // check if the actor is a guid
                    Guid guid = new Guid(user);
                    rawUser = this.GetIRuleUserUserByGuid(ruleType, guid);
                }
                catch { }
            }

            return rawUser;
        }

        /// <summary>
        /// Reads the next batch of at most readMax rows through BaseTable and converts each one.
        /// The out list is never null, and true means at least one object came back; if the base
        /// call returns false, any rows it produced are not converted.
        /// </summary>
        public bool ReadNext(int readMax, out List<IRuleUser> rows)
        {
            rows = new List<IRuleUser>();
            List<Dictionary<string, object>> tmp;
            if (this.ReadNext(readMax, out tmp))
            {
                foreach (Dictionary<string, object> row in tmp)
                {
                    rows.Add(this.ToObject(row));
                }
            }
            return (rows.Count > 0);
        }

        /// <summary>
        /// Converts every row in Rows regardless of rule. These objects are not recorded in the
        /// handed-out list, and each conversion does its own rule lookup in ToObject.
        /// </summary>
        public List<IRuleUser> RuleUsers()
        {
            List<IRuleUser> users = new List<IRuleUser>();

            foreach (Dictionary<string, object> row in this.Rows)
            {
                users.Add(ToObject(row));;
            }
            return users;
        }

        /// <summary>
        /// Returns the rule's users and appends them to the handed-out list. Each call creates new
        /// objects, so calling it twice for the same rule puts two objects per row in that list,
        /// and UnresolvedRuleUsers reports each of them whose DebugMessage is set.
        /// </summary>
        public List<IRuleUser> RuleUsers(IRule rule)
        {
            List<IRuleUser> users = new List<IRuleUser>();

            foreach (Dictionary<string, object> row in this.Rows)
            {
                // The match is on the RuleId column against rule.Id, so any IRule object with the
                // same id selects the same rows.
                if ((int)row["RuleId"] == rule.Id)
                {
                    users.Add(ToObject(row));
                }
            }
            if (_handedOut == null)
            {
                _handedOut = new List<IRuleUser>();
            }
            _handedOut.AddRange(users);
            return users;
        }

        /// <summary>
        /// The users of the rule, handed out by RuleUsers(rule), whose last ResolveAll found nobody.
        /// </summary>
        public List<IRuleUser> UnresolvedRuleUsers(IRule rule)
        {
            // Only objects returned by earlier RuleUsers(rule) calls are seen, and only ResolveAll
            // sets DebugMessage. The order is therefore RuleUsers(rule), then ResolveAll on those
            // very objects, then this call. Objects expanded directly with ResolveAllAD and
            // similar keep "" and are not listed.
            List<IRuleUser> users = new List<IRuleUser>();
            if (_handedOut != null)
            {
                // An object whose ResolveAll threw also has a message (the exception text), so
                // failures are listed along with resolutions that found nobody.
                users.AddRange(_handedOut.FindAll(ru => ru.Rule.Id == rule.Id && !string.IsNullOrEmpty(ru.DebugMessage)));
            }
            return users;
        }

        /// <summary>
        /// Drops the whole handed-out list for every rule; the next RuleUsers(rule) call starts a
        /// new list.
        /// </summary>
        public void DisposeRuleUsers()
        {
            _handedOut = null;
        }

        /// <summary>
        /// Expands every row of the table, across all rules, into one list without duplicates.
        /// Duplicates are found through FindRuleUser, so RuleUser.Equals decides: if groups A and B
        /// both contain account "jdoe", only the first jdoe found is kept. Google Apps rows are
        /// skipped when gaoptions is null and Office 365 rows when ofoptions is null. The resolvers
        /// are called directly, not through ResolveAll, so DebugMessage stays unchanged.
        /// </summary>
        public List<IRuleUser> RuleUsersResolved(IGoogleAppsOptions gaoptions, IOffice365Options ofoptions)
        {
            List<IRuleUser> users = new List<IRuleUser>();

            foreach (IRuleUser user in this.RuleUsers())
            {
                switch (user.PathType)
                {
                    case UserPathTypeEnum.ActiveDirectory:
                        // ResolveAllAD returns the row object itself for leaf types, so a user
                        // stored directly in a row and the same user found through a group are
                        // compared like any other pair.
                        foreach (IRuleUser resolvedUser in user.ResolveAllAD())
                        {
                            FindRuleUser fru = new FindRuleUser(resolvedUser);
                            // Each candidate is checked against the whole list built so far, so
                            // the first occurrence wins and later equal ones are dropped.
                            if (users.Find(fru.FindRuleUserPredicate) == null)
                            {
                                users.Add(resolvedUser);
                            }
                        }
                        break;
                    case UserPathTypeEnum.GoogleApps:
                        if (gaoptions != null)
                        {
                            foreach (IRuleUser resolvedUser in user.ResolveAllGoogleApps(gaoptions))
                            {
                                FindRuleUser fru = new FindRuleUser(resolvedUser);
                                if (users.Find(fru.FindRuleUserPredicate) == null)
                                {
                                    users.Add(resolvedUser);
                                }
                            }
                        }
                        break;
                    case UserPathTypeEnum.Office365:
                        if (ofoptions != null)
                        {
                            foreach (IRuleUser resolvedUser in user.ResolveAllOffice365(ofoptions))
                            {
                                FindRuleUser fru = new FindRuleUser(resolvedUser);
                                if (users.Find(fru.FindRuleUserPredicate) == null)
                                {
                                    users.Add(resolvedUser);
                                }
                            }
                        }
                        break;
                    // Rows of any other path type are added as stored, without the duplicate
                    // check.
                    default :
                        users.Add(user);
                        break;
                }
            }
            return users;
        }

        /// <summary>
        /// Builds a RuleUser from a row. The numeric columns are cast straight to their stored
        /// types, so they must hold values; an empty or null Descriptor gives no credentials. The
        /// rule is loaded per row through a TableRule sharing this table, and the audit names
        /// become User objects.
        /// </summary>
        private IRuleUser ToObject(Dictionary<string, object> row)
        {
            return new RuleUser
                (
                   this.CurrentInstallation
                    , new TableRule(this).GetRuleByID((int)row["RuleId"])
                    , (int)row["RuleUserId"]
                    , (UserTypeEnum)(short)row["Type"]
                    , (RuleUserScopeEnum)(short)row["Scope"]
                    , (string)row["Name"]
                    , new Guid((string)row["Guid"])
                    , (string)row["Email"]
                    , (string)row["Account"]
                    , (UserPathTypeEnum)(short)row["PathType"]
                    , String.IsNullOrEmpty((string)row["Descriptor"]) ? null : LdapCredentials.GetCredentials((string)row["Descriptor"])
                    , (string)row["Path"]
                    , (string)row["Filter"]
                    , (PathScopeEnum)(short)row["PathScope"]
                    , (UserOptionsEnum)(int)row["Options"]
					, new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"])
                    , new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])
                );
        }

        /// <summary>
        /// Serializable wrapper that holds either one IRuleUser or one string, with a method that
        /// List.Find can use as its predicate.
        /// </summary>
        [Serializable()]
        public class FindRuleUser
        {
            private string _find;
            private IRuleUser _user;

            public FindRuleUser(string find)
            {
                this._find = find;
                this._user = null;
            }
            public FindRuleUser(IRuleUser user)
            {
                this._find = null;
                this._user = user;
            }

            /// <summary>
            /// With a user set, the candidate's Equals decides, matching on account name or email;
            /// with only a string set, RuleUser.Equals compares the string with its account name or
            /// email.
            /// </summary>
            public bool FindRuleUserPredicate(IRuleUser ru)
            {
                if (this._user != null)
                {
                    return ru.Equals(this._user);
                }
                return ru.Equals(this._find);
            }
        }

        /// <summary>
        /// Holds one row in memory and also stands for each member a Resolve method finds. Members
        /// reuse the parent's row id, rule, credentials and audit data, but with Scope set to
        /// Member, so Id alone does not tell a member from its row.
        /// </summary>
        public class RuleUser : IRuleUser, ITableRecord
        {
            /// <summary>
            /// These caches are static, so they are shared by every RuleUser in the process. The
            /// alias and Exchange version caches are keyed by email address and locked on the
            /// dictionary itself. The profile cache is keyed by an int hash and built with a
            /// one-minute TimeSpan.
            /// </summary>
            private static Dictionary<string, string> emailAliasCache = new Dictionary<string, string>();
            private static Dictionary<string, ExchangeVersionEnum> exchangeVersionCache = new Dictionary<string, ExchangeVersionEnum>();
            private static BufferedList directoryProfileCache = new BufferedList(new TimeSpan(0, 1, 0));

            private IInstallation _installation;
            private IRule _rule;
            private int _id;
            private UserTypeEnum _type;
            private RuleUserScopeEnum _scope;
            private string _name;
            private Guid _guid;
            private string _emailAddress;
            private string _accountName;
            private UserPathTypeEnum _pathType;
            private ILdapCredentials _credentials;
            private string _path;
            private string _filter;
            private PathScopeEnum _pathScope;
            private UserOptionsEnum _options;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// A free-form property bag for this object, empty after construction and exposed
            /// through Properties; nothing in this file reads it.
            /// </summary>
            private Dictionary<string, object> _properties;
            /// <summary>
            /// Record-state flags for ITableRecord; they start false and change only through their
            /// setters.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            /// <summary>
            /// Starts as "", so an object that ResolveAll never ran on does not count as
            /// unresolved.
            /// </summary>
            private string _debugMessage = "";

            public RuleUser(IInstallation installation, IRule rule, int id, UserTypeEnum type, RuleUserScopeEnum scope, string name, Guid guid, string emailAddress, string accountName, UserPathTypeEnum pathType, ILdapCredentials credentials, string path, string filter, PathScopeEnum pathScope, UserOptionsEnum options, IUserModification created, IUserModification lastModified)
            {
                this._installation = installation;
                this._rule = rule;
                this._id = id;
                this._type = type;
                this._scope = scope;
                this._name = name;
                this._guid = guid;
                this._emailAddress = emailAddress;
                this._accountName = accountName;
                this._pathType = pathType;
                this._credentials = credentials;
                this._path = path;
                this._filter = filter;
                this._pathScope = pathScope;
                this._options = options;
                this._created = created;
                this._lastModified = lastModified;
                
                this._properties = new Dictionary<string, object>();
            }

            public IInstallation Installation
            {
                get { return this._installation; }
            }
            public IRule Rule
            {
                get { return this._rule; }
                set { this._rule = value; }
            }
            public RuleTypeEnum RuleType
            {
                get { return this._rule.Type; }
            }
            public int Id
            {
                get { return this._id; }
            }
            public string Name
            {
                get { return this._name; }
                set { this._name = value; }
            }
            /// <summary>
            /// Without a path, returns Name. With a path, binds the directory entry on every read
            /// and returns the first value of its "cn" attribute; the using block disposes the
            /// entry once the value has been read.
            /// </summary>
            public string PreWin2000Name
            {
                get
                {
                    if (string.IsNullOrEmpty(this._path))
                    {
                        return this._name;
                    }
                    else
                    {
                        using (DirectoryEntry de = this.GetLdapObject().GetDirectoryEntry())
                        {
                            return (string)de.Properties["cn"][0];
                        }
                    }
                }
            }
            /// <summary>
            /// Returns the localized label for Type through GetTypeString.
            /// </summary>
            public string TypeString
            {
                get { return TableRuleUser.RuleUser.GetTypeString(this.Type); }
            }
            public UserTypeEnum Type
            {
                get { return this._type; }
                set { this._type = value; }
            }
            public RuleUserScopeEnum Scope
            {
                get { return this._scope; }
                set { this._scope = value; }
            }
            public Guid Guid
            {
                get { return this._guid; }
            }
            public string EmailAddress
            {
                get { return this._emailAddress; }
                set { this._emailAddress = value; }
            }
            public string AccountName
            {
                get { return this._accountName; }
                set { this._accountName = value; }
            }
            public UserPathTypeEnum PathType
            {
                get { return this._pathType; }
            }
            public ILdapCredentials Credentials
            {
                get { return this._credentials; }
                set { this._credentials = value; }
            }
            public string Path
            {
                get { return this._path; }
                set { this._path = value; }
            }
            public string Filter
            {
                get { return this._filter; }
                set { this._filter = value; }
            }
            public PathScopeEnum PathScope
            {
                get { return this._pathScope; }
                set { this._pathScope = value; }
            }
            public UserOptionsEnum Options
            {
                get { return this._options; }
                set { this._options = value; }
            }

            public IUserModification Created
            {
                get { return this._created; }
            }
            public IUserModification LastModified
            {
                get { return this._lastModified; }
            }

            public bool NewRecord
            {
                get { return this._newRecord; }
                set { this._newRecord = value; }
            }
            public bool ChangedRecord
            {
                get { return this._changedRecord; }
                set { this._changedRecord = value; }
            }
            public bool DeleteRecord
            {
                get { return this._deleteRecord; }
                set { this._deleteRecord = value; }
            }

            public bool IsLicensedUser
            {
                get { return !String.IsNullOrEmpty(this._emailAddress) && this._emailAddress.Contains("@") && !this._emailAddress.Contains("*") && !this._emailAddress.Contains("?") && !this._emailAddress.Contains("<>") && !this._emailAddress.StartsWith("<LDAP://"); }
            }

            /// <summary>
            /// Maps the directory entry's schema class, lower-cased, to a user type, so "Group" and
            /// "group" match alike. Unlisted classes become Other, which ResolveAllAD leaves out of
            /// its results. This version knows organizational units; SerializableRuleUser.GetType
            /// does not.
            /// </summary>
            public static UserTypeEnum GetType(DirectoryEntry de)
            {
                switch (de.SchemaClassName.ToLower())
                {
                    case "user":
                    case "dominoperson":
                        return UserTypeEnum.User;
                    case "group":
                    case "dominogroup":
                        return UserTypeEnum.Group;
                    case "contact":
                        return UserTypeEnum.Contact;
                    case "publicfolder":
                        return UserTypeEnum.PublicFolder;
                    case "msexchdynamicdistributionlist":
                        return UserTypeEnum.DynamicDistributionGroup;
                    case "organizationalunit":
                        return UserTypeEnum.OrganizationalUnit;
                    default:
                        return UserTypeEnum.Other;
                }
            }
            /// <summary>
            /// Returns a localized label from resources; every type without its own case, such as
            /// Other, LdapObject and OrganizationalUnit, gets the generic "other" label.
            /// </summary>
            public static string GetTypeString(UserTypeEnum c)
            {
                switch (c)
                {
                    case UserTypeEnum.User: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_USER");
                    case UserTypeEnum.Group: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_GROUP");
                    case UserTypeEnum.Contact: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_CONTACT");
                    case UserTypeEnum.PublicFolder: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_PUBFOLDER");
                    case UserTypeEnum.Domain: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_DOMAIN");
                    case UserTypeEnum.DynamicDistributionGroup: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_EXDLQUERY");
                    case UserTypeEnum.LdapQuery: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPQUERY");
                    case UserTypeEnum.LdapFilter: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPFILTER");
                    default:
                        return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_OTHER");
                }
            }
            
            /// <summary>
            /// Creates a new LDAP object from the stored path and credentials on every call, so
            /// each property read or resolution binds to the directory again.
            /// </summary>
            public ILdapObject GetLdapObject()
            {
                return new LdapObject(this._path, this._credentials);
            }

            /// <summary>
            /// Runs the resolver for the path type and records the outcome in DebugMessage. An AD
            /// group "Sales" with no members gives "'Sales' (ActiveDirectory) resolved to no user";
            /// at least one user gives "". On an exception, the full exception text is stored and
            /// the exception is thrown again, so the caller still sees it.
            /// </summary>
            public List<IRuleUser> ResolveAll(IGoogleAppsOptions gaoptions, IOffice365Options ofoptions)
            {
                try
                {
                    List<IRuleUser> users = ResolveAllByPathType(gaoptions, ofoptions);
                    _debugMessage = users.Count == 0 ? string.Format("'{0}' ({1}) resolved to no user", _name, _pathType) : "";
                    return users;
                }
                catch (Exception ex)
                {
                    _debugMessage = ex.ToString();
                    throw;
                }
            }

            /// <summary>
            /// Why the last ResolveAll found nobody ("" when it found users).
            /// </summary>
            public string DebugMessage
            {
                get { return _debugMessage; }
            }

            /// <summary>
            /// Only GoogleApps and Office365 have their own resolver; every other path type is
            /// treated as Active Directory.
            /// </summary>
            private List<IRuleUser> ResolveAllByPathType(IGoogleAppsOptions gaoptions, IOffice365Options ofoptions)
            {
                switch (this.PathType)
                {
                    case UserPathTypeEnum.GoogleApps:
                        return this.ResolveAllGoogleApps(gaoptions);
                    case UserPathTypeEnum.Office365:
                        return this.ResolveAllOffice365(ofoptions);
                    default:
                        return this.ResolveAllAD();
                }
            }
            /// <summary>
            /// The public entry point starts with an empty list of visited groups, so each
            /// top-level call expands every group again.
            /// </summary>
            public List<IRuleUser> ResolveAllAD()
            {
                return this.ResolveAllAD(new List<string>());
            }
            /// <summary>
            /// Users, contacts, public folders and LDAP objects return themselves. Groups expand
            /// their "member" values, dynamic groups and LDAP queries run the stored filter, and
            /// organizational units list everything beneath them. Each found member is resolved
            /// again. Any other type, such as Other, Domain or LdapFilter, yields an empty list.
            /// </summary>
            private List<IRuleUser> ResolveAllAD(List<string> visitedGroups)
            {
                List<IRuleUser> users = new List<IRuleUser>();
                List<ILdapObject> aoList = null;
                IRuleUser ru = null;
                switch (this._type)
                {
                    case UserTypeEnum.User:
                    case UserTypeEnum.Contact:
                    case UserTypeEnum.PublicFolder:
                    case UserTypeEnum.LdapObject:
                        users.Add(this);
                        break;
                    case UserTypeEnum.Group:
                        // Paths are compared ignoring case; a group already on the list adds
                        // nothing, which keeps groups that contain each other from recursing
                        // forever.
                        if (visitedGroups.Exists(delegate(string p) { return string.Compare(p, this._path, true) == 0; }))
                        {
                            break;
                        }
                        visitedGroups.Add(this._path);
                        ILdapObject groupLdapObject = this.GetLdapObject();
                        using (DirectoryEntry de = groupLdapObject.GetDirectoryEntry())
                        {
                            // Each "member" value is a path string. The member's LDAP object is
                            // built from the group's object and that path, then bound so that its
                            // schema class and identity attributes can be read.
                            for (int i = 0; i < de.Properties["member"].Count; i++)
                            {
                                string path = ((string)de.Properties["member"][i]);
                                ILdapObject ao = new LdapObject(groupLdapObject, path);
                                UserTypeEnum userType = TableRuleUser.RuleUser.GetType(ao.GetDirectoryEntry());
                                string name = ActiveDirectoryAccess.GetObjectName(ao);
                                Guid guid = ActiveDirectoryAccess.GetObjectGuid(ao);
                                string email = ActiveDirectoryAccess.GetObjectMail(ao);
                                string account = ActiveDirectoryAccess.GetObjectAccountName(ao);
                                // The member record inherits the parent's row id, rule, path type,
                                // credentials and audit data. It gets Member scope, no filter,
                                // Subtree path scope and no options.
                                ru = new TableRuleUser.RuleUser(this._installation, this._rule, this._id, userType, RuleUserScopeEnum.Member, name, guid, email, account, this._pathType, this._credentials, ao.Path, null, PathScopeEnum.Subtree, UserOptionsEnum.None, this._created, this._lastModified);
                                // Each member is resolved again, so nested groups are flattened.
                                // Groups already visited are skipped, so groups that contain
                                // each other are expanded only once.
                                users.AddRange(((TableRuleUser.RuleUser)ru).ResolveAllAD(visitedGroups));
                            }
                        }
                        break;
                    case UserTypeEnum.DynamicDistributionGroup:
                    case UserTypeEnum.LdapQuery:
                        // Queries below this object's path with the stored filter and path scope.
                        // If TryQueryString returns false, nothing is added and no error is
                        // raised.
                        if (ActiveDirectoryAccess.TryQueryString(this.GetLdapObject(), this._filter, this._pathScope, out aoList))
                        {
                            foreach (ILdapObject ao in aoList)
                            {
                                UserTypeEnum userType = TableRuleUser.RuleUser.GetType(ao.GetDirectoryEntry());
                                string name = ActiveDirectoryAccess.GetObjectName(ao);
                                Guid guid = ActiveDirectoryAccess.GetObjectGuid(ao);
                                string email = ActiveDirectoryAccess.GetObjectMail(ao);
                                string account = ActiveDirectoryAccess.GetObjectAccountName(ao);
                                // Query results get Base scope and are resolved through the public
                                // ResolveAllAD, so each result starts its own list of visited
                                // groups instead of sharing this one.
                                ru = new TableRuleUser.RuleUser(this._installation, this._rule, this._id, userType, RuleUserScopeEnum.Member, name, guid, email, account, this._pathType, this._credentials, ao.Path, null, PathScopeEnum.Base, UserOptionsEnum.None, this._created, this._lastModified);
                                users.AddRange(ru.ResolveAllAD());
                            }
                        }
                        break;
                    case UserTypeEnum.OrganizationalUnit:
                        ILdapObject outLdapObject = this.GetLdapObject();
                        // "(objectClass=*)" matches every object, and the subtree search returns
                        // everything below the unit, including nested units and the groups and
                        // users inside them.
                        if (ActiveDirectoryAccess.TryQueryString(outLdapObject, "(objectClass=*)", System.DirectoryServices.SearchScope.Subtree, out aoList))
                        {
                            foreach (ILdapObject ao in aoList)
                            {
                                // A subtree search also returns its base object; skipping the
                                // unit's own path, compared ignoring case, keeps the unit from
                                // resolving itself again and again.
                                if (string.Compare(ao.Path, outLdapObject.Path, true) != 0)
                                {
                                    UserTypeEnum userType = TableRuleUser.RuleUser.GetType(ao.GetDirectoryEntry());
                                    string name = ActiveDirectoryAccess.GetObjectName(ao);
                                    Guid guid = ActiveDirectoryAccess.GetObjectGuid(ao);
                                    string email = ActiveDirectoryAccess.GetObjectMail(ao);
                                    string account = ActiveDirectoryAccess.GetObjectAccountName(ao);
                                    ru = new TableRuleUser.RuleUser(this._installation, this._rule, this._id, userType, RuleUserScopeEnum.Member, name, guid, email, account, this._pathType, this._credentials, ao.Path, null, PathScopeEnum.Base, UserOptionsEnum.None, this._created, this._lastModified);
                                    users.AddRange(ru.ResolveAllAD());
                                }
                            }
                        }
                        break;
                }

                return users;
            }
            /// <summary>
            /// Users return themselves. Groups are expanded through the Google Apps administration
            /// API against this object's Path, or options.Domain when Path is empty. options is
            /// read for its credentials, so it must not be null for groups. Any other type throws
            /// NotSupportedException, which ResolveAll records.
            /// </summary>
            public List<IRuleUser> ResolveAllGoogleApps(IGoogleAppsOptions options)
            {
                List<IRuleUser> users = new List<IRuleUser>();

                switch (this._type)
                {
                    case UserTypeEnum.User:
                        users.Add(this);
                        break;
                    case UserTypeEnum.Group:
                        QuariTo.GoogleApps.Administration ga = new QuariTo.GoogleApps.Administration(string.IsNullOrEmpty(this.Path) ? options.Domain : this.Path, options.Credentials, CommonSettings.GoogleApps.Proxy);
                        foreach (GoogleAppsUser gau in ga.GetGroupMembers(new GoogleAppsGroup(this.AccountName, this.Name, string.IsNullOrEmpty(this.Path) ? options.Domain : this.Path, options.Credentials)))
                        {
                            // Each member gets a fresh random guid, so a member's Guid differs
                            // between calls. The Google id becomes the account name and the
                            // member's domain becomes Path. Filter, path scope and options are
                            // copied from the group.
                            users.Add(new TableRuleUser.RuleUser(this._installation, this._rule, this._id, UserTypeEnum.User, RuleUserScopeEnum.Member, gau.FullName, Guid.NewGuid(), gau.EmailAddress, gau.Id, this._pathType, this._credentials, gau.Domain, this._filter, this._pathScope, this._options, this._created, this._lastModified));
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return users;
            }
            /// <summary>
            /// Users return themselves. Groups are expanded through the Office 365 administration
            /// client, which is disposed after the members have been read. AccountName must hold
            /// the group's guid text; anything else makes new Guid throw a FormatException. Other
            /// types throw NotSupportedException.
            /// </summary>
            public List<IRuleUser> ResolveAllOffice365(IOffice365Options options)
            {
                List<IRuleUser> users = new List<IRuleUser>();

                switch (this._type)
                {
                    case UserTypeEnum.User:
                        users.Add(this);
                        break;
                    case UserTypeEnum.Group:
                        using (QuariTo.Office365.Administration o365 = new QuariTo.Office365.Administration(options.Credentials, CommonSettings.Office365.Proxy))
                        {
                            foreach (Office365User o365User in o365.GetGroupMembers(new Office365Group(new Guid(this.AccountName), this.Name, options.Credentials)))
                            {
                                // As with Google Apps, members get random guids and take the
                                // Office 365 id as their account name, but they keep the group's
                                // own path instead of a domain.
                                users.Add(new TableRuleUser.RuleUser(this._installation, this._rule, this._id, UserTypeEnum.User, RuleUserScopeEnum.Member, o365User.FullName, Guid.NewGuid(), o365User.EmailAddress, o365User.Id, this._pathType, this._credentials, this._path, this._filter, this._pathScope, this._options, this._created, this._lastModified));
                            }
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }

                return users;
            }
            
            /// <summary>
            /// Copies the identity and path fields into a SerializableRuleUser. Reading EmailAlias
            /// here can query the directory when the alias is not cached yet; rule, installation,
            /// audit data and Properties are not copied.
            /// </summary>
            public ISerializableRuleUser ToSerializableRuleUser()
            {
                return new TableRuleUser.SerializableRuleUser(this._id, this._type, this._scope, this._name, this._guid, this._emailAddress, this.EmailAlias, this._accountName, this._pathType, this._credentials, this._path, this._filter, this._pathScope, this._options);
            }

            /// <summary>
            /// Checks the cache under the lock, queries the directory with no lock held, then
            /// stores the result under the lock. If another thread stored the same address in
            /// between, Add throws, the catch swallows it, and the earlier value is returned, so
            /// every caller sees the first cached alias. With no email address, the alias is looked
            /// up on every read and never cached.
            /// </summary>
            public string EmailAlias
            {
                get
                {
                    lock (RuleUser.emailAliasCache)
                    {
                        if (this._emailAddress != null && RuleUser.emailAliasCache.ContainsKey(this._emailAddress))
                        {
                            return RuleUser.emailAliasCache[this._emailAddress];
                        }
                    }

                    string emailAlias = null;
                    
                    // When no mail nickname can be read, the account name stands in as the alias,
                    // and that fallback is cached like a real alias.
                    if (!ActiveDirectoryAccess.TryGetMailNickname(this.GetLdapObject(), out emailAlias))
                    {
                        emailAlias = this._accountName;
                    }

                    if (this._emailAddress == null)
                    {
                        return emailAlias;
                    }
                    lock (RuleUser.emailAliasCache)
                    {
                        try
                        {
                            RuleUser.emailAliasCache.Add(this._emailAddress, emailAlias);
                        } 
                        catch {}

                        return RuleUser.emailAliasCache[this._emailAddress];
                    }
                }
            }
            /// <summary>
            /// Uses the same check, compute and store pattern as EmailAlias, keyed by email
            /// address. A failed TryGetExchangeVersion caches Unknown, so that address is not
            /// queried again while the process runs.
            /// </summary>
            public ExchangeVersionEnum ExchangeVersion
            {
                get
                {
                    lock (RuleUser.exchangeVersionCache)
                    {
                        if (RuleUser.exchangeVersionCache.ContainsKey(this._emailAddress))
                        {
                            return RuleUser.exchangeVersionCache[this._emailAddress];
                        }
                    }

                    ExchangeVersionEnum exchangeVersion = ExchangeVersionEnum.Unknown;
                    int exchangeStamp = -1;

                    if (ActiveDirectoryAccess.TryGetExchangeVersion(this.GetLdapObject(), out exchangeStamp))
                    {
                        // The stamp is sorted by fixed thresholds: -1 gives Unknown; 5000 gives
                        // Exchange2000 because it is below 7000; 1000000000 gives Exchange2003;
                        // 1910000000 gives Exchange2007; 1940000000 and above give Exchange2010.
                        if (exchangeStamp == -1)
                        {
                            exchangeVersion = ExchangeVersionEnum.Unknown;
                        }
                        else if (exchangeStamp < 7000)
                        {
                            exchangeVersion = ExchangeVersionEnum.Exchange2000;
                        }
                        else if (exchangeStamp < 1900000000)
                        {
                            exchangeVersion = ExchangeVersionEnum.Exchange2003;
                        }
                        else if (exchangeStamp < 1930000000)
                        {
                            exchangeVersion = ExchangeVersionEnum.Exchange2007;
                        }
                        else
                        {
                            exchangeVersion = ExchangeVersionEnum.Exchange2010;
                        }
                    }

                    lock (RuleUser.exchangeVersionCache)
                    {
                        try
                        {
                            RuleUser.exchangeVersionCache.Add(this._emailAddress, exchangeVersion);
                        }
                        catch { }

                        return RuleUser.exchangeVersionCache[this._emailAddress];
                    }
                }
            }
            public Dictionary<string, object> Properties
            {
                get { return this._properties; }
            }

            /// <summary>
            /// Active Directory only: reads the entry's "publicDelegatesBL" values and returns one
            /// User record per delegate. Other path types, or an entry without the attribute, give
            /// an empty list.
            /// </summary>
            public List<IRuleUser> ResolveAllDelegatesAD()
            {
                List<IRuleUser> users = new List<IRuleUser>();

                if (this.PathType == UserPathTypeEnum.ActiveDirectory)
                {
                    ILdapObject ldapObject = this.GetLdapObject();
                    using (DirectoryEntry de = ldapObject.GetDirectoryEntry())
                    {
                        // RefreshCache loads the named attribute into the entry's property cache,
                        // so the Contains check and the loop below see its values.
                        de.RefreshCache(new string[] { "publicDelegatesBL" });
                        if (de.Properties.Contains("publicDelegatesBL"))
                        {
                            foreach (string d in de.Properties["publicDelegatesBL"])
                            {
                                ILdapObject ao = new LdapObject(ldapObject, d);
                                string name = ActiveDirectoryAccess.GetObjectName(ao);
                                Guid guid = ActiveDirectoryAccess.GetObjectGuid(ao);
                                string email = ActiveDirectoryAccess.GetObjectMail(ao);
                                string account = ActiveDirectoryAccess.GetObjectAccountName(ao);
                                // Unlike group members, delegates keep this object's options; like
                                // them, they reuse the parent's row id, rule and audit data, with
                                // Base scope.
                                users.Add(new TableRuleUser.RuleUser(this._installation, this._rule, this._id, UserTypeEnum.User, RuleUserScopeEnum.Member, name, guid, email, account, this._pathType, this._credentials, ao.Path, null, PathScopeEnum.Base, this._options, this._created, this._lastModified));
                            }
                        }
                    }
                }

                return users;
            }
            /// <summary>
            /// Passes no options, so Google Apps and Office 365 users always get "" from this
            /// overload.
            /// </summary>
            public string GetDirectoryProperty(string name)
            {
                return GetDirectoryProperty(name, null);
            }
            /// <summary>
            /// Active Directory reads the attribute directly. Google Apps and Office 365 need
            /// options of the matching type and load the whole profile once, through the shared
            /// profile cache. Options of the wrong type give "".
            /// </summary>
            public string GetDirectoryProperty(string name, IComponentOptions options)
            {
                try
                {
                    switch (this.PathType)
                    {
                        case UserPathTypeEnum.ActiveDirectory:
                            return ActiveDirectoryAccess.GetPropertyString(this.GetLdapObject(), name);
                        case UserPathTypeEnum.GoogleApps:
                            if (options != null && options is IGoogleAppsOptions)
                            {
                                // The key is the hash of text such as "GoogleApps_jdoe"; the path
                                // type prefix keeps the same account name under Google Apps and
                                // Office 365 on separate entries.
                                int profileCacheId = String.Format("{0}_{1}", this.PathType, this.AccountName).GetHashCode();
                                // A null from Read means no cached profile, so the profile is
                                // fetched and written back under the same key for later property
                                // reads.
                                GoogleAppsUserProfile gaUser = (GoogleAppsUserProfile)TableRuleUser.RuleUser.directoryProfileCache.Read(profileCacheId);
                                if (gaUser == null)
                                {
                                    IGoogleAppsOptions gaoptions = (IGoogleAppsOptions)options;
                                    QuariTo.GoogleApps.Profiles profileGA = new QuariTo.GoogleApps.Profiles(string.IsNullOrEmpty(this.Path) ? gaoptions.Domain : this.Path, gaoptions.Credentials, CommonSettings.GoogleApps.Proxy, CommonSettings.GoogleApps.GoogleAppsPropertyTranslationList);
                                    gaUser = profileGA.GetProfile(this.AccountName);
                                    TableRuleUser.RuleUser.directoryProfileCache.Write(profileCacheId, gaUser);
                                }
                                return gaUser.GetProperty(name);
                            }
                            break;
                        case UserPathTypeEnum.Office365:
                            if (options != null && options is IOffice365Options)
                            {
                                int profileCacheId = String.Format("{0}_{1}", this.PathType, this.AccountName).GetHashCode();
                                Office365UserProfile o365User = (Office365UserProfile)TableRuleUser.RuleUser.directoryProfileCache.Read(profileCacheId);
                                if (o365User == null)
                                {
                                    IOffice365Options o365options = (IOffice365Options)options;
                                    QuariTo.Office365.Profiles profileO365 = new QuariTo.Office365.Profiles(o365options.Credentials, QuariTo.AlbeNix.Signatures.Common.Settings.CommonSettings.Office365.Proxy, CommonSettings.Office365.Office365PropertyTranslationList);
                                    o365User = profileO365.GetProfile(this.AccountName);
                                    TableRuleUser.RuleUser.directoryProfileCache.Write(profileCacheId, o365User);
                                }
                                return o365User.GetProperty(name);
                            }
                            break;
                    }
                }
                catch { }
                // Reached when the path type or options do not match; the empty catch above also
                // sends every failure here, such as a directory error or a missing profile, so
                // callers get "" and never an exception.
                return "";
            }
            /// <summary>
            /// Active Directory only: reads the first "manager" value as a path, binds that object
            /// through this user's LDAP object and returns the requested attribute as text. No
            /// manager, or another path type, gives "".
            /// </summary>
            public string GetManagerProperty(string name)
            {
                if (this.PathType == UserPathTypeEnum.ActiveDirectory)
                {
                    ILdapObject ldapObject = this.GetLdapObject();
                    using (DirectoryEntry de = ldapObject.GetDirectoryEntry())
                    {
                        if (de.Properties.Contains("manager"))
                        {
                            ILdapObject ao = new LdapObject(ldapObject, (string)de.Properties["manager"][0]);
                            return ActiveDirectoryAccess.GetPropertyString(ao, name);
                        }
                    }
                }
                return "";
            }
            /// <summary>
            /// Active Directory only: returns the first value of the named attribute, cast to a
            /// byte array, so the attribute must hold binary data. A missing attribute, or another
            /// path type, gives null.
            /// </summary>
            public byte[] GetImageProperty(string name)
            {
                if (this.PathType == UserPathTypeEnum.ActiveDirectory)
                {
                    ILdapObject ldapObject = this.GetLdapObject();
                    using (DirectoryEntry de = ldapObject.GetDirectoryEntry())
                    {
                        if (de.Properties.Contains(name))
                        {
                            return (byte[])de.Properties[name][0];
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Two rule users are equal when their account names or, failing that, their email
            /// addresses match, ignoring case; empty values never match. "JDoe" equals "jdoe". An
            /// object with neither an account nor an email equals nothing, not even itself, so
            /// RuleUsersResolved never drops such an object as a duplicate.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is IRuleUser)
                {
                    IRuleUser ro = (IRuleUser)obj;
                    if (!string.IsNullOrEmpty(ro.AccountName) && !string.IsNullOrEmpty(this.AccountName) && string.Compare(ro.AccountName, this.AccountName, true) == 0)
                    {
                        return true;
                    }
                    if (!string.IsNullOrEmpty(ro.EmailAddress) && !string.IsNullOrEmpty(this.EmailAddress) && string.Compare(ro.EmailAddress, this.EmailAddress, true) == 0)
                    {
                        return true;
                    }
                }
                else if (obj is string)
                {
                    string os = (string)obj;
                    if (!string.IsNullOrEmpty(os) && !string.IsNullOrEmpty(this.AccountName) && string.Compare(os, this.AccountName, true) == 0)
                    {
                        return true;
                    }
                    if (!string.IsNullOrEmpty(os) && !string.IsNullOrEmpty(this.EmailAddress) && string.Compare(os, this.EmailAddress, true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A serializable copy of a rule user's identity and path data; EmailAlias is fixed when
        /// the copy is made and never looked up again. Credentials are serialized along with the
        /// rest, so the object behind ILdapCredentials has to be serializable too.
        /// </summary>
        [Serializable()]
        public class SerializableRuleUser : ISerializableRuleUser
        {
            private int _id;
            private UserTypeEnum _type;
            private RuleUserScopeEnum _scope;
            private string _name;
            private Guid _guid;
            private string _emailAddress;
            private string _emailAlias;
            private string _accountName;
            private UserPathTypeEnum _pathType;
            private ILdapCredentials _credentials;
            private string _path;
            private string _filter;
            private PathScopeEnum _pathScope;
            private UserOptionsEnum _options;

            public SerializableRuleUser(int id, UserTypeEnum type, RuleUserScopeEnum scope, string name, Guid guid, string emailAddress, string emailAlias, string accountName, UserPathTypeEnum pathType, ILdapCredentials credentials, string path, string filter, PathScopeEnum pathScope, UserOptionsEnum options)
            {
                this._id = id;
                this._type = type;
                this._scope = scope;
                this._name = name;
                this._guid = guid;
                this._emailAddress = emailAddress;
                this._emailAlias = emailAlias;
                this._accountName = accountName;
                this._pathType = pathType;
                this._credentials = credentials;
                this._path = path;
                this._filter = filter;
                this._pathScope = pathScope;
                this._options = options;
            }

            public int Id
            {
                get { return this._id; }
            }
            public string Name
            {
                get { return this._name; }
                set { this._name = value; }
            }
            /// <summary>
            /// Same rule as in RuleUser: Name when there is no path, otherwise the first "cn"
            /// value, read from the directory on each call.
            /// </summary>
            public string PreWin2000Name
            {
                get
                {
                    if (string.IsNullOrEmpty(this._path))
                    {
                        return this._name;
                    }
                    else
                    {
                        using (DirectoryEntry de = this.GetLdapObject().GetDirectoryEntry())
                        {
                            return (string)de.Properties["cn"][0];
                        }
                    }
                }
            }
            public string TypeString
            {
                get { return TableRuleUser.SerializableRuleUser.GetTypeString(this.Type); }
            }
            public UserTypeEnum Type
            {
                get { return this._type; }
                set { this._type = value; }
            }
            public RuleUserScopeEnum Scope
            {
                get { return this._scope; }
                set { this._scope = value; }
            }
            public Guid Guid
            {
                get { return this._guid; }
            }
            public string EmailAddress
            {
                get { return this._emailAddress; }
                set { this._emailAddress = value; }
            }
            public string EmailAlias
            {
                get { return this._emailAlias; }
            }
            public string AccountName
            {
                get { return this._accountName; }
                set { this._accountName = value; }
            }
            public UserPathTypeEnum PathType
            {
                get { return this._pathType; }
            }
            public ILdapCredentials Credentials
            {
                get { return this._credentials; }
                set { this._credentials = value; }
            }
            public string Path
            {
                get { return this._path; }
                set { this._path = value; }
            }
            public string Filter
            {
                get { return this._filter; }
                set { this._filter = value; }
            }
            public PathScopeEnum PathScope
            {
                get { return this._pathScope; }
                set { this._pathScope = value; }
            }
            public UserOptionsEnum Options
            {
                get { return this._options; }
                set { this._options = value; }
            }

            /// <summary>
            /// Same mapping as RuleUser.GetType, but without an "organizationalunit" case, so units
            /// map to Other here.
            /// </summary>
            public static UserTypeEnum GetType(DirectoryEntry de)
            {
                switch (de.SchemaClassName.ToLower())
                {
                    case "user":
                    case "dominoperson":
                        return UserTypeEnum.User;
                    case "group":
                    case "dominogroup":
                        return UserTypeEnum.Group;
                    case "contact":
                        return UserTypeEnum.Contact;
                    case "publicfolder":
                        return UserTypeEnum.PublicFolder;
                    case "msexchdynamicdistributionlist":
                        return UserTypeEnum.DynamicDistributionGroup;
                    default:
                        return UserTypeEnum.Other;
                }
            }
            /// <summary>
            /// Gives the same labels as RuleUser.GetTypeString, with the generic "other" label for
            /// every type without its own case.
            /// </summary>
            public static string GetTypeString(UserTypeEnum c)
            {
                switch (c)
                {
                    case UserTypeEnum.User: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_USER");
                    case UserTypeEnum.Group: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_GROUP");
                    case UserTypeEnum.Contact: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_CONTACT");
                    case UserTypeEnum.PublicFolder: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_PUBFOLDER");
                    case UserTypeEnum.Domain: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_DOMAIN");
                    case UserTypeEnum.DynamicDistributionGroup: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_EXDLQUERY");
                    case UserTypeEnum.LdapQuery: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPQUERY");
                    case UserTypeEnum.LdapFilter: return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_LDAPFILTER");
                    default:
                        return ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_OTHER");
                }
            }

            /// <summary>
            /// Creates a new LDAP object from the stored path and credentials on each call;
            /// PreWin2000Name uses it to bind.
            /// </summary>
            public ILdapObject GetLdapObject()
            {
                return new LdapObject(this._path, this._credentials);
            }
        }
    }
}
