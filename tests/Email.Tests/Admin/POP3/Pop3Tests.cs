extern alias Pop3Admin;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using P = Pop3Admin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class Pop3Tests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly P.AlbeNixComponent _component;

        public Pop3Tests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new P.AlbeNixComponent(_installation, _installation.ParentNode);
            Assert.False(_component.LicenseIsValid);
        }

        private static void FillAccount(RuleWizard wizard, string host)
        {
            Assert.Equal("ucStep1", wizard.Step.Name);
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtServer").Text = host;
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtUsername").Text = "jane";
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtPassword").Text = "secret";
            RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtTo").Text = "jane@example.com";
        }

        [Fact]
        public void TopLevelNodeAndItsWizardSavesAnAccount()
        {
            Assert.Null(_component.ParentComponentName);
            Assert.IsType<P.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                FillAccount(wizard, "127.0.0.1");
                wizard.Next();
                Assert.Equal("ucStep2", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtAccountName").Text = "Jane's mail";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TablePop3 accounts = new TablePop3(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IPop3 pop3 = accounts.Pop3s.Single(p => p.Name == "Jane's mail");
                Assert.Equal("127.0.0.1", pop3.Host);
                Assert.Equal(110, pop3.Port);
                Assert.Equal("jane", pop3.Credentials.UserName);
                Assert.Equal("secret", pop3.Credentials.Password);
                Assert.Equal("jane@example.com", pop3.Recipient.ToString());
                Assert.Equal(60, pop3.ScheduleInterval.TotalMinutes);
                // its properties show the account page again
                Assert.IsType<P.ucStep1>(_component.GetPropertyPages(pop3.Type)[0]);
            }
        }

        [Fact]
        public void AnUnscheduledAccountCanBeEdited()
        {
            using (TablePop3 accounts = new TablePop3(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IPop3 pop3 = accounts.AddPop3(_installation.User, (IAdminFolder)_component.ParentFolder, "Unscheduled", "", Pop3TypeEnum.Normal, Pop3ScopeEnum.Normal, true, "127.0.0.1", 110, null,
                    false, new QuariTo.Common.EmailAddress("jane@example.com"), false, System.TimeSpan.FromMinutes(60), null, false, System.DateTime.Now, true, 0, "", 0, false);
                pop3.Description = "edited";
                Assert.True(accounts.UpdatePop3(_installation.User, pop3));
                Assert.Equal("edited", accounts.GetPop3ByID(pop3.Id).Description);
            }
        }

        [Fact]
        public void WizardRefusesAnAccountWithoutHostOrWithATakenName()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                FillAccount(wizard, "");
                wizard.Next();
                Assert.Equal("ucStep1", wizard.Step.Name);
                Assert.Single(wizard.Dialogs);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtServer").Text = "127.0.0.1";
                wizard.Next();
                Assert.Equal("ucStep2", wizard.Step.Name);
                Xceed.Editors.WinTextBox name = RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtAccountName");
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Taken";
                wizard.Next();
            }
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                FillAccount(wizard, "127.0.0.1");
                wizard.Next();
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtAccountName").Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
            }
        }
    }
}
