/*
 * Shows a modal dialog where the user chooses between the default directory server and a named
 * one, and between default credentials and a typed user name, password and authentication type.
 * The constructor fills the controls from an optional computer and stored credentials. The
 * CheckedChanged handlers enable or disable the panels that belong to each radio. OK checks the
 * fields and tries to read the directory's naming context with the chosen settings, and closes
 * only if that works. After ShowDialog returns OK, the caller reads the choices through the
 * Computer, Credentials and UseDefault properties.
 */
using System;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Editors;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
using frmSelectComputer = QuariTo.AlbeNix.Email.Admin.Common.frmSelectComputer;
namespace QuariTo.AlbeNix.Signatures.Admin.Common {
    /// <summary>
    /// AcceptButton is btnOK and CancelButton is btnCancel, so Enter runs the same checks as
    /// clicking OK, and Escape closes the dialog with Cancel.
    /// </summary>
    public class frmLDAPCredentials : Form {
        private Panel panelCaption;
        private PictureBox pictureBox1;
        private ImageList imagelistItems;
        private System.ComponentModel.IContainer components;
        private Panel panelCaption_Sep1;
        private Panel panelCaption_Sep2;
        private Panel panelClient;
        private WinPanel panelButtons;
        private WinButton btnOK;
        private Panel panelClientBottom;
        private Panel panelButtonsSep1;
        private WinButton btnCancel;
        private WinButton btnHelp;
        private WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private Label lblTitleDesc;
        private Label lblTitle;
        private WinTextBox txtServer;
        private WinButton btnServer;
        private Panel panelServer;
        private Panel panelCustomServer;
        private Panel panelCredentials;
        private Label lblAuthentication;
        private WinTextBox txtPassword;
        private Label lblPassword;
        private WinTextBox txtUser;
        private Label lblUser;
        private Panel panel4;
        private RadioButton radioCustomCredentials;
        private RadioButton radioDefaultCredentials;
        private Panel panel3;
        private RadioButton radioCustomServer;
        private RadioButton radioDefaultServer;
        /// <summary>
        /// Each item has two columns: a localized description, which is the only one shown, and the
        /// authentication value as an int.
        /// </summary>
        private WinComboBox comboAuthentication;
        private WinButton comboAuthenticationDropDownButton;

        /// <summary>
        /// panelServer also holds the credential radios and fields. When showServer is false, the
        /// values passed in here are the only input that OK checks and the properties return.
        /// </summary>
        public frmLDAPCredentials(IComputer computer, ILdapCredentials credentials, bool showServer) {
            // Must run first: it creates every control and starts with both default radios checked
            // and both option panels disabled.
            InitializeComponent();

            // Hiding the panel leaves the radio states untouched, so the properties still reflect
            // the constructor's defaults.
            this.panelServer.Visible = showServer;

            // Set strings
            this.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_CAPTION");
            lblTitle.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_TITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_TITLEDESC");
            this.radioDefaultServer.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_RADIODEFSERVER");
            this.radioCustomServer.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_RADIOCUSTOMSERVER");
            this.radioDefaultCredentials.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_RADIODEFCREDENTIALS");
            this.radioCustomCredentials.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_RADIOCUSTOMCREDENTIALS");
            this.lblUser.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_LBLUSER");
            this.lblPassword.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_LBLPASSWORD");
            this.lblAuthentication.Text = ResourceUtils.GetString("FRMLDAPCREDENTIALS_LBLAUTHENTICATION");

            // Populate comboAuthentication
            foreach (string authtype in Enum.GetNames(typeof(AuthenticationTypes)))
                this.comboAuthentication.Items.Add(ResourceUtils.GetString(string.Format("FRMLDAPCREDENTIALS_COMBOAUTHENTICATION_{0}", authtype)), (int)Enum.Parse(typeof(AuthenticationTypes), authtype));
            // Selecting the first item up front means the Credentials getter always finds a
            // selected item, even when no stored authentication value matches one below.
            this.comboAuthentication.SelectedIndex = 0;

            // Replaces the placeholder button texts set in the designer.
            this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
            this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

            // A null computer leaves the default server checked and txtServer empty.
            if (computer != null) {
                // Checking this radio raises CheckedChanged, which enables the custom-server panel
                // that starts disabled.
                this.radioCustomServer.Checked = true;
                this.txtServer.Text = computer.Name;
            }

            // Stored credentials are applied only together with a computer. With a null computer
            // they are ignored and both default options stay checked.
            if ((computer != null) && (credentials != null)) {
                // Checking this radio raises CheckedChanged, which enables panelCredentials so the
                // filled fields can be edited.
                this.radioCustomCredentials.Checked = true;
                this.txtUser.Text = credentials.UserName;
                this.txtPassword.Text = credentials.Password;
                // Column 1 of each item holds the authentication value as an int. If no item
                // matches, the first item stays selected; if several names share a value, the
                // first in list order wins.
                foreach (ComboBoxItem item in this.comboAuthentication.Items)
                    if ((int)item[1] == (int)credentials.Authentication) {
                        this.comboAuthentication.SelectedItem = item;
                        break;
                    }
            }
        }

        /// <summary>
        /// Disposing components also releases the image list created with that container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True whenever the Computer property would return null.
        /// </summary>
        public bool UseDefaultServer {
            get { return this.radioDefaultServer.Checked; }
        }

        /// <summary>
        /// Returns null for the default server. Otherwise it builds a new computer from the typed
        /// name and the configured remote port.
        /// </summary>
        public IComputer Computer {
            get {
                // Only the radio is checked here. An empty or stale txtServer is rejected by
                // btnOK_Click, not by this getter.
                if (this.radioDefaultServer.Checked)
                    return null;

                return new QuariTo.AlbeNix.Signatures.Data.Common.Computer(
                    ProductTypeEnum.AlbeNix,
                    this.txtServer.Text,
                    CommonSettings.Default.RemotePort);
            }
        }

        public bool UseDefaultCredentials {
            // True whenever the Credentials property would return null.
            get { return this.radioDefaultCredentials.Checked; }
        }

        /// <summary>
        /// Returns null for default credentials. Otherwise the authentication type comes from
        /// column 1 of the selected item.
        /// </summary>
        public ILdapCredentials Credentials {
            get {
                if (this.radioDefaultCredentials.Checked)
                    return null;

                // The item's int is cast back to the enum. For example, the item added for
                // AuthenticationTypes.Secure holds 1, and (AuthenticationTypes)1 gives Secure
                // again.
                return new LdapCredentials(this.txtUser.Text, this.txtPassword.Text, (AuthenticationTypes)(int)comboAuthentication.SelectedItem[1]);
            }
        }

        /// <summary>
        /// The checks run in a fixed order: server name, user, password, then the directory read.
        /// The first failure shows its message and returns, so the dialog stays open with the
        /// user's input unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Validate
            if (this.radioCustomServer.Checked && string.IsNullOrEmpty(this.txtServer.Text)) {
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPCREDENTIALS_VALIDATE_NOSERVERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The credential checks depend only on the credentials radio, so they also run when
            // the default server is chosen.
            if (this.radioCustomCredentials.Checked && string.IsNullOrEmpty(this.txtUser.Text)) {
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPCREDENTIALS_VALIDATE_NOUSERSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An empty password is refused, so custom credentials always have a non-empty user and
            // password when the connection is tried.
            if (this.radioCustomCredentials.Checked && string.IsNullOrEmpty(this.txtPassword.Text)) {
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPCREDENTIALS_VALIDATE_NOPASSWORDSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try {
                // Computer and Credentials build new objects on every call, so the same server and
                // login settings are read here twice. An empty naming-context path counts as a
                // failed connection, and any exception keeps the dialog open.
                ILdapObject ldapRoot = new LdapObject(ActiveDirectoryAccess.GetNamingContext(this.Computer, this.Credentials), this.Credentials);
                // A naming context that resolves to an empty path is turned into an exception, so
                // it reaches the same error message as a failed connection.
                if (string.IsNullOrEmpty(ldapRoot.Path))
                    throw new Exception(ResourceUtils.GetString("FRMLDAPCREDENTIALS_VALIDATE_NONAMINGCONTEXT"));
            } catch (Exception ex) {
                // The message text includes the exception's message as a format argument.
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPCREDENTIALS_VALIDATE_FAILEDTOCONNECT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // DialogResult is set to OK only after validation and the directory read both succeed.
            // Cancel gets its result from the button's own DialogResult.
            this.DialogResult = DialogResult.OK;
            // Close after setting DialogResult ends the modal loop with OK, and the caller can
            // then read the properties.
            this.Close();
        }

        private void btnHelp_Click(System.Object sender, EventArgs e) {
            // Opens the help topic for this dialog, with this form as the owner.
            HelpUtils.ShowHelp(this, "SelectADCredentials.htm");
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLDAPCredentials));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelServer = new System.Windows.Forms.Panel();
            this.panelCustomServer = new System.Windows.Forms.Panel();
            this.panelCredentials = new System.Windows.Forms.Panel();
            this.comboAuthentication = new Xceed.Editors.WinComboBox();
            this.comboAuthenticationDropDownButton = new Xceed.Editors.WinButton();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.txtPassword = new Xceed.Editors.WinTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioCustomCredentials = new System.Windows.Forms.RadioButton();
            this.radioDefaultCredentials = new System.Windows.Forms.RadioButton();
            this.txtServer = new Xceed.Editors.WinTextBox();
            this.btnServer = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioCustomServer = new System.Windows.Forms.RadioButton();
            this.radioDefaultServer = new System.Windows.Forms.RadioButton();
            this.panelClientBottom = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panelServer.SuspendLayout();
            this.panelCustomServer.SuspendLayout();
            this.panelCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication)).BeginInit();
            this.comboAuthentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
            this.txtServer.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(592, 40);
            this.panelCaption.TabIndex = 6;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(560, 16);
            this.lblTitleDesc.TabIndex = 8;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(560, 20);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(592, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(592, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelServer);
            this.panelClient.Controls.Add(this.panelClientBottom);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(592, 302);
            this.panelClient.TabIndex = 7;
            // 
            // panelServer
            // 
            this.panelServer.Controls.Add(this.panelCustomServer);
            this.panelServer.Controls.Add(this.radioCustomServer);
            this.panelServer.Controls.Add(this.radioDefaultServer);
            this.panelServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelServer.Location = new System.Drawing.Point(10, 10);
            this.panelServer.Name = "panelServer";
            this.panelServer.Size = new System.Drawing.Size(572, 228);
            this.panelServer.TabIndex = 106;
            // 
            // panelCustomServer
            // 
            this.panelCustomServer.Controls.Add(this.panelCredentials);
            this.panelCustomServer.Controls.Add(this.panel4);
            this.panelCustomServer.Controls.Add(this.radioCustomCredentials);
            this.panelCustomServer.Controls.Add(this.radioDefaultCredentials);
            this.panelCustomServer.Controls.Add(this.txtServer);
            this.panelCustomServer.Controls.Add(this.panel3);
            this.panelCustomServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCustomServer.Enabled = false;
            this.panelCustomServer.Location = new System.Drawing.Point(0, 42);
            this.panelCustomServer.Name = "panelCustomServer";
            this.panelCustomServer.Size = new System.Drawing.Size(572, 185);
            this.panelCustomServer.TabIndex = 107;
            // 
            // panelCredentials
            // 
            this.panelCredentials.Controls.Add(this.comboAuthentication);
            this.panelCredentials.Controls.Add(this.lblAuthentication);
            this.panelCredentials.Controls.Add(this.txtPassword);
            this.panelCredentials.Controls.Add(this.lblPassword);
            this.panelCredentials.Controls.Add(this.txtUser);
            this.panelCredentials.Controls.Add(this.lblUser);
            this.panelCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCredentials.Enabled = false;
            this.panelCredentials.Location = new System.Drawing.Point(30, 62);
            this.panelCredentials.Name = "panelCredentials";
            this.panelCredentials.Size = new System.Drawing.Size(542, 122);
            this.panelCredentials.TabIndex = 109;
            // 
            // comboAuthentication
            // 
            this.comboAuthentication.AllowFreeText = false;
            this.comboAuthentication.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Description", typeof(string), 161, -1, Xceed.Editors.ColumnSortDirection.Ascending, true),
            new Xceed.Editors.ColumnInfo("Type", typeof(int), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, false)});
            this.comboAuthentication.Controls.Add(this.comboAuthenticationDropDownButton);
            this.comboAuthentication.DisplayFormat = "%Description%";
            this.comboAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboAuthentication.DropDownButton = this.comboAuthenticationDropDownButton;
            this.comboAuthentication.DropDownControl.Size = new System.Drawing.Size(248, 176);
            this.comboAuthentication.DropDownControl.TabIndex = 0;
            this.comboAuthentication.DropDownResizable = false;
            this.comboAuthentication.Location = new System.Drawing.Point(0, 94);
            this.comboAuthentication.Name = "comboAuthentication";
            this.comboAuthentication.Size = new System.Drawing.Size(542, 22);
            this.comboAuthentication.TabIndex = 109;
            // 
            // comboAuthentication.TextBoxArea
            // 
            this.comboAuthentication.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.comboAuthentication.TextBoxArea.HideCaret = true;
            this.comboAuthentication.TextBoxArea.Name = "";
            this.comboAuthentication.TextBoxArea.ReadOnly = true;
            this.comboAuthentication.TextBoxArea.TabIndex = 0;
            this.comboAuthentication.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            this.comboAuthentication.SizeChanged += new System.EventHandler(this.comboAuthentication_SizeChanged);
            // 
            // comboAuthenticationDropDownButton
            // 
            this.comboAuthenticationDropDownButton.BackColor = System.Drawing.SystemColors.Control;
            this.comboAuthenticationDropDownButton.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.OfficeTheme, Xceed.Editors.ButtonImageType.DropDown);
            this.comboAuthenticationDropDownButton.CanSelect = false;
            this.comboAuthenticationDropDownButton.CausesValidation = false;
            this.comboAuthenticationDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.comboAuthenticationDropDownButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboAuthenticationDropDownButton.Location = new System.Drawing.Point(524, 0);
            this.comboAuthenticationDropDownButton.Name = "comboAuthenticationDropDownButton";
            this.comboAuthenticationDropDownButton.Size = new System.Drawing.Size(16, 20);
            this.comboAuthenticationDropDownButton.TabIndex = 1;
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAuthentication.Location = new System.Drawing.Point(0, 76);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(542, 18);
            this.lblAuthentication.TabIndex = 108;
            this.lblAuthentication.Text = "authentication:";
            this.lblAuthentication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPassword.DropDownButton = null;
            this.txtPassword.Location = new System.Drawing.Point(0, 56);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(542, 20);
            this.txtPassword.TabIndex = 107;
            // 
            // txtPassword.TextBoxArea
            // 
            this.txtPassword.TextBoxArea.Name = "";
            this.txtPassword.TextBoxArea.PasswordChar = '*';
            this.txtPassword.TextBoxArea.SelectOnFocus = true;
            this.txtPassword.TextBoxArea.TabIndex = 0;
            this.txtPassword.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(0, 38);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(542, 18);
            this.lblPassword.TabIndex = 106;
            this.lblPassword.Text = "password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtUser
            // 
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(0, 18);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(542, 20);
            this.txtUser.TabIndex = 105;
            // 
            // txtUser.TextBoxArea
            // 
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.SelectOnFocus = true;
            this.txtUser.TextBoxArea.TabIndex = 0;
            this.txtUser.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUser.Location = new System.Drawing.Point(0, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(542, 18);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "User name:";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(15, 62);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(15, 123);
            this.panel4.TabIndex = 108;
            // 
            // radioCustomCredentials
            // 
            this.radioCustomCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioCustomCredentials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCustomCredentials.Location = new System.Drawing.Point(15, 41);
            this.radioCustomCredentials.Name = "radioCustomCredentials";
            this.radioCustomCredentials.Size = new System.Drawing.Size(557, 21);
            this.radioCustomCredentials.TabIndex = 107;
            this.radioCustomCredentials.Text = "Use following credentials";
            this.radioCustomCredentials.UseVisualStyleBackColor = true;
            this.radioCustomCredentials.CheckedChanged += new System.EventHandler(this.radioDefaultCredentials_CheckedChanged);
            // 
            // radioDefaultCredentials
            // 
            this.radioDefaultCredentials.Checked = true;
            this.radioDefaultCredentials.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDefaultCredentials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDefaultCredentials.Location = new System.Drawing.Point(15, 20);
            this.radioDefaultCredentials.Name = "radioDefaultCredentials";
            this.radioDefaultCredentials.Size = new System.Drawing.Size(557, 21);
            this.radioDefaultCredentials.TabIndex = 106;
            this.radioDefaultCredentials.TabStop = true;
            this.radioDefaultCredentials.Text = "default credentials";
            this.radioDefaultCredentials.UseVisualStyleBackColor = true;
            this.radioDefaultCredentials.CheckedChanged += new System.EventHandler(this.radioDefaultCredentials_CheckedChanged);
            // 
            // txtServer
            // 
            this.txtServer.Controls.Add(this.btnServer);
            this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtServer.DropDownButton = null;
            this.txtServer.Location = new System.Drawing.Point(15, 0);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(557, 20);
            this.txtServer.TabIndex = 104;
            // 
            // txtServer.TextBoxArea
            // 
            this.txtServer.TextBoxArea.Name = "";
            this.txtServer.TextBoxArea.SelectOnFocus = true;
            this.txtServer.TextBoxArea.TabIndex = 0;
            this.txtServer.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // btnServer
            // 
            this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnServer.Location = new System.Drawing.Point(531, 0);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(24, 18);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "...";
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(15, 185);
            this.panel3.TabIndex = 105;
            // 
            // radioCustomServer
            // 
            this.radioCustomServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioCustomServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioCustomServer.Location = new System.Drawing.Point(0, 21);
            this.radioCustomServer.Name = "radioCustomServer";
            this.radioCustomServer.Size = new System.Drawing.Size(572, 21);
            this.radioCustomServer.TabIndex = 106;
            this.radioCustomServer.Text = "use following server";
            this.radioCustomServer.UseVisualStyleBackColor = true;
            this.radioCustomServer.CheckedChanged += new System.EventHandler(this.radioDefaultServer_CheckedChanged);
            // 
            // radioDefaultServer
            // 
            this.radioDefaultServer.Checked = true;
            this.radioDefaultServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioDefaultServer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioDefaultServer.Location = new System.Drawing.Point(0, 0);
            this.radioDefaultServer.Name = "radioDefaultServer";
            this.radioDefaultServer.Size = new System.Drawing.Size(572, 21);
            this.radioDefaultServer.TabIndex = 105;
            this.radioDefaultServer.TabStop = true;
            this.radioDefaultServer.Text = "default server";
            this.radioDefaultServer.UseVisualStyleBackColor = true;
            this.radioDefaultServer.CheckedChanged += new System.EventHandler(this.radioDefaultServer_CheckedChanged);
            // 
            // panelClientBottom
            // 
            this.panelClientBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelClientBottom.Location = new System.Drawing.Point(10, 269);
            this.panelClientBottom.Name = "panelClientBottom";
            this.panelClientBottom.Size = new System.Drawing.Size(572, 4);
            this.panelClientBottom.TabIndex = 53;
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
            this.panelButtons.Location = new System.Drawing.Point(10, 273);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(572, 29);
            this.panelButtons.TabIndex = 100;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(384, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(476, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(480, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(572, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(572, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // frmLDAPCredentials
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 357);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 365);
            this.Name = "frmLDAPCredentials";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_UTILS_FRMLDAPCREDENTIALS_CAPTION";
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panelServer.ResumeLayout(false);
            this.panelCustomServer.ResumeLayout(false);
            this.panelCredentials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboAuthentication)).EndInit();
            this.comboAuthentication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
            this.txtServer.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Keeps the drop-down as wide as the combo box while keeping its height.
        /// </summary>
        private void comboAuthentication_SizeChanged(object sender, EventArgs e) {
            // For example, if the combo box is 542 pixels wide, the drop-down also becomes 542
            // pixels wide and its height does not change.
            comboAuthentication.DropDownSize = new System.Drawing.Size(comboAuthentication.Width, comboAuthentication.DropDownSize.Height);
        }

        /// <summary>
        /// Both server radios share this handler. It reads the custom radio, so the result is the
        /// same whichever radio raised the event.
        /// </summary>
        private void radioDefaultServer_CheckedChanged(object sender, System.EventArgs e) {
            // panelCustomServer contains the credential radios and panelCredentials. Disabling it
            // disables them too, but keeps their checked state and their text.
            panelCustomServer.Enabled = radioCustomServer.Checked;
        }

        private void radioDefaultCredentials_CheckedChanged(object sender, EventArgs e) {
            // Both credential radios share this handler. It reads the custom radio, so one radio
            // switching off and the other switching on give the same final state.
            panelCredentials.Enabled = radioCustomCredentials.Checked;
        }

        private void btnServer_Click(object sender, EventArgs e) {
            try {
                // The using block disposes the selection form on every path, including when
                // FillDCList throws.
                using (frmSelectComputer frm = new frmSelectComputer()) {
                    // The progress form is disposed once the list is filled, so it is gone before
                    // the selection dialog opens.
                    using (new ProgressForm(this.FindForm(), ResourceUtils.GetString("FRMADLOGIN_READCOMPUTERLIST_PROGRESS"), false)) {
                        // The domain controller list is filled while the progress form is shown.
                        // If this throws, the catch below reports the error and the selection
                        // dialog is never opened.
                        frm.FillDCList();
                    }
                    // txtServer changes only when the user confirms a choice. Cancel keeps the
                    // text that was already there.
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        this.txtServer.Text = frm.ComputerName;
                }
            } catch (Exception exp) {
                // The error shown includes the exception's message. The dialog stays open and
                // txtServer keeps its previous value.
                MessageBox.Show(this, ResourceUtils.GetString("FRMADLOGIN_ERR_FILLCOMPUTERLIST", exp.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
