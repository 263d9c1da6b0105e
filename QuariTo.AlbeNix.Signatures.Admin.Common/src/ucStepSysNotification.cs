/*
 * Edits the e-mail notification settings (server, port, from, to, cc, bcc) that are kept as
 * installation system parameters. LoadPropertyData reads each SYS_EMAIL_* key into its text box
 * and rebuilds the Created and LastModified stamps from $SYS_SYSOPT_* keys. ValidateData checks
 * only that the port text converts to an int. SavePropertyData writes the last-modified user and
 * time and then every box back to its key as text.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Summary description for ucStepSysNotification.
	/// </summary>
	public class ucStepSysNotification : ucBaseWizard
	{
		private PictureBox picCaption;
		private Label lblBcc;
		private Panel panelSep3;
		private Label lblCc;
		private Panel panelSep2;
		private Label lblTo;
		private Panel panelSep1;
		private Label lblFrom;
		private WinTextBox txtFrom;
		private WinTextBox txtTo;
		private WinTextBox txtCC;
		private WinTextBox txtBCC;
		private Panel panel1;
		private Label lblServer;
		private WinTextBox txtServer;
		/// <summary>
		/// txtPort is a borderless child of txtServer, docked to its right edge, so server and port
		/// share one row under lblServer.
		/// </summary>
		private WinTextBox txtPort;

		private System.ComponentModel.Container components = null;

		public ucStepSysNotification()
		{
			// InitializeComponent has to run first, because the font update and the label texts
			// below act on the controls it creates.
			this.InitializeComponent();

			FontUtils.UpdateFont(this);

			// No label is set for txtPort, which sits inside txtServer.
			this.lblServer.Text = ResourceUtils.GetString("FRMCONFIG_LBLSERVER");
			this.lblFrom.Text = ResourceUtils.GetString("FRMCONFIG_LBLFROM");
			this.lblTo.Text = ResourceUtils.GetString("FRMCONFIG_LBLTO");
			this.lblCc.Text = ResourceUtils.GetString("FRMCONFIG_LBLCC");
			this.lblBcc.Text = ResourceUtils.GetString("FRMCONFIG_LBLBCC");

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		///	Initializes the wizard page
		///		Title -> Defines the page title
		///		TitleDesc -> Defines the page description
		///		InformationText -> defines the information text on the left side of the page
		///		WizardImage	-> Defines the image that is shown on the left side of the page
		///		StepIndex -> defines the index of this step
		///		StepCount -> defines the count of the total number of steps
		///		EnableBack -> defines if the back button is available (true) or disabled (false)
		///		EnableNext -> defines if the next button is available (true) or disabled (false)
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// The title and the description come from the same resource key.
			Title = ResourceUtils.GetString("PPFRMCONFIG_TABSYSNOTIFICATIONS");
			TitleDesc = ResourceUtils.GetString("PPFRMCONFIG_TABSYSNOTIFICATIONS");
			InformationText = "";
			WizardImage	= this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			int p;
			try
			{
				// For example, "25" gives 25. An empty text or "abc" throws FormatException, and
				// "99999999999" throws OverflowException; both land in the catch. The parsed value
				// is not used afterwards.
				p = Convert.ToInt32(this.txtPort.Text);
			}
			catch
			{
				if (ShowMessages)
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(),ResourceUtils.GetString("PPFRMCONFIG_TABSYSNOTIFICATIONS_VALIDATE_INVALIDPORT"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
					} 
					return false;
				}
			}

			return true;
		}

		/// <summary>
		///	Loads the properties from the Installation object
		/// </summary>
		public override bool	LoadPropertyData(Object Item)
		{
			// Each key falls back to its default when it is unset. Only the port has a non-empty
			// default, "25".
			this.txtFrom.Text				= Installation.GetSystemParameter("SYS_EMAIL_FROM","");
			this.txtTo.Text					= Installation.GetSystemParameter("SYS_EMAIL_TO", "");
			this.txtCC.Text					= Installation.GetSystemParameter("SYS_EMAIL_CC", "");
            this.txtBCC.Text				= Installation.GetSystemParameter("SYS_EMAIL_BCC", "");
			this.txtServer.Text				= Installation.GetSystemParameter("SYS_EMAIL_SERVER", "");
			this.txtPort.Text				= Installation.GetSystemParameter("SYS_EMAIL_PORT", "25");

			// Created pairs $SYS_SYSOPT_CUSER with $SYS_SYSOPT_CDATE. An unset user becomes the
			// localized unknown text, and an unset date becomes the current calendar's minimum
			// supported date, so the stamp is always filled. LastModified below does the same with
			// the LM keys.
			this.ItemDataList.Created = new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSOPT_CUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSOPT_CDATE", System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime));
			this.ItemDataList.LastModified = new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSOPT_LMUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSOPT_LMDATE", System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime));

			return true;
		}

		/// <summary>
		///	Saves the properties to the Installation object
		/// </summary>
		public override bool SavePropertyData()
		{
			// The last-modified stamp is written before the fields, using the local time and the
			// logged-in user's name. The creation keys are never written here, so Created keeps
			// its stored value or its fallback.
			Installation.SetSystemParameter("$SYS_SYSOPT_LMDATE", DateTime.Now);
			Installation.SetSystemParameter("$SYS_SYSOPT_LMUSER", this.Installation.User.Name);
			Installation.SetSystemParameter("SYS_EMAIL_FROM", this.txtFrom.Text);
			Installation.SetSystemParameter("SYS_EMAIL_TO", this.txtTo.Text);
			Installation.SetSystemParameter("SYS_EMAIL_CC", this.txtCC.Text);
			Installation.SetSystemParameter("SYS_EMAIL_BCC", this.txtBCC.Text);
			Installation.SetSystemParameter("SYS_EMAIL_SERVER", this.txtServer.Text);
			// The port is stored as the typed text, not as the int parsed in ValidateData.
			Installation.SetSystemParameter("SYS_EMAIL_PORT", this.txtPort.Text);

			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSysNotification));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblBcc = new System.Windows.Forms.Label();
			this.panelSep3 = new System.Windows.Forms.Panel();
			this.lblCc = new System.Windows.Forms.Label();
			this.panelSep2 = new System.Windows.Forms.Panel();
			this.lblTo = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.txtTo = new Xceed.Editors.WinTextBox();
			this.txtCC = new Xceed.Editors.WinTextBox();
			this.txtBCC = new Xceed.Editors.WinTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new Xceed.Editors.WinTextBox();
			this.txtPort = new Xceed.Editors.WinTextBox();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBCC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
			this.txtServer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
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
			// lblBcc
			// 
			this.lblBcc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBcc.Location = new System.Drawing.Point(0, 160);
			this.lblBcc.Name = "lblBcc";
			this.lblBcc.Size = new System.Drawing.Size(464, 16);
			this.lblBcc.TabIndex = 25;
			this.lblBcc.Text = "bcc";
			// 
			// panelSep3
			// 
			this.panelSep3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep3.Location = new System.Drawing.Point(0, 156);
			this.panelSep3.Name = "panelSep3";
			this.panelSep3.Size = new System.Drawing.Size(464, 4);
			this.panelSep3.TabIndex = 24;
			// 
			// lblCc
			// 
			this.lblCc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCc.Location = new System.Drawing.Point(0, 120);
			this.lblCc.Name = "lblCc";
			this.lblCc.Size = new System.Drawing.Size(464, 16);
			this.lblCc.TabIndex = 22;
			this.lblCc.Text = "cc";
			// 
			// panelSep2
			// 
			this.panelSep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep2.Location = new System.Drawing.Point(0, 116);
			this.panelSep2.Name = "panelSep2";
			this.panelSep2.Size = new System.Drawing.Size(464, 4);
			this.panelSep2.TabIndex = 21;
			// 
			// lblTo
			// 
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTo.Location = new System.Drawing.Point(0, 80);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(464, 16);
			this.lblTo.TabIndex = 19;
			this.lblTo.Text = "to";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 76);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(464, 4);
			this.panelSep1.TabIndex = 18;
			// 
			// lblFrom
			// 
			this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFrom.Location = new System.Drawing.Point(0, 40);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(464, 16);
			this.lblFrom.TabIndex = 16;
			this.lblFrom.Text = "from";
			// 
			// txtFrom
			// 
			this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFrom.DropDownButton = null;
			this.txtFrom.Location = new System.Drawing.Point(0, 56);
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(464, 20);
			this.txtFrom.TabIndex = 1;
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtTo
			// 
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTo.DropDownButton = null;
			this.txtTo.Location = new System.Drawing.Point(0, 96);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(464, 20);
			this.txtTo.TabIndex = 2;
			this.txtTo.TextBoxArea.Name = "";
			this.txtTo.TextBoxArea.SelectOnFocus = true;
			this.txtTo.TextBoxArea.TabIndex = 0;
			this.txtTo.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtCC
			// 
			this.txtCC.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCC.DropDownButton = null;
			this.txtCC.Location = new System.Drawing.Point(0, 136);
			this.txtCC.Name = "txtCC";
			this.txtCC.Size = new System.Drawing.Size(464, 20);
			this.txtCC.TabIndex = 3;
			this.txtCC.TextBoxArea.Name = "";
			this.txtCC.TextBoxArea.SelectOnFocus = true;
			this.txtCC.TextBoxArea.TabIndex = 0;
			this.txtCC.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtBCC
			// 
			this.txtBCC.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBCC.DropDownButton = null;
			this.txtBCC.Location = new System.Drawing.Point(0, 176);
			this.txtBCC.Name = "txtBCC";
			this.txtBCC.Size = new System.Drawing.Size(464, 20);
			this.txtBCC.TabIndex = 4;
			this.txtBCC.TextBoxArea.Name = "";
			this.txtBCC.TextBoxArea.SelectOnFocus = true;
			this.txtBCC.TextBoxArea.TabIndex = 0;
			this.txtBCC.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 4);
			this.panel1.TabIndex = 86;
			// 
			// lblServer
			// 
			this.lblServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblServer.Location = new System.Drawing.Point(0, 0);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(464, 16);
			this.lblServer.TabIndex = 87;
			this.lblServer.Text = "server";
			// 
			// txtServer
			// 
			this.txtServer.Controls.Add(this.txtPort);
			this.txtServer.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtServer.DropDownButton = null;
			this.txtServer.Location = new System.Drawing.Point(0, 16);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(464, 20);
			this.txtServer.TabIndex = 0;
			this.txtServer.TextBoxArea.Name = "";
			this.txtServer.TextBoxArea.SelectOnFocus = true;
			this.txtServer.TextBoxArea.TabIndex = 0;
			this.txtServer.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtPort
			// 
			this.txtPort.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.txtPort.Dock = System.Windows.Forms.DockStyle.Right;
			this.txtPort.DropDownButton = null;
			this.txtPort.Location = new System.Drawing.Point(411, 0);
			this.txtPort.Name = "txtPort";
			this.txtPort.TextBoxArea.Name = "";
			this.txtPort.TextBoxArea.SelectOnFocus = true;
			this.txtPort.TextBoxArea.TabIndex = 0;
			this.txtPort.Size = new System.Drawing.Size(51, 18);
			this.txtPort.TabIndex = 88;
			this.txtPort.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// ucStepSysNotification
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtBCC);
			this.Controls.Add(this.lblBcc);
			this.Controls.Add(this.panelSep3);
			this.Controls.Add(this.txtCC);
			this.Controls.Add(this.lblCc);
			this.Controls.Add(this.panelSep2);
			this.Controls.Add(this.txtTo);
			this.Controls.Add(this.lblTo);
			this.Controls.Add(this.panelSep1);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.lblFrom);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.lblServer);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStepSysNotification";
			this.Size = new System.Drawing.Size(464, 296);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBCC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
			this.txtServer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

}
