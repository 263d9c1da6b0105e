using System.Linq;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using Xunit;

namespace Signatures.Tests.Admin.Console
{
    [Collection("Signatures admin console")]
    public class ConnectTests
    {
        private readonly SignaturesAdminFixture _f;

        public ConnectTests(SignaturesAdminFixture f) { _f = f; }

        [Fact]
        public void InternalLoginWithoutKeyOffersEvaluationAndLoadsOnlyTheUnlicensedComponents()
        {
            IAlbeNixSignaturesInstallation installation = _f.Installation(false);
            Assert.True(_f.Connect(installation, "operator", "internal"));

            Assert.True(installation.Connected);
            Assert.True(installation.User.IsAdministrator);
            Assert.False(installation.License.IsValid);
            Assert.Equal(LicenseApplicationTypeEnum.Unknown, installation.License.Application);
            // Templates and Events need no licence; Exchange, Google Apps, Office 365 and Outlook do
            Assert.Equal(new[] { "AlbeNix.Signatures.Admin.Component.Events.dll", "AlbeNix.Signatures.Admin.Component.Templates.dll" }, installation.LoadedComponents.Select(c => c.Name).OrderBy(n => n).ToArray());
            Assert.NotNull(installation.GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll").ParentFolder);
        }

        [Fact]
        public void LoginRulesFollowTheAdministrationUsers()
        {
            // no administration users yet: only an administrator of the computer may log on
            Assert.Throws<PermissionException>(() => _f.Connect(_f.Installation(false), "bob", ""));
            IAlbeNixSignaturesInstallation admin = _f.Installation(true);
            _f.Connect(admin, "root", "");
            Assert.True(admin.Connected);
            Assert.Equal("root", admin.User.Name);

            // once there are users, only they may log on, with their own rights
            using (TableAdminUser users = new TableAdminUser(admin, admin.AlbeNixComputer.Pipes.Configuration))
                users.AddUser(admin.User, "alice", false);
            Assert.Throws<PermissionException>(() => _f.Connect(_f.Installation(true), "bob", ""));
            IAlbeNixSignaturesInstallation alice = _f.Installation(true);
            _f.Connect(alice, "alice", "");
            Assert.Equal("alice", alice.User.Name);
            Assert.False(alice.AdministratorPermissions);
        }
    }
}
