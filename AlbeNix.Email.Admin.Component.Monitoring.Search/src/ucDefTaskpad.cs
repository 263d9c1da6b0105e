/*
 * Shows a search page over monitoring folder items. A simple or advanced search control builds the
 * options, and btnSearch_Click fills a grid from the remote IMonitoringFolderItems service;
 * buttons and a context menu then act on the selected rows. The host calls UpdateInformation to
 * connect that service into mfis, and UpdateSecurity to read permissions and paging settings and
 * to select the simple tab, whose change handler creates the simple search control. Every row
 * keeps its IMonitoringFolderItem in its Tag, and view, details, deliver, delete, move, export and
 * Bayesian learning all read the items back from the selected rows. The Loading flag is raised
 * while the grid is refilled, and the row actions return early while it is set. With paging on,
 * only one page of the sorted results reaches the grid, and the page buttons rerun the search for
 * another page number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin.Component.Properties;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.TreeView;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// The state the handlers share is mfis, the row Tags holding items, the tab Tags holding
	/// cached search controls, and the members Loading, LeftControl, EnablePaging and
	/// PagingInformation, which are not declared in this class.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private Panel panelTop;
		internal Label lblCaption;
		internal PictureBox picCaption;
		private Panel panelLeft2;
		private Panel panelBottom;
		private System.ComponentModel.IContainer components;
		private Panel panelRight;
		/// <summary>
		/// Hidden toolbar whose items UpdateToolbar copies into the host's toolbar; the setup code
		/// puts only toolFolderProperties into it.
		/// </summary>
		private SmartToolBar smartToolBar1;
		private Tool toolNewItem;
		private Tool toolFolderProperties;
		private ImageList imagelistItems;
		/// <summary>
		/// Result grid. Each column is initialized with a key (IMAGE, DATE_SENT, SENDER, RECIPIENTS
		/// and so on), and the handlers use these keys in row.Cells[...] to write values and read
		/// them back.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		private Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		/// <summary>
		/// Hidden menu bar whose popup item contextMenuItemParent serves as the row context menu;
		/// ShowItemContextMenu moves the bar to the click point and opens the drop-down.
		/// </summary>
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private MenuItem contextMenuItemRefresh;
		/// <summary>
		/// Hidden menu bar whose contextMenuParent items UpdateContextMenu hands over to the host's
		/// context menu.
		/// </summary>
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private MenuItem contextMenuNewItem;
		private MenuItem contextMenuFolderProperties;
        private MenuItem contextMenuDeleteFolder;
		private Column colDateSent;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Column colSender;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Column colRecipients;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Column colSubject;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		private Column colSize;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Column colInformation;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
		private Xceed.Grid.DataCell celldataRowTemplate1column16;
		private MenuItem contextMenuItemDetails;
		private SeparatorTool separatorTool1;
		private Tool toolRefresh;
		private Panel panel1;
		private Label lblDesc;
		private TextEditor textEditor1;
		private NumericViewer numericViewer1;
		private NumericEditor numericEditor1;
		private NumericViewer numericViewer2;
		private NumericEditor numericEditor2;
		private DateViewer dateViewer1;
		private DateEditor dateEditor1;
		private TextEditor textEditor2;
		private TextEditor textEditor3;
		private TextEditor textEditor4;
		private NumericViewer numericViewer3;
		private NumericEditor numericEditor3;
		private TextEditor textEditor5;
		private ComboBoxTool comboPageLength;
		private NumericViewer numericViewer4;
		private NumericEditor numericEditor4;
		private DateViewer dateViewer2;
		private DateEditor dateEditor2;
		private TextEditor textEditor6;
		private TextEditor textEditor7;
		private TextEditor textEditor8;
		private NumericViewer numericViewer5;
		private NumericEditor numericEditor5;
		private TextEditor textEditor9;
		private WinPanel panelButtons;
		private Panel panel3;
		private WinButton btnMove;
		private Panel panelButtonsSep1;
		private WinButton btnDeliver;
		private WinPanel panelButtonsTop1;
		private Column colFolder;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
		private Xceed.Grid.DataCell celldataRowTemplate1column17;
		private WinButton btnDelete;
		private WinButton btnView;
		/// <summary>
		/// Search tab strip. Each tab's Tag caches the search control created for that tab, and
		/// btnSearch_Click reads the search options from the cached control of the selected tab.
		/// </summary>
		private SmartTabStrip tsSearch;
		private Tab tabSimple;
		private Tab tabAdvanced;
		private Column colRules;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column18;
		private Xceed.Grid.DataCell celldataRowTemplate1column18;
		private Column colAtatchments;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column19;
		private Xceed.Grid.DataCell celldataRowTemplate1column19;
		private MenuItem contextMenuItemView;
        private MenuItem contextMenuItemExport;
		private Panel panel9;
		private WinPanel panelPagingButtons;
		private WinPanel panelPagingPageNo;
		private WinButton btnNextPage;
		private WinButton btnPrevPage;
		private WinButton btnFirstPage;
		private WinButton btnLastPage;
        private WinButton btnSearch;
		private WinPanel panelGrid;
        private WinPanel panelClient;
        private SeparatorMenuItem contextMenuItemNewSep1;
        private SeparatorMenuItem contextMenuItemNewSep5;
        private MenuItem contextMenuItemDeliverNew;
        private SeparatorMenuItem contextMenuItemNewSep2;
        private MenuItem contextMenuItemDeliverToOtherNew;
        private MenuItem contextMenuItemDeleterNew;
        private SeparatorMenuItem contextMenuItemNewSep3;
        private MenuItem contextMenuItemMoveNew;
        private SeparatorMenuItem contextMenuItemNewSep4;
        private Panel panelSearchEx3;
        private Panel panelSearchButtonEx3;
        private Panel panelSearchClientEx3;
        private WinPanel panelPageSelectEx;
        private Label lblPage;
        private PopupMenuItem contextMenuItemBayesianParent;
        private MenuItem contextMenuItemBayesianLegitimate;
        private MenuItem contextMenuItemBayesianSpam;
		private Splitter splitter1;

        /// <summary>
        /// Remote item service, connected in UpdateInformation. Search, view, details, deliver,
        /// delete, move and Bayesian import all call it, and deliver and delete also cast it to
        /// IWebManagerFunctions and IWebManagerFilterOperations for whitelist and blacklist work.
        /// </summary>
        private IMonitoringFolderItems mfis;

		#region template code
        /// <summary>
        /// Builds the controls, applies fonts and the stored size, keeps the status bar handler,
        /// and fills every caption, column title and menu text from resources.
        /// </summary>
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				// Must run first, because every later line sets properties on controls that it
				// creates.
				InitializeComponent();

				// Fonts
                FontUtils.UpdateFont(this);

				// Layout
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Controls
				this.StatusBarEvent = StatusbarEventHandler;

				// Taskpad
				this.lblCaption.Text = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_LBLCAPTION");

				this.tabSimple.Text = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_GROUPSIMPLESEARCH");
				this.tabAdvanced.Text = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_GROUPADVANCEDSEARCH");
                
                this.btnSearch.Text = ResourceUtils.GetString("BTN_FIND");

                // The IMAGE column holds an int from 0 to 3 and is shown through a viewer built on
                // imagelistItems; the setup code names four entries in that list, keyed 0 to 3.
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                this.colFolder.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLFOLDER");
				this.colDateSent.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLDATESENT");
				this.colSender.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLSENDER");
				this.colRecipients.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLRECIPIENT");
				this.colSubject.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLSUBJECT");
				this.colSize.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLSIZE");
                this.colRules.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLRULESTRIGGERED");
                this.colAtatchments.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLATTACHMENTNAMES");

				this.colInformation.Title = ResourceUtils.GetString("PP4_FOLDERSEARCH_TASKPAD_COLADDITIONALINFO");
				this.contextMenuNewItem.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
				this.contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
				this.contextMenuDeleteFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETEFOLDER");
                
                this.contextMenuItemView.Text = ResourceUtils.GetString("ALLFORMS_MENU_VIEWMESSAGE");
                this.contextMenuItemDeliverNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELIVER");
                this.contextMenuItemDeliverToOtherNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELIVERCOPYTOOTHER");
                this.contextMenuItemDeleterNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_DELETE");
                this.contextMenuItemMoveNew.Text = ResourceUtils.GetString("ALLFORMS_MENU_MSG_MOVE");

				this.contextMenuItemDetails.Text = ResourceUtils.GetString("ALLFORMS_MENU_DETAILS");
                this.contextMenuItemExport.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_EXPORT_SELECTED");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                this.btnView.Text = ResourceUtils.GetString("BTN_VIEW");
                this.btnDeliver.Text = ResourceUtils.GetString("BTN_DELIVER");
                this.btnDelete.Text = ResourceUtils.GetString("BTN_DELETE");
                this.btnMove.Text = ResourceUtils.GetString("BTN_MOVE");

				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				// With no tab selected at start, the assignment of tabSimple in UpdateSecurity is
				// a real change of selection, and that change runs tsSearch_SelectedItemChanged to
				// create the simple search control.
				this.tsSearch.SelectedItem = null;
				// The page label stays blank until a paged search writes it.
				lblPage.Text = ""; 

                this.contextMenuItemBayesianParent.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING");
                this.contextMenuItemBayesianLegitimate.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING_ADD_HAM");
                this.contextMenuItemBayesianSpam.Text = ResourceUtils.GetString("PP4_FOLDERS_BTN_BAYESIAN_FILTERING_ADD_SPAM");
                this.contextMenuItemBayesianParent.Visible = true;
			}
			catch(Exception ex)
			{
				// Constructor errors are shown in frmException and not rethrown, so the taskpad
				// can be created with some texts left unset.
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Saves the control size while disposing, the counterpart of LoadControlSize in the
		/// constructor; this runs only when disposing is true, and errors are shown rather than
		/// rethrown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Layout
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					// Components
					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Invoked when another taskpad is shown or manage item is changed
		/// </summary>
		public override void ClearInformation()
		{
		}

		/// <summary>
		/// Invokes when user has moved to this taskpad
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				// Each row action needs at least one selected row plus a permission: view and move
				// need Edit, deliver needs Create, and delete needs Delete.
				// gridItems_SelectedRowsChanged applies the same rules whenever the selection
				// changes.
				btnView.Enabled = gridItems.SelectedRows.Count>0 && Permissions.Edit;
				btnDeliver.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Create;
				btnDelete.Enabled = gridItems.SelectedRows.Count>0 && Permissions.Delete;
				btnMove.Enabled = gridItems.SelectedRows.Count>0 && Permissions.Edit;
                
				// The toolbar tools for folder management are shown only to owners.
				toolNewItem.Visible = Permissions.Owner;
				toolFolderProperties.Visible = Permissions.Owner;

                // Paging and sorting come from the PPE_MONITORING_FOLDER_DISPLAY setting, which is
                // read through a table that is disposed when this block ends.
                using (TableSettings settingsTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // get folder display settings
                    ISetting settingFolderDisplay = settingsTable.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY");
                    if (settingFolderDisplay == null)
                    {
                        // A missing setting ends UpdateSecurity here. The catch below shows the
                        // error, and the tab selection at the end of the method is never made.
                        throw new Exception("Monitoring display settings not found");
                    }
                    IMonitoringFolderDisplaySettings settingsDisplay = (IMonitoringFolderDisplaySettings)settingFolderDisplay.Data;

                    // configure paging
                    EnablePaging = (settingsDisplay.Paging == MonitoringFolderPagingEnum.Paging);
                    // A fresh PagingInformation with the configured page size replaces the old one
                    // each time the taskpad is entered, so any earlier page number is lost.
                    PagingInformation = new PagingInformation(settingsDisplay.ItemsPerPage);
                    panelPagingButtons.Visible = EnablePaging;

                    // configure sorting
                    gridItems.SortedColumns.Clear();
                    foreach (Column column in gridItems.Columns)
                    {
                        // With paging on, every column is made unsortable and the order is the one
                        // btnSearch_Click gets from SortList, by DateProcessed descending. With
                        // paging off, the columns can be sorted in the grid.
                        column.CanBeSorted = !EnablePaging;
                    }

                    if (!EnablePaging)
                    {
                        // The sort list was cleared first, so colDateSent becomes the only sorted
                        // column, replacing the initial sort list from the setup code.
                        gridItems.SortedColumns.Add(colDateSent, false);
                    }                    
                }

				this.tsSearch.SelectedItem = tabSimple;
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}

		/// <summary>
		/// Called by owner form while user is leaving current taskpad
		/// </summary>
		public override void Leaving()
		{
			try
			{
				// Tells a fill loop that is running in btnSearch_Click to stop after its current
				// row.
				this.LeftControl = true;
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Updates folder specific toolbar
		/// </summary>
		/// <param name="toolbar"></param>
		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				// Adds each item of the hidden smartToolBar1 to the host's toolbar. Unlike
				// UpdateContextMenu, it does not clear the host's items first.
				for (int i=0; i<this.smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}

		/// <summary>
		/// Clear the contextmenu and update with component defined menu
		/// </summary>
		/// <param name="contextMenu"></param>
		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// The host's menu is emptied before the contextMenuParent items are added, so it
				// holds only this taskpad's entries.
				contextMenu.Items.Clear();
				for (int i=0; i<this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog(); 
			}
		}

		/// <summary>
		/// Just before the contextmenu is shown
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				try
				{
                    // Folder management entries are shown only to owners. This runs just before
                    // the host opens its menu, so the visibility follows the current permissions
                    // each time.
                    this.contextMenuNewItem.Visible = Permissions.Owner;
                    this.contextMenuFolderProperties.Visible = Permissions.Owner;
                    this.contextMenuDeleteFolder.Visible = Permissions.Owner;
                }
				catch(Exception ex)
				{
					frmException frm = new frmException(ex);
					frm.ShowDialog();
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Updates all data.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
                this.lblCaption.Text = Folder.Name;
                this.lblDesc.Text = Folder.Description;

                try
                {
                    // Connects the remote item service; every later use of mfis depends on this
                    // call succeeding.
                    mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
                }
                catch (Exception ex)
                {
                    // On failure the user sees the computer name and the error, the status bar is
                    // cleared, and the method returns with mfis and Loading left as they were.
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.UpdateStatusbar("", "", 0);

                    return;
                }

                // Loading is cleared only after a successful connection, which is what lets the
                // row actions run.
                this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Re-evaluates the row buttons whenever the grid selection changes, using the same rules
		/// as UpdateSecurity.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
                this.Cursor = Cursors.WaitCursor;

				btnView.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Edit;
				btnDeliver.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Create;
				btnDelete.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Delete;
				btnMove.Enabled = gridItems.SelectedRows.Count > 0 && this.Permissions.Edit;
            }
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A with no other modifier selects every data row. Modifiers is compared for
				// equality, so Ctrl+Shift+A does nothing.
				if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
				{
					gridItems.BeginInit();
					foreach (Xceed.Grid.DataRow row in gridItems.DataRows)
					{
						// Only unselected rows are added, so no row enters SelectedRows twice.
						if (!row.IsSelected)
						{
							gridItems.SelectedRows.Add(row);
						}
					}
					gridItems.EndInit();
				}
				else if (e.KeyCode == Keys.Apps)
				{
					// The context menu key opens the row menu at the grid's Left and Top. If the
					// event came from a data cell, ShowItemContextMenu also makes that cell's row
					// current.
					this.ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

        private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Only the right button opens the menu. This handler is wired both to the grid and
				// to every data cell template, so sender can be either one.
				if (e.Button != MouseButtons.Right)
				{
					return;
				}

				// e.X and e.Y are relative to the sender; ShowItemContextMenu converts them to
				// this control's coordinates.
				this.ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, EventArgs e)
		{
		}

		private void menuItemHelp_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sets up and opens the row context menu at pt, where pt is given relative to sender.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				if (sender is DataCell)
				{
					DataCell cell = (DataCell)sender;

					// Right-clicking a row outside the current selection replaces the selection
					// with that row. Right-clicking inside a multi-row selection keeps the whole
					// selection, so menu actions apply to every selected row.
					this.gridItems.CurrentRow = (Xceed.Grid.Row)cell.ParentRow;
					if (!this.gridItems.SelectedRows.Contains(this.gridItems.CurrentRow))
					{
						this.gridItems.SelectedRows.Clear();
						this.gridItems.SelectedRows.Add((Xceed.Grid.Row)cell.ParentRow);
					}

					// The point is converted from the cell's coordinates to the screen and then to
					// this taskpad's client area, because the menu bar is parented to this control
					// further down.
					pt = cell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Each entry is shown by selection count and permission. View and its separator
				// need a selection, the deliver entries need Create, delete needs Delete, move and
				// export need Edit, and Details needs exactly one row plus Edit. For example, a
				// user with only Create and two rows selected sees View, its separator, both
				// deliver entries and the separator after them.
				this.contextMenuItemView.Visible = gridItems.SelectedRows.Count > 0;
                this.contextMenuItemNewSep1.Visible = this.contextMenuItemView.Visible;
                this.contextMenuItemDeliverNew.Visible = this.Permissions.Create && gridItems.SelectedRows.Count > 0;
                this.contextMenuItemDeliverToOtherNew.Visible = this.Permissions.Create && gridItems.SelectedRows.Count > 0;
                this.contextMenuItemNewSep2.Visible = this.Permissions.Create && gridItems.SelectedRows.Count > 0;
				this.contextMenuItemDeleterNew.Visible = this.Permissions.Delete && gridItems.SelectedRows.Count > 0;
				this.contextMenuItemNewSep3.Visible = this.Permissions.Edit && gridItems.SelectedRows.Count > 0;
                this.contextMenuItemMoveNew.Visible = this.Permissions.Edit && gridItems.SelectedRows.Count > 0;
                this.contextMenuItemNewSep4.Visible = this.Permissions.Edit && gridItems.SelectedRows.Count > 0;
				this.contextMenuItemDetails.Visible = gridItems.SelectedRows.Count == 1 && this.Permissions.Edit;
                this.contextMenuItemExport.Visible = gridItems.SelectedRows.Count > 0 && this.Permissions.Edit;

                this.contextMenuItemBayesianParent.Visible = Permissions.Edit && gridItems.SelectedRows.Count > 0;
                // The last separator and Refresh are hidden each time this menu opens.
                this.contextMenuItemNewSep5.Visible = false;
				this.contextMenuItemRefresh.Visible = false;

				// The hidden bar is parented to this control, undocked and shrunk to zero size,
				// then placed at pt so that the drop-down opens where the user clicked.
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;
				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;

                // The drop-down opens only if at least one entry is visible. With no rows selected
                // every entry above is hidden, so a right-click on empty grid space opens nothing.
                bool anyVisible = false;
				foreach (SmartItem menuItem in this.contextMenuItemParent.Items)
				{
                    if (menuItem.Visible)
					{
						anyVisible = true;
					}
				}
				if (anyVisible)
				{
					this.contextMenuItemParent.OpenDropDown();
				}
			}
			catch(Exception ex)
			{
                frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void gridItems_Sorted(object sender, EventArgs e)
		{
			gridItems.Width += 1;
		}

		#endregion

		private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Both the toolbar tool and the menu entry are wired to this handler, and the
				// Owner check guards both.
				if (this.Permissions.Owner)
				{
					this.Folder.FolderProperties(this.FindForm(), false);
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Refresh reruns UpdateInformation, which reconnects mfis and reloads the caption
				// and description; it does not rerun the search.
				this.UpdateInformation();
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

        /// <summary>
        /// Shows the stored XML of the single selected item. With zero or several rows selected,
        /// nothing happens.
        /// </summary>
        private void contextMenuDetails_Click(object sender, SmartItemClickEventArgs e)
        {
            if (gridItems.SelectedRows.Count == 1)
            {
                XmlDocument xmlDoc = new XmlDocument();

                // The progress form covers only the remote fetch and the XML load, and it is
                // closed before the details dialog opens.
                using (new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
                {
                    IMonitoringFolderItem mfi = (IMonitoringFolderItem)gridItems.SelectedRows[0].Tag;

                    // GetXmlContent returns bytes, which are wrapped in a MemoryStream for
                    // XmlDocument.Load.
                    using (MemoryStream stream = new MemoryStream(mfis.GetXmlContent(mfi)))
                    {
                        xmlDoc.Load(stream);
                    }
                }

                using (frmXmlDetails dlg = new frmXmlDetails(xmlDoc))
                {
                    dlg.ShowDialog(this.FindForm());
                }
            }
        }

        /// <summary>
        /// Swaps the search control shown above the grid to match the selected tab. Each tab's
        /// control is created once and cached in that tab's Tag.
        /// </summary>
        private void tsSearch_SelectedItemChanged(object sender, EventArgs e)
        {
            UserControl uctrl = null;
            if (tabSimple.Selected)
            {
                if (tabSimple.Tag == null)
                {
                    // Only the simple control's SearchEvent is wired to btnSearch_Click. A search
                    // raised this way has the control as its sender, so the paging branch keeps
                    // the current page number instead of resetting it.
                    uctrl = new ucFldSearchSimple(Folder);
                    (uctrl as ucFldSearchSimple).SearchEvent += new EventHandler(btnSearch_Click);
                }
                else
                {
                    uctrl = (UserControl)tabSimple.Tag;
                }
                tabSimple.Tag = uctrl;
            }
            else if (tabAdvanced.Selected)
            {
                if (tabAdvanced.Tag == null)
                {
                    uctrl = new ucFldSearchAdv(Folder);
                }
                else
                {
                    uctrl = (UserControl)tabAdvanced.Tag;
                }
                tabAdvanced.Tag = uctrl;
            }
            else
            {
                // When no tab is selected, as right after the constructor, the panel is left
                // unchanged.
                return;
            }
            uctrl.Dock = DockStyle.Fill;
            // The new control is added at the end, and controls at index 0 are removed until one
            // remains. For example, if the panel holds the simple control and the advanced tab is
            // chosen, the panel briefly holds both and then only the advanced one. Removed
            // controls stay cached in their tab's Tag for reuse.
            this.panelSearchClientEx3.Controls.Add(uctrl);
            while (panelSearchClientEx3.Controls.Count > 1)
            {
                panelSearchClientEx3.Controls.RemoveAt(0);
            }
        }

        /// <summary>
        /// Runs the search and fills the grid. It is also called by the page buttons and by the
        /// simple control's SearchEvent, which keep the page number because their sender is not
        /// btnSearch.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                IMonitoringFolderSearchOptions options = null;
                if (tabSimple.Selected)
                {
                    // The options come from the cached control of the selected tab; any tab other
                    // than the simple one is treated as advanced.
                    options = (tabSimple.Tag as ucFldSearchSimple).Options;
                }
                else
                {
                    options = (tabAdvanced.Tag as ucFldSearchAdv).Options;
                }

                // Loading makes the row actions return early while the grid is refilled; the
                // finally block clears it again.
                Loading = true;

                // The search panel and the page panel are disabled during the Application.DoEvents
                // call and the fill below, so their buttons cannot start another search meanwhile.
                this.panelSearchEx3.Enabled = false;
                this.panelPageSelectEx.Enabled = false;

                SaveAndClearGridSelection(gridItems);

                UpdateStatusbar(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PROGRESS_READINGLIST"), "", 0);
                // Processes pending messages so the status text is painted before the remote call
                // holds the UI thread.
                Application.DoEvents();

                // get list
                IList<IMonitoringFolderItem> foundItems = this.mfis.Search(Installation.Id, options, null, null, 0, -1, MonitoringFolderItemSortColumnEnum.DateProcessed, GenericSortDirectionEnum.Descending);
                
                // check paging and cut list if necessary
                if (this.EnablePaging)
                {
                    // The full result count is passed to UpdateItemCount before the list is cut to
                    // one page.
                    this.PagingInformation.UpdateItemCount(foundItems.Count);

                    // reset page number on search button
                    if (sender == btnSearch)
                    {
                        // Only a click on the search button restarts at the first page; the page
                        // buttons and the simple control's event keep the page number they set or
                        // had.
                        this.PagingInformation.PageNo = 0;
                    }

                    // First and previous are enabled together from CanStepBack, and next and last
                    // from CanStepForward. The page handlers below rely on this to keep PageNo in
                    // range.
                    btnFirstPage.Enabled = PagingInformation.CanStepBack();
                    btnPrevPage.Enabled = PagingInformation.CanStepBack();
                    btnNextPage.Enabled = PagingInformation.CanStepForward();
                    btnLastPage.Enabled = PagingInformation.CanStepForward();
                    // The label shows PageNo + 1 as the current page, or 0 when there are no
                    // pages. For example, PageNo 2 with PageCount 5 shows page 3 of 5, and an
                    // empty result with PageCount 0 shows 0 of 0.
                    lblPage.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PAGING_PAGENO", Convert.ToString((PagingInformation.PageCount>0) ? (PagingInformation.PageNo + 1) : 0), PagingInformation.PageCount);
                    panelPagingButtons.Enabled = true;

                    // The results are sorted by DateProcessed, descending, then cut starting at
                    // StartEnumerateIndex with length PageSize, so only the current page reaches
                    // the grid.
                    foundItems = this.mfis.CutList(this.mfis.SortList(Installation.Id, foundItems, MonitoringFolderItemSortColumnEnum.DateProcessed, GenericSortDirectionEnum.Descending), this.PagingInformation.StartEnumerateIndex, this.PagingInformation.PageSize);
                }
                
                // on this point we only need the folder object for the .FullName property
                using (TableMonitoringFolder tableFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (IMonitoringFolderItem mfi in foundItems)
                    {
                        // Each item becomes a new row whose Tag holds the item; every row action
                        // reads the item back from there.
                        DataRow row = this.gridItems.DataRows.AddNew();

                        IMonitoringFolder rowFolder = tableFolders.GetMonitoringFolderByID(mfi.MonitoringFolderId);
                        // An item whose folder can no longer be found gets an empty folder cell.
                        row.Cells["FOLDER"].Value = (rowFolder != null) ? rowFolder.FullName : null;
                        // The image index encodes attachments and read state: 0 is unread without
                        // attachments, 1 unread with attachments, 2 read without, and 3 read with.
                        // btnView_Click sets a row to 2 or 3 when it marks the item read.
                        if (mfi.HasAttachments && !mfi.IsRead)
                        {
                            row.Cells["IMAGE"].Value = 1;
                        }
                        else if (!mfi.HasAttachments && mfi.IsRead)
                        {
                            row.Cells["IMAGE"].Value = 2;
                        }
                        else if (mfi.HasAttachments && mfi.IsRead)
                        {
                            row.Cells["IMAGE"].Value = 3;
                        }
                        else
                        {
                            row.Cells["IMAGE"].Value = 0;
                        }

                        row.Cells["DATE_SENT"].Value = mfi.DateProcessed;
                        row.Cells["SENDER"].Value = mfi.Sender.Address;
                        // Recipients and subject pass through StringUtils.ClipString with a limit
                        // of 1000 and "..." before they are displayed.
                        row.Cells["RECIPIENTS"].Value = StringUtils.ClipString(mfi.Recipients.Format(RecipientListTypeEnum.RecipientAndRealRecipient), 1000, "...");
                        row.Cells["SUBJECT"].Value = StringUtils.ClipString(mfi.Subject, 1000, "...");
                        row.Cells["SIZE"].Value = mfi.SizeKB;
                        // Attachment names and triggered rules are shown with their | separators
                        // replaced by commas.
                        row.Cells["ATTACHMENTS"].Value = mfi.Attachments.ToString().Replace("|", ",");
                        row.Cells["RULES"].Value = mfi.Rules.ToString().Replace("|", ",");
                        // The information cell is filled only when a challenge-response was sent;
                        // otherwise it stays null.
                        row.Cells["INFORMATION"].Value = (mfi.ChallengeResponseSent) ? ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ADDITIONALINFORMATION_CHALLENGERESPONSEPENDING") : null;
                        row.Tag = mfi;
                        // Rows are added hidden. The grid went through SaveAndClearGridSelection
                        // before the fill and is passed to RestoreGrid after the loop.
                        row.Visible = false;

                        row.EndEdit();

                        UpdateStatusbar(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PROGRESS_READINGMESSAGES", this.gridItems.DataRows.Count, this.PagingInformation.PageSize), "", MathUtils.GetPercentage(this.gridItems.DataRows.Count, 100));

                        // Leaving sets LeftControl, so switching away from the taskpad stops the
                        // fill after the current row; rows already added stay in the grid.
                        if (LeftControl)
                        {
                            break;
                        }
                    }
                }

                RestoreGrid(gridItems);

                // The item count in the status bar is the number of rows in the grid, which with
                // paging covers only the current page.
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count), 0);

                Loading = false;

                if (this.EnablePaging)
                {
                    // The page panel starts disabled from the setup code and is disabled again at
                    // the top of this method. It is enabled only after a successful paged search.
                    panelPageSelectEx.Enabled = true;
                }

                // The no-results message appears only for the first page or when paging is off.
                // For example, with paging on, an empty page 3 shows no message.
                if ((this.EnablePaging && this.PagingInformation.PageNo == 0) || !this.EnablePaging)
                {
                    if (this.gridItems.DataRows.Count == 0)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_NORESULTSFOUND"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
            finally
            {
                // Runs even after an error: the search panel comes back, Loading clears and the
                // status bar empties. After a failed search the page panel stays disabled.
                this.panelSearchEx3.Enabled = true;
                Loading = false;
                UpdateStatusbar("", "", 0);
            }
        }
                
        /// <summary>
        /// The menu entries for view, deliver, delete and move forward to the button handlers,
        /// which hold the Loading and selection checks.
        /// </summary>
        private void contextMenuItemView_Click(object sender, SmartItemClickEventArgs e)
        {
        	btnView_Click(sender, new EventArgs()); 
        }

        /// <summary>
        /// Opens one message window per selected row; it also runs on a double-click of any data
        /// cell. Nothing happens while Loading is set.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if(this.Loading)
                {
                    return;
                }

                using (new QuariTo.Common.SleepCursor(this.FindForm()))
                {
                    foreach (DataRow dataRow in this.gridItems.SelectedRows)
                    {
                        IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);
                        // The full message is fetched through mfis and shown in a new, non-modal
                        // frmArchiveMessage64 that stays open after this loop ends.
                        IMonitoringEmailMessage msg = mfis.GetMonitoringEmailMessage(mfiItem);

                        frmArchiveMessage64 frm = new frmArchiveMessage64(Installation, Folder, mfis, false);
                        frm.DisplayMessageDetails(msg);
                        frm.CheckAndCreateReportNodes(mfiItem);
                        frm.CreateBodypartTree(null, msg, msg.Root);

                        // Viewing marks the item read on the server and sets its IMAGE cell to 3
                        // with attachments or 2 without, matching the mapping used when the grid
                        // is filled.
                        mfis.SetIsRead(mfiItem);
                        dataRow.Cells["IMAGE"].Value = mfiItem.HasAttachments ? 3 : 2;

                        frm.Show();
                        frm.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }
        
        private void contextMenuItemDeliverNew_Click(object sender, SmartItemClickEventArgs e)
        {
            btnDeliver_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Delivers the selected items after frmDeliverOptions, optionally whitelisting senders,
        /// domains and IPs. It then removes the delivered rows and reports the whitelist results.
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }

                if (this.gridItems.SelectedRows.Count > 0)
                {
                    using (TableMonitoringFolder tableMonitoringFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        using (frmDeliverOptions frm = new frmDeliverOptions())
                        {
                            // whitelisting only for anti-spam or combined anti-spam product
                            frm.ShowAntiSpamOptions =
                                Installation.License.Application == LicenseApplicationTypeEnum.Email ||
                                Installation.License.Application == LicenseApplicationTypeEnum.Anti_Spam ||
                                Installation.License.Application == LicenseApplicationTypeEnum.Email_And_BWA ||
                                Installation.License.Application == LicenseApplicationTypeEnum.EMail_Advanced_Edition;

                            // only show the follow rules option on relevant products
                            frm.ShowRuleOptions =
                                Installation.License.Application == LicenseApplicationTypeEnum.EMail_Advanced_Edition ||
                                Installation.License.Application == LicenseApplicationTypeEnum.EMail_Live_Monitor ||
                                Installation.License.Application == LicenseApplicationTypeEnum.EMail_Server ||
                                Installation.License.Application == LicenseApplicationTypeEnum.Email_And_BWA;

                            // Cancelling the options dialog ends the method before any item is
                            // touched.
                            if (frm.ShowDialog(this.FindForm()) != DialogResult.OK)
                            {
                                return;
                            }

                            // Collects one entry per address or IP that was tried, together with
                            // its outcome, for frmAddToFilterResult at the end.
                            List<KeyValuePair<string, FilterAddSkippedEnum>> addresses = new List<KeyValuePair<string, FilterAddSkippedEnum>>();

                            using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"), this.gridItems.SelectedRows.Count, true))
                            {
                                // Rows are collected here and removed after the loop, because
                                // removing them from the grid inside the foreach would change the
                                // selection being enumerated.
                                List<DataRow> rowsToRemove = new List<DataRow>();

                                foreach (DataRow dataRow in this.gridItems.SelectedRows)
                                {
                                    List<IEmailAddress> filterList = new List<IEmailAddress>();
                                    List<IPAddress> ipFilterList = new List<IPAddress>();

                                    IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);
                                    // Items whose folder cannot be found are skipped entirely:
                                    // they are not delivered, not counted in the progress, and
                                    // left in the grid.
                                    IMonitoringFolder folder = tableMonitoringFolders.GetMonitoringFolderByID(mfiItem.MonitoringFolderId);

                                    if (folder != null)
                                    {
                                        // A folder with delivery confirmation asks once per item;
                                        // No skips only that item, and its row stays in the grid.
                                        if (folder.HasDeliveryConfirmation && MessageBox.Show(FindForm(), folder.DeliveryConfirmation, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                        {
                                            continue;
                                        }

                                        // add sender and ip
                                        if (frm.ShowAntiSpamOptions)
                                        {
                                            // Postmaster addresses are never whitelisted. From is
                                            // added next to Sender only when its address hash
                                            // differs, so the same address is not sent twice; the
                                            // domain checks below work the same way on domain
                                            // hashes.
                                            if (frm.AddToEmailWhitelist && !mfiItem.Sender.IsPostmaster)
                                            {
                                                filterList.Add(mfiItem.Sender);
                                            }

                                            if (frm.AddToEmailWhitelist && !mfiItem.From.IsPostmaster && mfiItem.Sender.AddressHash != mfiItem.From.AddressHash)
                                            {
                                                filterList.Add(new EmailAddress(mfiItem.From.Address));
                                            }

                                            if (frm.AddDomainToEmailWhitelist && !mfiItem.Sender.IsPostmaster)
                                            {
                                                filterList.Add(new EmailAddress(mfiItem.Sender.EmailDomain));
                                            }

                                            if (frm.AddDomainToEmailWhitelist && !mfiItem.From.IsPostmaster && mfiItem.Sender.DomainHash != mfiItem.From.DomainHash)
                                            {
                                                filterList.Add(new EmailAddress(mfiItem.From.EmailDomain));
                                            }

                                            // add ip address to list, skipping None/Any addresses and duplicates
                                            if (frm.AddToIPWhitelist && !mfiItem.IpAddress.Equals(IPAddress.None) && !mfiItem.IpAddress.Equals(IPAddress.Any) && !ipFilterList.Contains(mfiItem.IpAddress))
                                            {
                                                ipFilterList.Add(mfiItem.IpAddress);
                                            }
                                        }

                                        // Delivery runs with the user name, this machine's name
                                        // and the dialog's ProcessFollowingRules choice, before
                                        // any whitelist call.
                                        mfis.Deliver(new User(Installation.User.Name), Environment.MachineName, mfiItem, frm.ProcessFollowingRules, false);

                                        rowsToRemove.Add(dataRow);

                                        #region PERFORMANCE ISSUE: multiple web service requests for every message to check if it is in white-list
                                        // we need to add one by one to make sure that duplicates not added
                                        if (filterList.Count > 0)
                                        {
                                            // The web manager options are read once per row, and
                                            // only when there are addresses to add; they decide
                                            // which user argument goes to the filter calls.
                                            IWebManagerOptions webManagerOptions = ((IWebManagerFunctions)mfis).GetWebManagerOptions(Installation.Id);

                                            foreach (IEmailAddress filterEntry in filterList)
                                            {
                                                // An address on the whitelist exclusion list is
                                                // reported as Excluded and not added; otherwise the
                                                // result of AddToFilter is reported.
                                                if (((IWebManagerFilterOperations)mfis).ExistsInWhitelistExclude(Installation.Id, filterEntry))
                                                {
                                                    addresses.Add(new KeyValuePair<string, FilterAddSkippedEnum>(filterEntry.Address, FilterAddSkippedEnum.Excluded));
                                                }
                                                else
                                                {
                                                    // The user argument is null for administrators or
                                                    // when UserBasedLists is off; otherwise it is a User
                                                    // built from the DomainUser parsed from the current
                                                    // login name.
                                                    addresses.Add(new KeyValuePair<string, FilterAddSkippedEnum>(filterEntry.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, filterEntry, (Installation.User.IsAdministrator == true || webManagerOptions.UserBasedLists == false) ? null : new User(new DomainUser(Installation.User.Name).User))));
                                                }
                                            }
                                        }
                                        #endregion

                                        // add ip address to white list
                                        if (ipFilterList.Count > 0)
                                        {
                                            foreach (IPAddress ip in ipFilterList)
                                            {
                                                // Internal IPs are reported as Internal and never
                                                // sent to the filter.
                                                if (IpUtils.IsInternal(ip))
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.Internal));
                                                }
                                                else
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(ip.ToString(), ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, IpRangeTypeEnum.Whitelist, ip)));
                                                }
                                            }
                                        }

                                        // Progress advances only for rows whose folder was found
                                        // and which were not declined. Cancel stops before the
                                        // next row, and rows delivered so far are still removed
                                        // below.
                                        frmProgress.StepStatus();
                                        if (frmProgress.Cancel)
                                        {
                                            break;
                                        }
                                    }
                                }

                                this.gridItems.BeginInit();

                                // Clearing the selection before removing rows leaves the remaining
                                // rows unselected.
                                this.gridItems.SelectedRows.Clear();

                                foreach (DataRow row in rowsToRemove)
                                {
                                    this.gridItems.DataRows.Remove(row);
                                }

                                this.gridItems.EndInit();
                            }

                            // The result dialog appears only if some address or IP was tried.
                            if (addresses.Count > 0)
                            {
                                using (frmAddToFilterResult resultForm = new frmAddToFilterResult(addresses))
                                {
                                    resultForm.ShowDialog(FindForm());
                                }
                            }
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
        /// <summary>
        /// Delivers a copy of each selected item to the address picked in frmDeliverToOther; the
        /// rows stay in the grid.
        /// </summary>
        private void contextMenuItemDeliverToOtherNew_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }

                if (this.gridItems.SelectedRows.Count > 0)
                {
                    using (TableMonitoringFolder tableMonitoringFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        using (frmDeliverToOther frm = new frmDeliverToOther(Installation))
                        {
                            // Cancelling the recipient dialog ends the method before any delivery.
                            if (frm.ShowDialog(this.FindForm()) != DialogResult.OK)
                            {
                                return;
                            }

                            using (ProgressForm frmProgress = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"), this.gridItems.SelectedRows.Count, true))
                            {
                                foreach (DataRow dataRow in this.gridItems.SelectedRows)
                                {
                                    IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);
                                    IMonitoringFolder folder = tableMonitoringFolders.GetMonitoringFolderByID(mfiItem.MonitoringFolderId);
                                    // Items whose folder is not found are skipped without stepping
                                    // the progress.
                                    if (folder != null)
                                    {
                                        if (folder.HasDeliveryConfirmation && MessageBox.Show(FindForm(), folder.DeliveryConfirmation, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                        {
                                            // Here, No on a folder's delivery confirmation returns
                                            // from the whole method, so the remaining selected
                                            // rows are not processed.
                                            return;
                                        }

                                        // The recipient list holds only the chosen address.
                                        this.mfis.Deliver(new User(Installation.User.Name), Environment.MachineName, mfiItem, new RecipientList(frm.SelectedEmailAddress), true, false);

                                        frmProgress.StepStatus();
                                        if (frmProgress.Cancel)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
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
        
        private void contextMenuItemDeleterNew_Click(object sender, SmartItemClickEventArgs e)
        {
            btnDel_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Deletes the selected items, optionally blacklisting senders, domains and IPs. It then
        /// removes the deleted rows and reports the blacklist results.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }

                if (this.gridItems.SelectedRows.Count > 0)
                {
                    using (TableMonitoringFolder tableMonitoringFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        using (frmDeleteOptions frm = new frmDeleteOptions())
                        {
                            // The delete options dialog is offered only for these four licence
                            // types; for any other licence the method goes straight to deleting
                            // without a dialog.
                            if ((Installation.License.Application == LicenseApplicationTypeEnum.EMail_Advanced_Edition) ||
                                (Installation.License.Application == LicenseApplicationTypeEnum.Email_And_BWA) ||
                                (Installation.License.Application == LicenseApplicationTypeEnum.Email_Live_Monitor_Advanced_Edition) ||
                                (Installation.License.Application == LicenseApplicationTypeEnum.EMail_Server))
                            {
                                // ShowDialog replaces this value with the user's choice. The
                                // checks on frm.DialogResult below keep blacklisting off for
                                // licences that never show the dialog, since a new form's
                                // DialogResult is None.
                                frm.DialogResult = DialogResult.OK;
                                if (frm.ShowDialog(this.FindForm()) != DialogResult.OK)
                                {
                                    return;
                                }
                            }

                            List<KeyValuePair<string, FilterAddSkippedEnum>> addresses = new List<KeyValuePair<string, FilterAddSkippedEnum>>();

                            using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"), this.gridItems.SelectedRows.Count, true))
                            {
                                List<DataRow> rowsToRemove = new List<DataRow>();

                                foreach (DataRow dataRow in this.gridItems.SelectedRows)
                                {
                                    // filter list
                                    List<IEmailAddress> filterList = new List<IEmailAddress>();
                                    // create ip filter list
                                    List<IPAddress> ipFilterList = new List<IPAddress>();
                                    // create variables
                                    IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);
                                    IMonitoringFolder folder = tableMonitoringFolders.GetMonitoringFolderByID(mfiItem.MonitoringFolderId);

                                    if (folder != null)
                                    {
                                        // Delete confirmation is asked once per item; No skips
                                        // only that item and leaves its row.
                                        if (folder.HasDeleteConfirmation && MessageBox.Show(FindForm(), folder.DeleteConfirmation, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                        {
                                            continue;
                                        }

                                        if (frm.DialogResult == DialogResult.OK && frm.AddToEmailBlacklist && !mfiItem.Sender.IsPostmaster)
                                        {
                                            filterList.Add(mfiItem.Sender);
                                        }

                                        // check from also
                                        if (frm.DialogResult == DialogResult.OK && frm.AddToEmailBlacklist && !mfiItem.From.IsPostmaster && mfiItem.Sender.AddressHash != mfiItem.From.AddressHash)
                                        {
                                            filterList.Add(new EmailAddress(mfiItem.From.Address));
                                        }

                                        if (frm.DialogResult == DialogResult.OK && frm.AddDomainToEmailBlacklist && !mfiItem.Sender.IsPostmaster)
                                        {
                                            filterList.Add(new EmailAddress(mfiItem.Sender.EmailDomain));
                                        }

                                        // check from also
                                        if (frm.DialogResult == DialogResult.OK && frm.AddDomainToEmailBlacklist && !mfiItem.From.IsPostmaster && mfiItem.Sender.DomainHash != mfiItem.From.DomainHash)
                                        {
                                            filterList.Add(new EmailAddress(mfiItem.From.EmailDomain));
                                        }

                                        // add ip address to list only if used as blacklist, only once
                                        if (frm.DialogResult == DialogResult.OK && frm.AddToIPBlacklist && !mfiItem.IpAddress.Equals(IPAddress.None) && !ipFilterList.Contains(mfiItem.IpAddress))
                                        {
                                            // Unlike the whitelist path, only IPAddress.None is
                                            // excluded here, not IPAddress.Any.
                                            ipFilterList.Add(mfiItem.IpAddress);
                                        }

                                        // The item is deleted before any blacklist call is made.
                                        mfis.Delete(new User(Installation.User.Name), Environment.MachineName, mfiItem);
                                        
                                        rowsToRemove.Add(dataRow);

                                        #region PERFORMANCE ISSUE: multiple web service requests for every message to check if it is in black-list
                                        if (filterList.Count > 0)
                                        {
                                            IWebManagerOptions webManagerOptions = ((IWebManagerFunctions)mfis).GetWebManagerOptions(Installation.Id);

                                            foreach (IEmailAddress filterEntry in filterList)
                                            {
                                                // Addresses already on the blacklist are reported as
                                                // AlreadyExists and not added. The same
                                                // user-argument rule as in delivery chooses the
                                                // list.
                                                if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, filterEntry, (Installation.User.IsAdministrator == true || webManagerOptions.UserBasedLists == false) ? null : new User(new DomainUser(Installation.User.Name).User)))
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(filterEntry.Address, FilterAddSkippedEnum.AlreadyExists));
                                                }
                                                else
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(filterEntry.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, filterEntry, (Installation.User.IsAdministrator == true || webManagerOptions.UserBasedLists == false) ? null : new User(new DomainUser(Installation.User.Name).User))));
                                                }
                                            }
                                        }
                                        #endregion

                                        if (ipFilterList.Count > 0)
                                        {
                                            foreach (IPAddress ip in ipFilterList)
                                            {
                                                // IPs are checked in order: internal addresses are
                                                // reported as Internal, existing blacklist entries
                                                // as AlreadyExists, and only the rest are added.
                                                if (IpUtils.IsInternal(ip))
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.Internal));
                                                }
                                                else if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, IpRangeTypeEnum.Blacklist, ip))
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.AlreadyExists));
                                                }
                                                else
                                                {
                                                    addresses.Add(new KeyValuePair<string, QuariTo.AlbeNix.Email.Data.Common.FilterAddSkippedEnum>(ip.ToString(), ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, IpRangeTypeEnum.Blacklist, ip)));
                                                }
                                            }
                                        }

                                        // Progress, cancel and row removal work as in
                                        // btnDeliver_Click.
                                        frmProgress.StepStatus();
                                        if (frmProgress.Cancel)
                                        {
                                            break;
                                        }
                                    }
                                }

                                this.gridItems.BeginInit();

                                this.gridItems.SelectedRows.Clear();

                                foreach (DataRow row in rowsToRemove)
                                {
                                    this.gridItems.DataRows.Remove(row);
                                }

                                this.gridItems.EndInit();
                            }

                            if (addresses.Count > 0)
                            {
                                using (frmAddToFilterResult resultForm = new frmAddToFilterResult(addresses))
                                {
                                    resultForm.ShowDialog(FindForm());
                                }
                            }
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

        private void contextMenuItemMoveNew_Click(object sender, SmartItemClickEventArgs e)
        {
            btnMove_Click(sender, new EventArgs());  
        }

        /// <summary>
        /// Moves the selected items into the folder chosen in frmMoveToMonitoringFolder and removes
        /// the moved rows.
        /// </summary>
        private void btnMove_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Loading)
                {
                    return;
                }

                if (this.gridItems.SelectedRows.Count > 0)
                {
                    using (TableMonitoringFolder tableMonitoringFolders = new TableMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The move dialog needs the monitoring folders component, looked up by its
                        // assembly name. Without it the method throws, and the catch shows the
                        // error.
                        IAlbeNixEmailComponent component = Folder.Component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Monitoring.Folders.dll");
                        if (component == null)
                        {
                            throw new Exception("Monitoring folder component not found");
                        }

                        using (frmMoveToMonitoringFolder frm = new frmMoveToMonitoringFolder(component.Installation, component.ParentFolder, false))
                        {
                            if (frm.ShowDialog(this.FindForm()) != DialogResult.OK)
                            {
                                return;
                            }

                            // The progress form is sized to the selection count. Cancel stops
                            // before the next row, and rows moved so far are still removed.
                            using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"), this.gridItems.SelectedRows.Count, true))
                            {
                                List<DataRow> rowsToRemove = new List<DataRow>();

                                foreach (DataRow dataRow in this.gridItems.SelectedRows)
                                {
                                    IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);
                                    IMonitoringFolder folder = tableMonitoringFolders.GetMonitoringFolderByID(mfiItem.MonitoringFolderId);

                                    if (folder != null)
                                    {
                                        // if not already in same folder
                                        if (mfiItem.MonitoringFolderId != frm.DestinationFolder.Id)
                                        {
                                            // Move confirmation is asked once per item; No skips
                                            // that item without stepping the progress.
                                            if (folder.HasMoveConfirmation && MessageBox.Show(FindForm(), folder.MoveConfirmation, ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                            {
                                                continue;
                                            }

                                            this.mfis.Move(new User(Installation.User.Name), Environment.MachineName, mfiItem, frm.DestinationFolder.Id);

                                            rowsToRemove.Add(dataRow);
                                       }

                                        frmProgress.StepStatus();
                                        if (frmProgress.Cancel)
                                        {
                                            break;
                                        }
                                    }
                                }

                                this.gridItems.BeginInit();

                                this.gridItems.SelectedRows.Clear();

                                foreach (DataRow row in rowsToRemove)
                                {
                                    this.gridItems.DataRows.Remove(row);
                                }

                                this.gridItems.EndInit();
                            }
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

        #region export
        /// <summary>
        /// Writes the selected rows to a tab-separated text file, with lines starting with ';'
        /// before and after them. Nothing happens while Loading is set or when no rows are
        /// selected.
        /// </summary>
        private void contextMenuItemExport_Click(object sender, SmartItemClickEventArgs e)
        {
            if (Loading)
            {
                return;
            }

            if (this.gridItems.SelectedRows.Count > 0)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    // The save dialog requires an existing folder and asks before overwriting, and
                    // FileMode.Create then replaces any existing file.
                    dlg.CheckPathExists = true;
                    dlg.OverwritePrompt = true;
                    dlg.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_CAPTION");
                    dlg.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_FILTER");
                    dlg.FileName = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_DEFFILENAME");
                    if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // The progress form advances once per written row.
                        using (ProgressForm frm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), this.gridItems.SelectedRows.Count, false))
                        {
                            using (FileStream fileOut = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
                            {
                                using (StreamWriter streamOut = new StreamWriter(fileOut))
                                {
                                    // The header records the folder name and the number of
                                    // selected rows, and it names the five columns that follow.
                                    streamOut.WriteLine(";[AlbeNix] folder list export");
                                    streamOut.WriteLine(";Folder name      :" + Folder.Name);
                                    streamOut.WriteLine(";Number of entries:" + this.gridItems.SelectedRows.Count.ToString());
                                    streamOut.WriteLine(";");
                                    streamOut.WriteLine(";Date[TAB]Sender[TAB]Recipient(s)[TAB]Subject[TAB]Size (KB)");

                                    // Rows are written in SelectedRows order, one line each: date,
                                    // sender, recipients, subject and size in KB, separated by
                                    // tabs.
                                    for (int i = 0; i < this.gridItems.SelectedRows.Count; i++)
                                    {
                                        DataRow row = (DataRow)this.gridItems.SelectedRows[i];

                                        // The DATE_SENT cell holds the DateTime set from
                                        // DateProcessed. It is written with DateTime.ToString, so
                                        // the format follows the current culture.
                                        DateTime date = (DateTime)row.Cells["DATE_SENT"].Value;
                                        streamOut.Write(date.ToString());
                                        streamOut.Write("\t");
                                        streamOut.Write(row.Cells["SENDER"].Value);
                                        streamOut.Write("\t");
                                        streamOut.Write(row.Cells["RECIPIENTS"].Value);
                                        streamOut.Write("\t");
                                        streamOut.Write(row.Cells["SUBJECT"].Value);
                                        streamOut.Write("\t");
                                        // The size is written as the raw number, without the "0
                                        // KB" format the grid column uses.
                                        streamOut.Write(row.Cells["SIZE"].Value);
                                        streamOut.Write(Environment.NewLine);
                                        frm.StepStatus();
                                    }

                                    streamOut.WriteLine(";End of file");
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region paging
        /// <summary>
        /// The page buttons set PageNo and rerun the search with themselves as the sender, so
        /// btnSearch_Click keeps the new page number.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this.PagingInformation.PageNo = 0;

            btnSearch_Click(sender, new EventArgs());
        }

        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            // Relies on btnPrevPage being enabled only when CanStepBack was true.
            this.PagingInformation.PageNo--;

            btnSearch_Click(sender, new EventArgs());
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Relies on btnNextPage being enabled only when CanStepForward was true; the page is
            // fetched again with PageNo one higher.
            this.PagingInformation.PageNo++;

            btnSearch_Click(sender, new EventArgs());
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // The last page index is PageCount - 1. For example, with 5 pages PageNo becomes 4.
            this.PagingInformation.PageNo = PagingInformation.PageCount - 1;

            btnSearch_Click(sender, new EventArgs());
        }
       
        #endregion

        private void contextMenuItemBayesianLegitimate_Click(object sender, SmartItemClickEventArgs e)
        {
            // Both Bayesian entries share ImportBayesian; the flag selects legitimate or spam.
            ImportBayesian(true);
        }

        private void contextMenuItemBayesianSpam_Click(object sender, SmartItemClickEventArgs e)
        {
            ImportBayesian(false);
        }

        /// <summary>
        /// Sends the content of each selected item to the Bayesian learner as legitimate or spam,
        /// after a confirmation that states the row count.
        /// </summary>
        private void ImportBayesian(bool legitimate)
        {
            if (gridItems.SelectedRows.Count > 0)
            {
                // Form
                Form parentForm = this.FindForm();

                if (!legitimate)
                {
                    // Declining either confirmation returns before the learner is contacted.
                    if (MessageBox.Show(parentForm, ResourceUtils.GetString("PP4_FOLDERS_BAYEISIAN_SPAM_IMPORT_CONFIRM", gridItems.SelectedRows.Count), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show(parentForm, ResourceUtils.GetString("PP4_FOLDERS_BAYEISIAN_HAM_IMPORT_CONFIRM", gridItems.SelectedRows.Count), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }

                Learner learner = null;
                try
                {
                    // The learner is a remote object on the installation's computer. If the
                    // connection fails, the user is told and nothing is learned.
                    learner = (Learner)RemoteUtils.Connect(Installation.Computer, typeof(Learner), Settings.Default.UseNetSecurity);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(parentForm, ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                try
                {
                    // Progressform
                    using (QuariTo.AlbeNix.Email.Admin.Common.ProgressForm frm = new ProgressForm(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_PROGRESS_IMPORTMESSAGES"), this.gridItems.SelectedRows.Count, true))
                    {
                        foreach (DataRow dataRow in this.gridItems.SelectedRows)
                        {
                            IMonitoringFolderItem mfiItem = ((IMonitoringFolderItem)dataRow.Tag);

                            // The class passed to LearnSync is 1 for legitimate and 2 for spam.
                            learner.LearnSync(mfis.GetMessageContent(mfiItem), legitimate ? 1 : 2);
                            frm.StepStatus();
                            if (frm.Cancel)
                            {
                                break;
                            }
                        }

                        // The cache is flushed once after the loop, also when Cancel ended the
                        // loop early.
                        learner.FlushCache();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while learning or flushing is reported in a message box, and no
                    // further rows are processed.
                    MessageBox.Show(ParentForm, ResourceUtils.GetString("PP4_ANTISPAM_BAYESIANIMPORT_ERROR", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates the layout panels, the result grid with its ten keyed columns, the hidden
        /// toolbar and menu bars, the search tab strip, and the paging and action buttons, then
        /// wires their events to the handlers above. Every data cell template forwards KeyUp and
        /// MouseUp to the grid handlers and DoubleClick to btnView_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colDateSent = new Xceed.Grid.Column();
            this.colSender = new Xceed.Grid.Column();
            this.colRecipients = new Xceed.Grid.Column();
            this.colSubject = new Xceed.Grid.Column();
            this.colSize = new Xceed.Grid.Column();
            this.colInformation = new Xceed.Grid.Column();
            this.colFolder = new Xceed.Grid.Column();
            this.colRules = new Xceed.Grid.Column();
            this.colAtatchments = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column18 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column19 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column18 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column19 = new Xceed.Grid.ColumnManagerCell();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemView = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemView");
            this.contextMenuItemNewSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemDeliverNew = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDeliverNew");
            this.contextMenuItemDeliverToOtherNew = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDeliverToOtherNew");
            this.contextMenuItemNewSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemDeleterNew = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDeleterNew");
            this.contextMenuItemNewSep3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemMoveNew = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMoveNew");
            this.contextMenuItemNewSep4 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemDetails = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDetails");
            this.contextMenuItemBayesianParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemBayesianParent");
            this.contextMenuItemBayesianLegitimate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBayesianLegitimate");
            this.contextMenuItemBayesianSpam = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBayesianSpam");
            this.contextMenuItemExport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemExport");
            this.contextMenuItemNewSep5 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuDeleteFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuDeleteFolder");
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelGrid = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.dateViewer1 = new Xceed.Grid.Viewers.DateViewer();
            this.dateEditor1 = new Xceed.Grid.Editors.DateEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.comboPageLength = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool();
            this.panelClient = new Xceed.Editors.WinPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelPageSelectEx = new Xceed.Editors.WinPanel();
            this.panelPagingButtons = new Xceed.Editors.WinPanel();
            this.panelPagingPageNo = new Xceed.Editors.WinPanel();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnNextPage = new Xceed.Editors.WinButton();
            this.btnPrevPage = new Xceed.Editors.WinButton();
            this.btnFirstPage = new Xceed.Editors.WinButton();
            this.btnLastPage = new Xceed.Editors.WinButton();
            this.panelSearchEx3 = new System.Windows.Forms.Panel();
            this.panelSearchButtonEx3 = new System.Windows.Forms.Panel();
            this.btnSearch = new Xceed.Editors.WinButton();
            this.panelSearchClientEx3 = new System.Windows.Forms.Panel();
            this.tsSearch = new Xceed.SmartUI.Controls.TabStrip.SmartTabStrip(this.components);
            this.tabSimple = new Xceed.SmartUI.Controls.TabStrip.Tab("tabSimple");
            this.tabAdvanced = new Xceed.SmartUI.Controls.TabStrip.Tab("tabAdvanced");
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDelete = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnMove = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnDeliver = new Xceed.Editors.WinButton();
            this.btnView = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.numericViewer4 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor4 = new Xceed.Grid.Editors.NumericEditor();
            this.dateViewer2 = new Xceed.Grid.Viewers.DateViewer();
            this.dateEditor2 = new Xceed.Grid.Editors.DateEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor7 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor8 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer5 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor5 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor9 = new Xceed.Grid.Editors.TextEditor();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            this.panelClient.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panelPageSelectEx.SuspendLayout();
            this.panelPagingButtons.SuspendLayout();
            this.panelPagingPageNo.SuspendLayout();
            this.panelSearchEx3.SuspendLayout();
            this.panelSearchButtonEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsSearch)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(736, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(696, 40);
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
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 490);
            this.panelLeft2.TabIndex = 36;
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 604);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(736, 8);
            this.panelBottom.TabIndex = 39;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(728, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 490);
            this.panelRight.TabIndex = 48;
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFolderProperties});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(736, 26);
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
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Name = "toolNewItem";
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colDateSent);
            this.gridItems.Columns.Add(this.colSender);
            this.gridItems.Columns.Add(this.colRecipients);
            this.gridItems.Columns.Add(this.colSubject);
            this.gridItems.Columns.Add(this.colSize);
            this.gridItems.Columns.Add(this.colInformation);
            this.gridItems.Columns.Add(this.colFolder);
            this.gridItems.Columns.Add(this.colRules);
            this.gridItems.Columns.Add(this.colAtatchments);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.ShowTreeLines = false;
            this.gridItems.Size = new System.Drawing.Size(708, 196);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colDateSent});
            this.gridItems.SynchronizeDetailGrids = false;
            this.gridItems.TabIndex = 57;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.Sorted += new System.EventHandler(this.gridItems_Sorted);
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
            // colDateSent
            // 
            this.colDateSent.FormatSpecifier = "g";
            this.colDateSent.SortDirection = Xceed.Grid.SortDirection.Descending;
            this.colDateSent.VisibleIndex = 2;
            this.colDateSent.Width = 120;
            this.colDateSent.Initialize("DATE_SENT", typeof(System.DateTime));
            // 
            // colSender
            // 
            this.colSender.SortDirection = Xceed.Grid.SortDirection.None;
            this.colSender.Trimming = System.Drawing.StringTrimming.None;
            this.colSender.VisibleIndex = 3;
            this.colSender.Initialize("SENDER", typeof(string));
            // 
            // colRecipients
            // 
            this.colRecipients.SortDirection = Xceed.Grid.SortDirection.None;
            this.colRecipients.Trimming = System.Drawing.StringTrimming.None;
            this.colRecipients.VisibleIndex = 4;
            this.colRecipients.Initialize("RECIPIENTS", typeof(string));
            // 
            // colSubject
            // 
            this.colSubject.SortDirection = Xceed.Grid.SortDirection.None;
            this.colSubject.Trimming = System.Drawing.StringTrimming.None;
            this.colSubject.VisibleIndex = 5;
            this.colSubject.Initialize("SUBJECT", typeof(string));
            // 
            // colSize
            // 
            this.colSize.FormatSpecifier = "0 KB";
            this.colSize.SortDirection = Xceed.Grid.SortDirection.None;
            this.colSize.VisibleIndex = 6;
            this.colSize.Initialize("SIZE", typeof(int));
            // 
            // colInformation
            // 
            this.colInformation.SortDirection = Xceed.Grid.SortDirection.None;
            this.colInformation.Trimming = System.Drawing.StringTrimming.None;
            this.colInformation.VisibleIndex = 9;
            this.colInformation.Width = 200;
            this.colInformation.Initialize("INFORMATION", typeof(string));
            // 
            // colFolder
            // 
            this.colFolder.Trimming = System.Drawing.StringTrimming.None;
            this.colFolder.VisibleIndex = 1;
            this.colFolder.Initialize("FOLDER", typeof(string));
            // 
            // colRules
            // 
            this.colRules.Trimming = System.Drawing.StringTrimming.None;
            this.colRules.VisibleIndex = 7;
            this.colRules.Initialize("RULES", typeof(string));
            // 
            // colAtatchments
            // 
            this.colAtatchments.Trimming = System.Drawing.StringTrimming.None;
            this.colAtatchments.VisibleIndex = 8;
            this.colAtatchments.Initialize("ATTACHMENTS", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column17);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column18);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column19);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("DATE_SENT");
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.Initialize("SENDER");
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("RECIPIENTS");
            this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column14.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column14.Initialize("SUBJECT");
            this.celldataRowTemplate1column15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column15.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column15.Initialize("SIZE");
            this.celldataRowTemplate1column16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column16.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column16.Initialize("INFORMATION");
            this.celldataRowTemplate1column17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column17.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column17.Initialize("FOLDER");
            this.celldataRowTemplate1column18.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column18.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column18.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column18.Initialize("RULES");
            this.celldataRowTemplate1column19.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column19.DoubleClick += new System.EventHandler(this.btnView_Click);
            this.celldataRowTemplate1column19.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column19.Initialize("ATTACHMENTS");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column17);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column18);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column19);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            this.cellcolumnManagerRow1column11.Initialize("DATE_SENT");
            this.cellcolumnManagerRow1column12.Initialize("SENDER");
            this.cellcolumnManagerRow1column13.Initialize("RECIPIENTS");
            this.cellcolumnManagerRow1column14.Initialize("SUBJECT");
            this.cellcolumnManagerRow1column15.Initialize("SIZE");
            this.cellcolumnManagerRow1column16.Initialize("INFORMATION");
            this.cellcolumnManagerRow1column17.Initialize("FOLDER");
            this.cellcolumnManagerRow1column18.Initialize("RULES");
            this.cellcolumnManagerRow1column19.Initialize("ATTACHMENTS");
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(736, 24);
            this.contextMenuBarItems.TabIndex = 61;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemView,
            this.contextMenuItemNewSep1,
            this.contextMenuItemDeliverNew,
            this.contextMenuItemDeliverToOtherNew,
            this.contextMenuItemNewSep2,
            this.contextMenuItemDeleterNew,
            this.contextMenuItemNewSep3,
            this.contextMenuItemMoveNew,
            this.contextMenuItemNewSep4,
            this.contextMenuItemDetails,
            this.contextMenuItemBayesianParent,
            this.contextMenuItemExport,
            this.contextMenuItemNewSep5,
            this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemView
            // 
            this.contextMenuItemView.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuItemView.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemView.Image")));
            this.contextMenuItemView.Name = "contextMenuItemView";
            this.contextMenuItemView.Text = "contextMenuItemView";
            this.contextMenuItemView.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemView_Click);
            // 
            // contextMenuItemNewSep1
            // 
            this.contextMenuItemNewSep1.Name = "contextMenuItemNewSep1";
            // 
            // contextMenuItemDeliverNew
            // 
            this.contextMenuItemDeliverNew.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDeliverNew.Image")));
            this.contextMenuItemDeliverNew.Name = "contextMenuItemDeliverNew";
            this.contextMenuItemDeliverNew.Text = "contextMenuItemDeliverNew";
            this.contextMenuItemDeliverNew.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDeliverNew_Click);
            // 
            // contextMenuItemDeliverToOtherNew
            // 
            this.contextMenuItemDeliverToOtherNew.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDeliverToOtherNew.Image")));
            this.contextMenuItemDeliverToOtherNew.Name = "contextMenuItemDeliverToOtherNew";
            this.contextMenuItemDeliverToOtherNew.Text = "contextMenuItemDeliverToOtherNew";
            this.contextMenuItemDeliverToOtherNew.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDeliverToOtherNew_Click);
            // 
            // contextMenuItemNewSep2
            // 
            this.contextMenuItemNewSep2.Name = "contextMenuItemNewSep2";
            // 
            // contextMenuItemDeleterNew
            // 
            this.contextMenuItemDeleterNew.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDeleterNew.Image")));
            this.contextMenuItemDeleterNew.Name = "contextMenuItemDeleterNew";
            this.contextMenuItemDeleterNew.Text = "contextMenuItemDeleterNew";
            this.contextMenuItemDeleterNew.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDeleterNew_Click);
            // 
            // contextMenuItemNewSep3
            // 
            this.contextMenuItemNewSep3.Name = "contextMenuItemNewSep3";
            // 
            // contextMenuItemMoveNew
            // 
            this.contextMenuItemMoveNew.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemMoveNew.Image")));
            this.contextMenuItemMoveNew.Name = "contextMenuItemMoveNew";
            this.contextMenuItemMoveNew.Text = "contextMenuItemMoveNew";
            this.contextMenuItemMoveNew.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemMoveNew_Click);
            // 
            // contextMenuItemNewSep4
            // 
            this.contextMenuItemNewSep4.Name = "contextMenuItemNewSep4";
            // 
            // contextMenuItemDetails
            // 
            this.contextMenuItemDetails.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDetails.Image")));
            this.contextMenuItemDetails.Name = "contextMenuItemDetails";
            this.contextMenuItemDetails.Text = "contextMenuItemDetails";
            this.contextMenuItemDetails.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDetails_Click);
            // 
            // contextMenuItemBayesianParent
            // 
            this.contextMenuItemBayesianParent.Image = global::QuariTo.AlbeNix.Email.Admin.Component.Properties.Resources.Data_Green_Filter;
            this.contextMenuItemBayesianParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemBayesianLegitimate,
            this.contextMenuItemBayesianSpam});
            this.contextMenuItemBayesianParent.Name = "contextMenuItemBayesianParent";
            this.contextMenuItemBayesianParent.Text = "contextMenuItemBayesianParent";
            // 
            // contextMenuItemBayesianLegitimate
            // 
            this.contextMenuItemBayesianLegitimate.Name = "contextMenuItemBayesianLegitimate";
            this.contextMenuItemBayesianLegitimate.Text = "contextMenuItemBayesianLegitimate";
            this.contextMenuItemBayesianLegitimate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBayesianLegitimate_Click);
            // 
            // contextMenuItemBayesianSpam
            // 
            this.contextMenuItemBayesianSpam.Name = "contextMenuItemBayesianSpam";
            this.contextMenuItemBayesianSpam.Text = "contextMenuItemBayesianSpam";
            this.contextMenuItemBayesianSpam.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBayesianSpam_Click);
            // 
            // contextMenuItemExport
            // 
            this.contextMenuItemExport.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemExport.Image")));
            this.contextMenuItemExport.Name = "contextMenuItemExport";
            this.contextMenuItemExport.Text = "contextMenuItemExport";
            this.contextMenuItemExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemExport_Click);
            // 
            // contextMenuItemNewSep5
            // 
            this.contextMenuItemNewSep5.Name = "contextMenuItemNewSep5";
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
            this.contextMenuBar.Size = new System.Drawing.Size(736, 24);
            this.contextMenuBar.TabIndex = 62;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuFolderProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuFolderProperties
            // 
            this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
            this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // contextMenuNewItem
            // 
            this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
            this.contextMenuNewItem.Name = "contextMenuNewItem";
            this.contextMenuNewItem.Text = "contextMenuNewItem";
            // 
            // contextMenuDeleteFolder
            // 
            this.contextMenuDeleteFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDeleteFolder.Image")));
            this.contextMenuDeleteFolder.Name = "contextMenuDeleteFolder";
            this.contextMenuDeleteFolder.Text = "contextMenuDeleteFolder";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDesc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 114);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(720, 52);
            this.panel1.TabIndex = 70;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(710, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
            this.panelGrid.Controls.Add(this.gridItems);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(5, 206);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(710, 198);
            this.panelGrid.TabIndex = 71;
            this.panelGrid.UIStyle = Xceed.UI.UIStyle.System;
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
            // dateEditor1
            // 
            this.dateEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.dateEditor1.TemplateControl.Controls.Add(this.dateEditor1.TemplateControl.TextBoxArea);
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.NextButton);
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.TitleButton);
            this.dateEditor1.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            this.dateEditor1.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
            this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.Height = 17;
            this.dateEditor1.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
            this.dateEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.dateEditor1.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.dateEditor1.TemplateControl.Name = "";
            this.dateEditor1.TemplateControl.TabIndex = 0;
            this.dateEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            this.dateEditor1.TemplateControl.Value = new System.DateTime(2006, 8, 28, 0, 0, 0, 0);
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
            // numericEditor3
            // 
            this.numericEditor3.TemplateControl.AllowDropDown = false;
            this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
            this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor3.TemplateControl.Name = "";
            this.numericEditor3.TemplateControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // comboPageLength
            // 
            this.comboPageLength.Name = "comboPageLength";
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelGrid);
            this.panelClient.Controls.Add(this.splitter1);
            this.panelClient.Controls.Add(this.panel9);
            this.panelClient.Controls.Add(this.panelSearchEx3);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(8, 166);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.panelClient.Size = new System.Drawing.Size(720, 438);
            this.panelClient.TabIndex = 102;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(5, 201);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(710, 5);
            this.splitter1.TabIndex = 104;
            this.splitter1.TabStop = false;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panelPageSelectEx);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(5, 177);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(710, 24);
            this.panel9.TabIndex = 105;
            // 
            // panelPageSelectEx
            // 
            this.panelPageSelectEx.Controls.Add(this.panelPagingButtons);
            this.panelPageSelectEx.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelPageSelectEx.Enabled = false;
            this.panelPageSelectEx.Location = new System.Drawing.Point(498, 0);
            this.panelPageSelectEx.Name = "panelPageSelectEx";
            this.panelPageSelectEx.Size = new System.Drawing.Size(212, 24);
            this.panelPageSelectEx.TabIndex = 2;
            this.panelPageSelectEx.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // panelPagingButtons
            // 
            this.panelPagingButtons.Controls.Add(this.panelPagingPageNo);
            this.panelPagingButtons.Controls.Add(this.btnNextPage);
            this.panelPagingButtons.Controls.Add(this.btnPrevPage);
            this.panelPagingButtons.Controls.Add(this.btnFirstPage);
            this.panelPagingButtons.Controls.Add(this.btnLastPage);
            this.panelPagingButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPagingButtons.Location = new System.Drawing.Point(0, 0);
            this.panelPagingButtons.Name = "panelPagingButtons";
            this.panelPagingButtons.Size = new System.Drawing.Size(212, 24);
            this.panelPagingButtons.TabIndex = 0;
            // 
            // panelPagingPageNo
            // 
            this.panelPagingPageNo.Controls.Add(this.lblPage);
            this.panelPagingPageNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPagingPageNo.Location = new System.Drawing.Point(48, 0);
            this.panelPagingPageNo.Name = "panelPagingPageNo";
            this.panelPagingPageNo.Padding = new System.Windows.Forms.Padding(1, 5, 1, 0);
            this.panelPagingPageNo.Size = new System.Drawing.Size(116, 24);
            this.panelPagingPageNo.TabIndex = 2;
            // 
            // lblPage
            // 
            this.lblPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPage.Location = new System.Drawing.Point(1, 5);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(114, 19);
            this.lblPage.TabIndex = 1;
            this.lblPage.Text = "Page 999 of 1000";
            this.lblPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNextPage
            // 
            this.btnNextPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.Location = new System.Drawing.Point(164, 0);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(24, 24);
            this.btnNextPage.TabIndex = 3;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrevPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevPage.Image")));
            this.btnPrevPage.Location = new System.Drawing.Point(24, 0);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(24, 24);
            this.btnPrevPage.TabIndex = 1;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.Location = new System.Drawing.Point(0, 0);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(24, 24);
            this.btnFirstPage.TabIndex = 0;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.Location = new System.Drawing.Point(188, 0);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(24, 24);
            this.btnLastPage.TabIndex = 4;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // panelSearchEx3
            // 
            this.panelSearchEx3.Controls.Add(this.panelSearchButtonEx3);
            this.panelSearchEx3.Controls.Add(this.panelSearchClientEx3);
            this.panelSearchEx3.Controls.Add(this.tsSearch);
            this.panelSearchEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchEx3.Location = new System.Drawing.Point(5, 0);
            this.panelSearchEx3.Name = "panelSearchEx3";
            this.panelSearchEx3.Size = new System.Drawing.Size(710, 177);
            this.panelSearchEx3.TabIndex = 103;
            // 
            // panelSearchButtonEx3
            // 
            this.panelSearchButtonEx3.Controls.Add(this.btnSearch);
            this.panelSearchButtonEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchButtonEx3.Location = new System.Drawing.Point(0, 133);
            this.panelSearchButtonEx3.Name = "panelSearchButtonEx3";
            this.panelSearchButtonEx3.Size = new System.Drawing.Size(710, 23);
            this.panelSearchButtonEx3.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Location = new System.Drawing.Point(610, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "search";
            this.btnSearch.UIStyle = Xceed.UI.UIStyle.System;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panelSearchClientEx3
            // 
            this.panelSearchClientEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchClientEx3.Location = new System.Drawing.Point(0, 0);
            this.panelSearchClientEx3.Name = "panelSearchClientEx3";
            this.panelSearchClientEx3.Size = new System.Drawing.Size(710, 133);
            this.panelSearchClientEx3.TabIndex = 0;
            // 
            // tsSearch
            // 
            this.tsSearch.BackColor = System.Drawing.SystemColors.Window;
            this.tsSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsSearch.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.tabSimple,
            this.tabAdvanced});
            this.tsSearch.Location = new System.Drawing.Point(0, 156);
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(710, 21);
            this.tsSearch.TabIndex = 94;
            this.tsSearch.Text = "tsSearch";
            this.tsSearch.SelectedItemChanged += new System.EventHandler(this.tsSearch_SelectedItemChanged);
            // 
            // tabSimple
            // 
            this.tabSimple.Name = "tabSimple";
            this.tabSimple.Text = "tabSimple";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Text = "tabAdvanced";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDelete);
            this.panelButtons.Controls.Add(this.panel3);
            this.panelButtons.Controls.Add(this.btnMove);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnDeliver);
            this.panelButtons.Controls.Add(this.btnView);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(5, 404);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(710, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Window;
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(308, 4);
            this.btnDelete.Margins = new Xceed.Editors.Margins(5, 0, 2, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 25);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "delete";
            this.btnDelete.UIStyle = Xceed.UI.UIStyle.System;
            this.btnDelete.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(304, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 25);
            this.panel3.TabIndex = 5;
            // 
            // btnMove
            // 
            this.btnMove.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMove.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.Image")));
            this.btnMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMove.Location = new System.Drawing.Point(204, 4);
            this.btnMove.Margins = new Xceed.Editors.Margins(5, 0, 2, 0);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(100, 25);
            this.btnMove.TabIndex = 2;
            this.btnMove.Text = "move";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonsSep1.Location = new System.Drawing.Point(200, 4);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnDeliver
            // 
            this.btnDeliver.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDeliver.Image = ((System.Drawing.Image)(resources.GetObject("btnDeliver.Image")));
            this.btnDeliver.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliver.Location = new System.Drawing.Point(100, 4);
            this.btnDeliver.Margins = new Xceed.Editors.Margins(5, 0, 2, 0);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new System.Drawing.Size(100, 25);
            this.btnDeliver.TabIndex = 1;
            this.btnDeliver.Text = "deliver";
            this.btnDeliver.Click += new System.EventHandler(this.btnDeliver_Click);
            // 
            // btnView
            // 
            this.btnView.BackColor = System.Drawing.SystemColors.Window;
            this.btnView.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnView.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
            this.btnView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnView.Location = new System.Drawing.Point(0, 4);
            this.btnView.Margins = new Xceed.Editors.Margins(5, 0, 2, 0);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(100, 25);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "view";
            this.btnView.UIStyle = Xceed.UI.UIStyle.System;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(710, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // numericEditor4
            // 
            this.numericEditor4.TemplateControl.AllowDropDown = false;
            this.numericEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor4.TemplateControl.Controls.Add(this.numericEditor4.TemplateControl.TextBoxArea);
            this.numericEditor4.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor4.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor4.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor4.TemplateControl.Name = "";
            this.numericEditor4.TemplateControl.TabIndex = 0;
            this.numericEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // dateEditor2
            // 
            this.dateEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.dateEditor2.TemplateControl.Controls.Add(this.dateEditor2.TemplateControl.TextBoxArea);
            this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
            this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.NextButton);
            this.dateEditor2.TemplateControl.DropDownControl.Controls.Add(this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.TitleButton);
            this.dateEditor2.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 9, 27, 0, 0, 0, 0);
            this.dateEditor2.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
            this.dateEditor2.TemplateControl.DropDownControl.MonthHeader.Height = 17;
            this.dateEditor2.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 9, 27, 0, 0, 0, 0);
            this.dateEditor2.TemplateControl.DropDownControl.TabIndex = 0;
            this.dateEditor2.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.dateEditor2.TemplateControl.Name = "";
            this.dateEditor2.TemplateControl.TabIndex = 0;
            this.dateEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            this.dateEditor2.TemplateControl.Value = new System.DateTime(2006, 9, 27, 0, 0, 0, 0);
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
            // textEditor7
            // 
            this.textEditor7.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor7.TemplateControl.Controls.Add(this.textEditor7.TemplateControl.TextBoxArea);
            this.textEditor7.TemplateControl.DropDownButton = null;
            this.textEditor7.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor7.TemplateControl.Name = "";
            this.textEditor7.TemplateControl.TabIndex = 0;
            this.textEditor7.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor8
            // 
            this.textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor8.TemplateControl.Controls.Add(this.textEditor8.TemplateControl.TextBoxArea);
            this.textEditor8.TemplateControl.DropDownButton = null;
            this.textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor8.TemplateControl.Name = "";
            this.textEditor8.TemplateControl.TabIndex = 0;
            this.textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor5
            // 
            this.numericEditor5.TemplateControl.AllowDropDown = false;
            this.numericEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor5.TemplateControl.Controls.Add(this.numericEditor5.TemplateControl.TextBoxArea);
            this.numericEditor5.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor5.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor5.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor5.TemplateControl.Name = "";
            this.numericEditor5.TemplateControl.TabIndex = 0;
            this.numericEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor9
            // 
            this.textEditor9.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor9.TemplateControl.Controls.Add(this.textEditor9.TemplateControl.TextBoxArea);
            this.textEditor9.TemplateControl.DropDownButton = null;
            this.textEditor9.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor9.TemplateControl.Name = "";
            this.textEditor9.TemplateControl.TabIndex = 0;
            this.textEditor9.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(736, 612);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            this.panelClient.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panelPageSelectEx.ResumeLayout(false);
            this.panelPagingButtons.ResumeLayout(false);
            this.panelPagingPageNo.ResumeLayout(false);
            this.panelSearchEx3.ResumeLayout(false);
            this.panelSearchButtonEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsSearch)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
