/*
 * Serves as the welcome page of a three-step greylist IP group wizard. Designer code builds the
 * layout, and the constructor then applies fonts, restores the saved control size and replaces the
 * placeholder texts with localized resource strings. Init reports the page as step 0 with Back
 * disabled and Next enabled. When the page is validated, it records a skip-welcome preference if
 * the checkbox is ticked, and GetNextStep then hands off to ucStep1. Exceptions in the
 * constructor, Dispose, ValidateData and GetNextStep are shown in an exception dialog instead of
 * being propagated.
 */
using System;

using System.Reflection;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Resources;
using System.ComponentModel;
using Image = System.Drawing.Image;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public class ucStep0 : ucBaseWizard
    {
        private WinCheckBox chkSkip;
        private WinPanel winPanel1;
        private PictureBox pictureBox1;
        private PictureBox picCaption;
        private WinPanel winPanel2;
        private Label lblDesc;
        private Label lblTitle;
        private System.ComponentModel.Container components = null;

        public ucStep0()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // Font and size updates must follow InitializeComponent, because they walk
                // controls that exist only after it runs.
                FontUtils.UpdateFont(this);

                // Restores the size that Dispose saves with SaveControlSize, so the user's last
                // size for this page persists.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // Overwrites the designer placeholder texts, such as "welcome", with localized
                // strings.
                lblTitle.Text = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP0_LBLTITLE");
                lblDesc.Text = ResourceUtils.GetString("PP4_GREYLIST_IPGROUP_WIZARD_STEP0_LBLDESC");

                chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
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
                    // The size is saved only on an explicit Dispose (disposing true), not from a
                    // finalizer, where the controls may already be gone.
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
                new frmException(ex).ShowDialog();
            }
        }

        /// <summary>
        /// picCaption is hidden, but its image is still used as both the wizard image and the
        /// properties image; the three texts are left empty.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            StepIndex = 0;
            StepCount = 3;

            Title = "";
            TitleDesc = "";
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            EnableBack = false;
            EnableNext = true;

        }

        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                // An unchecked box leaves any earlier skip setting in place; nothing here clears
                // it.
                if (chkSkip.Checked)
                {
                    LayoutUtils.SetSkipWelcomStepInWizard(Folder.Component.Name);
                }
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
            // Always returns true, even if storing the skip flag throws, so this page never blocks
            // moving forward.
            return true;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Yields null only when constructing ucStep1 throws.
                return new ucStep1();
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
            return null;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep0));
            this.chkSkip = new Xceed.Editors.WinCheckBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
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
            this.chkSkip.TabIndex = 19;
            this.chkSkip.Text = "skip";
            this.chkSkip.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.pictureBox1);
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(136, 284);
            this.winPanel1.TabIndex = 20;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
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
            this.winPanel2.TabIndex = 21;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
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
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep0";
            this.Size = new System.Drawing.Size(456, 304);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.winPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
