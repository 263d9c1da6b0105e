extern alias DNSWL;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using W = DNSWL::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class DNSWLTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly W.AlbeNixComponent _component;

        public DNSWLTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new W.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardSavesAWhitelistTheOrderDialogReorders()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_DNSWL_NAME"), _component.ParentFolder.Name);
            Assert.IsType<W.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            using (DialogAnswer answer = new DialogAnswer("frmDNSBLReturnValue", f => DialogAnswer.Click(f, "btnOK_Click")))
            {
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtHost").Text = "list.dnswl.example.org";
                DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                Assert.Equal(1, answer.Count);
                wizard.Next();
                Assert.IsType<W.ucStep2>(wizard.Step);
                WinTextBox name = RuleWizard.Field<WinTextBox>(wizard.Step, "txtDNSBLName");
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Trusted";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableDnsbl lists = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableDnsblReturn returns = new TableDnsblReturn(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IDnsbl saved = lists.GetDnsblsByType(DnsblTypeEnum.DnsWhitelist).Single(d => d.Name == "Trusted");
                Assert.Equal("list.dnswl.example.org", saved.Host);
                Assert.Equal(DnsblReturnTypeEnum.AnyResult, returns.DnsblReturns(saved).Single().Type);
                lists.AddDnsbl(_installation.User, lists.NextOrderId, (IAdminFolder)_component.ParentFolder, DnsblTypeEnum.DnsWhitelist, DnsblScopeEnum.Both, "Second", "", true, true, "second.example.org", null, false);
            }

            // the order dialog moves the second list up and swaps the two order ids
            using (W.frmDNSBLOrder order = new W.frmDNSBLOrder(_installation))
            {
                order.FillList(_component.ParentFolder);
                ListBox items = RuleWizard.Field<ListBox>(order, "listItems");
                int second = items.Items.Cast<IDnsbl>().ToList().FindIndex(d => d.Name == "Second"), trusted = items.Items.Cast<IDnsbl>().ToList().FindIndex(d => d.Name == "Trusted");
                Assert.True(second > trusted);
                items.SelectedIndex = second;
                while (items.SelectedIndex > trusted)
                    typeof(W.frmDNSBLOrder).GetMethod("MoveSelected", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(order, new object[] { -1 });
                DialogAnswer.Click(order, "btnOK_Click");
            }
            using (TableDnsbl lists = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.True(lists.Dnsbls.Single(d => d.Name == "Second").OrderId < lists.Dnsbls.Single(d => d.Name == "Trusted").OrderId);
        }

        [Fact]
        public void GoingBackToTheFirstStepKeepsEveryReturnValue()
        {
            int opened = 0;
            using (RuleWizard wizard = new RuleWizard(_component))
            using (DialogAnswer answer = new DialogAnswer("frmDNSBLReturnValue", f =>
                {
                    // a specific address first, then any result
                    if (opened++ == 0)
                    {
                        RuleWizard.Field<RadioButton>(f, "radioValue").Checked = true;
                        RuleWizard.Field<WinTextBox>(f, "txtRetVal").Text = "127.0.0.2";
                    }
                    DialogAnswer.Click(f, "btnOK_Click");
                }))
            {
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtHost").Text = "back.dnswl.example.org";
                DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                DialogAnswer.Click(wizard.Step, "btnAdd_Click");
                Assert.Equal(2, answer.Count);
                wizard.Next();
                Assert.IsType<W.ucStep2>(wizard.Step);
                RuleWizard.Click(wizard.Form, "btnPrev_Click");
                Assert.IsType<W.ucStep1>(wizard.Step);
                Assert.Equal(2, RuleWizard.Field<Xceed.Grid.GridControl>(wizard.Step, "gridItems").DataRows.Count);
                wizard.Next();
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtDNSBLName").Text = "Back and forth";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableDnsbl lists = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableDnsblReturn returns = new TableDnsblReturn(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IDnsbl saved = lists.GetDnsblsByType(DnsblTypeEnum.DnsWhitelist).Single(d => d.Name == "Back and forth");
                List<IDnsblReturn> values = returns.DnsblReturns(saved).ToList();
                Assert.Equal(2, values.Count);
                Assert.Contains(values, r => r.Type == DnsblReturnTypeEnum.AnyResult);
                Assert.Contains(values, r => r.Type == DnsblReturnTypeEnum.Standard && r.IpMask.IpAddress1.ToString() == "127.0.0.2");
            }
        }
    }
}
