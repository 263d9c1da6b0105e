using System;
using System.Collections.Generic;
using System.Net;
using Google.GData.Apps;
using Google.GData.Apps.GoogleMailSettings;
using Google.GData.Client;
using QuariTo.Common;
using ICredentials = QuariTo.Common.ICredentials;

namespace QuariTo.GoogleApps
{

    #region Common
    // objects or classes that common to all Google App objects

    internal static class Common
    {
        private const string APPLICATION_NAME = "AlbeNix Signatures";

        /// <summary>
        /// Creates a new, proxy-enabled AppsService object
        /// </summary>
        public static AppsService GetAppsService(string domain, ICredentials credentials, IWebProxy proxy)
        {
            // The service signs in with the administrator's user name and password; the proxy is
            // set only when one is given, otherwise the default request factory is left in place.
            AppsService service = new AppsService(domain, credentials.UserName, credentials.Password);

            if (proxy != null)
            {
                // The factory is cast to GDataRequestFactory so its Proxy can be set; it is then
                // installed on the service again.
                GDataRequestFactory factory = (GDataRequestFactory)service.CreateRequestFactory();
                factory.Proxy = proxy;
                service.SetRequestFactory(factory);
            }

            return service;
        }

        /// <summary>
        /// Creates a new, proxy-enabled Google mail settings service object
        /// </summary>
        public static GoogleMailSettingsService GetGoogleMailSettingsService(string domain, ICredentials credentials, IWebProxy proxy)
        {
            GoogleMailSettingsService service = new GoogleMailSettingsService(domain, APPLICATION_NAME);
            service.setUserCredentials(credentials.UserName, credentials.Password);

            if (proxy != null)
            {
                // Here the existing factory is changed in place, so the service needs no
                // SetRequestFactory call.
                GDataGAuthRequestFactory factory = (GDataGAuthRequestFactory)service.RequestFactory;
                factory.Proxy = proxy;
            }

            return service;
        }

        /// <summary>
        /// Creates a new, proxy-enabled ContactsRequest object
        /// </summary>
        public static Google.Contacts.ContactsRequest GetContactsRequest(string domain, ICredentials credentials, IWebProxy proxy)
        {
            RequestSettings settings = new RequestSettings(APPLICATION_NAME, credentials.UserName, credentials.Password);
            Google.Contacts.ContactsRequest gRequest = new Google.Contacts.ContactsRequest(settings);

            if (proxy != null)
            {
                GDataGAuthRequestFactory factory = (GDataGAuthRequestFactory)gRequest.Service.RequestFactory;
                factory.Proxy = proxy;
            }

            return gRequest;
        }
    }
    #endregion

    #region Objects

    // Group and User are derived from the same, generic GoogleAppsObject
    // class so that they can be treated similar in collections and lists
    // and that other methods may accept both as parameters.

    /// <summary>
    /// The type of the generic GoogleAppsObject.  Either user or group.
    /// </summary>
    public enum GoogleAppsObjectTypeEnum
    {
        /// <summary>
        /// Generic google apps user
        /// </summary>
        User,
        /// <summary>
        /// Generic google apps group
        /// </summary>
        Group
    }

    /// <summary>
    /// Base class for both Google Apps User and Group
    /// </summary>
    [Serializable()]
    public class GoogleAppsObject
    {
        private GoogleAppsObjectTypeEnum _type;

        /// <summary>
        /// A generic GoogleAppsObject that is expendable for either a group or user
        /// </summary>
        /// <param name="type">the type of the object</param>
        public GoogleAppsObject(GoogleAppsObjectTypeEnum type)
        {
            _type = type;
        }

        /// <summary>
        /// The type of the object.
        /// </summary>
        public GoogleAppsObjectTypeEnum Type
        {
            get { return _type; }
        }

        /// <summary>
        /// The id (unique) of the object.  This function is intended to be overridden by a derived
        /// class that implements the method or property.
        /// </summary>
        public virtual string Id
        {
            get { return null; }
        }

        /// <summary>
        /// The name of the object.  This function is intended to be overridden by a derived
        /// class that implements the method or property.
        /// </summary>
        public virtual string Name
        {
            get { return null; }
        }

        /// <summary>
        /// The email address of the object.  This function is intended to be overridden by a derived
        /// class that implements the method or property.
        /// </summary>
        public virtual string EmailAddress
        {
            get { return null; }
        }

        /// <summary>
        /// The domain of the object.  This function is intended to be overridden by a derived
        /// class that implements the method or property.
        /// </summary>
        public virtual string Domain
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the credentials that were used to create this object.  This function is intended 
        /// to be overridden by a derived class that implements the method or property.
        /// </summary>
        public virtual ICredentials Credentials
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Group class that represents a Google Apps group
    /// </summary>
    [Serializable()]
    public class GoogleAppsGroup : GoogleAppsObject
    {
        private string _id;
        private string _name;
        private string _domain;
        private ICredentials _credentials;

        /// <summary>
        /// The group entry's id and name are passed on; Administration.GetGroupList uses the id for
        /// both instead.
        /// </summary>
        public GoogleAppsGroup(GroupEntry group, string domain, ICredentials credentials)
            : this(group.GroupId, group.GroupName, domain, credentials) { }

        public GoogleAppsGroup(string id, string name, string domain, ICredentials credentials)
            : base(GoogleAppsObjectTypeEnum.Group)
        {
            _id = id;
            _name = name;
            _domain = domain;
            _credentials = credentials;
        }

        /// <summary>
        /// The name of the group
        /// </summary>
        public override string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The id of the group (typically an email address)
        /// </summary>
        public override string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// The email address of the group
        /// </summary>
        public override string EmailAddress
        {
            get { return _id; }
        }

        /// <summary>
        /// The domain of the group
        /// </summary>
        public override string Domain
        {
            get { return _domain; }
        }

        /// <summary>
        /// Gets the credentials used when creating this object
        /// </summary>
        public override ICredentials Credentials
        {
            get { return _credentials; }
        }
    }

    /// <summary>
    /// User class that represents a google apps user
    /// </summary>
    [Serializable()]
    public class GoogleAppsUser : GoogleAppsObject
    {
        private string _login;
        private string _firstName;
        private string _lastName;
        private string _domain;
        private ICredentials _credentials;

        /// <summary>
        /// User name and given and family names come straight from the entry, so a null Login or
        /// Name throws here.
        /// </summary>
        public GoogleAppsUser(UserEntry user, string domain, ICredentials credentials)
            : this(user.Login.UserName, user.Name.GivenName, user.Name.FamilyName, domain, credentials) { }

        public GoogleAppsUser(string login, string firstName, string lastName, string domain, ICredentials credentials)
            : base(GoogleAppsObjectTypeEnum.User)
        {
            _login = login;
            _firstName = firstName;
            _lastName = lastName;
            _domain = domain;
            _credentials = credentials;
        }

        /// <summary>
        /// Gets the login name.  The login name is also the first part
        /// of the email address.
        /// </summary>
        public string LoginName
        {
            get { return _login; }
        }

        /// <summary>
        /// Gets the first name of the user
        /// </summary>
        public string FirstName
        {
            get { return _firstName; }
        }

        /// <summary>
        /// Gets the last name of the user
        /// </summary>
        public string LastName
        {
            get { return _lastName; }
        }

        /// <summary>
        /// Gets the full name (first + last) of the user
        /// </summary>
        public string FullName
        {
            // Either name may be null, which formats as empty, giving for example "Ann " or "
            // Lee".
            get { return String.Format("{0} {1}", _firstName, _lastName); }
        }
        
        /// <summary>
        /// Gets the email address of the user
        /// </summary>
        public override string EmailAddress
        {
            get { return String.Format("{0}@{1}", _login, _domain); }
        }

        /// <summary>
        /// Gets the id of the user (the login name)
        /// </summary>
        public override string Id
        {
            get { return LoginName; }
        }

        /// <summary>
        /// Gets the name of the user (the users full name)
        /// </summary>
        public override string Name
        {
            get { return FullName; }
        }

        /// <summary>
        /// Gets the domain of the user
        /// </summary>
        public override string Domain
        {
            get { return _domain; }
        }

        /// <summary>
        /// Gets the credentials used when creating this object
        /// </summary>
        public override ICredentials Credentials
        {
            get { return _credentials; }
        }
    }

    /// <summary>
    /// User profile class that represents a google apps user's profile
    /// </summary>
    [Serializable()]
    public class GoogleAppsUserProfile
    {
        private Dictionary<string, string> _properties;
        private string _domain;
        private ICredentials _credentials;

        public GoogleAppsUserProfile(Dictionary<string, string>properties, string domain, ICredentials credentials)
        {
            // The domain is cut at the first '|' here too, so a profile's domain never contains
            // one.
            if (domain.Contains("|"))
            {
                _domain = domain.Split('|')[0];
            }
            else
            {
                _domain = domain;
            }

            _properties = properties;
            _credentials = credentials;
        }

        /// <summary>
        /// Gets the property from the profile
        /// </summary>
        /// <param name="name">name of the property; examples include telephoneNumber, mail, cn, mobile, st</param>
        /// <returns>value of the property</returns>
        public string GetProperty(string name)
        {
            // Names are lowercased to match the keys stored by Profiles.GetProfile; a null or
            // empty name, or an unknown name, gives null.
            if (!String.IsNullOrEmpty(name))
            {
                name = name.ToLower();
                if(_properties.ContainsKey(name))
                {
                    return _properties[name];
                }
            }

            return null;
        }
    }
    #endregion

    #region Administration

    /// <summary>
    /// Adminsitration class allows getting user and group lists
    /// </summary>
    public partial class Administration
    {
        /// <summary>
        /// Each credential carries its own domain; user and group lists are merged over all of them
        /// in list order.
        /// </summary>
        private List<ICredentials> _credentials;
        private IWebProxy _proxy;
        /// <summary>
        /// Member ids of nested groups currently being expanded by GetGroupMembers.
        /// </summary>
        private List<string> _groupsInExpansion = new List<string>();

        /// <summary>
        /// Creates a new administration credentials with the specified credentials
        /// </summary>
        /// <param name="credentials">google credentials with domain administrator access</param>
        public Administration(ICredentials credentials) : this(credentials.Domain, credentials) { }

        /// <summary>
        /// Creates a new administration credentials with the specified domain and credentials
        /// </summary>
        /// <param name="domain">domain to retrieve object list from</param>
        /// <param name="credentials">google credentials with domain administrator access</param>
        public Administration(string domain, ICredentials credentials)
            : this(domain, credentials, null)
        { }

        /// <summary>
        /// Creates a new administration credentials for the specified domain (the text before any '|'),
        /// signed in with the specified credentials, and proxy
        /// </summary>
        public Administration(string domain, ICredentials credentials, IWebProxy proxy)
            : this(new List<ICredentials> { new DomainCredentials(domain.Split('|')[0], credentials) }, proxy)
        { }

        /// <summary>
        /// Creates a new administration credentials with the specified credentials and proxy
        /// </summary>
        /// <param name="credentials">google credentials with domain administrator access</param>
        /// <param name="proxy">proxy to use when connecting to Google.  Set to null to use the local default</param>
        public Administration(ICredentials credentials, IWebProxy proxy)
            : this(credentials.Domain, credentials, proxy)
        { }

        /// <summary>
        /// Creates a new administration credentials with the specified list of credentials and proxy
        /// </summary>
        /// <param name="credentials">google credentials with domain administrator access</param>
        /// <param name="proxy">proxy to use when connecting to Google.  Set to null to use the local default</param>
        public Administration(List<ICredentials> credentials, IWebProxy proxy)
        {
            _credentials = credentials;
            _proxy = proxy;
        }

        /// <summary>
        /// Determines if the credentials specified in the constructor are valid for the Google Apps domain
        /// </summary>
        /// <param name="errorMessage">reason why the credentials failed to validate</param>
        /// <returns>true if the credentials succeeded to verify</returns>
        public bool VerifyCredentials(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Listing groups is used as the check, so it fails if any one of the credentials
                // fails, and the message holds the full exception text.
                GetGroupList();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.ToString();
            }

            return false;
        }
        
        /// <summary>
        /// Gets an object list of users and groups
        /// </summary>
        /// <returns>a list of users followed by groups</returns>
        public List<GoogleAppsObject> GetObjectList()
        {
            List<GoogleAppsObject> returnList = new List<GoogleAppsObject>();

            foreach (GoogleAppsUser user in GetUserList())
            {
                returnList.Add(user);
            }

            foreach (GoogleAppsGroup group in GetGroupList())
            {
                returnList.Add(group);
            }

            return returnList;
        }

        /// <summary>
        /// Gets a list of users on the Apps Domain
        /// </summary>
        /// <returns>a list of users on the Apps Domain</returns>
        public List<GoogleAppsUser> GetUserList()
        {
            List<GoogleAppsUser> returnList = new List<GoogleAppsUser>();
            List<string> usersAdded = new List<string>();
            
            foreach(ICredentials c in _credentials)
            {
                AppsService service = Common.GetAppsService(c.Domain, c, _proxy);

                foreach (UserEntry e in service.RetrieveAllUsers().Entries)
                {
                    // Users are deduplicated by login name and domain, so the same login in two
                    // domains is kept once for each domain.
                    string userKey = (e.Login.UserName + "@" + c.Domain).ToLower();
                    if (!usersAdded.Contains(userKey))
                    {
                        // Each user keeps the credential and domain that found it, which later
                        // calls use to reach that user's domain.
                        returnList.Add(new GoogleAppsUser(e.Login.UserName, e.Name.GivenName, e.Name.FamilyName, c.Domain, c));
                        usersAdded.Add(userKey);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Gets a list of groups on the Apps Domain
        /// </summary>
        /// <returns>a list of groups on the Apps Domain</returns>
        public List<GoogleAppsGroup> GetGroupList()
        {
            List<GoogleAppsGroup> returnList = new List<GoogleAppsGroup>();
            List<string> groupsAdded = new List<string>();

            foreach(ICredentials c in _credentials)
            {
                AppsService service = Common.GetAppsService(c.Domain, c, _proxy);

                foreach (GroupEntry e in service.Groups.RetrieveAllGroups().Entries)
                {
                    // Groups are deduplicated by group id; the id is also stored as the name.
                    if (!groupsAdded.Contains(e.GroupId))
                    {
                        returnList.Add(new GoogleAppsGroup(e.GroupId, e.GroupId, c.Domain, c));
                        groupsAdded.Add(e.GroupId);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Gets a list of group members from the specified group
        /// </summary>
        /// <param name="group">group to obtain members from</param>
        /// <returns>a list of members from the specified group</returns>
        public List<GoogleAppsUser> GetGroupMembers(GoogleAppsGroup group)
        {
            List<GoogleAppsUser> returnList = new List<GoogleAppsUser>();
            
            AppsService service = Common.GetAppsService(group.Domain, group.Credentials, _proxy);

            foreach (MemberEntry m in service.Groups.RetrieveAllMembers(group.Id, false).Entries)
            {
                // The member id must contain '@'; without one IndexOf returns -1 and Substring
                // throws.
                string memberName = m.MemberId.Substring(0, m.MemberId.IndexOf("@"));
                string memberDomain = m.MemberId.Substring(m.MemberId.IndexOf("@") + 1);

                AppsService memberService = service; // set to initial service, just to initialize it

                switch (m.MemberType)
                {
                    case "User":
                        // Domains are compared without case; a member from another domain gets a
                        // service for that domain, still using the group's credentials.
                        if (String.Compare(memberDomain, group.Domain, true) != 0)
                        {
                            // if a member is from another domain, we have to request that domain's
                            // service in order to retrieve the user
                            memberService = Common.GetAppsService(memberDomain, group.Credentials, _proxy);
                        }
                        
                        UserEntry memberUser = (UserEntry)memberService.RetrieveUser(memberName);
                        // The member's domain, not the group's, is stored on the returned user.
                        returnList.Add(new GoogleAppsUser(memberUser, memberDomain, group.Credentials));
                        break;
                    case "Group":
                        if (String.Compare(memberDomain, group.Domain, true) != 0)
                        {
                            memberService = Common.GetAppsService(memberDomain, group.Credentials, _proxy);
                        }

                        GroupEntry memberGroup = null;

                        // The group is first looked up by the part before '@'; if that throws, the
                        // full member id is tried, and a second failure throws out of the method.
                        try
                        {
                            memberGroup = (GroupEntry)memberService.Groups.RetrieveGroup(memberName);
                        }
                        catch
                        {
                            memberGroup = (GroupEntry)memberService.Groups.RetrieveGroup(m.MemberId);
                        }

                        // Nested groups are expanded recursively. Users are not deduplicated, so a
                        // user reached through two paths is listed twice; a group already being
                        // expanded on the current path is not expanded again.
                        string groupKey = m.MemberId.ToLower();
                        if (!_groupsInExpansion.Contains(groupKey))
                        {
                            _groupsInExpansion.Add(groupKey);
                            try
                            {
                                returnList.AddRange(GetGroupMembers(new GoogleAppsGroup(memberGroup, memberDomain, group.Credentials)));
                            }
                            finally
                            {
                                _groupsInExpansion.Remove(groupKey);
                            }
                        }
                        break;
                }
            }

            return returnList;
        }

        /// <summary>
        /// Determines if the specified user is a member of the specified group
        /// </summary>
        /// <param name="group">the google apps group</param>
        /// <param name="user">the google apps user</param>
        /// <returns>true if the user is a member of the group</returns>
        public bool UserIsMember(GoogleAppsGroup group, GoogleAppsUser user)
        {
            AppsService service = Common.GetAppsService(group.Domain, group.Credentials, _proxy);
            // Membership is checked by login name only and through the group's domain and
            // credentials; the user's own domain is not used.
            return service.Groups.IsMember(user.LoginName, group.Id);
        }
    }

    #endregion
}
