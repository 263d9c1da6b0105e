extern alias Enterprise;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using E = Enterprise::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RulesEnterpriseTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly E.AlbeNixComponent _component;

        public RulesEnterpriseTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new E.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
            if (!_installation.Conditions.Items.Any(c => c is E.CondMsgSCL))
            {
                _installation.Conditions.AddConditionRange(_component.Conditions);
                _installation.Actions.AddActionRange(_component.Actions);
            }
        }

        private string Pipe { get { return _installation.AlbeNixComputer.Pipes.Configuration; } }

        // steps 1 to 7: type, users, direction, conditions, exceptions, actions, schedule
        private static void ToNamePage(RuleWizard wizard)
        {
            for (int i = 1; i < 8; i++)
            {
                Assert.Equal("ucStep" + i, wizard.Step.Name);
                wizard.Next();
            }
            Assert.Equal("ucStep8", wizard.Step.Name);
        }

        // The wizard as a user runs it: an SCL condition and exception, the remove-read-receipt action.
        private IRule SaveRule(string name)
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ICondition scl = _installation.Conditions.Items.Single(c => c is E.CondMsgSCL);
                scl.ConditionSelected = true;
                scl.ConditionData = ">5";
                scl.UpdateConditionDataDescription();
                Assert.Equal(">5", scl.ConditionData);
                scl.ExceptionSelected = true;
                scl.ExceptionData = "=9";
                _installation.Actions.DefaultSortedItems.Single(a => a is E.ActRemoveReadReq).Selected = true;

                ToNamePage(wizard);
                Assert.False(wizard.Step.ValidateData(false));
                DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = name;
                wizard.Next();
                Assert.Empty(wizard.Dialogs);
                Assert.Equal(DialogResult.OK, wizard.Form.DialogResult);
            }
            using (TableRule rules = new TableRule(_installation, Pipe))
                return rules.GetRulesByAdminFolder(_component.ParentFolder).Single(r => r.Name == name);
        }

        [Fact]
        public void WizardSavesARuleThatTheTasklistShows()
        {
            IRule rule = SaveRule("No receipts");
            using (TableRuleCondition conditions = new TableRuleCondition(_installation, Pipe))
            using (TableRuleAction actions = new TableRuleAction(_installation, Pipe))
            {
                Assert.Equal(RuleTypeEnum.General, rule.Type);
                Assert.Equal(RuleActionEnum.Accept, rule.PrimaryAction);  // the actions page resets the Delete default to Accept
                IRuleCondition condition = conditions.RuleConditions(rule).Single();
                Assert.Equal(RuleConditionEnum.MessageIsSCL, condition.Condition);
                Assert.Equal(">5", condition.ConditionData);
                IRuleCondition exception = conditions.RuleExceptions(rule).Single();
                Assert.Equal(RuleConditionEnum.ExceptMessageHasSCLValue, exception.Condition);
                Assert.Equal("=9", exception.ConditionData);
                Assert.Equal(RuleSecondaryActionEnum.RemoveReadRequest, actions.RuleActions(rule).Single().Action);
            }

            ucBaseTasklist tasklist = _component.GetDefaultTasklist(null, _component.ParentFolder);
            tasklist.Folder = _component.ParentFolder;
            tasklist.UpdateInformation();
            Xceed.Grid.GridControl grid = DialogCloser.Field<Xceed.Grid.GridControl>(tasklist, "gridItems");
            Xceed.Grid.DataRow row = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => (string)r.Cells["NAME"].Value == "No receipts");
            Assert.Equal(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_GENRAL"), row.Cells["TYPE"].Value);
        }

        [Fact]
        public void PropertiesLoadASavedRuleAndStoreTheChanges()
        {
            IRule rule = SaveRule("Edited");
            _installation.Conditions.ResetSelections();
            _installation.Actions.ResetSelections();
            ICondition scl = _installation.Conditions.Items.Single(c => c is E.CondMsgSCL);
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(_component.GetPropertyPages(rule.Type), _component.ParentFolder, _component.MinPropertiesSize, true, rule, "", "", "", "", "", null, out loaded))
            {
                properties.Show();
                Assert.True(loaded);
                Assert.True(scl.ConditionSelected);
                Assert.Equal(">5", scl.ConditionData);
                scl.ConditionData = ">7";
                scl.ExceptionSelected = false;
                DialogCloser.Click(properties, "btnOK_Click");
                Assert.Empty(dialogs.Dialogs);
                Assert.Equal(DialogResult.OK, properties.DialogResult);
            }
            using (TableRuleCondition conditions = new TableRuleCondition(_installation, Pipe))
            {
                Assert.Equal(">7", conditions.RuleConditions(rule).Single().ConditionData);
                Assert.Empty(conditions.RuleExceptions(rule));
            }
        }

        [Fact]
        public void NamePageRefusesAnEnabledRuleWithAConditionLackingData()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ICondition scl = _installation.Conditions.Items.Single(c => c is E.CondMsgSCL);
                scl.ConditionSelected = true;
                ToNamePage(wizard);
                DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = "Unfinished";
                Assert.False(wizard.Step.ValidateData(false));
                scl.ConditionData = "=3";
                Assert.True(wizard.Step.ValidateData(false));
                Assert.Empty(wizard.Dialogs);
            }
        }

        [Fact]
        public void AFailedSaveKeepsTheWizardOnTheNamePage()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                _installation.Actions.DefaultSortedItems.Single(a => a is E.ActRemoveReadReq).Selected = true;
                ToNamePage(wizard);
                DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = "Receipts off";
                Assert.Same(wizard.Step, wizard.FinishWithoutTheDataService());
                Assert.StartsWith("frmException", Assert.Single(wizard.Dialogs));
                // with the service back, Finish saves the same rule
                wizard.Next();
                Assert.Equal(DialogResult.OK, wizard.Form.DialogResult);
            }
            using (TableRule rules = new TableRule(_installation, Pipe))
                Assert.Single(rules.GetRulesByAdminFolder(_component.ParentFolder), r => r.Name == "Receipts off");
        }
    }
}
