/*
 * Shows the welcome page, step 0 of four, of the wizard for setting up a monitored folder. The
 * constructor builds the controls, applies the font, restores the size saved for this control and
 * replaces the designer placeholder texts with localized strings. Dispose saves the size again, so
 * the constructor and Dispose work as a pair. Init tells the wizard frame which step this is and
 * which buttons to enable. ValidateData only records the "don't show again" choice, and
 * GetNextStep hands over to the path page. Each method shows exceptions in an exception dialog
 * instead of passing them on.
 */
#region Using namespaces

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep0.
	/// </summary>
	public class ucStep0 : ucBaseWizard
	{
		/// <summary>
		/// When this box is checked at validation, the welcome step is marked as skipped under the
		/// name of the current folder component.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkSkip;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Hidden image holder; Init passes its image out as both the wizard image and the
		/// properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblTitle;
		#region Member variables

		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction
		public ucStep0() 
		{
			// If any step here throws, the dialog appears and the control stays partly set up,
			// with later texts keeping their designer values.
			try
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();

				// Update the Font according to the current Font settings in the Windows Configuration.
				FontUtils.UpdateFont(this);

				// Load user Size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				// Update culture
				lblTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP0_LBLTITLE");
				// These overwrite the designer placeholders "welcome" and the unrelated key text
				// in lblDesc.
				lblDesc.Text = ResourceUtils.GetString("PP4_FOLDERS_WIZARD_STEP0_LBLDESC");
				chkSkip.Text  = ResourceUtils.GetString("ALLFORMS_CHKDONTSHOWAGAIN");
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();
			}
		}

		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Saving the size only on explicit disposal matches the LoadControlSize call in
				// the constructor, so a size the user changed comes back the next time this step
				// is built.
				if( disposing )
				{
					// Save user Size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
		}
		#endregion
	
		#region Init
		/// <summary>
		/// Init the content of this object
		/// </summary>
		/// <param name="StepIndex">StepIndex of this object</param>
		/// <param name="StepCount">Complete Index of the Wizard</param>
		/// <param name="EnableBack">EnableBack of the Wizard Buttonbar for current step</param>
		/// <param name="EnableNext">EnableNext of the Wizard Buttonbar for current step</param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext) 
		{
			// Step 0 of 4. The title strings stay empty because this page shows its own heading in
			// lblTitle.
			StepIndex			= 0;
			StepCount			= 4;

			Title				= "";
			TitleDesc			= "";
			InformationText		= "";
			WizardImage			= picCaption.Image;
			PropertiesImage		= picCaption.Image;

			// Back is disabled because there is no earlier page.
			EnableBack = false;
			EnableNext = true;
		}
		#endregion

		#region ValidateData
		/// <summary>
		/// Validates the data on the Client side
		/// </summary>
		/// <param name="ShowMessages">If true it shows the messages using a messagebox, otherwise silent
		/// </param>
		/// <returns>True if everything is ok, otherwise false</returns>
		public override bool ValidateData(bool ShowMessages) 
		{	
			try
			{
				// An unchecked box leaves any stored skip setting as it is. The method returns
				// true in every case, even when recording the setting throws, because the
				// exception is caught.
				if (this.chkSkip.Checked)
					LayoutUtils.SetSkipWelcomStepInWizard(this.Folder.Component.Name);
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
			
			// Everything fine
			return true;
		}
		#endregion
		
		#region GetNextStep
		/// <summary>
		/// Gets the next step and returns it
		/// </summary>
		/// <returns>The next step as control</returns>
		public override ucBaseWizard GetNextStep() 
		{
			try
			{
				// The next step is always the path page. Null comes back only if building it
				// throws.
				return new ucStep1();
			}
			catch (Exception exc)
			{
				frmException ExceptionForm = new frmException(exc);
				ExceptionForm.ShowDialog();				
			}
			return null;
		}
		#endregion
	
		#region Designer generated code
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
			this.chkSkip.Location = new System.Drawing.Point(0, 316);
			this.chkSkip.Name = "chkSkip";
			this.chkSkip.Size = new System.Drawing.Size(552, 20);
			this.chkSkip.TabIndex = 23;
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
			this.winPanel1.Size = new System.Drawing.Size(136, 316);
			this.winPanel1.TabIndex = 24;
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
			this.winPanel2.Controls.Add(this.lblTitle);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(136, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(416, 316);
			this.winPanel2.TabIndex = 25;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(0, 36);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(416, 280);
			this.lblDesc.TabIndex = 9;
			this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(416, 36);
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
			this.Size = new System.Drawing.Size(552, 336);
			this.winPanel1.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
