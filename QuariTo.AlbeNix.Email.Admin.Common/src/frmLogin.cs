/*
 * Shows a modal login dialog for one computer, where the user either continues as the current
 * Windows account or enters a custom name and password. The constructor fills the captions from
 * resources and restores the stored size, which Dispose saves again. Clicking OK records the user
 * name and the internal-login and administrator flags, then either closes with DialogResult.OK or
 * shows an error and keeps the dialog open. Callers read Username, IsAdmin and InternalLogin after
 * ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Security.Principal;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Common;
using QuariTo.Licenses;
using QuariTo.Logging;

using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for frmLogin.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.RadioButton radioDefault;
		private System.Windows.Forms.RadioButton radioCustom;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelCaption_sep2;
		private System.Windows.Forms.Panel panelCaption_sep1;
		private System.Windows.Forms.Panel panelDesc;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelTop_sep1;
		private System.Windows.Forms.Panel panelLeft_sep1;
		private WinPanel panelButtons;
		private WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private WinButton btnCancel;
		private WinButton btnHelp;
		private WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private WinTextBox txtUser;
		private WinTextBox txtPwd;
		private Label lblTitleDesc;
		private Label lblTitle;
		/// <summary>
		/// Empty until OK is clicked, then holds either the Windows account name or the typed
		/// custom name.
		/// </summary>
		private string _currentuser = "";
		private bool _internallogin;
		private bool _isadmin;
		private bool _isValid;
	
		public frmLogin(string ComputerName)
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Restores the size that Dispose stores; the resource strings that follow replace
				// the placeholder texts set by InitializeComponent.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				//Load Resources
				btnOK.Text = ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
				btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		
				this.Text = ResourceUtils.GetString("FRM_LOGIN_CAPTION");
				// Only the title resource is passed an argument, ComputerName.
				this.lblTitle.Text = ResourceUtils.GetString("FRM_LOGIN_TITLE", ComputerName);
				this.lblTitleDesc.Text = ResourceUtils.GetString("FRM_LOGIN_TITLEDESC");
				this.radioDefault.Text = ResourceUtils.GetString("FRM_LOGIN_RADIODEFAULT");
				this.radioCustom.Text = ResourceUtils.GetString("FRM_LOGIN_RADIOCUSTOM");
				this.lblUser.Text = ResourceUtils.GetString("FRM_LOGIN_LBLUSER");
				this.lblPwd.Text = ResourceUtils.GetString("FRM_LOGIN_LBLPASS");
			}
			catch(Exception x)
			{
				// A failure is shown in frmException and the constructor still returns, so the
				// dialog can open with some texts unset.
				frmException frm = new frmException(x);
				frm.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception x)
			{
				frmException frm = new frmException(x);
				frm.ShowDialog();
			}
		}

		public string Username
		{
			get { return _currentuser; }
		}

		public bool IsAdmin
		{
			get { return _isadmin; }
		}

		public bool InternalLogin
		{
			get { return _internallogin; }
		}

		/// <summary>
		/// Wired only to radioCustom.CheckedChanged; because both radio buttons sit in panelClient,
		/// checking either one unchecks the other, so this handler fires on both switches.
		/// </summary>
		private void radioChecked_Changed(object sender, EventArgs e)
		{
			try
			{
				lblUser.Enabled = radioCustom.Checked;
				txtUser.Enabled = radioCustom.Checked;

				lblPwd.Enabled = radioCustom.Checked;
				txtPwd.Enabled = radioCustom.Checked;

				// Leaving custom mode wipes the typed credentials, so OK with the default choice
				// passes an empty password to Security.IsInternalLogin.
				if(radioCustom.Checked == false)
				{
					txtUser.Text = "";
					txtPwd.Text = "";
				}
			}
			catch(Exception x)
			{
				frmException frm = new frmException(x);
				frm.ShowDialog();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
                panelClient.Enabled = false;
				Application.DoEvents();

				_currentuser = radioDefault.Checked ? WindowsIdentity.GetCurrent().Name : txtUser.Text;
				_internallogin = Security.IsInternalLogin(txtPwd.Text);
				bool isadmin = false;
				// Runs in both modes; any exception leaves IsAdmin false instead of failing the
				// login.
				try { isadmin = Security.CurrentUserIsAdministrator(); }
				catch {} //if this fails, the user doesn't have the needed access to the local SAM (security account manager) and 
					// should run as custom to validate against the SAM on the PPEmail Server
				_isadmin = isadmin;

				//either we are:
				// - the default user.  Default selected
				// - the installation admin, regardless of windows credentials  (internal password)
				// - running as custom selected
				_isValid = (radioDefault.Checked || _internallogin ||
                         (radioCustom.Checked && Security.Authenticate(txtUser.Text, txtPwd.Text)));
			}
			finally
			{
                // Because of the || order above, Security.Authenticate is reached only when custom
                // is selected and the password is not the internal one.
                panelClient.Enabled = true;
				this.Cursor = Cursors.Default;
				Application.DoEvents();

				//make user validate again.
				if(this._isValid == false)
				{
					// On failure the typed values stay and focus returns to the password box for
					// another try.
					MessageBox.Show(this, ResourceUtils.GetString("FRM_LOGIN_FAILED"), ResourceUtils.GetString("FRM_LOGIN_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					txtPwd.Focus();
				}
				else
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
            HelpUtils.ShowHelp(this, "Connect.htm");
		}

		/// <summary>
		/// Docked panels stack the title band, the radio buttons, the user and password fields and
		/// the button row; AcceptButton maps Enter to OK and CancelButton maps Escape to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLogin));
			this.panelDesc = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_sep2 = new System.Windows.Forms.Panel();
			this.panelCaption_sep1 = new System.Windows.Forms.Panel();
			this.panelClient = new System.Windows.Forms.Panel();
			this.txtPwd = new Xceed.Editors.WinTextBox();
			this.lblPwd = new System.Windows.Forms.Label();
			this.panelTop_sep1 = new System.Windows.Forms.Panel();
			this.txtUser = new Xceed.Editors.WinTextBox();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.lblUser = new System.Windows.Forms.Label();
			this.panelLeft_sep1 = new System.Windows.Forms.Panel();
			this.radioCustom = new System.Windows.Forms.RadioButton();
			this.radioDefault = new System.Windows.Forms.RadioButton();
			this.panelDesc.SuspendLayout();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDesc
			// 
			this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelDesc.Controls.Add(this.lblTitleDesc);
			this.panelDesc.Controls.Add(this.lblTitle);
			this.panelDesc.Controls.Add(this.picCaption);
			this.panelDesc.Controls.Add(this.panelCaption_sep2);
			this.panelDesc.Controls.Add(this.panelCaption_sep1);
			this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDesc.Location = new System.Drawing.Point(0, 0);
			this.panelDesc.Name = "panelDesc";
			this.panelDesc.Size = new System.Drawing.Size(406, 40);
			this.panelDesc.TabIndex = 1;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(374, 16);
			this.lblTitleDesc.TabIndex = 38;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(374, 20);
			this.lblTitle.TabIndex = 39;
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
			this.panelCaption_sep2.Size = new System.Drawing.Size(406, 1);
			this.panelCaption_sep2.TabIndex = 2;
			// 
			// panelCaption_sep1
			// 
			this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
			this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_sep1.Name = "panelCaption_sep1";
			this.panelCaption_sep1.Size = new System.Drawing.Size(406, 1);
			this.panelCaption_sep1.TabIndex = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.txtPwd);
			this.panelClient.Controls.Add(this.lblPwd);
			this.panelClient.Controls.Add(this.panelTop_sep1);
			this.panelClient.Controls.Add(this.txtUser);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Controls.Add(this.lblUser);
			this.panelClient.Controls.Add(this.panelLeft_sep1);
			this.panelClient.Controls.Add(this.radioCustom);
			this.panelClient.Controls.Add(this.radioDefault);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.DockPadding.Bottom = 15;
			this.panelClient.DockPadding.Left = 10;
			this.panelClient.DockPadding.Right = 10;
			this.panelClient.DockPadding.Top = 10;
			this.panelClient.Location = new System.Drawing.Point(0, 40);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(406, 195);
			this.panelClient.TabIndex = 2;
			// 
			// txtPwd
			// 
			this.txtPwd.Controls.Add(this.txtPwd.TextBoxArea);
			this.txtPwd.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPwd.DropDownButton = null;
			this.txtPwd.Enabled = false;
			this.txtPwd.Location = new System.Drawing.Point(22, 114);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.Size = new System.Drawing.Size(374, 20);
			this.txtPwd.TabIndex = 3;
			// 
			// 
			// 
			this.txtPwd.TextBoxArea.Name = "";
			this.txtPwd.TextBoxArea.PasswordChar = '*';
			this.txtPwd.TextBoxArea.SelectOnFocus = true;
			this.txtPwd.TextBoxArea.TabIndex = 0;
			this.txtPwd.UIStyle = Xceed.UI.UIStyle.UltraFlat;
			// 
			// lblPwd
			// 
			this.lblPwd.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPwd.Enabled = false;
			this.lblPwd.Location = new System.Drawing.Point(22, 96);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(374, 18);
			this.lblPwd.TabIndex = 3;
			this.lblPwd.Text = "PP30_COMPUTERPAD_FRM_LOGIN_LBLPASS";
			// 
			// panelTop_sep1
			// 
			this.panelTop_sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop_sep1.Location = new System.Drawing.Point(22, 92);
			this.panelTop_sep1.Name = "panelTop_sep1";
			this.panelTop_sep1.Size = new System.Drawing.Size(374, 4);
			this.panelTop_sep1.TabIndex = 3;
			// 
			// txtUser
			// 
			this.txtUser.Controls.Add(this.txtUser.TextBoxArea);
			this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtUser.DropDownButton = null;
			this.txtUser.Enabled = false;
			this.txtUser.Location = new System.Drawing.Point(22, 72);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(374, 20);
			this.txtUser.TabIndex = 2;
			// 
			// 
			// 
			this.txtUser.TextBoxArea.Name = "";
			this.txtUser.TextBoxArea.SelectOnFocus = true;
			this.txtUser.TextBoxArea.TabIndex = 0;
			this.txtUser.UIStyle = Xceed.UI.UIStyle.UltraFlat;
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
			this.panelButtons.Location = new System.Drawing.Point(22, 151);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(374, 29);
			this.panelButtons.TabIndex = 4;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.UltraFlat;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(186, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(278, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(282, 5);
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
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(374, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(374, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// lblUser
			// 
			this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblUser.Enabled = false;
			this.lblUser.Location = new System.Drawing.Point(22, 54);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(374, 18);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "PP30_COMPUTERPAD_FRM_LOGIN_LBLUSER";
			// 
			// panelLeft_sep1
			// 
			this.panelLeft_sep1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft_sep1.Location = new System.Drawing.Point(10, 54);
			this.panelLeft_sep1.Name = "panelLeft_sep1";
			this.panelLeft_sep1.Size = new System.Drawing.Size(12, 126);
			this.panelLeft_sep1.TabIndex = 8;
			// 
			// radioCustom
			// 
			this.radioCustom.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioCustom.Location = new System.Drawing.Point(10, 32);
			this.radioCustom.Name = "radioCustom";
			this.radioCustom.Size = new System.Drawing.Size(386, 22);
			this.radioCustom.TabIndex = 1;
			this.radioCustom.Text = "PP30_COMPUTERPAD_FRM_LOGIN_RADIOCUSTOM";
			this.radioCustom.CheckedChanged += new System.EventHandler(this.radioChecked_Changed);
			// 
			// radioDefault
			// 
			this.radioDefault.Checked = true;
			this.radioDefault.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioDefault.Location = new System.Drawing.Point(10, 10);
			this.radioDefault.Name = "radioDefault";
			this.radioDefault.Size = new System.Drawing.Size(386, 22);
			this.radioDefault.TabIndex = 0;
			this.radioDefault.TabStop = true;
			this.radioDefault.Text = "PP30_COMPUTERPAD_FRM_LOGIN_RADIODEFAULT";
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(406, 235);
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.panelDesc);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(406, 235);
			this.Name = "frmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PP30_COMPUTERPAD_FRM_LOGIN_CAPTION";
			this.ControlBox = false;
			this.panelDesc.ResumeLayout(false);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
