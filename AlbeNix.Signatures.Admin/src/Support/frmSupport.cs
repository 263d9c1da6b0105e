using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Support
{
	/// <summary>
	/// The support information of this computer (product, version, folders, system), to copy into a
	/// request to technical support.
	/// </summary>
	public class frmSupport : Form
	{
		public frmSupport()
		{
			TextBox txtInfo = new TextBox();
			Button btnClose = new Button();
			Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_SUPPORT").Replace("&", "");
			txtInfo.SetBounds(10, 10, 420, 160);
			txtInfo.Multiline = true;
			txtInfo.ReadOnly = true;
			txtInfo.ScrollBars = ScrollBars.Vertical;
			btnClose.Text = ResourceUtils.GetString("BTN_CLOSE");
			btnClose.DialogResult = DialogResult.OK;
			btnClose.SetBounds(338, 180, 92, 23);
			AcceptButton = btnClose;
			ClientSize = new Size(440, 213);
			Controls.AddRange(new Control[] { txtInfo, btnClose });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			ProductTypeEnum productType = ProductTypeEnum.PP_Signatures;
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("Product: {0}\r\n", productType);
			sb.AppendFormat("Version: {0}\r\n", RegistryAccess.GetLMValue(productType, "Version", typeof(frmSupport).Assembly.GetName().Version.ToString()));
			sb.AppendFormat("Install path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.InstallationPath));
			sb.AppendFormat("Data path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.DataPath));
			sb.AppendFormat("Log path: {0}\r\n", ProductInformation.GetPath(productType, AlbeNixPathEnum.LogPath));
			sb.AppendFormat("Computer: {0}\r\nOS: {1}\r\nCLR: {2}\r\n", Environment.MachineName, Environment.OSVersion, Environment.Version);
			txtInfo.Text = sb.ToString();
		}
	}
}
