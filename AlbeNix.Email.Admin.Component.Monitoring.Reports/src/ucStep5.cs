/*
 * Schedule step of the report wizard and property pages: it lets the user choose how often an
 * IFolderReport is generated (hourly, daily or weekly), a start and end time, a repeat count and
 * the weekdays. Init copies the report's schedule from ItemDataList.Object into the controls and
 * attaches a RangeClick handler to the host form's description control. ValidateData writes the
 * controls back into the same object and then checks them. GetPrevStep and GetNextStep detach that
 * handler and return the neighbouring step, so Init is expected to run before either of them.
 * Exceptions in these paths are shown in a frmException dialog instead of being thrown to the
 * caller.
 */
#region

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Fifth of six steps; the host form drives it through the ucBaseWizard overrides Init,
    /// ValidateData, GetPrevStep and GetNextStep, and all schedule data lives in the IFolderReport
    /// held by ItemDataList.Object.
    /// </summary>
    public class ucStep5 : ucBaseWizard
    {
        #region internal variables

        private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode1;
        private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode2;
        private Xceed.SmartUI.Controls.OptionList.CheckBoxNode checkBoxNode3;
        /// <summary>
        /// Its SelectedIndex is cast directly to and from FolderReportGenerateIntervalEnum, so the
        /// order in which the constructor adds the items is what both casts depend on.
        /// </summary>
        private Xceed.Editors.WinComboBox comboSendReport;
        private Xceed.Editors.WinButton btnSendReport;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinPanel winPanel4;
        private Xceed.Editors.WinPanel winPanel6;
        private System.Windows.Forms.Label lblSendReport;
        /// <summary>
        /// The mask is "99:99", and ValidateData treats RawText as four digits, hours then minutes,
        /// so "0830" means 08:30.
        /// </summary>
        private Xceed.Editors.WinTextBox txtStartTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblDaysOfWeek;
        private Xceed.Editors.WinPanel winPanel8;
        private System.Windows.Forms.Label lblRepeat;
        private System.Windows.Forms.Label lblRepeatInterval;
        /// <summary>
        /// Integer editor limited to two characters; txtEvery_Validating keeps its value within 1
        /// to 99.
        /// </summary>
        private Xceed.Editors.WinNumericTextBox txtEvery;
        private Xceed.Editors.WinPanel winPanel9;
        private Xceed.Editors.WinCheckBox chkMonday;
        private Xceed.Editors.WinCheckBox chkTuesday;
        private Xceed.Editors.WinCheckBox chkWednesday;
        private Xceed.Editors.WinCheckBox chkThursday;
        private Xceed.Editors.WinPanel winPanel10;
        private Xceed.Editors.WinCheckBox chkSunday;
        private Xceed.Editors.WinCheckBox chkSaturday;
        private Xceed.Editors.WinCheckBox chkFriday;
        private Xceed.Editors.WinPanel winPanel11;
        private Xceed.Editors.WinTextBox txtEndTime;
        private System.Windows.Forms.Label lblEndTime;
        /// <summary>
        /// Holds the end-time row; comboSendReport_SelectedIndexChanged enables it only for the
        /// hourly choice.
        /// </summary>
        private Xceed.Editors.WinPanel panelGenEnd;
        private Xceed.Editors.WinPanel panelInterval;
        private Xceed.Editors.WinPanel panelStart;
        private Xceed.Editors.WinPanel panelWeek;
        private Xceed.Editors.WinPanel panelRepeat;
        /// <summary>
        /// Never visible; only its image is used, handed back from Init as both the wizard and the
        /// properties image.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        private IContainer components;

        #endregion

        #region constructor

        /// <summary>
        /// Builds the controls, applies font and saved layout, then replaces the design-time texts
        /// with localized strings; any exception is shown in a dialog and the control is still
        /// created.
        /// </summary>
        public ucStep5()
        {
            try
            {
                //
                // This call is required by the Windows Form Designer.
                //
                InitializeComponent();
                //
                // update the font
                //
                FontUtils.UpdateFont(this);
                //
                // load the size and position of the window
                //
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                // Every visible caption is set from resources here, so the texts in
                // InitializeComponent are overwritten at run time.
                lblSendReport.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLSENDREPORT");
                // Items are added in the order hourly, daily, weekly, giving indices 0, 1 and 2;
                // the switch in comboSendReport_SelectedIndexChanged uses 1 and 2 for daily and
                // weekly.
                comboSendReport.Items.Add(
                    ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_HOURLY"));
                comboSendReport.Items.Add(
                    ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_DAILY"));
                comboSendReport.Items.Add(
                    ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_COMBOSENDREPORT_WEEKLY"));
                lblStartTime.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLSTARTTIME");
                lblRepeat.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLREPEATEVERY");
                // Starts with the hour unit, which matches the default branch of
                // comboSendReport_SelectedIndexChanged.
                lblRepeatInterval.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLREPEATINTERVAL_HOUR");
                lblEndTime.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLENDTIME");
                lblDaysOfWeek.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_LBLDAYSOFWEEK");
                chkMonday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_MON");
                chkTuesday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_TUE");
                chkWednesday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_WED");
                chkThursday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_THU");
                chkFriday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_FRI");
                chkSaturday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_SAT");
                chkSunday.Text = ResourceUtils.GetString(
                    "PP4_REPORTJOBS_WIZARD_STEP5_CHKDAYSOFWEEK_SUN");
                // align all labels
                FontUtils.EnsureControlWidth(lblRepeat);
                // lblRepeat is sized to its localized text first and its width is then copied to
                // the other row labels; because the labels dock left, this lines up the input
                // fields of all rows at the same x position. This must come after the texts are
                // set, or the width would be measured on the design-time text.
                this.lblSendReport.Width = this.lblRepeat.Width;
                this.lblStartTime.Width = this.lblRepeat.Width;
                this.lblEndTime.Width = this.lblRepeat.Width;
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        #endregion

        #region Dispose( bool disposing )

        /// <summary>
        /// Saves the control's size and position before the child components are disposed, and does
        /// so only on an explicit dispose; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    //
                    // save the size and position of the window
                    //
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        #endregion //Dispose( bool disposing )

        #region Init(...)

        /// <summary>
        /// The out values are all assigned before the try block, so each one is set even when the
        /// try body throws and the catch lets the method return normally.
        /// </summary>
        public override void Init(
            out string Title,
            out string TitleDesc,
            out string InformationText,
            out Image WizardImage,
            out Image PropertiesImage,
            out int StepIndex,
            out int StepCount,
            out bool EnableBack,
            out bool EnableNext)
        {
            // Reported as step 5 of 6 for the host's step display.
            StepIndex = 5;
            StepCount = 6;
            Title = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP5_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP5_TITLELDESC");
            InformationText = "";
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;
            EnableBack = true;
            EnableNext = true;

            // The handler is added on every Init call and removed in GetPrevStep and GetNextStep,
            // so each Init should be followed by exactly one of those to avoid a duplicate
            // subscription. PropertiesMode decides whether the host is a frmProperties or a
            // frmWizard.
            try
            {
                //
                // register the event handler
                //
                if (this.PropertiesMode)
                {
                    (this.FindForm() as frmProperties).ShowDescription = true;
                    (this.FindForm() as frmProperties).DescriptionControl.RangeClick +=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }
                else
                {
                    (this.FindForm() as frmWizard).ShowDescription = true;
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick +=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }

                //
                // if there is no generate interval flag available, add it
                //
                if (!this.ItemDataList.AdditionalObjects.ContainsKey("GEN_INTERVAL"))
                {
                    // Added with true only when the key is absent; a value already present is left
                    // unchanged.
                    this.ItemDataList.AdditionalObjects.Add("GEN_INTERVAL", true);
                }

                //
                // display all properties
                //
                comboSendReport.SelectedIndex =
                    (short) (this.ItemDataList.Object as IFolderReport).GenerateInterval;
                // The HourMinute string form is placed in the masked raw text; ValidateData later
                // passes that raw text back to the HourMinute constructor, so the two ends of this
                // round trip use the same text.
                this.txtStartTime.TextBoxArea.RawText =
                    (this.ItemDataList.Object as IFolderReport).GenerateTimeStart.ToString();
                this.txtEndTime.TextBoxArea.RawText =
                    (this.ItemDataList.Object as IFolderReport).GenerateTimeEnd.ToString();
                this.txtEvery.Value =
                    (this.ItemDataList.Object as IFolderReport).GenerateRepeat;
                this.chkMonday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Mon;
                this.chkTuesday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Tue;
                this.chkWednesday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Wed;
                this.chkThursday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Thu;
                this.chkFriday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Fri;
                this.chkSaturday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Sat;
                this.chkSunday.Checked =
                    (this.ItemDataList.Object as IFolderReport).GenerateDays.Sun;

                //
                // update the rule description
                //
                this.UpdateRuleDescription(
                    RuleDescriptionTypeEnum.ComponentsFolderReport, false);
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        #endregion //Init(...)

        #region ValidateData()

        /// <summary>
        /// Copies every control value into the report first and only then checks them, so the
        /// report object holds the edited values even when the method returns false. The checks run
        /// in this order: start time length, start hour, start minute, end time length, end hour,
        /// end minute, weekdays, and the first failure returns false. For example, start "2530" has
        /// length 4 but hour 25 &gt; 23, so it fails, and "0860" fails on minute 60 &gt; 59. The
        /// end time is checked even when daily or weekly has disabled its panel.
        /// </summary>
        public override bool ValidateData(
            bool ShowMessages)
        {
            //
            // update data
            //
            try
            {
                (this.ItemDataList.Object as IFolderReport).GenerateInterval
                    = (FolderReportGenerateIntervalEnum) comboSendReport.SelectedIndex;
                (this.ItemDataList.Object as IFolderReport).GenerateTimeStart
                    = new HourMinute(this.txtStartTime.TextBoxArea.RawText);
                (this.ItemDataList.Object as IFolderReport).GenerateTimeEnd
                    = new HourMinute(this.txtEndTime.TextBoxArea.RawText);
                (this.ItemDataList.Object as IFolderReport).GenerateRepeat
                    = Convert.ToInt16(this.txtEvery.Value);
                (this.ItemDataList.Object as IFolderReport).GenerateDays
                    = new Weekdays(
                        chkMonday.Checked,
                        chkTuesday.Checked,
                        chkWednesday.Checked,
                        chkThursday.Checked,
                        chkFriday.Checked,
                        chkSaturday.Checked,
                        chkSunday.Checked);

                //
                // validate start time
                //
                if (this.txtStartTime.TextBoxArea.RawText.Length != 4)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        // Messages are shown only when ShowMessages is true, so a caller can
                        // validate without any dialog and still get false.
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOTIMSPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                //
                // validate start times ranges...
                //
                if (Convert.ToInt32(this.txtStartTime.TextBoxArea.RawText.Substring(
                    0, 2)) > 23)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOTIMSPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                // Minutes are the last two raw digits; 00 to 59 pass.
                if (Convert.ToInt32(this.txtStartTime.TextBoxArea.RawText.Substring(
                    2, 2)) > 59)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOTIMSPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                //
                // validate end time
                //
                if (this.txtEndTime.TextBoxArea.RawText.Length != 4)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOENDTIMESPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                //
                // validate end times ranges...
                //
                if (Convert.ToInt32(this.txtEndTime.TextBoxArea.RawText.Substring(
                    0, 2)) > 23)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOENDTIMESPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                // Same minute range as the start time, checked on the end-time raw text.
                if (Convert.ToInt32(this.txtEndTime.TextBoxArea.RawText.Substring(
                    2, 2)) > 59)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOENDTIMESPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
                //
                // validate weekdays
                //
                if (!this.chkMonday.Checked
                    && !this.chkTuesday.Checked
                    && !this.chkWednesday.Checked
                    && !this.chkThursday.Checked
                    && !this.chkFriday.Checked
                    && !this.chkSaturday.Checked
                    && !this.chkSunday.Checked)
                {
                    //
                    // show message
                    //
                    if (ShowMessages)
                    {
                        // At least one weekday must be ticked, whatever interval is selected.
                        MessageBox.Show(this.FindForm(),
                                        ResourceUtils.GetString(
                                            "PP4_REPORTJOBS_WIZARD_STEP5_VALIDATION_NOWEEKDAYSPECIFIED"),
                                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                    }
                    //
                    // return ( validation failed )
                    //
                    return false;
                }
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                // After the dialog, control falls through to the final return, so an exception in
                // the try block results in true.
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
            //
            // return ( validation successfull )
            //
            return true;
        }

        #endregion //ValidateData()

        #region GetPrevStep()

        /// <summary>
        /// Detaches the description handler added in Init, then picks the step 4 page that matches
        /// the report type: IndividualReport leads to ucStep4_user and OverallReport to
        /// ucStep4_admin.
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                //
                // unregister the event handler
                //
                if (this.PropertiesMode)
                {
                    (this.FindForm() as frmProperties).DescriptionControl.RangeClick -=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }
                else
                {
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick -=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }

                //
                // init a object of the type
                //
                switch ((this.ItemDataList.Object as IFolderReport).Type)
                {
                    case FolderReportTypeEnum.IndividualReport:
                        return new ucStep4_user();
                    case FolderReportTypeEnum.OverallReport:
                        return new ucStep4_admin();
                }
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
            // Reached when the report type matches neither case or when the try block threw.
            return null;
        }

        #endregion //GetPrevStep()

        #region GetNextStep()

        /// <summary>
        /// Detaches the description handler added in Init and moves on to ucStep6, whatever the
        /// report type.
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                //
                // unregister the event handler
                //
                if (this.PropertiesMode)
                {
                    (this.FindForm() as frmProperties).DescriptionControl.RangeClick -=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }
                else
                {
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick -=
                     ComponentFolderReportDescriptionUtils.Description_RangeClick;
                }

                //
                // init a object of the type
                //
                return new ucStep6();
            }
                //
                // catch exception
                //
            catch (Exception ex)
            {
                var frmException = new frmException(ex);
                frmException.ShowDialog();
            }
            // Reached only after an exception inside the try block.
            return null;
        }

        #endregion //GetNextStep()

        #region comboSendReport_TextBoxArea_MouseDown

        /// <summary>
        /// The text area is read-only with a hidden caret, so a click anywhere on it opens or
        /// closes the list as if the drop-down button had been pressed.
        /// </summary>
        private void comboSendReport_TextBoxArea_MouseDown(
            object sender,
            System.Windows.Forms.MouseEventArgs e)
        {
            this.comboSendReport.DroppedDown = !this.comboSendReport.DroppedDown;
        }

        #endregion //comboSendReport_TextBoxArea_MouseDown

        #region comboSendReport_SelectedIndexChanged

        /// <summary>
        /// Index 1 (daily) and 2 (weekly) switch the unit label and disable the end-time row; any
        /// other index, including 0 (hourly) and -1 (no selection), uses the hour unit and enables
        /// it.
        /// </summary>
        private void comboSendReport_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            switch (comboSendReport.SelectedIndex)
            {
                case 1:
                    this.lblRepeatInterval.Text = ResourceUtils.GetString(
                        "PP4_REPORTJOBS_WIZARD_STEP5_LBLREPEATINTERVAL_DAY");
                    this.panelGenEnd.Enabled = false;
                    break;
                case 2:
                    this.lblRepeatInterval.Text = ResourceUtils.GetString(
                        "PP4_REPORTJOBS_WIZARD_STEP5_LBLREPEATINTERVAL_WEEK");
                    this.panelGenEnd.Enabled = false;
                    break;
                default:
                    this.lblRepeatInterval.Text = ResourceUtils.GetString(
                        "PP4_REPORTJOBS_WIZARD_STEP5_LBLREPEATINTERVAL_HOUR");
                    this.panelGenEnd.Enabled = true;
                    break;
            }
            //
            // update the rule description
            //
            if (!Loading)
            {
                this.UpdateRuleDescription(
                    RuleDescriptionTypeEnum.ComponentsFolderReport, false);
            }
        }

        #endregion //comboSendReport_SelectedIndexChanged

        #region txtEvery_TextBoxArea_KeyPress

        /// <summary>
        /// Blocks decimal separators and the minus sign so only whole, unsigned numbers can be
        /// typed; together with the two-character limit this allows at most 99.
        /// </summary>
        private void txtEvery_TextBoxArea_KeyPress(
            object sender,
            KeyPressEventArgs e)
        {
            //
            // prevent ',', '.' and '-'
            //
            if (e.KeyChar == ',' || e.KeyChar == '.' || e.KeyChar == '-')
            {
                e.Handled = true;
            }
        }

        #endregion //txtEvery_TextBoxArea_KeyPress

        /// <summary>
        /// Keeps txtEvery within 1 to 99; setting e.Cancel holds the focus in the field until the
        /// value is in range.
        /// </summary>
        private void txtEvery_Validating(
            object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                const int IntMin = 1;
                const int IntMax = 99;
                // An empty or non-numeric value throws on the cast; the catch then keeps the
                // focus in the field as well, without a message.
                if (((int) (sender as Xceed.Editors.WinNumericTextBox).Value) < IntMin
                    || ((int) (sender as Xceed.Editors.WinNumericTextBox).Value) > IntMax)
                {
                    // The message is shown only while the field is enabled, but an out-of-range
                    // value is still cancelled when it is disabled.
                    if ((sender as Xceed.Editors.WinNumericTextBox).Enabled)
                    {
                        MessageBox.Show(
                            this.FindForm(),
                            ResourceUtils.GetString(
                                "ALLFORMS_NUMERICVALUEINVALID",
                                IntMin.ToString(),
                                IntMax.ToString()),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                    e.Cancel = true;
                }
            }
            catch
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the layout as full-width rows docked to the top: each row is 20 pixels high with
        /// a 4-pixel spacer panel below it, which places the rows at y 0, 24, 48 and 72 and the
        /// weekday block at 96. Top-docked controls added later are laid out first, so the form
        /// adds the rows in reverse, with panelInterval added last so that it ends up at the top.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep5));
            this.checkBoxNode1 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode();
            this.checkBoxNode2 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode();
            this.checkBoxNode3 = new Xceed.SmartUI.Controls.OptionList.CheckBoxNode();
            this.lblSendReport = new System.Windows.Forms.Label();
            this.panelInterval = new Xceed.Editors.WinPanel();
            this.comboSendReport = new Xceed.Editors.WinComboBox();
            this.btnSendReport = new Xceed.Editors.WinButton();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panelStart = new Xceed.Editors.WinPanel();
            this.txtStartTime = new Xceed.Editors.WinTextBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.panelWeek = new Xceed.Editors.WinPanel();
            this.winPanel10 = new Xceed.Editors.WinPanel();
            this.chkSunday = new Xceed.Editors.WinCheckBox();
            this.chkSaturday = new Xceed.Editors.WinCheckBox();
            this.winPanel9 = new Xceed.Editors.WinPanel();
            this.chkFriday = new Xceed.Editors.WinCheckBox();
            this.chkThursday = new Xceed.Editors.WinCheckBox();
            this.chkWednesday = new Xceed.Editors.WinCheckBox();
            this.chkTuesday = new Xceed.Editors.WinCheckBox();
            this.chkMonday = new Xceed.Editors.WinCheckBox();
            this.lblDaysOfWeek = new System.Windows.Forms.Label();
            this.winPanel6 = new Xceed.Editors.WinPanel();
            this.panelRepeat = new Xceed.Editors.WinPanel();
            this.lblRepeatInterval = new System.Windows.Forms.Label();
            this.winPanel8 = new Xceed.Editors.WinPanel();
            this.txtEvery = new Xceed.Editors.WinNumericTextBox();
            this.lblRepeat = new System.Windows.Forms.Label();
            this.winPanel11 = new Xceed.Editors.WinPanel();
            this.panelGenEnd = new Xceed.Editors.WinPanel();
            this.txtEndTime = new Xceed.Editors.WinTextBox();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboSendReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSendReport.DropDownControl)).BeginInit();
            this.comboSendReport.SuspendLayout();
            this.panelStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime)).BeginInit();
            this.panelWeek.SuspendLayout();
            this.winPanel10.SuspendLayout();
            this.winPanel9.SuspendLayout();
            this.panelRepeat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEvery)).BeginInit();
            this.panelGenEnd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxNode1
            // 
            this.checkBoxNode1.Name = "checkBoxNode1";
            this.checkBoxNode1.Tag = null;
            this.checkBoxNode1.Text = "checkBoxNode1";
            // 
            // checkBoxNode2
            // 
            this.checkBoxNode2.Name = "checkBoxNode2";
            this.checkBoxNode2.Tag = null;
            this.checkBoxNode2.Text = "checkBoxNode2";
            // 
            // checkBoxNode3
            // 
            this.checkBoxNode3.Name = "checkBoxNode3";
            this.checkBoxNode3.Tag = null;
            this.checkBoxNode3.Text = "checkBoxNode3";
            // 
            // lblSendReport
            // 
            this.lblSendReport.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSendReport.Location = new System.Drawing.Point(0, 0);
            this.lblSendReport.Name = "lblSendReport";
            this.lblSendReport.Size = new System.Drawing.Size(100, 20);
            this.lblSendReport.TabIndex = 21;
            this.lblSendReport.Text = "Send report:";
            this.lblSendReport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelInterval
            // 
            this.panelInterval.Controls.Add(this.comboSendReport);
            this.panelInterval.Controls.Add(this.lblSendReport);
            this.panelInterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInterval.Location = new System.Drawing.Point(0, 0);
            this.panelInterval.Name = "panelInterval";
            this.panelInterval.Size = new System.Drawing.Size(520, 20);
            this.panelInterval.TabIndex = 0;
            this.panelInterval.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // comboSendReport
            // 
            this.comboSendReport.AllowFreeText = false;
            this.comboSendReport.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                                                                                     new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, true)});
            this.comboSendReport.Controls.Add(this.comboSendReport.TextBoxArea);
            this.comboSendReport.Controls.Add(this.btnSendReport);
            this.comboSendReport.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboSendReport.DropDownButton = this.btnSendReport;
            this.comboSendReport.DropDownControl.Size = new System.Drawing.Size(138, 48);
            this.comboSendReport.DropDownControl.TabIndex = 0;
            this.comboSendReport.DropDownResizable = false;
            this.comboSendReport.Location = new System.Drawing.Point(100, 0);
            this.comboSendReport.Name = "comboSendReport";
            this.comboSendReport.Size = new System.Drawing.Size(140, 20);
            this.comboSendReport.TabIndex = 22;
            this.comboSendReport.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboSendReport.TextBoxArea.HideCaret = true;
            this.comboSendReport.TextBoxArea.Name = "";
            this.comboSendReport.TextBoxArea.ReadOnly = true;
            this.comboSendReport.TextBoxArea.SelectOnFocus = true;
            this.comboSendReport.TextBoxArea.TabIndex = 0;
            this.comboSendReport.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboSendReport_TextBoxArea_MouseDown);
            this.comboSendReport.SelectedIndexChanged += new System.EventHandler(this.comboSendReport_SelectedIndexChanged);
            // 
            // btnSendReport
            // 
            this.btnSendReport.BackColor = System.Drawing.SystemColors.Control;
            this.btnSendReport.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.CurrentTheme, Xceed.Editors.ButtonImageType.ComboBoxDropDown);
            this.btnSendReport.CanSelect = false;
            this.btnSendReport.CausesValidation = false;
            this.btnSendReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSendReport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSendReport.Location = new System.Drawing.Point(122, 0);
            this.btnSendReport.Name = "btnSendReport";
            this.btnSendReport.Size = new System.Drawing.Size(16, 18);
            this.btnSendReport.TabIndex = 1;
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 20);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(520, 4);
            this.winPanel2.TabIndex = 23;
            // 
            // panelStart
            // 
            this.panelStart.Controls.Add(this.txtStartTime);
            this.panelStart.Controls.Add(this.lblStartTime);
            this.panelStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStart.Location = new System.Drawing.Point(0, 24);
            this.panelStart.Name = "panelStart";
            this.panelStart.Size = new System.Drawing.Size(520, 20);
            this.panelStart.TabIndex = 1;
            this.panelStart.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtStartTime
            // 
            this.txtStartTime.Controls.Add(this.txtStartTime.TextBoxArea);
            this.txtStartTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtStartTime.DropDownButton = null;
            this.txtStartTime.Location = new System.Drawing.Point(100, 0);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Size = new System.Drawing.Size(48, 20);
            this.txtStartTime.TabIndex = 25;
            this.txtStartTime.TextBoxArea.Mask = "99:99";
            this.txtStartTime.TextBoxArea.Name = "";
            this.txtStartTime.TextBoxArea.SelectOnFocus = true;
            this.txtStartTime.TextBoxArea.TabIndex = 0;
            // 
            // lblStartTime
            // 
            this.lblStartTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStartTime.Location = new System.Drawing.Point(0, 0);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(100, 20);
            this.lblStartTime.TabIndex = 21;
            this.lblStartTime.Text = "Start time:";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 44);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(520, 4);
            this.winPanel4.TabIndex = 25;
            // 
            // panelWeek
            // 
            this.panelWeek.Controls.Add(this.winPanel10);
            this.panelWeek.Controls.Add(this.winPanel9);
            this.panelWeek.Controls.Add(this.lblDaysOfWeek);
            this.panelWeek.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWeek.Location = new System.Drawing.Point(0, 96);
            this.panelWeek.Name = "panelWeek";
            this.panelWeek.Size = new System.Drawing.Size(520, 138);
            this.panelWeek.TabIndex = 4;
            this.panelWeek.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel10
            // 
            this.winPanel10.Controls.Add(this.chkSunday);
            this.winPanel10.Controls.Add(this.chkSaturday);
            this.winPanel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel10.Location = new System.Drawing.Point(124, 20);
            this.winPanel10.Name = "winPanel10";
            this.winPanel10.Size = new System.Drawing.Size(124, 118);
            this.winPanel10.TabIndex = 24;
            // 
            // chkSunday
            // 
            this.chkSunday.Checked = false;
            this.chkSunday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSunday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSunday.Location = new System.Drawing.Point(0, 20);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(124, 20);
            this.chkSunday.TabIndex = 2;
            this.chkSunday.Text = "sun";
            // 
            // chkSaturday
            // 
            this.chkSaturday.Checked = false;
            this.chkSaturday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSaturday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkSaturday.Location = new System.Drawing.Point(0, 0);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(124, 20);
            this.chkSaturday.TabIndex = 1;
            this.chkSaturday.Text = "sat";
            // 
            // winPanel9
            // 
            this.winPanel9.Controls.Add(this.chkFriday);
            this.winPanel9.Controls.Add(this.chkThursday);
            this.winPanel9.Controls.Add(this.chkWednesday);
            this.winPanel9.Controls.Add(this.chkTuesday);
            this.winPanel9.Controls.Add(this.chkMonday);
            this.winPanel9.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel9.Location = new System.Drawing.Point(0, 20);
            this.winPanel9.Name = "winPanel9";
            this.winPanel9.Size = new System.Drawing.Size(124, 118);
            this.winPanel9.TabIndex = 23;
            // 
            // chkFriday
            // 
            this.chkFriday.Checked = false;
            this.chkFriday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkFriday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkFriday.Location = new System.Drawing.Point(0, 80);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(124, 20);
            this.chkFriday.TabIndex = 4;
            this.chkFriday.Text = "fri";
            // 
            // chkThursday
            // 
            this.chkThursday.Checked = false;
            this.chkThursday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkThursday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkThursday.Location = new System.Drawing.Point(0, 60);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(124, 20);
            this.chkThursday.TabIndex = 3;
            this.chkThursday.Text = "thu";
            // 
            // chkWednesday
            // 
            this.chkWednesday.Checked = false;
            this.chkWednesday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkWednesday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkWednesday.Location = new System.Drawing.Point(0, 40);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(124, 20);
            this.chkWednesday.TabIndex = 2;
            this.chkWednesday.Text = "wed";
            // 
            // chkTuesday
            // 
            this.chkTuesday.Checked = false;
            this.chkTuesday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkTuesday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkTuesday.Location = new System.Drawing.Point(0, 20);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(124, 20);
            this.chkTuesday.TabIndex = 1;
            this.chkTuesday.Text = "tue";
            // 
            // chkMonday
            // 
            this.chkMonday.Checked = false;
            this.chkMonday.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkMonday.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkMonday.Location = new System.Drawing.Point(0, 0);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(124, 20);
            this.chkMonday.TabIndex = 0;
            this.chkMonday.Text = "mon";
            // 
            // lblDaysOfWeek
            // 
            this.lblDaysOfWeek.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDaysOfWeek.Location = new System.Drawing.Point(0, 0);
            this.lblDaysOfWeek.Name = "lblDaysOfWeek";
            this.lblDaysOfWeek.Size = new System.Drawing.Size(520, 20);
            this.lblDaysOfWeek.TabIndex = 22;
            this.lblDaysOfWeek.Text = "Select the day(s) of the week:";
            this.lblDaysOfWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel6
            // 
            this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel6.Location = new System.Drawing.Point(0, 68);
            this.winPanel6.Name = "winPanel6";
            this.winPanel6.Size = new System.Drawing.Size(520, 4);
            this.winPanel6.TabIndex = 27;
            // 
            // panelRepeat
            // 
            this.panelRepeat.Controls.Add(this.lblRepeatInterval);
            this.panelRepeat.Controls.Add(this.winPanel8);
            this.panelRepeat.Controls.Add(this.txtEvery);
            this.panelRepeat.Controls.Add(this.lblRepeat);
            this.panelRepeat.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelRepeat.Location = new System.Drawing.Point(0, 48);
            this.panelRepeat.Name = "panelRepeat";
            this.panelRepeat.Size = new System.Drawing.Size(520, 20);
            this.panelRepeat.TabIndex = 2;
            this.panelRepeat.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // lblRepeatInterval
            // 
            this.lblRepeatInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRepeatInterval.Location = new System.Drawing.Point(132, 0);
            this.lblRepeatInterval.Name = "lblRepeatInterval";
            this.lblRepeatInterval.Size = new System.Drawing.Size(100, 20);
            this.lblRepeatInterval.TabIndex = 26;
            this.lblRepeatInterval.Text = "hour(s)";
            this.lblRepeatInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel8
            // 
            this.winPanel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel8.Location = new System.Drawing.Point(128, 0);
            this.winPanel8.Name = "winPanel8";
            this.winPanel8.Size = new System.Drawing.Size(4, 20);
            this.winPanel8.TabIndex = 27;
            // 
            // txtEvery
            // 
            this.txtEvery.AllowDropDown = false;
            this.txtEvery.Controls.Add(this.txtEvery.TextBoxArea);
            this.txtEvery.DataType = typeof(int);
            this.txtEvery.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtEvery.DropDownButton = null;
            this.txtEvery.DropDownControl.CausesValidation = false;
            this.txtEvery.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.txtEvery.DropDownControl.TabIndex = 0;
            this.txtEvery.Location = new System.Drawing.Point(100, 0);
            this.txtEvery.Name = "txtEvery";
            this.txtEvery.Size = new System.Drawing.Size(28, 20);
            this.txtEvery.TabIndex = 24;
            this.txtEvery.TextBoxArea.MaxLength = 2;
            this.txtEvery.TextBoxArea.Name = "";
            this.txtEvery.TextBoxArea.SelectOnFocus = true;
            this.txtEvery.TextBoxArea.TabIndex = 0;
            this.txtEvery.TextBoxArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEvery.TextBoxArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEvery_TextBoxArea_KeyPress);
            this.txtEvery.Validating += new System.ComponentModel.CancelEventHandler(this.txtEvery_Validating);
            // 
            // lblRepeat
            // 
            this.lblRepeat.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRepeat.Location = new System.Drawing.Point(0, 0);
            this.lblRepeat.Name = "lblRepeat";
            this.lblRepeat.Size = new System.Drawing.Size(100, 20);
            this.lblRepeat.TabIndex = 21;
            this.lblRepeat.Text = "Repeat every:";
            this.lblRepeat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel11
            // 
            this.winPanel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel11.Location = new System.Drawing.Point(0, 92);
            this.winPanel11.Name = "winPanel11";
            this.winPanel11.Size = new System.Drawing.Size(520, 4);
            this.winPanel11.TabIndex = 28;
            // 
            // panelGenEnd
            // 
            this.panelGenEnd.Controls.Add(this.txtEndTime);
            this.panelGenEnd.Controls.Add(this.lblEndTime);
            this.panelGenEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGenEnd.Location = new System.Drawing.Point(0, 72);
            this.panelGenEnd.Name = "panelGenEnd";
            this.panelGenEnd.Size = new System.Drawing.Size(520, 20);
            this.panelGenEnd.TabIndex = 3;
            this.panelGenEnd.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtEndTime
            // 
            this.txtEndTime.Controls.Add(this.txtEndTime.TextBoxArea);
            this.txtEndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtEndTime.DropDownButton = null;
            this.txtEndTime.Location = new System.Drawing.Point(100, 0);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Size = new System.Drawing.Size(48, 20);
            this.txtEndTime.TabIndex = 25;
            this.txtEndTime.TextBoxArea.Mask = "99:99";
            this.txtEndTime.TextBoxArea.Name = "";
            this.txtEndTime.TextBoxArea.SelectOnFocus = true;
            this.txtEndTime.TextBoxArea.TabIndex = 0;
            // 
            // lblEndTime
            // 
            this.lblEndTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblEndTime.Location = new System.Drawing.Point(0, 0);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(100, 20);
            this.lblEndTime.TabIndex = 21;
            this.lblEndTime.Text = "End time:";
            this.lblEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(246, 108);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 29;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep5
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelWeek);
            this.Controls.Add(this.winPanel11);
            this.Controls.Add(this.panelGenEnd);
            this.Controls.Add(this.winPanel6);
            this.Controls.Add(this.panelRepeat);
            this.Controls.Add(this.winPanel4);
            this.Controls.Add(this.panelStart);
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.panelInterval);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStep5";
            this.Size = new System.Drawing.Size(520, 248);
            this.panelInterval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboSendReport.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSendReport)).EndInit();
            this.comboSendReport.ResumeLayout(false);
            this.panelStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime)).EndInit();
            this.panelWeek.ResumeLayout(false);
            this.winPanel10.ResumeLayout(false);
            this.winPanel9.ResumeLayout(false);
            this.panelRepeat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEvery)).EndInit();
            this.panelGenEnd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
