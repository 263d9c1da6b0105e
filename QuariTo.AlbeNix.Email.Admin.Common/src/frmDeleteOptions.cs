/*
 * Shows a dialog of anti-spam choices for a delete: email blacklist, domain blacklist, IP
 * blacklist and the Bayesian spam database. The constructor fills the captions from resource
 * strings. It then loads each choice from a current-user registry value, keyed by the product type
 * parsed from the settings. Callers read the four boolean properties after the dialog closes. Only
 * the OK click writes the choices back, under the same value names. The email and domain boxes
 * share one click handler that lets only one of them stay checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using QuariTo.Registry;
using Settings = QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class frmDeleteOptions : Form
	{
		private Panel panelCaption;
		private PictureBox pictureBox1;
		private Panel panelCaption_Sep1;
		private Panel panelCaption_Sep2;
		private Panel panel1;
		private Label lblTitleDesc;
		private Label lblTitle;
		private WinPanel panelButtons;
		private WinButton btnOK;
		private Panel panelButtonsSep1;
		private WinButton btnCancel;
		private WinButton btnHelp;
		private WinPanel panelButtonsTop1;
		private Panel panelButtonsTop2;
		private Label lblAntispam;
		private WinCheckBox chkIPBlacklist;
		private WinCheckBox chkEmailBlacklist;
		private WinCheckBox chkBayesianAdd;
		private WinCheckBox chkDomainBlacklist;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmDeleteOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent, because the font update and the caption assignments
			// below need the controls to exist.
			FontUtils.UpdateFont(this);

			Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_CAPTION");
			lblTitle.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_LBLTITLE");
			lblTitleDesc.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_LBLTITLEDESC");
			lblAntispam.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_LBLANTISPAM");
			chkEmailBlacklist.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_CHKEMAILBLACKLIST");
			chkDomainBlacklist.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_CHKDOMAINBLACKLIST");
			chkIPBlacklist.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_CHKIPBLACKLIST");
			// This box is set invisible in the designer, yet its value is still loaded, exposed
			// and saved like the other three.
			chkBayesianAdd.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_FRMDELETEOPTIONS_CHKBAYESIANSPAM");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

			// Enum.Parse throws if ProductTypeName is not a member name of ProductTypeEnum, so a
			// bad setting stops the form from being built.
			AddToEmailBlacklist = RegistryAccess.GetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddEmailBlacklist", false);
            AddDomainToEmailBlacklist = RegistryAccess.GetCUValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum),
                Settings.Settings.Default.ProductTypeName), "FldOptDomainAddEmailBlacklist", false);
			AddToIPBlacklist = RegistryAccess.GetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddIPBlacklist", false);
			AddToBayesianSpam = RegistryAccess.GetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddBayesianSpam", false);

			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each property reads or writes the check box directly rather than a field, so the value
		/// is whatever the box shows at the time of the call.
		/// </summary>
		public bool AddToEmailBlacklist
		{
			get { return chkEmailBlacklist.Checked; }
            set { chkEmailBlacklist.Checked = value; }
		}

		public bool AddDomainToEmailBlacklist
		{
			get { return chkDomainBlacklist.Checked; }
            set { chkDomainBlacklist.Checked = value; }
		}

		public bool AddToIPBlacklist
		{
			get { return chkIPBlacklist.Checked; }
			set { chkIPBlacklist.Checked = value; }
		}

		public bool AddToBayesianSpam
		{
			get { return chkBayesianAdd.Checked; }
			set { chkBayesianAdd.Checked = value; }
		}

        /// <summary>
        /// Handles Click on both the email and domain boxes. If email is checked, domain is
        /// cleared; otherwise a checked domain box clears email. Each box is then disabled while
        /// the other is checked. For example, checking email clears and disables domain, and
        /// unchecking email enables domain again.
        /// </summary>
        private void chkEmailDomainCheck(object sender, EventArgs e)
        {
            if (chkEmailBlacklist.Checked)
                chkDomainBlacklist.Checked = false;
            else if(chkDomainBlacklist.Checked)
                chkEmailBlacklist.Checked = false;

            chkEmailBlacklist.Enabled = !chkDomainBlacklist.Checked;
            chkDomainBlacklist.Enabled = !chkEmailBlacklist.Checked;
        }

		/// <summary>
		/// btnOK has DialogResult OK, so the form closes with OK once this handler returns. Cancel
		/// or Escape skips this, which leaves the stored values as they were.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The value names match the ones read in the constructor, so the next dialog opens
			// with these choices.
			RegistryAccess.SetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddEmailBlacklist", AddToEmailBlacklist);
			RegistryAccess.SetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptDomainAddEmailBlacklist", AddDomainToEmailBlacklist);
			RegistryAccess.SetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddIPBlacklist", AddToIPBlacklist);
			RegistryAccess.SetCUValue((ProductTypeEnum) Enum.Parse(typeof (ProductTypeEnum),
				Settings.Settings.Default.ProductTypeName), "FldOptAddBayesianSpam", AddToBayesianSpam);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeleteOptions));
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkBayesianAdd = new Xceed.Editors.WinCheckBox();
			this.chkIPBlacklist = new Xceed.Editors.WinCheckBox();
			this.chkDomainBlacklist = new Xceed.Editors.WinCheckBox();
			this.chkEmailBlacklist = new Xceed.Editors.WinCheckBox();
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
			this.panel1.Controls.Add(this.chkBayesianAdd);
			this.panel1.Controls.Add(this.chkIPBlacklist);
			this.panel1.Controls.Add(this.chkDomainBlacklist);
			this.panel1.Controls.Add(this.chkEmailBlacklist);
			this.panel1.Controls.Add(this.lblAntispam);
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 40);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.panel1.Size = new System.Drawing.Size(364, 159);
			this.panel1.TabIndex = 6;
			// 
			// chkBayesianAdd
			// 
			this.chkBayesianAdd.Checked = false;
			this.chkBayesianAdd.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkBayesianAdd.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkBayesianAdd.Location = new System.Drawing.Point(10, 86);
			this.chkBayesianAdd.Name = "chkBayesianAdd";
			this.chkBayesianAdd.Size = new System.Drawing.Size(344, 20);
			this.chkBayesianAdd.TabIndex = 3;
			this.chkBayesianAdd.Text = "add message to bayesian spam database";
			this.chkBayesianAdd.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkBayesianAdd.Visible = false;
			// 
			// chkIPBlacklist
			// 
			this.chkIPBlacklist.Checked = false;
			this.chkIPBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkIPBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkIPBlacklist.Location = new System.Drawing.Point(10, 66);
			this.chkIPBlacklist.Name = "chkIPBlacklist";
			this.chkIPBlacklist.Size = new System.Drawing.Size(344, 20);
			this.chkIPBlacklist.TabIndex = 2;
			this.chkIPBlacklist.Text = "add ip to blacklist";
			this.chkIPBlacklist.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// chkDomainBlacklist
			// 
			this.chkDomainBlacklist.Checked = false;
			this.chkDomainBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkDomainBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDomainBlacklist.Location = new System.Drawing.Point(10, 46);
			this.chkDomainBlacklist.Name = "chkDomainBlacklist";
			this.chkDomainBlacklist.Size = new System.Drawing.Size(344, 20);
			this.chkDomainBlacklist.TabIndex = 1;
			this.chkDomainBlacklist.Text = "add email to blacklist";
			this.chkDomainBlacklist.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkDomainBlacklist.Click += new System.EventHandler(this.chkEmailDomainCheck);
			// 
			// chkEmailBlacklist
			// 
			this.chkEmailBlacklist.Checked = false;
			this.chkEmailBlacklist.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkEmailBlacklist.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkEmailBlacklist.Location = new System.Drawing.Point(10, 26);
			this.chkEmailBlacklist.Name = "chkEmailBlacklist";
			this.chkEmailBlacklist.Size = new System.Drawing.Size(344, 20);
			this.chkEmailBlacklist.TabIndex = 0;
			this.chkEmailBlacklist.Text = "add email to blacklist";
			this.chkEmailBlacklist.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.chkEmailBlacklist.Click += new System.EventHandler(this.chkEmailDomainCheck);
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
			this.panelButtons.Location = new System.Drawing.Point(10, 130);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(344, 29);
			this.panelButtons.TabIndex = 3;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
			// frmDeleteOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(364, 214);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(370, 220);
			this.Name = "frmDeleteOptions";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "delete options";
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
