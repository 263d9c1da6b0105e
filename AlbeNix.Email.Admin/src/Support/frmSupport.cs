using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Support
{
	/// <summary>
	/// The support information of this computer (product, version, folders, system), to copy into a
	/// request to technical support.
	/// </summary>
	public class frmSupport : Form
	{
		private TextBox txtInfo;
		private Xceed.Editors.WinButton btnClose;

		public frmSupport()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				this.Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_SUPPORT").Replace("&", "");
				btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");

				ProductTypeEnum productType = (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName);
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("Product: {0}\r\n", Settings.Default.ProductTypeName);
				sb.AppendFormat("Version: {0}\r\n", RegistryAccess.GetLMValue(productType, "Version", typeof(frmSupport).Assembly.GetName().Version.ToString()));
				sb.AppendFormat("Install path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.InstallationPath));
				sb.AppendFormat("Data path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.DataPath));
				sb.AppendFormat("Log path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.LogPath));
				sb.AppendFormat("Computer: {0}\r\nOS: {1}\r\nCLR: {2}\r\n", Environment.MachineName, Environment.OSVersion, Environment.Version);
				txtInfo.Text = sb.ToString();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void InitializeComponent()
		{
			this.txtInfo = new TextBox();
			this.btnClose = new Xceed.Editors.WinButton();
			this.SuspendLayout();
			this.txtInfo.Location = new Point(10, 10);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = ScrollBars.Vertical;
			this.txtInfo.Size = new Size(420, 160);
			this.btnClose.DialogResult = DialogResult.OK;
			this.btnClose.Location = new Point(338, 180);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(92, 23);
			this.btnClose.Text = "close";
			this.AcceptButton = this.btnClose;
			this.ClientSize = new Size(440, 213);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtInfo);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSupport";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
