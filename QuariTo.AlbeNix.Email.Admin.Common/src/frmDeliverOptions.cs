/*
 * A modal dialog edits four per-user delivery options: adding an email address or a domain to the
 * whitelist, adding an IP address to the whitelist, and processing the following rules. The
 * constructor localizes every caption and then loads each option from a current-user registry
 * value for the configured product type, defaulting to false. The check boxes are the only storage
 * behind the four boolean properties. Callers can hide the anti-spam or rule group through the two
 * Show properties. Only the OK click handler writes the values back, before the button's
 * DialogResult closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Registry;

namespace QuariTo.AlbeNix.Email.Admin.Common {
	public class frmDeliverOptions : System.Windows.Forms.Form {
		private Panel panelCaption;
		private PictureBox pictureBox1;
		private Panel panelCaption_Sep1;
		private Panel panelCaption_Sep2;
		private Panel panel1;
		private Label lblTitleDesc;
		private Label lblTitle;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnOK;
		private Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private Panel panelButtonsTop2;
		private Xceed.Editors.WinCheckBox chkEmailWhitelist;
		private Xceed.Editors.WinCheckBox chkIPWhitelist;
		private Label lblAntispam;
		private Panel panelSep1;
		private Label lblRule;
		private Xceed.Editors.WinCheckBox chkProcessFollowing;
		private Xceed.Editors.WinCheckBox chkDomainWhitelist;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts false although the designer leaves the controls visible, so the getter reports
		/// only what a caller last assigned.
		/// </summary>
		private bool _showAntiSpamOptions;
		private bool _showRuleOptions;
		public frmDeliverOptions() {
			InitializeComponent();
			QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
			this.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_CAPTION");
			this.lblTitle.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_LBLTITLE");
			this.lblTitleDesc.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_LBLTITLEDESC");
			this.lblAntispam.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_LBLANTISPAM");
			this.chkEmailWhitelist.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_CHKEMAILWHITELIST");
			this.chkDomainWhitelist.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_CHKDOMAINWHITELIST");
			this.chkIPWhitelist.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_CHKIPWHITELIST");
			this.lblRule.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_LBRULE");
			this.chkProcessFollowing.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELIVEROPTIONS_CHKPROCESSFOLLOWING");
			this.btnOK.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_OK");
			this.btnCancel.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_CANCEL");
			this.btnHelp.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_HELP");

			// Enum.Parse throws ArgumentException if the configured product type name matches no
			// enum member. Values are assigned through the properties, so they land straight in
			// the check boxes, which InitializeComponent must already have created.
			this.AddToEmailWhitelist = RegistryAccess.GetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddEmailWhitelist", false);
			this.AddDomainToEmailWhitelist = RegistryAccess.GetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddDomainEmailWhitelist", false);
			this.AddToIPWhitelist = RegistryAccess.GetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddIPWhitelist", false);
			this.ProcessFollowingRules = RegistryAccess.GetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptProcRules", false);
		}
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Hides or shows the anti-spam heading and its three check boxes together. Their
		/// docked-top layout closes the gap when they are hidden.
		/// </summary>
		public bool ShowAntiSpamOptions {
			get { return _showAntiSpamOptions; }
			set {
				this._showAntiSpamOptions = value;
				lblAntispam.Visible = value;
				chkEmailWhitelist.Visible = value;
				chkDomainWhitelist.Visible = value;
				chkIPWhitelist.Visible = value;
			}
		}
		/// <summary>
		/// The spacer panelSep1 is toggled along with the rule controls, so hiding the group leaves
		/// no empty strip above the buttons.
		/// </summary>
		public bool ShowRuleOptions {
			get { return _showRuleOptions; }
			set {
				this._showRuleOptions = value;
				panelSep1.Visible = value;
				lblRule.Visible = value;
				chkProcessFollowing.Visible = value;
			}
		}
		/// <summary>
		/// There is no backing field, so reading this after the dialog closes returns the check box
		/// state the user left.
		/// </summary>
		public bool AddToEmailWhitelist {
			get { return chkEmailWhitelist.Checked; }
			set { chkEmailWhitelist.Checked = value; }
		}
		public bool AddDomainToEmailWhitelist {
			get { return chkDomainWhitelist.Checked; }
			set { chkDomainWhitelist.Checked = value; }
		}
		public bool AddToIPWhitelist {
			get { return chkIPWhitelist.Checked; }
			set { chkIPWhitelist.Checked = value; }
		}
		public bool ProcessFollowingRules {
			get { return chkProcessFollowing.Checked; }
			set { chkProcessFollowing.Checked = value; }
		}
		/// <summary>
		/// Keeps the email and domain boxes mutually exclusive, and both boxes' Click events are
		/// wired to this handler. For example, if domain is checked and the user checks email, the
		/// email branch clears domain, then domain is disabled and email stays enabled. Unchecking
		/// that email box leaves both unchecked, so both become enabled again. If both are somehow
		/// checked, email wins.
		/// </summary>
		private void chkEmailDomainCheck(object sender, EventArgs e) {
			if(this.chkEmailWhitelist.Checked) { this.chkDomainWhitelist.Checked = false; }
			else if(this.chkDomainWhitelist.Checked) { this.chkEmailWhitelist.Checked = false; }
			this.chkEmailWhitelist.Enabled = !this.chkDomainWhitelist.Checked;
			this.chkDomainWhitelist.Enabled = !this.chkEmailWhitelist.Checked;
		}
		/// <summary>
		/// Writes to the same registry names the constructor reads. This runs on Click, before the
		/// form closes through btnOK.DialogResult. Cancel has no handler, so nothing is saved on
		/// that path.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e) {
			RegistryAccess.SetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddEmailWhitelist", this.AddToEmailWhitelist);
			RegistryAccess.SetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddDomainEmailWhitelist", this.AddDomainToEmailWhitelist);
			RegistryAccess.SetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptAddIPWhitelist", this.AddToIPWhitelist);
			RegistryAccess.SetCUValue((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "FldOptProcRules", this.ProcessFollowingRules);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Top-docked controls stack in reverse of their Controls.Add order, so lblAntispam, added
		/// last, ends up at the top of panel1.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeliverOptions));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkProcessFollowing = new Xceed.Editors.WinCheckBox();
			this.lblRule = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.chkIPWhitelist = new Xceed.Editors.WinCheckBox();
			this.chkDomainWhitelist = new Xceed.Editors.WinCheckBox();
			this.chkEmailWhitelist = new Xceed.Editors.WinCheckBox();
			this.lblAntispam = new System.Windows.Forms.Label();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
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
			this.panelCaption.Size = new System.Drawing.Size(364, 40);
			this.panelCaption.TabIndex = 5;
			// 
			// lblTitleDesc
			// 
			this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
			this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
			this.lblTitleDesc.Name = "lblTitleDesc";
			this.lblTitleDesc.Size = new System.Drawing.Size(332, 16);
			this.lblTitleDesc.TabIndex = 10;
			this.lblTitleDesc.Text = "[description]";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(332, 20);
			this.lblTitle.TabIndex = 11;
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
			this.panelCaption_Sep1.Size = new System.Drawing.Size(364, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(364, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkProcessFollowing);
			this.panel1.Controls.Add(this.lblRule);
			this.panel1.Controls.Add(this.panelSep1);
			this.panel1.Controls.Add(this.chkIPWhitelist);
			this.panel1.Controls.Add(this.chkDomainWhitelist);
			this.panel1.Controls.Add(this.chkEmailWhitelist);
			this.panel1.Controls.Add(this.lblAntispam);
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panel1.Size = new System.Drawing.Size(364, 189);
			this.panel1.TabIndex = 6;
			// 
			// chkProcessFollowing
			// 
			this.chkProcessFollowing.Checked = false;
			this.chkProcessFollowing.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkProcessFollowing.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkProcessFollowing.Location = new System.Drawing.Point(10, 106);
			this.chkProcessFollowing.Name = "chkProcessFollowing";
			this.chkProcessFollowing.Size = new System.Drawing.Size(344, 20);
			this.chkProcessFollowing.TabIndex = 3;
			this.chkProcessFollowing.Text = "process following rules";
			this.chkProcessFollowing.UIStyle = Xceed.UI.UIStyle.Compact;
			// 
			// lblRule
			// 
			this.lblRule.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblRule.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRule.Location = new System.Drawing.Point(10, 90);
			this.lblRule.Name = "lblRule";
			this.lblRule.Size = new System.Drawing.Size(344, 16);
			this.lblRule.TabIndex = 105;
			this.lblRule.Text = "rule options";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(10, 86);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(344, 4);
			this.panelSep1.TabIndex = 104;
			// 
			// chkIPWhitelist
			// 
			this.chkIPWhitelist.Checked = false;
			this.chkIPWhitelist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIPWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkIPWhitelist.Location = new System.Drawing.Point(10, 66);
			this.chkIPWhitelist.Name = "chkIPWhitelist";
			this.chkIPWhitelist.Size = new System.Drawing.Size(344, 20);
			this.chkIPWhitelist.TabIndex = 2;
			this.chkIPWhitelist.Text = "add ip to whitelist";
			this.chkIPWhitelist.UIStyle = Xceed.UI.UIStyle.Compact;
			// 
			// chkDomainWhitelist
			// 
			this.chkDomainWhitelist.Checked = false;
			this.chkDomainWhitelist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDomainWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDomainWhitelist.Location = new System.Drawing.Point(10, 46);
			this.chkDomainWhitelist.Name = "chkDomainWhitelist";
			this.chkDomainWhitelist.Size = new System.Drawing.Size(344, 20);
			this.chkDomainWhitelist.TabIndex = 1;
			this.chkDomainWhitelist.Text = "add domain to whitelist";
			this.chkDomainWhitelist.UIStyle = Xceed.UI.UIStyle.Compact;
			this.chkDomainWhitelist.Click += new EventHandler(this.chkEmailDomainCheck);
			// 
			// chkEmailWhitelist
			// 
			this.chkEmailWhitelist.Checked = false;
			this.chkEmailWhitelist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEmailWhitelist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEmailWhitelist.Location = new System.Drawing.Point(10, 26);
			this.chkEmailWhitelist.Name = "chkEmailWhitelist";
			this.chkEmailWhitelist.Size = new System.Drawing.Size(344, 20);
			this.chkEmailWhitelist.TabIndex = 0;
			this.chkEmailWhitelist.Text = "add email to whitelist";
			this.chkEmailWhitelist.UIStyle = Xceed.UI.UIStyle.Compact;
			this.chkEmailWhitelist.Click += new EventHandler(this.chkEmailDomainCheck);
			// 
			// lblAntispam
			// 
			this.lblAntispam.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAntispam.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAntispam.Location = new System.Drawing.Point(10, 10);
			this.lblAntispam.Name = "lblAntispam";
			this.lblAntispam.Size = new System.Drawing.Size(344, 16);
			this.lblAntispam.TabIndex = 103;
			this.lblAntispam.Text = "anti-spam options";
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
			this.panelButtons.Location = new System.Drawing.Point(10, 160);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(344, 29);
			this.panelButtons.TabIndex = 3;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Compact;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOK.Location = new System.Drawing.Point(156, 5);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "BTN_OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsSep1.Location = new System.Drawing.Point(248, 5);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Location = new System.Drawing.Point(252, 5);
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(344, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// panelButtonsTop2
			// 
			this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop2.Name = "panelButtonsTop2";
			this.panelButtonsTop2.Size = new System.Drawing.Size(344, 1);
			this.panelButtonsTop2.TabIndex = 1;
			// 
			// frmDeliverOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(364, 244);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(370, 250);
			this.Name = "frmDeliverOptions";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "deliver options";
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
