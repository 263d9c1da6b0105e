/*
 * Welcome page of a three-step filter wizard, offering a check box to skip it in future. The
 * constructor applies fonts, the saved size and localized texts, and Dispose saves the size back,
 * so the size carries over between openings. Init supplies the page settings, ValidateData records
 * the skip choice and GetNextStep creates ucStep1. Any exception in these members is shown in an
 * exception dialog instead of being rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// User control to handle the initialization step (step 0) of folder properties
	/// </summary>
	public class ucStep0 : ucBaseWizard
    {
        /// <summary>
        /// When this is checked at validation, the welcome step is marked as skipped for the
        /// folder's component.
        /// </summary>
        private Xceed.Editors.WinCheckBox chkSkip;
        private Xceed.Editors.WinPanel winPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Hidden picture box that only serves as the source of the wizard and properties images
        /// returned by Init.
        /// </summary>
        private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Editors.WinPanel winPanel2;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        ///  Constructor
        /// </summary>
        public ucStep0()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Font and saved size are applied after InitializeComponent so they override the
                // designer values; the label texts replace the designer placeholders.
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                this.lblTitle.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP0_LBLTITLE");
                this.lblDesc.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP0_LBLDESC");
                this.chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
            }
            catch (Exception e)
            {
                // Errors during construction are only displayed, so the control is still created
                // and returned to the caller.
                frmException frm = new frmException(e);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved only on explicit disposal, before the child components are
                    // released.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                // Failures while saving the size or disposing are displayed rather than
                // propagated.
                frmException frmEx = new frmException(ex);
                frmEx.ShowDialog();
            }
        }

        /// <summary>
        /// Initialize the step.
        /// </summary>
        /// <param name="Title">The returned step title.</param>
        /// <param name="TitleDesc">The returned step title description.</param>
        /// <param name="InformationText">The returned step information text.</param>
        /// <param name="WizardImage">The returned step wizard image.</param>
        /// <param name="PropertiesImage">The returned step properties image.</param>
        /// <param name="StepIndex">The returned step index.</param>
        /// <param name="StepCount">The returned step count.</param>
        /// <param name="EnableBack">The returned enable back button.</param>
        /// <param name="EnableNext">The returned enable next button.</param>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            Title = "";
            TitleDesc = "";
            InformationText = "";
            // The title texts are left empty; both images come from the hidden picCaption.
            WizardImage = this.picCaption.Image;
            PropertiesImage = this.picCaption.Image;
            // Index 0 of 3 steps; Back is disabled because this is the first page.
            StepIndex = 0;
            StepCount = 3;
            EnableBack = false;
            EnableNext = true;
        }

        /// <summary>
        /// Validate step data.
        /// </summary>
        /// <param name="ShowMessages">True to show messageboxes if any validation error occure, otherwise false.</param>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // Validation never fails: the skip choice is recorded only when checked, and any
                // error is just displayed.
                if (this.chkSkip.Checked)
                {
                    LayoutUtils.SetSkipWelcomStepInWizard(this.Folder.Component.Name);
                }
            }
            catch (Exception e)
            {
                frmException frm = new frmException(e);
                frm.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Get next step
        /// </summary>
        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Returns null only if creating ucStep1 throws.
                return new ucStep1();
            }
            catch (Exception e)
            {
                frmException frm = new frmException(e);
                frm.ShowDialog();
            }
            return null;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep0));
            this.chkSkip = new Xceed.Editors.WinCheckBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.winPanel1.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSkip
            // 
            this.chkSkip.Checked = false;
            this.chkSkip.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSkip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkSkip.Location = new System.Drawing.Point(0, 284);
            this.chkSkip.Name = "chkSkip";
            this.chkSkip.Size = new System.Drawing.Size(456, 20);
            this.chkSkip.TabIndex = 22;
            this.chkSkip.Text = "skip";
            this.chkSkip.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.pictureBox1);
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(136, 284);
            this.winPanel1.TabIndex = 23;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(136, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(4, 204);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 7;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblDesc);
            this.winPanel2.Controls.Add(this.lblTitle);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(136, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(320, 284);
            this.winPanel2.TabIndex = 24;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2007Blue;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(0, 36);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(320, 248);
            this.lblDesc.TabIndex = 9;
            this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(320, 36);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "welcome";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucStep0
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.chkSkip);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStep0";
            this.Size = new System.Drawing.Size(456, 304);
            this.winPanel1.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
    }
}
