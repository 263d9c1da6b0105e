extern alias AntiSpam;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using A = AntiSpam::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AntiSpamTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly A.AlbeNixComponent _component;

        public AntiSpamTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new A.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void TopFolderAndItsWizardSavesARejectingCategory()
        {
            Assert.Null(_component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<A.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.IsType<A.ucStep1>(wizard.Step);
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioReject").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtRejectMessage").Text = "Go away";
                wizard.Next();
                Assert.IsType<A.ucStep2>(wizard.Step);
                RuleWizard.Field<WinCheckBox>(wizard.Step, "chkHeader").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderName").Text = "X-Spam";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderValue").Text = "Yes";
                wizard.Next();
                Assert.IsType<A.ucStep3>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategoryName").Text = "Reject spam";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableGenericAction actions = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IGenericAction saved = actions.GetGenericActionByType(GenericActionTypeEnum.AntiSpam).Single(a => a.Name == "Reject spam");
                Assert.Equal(GenericPrimaryActionEnum.Delete, saved.PrimaryAction);
                Assert.Equal("550", QuariTo.Common.StringUtils.GetMVString(saved.PrimaryActionData, 0));
                Assert.Equal("Go away", QuariTo.Common.StringUtils.GetMVString(saved.PrimaryActionData, 1));
                Assert.True(saved.SecActionAddHeader);
                Assert.Equal("X-Spam", saved.SecActionHeader.Name);
                Assert.Equal(_component.ParentFolder.Id, saved.Folder.Id);
            }
            // the list's primary action column: a reject for the anti-spam category, a delete for an anti-virus one
            Xceed.Grid.GridControl grid = RuleWizard.Field<Xceed.Grid.GridControl>(DialogAnswer.OpenTaskpad(_component), "gridItems");
            Assert.Equal("Reject", grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => (string)r.Cells["NAME"].Value == "Reject spam").Cells["PRI_ACT"].Value);
            TableGenericAction.GenericAction virus = new TableGenericAction.GenericAction { Type = GenericActionTypeEnum.AntiVirusCategory, PrimaryAction = GenericPrimaryActionEnum.Reject };
            Assert.Equal("Delete", virus.PrimaryActionDescription(null));
        }

        [Fact]
        public void WizardRefusesBadRejectHeaderAndTakenName()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                // the reject text goes into an SMTP reply, the redirect needs an address
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioReject").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtRejectMessage").Text = "Geh weg \u00fc";
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioRedirect").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtRedirect").Text = "postmaster";
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioIdentify").Checked = true;
                wizard.Next();

                // a header name holds no space, dot, comma or colon
                RuleWizard.Field<WinCheckBox>(wizard.Step, "chkHeader").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderName").Text = "X-Spam:";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtXHeaderValue").Text = "Yes";
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinCheckBox>(wizard.Step, "chkHeader").Checked = false;
                wizard.Next();

                // a name taken in the folder
                DialogAnswer.Category(_installation, _component.ParentFolder, "Taken");
                WinTextBox name = RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategoryName");
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Free";
                Assert.True(wizard.Step.ValidateData(false));
            }
        }
    }
}
