/*
 * A modal dialog that collects an LDAP user name, password and, optionally, an authentication
 * type, and returns them as an ILdapCredentials object. The constructor replaces the designer's
 * placeholder texts with localized strings. It shows the authentication combo only when the
 * machine-level "LdapShowAuth" registry value is true. Callers can prefill the fields through the
 * Credentials setter before showing the dialog. After the dialog closes with OK, they read the
 * Credentials getter.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.ComponentModel;
using System.Text;
using System.DirectoryServices;

using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.UI;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Registry;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmLdapCredentials : Form
    {
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Label lblTitle;
		private System.ComponentModel.Container components = null;

		public frmLdapCredentials(QuariTo.Data.Common.IInstallation installation)
		{
			// Must run first, because the localization lines below write into controls that this
			// call creates.
			InitializeComponent();

			//Resources
		    FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("FRMADLOGIN_CAPTION");
			lblTitle.Text       = ResourceUtils.GetString("FRMADLOGIN_LBLTITLE");
			lblTitleDesc.Text   = ResourceUtils.GetString("FRMADLOGIN_LBLTITLEDESC");
			lblUser.Text		= ResourceUtils.GetString("FRMADLOGIN_LBLNAME");
			lblPwd.Text         = ResourceUtils.GetString("FRMADLOGIN_LBLPASSWORD");
            lblAuth.Text	    = ResourceUtils.GetString("FRMADLOGIN_LBLAUTHENTICATION");		    
			btnOK.Text          = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text      = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text		= ResourceUtils.GetString("BTN_HELP");

            // With the default of false, the combo stays hidden, and Authentication then reports
            // None whatever item is selected. Index 0 is the "None" item.
            if (QuariTo.Registry.RegistryAccess.GetLMValue(installation.Computer.ProductType, "LdapShowAuth", false))
            {
                lblAuth.Visible = true;
                comboAuthentication.Visible = true;
                comboAuthentication.SelectedIndex = 0;
            }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public string User
        {
            get { return txtUser.Text; }
        }

        public string Password
        {
            get { return txtPwd.Text; }
        }

        /// <summary>
        /// Enum.Parse turns the first column's text into an enum member, so "SecureSocketsLayer"
        /// becomes AuthenticationTypes.SecureSocketsLayer. Every item string therefore has to match
        /// a member name exactly.
        /// </summary>
        public AuthenticationTypes Authentication
        {
            get 
            {
                if (comboAuthentication.Visible && comboAuthentication.SelectedIndex != -1)
                    return (AuthenticationTypes)Enum.Parse(typeof(AuthenticationTypes), ((Object[])(comboAuthentication.SelectedItem.Values))[0].ToString());

                return AuthenticationTypes.None;
            }
        }

        public QuariTo.ActiveDirectory.ILdapCredentials Credentials
        {
            // Builds a new object from the current field contents on every read.
            get { return new QuariTo.ActiveDirectory.LdapCredentials(User, Password, Authentication); }
            // A null value leaves the fields unchanged. The authentication item is selected even
            // while the combo is hidden.
            set 
            {
                if (value != null)
                {
                    txtUser.Text = value.UserName;
                    txtPwd.Text = value.Password;

                    // Matches by the enum's ToString text. A combined flag value such as "Secure,
                    // Sealing" equals no single item, so the previous selection stays.
                    foreach (Xceed.Editors.ComboBoxItem i in comboAuthentication.Items)
                        if (value.Authentication.ToString().Equals(((Object[])(i.Values))[0].ToString()))
                            comboAuthentication.SelectedItem = i;
                }
            }
        }

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Trimming makes whitespace-only input count as empty. The password is checked only
			// once the user name passes, and the dialog stays open after either message. The User
			// and Password properties still return the untrimmed text.
			if(txtUser.Text.Trim().Length==0)
				MessageBox.Show( this , ResourceUtils.GetString("FRMADLOGIN_VALIDATION_NOUSERPECIFIED") , ResourceUtils.GetString("MSGBOX_ERROR_CAPTION") , MessageBoxButtons.OK , MessageBoxIcon.Error);
                
			else if(txtPwd.Text.Trim().Length==0)
				MessageBox.Show( this , ResourceUtils.GetString("FRMADLOGIN_VALIDATION_NOPASSWORDPECIFIED") , ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK , MessageBoxIcon.Error);

			else 
			{
				// Setting DialogResult makes ShowDialog return OK to the caller.
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "Credentials.htm");
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinButton btnHelp;
		private System.Windows.Forms.Label lblTitleDesc;
		private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinTextBox txtUser;
        private Xceed.Editors.WinTextBox txtPwd;
        private Xceed.Editors.WinComboBox comboAuthentication;
        private Xceed.Editors.WinButton dropDownButton1;
        private System.Windows.Forms.Label lblAuth;

        /// <summary>
        /// Lays out a caption band docked at the top. Below it sit top-docked labels and fields,
        /// separated by 4-pixel spacer panels, with the button bar docked at the bottom. The combo
        /// items are the names that the Authentication property parses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLdapCredentials));
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtPwd = new Xceed.Editors.WinTextBox();
            this.lblPwd = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblAuth = new System.Windows.Forms.Label();
            this.comboAuthentication = new Xceed.Editors.WinComboBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication.DropDownControl)).BeginInit();
            this.comboAuthentication.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(374, 40);
            this.panelDesc.TabIndex = 2;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(342, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(342, 20);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(374, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(374, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.comboAuthentication);
            this.panelClient.Controls.Add(this.lblAuth);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Controls.Add(this.panel3);
            this.panelClient.Controls.Add(this.txtPwd);
            this.panelClient.Controls.Add(this.lblPwd);
            this.panelClient.Controls.Add(this.panel1);
            this.panelClient.Controls.Add(this.txtUser);
            this.panelClient.Controls.Add(this.lblUser);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(374, 170);
            this.panelClient.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 141);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(354, 29);
            this.panelButtons.TabIndex = 99;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(166, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(258, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(262, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(0, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(354, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(354, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 85);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(354, 4);
            this.panel3.TabIndex = 31;
            // 
            // txtPwd
            // 
            this.txtPwd.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPwd.DropDownButton = null;
            this.txtPwd.Location = new System.Drawing.Point(10, 65);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.TextBoxArea.Name = "";
            ((System.Windows.Forms.TextBox)(this.txtPwd.TextBoxArea)).PasswordChar = '*';
            this.txtPwd.TextBoxArea.SelectOnFocus = true;
            this.txtPwd.TextBoxArea.TabIndex = 0;
            this.txtPwd.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.txtPwd.Size = new System.Drawing.Size(354, 20);
            this.txtPwd.TabIndex = 3;
            // 
            // lblPwd
            // 
            this.lblPwd.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPwd.Location = new System.Drawing.Point(10, 50);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(354, 15);
            this.lblPwd.TabIndex = 28;
            this.lblPwd.Text = "FRMADLOGIN_LBLPASSWORD";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(354, 4);
            this.panel1.TabIndex = 29;
            // 
            // txtUser
            // 
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(10, 26);
            this.txtUser.Name = "txtUser";
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.SelectOnFocus = true;
            this.txtUser.TextBoxArea.TabIndex = 0;
            this.txtUser.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.txtUser.Size = new System.Drawing.Size(354, 20);
            this.txtUser.TabIndex = 2;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUser.Location = new System.Drawing.Point(10, 10);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(354, 16);
            this.lblUser.TabIndex = 27;
            this.lblUser.Text = "FRMADLOGIN_LBLNAME";
            // 
            // lblAuth
            // 
            this.lblAuth.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAuth.Location = new System.Drawing.Point(10, 89);
            this.lblAuth.Name = "lblAuth";
            this.lblAuth.Size = new System.Drawing.Size(354, 15);
            this.lblAuth.TabIndex = 100;
            this.lblAuth.Text = "authentication";
            this.lblAuth.Visible = false;
            // 
            // comboAuthentication
            // 
            this.comboAuthentication.AllowFreeText = false;
            this.comboAuthentication.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboAuthentication.Controls.Add(this.dropDownButton1);
            this.comboAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboAuthentication.DropDownButton = this.dropDownButton1;
            this.comboAuthentication.DropDownControl.Size = new System.Drawing.Size(352, 240);
            this.comboAuthentication.DropDownControl.TabIndex = 0;
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "None"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Secure"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Encryption"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "SecureSocketsLayer"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "ReadonlyServer"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Anonymous"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "FastBind"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Signing"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Sealing"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "Delegation"}));
            this.comboAuthentication.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "ServerBind"}));
            this.comboAuthentication.Location = new System.Drawing.Point(10, 104);
            this.comboAuthentication.Name = "comboAuthentication";
            this.comboAuthentication.TextBoxArea.Name = "";
            this.comboAuthentication.TextBoxArea.TabIndex = 0;
            this.comboAuthentication.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.comboAuthentication.Visible = false;
            this.comboAuthentication.Size = new System.Drawing.Size(354, 20);
            this.comboAuthentication.TabIndex = 101;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ControlThemed, Xceed.Editors.ButtonImageType.DownArrow);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(336, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
            this.dropDownButton1.TabIndex = 1;
            // 
            // frmLdapCredentials
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 225);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 250);
            this.Name = "frmLdapCredentials";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FRMADLOGIN_CAPTION";
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication)).EndInit();
            this.comboAuthentication.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
