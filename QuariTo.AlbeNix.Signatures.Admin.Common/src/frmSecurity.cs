using System;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// The administration users of the installation (checked: administrator); OK adds the users
	/// entered here.
	/// </summary>
	public class frmSecurity : Form
	{
		private IAlbeNixSignaturesInstallation _installation;
		private CheckedListBox listUsers = new CheckedListBox();
		private TextBox txtName = new TextBox();

		public frmSecurity(IAlbeNixSignaturesInstallation installation)
		{
			_installation = installation;
			Text = ResourceUtils.GetString("FRM_MAINFORM_MENU_USERSECURITY");
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(380, 300);
			listUsers.SetBounds(8, 8, 364, 220);
			txtName.SetBounds(8, 236, 268, 20);
			Button btnAdd = new Button(), btnOK = new Button(), btnCancel = new Button();
			btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
			btnAdd.SetBounds(286, 234, 86, 24);
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnOK.SetBounds(190, 268, 86, 26);
			btnCancel.SetBounds(286, 268, 86, 26);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnAdd.Click += delegate
			{
				if (txtName.Text.Trim().Length > 0)
					listUsers.Items.Add(txtName.Text.Trim(), false);
				txtName.Text = "";
			};
			btnOK.Click += new EventHandler(btnOK_Click);
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { listUsers, txtName, btnAdd, btnOK, btnCancel });

			using (TableAdminUser t = new TableAdminUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				foreach (IAdminUser au in t.Users)
					listUsers.Items.Add(au, au.IsAdministrator);
			listUsers.DisplayMember = "Name";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			using (TableAdminUser t = new TableAdminUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				for (int i = 0; i < listUsers.Items.Count; i++)
					if (listUsers.Items[i] is string)
						t.AddUser(_installation.User, (string)listUsers.Items[i], listUsers.GetItemChecked(i));
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
