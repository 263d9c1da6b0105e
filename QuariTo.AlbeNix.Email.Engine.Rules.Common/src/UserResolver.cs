/*
 * Decides whether an email's sender or recipient falls under a rule's user list or a mail-backup
 * (archive) user list, and records each step as items and attributes in a process document.
 * Resolve and ResolveArchive are the entry points. They set up the shared ADCache from system
 * parameters and then call the membership helpers for each user. The helpers read rule or backup
 * users from database tables and match them by id, wildcard address, postmaster flag, Notes
 * address suffix or group membership. Group and LDAP contact lookups go through the process-wide
 * ADCache.groupCache, which is filled lazily and on the rule path saved to ppe_groupcache.dat for
 * later reloads. All caches here are static, so every thread and call shares their state.
 */
#region USING DIRECTIVES
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net.Mail;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.ActiveDirectory;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Common;
using BufferedList = QuariTo.Utils.BufferedList;
#endregion

namespace QuariTo.AlbeNix.Email.Engine
{
    /// <summary>
    /// Static holder for the resolution entry points and their caches; it has no instance state, so
    /// everything it remembers lives in the static fields below and in ADCache.
    /// </summary>
    public static class UserResolver
    {
        #region GLOBAL VARIABLES
        /// <summary>
        /// Per-user group lists for token mode, keyed by the user's AddressHash and holding the
        /// List&lt;ILdapObject&gt; returned by ActiveDirectoryAccess.GetUserGroups; it is
        /// constructed with a 15-minute TimeSpan and filled only when a read returns null.
        /// </summary>
        private static BufferedList userGroupMembership = new BufferedList(new TimeSpan(0, 15, 0));
        /// <summary>
        /// Licensed rule users already loaded and type-normalized, keyed by the hash of
        /// "ruleId_key_value". It is shared across threads, so every read and write takes a lock on
        /// the dictionary itself.
        /// </summary>
        private static Dictionary<Int32, ILicensedUser> _licUserCache = new Dictionary<Int32, ILicensedUser>();
        #endregion

        /// <summary>
        /// Returns true when the rule applies to this message for the given recipient. Exclusions
        /// are checked first and return false on a match. An AllUsers rule then resolves according
        /// to SYS_RULE_NO_ALL_USERS. Otherwise the sender is checked for membership, then the
        /// recipient. Any exception is logged and yields false.
        /// </summary>
        public static bool Resolve(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IAlbeNixUser recipient, IRule rule, IProcessDocumentItem pdi)
        {
            bool resolved = false;
            // Every attribute written below hangs under this USERS item, including the final
            // resolved value set in the finally block.
            IProcessDocumentItem resolveItem = pdi.AddItem("USERS");
            try
            {
                // Times the whole resolution against the USERS item; the using block ends the
                // timing on every return path.
                using (StopWatch sw = new StopWatch(resolveItem))
	            {
                    GetEmailDirection(cmd.Sender, recipient);
                    // These ADCache settings are static and are reassigned on every call, so the
                    // latest system parameter values apply to all threads from this point on.
                    ADCache.ForceRefreshGroup = SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_CACHE_FORCE_REFRESH", false);
                    ADCache.MaxRecursiveSteps = SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_MAX_RECURSIVE_STEPS", 0);
                    // Only the first caller's log is installed; later calls keep it.
                    if (ADCache.Log == null)
                        ADCache.Log = log;
                    // Debug tracing is on if the system parameter or either of the two registry
                    // flags is set. Enum.Parse throws if Settings.Default.ProductTypeName is not a
                    // ProductTypeEnum name; the outer catch then turns the whole resolve into
                    // false.
                    ADCache.DebugResolve = (SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_DEBUG_RESOLVE", false)
                                            || RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "DebugMemberResolve", false)
                                            || RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "DebugMemberResolving", false));
                    // The saved group cache is loaded from the product's Config folder only while
                    // ADCache.CacheLoaded is false and MP_GROUP_MEMBERS_SAVE_CACHE is enabled. It
                    // is the same ppe_groupcache.dat that UserIsMemberEx writes after adding a
                    // group.
                    if (!ADCache.CacheLoaded && SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_SAVE_CACHE", false))
                    {
                        String _cachePath = Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Config), "ppe_groupcache.dat");
                        log.DebugFormat("Loading group cache from file:{0}", _cachePath);
                        ADCache.LoadCache(_cachePath);
                    }
                    ADCache.AsyncUpdate = SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_ASYNC_UPDATE", false);
                    // Exclusions are tested before the AllUsers shortcut, so an excluded sender or
                    // recipient blocks even a rule that covers all users.
                    if (rule.HasUserExclude)
                    {
                        IProcessDocumentItem excludeItem = resolveItem.AddItem("EXCEPTIONS");
                        #region RULE EXCLUDES
                        // rule.Direction is used as bit flags. The sender is tested when the rule
                        // covers either sent direction, and the recipient when it covers either
                        // received direction. For example, a rule with only InternallySent set
                        // tests just the sender.
                        if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.InternallySent) > 0 || ((Int32)rule.Direction & (Int32)RuleDirectionEnum.ExternallySent) > 0)
                        {
                            excludeItem.AddAttribute("checkSender", true);
                            // Only known users (Id > 0) are tested, so a sender with Id 0 can
                            // never be excluded. The true argument selects the exception-scoped
                            // rule users.
                            if (cmd.Sender.Id > 0 && UserIsMemberEx(log, dsm, installation, cmd, fork, rule, cmd.Sender, true, excludeItem))
                            {
                                excludeItem.AddAttribute("senderExcluded", true);
                                // An excluded sender ends resolution with false; the finally block
                                // still records resolved=false.
                                return resolved;
                            }
                        }
                        if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.InternallyReceived) > 0 || ((Int32)rule.Direction & (Int32)RuleDirectionEnum.ExternallyReceived) > 0)
                        {
                            excludeItem.AddAttribute("checkRecipient", true);
                            if (recipient.Id > 0 && UserIsMemberEx(log, dsm, installation, cmd, fork, rule, recipient, true, excludeItem))
                            {
                                excludeItem.AddAttribute("recipientExcluded", true);
                                return resolved;
                            }
                        }
                        #endregion
                    }
                    if (rule.AllUsers)
                    {
                        // For example, with SYS_RULE_NO_ALL_USERS set to true an all-users rule
                        // never resolves, while the default false makes it match every message
                        // that passed the exclusions.
                        resolved = !SystemParameters.GetSystemParameter(dsm, installation, "SYS_RULE_NO_ALL_USERS", false);
                        return resolved;
                    }
                    IProcessDocumentItem resolvedItem = resolveItem.AddItem("MEMBERS");
                    // Membership is checked in the same order as exclusions, sender before
                    // recipient, and the first match wins.
                    if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.InternallySent) > 0 || ((Int32)rule.Direction & (Int32)RuleDirectionEnum.ExternallySent) > 0)
                    {
                        resolvedItem.AddAttribute("checkSender", true);
                        // The false argument selects the condition-scoped rule users.
                        if (cmd.Sender.Id > 0 && UserIsMemberEx(log, dsm, installation, cmd, fork, rule, cmd.Sender, false, resolvedItem))
                        {
                            // When the rule includes internal flags, its Direction is narrowed to
                            // InternalSent because the match came from the sender. The change
                            // stays on the rule instance the caller passed in.
                            if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.Internal) > 0)
                                rule.Direction = RuleDirectionEnum.InternalSent;
                            resolvedItem.AddAttribute("senderMember", true);
                            resolved = true;
                            return resolved;
                        }
                    }
                    if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.InternallyReceived) > 0 || ((Int32)rule.Direction & (Int32)RuleDirectionEnum.ExternallyReceived) > 0)
                    {
                        resolvedItem.AddAttribute("checkRecipient", true);
                        if (recipient.Id > 0 && UserIsMemberEx(log, dsm, installation, cmd, fork, rule, recipient, false, resolvedItem))
                        {
                            // Same narrowing as for the sender, but to InternalReceived because
                            // the recipient was the member.
                            if (((Int32)rule.Direction & (Int32)RuleDirectionEnum.Internal) > 0)
                                rule.Direction = RuleDirectionEnum.InternalReceived;
                            resolvedItem.AddAttribute("recipientMember", true);
                            resolved = true;
                            return resolved;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message goes into the process document as well as the log, and
                // resolved stays at its last value, which is false in every path that can throw
                // before a match.
                resolveItem.AddAttribute("error", ex.Message);
                log.Error("Resolve failed", ex);
            }
            finally
            {
                // This runs on every exit, including the early returns, and each early return sets
                // resolved before returning, so the recorded value always equals the returned one.
                resolveItem.AddAttribute("resolved", resolved);
            }
            return resolved;
        }

        /// <summary>
        /// Returns true when a mail-backup user list selects this message. With scope ThisUsers a
        /// listed sender or recipient is needed. With AllExceptTheseUsers an unlisted one is
        /// enough. A match sets the "Archive" property on the sender.
        /// </summary>
        public static bool ResolveArchive(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IMailBackup mb, IProcessDocumentItem pdi)
        {
            bool resolved = false;
            IProcessDocumentItem resolveItem = pdi.AddItem("USERS");
            try
            {
                using (StopWatch sw = new StopWatch(resolveItem))
	            {
                    // The scope and the onlyListedUsers flag are recorded so the process document
                    // shows which sense of membership was applied.
                    resolveItem.AddAttribute("scope", mb.UserScope.ToString());
                    resolveItem.AddAttribute("onlyListedUsers", (mb.UserScope == MailBackupUserScopeEnum.ThisUsers));
                    IProcessDocumentItem resolvedItem = resolveItem.AddItem("MEMBERS");
                    Boolean senderMember;
                    // Only a known sender (Id > 0) is tested; with Id 0 the decision rests on the
                    // recipients alone.
                    if (cmd.Sender.Id > 0)
                    {
                        senderMember = UserIsMemberArchive(log, dsm, installation, cmd, fork, mb, cmd.Sender, false, resolvedItem);
                        // The membership result is read through the scope. For example, a sender
                        // who is not listed gives senderMember false, which resolves under
                        // AllExceptTheseUsers but not under ThisUsers. Any other scope value
                        // resolves nothing.
                        if ((mb.UserScope == MailBackupUserScopeEnum.ThisUsers && senderMember == true) ||
                            (mb.UserScope == MailBackupUserScopeEnum.AllExceptTheseUsers && senderMember == false))
                        {
                            resolvedItem.AddAttribute("senderMember", true);
                            // The ContainsKey guard keeps Add from throwing when the property is
                            // already present from an earlier call.
                            if (!cmd.Sender.Properties.ContainsKey("Archive"))
                                cmd.Sender.Properties.Add("Archive", true);
                            resolved = true;
                            return resolved;
                        }
                    }
                    Boolean recipientMember;
                    IProcessDocumentItem subResolvedItem = resolvedItem.AddItem("RECIPIENTS");
                    // Unlike the sender branch, this loop has no early return. It visits every
                    // recipient and writes a RECIPIENT item for each, so resolved ends true if any
                    // recipient qualified.
                    foreach (IAlbeNixUser recipient in fork.Recipients)
                    {
                        IProcessDocumentItem chkRcpntItem = subResolvedItem.AddItem("RECIPIENT");
                        chkRcpntItem.AddAttribute("id", recipient.Id);
                        chkRcpntItem.AddAttribute("email", recipient.EmailAddress.Address);
                        chkRcpntItem.AddAttribute("checkRecipient", (recipient.Id > 0));
                        if (recipient.Id > 0)
                        {
                            // Each recipient is checked only against condition-scoped backup
                            // users, and its details go to resolvedItem rather than chkRcpntItem.
                            recipientMember = UserIsMemberArchive(log, dsm, installation, cmd, fork, mb, recipient, false, resolvedItem);
                            if ((mb.UserScope == MailBackupUserScopeEnum.ThisUsers && recipientMember == true) ||
                                (mb.UserScope == MailBackupUserScopeEnum.AllExceptTheseUsers && recipientMember == false))
                            {
                                chkRcpntItem.AddAttribute("recipientMember", true);
                                // A qualifying recipient sets the "Archive" flag on the sender's
                                // properties, the same place the sender branch uses.
                                if (!cmd.Sender.Properties.ContainsKey("Archive"))
                                    cmd.Sender.Properties.Add("Archive", true);
                                resolved = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is recorded, and whatever resolved held when the exception
                // hit is returned. A recipient that matched before the failure therefore still
                // yields true.
                resolveItem.AddAttribute("error", ex.Message);
                log.Error("ResolveArchive failed", ex);
            }
            finally
            {
                resolveItem.AddAttribute("resolved", resolved);
            }
            return resolved;
        }

        /// <summary>
        /// Walks the rule users from TableRuleUser.RuleUsers(rule), keeps those whose scope matches
        /// isExceptions, and returns true at the first one the user belongs to. The pdi argument is
        /// not written to.
        /// </summary>
        private static bool UserIsMember(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IRule rule, IAlbeNixUser user, Boolean isExceptions, IProcessDocumentItem pdi)
        {
            using (TableRuleUser t = new TableRuleUser(installation, dsm))
            {
                foreach (IRuleUser ru in t.RuleUsers(rule))
                {
                    ADCache.ADGroupCache groupCache = null;
                    // isExceptions true keeps only Exception-scoped entries, and false keeps only
                    // Condition-scoped ones, so each call sees exactly one of the two lists.
                    if (isExceptions && ru.Scope != RuleUserScopeEnum.Exception)
                        continue;
                    if (!isExceptions && ru.Scope != RuleUserScopeEnum.Condition)
                        continue;
                    //Workaround to fix addresses if no usertype was set while importing the rule.
                    if (!String.IsNullOrEmpty(ru.User.EmailAddress) && ru.User.EmailAddress.ToUpper().StartsWith("<LDAP://") && ru.User.Type == UserTypeEnum.Normal)
                        ru.User.Type = UserTypeEnum.LdapContact;
                    else if (!String.IsNullOrEmpty(ru.User.EmailAddress) && ru.User.EmailAddress.Equals("<>") && ru.User.Type == UserTypeEnum.Normal)
                        ru.User.Type = UserTypeEnum.Postmaster;

                    // The switch picks the matching strategy from the (possibly corrected) type.
                    // Groups and Notes groups are keyed in ADCache.groupCache by PathSuffix, LDAP
                    // contacts by RawPath.
                    switch (ru.User.Type)
                    {
                        case UserTypeEnum.Group:
                                //In case the cached group is not available...
                                if (!ADCache.groupCache.ContainsKey(ru.User.GetLdapObject().PathSuffix))
                                {
                                    try { 
                                        // The refresh interval is read in minutes, with a default
                                        // of 15. For example, a parameter of 30 gives new
                                        // TimeSpan(0, 30, 0), thirty minutes. If Add throws
                                        // because another thread inserted the key first, the
                                        // exception is swallowed and the lookup below uses that
                                        // thread's entry.
                                        ADCache.groupCache.Add(ru.User.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(ru.User.GetLdapObject(), UserTypeEnum.Group, new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0), ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                    } catch { }  //multithreading...
                                }
                                //Now it should be available...
                                if (ADCache.groupCache.ContainsKey(ru.User.GetLdapObject().PathSuffix))
                                {
                                    groupCache = ADCache.groupCache[ru.User.GetLdapObject().PathSuffix];
                                    // A user without an LdapObject can never be a group member,
                                    // because the check short-circuits before IsMemeber.
                                    if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                        return true;
                                }
                            break;
                        case UserTypeEnum.LdapContact:
                            // The contact's LDAP path is built from the stored address and
                            // credentials, and its RawPath, not the PathSuffix, becomes the cache
                            // key.
                            ILdapObject ldapObject = new LdapObject(ru.User.EmailAddress, ru.User.Credentials);
                                //In case the cached group is not available...
                                if (!ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                                {
                                    try { 
                                        ADCache.groupCache.Add(ldapObject.RawPath, new ADCache.ADGroupCache(ldapObject, UserTypeEnum.LdapContact, new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0), ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                    } catch{ } //multithreading...
                                }
                                //Now it should be available...
                                if (ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                                {
                                    groupCache = ADCache.groupCache[ldapObject.RawPath];
                                    if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                        return true;
                                }
                                break;
                        case UserTypeEnum.NotesGroup:
                            //In case the cached group is not available...
                            if (!ADCache.groupCache.ContainsKey(ru.User.GetLdapObject().PathSuffix))
                            {
                                try { 
                                    ADCache.groupCache.Add(ru.User.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(ru.User.GetLdapObject(), UserTypeEnum.NotesGroup, new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0), ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                } catch { }  //multithreading...
                            }
                            //Now it should be available...
                            if (ADCache.groupCache.ContainsKey(ru.User.GetLdapObject().PathSuffix))
                            {
                                groupCache = ADCache.groupCache[ru.User.GetLdapObject().PathSuffix];
                                if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                    return true;
                            }
                            break;
                        case UserTypeEnum.Postmaster:
                            // Matches any user whose address is flagged as postmaster; the rule
                            // entry's own address plays no part.
                            if (user.EmailAddress.IsPostmaster)
                                return true;
                            break;
                        default:
                            // A direct match is equal Ids, or an LdapObject equal to the rule
                            // user's object.
                            if (ru.User.Id == user.Id || (user.LdapObject != null && user.LdapObject.Equals(ru.User.GetLdapObject())))
                                return true;
                            if (!String.IsNullOrEmpty(ru.User.EmailAddress))
                            {
                                // Only addresses containing '*' or '?' are treated as wildcard
                                // patterns. A plain address that failed the Id and LDAP tests does
                                // not match here, even when the text is equal.
                                if (ru.User.EmailAddress.Contains("*") || ru.User.EmailAddress.Contains("?"))
                                {
                                    FilterExpression fe = new FilterExpression(ru.User.EmailAddress, FilterExpressionTypeEnum.Wild, false);
                                    if (fe.Match(user.EmailAddress.Address))
                                        return true;
                                }
                            }
                            break;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Resolves membership through the licensed-user table. LicensedUserIds(rule, isExceptions)
        /// returns id pairs. Each pair's Value is loaded as an ILicensedUser, normalized,
        /// optionally cached, and then tested by the seven-argument overload. The first true wins.
        /// </summary>
        private static bool UserIsMemberEx(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IRule rule, IAlbeNixUser user, Boolean isExceptions, IProcessDocumentItem pdi)
        {
            using (TableRuleUser rutable = new TableRuleUser(installation, dsm))
            {
                // The licensed-user table is built from the rule-user table. The nested usings
                // dispose it before the rule-user table it was built from.
                using (TableLicensedUser ruTable = new TableLicensedUser(rutable))
                {
                    Dictionary<Int32, Int32> ruIds = rutable.LicensedUserIds(rule, isExceptions);
                    foreach (KeyValuePair<Int32, Int32> idpair in ruIds)
                    {
                        // For example, rule Id 7 with pair (3, 42) hashes the string "7_3_42".
                        // Because the rule Id is part of the key, the same licensed user cached
                        // for two rules takes two entries.
                        Int32 cacheIdKey = String.Format("{0}_{1}_{2}", rule.Id, idpair.Key, idpair.Value).GetHashCode();
                        ILicensedUser ru = null;
                        // SYS_RULE_USERS_USE_CACHE is re-read for every pair and defaults to true.
                        // When it is off, every pair is loaded from the table again.
                        Boolean useLicUserCache = SystemParameters.GetSystemParameter(dsm, installation, "SYS_RULE_USERS_USE_CACHE", true);
                        if (useLicUserCache)
                        {
                            lock (_licUserCache) { _licUserCache.TryGetValue(cacheIdKey, out ru); }
                        }
                        if (ru == null)
                        {
                            // A cache miss, or a disabled cache, falls through to a database read
                            // by the pair's Value. A null result is neither cached nor tested, so
                            // that id is queried again on the next call.
                            ru = ruTable.GetLicensedUserByID(idpair.Value);
                            if (ru != null)
                            {
                                //Workaround to fix addresses if no usertype was set while importing the rule.
                                if (!String.IsNullOrEmpty(ru.EmailAddress))
                                {
                                    if ((ru.EmailAddress.ToUpper().StartsWith("<LDAP://") || ru.EmailAddress.ToUpper().StartsWith("LDAP://")) && ru.Type == UserTypeEnum.Normal)
                                    {
                                        ru.Type = UserTypeEnum.LdapContact;
                                    }
                                }
                                if (!String.IsNullOrEmpty(ru.EmailAddress) && ru.EmailAddress.Equals("<>") && ru.Type == UserTypeEnum.Normal)
                                    ru.Type = UserTypeEnum.Postmaster;
                                // Entries are cached only after normalization, so a cache hit
                                // already carries the corrected Type. The try/catch absorbs the
                                // duplicate-key exception when two threads load the same key.
                                if (useLicUserCache)
                                    lock (_licUserCache) { try {_licUserCache.Add(cacheIdKey, ru);} catch { } }  //multithreading...
                            }
                        }
                        // The id-less overload does the actual matching, and its own try/catch
                        // means one failing rule user is logged and skipped rather than ending the
                        // loop.
                        if (ru != null && UserIsMemberEx(log, dsm, installation, rule, ru, user, pdi))
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Tests one licensed rule user against the user. Groups are checked through the token list
        /// or through ADCache.groupCache, and other types by address or Id. Any exception is logged
        /// as a warning and treated as no match.
        /// </summary>
        private static bool UserIsMemberEx(Log log, IDataSessionManager dsm, IInstallation installation, IRule rule, ILicensedUser ruleUser, IAlbeNixUser user, IProcessDocumentItem pdi)
        {
            ADCache.ADGroupCache groupCache = null;
            try
            {
                switch (ruleUser.Type)
                {
                    case UserTypeEnum.Group:
                        //TOKENS
                        #region TOKENS
                        if (SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_USE_TOKENS", false))
                        {
                            // The list is written only when the buffered read returns null, and it
                            // is keyed by the user's AddressHash, so later checks for the same
                            // address reuse it.
                            if (userGroupMembership.Read(user.EmailAddress.AddressHash) == null)
                            {
                                if (ADCache.DebugResolve)
                                    log.DebugFormat("Reading user '{0}' group tokens...", user.LdapObject.Path);
                                userGroupMembership.Write(user.EmailAddress.AddressHash, ActiveDirectoryAccess.GetUserGroups(user.LdapObject, true, false));
                                if (ADCache.DebugResolve)
                                {
                                    List<ILdapObject> groups = (List<ILdapObject>)userGroupMembership.Read(user.EmailAddress.AddressHash);
                                    if (groups != null)
                                        foreach (ILdapObject g in groups)
                                            log.DebugFormat("Adding group '{0}' to user '{1}' group cache", g.Path, user.LdapObject.Path);
                                }
                            }
                            // The group is matched by a case-insensitive comparison of PathSuffix
                            // between the rule group and each of the user's groups.
                            List<ILdapObject> currentGroups = (List<ILdapObject>)userGroupMembership.Read(user.EmailAddress.AddressHash);
                            if (currentGroups != null)
                                foreach (ILdapObject o in currentGroups)
                                    if (String.Compare(ruleUser.GetLdapObject().PathSuffix, o.PathSuffix, true) == 0)
                                        return true;
                        }
                        //PP2.0 STYLE
                        #region OLDSTYLE
                        else
                        {
                            //In case the cached group is not available...
                            if (!ADCache.groupCache.ContainsKey(ruleUser.GetLdapObject().PathSuffix))
                            {
                                try
                                {
                                    // This overload also passes the rule user's PathType to the
                                    // group cache, which the other group lookups in this class
                                    // omit.
                                    ADCache.groupCache.Add(ruleUser.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(ruleUser.GetLdapObject(),
                                                                                                            UserTypeEnum.Group,
                                                                                                            ruleUser.PathType,
                                                                                                            new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0),
                                                                                                            ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                    // The cache is saved to the same ppe_groupcache.dat that
                                    // Resolve loads. The save runs only when the Add succeeded,
                                    // because both calls share one try.
                                    ADCache.SaveCache(Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),AlbeNixPathEnum.Config), "ppe_groupcache.dat"));
                                }
                                catch { }  //multithreading...
                            }
                            //Now it should be available...
                            if (ADCache.groupCache.ContainsKey(ruleUser.GetLdapObject().PathSuffix))
                            {
                                groupCache = ADCache.groupCache[ruleUser.GetLdapObject().PathSuffix];
                                if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                    return true;
                            }
                        }
                        #endregion
                        #endregion
                        break;
                    case UserTypeEnum.LdapContact:
                        // LDAP contacts are cached under RawPath. As with groups, a successful Add
                        // is followed by saving the whole cache file.
                        ILdapObject ldapObject = new LdapObject(ruleUser.EmailAddress, ruleUser.Credentials);
                            //In case the cached group is not available...
                            if (!ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                            {
                                try { 
                                    ADCache.groupCache.Add(ldapObject.RawPath, new ADCache.ADGroupCache(ldapObject, UserTypeEnum.LdapContact, new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0), ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                    ADCache.SaveCache(Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Config), "ppe_groupcache.dat"));
                                } catch {}  //multithreading...
                            }
                            //Now it should be available...
                            if (ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                            {
                                groupCache = ADCache.groupCache[ldapObject.RawPath];
                                if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                    return true;
                            }
                            break;
                    case UserTypeEnum.NotesGroup:
                        //In case the cached group is not available...
                        if (!ADCache.groupCache.ContainsKey(ruleUser.GetLdapObject().PathSuffix))
                        {
                            try
                            {
                                // Notes groups share the PathSuffix keying of AD groups but never
                                // use the token path, regardless of MP_GROUP_MEMBERS_USE_TOKENS.
                                ADCache.groupCache.Add(ruleUser.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(ruleUser.GetLdapObject(),
                                                                                                        UserTypeEnum.NotesGroup,
                                                                                                        new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0),
                                                                                                        ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                ADCache.SaveCache(Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Config), "ppe_groupcache.dat"));
                            }
                            catch { }  //multithreading...
                        }
                        //Now it should be available...
                        if (ADCache.groupCache.ContainsKey(ruleUser.GetLdapObject().PathSuffix))
                        {
                            groupCache = ADCache.groupCache[ruleUser.GetLdapObject().PathSuffix];
                            if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                return true;
                        }
                        break;
                    case UserTypeEnum.NotesAddress:
                        // A case-insensitive suffix match on the user's LDAP PathSuffix. For
                        // example, a rule address "/O=Sales" matches a user whose PathSuffix is
                        // "CN=User1/O=Sales".
                        if (user.LdapObject != null && !String.IsNullOrEmpty(user.LdapObject.PathSuffix) && user.LdapObject.PathSuffix.ToLower().EndsWith(ruleUser.EmailAddress.ToLower()))
                            return true;
                        break;
                    case UserTypeEnum.Postmaster:
                        if (user.EmailAddress.IsPostmaster)
                            return true;
                        break;
                    default:
                        // Here a direct match is by Id only, with no comparison of LDAP objects.
                        // Wildcard addresses below are tried next.
                        if (ruleUser.Id == user.Id)
                            return true;
                        if (!String.IsNullOrEmpty(ruleUser.EmailAddress))
                        {
                            if (ruleUser.EmailAddress.Contains("*") || ruleUser.EmailAddress.Contains("?"))
                            {
                                FilterExpression fe = new FilterExpression(ruleUser.EmailAddress, FilterExpressionTypeEnum.Wild, false);
                                if (fe.Match(user.EmailAddress.Address))
                                    return true;
                            }
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // The warning names the rule user and the rule, and the method then returns false
                // so the caller can continue with the next rule user.
                log.Warn(String.Format("Failed to resolve rule user object '{0}/{1}' in rule '{2}' (User:{3})", ruleUser.Name, ruleUser.Path, rule.Name, user.EmailAddress), ex);
            }
            return false;
        }

        /// <summary>
        /// Runs the same matching as UserIsMember, but over the rows of
        /// TableMailBackupUser.MailBackupUsers. Scope is filtered by isExceptions, and the first
        /// matching entry returns true.
        /// </summary>
        private static bool UserIsMemberArchive(Log log, IDataSessionManager dsm, IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork, IMailBackup mb, IAlbeNixUser user, Boolean isExceptions, IProcessDocumentItem pdi)
        {
            using (TableMailBackupUser mbuTable = new TableMailBackupUser(installation, dsm))
            {
                // Every row the table's MailBackupUsers property returns is visited; the mb
                // argument takes no part in choosing them.
                foreach (IMailBackupUser mbu in mbuTable.MailBackupUsers)
                {
                    ADCache.ADGroupCache groupCache = null;
                    if (isExceptions && mbu.Scope != RuleUserScopeEnum.Exception)
                        continue;
                    if (!isExceptions && mbu.Scope != RuleUserScopeEnum.Condition)
                        continue;
                    //Workaround to fix addresses if no usertype was set while importing the rule.
                    if (!String.IsNullOrEmpty(mbu.User.EmailAddress) && mbu.User.EmailAddress.ToUpper().StartsWith("<LDAP://") && mbu.User.Type == UserTypeEnum.Normal)
                        mbu.User.Type = UserTypeEnum.LdapContact;
                    else if (!String.IsNullOrEmpty(mbu.User.EmailAddress) && mbu.User.EmailAddress.Equals("<>") && mbu.User.Type == UserTypeEnum.Normal)
                        mbu.User.Type = UserTypeEnum.Postmaster;

                    switch (mbu.User.Type)
                    {
                        case UserTypeEnum.Group:
                            //TOKENS
                            #region TOKENS
                            if (SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_USE_TOKENS", false))
                            {
                                if (userGroupMembership.Read(user.EmailAddress.AddressHash) == null)
                                {
                                    if (ADCache.DebugResolve)
                                        log.DebugFormat("Reading user '{0}' group tokens...", user.LdapObject.Path);
                                    userGroupMembership.Write(user.EmailAddress.AddressHash, ActiveDirectoryAccess.GetUserGroups(user.LdapObject, true, false));
                                    if (ADCache.DebugResolve)
                                    {
                                        List<ILdapObject> groups = (List<ILdapObject>)userGroupMembership.Read(user.EmailAddress.AddressHash);
                                        if (groups != null)
                                            foreach (ILdapObject g in groups)
                                                log.DebugFormat("Adding group '{0}' to user '{1}' group cache", g.Path, user.LdapObject.Path);
                                    }
                                }
                                List<ILdapObject> currentGroups = (List<ILdapObject>)userGroupMembership.Read(user.EmailAddress.AddressHash);
                                if (currentGroups != null)
                                    foreach (ILdapObject o in currentGroups)
                                        if (String.Compare(mbu.User.GetLdapObject().PathSuffix, o.PathSuffix, true) == 0)
                                            return true;
                            }
                            //PP2.0 STYLE
                            #region OLDSTYLE
                            else
                            {
                                //In case the cached group is not available...
                                if (!ADCache.groupCache.ContainsKey(mbu.User.GetLdapObject().PathSuffix))
                                {
                                    try
                                    {
                                        // Unlike the rule path, adding a group here does not save
                                        // ppe_groupcache.dat and passes no PathType.
                                        ADCache.groupCache.Add(mbu.User.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(mbu.User.GetLdapObject(),
                                                                                                                            UserTypeEnum.Group,
                                                                                                                            new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0),
                                                                                                                            ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                    }
                                    catch { }  //multithreading...
                                }
                                //Now it should be available...
                                if (ADCache.groupCache.ContainsKey(mbu.User.GetLdapObject().PathSuffix))
                                {
                                    groupCache = ADCache.groupCache[mbu.User.GetLdapObject().PathSuffix];
                                    if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                        return true;
                                }
                            }
                            #endregion
                            #endregion
                            break;
                        case UserTypeEnum.LdapContact:
                            ILdapObject ldapObject = new LdapObject(mbu.User.EmailAddress, mbu.User.Credentials);
                            //In case the cached group is not available...
                            if (!ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                            {
                                try
                                {
                                    ADCache.groupCache.Add(ldapObject.RawPath, new ADCache.ADGroupCache(ldapObject,
                                                                                                            UserTypeEnum.LdapContact,
                                                                                                            new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0),
                                                                                                            ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                }
                                catch { }  //multithreading...
                            }
                            //Now it should be available...
                            if (ADCache.groupCache.ContainsKey(ldapObject.RawPath))
                            {
                                groupCache = ADCache.groupCache[ldapObject.RawPath];
                                if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                    return true;
                            }
                            break;
                        case UserTypeEnum.NotesGroup:
                            //In case the cached group is not available...
                            if (!ADCache.groupCache.ContainsKey(mbu.User.GetLdapObject().PathSuffix))
                            {
                                try
                                {
                                    ADCache.groupCache.Add(mbu.User.GetLdapObject().PathSuffix, new ADCache.ADGroupCache(mbu.User.GetLdapObject(),
                                                                                                                            UserTypeEnum.NotesGroup,
                                                                                                                            new TimeSpan(0, SystemParameters.GetSystemParameter(dsm, installation, "MP_GROUP_MEMBERS_REFRESH_INTERVAL", 15), 0),
                                                                                                                            ADCache.ForceRefreshGroup, ADCache.MaxRecursiveSteps));
                                }
                                catch { }  //multithreading...
                            }
                            //Now it should be available...
                            if (ADCache.groupCache.ContainsKey(mbu.User.GetLdapObject().PathSuffix))
                            {
                                groupCache = ADCache.groupCache[mbu.User.GetLdapObject().PathSuffix];
                                if (user.LdapObject != null && groupCache.IsMemeber(user.LdapObject))
                                    return true;
                            }
                            break;
                        case UserTypeEnum.NotesAddress:
                            // The same case-insensitive Notes suffix match as on the rule path;
                            // EndsWith on an empty address would match any non-empty PathSuffix.
                            if (user.LdapObject != null && !String.IsNullOrEmpty(user.LdapObject.PathSuffix) && user.LdapObject.PathSuffix.ToLower().EndsWith(mbu.User.EmailAddress.ToLower()))
                                return true;
                            break;
                        case UserTypeEnum.Postmaster:
                            if (user.EmailAddress.IsPostmaster)
                                return true;
                            break;
                        default:
                            // A direct match is equal Ids or an LdapObject equal to the backup
                            // entry's object, as in UserIsMember.
                            if (mbu.User.Id == user.Id || (user.LdapObject != null && user.LdapObject.Equals(mbu.User.GetLdapObject())))
                                return true;
                            if (!String.IsNullOrEmpty(mbu.User.EmailAddress))
                            {
                                if (mbu.User.EmailAddress.Contains("*") || mbu.User.EmailAddress.Contains("?"))
                                {
                                    FilterExpression fe = new FilterExpression(mbu.User.EmailAddress, FilterExpressionTypeEnum.Wild, false);
                                    if (fe.Match(user.EmailAddress.Address))
                                        return true;
                                }
                            }
                            break;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Classifies a message from the two Ids, where a positive Id marks a known user and 0 an
        /// external one. For example, sender 5 and recipient 0 give Outbound, and 0 and 8 give
        /// Inbound. Any negative Id, or both 0, gives Unknown.
        /// </summary>
        public static RuleDirectionEnum GetEmailDirection(IAlbeNixUser sender, IAlbeNixUser recipient)
        {
            if (sender.Id > 0 && recipient.Id > 0)
                return RuleDirectionEnum.Internal;
            else if (sender.Id > 0 && recipient.Id == 0)
                return RuleDirectionEnum.Outbound;
            else if (sender.Id == 0 && recipient.Id > 0)
                return RuleDirectionEnum.Inbound;
            else
                return RuleDirectionEnum.Unknown;
        }
    }
}
