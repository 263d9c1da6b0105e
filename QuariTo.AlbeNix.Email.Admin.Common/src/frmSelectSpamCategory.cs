/*
 * Shows a modal dialog that lists the anti-spam generic actions from the configuration store and
 * hands the one the user picks to the caller through SelectedAction. The constructor finds the
 * anti-spam component and keeps its ParentFolder. That folder's permissions decide the New button
 * and the context menu items, and its wizard and property pages back New and Properties. FillList
 * rebuilds the grid from a TableGenericAction query and stores each IGenericAction in its row Tag,
 * and every later action reads the item back from the selected row. The constructor adds no rows,
 * so FillList must run before the list shows anything. The _loading flag is shared by FillList,
 * the rename check and delete, and marks a rebuild in progress.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Resources;

using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// The dialog ends with OK only through btnOK_Click or a double-click on a row. Cancel comes
	/// from btnCancel's DialogResult, which is also the form's CancelButton.
	/// </summary>
	public class frmSelectSpamCategory : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colDesc;
		private System.Windows.Forms.Panel panelItems;
		private System.Windows.Forms.Splitter splitter1;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblItems;
		private Xceed.Editors.WinButton btnNew;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Editors.WinButton btnCancel;
		private Xceed.Editors.WinButton btnHelp;
		private Xceed.Editors.WinPanel panelButtonsTop1;
		private System.Windows.Forms.Panel panelButtonsTop2;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private Xceed.Editors.WinPanel winPanel3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
        private System.Windows.Forms.Label lblTitleDesc;
        private System.Windows.Forms.Label lblTitle;
        private ToolTip toolTip;

		/// <summary>
		/// Kept from the constructor. It supplies the component lookup, the configuration pipe that
		/// every TableGenericAction here is opened on, and the user passed to UpdateGenericAction.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// Every permission check, the New wizard and the Properties dialog go through this folder,
		/// so FillList and the menu handlers depend on the constructor having set it.
		/// </summary>
		private IAlbeNixEmailFolder _folder;
		private XceedGridSearch _gridSearch;
		/// <summary>
		/// This column shows the primary action description, which FillList works out per row with
		/// a TableMonitoringFolder.
		/// </summary>
		private Xceed.Grid.Column colPriAct;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private PictureBox pictureBox1;
        /// <summary>
        /// The image list is filled from the form resources. FillList points every row at index 0.
        /// </summary>
        private ImageList imagelistItems;
        /// <summary>
        /// True only while FillList runs. The finally block in FillList resets it.
        /// </summary>
        private bool _loading;
		
		public frmSelectSpamCategory(IAlbeNixEmailInstallation installation)
		{
			try
			{
      			// InitializeComponent must run first because every line after it writes to
      			// controls that it creates. The font and the saved size are applied once those
      			// controls exist. LoadControlSize matches the size that Dispose stores through
      			// SaveControlSize for the same assembly.
      			InitializeComponent();
				FontUtils.UpdateFont(this);			
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_installation = installation;

				// The component is looked up by its DLL name. Its ParentFolder supplies the
				// permissions, the wizard and the property pages used throughout the dialog.
				IAlbeNixEmailComponent component = _installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.dll");
				// A missing component is thrown here, so it lands in the catch below and _folder
				// stays null.
				if(component == null)
				{
					throw new System.Exception("Anti-Spam component not loaded.");
				}

				_folder = component.ParentFolder;

				// The search helper is created lazily on the first key press in the grid.
				_gridSearch = null;
				_loading = false;

				//Translate form
				this.Text = 
					ResourceUtils.GetString("FRM_SELECTCATEGORY_CAPTION");
				// Each label and title is replaced at run time with a resource string, so the
				// placeholder texts set in the designer never show.
				lblTitle.Text = 
					ResourceUtils.GetString("FRM_SELECTCATEGORY_TITLE");
				lblTitleDesc.Text = 
					ResourceUtils.GetString("FRM_SELECTCATEGORY_TITLEDESC");
				lblItems.Text = 
					ResourceUtils.GetString("FRM_SELECTCATEGORY_LBLITEMS");

				//Item grid columns
				colImage.CellViewer = new XceedImageViewer(imagelistItems);

				// The grid sorts ascending on colName, so rows appear in name order whatever order
				// the query returns them in.
				colName.Title = 
					ResourceUtils.GetString("FRM_SELECTCATEGORY_COLNAME");
				colDesc.Title =
					ResourceUtils.GetString("FRM_SELECTCATEGORY_COLDESC");
				colPriAct.Title =
					ResourceUtils.GetString("FRM_SELECTCATEGORY_COLPRIACT");
				
				//Item context menu
				contextMenuItemProperties.Text =
					ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemRename.Text =
					ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text =
					ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemRefresh.Text =
					ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				//Form buttons
				btnOK.Text = 
					ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = 
					ResourceUtils.GetString("BTN_CANCEL");
				btnHelp.Text = 
					ResourceUtils.GetString("BTN_HELP");

				// btnNew gets both a caption and a tooltip from the resources. Its image comes
				// from the form resources.
				btnNew.Text = 
					ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNew, ResourceUtils.GetString("FRM_SELECTCATEGORY_TOOLTIP_NEWITEM"));
			}
			catch(Exception ex)
			{
				// Errors are shown here and not rethrown, so the caller may get a form whose
				// folder field was never set.
				frmException frm = new frmException(ex);
				// ShowDialog blocks until the user closes the error form. Construction then
				// returns normally.
				frm.ShowDialog();
			}
		}


		/// <summary>
		/// Runs for both disposing values. Only the true path saves the layout and disposes
		/// components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
                    // The size is saved first, while the form still exists, before the components
                    // are disposed.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				// base.Dispose runs for both values of disposing. An exception raised before it,
				// for example by SaveControlSize, skips it and goes to the error dialog.
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		
		
		/// <summary>
		/// Returns the action of the first selected row, or null when there is no selection.
		/// SelectionMode is One, so at most one row is selected.
		/// </summary>
		public IGenericAction SelectedAction
		{
			// This reads the Tag that FillList set. After a rename, the Tag holds the same item
			// with its new name.
			get
			{
				if(gridItems.SelectedRows.Count > 0)
				{
					// The cast assumes every selected row came from FillList. The grid's only rows
					// are the ones FillList adds.
					return (IGenericAction)((Xceed.Grid.DataRow)gridItems.SelectedRows[0]).Tag;
				}

				return null;
			}
		}


		/// <summary>
		/// Passing the current item keeps it selected after a reload. Passing null leaves nothing
		/// selected. The callers here pass null after New and Refresh, and the edited item after
		/// Properties.
		/// </summary>
		public void FillList(IGenericAction selectAction)
		{
		    try
            {
                // Set while rows are rebuilt so that the rename handler ignores edits raised by
                // the grid during loading and delete is refused. The finally block clears it even
                // when loading fails.
                this._loading = true;
                
                // This stays null unless a loaded action has the same Id as selectAction.
                Xceed.Grid.DataRow dataRowToSelect = null;

                // Rows are cleared before the permission check, so a user without View rights
                // never sees items from an earlier fill.
                gridItems.DataRows.Clear();

                // New needs both View and Create rights. Create alone is not enough because the
                // list could not be shown.
                btnNew.Enabled = _folder.Permissions.View && _folder.Permissions.Create;

                // Without View rights the grid is disabled and painted with the Window color, so
                // it shows as an empty, inactive area.
                if(!_folder.Permissions.View)
                {
                    gridItems.DataRows.Clear();
                    gridItems.BackColor = Color.FromKnownColor(KnownColor.Window);
                    gridItems.Enabled = false;
                }
                else
                {
                    // ResetBackColor brings back the grid's default color, which the View-denied
                    // branch may have overwritten on an earlier fill.
                    gridItems.ResetBackColor();
                    gridItems.Enabled = true;
	            
                    //Retrieve a list of items
                    using(TableGenericAction tableGenericAction = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    using(TableMonitoringFolder tableMonitoringFolder = new TableMonitoringFolder(tableGenericAction))
                    {
                        // Everything between BeginInit and the EndInit after the using blocks is
                        // one batch. An exception in the loop skips EndInit and goes straight to
                        // the catch.
                        gridItems.BeginInit();

		                // The query asks only for Anti_Spam actions, so other action types never
		                // appear in this dialog.
		                foreach ( IGenericAction genericAction in tableGenericAction.GetGenericActionByType(GenericActionTypeEnum.Anti_Spam) )
		                {
                            // AddNew starts an editable row, which EndEdit below commits after its
                            // cells are set.
                            Xceed.Grid.DataRow newRow = gridItems.DataRows.AddNew();
                            // Every row uses image index 0 of imagelistItems, shown through the
                            // XceedImageViewer set up in the constructor.
                            newRow.Cells["IMAGE"].Value = 0;
                            newRow.Cells["NAME"].Value = genericAction.Name;
                            newRow.Cells["DESC"].Value = genericAction.Description; 
                            // The primary action text is worked out per row against the monitoring
                            // folder table. That table is opened on the same TableGenericAction.
                            newRow.Cells["PRI_ACT"].Value = genericAction.PrimaryActionDescription(tableMonitoringFolder);
                            // The row Tag holds the IGenericAction. SelectedAction, rename,
                            // properties and delete all read the item back from here.
                            newRow.Tag = genericAction;
                            // Once EndEdit commits the row, the grid applies the NAME sort to it.
                            newRow.EndEdit();

			                // Matched by record Id, not by reference, because every fill loads
			                // fresh objects. The passed-in action comes from an earlier load.
			                if(selectAction != null &&
                                selectAction.Id == genericAction.Id)
                            {
				                dataRowToSelect = newRow;
            		        }
                        }
                    }

                    // Ends the batch update begun before the loop, so the grid handles all new
                    // rows in one go.
                    gridItems.EndInit();
                    //Fix the horizontal scroll being shown
                    gridItems.Width++;

                    // When selectAction is null or no longer exists, nothing is selected, and OK
                    // stays disabled until the user picks a row.
                    if(dataRowToSelect != null)
                    {
                        // The selection is replaced, not added to, which keeps to the grid's
                        // single-row SelectionMode.
                        gridItems.SelectedRows.Clear();
                        // Adding the row raises SelectedRowsChanged, which enables OK.
                        gridItems.SelectedRows.Add(dataRowToSelect);
                    }
	            }
            }
            catch (Exception ex)
            {
                // Errors go to the error dialog and are not rethrown, so callers such as the
                // Properties handler carry on after a failed reload.
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
	        finally
            {
                // _loading is reset on every exit path, so a failed fill does not leave delete
                // blocked.
                this._loading = false;
            }
        }


        /// <summary>
        /// The sender is a DataCell when the event comes from a row cell, and the grid itself
        /// otherwise. pt is relative to that sender.
        /// </summary>
        private void ShowItemContextMenu(Object sender, Point pt)
		{
			try
			{
				// A right-click on a cell first selects that row, so the menu items act on the row
				// under the pointer.
				if(sender is Xceed.Grid.DataCell)
				{
					Xceed.Grid.DataCell senderDataCell = (Xceed.Grid.DataCell)sender;

					//Select the appropriate row
					gridItems.SelectedRows.Clear();
					gridItems.SelectedRows.Add(senderDataCell.ParentRow);
					gridItems.CurrentRow = senderDataCell.ParentRow;
										
					// The point is relative to the cell. It is turned into form client coordinates
					// because the menu bar is now a child of the form.
					pt = senderDataCell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					// This branch runs when the event comes from the grid, so pt is converted from
					// grid coordinates.
					pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Edit rights govern both Properties and Rename. Delete rights govern Delete and
				// the separator before it. Refresh is always shown.
				contextMenuItemProperties.Visible = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
				contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
				contextMenuItemRename.Visible = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
				// With no row selected, only Refresh stays visible, because every other item needs
				// Count > 0.
				contextMenuItemDelete.Visible = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Delete;
				contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Delete;
				
				// The hidden menu bar is moved onto the form, undocked and shrunk to zero size,
				// and its parent item is hidden. Only the dropdown is then visible, opened at the
				// given point.
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				contextMenuItemParent.Visible = false;

				// Left and Top are set after the bar is shrunk to zero size, so the dropdown opens
				// at the pointer and not at the bar's designer location.
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}


		/// <summary>
		/// This fires for selections made in code as well as by the user, so FillList's reselection
		/// also enables OK.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// OK is enabled only while a row is selected. The designer starts it disabled.
				btnOK.Enabled = (gridItems.SelectedRows.Count > 0);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		
		/// <summary>
		/// Wired to the IMAGE, NAME and DESC cells. The PRI_ACT cell has no event handlers.
		/// </summary>
		private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// A double-click with no selected row does nothing. Otherwise it works like
				// pressing OK.
				if(gridItems.SelectedRows.Count > 0)
				{
					// Setting DialogResult closes a modal form. The caller then reads
					// SelectedAction.
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The wizard gets a caption, an empty string, the Anti_Spam type name and false. A
				// true result is what triggers the reload.
				if(_folder.NewItemWizard(
					ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_CAPTION"),
					"",
					GenericActionTypeEnum.Anti_Spam.ToString(),
					false))
				{
					// Null is passed, so no row is reselected after the wizard adds an item.
					FillList(null);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		
		/// <summary>
		/// One search object is kept for the form's lifetime, so it can keep state from one key
		/// press to the next.
		/// </summary>
		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Created on the first key press and kept for later presses. It searches the NAME
			// column.
			if(_gridSearch == null)
			{
				_gridSearch = new XceedGridSearch(gridItems, "NAME");
			}

			// Each typed character is handed to DoSearch, which looks in the NAME column.
			_gridSearch.DoSearch(e.KeyChar);
		}

		
		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Apps is the keyboard's context-menu key. Other keys are ignored.
				if(e.KeyCode == Keys.Apps)
				{
					// The grid's Left and Top are passed as the point. ShowItemContextMenu treats
					// them as relative to the sender.
					ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}


		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Only the right button opens the menu. A left click simply selects the row as
				// usual.
				if(e.Button == MouseButtons.Right)
				{
					ShowItemContextMenu(sender, new Point(e.X, e.Y));
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}


		/// <summary>
		/// Checks run in a fixed order: unchanged name, blank name, too long, duplicate name, then
		/// the database update. The first check that fails cancels the edit and the rest are
		/// skipped.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				// Validation is skipped while FillList is populating rows.
				if (!_loading)
				{
					// Cell navigation is turned off again once editing ends. Rename turns it on
					// only for the edit.
					gridItems.AllowCellNavigation = false;

					Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;

					//You are not allowed to rename something to the same name
					if(e.NewValue == cell.Value)
					{
						e.Cancel = true;
						return;
					}

					//You are not allowed to rename something to an empty name
					if(e.NewValue.ToString().Trim().Length == 0)
					{
                        System.Windows.Forms.MessageBox.Show(this, ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					//You are not allowed to rename something to a name of more than 100 characters
					if(e.NewValue.ToString().Length > 100)
					{
                        System.Windows.Forms.MessageBox.Show(this, ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					//You are not allowed to rename something to a name that already exists
					using(TableGenericAction tableGenericAction = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The item comes from the row Tag that FillList stored. Its Folder.Id
						// scopes the duplicate check.
						IGenericAction dataItem = (IGenericAction)cell.ParentRow.Tag;

						// The check uses the item's folder id and the new name, and the item being
						// renamed is passed along with them.
						if(tableGenericAction.GenericActionExists(dataItem.Folder.Id, e.NewValue.ToString(), dataItem))
						{
                            System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

							e.Cancel = true;
							return;
						}


						// The new name is written to the item before the update call, which stores
						// the untrimmed text.
						dataItem.Name = e.NewValue.ToString();
						
						// A false result is reported as "item not found". The cell still shows the
						// old name because the edit is cancelled.
						if(!tableGenericAction.UpdateGenericAction(_installation.User, dataItem))
						{
                            System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()),
                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

							e.Cancel = true;
							return;
						}

						//Update the tag otherwise the object is in an invalid state and cannot be deleted anymore
						cell.ParentRow.Tag = dataItem;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// This handler clears cell navigation without checking _loading, unlike
		/// DataCellName_LeavingEdit.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			gridItems.AllowCellNavigation = false;
		}


		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if(gridItems.SelectedRows.Count > 0)
				{
					// The item is read before the dialog opens, so FillList can find its row again
					// by Id afterwards.
					IGenericAction dataItem = (IGenericAction)((Xceed.Grid.DataRow)gridItems.SelectedRows[0]).Tag;

					// The property pages for the Anti_Spam type come from the folder's component.
					// The caption is built from the row's current NAME. FillList runs only on a
					// true result.
					if(_folder.ItemProperties(
						this.FindForm(),
						_folder.Component.GetPropertyPages(GenericActionTypeEnum.Anti_Spam),
						((Xceed.Grid.DataRow)gridItems.SelectedRows[0]).Tag,
						ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_CAPTION", ((Xceed.Grid.DataRow)gridItems.SelectedRows[0]).Cells["NAME"].Value.ToString()),
						ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLE"),
						ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLEDESC"),
						"", "", false))
					{
						// The edited item is passed so its row is selected again after the reload.
						FillList(dataItem);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}


		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if(gridItems.SelectedRows.Count > 0)
				{
					// The grid is ReadOnly and does not allow cell navigation by default. Both are
					// opened only for this NAME cell so it can enter edit mode.
					gridItems.AllowCellNavigation = true;

					// This is the single selected row under SelectionMode One.
					Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
					dataRow.Cells["NAME"].ReadOnly = false;
					// EnterEdit starts editing the name in place. When the edit ends,
					// DataCellName_LeavingEdit checks the new name and saves it.
					dataRow.Cells["NAME"].EnterEdit();
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Delete is refused while the list is being rebuilt.
				if(this._loading)
                {
                    // Handlers that run while a fill is in progress must check this flag, because
                    // the grid raises events during loading.
                    return;
                }

			    if(gridItems.SelectedRows.Count > 0)
				{
					// The item comes from the row Tag, so the confirmation and the delete both use
					// the stored object.
					Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
					IGenericAction dataItem = (IGenericAction)dataRow.Tag;

					// Nothing is deleted unless the user answers Yes. The item's name is inserted
					// into the confirmation text.
					if(System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_DELETE_CONFIRM", dataItem.Name),
                        ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using(TableGenericAction tableGenericAction = new TableGenericAction(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The row is removed only after the delete call returns. An exception
							// leaves the row in the grid.
							tableGenericAction.DeleteGenericAction(dataItem);
							dataRow.Remove();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Refresh passes null, so the reloaded list has no selected row.
				FillList(null);
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}



		/// <summary>
		/// OK is also the form's AcceptButton, which is why the selection check sits here as well
		/// as in btnOK.Enabled.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Enter triggers AcceptButton even when nothing is selected, so the dialog only closes
			// with a row selected.
			if(gridItems.SelectedRows.Count == 0)
            {
                return;
            }

	        // DialogResult OK tells the caller to read SelectedAction.
	        DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}


		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for this dialog by its page name. It is the only handler here
			// without a try block.
			HelpUtils.ShowHelp(this, "SelectSpamCategory.htm");
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectSpamCategory));
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelItems = new System.Windows.Forms.Panel();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colPriAct = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.lblItems = new System.Windows.Forms.Label();
            this.btnNew = new Xceed.Editors.WinButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelClient.SuspendLayout();
            this.panelItems.SuspendLayout();
            this.winPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.winPanel2.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelItems);
            this.panelClient.Controls.Add(this.splitter1);
            this.panelClient.Controls.Add(this.panelSep1);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 64);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(628, 322);
            this.panelClient.TabIndex = 3;
            // 
            // panelItems
            // 
            this.panelItems.Controls.Add(this.winPanel3);
            this.panelItems.Controls.Add(this.winPanel2);
            this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItems.Location = new System.Drawing.Point(14, 10);
            this.panelItems.Name = "panelItems";
            this.panelItems.Size = new System.Drawing.Size(604, 277);
            this.panelItems.TabIndex = 1;
            // 
            // winPanel3
            // 
            this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Sunken;
            this.winPanel3.Controls.Add(this.gridItems);
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel3.Location = new System.Drawing.Point(0, 20);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(604, 257);
            this.winPanel3.TabIndex = 104;
            this.winPanel3.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colPriAct);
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
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(602, 255);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.SynchronizeDetailGrids = false;
            this.gridItems.TabIndex = 9;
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
            this.colDesc.VisibleIndex = 2;
            this.colDesc.Width = 200;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // colPriAct
            // 
            this.colPriAct.VisibleIndex = 3;
            this.colPriAct.Width = 200;
            this.colPriAct.Initialize("PRI_ACT", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.Initialize("PRI_ACT");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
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
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("PRI_ACT");
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.lblItems);
            this.winPanel2.Controls.Add(this.btnNew);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel2.Location = new System.Drawing.Point(0, 0);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(604, 20);
            this.winPanel2.TabIndex = 17;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // lblItems
            // 
            this.lblItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblItems.Location = new System.Drawing.Point(0, 0);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(524, 20);
            this.lblItems.TabIndex = 11;
            this.lblItems.Text = "items:";
            this.lblItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.Location = new System.Drawing.Point(524, 0);
            this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 20);
            this.btnNew.TabIndex = 1;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(10, 10);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 277);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSep1.Location = new System.Drawing.Point(10, 287);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(608, 6);
            this.panelSep1.TabIndex = 8;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnHelp);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Controls.Add(this.panelButtonsTop2);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(10, 293);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(608, 29);
            this.panelButtons.TabIndex = 105;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(420, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(512, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(516, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "BTN_CANCEL";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHelp.Location = new System.Drawing.Point(0, 5);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(92, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "BTN_HELP";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(608, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(608, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(628, 40);
            this.panelCaption.TabIndex = 4;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(596, 16);
            this.lblTitleDesc.TabIndex = 16;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(596, 20);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(32, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(596, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(32, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(596, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 40);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(628, 24);
            this.contextMenuBarItems.TabIndex = 106;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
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
            // numericEditor1.TemplateControl
            // 
            this.numericEditor1.TemplateControl.AllowDropDown = false;
            this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
            this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 0x6e);
            this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor1.TemplateControl
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2.TemplateControl
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor3.TemplateControl
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // frmSelectSpamCategory
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(628, 401);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmSelectSpamCategory";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_COMPUTERPAD_FRM_ADDUSER_CAPTION";
            this.panelClient.ResumeLayout(false);
            this.panelItems.ResumeLayout(false);
            this.winPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.winPanel2.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
