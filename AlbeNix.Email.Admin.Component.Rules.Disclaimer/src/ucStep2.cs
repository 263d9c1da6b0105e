/*
 * Wizard page that sets which mail directions a rule covers: all traffic, or only a chosen mix of
 * internally or externally sent and received mail. Init reads the rule's Direction flags from
 * ItemDataList.Object into four check boxes and picks a radio button. ValidateData writes the
 * choice back as RuleDirectionEnum flags joined with a bitwise OR, and rejects an "only" choice
 * with nothing ticked. Any radio or check box change refreshes the rule description unless Loading
 * is set. Outside PropertiesMode, Init subscribes to the wizard form's description RangeClick and
 * Leaving unsubscribes, so the two calls come in pairs.
 */
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.UI;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Relies on the inherited ItemDataList, PropertiesMode, Loading and UpdateRuleDescription,
    /// none of which is declared in this class.
    /// </summary>
    public class ucStep2 : ucBaseWizard
    {
        private IContainer components;
        private Panel panelClient;
        private Splitter splitter;
        private Panel panelTraffic;
        private Panel panelTrafficDetails;
        private RadioButton radioAll;
        private RadioButton radioOnly;
        /// <summary>
        /// Holds the four direction check boxes; the radio handlers enable it only while radioOnly
        /// is checked.
        /// </summary>
        private Panel panelOnly;
        /// <summary>
        /// Empty strip docked left, 16 pixels wide, that indents the check boxes under the radio
        /// buttons.
        /// </summary>
        private Panel panel1;
        private WinCheckBox chkIntSent;
        private WinCheckBox chkIntRec;
        private WinCheckBox chkExtRec;
        /// <summary>
        /// Never shown; it only supplies the image that Init returns as WizardImage and
        /// PropertiesImage.
        /// </summary>
        private PictureBox picCaption;
        private WinCheckBox chkExtSent;

        public ucStep2()
        {
            try
            {
                InitializeComponent();

                // Load custom resources
                FontUtils.UpdateFont(this);
                // Sizes are loaded per executing assembly here and saved back in Dispose.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // Localize strings
                radioAll.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_RADIOALL");
                radioOnly.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_RADIOONLY");

                chkIntSent.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_CHKINTSENT");
                chkIntRec.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_CHKINTREC");
                chkExtSent.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_CHKEXTSENT");
                chkExtRec.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_CHKEXTREC");
            }
            catch(Exception ex)
            {
                // A failure here is reported in a dialog, and the control is still created,
                // possibly with its designer texts.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Layout is saved only on an explicit dispose, not when called with disposing
                // false.
                if(disposing)
                {
                    // Save layout information
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if(components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);

            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// Initialize wizard steip
        /// </summary>
        public override void Init(out string Title,
            out string TitleDesc,
            out string InformationText,
            out Image WizardImage,
            out Image PropertiesImage,
            out int StepIndex,
            out int StepCount,
            out bool EnableBack,
            out bool EnableNext)
        {
            // Set out parameters
            StepIndex = 3;
            // The out values are set before the try block because C# requires every out parameter
            // to be assigned on all paths, including the one through the catch.
            StepCount = 8;
            Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_TITLEDESC");
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = true;
            EnableNext = true;

            try
            {
                if(!PropertiesMode)
                {
                    (FindForm() as frmWizard).ShowDescription = true;
                    (FindForm() as frmWizard).DescriptionControl.RangeClick += new global::QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
                }

                // Direction
                chkIntSent.Checked = ((int)((IRule)ItemDataList.Object).Direction & (int)RuleDirectionEnum.IntSent) > 0;
                chkIntRec.Checked = ((int)((IRule)ItemDataList.Object).Direction & (int)RuleDirectionEnum.IntReceived) > 0;
                chkExtSent.Checked = ((int)((IRule)ItemDataList.Object).Direction & (int)RuleDirectionEnum.ExtSent) > 0;
                chkExtRec.Checked = ((int)((IRule)ItemDataList.Object).Direction & (int)RuleDirectionEnum.ExtReceived) > 0;
                // All four flags set picks radioAll; any other mask picks radioOnly, even zero.
                // For example, IntSent plus ExtReceived ticks two boxes and selects radioOnly.
                // Setting Checked raises the change handlers, which refresh the description unless
                // Loading is set.
                if(chkIntSent.Checked && chkIntRec.Checked && chkExtSent.Checked && chkExtRec.Checked)
                {
                    radioAll.Checked = true;
                }
                else
                {
                    radioOnly.Checked = true;
                }

                // Refreshes the description once more so it matches the loaded state even if
                // Loading suppressed the handlers.
                UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }

        }

        /// <summary>
        /// Validate data
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                ((IRule)ItemDataList.Object).Direction = 0;
                // Direction was just cleared to zero, so the flags are rebuilt from scratch;
                // radioAll sets all four whatever the boxes show.
                if(radioAll.Checked || chkIntSent.Checked) ((IRule)ItemDataList.Object).Direction |= RuleDirectionEnum.IntSent;
                if(radioAll.Checked || chkIntRec.Checked) ((IRule)ItemDataList.Object).Direction |= RuleDirectionEnum.IntReceived;
                if(radioAll.Checked || chkExtSent.Checked) ((IRule)ItemDataList.Object).Direction |= RuleDirectionEnum.ExtSent;
                if(radioAll.Checked || chkExtRec.Checked) ((IRule)ItemDataList.Object).Direction |= RuleDirectionEnum.ExtReceived;
                // Direction is written before this check, so an empty "only" choice leaves
                // Direction at zero on the rule even though false is returned.
                if(radioOnly.Checked && (!chkIntSent.Checked && !chkIntRec.Checked && !chkExtSent.Checked && !chkExtRec.Checked))
                {
                    if(ShowMessages)
                    {
                        MessageBox.Show(FindForm(),
                            ResourceUtils.GetString("PP4_RULES_WIZARD_STEP3_VALIDATION_NOTRAFFICSELECTED"),
                            ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    return false;
                }
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            // Reached after valid input and also after any caught exception, so both return true.
            return true;
        }

        /// <summary>
        /// Get next step
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Each call builds a fresh step, so no state is carried in this class between
                // visits.
                return new ucStep3();
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Removing a new delegate to the same static method still detaches the one added in Init,
        /// because delegate removal matches by target and method.
        /// </summary>
        public override void Leaving()
        {
            if(!PropertiesMode)
            {
                (FindForm() as frmWizard).DescriptionControl.RangeClick -= new global::QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
            }
        }

        /// <summary>
        /// Get previous step
        /// </summary>
        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                // Like GetNextStep, this returns a new instance on every call.
                return new ucStep1();
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Shared CheckedChanged handler for all four direction check boxes.
        /// </summary>
        private void AnyTrafficCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(!Loading) UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
            }
            catch(Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void radioAll_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the selection raises this handler and radioOnly_CheckedChanged, one for
            // the box being unchecked and one for the box being checked, so the description may
            // refresh twice.
            panelOnly.Enabled = radioOnly.Checked;
            if(!Loading) UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
        }

        private void radioOnly_CheckedChanged(object sender, EventArgs e)
        {
            panelOnly.Enabled = radioOnly.Checked;
            if(!Loading) UpdateRuleDescription(RuleDescriptionTypeEnum.Full, false);
        }

        /// <summary>
        /// Top-docked children are added in reverse of their visual order, since WinForms docks the
        /// last-added control first; so radioAll sits above radioOnly, and chkIntSent heads the
        /// check box list.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(ucStep2));
            panelClient = new Panel();
            panelTraffic = new Panel();
            panelTrafficDetails = new Panel();
            panelOnly = new Panel();
            chkExtRec = new WinCheckBox();
            chkExtSent = new WinCheckBox();
            chkIntRec = new WinCheckBox();
            chkIntSent = new WinCheckBox();
            panel1 = new Panel();
            radioOnly = new RadioButton();
            radioAll = new RadioButton();
            splitter = new Splitter();
            picCaption = new PictureBox();
            panelClient.SuspendLayout();
            panelTraffic.SuspendLayout();
            panelTrafficDetails.SuspendLayout();
            panelOnly.SuspendLayout();
            SuspendLayout();
            //
            // panelClient
            //
            panelClient.Controls.Add(panelTraffic);
            panelClient.Dock = DockStyle.Fill;
            panelClient.Location = new Point(0, 0);
            panelClient.Name = "panelClient";
            panelClient.Size = new Size(612, 260);
            panelClient.TabIndex = 0;
            //
            // panelTraffic
            //
            panelTraffic.Controls.Add(panelTrafficDetails);
            panelTraffic.Dock = DockStyle.Left;
            panelTraffic.Location = new Point(0, 0);
            panelTraffic.Name = "panelTraffic";
            panelTraffic.Size = new Size(292, 260);
            panelTraffic.TabIndex = 1;
            //
            // panelTrafficDetails
            //
            panelTrafficDetails.Controls.Add(picCaption);
            panelTrafficDetails.Controls.Add(panelOnly);
            panelTrafficDetails.Controls.Add(radioOnly);
            panelTrafficDetails.Controls.Add(radioAll);
            panelTrafficDetails.Dock = DockStyle.Fill;
            panelTrafficDetails.Location = new Point(0, 0);
            panelTrafficDetails.Name = "panelTrafficDetails";
            panelTrafficDetails.Size = new Size(292, 260);
            panelTrafficDetails.TabIndex = 2;
            //
            // panelOnly
            //
            panelOnly.Controls.Add(chkExtRec);
            panelOnly.Controls.Add(chkExtSent);
            panelOnly.Controls.Add(chkIntRec);
            panelOnly.Controls.Add(chkIntSent);
            panelOnly.Controls.Add(panel1);
            panelOnly.Dock = DockStyle.Top;
            panelOnly.Location = new Point(0, 40);
            panelOnly.Name = "panelOnly";
            panelOnly.Size = new Size(292, 88);
            panelOnly.TabIndex = 2;
            //
            // chkExtRec
            //
            chkExtRec.Checked = false;
            chkExtRec.CheckState = CheckState.Unchecked;
            chkExtRec.Dock = DockStyle.Top;
            chkExtRec.Location = new Point(16, 60);
            chkExtRec.Name = "chkExtRec";
            chkExtRec.Size = new Size(276, 20);
            chkExtRec.TabIndex = 8;
            chkExtRec.Text = "externally received";
            chkExtRec.UIStyle = (UIStyle)2;
            chkExtRec.CheckedChanged += new EventHandler(AnyTrafficCheckbox_CheckedChanged);
            //
            // chkExtSent
            //
            chkExtSent.Checked = false;
            chkExtSent.CheckState = CheckState.Unchecked;
            chkExtSent.Dock = DockStyle.Top;
            chkExtSent.Location = new Point(16, 40);
            chkExtSent.Name = "chkExtSent";
            chkExtSent.Size = new Size(276, 20);
            chkExtSent.TabIndex = 7;
            chkExtSent.Text = "externally sent";
            chkExtSent.UIStyle = (UIStyle)2;
            chkExtSent.CheckedChanged += new EventHandler(AnyTrafficCheckbox_CheckedChanged);
            //
            // chkIntRec
            //
            chkIntRec.Checked = false;
            chkIntRec.CheckState = CheckState.Unchecked;
            chkIntRec.Dock = DockStyle.Top;
            chkIntRec.Location = new Point(16, 20);
            chkIntRec.Name = "chkIntRec";
            chkIntRec.Size = new Size(276, 20);
            chkIntRec.TabIndex = 6;
            chkIntRec.Text = "internally received";
            chkIntRec.UIStyle = (UIStyle)2;
            chkIntRec.CheckedChanged += new EventHandler(AnyTrafficCheckbox_CheckedChanged);
            //
            // chkIntSent
            //
            chkIntSent.Checked = false;
            chkIntSent.CheckState = CheckState.Unchecked;
            chkIntSent.Dock = DockStyle.Top;
            chkIntSent.Location = new Point(16, 0);
            chkIntSent.Name = "chkIntSent";
            chkIntSent.Size = new Size(276, 20);
            chkIntSent.TabIndex = 5;
            chkIntSent.Text = "internally sent";
            chkIntSent.UIStyle = (UIStyle)2;
            chkIntSent.CheckedChanged += new EventHandler(AnyTrafficCheckbox_CheckedChanged);
            //
            // panel1
            //
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(16, 88);
            panel1.TabIndex = 0;
            //
            // radioOnly
            //
            radioOnly.Dock = DockStyle.Top;
            radioOnly.FlatStyle = FlatStyle.Flat;
            radioOnly.Location = new Point(0, 20);
            radioOnly.Name = "radioOnly";
            radioOnly.Size = new Size(292, 20);
            radioOnly.TabIndex = 1;
            radioOnly.Text = "ONLY";
            radioOnly.CheckedChanged += new EventHandler(radioOnly_CheckedChanged);
            //
            // radioAll
            //
            radioAll.Dock = DockStyle.Top;
            radioAll.FlatStyle = FlatStyle.Flat;
            radioAll.Location = new Point(0, 0);
            radioAll.Name = "radioAll";
            radioAll.Size = new Size(292, 20);
            radioAll.TabIndex = 0;
            radioAll.Text = "ALL";
            radioAll.CheckedChanged += new EventHandler(radioAll_CheckedChanged);
            //
            // splitter
            //
            splitter.Dock = DockStyle.Bottom;
            splitter.Location = new Point(0, 260);
            splitter.Name = "splitter";
            splitter.Size = new Size(612, 4);
            splitter.TabIndex = 59;
            splitter.TabStop = false;
            //
            // picCaption
            //
            picCaption.Image = (Image)resources.GetObject("picCaption.Image");
            picCaption.Location = new Point(64, 168);
            picCaption.Name = "picCaption";
            picCaption.Size = new Size(28, 32);
            picCaption.TabIndex = 8;
            picCaption.TabStop = false;
            picCaption.Visible = false;
            //
            // ucStep2
            //
            BackColor = SystemColors.Window;
            Controls.Add(panelClient);
            Controls.Add(splitter);
            Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ucStep2";
            Size = new Size(612, 264);
            panelClient.ResumeLayout(false);
            panelTraffic.ResumeLayout(false);
            panelTrafficDetails.ResumeLayout(false);
            panelOnly.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
