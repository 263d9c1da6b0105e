extern alias AddressVerification;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using R = AddressVerification::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AddressVerificationTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly R.AlbeNixComponent _component;

        public AddressVerificationTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new R.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
            // the setting as the installation's migration creates it
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                if (settings.GetSettingByName("PPE_AS_HARVEST") == null)
                    settings.UpdateSetting(_installation.User, SettingTypeEnum.Internal, "PPE_AS_HARVEST", SettingVersionEnum.DefaultVersion,
                        new AddressHarvest(false, 2, false, false, new QuariTo.Common.TimeSpanEx(QuariTo.Common.TimeSpanExOperatorEnum.None, 10)));
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardAddsAFilterLookupPoint()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_RECIPVER_NAME"), _component.ParentFolder.Name);
            Assert.IsType<R.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<RadioButton>(wizard.Step, "radioFilter").Checked = true;
                wizard.Next();
                Assert.IsType<R.ucStep2_FILTER>(wizard.Step);
                // a domain and a filter are needed
                RuleWizard.Field<RadioButton>(wizard.Step, "radioDomain").Checked = true;
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtDomain").Text = "example.org";
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtFilter").Tag = 42;
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IRecipientLookup point = ((IAddressHarvest)settings.GetSettingByName("PPE_AS_HARVEST").Data).LookupPoints.Cast<IRecipientLookup>().Single(p => p.Type == RecipientLookupTypeEnum.Filter);
                Assert.False(point.AnyDomain);
                Assert.Equal("example.org", point.Domain.Value);
                Assert.Equal("42", point.Path);
                Assert.Contains(_component.GetPropertyPages(point.Type), p => p is R.ucStep2_FILTER);
            }
        }

        [Fact]
        public void ADirectoryLookupPointFromTheWizardIsListedWithItsTypeAndEditedInItsProperties()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.True(RuleWizard.Field<RadioButton>(wizard.Step, "radioAD").Checked);
                wizard.Next();
                Assert.IsType<R.ucStep2_AD>(wizard.Step);
                RuleWizard.Field<RadioButton>(wizard.Step, "radioOtherDC").Checked = true;
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtServer").Text = "dc1.example.org";
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtPath").Text = "OU=Staff,DC=example,DC=org";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            ucBaseTaskpad taskpad = DialogAnswer.OpenTaskpad(_component);
            Xceed.Grid.GridControl grid = RuleWizard.Field<Xceed.Grid.GridControl>(taskpad, "gridItems");
            Xceed.Grid.DataRow row = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => r.Cells["TYPE"].Value as string == ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_TYPE_AD"));
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_RECIPVER_DESCRIPTION_COMPUTERANDPATH", "dc1.example.org", "OU=Staff,DC=example,DC=org"), row.Cells["PATH"].Value);
            Assert.IsType<R.ucStep2_AD>(_component.GetPropertyPages(((IRecipientLookup)row.Tag).Type)[0]);

            // Edit: the properties dialog opens on the point, and OK stores the changed server
            using (Form host = new Form())
            using (DialogCloser dialogs = new DialogCloser())
            using (new DialogAnswer("frmProperties", f =>
            {
                RuleWizard.Field<WinTextBox>(RuleWizard.Field<WinPanel>(f, "panelData").Controls.OfType<R.ucStep2_AD>().Single(), "txtServer").Text = "dc2.example.org";
                DialogCloser.Click(f, "btnOK_Click");
            }))
            {
                host.Controls.Add(taskpad);
                host.Show();
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(row);
                DialogAnswer.Click(taskpad, "btnProperties_Click");
                Assert.True(dialogs.Dialogs.Count == 0, string.Join("\n", dialogs.Dialogs));
            }
            using (TableSettings settings = new TableSettings(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.Equal("dc2.example.org", ((IAddressHarvest)settings.GetSettingByName("PPE_AS_HARVEST").Data).LookupPoints.Cast<IRecipientLookup>()
                    .Single(p => p.Guid == ((IRecipientLookup)row.Tag).Guid).Server);
        }

        [Fact]
        public void AFailedSaveKeepsTheWizardOpenInsteadOfFinishing()
        {
            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            ISetting harvest;
            using (TableSettings settings = new TableSettings(_installation, pipe))
            {
                harvest = settings.GetSettingByName("PPE_AS_HARVEST");
                settings.DeleteSettingByName("PPE_AS_HARVEST");
            }
            try
            {
                using (RuleWizard wizard = new RuleWizard(_component))
                {
                    wizard.Next();
                    RuleWizard.Field<RadioButton>(wizard.Step, "radioOtherDC").Checked = true;
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtServer").Text = "dc1.example.org";
                    RuleWizard.Field<WinTextBox>(wizard.Step, "txtPath").Text = "OU=Staff,DC=example,DC=org";
                    wizard.Next();
                    Assert.NotEqual(DialogResult.OK, wizard.Form.DialogResult);
                    Assert.IsType<R.ucStep2_AD>(wizard.Step);
                }
            }
            finally
            {
                using (TableSettings settings = new TableSettings(_installation, pipe))
                    settings.UpdateSetting(_installation.User, SettingTypeEnum.Internal, "PPE_AS_HARVEST", SettingVersionEnum.DefaultVersion, harvest.Data);
            }
        }
    }
}
