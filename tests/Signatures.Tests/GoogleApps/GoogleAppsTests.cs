using System.Collections.Generic;
using System.Linq;
using Google.Contacts;
using Google.GData.Apps;
using Google.GData.Apps.GoogleMailSettings;
using Google.GData.Client;
using Google.GData.Extensions;
using QuariTo.Common;
using QuariTo.GoogleApps;
using Xunit;

namespace Signatures.Tests.GoogleApps
{
    public class GoogleAppsTests
    {
        private static readonly Credentials Admin = new Credentials(CredentialsTypeEnum.UsernamePassword, "admin@sig-a.example", "secret");

        [Fact]
        public void UpdateSignature_WritesHtmlForLoginInDomainBeforeBar()
        {
            new QuariTo.GoogleApps.Signatures("sig-s.example|custom", Admin)
                .UpdateSignature(new GoogleAppsUser("jdoe", "John", "Doe", "other.example", Admin), "<b>John</b>");

            Assert.Equal("<b>John</b>", GoogleMailSettingsService.Signatures["jdoe@sig-s.example"]);
        }

        [Fact]
        public void GetGroupMembers_ExpandsNestedGroupsAndOtherDomains()
        {
            AppsService a = new AppsService("sig-a.example", "admin", "x");
            AppsService b = new AppsService("sig-b.example", "admin", "x");
            a.CreateUser("ann", "Ann", "A", "p");
            b.CreateUser("bob", "Bob", "B", "p");
            a.Groups.CreateGroup("team", "Team", "", "Anyone");
            a.Groups.CreateGroup("sub", "Sub", "", "Anyone");
            a.Groups.AddMemberToGroup("sub@sig-a.example", "team");
            a.Groups.AddMemberToGroup("ann@sig-a.example", "sub");
            a.Groups.AddMemberToGroup("bob@sig-b.example", "team");

            Administration admin = new Administration("sig-a.example", Admin, null);
            List<GoogleAppsUser> members = admin.GetGroupMembers(new GoogleAppsGroup("team", "Team", "sig-a.example", Admin));

            Assert.Equal(new[] { "ann@sig-a.example", "bob@sig-b.example" }, members.Select(m => m.EmailAddress).OrderBy(m => m));
            Assert.True(admin.UserIsMember(new GoogleAppsGroup("sub", "Sub", "sig-a.example", Admin), members.First(m => m.LoginName == "ann")));
            Assert.Contains(admin.GetUserList(), u => u.LoginName == "ann");
        }

        [Fact]
        public void GetGroupMembers_ExpandsGroupsThatContainEachOther()
        {
            AppsService c = new AppsService("sig-c.example", "admin", "x");
            c.CreateUser("cid", "Cid", "C", "p");
            c.Groups.CreateGroup("left", "Left", "", "Anyone");
            c.Groups.CreateGroup("right", "Right", "", "Anyone");
            c.Groups.AddMemberToGroup("right@sig-c.example", "left");
            c.Groups.AddMemberToGroup("left@sig-c.example", "right");
            c.Groups.AddMemberToGroup("cid@sig-c.example", "right");

            List<GoogleAppsUser> members = new Administration("sig-c.example", Admin, null).GetGroupMembers(new GoogleAppsGroup("left", "Left", "sig-c.example", Admin));

            Assert.Equal(new[] { "cid@sig-c.example" }, members.Select(m => m.EmailAddress));
        }

        [Fact]
        public void GetProfile_ReadsTranslatedPathsAndLeavesMissingOnesEmpty()
        {
            Contact contact = new Contact();
            contact.Name.FullName = "Carl Cole";
            contact.Emails.Add(new EMail { Address = "carl@sig-p.example", Primary = true });
            contact.Phonenumbers.Add(new PhoneNumber { Rel = "http://schemas.google.com/g/2005#mobile", Value = "555-1" });
            contact.Phonenumbers.Add(new PhoneNumber { Rel = "http://schemas.google.com/g/2005#work", Value = "555-2" });
            new ContactsRequest(new RequestSettings("test", "admin", "x"))
                .Insert(new System.Uri("https://www.google.com/m8/feeds/profiles/domain/sig-p.example/full/carl"), contact);

            GoogleAppsUserProfile profile = new QuariTo.GoogleApps.Profiles("sig-p.example|x", Admin).GetProfile("carl");

            Assert.Equal("Carl Cole", profile.GetProperty("CN"));
            Assert.Equal("carl@sig-p.example", profile.GetProperty("mail"));
            Assert.Equal("555-2", profile.GetProperty("telephonenumber"));
            Assert.Equal("", profile.GetProperty("l"));
            Assert.Null(profile.GetProperty("unknown"));
        }
    }
}
