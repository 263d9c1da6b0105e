/*
 * Welcome page of the report wizard: it shows localized title and description text, restores and
 * later saves its own size, and offers a checkbox to stop showing this page. The wizard calls Init
 * for the page settings and ValidateData when leaving, where a checked box records the skip for
 * the folder's component. GetNextStep then leads to ucStep1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Xceed.Editors;
using Xceed.SmartUI;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep0 : ucBaseWizard
	{
		private WinPanel winPanel2;
        private Label lblDesc;
        private Label lblTitle;
		private WinPanel winPanel1;
		private PictureBox pictureBox1;
		private PictureBox picCaption;
		private WinCheckBox chkSkip = null;
		private System.ComponentModel.Container components;

		public ucStep0() : base()
		{
            try
            {
                InitializeComponent();

                // Font and saved size are applied only after InitializeComponent, because they act
                // on the controls it creates; the designer placeholder texts are then replaced by
                // resource strings.
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                this.lblTitle.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP0_LBLTITLE");
                this.lblDesc.Text = ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_STEP0_LBLDESC");
                this.chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
            }
            catch (Exception ex)
            {
                frmException exceptionDialog = new frmException(ex);
                exceptionDialog.ShowDialog();
            }
		}

		protected override void Dispose( bool disposing )
		{
            try
            {
                if (disposing)
                {
                    // The current size is saved only on an explicit dispose, before the base class
                    // releases the controls, and it is the size the constructor restores next
                    // time.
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
                frmException exceptionDialog = new frmException(ex);
                exceptionDialog.ShowDialog();
            }
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 0;
			// Reports this page as index 0 of 4, with Back disabled since no page comes before it.
			StepCount = 4;
			Title = "";
			TitleDesc = "";
			InformationText = "";
			// picCaption is hidden on this page, but its image is handed out as the caption image
			// for both the wizard and properties views.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = false;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
            try
            {
                if (this.chkSkip.Checked == true)
                {
                    LayoutUtils.SetSkipWelcomStepInWizard(base.Folder.Component.Name);
                }
            }
            catch (Exception ex)
            {
                frmException exceptionDialog = new frmException(ex);
                exceptionDialog.ShowDialog();
            }

			// Always true, so the welcome page never blocks moving on, whether or not the skip
			// setting could be saved.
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
                frmException exceptionDialog = new frmException(ex);
                exceptionDialog.ShowDialog();
            }
            // Reached only if creating ucStep1 throws; the caller then gets null after the error
            // dialog closes.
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
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.chkSkip = new Xceed.Editors.WinCheckBox();
            this.winPanel2.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblDesc);
            this.winPanel2.Controls.Add(this.lblTitle);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(136, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(320, 284);
            this.winPanel2.TabIndex = 20;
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
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.pictureBox1);
            this.winPanel1.Controls.Add(this.picCaption);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(136, 284);
            this.winPanel1.TabIndex = 19;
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
            // chkSkip
            // 
            this.chkSkip.Checked = false;
            this.chkSkip.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSkip.Dock = DockStyle.Bottom;
            this.chkSkip.Location = new System.Drawing.Point(0, 284);
            this.chkSkip.Name = "chkSkip";
            this.chkSkip.Size = new System.Drawing.Size(456, 20);
            this.chkSkip.TabIndex = 21;
            this.chkSkip.Text = "skip";
            this.chkSkip.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            this.winPanel2.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
