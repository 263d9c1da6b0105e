/*
 * Shows a wizard or property page for the Office 365 account name and password and a choice of
 * sending mail through EWS. LoadPropertyData fills the fields from the stored global setting
 * "PPS_OFFICE365_OPTIONS" and from the system parameter "SYS_OFFICE365_USE_SMTP". ValidateData
 * requires both fields and, when allowed to show messages, checks the credentials against Office
 * 365 and creates an application impersonation for the account. SavePropertyData writes both
 * values back, storing the checkbox inverted as the SMTP flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.UI;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucCredentials : ucBaseWizard
	{
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Panel panelCredentialsEx;
		private Xceed.Editors.WinTextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private Xceed.Editors.WinTextBox txtUser;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Panel panelSettingsEx;
		private Xceed.Editors.WinCheckBox chkEWSMail;
		/// <summary>
		/// This is the designer's component container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucCredentials()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Fonts are updated before the localized texts are assigned, so the labels are sized
			// with the final font.
			FontUtils.UpdateFont(this);

			lblUsername.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_LBLUSERNAME");
			lblPassword.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_LBLPASSWORD");
			lblNote.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_LBLNOTE");
            chkEWSMail.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_CHKSENDEMAILUSINGEWS");
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		//---------------------------------------------------------------------
		#region override
		public override void Init(out string Title, out string TitleDesc,out string InformationText, 
			out Image WizardImage, out Image PropertiesImage, 
			out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLEDESC");
			InformationText = "";

			// picCaption is hidden in the designer and serves only to carry the caption image for
			// both wizard and property views.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			// The page presents itself as step 1 of 1 with both Back and Next enabled.
			StepIndex = 1;
			StepCount = 1;

			EnableBack = true;
			EnableNext = true;
        }

        /// <summary>
        /// The checks run in order (user name, then password) and stop at the first empty field.
        /// The online check runs only when ShowMessages is true, so a silent validation passes on
        /// two non-empty fields alone.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            // Check username length
            if (string.IsNullOrEmpty(txtUser.Text))
            {
                if (ShowMessages)
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_VALIDATION_NOUSERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false; 
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                if (ShowMessages)
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_VALIDATION_NOPASSWORDSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }
 
            if (ShowMessages)
            {
                bool blnVerifyCredentials = false;
                string strError = "";

                // The administration object uses basic credentials from the text boxes and the
                // configured Office 365 proxy, and the using block disposes it before any
                // invalid-credentials message appears.
                using (Office365.Administration objOffice365 = new Office365.Administration(
                    new Credentials(CredentialsTypeEnum.Basic,
                        txtUser.Text,
                        txtPassword.Text
                        ),
                    CommonSettings.Office365.Proxy 
                    ))
                {
                    using (ProgressForm objProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PASSWORD"), false))
                    {
                        // The progress form stays open while the credentials are verified and the
                        // impersonation is created.
                        blnVerifyCredentials = objOffice365.VerifyCredentials(out strError);
                        if (blnVerifyCredentials)
                        {
                            try
                            {
                                // If impersonation fails, an error is shown, but
                                // blnVerifyCredentials is still true, so ValidateData returns
                                // true. For example, correct credentials with a failed
                                // impersonation produce one message box and a result of true.
                                objOffice365.CreateApplicationImpersonation("AlbeNix Signatures", txtUser.Text);
                            }
                            catch
                            {
                                // The progress form is hidden and pending window messages are
                                // processed so that the progress form is off screen before the
                                // error box opens.
                                objProgress.Hide();
                                Application.DoEvents();

                                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_VALIDATION_FAILTOIMPERSONATE", txtUser.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }                    
                    }
                    Application.DoEvents();
                }

                if (!blnVerifyCredentials)
                {
                    // The verifier's error text is both logged and inserted into the shown
                    // message.
                    Installation.AlbeNixComputer.Log.Error(strError);
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_VALIDATION_INVALIDCREDENTIALS", strError), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
	
			return true;						
		}
        public override bool LoadPropertyData(object Item)
        {
            using (TableSettings dalSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting objSetting = dalSettings.GetSettingByName("PPS_OFFICE365_OPTIONS");
                // When the setting is absent, the text boxes keep their current values and
                // LastModified is left unchanged.
                if (objSetting != null)
                {
                    // The stored data is cast directly to IOffice365Options, and the password is
                    // read back as stored.
                    IOffice365Options objOptions = (IOffice365Options)objSetting.Data;
                    txtUser.Text = objOptions.Credentials.UserName;
                    txtPassword.Text = objOptions.Credentials.Password;

                    ItemDataList.LastModified = objSetting.LastModified;
                }
            }

            // The checkbox shows the inverse of the SMTP flag. Because false is passed as the
            // default, the box starts checked whenever that default applies.
            chkEWSMail.Checked = !Installation.GetSystemParameter("SYS_OFFICE365_USE_SMTP", false);

            return true;
        }
        public override bool SavePropertyData()
        {
            using (TableSettings dalSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                dalSettings.UpdateSetting(Installation.User, SettingTypeEnum.Global, "PPS_OFFICE365_OPTIONS", SettingVersionEnum.Version2, 
                    new Office365Options(null, new Credentials(CredentialsTypeEnum.Basic, txtUser.Text, txtPassword.Text)));

            // The flag is written as the inverse of the checkbox, so a checked box stores false.
            Installation.SetSystemParameter("SYS_OFFICE365_USE_SMTP", !chkEWSMail.Checked);

            return true;
        }
		#endregion
		//---------------------------------------------------------------------

		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCredentials));
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.panelCredentialsEx = new System.Windows.Forms.Panel();
            this.txtPassword = new Xceed.Editors.WinTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.panelSettingsEx = new System.Windows.Forms.Panel();
            this.chkEWSMail = new Xceed.Editors.WinCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelCredentialsEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            this.panelSettingsEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 260);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(24, 20);
            this.picCaption.TabIndex = 6;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNote.Location = new System.Drawing.Point(0, 101);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(464, 195);
            this.lblNote.TabIndex = 16;
            this.lblNote.Text = "note:";
            // 
            // panelCredentialsEx
            // 
            this.panelCredentialsEx.Controls.Add(this.chkEWSMail);
            this.panelCredentialsEx.Controls.Add(this.txtPassword);
            this.panelCredentialsEx.Controls.Add(this.lblPassword);
            this.panelCredentialsEx.Controls.Add(this.txtUser);
            this.panelCredentialsEx.Controls.Add(this.lblUsername);
            this.panelCredentialsEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCredentialsEx.Location = new System.Drawing.Point(0, 0);
            this.panelCredentialsEx.Name = "panelCredentialsEx";
            this.panelCredentialsEx.Size = new System.Drawing.Size(464, 98);
            this.panelCredentialsEx.TabIndex = 21;
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPassword.DropDownButton = null;
            this.txtPassword.Location = new System.Drawing.Point(0, 52);
            this.txtPassword.Name = "txtPassword";
            // 
            // txtPassword.TextBoxArea
            // 
            this.txtPassword.TextBoxArea.Name = "";
            this.txtPassword.TextBoxArea.PasswordChar = '*';
            this.txtPassword.TextBoxArea.TabIndex = 0;
            this.txtPassword.UIStyle = Xceed.UI.UIStyle.Office2007Black;
            this.txtPassword.Size = new System.Drawing.Size(464, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(0, 36);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(464, 16);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "password:";
            // 
            // txtUser
            // 
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(0, 16);
            this.txtUser.Name = "txtUser";
            // 
            // txtUser.TextBoxArea
            // 
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.TabIndex = 0;
            this.txtUser.UIStyle = Xceed.UI.UIStyle.Office2007Black;
            this.txtUser.Size = new System.Drawing.Size(464, 20);
            this.txtUser.TabIndex = 2;
            // 
            // lblUsername
            // 
            this.lblUsername.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUsername.Location = new System.Drawing.Point(0, 0);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(464, 16);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "user:";
            // 
            // panelSettingsEx
            // 
            this.panelSettingsEx.Controls.Add(this.panelCredentialsEx);
            this.panelSettingsEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettingsEx.Location = new System.Drawing.Point(0, 0);
            this.panelSettingsEx.Name = "panelSettingsEx";
            this.panelSettingsEx.Size = new System.Drawing.Size(464, 101);
            this.panelSettingsEx.TabIndex = 21;
            // 
            // chkEWSMail
            // 
            this.chkEWSMail.Checked = false;
            this.chkEWSMail.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEWSMail.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkEWSMail.Location = new System.Drawing.Point(0, 72);
            this.chkEWSMail.Name = "chkEWSMail";
            this.chkEWSMail.Size = new System.Drawing.Size(464, 21);
            this.chkEWSMail.TabIndex = 24;
            this.chkEWSMail.Text = "send emails using ews";
            this.chkEWSMail.UIStyle = Xceed.UI.UIStyle.Office2007Black;
            // 
            // ucCredentials
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.panelSettingsEx);
            this.Controls.Add(this.picCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCredentials";
            this.Size = new System.Drawing.Size(464, 296);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelCredentialsEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            this.panelSettingsEx.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
