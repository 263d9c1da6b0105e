extern alias Disclaimer;
using System.Linq;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using D = Disclaimer::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RulesDisclaimerTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly D.AlbeNixComponent _component;

        public RulesDisclaimerTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new D.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
            if (!_installation.Conditions.Items.Any(c => c is D.CondMsgPriority))
            {
                _installation.Conditions.AddConditionRange(_component.Conditions);
                _installation.Actions.AddActionRange(_component.Actions);
            }
        }

        private string Pipe { get { return _installation.AlbeNixComputer.Pipes.Configuration; } }

        [Fact]
        public void TaskpadSeedsTheDisclaimerPositionMapsOnce()
        {
            ucBaseTaskpad taskpad = _component.GetDefaultTaskpad(null, _component);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            taskpad.UpdateInformation();
            using (TableSettings settings = new TableSettings(_installation, Pipe))
            {
                CustomDisclaimerPositions positions = (CustomDisclaimerPositions)settings.GetSettingByName("PPE_DISCLAIMER_POS_MAPS").Data;
                Assert.Equal(6, positions.Items.Count);
                Assert.Equal(@"<span id=""OLK_SRC_BODY_SECTION"">", positions.Items.Cast<CustomDisclaimerPosition>().Last().Map);
            }
        }

        [Fact]
        public void MapsPageRefusesAnInvalidExpressionAndStoresTheEditedMaps()
        {
            ucBaseTaskpad taskpad = _component.GetDefaultTaskpad(null, _component);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            ISetting setting;
            using (TableSettings settings = new TableSettings(_installation, Pipe))
                setting = settings.GetSettingByName("PPE_DISCLAIMER_POS_MAPS");

            // the properties dialog that the taskpad's maps link opens
            D.ucStepDisclaimerMaps page = new D.ucStepDisclaimerMaps();
            bool loaded;
            using (DialogCloser dialogs = new DialogCloser())
            using (frmProperties properties = new frmProperties(new Control[] { page, new ucStepModified() }, _component.ParentFolder, new System.Drawing.Size(500, 400), false, setting, "", "", "", "", "", null, out loaded))
            {
                properties.Show();
                Xceed.Grid.DataRow row = DialogCloser.Field<Xceed.Grid.GridControl>(page, "gridItems").DataRows[0];
                row.BeginEdit();
                row.Cells["MAP"].Value = "([";
                row.Cells["REGEX"].Value = true;
                row.EndEdit();
                Assert.False(page.ValidateData(false));
                row.BeginEdit();
                row.Cells["MAP"].Value = "^--\\s*$";
                row.EndEdit();
                DialogCloser.Click(properties, "btnOK_Click");
                Assert.Empty(dialogs.Dialogs);
                Assert.Equal(DialogResult.OK, properties.DialogResult);
            }
            using (TableSettings settings = new TableSettings(_installation, Pipe))
            {
                CustomDisclaimerPosition first = ((CustomDisclaimerPositions)settings.GetSettingByName("PPE_DISCLAIMER_POS_MAPS").Data).Items.Cast<CustomDisclaimerPosition>().First();
                Assert.Equal("^--\\s*$", first.Map);
                Assert.True(first.RegularExpression);
            }
        }

        [Fact]
        public void WizardSavesADisclaimerRuleWithItsConditionAndAction()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ICondition priority = _installation.Conditions.Items.Single(c => c is D.CondMsgPriority);
                priority.ConditionSelected = true;
                priority.ConditionData = "HL";
                priority.UpdateConditionDataDescription();
                Assert.Equal("HL", priority.ConditionData);
                IAction disclaimer = _installation.Actions.DefaultSortedItems.Single(a => a is D.ActAddDisclaimer);
                disclaimer.Selected = true;
                disclaimer.Data = "D7|P1";

                // users, direction, conditions, exceptions, actions, schedule, then the name page
                for (int i = 1; i < 7; i++)
                {
                    Assert.Equal("ucStep" + i, wizard.Step.Name);
                    wizard.Next();
                }
                Assert.Equal("ucStep7", wizard.Step.Name);
                Xceed.Editors.WinTextBox name = DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName");

                // an empty name is refused
                Assert.False(wizard.Step.ValidateData(false));
                name.Text = "Footer";
                wizard.Next();
                Assert.Empty(wizard.Dialogs);
                Assert.Equal(DialogResult.OK, wizard.Form.DialogResult);
            }

            using (TableRule rules = new TableRule(_installation, Pipe))
            using (TableRuleCondition conditions = new TableRuleCondition(_installation, Pipe))
            using (TableRuleAction actions = new TableRuleAction(_installation, Pipe))
            {
                IRule rule = rules.GetRulesByAdminFolder(_component.ParentFolder).Single(r => r.Name == "Footer");
                Assert.Equal(RuleTypeEnum.Disclaimer, rule.Type);
                Assert.True(rule.AllUsers);
                Assert.True(rule.HasConditions);
                IRuleCondition condition = conditions.RuleConditions(rule).Single();
                Assert.Equal(RuleConditionEnum.MsgIsOfPriority, condition.Condition);
                Assert.Equal("HL", condition.ConditionData);
                IRuleAction action = actions.RuleActions(rule).Single();
                Assert.Equal("D7|P1", action.ActionData);
                // a second rule of that name in the folder is refused
                Assert.True(rules.RuleExists(_component.ParentFolder.Id, "Footer"));
            }
        }

        [Fact]
        public void AFailedSaveKeepsTheWizardOnTheNamePage()
        {
            using (RuleWizard wizard = new RuleWizard(_component))
            {
                ICondition priority = _installation.Conditions.Items.Single(c => c is D.CondMsgPriority);
                priority.ConditionSelected = true;
                priority.ConditionData = "HL";
                IAction disclaimer = _installation.Actions.DefaultSortedItems.Single(a => a is D.ActAddDisclaimer);
                disclaimer.Selected = true;
                disclaimer.Data = "D7|P1";
                for (int i = 1; i < 7; i++)
                    wizard.Next();
                Assert.Equal("ucStep7", wizard.Step.Name);
                DialogCloser.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = "Legal footer";
                Assert.Same(wizard.Step, wizard.FinishWithoutTheDataService());
                Assert.StartsWith("frmException", Assert.Single(wizard.Dialogs));
                // with the service back, Finish saves the same rule
                wizard.Next();
                Assert.Equal(DialogResult.OK, wizard.Form.DialogResult);
            }
            using (TableRule rules = new TableRule(_installation, Pipe))
                Assert.Single(rules.GetRulesByAdminFolder(_component.ParentFolder), r => r.Name == "Legal footer");
        }
    }
}
