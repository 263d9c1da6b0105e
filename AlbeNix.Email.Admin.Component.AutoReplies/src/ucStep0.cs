/*
 * Shows the welcome page of a four-step auto-reply wizard, with a "don't show again" checkbox. The
 * constructor builds the controls, applies fonts, restores the saved control size and fills in
 * localized texts, while Dispose saves the size again. Init tells the wizard host this is step 0
 * of 4 with Back disabled, ValidateData records the skip choice, and GetNextStep hands over to
 * ucStep1. Exceptions are reported in an exception dialog rather than thrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.UI;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// step 0
	/// </summary>
	public class ucStep0 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Hidden picture whose image is only used as the wizard and properties image returned by
		/// Init.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// When checked at validation time, the welcome step is marked to be skipped for this
		/// folder's component.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkSkip;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// constructor
		/// </summary>
		public ucStep0()
		{
			try
			{
				// Must run first, because the font, layout and text steps below all touch controls
				// created here.
				InitializeComponent();

				//init fonts
				FontUtils.UpdateFont(this);

                //load size
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//set resources
				lblTitle.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP0_LBLTITLE");
				lblDesc.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP0_LBLDESC");
				chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			}
			catch(Exception ex)
			{
				// A failure here is shown but not rethrown, so the page can still be created with
				// only part of its setup done.
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// disposing
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// The size is saved only on an explicit Dispose, while the controls still exist,
				// and not on a finalizer call.
				if(disposing)
				{
                    //save layout
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// init data
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="TitleDesc"></param>
		/// <param name="InformationText"></param>
		/// <param name="WizardImage"></param>
		/// <param name="PropertiesImage"></param>
		/// <param name="StepIndex"></param>
		/// <param name="StepCount"></param>
		/// <param name="EnableBack"></param>
		/// <param name="EnableNext"></param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			//no page needed, so we can return defaults
			Title = "";
			TitleDesc = "";
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			// Reports index 0 out of a count of 4, the same count that ucStep1 reports.
			StepIndex = 0;
			StepCount = 4;
			// Back is disabled because this is the first page.
			EnableBack = false;
			EnableNext = true;
		}

		/// <summary>
		/// validate data
		/// </summary>
		/// <param name="ShowMessages"></param>
		/// <returns></returns>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				if(this.chkSkip.Checked)
				{
					// Only a checked box records anything; leaving it unchecked clears no earlier
					// setting.
					LayoutUtils.SetSkipWelcomStepInWizard(this.Folder.Component.Name);
				}
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			// Always returns true, even after an exception, so this page never blocks Next.
			return true;
		}

		/// <summary>
		/// get the next step page
		/// </summary>
		/// <returns></returns>
		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// A new ucStep1 instance is created on each call.
				return new QuariTo.AlbeNix.Email.Admin.Component.ucStep1();
			}
			catch(Exception ex)
			{
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
			// Reached only when creating ucStep1 threw.
			return null;
		}


		#region Component Designer generated code

		/// <summary>
		/// Controls are added Fill-docked panel first and Bottom-docked checkbox last; WinForms
		/// docks the last-added control first, so the checkbox and left panel take their edges and
		/// winPanel2 fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep0));
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.chkSkip = new Xceed.Editors.WinCheckBox();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.winPanel1.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.pictureBox1);
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(136, 284);
			this.winPanel1.TabIndex = 24;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.ExplorerXp;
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
			this.chkSkip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chkSkip.Location = new System.Drawing.Point(0, 284);
			this.chkSkip.Name = "chkSkip";
			this.chkSkip.Size = new System.Drawing.Size(456, 20);
			this.chkSkip.TabIndex = 25;
			this.chkSkip.Text = "skip";
			this.chkSkip.UIStyle = Xceed.UI.UIStyle.ExplorerXp;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblDesc);
			this.winPanel2.Controls.Add(this.lblTitle);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(136, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(320, 284);
			this.winPanel2.TabIndex = 26;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.ExplorerXp;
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
