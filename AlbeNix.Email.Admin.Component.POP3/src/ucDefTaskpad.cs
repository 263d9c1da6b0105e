/*
 * Lists POP3 polling entries in a grid and lets the user create, edit, rename, enable or disable,
 * poll now and delete them. UpdateInformation reads all entries through a TablePop3 opened on the
 * installation's configuration pipe, adds one row per entry and keeps the IPop3 object in the
 * row's Tag. Later actions take the first selected row, read its Tag and write changes back
 * through a new TablePop3. Permissions decide which buttons, tools and menu items show. The
 * inherited Loading flag blocks re-entry while a dialog or reload runs, and most methods show any
 * exception in an frmException dialog.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.Windows.Forms;
	using QuariTo.Data.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.Admin.Common;

	public class ucDefTaskpad : ucBaseTaskpad
	{
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Row icons are picked by the integer IMAGE cell: UpdateInformation stores 0 for an
		/// enabled entry and 1 for a disabled one.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		/// <summary>
		/// Stays hidden; it only holds the tools that UpdateToolbar copies into the host toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colDesc;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		/// <summary>
		/// Holds the items for the menu shown when no row is involved; UpdateContextMenu copies
		/// them into the host menu and PoppingContextMenu sets which of them show.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
		/// <summary>
		/// Hidden menu bar whose single popup, contextMenuItemParent, is opened at the click point
		/// by ShowItemContextMenu to give the per-row menu.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private Xceed.Grid.Column colLastPoll;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colLastResult;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		private Xceed.Grid.Column colNextPoll;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDisable;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator1;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator2;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator3;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemPollNow;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Viewers.DateViewer dateViewer1;
		private Xceed.Grid.Editors.DateEditor dateEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Viewers.DateViewer dateViewer2;
		private Xceed.Grid.Editors.DateEditor dateEditor2;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblDesc;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel panelButtons;
		private Xceed.Editors.WinButton btnDel;
		private System.Windows.Forms.Panel panel3;
		private Xceed.Editors.WinButton btnProperties;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private Xceed.Grid.Column colTotDL;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
		private Xceed.Grid.DataCell celldataRowTemplate1column16;
		/// <summary>
		/// The Disable/Enable menu item takes image 1 when it offers Disable and image 0 when it
		/// offers Enable.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistEnable;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;

		/// <summary>
		/// Builds the layout, applies the shared font and saved size, stores the status bar handler
		/// and replaces every placeholder caption, title and tooltip with localized text.
		/// </summary>
		public ucDefTaskpad(global::QuariTo.AlbeNix.Email.Admin.Common.StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				//
				//Update the allforms font
				//
				FontUtils.UpdateFont(this);
				// Takes the name, size and style of the control's font after UpdateFont, so the
				// bold Tahoma set for this item in InitializeComponent applies only if the control
				// font is itself bold.
				this.contextMenuItemProperties.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, this.Font.Style);
			
				//
				//Load the size and form setting
				//
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Kept in the inherited StatusBarEvent so the progress and item-count updates from
				// UpdateInformation and btnDel_Click have a handler to reach.
				this.StatusBarEvent = StatusbarEventHandler;
				this.lblCaption.Text = ResourceUtils.GetString("PP4_POP3_TASKPAD_LBLCAPTION");
				this.lblDesc.Text = ResourceUtils.GetString("PP4_POP3_TASKPAD_LBLDESC");
				// The IMAGE column's 0/1 values are drawn by a viewer built over imagelistItems
				// rather than shown as numbers.
				this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				this.colName.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLNAME");
				this.colDesc.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLDESC");
				this.colLastPoll.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLLASTPOLL");
				this.colLastResult.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLLASTRESULT");
				this.colNextPoll.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLNEXTPOLL");
				this.colTotDL.Title = ResourceUtils.GetString("PP4_POP3_TASKPAD_LISTVIEW_COLTOTDOWNLOADED");
				
				this.contextMenuNewItem.Text = ResourceUtils.GetString("PP4_POP3_TASKPAD_MENU_NEWITEM");
				this.contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemPollNow.Text = ResourceUtils.GetString("PP4_POP3_TASKPAD_MENU_POLLNOW");
				this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				
				this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				this.btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
				this.btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");

				
				this.toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_POP3_TASKPAD_TOOLTIP_NEWITEM");
				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
			}
			catch(Exception ex)
			{		
				// A failure in any setup step is only reported. Construction still finishes, so
				// the control can appear with some captions left as their placeholder text.
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if ( disposing )
				{
					// Layout is saved while the child controls still exist, before components and
					// the base class are disposed.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Removes every row and with it each row's Tag entry. Nothing is written back to the
		/// table.
		/// </summary>
		public override void ClearInformation()
		{
			try
			{
				//
				//Clear the control information
				//
				this.gridItems.DataRows.Clear();
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Delete and Edit need both a selected row and the matching permission.
		/// gridItems_SelectedRowsChanged repeats this check each time the selection moves.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				this.btnNew.Enabled = Permissions.Create;
				this.btnDel.Enabled = this.gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				this.btnProperties.Enabled = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;

				// The New tool and the separator after it are hidden together, so the toolbar
				// never begins with a stray separator.
				this.toolNewItem.Visible = Permissions.Create;
				toolSep1.Visible = Permissions.Create;
				this.toolFolderProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Adds each tool from the hidden smartToolBar1 to the supplied toolbar by index. Unlike
		/// UpdateContextMenu, it does not clear the target first.
		/// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				for(int i=0;i< this.smartToolBar1.Items.Count;i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				// Clearing first means repeated calls leave one copy of each item rather than
				// adding them again.
				contextMenu.Items.Clear();
				for(int i=0;i < this.contextMenuParent.Items.Count;i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Only the New item and its separator depend on Create. Component properties depends on
		/// Owner.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{	
				this.contextMenuNewItem.Visible = Permissions.Create;
				contextMenuSep1.Visible = Permissions.Create;
				contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Loading stays true while rows are filled, so DataCellName_LeavingEdit skips validation
		/// and the button handlers return at once. The base selection helpers run before and after
		/// the rows are added, so the previous selection can be put back.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				Loading = true;
				SaveAndClearGridSelection(this.gridItems);

				using (TablePop3 t = new TablePop3(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// Called on the new TablePop3 before its Pop3s list is read.
					t.FlushCache();
				
					System.Collections.Generic.List<IPop3> pop3s = t.Pop3s;
					foreach(IPop3 pop3 in pop3s)
					{
						//
						//Add the items to the gridcontrol
						//
						Xceed.Grid.DataRow dr = this.gridItems.DataRows.AddNew();
						// The 0/1 here is the only enabled flag the grid keeps.
						// ShowItemContextMenu and contextMenuItemDisable_Click read this cell
						// rather than the Tag.
						dr.Cells["IMAGE"].Value = pop3.Enabled ? 0 : 1;
						dr.Cells["NAME"].Value = pop3.Name;
						dr.Cells["DESC"].Value = pop3.Description;	
						// A LastPoll equal to DBDateTimeMinValue means the entry has never been
						// polled, so both poll cells are left null.
						if (pop3.LastPoll > QuariTo.Data.DataUtils.DBDateTimeMinValue)
						{
							dr.Cells["LAST_POLL"].Value = pop3.LastPoll;
							// On success the resource text is filled with LastPollCount, for
							// example 5 messages. On failure it is filled with the stored
							// ErrorMessage.
							dr.Cells["LAST_RESULT"].Value = pop3.LastPollSuccess ? ResourceUtils.GetString("PP4_POP3_TASKPAD_RESULT_SUCCEESS", pop3.LastPollCount) : ResourceUtils.GetString("PP4_POP3_TASKPAD_RESULT_FAIL", pop3.ErrorMessage);
						}
						else
						{
							dr.Cells["LAST_POLL"].Value = null;
							dr.Cells["LAST_RESULT"].Value = null;
						}
						// For an enabled entry the next poll is LastPoll plus ScheduleInterval: a
						// last poll at 10:00 with a 15-minute interval shows 10:15. An enabled
						// entry that has never been polled shows the current time. A disabled
						// entry gets null, which colNextPoll shows as "-".
						if (pop3.Enabled)
							dr.Cells["NEXT_POLL"].Value = (pop3.LastPoll > QuariTo.Data.DataUtils.DBDateTimeMinValue) ? pop3.LastPoll.Add(pop3.ScheduleInterval) : DateTime.Now;
						else 
							dr.Cells["NEXT_POLL"].Value = null;
						// Every later action takes the entry from this Tag, so rows must not be
						// built without it.
						dr.Tag = pop3;
							
						dr.Visible = false;
						dr.EndEdit();

						// Progress is computed from the inherited DummyCtr1, which is read and
						// then incremented for each row, against the total entry count.
						UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", QuariTo.Common.MathUtils.GetPercentage(DummyCtr1++, pop3s.Count));
					}
				}

				RestoreGridSelection(this.gridItems);
 
				// The item count shown is the number of rows in the grid after loading, not the
				// length of the list that was read.
				this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
				Loading = false;
			}
			catch(Exception ex)
			{		
				// Loading is cleared on failure too. Otherwise every guarded handler would keep
				// returning early.
				Loading = false;
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Show the item context menu for an item in the gridcontrol.
		/// </summary>
		/// <param name="sender">The control that initiated the event. This can be the gridcontrol or a cell</param>
		/// <param name="pt">The point where the control was clicked</param>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try
			{
				// A cell sender has its row made the only selected and current row, so the menu
				// items act on the clicked row. The point arrives relative to the cell and is
				// turned into this control's coordinates through screen coordinates.
				if (sender is Xceed.Grid.DataCell)
				{
					Xceed.Grid.DataCell c = (Xceed.Grid.DataCell) sender;
					this.gridItems.SelectedRows.Clear();
					this.gridItems.SelectedRows.Add(c.ParentRow);
					this.gridItems.CurrentRow = c.ParentRow;

					//Transpose the event coordinates to the gridcontrol coordinates
					pt = c.PointToScreen(pt);
					pt = PointToClient(pt);
				}
				else
				{
					// When the grid itself is the sender, the point is taken as grid-relative and
					// converted the same way.
					pt = this.gridItems.PointToScreen(pt);
					pt = PointToClient(pt);
				}

				// Every row item needs a selection and Edit permission, except Delete, which needs
				// the Delete permission instead. Refresh is never hidden.
				contextMenuItemProperties.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemPollNow.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemSeparator1.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemDisable.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemSeparator2.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemRename.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
				contextMenuItemDelete.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				contextMenuItemSeparator3.Visible = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;	
			
				if (this.gridItems.SelectedRows.Count > 0)
				{
					// IMAGE 0 means enabled, so the item offers Disable. Any other value offers
					// Enable.
					int imageidx = Convert.ToInt32(((Xceed.Grid.DataRow) this.gridItems.SelectedRows[0]).Cells["IMAGE"].Value);
					if (imageidx == 0) //enabled
					{
						this.contextMenuItemDisable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
						this.contextMenuItemDisable.Image = this.imagelistEnable.Images[1];
					}
					else //disabled
					{
						this.contextMenuItemDisable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
						this.contextMenuItemDisable.Image = this.imagelistEnable.Images[0];
					}
				}

				//Transpose the parent requirements for the contextmenu
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = System.Windows.Forms.DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
				
				//I found out that the contextmenu and its child defaults to the size of your font.
				//By setting FitHeightToLayout and FitWidthToLayout to false they will fit the entire screen in 1 dimension.
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				//Set the new location of the contextmenu and display it.
				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;

				this.contextMenuItemParent.OpenDropDown();
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Goes through btnNew_Click so the Loading guard and Create check apply here as well.
		/// </summary>
		private void contextMenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnNew_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Owner is checked again here because the toolbar tool calls this same handler.
		/// </summary>
		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Owner)
				{
					this.Folder.FolderProperties(this.FindForm(), false);
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnProperties_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Turns on cell navigation and unlocks the NAME cell of the first selected row, then
		/// starts editing it. celldataRowTemplate1column1_EditLeft turns navigation off again, and
		/// DataCellName_LeavingEdit checks and saves the new name.
		/// </summary>
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Edit && this.gridItems.SelectedRows.Count > 0)
				{
					this.gridItems.AllowCellNavigation = true;
					Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
					dr.Cells["NAME"].ReadOnly = false;
					dr.Cells["NAME"].EnterEdit();
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			this.btnDel_Click(sender, new EventArgs());
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				this.UpdateInformation();
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// The current state comes from the IMAGE cell. The entry's Enabled flag is inverted and
		/// saved before the icon is changed.
		/// </summary>
		private void contextMenuItemDisable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (this.gridItems.SelectedRows.Count > 0 && Permissions.Edit)
				{
					Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
					IPop3 p = (IPop3) dr.Tag;
					bool enabled = Convert.ToInt32(((Xceed.Grid.DataRow) this.gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0;

					using (TablePop3 t = new TablePop3(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						p.Enabled = !enabled;
						// A false result is reported as "item not found" and the icon is left as
						// it was.
						if (!t.UpdatePop3(this.Installation.User, p))
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dr.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
						}

						dr.Tag = p;
						dr.Cells["IMAGE"].Value = (p.Enabled) ? 0 : 1;
					}
				}
			}
			catch (Exception ex)
			{				
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Same rule as in UpdateSecurity, applied each time the selection changes.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnDel.Enabled = this.gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				btnProperties.Enabled = this.gridItems.SelectedRows.Count > 0 && Permissions.Edit;
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}		
		}
		
		/// <summary>
		/// The context-menu (Apps) key opens the row menu at the grid's Left/Top position. The same
		/// handler is wired to each visible data cell.
		/// </summary>
		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Apps)
				{
					this.ShowItemContextMenu(sender, new System.Drawing.Point(this.gridItems.Left,this.gridItems.Top));
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}		
		}
		
		/// <summary>
		/// Only the right button opens the menu. The handler is shared by the grid and its cells,
		/// and ShowItemContextMenu tells the two apart by the sender.
		/// </summary>
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					this.ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Navigation turned on for a rename is turned off once editing of the NAME cell ends.
		/// </summary>
		private void celldataRowTemplate1column1_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			this.gridItems.AllowCellNavigation = false;
		}

		/// <summary>
		/// Checks run in order: unchanged, blank, too long, duplicate name, then save. Any failure
		/// sets e.Cancel so the cell keeps its old value. Nothing is checked while Loading is true.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				if (!Loading)
				{
					this.gridItems.AllowCellNavigation = false;

					Xceed.Grid.DataCell c = (Xceed.Grid.DataCell) sender;
					// object == compares references here, so only the same object as the current
					// value counts as unchanged. In that case no database call is made.
					if (e.NewValue == c.Value)
					{
						e.Cancel = true;
						return;
					}

					// Whitespace-only names are rejected: "   " trims to length 0.
					if (e.NewValue.ToString().Trim().Length==0)
					{
						//cancel rename of item
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_POP3_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					// The 100-character limit is checked before trimming, so 101 characters that
					// include spaces are still rejected.
					if (e.NewValue.ToString().Length > 100)
					{
						//cancel rename of item
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_POP3_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					using (TablePop3 t = new TablePop3(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{					
					IPop3 pop3 = (IPop3) c.ParentRow.Tag;
					// The edited entry is passed along with the new name to the existence check.
					if (t.Pop3Exists(e.NewValue.ToString(), pop3))
					{
						//cancel rename of item
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_POP3_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					// The name is set on the Tag object before saving, and the row Tag is
					// reassigned only after UpdatePop3 succeeds.
					pop3.Name = e.NewValue.ToString();
					
					if (!t.UpdatePop3(this.Installation.User, pop3))
						{
							// The message uses the cell's current value, which is still the old
							// name because the edit has not been accepted.
							MessageBox.Show(FindForm(),ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", c.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					c.ParentRow.Tag = pop3;
					}
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// The search helper is created on the first key press and searches the NAME column. Every
		/// later key press is passed to it.
		/// </summary>
		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.GridSearch == null)
			{
				this.GridSearch = new XceedGridSearch(this.gridItems, "NAME");
			}
			this.GridSearch.DoSearch(e.KeyChar);
		}

		/// <summary>
		/// Returns at once while Loading is set. A true result from the wizard reloads the grid
		/// through UpdateInformation.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Loading)
					return;
				Loading = true;

				if (Permissions.Create)
				{
					if (this.Folder.NewItemWizard(ResourceUtils.GetString("PP4_POP3_WIZARD_CAPTION"), "", "", false))
					{
						//Update the information
						this.UpdateInformation();
					}
				}
				Loading = false;
			}
			catch(Exception ex)
			{		
				Loading = false;
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Works on the first selected row only, and only after a Yes in the confirmation box. The
		/// row is removed after DeletePop3 and the item count is updated.
		/// </summary>
		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.gridItems.SelectedRows.Count > 0 && Permissions.Delete)
				{
					Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
					IPop3 pop3 = (IPop3) dr.Tag;
					if (System.Windows.Forms.MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_POP3_TASKPAD_DELETE_CONFIRM", dr.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using (TablePop3 t = new TablePop3(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							t.DeletePop3(pop3);
							dr.Remove();
							UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
						}
					}
				}
			}
			catch(Exception ex)
			{		
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Also wired to DoubleClick on every visible data cell, so the sender may be a cell. The
		/// property pages are chosen by the entry's Type. A true result reloads the grid, and the
		/// form is brought to the front afterwards.
		/// </summary>
		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Loading)
					return;
				Loading = true;

				if (this.gridItems.SelectedRows.Count > 0 && Permissions.Edit)
				{
					Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
					if (this.Folder.ItemProperties(this.FindForm(), this.Folder.Component.GetPropertyPages(((IPop3) dr.Tag).Type), (IPop3) dr.Tag, ResourceUtils.GetString("PP4_POP3_PROPERTIES_CAPTION", dr.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_POP3_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_POP3_PROPERTIES_LBLTITLEDESC"), "", "", false)==true)
					{
						//Update the information
						this.UpdateInformation();
					}
					this.FindForm().BringToFront();
				}
				Loading = false;
			}
			catch(Exception ex)
			{		
				Loading = false;
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// Marks the selected entry for an immediate poll by setting its Type to Immediate and
		/// saving it, then tells the user the poll is pending. The grid is not reloaded, so the
		/// poll columns change only after a refresh.
		/// </summary>
		private void contextMenuItemPollNow_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (Loading)
					return;
				Loading = true;

				if (this.gridItems.SelectedRows.Count > 0 && Permissions.Edit)
				{
					Xceed.Grid.DataRow dr = (Xceed.Grid.DataRow) this.gridItems.SelectedRows[0];
					IPop3 pop3 = (IPop3) dr.Tag;
					pop3.Type = Pop3TypeEnum.Immediate;
					using (TablePop3 t = new TablePop3(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						t.UpdatePop3(this.Installation.User, pop3);
					}
					System.Windows.Forms.MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_POP3_TASKPAD_POLL_PENDING"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
				Loading = false;
			}
			catch(Exception ex)
			{		
				Loading = false;
				frmException frmEx = new frmException(ex);
				frmEx.ShowDialog();
			}
		}

		#region Component Designer generated code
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
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
			this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
			this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colLastPoll = new Xceed.Grid.Column();
			this.colLastResult = new Xceed.Grid.Column();
			this.colNextPoll = new Xceed.Grid.Column();
			this.colTotDL = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
			this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
			this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
			this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemPollNow = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemPollNow");
			this.contextMenuItemSeparator1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemDisable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDisable");
			this.contextMenuItemSeparator2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSeparator3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.dateViewer1 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor1 = new Xceed.Grid.Editors.DateEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.dateViewer2 = new Xceed.Grid.Viewers.DateViewer();
			this.dateEditor2 = new Xceed.Grid.Editors.DateEditor();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.panelButtons = new Xceed.Editors.WinPanel();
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
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).BeginInit();
			this.panel1.SuspendLayout();
			this.winPanel2.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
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
			this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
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
			this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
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
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colDesc);
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colLastPoll);
			this.gridItems.Columns.Add(this.colLastResult);
			this.gridItems.Columns.Add(this.colNextPoll);
			this.gridItems.Columns.Add(this.colTotDL);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridItems.Size = new System.Drawing.Size(620, 213);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
				this.colName});
			this.gridItems.TabIndex = 0;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
			this.gridItems.WordWrap = false;
			this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
			this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
			this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			// 
			// colName
			// 
			this.colName.CanBeGrouped = false;
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.Title = "PPIM_QUOTAS_TASKPAD_LISTVIEW_COLNAME";
			this.colName.VisibleIndex = 1;
			this.colName.Width = 200;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colDesc
			// 
			this.colDesc.FormatSpecifier = "# KB";
			this.colDesc.SortDirection = Xceed.Grid.SortDirection.None;
			this.colDesc.Title = "PPIM_QUOTAS_TASKPAD_LISTVIEW_COLBANDWIDTHTOTAL";
			this.colDesc.VisibleIndex = 2;
			this.colDesc.Width = 300;
			this.colDesc.Initialize("DESC", typeof(string));
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.MaxWidth = 18;
			this.colImage.MinWidth = 18;
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colLastPoll
			// 
			this.colLastPoll.FormatSpecifier = "F";
			this.colLastPoll.VisibleIndex = 3;
			this.colLastPoll.Width = 140;
			this.colLastPoll.Initialize("LAST_POLL", typeof(System.DateTime));
			// 
			// colLastResult
			// 
			this.colLastResult.VisibleIndex = 4;
			this.colLastResult.Width = 150;
			this.colLastResult.Initialize("LAST_RESULT", typeof(string));
			// 
			// colNextPoll
			// 
			this.colNextPoll.FormatSpecifier = "F";
			this.colNextPoll.NullText = "-";
			this.colNextPoll.VisibleIndex = 5;
			this.colNextPoll.Width = 140;
			this.colNextPoll.Initialize("NEXT_POLL", typeof(System.DateTime));
			// 
			// colTotDL
			// 
			this.colTotDL.Visible = false;
			this.colTotDL.VisibleIndex = 6;
			this.colTotDL.Initialize("TOT_DL", typeof(int));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
			this.dataRowTemplate1.ShowTreeLine = true;
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column1_EditLeft);
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.Initialize("DESC");
			this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column13.Initialize("IMAGE");
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column12.Initialize("LAST_POLL");
			this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column14.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column14.Initialize("LAST_RESULT");
			this.celldataRowTemplate1column15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column15.DoubleClick += new System.EventHandler(this.btnProperties_Click);
			this.celldataRowTemplate1column15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column15.Initialize("NEXT_POLL");
			this.celldataRowTemplate1column16.Initialize("TOT_DL");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("DESC");
			this.cellcolumnManagerRow1column13.Initialize("IMAGE");
			this.cellcolumnManagerRow1column12.Initialize("LAST_POLL");
			this.cellcolumnManagerRow1column14.Initialize("LAST_RESULT");
			this.cellcolumnManagerRow1column15.Initialize("NEXT_POLL");
			this.cellcolumnManagerRow1column16.Initialize("TOT_DL");
			// 
			// contextMenuBar
			// 
			this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuParent});
			this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
			this.contextMenuBar.Name = "contextMenuBar";
			this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBar.TabIndex = 51;
			this.contextMenuBar.Text = "contextMenuBar";
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
			this.contextMenuBar.Visible = false;
			// 
			// contextMenuParent
			// 
			this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuNewItem,
				this.contextMenuSep1,
				this.contextMenuComponentProperties});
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
			// contextMenuComponentProperties
			// 
			this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
			this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
			this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
			this.contextMenuBarItems.TabIndex = 62;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuItemProperties,
				this.contextMenuItemPollNow,
				this.contextMenuItemSeparator1,
				this.contextMenuItemDisable,
				this.contextMenuItemSeparator2,
				this.contextMenuItemRename,
				this.contextMenuItemDelete,
				this.contextMenuItemSeparator3,
				this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuItemProperties
			// 
			this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
			this.contextMenuItemProperties.Name = "contextMenuItemProperties";
			this.contextMenuItemProperties.Text = "contextMenuItemProperties";
			this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
			// 
			// contextMenuItemPollNow
			// 
			this.contextMenuItemPollNow.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemPollNow.Image")));
			this.contextMenuItemPollNow.Name = "contextMenuItemPollNow";
			this.contextMenuItemPollNow.Text = "contextMenuItemPollNow";
			this.contextMenuItemPollNow.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemPollNow_Click);
			// 
			// contextMenuItemSeparator1
			// 
			this.contextMenuItemSeparator1.Name = "contextMenuItemSeparator1";
			// 
			// contextMenuItemDisable
			// 
			this.contextMenuItemDisable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDisable.Image")));
			this.contextMenuItemDisable.Name = "contextMenuItemDisable";
			this.contextMenuItemDisable.Text = "contextMenuItemDisable";
			this.contextMenuItemDisable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDisable_Click);
			// 
			// contextMenuItemSeparator2
			// 
			this.contextMenuItemSeparator2.Name = "contextMenuItemSeparator2";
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
			// contextMenuItemSeparator3
			// 
			this.contextMenuItemSeparator3.Name = "contextMenuItemSeparator3";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(5, 5);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(622, 215);
			this.winPanel1.TabIndex = 63;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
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
			// dateEditor1
			// 
			this.dateEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor1.TemplateControl.Controls.Add(this.dateEditor1.TemplateControl.TextBoxArea);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor1.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			this.dateEditor1.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor1.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			this.dateEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor1.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dateEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor1.TemplateControl.Name = "";
			this.dateEditor1.TemplateControl.TabIndex = 0;
			this.dateEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor1.TemplateControl.Value = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			// 
			// textEditor3
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// dateEditor2
			// 
			this.dateEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor2.TemplateControl.Controls.Add(this.dateEditor2.TemplateControl.TextBoxArea);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.NextButton);
			this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.TitleButton);
			this.dateEditor2.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			this.dateEditor2.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
			this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.Height = 17;
			this.dateEditor2.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			this.dateEditor2.TemplateControl.DropDownControl.TabIndex = 0;
			this.dateEditor2.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dateEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.dateEditor2.TemplateControl.Name = "";
			this.dateEditor2.TemplateControl.TabIndex = 0;
			this.dateEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			this.dateEditor2.TemplateControl.Value = new System.DateTime(2006, 8, 30, 0, 0, 0, 0);
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 114);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 314);
			this.panelLeft2.TabIndex = 66;
			// 
			// panelRight
			// 
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(640, 114);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(8, 314);
			this.panelRight.TabIndex = 67;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(8, 420);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(632, 8);
			this.panel2.TabIndex = 68;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDesc);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(8, 114);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(632, 52);
			this.panel1.TabIndex = 102;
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
			this.winPanel2.Size = new System.Drawing.Size(632, 254);
			this.winPanel2.TabIndex = 103;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnDel);
			this.panelButtons.Controls.Add(this.panel3);
			this.panelButtons.Controls.Add(this.btnProperties);
			this.panelButtons.Controls.Add(this.panelButtonsSep1);
			this.panelButtons.Controls.Add(this.btnNew);
			this.panelButtons.Controls.Add(this.panelButtonsTop1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(5, 220);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(622, 29);
			this.panelButtons.TabIndex = 102;
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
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
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucDefTaskpad";
			this.Size = new System.Drawing.Size(648, 428);
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).EndInit();
			this.panel1.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
} 
