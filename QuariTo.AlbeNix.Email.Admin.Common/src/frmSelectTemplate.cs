/*
 * Lets the user pick one template of a single TemplateTypeEnum kind, browsing the folders of the
 * templates component in a tree on the left and that folder's templates in a grid on the right.
 * The caller constructs the form, then calls FillList to build the tree, optionally preselecting a
 * folder or template, and reads SelectedTemplate once the dialog closes with OK. Selecting a tree
 * node reloads the grid through FillItemList, which reads templates from a TableTemplate and keeps
 * only rows whose type equals the type given to the constructor. A right-click or the context-menu
 * key on the grid opens a menu whose entries depend on the folder's permissions and that rename,
 * duplicate, move, delete or edit the selected template. The _loading flag is raised while the
 * grid is being refilled, so edit and menu handlers can ignore events fired during that work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Xceed.Utils.Collections;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Data.Common;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public partial class frmSelectTemplate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Controls and grid parts that InitializeComponent in the designer part creates, lays out
		/// and wires to the handlers below.
		/// </summary>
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
		private System.Windows.Forms.Panel panelFolders;
		private System.Windows.Forms.Panel panelItems;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imagelistFolder;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colType;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		private DataCell celldataRowTemplate1column13;
		private SmartTreeView treeviewItems;
		private WinPanel winPanel1;
		private Label lblFolder;
		private WinButton btnNewFolder;
		private WinPanel winPanel2;
		private Label lblItems;
		private WinButton btnNew;
		private WinPanel panelButtons;
		private WinButton btnOK;
		private Panel panelButtonsSep1;
		private WinButton btnCancel;
		private WinButton btnHelp;
		private WinPanel panelButtonsTop1;
		private Panel panelButtonsTop2;
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private MenuItem contextMenuItemProperties;
		private SeparatorMenuItem contextMenuItemSep1;
		private MenuItem contextMenuItemRename;
		private MenuItem contextMenuItemDuplicate;
		private MenuItem contextMenuItemMove;
		private MenuItem contextMenuItemDelete;
		private SeparatorMenuItem contextMenuItemSep2;
		private MenuItem contextMenuItemRefresh;
		private WinPanel winPanel3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private System.Windows.Forms.Label lblTitleDesc;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ImageList imagelistItems;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Source of the templates component in FillList and of the configuration pipe and user for
		/// every TableTemplate opened in this form.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// Only templates of this type are listed, offered to the new-item wizard and given
		/// property pages.
		/// </summary>
		private TemplateTypeEnum _type;

		/// <summary>
		/// Builds the controls, restores the saved size and replaces the placeholder captions with
		/// localized strings; the lists stay empty until FillList is called.
		/// </summary>
		public frmSelectTemplate(IAlbeNixEmailInstallation installation, TemplateTypeEnum type)
		{
			// Any failure here is shown in frmException and not rethrown, so the caller still gets
			// a form object.
			try
			{
				InitializeComponent();

				// Set font
				Resources.FontUtils.UpdateFont(this);

				// Restores the size saved by SaveControlSize in Dispose, so the dialog reopens at
				// the size the user last left it.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_installation = installation;
				_type = type;
				// No search helper yet; gridItems_KeyPress creates it on the first keystroke.
				_gridSearch = null;
				_loading = false;

				// Language
				Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_TITLE");
				lblTitleDesc.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_TITLEDESC");
				lblFolder.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_LBLFOLDERS");
				lblItems.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_LBLITEMS");

				// The IMAGE column holds an int, which this viewer shows as that index in
				// imagelistItems (0 notification, 1 tag, 2 disclaimer or stationary, as set in
				// FillItemList).
				colImage.CellViewer = new XceedImageViewer(imagelistItems);
				colName.Title = ResourceUtils.GetString("FRM_SELECTTEMPLATE_COLNAME");
				colType.Title = ResourceUtils.GetString("FRM_SELECTTEMPLATE_COLTYPE");
				colDesc.Title = ResourceUtils.GetString("FRM_SELECTTEMPLATE_COLDESC");

				contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				btnOK.Text = ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
				btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
				btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNew, ResourceUtils.GetString("FRM_SELECTTEMPLATE_TOOLTIP_NEWITEM"));
				btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
			}
			catch (Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the current form size before disposing the components; errors are shown in
		/// frmException and not rethrown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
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
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();

			}
		}

		/// <summary>
		/// Returns the template stored in the Tag of the first selected row, or null when nothing
		/// is selected; the grid allows one selected row at most.
		/// </summary>
		public ITemplate SelectedTemplate
		{
			get
			{
				if (gridItems.SelectedRows.Count > 0)
					return gridItems.SelectedRows[0].Tag as ITemplate;
				else
					return null;
			}
		}


		/// <summary>
		/// Rebuilds the folder tree from the templates component and selects selectTemplate's
		/// folder and row when given, else selectFolder, else the first node.
		/// </summary>
		public void FillList(IAlbeNixEmailFolder selectFolder, ITemplate selectTemplate)
		{
			try
			{
				// The component is found by its file name; if it is not loaded, the exception
				// below is caught and shown, and the tree is left untouched.
				IAlbeNixEmailComponent component = _installation.GetComponent("AlbeNix.Email.Admin.Component.Templates.dll");
				if (component == null)
					throw new Exception("Templates component not loaded.");

				// Fill the folders
				FillFolderList(component.ParentFolder, selectFolder, selectTemplate);

				// Force folder selection
				if (treeviewItems.SelectedItem == null && treeviewItems.Items.Count > 0)
					treeviewItems.Items[0].Select();
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Clears the tree, adds one root node for the component's own folder, and copies the
		/// folder nodes under parentFolder.ParentNode beneath that root.
		/// </summary>
		private void FillFolderList(IAlbeNixEmailFolder parentFolder, IAlbeNixEmailFolder selectFolder, ITemplate selectTemplate)
		{
			try
			{
				// Clear treeview
				treeviewItems.SuspendUpdate();
				treeviewItems.Items.Clear();

				// Predefined Folder
				Node nodePredefinedCategory = new Node();
				nodePredefinedCategory.UseMnemonic = false;
				nodePredefinedCategory.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_PREDEFINED_TEMPLATECAPTION");
				nodePredefinedCategory.Tag = parentFolder;
				// Image index 2 marks this root; FillItemList treats any selected node with an
				// index above 1 as a node whose grid must stay disabled, whereas copied folders
				// use index 0.
				nodePredefinedCategory.ImageIndex = 2;
				treeviewItems.Items.Add(nodePredefinedCategory);

				// Add nodes to treeview
				foreach(Node node in parentFolder.ParentNode.Items)
					CreateChildNodes(node, nodePredefinedCategory, selectFolder, selectTemplate);

				treeviewItems.ResumeUpdate();
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Copies CurrentNode and its descendants under ParentNode, recursing depth-first; a node
		/// whose Tag is not an IAlbeNixEmailFolder is skipped along with its whole subtree.
		/// </summary>
		private void CreateChildNodes(Node CurrentNode, Node ParentNode, IAlbeNixEmailFolder selectFolder, ITemplate selectTemplate)
		{
			try
			{
				if(CurrentNode.Tag is IAlbeNixEmailFolder)
				{
					Node node = new Node();
					node.UseMnemonic = false;
					node.Text = CurrentNode.Text;
					node.Tag = CurrentNode.Tag;
					node.ImageIndex = 0;

					// When no parent is given the copy goes to the top level of the tree.
					if(ParentNode == null)
						treeviewItems.Items.Add(node);
					else
						ParentNode.Items.Add(node);

					// A folder is preselected by Id only when no template is requested, so a
					// requested template's folder takes priority over selectFolder.
					if (selectTemplate == null && (selectFolder != null) && selectFolder.Id == (CurrentNode.Tag as IAlbeNixEmailFolder).Id)
						treeviewItems.SelectedItem = node;

					// Children are copied before the template check below, so the subtree exists
					// under the node before it is selected and listed.
					foreach(Node child in CurrentNode.Items)
						CreateChildNodes(child, node, selectFolder, selectTemplate);

					// For the folder holding selectTemplate, the node is selected and the grid is
					// filled here with selectTemplate, so that its row is selected;
					// treeviewItems_SelectedItemChanged always fills with a null template.
					if (selectTemplate != null && selectTemplate.Folder.Id == (CurrentNode.Tag as IAlbeNixEmailFolder).Id)
					{
						node.Selected = true;
						FillItemList(CurrentNode.Tag as IAlbeNixEmailFolder, selectTemplate);
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Refills the grid with SelectedFolder's templates of type _type, sets the New buttons
		/// from the folder's permissions, and selects the row whose Id matches selectTemplate.
		/// </summary>
		private void FillItemList(IAlbeNixEmailFolder SelectedFolder, ITemplate selectTemplate)
		{
			try
			{
				DataRow selectDataRow = null;

				// Raised for the whole refill and dropped in the finally block, so edit, move and
				// delete handlers do not act on rows that are still being built.
				_loading = true;

				gridItems.DataRows.Clear();

				// Set buttons
				btnNew.Enabled = (SelectedFolder.Permissions.View) && (SelectedFolder.Permissions.Create) && (SelectedFolder.Parent != null);
				// Example: a folder with View and Create rights but a null Parent leaves New item
				// disabled; New folder then depends only on Owner.
				btnNewFolder.Enabled = SelectedFolder.Permissions.Owner;

				// Check permissions or if admin folder not selected
				if ((!SelectedFolder.Permissions.View) || (treeviewItems.SelectedItem.ImageIndex > 1))
				{
					// Without View rights, or when the root node (image index 2) is selected, the
					// grid stays empty and disabled, keeping the window back colour.
					gridItems.DataRows.Clear();
					gridItems.BackColor = Color.FromKnownColor(KnownColor.Window);
					gridItems.Enabled = false;
				}
				else
				{
					// Otherwise the grid returns to its default colour and is enabled before rows
					// are added.
					gridItems.ResetBackColor();
					gridItems.Enabled = true;
					// The table object is disposed when the using block ends, after all rows are
					// read.
					using (TableTemplate folder = new TableTemplate(SelectedFolder.Installation, (SelectedFolder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
					{
						gridItems.BeginInit();
						// Templates of other types are skipped, so every row shows the same type
						// and image.
						foreach(ITemplate item in folder.GetTemplateByAdminFolder(SelectedFolder))
						{
							// Check if wanted filter item type
							if (item.Type != _type)
							{
								continue;
							}
							// The image index and localized type label are set per type;
							// Disclaimer and Stationary share image 2.
							DataRow newRow = gridItems.DataRows.AddNew();
							// Set Image
							switch(item.Type)
							{
								case TemplateTypeEnum.Notification :
									newRow.Cells["IMAGE"].Value = 0;
									newRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_NOTIFICATION");
									break;
								case TemplateTypeEnum.Tag :
									newRow.Cells["IMAGE"].Value = 1;
									newRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_TAG");
									break;
								case TemplateTypeEnum.Disclaimer :
									newRow.Cells["IMAGE"].Value = 2;
									newRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_DISCLAIMER");
									break;
								case TemplateTypeEnum.Stationary :
									newRow.Cells["IMAGE"].Value = 2;
									newRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_STATIONARY");
									break;
							}

							// Set Name
							newRow.Cells["NAME"].Value = item.Name;
							// The row's Tag holds the ITemplate itself, which SelectedTemplate and
							// the menu handlers read back.
							newRow.Cells["DESC"].Value = item.Description;

							// Store type and table
							newRow.Tag = item;

							((DataRow) newRow).EndEdit();

							if ((selectTemplate != null) && (selectTemplate.Id == item.Id))
								selectDataRow = newRow;
						}
					}

					// Ends the BeginInit started before the loop, after all rows have been added.
					gridItems.EndInit();

					// Widening the grid by one pixel makes it redraw the newly added rows.
					gridItems.Width = gridItems.Width + 1; // Force row update

					// The matching row, if any, becomes the only selection, which also enables OK
					// through gridItems_SelectedRowsChanged.
					if (selectDataRow != null)
					{
						gridItems.SelectedRows.Clear();
						gridItems.SelectedRows.Add(selectDataRow);
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
			finally
			{
				_loading = false;
			}
		}

		/// <summary>
		/// Selects the clicked row, converts pt to form client coordinates, sets each entry's
		/// visibility from the folder's permissions, and opens the hidden menu bar's popup at that
		/// point.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				// Set context from where we came
				if (sender is DataCell)
				{
					// Sender holds the pt position
					DataCell Cell = (DataCell) sender;
					// A DataCell sender means the user pointed at a row, so that row becomes the
					// selection and current row before the menu opens.
					gridItems.SelectedRows.Clear();
					gridItems.SelectedRows.Add(Cell.ParentRow);
					gridItems.CurrentRow = Cell.ParentRow;
					// pt arrived relative to the cell, so it goes to screen coordinates and then
					// to the form's client area where the menu bar is placed.
					pt = Cell.PointToScreen(pt);
					pt = this.PointToClient( pt );
				}
				else
				{
					// Convert to screen position
					pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient( pt );
				}

				// Get access folder
				ISimpleAdminPermission folder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Permissions;

				// Set visibility
				contextMenuItemProperties.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Edit);
				contextMenuItemSep1.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Edit);
				contextMenuItemRename.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Edit);
				contextMenuItemDelete.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Delete);
				contextMenuItemDuplicate.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Create && folder.Edit);
				contextMenuItemMove.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Delete);
				contextMenuItemSep2.Visible = ((gridItems.SelectedRows.Count > 0) && folder.Delete);
			
				// The menu bar is docked at the top and hidden by the designer; here it is moved
				// onto the form with zero size so only its popup shows.
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;

				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				// The parent item stays invisible; only its dropdown is opened at pt.
				contextMenuItemParent.Visible = false;

				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		#region treeview events

		/// <summary>
		/// Lists the newly selected folder's templates with no row preselected, or empties the grid
		/// when nothing is selected.
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (treeviewItems.SelectedItem != null)
				{
					// A node without a folder Tag leaves the grid as it was.
					if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, null);					
				}
				else
					gridItems.DataRows.Clear();
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}
		#endregion

		#region grid events

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// OK is usable only while a row is selected; the designer starts it disabled.
				btnOK.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Every data cell uses this double-click handler, so double-clicking any cell of a row
		/// accepts that selection like OK.
		/// </summary>
		private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}
		#endregion

		#region buttons click events

		/// <summary>
		/// Runs the folder's new-item wizard for the current type and reloads the grid when the
		/// wizard reports success.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Call component
				if ((treeviewItems.SelectedItem != null) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder))
				{
					if ((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_CAPTION"), "", _type.ToString(), false))
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, null);
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Shows the create-folder dialog for the selected folder; if a folder comes back, the
		/// whole tree is rebuilt with that folder selected.
		/// </summary>
		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			if ((treeviewItems.SelectedItem != null) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder))
			{
				IAlbeNixEmailFolder folder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(this, false);
				if (folder != null)
					FillList(folder, null);
			}
		}
		#endregion

		#region context menu events

		/// <summary>
		/// Lazily created type-ahead helper over the NAME column, kept for the form's lifetime once
		/// made.
		/// </summary>
		XceedGridSearch _gridSearch;
		/// <summary>
		/// Each typed character is passed to the search helper, which works on the NAME column of
		/// the grid.
		/// </summary>
		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (_gridSearch == null)
				_gridSearch = new XceedGridSearch(gridItems, "NAME");

			_gridSearch.DoSearch(e.KeyChar);
		}

		/// <summary>
		/// Shared by the grid and every data cell, so the sender may be the grid or a DataCell.
		/// </summary>
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// ContextMenu key = 93
				if (e.KeyCode != Keys.Apps) return;

				// The menu opens at the grid's top-left corner or, when the sender is a cell, at
				// that point relative to the cell.
				ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Shared by the grid and every data cell; only the right button opens the menu, at the
		/// mouse position relative to the sender.
		/// </summary>
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Check if right button was pressed
				if (e.Button != MouseButtons.Right) return;

				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Validates and saves a rename typed into the NAME cell, cancelling the edit on any
		/// rejected case so the old name stays.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				// Make sure it's not just loading
				if ((_loading == false) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder))
				{
					// Cell navigation was turned on by the rename command and is turned off again
					// here.
					gridItems.AllowCellNavigation = false;

					// Get cell
					DataCell cell = (DataCell) sender;

					// Check if name has changed
					if (e.NewValue == cell.Value)
					{
						// An unchanged value is cancelled without touching the database.
						e.Cancel = true;
						return;
					}

					// Check if not empty
					if (e.NewValue.ToString().Trim().Length == 0)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						e.Cancel = true;
						return;
					}

					// Check length
					if (e.NewValue.ToString().Length > 100)
					{
						MessageBox.Show(this, ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						e.Cancel = true;
						return;
					}

					using(TableTemplate table = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
					{
					//Check if exists
					ITemplate item = cell.ParentRow.Tag as ITemplate;
					// The name must not already be used by another template in the item's folder;
					// the item itself is passed to the check.
					if (table.TemplateExists(item.Folder.Id, e.NewValue.ToString(), item))
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						e.Cancel = true;
						return;
					}

					// Update item
					item.Name = e.NewValue.ToString();
					if (table.UpdateTemplate(_installation.User, item) == false)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						e.Cancel = true;
						return;
					}
					// Reset value
					cell.ParentRow.Tag = item;
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Turns cell navigation off once editing of the NAME cell ends, putting the grid back to
		/// row-only navigation.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			gridItems.AllowCellNavigation = false;
		}

		#endregion

		#region context menu events

		/// <summary>
		/// Opens the property pages for the current type on the selected template and reloads the
		/// folder, reselecting that template, when the dialog reports success.
		/// </summary>
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ((gridItems.SelectedRows.Count > 0) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder))
				{
					// Store before properties
					ITemplate template = gridItems.SelectedRows[0].Tag as ITemplate;

					IAlbeNixEmailFolder folder = treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;
					if (folder.ItemProperties(this.FindForm(), (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Component.GetPropertyPages(_type), gridItems.SelectedRows[0].Tag, ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_CAPTION", (gridItems.SelectedRows[0] as DataRow).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLEDESC"), "", "", false))
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, template);
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Starts an in-place rename: the grid is read-only, so the NAME cell is made writable and
		/// editing begins; DataCellName_LeavingEdit then validates and saves the result.
		/// </summary>
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0) 
				{
					gridItems.AllowCellNavigation = true;

					DataRow row = (DataRow) gridItems.SelectedRows[0];
					row.Cells["NAME"].ReadOnly = false;
					row.Cells["NAME"].EnterEdit();
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Copies the selected template under a new name that is not yet in the grid, saves it, and
		/// reloads the folder with the copy selected.
		/// </summary>
		private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0) 
				{
					// A progress form is shown for the duration of the copy.
					using (new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
					{

						DataRow row = (DataRow) gridItems.SelectedRows[0];
						ITemplate item = gridItems.SelectedRows[0].Tag as ITemplate;

						// Get new name
						string newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", item.Name);
						// The base duplicate name is tried first, then the alternate form with
						// counter 0, 1, 2 and so on; example: if the first two are taken, the name
						// built with counter 1 is used.
						for(int i=0; i < short.MaxValue; i++)
						{
							// Names are compared only against rows now in the grid, that is the
							// current folder and type.
							if (XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(newName) == false)
								break;

							newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", item.Name, i.ToString());
						}

						// Every content and encoding field is copied into the new template in the
						// same folder.
						using (TableTemplate table = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
						// Add template with new name
						ITemplate newTemplate = table.AddTemplate(_installation.User, item.Folder, newName, item.Description, item.Type, item.PredefinedType, item.From, item.Format, item.SubjectEncoding, item.HtmlEncoding, item.RtfEncoding, item.PlainEncoding, item.Subject, item.Html, item.Rtf, item.Plain, item.Attachments);
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, newTemplate);
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Set only by FillItemList while rows are rebuilt.
		/// </summary>
		private bool _loading;
		/// <summary>
		/// Moves the selected template to a folder picked in frmMoveToFolder, refusing the move
		/// when the destination already holds a template with that name.
		/// </summary>
		private void contextMenuItemMove_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Make sure it's not loaded
				if (_loading) return;

				if (gridItems.SelectedRows.Count > 0)
				{
					using (frmMoveToFolder frm = new frmMoveToFolder((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, true))
					{
						if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
						{
							DataRow Row = (DataRow) gridItems.SelectedRows[0];
							ITemplate item = Row.Tag as ITemplate;

							using(TableTemplate table = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
							{

							// Check if exists
							if (table.TemplateExists(frm.DestinationFolder.Id, item.Name))
							{
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", item.Name, frm.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}

							// Update item
							item.Folder = frm.DestinationFolder;
							if (table.UpdateTemplate(_installation.User, item) == false)
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", item.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);

							// Delete row
							Row.Remove();
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Deletes the selected template after a Yes/No confirmation, then removes its row without
		/// reloading the folder.
		/// </summary>
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Make sure it's not loaded
				if (_loading) return;

				if (gridItems.SelectedRows.Count > 0) 
				{
					DataRow row = (DataRow) gridItems.SelectedRows[0];
					ITemplate item = row.Tag as ITemplate;

					// Check if really to do
					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", item.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using(TableTemplate table = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Delete item
							table.DeleteTemplate(item);
							row.Remove();
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		/// <summary>
		/// Reloads the current folder's templates without preselecting a row.
		/// </summary>
		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ((treeviewItems.SelectedItem.Tag != null) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder))
				FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, null);
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}		
		#endregion

		/// <summary>
		/// Also reached by Enter, since this button is the form's AcceptButton; with no selection
		/// the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (gridItems.SelectedRows.Count == 0)
				return;

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Opens the help topic for this dialog.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			HelpUtils.ShowHelp(this, "SelectTemplate.htm");
		}
	}
}
