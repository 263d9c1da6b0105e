using System;
using System.Windows.Forms;
using QuariTo.Editor;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Handlers for links in the archive rule description shown in wizard and property steps.
	/// </summary>
	public class ComponentArchiveRuleDescriptionUtils
	{
		public static void Description_RangeClick(object sender, RangeClickEventArgs e)
		{
			// Any form that is not a frmWizard is treated as frmProperties.
			Form f = (sender as Control).FindForm();

			if (f is QuariTo.AlbeNix.Email.Admin.Common.frmWizard)
			{
				ShowArchiveRuleDescriptionDialog((f as frmWizard).GetCurrentStep(), e);
			}
			else
			{
				ShowArchiveRuleDescriptionDialog((f as frmProperties).GetCurrentStep(), e);
			}
		}

		/// <summary>
		/// Shows the option form to the user when a link in the archive rule description (option summary) in pressed by the user
		/// </summary>
		/// <param name="parentStep">The step that holds the rule description</param>
		/// <param name="e">The clicked link with its key</param>
		public static void ShowArchiveRuleDescriptionDialog(ucBaseWizard parentStep, RangeClickEventArgs e)
		{
			frmRuleOptionsDialog optionsForm = null;
			try
			{
				switch (e.Key)
				{
					// Tab 0 is the users page, the first page from GetPropertyPages.
					case ("USERS"):
						(parentStep.FindForm() as frmProperties).SetCurrentTabIndex(0);
						break;
					default:
						// The key is tested against each condition's condition constant, then its
						// exception constant. The first match opens its dialog and returns. A key
						// that matches nothing does nothing.
						foreach (ICondition condition in parentStep.Installation.Conditions.Items)
						{
							//Check if we 'hit' a condition...
							if (e.Key.Equals(condition.ConditionConstant.ToString()))
							{
								optionsForm = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ConditionData);
								// Data and description are written back only on OK, so cancelling
								// keeps the previous values.
								if (optionsForm.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
								{
									condition.ConditionData = optionsForm.Data;
									condition.ConditionDataDescription = optionsForm.Description;
									parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.CONDITION_OPTIONS, false);
								}
								return;
							}
							//...or an exception
							else if (e.Key.Equals(condition.ExceptionConstant.ToString()))
							{
								optionsForm = new frmRuleOptionsDialog(parentStep.Folder.Component, condition, condition.ExceptionData);
								if (optionsForm.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
								{
									condition.ExceptionData = optionsForm.Data;
									condition.ExceptionDataDescription = optionsForm.Description;
									parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.CONDITION_OPTIONS, false);
								}
								return;
							}
						}
						break;
				}
			}
			catch (Exception ex)
			{
				// Errors are shown in a dialog instead of leaving the click handler.
				frmException form = new frmException(ex);
				form.ShowDialog();
			}
		}
	}
}
