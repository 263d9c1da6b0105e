extern alias Languages;
using System;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using L = Languages::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class LanguagesTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly L.AlbeNixComponent _component;

        public LanguagesTests(AdminFixture f)
        {
            _installation = f.Connected();
            _component = new L.AlbeNixComponent(_installation, new Node());
        }

        private static void AddCharset(ucBaseWizard step, string charset)
        {
            InsertionRow row = RuleWizard.Field<InsertionRow>(step, "insertionRow1");
            row.BeginEdit();
            row.Cells["CHARSET"].Value = charset;
            row.EndEdit();
        }

        [Fact]
        public void WizardSavesALanguageWithItsCharsetsInTheComponentsFolder()
        {
            // a folder of its own, no node: the language picker and the rules list the languages
            Assert.Equal(ResourceUtils.GetString("PP4_LANGUAGES_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.False(_component.ShowComponentIcon);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                AddCharset(wizard.Step, "iso-8859-1");
                AddCharset(wizard.Step, "windows-1252");
                wizard.Next();
                Assert.Equal("ucStep2", wizard.Step.Name);
                RuleWizard.Field<WinTextBox>(wizard.Step, "txtScheduleName").Text = "Western";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }
            string pipe = _installation.AlbeNixComputer.Pipes.Configuration;
            ILanguage language;
            using (TableLanguage languages = new TableLanguage(_installation, pipe))
                language = languages.GetLanguageByAdminFolder((IAdminFolder)_component.ParentFolder).Single(l => l.Name == "Western");
            using (TableLanguageElem elems = new TableLanguageElem(_installation, pipe))
                Assert.Equal(new[] { 1252, 28591 }, elems.LanguageElems(language).Select(e => e.Charset.CodePage).OrderBy(c => c));
            Assert.Contains(_component.GetPropertyPages(language.Type), p => p is L.ucStep1);
        }

        [Fact]
        public void CharsetsMustBeKnownAndTheNameNew()
        {
            using (TableLanguage languages = new TableLanguage(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                languages.AddLanguage(_installation.User, (IAdminFolder)_component.ParentFolder, LanguageTypeEnum.UserLanguage, "Taken", "", Guid.NewGuid());
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                // nothing listed, then an unknown charset that the row refuses with a message
                Assert.False(wizard.Step.ValidateData(false));
                AddCharset(wizard.Step, "no-such-charset");
                Assert.Empty(RuleWizard.Field<GridControl>(wizard.Step, "gridItems").DataRows);
                System.Windows.Forms.Application.DoEvents();
                AddCharset(wizard.Step, "utf-8");
                wizard.Next();
                WinTextBox name = RuleWizard.Field<WinTextBox>(wizard.Step, "txtScheduleName");
                name.Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Unicode";
                Assert.True(wizard.Step.ValidateData(false));
            }
        }
    }
}
