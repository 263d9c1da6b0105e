/*
 * Shows the welcome page of the Exchange wizard with a "don't show again" box. The constructor
 * lays out the controls, restores the saved size and fills in localized texts, and Dispose saves
 * the size back. When the page is validated with the box checked, it records the skip setting for
 * the module, so FirstWizardStep starts at ucStep1 next time. GetNextStep always leads to ucStep1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Xceed.Editors;

using Xceed.Grid;
using Xceed.SmartUI;

using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Admin.Component.Properties;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    public class ucStep0 : ucBaseWizard
    {
        private WinCheckBox chkSkip;
        private WinPanel winPanel1;
        private PictureBox pictureBox1;
        private PictureBox picCaption;
        private WinPanel winPanel2;
        private Label lblDesc;
        private Label lblWelcome;

        private Container components = null;

        /// <summary>
        /// Errors here are shown in an exception dialog and not rethrown. If one occurs, the step
        /// can still appear with the designer placeholder texts.
        /// </summary>
        public ucStep0()
        {
            try
            {
                InitializeComponent();
                QuariTo.AlbeNix.Signatures.Resources.FontUtils.UpdateFont(this);
                QuariTo.AlbeNix.Signatures.Admin.Common.LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // These resource strings overwrite the designer placeholders, so they must run
                // after InitializeComponent.
                lblWelcome.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP0_LBLTITLE");
                lblDesc.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP0_LBLDESC");
                chkSkip.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
                f.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved only on an explicit dispose, and before the child
                    // components are released.
                    QuariTo.AlbeNix.Signatures.Admin.Common.LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                        components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
                f.ShowDialog();
            }

        }

        #region overrides

        /// <summary>
        /// Reports step 0 of 4 with Back disabled and empty titles. Both images come from
        /// picCaption, which is never made visible on this page.
        /// </summary>
        public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            Title = "";
            TitleDesc = "";
            InformationText = "";
            WizardImage = picCaption.Image;
            PropertiesImage = picCaption.Image;
            StepIndex = 0;
            StepCount = 4;
            EnableBack = false;
            EnableNext = true;
        }

        /// <summary>
        /// Always returns true, even after an error, so this page never blocks moving on. The skip
        /// setting is keyed by the owning component's Name, the same key FirstWizardStep reads.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            try
            {
                if (chkSkip.Checked)
                    QuariTo.AlbeNix.Signatures.Admin.Common.LayoutUtils.SetSkipWelcomStepInWizard(base.Folder.Component.Name);

                return true;
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
                f.ShowDialog();
            }
            return true;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                return new ucStep1();
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex, base.Installation.AlbeNixComputer);
                f.ShowDialog();
            }
            // Null reaches the caller only if creating ucStep1 threw.
            return null;
        }

        #endregion overrides

        /// <summary>
        /// Controls are added with the fill panel first and the bottom checkbox last. WinForms
        /// docks them in reverse order, so chkSkip takes the bottom 20 pixels, winPanel1 the left
        /// 136, and winPanel2 fills the remaining 320 by 284 of the 456 by 304 control.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(ucStep0));
            this.chkSkip = new Xceed.Editors.WinCheckBox();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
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
            this.chkSkip.TabIndex = 27;
            this.chkSkip.Text = "skip";
            this.chkSkip.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.pictureBox1);
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(136, 284);
            this.winPanel1.TabIndex = 28;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            this.winPanel2.Controls.Add(this.lblWelcome);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(136, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(320, 284);
            this.winPanel2.TabIndex = 29;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // lblWelcome
            // 
            this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWelcome.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblWelcome.Location = new System.Drawing.Point(0, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(320, 36);
            this.lblWelcome.TabIndex = 11;
            this.lblWelcome.Text = "welcome";
            this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
    }
}
