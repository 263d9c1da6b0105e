/*
 * Shows a modal dialog where the user picks the source for a Bayesian import and the database to
 * import into, then hands the choices back through read-only properties and public credential
 * fields. The source is either a CSV file chosen with a file dialog or, when the mail server
 * reports MS2000, an information-store folder. That folder is found by logging in and then
 * browsing public or mailbox folders. A successful browse fills txtPath and all credential fields
 * from one login, and switching between public and mailbox folders clears them again. Callers
 * should read the results only after ShowDialog returns OK, which btnOK_Click sets once the
 * selected source has a value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Zusammenfassung für frmImportOptions.
	/// </summary>
	public class frmImportOptions : System.Windows.Forms.Form
	{
		// Controls
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelParameters;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panelFile;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.RadioButton radioSpam;
		private System.Windows.Forms.RadioButton radioLegitimate;
		private System.Windows.Forms.Label lblDestination;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.RadioButton radioCSV;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblFilename;
		/// <summary>
		/// Holds the public-folder and mailbox buttons and the path box. radioCSV_CheckedChanged
		/// enables it only while radioIS is checked.
		/// </summary>
		private System.Windows.Forms.Panel panelIS;
		private System.Windows.Forms.Panel panelCSV;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton radioPubFolder;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.RadioButton radioIS;
		private System.Windows.Forms.RadioButton radioMailbox;
		private System.Windows.Forms.Label lblPath;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinTextBox txtFile;
		private Xceed.Editors.WinButton btnFile;
		private Xceed.Editors.WinTextBox txtPath;
		private Xceed.Editors.WinButton btnPath;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;

		// Fields

		/// <summary>
		/// Referenz auf installation
		/// </summary>
		private QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation _installation;

		/// <summary>
		/// Import mailbox via WEBDAV
		/// </summary>
		public bool GotCredentials;
		/// <summary>
		/// UseSSL and UseNTLM are copied from the login dialog together with the other credentials.
		/// They are reset to false whenever radioPubFolder changes.
		/// </summary>
		public bool UseSSL;
		public bool UseNTLM;
		/// <summary>
		/// These stay empty strings, never null, until a folder browse succeeds.
		/// </summary>
		public string Server = "";
		public string Mailbox = "";
		public string UserName = "";
		public string UserDomain = "";
		public string UserPassword = "";


		/// <summary>
		/// ctor
		/// </summary>
		public frmImportOptions(QuariTo.AlbeNix.Email.Admin.Common.IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
			// Fonts are adjusted only after InitializeComponent has created the controls. The
			// texts below then replace the designer's placeholder captions.
			FontUtils.UpdateFont(this);

			// Kept for btnPath_Click, which prefills the login server with this installation's
			// computer name and passes the installation on to the folder browser.
			_installation = installation;
			Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLTITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLTITLEDESC");
			lblSource.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLSOURCE");
			radioCSV.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_RADIOCSV");
			lblFilename.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLFILENAME");
			// Both browse buttons use the same BTN_BROWSE text, which replaces the designer's
			// "..." caption.
			btnFile.Text = ResourceUtils.GetString("BTN_BROWSE");
			radioIS.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_RADIOIS");
			// The information-store source can only be picked when the installation's mail server
			// reports MS2000; otherwise the CSV file is the only selectable source.
			radioIS.Enabled = ProductInformation.GetMailServerVersion(installation.Computer)==MailServerVersionEnum.MS2000;
			radioPubFolder.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_PUBFLD");
			radioMailbox.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_MAILBOX");
			lblPath.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLPATH");
			btnPath.Text = ResourceUtils.GetString("BTN_BROWSE");
			lblDestination.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_LBLDESTINATIONDB");
			radioLegitimate.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_RADIOLEGITIMATE");
			radioSpam.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_RADIOSPAM");

			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
		}

		/// <summary>
		/// clean
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not during
			// finalization, when other managed objects may already have been collected.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region properties

		/// <summary>
		/// import csv
		/// </summary>
		public bool ImportCSV
		{
			get
			{
				// radioCSV and radioIS are the only buttons in their group, and radioCSV starts
				// checked, so false here means the information-store source.
				return radioCSV.Checked;
			}
		}

		/// <summary>
		/// path
		/// </summary>
		public string Path
		{
			get
			{
				// Returns the text in txtPath. A successful folder browse sets it, and
				// radioPubFolder_CheckedChanged clears it.
				return txtPath.Text;
			}
		}
		/// <summary>
		/// file
		/// </summary>
		public string Filename
		{
			get
			{
				// Returns the text in txtFile as it stands. btnOK_Click only checks that it is
				// non-empty while CSV is selected.
				return txtFile.Text;
			}
		}

		/// <summary>
		/// legitimate dest
		/// </summary>
		public bool Legitimate
		{
			get
			{
				// OK requires one of the two destination buttons, so false here means spam.
				return radioLegitimate.Checked;
			}
		}

		/// <summary>
		/// import from public folder
		/// </summary>
		public bool ImportFromPublicFolder
		{
			get
			{
				// This stays true while CSV is selected, because radioPubFolder is checked by
				// default inside the disabled panelIS. Read it only when ImportCSV is false.
				return radioPubFolder.Checked;
			}
		}

		#endregion

		#region events

		/// <summary>
		/// browse file
		/// </summary>
		private void btnFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_IMPORT_TITLE");
			dlg.Filter = ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_IMPORT_FILTER");
			dlg.Multiselect = false;
			// The dialog refuses names of files that do not exist, but a name typed straight into
			// txtFile gets no such check.
			dlg.CheckFileExists = true;

			// show
			if ( dlg.ShowDialog( this ) == DialogResult.OK )
			{
				// put filename into text box
				txtFile.Text = dlg.FileName;
			}
		}

		/// <summary>
		/// close
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// validate
			if (!radioSpam.Checked && !radioLegitimate.Checked)
			{
				MessageBox.Show(this,
					ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_VALIDATION_NODATABASESELECTED"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Returning without setting DialogResult keeps the dialog open so the user can
				// correct the choice.
				return;
			}
			// The file is required only for the CSV source and the path only for the information
			// store. A value left in the other box is not checked.
			if (radioCSV.Checked && txtFile.Text.Length==0)
			{
				MessageBox.Show(this,
					ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_VALIDATION_NOFILESELECTED"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// radioIS can only have been checked if it was enabled, that is, if the constructor
			// found an MS2000 mail server.
			if (radioIS.Checked && txtPath.Text.Length==0)
			{
				MessageBox.Show(this,
					ResourceUtils.GetString("PP4_ANTISPAM_FRMBAYESIANIMPORT_VALIDATION_NOPATHSELECTED"),
					ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// btnOK carries no DialogResult of its own, unlike btnCancel, so the form closes with
			// OK only after every check above has passed.
			DialogResult=DialogResult.OK;
			Close();
		}

		/// <summary>
		/// option changed
		/// </summary>
		private void radioCSV_CheckedChanged(object sender, System.EventArgs e)
		{
			// enable/disable controls
			panelCSV.Enabled = radioCSV.Checked;
			// This handler is wired only to radioCSV. radioIS shares its parent panel, so checking
			// either button unchecks the other and raises this event, which keeps both panels in
			// step. panelIS starts disabled to match radioCSV being checked in the designer.
			panelIS.Enabled = radioIS.Checked;
		}

		/// <summary>
		/// browse folder
		/// </summary>
		private void btnPath_Click(object sender, System.EventArgs e)
		{
			// connect to IS
			using (frmMailBoxLoginEx frmLogin = new frmMailBoxLoginEx(true, radioMailbox.Checked))
			{
				// The server is prefilled from the installation. The user may change it, so
				// frmLogin.Server, not this value, is used from here on.
				frmLogin.Server = _installation.Computer.Name;
				frmLogin.ShowUseFormAuth = false;
				// Cancelling the login leaves the path and any stored credentials as they were.
				if (frmLogin.ShowDialog(this)==DialogResult.OK)
				{
					// connect and open public folder
					using (frmBrowseForPublicFolderWebDav frmBrowse = new frmBrowseForPublicFolderWebDav(_installation, frmLogin.UserName, frmLogin.Password))
					{
						// get list with progress dlg
						using (ProgressForm frmProgress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
						{
							// FillList fills this on failure, and the text is inserted into the
							// error message.
							string strError = "";
							// The last public-folder flag picks between a public folder list and a
							// mailbox folder list.
							if (!frmBrowse.FillList(frmLogin.Server, frmLogin.UserDomain, frmLogin.UserName, frmLogin.Password, frmLogin.Mailbox, radioPubFolder.Checked, frmLogin.UseSSL, frmLogin.UseNTLM, out strError))
							{
								// hide progress
								frmProgress.Hide();

								// show error
								MessageBox.Show(this, 
									ResourceUtils.GetString("FRMBROWSEFORPUBLICFOLDER_ERR_READLIST", strError), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
									MessageBoxButtons.OK, MessageBoxIcon.Error);

								// Leaving here skips the browse dialog, so the earlier path and
								// stored credentials stay as they were. The using block still
								// disposes the progress form.
								return;
							}
						}

						// show dialog
						if ( frmBrowse.ShowDialog( this ) == DialogResult.OK )
						{
							// Credentials are stored only after a folder is chosen, and all of
							// them come from the same login. The path and the login therefore
							// always belong together.
							GotCredentials = true;
							Server = frmLogin.Server;
							Mailbox = frmLogin.Mailbox;
							UserName = frmLogin.UserName;
							UserDomain = frmLogin.UserDomain;
							UserPassword = frmLogin.Password;
							UseSSL = frmLogin.UseSSL;
							UseNTLM = frmLogin.UseNTLM;

							// set result
							txtPath.Text = frmBrowse.Path;
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// help
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "BayesianFileImport.htm");
		}

		/// <summary>
		/// browse type changed
		/// </summary>
		private void radioPubFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			// clear logon
			GotCredentials = false;
			// This runs both when the button is checked and when it is unchecked. Credentials and
			// the path fetched for one kind of folder are dropped before the other kind is
			// browsed.
			UserName = "";
			UserDomain = "";
			UserPassword = "";
			UseSSL = false;
			UseNTLM = false;
			Server = "";
			// Because txtPath is cleared as well, OK rejects the information-store source until a
			// path is set again for the new folder kind.
			Mailbox = "";

			// clear
			txtPath.Text = "";
		}

		#region
		/// <summary>
		/// Builds the control tree. Inside each container, the control added last is docked first,
		/// so the Add calls run from bottom to top. For example, in panel9 lblSource is added last
		/// and sits at the top, while panelIS is added first and sits lowest. Radio buttons are
		/// exclusive per parent: radioCSV and radioIS in panel9, radioPubFolder and radioMailbox in
		/// panelIS, radioLegitimate and radioSpam in panel7. The starting state has radioCSV,
		/// radioPubFolder and radioLegitimate checked and panelIS disabled. Enter triggers btnOK
		/// and Escape triggers btnCancel.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImportOptions));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelParameters = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.radioSpam = new System.Windows.Forms.RadioButton();
			this.radioLegitimate = new System.Windows.Forms.RadioButton();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lblDestination = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panelIS = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel12 = new System.Windows.Forms.Panel();
			this.txtPath = new Xceed.Editors.WinTextBox();
			this.btnPath = new Xceed.Editors.WinButton();
			this.lblPath = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.radioMailbox = new System.Windows.Forms.RadioButton();
			this.radioPubFolder = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.radioIS = new System.Windows.Forms.RadioButton();
			this.panelCSV = new System.Windows.Forms.Panel();
			this.panelFile = new System.Windows.Forms.Panel();
			this.txtFile = new Xceed.Editors.WinTextBox();
			this.btnFile = new Xceed.Editors.WinButton();
			this.lblFilename = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.radioCSV = new System.Windows.Forms.RadioButton();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lblSource = new System.Windows.Forms.Label();
			this.panelCaption.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelParameters.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panelIS.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
			this.txtPath.SuspendLayout();
			this.panelCSV.SuspendLayout();
			this.panelFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFile)).BeginInit();
			this.txtFile.SuspendLayout();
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
			this.panelCaption.Size = new System.Drawing.Size(532, 40);
			this.panelCaption.TabIndex = 4;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(500, 16);
			this.lblTitleDesc.TabIndex = 16;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(500, 20);
			this.lblTitle.TabIndex = 17;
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
			this.panelCaption_Sep1.Size = new System.Drawing.Size(532, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(532, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelParameters);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.Left = 10;
			this.panel1.DockPadding.Right = 10;
			this.panel1.DockPadding.Top = 10;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(532, 298);
			this.panel1.TabIndex = 5;
			// 
			// panelParameters
			// 
			this.panelParameters.AutoScroll = true;
			this.panelParameters.Controls.Add(this.panelButtons);
			this.panelParameters.Controls.Add(this.panel7);
			this.panelParameters.Controls.Add(this.panel9);
			this.panelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelParameters.DockPadding.Bottom = 2;
			this.panelParameters.Location = new System.Drawing.Point(10, 10);
			this.panelParameters.Name = "panelParameters";
			this.panelParameters.Size = new System.Drawing.Size(512, 288);
			this.panelParameters.TabIndex = 4;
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
			this.panelButtons.Location = new System.Drawing.Point(0, 257);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(512, 29);
			this.panelButtons.TabIndex = 99;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnOK
			// 
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(324, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(416, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(420, 5);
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(512, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(512, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.radioSpam);
			this.panel7.Controls.Add(this.radioLegitimate);
			this.panel7.Controls.Add(this.panel8);
			this.panel7.Controls.Add(this.lblDestination);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 184);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(512, 60);
			this.panel7.TabIndex = 15;
			// 
			// radioSpam
			// 
			this.radioSpam.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioSpam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioSpam.Location = new System.Drawing.Point(12, 36);
			this.radioSpam.Name = "radioSpam";
			this.radioSpam.Size = new System.Drawing.Size(500, 20);
			this.radioSpam.TabIndex = 2;
			this.radioSpam.Text = "import spam messages";
			// 
			// radioLegitimate
			// 
			this.radioLegitimate.Checked = true;
			this.radioLegitimate.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioLegitimate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioLegitimate.Location = new System.Drawing.Point(12, 16);
			this.radioLegitimate.Name = "radioLegitimate";
			this.radioLegitimate.Size = new System.Drawing.Size(500, 20);
			this.radioLegitimate.TabIndex = 3;
			this.radioLegitimate.TabStop = true;
			this.radioLegitimate.Text = "import legitimate messages";
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel8.Location = new System.Drawing.Point(0, 16);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(12, 44);
			this.panel8.TabIndex = 5;
			// 
			// lblDestination
			// 
			this.lblDestination.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDestination.Location = new System.Drawing.Point(0, 0);
			this.lblDestination.Name = "lblDestination";
			this.lblDestination.Size = new System.Drawing.Size(512, 16);
			this.lblDestination.TabIndex = 4;
			this.lblDestination.Text = "destination:";
			// 
			// panel9
			// 
			this.panel9.Controls.Add(this.panelIS);
			this.panel9.Controls.Add(this.radioIS);
			this.panel9.Controls.Add(this.panelCSV);
			this.panel9.Controls.Add(this.radioCSV);
			this.panel9.Controls.Add(this.panel10);
			this.panel9.Controls.Add(this.lblSource);
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(0, 0);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(512, 184);
			this.panel9.TabIndex = 0;
			// 
			// panelIS
			// 
			this.panelIS.Controls.Add(this.panel6);
			this.panelIS.Controls.Add(this.panel5);
			this.panelIS.Controls.Add(this.radioMailbox);
			this.panelIS.Controls.Add(this.radioPubFolder);
			this.panelIS.Controls.Add(this.panel3);
			this.panelIS.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIS.Enabled = false;
			this.panelIS.Location = new System.Drawing.Point(12, 96);
			this.panelIS.Name = "panelIS";
			this.panelIS.Size = new System.Drawing.Size(500, 84);
			this.panelIS.TabIndex = 19;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.panel12);
			this.panel6.Controls.Add(this.lblPath);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(12, 44);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(488, 40);
			this.panel6.TabIndex = 22;
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.txtPath);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Location = new System.Drawing.Point(0, 16);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(488, 21);
			this.panel12.TabIndex = 10;
			// 
			// txtPath
			// 
			this.txtPath.Controls.Add(this.txtPath.TextBoxArea);
			this.txtPath.Controls.Add(this.btnPath);
			this.txtPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtPath.DropDownButton = null;
			this.txtPath.Location = new System.Drawing.Point(0, 0);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(488, 20);
			this.txtPath.TabIndex = 1;
			this.txtPath.TextBoxArea.Name = "";
			this.txtPath.TextBoxArea.SelectOnFocus = true;
			this.txtPath.TextBoxArea.TabIndex = 0;
			this.txtPath.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnPath
			// 
			this.btnPath.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPath.Location = new System.Drawing.Point(462, 0);
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size(24, 18);
			this.btnPath.TabIndex = 1;
			this.btnPath.Text = "...";
			this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
			// 
			// lblPath
			// 
			this.lblPath.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPath.Location = new System.Drawing.Point(0, 0);
			this.lblPath.Name = "lblPath";
			this.lblPath.Size = new System.Drawing.Size(488, 16);
			this.lblPath.TabIndex = 18;
			this.lblPath.Text = "specify path:";
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(12, 40);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(488, 4);
			this.panel5.TabIndex = 21;
			// 
			// radioMailbox
			// 
			this.radioMailbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioMailbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioMailbox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioMailbox.Location = new System.Drawing.Point(12, 20);
			this.radioMailbox.Name = "radioMailbox";
			this.radioMailbox.Size = new System.Drawing.Size(488, 20);
			this.radioMailbox.TabIndex = 20;
			this.radioMailbox.Text = "import from mailbox folder";
			// 
			// radioPubFolder
			// 
			this.radioPubFolder.Checked = true;
			this.radioPubFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioPubFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioPubFolder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioPubFolder.Location = new System.Drawing.Point(12, 0);
			this.radioPubFolder.Name = "radioPubFolder";
			this.radioPubFolder.Size = new System.Drawing.Size(488, 20);
			this.radioPubFolder.TabIndex = 19;
			this.radioPubFolder.TabStop = true;
			this.radioPubFolder.Text = "import from public folder";
			this.radioPubFolder.CheckedChanged += new System.EventHandler(this.radioPubFolder_CheckedChanged);
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(12, 84);
			this.panel3.TabIndex = 18;
			// 
			// radioIS
			// 
			this.radioIS.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioIS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioIS.Location = new System.Drawing.Point(12, 76);
			this.radioIS.Name = "radioIS";
			this.radioIS.Size = new System.Drawing.Size(500, 20);
			this.radioIS.TabIndex = 18;
			this.radioIS.Text = "import from information store";
			// 
			// panelCSV
			// 
			this.panelCSV.Controls.Add(this.panelFile);
			this.panelCSV.Controls.Add(this.lblFilename);
			this.panelCSV.Controls.Add(this.panel4);
			this.panelCSV.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCSV.Location = new System.Drawing.Point(12, 36);
			this.panelCSV.Name = "panelCSV";
			this.panelCSV.Size = new System.Drawing.Size(500, 40);
			this.panelCSV.TabIndex = 17;
			// 
			// panelFile
			// 
			this.panelFile.Controls.Add(this.txtFile);
			this.panelFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFile.Location = new System.Drawing.Point(12, 16);
			this.panelFile.Name = "panelFile";
			this.panelFile.Size = new System.Drawing.Size(488, 21);
			this.panelFile.TabIndex = 10;
			// 
			// txtFile
			// 
			this.txtFile.Controls.Add(this.txtFile.TextBoxArea);
			this.txtFile.Controls.Add(this.btnFile);
			this.txtFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFile.DropDownButton = null;
			this.txtFile.Location = new System.Drawing.Point(0, 0);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(488, 20);
			this.txtFile.TabIndex = 1;
			this.txtFile.TextBoxArea.Name = "";
			this.txtFile.TextBoxArea.SelectOnFocus = true;
			this.txtFile.TextBoxArea.TabIndex = 0;
			this.txtFile.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// btnFile
			// 
			this.btnFile.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFile.Location = new System.Drawing.Point(462, 0);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(24, 18);
			this.btnFile.TabIndex = 1;
			this.btnFile.Text = "...";
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// lblFilename
			// 
			this.lblFilename.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFilename.Location = new System.Drawing.Point(12, 0);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(488, 16);
			this.lblFilename.TabIndex = 18;
			this.lblFilename.Text = "select file to import from:";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(12, 40);
			this.panel4.TabIndex = 17;
			// 
			// radioCSV
			// 
			this.radioCSV.Checked = true;
			this.radioCSV.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioCSV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioCSV.Location = new System.Drawing.Point(12, 16);
			this.radioCSV.Name = "radioCSV";
			this.radioCSV.Size = new System.Drawing.Size(500, 20);
			this.radioCSV.TabIndex = 12;
			this.radioCSV.TabStop = true;
			this.radioCSV.Text = "import from csv file";
			this.radioCSV.CheckedChanged += new System.EventHandler(this.radioCSV_CheckedChanged);
			// 
			// panel10
			// 
			this.panel10.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel10.Location = new System.Drawing.Point(0, 16);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(12, 168);
			this.panel10.TabIndex = 14;
			// 
			// lblSource
			// 
			this.lblSource.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSource.Location = new System.Drawing.Point(0, 0);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(512, 16);
			this.lblSource.TabIndex = 13;
			this.lblSource.Text = "source:";
			// 
			// frmImportOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(532, 353);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.DockPadding.Bottom = 15;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(540, 380);
			this.Name = "frmImportOptions";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmImportOptions";
			this.panelCaption.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelParameters.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panelIS.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
			this.txtPath.ResumeLayout(false);
			this.panelCSV.ResumeLayout(false);
			this.panelFile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFile)).EndInit();
			this.txtFile.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
