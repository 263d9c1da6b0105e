namespace QuariTo.AlbeNix.Signatures.Admin.Common {
    using System;
    using System.Windows.Forms;
    
    
    public partial class frmLDAPQuery : System.Windows.Forms.Form {
        
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.Label lblFind;
        
        private Xceed.Editors.WinPanel winPanel1;

        private Xceed.Editors.WinPanel winPanel2;
        
        private Xceed.Grid.GridControl gridCriterias;
        
        private Xceed.Grid.Column colField;
        
        private Xceed.Grid.DataRow dataRowTemplate1;
        
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        
        private Xceed.Grid.Column colCriteria;
        
        private Xceed.Grid.Column colValue;
        
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        
        private Xceed.Grid.DataCell celldataRowTemplate1column3;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        
        private Xceed.Grid.Editors.ComboBoxEditor comboCriteriasField;
        
        private Xceed.Grid.InsertionRow gridCriterias_insertionRow;
        
        private Xceed.Grid.InsertionCell cellinsertionRow1FIELD;
        
        private Xceed.Grid.InsertionCell cellinsertionRow1CRITERIA;
        
        private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;

        private Xceed.Editors.WinButton btnOK;

        private Xceed.Editors.WinButton btnCancel;
        
        private Xceed.Editors.WinPanel winPanel3;
        
        private Xceed.Grid.GridControl gridResults;
        
        private Xceed.Grid.Column colName;
        
        private Xceed.Grid.Column colType;
        
        private Xceed.Grid.DataRow dataRowTemplate2;
        
        private Xceed.Grid.DataCell celldataRowTemplate2column1;
        
        private Xceed.Grid.DataCell celldataRowTemplate2column2;
        
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column2;
        
        private System.Windows.Forms.Label lblSearchResult;
        
        private Xceed.Editors.WinButton btnClearAll;
        
        private Xceed.Editors.WinButton btnStop;
        
        private Xceed.Editors.WinButton btnFind;
        
        private System.Windows.Forms.Label lblCriterias;

        private Xceed.Grid.Editors.ComboBoxEditor comboBoxEditor3;

        private Xceed.Grid.Editors.ComboBoxEditor comboBoxEditor4;

        private Xceed.Grid.Column colDesc;
        
        private Xceed.Grid.DataCell celldataRowTemplate2column3;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column3;

        private System.Windows.Forms.Panel panelDesc;
        
        private System.Windows.Forms.Label lblTitleDesc;
        
        private System.Windows.Forms.Label lblTitle;
        
        private System.Windows.Forms.PictureBox picCaption;
        
        private System.Windows.Forms.Panel panelCaption_sep2;
        
        private System.Windows.Forms.Panel panelCaption_sep1;
        
        private Xceed.Editors.WinPanel winPanel4;
        
        private Xceed.Grid.VisualGridElementStyle dataRowStyle1;
        
        private Xceed.Grid.VisualGridElementStyle dataRowStyle2;
        
        private Xceed.Grid.VisualGridElementStyle dataRowStyle3;
        
        private Xceed.Grid.VisualGridElementStyle dataRowStyle4;

        private Xceed.SmartUI.Controls.StatusBar.SmartStatusBar smartStatusBar1;

        private Xceed.SmartUI.Controls.StatusBar.SpringPanel statusText;

        private Xceed.SmartUI.Controls.StatusBar.ProgressPanel statusProgress;

        private Xceed.Grid.Column column4;
        
        private Xceed.Grid.DataCell celldataRowTemplate1column4;
        
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
        
        private Xceed.Grid.InsertionCell cellinsertionRow1column4;

        private Xceed.Editors.WinButton btnBrowse;

        private Xceed.Editors.WinComboBox comboLocation;
        
        private Xceed.Editors.WinButton winButton1;

        private System.Windows.Forms.Label lblIn;

        private Xceed.Editors.WinComboBox comboFind;
        
        private Xceed.Editors.WinButton dropDownButton1;

        private System.Windows.Forms.ImageList imageListLocation;

        private Xceed.Grid.Editors.ComboBoxEditor comboCriteriasCondition;
        
        private Xceed.Editors.WinButton btnHelp;
        
        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLDAPQuery));
            this.lblFind = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.smartStatusBar1 = new Xceed.SmartUI.Controls.StatusBar.SmartStatusBar(this.components);
            this.statusText = new Xceed.SmartUI.Controls.StatusBar.SpringPanel();
            this.statusProgress = new Xceed.SmartUI.Controls.StatusBar.ProgressPanel();
            this.btnOK = new Xceed.Editors.WinButton();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.gridResults = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column3 = new Xceed.Grid.DataCell();
            this.dataRowStyle1 = new Xceed.Grid.VisualGridElementStyle();
            this.dataRowStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column3 = new Xceed.Grid.ColumnManagerCell();
            this.lblSearchResult = new System.Windows.Forms.Label();
            this.btnClearAll = new Xceed.Editors.WinButton();
            this.btnStop = new Xceed.Editors.WinButton();
            this.btnFind = new Xceed.Editors.WinButton();
            this.lblCriterias = new System.Windows.Forms.Label();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.gridCriterias = new Xceed.Grid.GridControl();
            this.colField = new Xceed.Grid.Column();
            this.comboCriteriasField = new Xceed.Grid.Editors.ComboBoxEditor();
            this.colCriteria = new Xceed.Grid.Column();
            this.comboCriteriasCondition = new Xceed.Grid.Editors.ComboBoxEditor();
            this.colValue = new Xceed.Grid.Column();
            this.column4 = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column4 = new Xceed.Grid.DataCell();
            this.dataRowStyle3 = new Xceed.Grid.VisualGridElementStyle();
            this.dataRowStyle4 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
            this.gridCriterias_insertionRow = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1FIELD = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1CRITERIA = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column4 = new Xceed.Grid.InsertionCell();
            this.btnBrowse = new Xceed.Editors.WinButton();
            this.comboLocation = new Xceed.Editors.WinComboBox();
            this.winButton1 = new Xceed.Editors.WinButton();
            this.lblIn = new System.Windows.Forms.Label();
            this.comboFind = new Xceed.Editors.WinComboBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.comboBoxEditor3 = new Xceed.Grid.Editors.ComboBoxEditor();
            this.comboBoxEditor4 = new Xceed.Grid.Editors.ComboBoxEditor();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.imageListLocation = new System.Windows.Forms.ImageList(this.components);
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).BeginInit();
            this.winPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasField.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasField.TemplateControl.DropDownControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasCondition.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasCondition.TemplateControl.DropDownControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias_insertionRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation.DropDownControl)).BeginInit();
            this.comboLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFind.DropDownControl)).BeginInit();
            this.comboFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor3.TemplateControl.DropDownControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor4.TemplateControl.DropDownControl)).BeginInit();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(12, 9);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(31, 13);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "Find:";
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.btnHelp);
            this.winPanel1.Controls.Add(this.smartStatusBar1);
            this.winPanel1.Controls.Add(this.btnOK);
            this.winPanel1.Controls.Add(this.btnCancel);
            this.winPanel1.Controls.Add(this.winPanel3);
            this.winPanel1.Controls.Add(this.lblSearchResult);
            this.winPanel1.Controls.Add(this.btnClearAll);
            this.winPanel1.Controls.Add(this.btnStop);
            this.winPanel1.Controls.Add(this.btnFind);
            this.winPanel1.Controls.Add(this.lblCriterias);
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.btnBrowse);
            this.winPanel1.Controls.Add(this.comboLocation);
            this.winPanel1.Controls.Add(this.lblIn);
            this.winPanel1.Controls.Add(this.comboFind);
            this.winPanel1.Controls.Add(this.lblFind);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 44);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(647, 399);
            this.winPanel1.TabIndex = 1;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnHelp.Location = new System.Drawing.Point(17, 347);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(79, 23);
            this.btnHelp.TabIndex = 15;
            this.btnHelp.Text = "help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // smartStatusBar1
            // 
            this.smartStatusBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
                    this.statusText,
                    this.statusProgress});
            this.smartStatusBar1.Location = new System.Drawing.Point(0, 376);
            this.smartStatusBar1.Name = "smartStatusBar1";
            this.smartStatusBar1.Size = new System.Drawing.Size(647, 23);
            this.smartStatusBar1.TabIndex = 14;
            this.smartStatusBar1.Text = "smartStatusBar1";
            // 
            // statusText
            // 
            this.statusText.Name = "springPanel1";
            // 
            // statusProgress
            // 
            this.statusProgress.Name = "progressPanel1";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(473, 347);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(79, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(556, 347);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // winPanel3
            // 
            this.winPanel3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.winPanel3.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Lowered;
            this.winPanel3.Controls.Add(this.gridResults);
            this.winPanel3.Location = new System.Drawing.Point(16, 179);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(619, 162);
            this.winPanel3.TabIndex = 11;
            // 
            // gridResults
            // 
            this.gridResults.AllowCellNavigation = false;
            this.gridResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridResults.Columns.Add(this.colName);
            this.gridResults.Columns.Add(this.colType);
            this.gridResults.Columns.Add(this.colDesc);
            this.gridResults.DataRowTemplate = this.dataRowTemplate2;
            this.gridResults.DataRowTemplateStyles.Add(this.dataRowStyle1);
            this.gridResults.DataRowTemplateStyles.Add(this.dataRowStyle2);
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.FixedColumnSplitter.Visible = false;
            this.gridResults.FixedHeaderRows.Add(this.columnManagerRow2);
            this.gridResults.GridLineColor = System.Drawing.Color.Transparent;
            this.gridResults.Location = new System.Drawing.Point(0, 0);
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowSelectorPane.Visible = false;
            this.gridResults.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridResults.ShowFocusRectangle = false;
            this.gridResults.Size = new System.Drawing.Size(617, 160);
            this.gridResults.TabIndex = 0;
            this.gridResults.Resize += new System.EventHandler(this.grid_Resize);
            // 
            // colName
            // 
            this.colName.Title = "Name";
            this.colName.VisibleIndex = 0;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colType
            // 
            this.colType.Title = "Type";
            this.colType.VisibleIndex = 1;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // colDesc
            // 
            this.colDesc.Title = "Description";
            this.colDesc.VisibleIndex = 2;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column2);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column3);
            this.celldataRowTemplate2column1.Initialize("NAME");
            this.celldataRowTemplate2column2.Initialize("TYPE");
            this.celldataRowTemplate2column3.Initialize("DESC");
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column2);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column3);
            this.cellcolumnManagerRow2column1.Initialize("NAME");
            this.cellcolumnManagerRow2column2.Initialize("TYPE");
            this.cellcolumnManagerRow2column3.Initialize("DESC");
            // 
            // lblSearchResult
            // 
            this.lblSearchResult.AutoSize = true;
            this.lblSearchResult.Location = new System.Drawing.Point(12, 163);
            this.lblSearchResult.Name = "lblSearchResult";
            this.lblSearchResult.Size = new System.Drawing.Size(85, 13);
            this.lblSearchResult.TabIndex = 10;
            this.lblSearchResult.Text = "Search preview:";
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnClearAll.Location = new System.Drawing.Point(557, 137);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(79, 23);
            this.btnClearAll.TabIndex = 9;
            this.btnClearAll.Text = "Clear all";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(556, 84);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(79, 23);
            this.btnStop.TabIndex = 8;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnFind
            // 
            this.btnFind.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnFind.Location = new System.Drawing.Point(556, 55);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(79, 23);
            this.btnFind.TabIndex = 7;
            this.btnFind.Text = "Preview";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblCriterias
            // 
            this.lblCriterias.AutoSize = true;
            this.lblCriterias.Location = new System.Drawing.Point(12, 39);
            this.lblCriterias.Name = "lblCriterias";
            this.lblCriterias.Size = new System.Drawing.Size(51, 13);
            this.lblCriterias.TabIndex = 6;
            this.lblCriterias.Text = "Criterias:";
            // 
            // winPanel2
            // 
            this.winPanel2.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Lowered;
            this.winPanel2.Controls.Add(this.gridCriterias);
            this.winPanel2.Location = new System.Drawing.Point(15, 55);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(536, 105);
            this.winPanel2.TabIndex = 5;
            // 
            // gridCriterias
            // 
            this.gridCriterias.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCriterias.Columns.Add(this.colField);
            this.gridCriterias.Columns.Add(this.colCriteria);
            this.gridCriterias.Columns.Add(this.colValue);
            this.gridCriterias.Columns.Add(this.column4);
            this.gridCriterias.DataRowTemplate = this.dataRowTemplate1;
            this.gridCriterias.DataRowTemplateStyles.Add(this.dataRowStyle3);
            this.gridCriterias.DataRowTemplateStyles.Add(this.dataRowStyle4);
            this.gridCriterias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCriterias.FixedColumnSplitter.Visible = false;
            this.gridCriterias.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridCriterias.GridLineColor = System.Drawing.Color.Transparent;
            this.gridCriterias.HeaderRows.Add(this.gridCriterias_insertionRow);
            this.gridCriterias.Location = new System.Drawing.Point(0, 0);
            this.gridCriterias.Name = "gridCriterias";
            this.gridCriterias.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridCriterias.SingleClickEdit = true;
            this.gridCriterias.Size = new System.Drawing.Size(534, 103);
            this.gridCriterias.SortedColumns.AddRange(new Xceed.Grid.Column[] {
                    this.column4});
            this.gridCriterias.TabIndex = 0;
            this.gridCriterias.Resize += new System.EventHandler(this.grid_Resize);
            this.gridCriterias.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridCriterias_PreviewKeyDown);
            this.gridCriterias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridCriterias_KeyDown);
            // 
            // colField
            // 
            this.colField.CellEditorManager = this.comboCriteriasField;
            this.colField.Title = "Field";
            this.colField.VisibleIndex = 0;
            this.colField.Width = 155;
            this.colField.WidthChanged += new System.EventHandler(this.combo_SizeChanged);
            this.colField.Initialize("FIELD", typeof(string));
            // 
            // comboCriteriasField
            // 
            this.comboCriteriasField.TemplateControl.AllowFreeText = false;
            ((Xceed.Editors.WinTextBoxBase)(this.comboCriteriasField.TemplateControl)).BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboCriteriasField.TemplateControl.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                    new Xceed.Editors.ColumnInfo("NAME", typeof(string), 214, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboCriteriasField.TemplateControl.Controls.Add(this.comboCriteriasField.TemplateControl.TextBoxArea);
            this.comboCriteriasField.TemplateControl.DisplayFormat = "%NAME%";
            this.comboCriteriasField.TemplateControl.DropDownControl.Size = new System.Drawing.Size(214, 240);
            this.comboCriteriasField.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboCriteriasField.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboCriteriasField.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboCriteriasField.TemplateControl.Name = "";
            this.comboCriteriasField.TemplateControl.TabIndex = 0;
            ((Xceed.Editors.WinTextBoxBase)(this.comboCriteriasField.TemplateControl)).TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // colCriteria
            // 
            this.colCriteria.CellEditorManager = this.comboCriteriasCondition;
            this.colCriteria.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Near;
            this.colCriteria.Title = "Condition";
            this.colCriteria.VisibleIndex = 1;
            this.colCriteria.WidthChanged += new System.EventHandler(this.combo_SizeChanged);
            this.colCriteria.Initialize("CRITERIA", typeof(string));
            // 
            // comboCriteriasCondition
            // 
            this.comboCriteriasCondition.TemplateControl.AllowFreeText = false;
            ((Xceed.Editors.WinTextBoxBase)(this.comboCriteriasCondition.TemplateControl)).BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboCriteriasCondition.TemplateControl.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                    new Xceed.Editors.ColumnInfo("NAME", typeof(string), 214, -1, Xceed.Editors.ColumnSortDirection.None, true),
                    new Xceed.Editors.ColumnInfo("TYPE", typeof(short), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboCriteriasCondition.TemplateControl.Controls.Add(this.comboCriteriasCondition.TemplateControl.TextBoxArea);
            this.comboCriteriasCondition.TemplateControl.DataMember = "TYPE";
            this.comboCriteriasCondition.TemplateControl.DisplayFormat = "%NAME%";
            this.comboCriteriasCondition.TemplateControl.DropDownControl.Size = new System.Drawing.Size(214, 80);
            this.comboCriteriasCondition.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboCriteriasCondition.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboCriteriasCondition.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboCriteriasCondition.TemplateControl.Name = "";
            this.comboCriteriasCondition.TemplateControl.TabIndex = 0;
            ((Xceed.Editors.WinTextBoxBase)(this.comboCriteriasCondition.TemplateControl)).TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // colValue
            // 
            this.colValue.Title = "Value";
            this.colValue.VisibleIndex = 2;
            this.colValue.Initialize("VALUE", typeof(string));
            // 
            // column4
            // 
            this.column4.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.column4.Visible = false;
            this.column4.VisibleIndex = 3;
            this.column4.Initialize("ORDER", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
            this.celldataRowTemplate1column1.Initialize("FIELD");
            this.celldataRowTemplate1column2.Initialize("CRITERIA");
            this.celldataRowTemplate1column3.Initialize("VALUE");
            this.celldataRowTemplate1column4.Initialize("ORDER");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowColumnResize = false;
            this.columnManagerRow1.AllowSort = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
            this.columnManagerRow1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.WhenFixedColumns;
            this.cellcolumnManagerRow1column1.Initialize("FIELD");
            this.cellcolumnManagerRow1column2.Initialize("CRITERIA");
            this.cellcolumnManagerRow1column3.Initialize("VALUE");
            this.cellcolumnManagerRow1column4.Initialize("ORDER");
            // 
            // gridCriterias_insertionRow
            // 
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1FIELD);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1CRITERIA);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1VALUE);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1column4);
            this.gridCriterias_insertionRow.EndingEdit += new System.ComponentModel.CancelEventHandler(this.gridCriterias_insertionRow_EndingEdit);
            this.gridCriterias_insertionRow.EditBegun += new System.EventHandler(this.gridCriterias_insertionRow_EditBegun);
            this.gridCriterias_insertionRow.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.gridCriterias_insertionRow_RowInserted);
            this.cellinsertionRow1FIELD.Initialize("FIELD");
            this.cellinsertionRow1CRITERIA.Initialize("CRITERIA");
            this.cellinsertionRow1VALUE.Initialize("VALUE");
            this.cellinsertionRow1column4.Initialize("ORDER");
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnBrowse.Location = new System.Drawing.Point(556, 4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(79, 23);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // comboLocation
            // 
            this.comboLocation.AllowFreeText = false;
            this.comboLocation.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.comboLocation.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                    new Xceed.Editors.ColumnInfo("IMAGE", typeof(System.Drawing.Image), 20, -1, Xceed.Editors.ColumnSortDirection.None, true),
                    new Xceed.Editors.ColumnInfo("NAME", typeof(string), 200, -1, Xceed.Editors.ColumnSortDirection.None, true),
                    new Xceed.Editors.ColumnInfo("PATH", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboLocation.Controls.Add(this.winButton1);
            this.comboLocation.DisplayFormat = "%NAME%";
            ((Xceed.Editors.WinTextBox)(this.comboLocation)).DropDownButton = this.winButton1;
            this.comboLocation.DropDownControl.Size = new System.Drawing.Size(296, 64);
            this.comboLocation.DropDownControl.TabIndex = 0;
            this.comboLocation.Location = new System.Drawing.Point(255, 4);
            this.comboLocation.Name = "comboLocation";
            this.comboLocation.Size = new System.Drawing.Size(296, 22);
            this.comboLocation.TabIndex = 3;
            // 
            // comboLocation.TextBoxArea
            // 
            this.comboLocation.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            ((Xceed.Editors.TextBoxArea)(this.comboLocation.TextBoxArea)).HideCaret = true;
            this.comboLocation.TextBoxArea.Name = "";
            ((System.Windows.Forms.TextBoxBase)(this.comboLocation.TextBoxArea)).ReadOnly = true;
            this.comboLocation.TextBoxArea.TabIndex = 0;
            ((System.Windows.Forms.TextBoxBase)(this.comboLocation.TextBoxArea)).Click += new System.EventHandler(this.combo_TextBoxArea_Click);
            // 
            // winButton1
            // 
            this.winButton1.BackColor = System.Drawing.SystemColors.Control;
            this.winButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ImageMasked, Xceed.Editors.ButtonImageType.DropDownArrow);
            this.winButton1.CanSelect = false;
            this.winButton1.CausesValidation = false;
            this.winButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.winButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.winButton1.Location = new System.Drawing.Point(278, 0);
            this.winButton1.Name = "winButton1";
            this.winButton1.Size = new System.Drawing.Size(16, 20);
            this.winButton1.TabIndex = 1;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Location = new System.Drawing.Point(228, 9);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(21, 13);
            this.lblIn.TabIndex = 2;
            this.lblIn.Text = "In:";
            // 
            // comboFind
            // 
            this.comboFind.AllowFreeText = false;
            this.comboFind.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
                    new Xceed.Editors.ColumnInfo("Description", typeof(string), 161, -1, Xceed.Editors.ColumnSortDirection.None, true),
                    new Xceed.Editors.ColumnInfo("Type", typeof(short), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboFind.Controls.Add(this.dropDownButton1);
            this.comboFind.DisplayFormat = "%Description%";
            ((Xceed.Editors.WinTextBox)(this.comboFind)).DropDownButton = this.dropDownButton1;
            this.comboFind.DropDownControl.Size = new System.Drawing.Size(296, 64);
            this.comboFind.DropDownControl.TabIndex = 0;
            this.comboFind.Location = new System.Drawing.Point(49, 4);
            this.comboFind.Name = "comboFind";
            this.comboFind.Size = new System.Drawing.Size(174, 22);
            this.comboFind.TabIndex = 1;
            // 
            // comboFind.TextBoxArea
            // 
            this.comboFind.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            ((Xceed.Editors.TextBoxArea)(this.comboFind.TextBoxArea)).HideCaret = true;
            this.comboFind.TextBoxArea.Name = "";
            ((System.Windows.Forms.TextBoxBase)(this.comboFind.TextBoxArea)).ReadOnly = true;
            this.comboFind.TextBoxArea.TabIndex = 0;
            ((System.Windows.Forms.TextBoxBase)(this.comboFind.TextBoxArea)).Click += new System.EventHandler(this.combo_TextBoxArea_Click);
            this.comboFind.SelectedIndexChanged += new System.EventHandler(this.comboFind_SelectedIndexChanged);
            this.comboFind.SizeChanged += new System.EventHandler(this.combo_SizeChanged);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.ImageMasked, Xceed.Editors.ButtonImageType.DropDownArrow);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(156, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 20);
            this.dropDownButton1.TabIndex = 1;
            // 
            // comboBoxEditor3
            // 
            this.comboBoxEditor3.TemplateControl.AllowFreeText = false;
            ((Xceed.Editors.WinTextBoxBase)(this.comboBoxEditor3.TemplateControl)).BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboBoxEditor3.TemplateControl.Controls.Add(this.comboBoxEditor3.TemplateControl.TextBoxArea);
            this.comboBoxEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboBoxEditor3.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEditor3.TemplateControl.Name = "";
            this.comboBoxEditor3.TemplateControl.TabIndex = 0;
            ((Xceed.Editors.WinTextBoxBase)(this.comboBoxEditor3.TemplateControl)).TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // comboBoxEditor4
            // 
            this.comboBoxEditor4.TemplateControl.AllowFreeText = false;
            ((Xceed.Editors.WinTextBoxBase)(this.comboBoxEditor4.TemplateControl)).BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboBoxEditor4.TemplateControl.Controls.Add(this.comboBoxEditor4.TemplateControl.TextBoxArea);
            this.comboBoxEditor4.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboBoxEditor4.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboBoxEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEditor4.TemplateControl.Name = "";
            this.comboBoxEditor4.TemplateControl.TabIndex = 0;
            ((Xceed.Editors.WinTextBoxBase)(this.comboBoxEditor4.TemplateControl)).TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(647, 40);
            this.panelDesc.TabIndex = 7;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(615, 16);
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
            this.lblTitle.Size = new System.Drawing.Size(615, 20);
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
            this.panelCaption_sep2.Size = new System.Drawing.Size(647, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(647, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 40);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(647, 4);
            this.winPanel4.TabIndex = 8;
            // 
            // imageListLocation
            // 
            this.imageListLocation.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLocation.ImageStream")));
            this.imageListLocation.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListLocation.Images.SetKeyName(0, "ActiveDirectory_16_mask.bmp");
            this.imageListLocation.Images.SetKeyName(1, "Folder 1.bmp");
            // 
            // frmLDAPQuery
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(647, 443);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.winPanel4);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MinimizeBox = false;
            this.Name = "frmLDAPQuery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "LDAP query";
            this.winPanel1.ResumeLayout(false);
            this.winPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).EndInit();
            this.winPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasField.TemplateControl.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasField.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasCondition.TemplateControl.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCriteriasCondition.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias_insertionRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation)).EndInit();
            this.comboLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFind.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFind)).EndInit();
            this.comboFind.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor3.TemplateControl.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor4.TemplateControl.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditor4.TemplateControl)).EndInit();
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
