/*
 * Welcome page that opens an eight-step wizard. The constructor applies fonts, restores the saved
 * control size and replaces designer placeholder text with resource strings. Init reports fixed
 * step properties to the host. ValidateData records the "don't show again" choice, and GetNextStep
 * hands back ucStep1. Exceptions are shown in an frmException dialog instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Welcome step of the rules wizard.
	/// </summary>
	public class ucStep0 : ucBaseWizard
	{
		private Xceed.Editors.WinCheckBox chkSkip;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Hidden at runtime; only its image is used, passed out by Init as both wizard and
		/// properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblWelcome;
		/// <summary> 
		/// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		public ucStep0()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
                
                FontUtils.UpdateFont(this);
                // Restores the size written by SaveControlSize in Dispose, so size persists across
                // instances.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                
				lblWelcome.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP0_LBLTITLE");
				lblDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP0_LBLDESC");
				chkSkip.Text = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			}
			catch (Exception e)
			{
				// If an earlier step throws, the remaining labels keep their designer placeholder
				// text.
				new frmException(e).ShowDialog();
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
					// Runs only on explicit disposal, not finalization, so the size is saved only
					// then.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
					{
						components.Dispose();
					}
				}
				
				base.Dispose( disposing );
			}
			catch (Exception e)
			{
				new frmException(e).ShowDialog();
			}
		}

		public override void Init(out string Title, out string TitleDesc, 
			out string InformationText, out Image WizardImage, out Image PropertiesImage, 
			out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// STEP Properties
			Title = "";
			TitleDesc = "";
			InformationText = "";
			WizardImage	= picCaption.Image;
			PropertiesImage	= picCaption.Image;
			// Index 0 of 8 steps; Back is disabled because this is the first step.
			StepIndex	= 0;
			StepCount	= 8;
			EnableBack	= false;
			EnableNext	= true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{

				if (chkSkip.Checked == true)
				{
					// The skip flag is keyed by the component name, not per user or folder.
					LayoutUtils.SetSkipWelcomStepInWizard(Folder.Component.Name);
				}
	
			}
			catch (Exception e)
			{
				new frmException(e).ShowDialog();
			}
			// Always true, so validation never blocks navigation, even when saving the flag fails.
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception e)
			{
				new frmException(e).ShowDialog();
			}
			// Null is reached only when constructing ucStep1 throws.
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
		#endregion
	}
}
