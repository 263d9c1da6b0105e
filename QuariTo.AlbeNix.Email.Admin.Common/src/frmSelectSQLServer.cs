/*
 * A modal dialog collects a SQL Server name, database, user name and password, and only closes
 * with OK once a connection built from them opens. Callers can fill the fields beforehand through
 * SQLServer or the ConnectionString setter, and read ConnectionString back after OK. The OK
 * handler checks that each of the four fields is non-blank, then opens a connection while a
 * progress form is shown. The "..." button replaces the server name with the choice made in a
 * computer picker. The constructor sets the visible captions from resource strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmSelectSQLServer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinTextBox txtServer;
		private Xceed.Editors.WinButton btnServer;
		private Xceed.Editors.WinTextBox txtDB;
		private Xceed.Editors.WinTextBox txtUser;
		private Xceed.Editors.WinTextBox txtPassword;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblDB;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label lblPassword;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinButton btnCancel;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private IAlbeNixEmailInstallation _installation = null;

		public frmSelectSQLServer(IAlbeNixEmailInstallation installation)
		{
			// Must run first: it creates the controls that FontUtils and the caption assignments
			// below use.
			InitializeComponent();
			FontUtils.UpdateFont(this);
			_installation = installation;
			this.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLTITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLTITLEDESC");
			lblServer.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLSQLSERVER");
			lblDB.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLDATABASE");
			lblUser.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLUSERNAME");
			lblPassword.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_LBLPASSWORD");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public string SQLServer
		{
			get { return txtServer.Text; }
			set { txtServer.Text = value; }
		}

		/// <summary>
		/// Built from the four boxes exactly as typed, with a fixed 60-second connect timeout; e.g.
		/// SRV, Mail, sa, x gives "server=SRV;database=Mail;uid=sa;pwd=x;connect timeout=60".
		/// </summary>
		public string ConnectionString
		{
			get 
			{
				string s = "";
				s += "server=" + txtServer.Text + ";";
				s += "database=" + txtDB.Text + ";";
				s += "uid=" +  txtUser.Text + ";";
				s += "pwd=" +  txtPassword.Text + ";";
				s += "connect timeout=60";
				return s;
			}
			set 
			{
				// Splits on semicolons and matches each key by prefix, ignoring case, then trims
				// the text after "="; other keys are ignored, and a field whose key is absent
				// keeps its text. A key with a leading space, such as " database=x", matches
				// nothing because the prefix test runs before trimming.
				string[] sConnParams = value.Split(";".ToCharArray());
				foreach (string sParam in sConnParams)
				{
					if (sParam.ToLower().StartsWith("server=")) 
					{ txtServer.Text = sParam.Substring(7).Trim(); }
					else if (sParam.ToLower().StartsWith("database=")) 
					{ txtDB.Text = sParam.Substring(9).Trim(); }
					else if (sParam.ToLower().StartsWith("uid=")) 
					{ txtUser.Text = sParam.Substring(4).Trim(); }
					else if (sParam.ToLower().StartsWith("pwd=")) 
					{ txtPassword.Text = sParam.Substring(4).Trim(); }
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Checked in the order server, database, user, password; the first box that is empty
			// or whitespace-only shows its error and returns, leaving the dialog open.
			if (txtServer.Text.Trim().Length == 0)
			{
				MessageBox.Show(
					this,
					ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_VALIDATION_ERR_NOSQLSERVER"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (txtDB.Text.Trim().Length == 0)
			{
				MessageBox.Show(
					this,
					ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_VALIDATION_ERR_NODATABASE"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (txtUser.Text.Trim().Length == 0)
			{
				MessageBox.Show(
					this,
					ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_VALIDATION_ERR_NOUSERNAME"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (txtPassword.Text.Trim().Length == 0)
			{
				MessageBox.Show(
					this,
					ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_VALIDATION_ERR_NOPASSWORD"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			using (ProgressForm form = new ProgressForm(this, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_VERIFYDATABASE_PROGRESS"), false))
			{
				// Any "provider=...;" segment is removed, ignoring case, before SqlConnection
				// parses the string; the getter never emits that key, so here the string passes
				// through unchanged.
				using (SqlConnection connection = new SqlConnection(Regex.Replace(this.ConnectionString,
					"provider=[^;]+;",
					"",
					RegexOptions.IgnoreCase)))
				{
					try
					{
						// Opening is the whole test; leaving the using block closes and disposes
						// the connection straight away.
						connection.Open();
					}
					catch (Exception ex)
					{
						// The progress form is hidden before the error box is shown; returning
						// keeps the dialog open so the fields can be corrected.
						form.Hide();
						MessageBox.Show(
							this,
							ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", ex.Message),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
						return;
					}
				}
			}

			// Reached only after the connection opened without an exception.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnServer_Click(object sender, System.EventArgs e)
		{
			using (frmSelectComputer frm = new frmSelectComputer())
			{
				// The wait cursor covers FillList, which runs before the picker is shown, and is
				// reset before ShowDialog.
				this.Cursor = Cursors.WaitCursor;
				frm.FillList();
				this.Cursor = Cursors.Default;
				// The server box changes only when the picker returns OK; cancelling leaves it as
				// it was.
				if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtServer.Text = frm.ComputerName;
				}
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "SelectSQLServerQuery.htm");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Tab order runs server, database, user, password. AcceptButton makes Enter run the OK
		/// checks, and CancelButton makes Esc close the dialog with DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectSQLServer));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtPassword = new Xceed.Editors.WinTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.txtUser = new Xceed.Editors.WinTextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.txtDB = new Xceed.Editors.WinTextBox();
            this.lblDB = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtServer = new Xceed.Editors.WinTextBox();
            this.btnServer = new Xceed.Editors.WinButton();
            this.lblServer = new System.Windows.Forms.Label();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelCaption.SuspendLayout();
            this.panel1.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
            this.txtServer.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(392, 40);
            this.panelCaption.TabIndex = 4;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(360, 16);
            this.lblTitleDesc.TabIndex = 6;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 20);
            this.lblTitle.TabIndex = 7;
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
            this.panelCaption_Sep1.Size = new System.Drawing.Size(392, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(392, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.winPanel1);
            this.panel1.Controls.Add(this.panelButtons);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DockPadding.Left = 10;
            this.panel1.DockPadding.Right = 10;
            this.panel1.DockPadding.Top = 10;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 237);
            this.panel1.TabIndex = 5;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.txtPassword);
            this.winPanel1.Controls.Add(this.lblPassword);
            this.winPanel1.Controls.Add(this.panel9);
            this.winPanel1.Controls.Add(this.txtUser);
            this.winPanel1.Controls.Add(this.lblUser);
            this.winPanel1.Controls.Add(this.panel8);
            this.winPanel1.Controls.Add(this.txtDB);
            this.winPanel1.Controls.Add(this.lblDB);
            this.winPanel1.Controls.Add(this.panel2);
            this.winPanel1.Controls.Add(this.txtServer);
            this.winPanel1.Controls.Add(this.lblServer);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(372, 198);
            this.winPanel1.TabIndex = 97;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // txtPassword
            // 
            this.txtPassword.Controls.Add(this.txtPassword.TextBoxArea);
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPassword.DropDownButton = null;
            this.txtPassword.Location = new System.Drawing.Point(0, 136);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(372, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtPassword.TextBoxArea
            // 
            this.txtPassword.TextBoxArea.Name = "";
            this.txtPassword.TextBoxArea.PasswordChar = '*';
            this.txtPassword.TextBoxArea.SelectOnFocus = true;
            this.txtPassword.TextBoxArea.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPassword.Location = new System.Drawing.Point(0, 120);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(372, 16);
            this.lblPassword.TabIndex = 96;
            this.lblPassword.Text = "password:";
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 116);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(372, 4);
            this.panel9.TabIndex = 94;
            // 
            // txtUser
            // 
            this.txtUser.Controls.Add(this.txtUser.TextBoxArea);
            this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtUser.DropDownButton = null;
            this.txtUser.Location = new System.Drawing.Point(0, 96);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(372, 20);
            this.txtUser.TabIndex = 2;
            // 
            // txtUser.TextBoxArea
            // 
            this.txtUser.TextBoxArea.Name = "";
            this.txtUser.TextBoxArea.SelectOnFocus = true;
            this.txtUser.TextBoxArea.TabIndex = 0;
            // 
            // lblUser
            // 
            this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUser.Location = new System.Drawing.Point(0, 80);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(372, 16);
            this.lblUser.TabIndex = 93;
            this.lblUser.Text = "username:";
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(0, 76);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(372, 4);
            this.panel8.TabIndex = 91;
            // 
            // txtDB
            // 
            this.txtDB.Controls.Add(this.txtDB.TextBoxArea);
            this.txtDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtDB.DropDownButton = null;
            this.txtDB.Location = new System.Drawing.Point(0, 56);
            this.txtDB.Name = "txtDB";
            this.txtDB.Size = new System.Drawing.Size(372, 20);
            this.txtDB.TabIndex = 1;
            // 
            // txtDB.TextBoxArea
            // 
            this.txtDB.TextBoxArea.Name = "";
            this.txtDB.TextBoxArea.SelectOnFocus = true;
            this.txtDB.TextBoxArea.TabIndex = 0;
            // 
            // lblDB
            // 
            this.lblDB.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDB.Location = new System.Drawing.Point(0, 40);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(372, 16);
            this.lblDB.TabIndex = 90;
            this.lblDB.Text = "database:";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(372, 4);
            this.panel2.TabIndex = 89;
            // 
            // txtServer
            // 
            this.txtServer.Controls.Add(this.txtServer.TextBoxArea);
            this.txtServer.Controls.Add(this.btnServer);
            this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtServer.DropDownButton = null;
            this.txtServer.Location = new System.Drawing.Point(0, 16);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(372, 20);
            this.txtServer.TabIndex = 0;
            // 
            // txtServer.TextBoxArea
            // 
            this.txtServer.TextBoxArea.Name = "";
            this.txtServer.TextBoxArea.SelectOnFocus = true;
            this.txtServer.TextBoxArea.TabIndex = 0;
            // 
            // btnServer
            // 
            this.btnServer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnServer.Location = new System.Drawing.Point(346, 0);
            this.btnServer.Name = "btnServer";
            this.btnServer.Size = new System.Drawing.Size(24, 18);
            this.btnServer.TabIndex = 1;
            this.btnServer.Text = "...";
            this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // lblServer
            // 
            this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblServer.Location = new System.Drawing.Point(0, 0);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(372, 16);
            this.lblServer.TabIndex = 7;
            this.lblServer.Text = "sql server:";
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
            this.panelButtons.Location = new System.Drawing.Point(10, 208);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(372, 29);
            this.panelButtons.TabIndex = 98;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(184, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(276, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(280, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(372, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(372, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // frmSelectSQLServer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 292);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCaption);
            this.DockPadding.Bottom = 15;
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "frmSelectSQLServer";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmSelectSQLServer";
            this.panelCaption.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
            this.txtServer.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
