extern alias IPRanges;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using I = IPRanges::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class IPTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly I.AlbeNixComponent _component;

        public IPTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new I.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private static void Type(I.ucStep1 step, string start, string end)
        {
            InsertionRow row = RuleWizard.Field<InsertionRow>(step, "insertionRow1");
            row.BeginEdit();
            row.Cells["START"].Value = start;
            row.Cells["END"].Value = end;
            row.EndEdit();
        }

        [Fact]
        public void NodeHangsUnderAntiSpamAndItsWizardSavesARangeListWithItsCategory()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.AntiSpam.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_IP_NAME"), _component.ParentFolder.Name);
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Bad networks");

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                I.ucStep1 ranges = Assert.IsType<I.ucStep1>(wizard.Step);
                // a start that is no address is refused in the insertion row, which stays in edit
                Type(ranges, "10.1.2.x", "");
                Assert.Equal(0, RuleWizard.Field<GridControl>(ranges, "gridItems").DataRows.Count);
                Type(ranges, "10.1.2.0", "10.1.2.255");
                Assert.Equal(1, RuleWizard.Field<GridControl>(ranges, "gridItems").DataRows.Count);
                wizard.Next();
                Assert.IsType<I.ucStep2>(wizard.Step);
                Assert.False(wizard.Step.ValidateData(false));
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategory").Tag = category;
                wizard.Next();
                Assert.IsType<I.ucStep3>(wizard.Step);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtIPRNGName").Text = "Office";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 1, string.Join("\n", wizard.Dialogs));
            }

            using (TableIpRange lists = new TableIpRange(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableIPRangeElem elems = new TableIPRangeElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IIpRange saved = lists.IpRanges.Single(r => r.Name == "Office");
                Assert.Equal(IpRangeScopeEnum.Both, saved.Scope);
                Assert.Equal(category.Id, saved.GenericAction.Id);
                IIpRangeElem range = elems.IpRangeElemsEx(saved).Single();
                Assert.Equal("10.1.2.0", range.IpAddress.ToString());
                Assert.Equal("10.1.2.255", range.Mask.ToString());
            }

            // the black/white list folder edits its lists' addresses only, with no category or name
            Assert.IsType<I.ucStep1>(_component.GetPropertyPages(IpRangeTypeEnum.Whitelist)[0]);
            Assert.Equal(2, _component.GetPropertyPages(IpRangeTypeEnum.Whitelist).Length);
            // the task pad lists it
            ListView listed = RuleWizard.Field<ListView>(DialogAnswer.OpenTaskpad(_component), "listItems");
            Assert.Contains(listed.Items.Cast<ListViewItem>(), i => i.Text == "Office");
        }
    }
}
