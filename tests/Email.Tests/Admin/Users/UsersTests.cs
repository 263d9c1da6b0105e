extern alias UsersAdmin;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xunit;
using U = UsersAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class UsersTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly U.AlbeNixComponent _component;

        public UsersTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new U.AlbeNixComponent(_installation, _installation.ParentNode);
        }

        [Fact]
        public void UserTypedByHandIsRefusedWithoutALicenceAndSavedByTheLastStep()
        {
            // the console's connect loaded the component from bin and hung it under the installation
            IAlbeNixEmailComponent loaded = _installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
            Assert.Contains(_installation.ParentNode.Items.Cast<Xceed.SmartUI.Controls.TreeView.Node>(), n => n.Tag == loaded);
            Assert.Null(_component.ParentComponentName);
            Assert.IsType<U.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucImportStep1", wizard.Step.Name);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioManual").Checked = true;
                wizard.Next();
                ucBaseWizard manual = wizard.Step;
                Assert.IsType<U.ucImportStep2_Manual>(manual);
                Xceed.Grid.InsertionRow row = RuleWizard.Field<Xceed.Grid.InsertionRow>(manual, "insertionRow1");
                row.BeginEdit();
                row.Cells["NAME"].Value = "Jane Doe";
                row.Cells["EMAIL"].Value = "jane@example.com";
                row.EndEdit();

                // with no licence key the licensed user is not added
                wizard.Next();
                Assert.Same(manual, wizard.Step);
                Assert.StartsWith("MessageBoxForm: " + ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), Assert.Single(wizard.Dialogs));

                // the step's save, as the wizard runs it once the licence allows it
                manual.GetNextStep();
            }

            using (TableLicensedUser users = new TableLicensedUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                ILicensedUser jane = users.GetLicensedUserByEmail("jane@example.com", false);
                Assert.Equal("Jane Doe", jane.Name);
                Assert.Equal(UserTypeEnum.Recipient, jane.Type);
                Assert.Equal(UserPathTypeEnum.DefinedByUser, jane.PathType);
            }
        }
    }
}
