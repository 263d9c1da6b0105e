using System;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;
using User = QuariTo.AlbeNix.Signatures.Data.Common.User;

namespace Signatures.Tests.Engine
{
    public class SignatureEmailerTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly SmtpSink _smtp = new SmtpSink();

        public void Dispose() { _smtp.Dispose(); _db.Dispose(); }

        [Fact]
        public void AUserIsMailedTheirSignatureOnceUntilItChanges()
        {
            LicenseCheckerTests.SetMailParameters(_db, _smtp.Port);
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "DataPath", _db.Dir);
            IRule rule;
            IRuleUser user;
            User admin = new User("setup");
            using (TableAdminFolder folders = new TableAdminFolder(_db.Installation, _db.Dsm))
            using (TableRule rules = new TableRule(folders))
            using (TableRuleUser users = new TableRuleUser(rules))
            {
                IAdminFolder folder = folders.AddAdminFolder(admin, null, "Outlook", "Rules", "", false, false);
                rule = rules.AddRule(admin, folder, "Sales", "", RuleTypeEnum.Outlook, true, false, null, null, null);
                user = users.AddRuleUser(admin, rule, UserTypeEnum.User, RuleUserScopeEnum.Include, "Ann Example", Guid.NewGuid(),
                    "ann@example.com", "DOMAIN\\ann", UserPathTypeEnum.Manual, null, "", "", PathScopeEnum.Base, UserOptionsEnum.None);
            }
            SignatureEmailer emailer = new SignatureEmailer(new Log("SignatureEmailerTests", System.IO.Path.Combine(_db.Dir, "emailer.xml"), "1MB", LogFormatEnum.Xml), _db.Dsm, "Outlook");

            Assert.True(emailer.SignatureHasChanged(user, "Ann Example, Sales"));
            emailer.SendEmail(_db.Installation, rule, user, "Ann Example, Sales");

            string mail = _smtp.WaitForMessage(10);
            Assert.Contains("To: ann@example.com", mail);
            Assert.Contains("x-pp-signature-name: Sales", mail);
            Assert.False(emailer.SignatureHasChanged(user, "Ann Example, Sales"));
            // a second emailer (the engine restarted) reads the sent list from the workspace
            SignatureEmailer restarted = new SignatureEmailer(new Log("SignatureEmailerTests", System.IO.Path.Combine(_db.Dir, "emailer.xml"), "1MB", LogFormatEnum.Xml), _db.Dsm, "Outlook");
            Assert.False(restarted.SignatureHasChanged(user, "Ann Example, Sales"));
            Assert.True(restarted.SignatureHasChanged(user, "Ann Example, Sales Director"));
        }
    }
}
