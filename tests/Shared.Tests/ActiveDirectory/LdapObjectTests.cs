using System;
using System.DirectoryServices;
using QuariTo.ActiveDirectory;
using Xunit;

namespace Shared.Tests.ActiveDirectory
{
    public class LdapObjectTests
    {
        [Fact]
        public void ChildObjectsStayOnTheParentsServerWithItsCredentials()
        {
            ILdapCredentials cred = new LdapCredentials("admin", "pw", AuthenticationTypes.Secure);
            ILdapObject group = new LdapObject("LDAP://dc1.example.org:389/CN=Sales,DC=example,DC=org", cred);

            ILdapObject member = new LdapObject(group, "CN=Ann,OU=Staff,DC=example,DC=org");
            ILdapObject byGuid = new LdapObject(member, "<GUID=0a1b2c3d-0000-0000-0000-000000000001>");

            Assert.Equal("dc1.example.org:389", group.Server);
            Assert.Equal("CN=Sales,DC=example,DC=org", group.PathSuffix);
            Assert.Equal("LDAP://dc1.example.org:389/CN=Ann,OU=Staff,DC=example,DC=org", member.Path);
            Assert.Same(cred, member.Credentials);
            Assert.Equal("LDAP://dc1.example.org:389/<GUID=0a1b2c3d-0000-0000-0000-000000000001>", byGuid.Path);
            Assert.Equal("<GUID=0a1b2c3d-0000-0000-0000-000000000001>", byGuid.PathSuffix);
            Assert.Equal("LDAP://dc1.example.org:389/", member.PathPrefix);
            Assert.Equal(member.PathPrefix + "CN=Boss,DC=example,DC=org", new LdapObject(member, "CN=Boss,DC=example,DC=org").Path);
            // a full path given for a child is taken as it is
            Assert.Equal("LDAP://dc2/CN=X", new LdapObject(group, "LDAP://dc2/CN=X").Path);
        }

        [Fact]
        public void EqualityComparesTheDistinguishedNameIgnoringCaseAndServer()
        {
            Assert.Equal(new LdapObject("LDAP://dc1/CN=Ann,DC=example,DC=org"), new LdapObject("LDAP://dc2/cn=ann,dc=example,dc=org"));
            Assert.NotEqual(new LdapObject("LDAP://dc1/CN=Ann,DC=example,DC=org"), new LdapObject("LDAP://dc1/CN=Bob,DC=example,DC=org"));
        }

        [Fact]
        public void CustomQueryKeepsTheRawPathAndBindsToItsBase()
        {
            ILdapObject query = new LdapObject("<LDAP://dc1/DC=example,DC=org>;(&(objectClass=user)(mail=*));onelevel", null);

            Assert.Equal("<LDAP://dc1/DC=example,DC=org>;(&(objectClass=user)(mail=*));onelevel", query.RawPath);
            Assert.Equal("LDAP://dc1/DC=example,DC=org", query.Path);
            Assert.Equal("DC=example,DC=org", query.PathSuffix);
        }

        [Fact]
        public void CredentialsDescriptorRoundTrips()
        {
            LdapCredentials cred = new LdapCredentials(@"EXAMPLE\admin", "p\nw;rd", AuthenticationTypes.Secure | AuthenticationTypes.Sealing);

            ILdapCredentials back = LdapCredentials.GetCredentials(cred.Descriptor);

            Assert.DoesNotContain("admin", cred.Descriptor);
            Assert.Equal(@"EXAMPLE\admin", back.UserName);
            Assert.Equal("p\nw;rd", back.Password);
            Assert.Equal(AuthenticationTypes.Secure | AuthenticationTypes.Sealing, back.Authentication);
        }
    }
}
