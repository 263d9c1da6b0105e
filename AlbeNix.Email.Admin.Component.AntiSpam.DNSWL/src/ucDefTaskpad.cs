/*
 * Lists the Dnsbl entries of type DnsblWhiteList in a grid and lets the user add, edit, rename,
 * enable or disable, delete and reorder them. UpdateInformation stores each IDnsbl in its row's
 * Tag. Later actions read it back, write through TableDnsbl, then patch the row or reload the
 * grid. The host copies the hidden toolbar and folder menu items through UpdateToolbar and
 * UpdateContextMenu, while ShowItemContextMenu opens the per-item popup here. The inherited
 * Loading flag suppresses rename handling during fills and blocks New, Edit, Delete and Order
 * while set, and Permissions decide which controls are enabled or shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;

using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;
using Xceed.UI;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Task pad built on ucBaseTaskpad; its overrides fill, clear and secure the grid, and hand
	/// toolbar and menu items to the caller.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		#region Variable Declarations
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Hidden in the layout; it only holds the tools that UpdateToolbar adds to the toolbar
		/// passed in.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Tool toolNewItem;
		private SeparatorTool toolSep1;
		private Tool toolFolderProperties;
		/// <summary>
		/// Assigned to colImage's viewer in the constructor; IMAGE cells hold 0 for an enabled
		/// entry and 1 for a disabled one.
		/// </summary>
		private ImageList imagelistItems;
		/// <summary>
		/// Single selection, sorted by NAME ascending; cell navigation stays off except while a
		/// rename is in progress.
		/// </summary>
		private GridControl gridItems;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		private Column colImage;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private DataCell celldataRowTemplate1column1;
		private Column colName;
		private ColumnManagerCell cellcolumnManagerRow1column11;
		private DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Hidden bar whose popup item holds the per-row commands; ShowItemContextMenu shrinks it
		/// to zero size and moves it to the pointer so only the dropdown shows.
		/// </summary>
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private MenuItem contextMenuItemProperties;
		private SeparatorMenuItem contextMenuItemSep1;
		private MenuItem contextMenuItemRename;
		private MenuItem contextMenuItemDelete;
		private MenuItem contextMenuItemRefresh;
		/// <summary>
		/// Hidden bar holding the folder-level commands (new item, folder properties) that
		/// UpdateContextMenu copies into the host menu.
		/// </summary>
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private MenuItem contextMenuNewItem;
		private SeparatorMenuItem contextMenuSep1;
		private MenuItem contextMenuFolderProperties;
		private SeparatorTool separatorTool1;
		private Tool toolRefresh;
		private Xceed.Editors.WinPanel winPanel1;
		private NumericViewer numericViewer1;
		private NumericEditor numericEditor1;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
		private CheckBoxViewer checkBoxViewer1;
		private CheckBoxEditor checkBoxEditor1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Grid.Column colDesc;
		private ColumnManagerCell cellcolumnManagerRow1column12;
		private DataCell celldataRowTemplate1column12;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnDel;
		private System.Windows.Forms.Panel panel3;
		private Xceed.Editors.WinButton btnProperties;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		/// <summary>
		/// Image 0 is shown on the Enable command and image 1 on the Disable command, as chosen in
		/// ShowItemContextMenu.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistEnable;
		private Xceed.Editors.WinButton btnOrdering;
		private SeparatorMenuItem contextMenuItemSep3;
		private SeparatorMenuItem contextMenuItemSep2;
		private MenuItem contextMenuItemEnable;
		#endregion

		#region Initializers
		//-----------------------------------------------
		// CTor::ucDefTaskpad
		//-----------------------------------------------
		//		
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try 
			{
				// Must run first: every control field used below is null until it does.
				this.InitializeComponent();
				FontUtils.UpdateFont(this);
		
				// NOTE: This fixes a problem with some menuItems losing their font attributes
				this.contextMenuItemProperties.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, this.Font.Style);
				// NOTE END

				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				this.StatusBarEvent = StatusbarEventHandler;

				// Setup Caption
				this.lblCaption.Text		= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_LBLCAPTION");

				// Setup Desc
				this.lblDesc.Text			= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_LBLDESC");

				// IMAGE cells hold an int, 0 or 1, that this viewer shows as an image from
				// imagelistItems.
				this.colImage.CellViewer	= new XceedImageViewer(this.imagelistItems);

				// Setup Grid Values
				this.colName.Title		= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_COLNAME");
				this.colDesc.Title			= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_COLDESC");
		
				// Setup Menu Items
				this.contextMenuNewItem.Text				= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_MENU_NEWITEM");
				this.contextMenuFolderProperties.Text		= ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				this.contextMenuItemProperties.Text			= ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemRename.Text				= ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemEnable.Text				= ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
				this.contextMenuItemDelete.Text				= ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemRefresh.Text			= ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				// Setup ToolTips
				this.toolNewItem.ToolTipText				= ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_TOOLTIP_NEWITEM");
				this.toolFolderProperties.ToolTipText		= ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
				this.toolRefresh.ToolTipText				= ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");

				// Setup Buttons
				this.btnNew.Text							= ResourceUtils.GetString("BTN_NEW");
				this.btnDel.Text							= ResourceUtils.GetString("BTN_DELETE");
				this.btnProperties.Text						= ResourceUtils.GetString("BTN_EDIT");
				this.btnOrdering.Text						= ResourceUtils.GetString("BTN_ORDER");
			}
			catch (System.Exception ex)
			{
				// A setup failure is shown in a dialog instead of being thrown, so the control is
				// still constructed.
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}

		}
		#endregion	

		#region Form Overrides
		//-----------------------------------------------
		// Dispose
		//-----------------------------------------------
		//		
		protected override void Dispose( bool disposing )
		{
			try 
			{
				if( disposing )
				{
					// Saves the current size, the counterpart of LoadControlSize in the
					// constructor; this only happens on explicit disposal.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null) 
						components.Dispose();
				}

				// Runs for both explicit disposal and finalization.
				base.Dispose( disposing );
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}
		#endregion

		#region Event Overrides
		//-----------------------------------------------
		// ClearInformation
		//-----------------------------------------------
		//	
		public override void ClearInformation()
		{
			try 
			{
				// Removes every row, and with them the IDnsbl objects held in their Tag.
				this.gridItems.DataRows.Clear();
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// UpdateSecurity
		//-----------------------------------------------
		//	
		public override void UpdateSecurity()
		{
			try 
			{
				// Delete and Edit also need a selected row; gridItems_SelectedRowsChanged keeps
				// those two in step when the selection changes, while the other controls depend
				// only on permissions.
				this.btnNew.Enabled				= (this.Permissions.Create);
				this.btnDel.Enabled				= ((gridItems.SelectedRows.Count > 0) && (this.Permissions.Delete));
				this.btnProperties.Enabled		= ((gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));
				this.btnOrdering.Enabled		= (this.Permissions.Edit);
				this.toolNewItem.Visible		= (this.Permissions.Create);
				this.toolSep1.Visible			= (this.Permissions.Create);
				this.toolFolderProperties.Visible	= (this.Permissions.Owner);
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// UpdateToolbar
		//-----------------------------------------------
		//	
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try 
			{
				// Each tool is added to the given toolbar; the toolbar is not cleared here, unlike
				// the menu in UpdateContextMenu.
				for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// UpdateContextMenu
		//-----------------------------------------------
		//	
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try 
			{
				// Cleared first so repeated calls do not stack copies of the folder items.
				contextMenu.Items.Clear();
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// PoppingContextMenu
		//-----------------------------------------------
		//	
		public override void PoppingContextMenu()
		{
			try 
			{
				try 
				{
					this.contextMenuNewItem.Visible				= (this.Permissions.Create);
					// The separator sits between New and Folder Properties, so it shows only when
					// both of them do.
					this.contextMenuSep1.Visible				= (this.Permissions.Create && this.Permissions.Owner);
					this.contextMenuFolderProperties.Visible	= (this.Permissions.Owner);
				}
				catch (System.Exception ex)
				{
					frmException myMessageBox = new frmException(ex);
					myMessageBox.ShowDialog();
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// UpdateInformation
		//-----------------------------------------------
		//	
		public override void UpdateInformation()
		{
			try 
			{
				// Loading stays true while rows are added. This makes DataCellName_LeavingEdit
				// skip its rename logic for values set in code. The catch resets it when an exception
				// is thrown here.
				Loading = true;

			
				// The current selection is saved here and put back by RestoreGridSelection once
				// the rows are added.
				SaveAndClearGridSelection(gridItems);

				// The table object is disposed by the using block once the list has been read into
				// rows.
				using(TableDnsbl opDnsbls = new TableDnsbl(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Only whitelist-type entries are listed.
					List<QuariTo.AlbeNix.Email.Data.Common.IDnsbl> myDnsbls = opDnsbls.GetDnsblsByType(QuariTo.AlbeNix.Email.Data.Common.DnsblTypeEnum.DnsblWhiteList);

					Xceed.Grid.DataRow newRow;

					foreach(QuariTo.AlbeNix.Email.Data.Common.IDnsbl myDnsbl in myDnsbls)
					{
						// AddNew opens a row for editing; the cell values and Tag are set, then
						// committed by EndEdit below.
						newRow = this.gridItems.DataRows.AddNew();

						newRow.Cells["NAME"].Value = myDnsbl.Name; 
						newRow.Cells["DESC"].Value = myDnsbl.Description;
                        switch (myDnsbl.Type)
                        {
                            case DnsblTypeEnum.DnsblWhiteList:
                                // Only DnsblWhiteList sets an IMAGE value: 0 when enabled, 1 when
                                // disabled. ShowItemContextMenu and contextMenuItemEnable_Click
                                // read this value back to learn the current state.
                                newRow.Cells["IMAGE"].Value = (myDnsbl.Enabled == true ? 0 : 1);
                                break;
                        }

						// The IDnsbl itself is kept in Tag so later actions work on the stored
						// object rather than on the cell text.
						newRow.Tag = myDnsbl;
						newRow.Visible = false;

						newRow.EndEdit();

						// Progress is reported from a counter incremented by one per row, together
						// with the total number of entries.
						UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(DummyCtr1 += 1, Convert.ToInt32(myDnsbls.Count))); 
					}
				}

				RestoreGridSelection(gridItems);

				// Clears the progress text and shows the final row count with progress 0.
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
					
				Loading	= false;				
			}
			catch (System.Exception ex)
			{
				// Resets Loading so a failed load does not leave rename handling and the action
				// buttons blocked.
				Loading = false;
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}
		#endregion	

		#region Events
		//-----------------------------------------------
		// ShowItemContextMenu
		//-----------------------------------------------
		//		
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try 
			{
				// When raised by a cell, that cell's row becomes the only selected and current
				// row, so the menu acts on the row under the pointer.
				if (sender is DataCell)
				{
					DataCell cell = (DataCell)sender;
					//Select For Context Menu
					this.gridItems.SelectedRows.Clear();
					this.gridItems.SelectedRows.Add(cell.ParentRow);
					this.gridItems.CurrentRow = cell.ParentRow;
					// The point is relative to the sender; converting through screen coordinates
					// gives a point in this control, where the menu bar is placed.
					pt = cell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = this.gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				
				// Row commands show only when a row is selected and the matching permission is
				// held; Sep3 shows when either Edit or Delete items may appear above it.
				this.contextMenuItemProperties.Visible	= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));
				this.contextMenuItemSep1.Visible		= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));			
				this.contextMenuItemEnable.Visible		= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));
				this.contextMenuItemSep2.Visible		= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));			
				this.contextMenuItemRename.Visible		= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));
				this.contextMenuItemDelete.Visible		= ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Delete));
				this.contextMenuItemSep3.Visible		= ((this.gridItems.SelectedRows.Count > 0) && ((this.Permissions.Edit) || (this.Permissions.Delete)));			

				if (this.gridItems.SelectedRows.Count > 0) {
					// IMAGE 0 means enabled, so the command offers Disable; any other value offers
					// Enable. Only the first selected row is checked, which covers the grid's
					// single selection.
					if (Convert.ToInt32(((DataRow)this.gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0) {
						this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
						this.contextMenuItemEnable.Image = this.imagelistEnable.Images[1];
					}
					else {
						this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
						this.contextMenuItemEnable.Image = this.imagelistEnable.Images[0];
					}
				}
				
				// The bar is hosted by this control, undocked and given zero size so only its
				// dropdown is seen.
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = DockStyle.None;								   
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;				   
				this.contextMenuBarItems.Height = 0;

				// The parent item is hidden and kept out of layout sizing; the bar is then moved
				// to the point and only the dropdown is opened there.
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;

				this.contextMenuItemParent.OpenDropDown();
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// contextMenuFolderProperties_Click
		//-----------------------------------------------
		//
		private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				// Permission is checked again at click time, not only when the tool and item are
				// shown.
				if (this.Permissions.Owner) {
					this.Folder.FolderProperties(this.FindForm(), false);
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// contextMenuNewItem_Click
		//-----------------------------------------------
		//
		private void contextMenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Routes to the button handler so its Loading guard and permission check apply to the
			// menu as well.
			this.btnNew_Click(sender, new System.EventArgs());
		}

		//-----------------------------------------------
		// contextMenuItemProperties_Click
		//-----------------------------------------------
		//
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Same routing as the New command: the button handler holds the guard and checks.
			this.btnProperties_Click(sender, new System.EventArgs());
		}

		//-----------------------------------------------
		// contextMenuItemRename_Click
		//-----------------------------------------------
		//
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				// Cell navigation is turned on only for this edit;
				// celldataRowTemplate1column11_EditLeft turns it off again, and
				// DataCellName_LeavingEdit validates and saves the new name.
				if (this.Permissions.Edit && (this.gridItems.SelectedRows.Count > 0)) 
				{
					// Enable Crap for Renaming
					this.gridItems.AllowCellNavigation = true;

					Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];

					row.Cells["NAME"].ReadOnly = false;
		
					((DataCell)row.Cells["NAME"]).EnterEdit();
					// END
				}			
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}		
		}

		//-----------------------------------------------
		// contextMenuItemDelete_Click
		//-----------------------------------------------
		//
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Routes to btnDel_Click so the confirmation and permission check apply.
			this.btnDel_Click(sender, new System.EventArgs());
		}

		//-----------------------------------------------
		// contextMenuItemRefresh_Click
		//-----------------------------------------------
		//
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				this.UpdateInformation();
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}		
		}

		//-----------------------------------------------
		// contextMenuItemEnable_Click
		//-----------------------------------------------
		//
		private void contextMenuItemEnable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try {
				// enabled is taken from the IMAGE cell rather than from myItem.Enabled, so it
				// follows what the grid shows.
				if ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit)) {
					Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
					IDnsbl myItem			= (IDnsbl)row.Tag;
                    Boolean enabled = (Convert.ToInt32(((DataRow)this.gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0);

					// Update Item
					using (TableDnsbl opDnsblFolders = new TableDnsbl(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))	{
						// The stored object gets the opposite state before it is written back
						// through UpdateDnsbl.
						myItem.Enabled					= !enabled;

						// Update the Database
						if (!opDnsblFolders.UpdateDnsbl(this.Installation.User, myItem)) {
							// Item not found
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", row.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}

						// Update the Grid Item
						row.Tag							= myItem;
						// The IMAGE cell is redrawn from the saved flag, keeping the rule 0 for
						// enabled, 1 for disabled.
						row.Cells["IMAGE"].Value = (myItem.Enabled == true ? 0 : 1);
					}
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
			
		}

		//-----------------------------------------------
		// celldataRowTemplate1column11_EditLeft
		//-----------------------------------------------
		//
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			// Ends the rename mode that contextMenuItemRename_Click started.
			this.gridItems.AllowCellNavigation = false;
		}

		//-----------------------------------------------
		// gridItems_SelectedRowsChanged
		//-----------------------------------------------
		//	
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try 
			{
				// Repeats the selection-dependent part of UpdateSecurity each time the selection
				// changes.
				this.btnDel.Enabled			= ((gridItems.SelectedRows.Count > 0) && (this.Permissions.Delete));
				this.btnProperties.Enabled	= ((gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit));
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// gridItems_KeyUp
		//-----------------------------------------------
		//	
		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try 
			{
				// Only the Apps (menu) key opens the menu; with no pointer position, the grid's
				// Left and Top are used as the anchor.
				if (e.KeyCode != Keys.Apps)
					return;

				this.ShowItemContextMenu(sender, new Point(this.gridItems.Left, this.gridItems.Top));
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// gridItems_MouseUp
		//-----------------------------------------------
		//	
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try 
			{
				// Only a right-button release opens the menu; e.X and e.Y are relative to the
				// sender, which may be the grid or a data cell.
				if (e.Button != MouseButtons.Right)
					return;

				this.ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// DataCellName_LeavingEdit
		//-----------------------------------------------
		//	
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try 
			{
				// While Loading is set the value comes from code, not the user, so nothing is
				// validated or saved.
				if (!Loading) {
					DataCell cell = (DataCell)sender;

					/// To Faster up second part of IF statement.
					if (e.NewValue == cell.Value) {
						e.Cancel = true;
						return;
					}

					/// SPECIAL CASES BEGIN
					// IF LENGTH = 0 (WE DON'T WANT TO RENAME IN THAT CASE!
					if (e.NewValue.ToString().Trim().Length == 0) {
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
					/// SPECIAL CASES END

					if (e.NewValue.ToString().Length > 100)	{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					IDnsbl myItem	= null;

					using (TableDnsbl opDnsblFolders = new TableDnsbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {	
						myItem			= (IDnsbl)cell.ParentRow.Tag;

						// Check if another ITEM with same name exists
						if (opDnsblFolders.DnsblExists(e.NewValue.ToString(), DnsblTypeEnum.DnsblWhiteList, myItem)) {
							MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}

						// The name is set on the object from Tag and then written back; if
						// UpdateDnsbl returns false the edit is cancelled with an error.
						myItem.Name	= e.NewValue.ToString();

						if (!opDnsblFolders.UpdateDnsbl(Installation.User, myItem))	{
							// Item not found
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}

						cell.ParentRow.Tag	= myItem;
					}
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// gridItems_KeyPress
		//-----------------------------------------------
		//	
		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Created on the first key press and reused after that; it searches the NAME column by
			// the typed characters.
			if (this.GridSearch == null)
				this.GridSearch = new XceedGridSearch(this.gridItems, "NAME");

			this.GridSearch.DoSearch(e.KeyChar);
		}
		#endregion
		
		#region Timer Events
		#endregion

		#region Button Events
		//-----------------------------------------------
		// btnNew_Click
		//-----------------------------------------------
		//	
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Loading set means a load or another action is running, so the click is ignored.
				if (Loading)
					return;

				Loading = true;

				// Create is checked again here; when the wizard returns true the grid is reloaded
				// to show the new entry.
				if ((Permissions.Create) && (Folder.NewItemWizard(QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_DNSWL_CAPTION"), "", "", false))) {
					UpdateInformation();
				}

				Loading = false;
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// btnDel_Click
		//-----------------------------------------------
		//	
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if (Loading)
					return;

				if ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Delete))
				{
					Xceed.Grid.DataRow row	= (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    QuariTo.AlbeNix.Email.Data.Common.IDnsbl	myDnsbl	= (QuariTo.AlbeNix.Email.Data.Common.IDnsbl)row.Tag;

					// The prompt names the item; answering No leaves everything as it is.
					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_ANTISPAM_TASKLIST_DNSWL_DELETE_CONFIRM", myDnsbl.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// The item's related return records are deleted first, then the item
						// itself, each through its own table object.
						using (TableDnsblReturn opDnsblReturns = new TableDnsblReturn(Installation, Installation.AlbeNixComputer.Pipes.Configuration)) {
							opDnsblReturns.DeleteAllDnsblReturn (myDnsbl);
						}

						using (TableDnsbl opDnsblFolders = new TableDnsbl(Installation, Installation.AlbeNixComputer.Pipes.Configuration))	{
							opDnsblFolders.DeleteDnsbl(myDnsbl);

							// The row is removed locally rather than reloading the grid, and the
							// item count in the status bar is refreshed.
							row.Remove();

							UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// btnProperties_Click
		//-----------------------------------------------
		//	
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if (Loading)
					return;

				Loading = true;

				if ((this.gridItems.SelectedRows.Count > 0) && (this.Permissions.Edit))	{
					Xceed.Grid.DataRow row	= (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];

					// Property pages are chosen by the item's Type; a true result reloads the grid
					// so the edited values show.
					if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages((row.Tag as IDnsbl).Type), (IDnsbl)row.Tag, ResourceUtils.GetString("PP4_ANTISPAM_DNSWL_PROPERTIES_CAPTION", ((DataRow)row).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_ANTISPAM_DNSWL_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_ANTISPAM_DNSWL_PROPERTIES_LBLTITLEDESC"), "", "", false)) {
						UpdateInformation();					
					}

					// Brings the owning form back to the front after the properties dialog closes.
					this.FindForm().BringToFront();
				}

				Loading = false;
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}

		//-----------------------------------------------
		// btnOrdering_Click
		//-----------------------------------------------
		//	
		private void btnOrdering_Click(object sender, EventArgs e)
		{
			try 
			{
				if (Loading)
					return;

				Loading = true;

				if (Permissions.Edit) {
					using (frmDNSBLOrder myForm = new frmDNSBLOrder(this.Installation))	{
						// The wait cursor covers only FillList; it is reset before the modal
						// dialog is shown.
						FindForm().Cursor = Cursors.WaitCursor;
						myForm.FillList(Folder);
						FindForm().Cursor = Cursors.Default;

						myForm.ShowDialog(FindForm());
					}
				}

				// Cleared after the dialog closes, so no other action can start while the ordering
				// dialog is open.
				Loading = false;
			}
			catch (System.Exception ex)
			{
				frmException myMessageBox = new frmException(ex);
				myMessageBox.ShowDialog();
			}
		}
		#endregion

		#region Menu Events
		//-----------------------------------------------
		// toolHelp_Click
		//-----------------------------------------------
		//	
		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{
		}

		//-----------------------------------------------
		// menuHelp_Click
		//-----------------------------------------------
		//	
		private void menuHelp_Click(object sender, System.EventArgs e)
		{
		}

		//-----------------------------------------------
		// menuItemHelp_Click
		//-----------------------------------------------
		//	
		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
		}		
		#endregion

		#region Control Builder
		//-----------------------------------------------
		// InitializeComponent
		//-----------------------------------------------
		//	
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
			this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemEnable");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSep3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
			this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOrdering = new Xceed.Editors.WinButton();
			this.btnDel = new Xceed.Editors.WinButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnProperties = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnNew = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.imagelistEnable = new System.Windows.Forms.ImageList(this.components);
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			this.panel1.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.panelButtons.SuspendLayout();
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
			this.panelTop.Size = new System.Drawing.Size(648, 40);
			this.panelTop.TabIndex = 26;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.White;
			this.lblCaption.Location = new System.Drawing.Point(40, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(608, 40);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "PP30_FILTERS_TASKLIST_LBLCAPTION";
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
			this.toolNewItem,
			this.separatorTool1,
			this.toolRefresh});
			this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
			this.smartToolBar1.Name = "smartToolBar1";
			this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
			this.smartToolBar1.TabIndex = 50;
			this.smartToolBar1.Text = "smartToolBar1";
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Name = "toolFolderProperties";
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
			// 
			// toolSep1
			// 
			this.toolSep1.Name = "toolSep1";
			// 
			// toolNewItem
			// 
			this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
			this.toolNewItem.Name = "toolNewItem";
			this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
			// 
			// separatorTool1
			// 
			this.separatorTool1.Name = "separatorTool1";
			// 
			// toolRefresh
			// 
			this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colDesc);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.Size = new System.Drawing.Size(620, 257);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colName});
			this.gridItems.TabIndex = 57;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			this.gridItems.WordWrap = false;
			this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colName
			// 
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 200;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colDesc
			// 
			this.colDesc.SortDirection = Xceed.Grid.SortDirection.None;
			this.colDesc.VisibleIndex = 2;
			this.colDesc.Width = 200;
			this.colDesc.Initialize("DESC", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column12.Initialize("DESC");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 16;
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("DESC");
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
			this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBarItems.TabIndex = 61;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
			this.contextMenuItemProperties,
			this.contextMenuItemSep1,
			this.contextMenuItemEnable,
			this.contextMenuItemSep2,
			this.contextMenuItemRename,
			this.contextMenuItemDelete,
			this.contextMenuItemSep3,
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
			// contextMenuItemEnable
			// 
			this.contextMenuItemEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemEnable.Image")));
			this.contextMenuItemEnable.Name = "contextMenuItemEnable";
			this.contextMenuItemEnable.Text = "contextMenuItemEnable";
			this.contextMenuItemEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemEnable_Click);
			// 
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Name = "contextMenuItemSep2";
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
			// contextMenuItemSep3
			// 
			this.contextMenuItemSep3.Name = "contextMenuItemSep3";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
			this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBar.TabIndex = 62;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
			this.contextMenuNewItem,
			this.contextMenuSep1,
			this.contextMenuFolderProperties});
			this.contextMenuParent.Name = "contextMenuParent";
			this.contextMenuParent.Text = "contextMenuParent";
			// 
			// contextMenuNewItem
			// 
			this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
			this.contextMenuNewItem.Name = "contextMenuNewItem";
			this.contextMenuNewItem.Text = "contextMenuNewItem";
			this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
			// 
			// contextMenuSep1
			// 
			this.contextMenuSep1.Name = "contextMenuSep1";
			// 
			// contextMenuFolderProperties
			// 
			this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
			this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
			this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
			this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FlatThin;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 5);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(622, 259);
			this.winPanel1.TabIndex = 63;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// numericEditor1
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// checkBoxEditor1
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(8, 464);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(632, 8);
			this.panel2.TabIndex = 75;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(640, 114);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 358);
			this.panelRight.TabIndex = 74;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 114);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 358);
			this.panelLeft2.TabIndex = 73;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDesc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 114);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(632, 52);
			this.panel1.TabIndex = 104;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(5, 5);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(622, 42);
			this.lblDesc.TabIndex = 0;
			this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.winPanel1);
			this.winPanel2.Controls.Add(this.panelButtons);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(8, 166);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Padding = new System.Windows.Forms.Padding(5);
			this.winPanel2.Size = new System.Drawing.Size(632, 298);
			this.winPanel2.TabIndex = 105;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOrdering);
			this.panelButtons.Controls.Add(this.btnDel);
			this.panelButtons.Controls.Add(this.panel3);
			this.panelButtons.Controls.Add(this.btnProperties);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnNew);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(5, 264);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(622, 29);
			this.panelButtons.TabIndex = 102;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// btnOrdering
			// 
			this.btnOrdering.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOrdering.Image = ((System.Drawing.Image)(resources.GetObject("btnOrdering.Image")));
			this.btnOrdering.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOrdering.Location = new System.Drawing.Point(522, 4);
			this.btnOrdering.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
			this.btnOrdering.Name = "btnOrdering";
			this.btnOrdering.Size = new System.Drawing.Size(100, 25);
			this.btnOrdering.TabIndex = 7;
			this.btnOrdering.Text = "ORDER";
			this.btnOrdering.Click += new System.EventHandler(this.btnOrdering_Click);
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
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(204, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(4, 25);
			this.panel3.TabIndex = 5;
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
			this.panelButtonsTop1.Size = new System.Drawing.Size(622, 4);
			this.panelButtonsTop1.TabIndex = 0;
			// 
			// imagelistEnable
			// 
			this.imagelistEnable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistEnable.ImageStream")));
			this.imagelistEnable.TransparentColor = System.Drawing.Color.Transparent;
			this.imagelistEnable.Images.SetKeyName(0, "");
			this.imagelistEnable.Images.SetKeyName(1, "");
			// 
			// ucDefTaskpad
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.panelLeft2);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.smartToolBar1);
			this.Controls.Add(this.contextMenuBar);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(648, 472);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			this.panel1.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
