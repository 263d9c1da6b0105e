extern alias DNSBL;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using B = DNSBL::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class DNSBLTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly B.AlbeNixComponent _component;

        public DNSBLTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new B.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardSavesAListWithItsReturnValue()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSBL_NAME"), _component.ParentFolder.Name);
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Listed senders");

            using (RuleWizard wizard = new RuleWizard(_component))
            using (DialogAnswer answer = new DialogAnswer("frmDNSBLReturnValue", f =>
                {
                    RuleWizard.Field<RadioButton>(f, "radioValue").Checked = true;
                    RuleWizard.Field<WinTextBox>(f, "txtRetVal").Text = "127.0.0.2";
                    RuleWizard.Field<WinTextBox>(f, "txtCategory").Tag = category;
                    DialogAnswer.Click(f, "btnOK_Click");
                }))
            {
                Assert.IsType<B.ucStep1>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtHost").Text = ".zen.example.org";
                DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                Assert.Equal(1, answer.Count);
                wizard.Next();
                Assert.IsType<B.ucStep2>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtDNSBLName").Text = "Zen";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableDnsbl lists = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableDnsblReturn returns = new TableDnsblReturn(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IDnsbl saved = lists.Dnsbls.Single(d => d.Name == "Zen");
                Assert.Equal("zen.example.org", saved.Host);
                Assert.Equal(DnsblTypeEnum.IP, saved.Type);
                IDnsblReturn value = returns.DnsblReturns(saved).Single();
                Assert.Equal(DnsblReturnTypeEnum.Standard, value.Type);
                Assert.Equal("127.0.0.2", value.IpMask.IpAddress1.ToString());
                Assert.Equal(category.Id, value.GenericAction.Id);
            }

            // the task pad lists it
            ListView listed = RuleWizard.Field<ListView>(DialogAnswer.OpenTaskpad(_component), "listItems");
            Assert.Contains(listed.Items.Cast<ListViewItem>(), i => i.Text == "Zen");
        }

        [Fact]
        public void WizardRefusesAListWithoutHostReturnValueOrFreeName()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtHost").Text = "bl.example.org";
                Assert.False(wizard.Step.ValidateData(false));

                // the return value must be an address and name a category
                using (B.frmDNSBLReturnValue form = new B.frmDNSBLReturnValue(_installation, null, false))
                {
                    RuleWizard.Field<RadioButton>(form, "radioValue").Checked = true;
                    RuleWizard.Field<WinTextBox>(form, "txtRetVal").Text = "127.0.0.300";
                    DialogAnswer.Click(form, "btnOK_Click");
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    RuleWizard.Field<WinTextBox>(form, "txtRetVal").Text = "127.0.0.3";
                    DialogAnswer.Click(form, "btnOK_Click");
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                    Assert.Equal(2, wizard.Dialogs.Count);
                }

                IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Any answer");
                using (DialogAnswer answer = new DialogAnswer("frmDNSBLReturnValue", f =>
                    {
                        RuleWizard.Field<WinTextBox>(f, "txtCategory").Tag = category;
                        DialogAnswer.Click(f, "btnOK_Click");
                    }))
                    DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                wizard.Next();
                using (TableDnsbl lists = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    lists.AddDnsbl(_installation.User, lists.NextOrderId, (IAdminFolder)_component.ParentFolder, DnsblTypeEnum.IP, DnsblScopeEnum.Both, "Taken", "", true, true, "taken.example.org", null, false);
                WinTextBox name = RuleWizard.Field<WinTextBox>(wizard.Step, "txtDNSBLName");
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
