extern alias Compression;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using C = Compression::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RulesCompressionTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly C.AlbeNixComponent _component;

        public RulesCompressionTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new C.AlbeNixComponent(_installation, new Node());
        }

        [Fact]
        public void ComponentAddsItsConditionsAndActionsToTheRulesWithoutANode()
        {
            Assert.False(_component.ShowComponentIcon);
            Assert.Equal("AlbeNix.Email.Admin.Component.Rules.dll", _component.ParentComponentName);
            Assert.Equal(new[] { "CondFileCount", "CondFileSize", "CondFileInFilter" }, _component.Conditions.Select(c => c.GetType().Name));
            Assert.Equal(new[] { "ActCompress", "ActDecompress" }, _component.Actions.Select(a => a.GetType().Name));
            // each keeps its own licence check: no key, none is offered
            Assert.DoesNotContain(_component.Conditions, c => c.LicenseIsValid);
            Assert.DoesNotContain(_component.Actions, a => a.LicenseIsValid);

            ucBaseRuleDialog count = (ucBaseRuleDialog)_component.Conditions.OfType<C.CondFileCount>().Single().RuleDialog;
            count.SetData(_component, "&2|5|I");
            string data, description;
            count.GetData(out data, out description);
            Assert.Equal("&2|5|I", data);
        }

        [Fact]
        public void CompressDialogChecksArchiveNameAndPassword()
        {
            ucBaseRuleDialog compress = (ucBaseRuleDialog)_component.Actions.OfType<C.ActCompress>().Single().RuleDialog;
            compress.SetData(_component, "Oarchive.zip|M|Psecret");
            Assert.True(compress.ValidateSelection(false));
            string data, description;
            compress.GetData(out data, out description);
            Assert.Equal("Oarchive.zip|M|Psecret", data);

            RuleWizard.Field<Xceed.Editors.WinTextBox>(compress, "txtPassword2").Text = "other";
            Assert.False(compress.ValidateSelection(false));
            compress.SetData(_component, "O|N|P");
            Assert.False(compress.ValidateSelection(false));
            RuleWizard.Field<QuariTo.Editor.resTagEditor>(compress, "teArchive").TagText = "a.zip";
            Assert.False(compress.ValidateSelection(false));
            RuleWizard.Field<Xceed.Editors.WinCheckBox>(compress, "chkPassword").Checked = false;
            Assert.True(compress.ValidateSelection(false));
        }
    }
}
