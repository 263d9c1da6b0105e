/*
 * Routes clicks on links in a rule's description text to the place where that part of the rule is
 * edited. Clicks on user, protocol, traffic or schedule links move the wizard or property sheet to
 * the matching step. A condition, exception or action constant instead opens an options dialog,
 * writes an accepted result back into that object and redraws the description. Any exception
 * raised on the way is shown in an error dialog.
 */
using System;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ComponentRuleDescriptionUtils
	{


        static public void Description_RangeClick(object sender, QuariTo.Editor.RangeClickEventArgs e)
        {
            // The clicked control's form decides which step is passed on: a wizard's current step,
            // or otherwise the form is treated as a property sheet.
            Form form = (sender as Control).FindForm();
            if (form is frmWizard)
                ShowRuleDescriptionDialog((form as frmWizard).GetCurrentStep(), e);
            else
                ShowRuleDescriptionDialog((form as frmProperties).GetCurrentStep(), e);
        }


        static public void ShowRuleDescriptionDialog(ucBaseWizard parentStep, QuariTo.Editor.RangeClickEventArgs e)
		{
			try
			{
				frmRuleOptionsDialog dlg = null;

				if (e.Key == "USERS" || e.Key == "EXCLUDEDUSERS")
				{
					if (parentStep.FindForm() is frmWizard)
					{
						// The wizard switches only when it is not already on the target step,
						// compared by control Name, so a click made from ucStep1 itself changes
						// nothing.
						if (parentStep.Name != "ucStep1")
							(parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep1(), true);
					}
					else
						(parentStep.FindForm() as frmProperties).SetCurrentTabIndex(0);
				}
				else if (e.Key == "PROTOCOL" || e.Key == "TRAFFIC")
				{
					if (parentStep.FindForm() is frmWizard)
					{
						if (parentStep.Name != "ucStep2")
							(parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep2(), true);
					}
					else
						(parentStep.FindForm() as frmProperties).SetCurrentTabIndex(1);
				}
				else if (e.Key == "SCHEDULE")
				{
					if (parentStep.FindForm() is frmWizard)
					{
						if (parentStep.Name != "ucStep6")
							(parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep6(), true);
					}
					else
						(parentStep.FindForm() as frmProperties).SetCurrentTabIndex(5);
				}
				else if (e.Key == "PRIMARY_ACTION")
				{
					IRule rule = parentStep.ItemDataList.Object as IRule;
				}
				else
				{
					// Conditions
					foreach (ICondition condition in parentStep.Installation.Conditions.Items)
					{
						// Keys are compared with the constant's enum name. The first match wins,
						// checking conditions, then exceptions, then actions, and the method
						// returns after that match whether the dialog was accepted or cancelled.
						if (e.Key.Equals(condition.ConditionConstant.ToString()))
						{
							dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ConditionData);
							if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
							{
								// Only OK writes back; both the data and its readable description
								// are replaced before the short editor description is rebuilt.
								condition.ConditionData = dlg.Data;
								condition.ConditionDataDescription = dlg.Description;
								parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.ShortEditor, false);
							}
							return;
						}
					}
					// Exceptions
					foreach (ICondition condition in parentStep.Installation.Conditions.Items)
					{
						if (e.Key.Equals(condition.ExceptionConstant.ToString()))
						{
							dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ExceptionData);
							if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
							{
								condition.ExceptionData = dlg.Data;
								condition.ExceptionDataDescription = dlg.Description;
								parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.ShortEditor, false);
							}
							return;
						}
					}

					// Actions
					foreach (IAction iaction in parentStep.Installation.Actions.DefaultSortedItems)
					{
						if (e.Key.Equals(iaction.Constant.ToString()))
						{
							dlg = new frmRuleOptionsDialog(parentStep.Folder.Component, iaction, iaction.Data);
							if (dlg.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
							{
								iaction.Data = dlg.Data;
								iaction.DataDescription = dlg.Description;
								parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.ShortEditor, false);
							}
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex);
				f.ShowDialog();
			}
		}
	}
}
