extern alias AttachmentMaps;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using M = AttachmentMaps::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class AttachmentMapsTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly M.AlbeNixComponent _component;

        public AttachmentMapsTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new M.AlbeNixComponent(_installation, new Node());
        }

        private static void AddMap(ucBaseWizard step, string map)
        {
            InsertionRow row = RuleWizard.Field<InsertionRow>(step, "insertionRow1");
            row.BeginEdit();
            row.Cells["MAP"].Value = map;
            row.EndEdit();
        }

        [Fact]
        public void WizardSavesAnExtensionWithItsSignatureAndRefusesBadInput()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                WinTextBox ext = RuleWizard.Field<WinTextBox>(wizard.Step, "txtExt");
                // no extension, then no signature; a signature that is no byte list is not taken
                Assert.False(wizard.Step.ValidateData(false));
                ext.Text = ".ZIP";
                Assert.False(wizard.Step.ValidateData(false));
                AddMap(wizard.Step, "0x50,zz");
                System.Windows.Forms.Application.DoEvents();
                Assert.Empty(RuleWizard.Field<GridControl>(wizard.Step, "gridMaps").DataRows);
                AddMap(wizard.Step, "0x50,0x4B,0x03,0x04");
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 1, string.Join("\n", wizard.Dialogs));
            }
            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            IAttachmentType type;
            using (TableAttachmentType types = new TableAttachmentType(_installation, pipe))
                type = types.GetAttachmentTypeByAdminFolder((IAdminFolder)_component.ParentFolder).Single(t => t.Name == "zip");
            using (TableAttachmentTypeMap maps = new TableAttachmentTypeMap(_installation, pipe))
                Assert.Equal(new byte[] { 0x50, 0x4B, 0x03, 0x04 }, maps.AttachmentTypeMaps(type).Single().Map);
        }
    }
}
