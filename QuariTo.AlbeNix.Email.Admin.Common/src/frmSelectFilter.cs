/*
 * Lets the user pick one filter of a single type from a folder tree on the left and a filter grid
 * on the right, and also edit, rename, duplicate, move or delete filters in place. The constructor
 * only localizes the controls. The caller then calls FillList, which mirrors the filters
 * component's folder nodes into the tree through FillFolderList and the recursive
 * CreateChildNodes; these call FillItemList to fill the grid for a preselected filter's folder.
 * Later tree selections refill the grid through the SelectedItemChanged handler. Tree nodes carry
 * folders in their Tag and grid rows carry IFilter objects, and the context menu handlers write
 * through TableFilter and TableFilterElem before refilling or removing rows. The caller reads the
 * choice from SelectedFilter after the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Xceed.UI;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.MenuBar;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// A dialog for picking one filter of a fixed type, which can also manage filters and folders
	/// in place. It returns the pick through DialogResult.OK and SelectedFilter.
	/// </summary>
	public class frmSelectFilter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Installation given to the constructor. FillList and the properties handler find
		/// components through it. The rename, duplicate, move and delete handlers open their tables
		/// on its configuration pipe and act as its user.
		/// </summary>
		private IAlbeNixEmailInstallation _installation;
		/// <summary>
		/// The only filter type the grid lists. It is also passed by name to the new-item wizard
		/// and used to pick property pages.
		/// </summary>
		private FilterTypeEnum _type;
		/// <summary>
		/// Stays null until the first key press in the grid, then lives as long as the form.
		/// </summary>
		private XceedGridSearch _gridSearch;
		/// <summary>
		/// Set and cleared only by FillItemList; the rename, move and delete handlers read it.
		/// </summary>
		private bool _loading;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelCaption_Sep1;
		private System.Windows.Forms.Panel panelCaption_Sep2;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Template for every grid row. Its four cells wire double click, key up and mouse up, and
		/// the NAME cell also wires the rename events, so each row added by AddNew gets these
		/// handlers.
		/// </summary>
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
		/// <summary>
		/// Indexed by the IMAGE column: 0 for word filters, 1 for file filters, 2 for the rest.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		/// <summary>
		/// Tree node images. The top node uses index 2, and FillItemList disables the grid for any
		/// node whose index is above 1.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistFolder;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Label lblFolder;
		private Xceed.Editors.WinButton btnNewFolder;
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
		/// <summary>
		/// Kept invisible in the designer. ShowItemContextMenu uses it only to host the popup it
		/// opens at the cursor.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemMove;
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
		private System.Windows.Forms.ToolTip toolTip;
		#region Constructors and Finalizers

		/// <summary>
		/// The constructor fills nothing; callers must call FillList to build the tree and,
		/// optionally, preselect a folder or filter.
		/// </summary>
		public frmSelectFilter(IAlbeNixEmailInstallation installation, FilterTypeEnum type)
		{
			// Any error during setup is shown through frmException, and the form is still
			// constructed, possibly only partly localized.
			try
			{
				// Must run first, because every control touched below is created here.
				InitializeComponent();

				// Update font
				FontUtils.UpdateFont(this);

				// Load size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// These are assigned after the font and size steps, which do not read them.
				_installation = installation;
				_type = type;
				_gridSearch = null;
				_loading = false;

				// Language
				Text = ResourceUtils.GetString("FRM_SELECTFILTER_CAPTION");
				lblTitle.Text = ResourceUtils.GetString("FRM_SELECTFILTER_TITLE");
				lblTitleDesc.Text = ResourceUtils.GetString("FRM_SELECTFILTER_TITLEDESC");
				lblFolder.Text = ResourceUtils.GetString("FRM_SELECTFILTER_LBLFOLDERS");
				lblItems.Text = ResourceUtils.GetString("FRM_SELECTFILTER_LBLITEMS");

				// The image column shows the integer index in IMAGE as a picture from
				// imagelistItems.
				colImage.CellViewer = new XceedImageViewer(imagelistItems);
				// The image column keeps its empty designer title.
				colName.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLNAME");
				colType.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLTYPE");
				colDesc.Title = ResourceUtils.GetString("FRM_SELECTFILTER_COLDESC");

				// The parent item and the two separators get no text here.
				contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				// The designer texts are the resource keys themselves; these lines replace them
				// with localized strings.
				btnOK.Text = ResourceUtils.GetString("BTN_OK");
				btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
				btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

				btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNew, ResourceUtils.GetString("FRM_SELECTFILTER_TOOLTIP_NEWITEM"));

				// Both New buttons share the same caption, so only their tooltips tell them apart.
				btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));

			}
			catch (Exception ex)
			{
				// The error dialog is modal, so construction resumes only after the user closes
				// it.
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}
		
		/// <summary>
		/// Saves the form size before the base class disposes it, so the next construction can
		/// restore it through LoadControlSize.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// Size saving and component disposal run only on the explicit dispose path, not
				// when disposing is false.
				if( disposing )
				{
					// Save size
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				// Runs whatever the value of disposing, inside the same try, so an error here is
				// also shown through frmException.
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Reads the grid on every call, so it reflects any selection change, rename or refill made
		/// while the dialog was open.
		/// </summary>
		public IFilter SelectedFilter
		{
			get 
			{
				// SelectionMode is One, so at most one row can be selected; the row Tag holds the
				// IFilter set when the list was filled.
				if (gridItems.SelectedRows.Count > 0)
				{
					return (IFilter)gridItems.SelectedRows[0].Tag;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion
		#region Public Methods
		/// <summary>
		/// A filter given here selects both its folder and its row; a folder alone selects just the
		/// node. A missing filters component raises an exception, which is shown to the user.
		/// </summary>
		public void FillList(IAlbeNixEmailFolder selectFolder, IFilter selectFilter)
		{
			try
			{
				// The filters component is looked up by its assembly file name, and a null result
				// stops the whole fill.
				IAlbeNixEmailComponent componentEmailFilters = _installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
				if (componentEmailFilters == null)
				{
					throw (new Exception("Filters component not loaded."));
				}

				// The tree is always rebuilt from the filters component's parent folder, whatever
				// folder is to be selected.
				FillFolderList(componentEmailFilters.ParentFolder, selectFolder, selectFilter);
				
				//Select the root item if nothing is selected
				if(treeviewItems.SelectedItem == null && treeviewItems.Items.Count > 0)
				{
					// Index 0 is the top node built by FillFolderList. Selecting it raises
					// SelectedItemChanged, and because that node has image index 2, FillItemList
					// shows a disabled, empty grid until the user picks a folder.
					treeviewItems.Items[0].Select();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Rebuilds the tree from scratch. It adds a top node for parentFolder, possibly a
		/// predefined folder node, and then copies of the Node objects under
		/// parentFolder.ParentNode. The tree is mirrored from those nodes rather than read from
		/// stored folders.
		/// </summary>
		private void FillFolderList(IAlbeNixEmailFolder parentFolder, IAlbeNixEmailFolder selectFolder, IFilter selectFilter)
		{
			try
			{
				// Paired with ResumeUpdate at the end, so the many node additions repaint once.
				treeviewItems.SuspendUpdate();
				treeviewItems.Items.Clear();
				// Add top node
				Node node = new Node();
				node.UseMnemonic = false;
				node.Text = ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FILTERCAPTION");
				node.Tag = parentFolder;
				// Index 2 makes FillItemList disable the grid whenever this top node is selected.
				node.ImageIndex = 2;
				treeviewItems.Items.Add(node);

				//Only add the predefined folder for these license types
				if( (((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.MessageSecurityAppliance || (((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.RelayLite || (((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.EmailOnlyProfile || (((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.Relay)
				{
					//get the Predefined Folder Name
					IAlbeNixEmailComponent componentBlackWhiteLists = _installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
					// If the black and white list component is not loaded, no predefined node is
					// added, whatever the license.
					if (componentBlackWhiteLists!=null)
					{
						Node nodePredefinedFolder = new Node();
						nodePredefinedFolder.UseMnemonic = false;
						nodePredefinedFolder.Text = ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME");
						// Filters listed under this node come from that component's parent folder,
						// not from the filters component.
						nodePredefinedFolder.Tag = componentBlackWhiteLists.ParentFolder;
						// Index 0, like the user folders, so FillItemList enables the grid for
						// this node.
						nodePredefinedFolder.ImageIndex = 0;
						node.Items.Add(nodePredefinedFolder);
						// This compares against the root folder's Id, not the predefined folder's,
						// so asking to preselect the root folder selects the predefined node.
						if(selectFilter == null && selectFolder != null && selectFolder.Id == parentFolder.Id)
						{
							treeviewItems.SelectedItem = nodePredefinedFolder;
						}
						// The selection-change refill passes no filter to select, so this explicit
						// FillItemList call is what puts the preselected filter's row into the
						// selection.
						if(selectFilter != null && selectFilter.Folder.Id == ((IAlbeNixEmailFolder)nodePredefinedFolder.Tag).Id)
						{
							nodePredefinedFolder.Selected = true;
							FillItemList((IAlbeNixEmailFolder)nodePredefinedFolder.Tag, selectFilter);
						}
					}
				}
				
				// RelayLite and EmailOnlyProfile licenses show no user folders, so with them the
				// tree holds only the top node and, at most, the predefined folder.
				if ((((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application != LicenseApplicationTypeEnum.RelayLite && (((IAdminFolder)parentFolder).Installation as IAlbeNixEmailInstallation).License.Application != LicenseApplicationTypeEnum.EmailOnlyProfile)
				{
					// Recursively add the child nodes
					foreach (Node _node in parentFolder.ParentNode.Items)
					{
						// Each child of the source node is mirrored under the top node. A child
						// whose Tag is not a folder adds nothing.
						CreateChildNodes(_node, node, selectFolder, selectFilter);
					}
				}
				// ResumeUpdate is skipped if an exception is raised above, and the tree then stays
				// suspended.
				treeviewItems.ResumeUpdate();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Copies one source node and, depth first, its descendants. Only Text and Tag are copied.
		/// </summary>
		private void CreateChildNodes(Node CurrentNode, Node ParentNode, IAlbeNixEmailFolder selectFolder, IFilter selectFilter)
		{
			try
			{
				// Nodes whose Tag is not a folder are skipped together with all their children.
				if (CurrentNode.Tag is IAlbeNixEmailFolder)
				{
					Node node = new Node();
					node.UseMnemonic = false;
					node.Text = CurrentNode.Text;
					node.Tag = CurrentNode.Tag;
					// Every mirrored folder gets image 0 whatever its source node shows, so
					// FillItemList enables the grid for all of them.
					node.ImageIndex = 0;
					if (ParentNode == null)
					{
						treeviewItems.Items.Add(node);
					}
					else
					{
						ParentNode.Items.Add(node);
					}

					// A folder is preselected only when no filter was passed; when a filter is
					// given, its own folder wins instead.
					if(selectFilter == null && selectFolder != null && selectFolder.Id == ((IAlbeNixEmailFolder)CurrentNode.Tag).Id)
					{
						treeviewItems.SelectedItem = node;
					}
					foreach (Node _node in CurrentNode.Items)
					{
						CreateChildNodes(_node,node, selectFolder, selectFilter);
					}
					// Selection of the preselected filter's folder runs after the children are
					// built, so the matching grid row is filled last and the child loop cannot
					// overwrite it.
					if(selectFilter != null && selectFilter.Folder.Id == ((IAlbeNixEmailFolder)CurrentNode.Tag).Id)
					{
						node.Selected = true;
						FillItemList((IAlbeNixEmailFolder)CurrentNode.Tag, selectFilter);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}
		
		/// <summary>
		/// Rebuilds the grid for one folder and sets both New buttons from that folder's rights. If
		/// selectFilter matches a listed row by Id, that row ends up selected.
		/// </summary>
		private void FillItemList(IAlbeNixEmailFolder SelectedFolder, IFilter selectFilter)
		{
			try
			{
				// While _loading is true, rename validation, Move and Delete ignore grid events
				// raised by the refill; the finally block always clears it, even after an error.
				_loading = true;
				// Holds the row whose filter Id matches selectFilter, found while the loop runs.
				DataRow dataRowSelect = null;
				// Cleared before the permission check, so a folder without view rights does not
				// keep showing the previous folder's rows.
				gridItems.DataRows.Clear();
				// New filters need view and create rights and a folder with a parent, so the root
				// folder never accepts new items from here.
				btnNew.Enabled = SelectedFolder.Permissions.View && SelectedFolder.Permissions.Create && SelectedFolder.Parent != null;
				// The predefined folder is recognised by its localized caption, so the node text
				// and this resource string must stay identical or New Folder becomes enabled
				// there.
				btnNewFolder.Enabled = SelectedFolder.Permissions.Owner && !treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"));
				// Check permissions
				if (!SelectedFolder.Permissions.View || ((SmartTreeView)treeviewItems).SelectedItem.ImageIndex > 1)
				{
					gridItems.DataRows.Clear();
					// The disabled grid gets the window background; the enabled branch below
					// resets it.
					gridItems.BackColor = Color.FromKnownColor(KnownColor.Window);
					gridItems.Enabled = false;
				}
				else
				{
					gridItems.ResetBackColor();
					gridItems.Enabled = true;

					// The table is opened on the folder's own installation and configuration pipe,
					// not on _installation, and is disposed when the loop ends.
					using (TableFilter table = new TableFilter(SelectedFolder.Installation, (SelectedFolder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
					{
						//Fill grid with available filters
						gridItems.BeginInit();
						// Returns every filter stored in the folder, of any type; the type check
						// below narrows it.
						foreach (IFilter filter in table.GetFilterByAdminFolder(SelectedFolder))
						{
							// Only filters of the type given to the constructor are listed;
							// filters of other types in the same folder stay hidden.
							if (filter.Type == _type)
							{
								// AddNew builds the row from dataRowTemplate1, so the new row's
								// cells carry the template's event handlers.
								DataRow dataRow = gridItems.DataRows.AddNew();
								// Only rows whose type equals _type reach here, so in one fill
								// every row gets the same image and type text. For example, a
								// _type of File gives image 1 and the file type text on every row.
								switch (filter.Type)
								{
									case FilterTypeEnum.Word:
										// The image values index into imagelistItems, which holds
										// three images; every type other than Word and File is
										// shown as an email filter.
										dataRow.Cells["IMAGE"].Value = 0;
										dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_WORD");
										break;
									case FilterTypeEnum.File:
										dataRow.Cells["IMAGE"].Value = 1;
										dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_FILE");
										break;
									default:
										dataRow.Cells["IMAGE"].Value = 2;
										dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_FILTERS_TASKLIST_TYPE_EMAIL");
										break;
								}
								dataRow.Cells["NAME"].Value = filter.Name;
								dataRow.Cells["DESC"].Value = filter.Description;
								// SelectedFilter, Properties, Rename, Duplicate, Move and Delete
								// all read the filter back from this Tag.
								dataRow.Tag = filter;
								// The row must be ended before the next AddNew or its values are
								// not committed.
								dataRow.EndEdit();
								
								//Select node
								if(selectFilter != null && selectFilter.Id == filter.Id)
								{
									// Matching is by Id, because the caller may pass a different
									// object for the same filter, such as the one returned by
									// AddFilter in Duplicate.
									dataRowSelect = dataRow;
								}
							}
						}
					}
					gridItems.EndInit();
					// Widening the grid by one pixel after EndInit forces the grid to relayout and
					// repaint the rows just added.
					gridItems.Width += 1;
					if (dataRowSelect != null)
					{
						// Reselection happens after EndInit, so the sorted order is final before
						// the row is selected.
						gridItems.SelectedRows.Clear();
						// Clearing first keeps at most one row selected, as SelectionMode One
						// expects.
						gridItems.SelectedRows.Add(dataRowSelect);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
			finally
			{
				_loading = false;
			}
		}

		/// <summary>
		/// The sender is a DataCell when the event comes from a row cell and the grid otherwise,
		/// and pt is relative to that sender. The method selects the clicked row, sets menu entries
		/// from the folder's rights and opens the popup.
		/// </summary>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try
			{
				if (sender is DataCell)
				{
					DataCell dataCell = (DataCell)sender;

					//Creates a selection from the current cell.
					gridItems.SelectedRows.Clear();
					// A right click selects the row under the cursor, so the menu acts on that row
					// and not on an earlier selection.
					gridItems.SelectedRows.Add(dataCell.ParentRow);
					//Set row manually
					gridItems.CurrentRow = dataCell.ParentRow;

					// Cell coordinates go to screen and then back to form coordinates, because the
					// menu bar is positioned inside the form.
					pt = dataCell.PointToScreen(pt);
					pt = PointToClient(pt);
				}
				else
				{
					// From the Apps key, pt holds the grid's Left and Top. The grid is docked at
					// 0,0 in its panel, so this is (0,0), and the menu opens at the grid's top
					// left corner.
					pt = gridItems.PointToScreen(pt);
					pt = PointToClient(pt);
				}

				// The context menu assumes a folder node is selected; a null tag or a missing
				// selection raises an exception that the catch reports.
				ISimpleAdminPermission permissions = (((SmartTreeView)treeviewItems).SelectedItem.Tag as IAlbeNixEmailFolder).Permissions;

				// Each entry needs a selected row and the matching folder right; duplicate needs
				// both create and edit, because it adds and then writes a copy.
				contextMenuItemProperties.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Edit);
				// Every entry's visibility is recomputed on each open, so the predefined-folder
				// overrides below do not carry over to other folders.
				contextMenuItemSep1.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Edit);
				contextMenuItemRename.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Edit);
				contextMenuItemDelete.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Delete);
				contextMenuItemDuplicate.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Create && permissions.Edit);
				contextMenuItemMove.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Delete);
				contextMenuItemSep2.Visible = (gridItems.SelectedRows.Count > 0) && (permissions.Delete);

				// The predefined folder is matched by caption and only allows editing properties
				// and refreshing.
				if(treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")))
				{
					contextMenuItemRename.Visible = false;
					contextMenuItemDelete.Visible = false;
					contextMenuItemDuplicate.Visible = false;
					contextMenuItemMove.Visible = false;
					contextMenuItemSep2.Visible = false;
				}
				
				// The hidden menu bar is parented to the form and shrunk to zero size, so only the
				// drop-down is seen, opened at the converted point.
				contextMenuBarItems.Parent = this;
			
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				
				contextMenuItemParent.Visible = false;
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				// Opens only the drop-down of the hidden parent item, at the point set just above.
				contextMenuItemParent.OpenDropDown();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Refills the grid with no filter preselected. A node whose Tag is not a folder leaves the
		/// grid as it was.
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			try
			{
				//Make sure we have something selected
				if (treeviewItems.SelectedItem!=null)
				{
					if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
					{
						FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, null);
					}
				}
				else
				{
					// With no selection only the rows are cleared; the grid's enabled state and
					// the New buttons stay as they were.
					gridItems.DataRows.Clear();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// OK stays disabled until a row is selected, which keeps SelectedFilter from
				// returning null after OK.
				btnOK.Enabled = gridItems.SelectedRows.Count > 0;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Every data cell shares this handler, so a double click on any column accepts the
		/// selected filter.
		/// </summary>
		private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Only data cells wire this handler, so a double click always has a row under it;
				// the check still covers an empty selection.
				if (gridItems.SelectedRows.Count > 0)
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// The wizard receives the dialog's filter type name, so new filters are created with the
		/// type this dialog lists.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (treeviewItems.SelectedItem != null)
				{
					if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
					{
						//Create new
						if ((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", _type.ToString(), false))
						{
							// The refill passes no filter, so the new filter appears in the list
							// but is not selected.
							FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, null);
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			// This handler has no try block, so errors escape to the caller instead of being shown
			// in frmException.
			if (treeviewItems.SelectedItem != null)
			{
				if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
				{
					//Create new
					IAlbeNixEmailFolder folder = ((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag).CreateNewFolderDialog(this, false);
					if (folder != null)
					{
						// Rebuilds the whole tree. CreateChildNodes matches the new folder's Id to
						// select its node if that node is among the mirrored nodes.
						FillList(folder, null);
					}
				}
			}
		}
		private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The search helper is created on first key press and kept afterwards, searching only
			// the NAME column.
			if (_gridSearch == null)
			{
				_gridSearch = new XceedGridSearch(gridItems, "NAME");
			}
			// Each typed character is passed to the search helper, which works on the NAME column
			// given when it was created.
			_gridSearch.DoSearch(e.KeyChar);
		}

		/// <summary>
		/// Wired to the grid and to every data cell, so the sender passed on to ShowItemContextMenu
		/// may be either.
		/// </summary>
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Only the Apps key opens the menu, placed at the grid's top left corner.
				if (e.KeyCode != Keys.Apps)
				{
					return;
				}
				ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// e.X and e.Y are relative to the sender, which is the grid or a data cell, and
		/// ShowItemContextMenu converts them from that sender.
		/// </summary>
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right)
				{
					return;
				}
				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Checks a new name in order: unchanged, blank after trimming, longer than 100 characters,
		/// duplicate in the folder, then stores it. For example, "   " fails the blank check, and a
		/// 101-character name fails the length check, which counts the untrimmed text.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				// Edits that end while the grid is being refilled are not validated or saved.
				if (!_loading)
				{
					if (((SmartTreeView)treeviewItems).SelectedItem.Tag is IAlbeNixEmailFolder)
					{
						// Cell navigation is turned back off, matching the grid's default
						// read-only behaviour outside a rename.
						gridItems.AllowCellNavigation = false;
						// The sender is the NAME cell, the only cell that wires this handler.
						DataCell dataCell = (DataCell)sender;
						// This is a reference comparison of two objects, so an unchanged name
						// usually fails it and still goes through the checks below.
						if (e.NewValue == dataCell.Value)
						{
							e.Cancel = true;
							return;
						}
						else if (e.NewValue.ToString().Trim().Length == 0)
						{
							MessageBox.Show(this, ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}
						else if (e.NewValue.ToString().Length > 100)
						{
							MessageBox.Show(this, ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}

						// This table uses _installation, while FillItemList uses the folder's
						// installation.
						using (TableFilter tableFilter = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							//Check if we already got one
							IFilter filter = (IFilter)dataCell.ParentRow.Tag;
							// The filter itself is passed so that its own current name does not
							// count as a duplicate.
							if (tableFilter.FilterExists(filter.Folder.Id, e.NewValue.ToString(), filter))
							{
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								e.Cancel = true;
								return;
							}

							// The name on the filter object is changed before the update, so if
							// the update fails the object keeps the new name while the cell stays
							// in edit.
							filter.Name = e.NewValue.ToString();
							if (!tableFilter.UpdateFilter(_installation.User, filter))
							{
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataCell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								e.Cancel = true;
								return;
							}
							dataCell.ParentRow.Tag = filter;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Turns navigation off once editing has ended, including the cases where LeavingEdit
		/// skipped its checks during a refill.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			gridItems.AllowCellNavigation = false;
		}

		/// <summary>
		/// Opens the property pages of the selected filter. After an accepted edit it refills the
		/// folder with the same filter selected.
		/// </summary>
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ((gridItems.SelectedRows.Count > 0) && (((SmartTreeView)treeviewItems).SelectedItem.Tag is IAlbeNixEmailFolder))
				{				
					IFilter filter = (IFilter)gridItems.SelectedRows[0].Tag;

					//Get proper component to fetch data from
					IAlbeNixEmailComponent component = null;
					// Keyword and file predefined filters take their pages from the filters
					// component; other filters take them from the folder's own component.
					if (filter.PredefinedType == PredefinedFilterTypeEnum.Keywords ||
						filter.PredefinedType == PredefinedFilterTypeEnum.Files)
					{
						component = _installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
					}

					//Default to selected folder
					if (component == null)
					{
						// Also used when the filters component is not loaded and the lookup above
						// returned null.
						component = (((SmartTreeView)treeviewItems).SelectedItem.Tag as IAlbeNixEmailFolder).Component;
					}

					//Show in folder we are supposed to be in
					if (((IAlbeNixEmailFolder)((SmartTreeView)treeviewItems).SelectedItem.Tag).ItemProperties(this.FindForm(), component.GetPropertyPages(_type), (IFilter)(gridItems.SelectedRows[0]).Tag, ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", ((DataCell)((DataRow)gridItems.SelectedRows[0]).Cells["NAME"]).Value.ToString()), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
					{
						//Refresh
						FillItemList((IAlbeNixEmailFolder)((SmartTreeView)treeviewItems).SelectedItem.Tag, filter);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					// Rename briefly allows cell navigation and unlocks the name cell; LeavingEdit
					// and EditLeft turn navigation off again.
					gridItems.AllowCellNavigation = true;
					DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
					((DataCell)dataRow.Cells["NAME"]).ReadOnly = false;
					// Opens the editor on the unlocked name cell; DataCellName_LeavingEdit checks
					// and saves the result.
					dataRow.Cells["NAME"].EnterEdit();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Copies the selected filter under a free name, copies each of its expressions to the
		/// copy, then shows the copy selected.
		/// </summary>
		private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (gridItems.SelectedRows.Count > 0)
				{
					using (new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
					{
						IFilter filter = (IFilter)gridItems.SelectedRows[0].Tag;

						//Get new name
						string strNewName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", filter.Name);
						// The first candidate uses ALLFORMS_DUPLICATE_NAME, and later ones add a
						// counter from 0 upward; the check covers only names listed in the grid,
						// that is, filters of this type in this folder. After 32767 tries the last
						// candidate is used as it is.
						for (int i=0;i<32767;i++)
						{
							// The list of names is rebuilt from the grid on every pass of the
							// loop.
							if (!XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(strNewName))
							{
								break;
							}
							strNewName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", filter.Name, i.ToString());
						}
					
						//Add item first
						using (TableFilter tableFilter = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The copy is saved first so its new Id can own the copied
							// expressions; each copy and each expression get a fresh Guid.
							IFilter filterNew = tableFilter.AddFilter(_installation.User, filter.Folder, filter.Type, filter.PredefinedType, strNewName, filter.Description, filter.UseScore, filter.UseWholeWord, filter.ScoreThreshold, Guid.NewGuid(), null);

							//Copy expressions
							using (TableFilterElem table = new TableFilterElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
							{
								foreach (IFilterElem filterElem in table.FilterElems(filter, null))
								{
									// Each expression is copied field by field onto the new
									// filter, keeping its scope, expression, count flag, score and
									// user.
									table.AddFilterElem(_installation.User, filterNew, filterElem.Scope, filterElem.Expression, filterElem.CountMultiple, filterElem.Score, filterElem.User, Guid.NewGuid());
								}
							}
			
							// The list is refilled with the new filter selected, so the user sees
							// the copy.
							FillItemList((IAlbeNixEmailFolder)((SmartTreeView)treeviewItems).SelectedItem.Tag, filterNew);
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Moves the selected filter to a folder chosen in frmMoveToFolder. The folder is changed
		/// on the filter object, stored, and the row is taken out of this folder's list.
		/// </summary>
		private void contextMenuItemMove_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (_loading)
				{
					return;
				}
				if (gridItems.SelectedRows.Count > 0)
				{
					using (frmMoveToFolder frmMoveToFolder = new frmMoveToFolder((IAlbeNixEmailFolder)((SmartTreeView)treeviewItems).SelectedItem.Tag, true))
					{
						if (frmMoveToFolder.ShowDialog(this.FindForm()) == DialogResult.OK)
						{
							DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
							IFilter filter = (IFilter)dataRow.Tag;

							//Check if we already got one
							using (TableFilter tableFilter = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
							{
								// A filter with the same name in the destination folder blocks the
								// move.
								if (tableFilter.FilterExists(frmMoveToFolder.DestinationFolder.Id, filter.Name))
								{
									MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", filter.Name, frmMoveToFolder.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
									return;
								}

								// The row is removed even when the update reports failure, so the
								// grid may no longer match what is stored.
								filter.Folder = frmMoveToFolder.DestinationFolder;
								if (!tableFilter.UpdateFilter(_installation.User, filter))
								{
									MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", filter.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
								dataRow.Remove();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// Deletes the selected filter after a Yes from the user. Its expressions are deleted
		/// first, then the filter, and the row is removed without a refill.
		/// </summary>
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (_loading)
				{
					return;
				}
				if (gridItems.SelectedRows.Count > 0)
				{
					DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
					IFilter filter = (IFilter)gridItems.SelectedRows[0].Tag;
					// Any answer other than Yes, including closing the box, leaves the filter
					// untouched.
					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", filter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						//First delete expressions
						using (TableFilterElem tableFilterElem = new TableFilterElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Expressions are deleted before their filter so that no elements
							// remain for a filter that is gone.
							tableFilterElem.DeleteAllFilterElem(filter);
						}
						//Also delete itself
						using (TableFilter tableFilter = new TableFilter(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
						{
							tableFilter.DeleteFilter(filter);
							// Only this row is removed; the other rows are not reloaded.
							dataRow.Remove();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// This assumes a node is selected; with no selection, the access to Tag raises an
				// exception.
				if (treeviewItems.SelectedItem.Tag != null)
				{
					if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
					{
						FillItemList((IAlbeNixEmailFolder)((SmartTreeView)treeviewItems).SelectedItem.Tag, null);
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex); frm.ShowDialog();
			}
		}

		/// <summary>
		/// The guard leaves DialogResult unset when no row is selected, so the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Check we got something
			if (gridItems.SelectedRows.Count == 0)
			{
				return;
			}

			// Return
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help topic for this dialog, with the form as the owner.
			HelpUtils.ShowHelp(this, "SelectFilter.htm");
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectFilter));
			this.panelClient = new System.Windows.Forms.Panel();
			this.panelItems = new System.Windows.Forms.Panel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colDesc = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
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
			this.panelFolders = new System.Windows.Forms.Panel();
			this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
			this.imagelistFolder = new System.Windows.Forms.ImageList(this.components);
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.lblFolder = new System.Windows.Forms.Label();
			this.btnNewFolder = new Xceed.Editors.WinButton();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.panelButtons = new Xceed.Editors.WinPanel();
			this.btnOK = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnCancel = new Xceed.Editors.WinButton();
			this.btnHelp = new Xceed.Editors.WinButton();
			this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
			this.panelButtonsTop2 = new System.Windows.Forms.Panel();
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblTitleDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
			this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
			this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
			this.contextMenuItemMove = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMove");
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelClient.SuspendLayout();
			this.panelItems.SuspendLayout();
			this.winPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.winPanel2.SuspendLayout();
			this.panelFolders.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
			this.winPanel1.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panelCaption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.panelItems);
			this.panelClient.Controls.Add(this.splitter1);
			this.panelClient.Controls.Add(this.panelFolders);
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
			this.panelItems.Location = new System.Drawing.Point(220, 10);
			this.panelItems.Name = "panelItems";
			this.panelItems.Size = new System.Drawing.Size(398, 277);
			this.panelItems.TabIndex = 1;
			// 
			// winPanel3
			// 
			this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
			this.winPanel3.Controls.Add(this.gridItems);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel3.Location = new System.Drawing.Point(0, 20);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(398, 257);
			this.winPanel3.TabIndex = 104;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = System.Drawing.StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colDesc);
			this.gridItems.Columns.Add(this.colType);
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
			this.gridItems.Size = new System.Drawing.Size(396, 255);
			this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
			this.colName});
			this.gridItems.SynchronizeDetailGrids = false;
			this.gridItems.TabIndex = 9;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			this.colDesc.VisibleIndex = 3;
			this.colDesc.Width = 200;
			this.colDesc.Initialize("DESC", typeof(string));
			// 
			// colType
			// 
			this.colType.VisibleIndex = 2;
			this.colType.Initialize("TYPE", typeof(string));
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
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column12.Initialize("DESC");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
			this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
			this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.celldataRowTemplate1column13.Initialize("TYPE");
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
			this.cellcolumnManagerRow1column13.Initialize("TYPE");
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblItems);
			this.winPanel2.Controls.Add(this.btnNew);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(398, 20);
			this.winPanel2.TabIndex = 17;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblItems
			// 
			this.lblItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblItems.Location = new System.Drawing.Point(0, 0);
			this.lblItems.Name = "lblItems";
			this.lblItems.Size = new System.Drawing.Size(318, 20);
			this.lblItems.TabIndex = 11;
			this.lblItems.Text = "items:";
			this.lblItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(318, 0);
			this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 20);
			this.btnNew.TabIndex = 1;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(216, 10);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 277);
			this.splitter1.TabIndex = 13;
			this.splitter1.TabStop = false;
			// 
			// panelFolders
			// 
			this.panelFolders.Controls.Add(this.treeviewItems);
			this.panelFolders.Controls.Add(this.winPanel1);
			this.panelFolders.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelFolders.Location = new System.Drawing.Point(10, 10);
			this.panelFolders.Name = "panelFolders";
			this.panelFolders.Size = new System.Drawing.Size(206, 277);
			this.panelFolders.TabIndex = 0;
			// 
			// treeviewItems
			// 
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewItems.ItemsImageList = this.imagelistFolder;
			this.treeviewItems.Location = new System.Drawing.Point(0, 20);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(206, 257);
			this.treeviewItems.TabIndex = 13;
			this.treeviewItems.Text = "treeviewItems";
			this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
			// 
			// imagelistFolder
			// 
			this.imagelistFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistFolder.ImageStream")));
			this.imagelistFolder.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistFolder.Images.SetKeyName(0, "");
			this.imagelistFolder.Images.SetKeyName(1, "");
			this.imagelistFolder.Images.SetKeyName(2, "");
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.lblFolder);
			this.winPanel1.Controls.Add(this.btnNewFolder);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(206, 20);
			this.winPanel1.TabIndex = 16;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// lblFolder
			// 
			this.lblFolder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFolder.Location = new System.Drawing.Point(0, 0);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(126, 20);
			this.lblFolder.TabIndex = 12;
			this.lblFolder.Text = "folders:";
			this.lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnNewFolder
			// 
			this.btnNewFolder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnNewFolder.Image")));
			this.btnNewFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNewFolder.Location = new System.Drawing.Point(126, 0);
			this.btnNewFolder.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Size = new System.Drawing.Size(80, 20);
			this.btnNewFolder.TabIndex = 0;
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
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
			this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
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
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			this.imagelistItems.Images.SetKeyName(2, "");
			// 
			// panelCaption
			// 
			this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
			this.panelCaption.Controls.Add(this.lblTitleDesc);
			this.panelCaption.Controls.Add(this.lblTitle);
			this.panelCaption.Controls.Add(this.picCaption);
			this.panelCaption.Controls.Add(this.panelCaption_Sep1);
			this.panelCaption.Controls.Add(this.panelCaption_Sep2);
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
			this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point(32, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(596, 20);
			this.lblTitle.TabIndex = 17;
			this.lblTitle.Text = "[PROPERTIES CAPTION]";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.UseMnemonic = false;
			// 
			// picCaption
			// 
			this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(0, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(32, 38);
			this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picCaption.TabIndex = 0;
			this.picCaption.TabStop = false;
			// 
			// panelCaption_Sep1
			// 
			this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
			this.panelCaption_Sep1.Name = "panelCaption_Sep1";
			this.panelCaption_Sep1.Size = new System.Drawing.Size(628, 1);
			this.panelCaption_Sep1.TabIndex = 2;
			// 
			// panelCaption_Sep2
			// 
			this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
			this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
			this.panelCaption_Sep2.Name = "panelCaption_Sep2";
			this.panelCaption_Sep2.Size = new System.Drawing.Size(628, 1);
			this.panelCaption_Sep2.TabIndex = 3;
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					  this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 40);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(628, 24);
			this.contextMenuBarItems.TabIndex = 106;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																						this.contextMenuItemProperties,
																						this.contextMenuItemSep1,
																						this.contextMenuItemRename,
																						this.contextMenuItemDuplicate,
																						this.contextMenuItemMove,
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
			// contextMenuItemDuplicate
			// 
			this.contextMenuItemDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDuplicate.Image")));
			this.contextMenuItemDuplicate.Name = "contextMenuItemDuplicate";
			this.contextMenuItemDuplicate.Text = "contextMenuItemDuplicate";
			this.contextMenuItemDuplicate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDuplicate_Click);
			// 
			// contextMenuItemMove
			// 
			this.contextMenuItemMove.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemMove.Image")));
			this.contextMenuItemMove.Name = "contextMenuItemMove";
			this.contextMenuItemMove.Text = "contextMenuItemMove";
			this.contextMenuItemMove.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemMove_Click);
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
			// 
			// numericEditor1.TemplateControl.DropDownControl
			// 
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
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
			// frmSelectFilter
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
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "frmSelectFilter";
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
			this.panelFolders.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
			this.winPanel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelCaption.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

}
