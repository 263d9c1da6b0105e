extern alias SURBL;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using U = SURBL::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class SURBLTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly U.AlbeNixComponent _component;

        public SURBLTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new U.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardSavesAUrlListWithItsReturnValue()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"), _component.ParentFolder.Name);
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Listed links");

            using (RuleWizard wizard = new RuleWizard(_component))
            using (DialogAnswer answer = new DialogAnswer("frmSURBLReturnValue", f =>
                {
                    RuleWizard.Field<WinTextBox>(f, "txtCategory").Tag = category;
                    DialogAnswer.Click(f, "btnOK_Click");
                }))
            {
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtHost").Text = "multi.surbl.example.org";
                DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                Assert.Equal(1, answer.Count);
                wizard.Next();
                Assert.IsType<U.ucStep2>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtDNSBLName").Text = "Multi";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableSurbl lists = new TableSurbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableSurblReturn returns = new TableSurblReturn(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISurbl saved = lists.Surbls.Single(s => s.Name == "Multi");
                Assert.Equal("multi.surbl.example.org", saved.Host);
                ISurblReturn value = returns.SurblReturns(saved).Single();
                // the engine takes any answer as a hit when the type is its Shortcut
                Assert.Equal(SurblReturnTypeEnum.Shortcut, value.Type);
                Assert.Equal(category.Id, value.GenericAction.Id);
            }

            // the task pad lists it
            ListView listed = RuleWizard.Field<ListView>(DialogAnswer.OpenTaskpad(_component), "listItems");
            Assert.Contains(listed.Items.Cast<ListViewItem>(), i => i.Text == "Multi");
        }

        [Fact]
        public void ReturnValueAndNameAreChecked()
        {
            using (U.frmSURBLReturnValue form = new U.frmSURBLReturnValue(_installation, null, false))
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<RadioButton>(form, "radioValue").Checked = true;
                RuleWizard.Field<WinTextBox>(form, "txtRetVal").Text = "not an address";
                DialogAnswer.Click(form, "btnOK_Click");
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                RuleWizard.Field<WinTextBox>(form, "txtRetVal").Text = "127.0.0.4";
                RuleWizard.Field<WinTextBox>(form, "txtCategory").Tag = DialogAnswer.Category(_installation, _component.ParentFolder, "Mask hits");
                DialogAnswer.Click(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(SurblReturnTypeEnum.Standard, form.SurblReturn.Type);
                Assert.Equal("127.0.0.4", form.SurblReturn.IpMask.IpAddress1.ToString());

                using (TableSurbl lists = new TableSurbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    lists.AddSurbl(_installation.User, lists.NextOrderId, (IAdminFolder)_component.ParentFolder, SurblTypeEnum.Standard, SurblScopeEnum.Standard, "Taken", "", true, true, "taken.example.org", null, false);
                Assert.False(wizard.Step.ValidateData(false));

                U.ucStep2 name = (U.ucStep2)wizard.Step.GetNextStep();
                name.ItemDataList = wizard.Step.ItemDataList;
                name.Folder = wizard.Step.Folder;
                RuleWizard.Field<WinTextBox>(name, "txtDNSBLName").Text = "Taken";
                Assert.False(name.ValidateData(false));
            }
        }
    }
}
