using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Asks where the selected archived messages are restored to (their sender and recipients or one
	/// mailbox) and how (through the pickup folder or into the mailbox store).
	/// </summary>
	public class frmRestore : Form
	{
		private RadioButton optOriginal;
		private RadioButton optMailbox;
		private WinTextBox txtMailbox;
		private RadioButton optPickup;
		private RadioButton optIS;
		private WinButton btnOK;
		private WinButton btnCancel;

		public frmRestore(IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			this.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_CAPTION");
			optOriginal.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_OPTORIGINAL");
			optMailbox.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_OPTMAILBOX");
			optPickup.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_OPTPICKUP");
			optIS.Text = ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_OPTIS");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			optMailbox_CheckedChanged(this, EventArgs.Empty);
		}

		public bool RestoreToSpecificMailbox
		{
			get { return optMailbox.Checked; }
		}

		public string RestoreToMailboxName
		{
			get { return txtMailbox.Text.Trim(); }
		}

		public bool RestoreUsingIS
		{
			get { return optIS.Checked; }
		}

		private void optMailbox_CheckedChanged(object sender, EventArgs e)
		{
			txtMailbox.Enabled = optMailbox.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (RestoreToSpecificMailbox && RestoreToMailboxName.Length == 0)
			{
				MessageBox.Show(this, ResourceUtils.GetString("PP4_MAILBACKUP_FRMRESTORE_ERR_NOMAILBOX"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void InitializeComponent()
		{
			optOriginal = new RadioButton { Location = new Point(12, 12), Size = new Size(400, 20), Checked = true };
			optMailbox = new RadioButton { Location = new Point(12, 38), Size = new Size(400, 20) };
			txtMailbox = new WinTextBox { Location = new Point(32, 62), Size = new Size(380, 20) };
			optPickup = new RadioButton { Location = new Point(12, 12), Size = new Size(400, 20), Checked = true };
			optIS = new RadioButton { Location = new Point(12, 38), Size = new Size(400, 20) };
			Panel panelTarget = new Panel { Location = new Point(0, 0), Size = new Size(424, 92) };
			Panel panelMethod = new Panel { Location = new Point(0, 92), Size = new Size(424, 66) };
			btnOK = new WinButton { Location = new Point(250, 166), Size = new Size(80, 24) };
			btnCancel = new WinButton { Location = new Point(336, 166), Size = new Size(80, 24), DialogResult = DialogResult.Cancel };
			optMailbox.CheckedChanged += new EventHandler(optMailbox_CheckedChanged);
			btnOK.Click += new EventHandler(btnOK_Click);
			panelTarget.Controls.AddRange(new Control[] { optOriginal, optMailbox, txtMailbox });
			panelMethod.Controls.AddRange(new Control[] { optPickup, optIS });
			this.Controls.AddRange(new Control[] { panelTarget, panelMethod, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(424, 200);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmRestore";
		}
	}
}
