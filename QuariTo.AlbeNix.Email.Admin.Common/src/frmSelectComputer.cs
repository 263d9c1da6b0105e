/*
 * Shows a modal dialog where the user picks one computer name from a read-only, single-select grid
 * sorted by name. Three fill methods each run an LDAP search with its own root and filter, and
 * append one row per result holding an icon index and the result's cn. OK, Enter or a double-click
 * on a row closes the dialog with DialogResult.OK, and ComputerName then reads the NAME cell of
 * the selected row. Typing in the grid jumps to matching names through a search helper that is
 * created on the first key press. The dialog's size is restored from saved layout when it is built
 * and saved again when it is disposed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using QuariTo.ActiveDirectory;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Modal picker that lists computer names from the directory. The caller fills the grid with
    /// one of the Fill methods, shows the dialog, and reads ComputerName when the result is OK.
    /// </summary>
    public class frmSelectComputer : Form
    {
        private Panel panelCaption;
        private PictureBox pictureBox1;
        private Panel panelCaption_Sep1;
        private Panel panelCaption_Sep2;
        private Panel panelClient;
        /// <summary>
        /// Holds the row icon; every fill method stores index 0, and the IMAGE column's viewer
        /// draws from this list.
        /// </summary>
        private ImageList imagelistItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// Bound to the NAME key, this is the grid's ascending sort column; its width is recomputed
        /// in the constructor from the grid width.
        /// </summary>
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        /// <summary>
        /// Bound to the IMAGE key as an int, this column is excluded from sorting and is 18 px wide
        /// in the designer, a width the constructor's NAME width calculation depends on.
        /// </summary>
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        /// <summary>
        /// Has single selection and no cell navigation; its SelectedRowsChanged and KeyPress events
        /// drive the OK button state and the type-ahead search.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private System.ComponentModel.IContainer components;
        private Xceed.Editors.WinPanel panelButtons;
        /// <summary>
        /// The form's AcceptButton, so Enter runs btnOK_Click; gridItems_SelectedRowsChanged
        /// enables or disables it to follow the selection.
        /// </summary>
        private Xceed.Editors.WinButton btnOK;
        private Panel panelButtonsSep1;
        /// <summary>
        /// Carries DialogResult.Cancel and is the form's CancelButton, so Escape or a click closes
        /// the dialog with Cancel and no handler of its own.
        /// </summary>
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Panel panelButtonsTop2;
        private Xceed.Editors.WinPanel winPanel1;
        private Panel panelClientBottom;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;
        /// <summary>
        /// Type-ahead helper over the NAME column; stays null until the first key press in the grid
        /// creates it.
        /// </summary>
        private XceedGridSearch gridSearch;

        /// <summary>
        /// Builds the controls, applies the font and saved size, then replaces the designer
        /// placeholder texts with localized resource strings.
        /// </summary>
        public frmSelectComputer()
        {
            // Any failure during setup is shown in the exception dialog instead of being thrown,
            // so the form still opens, possibly with some labels left untranslated.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // load font
                FontUtils.UpdateFont(this);

                // load size + position
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // load the localized text
                // caption
                this.Text = ResourceUtils.GetString("FRMBROWSEFORCOMPUTER_CAPTION");

                // Name of form
                this.lblTitle.Text = ResourceUtils.GetString("FRMBROWSEFORCOMPUTER_TITLE");
                this.lblTitleDesc.Text = ResourceUtils.GetString("FRMBROWSEFORCOMPUTER_TITLEDESC");

                // columns
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colName.Title = ResourceUtils.GetString("FRMBROWSEFORCOMPUTER_COLNAME");
                // The Name column takes the grid width minus the image column and a 40 px margin.
                // At the designer sizes, that is 290 - (18 + 40) = 232. This runs after
                // LoadControlSize, so it uses the restored grid width.
                colName.Width = gridItems.Width - (colImage.Width + 40);

                // buttons
                btnOK.Text = ResourceUtils.GetString("BTN_OK");
                btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
            }

            catch (Exception exc)
            {
                // The dialog opens modally from inside the constructor, before the caller can show
                // this form.
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // When disposing is false, the size is not saved and components is left alone;
                // only base.Dispose runs.
                if (disposing)
                {
                    // Saves the current size here so the next LoadControlSize in the constructor
                    // restores it. It runs only on explicit disposal, before the base class tears
                    // down the controls.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    // components owns imagelistItems because the image list was created with it,
                    // so this call also releases the image list.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Errors from base disposal are also routed to the exception dialog rather than
                // propagated.
                base.Dispose(disposing);
            }

            catch (Exception exc)
            {
                // If SaveControlSize throws, components.Dispose and base.Dispose are both skipped
                // for this call, because control jumps straight here.
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        // [Properties]
        public string ComputerName
        {
            get
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    // The grid's selection mode is One, so the first selected row is the only one.
                    // Every Fill method sets NAME on each row, so Value is expected to be non-null
                    // here.
                    return (gridItems.SelectedRows[0] as Xceed.Grid.DataRow).Cells["NAME"].Value.ToString();
                }
                // Returns an empty string when nothing is selected, for example after Cancel.
                return "";
            }
        }

        // [Methods]
        public void FillList()
        {
            // The Fill methods only append rows and never clear the grid, so calling more than one
            // shows the combined results. Any directory error ends the fill silently, and rows
            // added before the error stay in the grid.
            try
            {
                // With no path, the entry binds to the default directory root, and the Subtree
                // search covers every computer object beneath it.
                System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry();
                // Matches every object whose objectClass values include computer, anywhere under
                // the bound root.
                string strFilter = "(objectClass=computer)";
                // Only cn is requested because the loop reads no other property.
                using (System.DirectoryServices.DirectorySearcher Searcher = new System.DirectoryServices.DirectorySearcher(
                    entry, // Search object
                    strFilter,
                    new string[] { "cn" },      // Specify the properties to return
                    System.DirectoryServices.SearchScope.Subtree))
                {
                    // FindAll returns all matches before the loop starts. A result with no cn
                    // value throws at the [0] index below, and that ends the whole fill through
                    // the outer catch.
                    foreach (System.DirectoryServices.SearchResult result in Searcher.FindAll())
                    {
                        // AddNew builds the row from dataRowTemplate1, and EndEdit commits it once
                        // both cells are set; a row left open would not be committed to the grid.
                        Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
                        // Index 0 picks the single image in imagelistItems for every row.
                        row.Cells["IMAGE"].Value = 0;
                        // Only the first cn value is used. The grid sorts by NAME ascending, so
                        // the order in which rows arrive does not matter.
                        row.Cells["NAME"].Value = result.Properties["cn"][0].ToString();
                        row.EndEdit();
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// ADs path of the Domain Controllers OU: GetNamingContext gives "LDAP://[server/]DC=...",
        /// and the OU goes in front of the distinguished name.
        /// </summary>
        internal static string GetDomainControllersPath()
        {
            string path = ActiveDirectoryAccess.GetNamingContext();
            return path.Insert(path.LastIndexOf('/') + 1, "OU=Domain Controllers,");
        }

        /// <summary>
        /// Builds rows the same way as FillList but searches only the Domain Controllers OU. A
        /// failure while building the path is caught by the same handler and leaves the grid
        /// unchanged.
        /// </summary>
        public void FillDCList()
        {
            // Unlike FillList, the entry here is disposed by the using block once the search
            // finishes.
            try
            {
                // The search is rooted at the Domain Controllers OU of the naming context, so only
                // computers under that OU are listed.
                using (System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(
                            GetDomainControllersPath()))
                {
                    string strFilter = "(objectClass=computer)";
                    using (System.DirectoryServices.DirectorySearcher Searcher = new System.DirectoryServices.DirectorySearcher(
                        entry, // Search object
                        strFilter,
                        new string[] { "cn" },      // Specify the properties to return
                        System.DirectoryServices.SearchScope.Subtree))
                    {

                        foreach (System.DirectoryServices.SearchResult result in Searcher.FindAll())
                        {
                            Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
                            row.Cells["IMAGE"].Value = 0;
                            row.Cells["NAME"].Value = result.Properties["cn"][0].ToString();
                            row.EndEdit();
                        }
                    }
                }
            }
            catch { }
        }

        public void FillExchangeList()
        {
            // The search is rooted at the configuration naming context returned for a null
            // argument, not at the domain root that FillList and FillDCList use.
            try
            {
                // Create an Exchange search object
                using (System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(
                            ActiveDirectoryAccess.GetConfigurationNamingContext(null)))
                {
                    // Matches any object of this class. The loop below skips policy objects that
                    // also match it.
                    string strFilter = "(objectClass=msExchExchangeServer)";
                    // objectClass is requested next to cn because the loop below filters on its
                    // values.
                    using (System.DirectoryServices.DirectorySearcher Searcher = new System.DirectoryServices.DirectorySearcher(
                        entry, // Search object
                        strFilter,
                        new string[] { "cn", "objectClass" },      // Specify the properties to return
                        System.DirectoryServices.SearchScope.Subtree))
                    {
                        foreach (System.DirectoryServices.SearchResult result in Searcher.FindAll())
                        {
                            // Only the last, most specific objectClass value is checked. Results
                            // whose last value is msExchExchangeServerPolicy are skipped, and all
                            // others are added.
                            if (!result.Properties["objectClass"][result.Properties["objectClass"].Count - 1].ToString().Equals("msExchExchangeServerPolicy"))
                            {
                                // Rows are built the same way as in the other fill methods, with
                                // the server's cn as the name and icon index 0.
                                Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
                                row.Cells["IMAGE"].Value = 0;
                                row.Cells["NAME"].Value = result.Properties["cn"][0].ToString();
                                row.EndEdit();
                            }
                        }
                    }
                }
            }
            catch { }
        }


        // EVENTS
        // [Selection]
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            // This runs on every selection change, including the first selection made by a click
            // or by the type-ahead search.
            try
            {
                // enable/disable ok button, as needed
                btnOK.Enabled = (this.gridItems.SelectedRows.Count > 0);
            }

            catch (Exception exc)
            {
                // Errors are shown the same way as in the constructor, and the OK button keeps its
                // previous state.
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }

        }

        // [OK + CANCEL]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pressing Enter also reaches this handler through AcceptButton, so the
            // empty-selection guard below covers the keyboard path as well.
            try
            {
                // if nothing is selected, just return
                if (this.gridItems.SelectedRows.Count == 0)
                {
                    // This handler is also wired to double-click on either data cell, so clicking
                    // empty space must not close the dialog.
                    return;
                }

                // close, with a valid result to signify that we choose a selection
                this.DialogResult = DialogResult.OK;
                // Setting DialogResult before Close lets the caller tell OK apart from Cancel,
                // which sets its result through btnCancel.DialogResult.
                this.Close();
            }

            catch (Exception exc)
            {
                // If Close throws, DialogResult may already be OK while the dialog stays open
                // behind the exception dialog.
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        // [KeyPress]
        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // if this is our first search, create it now...
            //
            // NOTE: we do it this way to prevent the list from sorting itself and resetting the visible row
            //       when the UI is first created, instead of during our first search
            if (gridSearch == null)
            {
                // The search is keyed on the NAME column, the same field ComputerName reads.
                gridSearch = new XceedGridSearch(this.gridItems, "NAME");
            }

            // otherwise, perform the search
            gridSearch.DoSearch(e.KeyChar);
        }

        // [HELP]
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // show (absolutely positioning within this form)
            HelpUtils.ShowHelp(this, "SelectComputer.htm"); 
        }

        #region [Designer code]
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectComputer));
            this.panelCaption = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
            this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.panelClientBottom = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelCaption.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelCaption.Controls.Add(this.lblTitleDesc);
            this.panelCaption.Controls.Add(this.lblTitle);
            this.panelCaption.Controls.Add(this.pictureBox1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep1);
            this.panelCaption.Controls.Add(this.panelCaption_Sep2);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(312, 40);
            this.panelCaption.TabIndex = 5;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(280, 16);
            this.lblTitleDesc.TabIndex = 12;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(280, 20);
            this.lblTitle.TabIndex = 13;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // panelCaption_Sep1
            // 
            this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_Sep1.Name = "panelCaption_Sep1";
            this.panelCaption_Sep1.Size = new System.Drawing.Size(312, 1);
            this.panelCaption_Sep1.TabIndex = 2;
            // 
            // panelCaption_Sep2
            // 
            this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
            this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_Sep2.Name = "panelCaption_Sep2";
            this.panelCaption_Sep2.Size = new System.Drawing.Size(312, 1);
            this.panelCaption_Sep2.TabIndex = 3;
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panelClientBottom);
            this.panelClient.Controls.Add(this.panelButtons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(312, 278);
            this.panelClient.TabIndex = 6;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.InsetDouble;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(10, 10);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(292, 235);
            this.winPanel1.TabIndex = 103;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.MSOffice2003;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colImage);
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
            this.gridItems.Size = new System.Drawing.Size(290, 233);
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.MSOffice2003;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            // 
            // colName
            // 
            this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 200;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.celldataRowTemplate1column11.Initialize("IMAGE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("IMAGE");
            // 
            // panelClientBottom
            // 
            this.panelClientBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelClientBottom.Location = new System.Drawing.Point(10, 245);
            this.panelClientBottom.Name = "panelClientBottom";
            this.panelClientBottom.Size = new System.Drawing.Size(292, 4);
            this.panelClientBottom.TabIndex = 52;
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
            this.panelButtons.Location = new System.Drawing.Point(10, 249);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(292, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.MSOffice2003;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(104, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(196, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(200, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(292, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(292, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            // 
            // textEditor1.TemplateControl
            // 
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // 
            // numericEditor1.TemplateControl
            // 
            this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor1.TemplateControl.Name = "";
            this.numericEditor1.TemplateControl.TabIndex = 0;
            this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // frmSelectComputer
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(312, 333);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 200);
            this.Name = "frmSelectComputer";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PP30_UTILS_FRMBROWSEFORCOMPUTER_CAPTION";
            this.panelCaption.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }


}
