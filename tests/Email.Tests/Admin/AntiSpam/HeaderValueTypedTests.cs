extern alias AntiSpam;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using A = AntiSpam::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class HeaderValueTypedTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly A.AlbeNixComponent _component;

        public HeaderValueTypedTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new A.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void HeaderNameAndValueAreTypedAndSaved()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<RadioButton>(wizard.Step, "radioIdentify").Checked = true;
                wizard.Next();
                Assert.IsType<A.ucStep2>(wizard.Step);
                RuleWizard.Field<WinCheckBox>(wizard.Step, "chkHeader").Checked = true;
                Application.DoEvents();
                Keyboard.Click(RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderName").TextBoxArea);
                Keyboard.Type(wizard.Form, "Spam-Flag");
                Keyboard.Click(RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderValue"));
                Keyboard.Type(wizard.Form, "YES");
                wizard.Next();
                Assert.IsType<A.ucStep3>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategoryName").Text = "Flag spam";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableGenericAction actions = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IGenericAction saved = actions.GetGenericActionByType(GenericActionTypeEnum.AntiSpam).Single(a => a.Name == "Flag spam");
                Assert.True(saved.SecActionAddHeader);
                Assert.Equal("X-Spam-Flag", saved.SecActionHeader.Name);
                Assert.Equal("YES", saved.SecActionHeader.Value);
            }
        }
    }
}
