using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// Picks administration users of the installation, leaving out those already listed by the caller.
	/// </summary>
	public class frmSelectAdminUser : Form
	{
		private ListBox listUsers = new ListBox();
		private List<object> _selectedUsers = new List<object>();

		public frmSelectAdminUser(bool MultiSelect)
		{
			Text = ResourceUtils.GetString("FRM_ADDUSER_CAPTION");
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(320, 280);
			listUsers.SetBounds(8, 8, 304, 230);
			listUsers.SelectionMode = MultiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			listUsers.DisplayMember = "Name";
			Button btnOK = new Button(), btnCancel = new Button();
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnOK.SetBounds(130, 246, 86, 26);
			btnCancel.SetBounds(226, 246, 86, 26);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnOK.Click += delegate
			{
				_selectedUsers = new List<object>();
				foreach (object o in listUsers.SelectedItems)
					_selectedUsers.Add(o);
				DialogResult = DialogResult.OK;
				Close();
			};
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { listUsers, btnOK, btnCancel });
		}

		public List<object> SelectedUsers
		{
			get { return _selectedUsers; }
		}

		public void FillListAdminUser(IAlbeNixSignaturesInstallation installation, List<object> excludelist)
		{
			listUsers.Items.Clear();
			using (TableAdminUser t = new TableAdminUser(installation, installation.AlbeNixComputer.Pipes.Configuration))
				foreach (IAdminUser au in t.Users)
					if (au.Id > 0 && !ExistsInExcludeList(au, excludelist))
						listUsers.Items.Add(au);
		}

		private static bool ExistsInExcludeList(IAdminUser user, List<object> excludelist)
		{
			foreach (object o in excludelist)
			{
				IAdminPermission p = o as IAdminPermission;
				IAdminUser u = p != null ? p.User : o as IAdminUser;
				if (u != null ? u.Id == user.Id : string.Equals(Convert.ToString(o), user.Name, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}
	}
}
