/*
 * Handles clicks on linked ranges in a rule's description text and routes each click by its range
 * key. Description_RangeClick finds the hosting form, a wizard or a properties form, and passes
 * its current step on to ShowRuleDescriptionDialog. Fixed keys for users, protocol/traffic and
 * schedule only move to the matching wizard step or properties tab. The primary-action key opens
 * an options dialog for Move or Redirect. Any other key is matched against the installation's
 * condition constants, then exception constants, then action constants, and the first match opens
 * a dialog. On OK, the edited data and description are written back and the short description is
 * rebuilt.
 */
using System;
using System.Windows.Forms;

using QuariTo.Editor;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ComponentRuleDescriptionUtils
    {

        // Rule Description Events
        public static void Description_RangeClick(object sender, RangeClickEventArgs e)
        {
            // Any form that is not a frmWizard is treated as a frmProperties. This method has no
            // try block, so a sender that is not a Control, or a form of another type, throws to
            // the event raiser.
            Form parentForm = (sender as Control).FindForm();
            if (parentForm is frmWizard)
                ShowRuleDescriptionDialog((parentForm as frmWizard).GetCurrentStep(), e);
            else
                ShowRuleDescriptionDialog((parentForm as frmProperties).GetCurrentStep(), e);
        }
        public static void ShowRuleDescriptionDialog(ucBaseWizard parentStep, RangeClickEventArgs e)
        {
            frmRuleOptionsDialog dlg;
            frmException fex;

            try
            {
                dlg = null;

                // The named keys are handled first and each one returns. Any other key falls
                // through to the condition and action searches below.
                switch (e.Key)
                {
                    // In the wizard, this jumps to a new ucStep2 unless that step is already
                    // current. In the properties form it selects tab 0.
                    case "USERS":
                    case "EXCLUDEDUSERS":
                        if (parentStep.FindForm() is frmWizard)
                        {
                            if (parentStep.Name != "ucStep2")
                                (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep2(), true);
                        }
                        else
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(0);
                        return;
                    // The same pattern, targeting wizard step 3 or properties tab 1.
                    case "PROTOCOL":
                    case "TRAFFIC":
                        if (parentStep.FindForm() is frmWizard)
                        {
                            if (parentStep.Name != "ucStep3")
                                (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep3(), true);
                        }
                        else
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(1);
                        return;
                    // Wizard step 7 maps to properties tab 5, so step numbers and tab indexes do
                    // not line up one to one.
                    case "SCHEDULE":
                        if (parentStep.FindForm() is frmWizard)
                        {
                            if (parentStep.Name != "ucStep7")
                                (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep7(), true);
                        }
                        else
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(5);
                        return;
                    case "PRIMARY_ACTION":
                    {
                                // Only Move and Redirect have an editing control here. Any other
                                // primary action returns without showing a dialog.
                                IRule rule = parentStep.ItemDataList.Object as IRule;
                                switch (rule.PrimaryAction)
                                {
                                    case RuleActionEnum.Move:
                                        dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, rule.PrimaryAction, new ucActPriMove(), rule.PrimaryActionData); break;
                                    case RuleActionEnum.Redirect:
                                        dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, rule.PrimaryAction, new ucActPriRedirect(), rule.PrimaryActionData); break;
                                    default:
                                        return;
                                }
                                // Cancelling leaves the rule unchanged. Only OK stores the new
                                // data and description and refreshes the description text.
                                if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                                {
                                    rule.PrimaryActionData = dlg.Data;
                                    rule.PrimaryActionDataDescription = dlg.Description;

                                    parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.Short, false);
                                }
                                return;
                    }
                }

                // Each condition carries two keys. Its condition constant is checked before its
                // exception constant, and the first match ends the search. A key that matches
                // nothing here or among the actions returns with no effect.
                foreach (ICondition condition in parentStep.Installation.Conditions.Items)
                {
                    if (e.Key.Equals(condition.ConditionConstant.ToString()))
                    {                           
                        dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ConditionData);
                        if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                        {
                            condition.ConditionData = dlg.Data;
                            condition.ConditionDataDescription = dlg.Description;
                            
                            parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.Short, false);
                        }
                        return;
                    }
                    else if (e.Key.Equals(condition.ExceptionConstant.ToString()))
                    {
                        dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ExceptionData);
                        if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                        {
                            condition.ExceptionData = dlg.Data;
                            condition.ExceptionDataDescription = dlg.Description;

                            parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.Short, false);
                        }
                        return;
                    }
                }

                // Actions are searched in DefaultSortedItems order and matched by the enum name.
                // For example, the key "AddToBayesian" matches an action whose Constant is
                // RuleSecondaryActionEnum.AddToBayesian.
                foreach (IAction action in parentStep.Installation.Actions.DefaultSortedItems)
                {
                    if (e.Key.Equals(action.Constant.ToString()))
                    {
                        dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, action, action.Data);
                        if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                        {
                            action.Data = dlg.Data;
                            action.DataDescription = dlg.Description;

                            parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.Short, false);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown modally and the method then returns normally.
                fex = new frmException(ex);
                fex.ShowDialog();
            }
        }
    }
}
