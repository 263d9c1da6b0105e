/*
 * A dialog collects a SQL Server name, database, user and password, and turns them into connection
 * strings. On OK it checks that the server can be reached and offers to create the database if it
 * is missing. It then creates the backup tables from an install-folder script when the
 * PP4_MAILBACKUP check fails, and records in the registry which script succeeded. The dialog
 * closes with DialogResult.OK only after every step passes, so callers should read
 * ConnectionString or SQLServer only in that case. Any failure shows a message and leaves the
 * dialog open for correction.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Data.SqlClient;

using Xceed.Editors;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

#pragma warning disable 1591

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmSQLServer : System.Windows.Forms.Form
	{
		#region Controls

		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinTextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Panel panel9;
		private Xceed.Editors.WinTextBox txtUser;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Panel panel8;
		private Xceed.Editors.WinTextBox txtDB;
		private System.Windows.Forms.Label lblDB;
		private System.Windows.Forms.Panel panel2;
		private Xceed.Editors.WinTextBox txtServer;
		private Xceed.Editors.WinButton btnServer;
		private System.Windows.Forms.Label lblServer;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		#endregion Controls

		/// <summary>
		/// Supplies the product type used to find the install folder that holds the SQL scripts,
		/// and the computer whose registry receives the result flags.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;

		/// <summary>
		/// InitializeComponent must run first, because the font update and the label texts below
		/// act on controls it creates. The resource strings replace the designer placeholder texts.
		/// </summary>
		public frmSQLServer(
			IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);

			_installation = installation;

			this.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLTITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLTITLEDESC");
			lblServer.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLSQLSERVER");
			lblDB.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLDATABASE");
			lblUser.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLUSERNAME");
			lblPassword.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_LBLPASSWORD");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the server box text as typed, without trimming.
		/// </summary>
		public string SQLServer
		{
			get { return txtServer.Text; }
		}

		/// <summary>
		/// Built fresh from the current box texts on each read, with no escaping and a fixed
		/// 180-second timeout. For example, SRV, Mail, sa and x give
		/// "server=SRV;database=Mail;uid=sa;pwd=x;connect timeout=180".
		/// </summary>
		public string ConnectionString
		{
			get
			{
				string connectionString = "";

				connectionString += "server=" + txtServer.Text + ";";
				connectionString += "database=" + txtDB.Text + ";";
				connectionString += "uid=" + txtUser.Text + ";";
				connectionString += "pwd=" + txtPassword.Text + ";";
				connectionString += "connect timeout=180";

				return connectionString;
			}
			// Splits on ';' and matches each key by its lowercase prefix, so "Server=" also
			// matches. The Substring offsets (7, 9, 4, 4) are the key lengths, and only the value
			// after the key is trimmed. Keys it does not know, such as connect timeout, are
			// ignored, and boxes whose key is absent keep their current text.
			set
			{
				string[] values = value.Split(";".ToCharArray());

				foreach (string pair in values)
				{
					if (pair.ToLower().StartsWith("server="))
					{
						txtServer.Text = pair.Substring(7).Trim();
					}
					else if (pair.ToLower().StartsWith("database="))
					{
						txtDB.Text = pair.Substring(9).Trim();
					}
					else if (pair.ToLower().StartsWith("uid="))
					{
						txtUser.Text = pair.Substring(4).Trim();
					}
					else if (pair.ToLower().StartsWith("pwd="))
					{
						txtPassword.Text = pair.Substring(4).Trim();
					}
				}
			}
		}

		/// <summary>
		/// Uses the same server and credentials but always targets master. This lets the code
		/// connect, and create the database, when the target database does not exist yet.
		/// </summary>
		public string MasterConnectionString
		{
			get
			{
				string connectionString = "";

				connectionString += "server=" + txtServer.Text + ";";
				connectionString += "database=master;";
				connectionString += "uid=" + txtUser.Text + ";";
				connectionString += "pwd=" + txtPassword.Text + ";";
				connectionString += "connect timeout=180";

				return connectionString;
			}
		}

		/// <summary>
		/// Checks the fields in order: server, database, user, password. The first one that is
		/// blank after trimming shows its own message and returns, so the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (txtServer.Text.Trim().Length == 0)
			{
                MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_VALIDATION_ERR_NOSQLSERVER"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (txtDB.Text.Trim().Length == 0)
			{
                MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_VALIDATION_ERR_NODATABASE"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (txtUser.Text.Trim().Length == 0)
			{
                MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_VALIDATION_ERR_NOUSERNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (txtPassword.Text.Trim().Length == 0)
			{
                MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_VALIDATION_ERR_NOPASSWORD"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

            // The progress form is disposed on every return path below, including the early error
            // returns.
            using (ProgressForm pf = new ProgressForm(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_VERIFYDATABASE_PROGRESS"), false))
			{
				string error = "";

                // *** VERIFY CONNECTION
                if (
					(!SQLUtils.CheckSQLConnection(ConnectionString, out error))
					&& (!SQLUtils.CheckSQLConnection(MasterConnectionString, out error))
					)
				{
					pf.Hide();
                    MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}

				// *** VERIFY DATABASE INSTANCE EXSTS
				if (!SQLUtils.SQLDatabaseInstanceExists(MasterConnectionString, txtDB.TextBoxArea.Text))
				{
					pf.Hide();
					Application.DoEvents();
					Form form = this.FindForm();
                    DialogResult result = MessageBox.Show(form, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_DATABASENOTFOUND_CREATECONFIRM", txtDB.TextBoxArea.Text, txtServer.TextBoxArea.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					// No and Cancel both abandon the OK and leave the dialog open without creating
					// anything.
					if (result == DialogResult.Cancel || result == DialogResult.No)
					{
						return;
					}

					pf.Show();
                    pf.UpdateMessage(ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));
					Application.DoEvents();

					// Prefers the language-specific ppe_dbcreate.<Language>.sql in the install
					// folder when it exists; otherwise uses ppe_dbcreate.sql.
					string DBCreateFileLocalized = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), string.Format("ppe_dbcreate.{0}.sql", ResourceUtils.Language));
					string DBCreateFile = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), "ppe_dbcreate.sql");

					string DBCreateFilePath = DBCreateFile;
					if (File.Exists(DBCreateFileLocalized))
					{
						DBCreateFilePath = DBCreateFileLocalized;
					}

					if (!SQLUtils.CreateSQLDatabaseInstance(MasterConnectionString, DBCreateFilePath, txtDB.TextBoxArea.Text, out error))
					{
						pf.Hide();
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// Blocks the UI thread for five seconds after creation, before the table check
					// runs against the new database.
					Thread.Sleep(5000);
				}

				// *** CREATE/VERIFY DATABASE TABLES
				if (!SQLUtils.SQLDatabaseExists(ConnectionString, "PP4_MAILBACKUP"))
				{
					pf.UpdateMessage(ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));

					string DBCreateFileLocalized = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), string.Format("pp4b_dbs.{0}.sql", ResourceUtils.Language));
					string DBCreateFile = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), "pp4b_dbs.sql");

					string DBCreateFilePath = DBCreateFile;
					if (File.Exists(DBCreateFileLocalized))
					{
						DBCreateFilePath = DBCreateFileLocalized;
					}

					string DBCreateFileNoTxtSrchLocalized = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), string.Format("pp4b_dbs_notxtsrch.{0}.sql", ResourceUtils.Language));
					string DBCreateFileNoTxtSrch = Path.Combine(ProductInformation.GetPath(_installation.AlbeNixComputer.ProductType, AlbeNixPathEnum.Installation), "pp4b_dbs_notxtsrch.sql");

					string DBCreateFileNoTxtSrchPath = DBCreateFileNoTxtSrch;
					if (File.Exists(DBCreateFileNoTxtSrchLocalized))
					{
						DBCreateFileNoTxtSrchPath = DBCreateFileNoTxtSrchLocalized;
					}

					// first attempt to create db with fulltext index
					bool succeededWithoutFullTextIndex = false;
					// The full-text script is tried first. The no-full-text script runs only if
					// the first one fails, and error keeps the message from whichever attempt ran
					// last.
					bool succeededWithFullTextIndex = SQLUtils.CreateSQLDatabase(ConnectionString, DBCreateFilePath, out error);
					
					// if no luck, try without fulltext index
					if (!succeededWithFullTextIndex)
					{
						succeededWithoutFullTextIndex = SQLUtils.CreateSQLDatabase(ConnectionString, DBCreateFileNoTxtSrchPath, out error);
					}

					// nothing worked, inform user
					if (!succeededWithFullTextIndex && 
						!succeededWithoutFullTextIndex)
					{
						pf.Hide();
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", error), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}

					// Writes under the product type parsed from the settings name; Enum.Parse
					// throws if that name is not a ProductTypeEnum member.
					// MailBackupNoFullTextIndex is "1" only when the fallback script succeeded.
					// MailBackupUseNVarChar is always "1" at this point, because the case where
					// both scripts failed has already returned.
					using (IRemoteRegistryAccess rra = RemoteRegistryAccess.Connect(_installation.Computer))
					{
						rra.SetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "MailBackupNoFullTextIndex", (succeededWithoutFullTextIndex && !succeededWithFullTextIndex) ? "1" : "0");
						rra.SetLMValue((ProductTypeEnum) Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "MailBackupUseNVarChar", (succeededWithoutFullTextIndex || succeededWithFullTextIndex) ? "1" : "0");
					}

				}
			}


			// Reached only when the connection, database and table steps all passed, or the tables
			// were already present.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Shows a wait cursor while the computer list fills. The server box changes only if the
		/// picker returns OK.
		/// </summary>
		private void btnServer_Click(object sender, System.EventArgs e)
		{
			using (frmSelectComputer frm = new frmSelectComputer())
			{
				this.Cursor = Cursors.WaitCursor;

				frm.FillList();

				this.Cursor = Cursors.Default;

                if (frm.ShowDialog(this) == DialogResult.OK)
				{
					txtServer.Text = frm.ComputerName;
				}
			}
		}

		/// <summary>
		/// Opens the help topic for the archive database settings.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "ArchiveDatabase.htm");
		}

		/// <summary>
		/// Designer layout. Controls docked to the top stack in reverse order of Controls.Add, so
		/// lblServer, added last, sits at the top. OK is the AcceptButton, so Enter runs the full
		/// validation. Cancel is the CancelButton and has DialogResult Cancel, so Escape or a click
		/// closes the dialog without any handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSQLServer));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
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
			this.panelCaption.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
			this.txtServer.SuspendLayout();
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
			this.lblTitle.Size = new System.Drawing.Size(360, 20);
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
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Controls.Add(this.txtPassword);
			this.panel1.Controls.Add(this.lblPassword);
			this.panel1.Controls.Add(this.panel9);
			this.panel1.Controls.Add(this.txtUser);
			this.panel1.Controls.Add(this.lblUser);
			this.panel1.Controls.Add(this.panel8);
			this.panel1.Controls.Add(this.txtDB);
			this.panel1.Controls.Add(this.lblDB);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.txtServer);
			this.panel1.Controls.Add(this.lblServer);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 10;
			this.panel1.DockPadding.Right = 10;
			this.panel1.DockPadding.Top = 10;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 218);
			this.panel1.TabIndex = 5;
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
			this.panelButtons.Location = new System.Drawing.Point(10, 189);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(372, 29);
			this.panelButtons.TabIndex = 108;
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
			// txtPassword
			// 
			this.txtPassword.Controls.Add(this.txtPassword.TextBoxArea);
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword.DropDownButton = null;
			this.txtPassword.Location = new System.Drawing.Point(10, 146);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(372, 20);
			this.txtPassword.TabIndex = 100;
			this.txtPassword.TextBoxArea.Name = "";
			this.txtPassword.TextBoxArea.PasswordChar = '*';
			this.txtPassword.TextBoxArea.SelectOnFocus = true;
			this.txtPassword.TextBoxArea.TabIndex = 0;
			this.txtPassword.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblPassword
			// 
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPassword.Location = new System.Drawing.Point(10, 130);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(372, 16);
			this.lblPassword.TabIndex = 107;
			this.lblPassword.Text = "password:";
			// 
			// panel9
			// 
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(10, 126);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(372, 4);
			this.panel9.TabIndex = 106;
			// 
			// txtUser
			// 
			this.txtUser.Controls.Add(this.txtUser.TextBoxArea);
			this.txtUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtUser.DropDownButton = null;
			this.txtUser.Location = new System.Drawing.Point(10, 106);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(372, 20);
			this.txtUser.TabIndex = 99;
			this.txtUser.TextBoxArea.Name = "";
			this.txtUser.TextBoxArea.SelectOnFocus = true;
			this.txtUser.TextBoxArea.TabIndex = 0;
			this.txtUser.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblUser
			// 
			this.lblUser.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblUser.Location = new System.Drawing.Point(10, 90);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(372, 16);
			this.lblUser.TabIndex = 105;
			this.lblUser.Text = "username:";
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(10, 86);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(372, 4);
			this.panel8.TabIndex = 104;
			// 
			// txtDB
			// 
			this.txtDB.Controls.Add(this.txtDB.TextBoxArea);
			this.txtDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtDB.DropDownButton = null;
			this.txtDB.Location = new System.Drawing.Point(10, 66);
			this.txtDB.Name = "txtDB";
			this.txtDB.Size = new System.Drawing.Size(372, 20);
			this.txtDB.TabIndex = 98;
			this.txtDB.TextBoxArea.Name = "";
			this.txtDB.TextBoxArea.SelectOnFocus = true;
			this.txtDB.TextBoxArea.TabIndex = 0;
			this.txtDB.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblDB
			// 
			this.lblDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDB.Location = new System.Drawing.Point(10, 50);
			this.lblDB.Name = "lblDB";
			this.lblDB.Size = new System.Drawing.Size(372, 16);
			this.lblDB.TabIndex = 103;
			this.lblDB.Text = "database:";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(10, 46);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(372, 4);
			this.panel2.TabIndex = 102;
			// 
			// txtServer
			// 
			this.txtServer.Controls.Add(this.txtServer.TextBoxArea);
			this.txtServer.Controls.Add(this.btnServer);
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point(10, 26);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(372, 20);
			this.txtServer.TabIndex = 97;
			this.txtServer.TextBoxArea.Name = "";
			this.txtServer.TextBoxArea.SelectOnFocus = true;
			this.txtServer.TextBoxArea.TabIndex = 0;
			this.txtServer.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.lblServer.Location = new System.Drawing.Point(10, 10);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(372, 16);
			this.lblServer.TabIndex = 101;
			this.lblServer.Text = "sql server:";
			// 
			// frmSQLServer
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 273);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "frmSQLServer";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSQLServer";
			this.panelCaption.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			this.txtServer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
#pragma warning restore 1591
