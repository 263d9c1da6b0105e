extern alias Filters;
using System.Collections.Generic;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using F = Filters::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class FiltersTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly F.AlbeNixComponent _component;

        public FiltersTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new F.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private static void AddRow(ucBaseWizard step, params KeyValuePair<string, object>[] cells)
        {
            InsertionRow row = RuleWizard.Field<InsertionRow>(step, "insertionRow1");
            row.BeginEdit();
            foreach (KeyValuePair<string, object> cell in cells) row.Cells[cell.Key].Value = cell.Value;
            row.EndEdit();
        }

        private static KeyValuePair<string, object> Cell(string name, object value) { return new KeyValuePair<string, object>(name, value); }

        [Fact]
        public void NodeHangsUnderOptionsAndItsWizardSavesAnEmailFilterWithEntriesThatItsListShows()
        {
            Assert.Equal("AlbeNix.Email.Admin.Component.Options.dll", _component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_FILTERS_COMPONENT_NAME"), _component.ParentFolder.Name);
            Assert.IsType<F.ucDefTaskpad>(_component.GetDefaultTaskpad(null, _component));

            using (RuleWizard wizard = new RuleWizard(_component))
            {
                Assert.Equal("ucStep1", wizard.Step.Name);
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioEmail").Checked = true;
                wizard.Next();
                Assert.Equal("ucStep2_email", wizard.Step.Name);
                AddRow(wizard.Step, Cell("EMAIL", "spam@example.com"));
                AddRow(wizard.Step, Cell("EMAIL", "*@bad.example"));
                wizard.Next();
                Assert.Equal("ucStep3", wizard.Step.Name);
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFilterName").Text = "Blocked senders";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            IFilter filter;
            using (TableFilter filters = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                filter = filters.GetFilterByAdminFolder((IAdminFolder)_component.ParentFolder).Single(x => x.Name == "Blocked senders");
            Assert.Equal(FilterTypeEnum.RegExEmail, filter.Type);
            using (TableFilterElem elems = new TableFilterElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                Assert.Equal(new[] { "*@bad.example", "spam@example.com" }, elems.FilterElems(filter, null).Select(e => e.Expression.Value).OrderBy(v => v));

            // the folder's list shows it, and its properties start with the email page
            F.ucDefTasklist list = (F.ucDefTasklist)_component.GetDefaultTasklist(null, _component.ParentFolder);
            list.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
            list.Folder = _component.ParentFolder;
            list.UpdateSecurity();
            list.UpdateInformation();
            GridControl grid = RuleWizard.Field<GridControl>(list, "gridItems");
            Assert.Contains(grid.DataRows.Cast<DataRow>(), r => (string)r.Cells["NAME"].Value == "Blocked senders" && (string)r.Cells["TYPE"].Value == ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_EMAIL"));
            Assert.IsType<F.ucStep2_email>(_component.GetPropertyPages(filter.Type)[0]);
        }

        [Fact]
        public void NameMustBeGivenAndNewInItsFolderAndPackDropsRepeatedEntries()
        {
            using (TableFilter filters = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                filters.AddFilter(_installation.User, (IAdminFolder)_component.ParentFolder, FilterTypeEnum.RegExWord, PredefinedFilterTypeEnum.None, "Taken", "", false, false, 0, System.Guid.NewGuid(), null);
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioWord").Checked = true;
                wizard.Next();
                Assert.IsType<F.ucStep2_word>(wizard.Step);
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
                AddRow(wizard.Step, Cell("WORD", "viagra"), Cell("CASE", false), Cell("REGEX", false), Cell("SCORE", 5), Cell("MULTI", false));
                AddRow(wizard.Step, Cell("WORD", "casino"), Cell("CASE", false), Cell("REGEX", false), Cell("SCORE", 5), Cell("MULTI", false));
                AddRow(wizard.Step, Cell("WORD", "viagra"), Cell("CASE", false), Cell("REGEX", false), Cell("SCORE", 9), Cell("MULTI", false));
                GridControl grid = RuleWizard.Field<GridControl>(wizard.Step, "gridItems");
                F.ImportExport.PackWords(wizard.Form, grid.DataRows);
                Assert.Equal(new[] { "viagra", "casino" }, grid.DataRows.Cast<DataRow>().Where(r => r.Visible).Select(r => (string)r.Cells["WORD"].Value));
                Assert.True(((IFilterElem)grid.DataRows[2].Tag).DeleteRecord);

                wizard.Next();
                Xceed.Editors.WinTextBox name = RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtFilterName");
                name.Text = " ";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Taken";
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Words";
                Assert.True(wizard.Step.ValidateData(false));
            }
        }

        [Fact]
        public void UncheckingRegexOnAWordWithAWildcardMakesItTheWildcardThatATypedWordIs()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                RuleWizard.Field<System.Windows.Forms.RadioButton>(wizard.Step, "radioWord").Checked = true;
                wizard.Next();
                // the advanced options button shows the regex column
                Xceed.SmartUI.Controls.ToolBar.CheckTool advanced = RuleWizard.Field<Xceed.SmartUI.Controls.ToolBar.CheckTool>(wizard.Step, "toolAdvOptions");
                advanced.Checked = true;
                wizard.Step.GetType().GetMethod("toolAdvOptions_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(wizard.Step, new object[] { advanced, new Xceed.SmartUI.SmartItemClickEventArgs(advanced) });
                AddRow(wizard.Step, Cell("WORD", "cas*no"), Cell("CASE", false), Cell("REGEX", true), Cell("SCORE", 5), Cell("MULTI", false));
                AddRow(wizard.Step, Cell("WORD", "cas*no"), Cell("CASE", false), Cell("REGEX", false), Cell("SCORE", 5), Cell("MULTI", false));
                GridControl grid = RuleWizard.Field<GridControl>(wizard.Step, "gridItems");
                IFilterElem toggled = (IFilterElem)grid.DataRows[0].Tag, typed = (IFilterElem)grid.DataRows[1].Tag;
                Assert.Equal(QuariTo.Common.FilterExpressionTypeEnum.RegExpr, toggled.Expression.Type);

                // a click on the row's regex box unchecks it
                grid.DataRows[0].Cells["REGEX"].EnterEdit();
                Assert.False((bool)grid.DataRows[0].Cells["REGEX"].Value);
                Assert.Equal(QuariTo.Common.FilterExpressionTypeEnum.Wildcard, typed.Expression.Type);
                Assert.Equal(typed.Expression.Type, toggled.Expression.Type);
                Assert.True(toggled.Expression.Match("casino"));
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }
        }
    }
}
