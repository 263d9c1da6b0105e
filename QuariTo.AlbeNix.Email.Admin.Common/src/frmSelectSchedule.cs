/*
 * Shows the stored schedules of one type in a read-only, single-selection grid so the user can
 * pick one, and offers New, Properties, Rename, Duplicate, Delete and Refresh on those schedules.
 * The constructor resolves the folder whose permissions gate every action. The caller then runs
 * FillList, which rebuilds the rows from a TableSchedule and puts each ISchedule in its row's Tag.
 * Selection drives the OK button and SelectedSchedule. The context-menu actions read the schedule
 * from the Tag, write through a fresh TableSchedule, and mostly reload through FillList. The
 * _loading flag tells the rename handler and Delete to do nothing while FillList is writing rows,
 * and almost every handler reports exceptions in a frmException dialog instead of passing them to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Dialog that lists the stored schedules of one type so the user can pick one.
    /// SelectedSchedule is meaningful only after the dialog closes with DialogResult.OK. The caller
    /// must call FillList itself, because the constructor never loads any rows.
    /// </summary>
    public class frmSelectSchedule : Form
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
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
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
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.ImageList imagelistItems;

        /// <summary>
        /// Created on the first key press in the grid and then reused, so the search state carries
        /// over between keystrokes.
        /// </summary>
        private XceedGridSearch _gridSearch;
        /// <summary>
        /// Source of the schedules component, the current user and the configuration pipe that
        /// every TableSchedule in this dialog is opened with.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;
        /// <summary>
        /// Folder taken from the schedules component. Its Permissions are read again at each use,
        /// and it also runs the New wizard and the properties dialog.
        /// </summary>
        private IAlbeNixEmailFolder _folder;
        /// <summary>
        /// The only schedule type listed. FillList filters on it, the New wizard gets its
        /// ToString() text, and Properties asks the component for this type's property pages.
        /// </summary>
        private ScheduleTypeEnum _type;

        /// <summary>
        /// True only while FillList is running. It is cleared in FillList's finally block, so it
        /// resets even when loading fails.
        /// </summary>
        private bool _loading;

        #region Constructor, Destructor
        /// <summary>
        /// The order matters here: InitializeComponent must run first, because the font update, the
        /// size restore and the text assignments below all act on controls it creates.
        /// </summary>
        public frmSelectSchedule(IAlbeNixEmailInstallation installation, ScheduleTypeEnum type)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                //
                // Change font if required
                //
                FontUtils.UpdateFont(this);

                //
                // Restore the size and position of the windows last saved by the user
                //
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                //
                // Initialize the form
                //
                this._installation = installation;
                // Without the schedules component there is no folder to take permissions from, so
                // construction fails. The exception dialog is shown, and the form is still
                // returned with _folder left null.
                IAlbeNixEmailComponent component = this._installation.GetComponent("AlbeNix.Email.Admin.Component.Schedules.dll");
                if (component == null)
                {
                    throw new Exception("Schedules component not loaded.");
                }
                // Only this reference to the folder is kept. Permission values are not copied, so
                // a later change to the folder's permissions shows up the next time they are read.
                this._folder = component.ParentFolder;
                this._type = type;
                // Left null here because gridItems_KeyPress creates the search helper on first
                // use.
                this._gridSearch = null;

                // No rows exist yet, so nothing is loading until the caller runs FillList.
                this._loading = false;

                //
                // Set up captions and images
                // Dialog
                this.Text = ResourceUtils.GetString("FRM_SELECTSCHEDULE_CAPTION");
                // These resource strings replace the placeholder texts that InitializeComponent
                // puts on the labels and buttons.
                this.lblTitle.Text = ResourceUtils.GetString("FRM_SELECTSCHEDULE_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("FRM_SELECTSCHEDULE_TITLEDESC");
                this.lblItems.Text = ResourceUtils.GetString("FRM_SELECTSCHEDULE_LBLITEMS");
                // Columns
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                // Column titles are set here because the designer leaves colName and colDesc
                // without a title.
                this.colName.Title = ResourceUtils.GetString("FRM_SELECTSCHEDULE_COLNAME");
                this.colDesc.Title = ResourceUtils.GetString("FRM_SELECTSCHEDULE_COLDESC");
                // Context Menu
                this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                // Buttons
                this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                // Only the New button gets a tooltip.
                this.toolTip.SetToolTip(this.btnNew, ResourceUtils.GetString("FRM_SELECTSCHEDULE_TOOLTIP_NEWITEM"));
            }
            catch (Exception ex)
            {
                // An exception here stops the rest of the setup, but the constructor still
                // returns. Captions after the failing step may keep their designer placeholder
                // text.
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        // Clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            // The window size is saved only on an explicit Dispose (disposing true), not from a
            // finalizer. The next constructor restores it through LoadControlSize.
            try
            {
                if (disposing)
                {
                    //
                    // Save the size and position of the windows
                    //
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // 
                // Continue with base dispose
                //
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the control tree. The grid is read-only, sorted ascending by NAME, allows one
        /// selected row and has cell navigation off. All three data cells send KeyUp, MouseUp and
        /// DoubleClick to the same handlers as the grid, so the menu and double-click accept work
        /// from any column, while only the NAME cell handles the edit events used by Rename. The
        /// menu bar is hidden and used only as the host of a popup. btnOK starts disabled and is
        /// the AcceptButton, and btnCancel is the CancelButton with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectSchedule));
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelItems = new System.Windows.Forms.Panel();
            this.winPanel3 = new Xceed.Editors.WinPanel();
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
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.picCaption = new System.Windows.Forms.PictureBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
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
            this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThemedFixedSingle;
            this.winPanel3.Controls.Add(this.gridItems);
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel3.Location = new System.Drawing.Point(0, 20);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(604, 257);
            this.winPanel3.TabIndex = 104;
            this.winPanel3.UIStyle = Xceed.UI.UIStyle.System;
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
            this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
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
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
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
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            this.cellcolumnManagerRow1column11.Initialize("NAME");
            this.cellcolumnManagerRow1column12.Initialize("DESC");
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
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.System;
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
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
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
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Controls.Add(this.picCaption);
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
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 40);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(628, 24);
            this.contextMenuBarItems.TabIndex = 106;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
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
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 40);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 18;
            this.picCaption.TabStop = false;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // frmSelectSchedule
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
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmSelectSchedule";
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
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the schedule of the first selected row, or null if nothing is selected.
        /// Selection mode allows only one row.
        /// </summary>
        public ISchedule SelectedSchedule
        {
            // The value comes from the row Tag that FillList sets. A caller that reads this after
            // Cancel still gets whatever row was selected, so it should check the dialog result
            // first.
            get
            {
                // Guards the index below, which would fail on an empty selection.
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    return (ISchedule)this.gridItems.SelectedRows[0].Tag;
                }
                return null;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the list from the store, showing only schedules of this dialog's type, and
        /// reselects selectSchedule if it is still present. Errors are shown in a dialog rather
        /// than thrown.
        /// </summary>
        public void FillList(ISchedule selectSchedule)
        {
            // Holds the row that matches selectSchedule. It is selected only after EndInit, once
            // the whole batch is in the grid.
            DataRow selectedRow;

            try
            {
                // Set before any row is touched, so that cell writes during the rebuild are
                // ignored by the edit handler.
                this._loading = true;

                selectedRow = null;

                // Old rows and their Tags are discarded. The earlier selection comes back only if
                // the caller passes it in as selectSchedule.
                this.gridItems.DataRows.Clear();
                // New is allowed only with both View and Create permission.
                this.btnNew.Enabled = ((this._folder.Permissions.View) && (this._folder.Permissions.Create));
                // Without View permission the grid is emptied and disabled. OK therefore stays
                // unreachable because nothing can be selected.
                if (!this._folder.Permissions.View)
                {
                    this.gridItems.DataRows.Clear();
                    // Keeps the normal window background while the grid is disabled.
                    this.gridItems.BackColor = SystemColors.Window;
                    this.gridItems.Enabled = false;
                }
                else
                {
                    // Undoes the disabled look set by an earlier load that had no View permission.
                    this.gridItems.ResetBackColor();
                    this.gridItems.Enabled = true;
                    // A new store connection is opened for each load and disposed once the loop
                    // ends.
                    using (TableSchedule schedules = new TableSchedule(this._installation, this._installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // Rows are added inside BeginInit/EndInit so the grid does not redraw or
                        // re-sort on every row. If the using block throws, EndInit is skipped.
                        this.gridItems.BeginInit();
                        foreach (ISchedule schedule in schedules.Schedules)
                        {
                            // Schedules of other types are skipped. For example, if the store
                            // holds five schedules and two have this dialog's type, the grid gets
                            // two rows.
                            if (schedule.Type == this._type)
                            {
                                DataRow row = this.gridItems.DataRows.AddNew();
                                // Image index 0 refers to the only image in imagelistItems.
                                row.Cells["IMAGE"].Value = 0;
                                row.Cells["NAME"].Value = schedule.Name;
                                row.Cells["DESC"].Value = schedule.Description;
                                // Each row's Tag holds its ISchedule. SelectedSchedule and every
                                // menu action read the schedule from here.
                                row.Tag = schedule;
                                // Ends the edit on the row created by AddNew, after all of its
                                // cell values are set.
                                row.EndEdit();

                                // Rows are matched by Id, not by reference, because the list is
                                // rebuilt from freshly loaded objects.
                                if ((selectSchedule != null) && (selectSchedule.Id == schedule.Id))
                                {
                                    selectedRow = row;
                                }
                            }
                        }
                    }
                    // Paired with the BeginInit inside the using block, so it runs only when the
                    // rows were read without an exception.
                    this.gridItems.EndInit();
                    // Widening the grid by one pixel forces a relayout after the batched load.
                    // Each reload leaves the grid one pixel wider.
                    this.gridItems.Width += 1;

                    // Now select the selected item
                    if (selectedRow != null)
                    {
                        // The grid allows only one selected row, so the old selection is cleared
                        // before the matching row is added. When selectSchedule is null or no
                        // longer in the store, nothing is selected here.
                        this.gridItems.SelectedRows.Clear();
                        this.gridItems.SelectedRows.Add(selectedRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure the grid keeps whatever rows were added before the exception.
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
            finally
            {
                this._loading = false;
            }
        }

        /// <summary>
        /// The sender is either a DataCell, from the cell events, or the grid itself. pt is in the
        /// sender's coordinates.
        /// </summary>
        private void ShowItemContextMenu(Object sender, Point pt)
        {
            try
            {
                // A right-click on a cell also selects that cell's row first, so the menu always
                // acts on the row that was clicked.
                if (sender is DataCell)
                {
                    DataCell data = (DataCell)sender;
                    this.gridItems.SelectedRows.Clear();
                    this.gridItems.SelectedRows.Add(data.ParentRow);
                    // Making the row current as well as selected keeps keyboard focus and
                    // selection on the same row before a menu action runs.
                    this.gridItems.CurrentRow = data.ParentRow;

                    // Point coordinates are relative to the sender. They are converted through
                    // screen coordinates into form coordinates, because the menu bar is placed on
                    // the form.
                    pt = data.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // When the event came from the grid itself, the selection is not changed, so
                    // the menu acts on whatever row was already selected.
                    pt = this.gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                // Set the menu up
                this.contextMenuItemProperties.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Edit));
                // For example, with Edit and Create but no Delete, Properties, Sep1, Rename and
                // Duplicate are shown, and Delete and Sep2 are hidden. With no row selected, every
                // item here is hidden.
                this.contextMenuItemSep1.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Edit));
                this.contextMenuItemRename.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Edit));
                this.contextMenuItemDelete.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Delete));
                // Duplicate needs both Create and Edit, because it adds a new schedule that copies
                // every setting of the selected one.
                this.contextMenuItemDuplicate.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Create) && (this._folder.Permissions.Edit));
                // Sep2 only separates Delete from Refresh, so it shows and hides together with
                // Delete. Refresh is always visible.
                this.contextMenuItemSep2.Visible = ((this.gridItems.SelectedRows.Count > 0) && (this._folder.Permissions.Delete));

                // Dummy options
                contextMenuBarItems.Parent = this;
                // The bar is undocked, shrunk to zero size, and its parent item hidden. This
                // leaves nothing visible except the dropdown that OpenDropDown shows.
                contextMenuBarItems.Dock = DockStyle.None;
                contextMenuBarItems.Left = 0;
                contextMenuBarItems.Top = 0;
                contextMenuBarItems.Width = 0;
                contextMenuBarItems.Height = 0;
                contextMenuItemParent.FitHeightToLayout = false;
                contextMenuItemParent.FitWidthToLayout = false;
                contextMenuItemParent.Visible = false;

                // Display the popup menu where appropriate
                contextMenuBarItems.Left = pt.X;
                contextMenuBarItems.Top = pt.Y;
                contextMenuItemParent.OpenDropDown();

            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Runs for every change in selection, including the clearing and reselecting done by
        /// FillList.
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // OK is enabled only while a row is selected. btnOK_Click checks this again, since
                // Enter can trigger the accept button.
                this.btnOK.Enabled = (this.gridItems.SelectedRows.Count > 0);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Wired to all three data cells, so a double-click anywhere on a row accepts the
        /// selection.
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-click accepts only when a row is selected, the same rule as OK.
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    this.DialogResult = DialogResult.OK;
                    // Closing sets the dialog result, so the caller can read SelectedSchedule
                    // right away.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// The New button is enabled only by FillList, and only with View and Create permission.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Launch the wizard
                if (this._folder.NewItemWizard(ResourceUtils.GetString("PP4_SCHEDULES_WIZARD_CAPTION"), "", this._type.ToString(), false))
                {
                    // The reload passes null, so no row is selected afterwards, and the user must
                    // still find and pick the new schedule.
                    this.FillList(null);
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Not wrapped in a try block like the other handlers, so an exception from the search
            // helper is not shown in a frmException dialog.
            if (_gridSearch == null)
            {
                // The search helper is created on first use and matches typed characters against
                // the NAME column.
                _gridSearch = new XceedGridSearch(this.gridItems, "NAME");
            }
            // Each typed character goes to the search helper, which keeps its own state between
            // calls.
            _gridSearch.DoSearch(e.KeyChar);
        }

        private void gridItems_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Registered on the grid and on every data cell, so the sender may be either one.
                // All keys except Apps are ignored.
                if (e.KeyCode != System.Windows.Forms.Keys.Apps)
                {
                    return;
                }
                // The Apps key opens the menu at the grid's own origin, because there is no mouse
                // position to use.
                this.ShowItemContextMenu(sender, new Point(this.gridItems.Left, this.gridItems.Top));
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Left and middle clicks only change selection as the grid normally does. Only the
                // right button opens the menu.
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                // e.X and e.Y are relative to the sender, and ShowItemContextMenu converts them
                // for whichever control that is.
                this.ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Wired only to the NAME cell. The checks run in this order: unchanged value, blank name,
        /// name too long, name already taken, then the save. The first check that fails shows a
        /// message where one applies and sets e.Cancel.
        /// </summary>
        private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            DataCell cell;
            ISchedule schedule;

            try
            {
                // FillList sets _loading while it writes cell values, so those writes never reach
                // the rename logic.
                if (!this._loading)
                {
                    // Cell navigation is only switched on while a rename is in progress, and is
                    // switched off again as soon as the edit ends.
                    this.gridItems.AllowCellNavigation = false;

                    // The sender is the NAME cell of the row being renamed, and its ParentRow's
                    // Tag gives the schedule.
                    cell = (DataCell)sender;
                    // This compares the two values as objects, not as text. An unchanged name
                    // cancels the edit without touching the store.
                    if (e.NewValue == cell.Value)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Whitespace-only names are rejected. Only the length check below is applied
                    // to the untrimmed value, and the stored name is not trimmed either.
                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_SCHEDULES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    // The limit of 100 counts characters of the untrimmed text, including any
                    // surrounding spaces.
                    if (e.NewValue.ToString().Length > 100)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_SCHEDULES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    // A separate store connection is opened for the check and the update, so the
                    // list itself is not reloaded after a rename.
                    using (TableSchedule schedules = new TableSchedule(this._installation, this._installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        schedule = (ISchedule)cell.ParentRow.Tag;
                        // Passing the schedule being renamed lets the existence check allow it to
                        // keep a name it already holds.
                        if (schedules.ScheduleExists(e.NewValue.ToString(), schedule))
                        {
                            // The new name is passed into the message text, so the user sees which
                            // name clashed.
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_SCHEDULES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        // We are allowed to rename
                        schedule.Name = e.NewValue.ToString();
                        // A false result is reported as the item not being found in the store. The
                        // message shows the cell's current name, because the cell still holds the
                        // old value while this handler runs.
                        if (schedules.UpdateSchedule(this._installation.User, schedule) == false)
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }
                        // Puts the updated schedule object back on the row, so SelectedSchedule
                        // and later menu actions see the new name.
                        cell.ParentRow.Tag = schedule;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Turns cell navigation off once any edit on the NAME cell has ended, including edits that
        /// LeavingEdit skipped because _loading was set.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
        {
            this.gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Works on the first selected row and passes the pages, the schedule and the captions on
        /// to the folder's generic properties dialog.
        /// </summary>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            ISchedule schedule;

            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    // Kept before the call so the reload can look for this schedule's Id after the
                    // dialog closes.
                    schedule = (ISchedule)this.gridItems.SelectedRows[0].Tag;
                    // Properties reloads the list only when the property dialog reports a change.
                    // The reload reselects the same schedule by Id.
                    if (this._folder.ItemProperties(this.FindForm(), this._folder.Component.GetPropertyPages(this._type), this.gridItems.SelectedRows[0].Tag, ResourceUtils.GetString("PP4_SCHEDULES_PROPERTIES_CAPTION", ((DataRow)this.gridItems.SelectedRows[0]).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_SCHEDULES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_SCHEDULES_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        this.FillList(schedule);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Rename is shown only with a row selected and Edit permission, but the selection
                // is checked again here.
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    // Cell navigation must be on for EnterEdit to take effect, because the grid
                    // keeps it off the rest of the time.
                    this.gridItems.AllowCellNavigation = true;
                    // This is the row we have selected...
                    DataRow view = (DataRow)this.gridItems.SelectedRows[0];
                    // The grid itself is read-only, so only this one NAME cell is made editable
                    // for the rename.
                    view.Cells["NAME"].ReadOnly = false;
                    // The new name is checked and saved in DataCellName_LeavingEdit when this edit
                    // ends.
                    view.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // The schedule being copied is read from the selected row's Tag.
            ISchedule original;
            ISchedule duplicate;
            string newName;
            int num;

            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    // A progress window covers the name search and the save, and is disposed when
                    // this block ends.
                    using (ProgressForm f = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                    {
                        DataRow view = (DataRow)this.gridItems.SelectedRows[0];
                        original = (ISchedule)this.gridItems.SelectedRows[0].Tag;
                        // The first candidate is the plain duplicate name built from the
                        // original's name. The numbered form is tried only if this one is already
                        // in the grid.
                        newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", original.Name);
                        // Probes candidate names against the names currently in the grid, not the
                        // store. The first free candidate wins. If all 32767 candidates are taken,
                        // the last one is used as it stands.
                        for (num = 0; num < 32767; num++)
                        {
                            // This rebuilds the full name list on every pass, so the cost grows
                            // with rows times attempts.
                            if (XceedUtils.GetAllRowsColumnString(this.gridItems.DataRows, "NAME", false).Contains(newName) == false) break;
                            // Later candidates take the loop counter, so the second try uses
                            // number 0, the third uses 1, and so on.
                            newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", original.Name, num.ToString());
                        }

                        using (TableSchedule table = new TableSchedule(this._installation, this._installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // Every setting is copied from the original, including its folder and
                            // type. Only the name is replaced with the free candidate, and the new
                            // schedule that is returned is used for reselection.
                            duplicate = table.AddSchedule(this._installation.User,
                                                          original.Folder,
                                                          original.Type,
                                                          newName,
                                                          original.Description,
                                                          original.UseWeekSchedule,
                                                          original.WeekScheduleDisplay,
                                                          original.WeekSchedule,
                                                          original.UseDateSchedule,
                                                          original.IgnoreYear,
                                                          original.DateOperator,
                                                          original.Date1,
                                                          original.Date2);
                            // Reloading with the new schedule selects the copy.
                            this.FillList(duplicate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Delete is shown only with a row selected and Delete permission, and it always asks for
        /// confirmation before touching the store.
        /// </summary>
        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            DataRow r;
            ISchedule schedule;

            try
            {
                // Deletion is ignored while the list is being loaded, since the row may be
                // replaced.
                if (_loading) return;

                if (this.gridItems.SelectedRows.Count > 0)
                {
                    r = (DataRow)this.gridItems.SelectedRows[0];
                    schedule = (ISchedule)r.Tag;

                    // The confirmation names the schedule, and any answer other than Yes leaves
                    // both the store and the grid unchanged.
                    if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_SCHEDULES_TASKPAD_DELETE_CONFIRM", schedule.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableSchedule table = new TableSchedule(this._installation, this._installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The row is removed only if DeleteSchedule does not throw. The return
                            // value of DeleteSchedule is not checked.
                            table.DeleteSchedule(schedule);
                            // Only this row is removed. There is no reload from the store, so the
                            // other rows and their Tags stay as they are.
                            r.Remove();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Reloading with null drops any selection, which leaves OK disabled until the user
                // picks a row again.
                this.FillList(null);
            }
            catch (Exception ex)
            {
                frmException f = new frmException(ex);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Both this button and the Enter key through AcceptButton end up here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Guards the Enter key path through AcceptButton when no row is selected.
            if (this.gridItems.SelectedRows.Count == 0) return;

            // Setting DialogResult to OK is what tells the caller that SelectedSchedule holds the
            // choice.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help page for this dialog, with the form as the owner of the help window.
            HelpUtils.ShowHelp(this, "SelectSchedule.htm");
        }
        #endregion
    }
}
