extern alias Rules;
extern alias Disclaimer;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using D = Disclaimer::QuariTo.AlbeNix.Email.Admin.Component;
using R = Rules::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class RulesTests
    {
        private readonly IAlbeNixEmailInstallation _installation;
        private readonly R.AlbeNixComponent _component;

        public RulesTests(AdminFixture f)
        {
            // the component as the console loads it, behind its licence check (no key here)
            _installation = f.Connected();
            _component = new R.AlbeNixComponent(_installation, new Node());
            Assert.False(_component.LicenseIsValid);
        }

        private string Pipe { get { return _installation.AlbeNixComputer.Pipes.Configuration; } }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void RulesFolderIsTopLevelAndTheRuleOrderIsSaved()
        {
            Assert.Null(_component.ParentComponentName);
            Assert.Equal(ResourceUtils.GetString("PP4_RULEPARENT_COMPONENT_NAME"), _component.ParentFolder.Name);
            ucBaseTaskpad taskpad = _component.GetDefaultTaskpad(null, _component);
            taskpad.Folder = _component.ParentFolder;
            taskpad.UpdateInformation();
            Assert.Equal(_component.ParentFolder.Name, RuleWizard.Field<Label>(taskpad, "lblCaption").Text);

            IRule[] added = new IRule[3];
            using (TableRule rules = new TableRule(_installation, Pipe))
                for (int i = 0; i < 3; i++)
                    added[i] = rules.AddRule(_installation.User, (IAdminFolder)_component.ParentFolder, rules.NextOrderId, "Order " + i, "", "", RuleTypeEnum.General,
                        true, false, true, false, RuleDirectionEnum.All, false, ConditionOperatorEnum.And, false, ConditionOperatorEnum.And, null, RuleActionEnum.Unknown, "", false, false);

            // the last rule is moved to the top, as its button does
            using (R.frmRuleOrder order = new R.frmRuleOrder(_installation))
            {
                order.FillList();
                Xceed.Grid.GridControl grid = RuleWizard.Field<Xceed.Grid.GridControl>(order, "gridItems");
                grid.SelectedRows.Add(grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => ((IRule)r.Tag).Id == added[2].Id));
                Click(order, "btnTop_Click");
                Click(order, "btnOK_Click");
            }
            using (TableRule rules = new TableRule(_installation, Pipe))
            {
                int[] ids = rules.Rules.Select(r => r.Id).Where(id => added.Any(a => a.Id == id)).ToArray();
                Assert.Equal(new[] { added[2].Id, added[0].Id, added[1].Id }, ids);
            }
        }

        [Fact]
        public void BccDialogNeedsARecipientAndAnAddress()
        {
            ucBaseRuleDialog bcc = (ucBaseRuleDialog)_component.Actions.OfType<R.ActSendBCC>().Single().RuleDialog;
            bcc.SetData(_component, "");
            Assert.False(bcc.ValidateSelection(false));
            bcc.SetData(_component, "T|E");
            Assert.False(bcc.ValidateSelection(false));
            bcc.SetData(_component, "T|Ecompliance@example.com|S");
            Assert.True(bcc.ValidateSelection(false));
            string data, description;
            bcc.GetData(out data, out description);
            Assert.Equal("T|Ecompliance@example.com|S", data);
        }

        // a condition translated with an id map that has no filter table keeps its flags and filter ids
        [Fact]
        public void FilterConditionsKeepTheirDataWhenTheIdMapHasNoFilters()
        {
            var map = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>();
            string data;
            Assert.True(((ucBaseRuleDialog)_component.Conditions.OfType<R.CondRecipientInFilter>().Single().RuleDialog).TranslateData(null, map, "RFC|NOXREC|5", out data));
            Assert.Equal("RFC|NOXREC|5", data);
            Assert.True(((ucBaseRuleDialog)_component.Conditions.OfType<R.CondBodyInFilter>().Single().RuleDialog).TranslateData(null, map, "RAW|NREC|7", out data));
            Assert.Equal("RAW|NREC|7", data);
        }

        [Fact]
        public void ARuleIsSavedWithAReportConditionAndASubjectReplaceAction()
        {
            D.AlbeNixComponent disclaimer = new D.AlbeNixComponent(_installation, new Node());
            _installation.Conditions.AddConditionRange(_component.Conditions);
            _installation.Actions.AddActionRange(_component.Actions);
            using (RuleWizard wizard = new RuleWizard(disclaimer))
            {
                // the condition and the action take their data from their own dialogs
                ICondition report = _installation.Conditions.Items.Single(c => c is R.CondMsgReport);
                ucBaseRuleDialog dialog = (ucBaseRuleDialog)report.RuleDialog;
                dialog.SetData(_component, "");
                Assert.False(dialog.ValidateSelection(false));
                dialog.SetData(_component, "DF");
                Assert.True(RuleWizard.Field<Xceed.Editors.WinCheckBox>(dialog, "chkDSNFailure").Checked);
                string data, description;
                dialog.GetData(out data, out description);
                report.ConditionSelected = true;
                report.ConditionData = data;

                IAction replace = _installation.Actions.DefaultSortedItems.Single(a => a is R.ActReplaceInSubj);
                dialog = (ucBaseRuleDialog)replace.RuleDialog;
                dialog.SetData(_component, "");
                Assert.False(dialog.ValidateSelection(false));
                dialog.SetData(_component, "[EXT]\u00ac[External]\u00acT|draft\u00acDraft\u00acF|no separator");
                Assert.True(dialog.ValidateSelection(false));
                dialog.GetData(out data, out description);
                replace.Selected = true;
                replace.Data = data;

                for (int i = 1; i < 7; i++) wizard.Next();
                RuleWizard.Field<Xceed.Editors.WinTextBox>(wizard.Step, "txtRuleName").Text = "Tag external";
                wizard.Next();
                Assert.True(wizard.Dialogs.Count == 0, string.Join("\n", wizard.Dialogs));
            }

            using (TableRule rules = new TableRule(_installation, Pipe))
            using (TableRuleCondition conditions = new TableRuleCondition(_installation, Pipe))
            using (TableRuleAction actions = new TableRuleAction(_installation, Pipe))
            {
                IRule rule = rules.GetRulesByAdminFolder(disclaimer.ParentFolder).Single(r => r.Name == "Tag external");
                IRuleCondition condition = conditions.RuleConditions(rule).Single();
                Assert.Equal(RuleConditionEnum.MessageReport, condition.Condition);
                Assert.Equal("DF", condition.ConditionData);
                IRuleAction action = actions.RuleActions(rule).Single();
                Assert.Equal(RuleSecondaryActionEnum.ReplaceInSubject, action.Action);
                Assert.Equal("[EXT]\u00ac[External]\u00acT|draft\u00acDraft\u00acF", action.ActionData);
            }
        }
    }
}
