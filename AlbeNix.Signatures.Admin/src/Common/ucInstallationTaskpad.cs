using System;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using frmLogin = QuariTo.AlbeNix.Email.Admin.Common.frmLogin;

namespace QuariTo.AlbeNix.Signatures.Admin
{
	/// <summary>
	/// The task pad of an installation: connect (through the login dialog), disconnect, the licences,
	/// and the connection and licence state.
	/// </summary>
	public class ucInstallationTaskpad : ucSimpleTaskpad
	{
		private IAlbeNixSignaturesInstallation _installation;
		private LinkLabel linkConnect, linkDisconnect, linkLicenses;

		public ucInstallationTaskpad(IAlbeNixSignaturesInstallation installation, StatusBarUpdateEventHandler statusbarEventHandler)
		{
			Name = "ucInstallationTaskpad";
			_installation = installation;
			StatusBarEvent = statusbarEventHandler;
			lblCaption.Text = _installation.Name;
			linkConnect = AddLink(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKCONNECT"), delegate { Connect(); });
			linkDisconnect = AddLink(ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LINKDISCONNECT"), delegate { Disconnect(); });
			linkLicenses = AddLink(ResourceUtils.GetString("FRM_MAINFORM_MENU_LICENSES").Replace("&", ""), delegate
			{
				_installation.ShowLicensingDialog(FindForm());
				UpdateSecurity();
			});
		}

		public override void UpdateSecurity()
		{
			linkConnect.Visible = !_installation.Connected;
			linkDisconnect.Visible = linkLicenses.Visible = _installation.Connected;
			UpdateInformation();
		}

		public override void UpdateInformation()
		{
			string state = ResourceUtils.GetString(_installation.Connected ? "PP_COMPUTERPAD_TASKPAD_CONNECTED" : "PP_COMPUTERPAD_TASKPAD_NOTCONNECTED");
			if (_installation.Connected)
			{
				IAlbeNixSignaturesLicense license = _installation.License;
				state += "\n" + (license.IsValid
					? ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_LICENSE", license.Application.ToString(), license.Type.ToString(), license.UserCount.ToString(), license.Expires.ToShortDateString())
					: ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_NOLICENSE"));
			}
			lblDesc.Text = state;
		}

		private void Connect()
		{
			using (frmLogin form = new frmLogin(lblCaption.Text))
			{
				if (form.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					_installation.Connect(new Credentials(CredentialsTypeEnum.Windows, form.Username, form.InternalLogin ? "internal" : ""), ConnectionOptionsEnum.None);
					_installation.ParentNode.Expanded = true;
				}
				catch (Exception ex)
				{
					_installation.Disconnect();
					MessageBox.Show(FindForm(), ex.Message, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			UpdateSecurity();
			((frmMain)ParentForm).UpdateMenuBar(_installation.Connected);
		}

		private void Disconnect()
		{
			if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP_COMPUTERPAD_TASKPAD_DISCONNECT_CONFIRM", lblCaption.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			_installation.Disconnect();
			UpdateSecurity();
			((frmMain)ParentForm).UpdateMenuBar(_installation.Connected);
		}
	}
}
