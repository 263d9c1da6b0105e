/*
 * A modal dialog that collects a SQL Server name, database, user name and password, then checks
 * and prepares a reporting database when OK is pressed. The four text boxes are the only state.
 * ConnectionString and MasterConnectionString rebuild their strings from these boxes on every
 * read, and the ConnectionString setter fills the boxes back in from an existing string.
 * btnOK_Click checks the fields, tests a connection, and creates the database and its tables if
 * they are missing. Only after all of that succeeds does it close with DialogResult.OK; any
 * failure or refusal shows a message and leaves the dialog open. btnServer_Click fills the server
 * box from a computer-picker dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Reporting;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for frmSQLServer.
	/// </summary>
	public class frmSQLServer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-created controls. Only the four Xceed text boxes hold values that the
		/// properties and handlers read.
		/// </summary>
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
		
		/// <summary>
		/// Kept from the constructor and used only in btnOK_Click, which passes this installation's
		/// computer Log to ReportUtils.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;

		/// <summary>
		/// The captions set by InitializeComponent (such as "BTN_OK") are placeholders, and the
		/// resource strings assigned below replace them.
		/// </summary>
		public frmSQLServer(IAlbeNixEmailInstallation installation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//localize
			FontUtils.UpdateFont(this);
			
			//installation
			_installation = installation;
			
			//set language
			this.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLTITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLTITLEDESC");
			lblServer.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLSQLSERVER");
			lblDB.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLDATABASE");
			lblUser.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLUSERNAME");
			lblPassword.Text = ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_LBLPASSWORD");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// With disposing true, the designer container is released before the base form cleans
			// up.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region definition

		/// <summary>
		/// SQL Server name
		/// </summary>
		public string SQLServer
		{
			get
			{
				// Returns the box text as typed, without trimming, so surrounding spaces are kept.
				return this.txtServer.Text;
			}
		}

		/// <summary>
		/// Connection string based on current values
		/// </summary>
		public string ConnectionString
		{
			get
			{
				// Each read builds the string from the current box text, untrimmed. For example,
				// server SRV1, database Reports, user sa and password x give
				// "provider=SQLOLEDB;server=SRV1;database=Reports;uid=sa;pwd=x;connect
				// timeout=30".
				string sconn = "";
				sconn		+= "provider=SQLOLEDB;";
				sconn		+= "server=" + this.txtServer.Text + ";";
				sconn		+= "database=" + this.txtDB.Text + ";";
				sconn		+= "uid=" + this.txtUser.Text + ";";
				sconn		+= "pwd=" + this.txtPassword.Text + ";";
				sconn		+= "connect timeout=30";
				
				return sconn;
			}
			
			set
			{
				//split
				if (!string.IsNullOrEmpty(value))
				{
					// Each segment is matched case-insensitively by its key prefix, and the text
					// after the key's length (7, 9 or 4 characters) is trimmed into its box. For
					// example, "SERVER=SRV1;database=Reports;uid=sa" sets the server to SRV1, the
					// database to Reports and the user to sa, and leaves the password unchanged.
					// Provider and timeout segments are ignored, and a null or empty value changes
					// nothing.
					string[] sConSplit = value.Split(';');
					foreach (string s in sConSplit)
					{
						if (s.ToLower().StartsWith("server="))
						{
							txtServer.Text = s.Substring(7).Trim();
						}
						else if (s.ToLower().StartsWith("database="))
						{
							txtDB.Text = s.Substring(9).Trim();
						}
						else if (s.ToLower().StartsWith("uid="))
						{
							txtUser.Text = s.Substring(4).Trim();
						}
						else if (s.ToLower().StartsWith("pwd="))
						{
							txtPassword.Text = s.Substring(4).Trim();
						}
					}
				}
			}
		}

		/// <summary>
		/// Connection string based on current values
		/// (only database name changed to 'master')
		/// </summary>
		public string MasterConnectionString
		{
			get
			{
				// Uses the same server and credentials as ConnectionString but targets master,
				// with a 360-second timeout instead of 30. btnOK_Click uses it to reach the server
				// before the target database exists and to create that database.
				string sconn = "";
				sconn		+= "provider=SQLOLEDB;";
				sconn		+= "server=" + this.txtServer.Text + ";";
				sconn		+= "database=master;";
				sconn		+= "uid=" + this.txtUser.Text + ";";
				sconn		+= "pwd=" + this.txtPassword.Text + ";";
				sconn		+= "connect timeout=360";
				
				return sconn;
			}
		}		

		#endregion

		#region events

		/// <summary>
		/// Connect to SQL Server, save the connection string, and close
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The fields are checked in order: server, database, user, password. Only the first
			// one that is empty after trimming is reported, and the method stops there.
			if (this.txtServer.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_VALIDATION_ERR_NOSQLSERVER"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			
			//database name
			if (this.txtDB.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_VALIDATION_ERR_NODATABASE"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			//username
			if (this.txtUser.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_VALIDATION_ERR_NOUSERNAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			//password
			if (this.txtPassword.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_VALIDATION_ERR_NOPASSWORD"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			
			//progress...
			using (ProgressForm progressForm = new ProgressForm(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_VERIFYDATABASE_PROGRESS"), false))
			{
				//check connection...
				string serrormessage = "";
				// The target database is tried first; only if that fails is master tried, so a
				// reachable server whose database is not yet created still passes. serrormessage
				// holds the message from the last attempt made.
				bool bdatabaseserver = OleDbUtils.CheckOleDbConnection(this.ConnectionString, out serrormessage);
				bdatabaseserver = bdatabaseserver || OleDbUtils.CheckOleDbConnection(this.MasterConnectionString, out serrormessage);
				if (!bdatabaseserver)
				{
					// The progress form is hidden before each message box here. Returning leaves
					// the dialog open so the user can correct the fields.
					progressForm.Hide();
					MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", serrormessage), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				
				//if database does not exist, create it...
				if (OleDbUtils.OleDbDatabaseInstanceExists(MasterConnectionString, this.txtDB.TextBox.Text) == false)
				{
					//does the database exist?
					progressForm.Hide();
					// Yes continues to creation. No or Cancel returns without creating anything
					// and without closing the dialog.
					DialogResult dr = MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_DATABASENOTFOUND_CREATECONFIRM", this.txtDB.TextBox.Text, this.txtServer.TextBox.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel || dr == DialogResult.No)
					{
						return;
					}
					progressForm.Show();

					//create the instance
					progressForm.UpdateMessage(ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));
					// The creation script ppe_dbcreate.sql is taken from the product's database
					// folder and localized for ResourceUtils.Language. That folder comes from the
					// ProductTypeName setting parsed into ProductTypeEnum, and Enum.Parse throws
					// if the setting names no member.
					if (!OleDbUtils.CreateOleDbDatabaseInstance(MasterConnectionString, PathUtils.GetLocalizedFilename(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.DATABASE), "ppe_dbcreate.sql", ResourceUtils.Language), this.txtDB.TextBox.Text, out serrormessage))
					{
						progressForm.Hide();
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", serrormessage), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				
				//create db if needed
				if (OleDbUtils.OleDbDatabaseExists(this.ConnectionString, "TRAFFIC") == false)
				{
					//create data tables
					progressForm.UpdateMessage(ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));
					// A missing TRAFFIC object means the base report schema is absent, so
					// pp4_reportdbs.sql is run against the target database, not master.
					if (!OleDbUtils.CreateOleDbDatabase(this.ConnectionString, System.IO.Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.DATABASE), "pp4_reportdbs.sql"), out serrormessage))
					{
						progressForm.Hide();
						MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", serrormessage), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					
					//add 10 days reporting debug                                  
					if (!ReportUtils.EnsureReportLog10DaysLength(this._installation.AlbeNixComputer.Log, Settings.Default.ReportingDebugMaintenance, this.ConnectionString, out serrormessage))
					{
						progressForm.Hide();
						MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", serrormessage), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
				
				//create categories table if needed
				if (OleDbUtils.OleDbDatabaseExists(this.ConnectionString, "SPAMCATEGORIES") == false)
				{
					//create data tables
					progressForm.UpdateMessage(ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_PROGRESS"));
					// SPAMCATEGORIES is checked on its own, so a database that already has TRAFFIC
					// but lacks it gets only the pp4_reportdbs_v5.sql script.
					if (!OleDbUtils.CreateOleDbDatabase(this.ConnectionString, System.IO.Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.DATABASE), "pp4_reportdbs_v5.sql"), out serrormessage))
					{
						progressForm.Hide();
						MessageBox.Show(this, ResourceUtils.GetString("PP4_REPORTS_FRMNEWSQLSERVER_CREATEDATABASE_ERROR", serrormessage), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}

			//close
			this.DialogResult = DialogResult.OK;
			// This line is reached only after every check and creation step succeeded. Setting
			// DialogResult first makes the caller's ShowDialog return OK.
			this.Close();
		}		

		/// <summary>
		/// show select a server dialog
		/// </summary>
		private void btnServer_Click(object sender, System.EventArgs e)
		{
			// FillList runs under a wait cursor before the picker is shown. The chosen
			// ComputerName replaces the server text only when the picker returns OK.
			using (frmSelectComputer frm = new frmSelectComputer())
			{
				using (new SleepCursor(this))
				{
					frm.FillList();
				}
				if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					this.txtServer.Text = frm.ComputerName;
				}
			}
		}
		
		/// <summary>
		/// open the help for this topic
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			// Opens the ReportingDB.htm help topic with this form as the owner.
			HelpUtils.ShowHelp(this, "ReportingDB.htm");
		}

		#endregion

		#region InitializeComponent

		/// <summary>
		/// Designer layout. Controls docked Top stack so that the last one in panel1's list,
		/// lblServer, ends up highest. The password area is cast to TextBox so that it can mask
		/// input with '*'. AcceptButton sends Enter to btnOK_Click, and CancelButton with
		/// btnCancel's Cancel result closes the dialog without any checks.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(QuariTo.AlbeNix.Email.Admin.Component.frmSQLServer));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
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
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.lblTitleDesc,
																						this.lblTitle,
																						this.pictureBox1,
																						this.panelCaption_Sep1,
																						this.panelCaption_Sep2});
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(0, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(392, 40);
			this.panelCaption.TabIndex = 4;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(res.GetObject("pictureBox1.Image")));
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
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panelButtons,
																				 this.txtPassword,
																				 this.lblPassword,
																				 this.panel9,
																				 this.txtUser,
																				 this.lblUser,
																				 this.panel8,
																				 this.txtDB,
																				 this.lblDB,
																				 this.panel2,
																				 this.txtServer,
																				 this.lblServer});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 10;
			this.panel1.DockPadding.Right = 10;
			this.panel1.DockPadding.Top = 10;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 218);
			this.panel1.TabIndex = 5;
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
			// txtPassword
			// 
			this.txtPassword.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtPassword.TextBoxArea});
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPassword.DropDownButton = null;
			this.txtPassword.Location = new System.Drawing.Point(10, 146);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(372, 20);
			this.txtPassword.TabIndex = 100;
			this.txtPassword.TextBoxArea.Name = "";
			((System.Windows.Forms.TextBox)(this.txtPassword.TextBoxArea)).PasswordChar = '*';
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
			this.txtUser.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.txtUser.TextBoxArea});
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
			this.txtDB.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.txtDB.TextBoxArea});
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
			this.txtServer.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtServer.TextBoxArea,
																					this.btnServer});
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
			// panelButtons
			// 
			this.panelButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.btnOK,
																					   this.panelButtonsSep1,
																					   this.btnCancel,
																					   this.btnHelp,
																					   this.panelButtonsTop1,
																					   this.panelButtonsTop2});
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
			// frmSQLServer
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 273);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panelCaption});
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
