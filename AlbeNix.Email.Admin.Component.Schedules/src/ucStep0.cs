/*
 * Welcome page of a three-step wizard, built on ucBaseWizard. The constructor builds the controls,
 * applies the font and the saved size, and fills the title, description and checkbox from resource
 * strings; Dispose saves the size back. Init reports step 0 of 3 with Back disabled and Next
 * enabled. ValidateData records the skip choice when the box is ticked, and GetNextStep hands over
 * a new ucStep1. Errors in these methods are shown in a frmException dialog instead of being
 * rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.Grid;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Welcome step of the schedules wizard
	/// </summary>
	public class ucStep0 : ucBaseWizard
	{
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinCheckBox chkSkip;
		private System.Windows.Forms.Label lblTitle;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Constructor 
		/// </summary>
		public ucStep0()
		{
            try
            {
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
                // Font, saved size and resource texts come after InitializeComponent, so they
                // replace the designer's values and placeholder strings.
                FontUtils.UpdateFont (this);
                // Load Last Screen Layout Size
                LayoutUtils.LoadControlSize (System.Reflection.Assembly.GetExecutingAssembly(), this);

                lblTitle.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP0_LBLTITLE");
                lblDesc.Text = ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_STEP0_LBLDESC");
                chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException (ex);
				ex1.ShowDialog();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The size is saved and components released only on an explicit Dispose call, not
				// when the finalizer runs.
				if( disposing )
				{
                    // Save Screen Layout size
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException (ex);
				ex1.ShowDialog();
			}
		}
		public override void Init (out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			//---------------
			// Init Settings
			//---------------
			StepIndex = 0;
			StepCount = 3;
			Title = "";
			TitleDesc = "";
			InformationText = "";
			// picCaption is hidden, so its image serves only as the wizard and properties image.
			WizardImage = this.picCaption.Image;
			PropertiesImage= this.picCaption.Image;
			EnableBack = false;
			EnableNext = true;
		}
		public override bool ValidateData (bool ShowMessages) 
		{
			try
			{
                // An unticked box leaves any stored setting as it is.
                if (this.chkSkip.Checked)
                {
                    // The skip flag is stored under the current folder component's name.
                    LayoutUtils.SetSkipWelcomStepInWizard(Folder.Component.Name);
                }
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException (ex);
				ex1.ShowDialog();
			}
			// This returns true on every path, even after an error dialog, so this step never
			// blocks Next.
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
				frmException ex1 = new frmException (ex);
				ex1.ShowDialog();
			}
            // Null is returned only when building ucStep1 throws, after the error has been shown.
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
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.chkSkip = new Xceed.Editors.WinCheckBox();
			this.winPanel1.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.SuspendLayout();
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
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(0, 36);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(300, 220);
			this.lblDesc.TabIndex = 9;
			this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.pictureBox1);
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(136, 256);
			this.winPanel1.TabIndex = 16;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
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
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblDesc);
			this.winPanel2.Controls.Add(this.lblTitle);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(136, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(300, 256);
			this.winPanel2.TabIndex = 17;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(300, 36);
			this.lblTitle.TabIndex = 10;
			this.lblTitle.Text = "welcome";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkSkip
			// 
			this.chkSkip.Checked = false;
			this.chkSkip.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkSkip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chkSkip.Location = new System.Drawing.Point(0, 256);
			this.chkSkip.Name = "chkSkip";
			this.chkSkip.Size = new System.Drawing.Size(436, 20);
			this.chkSkip.TabIndex = 18;
			this.chkSkip.Text = "skip";
			this.chkSkip.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// ucStep0
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.chkSkip);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep0";
			this.Size = new System.Drawing.Size(436, 276);
			this.winPanel1.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
