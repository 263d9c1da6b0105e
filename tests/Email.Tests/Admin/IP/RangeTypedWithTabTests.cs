extern alias IPRanges;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using I = IPRanges::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RangeTypedWithTabTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly I.AlbeNixComponent _component;

        public RangeTypedWithTabTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new I.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        // Start address, Tab, end address, Enter in the insertion row, as a user types a range.
        [Fact]
        public void RangeTypedWithTabIsSaved()
        {
            IGenericAction category = DialogAnswer.Category(_installation, _component.ParentFolder, "Tabbed networks");
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                GridControl grid = RuleWizard.Field<GridControl>(wizard.Step, "gridItems");
                RuleWizard.Field<InsertionRow>(wizard.Step, "insertionRow1").Cells["START"].EnterEdit();
                Keyboard.Type(wizard.Form, "192.0.2.0\t192.0.2.127\r");
                DataRow typed = Assert.Single(grid.DataRows.Cast<DataRow>());
                Assert.Equal("192.0.2.127", typed.Cells["END"].Value);
                wizard.Next();
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtCategory").Tag = category;
                wizard.Next();
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtIPRNGName").Text = "Tabbed";
                wizard.Next();
            }

            using (TableIpRange lists = new TableIpRange(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            using (TableIPRangeElem elems = new TableIPRangeElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
            {
                IIpRangeElem range = elems.IpRangeElemsEx(lists.IpRanges.Single(r => r.Name == "Tabbed")).Single();
                Assert.Equal("192.0.2.0", range.IpAddress.ToString());
                Assert.Equal("192.0.2.127", range.Mask.ToString());
            }
        }
    }
}
