/*
 * Runs the last page of a six-step wizard that creates a folder report, and also serves as the
 * description page when the same report is opened in a properties dialog. PropertiesMode decides
 * which host form is used (frmProperties or frmWizard) and whether the name can be edited. Init
 * copies the name, description and enabled flag from the IFolderReport in ItemDataList.Object into
 * the controls. ValidateData writes them back and checks the name. GetNextStep then saves the
 * report along with the user, excluded-user and folder links that earlier steps left in
 * ItemDataList.AdditionalObjects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.Data.Common;

using QuariTo.Editor;

using QuariTo.AlbeNix.Email.Data.Common;

using QuariTo.AlbeNix.Email.Admin.Common;

using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucStep6 : ucBaseWizard
    {
        // used to initialise the step
        public ucStep6()
        {
            try
            {
                InitializeComponent();
                // The saved size is loaded after the font update, so a size restored from an
                // earlier session wins over the designer's 492 by 264.
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // These keys replace the placeholder texts set in the designer; a failed lookup
                // lands in the catch below and leaves the placeholders showing.
                lblJobName.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_LBLNAME");
                lblJobDesc.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_LBLDESC");
                chkEnable.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_CHKENABLE");
            }
            catch (Exception Ex)
            {
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Stores the current size so the LoadControlSize call in the constructor can
                    // restore it next time; it runs only when disposing managed resources.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception Ex)
            {
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
            }
        }

        // used to initialise and set the content of the step
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // This is the final page, so index and count are equal (6 of 6).
            StepIndex = 6;
            StepCount = 6;

            // A properties page shows a generic description tab title instead of the wizard's step
            // title, and uses the same text for title and subtitle.
            if (PropertiesMode == true)
            {
                Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
            else
            {
                Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_TITLEDESC");
            }

            InformationText = "";
            // The hidden picCaption exists only to carry this image out of the resources; it is
            // never shown on the page itself.
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = true;
            EnableNext = true;

            try
            {
                // The cast uses "as", so a host form of the other type gives null and a
                // NullReferenceException, which the catch reports. Because Init adds the handler
                // each time it runs, it must be paired with the removal in GetPrevStep.
                if (PropertiesMode == true)
                {
                    (this.FindForm() as frmProperties).ShowDescription = true;
                    (this.FindForm() as frmProperties).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
                }
                else
                {
                    (this.FindForm() as frmWizard).ShowDescription = true;
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
                }

                // ItemDataList.Object must be an IFolderReport that earlier steps or the
                // properties dialog have already filled in; these values seed the controls.
                txtJobName.Text = (ItemDataList.Object as IFolderReport).Name;
                txtJobDesc.Text = (ItemDataList.Object as IFolderReport).Description;
                chkEnable.Checked = (ItemDataList.Object as IFolderReport).Enabled;

                // In properties mode the name cannot be changed here, so its label, box and
                // separator are hidden and the description moves up under the docked layout.
                if (PropertiesMode == true)
                {
                    lblJobName.Visible = false;
                    txtJobName.Visible = false;
                    panelSep1.Visible = false;
                }

                // Asks for the summary form of the rule description shown in the host form's
                // description control.
                UpdateRuleDescription(RuleDescriptionTypeEnum.Summary, false);
            }
            catch (Exception Ex)
            {
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
            }
        }

        // used to validate the data in the step
        public override bool ValidateData(bool ShowMessages)
        {
            // The edited values are copied to the report before any check runs, so even a rejected
            // name stays on the object when the user moves back or retries.
            try
            {
                (ItemDataList.Object as IFolderReport).Name = txtJobName.Text;
                (ItemDataList.Object as IFolderReport).Description = txtJobDesc.Text;
                (ItemDataList.Object as IFolderReport).Enabled = chkEnable.Checked;

                // The name checks run only in the wizard, matching Init, which hides the name box
                // in properties mode.
                if (PropertiesMode == false)
                {
                    // Whitespace-only input such as "   " trims to length 0 and is rejected just
                    // like an empty box.
                    if (txtJobName.Text.Trim().Length == 0)
                    {
                        // When ShowMessages is false, the check still fails and focus still moves;
                        // only the message box is left out.
                        if (ShowMessages == true)
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtJobName.Focus();
                        return false;
                    }

                    // The table is opened per check and disposed at the end of the using block.
                    // The current item is passed along with the typed name to FolderReportExists.
                    using (TableFolderReport TableFolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        if (TableFolderReport.FolderReportExists(txtJobName.Text, (ItemDataList.Object as IFolderReport)) == true)
                        {
                            if (ShowMessages == true)
                                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP6_VALIDATION_ITEMEXISTS", txtJobName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtJobName.Focus();
                            return false;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
            }

            return true;
        }

        // used to get the previous step from the step
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                // Removes the handler that Init added. A new delegate to the same static method
                // compares equal, so this removal matches the earlier subscription.
                if (PropertiesMode == true)
                    (this.FindForm() as frmProperties).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);
                else
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentFolderReportDescriptionUtils.Description_RangeClick);

                // Going back builds a fresh ucStep5 instead of reusing an earlier instance.
                return new ucStep5();
            }
            catch (Exception Ex)
            {
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
            }

            // Reached only after an exception has been shown.
            return null;
        }

        // used to get the next step from the step
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                using (TableFolderReport FolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // A direct cast is used here, so a non-IFolderReport object throws
                    // InvalidCastException into the catch.
                    IFolderReport FolderReportItem = (IFolderReport)ItemDataList.Object;

                    // Every field comes from the wizard's item, plus the current user and Folder.
                    // The returned record replaces the local variable, so the link rows below
                    // point at the stored report and not at the wizard's copy.
                    FolderReportItem = FolderReport.AddFolderReport(
                        Installation.User,
                        Folder,
                        FolderReportItem.Name,
                        FolderReportItem.Description,
                        FolderReportItem.RuleDescription,
                        FolderReportItem.Type,
                        FolderReportItem.Enabled,
                        FolderReportItem.AllUsers,
                        FolderReportItem.HasUserExclude,
                        FolderReportItem.AllFolders,
                        FolderReportItem.GenerateInterval,
                        FolderReportItem.GenerateTimeStart,
                        FolderReportItem.GenerateTimeEnd,
                        FolderReportItem.GenerateRepeat,
                        FolderReportItem.GenerateDays,
                        FolderReportItem.LastGenerated,
                        FolderReportItem.SendType,
                        FolderReportItem.SendFrom,
                        FolderReportItem.SendTo,
                        FolderReportItem.Subject,
                        FolderReportItem.Body,
                        FolderReportItem.Options,
                        FolderReportItem.Stylesheet,
                        FolderReportItem.Log
                        );

                    // If AddFolderReport returns null, no user or folder links are written and the
                    // method still returns null.
                    if (FolderReportItem != null)
                    {
                        using (TableFolderReportUser FolderReportUser = new TableFolderReportUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // Each key is optional; a wizard that skipped user selection simply
                            // has no USERS entry. The foreach casts each element, so a list item
                            // of another type throws.
                            if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
                            {
                                // add users
                                foreach (ILicensedUser AddUser in (IEnumerable)ItemDataList.AdditionalObjects["USERS"])
                                {
                                    // Included users are stored with scope User, and excluded ones
                                    // below with UserExclude, both in the same table.
                                    FolderReportUser.AddFolderReportUser(
                                            Installation.User,
                                            FolderReportItem,
                                            AddUser,
                                            RuleUserScopeEnum.User
                                            );
                                }
                            }
                            if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS"))
                            {
                                // add users exclude
                                foreach (ILicensedUser AddUserExclude in (IEnumerable)ItemDataList.AdditionalObjects["EXCLUDE_USERS"])
                                {
                                    FolderReportUser.AddFolderReportUser(
                                            Installation.User,
                                            FolderReportItem,
                                            AddUserExclude,
                                            RuleUserScopeEnum.UserExclude
                                            );
                                }
                            }
                        }

                        using (TableFolderReportMonitoringFolder FolderReportMonitoringFolder = new TableFolderReportMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // Selected monitoring folders are linked with Folder scope; each table
                            // is disposed when its using block ends.
                            if (ItemDataList.AdditionalObjects.ContainsKey("SEL_FOLDERS"))
                            {
                                // add folders
                                foreach (IMonitoringFolder AddMonitoringFolder in (IEnumerable)ItemDataList.AdditionalObjects["SEL_FOLDERS"])
                                {
                                    FolderReportMonitoringFolder.AddFolderReportMonitoringFolder(
                                            Installation.User,
                                            FolderReportItem,
                                            AddMonitoringFolder,
                                            FolderReportMonitoringFolderScopeEnum.Folder
                                            );
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The error is shown before returning, so the user sees why the wizard stayed on
                // this page.
                frmException frmException = new frmException(Ex);
                frmException.ShowDialog();
                return this;
            }

            // Returning null tells the wizard there is no next step. A failed save returns this
            // step above instead, so the wizard stays open after the error.
            return null;
        }
    }
}
