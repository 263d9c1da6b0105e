/*
 * Wizard step that lets an administrator choose the generic action applied to password-protected
 * items, and stores that choice on the BitDefender anti-virus instance of the current
 * installation. LoadPropertyData reads the stored action id over remoting and resolves it through
 * TableGenericAction. The browse button replaces it through a selection dialog, ValidateData
 * requires a choice, and SavePropertyData writes its id back. All of them share one piece of
 * state: the IGenericAction kept in txtCategory.Tag, whose name is shown as the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiVirus;
using QuariTo.AlbeNix.Email.Data.Common;
using Settings = QuariTo.AlbeNix.Email.Common.Settings.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class  ucStep_PasswordProtected : ucBaseWizard 
	{
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblCategory;
		/// <summary>
		/// Tag holds the selected IGenericAction and Text its name; the text area is read-only, so
		/// only LoadPropertyData and the browse button change them.
		/// </summary>
		private Xceed.Editors.WinTextBox txtCategory;
		private Xceed.Editors.WinButton btnCategory;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A failure in any step below is shown through frmException and skips the later steps, so
		/// the labels may keep their designer text.
		/// </summary>
		public  ucStep_PasswordProtected()
		{
			try
			{
				// 
				// Required for Windows.Forms Class Composition Designer support
				// 
				InitializeComponent ();

				//
				// Font
				//
				FontUtils.UpdateFont (this);

				// 
				// Layout
				// 
				LayoutUtils.LoadControlSize( Assembly.GetExecutingAssembly(), this );

				// 
				// Resources
				// 
				lblCategory.Text = ResourceUtils.GetString( "PP4_ANTIVIRUS_STEP_CATEGORY_LBLCATEGORY" );
				btnCategory.Text = ResourceUtils.GetString( "BTN_BROWSE" );
			}
			catch ( Exception f )
			{
				frmException dlg = new frmException( f );
				dlg.ShowDialog();
			}
		}
			
		/// <summary>
		/// Saves the control size only on explicit disposal, as the counterpart of LoadControlSize
		/// in the constructor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					LayoutUtils.SaveControlSize( Assembly.GetExecutingAssembly(), this );

					if ( components != null )
						components.Dispose();
				}
				// Sits inside the try, so if saving the size throws, base disposal is skipped and
				// only the error dialog appears.
				base.Dispose( disposing );
			}
			catch ( Exception f )
			{
				frmException dlg = new frmException( f );
				dlg.ShowDialog();
			}
		}

		#region  Workflow baseclass functions

		/// <summary>
		/// Initialize the wizard.
		/// </summary>
		/// <param name="Title">Title of the current step.</param>
		/// <param name="TitleDesc">Title description of the current step.</param>
		/// <param name="InformationText">Information text of the current step.</param>
		/// <param name="WizardImage">Left image of the current step.</param>
		/// <param name="PropertiesImage">Right image of the current step.</param>
		/// <param name="StepIndex">Step position indicator.</param>
		/// <param name="StepCount">Total number of step.</param>
		/// <param name="EnableBack">Set the default availability of the back button.</param>
		/// <param name="EnableNext">Set the default availability of the next button.</param>
		public override void Init ( out string Title, out string TitleDesc, out string InformationText, 
			out Image WizardImage, out Image PropertiesImage, 
			out int StepIndex, out int StepCount, 
			out bool EnableBack, out bool EnableNext )
		{
			// The page reports itself as step 1 of 1, with Back and Next both enabled.
			StepIndex = 1;
			StepCount = 1;
			
			Title = ResourceUtils.GetString( "PP4_BITDEFENDER_WIZARD_ACTIONS_STEP_PASSWORD_TITLE" );
			TitleDesc = ResourceUtils.GetString( "PP4_BITDEFENDER_WIZARD_ACTIONS_STEP_PASSWORD_TITLEDESC" );
			InformationText = "";

			// picCaption is hidden and only holds the image returned for both wizard images.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			EnableBack = true;
			EnableNext = true;
		}

		/// <summary>
		/// Validate the data in the current step.
		/// </summary>
		/// <param name="ShowMessages">Indicates if messages should be shown when validation fails.</param>
		/// <returns>Boolean indicating if the data is valid.</returns>
		public override bool ValidateData(bool ShowMessages)
		{
			// A null Tag means nothing was loaded or chosen; an exception here is shown and then
			// falls through to return true.
			try
			{
				// Validation
				if ( txtCategory.Tag == null )
				{
					if ( ShowMessages )
					{
						MessageBox.Show( base.FindForm (), 
							ResourceUtils.GetString( "PP4_ANTIVIRUS_STEP_CATEGORY_VALIDATION_NOCATEGORYSPECIFIED" ), 
							ResourceUtils.GetString( "MSGBOX_ERROR_CAPTION" ), 
							MessageBoxButtons.OK, MessageBoxIcon.Stop );
					}
					// Fails whatever ShowMessages is; the flag only decides whether the user sees
					// why.
					return false;
				}
			}
			catch ( Exception f )
			{
				frmException dlg = new frmException( f );
				dlg.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// Load the properties.
		/// </summary>
		public override bool LoadPropertyData(object Item )
		{
			// Returns true even when the connection or lookup fails; the error is shown and the
			// text box keeps what it held.
			try
			{
				// Connect to .NET Remote service.
				IAntiVirusEngine AntiVirusEngine = (IAntiVirusEngine) RemoteUtils.Connect( ((IAdminFolder)base.Folder).Installation.Computer, typeof( BitDefenderAntiVirusEngine ), Settings.Default.UseNetSecurity );
				IAntiVirusInstance AntiVirusInstance = AntiVirusEngine.GetInstance( ((IAdminFolder)base.Folder).Installation.Id );

				// A null id means no action is configured yet, so the box stays empty and
				// ValidateData fails until the user browses.
				if ( AntiVirusInstance.PasswordProtectedGenericActionId != null )
				{
					using( TableGenericAction GenericActions = new TableGenericAction( base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration ) )
					{
						IGenericAction GenericAction = GenericActions.GetGenericActionByID( AntiVirusInstance.PasswordProtectedGenericActionId.Value );
						// If the stored id matches no generic action, the box is likewise left
						// empty.
						if ( GenericAction != null )
						{
							txtCategory.Text		= GenericAction.Name;
							// The object itself is kept so SavePropertyData can read its Id and
							// the browse dialog can receive it.
							txtCategory.Tag			= GenericAction;
						}
					}
				}
			}
			catch ( Exception f )
			{
				MessageBox.Show( base.FindForm (), 
					ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", ((IAdminFolder)base.Folder).Installation.Computer.Name, f.Message), 
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			return true;
		}

		/// <summary>
		/// Save the properties.
		/// </summary>
		public override bool SavePropertyData()
		{
			// Expects ValidateData to have passed, so Tag holds an IGenericAction; any exception
			// from connecting or writing returns false.
			try
			{
				// Connect to .NET Remote service.
				IAntiVirusEngine AntiVirusEngine = (IAntiVirusEngine) RemoteUtils.Connect( ((IAdminFolder)base.Folder).Installation.Computer, typeof( BitDefenderAntiVirusEngine ), Settings.Default.UseNetSecurity );
				IAntiVirusInstance AntiVirusInstance = AntiVirusEngine.GetInstance( ((IAdminFolder)base.Folder).Installation.Id );

				AntiVirusInstance.PasswordProtectedGenericActionId = ( txtCategory.Tag as IGenericAction ).Id;
			}
			catch ( Exception f )
			{
				MessageBox.Show( base.FindForm (), 
					ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", ((IAdminFolder)base.Folder).Installation.Computer.Name, f.Message), 
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			return true;
		}

		#endregion

		#region Event handlers

		private void btnCategory_Click(object sender, System.EventArgs e)
		{
			using( frmSelectAntiVirusCategory dlg = new frmSelectAntiVirusCategory( base.Installation ) )
			{
				this.Cursor = Cursors.WaitCursor;
				// Passes the current selection, or null when there is none; the wait cursor covers
				// only this fill, not the dialog.
				dlg.FillList( txtCategory.Tag as IGenericAction );
				this.Cursor = Cursors.Default;

				// Only OK replaces the selection; Cancel leaves Tag and Text unchanged.
				if ( dlg.ShowDialog( this ) == DialogResult.OK )
				{
					txtCategory.Text		= dlg.SelectedAction.Name;
					txtCategory.Tag			= dlg.SelectedAction;
				}
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_PasswordProtected));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.txtCategory = new Xceed.Editors.WinTextBox();
			this.btnCategory = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategory)).BeginInit();
			this.txtCategory.SuspendLayout();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 256);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// lblCategory
			// 
			this.lblCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCategory.Location = new System.Drawing.Point(0, 0);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(464, 16);
			this.lblCategory.TabIndex = 10;
			this.lblCategory.Text = "specify category:";
			// 
			// txtCategory
			// 
			this.txtCategory.Controls.Add(this.btnCategory);
			this.txtCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCategory.DropDownButton = null;
			this.txtCategory.Location = new System.Drawing.Point(0, 16);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(464, 20);
			this.txtCategory.TabIndex = 11;
			this.txtCategory.TextBoxArea.Name = "";
			this.txtCategory.TextBoxArea.ReadOnly = true;
			this.txtCategory.TextBoxArea.TabIndex = 0;
			this.txtCategory.TextBoxArea.TabStop = false;
			this.txtCategory.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnCategory
			// 
			this.btnCategory.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCategory.Location = new System.Drawing.Point(438, 0);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(24, 18);
			this.btnCategory.TabIndex = 1;
			this.btnCategory.Text = "...";
			this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
			// 
			// ucStep_PasswordProtected
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtCategory);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_PasswordProtected";
			this.Size = new System.Drawing.Size(464, 296);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCategory)).EndInit();
			this.txtCategory.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
