// Stand-in for Google.GData.Apps (Google Apps provisioning and e-mail settings API client; not served by any
// registry, the service can't be had): the users, groups and members of each domain kept in memory, and the
// signatures the e-mail settings service is sent (kept, and appended to the file named by GDATA_DUMP).
// Written from the callers only.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.GData.Client;

namespace Google.GData.Apps
{
    public class LoginElement
    {
        public string UserName { get; set; }
    }

    public class NameElement
    {
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
    }

    public class UserEntry : AtomEntry
    {
        public LoginElement Login { get; set; }
        public NameElement Name { get; set; }
    }

    public class AppsExtendedEntry : AtomEntry { }

    public class GroupEntry : AppsExtendedEntry
    {
        public string GroupId { get; set; }
        public string GroupName { get; set; }
    }

    public class MemberEntry : AppsExtendedEntry
    {
        public string MemberId { get; set; }
        public string MemberType { get; set; }
    }

    public class UserFeed : AtomFeed { }
    public class AppsExtendedFeed : AtomFeed { }

    /// <summary>
    /// What the service keeps of one domain.
    /// </summary>
    internal class Domain
    {
        public readonly List<UserEntry> Users = new List<UserEntry>();
        public readonly List<GroupEntry> Groups = new List<GroupEntry>();
        public readonly Dictionary<string, List<MemberEntry>> Members = new Dictionary<string, List<MemberEntry>>(StringComparer.OrdinalIgnoreCase);

        private static readonly Dictionary<string, Domain> domains = new Dictionary<string, Domain>(StringComparer.OrdinalIgnoreCase);

        public static Domain Get(string name)
        {
            lock (domains)
            {
                Domain domain;
                if (!domains.TryGetValue(name, out domain))
                    domains[name] = domain = new Domain();
                return domain;
            }
        }
    }

    public class AppsService
    {
        private readonly string domain;
        private readonly Service service;

        public AppsService(string domain, string adminEmailAddress, string adminPassword)
        {
            this.domain = domain;
            service = new Service("apps", "apps-" + domain);
            service.setUserCredentials(adminEmailAddress, adminPassword);
            Groups = new GroupsService(domain);
        }

        public GroupsService Groups { get; private set; }

        public GDataRequestFactory CreateRequestFactory()
        {
            return new GDataGAuthRequestFactory("apps", "apps-" + domain);
        }

        public void SetRequestFactory(GDataRequestFactory factory)
        {
            service.RequestFactory = factory;
        }

        public UserEntry CreateUser(string username, string givenName, string familyName, string password)
        {
            UserEntry user = new UserEntry { Login = new LoginElement { UserName = username }, Name = new NameElement { GivenName = givenName, FamilyName = familyName } };
            lock (Domain.Get(domain))
                Domain.Get(domain).Users.Add(user);
            return user;
        }

        public UserFeed RetrieveAllUsers()
        {
            UserFeed feed = new UserFeed();
            lock (Domain.Get(domain))
                feed.Entries.AddRange(Domain.Get(domain).Users);
            return feed;
        }

        public UserEntry RetrieveUser(string username)
        {
            lock (Domain.Get(domain))
            {
                UserEntry user = Domain.Get(domain).Users.FirstOrDefault(u => String.Equals(u.Login.UserName, username, StringComparison.OrdinalIgnoreCase));
                if (user == null)
                    throw new GDataRequestException(String.Format("EntityDoesNotExist: user {0}@{1}", username, domain));
                return user;
            }
        }
    }

    public class GroupsService
    {
        private readonly string domain;

        public GroupsService(string domain)
        {
            this.domain = domain;
        }

        private Domain Data { get { return Domain.Get(domain); } }

        public GroupEntry CreateGroup(string groupId, string groupName, string description, string emailPermission)
        {
            GroupEntry group = new GroupEntry { GroupId = groupId, GroupName = groupName };
            lock (Data)
                Data.Groups.Add(group);
            return group;
        }

        /// <summary>
        /// Adds a member (user@domain or group@domain) to the group; a member found among the groups of its
        /// domain is a "Group", any other a "User".
        /// </summary>
        public AppsExtendedEntry AddMemberToGroup(string memberId, string groupId)
        {
            int at = memberId.IndexOf('@');
            Domain memberDomain = Domain.Get(at < 0 ? domain : memberId.Substring(at + 1));
            string local = at < 0 ? memberId : memberId.Substring(0, at);
            bool isGroup;
            lock (memberDomain)
                isGroup = memberDomain.Groups.Any(g => String.Equals(g.GroupId, memberId, StringComparison.OrdinalIgnoreCase) || String.Equals(g.GroupId, local, StringComparison.OrdinalIgnoreCase));
            MemberEntry member = new MemberEntry { MemberId = memberId, MemberType = isGroup ? "Group" : "User" };
            lock (Data)
            {
                RetrieveGroup(groupId);
                if (!Data.Members.ContainsKey(groupId))
                    Data.Members[groupId] = new List<MemberEntry>();
                Data.Members[groupId].Add(member);
            }
            return member;
        }

        public AppsExtendedFeed RetrieveAllGroups()
        {
            AppsExtendedFeed feed = new AppsExtendedFeed();
            lock (Data)
                feed.Entries.AddRange(Data.Groups);
            return feed;
        }

        public AppsExtendedEntry RetrieveGroup(string groupId)
        {
            lock (Data)
            {
                GroupEntry group = Data.Groups.FirstOrDefault(g => String.Equals(g.GroupId, groupId, StringComparison.OrdinalIgnoreCase));
                if (group == null)
                    throw new GDataRequestException(String.Format("EntityDoesNotExist: group {0} in {1}", groupId, domain));
                return group;
            }
        }

        public AppsExtendedFeed RetrieveAllMembers(string groupId, bool suspendedUsers)
        {
            AppsExtendedFeed feed = new AppsExtendedFeed();
            lock (Data)
            {
                RetrieveGroup(groupId);
                List<MemberEntry> members;
                if (Data.Members.TryGetValue(groupId, out members))
                    feed.Entries.AddRange(members);
            }
            return feed;
        }

        /// <summary>
        /// Whether the member (its full id, or the part before '@') is listed directly in the group.
        /// </summary>
        public bool IsMember(string memberId, string groupId)
        {
            lock (Data)
            {
                RetrieveGroup(groupId);
                List<MemberEntry> members;
                return Data.Members.TryGetValue(groupId, out members) && members.Any(m => String.Equals(m.MemberId, memberId, StringComparison.OrdinalIgnoreCase)
                    || String.Equals(m.MemberId.Split('@')[0], memberId, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}

namespace Google.GData.Apps.GoogleMailSettings
{
    public class GoogleMailSettingsService : Service
    {
        private static readonly Dictionary<string, string> signatures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly string domain;

        public GoogleMailSettingsService(string domain, string applicationName) : base("apps", applicationName)
        {
            this.domain = domain;
        }

        /// <summary>
        /// The signatures written, by user@domain.
        /// </summary>
        public static Dictionary<string, string> Signatures
        {
            get { lock (signatures) return new Dictionary<string, string>(signatures, StringComparer.OrdinalIgnoreCase); }
        }

        public AtomEntry UpdateSignature(string userName, string signature)
        {
            if (UserName == null)
                throw new GDataRequestException("Not signed in.");
            string user = userName + "@" + domain;
            lock (signatures)
                signatures[user] = signature;
            Dump(String.Format("Signature of {0}:{1}{2}", user, Environment.NewLine, signature));
            return new AtomEntry();
        }
    }
}
