/*
 * Reads user and group data from an Office 365 remote PowerShell session and exposes it as profile
 * dictionaries and object lists. Profiles opens a fresh runspace for each GetProfile call, runs
 * get-user for one identity and copies selected properties into a dictionary keyed by the
 * lower-cased names from its translation map. Administration instead keeps one runspace in _rs,
 * created lazily by Init (directly or by the first query) and released by Dispose, and runs
 * get-user, get-group and related commands on it. Group membership is resolved by looking each
 * member id up as a user first and then as a group, recursing into nested groups while
 * _groupsInExpansion keeps cycles from looping forever.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using QuariTo.Common;

namespace QuariTo.Office365
{
    /// <summary>
    /// Converts one user's get-user result into a profile dictionary; each translation entry maps a
    /// profile key to the PowerShell property whose value fills it.
    /// </summary>
    public class Profiles
    {
        ICredentials _credentials;
        IOffice365Proxy _proxy;
        /// <summary>
        /// Key: name stored in the profile (lower-cased when used); value: property name read from
        /// the get-user result.
        /// </summary>
        IDictionary<string, string> _translations;

        /// <summary>
        /// Chains to the two-argument constructor with no proxy, so the default translation table
        /// below is used.
        /// </summary>
        public Profiles(ICredentials credentials)
            : this(credentials, (IOffice365Proxy)null)
        { }

        public Profiles(ICredentials credentials, IOffice365Proxy proxy)
        {
            _credentials = credentials;
            _proxy = proxy;
            // Default table: the left side is the profile key, the right side the get-user
            // property; Add throws on a duplicate key, so each key appears once here.
            _translations = new Dictionary<string, string>();
            _translations.Add("mail", "WindowsEmailAddress");
            _translations.Add("manager", "Manager");
            _translations.Add("l", "City");
            _translations.Add("co", "CountryOrRegion");
            _translations.Add("company", "Company");
            _translations.Add("postofficebox", "PostOfficeBox");
            _translations.Add("st", "StateOrProvince");
            _translations.Add("streetaddress", "StreetAddress");
            _translations.Add("postalcode", "PostalCode");
            _translations.Add("facsimiletelephonenumber", "Fax");
            _translations.Add("mobile", "MobilePhone");
            _translations.Add("telephonenumber", "Phone");
            _translations.Add("title", "Title");
            _translations.Add("givenname", "FirstName");
            _translations.Add("cn", "DisplayName");
            _translations.Add("sn", "LastName");
            _translations.Add("wwwhomepage", "WebPage");
            _translations.Add("physicaldeliveryofficename", "Office");
        }

        /// <summary>
        /// Initializes a new instance of the Profiles class
        /// </summary>
        /// <param name="credentials">Office 365 credentials</param>
        /// <param name="translations">Dictionary object that translates from one attribute name to another.</param>
        public Profiles(ICredentials credentials, IDictionary<string, string> translations)
            : this(credentials, null, translations)
        { }

        /// <summary>
        /// Initializes a new instance of the Profiles class
        /// </summary>
        /// <param name="credentials">Office 365 credentials</param>
        /// <param name="proxy">Proxy information to be used</param>
        /// <param name="translations">Dictionary object that translates from one attribute name to another.</param>
        public Profiles(ICredentials credentials, IOffice365Proxy proxy, IDictionary<string, string> translations)
        {
            _credentials = credentials;
            _proxy = proxy;
            // The caller's dictionary is kept by reference, so later changes to it show up in
            // subsequent GetProfile calls; a null dictionary makes GetProfile throw once a user is
            // found and the table is enumerated.
            _translations = translations;
        }

        public Office365UserProfile GetProfile(Office365User user)
        {
            // Delegates to the id overload, so a new runspace is opened for this call as well.
            return GetProfile(user.Id);

        }

        public Office365UserProfile GetProfile(string userId)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();

            // A runspace is opened and disposed per call, so every GetProfile pays the connection
            // cost, whereas Administration reuses one.
            using (Runspace rs = Powershell.GetRunspace(_credentials, _proxy))
            {
                using (Pipeline pipeline = rs.CreatePipeline())
                {
                    Command cmd = new Command("get-user");
                    cmd.Parameters.Add("Identity", userId);
                    pipeline.Commands.Add(cmd);
                    Collection<PSObject> found = pipeline.Invoke();
                    // Zero or several matches leave values empty, and an Office365UserProfile with
                    // no entries is still returned rather than null or an exception.
                    if (found.Count == 1)
                    {
                        PSObject obj = found[0];
                        foreach (KeyValuePair<string, string> item in _translations)
                        {
                            // Keys are lower-cased, so entries differing only in case, e.g. "Mail"
                            // and "mail", collapse to one; whichever is enumerated first wins.
                            if (!values.ContainsKey(item.Key.ToLower()))
                                values.Add(item.Key.ToLower(), GetPropertySafe(obj, item.Value));
                        }
                    }
                    pipeline.Stop();
                }
            }

            return new Office365UserProfile(values, _credentials);
        }

        /// <summary>
        /// Any exception while reading, such as from a missing property or a null value, is
        /// swallowed and yields null, so callers cannot tell these cases apart.
        /// </summary>
        private string GetPropertySafe(PSObject obj, string name)
        {
            string ret = null;
            try
            {
                ret = obj.Properties[name].Value.ToString();
            }
            catch
            { }
            return ret;
        }
    }


    /// <summary>
    /// Keeps one runspace open across calls; the instance must be disposed to close it.
    /// </summary>
    public class Administration : IDisposable
    {
        ICredentials _credentials;
        IOffice365Proxy _proxy;
        /// <summary>
        /// Null until Init runs; each query method calls Init first when it is null, so GetObject
        /// can assume it is set.
        /// </summary>
        Runspace _rs;
        // Member ids of nested groups currently being expanded by GetGroupMembers.
        List<string> _groupsInExpansion = new List<string>();

        /// <summary>
        /// Initializes a new instance of the Administration class
        /// </summary>
        /// <param name="credentials">Office 365 credentials</param>
        public Administration(ICredentials credentials)
            : this(credentials, null)
        { }

        /// <summary>
        /// Initializes a new instance of the Administration class
        /// </summary>
        /// <param name="credentials">Office 365 credentials</param>
        /// <param name="proxy">Proxy information to be used</param>
        public Administration(ICredentials credentials, IOffice365Proxy proxy)
        {
            _credentials = credentials;
            _proxy = proxy;
            _rs = null;
        }

        /// <summary>
        /// Initializes the Administration class
        /// </summary>
        public void Init()
        {
            // Init only creates a runspace when none exists; later calls neither reconnect nor
            // re-check the credentials.
            if (_rs == null)
                _rs = Powershell.GetRunspace(_credentials, _proxy);
        }

        /// <summary>
        /// Disposes the runspace only if Init created one; _rs is left set afterwards, so Init will
        /// not create a new one on this instance.
        /// </summary>
        public void Dispose()
        {
            if (_rs != null)
                _rs.Dispose();
        }

        /// <summary>
        /// Success only means a runspace could be created; if one already exists it returns true
        /// without contacting the service again, and on failure errorMessage holds the full
        /// exception text including the stack trace.
        /// </summary>
        public bool VerifyCredentials(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                Init();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.ToString();
            }

            return false;
        }

        /// <summary>
        /// Users come first, then groups; each list issues its own unlimited query on the shared
        /// runspace.
        /// </summary>
        public List<Office365Object> GetObjectList()
        {
            List<Office365Object> list = new List<Office365Object>();
            foreach (Office365User user in GetUserList())
                list.Add(user);

            foreach (Office365Group group in GetGroupList())
                list.Add(group);

            return list;
        }

        public List<Office365User> GetUserList()
        {
            List<Office365User> list = new List<Office365User>();

            if (_rs == null)
                Init();

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-user");
                // Unlimited asks get-user for every user rather than the cmdlet's default result
                // limit.
                cmd.Parameters.Add("ResultSize", "Unlimited");
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();

                foreach (PSObject obj in found)
                {
                    try
                    {
                        // Objects lacking either a display name or an email address are skipped; a
                        // missing property or a non-string value throws, and the catch skips that
                        // object too.
                        if (!string.IsNullOrEmpty((string)obj.Properties["DisplayName"].Value) &&
                            !string.IsNullOrEmpty((string)obj.Properties["WindowsEmailAddress"].Value))
                        {
                            list.Add(new Office365User(obj, _credentials));
                        }
                    }
                    catch
                    { }
                }
                pipeline.Stop();
            }
            return list;
        }

        public List<Office365Group> GetGroupList()
        {
            List<Office365Group> list = new List<Office365Group>();

            if (_rs == null)
                Init();

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-group");
                cmd.Parameters.Add("ResultSize", "Unlimited");
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();

                foreach (PSObject obj in found)
                {
                    try
                    {
                        // Unlike users, groups need only one of DisplayName or Name to be
                        // non-empty.
                        if (!string.IsNullOrEmpty((string)obj.Properties["DisplayName"].Value) ||
                            !string.IsNullOrEmpty((string)obj.Properties["Name"].Value))
                        {
                            list.Add(new Office365Group(obj, _credentials));
                        }
                    }
                    catch
                    { }
                }
                pipeline.Stop();
            }
            return list;
        }

        /// <summary>
        /// Returns users only, with nested groups flattened; the same user can appear several times
        /// when it is reachable through more than one path.
        /// </summary>
        public List<Office365User> GetGroupMembers(Office365Group group)
        {
            List<Office365User> list = new List<Office365User>();

            if (_rs == null)
                Init();

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-group");
                cmd.Parameters.Add("Identity", group.Id);
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();

                foreach (PSObject obj in found)
                {
                    // Members arrives wrapped in a PSObject; its base object is enumerated and
                    // each entry is cast to string, which throws if an entry is not a string.
                    PSObject list1 = (PSObject)obj.Properties["Members"].Value;
                    foreach (string item in (System.Collections.IEnumerable)list1.BaseObject)
                    {
                        // Each member id costs up to two more commands: get-user, then get-group
                        // if that does not find exactly one; ids found by neither are ignored.
                        Office365Object objRec = GetObject(item);
                        if (objRec != null)
                        {
                            if (objRec.Type == Office365ObjectTypeEnum.Group)
                            {
                                // a group already being expanded on the current path is not expanded again
                                if (!_groupsInExpansion.Contains(item))
                                {
                                    // Example: the top-level group itself is not recorded, so for
                                    // A containing B and B containing A, expanding A adds B,
                                    // expands A again from within B, and only there finds B
                                    // already on the path and stops; A's users are listed twice.
                                    _groupsInExpansion.Add(item);
                                    try
                                    {
                                        list.AddRange(GetGroupMembers((Office365Group)objRec));
                                    }
                                    finally
                                    {
                                        // Removing in finally keeps the list limited to the
                                        // current path even if a nested call throws, so a group
                                        // reached again through a sibling branch is expanded
                                        // again.
                                        _groupsInExpansion.Remove(item);
                                    }
                                }
                            }
                            else
                            {
                                list.Add((Office365User)objRec);
                            }
                        }
                    }
                }
                pipeline.Stop();
            }
            return list;
        }

        /// <summary>
        /// Builds the complete flattened member list before comparing Ids, so the cost is that of a
        /// full GetGroupMembers call.
        /// </summary>
        public bool UserIsMember(Office365Group group, Office365User user)
        {
            foreach (Office365User userTest in GetGroupMembers(group))
            {
                if (userTest.Id == user.Id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Tries the id as a user first; a group is looked up only when get-user does not return
        /// exactly one match, and null comes back when neither does.
        /// </summary>
        private Office365Object GetObject(string id)
        {
            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-user");
                cmd.Parameters.Add("Identity", id);
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();
                // Returning here leaves the using block, which disposes the pipeline without
                // reaching the Stop call below.
                if (found.Count == 1)
                    return new Office365User(found[0], _credentials);
                pipeline.Stop();
            }

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-group");
                cmd.Parameters.Add("Identity", id);
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();
                if (found.Count == 1)
                    return new Office365Group(found[0], _credentials);
                pipeline.Stop();
            }

            return null;
        }

        /// <summary>
        /// Assigns the ApplicationImpersonation management role to the given user under the given
        /// assignment name; the command's output is discarded.
        /// </summary>
        public void CreateApplicationImpersonation(string name, string user)
        {
            if (_rs == null)
                Init();

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("New-ManagementRoleAssignment");
                cmd.Parameters.Add("Name", name);
                cmd.Parameters.Add("Role", "ApplicationImpersonation");
                cmd.Parameters.Add("User", user);
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();
                pipeline.Stop();
            }
        }

        /// <summary>
        /// Runs get-qadgroup on the same runspace, so that command must be available there; results
        /// are filtered and wrapped exactly as in GetGroupList.
        /// </summary>
        public List<Office365Group> GetQADGroupList()
        {
            List<Office365Group> list = new List<Office365Group>();

            if (_rs == null)
                Init();

            using (Pipeline pipeline = _rs.CreatePipeline())
            {
                Command cmd = new Command("get-qadgroup");
                cmd.Parameters.Add("PageSize", "10000");
                pipeline.Commands.Add(cmd);
                Collection<PSObject> found = pipeline.Invoke();

                foreach (PSObject obj in found)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty((string)obj.Properties["DisplayName"].Value) ||
                            !string.IsNullOrEmpty((string)obj.Properties["Name"].Value))
                        {
                            list.Add(new Office365Group(obj, _credentials));
                        }
                    }
                    catch
                    { }
                }
                pipeline.Stop();
            }
            return list;
        }

    }
}
