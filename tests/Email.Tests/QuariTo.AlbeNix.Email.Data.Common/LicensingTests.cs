using System;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Email.Data.Common;
using Xunit;

namespace Email.Tests.Data
{
    public class LicensingTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();

        public void Dispose() { _db.Dispose(); }

        private ILicensedUser Add(TableLicensedUser t, UserTypeEnum type, string email)
        {
            return t.AddLicensedUser(_db.User, _db.Folder, type, email, Guid.NewGuid(), email, "", UserPathTypeEnum.Manual, null, "", UserOptionsEnum.None);
        }

        [Fact]
        public void OnlyRealAddressesUseALicence()
        {
            using (TableLicensedUser t = new TableLicensedUser(_db.Installation, _db.Dsm))
            {
                Add(t, UserTypeEnum.User, "ann@example.com");
                Add(t, UserTypeEnum.User, "bob@example.com");
                Add(t, UserTypeEnum.Domain, "*@example.com");
                Add(t, UserTypeEnum.Postmaster, "<>");
                Add(t, UserTypeEnum.LDAPQuery, "<LDAP://cn=users>");

                Assert.Equal(5, t.LicensedUsers.Count);
                Assert.Equal(2, t.LicensedUserCount);
            }
        }

        [Fact]
        public void UserIsFoundByAddressAndByProxyAddress()
        {
            using (TableLicensedUser t = new TableLicensedUser(_db.Installation, _db.Dsm))
            using (TableLicensedUserProxy p = new TableLicensedUserProxy(_db.Installation, _db.Dsm))
            {
                ILicensedUser ann = Add(t, UserTypeEnum.User, "ann@example.com");
                p.AddLicensedUserProxy(_db.User, ann, UserProxyTypeEnum.Normal, "anna@example.org");

                Assert.Equal(ann.Id, t.GetLicensedUserByEmail("ANN@example.com", false).Id);
                Assert.Null(t.GetLicensedUserByEmail("anna@example.org", false));
                Assert.Equal(ann.Id, t.GetLicensedUserByEmail("anna@example.org", true).Id);
                Assert.Equal(ann.Id, t.GetLicensedUserByGuid(ann.Guid).Id);

                t.DeleteLicensedUser(ann);
                Assert.Null(t.GetLicensedUserByEmail("anna@example.org", true));
            }
        }

        [Fact]
        public void SerialThatDoesNotDecodeGivesNoUsers()
        {
            using (TableLicense t = new TableLicense(_db.Installation, _db.Dsm))
            {
                ILicense license = t.AddLicense(_db.User, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY");
                Assert.False(license.IsValid);
                Assert.Equal(0, t.UserCount);
                Assert.Throws<InvalidSerialNumberException>(() => t.AddLicense(_db.User, "ABCDE-FGHIJ"));
            }
        }
    }
}
