/*
 * Shows the installation's selected actions in a grid ordered by a hidden integer SORT column, and
 * lets the user move the selected row to the top, up, down or to the bottom. Every move swaps SORT
 * values between rows. FindSortRow finds the neighbour to swap with, and the grid's ascending sort
 * on SORT then redraws the order. Callers must construct the form and then call FillList before
 * showing it. Each row keeps its IAction in Tag. Only the OK handler writes the SORT values back
 * to the actions' OrderId. The form size is restored in the constructor and saved again on
 * disposal.
 */
using System;
using System.Windows.Forms;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Summary description for frmRuleSecActionOrder.
	/// </summary>
    public class frmRuleSecActionOrder : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panelClient;
        public System.Windows.Forms.Panel panelUCClient;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelDesc;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.Panel panelCaption_sep2;
        private System.Windows.Forms.Panel panelCaption_sep1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        /// <summary>
        /// Hidden integer column, and the grid sorts ascending on it. Swapping two rows' SORT
        /// values is the only thing that moves rows on screen.
        /// </summary>
        private Xceed.Grid.Column colSort;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        /// <summary>
        /// Read-only grid with single selection. Each data row's Tag holds the IAction it displays,
        /// which btnOK_Click relies on.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private System.Windows.Forms.Panel panelUpDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnOK;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinButton btnHelp;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panelButtonsTop2;
        private Xceed.Editors.WinButton btnDown;
        private Xceed.Editors.WinButton btnUp;
        private Xceed.Editors.WinButton btnTop;
        private Xceed.Editors.WinButton btnBottom;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Label lblTitleDesc;
        private Label lblTitle;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Source of the actions that FillList reads. It is kept for the lifetime of the form.
        /// </summary>
        private IAlbeNixEmailInstallation _installation;

        /// <summary>
        /// Localises the captions, the column title and the tooltips, and restores the saved form
        /// size. The grid stays empty until FillList is called.
        /// </summary>
        public frmRuleSecActionOrder(IAlbeNixEmailInstallation installation)
        {
			InitializeComponent();
            FontUtils.UpdateFont(this);
			_installation = installation;

            // translate form
            this.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_CAPTION");
            lblTitle.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TITLE");
            lblTitleDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TITLEDESC");
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
            colName.Title = ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_COLNAME");
            btnOK.Text = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = ResourceUtils.GetString("BTN_HELP");

            toolTip.SetToolTip(btnTop, ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TOOLTIP_MOVETOTOP"));
            toolTip.SetToolTip(btnUp, ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TOOLTIP_MOVEUP"));
            toolTip.SetToolTip(btnBottom, ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TOOLTIP_MOVETOBOTTOM"));
            toolTip.SetToolTip(btnDown, ResourceUtils.GetString("PP4_RULES_WIZARD_FRMRULESECACTIONOPRDER_TOOLTIP_MOVEDOWN"));
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Saves the current size so the next instance's LoadControlSize call can restore
                // it. This runs only on explicit disposal, not from a finalizer.
                LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Copies each row's current SORT value into its action's OrderId. btnOK's DialogResult is
        /// OK, so the form closes after this handler. No other handler writes OrderId, so leaving
        /// by Cancel keeps the original order.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (Xceed.Grid.DataRow row in gridItems.DataRows)
            {
                (row.Tag as IAction).OrderId = Convert.ToInt32(row.Cells["SORT"].Value);

            }
        }

        /// <summary>
        /// The four move buttons are enabled only while a row is selected. With single selection
        /// the count is always 0 or 1.
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            btnTop.Enabled = (gridItems.SelectedRows.Count > 0);
            btnUp.Enabled = (gridItems.SelectedRows.Count > 0);
            btnBottom.Enabled = (gridItems.SelectedRows.Count > 0);
            btnDown.Enabled = (gridItems.SelectedRows.Count > 0);
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (gridItems.SelectedRows.Count > 0)
            {                
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                // Finds the row with the nearest smaller SORT value, which is the row shown
                // directly above. Null means the selected row is already first, and then nothing
                // happens.
                Xceed.Grid.DataRow rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);
                                    
                if (rowNext!=null)
                {                    
                    // slightly different solution to avoid flickering
                    object tmp = rowNext.Cells["SORT"].Value;
                    // The swap keeps the set of SORT numbers unchanged. The ascending sort then
                    // shows the selected row one position higher.
                    rowNext.Cells["SORT"].Value = row.Cells["SORT"].Value;
                    row.Cells["SORT"].Value = tmp;
                    
                    // Keeps the moved row visible and current, so repeated clicks keep acting on
                    // the same action.
                    row.BringIntoView();
					gridItems.CurrentRow = row;
				}
            }
        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if (gridItems.SelectedRows.Count > 0)
            {
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                // Finds the nearest larger SORT value, which is the row directly below. Null means
                // the row is already last.
                Xceed.Grid.DataRow rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);
                if (rowNext!=null)
                {
                    // slightly different solution to avoid flickering
                    object tmp = rowNext.Cells["SORT"].Value;
                    // Mirror of the move-up swap: the row takes its lower neighbour's value and
                    // moves down one position.
                    rowNext.Cells["SORT"].Value = row.Cells["SORT"].Value;
                    row.Cells["SORT"].Value = tmp;
                    
                    row.BringIntoView();
					gridItems.CurrentRow = row;
				}
            }
        }

        private void btnTop_Click(object sender, System.EventArgs e)
        {
            if (gridItems.SelectedRows.Count > 0)
            {
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                Xceed.Grid.DataRow rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);
                if (rowNext!=null)
                {
					// Bubbles the row upward one neighbour at a time until no smaller value
					// remains. Example with SORT 1, 2, 3 and the row at 3: it swaps with 2, then
					// with 1. It ends at 1 and the others end at 2 and 3, so their relative order
					// is unchanged.
					do 
					{
						object tmp = rowNext.Cells["SORT"].Value;
						rowNext.Cells["SORT"].Value = row.Cells["SORT"].Value;
						row.BeginEdit();
						row.Cells["SORT"].Value = tmp;
						row.EndEdit();
						// Searches again from the row's new value. The loop ends once the row
						// holds the smallest SORT value in the grid.
						rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), true);
					} while (rowNext!=null);

                    row.BringIntoView();
					gridItems.CurrentRow = row;
				}
            }
        }

        private void btnBottom_Click(object sender, System.EventArgs e)
        {
            if (gridItems.SelectedRows.Count > 0)
            {
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                Xceed.Grid.DataRow rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);
                if (rowNext!=null)
                {
					// Same bubbling, but downward. Example with SORT 1, 2, 3 and the row at 1: it
					// swaps with 2, then with 3, and ends last.
					do 
					{
						object tmp = rowNext.Cells["SORT"].Value;
						rowNext.Cells["SORT"].Value = row.Cells["SORT"].Value;
						row.BeginEdit();
						row.Cells["SORT"].Value = tmp;
						row.EndEdit();
						// Searches again from the new value. The loop stops once the row holds the
						// largest SORT value.
						rowNext = FindSortRow(Convert.ToInt32(row.Cells["SORT"].Value), false);
					} while (rowNext!=null);

                    row.BringIntoView();
					gridItems.CurrentRow = row;
				}
            }
        }

        public void FillList()
        {
            Xceed.Grid.DataRow row;
            
			// Lists only actions with Selected set, in CustomSortedItems order. Their existing
			// OrderId becomes the SORT value, so gaps such as 10, 20, 30 remain. FindSortRow finds
			// the nearest value rather than the next integer, so gaps do not break the moves.
			foreach (IAction item in _installation.Actions.CustomSortedItems)
			{
				if (item.Selected)
				{
					row = this.gridItems.DataRows.AddNew();
					row.Cells["SORT"].Value = item.OrderId;
					row.Cells["NAME"].Value = item.Name;
					// btnOK_Click casts this Tag back to IAction, so every added row needs it.
					row.Tag = item;
					row.EndEdit();  // don't forget this! will NOT be executed automatically when using AddNew()
				}
			}
			this.gridItems.SelectedRows.Clear();  // no item should be selected in this design
        }

        /// <summary>
        /// Returns the row whose SORT value is closest to SortID while strictly below it
        /// (FindSmaller) or strictly above it, or null if there is none. Example: SortID 5 with
        /// rows 2, 4, 7 gives 4 when searching smaller and 7 when searching larger. Rows that equal
        /// SortID are always skipped. When two candidates share the best value, the first one in
        /// DataRows is kept.
        /// </summary>
        private Xceed.Grid.DataRow FindSortRow(int SortID, bool FindSmaller)
        {
            Xceed.Grid.DataRow result = null;
            if(FindSmaller)
            {
                foreach (Xceed.Grid.DataRow row in this.gridItems.DataRows)
                {
                    // Only strictly smaller values qualify. Among them the largest wins, because
                    // the comparison below replaces result only on a strictly greater value.
                    if (SortID > Convert.ToInt32(row.Cells["SORT"].Value))
                    {
                        if (result!=null)
                        {
                            if (Convert.ToInt32(row.Cells["SORT"].Value) > Convert.ToInt32(result.Cells["SORT"].Value))
                            {
                                result = row;
                            }
                        }
                        else
                        {
                            result = row;
                        }

                    }
                }
            }
            else
            {
                foreach (Xceed.Grid.DataRow row in this.gridItems.DataRows)
                {
                    // Only strictly larger values qualify. The smallest of them wins, which gives
                    // the row shown directly below.
                    if (SortID < Convert.ToInt32(row.Cells["SORT"].Value))
                    {
                        if (result!=null)
                        {
                            if (Convert.ToInt32(row.Cells["SORT"].Value) < Convert.ToInt32(result.Cells["SORT"].Value))
                            {
                                result = row;
                            }
                        }
                        else
                        {
                            result = row;
                        }

                    }
                }
            }            
            return result;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            // The help topic name is passed as a fixed file name.
            HelpUtils.ShowHelp(this, "SecondaryActionOrdering.htm");
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuariTo.AlbeNix.Email.Admin.Common.frmRuleSecActionOrder));
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelUCClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colSort = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelUpDown = new System.Windows.Forms.Panel();
            this.btnDown = new Xceed.Editors.WinButton();
            this.btnUp = new Xceed.Editors.WinButton();
            this.btnTop = new Xceed.Editors.WinButton();
            this.btnBottom = new Xceed.Editors.WinButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.panelButtonsTop2 = new System.Windows.Forms.Panel();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelClient.SuspendLayout();
            this.panelUCClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelUpDown.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelUCClient);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 40);
            this.panelClient.Name = "panelClient";
            this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panelClient.Size = new System.Drawing.Size(532, 207);
            this.panelClient.TabIndex = 5;
            // 
            // panelUCClient
            // 
            this.panelUCClient.Controls.Add(this.winPanel1);
            this.panelUCClient.Controls.Add(this.panelUpDown);
            this.panelUCClient.Controls.Add(this.panel2);
            this.panelUCClient.Controls.Add(this.panelButtons);
            this.panelUCClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUCClient.Location = new System.Drawing.Point(10, 10);
            this.panelUCClient.Name = "panelUCClient";
            this.panelUCClient.Size = new System.Drawing.Size(512, 197);
            this.panelUCClient.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedDouble;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(480, 164);
            this.winPanel1.TabIndex = 103;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.WordWrap = false;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colSort);
            this.gridItems.Columns.Add(this.colName);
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
            this.gridItems.Size = new System.Drawing.Size(478, 162);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colSort});
            this.gridItems.TabIndex = 0;            
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            // 
            // colSort
            // 
            this.colSort.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colSort.Title = "";
            this.colSort.Visible = false;
            this.colSort.VisibleIndex = 0;
            this.colSort.Width = 30;
            this.colSort.Initialize("SORT", typeof(int));
            // 
            // colName
            // 
            this.colName.CanBeSorted = false;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 400;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column11.Initialize("SORT");
            this.celldataRowTemplate1column12.Initialize("NAME");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column11.Initialize("SORT");
            this.cellcolumnManagerRow1column12.Initialize("NAME");
            // 
            // panelUpDown
            // 
            this.panelUpDown.Controls.Add(this.btnDown);
            this.panelUpDown.Controls.Add(this.btnUp);
            this.panelUpDown.Controls.Add(this.btnTop);
            this.panelUpDown.Controls.Add(this.btnBottom);
            this.panelUpDown.Controls.Add(this.panel1);
            this.panelUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelUpDown.Location = new System.Drawing.Point(480, 0);
            this.panelUpDown.Name = "panelUpDown";
            this.panelUpDown.Size = new System.Drawing.Size(32, 164);
            this.panelUpDown.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.CanSelect = false;
            this.btnDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(4, 100);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(28, 32);
            this.btnDown.TabIndex = 10;
            this.btnDown.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.CanSelect = false;
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(4, 32);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(28, 32);
            this.btnUp.TabIndex = 9;
            this.btnUp.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnTop
            // 
            this.btnTop.CanSelect = false;
            this.btnTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnTop.Image = ((System.Drawing.Image)(resources.GetObject("btnTop.Image")));
            this.btnTop.Location = new System.Drawing.Point(4, 0);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(28, 32);
            this.btnTop.TabIndex = 11;
            this.btnTop.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            // 
            // btnBottom
            // 
            this.btnBottom.CanSelect = false;
            this.btnBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBottom.Image = ((System.Drawing.Image)(resources.GetObject("btnBottom.Image")));
            this.btnBottom.Location = new System.Drawing.Point(4, 132);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(28, 32);
            this.btnBottom.TabIndex = 12;
            this.btnBottom.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(4, 164);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 164);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 4);
            this.panel2.TabIndex = 2;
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
            this.panelButtons.Location = new System.Drawing.Point(0, 168);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(512, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(324, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "BTN_OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsSep1.Location = new System.Drawing.Point(416, 5);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(420, 5);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(512, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // panelButtonsTop2
            // 
            this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop2.Name = "panelButtonsTop2";
            this.panelButtonsTop2.Size = new System.Drawing.Size(512, 1);
            this.panelButtonsTop2.TabIndex = 1;
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(532, 40);
            this.panelDesc.TabIndex = 6;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(500, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(500, 20);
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
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(532, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(532, 1);
            this.panelCaption_sep1.TabIndex = 3;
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
            // frmRuleSecActionOrder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(532, 262);
            this.ControlBox = false;
            this.Controls.Add(this.panelClient);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(540, 270);
            this.Name = "frmRuleSecActionOrder";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "action ordering";
            this.panelClient.ResumeLayout(false);
            this.panelUCClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelUpDown.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
