/*
 * Decides whether mail users are licensed: it counts this installation's licensed-user rows,
 * compares the count with the license's user limit and, when allowed, auto-licenses unknown users
 * by searching the directory user selections for their address. CheckUserLicensing first looks the
 * user up, using a static cache keyed by address hash, and may then call AutoLicenseUser. After
 * that it copies the licensed record's id and LDAP object onto the user and can repair a stale
 * LDAP path through the record's stored GUID. IsOverLicensed and CheckUserLicensing share
 * LicensedUserCount, a static count that is recomputed when the clock minute changes. Static skip
 * lists stop failed auto-licensing and failed path verification from being retried for the same
 * address or user id.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.AlbeNix.Email.Engine.Common;
using System.DirectoryServices;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Users
{
    /// <summary>
    /// Holds only the log, data session manager and installation passed to the constructor. All
    /// caches are static fields, so every instance in the process shares them.
    /// </summary>
    public class UserLicensing : IDisposable
    {
        #region Members

        /// <summary>
        /// Address hashes for which AutoLicenseUser ended without a result, so it is not run again
        /// for them. The queue is created with the value 1000 passed to LimitedQueue.
        /// </summary>
        private static LimitedQueue<int> autolicenseSkip = new LimitedQueue<int>(1000);
        /// <summary>
        /// Time of the last recount in LicensedUserCount. It stays MinValue until the first count
        /// is taken.
        /// </summary>
        private static DateTime lastLicenseCountCheck = DateTime.MinValue;
        /// <summary>
        /// Cached licensed-user count. The value -1 means no count has been taken yet and forces
        /// the first recount.
        /// </summary>
        private static int lastLicenseCount = -1;
        /// <summary>
        /// User ids whose LDAP path could neither be verified nor repaired, mapped to the failing
        /// path. CheckUserLicensing skips verification for these ids from then on, and nothing in
        /// this class removes entries.
        /// </summary>
        private static Dictionary<int, string> skipVerifyPath = new Dictionary<int, string>();
        /// <summary>
        /// Licensed-user records keyed by the string hash code of the address, or of "&lt;&gt;" for
        /// the postmaster. Only records that were found are stored, and only when useLicUserCache
        /// is true. A user with no record is therefore looked up in the table again on every call.
        /// </summary>
        private static Dictionary<int, ILicensedUser> licUserCache = new Dictionary<int, ILicensedUser>();
        #endregion
        #region Properties

        /// <summary>
        /// These dependencies are set once by the constructor and used for every table, system
        /// parameter and session access below.
        /// </summary>
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        #endregion
        #region Constructors
        //===========================================================================

        public UserLicensing(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            #region Function Code
            //=====================================================
            _log = log;
            _dsm = dsm;
            _installation = installation;
            #endregion
        }
        #endregion
        #region Methods
        #region Public


        /// <summary>
        /// Checks whether or not we are over-licensed.
        /// </summary>
        /// <returns></returns>
        public bool IsOverLicensed()
        {
            #region Function Code
            //===============================================

            using (TableLicense tlicense = new TableLicense(_installation, _dsm))
            {
                // A UserCount of -1 is treated as unlimited by the comparison below and by
                // CheckUserLicensing.
                int licensedUsersMax = tlicense.UserCount;
                // Reading this property may recount the LicensedUser table if the minute has
                // changed since the last count.
                int licensedUsersCount = LicensedUserCount;

                // Statistics are recorded only when SYS_ENABLE_USER_STAT is set, with false as the
                // default. The entry stores the same count used for the limit check.
                if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ENABLE_USER_STAT", false))
                {
                    // Record Entry
                    UserStatistics.RecordEntry(licensedUsersCount);

                    // Attempt to send an e-mail report
                    if (UserStatistics.EmailReport(_log, _dsm, _installation))
                        _log.Debug("Emailed user statistics report");
                }

                // Over-licensed only when a limit exists and the count strictly exceeds it. With a
                // maximum of 50, a count of 50 passes and 51 is reported.
                if ((licensedUsersMax != -1) && (licensedUsersMax < licensedUsersCount))
                {
                    _log.WarnFormat("Over-licensing detected. Number of licensed users:{0} (Maximum allowed:{1})", licensedUsersCount, licensedUsersMax);
                    return true;
                }
            }

            return false;
            #endregion

        }

        /// <summary>
        /// Gets the number of licensed users.
        /// </summary>
        private int LicensedUserCount
        {
            #region Function Code
            //===============================================

            get
            {

                // Recounts on first use, or when the clock's minute differs from the minute of the
                // last count. Calls within the same minute reuse the cached value. For example, a
                // count at 10:15:59 followed by a call at 10:16:01 triggers a recount.
                if ((lastLicenseCount == -1) || (lastLicenseCountCheck.Minute != DateTime.Now.Minute))
                {
                    int count = 0;

                    // Walks the ESENT table directly through the session and table ids instead of
                    // going through a table wrapper class.
                    using (IDataSession session = _dsm.GetSession())
                    using (IDataTable table = session.GetTable("LicensedUser"))
                    {
                        var column = table.GetColumnByName("Email");

                        // The INSTALLATION index orders rows by installation id, so the key, seek
                        // and range below limit the walk to this installation's rows.
                        Microsoft.Isam.Esent.Interop.Api.JetSetCurrentIndex(session.Id, table.Id, "INSTALLATION");
                        Microsoft.Isam.Esent.Interop.Api.MakeKey(session.Id, table.Id, _installation.Id, Microsoft.Isam.Esent.Interop.MakeKeyGrbit.NewKey);
                        Microsoft.Isam.Esent.Interop.Api.MoveBeforeFirst(session.Id, table.Id);

                        // SeekEQ places the cursor on the first row whose key equals the
                        // installation id. If there is none, the loop is skipped and the count
                        // stays 0.
                        if (Microsoft.Isam.Esent.Interop.Api.TrySeek(session.Id, table.Id, Microsoft.Isam.Esent.Interop.SeekGrbit.SeekEQ))
                        {
                            // A fresh key equal to the installation id becomes an inclusive upper
                            // limit. TryMoveNext therefore returns false after the last row of
                            // this installation.
                            Microsoft.Isam.Esent.Interop.Api.MakeKey(session.Id, table.Id, _installation.Id, Microsoft.Isam.Esent.Interop.MakeKeyGrbit.NewKey);
                            Microsoft.Isam.Esent.Interop.Api.JetSetIndexRange(session.Id, table.Id, Microsoft.Isam.Esent.Interop.SetIndexRangeGrbit.RangeUpperLimit | Microsoft.Isam.Esent.Interop.SetIndexRangeGrbit.RangeInclusive);

                            do
                            {
                                // The Email column is read as UTF-16 text. A row with no value
                                // yields null or empty and is not counted.
                                var email = Microsoft.Isam.Esent.Interop.Api.RetrieveColumnAsString(session.Id, table.Id, column.Columnid, UnicodeEncoding.Unicode);

                                if (!string.IsNullOrEmpty(email) &&
                                   email.Contains("@") &&
                                   !email.Contains("*") &&
                                   !email.Contains("?") &&
                                   !email.Contains("<>") &&
                                   !email.StartsWith("<LDAP://"))
                                    count++;
                            }
                            while (Microsoft.Isam.Esent.Interop.Api.TryMoveNext(session.Id, table.Id));
                        }
                    }

                    // The count and time are stored only after the walk completes. If the walk
                    // throws, the old cached value and time stay as they were, and the next call
                    // tries again.
                    lastLicenseCount = count;
                    lastLicenseCountCheck = DateTime.Now;
                }

                return lastLicenseCount;
            }
            #endregion

        }

        /// <summary>
        /// Checks whether a user is licensed or not.
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="attemptAutoLicense">Attempt to auto-license the user if it does not exist within the license table.</param>
        /// <returns>True if licensed.</returns>
        public bool CheckUserLicensing(IAlbeNixUser user, bool attemptAutoLicense, bool useLicUserCache)
        {
            #region Function code
            //===============================================

            using (TableLicensedUser tlicuser = new TableLicensedUser(_installation, _dsm))
            {
                using (TableLicense tlicense = new TableLicense(_installation, _dsm))
                {
                    // Postmaster users are keyed by the hash of "<>" so that they all share one
                    // entry. Every other user is keyed by the hash of the address text.
                    int hash = user.EmailAddress.IsPostmaster ? "<>".GetHashCode() : user.EmailAddress.Address.GetHashCode();
                    ILicensedUser licuser = null;

                    // Try fetching it from the cache first.
                    if (useLicUserCache && licUserCache.ContainsKey(hash))
                        licuser = licUserCache[hash];
                    else
                    {
                        // The lookup uses the same text that was hashed for the cache key.
                        licuser = tlicuser.GetLicensedUserByEmail(user.EmailAddress.IsPostmaster ? "<>" : user.EmailAddress.Address, true);

                        // Add to cache if not null
                        if ((licuser != null) && useLicUserCache)
                            try
                            {
                                // Add throws if the key is already present, for example when
                                // another call cached it first. The exception is swallowed and the
                                // record already there is kept.
                                licUserCache.Add(hash, licuser);
                            }
                            catch { /*ignore*/ }
                    }

                    // Attempt to auto-license, if it fails and the license count is within the allowed limit add it to the
                    // skip list so that we don't keep doing it.
                    if (((licuser == null) &&
                        (attemptAutoLicense == true) &&
                        (user.EmailAddress.IsPostmaster == false) &&
                        (tlicense.UserCount == -1 || (tlicense.UserCount > LicensedUserCount))))
                    {
                        // Reached only for a non-postmaster user with no record, when the caller
                        // allows it, and when the limit is -1 or above the current count. With a
                        // maximum of 50, a count of 49 allows auto-licensing and 50 does not.
                        licuser = AutoLicenseUser(user);

                        // Check if we reached the user license allocation limit.
                        if ((licuser != null) && (tlicense.UserCount != -1) && (tlicense.UserCount <= LicensedUserCount))
                            using (SystemNotifciations sysn = new SystemNotifciations(_log, _dsm, _installation))
                            {
                                // Send the system notification
                                sysn.AutoLicenseLimit();
                            }
                    }

                    // A found or newly created record still returns false if the count is above
                    // the limit.
                    if (licuser != null)
                    {
                        // Equality passes here. With a maximum of 50, a count of 50 is licensed
                        // and 51 is not, which matches IsOverLicensed.
                        if ((tlicense.UserCount == -1) || (tlicense.UserCount >= LicensedUserCount))
                        {
                            // The record id becomes the user's id. The skipVerifyPath list below
                            // is keyed on this id.
                            user.Id = licuser.Id;

                            // Sync the path if required
                            if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_USER_PATH_FROM_SINK", true))
                            {
                                // With SYS_USER_PATH_FROM_SINK on (default true), an LDAP object
                                // already set on the user is kept and the stored one only fills a
                                // gap. With it off, the stored one always replaces it.
                                if (user.LdapObject == null)
                                {
                                    user.LdapObject = licuser.GetLdapObject();

                                    if (user.LdapObject != null)
                                        _log.DebugFormat("LDAP path obtained from licensed users ({0})", user.LdapObject.Path);
                                }
                                else
                                {
                                    if (user.LdapObject != null)
                                        _log.DebugFormat("LDAP path obtained from sink ({0})", user.LdapObject.Path);
                                }
                            }
                            else
                            {
                                user.LdapObject = licuser.GetLdapObject();

                                if (user.LdapObject != null)
                                    _log.DebugFormat("LDAP path obtained from licensed users ({0})", user.LdapObject.Path);
                            }

                            // Verify the path is correct, the object path could have been modified by s-control in the sink.
                            if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTO_USER_PATH_UPDATE", false))
                                try
                                {
                                    // Paths already containing "GUID=" are not checked. For
                                    // others, reading distinguishedName forces a bind and lookup,
                                    // which throws if no object exists at that path any more.
                                    if ((user.LdapObject != null) && (user.LdapObject.Path.Contains("GUID=") == false))
                                    {
                                        // Users already in skipVerifyPath are not checked again.
                                        // Only a warning is logged.
                                        if (skipVerifyPath.ContainsKey(user.Id) == false)
                                            try
                                            {
                                                using (DirectoryEntry testentry = user.LdapObject.GetDirectoryEntry())
                                                {
                                                    // The value read is unused; the read exists only to
                                                    // make a stale path throw into the catch below.
                                                    var id = testentry.Properties["distinguishedName"][0];
                                                }
                                            }
                                            catch
                                            {
                                                _log.WarnFormat("Failed to verify user path '{0}'. Atempting to locate using GUID...", user.LdapObject.Path);

                                                // Builds a second LDAP object from the current one
                                                // with a "<GUID=...>" path made from the GUID stored
                                                // in the licensed record. This lets the object be
                                                // found even after it has moved.
                                                ILdapObject ldapobj = new LdapObject(user.LdapObject, String.Format("<GUID={0}>", licuser.Guid));

                                                using (DirectoryEntry testentry = ldapobj.GetDirectoryEntry())
                                                {
                                                    // If the GUID lookup also throws, control passes to
                                                    // the outer catch, which adds the user to
                                                    // skipVerifyPath.
                                                    var id = testentry.Properties["distinguishedName"][0];

                                                    _log.DebugFormat("Updating user path '{0}'->'{1}'.", user.LdapObject.Path, ldapobj.Path);

                                                    user.LdapObject = ldapobj;
                                                    // The working GUID path replaces the stored path and
                                                    // is written back to the table. Later calls then get
                                                    // it from GetLdapObject.
                                                    licuser.Path = ldapobj.Path;

                                                    // Update the path
                                                    tlicuser.UpdateLicensedUser(new QuariTo.AlbeNix.Email.Data.Common.User("AlbeNix"), licuser);
                                                }

                                            }
                                        else
                                            _log.WarnFormat("User in skip update cache, skipping path update.");
                                    }
                                }
                                catch
                                {
                                    // Note: this happens when both the update fails and 
                                    // the fallback invokation of GetDirectoryEntry fails.
                                    try
                                    {
                                        _log.WarnFormat("User not found, skipping update.");
                                        // Add throws when the id is already listed, and that
                                        // exception is swallowed. This catch also handles any
                                        // other failure during path checking.
                                        skipVerifyPath.Add(user.Id, user.LdapObject.Path);
                                    }
                                    catch { /* in case it already contains it. */ }
                                }

                            // True is returned whether or not path verification or repair
                            // succeeded.
                            return true;
                        }
                    }
                }
            }

            // Reached when no record exists and auto-licensing produced none, or when the count is
            // above the limit.
            return false;
            #endregion
        }

        #endregion

        #region Private

        /// <summary>
        /// Attempts to auto-license a user.
        /// </summary>
        /// <param name="user">User name</param>
        /// <returns>Licensed User if successful.</returns>
        private ILicensedUser AutoLicenseUser(IAlbeNixUser user)
        {
            #region Function Code
            //===============================================

            if (autolicenseSkip.Contains(user.EmailAddress.AddressHash) == false)
            {
                // Obtain the list of domains that should be allowed for auto-license.
                string domainList = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOLICENSE_DOMAIN", "");

                // Set when the user's domain matches an entry in SYS_AUTOLICENSE_DOMAIN. An empty
                // parameter allows every domain.
                bool bNoAutoLicenseError = false;

                // Check whether the user's domain is in the list.
                foreach (string domain in domainList.Split(new char[] { '|' }))
                {
                    // Domains are compared by hash: each listed domain is lowercased, hashed with
                    // GetHashCode32 and compared with the address's DomainHash. For example,
                    // "d1|d2" gives two entries, and the empty pieces produced by "d1||" are
                    // skipped.
                    if (!string.IsNullOrEmpty(domain) && user.EmailAddress.DomainHash.Equals(StringUtils.GetHashCode32(domain.ToLower())))
                    {
                        bNoAutoLicenseError = true;
                        break;
                    }
                }

                // Check domain list.
                if (string.IsNullOrEmpty(domainList) || bNoAutoLicenseError)
                    using (TableUserSelection tus = new TableUserSelection(_installation, _dsm))
                    {
                        // Check if there are no user selections? If non, add one.
                        if (tus.UserSelections.Count == 0)
                        {
                            // When the table holds no selections, a recursive Forest selection
                            // rooted at the path of a default-constructed DirectoryEntry is added,
                            // so there is always something to search.
                            _log.Info("No auto-licensing entry found in table, adding default Active Directory entry");

                            // Top level
                            try
                            {
                                tus.AddUserSelection(new User("AlbeNix"), UserSelectionTypeEnum.Forest,
                                    UserSelectionScopeEnum.Recursive, Guid.NewGuid(), null, UserPathTypeEnum.NoPath, new DirectoryEntry().Path, null, null, true);
                            }
                            catch (Exception ex)
                            {
                                _log.Error("Exception while attempting to add an auto-license entry", ex);
                                // If adding the default selection fails, nothing is searched, and
                                // the address is not put on the skip list, so a later call tries
                                // again.
                                return null;
                            }
                        }

                        // Selections are searched in table order and the first one that yields a
                        // result decides the outcome. An exception in one selection is logged and
                        // the next one is tried.
                        foreach (IUserSelection usel in tus.UserSelections)
                        {
                            try
                            {
                                using (DirectoryEntry root = usel.GetDirectoryEntry())
                                using (DirectorySearcher ds = new DirectorySearcher(root))
                                {
                                    // Build the query
                                    switch (usel.Type)
                                    {
                                        // Forest selections always use a built-in filter and
                                        // ignore any Filter the selection holds.
                                        case UserSelectionTypeEnum.Forest:
                                            switch (usel.PathType)
                                            {
                                                case UserPathTypeEnum.DominoPerson:
                                                    // Matches Domino person or group objects by their
                                                    // mail attribute only, using the escaped address.
                                                    ds.Filter = String.Format("(&(|(objectClass=dominoPerson)(objectClass=dominoGroup))(mail={0}))",
                                                        EscapeLdapFilter(user.EmailAddress.Address));
                                                    break;

                                                default:
                                                    // Matches the listed object classes by mail or by an
                                                    // "smtp:" proxy address, with an extra condition on
                                                    // userAccountControl or msExchRecipientTypeDetails.
                                                    // The escaped address fills both {0} slots.
                                                    ds.Filter = String.Format(
                                                        "(&(|(objectClass=user)(objectClass=publicFolder)(objectClass=contact)(objectClass=group)(objectClass=msExchDynamicDistributionList)" +
                                                            ")(|(mail={0})(proxyAddresses=smtp:{0})" +
                                                                ")(|(!userAccountControl:1.2.840.113556.1.4.803:=2)(msExchRecipientTypeDetails=2)))", EscapeLdapFilter(user.EmailAddress.Address));
                                                    break;
                                            }
                                            break;

                                        default:
                                            switch (usel.PathType)
                                            {
                                                case UserPathTypeEnum.DominoPerson:
                                                    // A selection's own filter is used only if it
                                                    // contains %EMAIL%, which is then replaced by the
                                                    // escaped address. Otherwise the built-in filter for
                                                    // the path type applies.
                                                    if (usel.Filter.Contains("%EMAIL%") == false)
                                                        ds.Filter = String.Format("(&(|(objectClass=dominoPerson)(objectClass=dominoGroup))(mail={0}))",
                                                            EscapeLdapFilter(user.EmailAddress.Address));
                                                    else
                                                        ds.Filter = usel.Filter.Replace("%EMAIL%", EscapeLdapFilter(user.EmailAddress.Address));
                                                    break;

                                                default:
                                                    if (usel.Filter.Contains("%EMAIL%") == false)
                                                        ds.Filter = String.Format(
                                                            "(&(|(objectClass=user)(objectClass=publicFolder)(objectClass=contact)(objectClass=group)(objectClass=msExchDynamicDistributionList)" +
                                                            ")(|(mail={0})(proxyAddresses=smtp:{0})" +
                                                                ")(|(!userAccountControl:1.2.840.113556.1.4.803:=2)(msExchRecipientTypeDetails=2)))", EscapeLdapFilter(user.EmailAddress.Address));
                                                    else
                                                        ds.Filter = usel.Filter.Replace("%EMAIL%", EscapeLdapFilter(user.EmailAddress.Address));
                                                    break;
                                            }
                                            break;
                                    }

                                    // Recursive selections search the whole subtree under the
                                    // root. Any other scope searches only the root's direct
                                    // children.
                                    ds.SearchScope = (usel.Scope == UserSelectionScopeEnum.Recursive) ? SearchScope.Subtree : SearchScope.OneLevel;

                                    // Run the query
                                    _log.InfoFormat("Running auto-licensing query: {0}, {1}, {2}", root.Path, ds.Filter, ds.SearchScope);
                                    // Only the first hit is used. No hit moves on to the next
                                    // selection.
                                    SearchResult result = ds.FindOne();

                                    if (result != null)
                                    {
                                        // Build the path
                                        DirectoryEntry adentry = null;
                                        ILdapObject ldapobj = new LdapObject(result.Path, usel.Credentials);

                                        // The entry is bound with the selection's credentials when
                                        // they carry a user name or an authentication type other
                                        // than None. Otherwise it is bound with just the path.
                                        if (((ldapobj.Credentials != null) &&
                                            ((string.IsNullOrEmpty(ldapobj.Credentials.UserName) == false) ||
                                             ((ldapobj.Credentials.Authentication != System.DirectoryServices.AuthenticationTypes.None)))))
                                        {
                                            adentry = new DirectoryEntry(ldapobj.Path, ldapobj.Credentials.UserName, ldapobj.Credentials.Password);


                                            // The authentication type is set only when it is not
                                            // None, so the DirectoryEntry keeps its own default in
                                            // that case.
                                            if ((ldapobj.Credentials.Authentication != System.DirectoryServices.AuthenticationTypes.None))
                                                adentry.AuthenticationType = ldapobj.Credentials.Authentication;
                                        }
                                        else
                                        {
                                            adentry = new DirectoryEntry(ldapobj.Path);
                                        }


                                        // This using disposes adentry, which was created above
                                        // outside any using block.
                                        using (adentry)
                                        using (TableLicensedUser tlicenseduser = new TableLicensedUser(_installation, _dsm))
                                        {
                                            Guid guid = Guid.NewGuid();
                                            ILicensedUser licensedUser = null;

                                            // Check if this is an un-licensed GUID, if it is a licensed user just add a proxy address.
                                            if (ActiveDirectoryAccess.TryGetObjectGuid(ldapobj, out guid))
                                            {
                                                // An existing record with the same directory GUID
                                                // means this address belongs to an object that is
                                                // already licensed.
                                                licensedUser = tlicenseduser.GetLicensedUserByGuid(guid);

                                                // With SYS_AUTOLICENSE_CHECK_GUID on (default true),
                                                // the address is attached to that record as a proxy
                                                // and the existing record is returned. No second
                                                // licensed user is created.
                                                if ((licensedUser != null) && SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOLICENSE_CHECK_GUID", true))
                                                {
                                                    _log.InfoFormat
                                                        ("User GUID found in licensed users list ({0}, {1}, {2}), adding proxy address...", licensedUser.Name, licensedUser.EmailAddress, licensedUser.Guid);
                                                    using (TableLicensedUserProxy tliceduserproxy = new TableLicensedUserProxy(tlicenseduser))
                                                    {
                                                        // The proxy is added only if no proxy with this
                                                        // address exists yet.
                                                        if (tliceduserproxy.GetLicensedUserProxyByEmail(user.EmailAddress.Address) == null)
                                                            tliceduserproxy.AddLicensedUserProxy(new User("AlbeNix"), licensedUser, UserProxyTypeEnum.Address,
                                                                user.EmailAddress.Address);
                                                        else
                                                            _log.InfoFormat("Address already added to proxy, skipping...");
                                                    }
                                                    return licensedUser;
                                                }
                                            }

                                            _log.InfoFormat("Auto-licensing user '{0}'", user.EmailAddress);

                                            // Creates the record from the directory entry: its
                                            // type, name and GUID, the first mail value, and
                                            // samAccountName when present. Reading mail[0] throws
                                            // if the entry has no mail value; the catch below logs
                                            // that and moves on to the next selection.
                                            licensedUser =
                                                tlicenseduser.AddLicensedUser(new User("AlbeNix"),
                                                        TableLicensedUser.LicensedUser.GetType(adentry),
                                                        ActiveDirectoryAccess.GetObjectName(adentry),
                                                        guid,
                                                        (string)adentry.Properties["mail"][0],
                                                        (adentry.Properties.Contains("samAccountName")) ? (string)adentry.Properties["samAccountName"][0] : null,
                                                        usel.PathType,
                                                        usel.Credentials,
                                                        adentry.Path,
                                                        UserOptionsEnum.None);

                                            // Add proxies
                                            adentry.RefreshCache(new string[] { "proxyAddresses" });

                                            // proxyAddresses is reloaded first. Each value is
                                            // lowercased, and only values with the "smtp:" prefix
                                            // are stored, with the prefix removed. For example,
                                            // "SMTP:X" and "smtp:y" are stored as "x" and "y".
                                            if (adentry.Properties.Contains("proxyAddresses"))
                                                using (TableLicensedUserProxy tliceduserproxy = new TableLicensedUserProxy(tlicenseduser))
                                                {
                                                    for (int i = 0; i < adentry.Properties["proxyAddresses"].Count; i++)
                                                    {
                                                        string modalias = adentry.Properties["proxyAddresses"][i].ToString().ToLower();

                                                        // Check for smtp: prefix
                                                        if (modalias.StartsWith("smtp:"))
                                                        {
                                                            // Every smtp value is added, including the primary
                                                            // one, with no check for an existing proxy.
                                                            tliceduserproxy.AddLicensedUserProxy(new User("AlbeNix"), licensedUser, UserProxyTypeEnum.Address,
                                                                modalias.Substring(modalias.IndexOf(":") + 1));
                                                        }
                                                    }
                                                }

                                            return licensedUser;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failure is logged with the selection path, and the loop
                                // continues with the next selection.
                                _log.Error(String.Format("Exception while attempting to auto-license using '{0}'", usel.Path), ex);
                            }
                        }
                    }

                // Reached when the domain is not allowed, or when every selection failed or found
                // nothing. The address hash then goes on the skip list, so later calls for it
                // return null at once.
                autolicenseSkip.Enqueue(user.EmailAddress.AddressHash);
            }

            // Also the immediate result for addresses already on the skip list.
            return null;
            #endregion
        }

        /// <summary>
        /// Escapes a value for use within an LDAP search filter.
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>Escaped value</returns>
        private static string EscapeLdapFilter(string value)
        {
            #region Function Code
            //===============================================

            if (string.IsNullOrEmpty(value))
                return value;

            // Null or empty input has already been returned unchanged above. Escaping only ever
            // adds characters, so the input length is a lower bound for the builder's size.
            StringBuilder sb = new StringBuilder(value.Length);

            // Backslash, '*', '(', ')' and NUL become a backslash followed by the character's
            // two-digit hex code, so an address cannot alter the filter around it. For example,
            // "a*(b)" becomes "a\2a\28b\29".
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(c); break;
                }
            }

            return sb.ToString();
            #endregion
        }
        #endregion
        #endregion

        #region IDisposable Members

        /// <summary>
        /// The class holds no resources of its own; all tables and sessions are disposed inside the
        /// methods, so this method does nothing.
        /// </summary>
        public void Dispose()
        {
            #region Function Code
            //=====================================================

            #endregion
        }

        #endregion
    }
}
