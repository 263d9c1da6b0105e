/*
 * Runs the first step of a user import wizard, where the user picks one of three import paths (AD,
 * Notes or manual) shown as radio buttons with description labels whose texts come from resource
 * strings. The wizard host is expected to call Init first: it ensures ItemDataList.Object holds an
 * IUserSelection, hides the Notes choice for some editions and preselects a radio from the stored
 * path type. ValidateData then writes the chosen path type back onto that shared selection object.
 * GetNextStep turns the same radio state into the matching step-two control. Each method catches
 * its own exceptions and shows them in an exception dialog instead of passing them on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucImportStep1 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
    {
        /// <summary>
        /// Twelve-pixel left spacer that indents lblAD under radioAD; panel2 and panel4 do the same
        /// for the Notes and manual labels.
        /// </summary>
        private System.Windows.Forms.Panel panelTagDescLeft;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the Notes description and its spacer, so hiding it in Init removes the whole Notes
        /// description along with radioNotes.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radioAD;
        private System.Windows.Forms.Label lblAD;
        private System.Windows.Forms.RadioButton radioNotes;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.RadioButton radioManual;
        private System.Windows.Forms.Panel panelManual;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblManual;
        /// <summary>
        /// Never shown; picCaption and picConfig only carry the images Init hands to the wizard
        /// window.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.PictureBox picConfig;
        private System.Windows.Forms.Panel panelAttachDesc;

        public ucImportStep1()
            : base()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a stored control size; Dispose saves it again through SaveControlSize,
                // so the two calls form a pair.
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // Caption
                radioAD.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_RADIOAD");
                lblAD.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_LBLAD");
                radioNotes.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_RADIONOTES");
                lblNotes.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_LBLNOTES");
                radioManual.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_RADIOMANUAL");
                lblManual.Text = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_LBLMANUAL");
            }
            catch (Exception ex)
            {
                // A failure here is only reported, so the control can still be used with some
                // captions left at their designer texts.
                QuariTo.AlbeNix.Email.Admin.Common.frmException exForm = new Common.frmException(ex);
                exForm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved only on explicit disposal (disposing true), not when
                    // called from a finalizer.
                    QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exForm = new Common.frmException(ex);
                exForm.ShowDialog();
            }
        }

        /// <summary>
        /// This methode must be overriden when an activity is displayed in the wizard window. It supplys the caption information.
        /// </summary>
        /// <param name="Title">Title of the dialog form.</param>
        /// <param name="TitleDesc">Title description of the dialog form.</param>
        /// <param name="InformationText">Information text of the dialog form.</param>
        /// <param name="WizardImage">Image of the dialog form.</param>
        /// <param name="PropertiesImage">Image of the properties form.</param>
        /// <param name="StepIndex">Zero based index of the dialog step.</param>
        /// <param name="StepCount">Count of the dialog steps.</param>
        /// <param name="EnableBack">Defines if the back button should be enabled.</param>
        /// <param name="EnableNext">Defines if the next button should be enabled.</param>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage,
                                  out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // In the configuration wizard the step is reported as index -1 of 0 with the config
            // image; otherwise it is step 1 of 2.
            if (ItemDataList.AdditionalInformation.Equals("CONFIG_WIZARD"))
            {
                StepIndex = -1;
                StepCount = 0;
                WizardImage = picConfig.Image;
            }
            else
            {
                StepIndex = 1;
                StepCount = 2;
                WizardImage = picCaption.Image;
            }
            Title = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_TITLEDESC");
            InformationText = "";
            PropertiesImage = picCaption.Image;
            EnableBack = false;
            EnableNext = true;
            try
            {
                // A new selection gets a fresh Guid, User type, Included scope and path type
                // Undefined, stamped with the current user and time. Undefined matches no case in
                // the switch below, so a new selection starts with no radio checked.
                if (ItemDataList.Object == null)
                {
                    ItemDataList.Object = new TableUserSelection.UserSelection(
                        Installation, -1, UserSelectionTypeEnum.User, UserSelectionScopeEnum.Included, Guid.NewGuid(), null,
                        UserPathTypeEnum.Undefined, null, null, null, true,
                        new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now)
                        );
                }
                // For these four editions the Notes radio and its description are hidden; any
                // other edition keeps all three choices.
                switch (Installation.AlbeNixEdition)
                {
                    case AlbeNixEditionEnum.StandardV3:
                    case AlbeNixEditionEnum.EnterpriseV3:
                    case AlbeNixEditionEnum.EnterpriseExtendedV3:
                    case AlbeNixEditionEnum.DMZ:
                        panel1.Visible = false;
                        radioNotes.Visible = false;
                        break;
                }
                switch ((ItemDataList.Object as IUserSelection).PathType)
                {
                    case UserPathTypeEnum.AD:
                        radioAD.Checked = true;
                        break;
                    case UserPathTypeEnum.Notes:
                        // A stored Notes path on an edition that hides Notes leaves every radio
                        // unchecked, so ValidateData rejects the step until the user picks AD or
                        // manual.
                        if (radioNotes.Visible) radioNotes.Checked = true;
                        break;
                    case UserPathTypeEnum.Unset:
                        radioManual.Checked = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exForm = new Common.frmException(ex);
                exForm.ShowDialog();
            }
        }

        /// <summary>
        /// This methode must be overriden when an activity is displayed in the wizard window. It validates the step
        /// before the user can navigate to the next step.
        /// </summary>
        /// <param name="ShowMessages">Defines if messages should be shown during validation.</param>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Radios in the same container are mutually exclusive, so at most one of these
                // branches writes a path type. With none checked, the stored path type stays as it
                // was.
                if (radioAD.Checked) (ItemDataList.Object as IUserSelection).PathType = UserPathTypeEnum.AD;
                else if (radioNotes.Checked) (ItemDataList.Object as IUserSelection).PathType = UserPathTypeEnum.Notes;
                else if (radioManual.Checked) (ItemDataList.Object as IUserSelection).PathType = UserPathTypeEnum.Unset;
                // No choice made: the step is refused, and the information message appears only
                // when ShowMessages is true.
                if (!radioAD.Checked && !radioNotes.Checked && !radioManual.Checked)
                {
                    if (ShowMessages) MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_STEP1_VALIDATION_NOTYPESPECIFIED"),
                        ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // After an exception the method falls through and returns true, so navigation is
                // not blocked.
                QuariTo.AlbeNix.Email.Admin.Common.frmException exForm = new Common.frmException(ex);
                exForm.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// This methode must be overriden when an activity is displayed in the wizard window. It supplys the next step
        /// to use in the wizard.
        /// </summary>
        /// <returns>ucBaseWizard instance of the next step to use, if step is the last this methode should return null.</returns>
        public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
        {
            try
            {
                // Each call builds a new step-two instance matching the checked radio, so going
                // forward again replaces the earlier step.
                if (radioAD.Checked) return new ucImportStep2_AD();
                if (radioNotes.Checked) return new ucImportStep2_Notes();
                if (radioManual.Checked) return new ucImportStep2_Manual();
            }
            catch (Exception ex)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException exForm = new Common.frmException(ex);
                exForm.ShowDialog();
            }
            // Reached when no radio is checked or an exception was shown; per the contract above,
            // null marks this as the last step.
            return null;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucImportStep1));
            this.radioAD = new System.Windows.Forms.RadioButton();
            this.panelAttachDesc = new System.Windows.Forms.Panel();
            this.lblAD = new System.Windows.Forms.Label();
            this.panelTagDescLeft = new System.Windows.Forms.Panel();
            this.radioNotes = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblNotes = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioManual = new System.Windows.Forms.RadioButton();
            this.panelManual = new System.Windows.Forms.Panel();
            this.lblManual = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picConfig = new System.Windows.Forms.PictureBox();
            this.panelAttachDesc.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // radioAD
            // 
            this.radioAD.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioAD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioAD.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioAD.Location = new System.Drawing.Point(0, 0);
            this.radioAD.Name = "radioAD";
            this.radioAD.Size = new System.Drawing.Size(464, 20);
            this.radioAD.TabIndex = 0;
            this.radioAD.Text = "ad";
            // 
            // panelAttachDesc
            // 
            this.panelAttachDesc.Controls.Add(this.lblAD);
            this.panelAttachDesc.Controls.Add(this.panelTagDescLeft);
            this.panelAttachDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAttachDesc.Location = new System.Drawing.Point(0, 20);
            this.panelAttachDesc.Name = "panelAttachDesc";
            this.panelAttachDesc.Size = new System.Drawing.Size(464, 32);
            this.panelAttachDesc.TabIndex = 3;
            // 
            // lblAD
            // 
            this.lblAD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAD.Location = new System.Drawing.Point(12, 0);
            this.lblAD.Name = "lblAD";
            this.lblAD.Size = new System.Drawing.Size(452, 32);
            this.lblAD.TabIndex = 1;
            this.lblAD.Text = "ad";
            // 
            // panelTagDescLeft
            // 
            this.panelTagDescLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTagDescLeft.Location = new System.Drawing.Point(0, 0);
            this.panelTagDescLeft.Name = "panelTagDescLeft";
            this.panelTagDescLeft.Size = new System.Drawing.Size(12, 32);
            this.panelTagDescLeft.TabIndex = 0;
            // 
            // radioNotes
            // 
            this.radioNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioNotes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioNotes.Location = new System.Drawing.Point(0, 52);
            this.radioNotes.Name = "radioNotes";
            this.radioNotes.Size = new System.Drawing.Size(464, 20);
            this.radioNotes.TabIndex = 2;
            this.radioNotes.Text = "notes";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNotes);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 32);
            this.panel1.TabIndex = 10;
            // 
            // lblNotes
            // 
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(12, 0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(452, 32);
            this.lblNotes.TabIndex = 1;
            this.lblNotes.Text = "notes";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(12, 32);
            this.panel2.TabIndex = 0;
            // 
            // radioManual
            // 
            this.radioManual.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioManual.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioManual.Location = new System.Drawing.Point(0, 104);
            this.radioManual.Name = "radioManual";
            this.radioManual.Size = new System.Drawing.Size(464, 20);
            this.radioManual.TabIndex = 11;
            this.radioManual.Text = "manual";
            // 
            // panelManual
            // 
            this.panelManual.Controls.Add(this.lblManual);
            this.panelManual.Controls.Add(this.panel4);
            this.panelManual.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelManual.Location = new System.Drawing.Point(0, 124);
            this.panelManual.Name = "panelManual";
            this.panelManual.Size = new System.Drawing.Size(464, 32);
            this.panelManual.TabIndex = 12;
            // 
            // lblManual
            // 
            this.lblManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblManual.Location = new System.Drawing.Point(12, 0);
            this.lblManual.Name = "lblManual";
            this.lblManual.Size = new System.Drawing.Size(452, 32);
            this.lblManual.TabIndex = 1;
            this.lblManual.Text = "manual";
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(12, 32);
            this.panel4.TabIndex = 0;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(8, 220);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picConfig
            // 
            this.picConfig.Image = ((System.Drawing.Image)(resources.GetObject("picConfig.Image")));
            this.picConfig.Location = new System.Drawing.Point(52, 216);
            this.picConfig.Name = "picConfig";
            this.picConfig.Size = new System.Drawing.Size(28, 32);
            this.picConfig.TabIndex = 14;
            this.picConfig.TabStop = false;
            this.picConfig.Visible = false;
            // 
            // ucImportStep1
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picConfig);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panelManual);
            this.Controls.Add(this.radioManual);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioNotes);
            this.Controls.Add(this.panelAttachDesc);
            this.Controls.Add(this.radioAD);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucImportStep1";
            this.Size = new System.Drawing.Size(464, 264);
            this.panelAttachDesc.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConfig)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
