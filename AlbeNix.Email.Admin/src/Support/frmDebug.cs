using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component.Support
{
	/// <summary>
	/// The debug view of an installation: its system parameters as stored, read by LoadSettings.
	/// </summary>
	public class frmDebug : Form
	{
		private IAlbeNixEmailInstallation _installation;
		private ListView lvSettings;
		private Xceed.Editors.WinButton btnClose;

		public frmDebug(IAlbeNixEmailInstallation installation)
		{
			InitializeComponent();
			FontUtils.UpdateFont(this);
			_installation = installation;
			this.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_DEBUG").Replace("&", "") + " - " + installation.Name;
			btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
		}

		public void LoadSettings()
		{
			lvSettings.Items.Clear();
			using (TableSystemParameter t = new TableSystemParameter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				foreach (ISystemParameter p in t.SystemParameters)
					lvSettings.Items.Add(new ListViewItem(new string[] { p.Name, p.Value }));
		}

		private void InitializeComponent()
		{
			this.lvSettings = new ListView();
			this.btnClose = new Xceed.Editors.WinButton();
			this.SuspendLayout();
			this.lvSettings.Columns.Add("Name", 220);
			this.lvSettings.Columns.Add("Value", 220);
			this.lvSettings.FullRowSelect = true;
			this.lvSettings.Location = new Point(10, 10);
			this.lvSettings.Name = "lvSettings";
			this.lvSettings.Size = new Size(460, 300);
			this.lvSettings.View = View.Details;
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(378, 320);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(92, 23);
			this.btnClose.Text = "close";
			this.AcceptButton = this.btnClose;
			this.ClientSize = new Size(480, 353);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lvSettings);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDebug";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
