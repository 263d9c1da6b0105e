using System;
using System.Windows.Forms;

using Xceed.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Task pad of the URL blacklists: lists them and starts the wizard, the properties and the delete,
	/// as the DNS whitelists' task pad does.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private Label lblCaption = new Label();
		private ListView listItems = new ListView();
		private WinButton btnNew = new WinButton(), btnEdit = new WinButton(), btnDel = new WinButton();

		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			StatusBarEvent = StatusbarEventHandler;
			lblCaption.Dock = DockStyle.Top;
			lblCaption.Height = 32;
			lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME");
			listItems.Dock = DockStyle.Fill;
			listItems.View = View.Details;
			listItems.FullRowSelect = true;
			listItems.MultiSelect = false;
			listItems.Columns.Add(ResourceUtils.GetString("ALLFORMS_COLNAME"), 200);
			listItems.Columns.Add(ResourceUtils.GetString("ALLFORMS_COLDESC"), 300);
			listItems.DoubleClick += new EventHandler(btnEdit_Click);
			Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
			int left = 0;
			foreach (WinButton button in new WinButton[] { btnNew, btnEdit, btnDel })
			{
				button.SetBounds(left, 4, 96, 24);
				panelButtons.Controls.Add(button);
				left += 100;
			}
			btnNew.Text = ResourceUtils.GetString("BTN_NEW");
			btnEdit.Text = ResourceUtils.GetString("BTN_EDIT");
			btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
			btnNew.Click += new EventHandler(btnNew_Click);
			btnEdit.Click += new EventHandler(btnEdit_Click);
			btnDel.Click += new EventHandler(btnDel_Click);
			Controls.Add(listItems);
			Controls.Add(panelButtons);
			Controls.Add(lblCaption);
			FontUtils.UpdateFont(this);
		}

		public override void ClearInformation()
		{
			listItems.Items.Clear();
		}

		public override void UpdateSecurity()
		{
			btnNew.Enabled = Permissions.Create;
			btnEdit.Enabled = Permissions.Edit;
			btnDel.Enabled = Permissions.Delete;
		}

		public override void UpdateInformation()
		{
			try
			{
				listItems.Items.Clear();
				using (TableSurbl table = new TableSurbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					foreach (ISurbl item in table.Surbls)
						listItems.Items.Add(new ListViewItem(new string[] { item.Name, item.Description }) { Tag = item });
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", listItems.Items.Count.ToString()), 0);
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private ISurbl Selected
		{
			get { return listItems.SelectedItems.Count > 0 ? (ISurbl)listItems.SelectedItems[0].Tag : null; }
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			if (Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"), "", "", false))
				UpdateInformation();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			ISurbl item = Selected;
			if (item != null && Permissions.Edit && Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(item.Type), item, item.Name, ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_NAME"), ResourceUtils.GetString("PP4_ANTISPAM_COMPONENT_FOLDER_SURBL_DESC"), "", "", false))
				UpdateInformation();
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			try
			{
				ISurbl item = Selected;
				if (item == null || !Permissions.Delete || MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_DELETE_CONFIRM", item.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				using (TableSurblReturn elems = new TableSurblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					elems.DeleteAllSurblReturn(item);
				using (TableSurbl table = new TableSurbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					table.DeleteSurbl(item);
				UpdateInformation();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
	}
}
