/*
 * Shows Google Apps users and groups in an Xceed grid so the user can pick several of them and
 * hand them back to the caller. The caller builds the form with credentials, calls FillList with
 * an exclude list and a cache flag, shows it modally and reads SelectedObjects after an OK result.
 * FillList takes the objects from GoogleAppsUserCache, or fetches them live through
 * QuariTo.GoogleApps.Administration and saves a new cache. Each grid row keeps its source object
 * in Tag, and SelectedObjects reads it back from there. The OK button, Enter and a double click
 * close the dialog with OK only while a row is selected, and typing searches the USER column.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Security.Principal;

using Microsoft.Win32;

using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Office365;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.GoogleApps;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    /// <summary>
    /// Summary description for frmSelectGoogleAppsUser.
    /// </summary>
    public class frmSelectGoogleAppsUser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
        private WinPanel panelButtons;
        private WinButton btnOK;
        private Panel panelButtonsSep1;
        private WinButton btnCancel;
        private WinButton btnHelp;
        private WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private WinPanel winPanel1;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private TextEditor textEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;

        /// <summary>
        /// Stays null until the first key press in the grid, then the same searcher is reused, so
        /// its search state carries over from one keystroke to the next.
        /// </summary>
        private XceedGridSearch _gridSearch = null;
        private ImageList imagelistItems;
        private Column colEmail;
        private DataCell celldataRowTemplate1column12;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private Column colType;
        private DataCell celldataRowTemplate1column13;
        private ColumnManagerCell cellcolumnManagerRow1column13;
        /// <summary>
        /// Used only in FillList to build the Administration client when a live fetch is needed.
        /// </summary>
        private List<ICredentials> _credentials;

        /// <summary>
        /// Constructor, initializes the form
        /// </summary>
        public frmSelectGoogleAppsUser(List<ICredentials> credentials)
        {
            // A failure here is shown to the user instead of being thrown, so the form can still
            // open with only part of its setup done.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // If InitializeComponent throws, this assignment is skipped and _credentials stays
                // null for later FillList calls.
                _credentials = credentials;

                // The font is updated before the saved size is loaded, so the stored size is
                // applied last and wins over the designer size.
                FontUtils.UpdateFont(this);

                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // The designer fills these texts with placeholders, and the localized strings from
                // ResourceUtils replace them here.
                this.Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_TITLEDESC");

                // The image column stores integers, and this viewer turns each one into the image
                // at that index in imagelistItems; FillList writes 0 or 1.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);

                colUser.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLNAME");
                colType.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLTYPE");
                colEmail.Title = ResourceUtils.GetString("FRM_ADDGOOGLEAPPSUSER_COLEMAIL");

                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

                // Several users and groups can be picked in one pass, using Ctrl and Shift.
                gridItems.SelectionMode = SelectionMode.MultiExtended;
            }
            catch (Exception ex)
            {
                // The error dialog is modal, and the constructor then returns normally, so the
                // caller still gets a form back.
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved while the controls still exist, before components and the
                    // base form are disposed.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // base.Dispose runs whether disposing is true or false; only SaveControlSize and
                // the components cleanup depend on it being true.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                // An exception during disposal is shown in a dialog instead of being rethrown.
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Get the selected objects
        /// </summary>
        public List<GoogleAppsObject> SelectedObjects
        {
            get
            {
                // A new list is built on every read, so changing the returned list does not change
                // the grid's selection.
                List<GoogleAppsObject> objects = new List<GoogleAppsObject>();
                // Returns an empty list when nothing is selected. Every row holds a
                // GoogleAppsObject in Tag, set in FillList.
                foreach (DataRow dr in gridItems.SelectedRows)
                {
                    objects.Add((GoogleAppsObject)dr.Tag);
                }
                return objects;
            }
        }

        /// <summary>
        /// Fill the list with filtered objects
        /// </summary>
        /// <param name="excludelist">
        /// A List of IRuleUser objects that should be filtered from the list
        /// </param>
        public void FillList(List<object> excludelist, bool allowCache)
        {
            // BeginInit and EndInit bracket the whole refill so the grid does not redraw or
            // re-sort once per added row; every path out of this method has to reach EndInit.
            gridItems.BeginInit();
            try
            {

            // Clearing first makes repeated calls replace the rows instead of appending
            // duplicates.
            gridItems.DataRows.Clear();

            // Null here means the objects have not been loaded yet, and the checks below rely on
            // that.
            List<GoogleAppsObject> objects = null;

            // With allowCache false, or when no cache is found, objects stays null and the list is
            // fetched live below.
            if (allowCache)
            {
                GoogleAppsUserCache cache = GoogleAppsUserCache.GetCache();
                if (cache != null)
                {
                    // The cached objects are used as they are; nothing here checks their age, so
                    // only a call with allowCache false brings in fresh data.
                    objects = cache.Objects;
                }
            }

            if (objects == null)
            {
                // Only a live fetch writes the cache, so a list read from the cache is never saved
                // back.
                QuariTo.GoogleApps.Administration admin = new QuariTo.GoogleApps.Administration(_credentials, CommonSettings.GoogleApps.Proxy);

                // FillList has no catch, so a failure in this fetch leaves the method, with the
                // finally block still calling EndInit.
                objects = admin.GetObjectList();

                // Saving right after a live fetch means the next call with allowCache true can
                // read this list.
                GoogleAppsUserCache _cache = new GoogleAppsUserCache(objects);
                _cache.SaveCache();
            }

            // Each object is shown unless its Id matches the AccountName of an entry in
            // excludelist, so accounts already chosen are left out.
            foreach (GoogleAppsObject o in objects)
            {
                // Example: if excludelist holds an IRuleUser whose AccountName is "x", the object
                // whose Id is "x" gets no row.
                if (!ExistsInExcludeList(o, excludelist))
                {
                    DataRow dr = gridItems.DataRows.AddNew();
                    // Users get image index 0 and groups index 1 in imagelistItems. Any other type
                    // leaves the IMAGE and TYPE cells unset but still adds the row.
                    switch (o.Type)
                    {
                        case GoogleAppsObjectTypeEnum.User:
                            // imagelistItems holds 11 images, and only indexes 0 and 1 are used by
                            // this switch.
                            dr.Cells["IMAGE"].Value = 0;
                            dr.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_USER");
                            break;
                        case GoogleAppsObjectTypeEnum.Group:
                            dr.Cells["IMAGE"].Value = 1;
                            dr.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_TYPE_GROUP");
                            break;
                    }
                    dr.Cells["USER"].Value = o.Name;
                    dr.Cells["EMAIL"].Value = o.EmailAddress;
                    // The object is kept in Tag so SelectedObjects can hand back the same instance
                    // without looking it up again.
                    dr.Tag = o;

                    // EndEdit commits the new row; the cell values are set between AddNew and this
                    // call.
                    dr.EndEdit();
                }
            }
            
            gridItems.Scroll(ScrollDirection.PageDown);
            }
            finally
            {
                // Calling EndInit in finally means an exception from the fetch or the cache still
                // takes the grid out of init mode.
                gridItems.EndInit();
            }
        }

        /// <summary>
        /// Checks if an object is available in the ExcludeList
        /// </summary>
        /// <param name="o">
        /// A GoogleAppsObject representing the object to find
        /// </param>
        /// <param name="excludelist">
        /// A List of IRuleUser objects to search in
        /// </param>
        private bool ExistsInExcludeList(GoogleAppsObject o, List<object> excludelist)
        {
            if (excludelist != null)
            {
                // Each element is cast to IRuleUser by the foreach, so the list may hold only
                // IRuleUser objects; any other element throws InvalidCastException. A null list
                // excludes nothing.
                foreach (IRuleUser ru in excludelist)
                {
                    // The loop returns on the first Id that matches, so the rest of the list is
                    // not checked; each object is compared against every entry until a match is
                    // found.
                    if (o.Id.Equals(ru.AccountName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

      
        #region Event Handler: Selection Changed

        /// <summary>
        /// Selection Changed Event Handler
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // Raised by the grid whenever its selection changes. The designer does not disable
            // btnOK, so OK starts enabled, and btnOK_Click checks the selection again on its own.
            try
            {
                // OK is usable only while at least one row is selected.
                btnOK.Enabled = gridItems.SelectedRows.Count > 0;
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        #endregion

        #region Event Handlers: DoubleClick Event

        /// <summary>
        /// DoubleClick Event Handler
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e)
        {
            // All four data cells of the row template send DoubleClick here, so a double click on
            // any column of a row accepts the current selection.
            try
            {
                // A double click on an empty selection does nothing, so the dialog stays open.
                if (gridItems.SelectedRows.Count > 0)
                {
                    // Goes through the same selection check as the OK button before the result is
                    // set and the form is closed.
                    btnOK_Click(this, new EventArgs());
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }
        
        #endregion

        #region Event Handlers: KeyPress Event


        /// <summary>
        /// KeyPress Event Handler
        /// </summary>
        private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //-- Start Look Search functionality 
            //-- Note that cell.SortDirection must be set for search to work properly
            if (_gridSearch == null)
                _gridSearch = new XceedGridSearch(gridItems, "USER");

            // The searcher is built on first use and matches typed characters against the USER
            // column, which is sorted ascending in the designer.
            _gridSearch.DoSearch(e.KeyChar);
        }

        #endregion

        #region Event Handlers: Buttons

        /// <summary>
        /// Also called by the double-click handler. When the form was opened with ShowDialog,
        /// setting DialogResult to OK returns OK to the caller, who then reads SelectedObjects.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Enter maps to this button through AcceptButton, so the dialog closes with OK
                // only when a row is selected.
                if (gridItems.SelectedRows.Count == 0)
                {
                    // Returning here leaves the dialog open and DialogResult unchanged.
                    return;
                }

                // Cancel has no handler of its own: btnCancel's DialogResult and the form's
                // CancelButton, both set in the designer, close the form with Cancel, including on
                // Escape.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                frmException dlg = new frmException(ex);
                dlg.ShowDialog();
            }
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the help topic for this dialog, with this form as the owner.
            HelpUtils.ShowHelp(this, "GoogleAppsAddUser.htm");
        }

         
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectGoogleAppsUser));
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
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.SunkenOuter;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(481, 223);
            this.winPanel1.TabIndex = 0;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colUser});
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            this.colUser.SortDirection = Xceed.Grid.SortDirection.Ascending;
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
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column12.Initialize("TYPE");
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
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // 
            // numericEditor1.TemplateControl.Client
            // 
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
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            // 
            // textEditor1.TemplateControl.Client
            // 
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
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
            this.celldataRowTemplate1column13.Initialize("EMAIL");
            // 
            // frmSelectGoogleAppsUser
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
            this.Name = "frmSelectGoogleAppsUser";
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
        #endregion
    }
}
