using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Picks the rule users (of every rule type) whose directory data previews the template.
	/// </summary>
	public class frmSelectRuleUser : Form
	{
		private IAlbeNixSignaturesInstallation _installation;
		private ListBox listUsers = new ListBox();
		private List<IRuleUser> _selectedUsers = new List<IRuleUser>();

		public frmSelectRuleUser(IAlbeNixSignaturesInstallation installation, bool multiSelect)
		{
			_installation = installation;
			Text = ResourceUtils.GetString("PP4_TEMPLATES_FRMSELECTUSER_CAPTION");
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(360, 300);
			listUsers.SetBounds(8, 8, 344, 250);
			listUsers.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
			listUsers.FormattingEnabled = true;
			listUsers.Format += delegate(object s, ListControlConvertEventArgs e)
			{
				IRuleUser u = (IRuleUser)e.ListItem;
				e.Value = string.IsNullOrEmpty(u.EmailAddress) ? u.Name : u.Name + " <" + u.EmailAddress + ">";
			};
			Button btnOK = new Button(), btnCancel = new Button();
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnOK.SetBounds(170, 266, 86, 26);
			btnCancel.SetBounds(266, 266, 86, 26);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnOK.Click += delegate
			{
				if (listUsers.SelectedItems.Count == 0)
					return;
				_selectedUsers = new List<IRuleUser>();
				foreach (IRuleUser u in listUsers.SelectedItems)
					_selectedUsers.Add(u);
				DialogResult = DialogResult.OK;
				Close();
			};
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { listUsers, btnOK, btnCancel });
		}

		public List<IRuleUser> SelectedUsers
		{
			get { return _selectedUsers; }
		}

		/// <summary>
		/// Lists the given users, and with includeRuleUsers the users of the installation's rules too;
		/// false when there is no one to pick.
		/// </summary>
		public bool FillList(List<IRuleUser> users, bool includeRuleUsers)
		{
			listUsers.Items.Clear();
			foreach (IRuleUser u in users)
				listUsers.Items.Add(u);
			if (includeRuleUsers)
				using (TableRuleUser t = new TableRuleUser(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
					foreach (IRuleUser u in t.RuleUsers())
						listUsers.Items.Add(u);
			if (listUsers.Items.Count > 0)
				listUsers.SelectedIndex = 0;
			return listUsers.Items.Count > 0;
		}
	}
}
