/*
 * Edits the Google Apps domain, an administrator user and password, and an optional second user
 * and password for sending mail, as one wizard step. LoadPropertyData fills the text boxes from
 * the global settings PPS_GOOGLEAPPS_OPTIONS and PPS_GOOGLEAPPS_MAILER, and SavePropertyData
 * writes both settings back from the same boxes. ValidateData first checks for empty fields, and
 * only when it may show messages does it contact Google Apps to verify each set of credentials.
 * The check box enables or disables the panel that holds the second credentials.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.GoogleApps;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Admin.Common;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Wizard step for the Google Apps domain and credentials.
	/// </summary>
	public class ucCredentials : ucBaseWizard
  {
    /// <summary>
    /// Hidden at design time; it only supplies the image that Init hands to the wizard.
    /// </summary>
    private PictureBox picCaption;
    private Label lblNote;
    private Panel panelCredentialsEx;
    private Xceed.Editors.WinTextBox txtPassword;
    private Label lblPassword;
    private Xceed.Editors.WinTextBox txtUser;
    private Label lblUsername;
    private Panel panelSettingsEx;
    private Xceed.Editors.WinTextBox txtDomain;
    private Label lblDomain;
    private Xceed.Editors.WinCheckBox chkGoogleAppsMail;
    /// <summary>
    /// Holds the second user and password. InitializeComponent creates it disabled, and
    /// chkGoogleAppsMail_CheckedChanged enables it.
    /// </summary>
    private Panel panel2wayPasswordEx;
    private Xceed.Editors.WinTextBox txt2WayPassword;
    /// <summary>
    /// Empty 15-pixel spacer docked left, which indents the second credential fields under the
    /// check box.
    /// </summary>
    private Panel panel2;
    private Label lbl2WayPassword;
    private Xceed.Editors.WinTextBox txt2WayUser;
    private Label lbl2WayUser;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

		public ucCredentials()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

      // Runs after InitializeComponent so that the controls it works on already exist.
      FontUtils.UpdateFont(this);

      // localization
      lblDomain.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLDOMAIN");
      lblUsername.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLUSERNAME");
      lblPassword.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLPASSWORD");
      lblNote.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLNOTE");
      this.chkGoogleAppsMail.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_CHKSENDEMAILUSINGGA");
      // Reuses the same username resource as lblUsername, so both user labels read the same.
      this.lbl2WayUser.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLUSERNAME");
      this.lbl2WayPassword.Text = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_LBLSENDEMAILUSINGGA");
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Owned components are released only on an explicit Dispose, not from the finalizer path.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Initializes the wizard for display.
    /// </summary>
    /// <param name="Title">Caption in the wizard.</param>
    /// <param name="TitleDesc">Description in the wizard.</param>
    /// <param name="InformationText">Contents of the information panel in the wizard.</param>
    /// <param name="WizardImage">Image in the wizard.</param>
    /// <param name="PropertiesImage">Image for properties dialog.</param>
    /// <param name="StepIndex">Which step I am.</param>
    /// <param name="StepCount">How many steps there are.</param>
    /// <param name="EnableBack">Is the back button allowed to be on when I become visible.</param>
    /// <param name="EnableNext">Is the next button allowed to be on when I become visible.</param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText,
      out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_TITLEDESC");
			// The information panel is left blank for this step.
			InformationText = "";

			// The same hidden picture is used for both the wizard and the properties dialog.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			// A single-step wizard: step 1 of 1.
			StepIndex = 1;
			StepCount = 1;

			EnableBack = true;
			EnableNext = true;
		}

    /// <summary>
    /// Is my data valid for moving on to the next thing.
    /// </summary>
    /// <param name="ShowMessages">Display reasons for not being valid to the user.</param>
    /// <returns>My data is valid.</returns>
    public override bool ValidateData(bool ShowMessages)
    {
      // Checks run in a fixed order and return at the first empty field, so the user sees one
      // message at a time. IsNullOrEmpty lets whitespace-only text pass.
      if (string.IsNullOrEmpty(txtDomain.Text))
      {
        if (ShowMessages)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_NODOMAINSPECIFIED"), 
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return false;
      }

      if (string.IsNullOrEmpty(txtUser.Text))
      {
        if (ShowMessages)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_NOUSERSPECIFIED"), 
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return false;
      }

      if (string.IsNullOrEmpty(txtPassword.Text))
      {
        if (ShowMessages)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_NOPASSWORDSPECIFIED"), 
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return false;
      }

      // The second user and password are required only while the check box is ticked. When it is
      // not ticked, any text in those boxes is ignored here but still saved.
      if (chkGoogleAppsMail.Checked && string.IsNullOrEmpty(txt2WayUser.Text))
      {
        if (ShowMessages)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_NOAPPSPECUSER"),
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return false;
      }

      if (chkGoogleAppsMail.Checked && string.IsNullOrEmpty(txt2WayPassword.Text))
      {
        if (ShowMessages)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_NOAPPSPECPASSWORD"),
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        return false;
      }

      // Verification over the network happens only when messages may be shown. A call with
      // ShowMessages false returns true once the field checks pass.
      if (ShowMessages)
      {
        // The domain box may hold several domains separated by '|'. For example, "a.com||b.com"
        // splits into "a.com", "" and "b.com". The empty piece is skipped, and both domains are
        // verified with the same administrator credentials.
        foreach (string Domain in txtDomain.Text.Split('|'))
        {
          if (!string.IsNullOrEmpty(Domain))
          {
            string sError = "";
            bool bResult = false;

            GoogleApps.Administration Admin = new GoogleApps.Administration(Domain,
              new Credentials(CredentialsTypeEnum.Password, txtUser.Text, txtPassword.Text),
              CommonSettings.GoogleApps.Proxy);
            // The progress form is disposed as soon as VerifyCredentials returns, success or
            // failure.
            using (ProgressForm Progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PASSWORD"), false))
            {
              bResult = Admin.VerifyCredentials(out sError);
            }
            // The first failing domain logs the error text, shows it in the message and stops
            // validation, so later domains are not checked.
            if (!bResult)
            {
              Installation.AlbeNixComputer.Log.Error(sError);

              MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_INVALIDCREDENTIALS", sError),
                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

              return false;
            }

            // The mail credentials are checked against the same domain, right after its
            // administrator credentials pass.
            if (chkGoogleAppsMail.Checked)
            {
              Admin = new GoogleApps.Administration(Domain,
                new Credentials(CredentialsTypeEnum.Password, txt2WayUser.Text, txt2WayPassword.Text),
                CommonSettings.GoogleApps.Proxy);
              using (ProgressForm Progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PASSWORD"), false))
              {
                bResult = Admin.VerifyCredentials(out sError);
              }
              if (!bResult)
              {
                Installation.AlbeNixComputer.Log.Error(sError);

                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_INVALIDGAEMAILCREDENTIALS", sError),
                  ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
              }
            }
          }
        }
      }


      return true;
    }

    /// <summary>
    /// Loads the data for the wizard to display.
    /// </summary>
    /// <param name="Item">object to load.</param>
    /// <returns>Data loaded.</returns>
    public override bool LoadPropertyData(object Item)
    {
      // The settings table is disposed once both settings have been read.
      using (TableSettings SettingsTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
      {
        ISetting SettingItem = SettingsTable.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");
        // If a setting is missing, its controls keep whatever values they already held.
        if (SettingItem != null)
        {
          IGoogleAppsOptions GoogleAppsOptions = (IGoogleAppsOptions)SettingItem.Data;

          txtDomain.Text = GoogleAppsOptions.Domain;

          txtUser.Text = GoogleAppsOptions.Credentials.UserName;
          txtPassword.Text = GoogleAppsOptions.Credentials.Password;
          // Only the options setting's timestamp is recorded; the mailer setting's is not.
          ItemDataList.LastModified = SettingItem.LastModified;
        }

        SettingItem = SettingsTable.GetSettingByName("PPS_GOOGLEAPPS_MAILER");
        if (SettingItem != null)
        {
          IGoogleAppsMailer GoogleAppsMailer = (IGoogleAppsMailer)SettingItem.Data;

          chkGoogleAppsMail.Checked = GoogleAppsMailer.Enable;
          // Null mailer credentials load as empty strings rather than failing.
          txt2WayUser.Text = (GoogleAppsMailer.Credentials != null ? GoogleAppsMailer.Credentials.UserName : "");
          txt2WayPassword.Text = (GoogleAppsMailer.Credentials != null ? GoogleAppsMailer.Credentials.Password : "");
        }
      }

      return true;
    }

    /// <summary>
    /// Saves the data in the wizard to the object it was loaded with.
    /// </summary>
    /// <returns>Data saved.</returns>
    public override bool SavePropertyData()
    {
      // Both settings are written unconditionally and this method always returns true. The mailer
      // credentials are stored even when the check box is off.
      using (TableSettings SettingsTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
      {
        // All domains are saved as the single '|'-separated string typed by the user.
        SettingsTable.UpdateSetting(Installation.User, SettingTypeEnum.Global, "PPS_GOOGLEAPPS_OPTIONS", SettingVersionEnum.Version1,
          new GoogleAppsOptions(txtDomain.Text, new Credentials(CredentialsTypeEnum.Password, txtUser.Text, txtPassword.Text)));

        SettingsTable.UpdateSetting(Installation.User, SettingTypeEnum.Global, "PPS_GOOGLEAPPS_MAILER", SettingVersionEnum.Version1,
          new GoogleAppsMailer(chkGoogleAppsMail.Checked, new Credentials(CredentialsTypeEnum.Password, txt2WayUser.Text, txt2WayPassword.Text)));
      }

      return true;
    }


    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
   /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCredentials));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.lblNote = new System.Windows.Forms.Label();
      this.panelCredentialsEx = new System.Windows.Forms.Panel();
      this.panel2wayPasswordEx = new System.Windows.Forms.Panel();
      this.txt2WayPassword = new Xceed.Editors.WinTextBox();
      this.lbl2WayPassword = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.chkGoogleAppsMail = new Xceed.Editors.WinCheckBox();
      this.txtPassword = new Xceed.Editors.WinTextBox();
      this.lblPassword = new System.Windows.Forms.Label();
      this.txtUser = new Xceed.Editors.WinTextBox();
      this.lblUsername = new System.Windows.Forms.Label();
      this.panelSettingsEx = new System.Windows.Forms.Panel();
      this.txtDomain = new Xceed.Editors.WinTextBox();
      this.lblDomain = new System.Windows.Forms.Label();
      this.lbl2WayUser = new System.Windows.Forms.Label();
      this.txt2WayUser = new Xceed.Editors.WinTextBox();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      this.panelCredentialsEx.SuspendLayout();
      this.panel2wayPasswordEx.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txt2WayPassword)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
      this.panelSettingsEx.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txt2WayUser)).BeginInit();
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
      this.lblNote.Location = new System.Drawing.Point(0, 213);
      this.lblNote.Name = "lblNote";
      this.lblNote.Size = new System.Drawing.Size(464, 83);
      this.lblNote.TabIndex = 16;
      this.lblNote.Text = "note:";
      // 
      // panelCredentialsEx
      // 
      this.panelCredentialsEx.Controls.Add(this.panel2wayPasswordEx);
      this.panelCredentialsEx.Controls.Add(this.chkGoogleAppsMail);
      this.panelCredentialsEx.Controls.Add(this.txtPassword);
      this.panelCredentialsEx.Controls.Add(this.lblPassword);
      this.panelCredentialsEx.Controls.Add(this.txtUser);
      this.panelCredentialsEx.Controls.Add(this.lblUsername);
      this.panelCredentialsEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelCredentialsEx.Location = new System.Drawing.Point(0, 36);
      this.panelCredentialsEx.Name = "panelCredentialsEx";
      this.panelCredentialsEx.Size = new System.Drawing.Size(464, 173);
      this.panelCredentialsEx.TabIndex = 21;
      // 
      // panel2wayPasswordEx
      // 
      this.panel2wayPasswordEx.Controls.Add(this.txt2WayPassword);
      this.panel2wayPasswordEx.Controls.Add(this.lbl2WayPassword);
      this.panel2wayPasswordEx.Controls.Add(this.txt2WayUser);
      this.panel2wayPasswordEx.Controls.Add(this.lbl2WayUser);
      this.panel2wayPasswordEx.Controls.Add(this.panel2);
      this.panel2wayPasswordEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2wayPasswordEx.Enabled = false;
      this.panel2wayPasswordEx.Location = new System.Drawing.Point(0, 93);
      this.panel2wayPasswordEx.Name = "panel2wayPasswordEx";
      this.panel2wayPasswordEx.Size = new System.Drawing.Size(464, 77);
      this.panel2wayPasswordEx.TabIndex = 23;
      // 
      // txt2WayPassword
      // 
      this.txt2WayPassword.Dock = System.Windows.Forms.DockStyle.Top;
      this.txt2WayPassword.DropDownButton = null;
      this.txt2WayPassword.Location = new System.Drawing.Point(15, 52);
      this.txt2WayPassword.Name = "txt2WayPassword";
      this.txt2WayPassword.Size = new System.Drawing.Size(449, 20);
      this.txt2WayPassword.TabIndex = 1;
      this.txt2WayPassword.TextBoxArea.Name = "";
      ((System.Windows.Forms.TextBox)(this.txt2WayPassword.TextBoxArea)).PasswordChar = '*';
      this.txt2WayPassword.TextBoxArea.TabIndex = 0;
      this.txt2WayPassword.UIStyle = Xceed.UI.UIStyle.Whidbey;
      // 
      // lbl2WayPassword
      // 
      this.lbl2WayPassword.Dock = System.Windows.Forms.DockStyle.Top;
      this.lbl2WayPassword.Location = new System.Drawing.Point(15, 36);
      this.lbl2WayPassword.Name = "lbl2WayPassword";
      this.lbl2WayPassword.Size = new System.Drawing.Size(449, 16);
      this.lbl2WayPassword.TabIndex = 26;
      this.lbl2WayPassword.Text = "password:";
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(15, 77);
      this.panel2.TabIndex = 24;
      // 
      // chkGoogleAppsMail
      // 
      this.chkGoogleAppsMail.Checked = false;
      this.chkGoogleAppsMail.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkGoogleAppsMail.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkGoogleAppsMail.Location = new System.Drawing.Point(0, 72);
      this.chkGoogleAppsMail.Name = "chkGoogleAppsMail";
      this.chkGoogleAppsMail.Size = new System.Drawing.Size(464, 21);
      this.chkGoogleAppsMail.TabIndex = 22;
      this.chkGoogleAppsMail.Text = "send emails using ga";
      this.chkGoogleAppsMail.UIStyle = Xceed.UI.UIStyle.Whidbey;
      this.chkGoogleAppsMail.CheckedChanged += new System.EventHandler(this.chkGoogleAppsMail_CheckedChanged);
      // 
      // txtPassword
      // 
      this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtPassword.DropDownButton = null;
      this.txtPassword.Location = new System.Drawing.Point(0, 52);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.Size = new System.Drawing.Size(464, 20);
      this.txtPassword.TabIndex = 4;
      this.txtPassword.TextBoxArea.Name = "";
      ((System.Windows.Forms.TextBox)(this.txtPassword.TextBoxArea)).PasswordChar = '*';
      this.txtPassword.TextBoxArea.TabIndex = 0;
      this.txtPassword.UIStyle = Xceed.UI.UIStyle.Whidbey;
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
      this.txtUser.Size = new System.Drawing.Size(464, 20);
      this.txtUser.TabIndex = 2;
      this.txtUser.TextBoxArea.Name = "";
      this.txtUser.TextBoxArea.TabIndex = 0;
      this.txtUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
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
      this.panelSettingsEx.Controls.Add(this.txtDomain);
      this.panelSettingsEx.Controls.Add(this.lblDomain);
      this.panelSettingsEx.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSettingsEx.Location = new System.Drawing.Point(0, 0);
      this.panelSettingsEx.Name = "panelSettingsEx";
      this.panelSettingsEx.Size = new System.Drawing.Size(464, 213);
      this.panelSettingsEx.TabIndex = 21;
      // 
      // txtDomain
      // 
      this.txtDomain.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtDomain.DropDownButton = null;
      this.txtDomain.Location = new System.Drawing.Point(0, 16);
      this.txtDomain.Name = "txtDomain";
      this.txtDomain.Size = new System.Drawing.Size(464, 20);
      this.txtDomain.TabIndex = 1;
      this.txtDomain.TextBoxArea.Name = "";
      this.txtDomain.TextBoxArea.TabIndex = 0;
      this.txtDomain.UIStyle = Xceed.UI.UIStyle.Whidbey;
      // 
      // lblDomain
      // 
      this.lblDomain.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblDomain.Location = new System.Drawing.Point(0, 0);
      this.lblDomain.Name = "lblDomain";
      this.lblDomain.Size = new System.Drawing.Size(464, 16);
      this.lblDomain.TabIndex = 22;
      this.lblDomain.Text = "domain:";
      // 
      // lbl2WayUser
      // 
      this.lbl2WayUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.lbl2WayUser.Location = new System.Drawing.Point(15, 0);
      this.lbl2WayUser.Name = "lbl2WayUser";
      this.lbl2WayUser.Size = new System.Drawing.Size(449, 16);
      this.lbl2WayUser.TabIndex = 27;
      this.lbl2WayUser.Text = "user:";
      // 
      // txt2WayUser
      // 
      this.txt2WayUser.Dock = System.Windows.Forms.DockStyle.Top;
      this.txt2WayUser.DropDownButton = null;
      this.txt2WayUser.Location = new System.Drawing.Point(15, 16);
      this.txt2WayUser.Name = "txt2WayUser";
      this.txt2WayUser.Size = new System.Drawing.Size(449, 20);
      this.txt2WayUser.TabIndex = 0;
      this.txt2WayUser.TextBoxArea.Name = "";
      this.txt2WayUser.TextBoxArea.TabIndex = 0;
      this.txt2WayUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
      // 
      // ucCredentials
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.lblNote);
      this.Controls.Add(this.panelSettingsEx);
      this.Controls.Add(this.picCaption);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucCredentials";
      this.Size = new System.Drawing.Size(464, 296);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.panelCredentialsEx.ResumeLayout(false);
      this.panel2wayPasswordEx.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txt2WayPassword)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
      this.panelSettingsEx.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txt2WayUser)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Wired up in InitializeComponent. It keeps the second-credentials panel enabled exactly while
    /// the box is checked.
    /// </summary>
    private void chkGoogleAppsMail_CheckedChanged(object sender, EventArgs e)
    {
      this.panel2wayPasswordEx.Enabled = chkGoogleAppsMail.Checked;
    }
  }
}
