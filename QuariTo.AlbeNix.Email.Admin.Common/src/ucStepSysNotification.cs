/*
 * A wizard step control that edits the system notification e-mail settings, which are kept as four
 * system parameters: the sender and the To, CC and BCC addresses. LoadPropertyData copies those
 * parameters into the four text boxes. It also fills ItemDataList's created and last-modified info
 * from further system parameters. SavePropertyData stamps the current time and user as last
 * modifier, then writes the text boxes back. Each browse button opens a user selection dialog from
 * the Users component and replaces its box's text with the selection. Any failure there is shown
 * in an exception dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Xceed.Editors;
using QuariTo.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard step for the sender and recipients of system notification e-mails.
	/// </summary>
	public class ucStepSysNotification : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Hidden at runtime; it only supplies the image that Init hands to the wizard.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblBcc;
		private System.Windows.Forms.Panel panelSep3;
		private System.Windows.Forms.Label lblCc;
		private System.Windows.Forms.Panel panelSep2;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.Label lblFrom;
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		private Xceed.Editors.WinTextBox txtTo;
		private Xceed.Editors.WinButton btnTo;
		private Xceed.Editors.WinTextBox txtCC;
		private Xceed.Editors.WinButton btnCC;
		private Xceed.Editors.WinTextBox txtBCC;
		private Xceed.Editors.WinButton btnBCC;
		private System.ComponentModel.Container components;

		public ucStepSysNotification()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs after InitializeComponent because the localized texts below overwrite the
			// placeholder texts set there.
			FontUtils.UpdateFont(this);
			lblFrom.Text = ResourceUtils.GetString("FRMCONFIG_LBLFROM");
			btnFrom.Text = ResourceUtils.GetString("BTN_BROWSE");
			lblTo.Text = ResourceUtils.GetString("FRMCONFIG_LBLTO");
			btnTo.Text = ResourceUtils.GetString("BTN_BROWSE");
			lblCc.Text = ResourceUtils.GetString("FRMCONFIG_LBLCC");
			btnCC.Text = ResourceUtils.GetString("BTN_BROWSE");
			lblBcc.Text = ResourceUtils.GetString("FRMCONFIG_LBLBCC");
			btnBCC.Text = ResourceUtils.GetString("BTN_BROWSE");			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStepSysNotification));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.lblBcc = new System.Windows.Forms.Label();
			this.panelSep3 = new System.Windows.Forms.Panel();
			this.lblCc = new System.Windows.Forms.Label();
			this.panelSep2 = new System.Windows.Forms.Panel();
			this.lblTo = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.btnFrom = new Xceed.Editors.WinButton();
			this.txtTo = new Xceed.Editors.WinTextBox();
			this.btnTo = new Xceed.Editors.WinButton();
			this.txtCC = new Xceed.Editors.WinTextBox();
			this.btnCC = new Xceed.Editors.WinButton();
			this.txtBCC = new Xceed.Editors.WinTextBox();
			this.btnBCC = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
			this.txtFrom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).BeginInit();
			this.txtTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCC)).BeginInit();
			this.txtCC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBCC)).BeginInit();
			this.txtBCC.SuspendLayout();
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
			this.lblBcc.Location = new System.Drawing.Point(0, 120);
			this.lblBcc.Name = "lblBcc";
			this.lblBcc.Size = new System.Drawing.Size(464, 16);
			this.lblBcc.TabIndex = 25;
			this.lblBcc.Text = "bcc";
			// 
			// panelSep3
			// 
			this.panelSep3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep3.Location = new System.Drawing.Point(0, 116);
			this.panelSep3.Name = "panelSep3";
			this.panelSep3.Size = new System.Drawing.Size(464, 4);
			this.panelSep3.TabIndex = 24;
			// 
			// lblCc
			// 
			this.lblCc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCc.Location = new System.Drawing.Point(0, 80);
			this.lblCc.Name = "lblCc";
			this.lblCc.Size = new System.Drawing.Size(464, 16);
			this.lblCc.TabIndex = 22;
			this.lblCc.Text = "cc";
			// 
			// panelSep2
			// 
			this.panelSep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep2.Location = new System.Drawing.Point(0, 76);
			this.panelSep2.Name = "panelSep2";
			this.panelSep2.Size = new System.Drawing.Size(464, 4);
			this.panelSep2.TabIndex = 21;
			// 
			// lblTo
			// 
			this.lblTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTo.Location = new System.Drawing.Point(0, 40);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(464, 16);
			this.lblTo.TabIndex = 19;
			this.lblTo.Text = "to";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(464, 4);
			this.panelSep1.TabIndex = 18;
			// 
			// lblFrom
			// 
			this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFrom.Location = new System.Drawing.Point(0, 0);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(464, 16);
			this.lblFrom.TabIndex = 16;
			this.lblFrom.Text = "from";
			// 
			// txtFrom
			// 
			this.txtFrom.Controls.Add(this.txtFrom.TextBoxArea);
			this.txtFrom.Controls.Add(this.btnFrom);
			this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFrom.DropDownButton = null;
			this.txtFrom.Location = new System.Drawing.Point(0, 16);
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(464, 20);
			this.txtFrom.TabIndex = 82;
			// 
			// txtFrom.TextArea
			// 
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnFrom
			// 
			this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFrom.Location = new System.Drawing.Point(438, 0);
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.Size = new System.Drawing.Size(24, 18);
			this.btnFrom.TabIndex = 1;
			this.btnFrom.Text = "...";
			this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
			// 
			// txtTo
			// 
			this.txtTo.Controls.Add(this.txtTo.TextBoxArea);
			this.txtTo.Controls.Add(this.btnTo);
			this.txtTo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTo.DropDownButton = null;
			this.txtTo.Location = new System.Drawing.Point(0, 56);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(464, 20);
			this.txtTo.TabIndex = 83;
			// 
			// txtTo.TextArea
			// 
			this.txtTo.TextBoxArea.Name = "";
			this.txtTo.TextBoxArea.SelectOnFocus = true;
			this.txtTo.TextBoxArea.TabIndex = 0;
			this.txtTo.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnTo
			// 
			this.btnTo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTo.Location = new System.Drawing.Point(438, 0);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new System.Drawing.Size(24, 18);
			this.btnTo.TabIndex = 1;
			this.btnTo.Text = "...";
			this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
			// 
			// txtCC
			// 
			this.txtCC.Controls.Add(this.txtCC.TextBoxArea);
			this.txtCC.Controls.Add(this.btnCC);
			this.txtCC.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtCC.DropDownButton = null;
			this.txtCC.Location = new System.Drawing.Point(0, 96);
			this.txtCC.Name = "txtCC";
			this.txtCC.Size = new System.Drawing.Size(464, 20);
			this.txtCC.TabIndex = 84;
			// 
			// txtCC.TextArea
			// 
			this.txtCC.TextBoxArea.Name = "";
			this.txtCC.TextBoxArea.SelectOnFocus = true;
			this.txtCC.TextBoxArea.TabIndex = 0;
			this.txtCC.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnCC
			// 
			this.btnCC.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCC.Location = new System.Drawing.Point(438, 0);
			this.btnCC.Name = "btnCC";
			this.btnCC.Size = new System.Drawing.Size(24, 18);
			this.btnCC.TabIndex = 1;
			this.btnCC.Text = "...";
			this.btnCC.Click += new System.EventHandler(this.btnCc_Click);
			// 
			// txtBCC
			// 
			this.txtBCC.Controls.Add(this.txtBCC.TextBoxArea);
			this.txtBCC.Controls.Add(this.btnBCC);
			this.txtBCC.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtBCC.DropDownButton = null;
			this.txtBCC.Location = new System.Drawing.Point(0, 136);
			this.txtBCC.Name = "txtBCC";
			this.txtBCC.Size = new System.Drawing.Size(464, 20);
			this.txtBCC.TabIndex = 85;
			// 
			// txtBCC.TextArea
			// 
			this.txtBCC.TextBoxArea.Name = "";
			this.txtBCC.TextBoxArea.SelectOnFocus = true;
			this.txtBCC.TextBoxArea.TabIndex = 0;
			this.txtBCC.UIStyle = Xceed.UI.UIStyle.System;
			// 
			// btnBCC
			// 
			this.btnBCC.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnBCC.Location = new System.Drawing.Point(438, 0);
			this.btnBCC.Name = "btnBCC";
			this.btnBCC.Size = new System.Drawing.Size(24, 18);
			this.btnBCC.TabIndex = 1;
			this.btnBCC.Text = "...";
			this.btnBCC.Click += new System.EventHandler(this.btnBcc_Click);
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
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStepSysNotification";
			this.Size = new System.Drawing.Size(464, 296);
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			this.txtFrom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTo)).EndInit();
			this.txtTo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtCC)).EndInit();
			this.txtCC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtBCC)).EndInit();
			this.txtBCC.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Title and description use the same resource string. The step reports itself as step 1 of
		/// 1, with both navigation buttons enabled.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			Title = ResourceUtils.GetString("PPFRMCONFIG_TABSYSNOTIFICATIONS");
			TitleDesc = ResourceUtils.GetString("PPFRMCONFIG_TABSYSNOTIFICATIONS");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;			
		}

		/// <summary>
		/// Performs no checks. Empty or malformed addresses pass, and the result is always true.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			return true;
		}

		/// <summary>
		/// Item is not read, because all values come from system parameters. Missing address
		/// parameters load as empty text. The method always returns true.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			// load parameters in controls
			txtFrom.Text = Installation.GetSystemParameter("SYS_EMAIL_FROM", "");
			txtTo.Text = Installation.GetSystemParameter("SYS_EMAIL_TO", "");
			txtCC.Text = Installation.GetSystemParameter("SYS_EMAIL_CC", "");
			txtBCC.Text = Installation.GetSystemParameter("SYS_EMAIL_BCC", "");			

			// load created and last modified info		
			ItemDataList.Created = new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSOPT_CUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSOPT_CDATE", DateTime.MinValue));
			// Missing parameters fall back to the localized unknown-user text and
			// DateTime.MinValue.
			ItemDataList.LastModified = new UserModification(new User(Installation.GetSystemParameter("$SYS_SYSOPT_LMUSER", ResourceUtils.GetString("ALLFORMS_DESC_UNKKNOWN"))), Installation.GetSystemParameter("$SYS_SYSOPT_LMDATE", DateTime.MinValue));

			return true;
		}

		/// <summary>
		/// The change log is written before the four addresses. The texts are stored exactly as
		/// typed, with no validation, and the method always returns true.
		/// </summary>
		public override bool SavePropertyData()
		{
			// save change log
			Installation.SetSystemParameter("$SYS_SYSOPT_LMDATE", DateTime.Now);
			Installation.SetSystemParameter("$SYS_SYSOPT_LMUSER", Installation.User.Name);

			// From, To, CC, BCC
			Installation.SetSystemParameter("SYS_EMAIL_FROM", txtFrom.Text);
			Installation.SetSystemParameter("SYS_EMAIL_TO", txtTo.Text);
			Installation.SetSystemParameter("SYS_EMAIL_CC", txtCC.Text);
			Installation.SetSystemParameter("SYS_EMAIL_BCC", txtBCC.Text);			

			return true;
		}

		/// <summary>
		/// Unlike the To, CC and BCC buttons, this one builds the dialog with false and takes
		/// SelectedNameAndAddresses rather than SelectedAddresses.
		/// </summary>
		private void btnFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				// show user selection form
				IAlbeNixEmailComponent c = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				// A missing component becomes an exception, so the catch below reports it the same
				// way as any other failure.
				if (c == null) { throw new Exception("Users component not found"); }
				using (frmSelectUser frm = new frmSelectUser(c, false))
				{
					frm.FillList(true);
					// The dialog is owned by the form hosting this control. Only OK changes the
					// field, and the selection replaces the existing text rather than being
					// appended.
					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						txtFrom.Text = frm.SelectedNameAndAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors, including a missing Users component, are shown here instead of
				// propagating out of the click handler.
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void btnTo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// show user selection form
				IAlbeNixEmailComponent c = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (c == null) { throw new Exception("Users component not found"); }
				// Passes true and reads SelectedAddresses; the CC and BCC handlers follow the same
				// pattern.
				using (frmSelectUser frm = new frmSelectUser(c, true))
				{
					frm.FillList(true);
					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						// A cancelled dialog leaves the current To text untouched.
						txtTo.Text = frm.SelectedAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Same flow as btnTo_Click, but the result goes into txtCC.
		/// </summary>
		private void btnCc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// show user selection form
				IAlbeNixEmailComponent c = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (c == null) { throw new Exception("Users component not found"); }
				using (frmSelectUser frm = new frmSelectUser(c, true))
				{
					frm.FillList(true);
					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						txtCC.Text = frm.SelectedAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Same flow as btnTo_Click, but the result goes into txtBCC.
		/// </summary>
		private void btnBcc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// show user selection form
				IAlbeNixEmailComponent c = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (c == null) { throw new Exception("Users component not found"); }
				using (frmSelectUser frm = new frmSelectUser(c, true))
				{
					frm.FillList(true);
					if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						txtBCC.Text = frm.SelectedAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from loading the component, filling the list or showing the dialog
				// ends up here.
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
    }
}
