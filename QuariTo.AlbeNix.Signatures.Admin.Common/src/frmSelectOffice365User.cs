/*
 * Shows Office 365 users and groups in a grid and lets the user pick one or more of them. The
 * caller passes credentials, calls FillList to fill the grid from the saved cache or from a fresh
 * fetch, shows the form, and reads SelectedObjects once it returns OK. OK, Enter and a row
 * double-click close the form with OK only while a row is selected. Typing in the grid searches
 * the USER column. The constructor, Dispose, and the selection, double-click and OK handlers show
 * exceptions in frmException instead of rethrowing them.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using QuariTo.Logging;
using QuariTo.Office365;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Common;
using Xceed.Editors;
using Xceed.UI;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Column = Xceed.Grid.Column;
using BorderStyle = Xceed.Editors.EnhancedBorderStyle;
using SortDirection = Xceed.Grid.SortDirection;
using System.ComponentModel;
#endregion Using Directives

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    /// <summary>
    /// The form has no control box, so it closes through OK, Enter (AcceptButton), a row
    /// double-click, or Cancel and Escape (CancelButton). Cancel returns DialogResult.Cancel
    /// through the DialogResult set on the button in the designer.
    /// </summary>
    public class frmSelectOffice365User : Form
    {
        #region Private Member Declarations...
        private System.ComponentModel.IContainer components;       
        private Panel panelCaption;
        private Panel panelCaption_Sep1;
        private Panel panelCaption_Sep2;
        private Panel panelClient;
        private Panel panelSep1;
        private PictureBox picCaption;
        private GridControl gridItems;
        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
        private Column colImage;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private DataCell celldataRowTemplate1column1;
        private Column colUser;
        private ColumnManagerCell cellcolumnManagerRow1column11;
        private DataCell celldataRowTemplate1column11;
        private Xceed.Editors.WinPanel panelButtons;
        private WinButton btnOK;
        private Panel panelButtonsSep1;
        private WinButton btnCancel;
        private WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private Xceed.Editors.WinPanel winPanel1;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private TextEditor textEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        /// <summary>
        /// Stays null until the first keypress in the grid. After that, the same instance serves
        /// every later key.
        /// </summary>
        private XceedGridSearch _gridSearch;
        /// <summary>
        /// Created with the components container, so disposing components in Dispose also disposes
        /// this list. FillList uses only indices 0 and 1 of the eleven images.
        /// </summary>
        private ImageList imagelistItems;
        private Column colEmail;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        /// <summary>
        /// Added to the grid last, but VisibleIndex 2 places it between the USER and EMAIL columns.
        /// </summary>
        private Column colType;
        /// <summary>
        /// Kept from the constructor and handed to Administration each time FillList fetches
        /// without the cache.
        /// </summary>
        private ICredentials _credentials;
        #endregion Private Member Declarations...
        
        #region Constructor
        public frmSelectOffice365User(ICredentials credentials)
        {
            // Any failure during setup is shown to the user, and the form is still returned to the
            // caller.
            try
            {
                InitializeComponent();

                // Stored without a check. It is first used when FillList builds an Administration.
                _credentials = credentials;

                // Font and saved size are applied after InitializeComponent so that they override
                // the designer values.
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // Set Resources...
                Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_TITLEDESC");

                // The image column treats the integer IMAGE cell value as an index into
                // imagelistItems, so FillList stores 0 or 1 there.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colUser.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLNAME");
                colType.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLTYPE");
                colEmail.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLEMAIL");

                // These replace the designer placeholder texts, such as "BTN_OK", with localized
                // strings.
                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                // Multi-select lets several users or groups be added in one pass.
                gridItems.SelectionMode = SelectionMode.MultiExtended;
            }
            catch (Exception ex)
            {
                // The dialog is shown modally, and the constructor then returns normally. Steps
                // before the failure keep their effect, and later steps are skipped, so titles or
                // the selection mode may be left at designer values.
                frmException _frmException = new frmException(ex);
                _frmException.ShowDialog();
            }
        }
        #endregion Constructor


        #region Dispose
        /// <summary>
        /// Any exception here, including one from base.Dispose, goes to frmException and does not
        /// reach the caller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved before the controls are disposed, pairing with
                    // LoadControlSize in the constructor.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    // components is null only if InitializeComponent failed before creating it.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException _frmException = new frmException(ex);
                _frmException.ShowDialog();
            }
        }
        #endregion Dispose


        #region Public Properties
        /// <summary>
        /// Builds a new list on each call, in grid selection order. It is empty when nothing is
        /// selected.
        /// </summary>
        public List<Office365Object> SelectedObjects
        {
            get
            {
                List<Office365Object> _SelectedObjects = new List<Office365Object>();
                // The list is empty until FillList has added rows and some are selected. Each Tag
                // holds the Office365Object that FillList set.
                foreach (Xceed.Grid.DataRow _Row in gridItems.SelectedRows)
                {
                    _SelectedObjects.Add((Office365Object)_Row.Tag);
                }

                return _SelectedObjects;
            }
        }
        #endregion Public Properties


        #region FillList
        /// <summary>
        /// Rebuilds the grid from the tenant list, leaving out entries whose Id matches an
        /// AccountName in excludelist. With allowCache false, or when the cache or its Objects is
        /// null, the list is fetched fresh and the saved cache is overwritten, so a fresh fetch
        /// always refreshes the cache for later calls.
        /// </summary>
        public void FillList(List<object> excludelist, bool allowCache)
        {
            // BeginInit here is paired with EndInit at the end so that rows are added in one
            // batch. An exception in between still reaches EndInit.
            gridItems.BeginInit();
            try
            {
            // Clearing first makes a repeated call replace the rows rather than append to them.
            gridItems.DataRows.Clear();

            List<Office365Object> _objectList = null;

            Office365UserCache _cache;
            if (allowCache)
            {
                // A null result here, or a null Objects list, leads to the fresh fetch below.
                _cache = Office365UserCache.GetCache();
                if (_cache != null)
                    _objectList = _cache.Objects;
            }
            // This also covers a cache that exists but holds a null Objects list.
            if (_objectList == null)
            {
                // The proxy is read from CommonSettings at each fetch, so a changed setting
                // applies to the next uncached call.
                using (Administration _admin = new Administration(_credentials, CommonSettings.Office365.Proxy))
                {
                    // Init must run before GetObjectList. The admin object is disposed only after
                    // the cache has been saved from its result.
                    _admin.Init();
                    _objectList = _admin.GetObjectList();

                    // The cache is saved only on this path. A cached read does not resave it.
                    _cache = new Office365UserCache(_objectList);
                    _cache.SaveCache();
                }
            }

           foreach (Office365Object _object in _objectList)
            {
                // Excluded entries get no row, so they cannot be selected. Example: with one
                // IRuleUser whose AccountName is "a1" and objects with Ids "a1" and "b2", only the
                // "b2" row is added.
                if (!ExistsInExcludeList(_object, excludelist))
                {
                    Xceed.Grid.DataRow _Row = gridItems.DataRows.AddNew();
                    // Image indices match imagelistItems: 0 is a user and 1 is a group. Any other
                    // type leaves the IMAGE and TYPE cells unset.
                    switch (_object.Type)
                    {
                        case Office365ObjectTypeEnum.User:
                            _Row.Cells["IMAGE"].Value = 0;
                            _Row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_USER");
                            break;
                        case Office365ObjectTypeEnum.Group:
                            _Row.Cells["IMAGE"].Value = 1;
                            _Row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_GROUP");
                            break;
                    }
                    // Name and email are set for every added row, including types the switch does
                    // not handle.
                    _Row.Cells["USER"].Value = _object.Name;
                    _Row.Cells["EMAIL"].Value = _object.EmailAddress;

                    // SelectedObjects reads the object back from Tag, so every added row must
                    // carry its Office365Object.
                    _Row.Tag = _object;

                    // The row is committed only here. Its values are all set before EndEdit.
                    _Row.EndEdit();
                }
            }

            // The USER column is sorted ascending in the designer, so row order follows the name,
            // not the order in which rows were added.
            gridItems.Scroll(ScrollDirection.Bottom);
            }
            finally
            {
                gridItems.EndInit();
            }
        }
        #endregion FillList


        #region ExistsInExcludeList
        /// <summary>
        /// Determines whether the specified object is in the exclude list.
        /// </summary>
        /// <param name="o">The object.</param>
        /// <param name="excludelist">The exclude list.</param>
        private bool ExistsInExcludeList(Office365Object o, List<object> excludelist)
        {
            if (excludelist != null)
            {
                // Every element of excludelist must implement IRuleUser, or the cast in this loop
                // throws. A null list excludes nothing.
                foreach (IRuleUser _ruleUser in excludelist)
                {
                    // Matching is by Id against AccountName, not by name or email.
                    if (o.Id.Equals(_ruleUser.AccountName))
                        return true;
                }
            }

            // Reached when the list is null, empty, or holds no AccountName equal to the object's
            // Id.
            return false;
        }
        #endregion ExistsInExcludeList
        

        #region gridItems_SelectedRowsChanged
        /// <summary>
        /// btnOK is not disabled in the designer, so it stays enabled until the first selection
        /// change. This is why btnOK_Click also checks the count.
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps OK usable only while at least one row is selected.
                btnOK.Enabled = (gridItems.SelectedRows.Count > 0);
            }
            catch (Exception ex)
            {
                frmException _frmException = new frmException(ex);
                _frmException.ShowDialog();
            }
        }
        #endregion gridItems_SelectedRowsChanged

        #region celldataRowTemplate1column1_DoubleClick
        /// <summary>
        /// Shared by the DoubleClick of all four data cells, so a double-click anywhere on a row
        /// accepts the selection.
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    // Goes through btnOK_Click so that a double-click follows the same path as OK.
                    // With a row selected, btnOK_Click has already set OK and closed the form
                    // before the next two lines run.
                    btnOK_Click(this, new EventArgs());
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                frmException _frmException = new frmException(ex);
                _frmException.ShowDialog();
            }
        }
        #endregion celldataRowTemplate1column1_DoubleClick


        #region gridItems_KeyPress
        /// <summary>
        /// Unlike most other handlers here, this one has no catch, so an exception from the search
        /// is not handled in this form.
        /// </summary>
        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Created on the first keypress, once the grid holds its rows. The search runs over
            // the USER column.
            if (_gridSearch == null)
                _gridSearch = new XceedGridSearch(gridItems, "USER");

            // Each typed character goes to the same search object. It was built once over
            // gridItems and is not rebuilt when FillList refills the grid.
            _gridSearch.DoSearch(e.KeyChar);
        }
        #endregion gridItems_KeyPress
        

        #region btnOK_Click
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Enter reaches this handler through AcceptButton even when nothing is selected,
                // so this guard keeps the dialog from returning OK with an empty selection.
                if (gridItems.SelectedRows.Count == 0)
                    return;
                
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                frmException _frmException = new frmException(ex);
                _frmException.ShowDialog();
            }
        }
        #endregion btnOK_Click


        #region btnHelp_Click
        /// <summary>
        /// Opens the named help topic with this form as owner. Exceptions are not caught here.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtils.ShowHelp(this, "Office365AddUser.htm");
        }
        #endregion btnHelp_Click


        #region Windows Form Designer generated code
        /// <summary>
        /// Builds a caption strip docked at the top and a client panel that holds the grid above
        /// the button row. The grid is read-only, with cell navigation, row selectors and column
        /// reordering turned off, and it is sorted by USER in ascending order. All four data-row
        /// template cells share one DoubleClick handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectOffice365User));
            this.panelClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colUser = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.colType = new Xceed.Grid.Column();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.panelClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panelSep1);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(501, 268);
            this.panelClient.TabIndex = 3;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(481, 223);
            this.winPanel1.TabIndex = 0;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colUser);
            this.gridItems.Columns.Add(this.colEmail);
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
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(479, 221);
            this.gridItems.SortedColumns.AddRange(new Column[] {
            this.colUser});
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.System;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colUser
            // 
            this.colUser.SortDirection = SortDirection.Ascending;
            this.colUser.VisibleIndex = 1;
            this.colUser.Width = 200;
            this.colUser.Initialize("USER", typeof(string));
            // 
            // colType
            // 
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // colEmail
            // 
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 200;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Height = 17;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Height = 17;
            // 
            // panelSep1
            // 
            this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSep1.Location = new System.Drawing.Point(10, 233);
            this.panelSep1.Name = "panelSep1";
            this.panelSep1.Size = new System.Drawing.Size(481, 6);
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
            this.panelButtons.Location = new System.Drawing.Point(10, 239);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(481, 29);
            this.panelButtons.TabIndex = 101;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(293, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(385, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(389, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(481, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(481, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column11.Initialize("USER");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column13.Initialize("EMAIL");
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.picCaption);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(501, 40);
            this.panelCaption.TabIndex = 4;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(469, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(469, 20);
            this.lblTitle.TabIndex = 11;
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
            this.panelCaption_Sep1.Size = new System.Drawing.Size(501, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(501, 1);
            this.panelCaption_Sep2.TabIndex = 3;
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
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            this.imagelistItems.Images.SetKeyName(4, "");
            this.imagelistItems.Images.SetKeyName(5, "");
            this.imagelistItems.Images.SetKeyName(6, "");
            this.imagelistItems.Images.SetKeyName(7, "");
            this.imagelistItems.Images.SetKeyName(8, "");
            this.imagelistItems.Images.SetKeyName(9, "");
            this.imagelistItems.Images.SetKeyName(10, "");
            // 
            // frmSelectOffice365User
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(501, 323);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmSelectOffice365User";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_COMPUTERPAD_FRM_ADDUSER_CAPTION";
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
        
    }
}
