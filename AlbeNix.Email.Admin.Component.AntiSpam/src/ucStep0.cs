using System;
using System.Text;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Welcome page shown before ucStep1 when the skip setting is off. Its checkbox lets the user
	/// hide this page from later runs.
	/// </summary>
	public class ucStep0 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		public ucStep0()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				lblTitle.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP0_LBLTITLE");
				lblDesc.Text = ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_STEP0_LBLDESC");
				this.chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			}
			catch (Exception ex)
			{
				// Errors are shown in a dialog and not rethrown, so a control whose setup failed
				// is still returned and shown.
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// The size is saved while the child controls still exist. It pairs with
					// LoadControlSize in the constructor.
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
				new frmException(ex).ShowDialog();
			}
		}

		#region Windows Form Designer generated code

		private Xceed.Editors.WinCheckBox chkSkip;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.chkSkip.TabIndex = 27;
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
			this.winPanel1.TabIndex = 28;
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
			this.winPanel2.TabIndex = 29;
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

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = "";
			TitleDesc = "";
			InformationText = "";
			// picCaption is never visible. It only holds the image handed to the wizard and
			// property frames.
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;

			StepIndex = 0;
			StepCount = 3;
			// Back is disabled because this is always the first page.
			EnableBack = false;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// An unchecked box never clears an earlier skip setting. The flag is stored under
				// Folder.Component.Name, and FirstWizardStep reads it under Name, so both must
				// give the same string.
				if (this.chkSkip.Checked)
				{
					LayoutUtils.SetSkipWelcomStepInWizard(Folder.Component.Name);
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// Always true, even when saving the flag failed, so this page never blocks Next.
			return true;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// Reached only after the error dialog, so callers get null instead of a next page.
			return null;
		}
	}
}
