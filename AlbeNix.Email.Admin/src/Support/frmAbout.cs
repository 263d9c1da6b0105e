using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Support
{
	/// <summary>
	/// About dialog: the product name and the installed version (HKLM Version, else the console's own).
	/// </summary>
	public class frmAbout : Form
	{
		private Label lblAlbeNix;
		private Label lblVersion;
		private Xceed.Editors.WinButton btnClose;

		public frmAbout()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				this.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_HELP_ABOUT").Replace("&", "");
				btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
				string version = typeof(frmAbout).Assembly.GetName().Version.ToString();
				try
				{
					version = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "Version", version);
				}
				catch
				{}
				lblVersion.Text = "Version " + version;
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void InitializeComponent()
		{
			this.lblAlbeNix = new Label();
			this.lblVersion = new Label();
			this.btnClose = new Xceed.Editors.WinButton();
			this.SuspendLayout();
			this.lblAlbeNix.Dock = DockStyle.Top;
			this.lblAlbeNix.Font = new Font("Trebuchet MS", 18F, FontStyle.Bold);
			this.lblAlbeNix.Height = 50;
			this.lblAlbeNix.Text = "AlbeNix Email";
			this.lblAlbeNix.TextAlign = ContentAlignment.MiddleLeft;
			this.lblVersion.Dock = DockStyle.Top;
			this.lblVersion.Height = 20;
			this.lblVersion.Name = "lblVersion";
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(140, 86);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(92, 23);
			this.btnClose.Text = "close";
			this.AcceptButton = this.btnClose;
			this.BackColor = Color.White;
			this.ClientSize = new Size(374, 120);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblAlbeNix);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.Padding = new Padding(10);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
