/*
 * Caches Active Directory and LDAP group memberships and looks up single directory attributes.
 * ExistsInGroup finds or builds an ADGroupCache in the shared static groupCache dictionary, keyed
 * by the group's PathSuffix. IsMemeber answers from that cache's member list; once the check
 * interval has passed it refreshes the list first and then writes the whole dictionary to disk
 * with SaveCache. Update fills a fresh list by expanding nested groups, Exchange dynamic
 * distribution lists or a custom path-and-filter query, then swaps the new list in. staticLock
 * guards the static dictionaries and the cache file, while each ADGroupCache locks itself during
 * updates.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using System.Web;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Logging;
using System.IO;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
  public class ADCache
  {
    /// <summary>
    /// Guards groupCache, pathCache and reads and writes of the cache file; each ADGroupCache
    /// instance locks on itself instead.
    /// </summary>
    public static object staticLock = new object();

    /// <summary>
    /// Serializable so that SaveCache and LoadCache can store the whole dictionary of caches as one
    /// binary image; every field below, including the member list, is part of that image.
    /// </summary>
    [Serializable]
    public class ADGroupCache
    {
      /// <summary>
      /// Time of the last refresh check. IsMemeber refreshes once this value plus
      /// _updateCheckInterval lies in the past. It stays at MinValue if the first Update fails, so
      /// the first IsMemeber call then refreshes.
      /// </summary>
      private DateTime _lastModifiedCheck = DateTime.MinValue;
      /// <summary>
      /// The group object's whenChanged value as last stored by ADObjectHasChanged. Only Group
      /// caches use it, to skip reloading a group that has not changed.
      /// </summary>
      private DateTime _lastModified = DateTime.MinValue;
      private TimeSpan _updateCheckInterval;
      private UserTypeEnum _type;
      private UserPathTypeEnum _pathType;
      private string _path;
      /// <summary>
      /// LDAPQuery caches bind with this raw form because it still carries the ';filter' part that
      /// UpdateCustomLDAPQuery splits off.
      /// </summary>
      private string _rawPath;
      private string _pathSuffix;
      /// <summary>
      /// Keeps the credentials descriptor rather than the credentials object; every update rebuilds
      /// the credentials from it. It is null when the object had no credentials.
      /// </summary>
      private string _descriptor;
      /// <summary>
      /// PathSuffix strings of the members found. Where a member's GUID could be read, the list
      /// also holds a second entry for it in &lt;GUID=...&gt; form. Update replaces the list as a
      /// whole.
      /// </summary>
      private List<string> _members;
      private bool _forceRefreshGroup;
      /// <summary>
      /// Depth limit for UpdateGroup, where step 0 is the group itself. With 1, the direct members
      /// and the members of direct member groups are listed.
      /// </summary>
      private int _maxRecursiveSteps;

      /// <summary>
      /// Defaults the path type to ActiveDirectory, which is the only type for which UpdateGroup
      /// pages past the first range of members.
      /// </summary>
      public ADGroupCache(ILdapObject ldapObject, UserTypeEnum type, TimeSpan updateCheckInterval, bool forceRefreshGroup, int maxRecursiveSteps)
        : this(ldapObject, type, UserPathTypeEnum.ActiveDirectory, updateCheckInterval, forceRefreshGroup, maxRecursiveSteps)
      {
      } 
      
      /// <summary>
      /// Copies from the ldap object what is needed to bind again later, then loads the members at
      /// once, so the constructor blocks on the directory. A failed load is logged inside Update
      /// and leaves the list empty.
      /// </summary>
      public ADGroupCache(ILdapObject ldapObject, UserTypeEnum type, UserPathTypeEnum pathType, TimeSpan updateCheckInterval, bool forceRefreshGroup, int maxRecursiveSteps)
      {
        _updateCheckInterval = updateCheckInterval;
        _forceRefreshGroup = forceRefreshGroup;
        _maxRecursiveSteps = maxRecursiveSteps;
        _pathType = pathType;
        _path = ldapObject.Path;
        _rawPath = ldapObject.RawPath;
        _pathSuffix = ldapObject.PathSuffix;
        _descriptor = ldapObject.Credentials != null ? ldapObject.Credentials.Descriptor : null;
        _type = type;
        _members = new List<string>();
        Update();
      }

      public bool ForceRefreshGroup
      {
        get { return _forceRefreshGroup; }
        set { _forceRefreshGroup = value; }
      }

      public int MaxRecursiveSteps
      {
        get { return _maxRecursiveSteps; }
        set { _maxRecursiveSteps = value; }
      }
      
      public void Update()
      {
        Update(null);
      }

      /// <summary>
      /// The object parameter lets this overload serve as the thread-pool callback for UpdateAsync.
      /// Locking on the instance serialises refreshes of the same group; IsMemeber reads _members
      /// without this lock and gets either the old list or the new one.
      /// </summary>
      public void Update(Object ignore)
      {
        lock (this)
        {
          ILdapObject ldapObject = new LdapObject(_type == UserTypeEnum.LDAPQuery ? _rawPath : _path, !String.IsNullOrEmpty(_descriptor) ? LdapCredentials.GetCredentials(_descriptor) : null);
          try
          {
            if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("Update: Updating group cache '{0}' ({1}) (Max recursive steps:{2})...", _type == UserTypeEnum.LDAPQuery ? ldapObject.RawPath : ldapObject.Path, _pathType, _maxRecursiveSteps);
            // Members are collected into a new list, so an exception escaping to the catch below
            // leaves the previous _members in place.
            List<string> updatedMembers = new List<string>();
            switch (_type)
            { 
              case UserTypeEnum.Group: 
                UpdateGroup(ldapObject, updatedMembers, 0); 
                // only update the lastModifed value if got all the group members
                ADCache.ADObjectHasChanged(_path, _descriptor, ref _lastModified);
                break; 
              case UserTypeEnum.LDAPQueryGroup: UpdateLDAPQuery(ldapObject, updatedMembers); break; 
              case UserTypeEnum.LDAPQuery: UpdateCustomLDAPQuery(ldapObject, updatedMembers); break; 
              // Postmaster caches load no members, so their list stays empty and IsMemeber returns
              // false for them.
              case UserTypeEnum.Postmaster: break; 
            }
            _members = updatedMembers;
            // This line is only reached on success. After a failed load in the constructor, the
            // check time stays at MinValue and the next IsMemeber call refreshes.
            _lastModifiedCheck = DateTime.Now;
            if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("Update: Group '{0}' cache update complete.", _type == UserTypeEnum.LDAPQuery ? ldapObject.RawPath : ldapObject.Path);
          }
          catch (Exception err)
          {
            if (ADCache.Log != null) ADCache.Log.Error(String.Format("Group '{0}' update failed.", _type == UserTypeEnum.LDAPQuery ? ldapObject.RawPath : ldapObject.Path), err);
          }
        }
      }

      /// <summary>
      /// Queues Update on the thread pool and returns at once, so callers keep answering from the
      /// old list. If the work item cannot be queued, the update runs synchronously instead.
      /// </summary>
      public void UpdateAsync()
      {
        if (!System.Threading.ThreadPool.QueueUserWorkItem(Update))
        {
          if (ADCache.Log != null) ADCache.Log.Warn(String.Format("Group '{0}' async update failed. Running regular update", _path));
          Update();
        }
      }
     
      /// <summary>
      /// Reports whether the object's PathSuffix is in the cached list, refreshing the cache first
      /// when the interval is due. Example: with a 10-minute interval and a last check at 10:00, a
      /// call at 10:05 only searches, while a call at 10:11 takes the refresh path.
      /// </summary>
      public bool IsMemeber(ILdapObject ldapObject)
      {
        if (_lastModifiedCheck.Add(_updateCheckInterval) < DateTime.Now)
        { 
          if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("IsMemeber: Group '{0}' cache will be refreshed...", _type == UserTypeEnum.LDAPQuery ? _rawPath : _path);
          switch (_type)
          { 
            // Query-based caches are rebuilt whenever the interval is due, with no change check.
            case UserTypeEnum.LDAPQueryGroup: 
            case UserTypeEnum.LDAPQuery: 
              if (ADCache.AsyncUpdate) this.UpdateAsync();
              else this.Update();
              break; 

            case UserTypeEnum.Group: 
              // A plain group reloads only when a refresh is forced or whenChanged differs from
              // _lastModified. ADObjectHasChanged also returns true when it cannot read
              // whenChanged, so a failed bind still triggers a reload.
              if (_forceRefreshGroup || ADCache.ADObjectHasChanged(_path, _descriptor, ref _lastModified)) 
              {
                if (ADCache.AsyncUpdate) this.UpdateAsync();
                else this.Update();
              }
              break; 

            case UserTypeEnum.Postmaster: break; 
          }
          // Reset even when the reload was skipped or queued. The next check therefore waits a
          // full interval, and with AsyncUpdate this call still answers from the old list.
          _lastModifiedCheck = DateTime.Now;
          // Saves all caches to ppe_groupcache.dat in the data folder of the product type named in
          // the settings. This happens after every due check, whether or not anything was
          // reloaded.
          ADCache.SaveCache(Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Data), "ppe_groupcache.dat"));
        }

        bool rtValue = false;
        // Linear search with a case-insensitive comparison over the cached suffixes, which include
        // the <GUID=...> forms.
        for (int i = 0; i < _members.Count; i++)
        {
          if (String.Compare(_members[i], ldapObject.PathSuffix, true) == 0)
          {
            rtValue = true;
            break;
          }
        }
        if (ADCache.DebugResolve && ADCache.Log != null)
        {
          if (rtValue) ADCache.Log.DebugFormat("IsMemeber: Member '{0}' found in group '{1}'", ldapObject.Path, _type == UserTypeEnum.LDAPQuery ? _rawPath : _path);
          else ADCache.Log.DebugFormat("IsMemeber: Member '{0}' NOT found in group '{1}'", ldapObject.Path, _type == UserTypeEnum.LDAPQuery ? _rawPath : _path);
        }
        return rtValue;
      }

      /// <summary>
      /// Adds the PathSuffix of each member of the entry to memebers, then recurses into each new
      /// member so that nested groups are expanded. The list doubles as the visited set, so a group
      /// reached again through a cycle is not expanded a second time.
      /// </summary>
      private void UpdateGroup(ILdapObject ldapObject, List<string> memebers, int curRecursiveStep)
      {
        try
        {
          // Depth guard: with _maxRecursiveSteps at 1, calls at steps 0 and 1 read members, and a
          // call at step 2 returns at once.
          if (curRecursiveStep > _maxRecursiveSteps) return;
          using (DirectoryEntry directoryEntry = ldapObject.GetDirectoryEntry())
          {
            // iterate over the member group including the range of members 
            // for the current page of members
            for (int range = 0, pageSize = 1000; ; range += pageSize)
            {
              // this is a bit of hack, but it replaces the part of the members 
              // that determines the current chunk of members.
              string member = String.Format("member;range={0}-{1}", range, range + pageSize);

              // reload the ranged properties
              try { directoryEntry.RefreshCache(new string[] { member }); }
              catch { }
              // Ends paging when the entry shows no member values after the ranged refresh, for
              // example for a non-group member or a group with no members.
              if (!directoryEntry.Properties.Contains("member")) break; 

              // process the current chunk
              foreach (Object obj in directoryEntry.Properties["member"])
              {
                ILdapObject user = new LdapObject(ldapObject, (string)obj);
                // The Contains check keeps pages from adding duplicates and stops recursion into
                // objects already seen.
                if (!memebers.Contains(user.PathSuffix))
                {
                  if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("UpdateGroup: Adding user '{0}' to group cache '{1}'", user.PathSuffix, _path);
                  memebers.Add(user.PathSuffix);
                  // Recursing before the GUID lookup collects nested members depth-first. Failures
                  // at deeper levels are only logged, because only step 0 rethrows.
                  UpdateGroup(user, memebers, curRecursiveStep + 1);
                  try
                  {
                    // The extra <GUID=...> key lets IsMemeber match objects identified by GUID. If
                    // the member cannot be bound, only its DN-based entry remains.
                    user = new LdapObject(user, String.Format("<GUID={0}>", user.GetDirectoryEntry().Guid));
                    memebers.Add(user.PathSuffix);
                  }
                  catch { }
                }
              }
              // stop after 100,000 members for an Active Directory,
              // since there should not be that many (probably) members in any given
              // group
              if (_pathType != UserPathTypeEnum.ActiveDirectory
                  || range + pageSize >= 100000) break;
            }
          }
        }
        catch (Exception err)
        {
          if (ADCache.Log != null) ADCache.Log.Error(String.Format("(UpdateGroup) Failed to bind to object '{0}'.", ldapObject.Path), err);
          // Only a failure at the top level propagates, so Update keeps the old member list. A
          // failure in a nested member is logged, and the parent's remaining members are still
          // processed.
          if (curRecursiveStep == 0) throw;
        }
      }

      /// <summary>
      /// Expands an Exchange dynamic distribution list. It reads msExchDynamicDLFilter and
      /// msExchDynamicDLBaseDN, searches the subtree below the base DN with that filter, and adds
      /// each result together with its nested members. If either attribute is missing, the list
      /// stays empty. Errors are logged here, and Update then stores whatever was collected before
      /// the failure.
      /// </summary>
      private void UpdateLDAPQuery(ILdapObject ldapObject, List<string> memebers)
      {
        try
        {
          using (DirectoryEntry directoryEntry = ldapObject.GetDirectoryEntry())
          {
            if (directoryEntry.Properties.Contains("msExchDynamicDLFilter") &&
                directoryEntry.Properties.Contains("msExchDynamicDLBaseDN"))
            {
              string filter = directoryEntry.Properties["msExchDynamicDLFilter"][0].ToString();
              string basedn = directoryEntry.Properties["msExchDynamicDLBaseDN"][0].ToString();
              ILdapObject lookupLdapObj = new LdapObject(ldapObject, basedn);
              using (DirectorySearcher search = new DirectorySearcher(lookupLdapObj.GetDirectoryEntry(), filter, new String[] { "distinguishedName" }))
              {
                // A nonzero PageSize makes DirectorySearcher request paged results, so results
                // beyond a single server page are still returned.
                search.PageSize = 1000;
                search.SearchScope = SearchScope.Subtree;
                using (SearchResultCollection results = search.FindAll())
                {
                  foreach (SearchResult result in results)
                  {
                    if (result.Properties.Contains("distinguishedName"))
                    {
                      ILdapObject member = new LdapObject(lookupLdapObj, result.Properties["distinguishedName"][0].ToString());
                      if (!memebers.Contains(member.PathSuffix))
                      {
                        if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("UpdateLDAPQuery: Adding user '{0}' to group cache '{1}'", member.PathSuffix, _path);
                        memebers.Add(member.PathSuffix);
                        // Each result starts again at step 0, so nested groups found by the query
                        // are expanded to the full _maxRecursiveSteps depth.
                        UpdateGroup(member, memebers, 0);
                        // Unlike in UpdateGroup, a failed GUID lookup here reaches the outer catch
                        // and ends the search; members added so far are kept.
                        member = new LdapObject(member, String.Format("<GUID={0}>", member.GetDirectoryEntry().Guid));
                        memebers.Add(member.PathSuffix);
                      }
                    }
                  }
                }
              }
            }
          }
        }
        catch (Exception err)
        {
          if (ADCache.Log != null) ADCache.Log.Error(String.Format("(UpdateLDAPQuery) Failed to bind to object '{0}'.", ldapObject.Path), err);
        }
      }

      /// <summary>
      /// Returns with no members when the raw path holds no ';'. The scope is OneLevel when the raw
      /// path contains 'onelevel' in any letter case, and Subtree otherwise.
      /// </summary>
      private void UpdateCustomLDAPQuery(ILdapObject ldapObject, List<string> memebers)
      {
        // for generic ldap sources, the filter is passed in the custom query
        // as second part, so lets split the string first 
        //
        // structure: <query path>;query
        // <GC://rootDSE/DC=ldapsource>;(&(objectCategory=person)(objectClass=user)(mail={2}))

        string[] splitLdapPath = ldapObject.RawPath.Split(";".ToCharArray());
        if (splitLdapPath.Length < 2) return;

        string path = splitLdapPath[0].Trim("<> ".ToCharArray());
        string filter = splitLdapPath[1];

        try
        {
          if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("UpdateCustomLDAPQuery: Query details: Path:{0}, Filter:{1}, Scope:{2}", path, filter, ldapObject.RawPath.ToLower().Contains("onelevel") ? SearchScope.OneLevel : SearchScope.Subtree);
          // Binds to the path taken from the query, not to the cache's own path, using the
          // original object's credentials.
          ILdapObject ldapObjectLookup = new LdapObject(path, ldapObject.Credentials);
          using (DirectoryEntry directoryEntry = ldapObjectLookup.GetDirectoryEntry())
          {
            using (DirectorySearcher search = new DirectorySearcher(directoryEntry, filter, new String[] { "distinguishedName" }))
            {
              search.SearchScope = ldapObject.RawPath.ToLower().Contains("onelevel") ? SearchScope.OneLevel : SearchScope.Subtree;

              search.PageSize = 1000;
              SearchResultCollection results = search.FindAll();
              foreach (SearchResult result in results)
              {
                if (result.Properties.Contains("distinguishedName"))
                {
                  ILdapObject member = new LdapObject(ldapObjectLookup, result.Properties["distinguishedName"][0].ToString());
                  if (!memebers.Contains(member.PathSuffix))
                  {
                    if (ADCache.DebugResolve && ADCache.Log != null) ADCache.Log.DebugFormat("UpdateCustomLDAPQuery: Adding user '{0}' to group cache '{1}'", member.Path, _rawPath);
                    memebers.Add(member.PathSuffix);
                    UpdateGroup(member, memebers, 0);
                    member = new LdapObject(member, String.Format("<GUID={0}>", member.GetDirectoryEntry().Guid));
                    memebers.Add(member.PathSuffix);
                  }
                }
              }
            }
          }
        }
        catch (Exception err)
        {
          if (ADCache.Log != null) ADCache.Log.Error(String.Format("(UpdateCustomLDAPQuery) Failed to bind to object '{0}'.", ldapObject.RawPath), err);
        }
      }
    }

    /// <summary>
    /// Group caches keyed by the group's PathSuffix. The dictionary is read and written under
    /// staticLock and is replaced as a whole by LoadCache.
    /// </summary>
    public static Dictionary<string, ADGroupCache> groupCache = new Dictionary<string, ADGroupCache>();
    /// <summary>
    /// Maps an email address to the distinguishedName found by GetADUserPathEmail. An address that
    /// is not found is stored as an empty string, and nothing in this class removes entries.
    /// </summary>
    public static Dictionary<string, string> pathCache = new Dictionary<string, string>();
    public static Dictionary<string, string> proxyCache = new Dictionary<string, string>();
    public static bool DebugResolve = false;
    public static bool ForceRefreshGroup = false;
    /// <summary>
    /// Default depth given to caches created by ExistsInGroup. Caches built earlier keep the value
    /// they copied.
    /// </summary>
    public static int MaxRecursiveSteps = 1;
    public static Log Log = null;
    /// <summary>
    /// Set by LoadCache after every attempt, even when the file is missing or cannot be read.
    /// </summary>
    public static bool CacheLoaded = false;
    /// <summary>
    /// When true, due refreshes run on the thread pool while IsMemeber answers from the old list.
    /// </summary>
    public static bool AsyncUpdate = false;

    /// <summary>
    /// Serialises the whole groupCache dictionary to the file while holding staticLock; any
    /// serialisation or write error is discarded.
    /// </summary>
    public static void SaveCache(string fileName)                                                                            
    {
      lock (staticLock)
      {
        try
        {
          byte[] buffer = BinarySerialize.ToBuffer(groupCache);
          System.IO.File.WriteAllBytes(fileName, buffer);
        }
        catch { }
      }
    }

    /// <summary>
    /// Replaces groupCache with the dictionary read from the file, if the file exists; otherwise,
    /// or on a read error, the current dictionary stays. Loaded caches keep their saved check
    /// times, so they refresh on first use only once their interval has passed.
    /// </summary>
    public static void LoadCache(string fileName)
    {
      lock (staticLock)
      {
        try
        {
          if (System.IO.File.Exists(fileName))
          {
            byte[] buffer = System.IO.File.ReadAllBytes(fileName);
            groupCache = (Dictionary<string, ADGroupCache>)BinarySerialize.ToObject(buffer);
          }
        }
        catch { }
        CacheLoaded = true;
      }
    }

    /// <summary>
    /// The cache is built outside staticLock because its constructor loads members from the
    /// directory. Two threads that miss at the same time may each build one, and the later store
    /// replaces the earlier. updateCheckInterval only takes effect when a cache is created here.
    /// </summary>
    public static bool ExistsInGroup(ILdapObject group, ILdapObject user, TimeSpan updateCheckInterval)
    {
      ADGroupCache curGroupCache = null;
      // speed up access on how we cache the group members
      lock (staticLock)
      {
        groupCache.TryGetValue(group.PathSuffix, out curGroupCache);
      }
      if (curGroupCache == null)
      {
        curGroupCache = new ADGroupCache(group, UserTypeEnum.Group, updateCheckInterval, ForceRefreshGroup, MaxRecursiveSteps);
        lock (staticLock)
        {
          groupCache[group.PathSuffix] = curGroupCache;
        }
      }
      return curGroupCache.IsMemeber(user);
    }

    ///<summary>
    /// Gets the root level default naming context.
    /// </summary>
    /// <param name="user">User name used to bind, or empty to use the current credentials.</param>
    /// <param name="password">Password used to bind.</param>
    public static string GetDefaultNamingContext(string user, string password)
    {
      string adPath = "";
      string ldapPath = @"LDAP://RootDSE"; DirectoryEntry de = null;
      if (!String.IsNullOrEmpty(user))
      {
        de = new DirectoryEntry(ldapPath, user, password);
      }
      else
      {
        de = new DirectoryEntry(ldapPath);
      }
      adPath = de.Properties["defaultNamingContext"][0].ToString();
      de.Close();
      de.Dispose();
      return adPath;
    }

    /// <summary>
    /// Stores the object's whenChanged in lastModified and returns true when it differs from the
    /// value passed in. The first call with DateTime.MinValue therefore reports a change. An object
    /// that cannot be bound or read also returns true, so callers treat an unknown state as
    /// changed.
    /// </summary>
    public static bool ADObjectHasChanged(string path, string descriptor, ref DateTime lastModified)
    {
      try
      {
        using (DirectoryEntry objEntry = new LdapObject(path, !String.IsNullOrEmpty(descriptor) ? LdapCredentials.GetCredentials(descriptor) : null).GetDirectoryEntry())
        {
          DateTime objLastModified = (DateTime)objEntry.Properties["whenChanged"][0];
          if (objLastModified != lastModified)
          {
            lastModified = objLastModified;
            return true;
          }
        }
        return false;
      }
      catch
      { }
      return true;
    }

    public static string GetADUserPathEmail(string emailAddress, string user, string password)
    {
      string rt;
      lock (staticLock)
      {
        // The directory search runs inside the lock, so concurrent callers wait for it, and a
        // cached address is not searched again.
        if (!pathCache.ContainsKey(emailAddress))
        {
          pathCache.Add(emailAddress, ADCache.FindADAttribute(String.Format("(|(proxyAddresses=smtp:{0})(mail={0}))", EscapeLdapFilterValue(emailAddress)), "distinguishedName", "", user, password));
        }
        rt = pathCache[emailAddress];
      }
      return rt;
    }

    /// <summary>
    /// Writes backslash, '*', '(', ')' and NUL as a backslash followed by two hex digits, so they
    /// match literally in a filter value. Other characters pass through unchanged, and null or
    /// empty input is returned as it is.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
      if (String.IsNullOrEmpty(value)) return value;
      StringBuilder escaped = new StringBuilder();
      foreach (char c in value)
      {
        switch (c)
        {
          case '\\': escaped.Append("\\5c"); break;
          case '*': escaped.Append("\\2a"); break;
          case '(': escaped.Append("\\28"); break;
          case ')': escaped.Append("\\29"); break;
          case '\0': escaped.Append("\\00"); break;
          default: escaped.Append(c); break;
        }
      }
      return escaped.ToString();
    }

    /// <summary>
    /// Returns def when no object matches or the attribute is missing or empty.
    /// </summary>
    public static string FindADAttribute(string filter, string attr, string def, string user, string password)
    {
      string val = "";
      if(FindADAttribute(filter, attr, user, password, out val)) return val;
      return def;
    }

    /// <summary>
    /// Searches below the current domain's default naming context, binding as user when one is
    /// given, and reads the first value of attr from the first match only. Returns true only for a
    /// non-empty value; otherwise val is empty.
    /// </summary>
    public static bool FindADAttribute(string filter, string attr, string user, string password, out string val)
    {
      val = "";
      using (DirectoryEntry root = !String.IsNullOrEmpty(user) ? new DirectoryEntry("LDAP://" + GetDefaultNamingContext(user, password), user, password) : new DirectoryEntry("LDAP://" + GetDefaultNamingContext(user, password)))
      using (DirectorySearcher search = new DirectorySearcher(root))
      {
        search.Filter = filter;
        search.PropertiesToLoad.Add(attr);
        SearchResult searchResult = search.FindOne();
        if (searchResult != null && searchResult.Properties.Contains(attr)) val = searchResult.Properties[attr][0].ToString();
      }
      return val.Length > 0;
    }

    /// <summary>
    /// Reports whether the filter matches any object under path in the given scope. No attributes
    /// are loaded, since only existence is needed. Search errors return false unless throwOnError
    /// is set.
    /// </summary>
    public static bool ADObjectExists(string path, string filter, SearchScope scope, QuariTo.Common.ICredentials credentials, bool throwOnError)
    {
      using (DirectoryEntry de = credentials != null ? new DirectoryEntry(path, credentials.UserName, credentials.Password) : new DirectoryEntry(path))
      using (DirectorySearcher search = new DirectorySearcher(de, filter, new string[0], scope))
      {
        try 
        {
          return search.FindOne() != null;
        }
        catch (Exception err)
        {
          if (throwOnError) throw err;
        }
      }
      return false;
    }

    public static string EnsureValidPath(string path)
    {
      string ldapPrefix = "LDAP://";
      if (path.ToUpper().StartsWith(ldapPrefix)) path = path.Substring(ldapPrefix.Length);
      path = path.Replace("/", "\\/");
      path = path.Replace("\\\\/", "\\/");
      if (!path.ToUpper().StartsWith(ldapPrefix)) path = path.Insert(0, ldapPrefix);
      return path;
    }

    public static bool IsDistributionList(IAlbeNixUser recipient)
    {
      return IsDistributionList(recipient, "", "");
    }

    /// <summary>
    /// Treats an entry as a distribution list when its schema class is group or
    /// msExchDynamicDistributionList. A recipient without an LdapObject returns false.
    /// </summary>
    public static bool IsDistributionList(IAlbeNixUser recipient, string user, string password)
    {
      bool isDL = false;
      if (recipient.LdapObject != null)
      {
        using (DirectoryEntry de = recipient.LdapObject.GetDirectoryEntry())
        {
          if (de.SchemaClassName.Equals("group") || de.SchemaClassName.Equals("msExchDynamicDistributionList"))
          {
            isDL = true;
          }
        }
      }
      return isDL;
    }

    /// <summary>
    /// Returns the first value cast to string, or an empty string when the object is null, the
    /// attribute is absent or the value is null. A value of another type makes the cast throw.
    /// </summary>
    public static string GetAttribute(ILdapObject ldapObject, string attributeName)
    {
      string attrVal = "";
      if (ldapObject != null)
      {
        using (DirectoryEntry de = ldapObject.GetDirectoryEntry())
        {
          if (de.Properties.Contains(attributeName))
          {
            attrVal = (string)de.Properties[attributeName][0];
          }
        }
      }
      if (attrVal == null) return "";
      return attrVal;
    }

    public static IRecipientList GetProxyAddresses(ILdapObject ldapObject)
    {
      IRecipientList addrList = new RecipientList();
      if (ldapObject != null)
      {
        using (DirectoryEntry de = ldapObject.GetDirectoryEntry())
        {
          if (de.Properties.Contains("proxyAddresses"))
          {
            for (int i = 0; i < de.Properties["proxyAddresses"].Count; i++)
            {
              string email = de.Properties["proxyAddresses"][i].ToString();
              if (!String.IsNullOrEmpty(email) && email.ToLower().StartsWith("smtp"))
              {
                // The address is the text after the first ':'. Failing that, it is the text after
                // the first '$', and an entry with neither is added whole.
                if (email.Contains(":"))
                {
                  email = email.Substring(email.IndexOf(":") + 1);
                }
                else if (email.Contains("$"))
                {
                  email = email.Substring(email.IndexOf("$") + 1);
                }

                addrList.Add(new ProxyAddress(email));
              }
            }
          }
        }
      }
      return addrList;
    }
  }
}
