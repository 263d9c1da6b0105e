using System;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using DataRow = Xceed.Grid.DataRow;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// The list of a filter folder: its filters with name, type and
	/// description; new (the filter wizard), properties and delete.
	/// </summary>
	public class ucDefTasklist : ucBaseTasklist
	{
		private Label lblCaption;
		private Label lblDesc;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.Column colDesc;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinButton btnProperties;
		private Xceed.Editors.WinButton btnDel;
		private SmartToolBar smartToolBar1;
		private Tool toolNewItem;
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;

		public ucDefTasklist(StatusBarUpdateEventHandler statusbarEventHandler)
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				this.StatusBarEvent = statusbarEventHandler;
				colName.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLNAME");
				colType.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLTYPE");
				colDesc.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLDESC");
				btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				btnProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				btnDel.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION");
				contextMenuNewItem.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION");
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		public override void ClearInformation()
		{
			lblCaption.Text = "";
			lblDesc.Text = "";
			gridItems.DataRows.Clear();
		}

		public override void UpdateSecurity()
		{
			btnNew.Enabled = this.Permissions.Create;
			btnDel.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Delete;
			btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Edit;
			toolNewItem.Visible = this.Permissions.Create;
		}

		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			for (int i = 0; i < smartToolBar1.Items.Count; i++)
			{
				toolbar.Items.Add(smartToolBar1.Items[i]);
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			contextMenu.Items.Clear();
			for (int i = 0; i < contextMenuParent.Items.Count; i++)
			{
				contextMenu.Items.Add(contextMenuParent.Items[i]);
			}
		}

		public override void PoppingContextMenu()
		{
			contextMenuNewItem.Visible = this.Permissions.Create;
		}

		/// <summary>
		/// Lists the filters of the folder.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				lblCaption.Text = Folder.Name;
				lblDesc.Text = Folder.Description;
				Loading = true;
				SaveAndClearGridSelection(gridItems);
				using (TableFilter table = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IFilter filter in table.GetFilterByAdminFolder((IAdminFolder)Folder))
					{
						DataRow row = gridItems.DataRows.AddNew();
						row.Cells["NAME"].Value = filter.Name;
						row.Cells["DESC"].Value = filter.Description;
						switch (filter.Type)
						{
							case FilterTypeEnum.RegExWord:
								row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_WORD");
								break;
							case FilterTypeEnum.RegExFile:
								row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_FILE");
								break;
							default:
								row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_EMAIL");
								break;
						}
						row.Tag = filter;
						row.EndEdit();
					}
				}
				RestoreGridSelection(gridItems);
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
				Loading = false;
			}
			catch (Exception ex)
			{
				Loading = false;
				new frmException(ex).ShowDialog();
			}
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				if (Loading) return;
				if (this.Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", "", false))
				{
					UpdateInformation();
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnProperties_Click(object sender, EventArgs e)
		{
			try
			{
				if (Loading || gridItems.SelectedRows.Count == 0 || !this.Permissions.Edit) return;
				DataRow row = (DataRow)gridItems.SelectedRows[0];
				IFilter filter = (IFilter)row.Tag;
				if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(filter.Type), filter,
					ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", filter.Name), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"),
					ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
				{
					UpdateInformation();
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void btnDel_Click(object sender, EventArgs e)
		{
			try
			{
				if (Loading || gridItems.SelectedRows.Count == 0 || !this.Permissions.Delete) return;
				DataRow row = (DataRow)gridItems.SelectedRows[0];
				IFilter filter = (IFilter)row.Tag;
				if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", filter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					using (TableFilter table = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						table.DeleteFilter(filter);
					}
					UpdateInformation();
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			if (!Loading) UpdateSecurity();
		}

		private void InitializeComponent()
		{
			lblCaption = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font("Tahoma", 10F, FontStyle.Bold) };
			lblDesc = new Label { Dock = DockStyle.Top, Height = 32 };
			colName = new Xceed.Grid.Column("NAME", typeof(string)) { Width = 200, SortDirection = Xceed.Grid.SortDirection.Ascending };
			colType = new Xceed.Grid.Column("TYPE", typeof(string)) { Width = 120 };
			colDesc = new Xceed.Grid.Column("DESC", typeof(string)) { Width = 250 };
			gridItems = new Xceed.Grid.GridControl { Dock = DockStyle.Fill, ReadOnly = true, SelectionMode = SelectionMode.One };
			gridItems.Columns.Add(colName);
			gridItems.Columns.Add(colType);
			gridItems.Columns.Add(colDesc);
			gridItems.FixedHeaderRows.Add(new Xceed.Grid.ColumnManagerRow());
			gridItems.SelectedRowsChanged += new EventHandler(gridItems_SelectedRowsChanged);
			btnNew = new Xceed.Editors.WinButton { Dock = DockStyle.Top, Height = 24 };
			btnProperties = new Xceed.Editors.WinButton { Dock = DockStyle.Top, Height = 24 };
			btnDel = new Xceed.Editors.WinButton { Dock = DockStyle.Top, Height = 24 };
			btnNew.Click += new EventHandler(btnNew_Click);
			btnProperties.Click += new EventHandler(btnProperties_Click);
			btnDel.Click += new EventHandler(btnDel_Click);
			Panel panelRight = new Panel { Dock = DockStyle.Right, Width = 110, Padding = new Padding(6, 0, 0, 0) };
			panelRight.Controls.AddRange(new Control[] { btnDel, btnProperties, btnNew });
			toolNewItem = new Tool("toolNewItem");
			toolNewItem.Click += delegate { btnNew_Click(this, EventArgs.Empty); };
			smartToolBar1 = new SmartToolBar { Visible = false };
			smartToolBar1.Items.Add(toolNewItem);
			contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
			contextMenuNewItem.Click += delegate { btnNew_Click(this, EventArgs.Empty); };
			contextMenuParent = new MainMenuItem("contextMenuParent");
			contextMenuParent.Items.Add(contextMenuNewItem);
			contextMenuBar = new SmartMenuBar { Visible = false };
			contextMenuBar.Items.Add(contextMenuParent);
			this.Controls.Add(gridItems);
			this.Controls.Add(panelRight);
			this.Controls.Add(lblDesc);
			this.Controls.Add(lblCaption);
			this.Controls.Add(smartToolBar1);
			this.Controls.Add(contextMenuBar);
			this.Name = "ucDefTasklist";
			this.Size = new Size(620, 400);
		}
	}
}
