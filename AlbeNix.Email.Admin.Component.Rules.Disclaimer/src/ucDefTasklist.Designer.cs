using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.Grid;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTasklist : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTasklist
	{
		public ucDefTasklist(QuariTo.AlbeNix.Email.Admin.Common.StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				//This call is required by the Windows Form Designer.
				InitializeComponent();
				//Font is applied to all form controls
				Resources.FontUtils.UpdateFont(this);
				//The applied font to the controls in the menu must be set
				this.contextMenuItemProperties.Font = new Font(this.Font.Name, this.Font.Size, this.Font.Style);
				//Sets the user saved size of the usercontrol
				Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				//Add the update statusbar eventhandler
				StatusBarEvent = StatusbarEventHandler;

				//Set form label text
				lblCaption.Text = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LBLCAPTION");

				//Set grid information
				colImage.CellViewer = new Common.XceedImageViewer(imagelistItems);
				colName.Title = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_COLNAME");
				colType.Title = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_COLTYPE");
				colDesc.Title = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_COLDESC");

				lblRuleDesc.Text = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_LBLRULEDESCRIPTION");

				//Set all context menu information
				contextMenuNewItem.Text = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_MENU_NEWITEM");
				contextMenuNewFolder.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				contextMenuFolderProperties.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				contextMenuDeleteFolder.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_DELETEFOLDER");

				contextMenuItemProperties.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemEnable.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
				contextMenuItemRename.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemDuplicate.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				contextMenuItemMove.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				contextMenuItemRefresh.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				contextMenuItemSepImport.Visible = false;
				contextMenuItemImport.Visible = false;

				menuItemExportFile.Visible = false;

                if( menuItemExportFile.Visible )
                {
                    gridItems.SelectionMode = SelectionMode.MultiExtended;
                }

				//Set all buttons information
				btnNew.Text = Resources.ResourceUtils.GetString("BTN_NEW");
				btnDel.Text = Resources.ResourceUtils.GetString("BTN_DELETE");
				btnProperties.Text = Resources.ResourceUtils.GetString("BTN_EDIT");

				//Set all toolbar information
				toolNewItem.ToolTipText = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_TOOLTIP_NEWITEM");
				toolNewFolder.ToolTipText = Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
				toolFolderProperties.ToolTipText = Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
				toolRefresh.ToolTipText = Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Disposes The usercontrol
		protected override void Dispose(bool disposing)
		{
			try
			{
				if( disposing )
				{
					//Saves the size of the usercontrol for the user
					Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if( components != null )
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		#region Interface-implementation
		//Clears all information on the usercontrol
		public override void ClearInformation()
		{
			try
			{
				lblCaption.Text = "";
				lblDesc.Text = "";
                gridItems.DataRows.Clear();
            }
            catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Updates the controls to the permissions of the user
		public override void UpdateSecurity()
		{
			try
			{
				//Buttons enabled/disabled
				btnNew.Enabled = this.Permissions.Create;
				btnDel.Enabled = (gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;
				btnProperties.Enabled = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;

				//Toolbar items enabled/disabled/visible/invisible
				toolNewItem.Visible = this.Permissions.Create;
				toolSep1.Visible = this.Permissions.Create;
				toolNewFolder.Visible = this.Permissions.Owner;
				toolFolderProperties.Visible = this.Permissions.Owner;
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Updates the toolbar to the standard toolbar items
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				for( int ctr = 0; ctr < smartToolBar1.Items.Count; ctr++ )
				{
					toolbar.Items.Add(smartToolBar1.Items[ctr]);
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Updates The context menu to the standard menu items
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				contextMenu.Items.Clear();
				//Add the menu items of the context menu on this usercontrol to the context menu object
				for( int ctr = 0; ctr < contextMenuParent.Items.Count; ctr++ )
				{
					contextMenu.Items.Add(contextMenuParent.Items[ctr]);
				}

			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//When the menu is opened, this event is triggered
		public override void PoppingContextMenu()
		{
			try
			{
				try
				{
					//Enable/Disable context menu items
					contextMenuNewItem.Visible = this.Permissions.Create;
					contextMenuSep1.Visible = this.Permissions.Create && this.Permissions.Owner;
					contextMenuNewFolder.Visible = this.Permissions.Owner;
					contextMenuFolderProperties.Visible = this.Permissions.Owner;
					contextMenuDeleteFolder.Visible = this.Permissions.Owner;
				}
				catch( System.Exception ex )
				{
					Admin.Common.frmException frm = new Admin.Common.frmException( ex );
					frm.ShowDialog();
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Updates the information on the folder
		public override void UpdateInformation()
		{
			//Disable the fire events
			Loading = true;

			//Build grid-list
			System.Collections.Generic.List<QuariTo.AlbeNix.Email.Data.Common.IRule> rules;

			try
			{
				//Set information
				lblCaption.Text = Folder.Name;
				lblDesc.Text = Folder.Description;
				Loading = true;
				DummyCtr1 = 0;

                SaveAndClearGridSelection(gridItems);
                using (Data.Common.TableRule ruleTable = new QuariTo.AlbeNix.Email.Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
				{
                    rules = ruleTable.GetRulesByAdminFolder(Folder);
                    foreach (QuariTo.AlbeNix.Email.Data.Common.IRule rule in rules)
					{
						Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();

						//Set image
						if (rule.AllUsers && rule.Enabled)
						{
							row.Cells["IMAGE"].Value = 0;
						}
						else if (!rule.AllUsers && rule.Enabled)
						{
							row.Cells["IMAGE"].Value = 1;
						}
						else if (rule.AllUsers && !rule.Enabled)
						{
							row.Cells["IMAGE"].Value = 2;
						}
						else
						{
							row.Cells["IMAGE"].Value = 3;
						}

                        //Fill The Rows
                        row.Cells["NAME"].Value = rule.Name;
                        row.Cells["DESC"].Value = rule.Description;
                        switch (rule.Type)
                        {
                            case Data.Common.RuleTypeEnum.Generic:
                                //General Rule
                                row.Cells["TYPE"].Value = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_GENRAL");
                                break;
                            case Data.Common.RuleTypeEnum.Content:
                                //Content Rule
                                row.Cells["TYPE"].Value = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_CONTENT");
                                break;
                            case Data.Common.RuleTypeEnum.File:
                                //File Rule
                                row.Cells["TYPE"].Value = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_FILE");
                                break;
                            case Data.Common.RuleTypeEnum.Disclaimer:
                                //Disclaimer Rule
                                row.Cells["TYPE"].Value = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_DISCLAIMER");
                                break;
                            case Data.Common.RuleTypeEnum.Compression:
                                //Compressin Rule
                                row.Cells["TYPE"].Value = Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_LISTVIEW_TYPE_COMPRESSION");
                                break;
                        }

						//Set tag
						row.Tag = rule;

						((GridElement)row).Visible = false;
						row.EndEdit();

						UpdateStatusbar(Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", QuariTo.Common.MathUtils.GetPercentage(++DummyCtr1, rules.Count));
					}
				}
				//Sets the selected rows to the saved ones
				RestoreGridSelection(gridItems);

                UpdateStatusbar("", Resources.ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
               
				//Enable firing of events
				Loading = false;

				gridItems_SelectedRowsChanged(gridItems, new System.EventArgs());
			}
			catch ( System.Exception ex)
			{
				Admin.Common.frmException frm = new Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion

		#region GridItems
		//Shows the context menu for the current element
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				if( sender is DataCell )
				{
					if( !menuItemExportFile.Visible )
					{
						//Set the grid's SelectedRows list to only contain the current cell's row
						DataCell cell = (DataCell)sender;
						gridItems.SelectedRows.Clear();
						gridItems.SelectedRows.Add((Row)cell.ParentRow);

						//Set the current row
						gridItems.CurrentRow = (Row)cell.ParentRow;

						//Adjust point coordinates
						pt = cell.PointToScreen(pt);
						pt = PointToClient(pt);
					}
					else
					{
						//Adjust point coordinates
						DataCell dataCell = sender as DataCell;
						pt = dataCell.PointToScreen(pt);
						pt = PointToClient(pt);
					}
				}
				else
				{
					//Adjust point coordinates
					pt = gridItems.PointToScreen(pt);
					pt = PointToClient(pt);
				}

				//Enable/Disable menu items
				contextMenuItemProperties.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
				contextMenuItemSep1.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
				contextMenuItemEnable.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
				contextMenuItemSep2.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
				contextMenuItemRename.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
				contextMenuItemDelete.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;
				contextMenuItemDuplicate.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Create && this.Permissions.Edit;
				contextMenuItemMove.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;
				contextMenuItemSep3.Visible = (gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;

				if (gridItems.SelectedRows.Count > 0 )
				{
					if (Convert.ToInt32((gridItems.SelectedRows[0] as Xceed.Grid.DataRow).Cells["IMAGE"].Value) < 2)
					{
						contextMenuItemEnable.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
						contextMenuItemEnable.Image = imagelistEnable.Images[1];
					}
					else
					{
						contextMenuItemEnable.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
						contextMenuItemEnable.Image = imagelistEnable.Images[0];
					}
				}

				//Prepare context menubar
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				contextMenuItemParent.Visible = false;

				//Display context menu
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Updates the buttons and the rule description for the selected row
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				btnDel.Enabled = (gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;
				btnProperties.Enabled = (gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;

				if ((gridItems.SelectedRows.Count > 0) && !Loading)
				{
					txtRuleDesc.Text = (gridItems.SelectedRows[0].Tag as QuariTo.AlbeNix.Email.Data.Common.IRule).RuleDescription.Replace("\n", "\r\n");
				}
				else
				{
					txtRuleDesc.Text = "";
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Makes it possible to open the context menu via a keyboard key
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode != Keys.Apps)
					return;

				ShowItemContextMenu(sender, new Point(this.gridItems.Left, this.gridItems.Top));
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Shows the context menu on a right click
		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right)
					return;

				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Saves the new name of the rule when the name cell leaves edit mode
		private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			DataCell cell;
			QuariTo.AlbeNix.Email.Data.Common.IRule rule;

			try
			{
				if (!Loading)
				{
					cell = (DataCell)sender;

					//Nothing changed
					if (e.NewValue == cell.Value)
					{
						e.Cancel = true;
						return;
					}

					//Check the new name
					if (e.NewValue.ToString().Trim().Length == 0)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					if (e.NewValue.ToString().Length > 100)
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					using (Data.Common.TableRule ruleTable = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
					{
						// Get the IRule record from the Tag property of the row
						rule = (QuariTo.AlbeNix.Email.Data.Common.IRule)cell.ParentRow.Tag;

						//The name must be unique in the folder
						if (ruleTable.RuleExists(Folder.Id, e.NewValue.ToString(), rule))
						{
							System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							e.Cancel = true;
							return;
						}

						rule.Name = e.NewValue.ToString();

						// Update record in table
						if (!ruleTable.UpdateRule(Installation.User, rule))
						{
							System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							e.Cancel = true;
							return;
						}

						// Update the object in the grid
						cell.ParentRow.Tag = rule;
					}
				}
			}
			catch ( System.Exception ex)
			{
				Admin.Common.frmException frm = new Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		//Turns cell navigation off again after renaming
		private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
		{
			gridItems.AllowCellNavigation = false;
		}
		#endregion

		#region Events-ContextMenu
		//Context-Item: New
		private void contextMenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnNew_Click(sender, new EventArgs());
		}

		//Context-Item: New folder
		private void contextMenuNewFolder_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (this.Permissions.Owner)
				{
					Folder.CreateNewFolderDialog(this.FindForm(), true);
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Folder properties
		private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (this.Permissions.Owner)
				{
					if (Folder.FolderProperties(this.FindForm()))
					{
						this.lblCaption.Text = Folder.Name;
						this.lblDesc.Text = Folder.Description;
					}
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Folder delete
		private void contextMenuDeleteFolder_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            Data.Common.TableAdminFolder tableAdminFolder;

			try
			{
				//Permissions
				if (this.Permissions.Owner)
				{
					//Confirm
					if (System.Windows.Forms.MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_QUESTION", this.lblCaption.Text), Resources.ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
                        //Check if there are any rules in this folder
                        using (Data.Common.TableRule table = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
						{
							if (table.GetRulesByAdminFolder(Folder).Count > 0)
							{
								System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_ERROR_FOLDERNOTEMPTY"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return;
							}
						}


                        //Delete Folder
                        tableAdminFolder = new Data.Common.TableAdminFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration);

                        try
                        {
                            tableAdminFolder.DeleteAdminFolder(Folder);

                            //Select parent item
                            ((Xceed.SmartUI.SmartItem)Folder.ParentNode).ParentItem.Select();

                            //Delete node
                            ((Xceed.SmartUI.SmartItem)Folder.ParentNode).ParentItem.Items.Remove((Xceed.SmartUI.SmartItem)Folder.ParentNode);
                        }
                        finally
                        {
                            if (tableAdminFolder != null)
                                tableAdminFolder.Dispose();

                        }
					}
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Item properties
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnProperties_Click(sender, new System.EventArgs());
		}

		//Context-Item: Item enable/disable
		private void contextMenuItemEnable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			Xceed.Grid.DataRow row;
			QuariTo.AlbeNix.Email.Data.Common.IRule item;
			bool OriginalEnabled;
			bool AllUsers;

			try
			{
				//Permissions
				if ((gridItems.SelectedRows.Count > 0) && this.Permissions.Edit)
				{
					//Get the selected row
					row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];

					// Get the IRule record from the Tag property of the row
					item = (QuariTo.AlbeNix.Email.Data.Common.IRule)row.Tag;

					// Save current enable state and all users state
					OriginalEnabled = (Convert.ToInt32(row.Cells["IMAGE"].Value) < 2);
					AllUsers = (Convert.ToInt32(row.Cells["IMAGE"].Value) == 0) || (Convert.ToInt32(row.Cells["IMAGE"].Value) == 2);

					using (Data.Common.TableRule rulesTable = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
					{
						item.Enabled = !OriginalEnabled;

						// Update record in table
						if (!rulesTable.UpdateRule(Installation.User, item))
						{
							// Record not found
							System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", row.Cells["NAME"].Value.ToString()), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return;
						}

						// Update the object in the grid
						row.Tag = item;

						// Update grid cell image based on  
						if ((OriginalEnabled ) && (AllUsers))
						{
							row.Cells["IMAGE"].Value = 2;
						}
						else if (!OriginalEnabled && AllUsers)
						{
							row.Cells["IMAGE"].Value = 0;
						}
						else if (OriginalEnabled && !AllUsers)
						{
							row.Cells["IMAGE"].Value = 3;
						}
						else if (!OriginalEnabled && !AllUsers)
						{
							row.Cells["IMAGE"].Value = 1;
						}
					}
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Item rename
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			DataRow row;

			try
			{
				if (Permissions.Edit && gridItems.SelectedRows.Count > 0)
				{
					// Update the toggle of the grid referring to Single-Click and others edit
					// Is set to false on the Name cell leaving edit event
					gridItems.AllowCellNavigation = true;

					//Get the row that had been right-clicked
					row = (DataRow)gridItems.SelectedRows[0];

					//Enable editing for its cell
					row.Cells["NAME"].ReadOnly = false;

					//Activate edit mode
					row.Cells["NAME"].EnterEdit();
				}
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Item duplicate
		private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			DataRow row;
			Data.Common.IRule rule;
			string newName;
			int ctr;
            Data.Common.TableRule ruleTable;
            Data.Common.IRule newRule;
            Data.Common.TableRuleUser ruleUserTable;
            Data.Common.TableRuleCondition ruleConditionTable;
            Data.Common.TableRuleAction ruleActionTable;

			try
			{
				//Permissions
				if ((gridItems.SelectedRows.Count > 0) && this.Permissions.Create)
				{
					// Start of progress, to give user feedback while waiting
					using (new Admin.Common.ProgressForm(Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
					{
						//Get the selected row
						row = (DataRow)gridItems.SelectedRows[0];

						// Get the IRule record from the Tag property of the row
						rule = (QuariTo.AlbeNix.Email.Data.Common.IRule)row.Tag;

						//Determine item duplicate name
						newName = Resources.ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", rule.Name);
						for (ctr = 0; ctr < Int16.MaxValue; ctr++)
						{
							if (!Common.XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(newName))
								break;
							newName = Resources.ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", rule.Name, ctr.ToString());
						}

						//Create new item
						ruleTable = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration );

                        try
                        {

                            //Change new item data to be a duplicate
							newRule = ruleTable.AddRule(Installation.User, Folder, ruleTable.NextOrderId, newName, rule.Description, rule.RuleDescription, rule.Type, false, rule.ProcessNext, rule.AllUsers, rule.HasUserExclude, rule.Direction, rule.HasConditions, rule.ConditionOperator, rule.HasExceptions, rule.ExceptionOperator, rule.Schedule, rule.PrimaryAction, rule.PrimaryActionData, rule.HasSecondaryActions, rule.Log);

                            //Add users
                            ruleUserTable = new Data.Common.TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration );

                            try
                            {
                                foreach (Data.Common.IRuleUser ruleUser in ruleUserTable.RuleUsers(rule))
                                {
                                    ruleUserTable.AddRuleUser(Installation.User, newRule, ruleUser.User, ruleUser.Scope);
                                }
                            }
                            finally
                            {
                                if (ruleUserTable != null)
                                    ruleUserTable.Dispose();

                            }

                            //Add conditions
                            ruleConditionTable = new Data.Common.TableRuleCondition(Installation, Installation.AlbeNixComputer.Pipes.Configuration );

                            try
                            {
                                foreach (Data.Common.IRuleCondition ruleCondition in ruleConditionTable.RuleConditionsAndExceptions(rule))
                                {
                                    ruleConditionTable.AddRuleCondition(Installation.User, newRule, ruleCondition.Type, ruleCondition.Condition, ruleCondition.ConditionData);
                                }
                            }
                            finally
                            {
                                if (ruleConditionTable != null)
                                    ruleConditionTable.Dispose();

                            }

                            //Add actions
                            ruleActionTable = new Data.Common.TableRuleAction( Installation, Installation.AlbeNixComputer.Pipes.Configuration );
                            
                            try
                            {
                                foreach (Data.Common.IRuleAction ruleAction in ruleActionTable.RuleActions(rule))
                                {
                                    ruleActionTable.AddRuleAction(Installation.User, newRule, ruleAction.OrderId, ruleAction.Action, ruleAction.ActionData);
                                }
                            }
                            finally
                            {
                                if (ruleActionTable != null)
                                    ruleActionTable.Dispose();

                            }	
						}
						finally
                        {
                            if (ruleTable != null)
                                ruleTable.Dispose();

						}		
					}
                    UpdateInformation();
				}
				
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Context-Item: Item move
		private void contextMenuItemMove_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			QuariTo.AlbeNix.Email.Data.Common.IRule item;
			QuariTo.AlbeNix.Email.Admin.Common.frmException frm;

			try
			{
				//Permissions
				if (this.Permissions.Delete && gridItems.SelectedRows.Count > 0)
				{
					//Show folder-list
					using (QuariTo.AlbeNix.Email.Admin.Common.frmMoveToFolder _form = new QuariTo.AlbeNix.Email.Admin.Common.frmMoveToFolder(Folder, true))
					{
						if (_form.ShowDialog(this.FindForm()) == DialogResult.OK)
						{
							// Get the IRule record from the Tag property of the row
							item = (QuariTo.AlbeNix.Email.Data.Common.IRule)((Xceed.Grid.DataRow)gridItems.SelectedRows[0]).Tag;

							using (Data.Common.TableRule ruleTable = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration ))
							{
                                if (ruleTable.RuleExists(_form.DestinationFolder.Id, item.Name))
								{
									System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", item.Name, _form.DestinationFolder.Name), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
									return;
								}

								//Set new folder location
								item.Folder = _form.DestinationFolder;

								//Update the database
								if (!ruleTable.UpdateRule(Installation.User, item))
								{
									System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", item.Name), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
								}

								UpdateInformation();
							}

						}
					}
				}
			}
			catch ( System.Exception ex)
			{
				frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		//Context-Item: Item delete
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnDel_Click(sender, new EventArgs());
		}

		//Context-Item: Refresh
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				UpdateInformation();
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}
		#endregion

		#region Events-Buttons
		//Button:New
		private void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				if (Loading)
					return;

				Loading = true;
				if (Permissions.Create)
				{
					if (Folder.NewItemWizard(Resources.ResourceUtils.GetString("PP4_RULES_WIZARD_CAPTION"), QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_RULES_WIZARD_LBLDATADESCRIPTION"), "", true))
					{
						UpdateInformation();
					}
				}
				Loading = false;
			}
			catch( System.Exception ex )
			{
				Admin.Common.frmException frm = new Admin.Common.frmException( ex );
				frm.ShowDialog();
			}
		}

		//Button:Delete
		private void btnDel_Click(object sender, EventArgs e)
		{
			Xceed.Grid.DataRow row;
			QuariTo.AlbeNix.Email.Data.Common.IRule rule;

			try
			{
				if (Loading)
					return;

				if ((gridItems.SelectedRows.Count > 0) && this.Permissions.Delete)
				{
					//Get the selected row
					row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];

					// Get the record from the Tag property of the row
					rule = (QuariTo.AlbeNix.Email.Data.Common.IRule)row.Tag;

					//Confirm
					if (System.Windows.Forms.MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_RULES_TASKLIST_DELETE_CONFIRM", rule.Name), Resources.ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
                        Data.Common.TableRuleAction ruleActionTable = new Data.Common.TableRuleAction( Installation, Installation.AlbeNixComputer.Pipes.Configuration );
				
                        try
						{
							// First remove all actions
							ruleActionTable.DeleteAllRuleActions(rule);
						}
						finally
						{
							if (ruleActionTable != null)
								ruleActionTable.Dispose();

						}

                        Data.Common.TableRuleCondition ruleConditionTable = new Data.Common.TableRuleCondition(Installation, Installation.AlbeNixComputer.Pipes.Configuration );

                        try
						{
							// Second remove all conditions and exceptions
							ruleConditionTable.DeleteAllRuleConditionsAndExceptions(rule);
						}
						finally
						{
							if (ruleConditionTable != null)
                                ruleConditionTable.Dispose();

						}
						
						// Third remove all users
                        Data.Common.TableRuleUser ruleUserTable = new Data.Common.TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration );
						
                        try
						{
							ruleUserTable.DeleteAllRuleUsers(rule);
						}
						finally
						{
							if (ruleUserTable != null)
                                ruleUserTable.Dispose();

						}
						
						// And last remove the rule itself;
                        Data.Common.TableRule ruleTable = new Data.Common.TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration );
						
                        try
						{
							ruleTable.DeleteRule(rule);
						}
						finally
						{
							if (ruleTable != null)
								ruleTable.Dispose();

						}
						
						//Update the list
						row.Remove();

                        UpdateStatusbar("", Resources.ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);

					}
				}
			}
			catch ( System.Exception ex)
			{
				Admin.Common.frmException frm = new Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		//Button:Properties
		private void btnProperties_Click(object sender, EventArgs e)
		{
			Xceed.Grid.DataRow row;

			try
			{
				if (Loading)
					return;

				Loading = true;

				if ((gridItems.SelectedRows.Count > 0) && this.Permissions.Edit)
				{
					//Get the selected row
					row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];

					//Show the dialog
                    if( Folder.ItemProperties( this.FindForm(),
                                               Folder.Component.GetPropertyPages( (row.Tag as Data.Common.IRule).Type ),
                                               (Data.Common.IRule)row.Tag,
                                               Resources.ResourceUtils.GetString("PP4_RULES_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()),
                                               Resources.ResourceUtils.GetString("PP4_RULES_PROPERTIES_LBLTITLE"),
                                               Resources.ResourceUtils.GetString("PP4_RULES_PROPERTIES_LBLTITLEDESC"),
                                               Resources.ResourceUtils.GetString("PP4_RULES_PROPERTIES_LBLDATATITLEDESC"),
                                               "",
                                               true ) )
                    {
						UpdateInformation();
					}
					this.FindForm().BringToFront();
				}
				Loading = false;
			}
			catch ( System.Exception ex)
			{
				Admin.Common.frmException frm = new Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion

		#region Events-Menu (Help)
        private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{

		}

		private void menuHelp_Click(object sender, EventArgs e)
		{

		}

		private void menuItemHelp_Click(object sender, EventArgs e)
		{

		}
		#endregion

		#region Events-Searching
		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (GridSearch == null)
			{
				GridSearch = new Common.XceedGridSearch(gridItems, "NAME");
			}
			GridSearch.DoSearch(e.KeyChar);
    }
    #endregion

    private void menuItemExportFile_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {													

    }
  }
}
