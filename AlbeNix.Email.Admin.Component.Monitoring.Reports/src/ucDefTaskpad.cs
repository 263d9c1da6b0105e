/*
 * Lists the report jobs of one folder in a grid and lets the user create, edit, enable or disable,
 * rename, duplicate, delete and run them. UpdateInformation reads the reports through
 * TableFolderReport and keeps each report object in its row's Tag. The action handlers read that
 * Tag back from the first selected row, write through the table classes, and then either patch the
 * row or reload the grid. Buttons, tools and menu items depend on the inherited Permissions flags
 * and on whether a row is selected. The inherited Loading flag is raised during reloads and modal
 * dialogs, so repeated clicks and name-edit events are ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.UI;
using Xceed.Utils.Collections;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Admin.Component;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component 
{
	/// <summary>
	/// Overrides the base taskpad's information, security, toolbar and context-menu hooks. The
	/// private handlers below answer the grid, button and menu events wired in InitializeComponent.
	/// </summary>
	public class ucDefTaskpad : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTaskpad
	{
		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelRight;
		/// <summary>
		/// Hidden in InitializeComponent; it only holds the tools that UpdateToolbar appends to
		/// another toolbar.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
        private System.Windows.Forms.ImageList imagelistItems;
		/// <summary>
		/// Read-only, single-selection grid sorted by name, with columns NAME, DESC, IMAGE,
		/// LAST_RUN and TYPE. Because SelectionMode is One, the handlers take SelectedRows[0] as
		/// the selected report.
		/// </summary>
		private GridControl gridItems;
		private Column colName;
		private Column colDesc;
		/// <summary>
		/// IMAGE column holding 0 for an enabled report and 1 for a disabled one. That number is
		/// both the row's icon index and the state the enable menu item reads back.
		/// </summary>
		private Column colImage;
		private DataRow dataRowTemplate1;
		private DataCell celldataRowTemplate1column1;
		private DataCell celldataRowTemplate1column11;
		private DataCell celldataRowTemplate1column13;
		private ColumnManagerRow columnManagerRow1;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private ColumnManagerCell cellcolumnManagerRow1column11;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		/// <summary>
		/// Hidden bar whose contextMenuParent items (new item, separator, component properties) are
		/// the ones UpdateContextMenu copies into the host menu.
		/// </summary>
		private SmartMenuBar contextMenuBar;
		private MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private SeparatorMenuItem contextMenuSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
		/// <summary>
		/// Hidden bar for the per-row popup; ShowItemContextMenu reparents and positions it so
		/// contextMenuItemParent can drop down at the click point.
		/// </summary>
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;

		/// <summary>
		/// Builds the controls, applies the font and saved size, keeps the status bar handler and
		/// replaces the designer's placeholder texts with resource strings. A failure is shown in
		/// frmException and not rethrown, so construction still completes.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarExEventHandler) 
		{
			try 
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
                // Locale
                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
                // Rebuilds this item's font from the control's font after FontUtils has run,
                // replacing the bold Tahoma font set in InitializeComponent.
                this.contextMenuItemProperties.Font = new Font(this.Font.Name, this.Font.Size, this.Font.Style);

                // Restore Size
                QuariTo.AlbeNix.Email.Admin.Common.LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				// Save StatusbarEx Event Handler
				this.StatusBarEvent = StatusbarExEventHandler;

                // Locale
                {
                    // The texts set in InitializeComponent are only placeholders; they are all
                    // overwritten here from the resource set.
                    lblCaption.Text = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LBLCAPTION");
                    lblDesc.Text = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LBLDESC");

                    // IMAGE values (0 enabled, 1 disabled, set in UpdateInformation) are drawn
                    // through a viewer over imagelistItems instead of as numbers.
                    this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                    this.colName.Title = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_COLNAME");
                    this.colType.Title = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_COLTYPE");
                    this.colDesc.Title = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_COLDESC");
                    this.colLastRun.Title = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_COLLASTRUN");

                    this.contextMenuNewItem.Text = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_MENU_NEWITEM");
                    this.contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
                    this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                    // This Enable text is only a start value; ShowItemContextMenu rewrites the
                    // item's text and image for the selected row each time the popup opens.
                    this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
                    this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                    this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                    this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                    this.contextMenuItemRunNow.Text = ResourceUtils.GetString("ALLFORMS_MENU_RUNNOW");
                    this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                    this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                    this.btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
                    this.btnProperties.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("BTN_EDIT");
                    this.btnRunNow.Text = ResourceUtils.GetString("BTN_RUNNOW");

                    this.toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_TOOLTIP_NEWITEM");
                    this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
                    this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
                }
            }
			catch(Exception ex)
			{
				// As in most methods here, an exception is shown in a modal frmException dialog
				// and is not passed to the caller.
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
            try
            {
                // The size is saved only on explicit disposal, before child components are
                // disposed, so LoadControlSize in the constructor can restore it.
                if (disposing)
                {
                    // Save Sizes
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    // Dispose
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Runs for both the explicit and the finalizer path.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException ex2 = new frmException(ex);
                ex2.ShowDialog();
            }
		}

		public override void ClearInformation() 
		{	
			try
			{
                // Empties the grid, dropping every row together with the report held in its Tag.
                gridItems.DataRows.Clear();
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		/// <summary>
		/// New needs Create. Delete needs a selected row plus Delete, while Edit and Run Now need a
		/// selected row plus Edit. The folder properties tool is visible only to Owner.
		/// </summary>
		public override void UpdateSecurity() 
		{
			try
			{
                // Buttons
				btnNew.Enabled = Permissions.Create;
                btnDel.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Delete);
                btnProperties.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
                // Running a report now is gated by the Edit permission; there is no separate flag
                // for it.
                btnRunNow.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);

                // Tools
				toolNewItem.Visible = Permissions.Create;
				toolSep1.Visible = Permissions.Create;
				toolFolderProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

        public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
        {
            try
            {
                // Appends each item of smartToolBar1 to the given toolbar; the target toolbar is
                // not cleared first.
                for (int i = 0; i < smartToolBar1.Items.Count; i++)
                    toolbar.Items.Add(smartToolBar1.Items[i]);
            }
            catch (Exception ex)
            {
                frmException ex2 = new frmException(ex);
                ex2.ShowDialog();
            }
        }

        public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
        {
            try
            {
                // Unlike UpdateToolbar, this empties the target menu before the component-level
                // items from contextMenuParent are added.
                contextMenu.Items.Clear();

                for (int i = 0; i < contextMenuParent.Items.Count; i++)
                    contextMenu.Items.Add(contextMenuParent.Items[i]);
            }
            catch (Exception ex)
            {
                frmException ex2 = new frmException(ex);
                ex2.ShowDialog();
            }
        }

		public override void PoppingContextMenu()
		{
			try
			{
				// New item and its separator are shown only with Create, and component properties
				// only with Owner, matching the toolbar rules in UpdateSecurity.
				if(!Permissions.Create) contextMenuNewItem.Visible = false; else contextMenuNewItem.Visible = true;
				if(!Permissions.Create) contextMenuSep1.Visible = false; else contextMenuSep1.Visible = true;
				if(!Permissions.Owner) contextMenuComponentProperties.Visible = false; else contextMenuComponentProperties.Visible = true;
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		public override void UpdateInformation() 
		{			
			try
			{
                // Raised first so DataCellName_LeavingEdit ignores cell changes made while rows
                // are filled; the selection is saved before rows are added and restored after.
                base.Loading = true;

                // Save Selection and Clear Selection
                this.SaveAndClearGridSelection(this.gridItems);

                using (TableFolderReport table = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    table.FlushCache();

                    List<IFolderReport> folderReports = table.FolderReports;
                    foreach (IFolderReport folderReport in folderReports)
                    {
                        DataRow dataRow = gridItems.DataRows.AddNew();

                        // Image
                        dataRow.Cells["IMAGE"].Value = (folderReport.Enabled) ? 0 : 1;

                        // Item
                        dataRow.Cells["NAME"].Value = folderReport.Name;

                        // Type
                        switch (folderReport.Type)
                        {
                            // Only Administrative and Person types get a TYPE text; any other
                            // value leaves the cell empty.
                            case FolderReportTypeEnum.Administrative:
                                dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_TYPE_DESC_ADMIN");
                                break;
                            case FolderReportTypeEnum.Person:
                                dataRow.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_LISTVIEW_TYPE_DESC_USER");
                                break;
                        }

                        // Description
                        dataRow.Cells["DESC"].Value = folderReport.Description;

                        // Last Run
                        if (folderReport.LastGenerated > DataUtils.DBDateTimeMinValue)
                            dataRow.Cells["LAST_RUN"].Value = folderReport.LastGenerated;

                        // Every rename, enable, duplicate, delete, properties and run handler
                        // casts this Tag back to IFolderReport. When LastGenerated is not later
                        // than DataUtils.DBDateTimeMinValue, LAST_RUN stays unset and colLastRun
                        // shows its NullText "-".
                        dataRow.Tag = folderReport;
                        dataRow.Visible = false;
                        // Commits the row created by AddNew into the grid's DataRows after all
                        // cells are filled.
                        dataRow.EndEdit();

                        // DummyCtr1 is incremented once per row and passed with the report count
                        // to MathUtils.GetPercentage; this method does not reset it.
                        this.UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(this.DummyCtr1++, folderReports.Count));
                    }
                }

                // Reset Selection
                this.RestoreGridSelection(this.gridItems);

                // Done
                this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()));
                // Lowered only after the rows, selection and item count are in place.
                this.Loading = false;
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		/// <summary>
		/// Case-insensitive search, done by upper-casing both sides, for another row whose NAME
		/// equals Name. ExcludeRow is skipped so a row does not match itself; for example, "report"
		/// matches a row named "REPORT". If the loop throws, the error is shown and false is
		/// returned.
		/// </summary>
		private bool NameExistsInGrid(string Name, DataRow ExcludeRow)
		{
			try
			{
                foreach (DataRow dataRow in this.gridItems.DataRows)
                {
					if(!dataRow.Equals(ExcludeRow))
						if(dataRow.Cells["NAME"].Value.ToString().ToUpper().Equals(Name.ToUpper()))
							return true;
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
			return false;
		}

		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				// A DataCell sender first selects its own row and makes it current, so the
				// visibility checks below see that row. The point is then mapped from cell
				// coordinates, through screen coordinates, into this control's coordinates, where
				// the menu bar is placed.
				if(sender is DataCell)
				{
					DataCell dataCell = (DataCell) sender;
					
					gridItems.SelectedRows.Clear();
					gridItems.SelectedRows.Add(dataCell.ParentRow);
					gridItems.CurrentRow = dataCell.ParentRow;
					
					pt = dataCell.PointToScreen(pt);
					pt = PointToClient(pt);
				}
				else
				{
					// Any other sender is treated as the grid, so pt is read as grid coordinates.
					pt = gridItems.PointToScreen(pt);
					pt = PointToClient(pt);
				}

				// Set visibility
                contextMenuItemProperties.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
				contextMenuItemSep1.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit); 
                contextMenuItemEnable.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit); 
                // The Enable item follows the selected row's IMAGE value. A value of 0 (enabled)
                // offers Disable with imagelistEnable image 1; a value of 1 offers Enable with
                // image 0.
                if (gridItems.SelectedRows.Count > 0) 
                {
                    if (Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0)
                    {
                        this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
                        this.contextMenuItemEnable.Image = imagelistEnable.Images[1];
                    }
                    else
                    {
                        this.contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
                        this.contextMenuItemEnable.Image = imagelistEnable.Images[0];
                    }
                }
                contextMenuItemSep2.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
				contextMenuItemRename.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit); 
				contextMenuItemDelete.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Delete); 
                // Duplicate is shown only when the user holds both Create and Edit.
                contextMenuItemDuplicate.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Create && Permissions.Edit); 
                contextMenuItemSep3_1.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
                contextMenuItemRunNow.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
                // This separator needs only a selection, since the Refresh item below it is never
                // hidden here.
                contextMenuItemSep3_2.Visible = ((gridItems.SelectedRows.Count > 0));

				// Force Show
                this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = System.Windows.Forms.DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
                this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				// Popup the context menu
                this.contextMenuBarItems.Left = pt.X;
                this.contextMenuBarItems.Top = pt.Y;
                this.contextMenuItemParent.OpenDropDown();
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void contextMenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            // The toolbar's New tool is also wired to this handler, so both go through
            // btnNew_Click and its Loading guard.
            btnNew_Click(sender, new EventArgs());
		}

		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				// Owner is checked again before FolderProperties opens, because both the toolbar
				// tool and the menu item call this handler.
				if(Permissions.Owner)
				{
					Folder.FolderProperties(FindForm(), false);
				}
			} 
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnProperties_Click(sender, new EventArgs());
		}

		private void contextMenuItemEnable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
                if ((gridItems.SelectedRows.Count > 0) && Permissions.Edit)
                {
                    DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
                    IFolderReport folderReport = (IFolderReport)dataRow.Tag;
                    // The current state is taken from the IMAGE cell (0 means enabled), not from
                    // folderReport.Enabled.
                    bool Enabled = (Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0) ? true : false;

                    using (TableFolderReport tableFolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The report object in the Tag is changed before the write, so the object
                        // UpdateFolderReport stores is the same one the row keeps.
                        folderReport.Enabled = !Enabled;

                        // On a false result an error names the row and the handler returns,
                        // leaving the row's icon as it was.
                        if (!tableFolderReport.UpdateFolderReport(Installation.User, folderReport))
                        {
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Update Tag
                        dataRow.Tag = folderReport;

                        // Update Image
                        dataRow.Cells["IMAGE"].Value = (folderReport.Enabled) ? 0 : 1;
                    }
                }
            }
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
				if(Permissions.Edit && gridItems.SelectedRows.Count > 0)
				{
					// Cell navigation and write access are opened for this edit only.
					// celldataRowTemplate1column1_EditLeft and DataCellName_LeavingEdit turn
					// navigation back off.
					gridItems.AllowCellNavigation = true;
					DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
					dataRow.Cells["NAME"].ReadOnly = false;
					dataRow.Cells["NAME"].EnterEdit();
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try 
			{
                if ((gridItems.SelectedRows.Count > 0) && Permissions.Create)
                {
                    using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                    {
                        DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
                        IFolderReport srcFolderReport = (IFolderReport)dataRow.Tag;

                        // Make Name
                        string Name = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", srcFolderReport.Name);     // "Copy of {0}"

                        // Checks the first name, then the alternate pattern with i = 0, 1, 2 and
                        // so on, until no grid NAME contains a match, for at most Int16.MaxValue
                        // (32767) tries. For example, if "Copy of A" is present, the alternate
                        // built with i = 0 is checked next.
                        for (int i = 0; i < Int16.MaxValue; i++)
                        {
                            // Check
                            if (!XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(Name)) break;

                            // Alt name
                            Name = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", srcFolderReport.Name, i.ToString());   // "Copy {1} of {0}");
                        }

                        // Create
                        using (TableFolderReport tableFolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The new report copies the source's settings under the new name into
                            // the current Folder. A literal false and DateTime.MinValue are passed
                            // in two places instead of source values.
                            IFolderReport destFolderReport = tableFolderReport.AddFolderReport(Installation.User, Folder, Name, srcFolderReport.Description, srcFolderReport.RuleDescription, srcFolderReport.Type, false, srcFolderReport.AllUsers, srcFolderReport.HasUserExclude, srcFolderReport.AllFolders, srcFolderReport.GenerateInterval, srcFolderReport.GenerateTimeStart, srcFolderReport.GenerateTimeEnd, srcFolderReport.GenerateRepeat, srcFolderReport.GenerateDays, DateTime.MinValue, srcFolderReport.SendType, srcFolderReport.SendFrom, srcFolderReport.SendTo, srcFolderReport.Subject, srcFolderReport.Body, srcFolderReport.Options, srcFolderReport.Stylesheet, srcFolderReport.Log);
                            // A null result stops before any users or folders are copied; the
                            // progress form is hidden before the error box is shown.
                            if (destFolderReport == null)
                            {
                                progressForm.Hide();
                                MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write report entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Extra: Users
                            using (TableFolderReportUser tableFolderReportUsers = new TableFolderReportUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                // The source's user links, and below its monitoring-folder links,
                                // are recreated one by one for the new report, each keeping its
                                // Scope.
                                IList<IFolderReportUser> folderReportUsers = tableFolderReportUsers.FolderReportUsers(srcFolderReport);
                                foreach (IFolderReportUser folderReportUser in folderReportUsers)
                                    tableFolderReportUsers.AddFolderReportUser(Installation.User, destFolderReport, folderReportUser.User, folderReportUser.Scope);
                            }

                            // Extra: Folders
                            using (TableFolderReportMonitoringFolder tableFolderReportMonitoringFolders = new TableFolderReportMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                IList<IFolderReportMonitoringFolder> folderReportExcludeFolders = tableFolderReportMonitoringFolders.FolderReportMonitoringFolders(srcFolderReport);
                                foreach (IFolderReportMonitoringFolder folderReportExcludeFolder in folderReportExcludeFolders)
                                    tableFolderReportMonitoringFolders.AddFolderReportMonitoringFolder(Installation.User, destFolderReport, folderReportExcludeFolder.MonitoringFolder, folderReportExcludeFolder.Scope);
                            }
                        }
                    }

                    // The reload runs after the progress form is disposed and brings the copy into
                    // the grid as a new row.
                    this.UpdateInformation();
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnDel_Click(sender, new EventArgs());
		}

		private void contextMenuItemRunNow_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnRunNow_Click(sender, new EventArgs());
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				UpdateInformation();
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps Delete, Edit and Run Now in step with the selection, using the same rules
				// as UpdateSecurity.
				btnDel.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Delete);
				btnProperties.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
                btnRunNow.Enabled = ((gridItems.SelectedRows.Count > 0) && Permissions.Edit);
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Only the Apps key opens the popup; the grid's Left and Top are passed as the
				// anchor point.
				if (e.KeyCode != Keys.Apps)
					return;

				ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));	// Apps key command will popup at top-left corner of our 'client area'
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try 
			{		
				// Only the right button opens the popup; the click position is in the sender's
				// coordinates, which ShowItemContextMenu converts.
				if(e.Button != MouseButtons.Right)
					return;

				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			} 
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void celldataRowTemplate1column1_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			gridItems.AllowCellNavigation = false;	// prevent navigation to the next cell when we hit the 'End' key to commit our edit (annoying)
		}

		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try 
			{
				// Ignored while Loading is raised, for example during UpdateInformation.
				if(!Loading)
				{
					gridItems.AllowCellNavigation = false;
					DataCell dataCell = (DataCell) sender;
					// If the new value is the same object as the cell's current value, the edit is
					// cancelled and nothing is written.
					if(e.NewValue == dataCell.Value)
					{
						e.Cancel = true;
						return;
					}

					// Each rejection shows an error and sets e.Cancel so the new name is not
					// accepted. Refused names are whitespace-only names, names over 100
					// characters, and names FolderReportExists reports as already used.
					if(e.NewValue.ToString().Trim().Length == 0)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// For example, a 101-character name is refused, while exactly 100 characters
					// is allowed.
					if(e.NewValue.ToString().Length > 100)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// Update name
                    using (TableFolderReport tableFolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						QuariTo.AlbeNix.Email.Data.Common.IFolderReport folderReport = (QuariTo.AlbeNix.Email.Data.Common.IFolderReport) dataCell.ParentRow.Tag;

						// Uniqueness is checked through the table against the stored reports, not
						// against the grid rows.
						if(tableFolderReport.FolderReportExists(e.NewValue.ToString(), folderReport))
						{
							MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}

						// The name is set on the Tag object before the write. If the write fails,
						// the message uses the NAME cell, which still holds the old value.
						folderReport.Name = e.NewValue.ToString();
					
						if(!tableFolderReport.UpdateFolderReport(Installation.User, folderReport))
						{
							MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataCell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.Cancel = true;
							return;
						}					

						dataCell.ParentRow.Tag = folderReport;
					}
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // The search helper is created on the first key press and then reused; each typed
            // character goes to it for a search on NAME.
            if (this.GridSearch == null)
                this.GridSearch = new XceedGridSearch(gridItems, "NAME");

            this.GridSearch.DoSearch(e.KeyChar);
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Loading blocks a second wizard while one is open. UpdateInformation also sets
				// and clears Loading, and it is cleared again afterwards.
				if(this.Loading) return;

                Loading = true;
                if(Permissions.Create)
                {
                    if (Folder.NewItemWizard(ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_CAPTION"),
                                             ResourceUtils.GetString("PP4_REPORTJOBS_WIZARD_LBLDATADESCRIPTION"),
                                             "",
										     true))
                    {
                        UpdateInformation();
                    }
                }
                Loading = false;
            }
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if((gridItems.SelectedRows.Count > 0) && Permissions.Delete)
				{
                    // Get Row
					DataRow dataRow = (DataRow)gridItems.SelectedRows[0];
                    IFolderReport folderReport = (IFolderReport)dataRow.Tag;

					// Deletion runs only after the user confirms with Yes.
					if(MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_DELETE_CONFIRM", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Linked monitoring folders and users are deleted before the report
						// itself.
						using(TableFolderReportMonitoringFolder tableFolderReportMonitoringFolders = new TableFolderReportMonitoringFolder(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
							tableFolderReportMonitoringFolders.DeleteAllFolderReportMonitoringFolders(folderReport);

						using(TableFolderReportUser tableFolderReportUsers = new TableFolderReportUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
							tableFolderReportUsers.DeleteAllFolderReportUsers(folderReport);

						using(TableFolderReport tableFolderReport = new TableFolderReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							tableFolderReport.DeleteFolderReport(folderReport);
							// The row is removed only after DeleteFolderReport returns, and the
							// item count is refreshed without a reload.
							dataRow.Remove();
							this.UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()));
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void btnProperties_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Also reached by double-clicking NAME, DESC, IMAGE or TYPE cells; the Loading
				// guard stops a second properties dialog while one is open.
				if(this.Loading) return;
                Loading = true;

				if((gridItems.SelectedRows.Count > 0) && Permissions.Edit)
				{
					DataRow dataRow = (DataRow) gridItems.SelectedRows[0];
                    
					// Property pages are chosen by the report's Type; a true result reloads the
					// grid.
					if(Folder.ItemProperties(FindForm(),
											 Folder.Component.GetPropertyPages(((IFolderReport)dataRow.Tag).Type),
                                             (IFolderReport)dataRow.Tag,
                                             ResourceUtils.GetString("PP4_REPORTJOBS_PROPERTIES_CAPTION", dataRow.Cells["NAME"].Value.ToString()),
                                             ResourceUtils.GetString("PP4_REPORTJOBS_PROPERTIES_LBLTITLE"),
                                             ResourceUtils.GetString("PP4_REPORTJOBS_PROPERTIES_LBLTITLEDESC"),
                                             ResourceUtils.GetString("PP4_REPORTJOBS_PROPERTIES_LBLDATATITLEDESC"),
										     "",
										     true))
					{
						UpdateInformation();
					}

                    // Brings the hosting form to the front once the properties dialog has closed.
                    FindForm().BringToFront();
				}
                Loading = false;
            }
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void btnRunNow_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if((gridItems.SelectedRows.Count > 0) && Permissions.Edit)
				{
                    DataRow dataRow = (DataRow)gridItems.SelectedRows[0];

					if(MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_RUNNOW_CONFIRM", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						try
						{
                            IFolderReport folderReport = (IFolderReport)dataRow.Tag;

                            // Connects to the JobMonitor on Installation.Computer and asks it to
                            // run this report for this installation.
                            IFolderReportMonitor monitor = (IFolderReportMonitor) RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Email.Monitoring.Reports.JobMonitor), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
							string RetVal = "";
                            // A false result is turned into an exception carrying RetVal, so it
                            // reaches the same message box as a connection error.
                            if (!monitor.RunNow(Installation.Id, folderReport.Id, out RetVal))
								throw new Exception(RetVal);

                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_REPORTJOBS_TASKPAD_RUNNOW_COMPLETE", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Reloads so the row shows the stored state after the run.
							UpdateInformation();
						}
						catch(Exception ex)
						{
							// Any failure in this block, whether connecting or running, is shown
							// with the REMOTING_ERR_FAILEDTOCONNECT text, the computer name and
							// the exception message.
							MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException ex2 = new frmException(ex);
				ex2.ShowDialog();
			}
		}

		private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelRight = new System.Windows.Forms.Panel();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.colLastRun = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemEnable");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep3_1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRunNow = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRunNow");
            this.contextMenuItemSep3_2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnRunNow = new Xceed.Editors.WinButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.imagelistEnable = new System.Windows.Forms.ImageList(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.panel1.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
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
            // imagelistItems
            // 
            this.imagelistItems.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(640, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 306);
            this.panelRight.TabIndex = 48;
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                                this.toolFolderProperties,
                                                                                this.toolSep1,
                                                                                this.toolNewItem,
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
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.WordWrap = false;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colLastRun);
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
            this.gridItems.Size = new System.Drawing.Size(620, 213);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
                                                                              this.colName});
            this.gridItems.TabIndex = 0;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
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
            this.colDesc.VisibleIndex = 3;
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
            // colLastRun
            // 
            this.colLastRun.FormatSpecifier = "F";
            this.colLastRun.NullText = "-";
            this.colLastRun.VisibleIndex = 4;
            this.colLastRun.Initialize("LAST_RUN", typeof(System.DateTime));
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
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.ShowTreeLine = true;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column1_EditLeft);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("LAST_RUN");
            // 
            // celldataRowTemplate1column14
            // 
            this.celldataRowTemplate1column14.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column14.Initialize("TYPE");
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
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("DESC");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("LAST_RUN");
            // 
            // cellcolumnManagerRow1column14
            // 
            this.cellcolumnManagerRow1column14.Initialize("TYPE");
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                                 this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBar.TabIndex = 51;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                                    this.contextMenuNewItem,
                                                                                    this.contextMenuSep1,
                                                                                    this.contextMenuComponentProperties});
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuNewItem
            // 
            this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
            this.contextMenuNewItem.Text = "contextMenuNewItem";
            this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // contextMenuComponentProperties
            // 
            this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                                                                                      this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBarItems.TabIndex = 62;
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
                                                                                        this.contextMenuItemSep2,
                                                                                        this.contextMenuItemRename,
                                                                                        this.contextMenuItemDuplicate,
                                                                                        this.contextMenuItemDelete,
                                                                                        this.contextMenuItemSep3_1,
                                                                                        this.contextMenuItemRunNow,
                                                                                        this.contextMenuItemSep3_2,
                                                                                        this.contextMenuItemRefresh});
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemProperties
            // 
            this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
            this.contextMenuItemProperties.Text = "contextMenuItemProperties";
            this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
            // 
            // contextMenuItemEnable
            // 
            this.contextMenuItemEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemEnable.Image")));
            this.contextMenuItemEnable.Text = "contextMenuItemEnable";
            this.contextMenuItemEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemEnable_Click);
            // 
            // contextMenuItemRename
            // 
            this.contextMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRename.Image")));
            this.contextMenuItemRename.Text = "contextMenuItemRename";
            this.contextMenuItemRename.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRename_Click);
            // 
            // contextMenuItemDuplicate
            // 
            this.contextMenuItemDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDuplicate.Image")));
            this.contextMenuItemDuplicate.Text = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDuplicate_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
            this.contextMenuItemDelete.Text = "contextMenuItemDelete";
            this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
            // 
            // contextMenuItemRunNow
            // 
            this.contextMenuItemRunNow.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRunNow.Image")));
            this.contextMenuItemRunNow.Text = "contextMenuItemRunNow";
            this.contextMenuItemRunNow.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRunNow_Click);
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 306);
            this.panelLeft2.TabIndex = 64;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDesc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.DockPadding.All = 5;
            this.panel1.Location = new System.Drawing.Point(8, 114);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 52);
            this.panel1.TabIndex = 65;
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
            this.panel2.TabIndex = 66;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.panelButtons);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.DockPadding.All = 5;
            this.winPanel1.Location = new System.Drawing.Point(8, 166);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(632, 254);
            this.winPanel1.TabIndex = 67;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel2.Controls.Add(this.gridItems);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 5);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(622, 215);
            this.winPanel2.TabIndex = 100;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRunNow);
            this.panelButtons.Controls.Add(this.panel4);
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
            this.panelButtons.TabIndex = 99;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnRunNow
            // 
            this.btnRunNow.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRunNow.Image = ((System.Drawing.Image)(resources.GetObject("btnRunNow.Image")));
            this.btnRunNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRunNow.Location = new System.Drawing.Point(288, 4);
            this.btnRunNow.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnRunNow.Name = "btnRunNow";
            this.btnRunNow.Size = new System.Drawing.Size(160, 25);
            this.btnRunNow.TabIndex = 8;
            this.btnRunNow.Text = "RUN NOW";
            this.btnRunNow.Click += new System.EventHandler(this.btnRunNow_Click);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(284, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(4, 25);
            this.panel4.TabIndex = 7;
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDel.Location = new System.Drawing.Point(192, 4);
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
            this.panel3.Location = new System.Drawing.Point(188, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 25);
            this.panel3.TabIndex = 5;
            // 
            // btnProperties
            // 
            this.btnProperties.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProperties.Location = new System.Drawing.Point(96, 4);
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
            this.panelButtonsSep1.Location = new System.Drawing.Point(92, 4);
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
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextBoxArea.Name = "";
            this.textEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.textEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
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
            this.textEditor2.TemplateControl.TextBoxArea.Name = "";
            this.textEditor2.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.textEditor2.TemplateControl.TextBoxArea.TabIndex = 0;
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
            this.numericEditor1.TemplateControl.TextBoxArea.Name = "";
            this.numericEditor1.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.numericEditor1.TemplateControl.TextBoxArea.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor3
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextBoxArea.Name = "";
            this.textEditor3.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.textEditor3.TemplateControl.TextBoxArea.TabIndex = 0;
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
            this.textEditor4.TemplateControl.TextBoxArea.Name = "";
            this.textEditor4.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.textEditor4.TemplateControl.TextBoxArea.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            this.numericEditor2.TemplateControl.TextBoxArea.Name = "";
            this.numericEditor2.TemplateControl.TextBoxArea.SelectOnFocus = true;
            this.numericEditor2.TemplateControl.TextBoxArea.TabIndex = 0;
            this.numericEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // imagelistEnable
            // 
            this.imagelistEnable.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistEnable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistEnable.ImageStream")));
            this.imagelistEnable.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(648, 428);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.panel1.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Editors.WinPanel winPanel1;


        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnNew;
	    private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnProperties;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panel3;
        private Xceed.Editors.WinButton btnDel;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
	    /// <summary>
	    /// Popup item whose text and image switch between Enable and Disable in
	    /// ShowItemContextMenu; its click handler flips the selected report's state.
	    /// </summary>
	    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemEnable;
	    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        /// <summary>
        /// LAST_RUN column typed as DateTime and formatted with "F"; it shows "-" for rows where
        /// UpdateInformation set no value.
        /// </summary>
        private Xceed.Grid.Column colLastRun;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        /// <summary>
        /// TYPE column, filled with text only for Administrative and Person reports.
        /// </summary>
        private Xceed.Grid.Column colType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column14;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Run Now button, enabled only with a selected row and the Edit permission.
        /// </summary>
        private Xceed.Editors.WinButton btnRunNow;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRunNow;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep3_1;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep3_2;
	    /// <summary>
	    /// Images for the Enable item: index 0 goes with the Enable text, index 1 with Disable.
	    /// </summary>
	    private System.Windows.Forms.ImageList imagelistEnable;

        private System.Windows.Forms.Panel panelLeft2;
	}
}
