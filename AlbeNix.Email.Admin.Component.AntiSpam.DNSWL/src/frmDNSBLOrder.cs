using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Order of the DNS whitelists, as the task pad lists them: the entries keep their order ids,
	/// which OK hands out again in the order the list shows.
	/// </summary>
	public class frmDNSBLOrder : Form
	{
		private IAlbeNixEmailInstallation _installation;
		private ListBox listItems = new ListBox();
		private WinButton btnUp = new WinButton(), btnDown = new WinButton(), btnOK = new WinButton(), btnCancel = new WinButton();

		public frmDNSBLOrder(IAlbeNixEmailInstallation installation)
		{
			_installation = installation;
			Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLORDER_CAPTION");
			Size = new Size(420, 320);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;

			Panel panelButtons = new Panel { Dock = DockStyle.Right, Width = 96 };
			int top = 8;
			foreach (WinButton button in new WinButton[] { btnUp, btnDown, btnOK, btnCancel })
			{
				button.SetBounds(8, top, 80, 24);
				panelButtons.Controls.Add(button);
				top += button == btnDown ? 64 : 32;
			}
			btnUp.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLORDER_BTNUP");
			btnDown.Text = ResourceUtils.GetString("PP4_ANTISPAM_FRMDNSBLORDER_BTNDOWN");
			btnOK.Text = ResourceUtils.GetString("BTN_OK");
			btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
			btnUp.Click += delegate { MoveSelected(-1); };
			btnDown.Click += delegate { MoveSelected(1); };
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.DialogResult = DialogResult.Cancel;
			CancelButton = btnCancel;

			listItems.Dock = DockStyle.Fill;
			listItems.DisplayMember = "Name";
			Controls.Add(listItems);
			Controls.Add(panelButtons);
			FontUtils.UpdateFont(this);
		}

		public void FillList(IAlbeNixEmailFolder folder)
		{
			listItems.Items.Clear();
			using (TableDnsbl table = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
				foreach (IDnsbl dnsbl in table.GetDnsblsByType(DnsblTypeEnum.DnsblWhiteList).OrderBy(d => d.OrderId))
					listItems.Items.Add(dnsbl);
			if (listItems.Items.Count > 0)
				listItems.SelectedIndex = 0;
		}

		private void MoveSelected(int offset)
		{
			int index = listItems.SelectedIndex;
			if (index < 0 || index + offset < 0 || index + offset >= listItems.Items.Count)
				return;
			object item = listItems.Items[index];
			listItems.Items.RemoveAt(index);
			listItems.Items.Insert(index + offset, item);
			listItems.SelectedIndex = index + offset;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			List<IDnsbl> items = listItems.Items.Cast<IDnsbl>().ToList();
			List<int> orderIds = items.Select(d => d.OrderId).OrderBy(id => id).ToList();
			using (ProgressForm progress = new ProgressForm(this, ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
			using (TableDnsbl table = new TableDnsbl(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i].OrderId == orderIds[i])
						continue;
					items[i].OrderId = orderIds[i];
					if (!table.UpdateDnsbl(_installation.User, items[i]))
					{
						progress.Hide();
						MessageBox.Show(this, ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write dnsbl entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
