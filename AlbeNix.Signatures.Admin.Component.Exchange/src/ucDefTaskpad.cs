/*
 * A taskpad control that lists the Exchange-type rules in an Xceed grid and lets the user create,
 * edit, rename, enable, disable, duplicate and delete them through buttons, a toolbar and two
 * context menus. UpdateInformation reads the rules through TableRule into grid rows and keeps each
 * IRule in its row's Tag. The other actions read the selected row's Tag, write through a
 * short-lived TableRule, and then either patch that row or reload the grid. Buttons and menu items
 * are enabled or shown from the inherited Permissions and the number of selected rows. The
 * inherited Loading flag blocks re-entry in the New and Edit handlers and turns off rename
 * validation while rows load. Most handlers catch exceptions and show them in frmException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Engine.Exchange;

using QuariTo.AlbeNix.Signatures.Data.Common;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;
using Xceed.UI;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	///<summary>
	/// ucDefTaskpad taskpad class.
	///</summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private Panel panelTop;
		internal Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Hidden source toolbar whose tools UpdateToolbar hands to the host toolbar.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Tool toolNewItem;
		private SeparatorTool toolSep1;
		private Tool toolFolderProperties;
		/// <summary>
		/// The IMAGE column indexes into this list through XceedImageViewer: 0 for an enabled rule
		/// and 1 for a disabled one.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		/// <summary>
		/// SelectionMode is One, so SelectedRows holds at most one row, which is why the handlers
		/// read only SelectedRows[0].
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
		private Column colDesc;
		private ColumnManagerCell cellcolumnManagerRow1column12;
		private DataCell celldataRowTemplate1column12;
		private Column colLastRun;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		private DataCell celldataRowTemplate1column13;
		/// <summary>
		/// Hidden menu bar whose single popup item holds the per-row menu that ShowItemContextMenu
		/// opens at the click point.
		/// </summary>
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private MenuItem contextMenuItemProperties;
		private SeparatorMenuItem contextMenuItemSep1;
		private MenuItem contextMenuItemRename;
		private MenuItem contextMenuItemDelete;
		private SeparatorMenuItem contextMenuItemSep2;
		private MenuItem contextMenuItemRefresh;
		/// <summary>
		/// Hidden menu bar whose items UpdateContextMenu copies into the host's context menu.
		/// </summary>
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private MenuItem contextMenuNewItem;
		private SeparatorMenuItem contextMenuSep1;
		private MenuItem contextMenuFolderProperties;
		private SeparatorTool separatorTool1;
		private Tool toolRefresh;
		private Panel panelLeft2;
		private Panel panelTopLine;
		private Label lblDesc;
		private Panel panel2;
		private Panel panelRight;
		private WinPanel panelButtons;
		private WinButton btnDel;
		private Panel panel3;
		private WinButton btnProperties;
		private Panel panelButtonsSep1;
		private WinButton btnNew;
		private WinPanel panelButtonsTop1;
		private WinPanel winPanel1;
		private NumericViewer numericViewer1;
		private NumericEditor numericEditor1;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
		private TextEditor textEditor3;
		private WinPanel winPanel2;
		private NumericViewer numericViewer2;
		private NumericEditor numericEditor2;
		private TextEditor textEditor4;
		private TextEditor textEditor5;
		private TextEditor textEditor6;
		private MenuItem contextMenuItemEnable;
		private MenuItem contextMenuItemDisable;
		private MenuItem contextMenuItemApply;
		private SeparatorMenuItem contextMenuItemSep3;
		private WinButton btnSettings;
		private MenuItem contextMenuItemDuplicate;

		///<summary>
		/// Initializes class.
		///</summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
		{
			// InitializeComponent must run first because every later line touches designer-created
			// controls; any failure is shown in a dialog instead of being thrown, so the control
			// can be left partly set up.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Runs after FontUtils.UpdateFont so the Properties item takes the control's
				// updated font name, size and style, replacing the bold font the designer gave it.
				contextMenuItemProperties.Font = new Font(this.Font.Name, this.Font.Size, this.Font.Style);
				
				// Load control positions & size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				StatusBarEvent = statusbarEventHandler;

				// Translate strings
				this.lblCaption.Text = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_LBLCAPTION");

				// Add custom XceedGrid viewers
				this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);

				// Translate Xceed Columns
				this.colName.Title = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_COLNAME");
				this.colDesc.Title = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_COLDESC");
				this.colLastRun.Title = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_COLLASTRUN");

				// Translate controls
				this.contextMenuNewItem.Text = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_MENU_NEWITEM");
				this.contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
				this.contextMenuItemDisable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
				this.contextMenuItemApply.Text = ResourceUtils.GetString("ALLFORMS_MENU_APPLYNOW");
				this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				this.btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
				this.btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
				this.btnSettings.Text = ResourceUtils.GetString("BTN_SETTINGS");

				this.toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_TOOLTIP_NEWITEM");
				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
				this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
			}
			catch (Exception ex)
			{
				// Constructor errors do not propagate to the caller; the host still gets the
				// control instance.
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Layout is saved only on an explicit dispose, pairing with LoadControlSize in the
				// constructor under the same assembly.
				if (disposing)
				{
					// Save control positions & size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);


					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Clears the information on the taskpad.
		///</summary>
		public override void ClearInformation()
		{
			try
			{
				// Empties the caption, description and every row, and so drops the IRule objects
				// held in the rows' Tags.
				lblCaption.Text = "";
				lblDesc.Text = "";
				gridItems.DataRows.Clear();
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Updates the security permissions of the taskpad controls.
		///</summary>
		public override void UpdateSecurity()
		{
			try
			{
				// Delete and Edit need both a selected row and the matching permission;
				// gridItems_SelectedRowsChanged repeats these two checks whenever the selection
				// changes.
				btnNew.Enabled = Permissions.Create;
				btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				// The Settings button is hidden whatever the permissions are.
				btnSettings.Visible = false;

				toolNewItem.Visible = Permissions.Create;
				toolSep1.Visible = Permissions.Create;
				toolFolderProperties.Visible = Permissions.Owner;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Updates the toolbar with the items owned by the taskpad.
		///</summary>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				// Adds the same Tool instances to the host toolbar without clearing it first,
				// unlike UpdateContextMenu.
				for (int i = 0; i < smartToolBar1.Items.Count; i++)
					toolbar.Items.Add(smartToolBar1.Items[i]);
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Updates the specified context menu with the items owned by the taskpad.
		///</summary>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// Clearing first keeps repeated calls from stacking copies of items added earlier.
				contextMenu.Items.Clear();
				for (int i = 0; i < contextMenuParent.Items.Count; i++)
					contextMenu.Items.Add(contextMenuParent.Items[i]);
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		///<summary>
		/// Called when the context menu pops up after being right-clicked. Can be used to effectively modify the menu
		/// items before they display.
		///</summary>
		public override void PoppingContextMenu()
		{
			try
			{
				try
				{
					// The separator shows only when the items on both sides of it are visible.
					contextMenuNewItem.Visible = Permissions.Create;
					contextMenuSep1.Visible = Permissions.Create && Permissions.Owner;
					contextMenuFolderProperties.Visible = Permissions.Owner;
				}
				catch (Exception ex)
				{
					frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
					dlg.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Updates taskpad's information
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				this.lblCaption.Text = Folder.Name;
				this.lblDesc.Text = Folder.Description;

				// Loading stays true through the load, so DataCellName_LeavingEdit skips
				// validation and the New and Edit handlers return early.
				Loading = true;

				// Progress counter for the status bar, reset for each load.
				DummyCtr1 = 0;
				
				// Selection is saved before rows are added and restored after the loop, so the
				// same rule stays selected across a refresh.
				SaveAndClearGridSelection(gridItems);
				using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// The cache is flushed before GetRuleByType so the query does not return
					// values cached by an earlier call on the table.
					tblRule.FlushCache();
					List<IRule> arrRule = tblRule.GetRuleByType(RuleTypeEnum.Exchange);
					foreach (IRule rule in arrRule)
					{
						DataRow dataRow = (DataRow) gridItems.DataRows.AddNew();
							// Uses the same 0/1 image values that the Enable and Disable handlers
							// write.
							dataRow.Cells["IMAGE"].Value = rule.Enabled ? 0 : 1;
							dataRow.Cells["NAME"].Value = rule.Name;
							dataRow.Cells["DESC"].Value = rule.Description;
							DateTime dtTest = rule.LastUpdated;
							// A LastUpdated before year 2012 leaves LAST_RUN empty; for example, a
							// default DateTime (year 1) shows a blank cell instead of a date.
							if (dtTest.Year >= 2012)
								dataRow.Cells["LAST_RUN"].Value = rule.LastUpdated;

							// The row's Tag is the only link back to its rule, and every later
							// action casts it to IRule.
							dataRow.Tag = rule;

						dataRow.Visible = false;
						dataRow.EndEdit();

						// The counter is pre-incremented, so the last of N rules reports N of N.
						UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "",
							MathUtils.GetPercentage(++DummyCtr1, arrRule.Count));
					}
				}
				RestoreGridSelection(gridItems);
				// After loading, the status bar shows the row count with progress reset to 0.
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0); 

				// Loading is cleared only after the selection has been restored.
				Loading = false;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		#region Helper Method
		/// <summary>
		/// Opens the per-row menu at pt. When sender is a DataCell (the cells wire their MouseUp
		/// and KeyUp here), that cell's row becomes the only selection and pt is taken as
		/// cell-relative; otherwise pt is taken as grid-relative. In both cases pt is converted
		/// through screen coordinates into this control's client coordinates.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				if (sender is DataCell)
				{
					DataCell DataCell = (DataCell) sender;
					gridItems.SelectedRows.Clear();
					gridItems.SelectedRows.Add(DataCell.ParentRow);
					gridItems.CurrentRow = DataCell.ParentRow;
					pt = DataCell.PointToScreen(pt);
					pt = PointToClient(pt);
				}
				else
				{
					pt = gridItems.PointToScreen(pt);
					pt = PointToClient(pt);
				}
				// Item visibility depends on the selection just made, so these checks must follow
				// the block above.
				contextMenuItemProperties.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;

				// Enable and Disable need exactly one selected row, and the rule's Enabled flag
				// picks which of the two appears.
				contextMenuItemEnable.Visible = gridItems.SelectedRows.Count == 1 && !(((DataRow) gridItems.SelectedRows[0]).Tag as IRule).Enabled;
				contextMenuItemDisable.Visible = gridItems.SelectedRows.Count == 1 && (((DataRow) gridItems.SelectedRows[0]).Tag as IRule).Enabled;
				// Apply appears exactly when Disable does, that is, only for a single enabled
				// rule.
				contextMenuItemApply.Visible = contextMenuItemDisable.Visible;

				contextMenuItemRename.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemDelete.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				// Duplicate is hidden here regardless of selection or permissions.
				contextMenuItemDuplicate.Visible = false;
				contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;

				// hack to make it work
				this.contextMenuBarItems.Parent = this;
				// The hidden bar is moved onto this control, undocked and shrunk to zero size at
				// the origin, and its parent item is hidden, so only the drop-down list becomes
				// visible.
				this.contextMenuBarItems.Dock = DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				// The bar is moved to the converted point only after it has been shrunk, so the
				// drop-down opens where the user clicked.
				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;
				this.contextMenuItemParent.OpenDropDown();
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Context Menu Events
		/// <summary>
		/// Routes to the New button handler, which applies its own Loading and permission checks.
		/// </summary>
		private void contextMenuNewItem_Click(object sender, SmartItemClickEventArgs e)
		{
			btnNew_Click(sender, new System.EventArgs());
		}

		private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Owner is checked again here because the toolbar's folder-properties tool also
				// routes to this handler.
				if (Permissions.Owner)
					Folder.FolderProperties(FindForm(), false);
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			btnProperties_Click(sender, new System.EventArgs());
		}

		private void contextMenuItemRename_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Edit && gridItems.SelectedRows.Count > 0)
				{
					// The grid is created with cell navigation off; turning it on lets the NAME
					// cell enter edit mode. celldataRowTemplate1column11_EditLeft turns it off
					// again, and DataCellName_LeavingEdit validates the new name.
					gridItems.AllowCellNavigation = true;

					DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
					dataRow.Cells["NAME"].ReadOnly = false;
					dataRow.Cells["NAME"].EnterEdit();
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void contextMenuItemDuplicate_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0 && Permissions.Create)
				{
					using (ProgressForm frm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
					{
						DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
						IRule rule = (IRule) dataRow.Tag;

						// The candidate name lags the check by one step. At i=0 the base duplicate
						// name is tested; if it is taken, the alternate name with 0 becomes the
						// candidate. At i=1 that candidate is tested; if it is free, the loop
						// breaks. If none is free within Int16.MaxValue (32767) passes, the last
						// candidate is used. Uniqueness is tested only against the grid's NAME
						// values.
						string strDupName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", rule.Name);
						for (int i = 0; i < Int16.MaxValue; i++)
						{
							if (!XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(strDupName))
								break;
							strDupName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", rule.Name, i.ToString());
						}

						using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							IRule iNewRule = tblRule.AddRule(Installation.User, Folder, strDupName, rule.Description,
								rule.Type, false, rule.HasUserExclude, rule.NewTemplate, rule.ReplyTemplate, rule.UpdateSettings);

							// When the add fails, the progress form is hidden before the error box
							// and the method returns without reloading the grid.
							if (iNewRule == null)
							{
								frm.Hide();
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}

							using (TableRuleUser tblRuleUser = new TableRuleUser(tblRule))
							{
								// Every user entry of the source rule is copied field by field
								// onto the new rule.
								foreach (IRuleUser iOldUser in tblRuleUser.RuleUsers(rule))
								{
									tblRuleUser.AddRuleUser(Installation.User, iNewRule, iOldUser.Type, iOldUser.Scope, iOldUser.Name,
										iOldUser.Guid, iOldUser.EmailAddress, iOldUser.AccountName, iOldUser.PathType,
										iOldUser.Credentials, iOldUser.Path, iOldUser.Filter, iOldUser.PathScope, iOldUser.Options);
								}
							}
						}
					}

					// The reload runs after the ProgressForm has been disposed, so the new rule
					// appears as a fresh row.
					this.UpdateInformation();
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		
		private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e)
		{
			btnDel_Click(sender, new System.EventArgs());
		}

		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				UpdateInformation();
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		
		private void contextMenuItemEnable_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Edit && gridItems.SelectedRows.Count == 1)
				{
					using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
						IRule rule = (IRule) dataRow.Tag;
						// The rule in the Tag is changed in memory, written through UpdateRule,
						// and then the row's icon is switched to 0 inside BeginEdit/EndEdit.
						rule.Enabled = true;
						tblRule.UpdateRule(Installation.User, rule);
						dataRow.BeginEdit();
						dataRow.Cells["IMAGE"].Value = 0;
						dataRow.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		
		private void contextMenuItemDisable_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Edit && gridItems.SelectedRows.Count == 1)
				{
					using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
						IRule rule = (IRule) dataRow.Tag;
						// Mirrors the Enable handler: Enabled becomes false and the icon index
						// becomes 1.
						rule.Enabled = false;
						tblRule.UpdateRule(Installation.User, rule);
						dataRow.BeginEdit();
						dataRow.Cells["IMAGE"].Value = 1;
						dataRow.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		
		private void contextMenuItemApply_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (Permissions.Edit && gridItems.SelectedRows.Count == 1)
				{
					using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
						IRule rule = (IRule) dataRow.Tag;
						// Writes the selected rule back unchanged through UpdateRule; no field is
						// modified first.
						tblRule.UpdateRule(Installation.User, rule);
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Taskpad Events
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				// Keeps Delete and Edit in step with the selection, using the same rule as
				// UpdateSecurity.
				btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
				btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// The Apps (context-menu) key opens the row menu. The grid's Left/Top is passed as
				// the point, and ShowItemContextMenu converts it relative to whichever sender
				// raised the event.
				if (e != null && e.KeyCode == Keys.Apps)
					ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Only a right-button release opens the menu, using the mouse position relative to
				// the sender, which is either the grid or a cell.
				if (e != null && e.Button == MouseButtons.Right)
					ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
		{
			try
			{
				// During a load, edits are not validated or written.
				if (!Loading)
				{
					DataCell dataCell = (DataCell) sender;

					// An unchanged value cancels without writing anything.
					if (e.NewValue == dataCell.Value)
					{
						e.Cancel = true;
						return;
					}

					// A name that is empty after trimming is rejected with an error box.
					if (e.NewValue.ToString().Trim().Length == 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
					// Length is measured on the untrimmed value, so 100 characters including
					// spaces pass and 101 are rejected.
					if (e.NewValue.ToString().Length > 100)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						IRule rule = (IRule) dataCell.ParentRow.Tag;
						// RuleExists receives the folder id, the new name and the rule being
						// renamed; a match rejects the rename.
						if (tblRule.RuleExists(Folder.Id, e.NewValue.ToString(), rule))
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}

						rule.Name = e.NewValue.ToString();

						if (!tblRule.UpdateRule(Installation.User, rule))
						{
							// The error text uses the NAME cell's current value, which is still
							// the old name because the edit has not been committed.
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataCell.ParentRow.Cells["NAME"].Value.ToString()),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}
						dataCell.ParentRow.Tag = rule;
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Toolbar and Button Events
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Returns at once while a load or another wizard/dialog from this control is in
				// progress, which prevents re-entry from a double click.
				if (Loading)
					return;
				Loading = true;

				// UpdateInformation clears Loading itself when it runs, so the assignment below
				// matters when the wizard returns false.
				if (Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_CAPTION"), "", "", false))
					UpdateInformation();

				Loading = false;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Loading)
					return;

				// Delete does not set Loading; it removes only the selected row rather than
				// reloading the grid.
				if (gridItems.SelectedRows.Count > 0 && Permissions.Delete)
				{
					DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
					IRule rule = (IRule) dataRow.Tag;

					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_TASKPAD_DELETE_CONFIRM", rule.Name),
						ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using (TableRule tblRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							using (TableRuleUser tblRuleUser = new TableRuleUser(tblRule))
							{
								// The rule's user entries are deleted before the rule itself.
								tblRuleUser.DeleteAllRuleUsers(rule);
							}

							tblRule.DeleteRule(rule);

							// Only the local row is removed, and the status bar count is
							// recomputed from the remaining rows.
							dataRow.Remove();

							UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}

		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Loading)
					return;
				Loading = true;

				// Also reached by double-clicking any data cell, since every cell's DoubleClick is
				// wired to this handler.
				if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
				{
					DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
					// The property pages come from the rule's Type, and the dialog title includes
					// the row's NAME; a true result reloads the grid.
					if (Folder.ItemProperties(this.FindForm(), Folder.Component.GetPropertyPages((dataRow.Tag as IRule).Type),
						(IRule) dataRow.Tag, ResourceUtils.GetString("PP4_EXCHANGE_PROPERTIES_CAPTION", dataRow.Cells["NAME"].Value.ToString()),
						ResourceUtils.GetString("PP4_EXCHANGE_PROPERTIES_LBLTITLE"),
						ResourceUtils.GetString("PP4_EXCHANGE_PROPERTIES_LBLTITLEDESC"), "",
						"",
						false))
					{
						UpdateInformation();
					}
					// The hosting form is brought back to the front after the dialog closes.
					FindForm().BringToFront();
				}
				
				Loading = false;
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex, Installation.AlbeNixComputer);
				dlg.ShowDialog();
			}
		}
		#endregion

		#region Not Used

		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{

		}


		private void menuHelp_Click(object sender, EventArgs e)
		{

		}

		private void menuItemHelp_Click(object sender, EventArgs e)
		{

		}

		#endregion

		private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
		{
			// When the NAME cell's edit ends, cell navigation is turned off again, restoring the
			// row-only navigation set up in the designer.
			gridItems.AllowCellNavigation = false;
		}

		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The search helper is created on the first key press and bound to the NAME column;
			// each typed character is then passed to DoSearch.
			if (GridSearch == null)
				GridSearch = new XceedGridSearch(gridItems, "NAME");
			GridSearch.DoSearch(e.KeyChar);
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
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colLastRun = new Xceed.Grid.Column();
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
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.btnSettings = new Xceed.Editors.WinButton();
            this.contextMenuItemEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemEnable");
            this.contextMenuItemDisable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDisable");
            this.contextMenuItemApply = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemApply");
            this.contextMenuItemSep3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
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
            this.lblCaption.Text = "PP30_TEMPLATES_TASKLIST_LBLCAPTION";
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
            this.separatorTool1,
            this.toolNewItem,
            this.toolSep1,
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
            // separatorTool1
            // 
            this.separatorTool1.Name = "separatorTool1";
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Name = "toolNewItem";
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Name = "toolSep1";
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
            this.gridItems.Columns.Add(this.colLastRun);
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
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(620, 213);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 57;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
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
            // colLastRun
            // 
            this.colLastRun.FormatSpecifier = "F";
            this.colLastRun.SortDirection = Xceed.Grid.SortDirection.None;
            this.colLastRun.VisibleIndex = 3;
            this.colLastRun.Width = 200;
            this.colLastRun.Initialize("LAST_RUN", typeof(DateTime));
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
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.Initialize("LAST_RUN");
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
            this.cellcolumnManagerRow1column13.Initialize("LAST_RUN");
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBarItems.TabIndex = 61;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
            this.contextMenuItemEnable,
            this.contextMenuItemDisable,
            this.contextMenuItemApply,
            this.contextMenuItemSep3,
            this.contextMenuItemRename,
            this.contextMenuItemDuplicate,
            this.contextMenuItemDelete,
            this.contextMenuItemSep2,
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
            // contextMenuItemDuplicate
            // 
            this.contextMenuItemDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDuplicate.Image")));
            this.contextMenuItemDuplicate.Name = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Text = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDuplicate_Click);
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
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBar.TabIndex = 62;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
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
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 306);
            this.panelLeft2.TabIndex = 67;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 114);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(632, 52);
            this.panelTopLine.TabIndex = 68;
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
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 420);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(648, 8);
            this.panel2.TabIndex = 69;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(640, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 306);
            this.panelRight.TabIndex = 70;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnSettings);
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
            this.panelButtons.TabIndex = 100;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.panelButtons);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(8, 166);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel1.Size = new System.Drawing.Size(632, 254);
            this.winPanel1.TabIndex = 101;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel2.Controls.Add(this.gridItems);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 5);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(622, 215);
            this.winPanel2.TabIndex = 101;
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
            // numericEditor2
            // 
            this.numericEditor2.TemplateControl.AllowDropDown = false;
            this.numericEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor2.TemplateControl.Controls.Add(this.numericEditor2.TemplateControl.TextBoxArea);
            this.numericEditor2.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor2.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor2.TemplateControl.Name = "";
            this.numericEditor2.TemplateControl.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor4
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor5
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor6
            // 
            this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
            this.textEditor6.TemplateControl.DropDownButton = null;
            this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor6.TemplateControl.Name = "";
            this.textEditor6.TemplateControl.TabIndex = 0;
            this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // btnSettings
            // 
            this.btnSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSettings.Location = new System.Drawing.Point(522, 4);
            this.btnSettings.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(100, 25);
            this.btnSettings.TabIndex = 7;
            this.btnSettings.Text = "SETTINGS";
            // 
            // contextMenuItemEnable
            // 
            this.contextMenuItemEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemEnable.Image")));
            this.contextMenuItemEnable.Name = "contextMenuItemEnable";
            this.contextMenuItemEnable.Text = "contextMenuItemEnable";
            this.contextMenuItemEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemEnable_Click);
            // 
            // contextMenuItemDisable
            // 
            this.contextMenuItemDisable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDisable.Image")));
            this.contextMenuItemDisable.Name = "contextMenuItemDisable";
            this.contextMenuItemDisable.Text = "contextMenuItemDisable";
            this.contextMenuItemDisable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDisable_Click);
            // 
            // contextMenuItemApply
            // 
            this.contextMenuItemApply.Image = global::QuariTo.AlbeNix.Signatures.Admin.Component.Properties.Resources.Email_4_Refresh;
            this.contextMenuItemApply.Name = "contextMenuItemApply";
            this.contextMenuItemApply.Text = "contextMenuItemApply";
            this.contextMenuItemApply.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemApply_Click);
            // 
            // contextMenuItemSep3
            // 
            this.contextMenuItemSep3.Name = "contextMenuItemSep3";
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(648, 428);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
