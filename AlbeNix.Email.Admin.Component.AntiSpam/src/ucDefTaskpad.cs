/*
 * Shows one folder's anti-spam settings and the anti-spam generic actions it holds. A check box
 * reads and writes the SYS_ANTISPAM_ENABLE system parameter, a link opens the EXCLUDE property
 * pages, and a grid lists the actions with new, edit, rename and delete commands.
 * UpdateInformation fills the grid through TableGenericAction. The inherited Loading flag stops
 * handlers from re-entering while a load or dialog runs. Permissions decides which buttons are
 * enabled and which menu items show. Most handlers catch exceptions and show them in frmException
 * instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;

using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Utils.Collections;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Data;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

using Common = QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Permissions, Installation, Folder, Loading, GridSearch, StatusBarEvent, DummyCtr1 and the
	/// grid selection helpers are not declared here and are used as members of ucBaseTaskpad.
	/// </summary>
	public class ucDefTaskpad : Common.ucBaseTaskpad
	{
		#region Windows form items

		/// <summary>
		/// Owns the toolbar, both menu bars and the image list; it is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Stays hidden; UpdateToolbar moves its three tools into the host's toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		/// <summary>
		/// Stays hidden; the items of contextMenuParent are copied into the host's context menu by
		/// UpdateContextMenu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelTopLine;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel winPanel18;
		private Xceed.Editors.WinPanel winPanel19;
		private Xceed.Editors.WinPanel panelTemplate;
		private Xceed.Editors.WinButton btnExclusions;
		private System.Windows.Forms.Label lblGroupOptions;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.PictureBox pictureBox4;
		private Xceed.Editors.WinPanel panelGroupCategories;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Label lblGroupCategories;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Xceed.Editors.WinPanel winPanel1;
		/// <summary>
		/// Holds one row per action, with the IGenericAction kept in the row's Tag; cells are read
		/// by the keys IMAGE, NAME, DESC and PRI_ACT.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.Column colDesc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
		private Xceed.Grid.DataCell celldataRowTemplate1column2;
		private Xceed.Grid.Column colPriActions;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
		private Xceed.Grid.DataCell celldataRowTemplate1column3;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnDel;
		private System.Windows.Forms.Panel panel5;
		private Xceed.Editors.WinButton btnProperties;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panel3;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewCategory;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItemNewCategory;
		/// <summary>
		/// Hidden bar that carries the per-row popup; ShowItemContextMenu moves it to the click
		/// point before opening the drop-down.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		/// <summary>
		/// The IMAGE cell's integer picks an entry of this list through XceedImageViewer; anti-spam
		/// rows use index 0.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.Editors.WinPanel panelGroupCRNew;
		private System.Windows.Forms.Panel panelEnable;
		/// <summary>
		/// Mirrors the SYS_ANTISPAM_ENABLE system parameter.
		/// </summary>
		private Xceed.Editors.WinCheckBox chkASEnable;
		private System.Windows.Forms.LinkLabel linkExclusions;
        #endregion
        #region public methods and properties
        /// <summary>
        /// InitializeComponent must run first because every later line touches controls it creates.
        /// Any exception is shown in a dialog rather than rethrown, so the caller can receive a
        /// control that is only partly set up.
        /// </summary>
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{	
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				FontUtils.UpdateFont(this);
                // Replaces the designer's Tahoma bold font on the Edit menu item with the name,
                // size and style of the control's own font, read after FontUtils has updated it.
                this.contextMenuItemProperties.Font = new System.Drawing.Font(base.Font.Name, base.Font.Size, base.Font.Style);
				// Paired with SaveControlSize in Dispose, both keyed by the executing assembly.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				this.StatusBarEvent = StatusbarEventHandler;
				
				// The designer texts are placeholders; each visible string is replaced by its
				// resource string here.
				this.lblCaption.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_LBLCAPTION");
				this.lblDesc.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_LBLDESC");
				this.lblGroupOptions.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_GROUPOPTIONS");
				this.chkASEnable.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_CHKENABLE");
				this.linkExclusions.Text = ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_LINKEXCLUSIONS");
				this.lblGroupCategories.Text = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_GROUPCATEGORIES");

				// Makes the IMAGE column draw the image-list entry whose index is the cell value,
				// instead of the number itself.
				this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				this.colName.Title = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_COLNAME");
				this.colDesc.Title = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_COLDESC");
				this.colPriActions.Title = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_COLPRIACT");
				this.menuItemNewCategory.Text = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_MENU_NEWITEM");

				
				this.contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				this.toolNewCategory.ToolTipText = ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_TOOLTIP_NEWITEM");
				this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				
				this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				this.btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
				this.btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");

			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size before the components are disposed, and only when disposing is
		/// true, which is when managed objects may still be touched.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if ( disposing )
				{
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Removes every data row. UpdateInformation only appends rows, so it does not clear the
		/// grid itself.
		/// </summary>
		public override void ClearInformation()
		{
			try
			{
                gridItems.DataRows.Clear();
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Delete and Edit also need a selected row. gridItems_SelectedRowsChanged applies the same
		/// rule, so the two must change together. Without Edit, disabling panelGroupCRNew also
		/// disables the enable check box and the exclusions link.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
                toolFolderProperties.Visible = this.Permissions.Owner;

				panelGroupCRNew.Enabled = this.Permissions.Edit;

				btnNew.Enabled = this.Permissions.Create;
				btnDel.Enabled = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete);
				btnProperties.Enabled = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit);

				this.toolNewCategory.Visible = this.Permissions.Create;
				this.toolSep1.Visible = this.Permissions.Create;

                toolFolderProperties.Visible = this.Permissions.Owner;
               
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Adds the same tool instances to the host toolbar without clearing it first, so their
		/// Click handlers still run on this control.
		/// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Unlike UpdateToolbar, this clears the host menu first. It then adds this control's own
		/// menu items, whose Click handlers stay wired here.
		/// </summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				contextMenu.Items.Clear();

				for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Runs before the host menu opens, so non-owners never see the component properties item.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
                contextMenuComponentProperties.Visible = this.Permissions.Owner;
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Sets Loading, reads the enable flag, saves and clears the grid selection, and appends
		/// one row per anti-spam action. It then restores the selection and shows the item count.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				// While this is true, chkASEnable_CheckedChanged does not write back the value
				// being loaded, and the refresh and button handlers do nothing.
				this.Loading = true;

			    chkASEnable.Checked =  this.Installation.GetSystemParameter("SYS_ANTISPAM_ENABLE", true);

				this.SaveAndClearGridSelection(this.gridItems);
				// TableMonitoringFolder is built on the same TableGenericAction and is used only
				// to describe each action's primary action.
				using(TableGenericAction tblGenericAction = new TableGenericAction(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					using(TableMonitoringFolder tblMonitoringFolder = new TableMonitoringFolder(tblGenericAction))
					{
						List<IGenericAction> collection = tblGenericAction.GetGenericActionByType(GenericActionTypeEnum.AntiSpam);
						foreach(IGenericAction ga in collection)
						{
							DataRow newRow = this.gridItems.DataRows.AddNew();
							newRow.Cells["NAME"].Value = ga.Name;
							newRow.Cells["DESC"].Value = ga.Description;
							newRow.Cells["PRI_ACT"].Value = ga.PrimaryActionDescription(tblMonitoringFolder);
							// Only the AntiSpam case sets an image; a row of any other type would
							// leave IMAGE empty.
							switch(ga.Type)
							{
								case GenericActionTypeEnum.AntiSpam:    newRow.Cells["IMAGE"].Value = 0; break;
							}

							// Rename, edit and delete read the action back from this Tag.
							newRow.Tag = ga;
							newRow.Visible = false;
							newRow.EndEdit();

							// Progress is the running counter against the list size; for example,
							// the third of four actions passes (3, 4) to GetPercentage.
							this.UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(++base.DummyCtr1, Convert.ToInt32(collection.Count)));
						}
					}
				}
				this.RestoreGridSelection(this.gridItems);

				// The final call clears the progress text, shows the row count and resets progress
				// to 0.
				this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
				this.Loading = false;
			}
			catch (Exception ex)
			{
				// Resets the flag on failure so that later clicks are not ignored for good.
				this.Loading = false;
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		#endregion
		#region windows form events
		/// <summary>
		/// Also wired to the toolbar's folder-properties tool; it acts only for owners.
		/// </summary>
		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
                if (this.Permissions.Owner)
                {
                    this.Folder.FolderProperties(this.FindForm(), false);
                }
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}
		/// <summary>
		/// Shared by the menu item and the toolbar tool; it runs the New button logic with fresh
		/// EventArgs.
		/// </summary>
		private void menuItemNewCategory_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnNew_Click(sender, new EventArgs());
		}

		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnProperties_Click(sender, new EventArgs());
		}

		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnDel_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Turns on cell navigation and unlocks the NAME cell of the first selected row before
		/// entering edit. DataCellName_LeavingEdit validates the new name, and the EditLeft handler
		/// turns navigation off again.
		/// </summary>
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (this.Permissions.Edit && (this.gridItems.SelectedRows.Count > 0))
				{
					this.gridItems.AllowCellNavigation = true;
					DataRow row = (DataRow)this.gridItems.SelectedRows[0];
					row.Cells["NAME"].ReadOnly = false;
					row.Cells["NAME"].EnterEdit();
				}
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Ignored while a load or dialog is running, so the grid is not refilled during it.
		/// </summary>
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if (!this.Loading)
			{
				this.UpdateInformation();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnDel.Enabled = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete);
				btnProperties.Enabled = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit);
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Only the Apps (context menu) key opens the menu. The point starts from the grid's Left
		/// and Top, and ShowItemContextMenu converts it.
		/// </summary>
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode != Keys.Apps)
				{
					return;
				}
				this.ShowItemContextMenu(sender, new Point(this.gridItems.Left, this.gridItems.Top));
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Only the right button opens the menu. e.X and e.Y are relative to the sender, which is
		/// the grid or one data cell, and ShowItemContextMenu converts them.
		/// </summary>
		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right)
				{
					return;
				}
				this.ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Checks run in order, and each failure sets e.Cancel: an unchanged value, a name that is
		/// empty after trimming (so "   " fails), a length over 100 (101 characters fails, 100
		/// passes), a name already used in this folder by another action, and a failed database
		/// update. Nothing runs while Loading is set.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
            DataCell dc;
            IGenericAction ga;
			try
			{
				if (!this.Loading)
				{
					dc = (DataCell)sender;

					if (e.NewValue == dc.Value)
					{
						e.Cancel = true;
						return;
					}

					if (e.NewValue.ToString().Trim().Length == 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					if (e.NewValue.ToString().Length > 100)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					using(TableGenericAction tblGenericAction = new TableGenericAction(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						ga = (IGenericAction)dc.ParentRow.Tag;

						// The current action is passed in, so keeping its own name does not count
						// as a clash.
						if (tblGenericAction.GenericActionExists(this.Folder.Id, e.NewValue.ToString(), ga))
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							e.Cancel = true;
							return;
						}

						// The new name is put on the action object before the update, since
						// UpdateGenericAction saves that object.
						ga.Name = e.NewValue.ToString();

						if (!tblGenericAction.UpdateGenericAction(Installation.User, ga))
						{
							// The message names the row by its NAME cell's value at this point.
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", ((Cell)dc).ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							e.Cancel = true;
							return;
						}

						dc.ParentRow.Tag = ga;
					}
				}
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Turns off the navigation that the rename command turned on, whether the edit was
		/// accepted or not.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
		{
			this.gridItems.AllowCellNavigation = false;
		}

		/// <summary>
		/// Creates the type-ahead search over the NAME column on the first key press, then reuses
		/// it.
		/// </summary>
		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (this.GridSearch == null)
			{
				this.GridSearch = new XceedGridSearch(this.gridItems, "NAME");
			}
			this.GridSearch.DoSearch(e.KeyChar);
		}

		/// <summary>
		/// Writes the parameter only for changes the user makes; the value set by UpdateInformation
		/// is skipped through Loading.
		/// </summary>
		private void chkASEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.Loading)
			{
				this.Installation.SetSystemParameter("SYS_ANTISPAM_ENABLE", this.chkASEnable.Checked);
			}
		}

		private void linkExclusions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btnExclusions_Click(sender, new EventArgs());
		}
		#endregion

		#region form control events
		/// <summary>
		/// The Loading guard blocks a second dialog while one is open. The EXCLUDE property pages
		/// open with no item, and the grid reloads only when the dialog returns true.
		/// </summary>
		private void btnExclusions_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.Loading)
				{
					return;
				}
				this.Loading = true;

				if (this.Permissions.Edit)
				{
					if (this.Folder.ItemProperties(this.FindForm(), this.Folder.Component.GetPropertyPages("EXCLUDE"), null, ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_CAPTION"), ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_TITLE"), ResourceUtils.GetString("PP4_ANTISPAM_TASKPAD_EXCLUSIONS_TITLEDESC"), "", "", false))
					{
						this.UpdateInformation();
					}
					// Brings the host form back to the front after the dialog closes.
					this.FindForm().BringToFront();
				}

				this.Loading = false;
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}
		/// <summary>
		/// Requires Create permission. The grid is reloaded only when the wizard returns true.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.Loading)
				{
					return;
				}
				this.Loading = true;

				if (this.Permissions.Create && this.Folder.NewItemWizard(ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_CAPTION"), "", "", false))
				{
					this.UpdateInformation();
				}

				this.Loading = false;
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// Also wired to the DoubleClick of every data cell. The property pages are chosen by the
		/// selected action's Type, and the action from the row's Tag is edited.
		/// </summary>
		private void btnProperties_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.Loading)
				{
					return;
				}
				this.Loading = true;

				if ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit)
				{
					DataRow row = (DataRow)this.gridItems.SelectedRows[0];

					if (this.Folder.ItemProperties(this.FindForm(), this.Folder.Component.GetPropertyPages(((IGenericAction)row.Tag).Type), ((IGenericAction)row.Tag), ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLEDESC"), "", "", false))
					{
						this.UpdateInformation();
					}

					this.FindForm().BringToFront();
				}

				this.Loading = false;
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// After the user confirms, deletes the action from the database before removing its row,
		/// then updates the item count. A "No" answer changes nothing.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
            DataRow dtrow;
            IGenericAction ga;
            TableGenericAction tblGenericAction;
            try
			{
				if (this.Loading)
				{
					return;
				}
				if ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete)
				{
					dtrow = (DataRow)this.gridItems.SelectedRows[0];
					ga = (IGenericAction)dtrow.Tag;

					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_DELETE_CONFIRM", ga.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using(tblGenericAction = new TableGenericAction(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							tblGenericAction.DeleteGenericAction(ga);
								
							dtrow.Remove();
							this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}

		/// <summary>
		/// For a clicked cell, first makes its row the single selected and current row, so the menu
		/// acts on the row that was clicked.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				if (sender is DataCell)
				{
					DataCell clickedCell = (DataCell)sender;
					this.gridItems.SelectedRows.Clear();
					this.gridItems.SelectedRows.Add(clickedCell.ParentRow);
					this.gridItems.CurrentRow = clickedCell.ParentRow;
					// Converts the point from cell coordinates to screen coordinates and then to
					// this control's client coordinates, where the menu bar is placed.
					pt = clickedCell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = this.gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Edit and rename need a selected row and Edit permission; delete needs a selected
				// row and Delete permission. Each separator follows the item above it, and Refresh
				// always shows.
				this.contextMenuItemProperties.Visible = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit);

				this.contextMenuItemSep1.Visible = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit);
				this.contextMenuItemRename.Visible = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit);

				this.contextMenuItemDelete.Visible = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete);

				this.contextMenuItemSep2.Visible = ((this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete);

				// The bar is moved into this control, undocked and shrunk to zero size, with its
				// parent item hidden, so only the popup appears once it is moved to the point and
				// opened.
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = System.Windows.Forms.DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;
				this.contextMenuItemParent.OpenDropDown();
			}
			catch (Exception ex)
			{
				frmException ex1 = new frmException(ex);
				ex1.ShowDialog();
			}
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
			this.panelTop = new System.Windows.Forms.Panel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolNewCategory = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.menuItemNewCategory = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemNewCategory");
			this.separatorMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelGroupCategories = new Xceed.Editors.WinPanel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.colPriActions = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnDel = new Xceed.Editors.WinButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.btnProperties = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnNew = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.lblGroupCategories = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelGroupCRNew = new Xceed.Editors.WinPanel();
			this.winPanel18 = new Xceed.Editors.WinPanel();
			this.winPanel19 = new Xceed.Editors.WinPanel();
			this.panelTemplate = new Xceed.Editors.WinPanel();
			this.linkExclusions = new System.Windows.Forms.LinkLabel();
			this.btnExclusions = new Xceed.Editors.WinButton();
			this.panelEnable = new System.Windows.Forms.Panel();
			this.chkASEnable = new Xceed.Editors.WinCheckBox();
			this.lblGroupOptions = new System.Windows.Forms.Label();
			this.panel9 = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.panelTopLine = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.panel15 = new System.Windows.Forms.Panel();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.panel1.SuspendLayout();
			this.panelGroupCategories.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelGroupCRNew.SuspendLayout();
			this.winPanel18.SuspendLayout();
			this.winPanel19.SuspendLayout();
			this.panelTemplate.SuspendLayout();
			this.panelEnable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			this.panelTopLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelTop.Controls.Add(this.lblCaption);
			this.panelTop.Controls.Add(this.picCaption);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(0, 74);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(688, 40);
			this.panelTop.TabIndex = 12;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(648, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCaption.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(40, 40);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// smartToolBar1
			// 
			this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				this.toolFolderProperties,
																				this.toolSep1,
																				this.toolNewCategory});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(688, 26);
			this.smartToolBar1.TabIndex = 28;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Name = "toolFolderProperties";
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// toolSep1
			// 
			this.toolSep1.Name = "toolSep1";
			// 
			// toolNewCategory
			// 
			this.toolNewCategory.Image = ((System.Drawing.Image)(resources.GetObject("toolNewCategory.Image")));
			this.toolNewCategory.Name = "toolNewCategory";
			this.toolNewCategory.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemNewCategory_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(688, 24);
			this.contextMenuBar.TabIndex = 30;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Phosphorus;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					this.menuItemNewCategory,
																					this.separatorMenuItem1,
																					this.contextMenuComponentProperties});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// menuItemNewCategory
			// 
			this.menuItemNewCategory.Image = ((System.Drawing.Image)(resources.GetObject("menuItemNewCategory.Image")));
			this.menuItemNewCategory.Name = "menuItemNewCategory";
			this.menuItemNewCategory.Text = "menuItemNewCategory";
			this.menuItemNewCategory.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemNewCategory_Click);
			// 
			// separatorMenuItem1
			// 
			this.separatorMenuItem1.Name = "separatorMenuItem1";
			// 
			// contextMenuComponentProperties
			// 
			this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
			this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelGroupCategories);
			this.panel1.Controls.Add(this.panelGroupCRNew);
			this.panel1.Controls.Add(this.panelTopLine);
			this.panel1.Controls.Add(this.panel15);
			this.panel1.Controls.Add(this.panelLeft2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 114);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(688, 402);
			this.panel1.TabIndex = 74;
			// 
			// panelGroupCategories
			// 
			this.panelGroupCategories.Controls.Add(this.winPanel2);
			this.panelGroupCategories.Controls.Add(this.panel2);
			this.panelGroupCategories.Controls.Add(this.pictureBox1);
			this.panelGroupCategories.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGroupCategories.Location = new System.Drawing.Point(8, 140);
			this.panelGroupCategories.Name = "panelGroupCategories";
			this.panelGroupCategories.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupCategories.Size = new System.Drawing.Size(672, 262);
			this.panelGroupCategories.TabIndex = 109;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.winPanel3);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(5, 12);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(662, 245);
			this.winPanel2.TabIndex = 88;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Phosphorus;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.winPanel1);
			this.winPanel3.Controls.Add(this.panelButtons);
			this.winPanel3.Controls.Add(this.lblGroupCategories);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(662, 245);
			this.winPanel3.TabIndex = 88;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 16);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(662, 200);
			this.winPanel1.TabIndex = 1;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.AddRange(new Xceed.Grid.Column[] {
																		this.colImage,
																		this.colName,
																		this.colDesc,
																		this.colPriActions});
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.AddRange(new Xceed.Grid.Row[] {
																			 this.columnManagerRow1});
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(660, 198);
			this.gridItems.TabIndex = 0;
			this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			// 
			// colImage
			// 
			this.colImage.Initialize("IMAGE", typeof(int));
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			// 
			// colName
			// 
			this.colName.Initialize("NAME", typeof(string));
			this.colName.VisibleIndex = 1;
			this.colName.Width = 200;
			// 
			// colDesc
			// 
			this.colDesc.Initialize("DESC", typeof(string));
			this.colDesc.VisibleIndex = 2;
			this.colDesc.Width = 200;
			// 
			// colPriActions
			// 
			this.colPriActions.Initialize("PRI_ACT", typeof(string));
			this.colPriActions.VisibleIndex = 3;
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
			this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column2
			// 
			this.celldataRowTemplate1column2.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column2.Initialize("DESC");
			// 
			// celldataRowTemplate1column3
			// 
			this.celldataRowTemplate1column3.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column3.Initialize("PRI_ACT");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column2
			// 
			this.cellcolumnManagerRow1column2.Initialize("DESC");
			// 
			// cellcolumnManagerRow1column3
			// 
			this.cellcolumnManagerRow1column3.Initialize("PRI_ACT");
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnDel);
			this.panelButtons.Controls.Add(this.panel5);
			this.panelButtons.Controls.Add(this.btnProperties);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnNew);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 216);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(662, 29);
			this.panelButtons.TabIndex = 104;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Phosphorus;
			// 
			// btnDel
			// 
			this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
			this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDel.Location = new System.Drawing.Point(208, 4);
			this.btnDel.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(100, 25);
			this.btnDel.TabIndex = 6;
			this.btnDel.Text = "DELETE";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(204, 4);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(4, 25);
			this.panel5.TabIndex = 5;
			// 
			// btnProperties
			// 
			this.btnProperties.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
			this.btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnProperties.Location = new System.Drawing.Point(104, 4);
			this.btnProperties.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnProperties.Name = "btnProperties";
			this.btnProperties.Size = new System.Drawing.Size(100, 25);
			this.btnProperties.TabIndex = 1;
			this.btnProperties.Text = "EDIT";
			this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
			// 
			// panelButtonsSep1
			// 
			this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonsSep1.Location = new System.Drawing.Point(100, 4);
			this.panelButtonsSep1.Name = "panelButtonsSep1";
			this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
			this.panelButtonsSep1.TabIndex = 4;
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(0, 4);
			this.btnNew.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(100, 25);
			this.btnNew.TabIndex = 0;
			this.btnNew.Text = "NEW";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// panelButtonsTop1
			// 
			this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
			this.panelButtonsTop1.Name = "panelButtonsTop1";
			this.panelButtonsTop1.Size = new System.Drawing.Size(662, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// lblGroupCategories
			// 
			this.lblGroupCategories.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupCategories.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupCategories.Location = new System.Drawing.Point(0, 0);
			this.lblGroupCategories.Name = "lblGroupCategories";
			this.lblGroupCategories.Size = new System.Drawing.Size(662, 16);
			this.lblGroupCategories.TabIndex = 0;
			this.lblGroupCategories.Text = "action categories";
			this.lblGroupCategories.UseMnemonic = false;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(5, 7);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(662, 5);
			this.panel2.TabIndex = 90;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(5, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(662, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 89;
			this.pictureBox1.TabStop = false;
			// 
			// panelGroupCRNew
			// 
			this.panelGroupCRNew.Controls.Add(this.winPanel18);
			this.panelGroupCRNew.Controls.Add(this.panel9);
			this.panelGroupCRNew.Controls.Add(this.pictureBox4);
			this.panelGroupCRNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelGroupCRNew.Location = new System.Drawing.Point(8, 52);
			this.panelGroupCRNew.Name = "panelGroupCRNew";
			this.panelGroupCRNew.Padding = new System.Windows.Forms.Padding(5);
			this.panelGroupCRNew.Size = new System.Drawing.Size(672, 88);
			this.panelGroupCRNew.TabIndex = 108;
			// 
			// winPanel18
			// 
			this.winPanel18.Controls.Add(this.winPanel19);
			this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel18.Location = new System.Drawing.Point(5, 12);
			this.winPanel18.Name = "winPanel18";
			this.winPanel18.Size = new System.Drawing.Size(662, 71);
			this.winPanel18.TabIndex = 88;
			this.winPanel18.UIStyle = Xceed.UI.UIStyle.Phosphorus;
			// 
			// winPanel19
			// 
			this.winPanel19.Controls.Add(this.panelTemplate);
			this.winPanel19.Controls.Add(this.panelEnable);
			this.winPanel19.Controls.Add(this.lblGroupOptions);
			this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel19.Location = new System.Drawing.Point(0, 0);
			this.winPanel19.Name = "winPanel19";
			this.winPanel19.Size = new System.Drawing.Size(662, 71);
			this.winPanel19.TabIndex = 88;
			// 
			// panelTemplate
			// 
			this.panelTemplate.Controls.Add(this.linkExclusions);
			this.panelTemplate.Controls.Add(this.btnExclusions);
			this.panelTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTemplate.Location = new System.Drawing.Point(0, 42);
			this.panelTemplate.Name = "panelTemplate";
			this.panelTemplate.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
			this.panelTemplate.Size = new System.Drawing.Size(662, 26);
			this.panelTemplate.TabIndex = 2;
			// 
			// linkExclusions
			// 
			this.linkExclusions.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExclusions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.linkExclusions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkExclusions.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExclusions.Location = new System.Drawing.Point(30, 2);
			this.linkExclusions.Name = "linkExclusions";
			this.linkExclusions.Size = new System.Drawing.Size(630, 22);
			this.linkExclusions.TabIndex = 94;
			this.linkExclusions.TabStop = true;
			this.linkExclusions.Text = "configure exclusions";
			this.linkExclusions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkExclusions.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
			this.linkExclusions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExclusions_LinkClicked);
			// 
			// btnExclusions
			// 
			this.btnExclusions.CanSelect = false;
			this.btnExclusions.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExclusions.Image = ((System.Drawing.Image)(resources.GetObject("btnExclusions.Image")));
			this.btnExclusions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExclusions.Location = new System.Drawing.Point(0, 2);
			this.btnExclusions.Margins = new Xceed.Editors.Margins(7, 0, 1, 0);
			this.btnExclusions.Name = "btnExclusions";
			this.btnExclusions.Size = new System.Drawing.Size(30, 22);
			this.btnExclusions.TabIndex = 6;
			this.btnExclusions.TabStop = false;
			this.btnExclusions.Click += new System.EventHandler(this.btnExclusions_Click);
			// 
			// panelEnable
			// 
			this.panelEnable.Controls.Add(this.chkASEnable);
			this.panelEnable.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEnable.Location = new System.Drawing.Point(0, 16);
			this.panelEnable.Name = "panelEnable";
			this.panelEnable.Size = new System.Drawing.Size(662, 26);
			this.panelEnable.TabIndex = 3;
			// 
			// chkASEnable
			// 
			this.chkASEnable.Checked = false;
			this.chkASEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkASEnable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkASEnable.Location = new System.Drawing.Point(0, 0);
			this.chkASEnable.Name = "chkASEnable";
			this.chkASEnable.Size = new System.Drawing.Size(662, 26);
			this.chkASEnable.TabIndex = 0;
			this.chkASEnable.Text = "enable albenix spam filter";
			this.chkASEnable.CheckedChanged += new System.EventHandler(this.chkASEnable_CheckedChanged);
			// 
			// lblGroupOptions
			// 
			this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGroupOptions.Location = new System.Drawing.Point(0, 0);
			this.lblGroupOptions.Name = "lblGroupOptions";
			this.lblGroupOptions.Size = new System.Drawing.Size(662, 16);
			this.lblGroupOptions.TabIndex = 0;
			this.lblGroupOptions.Text = "options";
			this.lblGroupOptions.UseMnemonic = false;
			// 
			// panel9
			// 
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.Location = new System.Drawing.Point(5, 7);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(662, 5);
			this.panel9.TabIndex = 90;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(5, 5);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(662, 2);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox4.TabIndex = 89;
			this.pictureBox4.TabStop = false;
			// 
			// panelTopLine
			// 
			this.panelTopLine.Controls.Add(this.lblDesc);
			this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopLine.Location = new System.Drawing.Point(8, 0);
			this.panelTopLine.Name = "panelTopLine";
			this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
			this.panelTopLine.Size = new System.Drawing.Size(672, 52);
			this.panelTopLine.TabIndex = 107;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(662, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel15
			// 
			this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel15.Location = new System.Drawing.Point(680, 0);
			this.panel15.Name = "panel15";
			this.panel15.Size = new System.Drawing.Size(8, 402);
			this.panel15.TabIndex = 106;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 0);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 402);
			this.panelLeft2.TabIndex = 105;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 516);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(688, 8);
			this.panel3.TabIndex = 107;
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					  this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(688, 24);
			this.contextMenuBarItems.TabIndex = 108;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Phosphorus;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																						this.contextMenuItemProperties,
																						this.contextMenuItemSep1,
																						this.contextMenuItemRename,
																						this.contextMenuItemDelete,
																						this.contextMenuItemSep2,
																						this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuItemProperties
			// 
			this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
			this.contextMenuItemProperties.Name = "contextMenuItemProperties";
			this.contextMenuItemProperties.Text = "contextMenuItemProperties";
			this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
			// 
			// contextMenuItemSep1
			// 
			this.contextMenuItemSep1.Name = "contextMenuItemSep1";
			// 
			// contextMenuItemRename
			// 
			this.contextMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRename.Image")));
			this.contextMenuItemRename.Name = "contextMenuItemRename";
			this.contextMenuItemRename.Text = "contextMenuItemRename";
			this.contextMenuItemRename.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRename_Click);
			// 
			// contextMenuItemDelete
			// 
			this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
			this.contextMenuItemDelete.Name = "contextMenuItemDelete";
			this.contextMenuItemDelete.Text = "contextMenuItemDelete";
			this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
			// 
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Name = "contextMenuItemSep2";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(688, 524);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panelGroupCategories.ResumeLayout(false);
			this.panelGroupCategories.PerformLayout();
			this.winPanel2.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelGroupCRNew.ResumeLayout(false);
			this.panelGroupCRNew.PerformLayout();
			this.winPanel18.ResumeLayout(false);
			this.winPanel19.ResumeLayout(false);
			this.panelTemplate.ResumeLayout(false);
			this.panelEnable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			this.panelTopLine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
