/*
 * Routes a click on a named range of a folder report's rule description to the place where that
 * part is edited. Description_RangeClick finds the form that hosts the clicked control and takes
 * its current step. ShowFolderReportDescriptionDialog then switches on the range key. Fixed keys
 * move a frmWizard to the matching step, or a frmProperties to the matching tab. Any other key is
 * matched against the installation's conditions and opens frmRuleOptionsDialog, and accepted edits
 * are written back into the condition before the description is rebuilt.
 */
using System;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.SmartUI;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ComponentFolderReportDescriptionUtils
    {
        #region Public Methods
        /// <summary>
        /// Handler for range clicks; it expects sender to be a Control hosted on a form, since
        /// FindForm is called on it directly.
        /// </summary>
        public static void Description_RangeClick(object sender, QuariTo.Editor.RangeClickEventArgs e)
        {
            Form parentDialog = (sender as Control).FindForm();

            // Any form that is not a frmWizard is treated as a frmProperties; both expose
            // GetCurrentStep, and the step it returns is what the next method navigates from.
            if (parentDialog is frmWizard)
            {
                ComponentFolderReportDescriptionUtils.ShowFolderReportDescriptionDialog(
                    (parentDialog as frmWizard).GetCurrentStep(), e);
            }
            else
            {
                ComponentFolderReportDescriptionUtils.ShowFolderReportDescriptionDialog(
                    (parentDialog as frmProperties).GetCurrentStep(), e);
            }
        }

        /// <summary>
        /// Maps the clicked key to a step or tab. In the wizard the step is replaced only when the
        /// current step is not already the target. In the properties form the keys map to tabs 0 to
        /// 3 in the order users, folders, recipient, schedule.
        /// </summary>
        public static void ShowFolderReportDescriptionDialog(
            ucBaseWizard parentStep, QuariTo.Editor.RangeClickEventArgs e)
        {
            try
            {

                frmRuleOptionsDialog dialog = null;

                // Example: key FOLDERS clicked while the wizard shows ucStep2_user creates a new
                // ucStep3 and makes it current; the same click in the properties form selects tab
                // 1.
                switch (e.Key)
                {
                    case "USERS":
                    case "EXCLUDEDUSERS":

                        if (parentStep.FindForm() is frmWizard)
                        {
                            // Prefix test: any current step whose name begins with ucStep2 counts
                            // as already being the target, so no new step is created.
                            if (!parentStep.Name.StartsWith("ucStep2"))
                            {
                                // The report type picks the user or administrator variant of step
                                // 2; any other type leaves the wizard where it is.
                                switch ((parentStep.ItemDataList.Object as IFolderReport).Type)
                                {
                                    case FolderReportTypeEnum.FOLDER_REPORT_TYPE_USER:
                                        (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep2_user(), true);
                                        break;
                                    case FolderReportTypeEnum.FOLDER_REPORT_TYPE_ADMINISTRATOR:
                                        (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep2_admin(), true);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(0);
                        }
                        break;

                    case "FOLDERS":

                        if (parentStep.FindForm() is frmWizard)
                        {
                            if (!parentStep.Name.StartsWith("ucStep3"))
                            {
                                (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep3(), true);
                            }
                        }
                        else
                        {
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(1);
                        }
                        break;

                    case "RECIPIENT":
                        if (parentStep.FindForm() is frmWizard)
                        {
                            // Unlike the other keys, this one uses an exact name comparison
                            // against ucStep4.
                            if (parentStep.Name != "ucStep4")
                            {
                                switch ((parentStep.ItemDataList.Object as IFolderReport).Type)
                                {
                                    case FolderReportTypeEnum.FOLDER_REPORT_TYPE_USER:
                                        (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep4_user(), true);
                                        break;
                                    case FolderReportTypeEnum.FOLDER_REPORT_TYPE_ADMINISTRATOR:
                                        (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep4_admin(), true);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(2);
                        }
                        break;

                    case "SCHEDULE":
                    case "INTERVAL":
                        if (parentStep.FindForm() is frmWizard)
                        {
                            if (!parentStep.Name.StartsWith("ucStep5"))
                            {
                                (parentStep.FindForm() as frmWizard).SetCurrentStep(new ucStep5(), true);
                            }
                        }
                        else
                        {
                            (parentStep.FindForm() as frmProperties).SetCurrentTabIndex(3);
                        }
                        break;

                    default:
                        // Each condition carries two keys, one for the condition and one for its
                        // exception. The condition key is tested first, and the first match ends
                        // the method. A key that matches neither leaves everything unchanged.
                        foreach (ICondition condition in parentStep.Installation.Conditions.Items)
                        {
                            if (e.Key.Equals(condition.ConditionConstant.ToString()))
                            {
                                dialog = new frmRuleOptionsDialog(
                                    parentStep.Folder.Component,
                                    condition,
                                    condition.ConditionData);
                                // The dialog is modal over the hosting form; on Cancel the
                                // condition keeps its old data and description.
                                if (dialog.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                                {
                                    condition.ConditionData = dialog.Data;
                                    condition.ConditionDataDescription = dialog.Description;
                                    // Rebuilds the component rule description from the updated
                                    // condition data.
                                    parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.RDT_COMPONENT, false);
                                }
                                return;
                            }
                            else if (e.Key.Equals(condition.ExceptionConstant.ToString()))
                            {
                                dialog = new frmRuleOptionsDialog(
                                    parentStep.Folder.Component,
                                    condition,
                                    condition.ExceptionData);
                                if (dialog.ShowDialog(parentStep.FindForm()) == DialogResult.OK)
                                {
                                    condition.ExceptionData = dialog.Data;
                                    condition.ExceptionDataDescription = dialog.Description;
                                    parentStep.UpdateRuleDescription(RuleDescriptionTypeEnum.RDT_COMPONENT, false);
                                }
                                return;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any failure during navigation or editing is shown in a modal frmException
                // instead of propagating to the click event.
                frmException exceptionDialog = new frmException(exception);
                exceptionDialog.ShowDialog();
            }
        }
        #endregion
    }
}
