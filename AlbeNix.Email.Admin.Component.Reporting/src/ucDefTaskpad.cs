/*
 * Runs the reporting taskpad. It reads the PPE_REPORTING setting to show whether reporting is on
 * and which database it uses, lists the licensed SQL reports in a grid, and lets the user run,
 * schedule, add, edit and delete them. The host calls UpdateInformation to fill the grid,
 * ClearInformation to empty it, and UpdateSecurity and PoppingContextMenu to apply Permissions.
 * UpdateToolbar and UpdateContextMenu copy items from the hidden toolbar and menu. Each row's Tag
 * holds its ISqlReport, which the handlers read from the first selected row. The Loading flag
 * stops saving and running while UpdateInformation refills the controls.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Registry;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Reporting;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Grid.Collections;
using Xceed.Grid.Viewers;
using Xceed.SmartUI.Controls;
using Xceed.Grid.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucDefTaskpad : ucBaseTaskpad
    {
        // required designer variable
        private Panel panelTop;
        /// <summary>
        /// Caption label and icon are internal, not private, so other code in the assembly can
        /// reach them; the constructor overwrites the label's designer text with a resource string.
        /// </summary>
        internal Label lblCaption;
        internal PictureBox picCaption;
        private System.ComponentModel.IContainer components;
        private ImageList imagelistItems;

        // member variables
        private SmartToolBar smartToolBar1;
        private Tool toolFolderProperties;
        /// <summary>
        /// Grid of reports; every row added by UpdateInformation carries its ISqlReport in Tag, and
        /// the handlers cast that Tag back without any further lookup.
        /// </summary>
        private GridControl gridItems;
        private Column colName;
        private Column colDesc;
        /// <summary>
        /// Image column whose int value is an index into imagelistItems, drawn by the
        /// XceedImageViewer that the constructor attaches.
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
        /// Hidden menu bar whose contextMenuParent items are copied by UpdateContextMenu into the
        /// context menu the host supplies.
        /// </summary>
        private SmartMenuBar contextMenuBar;
        private MainMenuItem contextMenuParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
        /// <summary>
        /// Hidden menu bar for row actions; ShowItemContextMenu moves it to the click point and
        /// opens its popup item as a context menu.
        /// </summary>
        private SmartMenuBar contextMenuBarItems;
        private PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private SeparatorMenuItem contextMenuItemSeparator1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRun;
        private Column colAutoGen;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private DataCell celldataRowTemplate1column12;
        /// <summary>
        /// Hidden CAN_AG column; UpdateInformation never writes a value into it.
        /// </summary>
        private Column colCanAG;
        private ColumnManagerCell cellcolumnManagerRow1column14;
        private DataCell celldataRowTemplate1column14;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemAutoGen;
        private SeparatorMenuItem contextMenuItemSeparator2;
        private SeparatorTool separatorTool1;
        private WinPanel winPanel1;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private TextEditor textEditor3;
        private NumericViewer numericViewer2;
        private NumericEditor numericEditor2;
        private Panel panelLeft2;
        private Panel panel3;
        private Panel panelTopLine;
        private Label lblDesc;
        private Panel panel1;
        private WinPanel winPanel2;
        private WinPanel winPanel16;
        /// <summary>
        /// Read-only box that shows the chosen server name; the browse button docked inside it
        /// opens the database dialog.
        /// </summary>
        private WinTextBox txtDatabase;
        private Label lblDatabase;
        private WinPanel winPanel4;
        private Panel panel4;
        private PictureBox pictureBox1;
        private WinPanel winPanel3;
        private PictureBox pictureBox2;
        private WinPanel winPanel5;
        private Panel panel2;
        private WinPanel panelGroupOptions;
        private Label lblGroupReports;
        private WinCheckBox chkEnableReporting;
        private WinPanel panelButtons;
        private WinButton btnAutoGen;
        private Panel panelButtonsSep1;
        private WinButton btnRun;
        private WinPanel panelButtonsTop1;
        /// <summary>
        /// Holds the database picker; chkEnable_CheckedChanged enables it only when the checkbox is
        /// enabled, checked and Permissions.Edit holds.
        /// </summary>
        private WinPanel panelEnableReporting;
        private WinButton btnDatabase;
        /// <summary>
        /// Add, edit and delete buttons start hidden and are shown only when the registry flag read
        /// in the constructor is true.
        /// </summary>
        private WinButton btnAddReport;
        private WinButton btnEditReport;
        private WinButton btnDeleteReport;
        private WinPanel winPanel6;
        private Tool toolRefresh;

        // constructors
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
        {
            // Builds the designer controls and then replaces their placeholder texts with resource
            // strings; any exception shows frmException and skips the remaining steps.
            try
            {
                InitializeComponent();

                // change Font
                FontUtils.UpdateFont(this);
                // Must run after FontUtils.UpdateFont. It replaces the designer's bold Tahoma with
                // the control's updated font name, size and style.
                contextMenuItemRun.Font = new Font(Font.Name, Font.Size, Font.Style);

                // get previous size of form
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // get status bar event reference
                StatusBarEvent = StatusbarEventHandler;

                // update captions
                lblCaption.Text = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LBLCAPTION");
                // Designer texts such as the caption are placeholders; each visible string is
                // loaded from resources here.
                lblDesc.Text = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LBLDESC");
                chkEnableReporting.Text = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_CHKENABLE");
                lblDatabase.Text = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LBLSQLSERVER");
                btnDatabase.Text = ResourceUtils.GetString("BTN_BROWSE");
                lblGroupReports.Text = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LBLLIST");

                // update Grid view
                colImage.CellViewer = new XceedImageViewer(imagelistItems);

                // update Label/captions
                colName.Title = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_COLNAME");
                colDesc.Title = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_COLDESC");
                colAutoGen.Title = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_COLAUTOGEN");

                // update context menu
                contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
                contextMenuItemRun.Text = ResourceUtils.GetString("BTN_RUN");
                contextMenuItemAutoGen.Text = ResourceUtils.GetString("ALLFORMS_MENU_AUTOGENERATE");
                contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                // update buttons
                btnRun.Text = ResourceUtils.GetString("BTN_RUN");
                btnAutoGen.Text = ResourceUtils.GetString("BTN_AUTOGEN");

                // update custom add and delete button visibility
                btnAddReport.Visible = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "ShowAddReport", false);
                // Delete and edit follow the add button, so the three custom-report buttons are
                // shown or hidden together.
                btnDeleteReport.Visible = btnAddReport.Visible;
                btnEditReport.Visible = btnAddReport.Visible;

                // update toolbars
                toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
                toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
            }
            catch (Exception exc)
            {
                // Errors are not rethrown; the dialog is shown and the control stays in whatever
                // partly set-up state it reached.
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // dispose
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Size is saved only on an explicit dispose, pairing with LoadControlSize in the
                // constructor; finalizer calls skip both it and components.
                if (disposing)
                {
                    // before form closes, save the current size
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    // dispose components
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // dispose base class
                base.Dispose(disposing);
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // update/initialize members
        public override void ClearInformation()
        {
            try
            {
                // Empties the grid and the database box; the Tag is reset along with the text.
                gridItems.DataRows.Clear();
                txtDatabase.Text = "";
                txtDatabase.Tag = "";
            }
            catch (Exception exc)
            {// unhandled exception
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // update security rights
        public override void UpdateSecurity()
        {
            try
            {
                // Run needs both a selected row and Create; without a selection the button stays
                // disabled whatever the rights are.
                btnRun.Enabled = (gridItems.SelectedRows.Count > 0) && Permissions.Create;
                chkEnableReporting.Enabled = Permissions.Edit;

                // The properties tool is shown only to owners;
                // contextMenuComponentProperties_Click checks Owner again before acting.
                toolFolderProperties.Visible = Permissions.Owner;
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // on leaving a taskpad, save anything left in-memory
        public override void Leaving()
        {}
        
        // update toolbar
        public override void UpdateToolbar(SmartToolBar toolbar)
        {
            // Adds each hidden tool to the host toolbar without clearing it first; clearing, if
            // any, is up to the caller.
            try
            {
                // copy tools from this taskpads toolbar
                for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(this.smartToolBar1.Items[i]);
                }
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // update context menu
        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            // Unlike UpdateToolbar, this clears the given menu first and then copies
            // contextMenuParent's items, so repeated calls do not duplicate entries.
            try
            {
                // copy items from this taskpads context menu
                contextMenu.Items.Clear();
                for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(this.contextMenuParent.Items[i]);
                }
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // pop context menu
        public override void PoppingContextMenu()
        {
            try
            {
                // Recomputed on each popup so the properties item matches the current Owner right.
                contextMenuComponentProperties.Visible = Permissions.Owner;
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // fill in taskpad with information
        public override void UpdateInformation()
        {
            // Raises Loading so that setting the checkbox fires chkEnable_CheckedChanged without
            // saving. It then loads the setting and adds one row per licensed report. Loading is
            // cleared only at the end of the try, so an exception leaves it true, and run and
            // checkbox saving stay blocked until a later refresh succeeds.
            ISetting reportingSetting;
            try
            {
                // set loading
                Loading = true;

                // update
                using (TableSettings settingTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // get server name
                    reportingSetting = settingTable.GetSettingByName("PPE_REPORTING");
                    // On first use no PPE_REPORTING setting exists, so one is created disabled
                    // with null name and connection, then remote objects are refreshed.
                    if (reportingSetting == null)
                    {
                        // update Reporting settings
                        reportingSetting = settingTable.UpdateSetting(Installation.User, SettingTypeEnum.Security, "PPE_REPORTING", SettingVersionEnum.ProductVersion, new QuariTo.AlbeNix.Email.Data.Common.Reporting(false, null, null));

                        // Call refresh
                        Folder.Component.RefreshRemoteObjects();
                    }

                    // The box shows checked only when Enable is true and a connection string
                    // exists; enabled with an empty string shows unchecked.
                    chkEnableReporting.Checked = (reportingSetting.Data as IReporting).Enable && (!String.IsNullOrEmpty((reportingSetting.Data as IReporting).ConnectionString));
                    txtDatabase.Text = (reportingSetting.Data as IReporting).Name;
                }
                Loading = true;

                // reset progress counter
                DummyCtr1 = 0;

                // save selection information
                SaveAndClearGridSelection(gridItems);

                // DummyCtr1 was reset above and counts only the rows actually added, measured
                // against reports.Count, which includes reports skipped for licence.
                using (TableSqlReport tableSqlReport = new TableSqlReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    List<ISqlReport> reports = tableSqlReport.SqlReports;
                    foreach (ISqlReport report in reports)
                    {
                        // Reports whose licence check fails against the installed application get
                        // no row and do not advance the progress counter.
                        if (report.IsLicenseValid(Installation.License.Application))
                        {
                            // add report to taskpad
                            DataRow item;
                            item = gridItems.DataRows.AddNew();
                            // Image index 0 selects the first image in imagelistItems for every
                            // report row.
                            item.Cells["IMAGE"].Value = 0;
                            item.Cells["NAME"].Value = report.Name;
                            item.Cells["DESC"].Value = report.Description;

                            // update autogen status
                            if (report.AutoGenerate != null)
                            {// new info
                                // New-style schedule data: daily, weekly and monthly map to their
                                // strings; any other type leaves the AUTOGEN cell empty.
                                switch (report.AutoGenerate.Type)
                                {
                                    case SqlReportAutoGenerateTypeEnum.Daily:
                                        item.Cells["AUTOGEN"].Value = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_AUTOGEN_DAILY");
                                        break;

                                    case SqlReportAutoGenerateTypeEnum.Weekly:
                                        item.Cells["AUTOGEN"].Value = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_AUTOGEN_WEEKLY");
                                        break;

                                    case SqlReportAutoGenerateTypeEnum.Monthly:
                                        item.Cells["AUTOGEN"].Value = ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_AUTOGEN_MONTHLY");
                                        break;
                                }
                            }
                            else
                            {// old info
                                // Old-style data: an interval other than None gives the AUTOGEN_NO
                                // string, None gives AUTOGEN_NA.
                                item.Cells["AUTOGEN"].Value = (report.AutoGenerateInterval != SqlReportAutoGenerateIntervalEnum.None) ? ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_AUTOGEN_NO") : ResourceUtils.GetString("PP4_REPORTS_TASKPAD_LISTVIEW_AUTOGEN_NA");
                            }

                            // set tag to report
                            item.Tag = report;

                            // mark as non-visible
                            item.Visible = false;
                            // The row is committed only after Tag and the hidden state are set.
                            item.EndEdit();

                            // update status bar
                            UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(DummyCtr1 = DummyCtr1 + 1, reports.Count));
                        }
                    }
                }
                // restore selection information
                RestoreGridSelection(gridItems);

                // update status bar
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                // Cleared only on success; the status bar above already shows the row count with
                // progress 0.
                Loading = false;
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // show item context menu
        private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
        {
            // Selects the row under a cell when the event came from a cell, sets which row actions
            // apply, and opens the hidden popup at the point converted to this control's
            // coordinates.
            try
            {
                // select item
                if (sender is DataCell)
                {
                    DataCell cell = (DataCell)sender;

                    // select
                    gridItems.SelectedRows.Clear();
                    // Right-click or the Apps key on a cell replaces the selection with that
                    // cell's row, so actions apply to the row the user pointed at.
                    gridItems.SelectedRows.Add(cell.ParentRow);
                    gridItems.CurrentRow = cell.ParentRow;

                    // move point
                    pt = cell.PointToScreen(pt);
                    // The point is relative to the cell; the screen round trip converts it to this
                    // control's coordinates, where the menu bar is placed.
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // move point
                    pt = gridItems.PointToScreen(pt);
                    // From the grid itself the point is grid-relative; the keyboard path passes
                    // the grid's Left and Top as that point.
                    pt = this.PointToClient(pt);
                }

                // update for selected item
                contextMenuItemRun.Visible = ((gridItems.SelectedRows.Count > 0) && Permissions.Create);
                contextMenuItemSeparator1.Visible = contextMenuItemRun.Visible;

                // The Count test comes first so SelectedRows[0] is read only when a row exists;
                // auto-generate also needs Edit and an interval other than None.
                contextMenuItemAutoGen.Visible = (gridItems.SelectedRows.Count > 0)
                                              && Permissions.Edit
                                              && (((ISqlReport)(gridItems.SelectedRows[0].Tag)).AutoGenerateInterval != SqlReportAutoGenerateIntervalEnum.None);
                contextMenuItemSeparator2.Visible = contextMenuItemAutoGen.Visible;

                // move contextmenu to point
                contextMenuBarItems.Parent = this;
                // The menu bar is re-parented here, undocked and shrunk to zero size, so only its
                // dropdown is seen.
                contextMenuBarItems.Dock = DockStyle.None;
                contextMenuBarItems.Left = 0;
                contextMenuBarItems.Top = 0;
                contextMenuBarItems.Width = 0;
                contextMenuBarItems.Height = 0;

                contextMenuItemParent.FitHeightToLayout = false;
                contextMenuItemParent.FitWidthToLayout = false;

                // The parent item is hidden so only its dropdown, opened below, appears at the
                // point.
                contextMenuItemParent.Visible = false;
                contextMenuBarItems.Left = pt.X;
                contextMenuBarItems.Top = pt.Y;

                // drop down
                contextMenuItemParent.OpenDropDown();
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // event handlers
        private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // Owner is checked again because the toolbar tool's Click calls this handler too.
                if (Permissions.Owner)
                {
                    // show settings
                    Folder.FolderProperties(this.FindForm(), false);
                }
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // run
        private void contextMenuItemRun_Click(object sender, SmartItemClickEventArgs e)
        {
            // Runs the same path as the Run button, including its Loading and single-selection
            // checks.
            btnRun_Click(sender, new EventArgs());
        }
        
        // autogen
        private void contextMenuItemAutoGen_Click(object sender, SmartItemClickEventArgs e)
        {
            // Forwards to btnAutoGen_Click, which has no try/catch, so its exceptions go to the
            // menu's caller.
            btnAutoGen_Click(sender, new EventArgs());
        }

        // update
        private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
        {
            // UpdateInformation has its own catch, so this outer one adds little.
            try
            {
                // update information
                UpdateInformation();
            }
            catch (Exception exc)
            {// unhandled exception
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // selection changed
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // Shares its rule with UpdateSecurity so both keep the Run button in the same
                // state.
                btnRun.Enabled = (gridItems.SelectedRows.Count > 0) && Permissions.Create;
                // Short-circuits on btnRun.Enabled, which already implies a selected row, before
                // reading SelectedRows[0].Tag.
                btnAutoGen.Enabled = btnRun.Enabled
                                  && (((ISqlReport)(gridItems.SelectedRows[0].Tag)).AutoGenerateInterval != SqlReportAutoGenerateIntervalEnum.None);
                // Edit works on one report, so it is enabled only when exactly one row is selected
                // and the button is shown.
                btnEditReport.Enabled = btnEditReport.Visible && (gridItems.SelectedRows.Count == 1);
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // key up on list
        private void gridItems_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {// popup menu
                // Only the Apps key opens the menu; other keys fall through to the KeyPress
                // search.
                if (e.KeyCode != System.Windows.Forms.Keys.Apps)
                {
                    return;
                }

                // show context menu for item
                ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));
            }
            catch (Exception exc)
            {// unhandled exception
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // mouse up on list
        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the right button opens the menu; the point is relative to the sender, a
                // cell or the grid.
                if (e.Button != System.Windows.Forms.MouseButtons.Right)
                {
                    return;
                }

                // show context menu for item
                ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
            }
            catch (Exception exc)
            {// unhandled exception
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // alphabetical search
        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The search helper is made on the first key press and reused, bound to the NAME
            // field.
            if (GridSearch == null)
            {
                GridSearch = new XceedGridSearch(gridItems, colName.FieldName);
            }
            GridSearch.DoSearch(e.KeyChar);
        }

        // enabling report generation
        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Computed before the Loading check so the database panel follows the box during
            // loading too.
            panelEnableReporting.Enabled = chkEnableReporting.Enabled && chkEnableReporting.Checked && Permissions.Edit;

            // While loading, the box mirrors stored data, so nothing is saved or refreshed.
            if (Loading)
            {
                return;
            }

            using (TableSettings settingTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting setting = settingTable.GetSettingByName("PPE_REPORTING");
                // There is no try/catch here, so a missing setting throws to the checkbox's event
                // caller.
                if (setting == null)
                {
                    throw new Exception("Reporting settings not found.");
                }

                (setting.Data as IReporting).Enable = chkEnableReporting.Checked;
                settingTable.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);

                // Enable is already saved above. Enabling with no connection string opens the
                // database dialog. If that is cancelled, it unchecks the box, which re-enters this
                // handler and saves Enable false.
                if (chkEnableReporting.Checked && String.IsNullOrEmpty((setting.Data as IReporting).ConnectionString))
                {// get database
                    btnServer_Click(sender, e);
                }
                else
                {
                    // Call refresh
                    Folder.Component.RefreshRemoteObjects();
                }
            }
        }

        // select database connection
        private void btnServer_Click(object sender, EventArgs e)
        {
            // Reloads the setting rather than using any copy, so calls from
            // chkEnable_CheckedChanged see the Enable value it just saved.
            using (TableSettings settingTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ISetting setting = settingTable.GetSettingByName("PPE_REPORTING");
                if (setting == null)
                {
                    throw new Exception("Reporting settings not found.");
                }

                using (frmSQLServer sqlServerForm = new frmSQLServer(Installation))
                {
                    // The dialog starts from the stored connection string, which may be null or
                    // empty on first use.
                    sqlServerForm.ConnectionString = (setting.Data as IReporting).ConnectionString;
                    // On OK the server name goes to the text box and the setting's Name, the
                    // connection string is saved, and remote objects are refreshed.
                    if (sqlServerForm.ShowDialog(FindForm()) == DialogResult.OK)
                    {
                        // set as label
                        txtDatabase.Text = sqlServerForm.SQLServer;

                        // save to settings
                        (setting.Data as IReporting).Name = sqlServerForm.SQLServer;
                        (setting.Data as IReporting).ConnectionString = sqlServerForm.ConnectionString;
                        settingTable.UpdateSetting(Installation.User, setting.Type, setting.Name, setting.Version, setting.Data);

                        // Call refresh
                        Folder.Component.RefreshRemoteObjects();
                    }
                    else if (String.IsNullOrEmpty((setting.Data as IReporting).ConnectionString))
                    {
                        // Cancel with no stored connection string unchecks reporting, so it is
                        // never left enabled without a database; with one stored, cancel changes
                        // nothing.
                        chkEnableReporting.Checked = false;
                    }
                }
            }
        }

        // run report
        private void btnRun_Click(object sender, EventArgs e)
        {
            ISetting setting;
            string error;

            try
            {
                // Blocks runs during UpdateInformation, and after it fails with Loading left true.
                if (Loading)
                {
                    return;
                }

                // Also reached by double-click on the name, description and image cells; it runs
                // only with exactly one row selected.
                if (gridItems.SelectedRows.Count == 1)
                {
                    using (TableSettings settingTable = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        setting = settingTable.GetSettingByName("PPE_REPORTING");
                        if (setting == null)
                        {
                            throw new Exception("Reporting settings not found.");
                        }

                        // A report cannot run without a stored connection string; the user is told
                        // and nothing else happens.
                        if (String.IsNullOrEmpty((setting.Data as IReporting).ConnectionString))
                        {
                            MessageBox.Show(FindForm(),
                                            ResourceUtils.GetString("PP4_REPORTS_TASKPAD_ERR_NOREPORTDATABASESPECIFIED"),
                                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            // This path also clears Loading, though the guard above means it was
                            // already false.
                            Loading = false;
                            return;
                        }

                        using (frmReport reportForm = new frmReport(Installation))
                        {
                            using (ProgressForm progressDlg = new ProgressForm(FindForm(), ResourceUtils.GetString("PP4_REPORTS_TASKPAD_PROGRESS_CREATINGREPORT"), false))
                            {
                                error = "";
                                // The progress dialog stays alive while RunReport works; on
                                // failure error carries the message shown to the user.
                                if (reportForm.RunReport((setting.Data as IReporting).ConnectionString, (ISqlReport)(gridItems.SelectedRows[0].Tag), out error) == false)
                                {
                                    // The progress dialog is hidden before the error box, and both
                                    // forms are disposed when return leaves the using blocks.
                                    progressDlg.Hide();
                                    MessageBox.Show(FindForm(),
                                                    ResourceUtils.GetString("PP4_REPORTS_TASKPAD_ERR_CREATINGREPORT", error),
                                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                    return;
                                }
                            }

                            // show report
                            reportForm.ShowDialog(FindForm());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                frmException exception = new frmException(exc);
                exception.ShowDialog();
            }
        }

        // autogen
        private void btnAutoGen_Click(object sender, EventArgs e)
        {
            // Needs Edit and exactly one row; the interval check below skips reports with no
            // interval, matching the button and menu rules.
            if (Permissions.Edit && (gridItems.SelectedRows.Count == 1))
            {
                ISqlReport report = (ISqlReport)(gridItems.SelectedRows[0].Tag);
                if (report.AutoGenerateInterval != SqlReportAutoGenerateIntervalEnum.None)
                {
                    using (frmAutoGen autoGenForm = new frmAutoGen(Installation, report))
                    {
                        if (autoGenForm.ShowDialog(this) == DialogResult.OK)
                        {
                            // The grid is reloaded only when the schedule dialog returns OK, so
                            // the AUTOGEN column shows the new schedule.
                            UpdateInformation();
                        }
                    }
                }
            }
        }

        // letme do my own reports
        private void btnAddReport_Click(object sender, EventArgs e)
        {
            // The grid is reloaded after the dialog closes whatever it returned.
            using (frmAddReport reportForm = new frmAddReport(Installation, Folder))
            {
                reportForm.ShowDialog(this.FindForm());
            }
            UpdateInformation();
        }

        // letme do my own reports
        private void btnEditReport_Click(object sender, EventArgs e)
        {
            // Passes the selected report to the same dialog used for adding, then reloads whatever
            // the result.
            if (gridItems.SelectedRows.Count == 1)
            {
                using (frmAddReport reportForm = new frmAddReport(Installation, Folder, (ISqlReport)(gridItems.SelectedRows[0].Tag)))
                {
                    reportForm.ShowDialog(this.FindForm());
                }
                UpdateInformation();
            }
        }

        // and delete
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted; the grid's SelectionMode One allows at most
            // one anyway.
            if (gridItems.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(this.FindForm(), "Do you want to remove this report?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    using (TableSqlReport tableSqlReport = new TableSqlReport(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The report is removed from the table first, then its row is dropped
                        // without a full reload.
                        tableSqlReport.DeleteSqlReport((ISqlReport)(gridItems.SelectedRows[0].Tag));
                    }
                    gridItems.SelectedRows[0].Remove();
                }
            }
        }

        #region not used
        /// <summary>
        /// Empty handlers; InitializeComponent attaches none of them.
        /// </summary>
        private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
        {}
        private void menuHelp_Click(object sender, EventArgs e)
        {}
        private void menuItemHelp_Click(object sender, EventArgs e)
        {}
        #endregion
    }
}
