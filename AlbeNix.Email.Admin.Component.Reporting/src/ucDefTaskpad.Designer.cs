using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Xceed.UI;
using Xceed.Grid;
using Xceed.Grid.Collections;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using Xceed.Grid.Viewers;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Grid.Editors;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTaskpad
	{
        #region Windows Component Designer generated code

        // initialize component
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuariTo.AlbeNix.Email.Admin.Component.ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.colAutoGen = new Xceed.Grid.Column();
            this.colCanAG = new Xceed.Grid.Column();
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
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemRun = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRun");
            this.contextMenuItemSeparator1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemAutoGen = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemAutoGen");
            this.contextMenuItemSeparator2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelGroupOptions = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panelEnableReporting = new Xceed.Editors.WinPanel();
            this.winPanel16 = new Xceed.Editors.WinPanel();
            this.txtDatabase = new Xceed.Editors.WinTextBox();
            this.btnDatabase = new Xceed.Editors.WinButton();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.chkEnableReporting = new Xceed.Editors.WinCheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.winPanel5 = new Xceed.Editors.WinPanel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnAddReport = new Xceed.Editors.WinButton();
            this.btnEditReport = new Xceed.Editors.WinButton();
            this.btnAutoGen = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnRun = new Xceed.Editors.WinButton();
            this.btnDeleteReport = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.lblGroupReports = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.winPanel6 = new Xceed.Editors.WinPanel();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.panelGroupOptions.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.panelEnableReporting.SuspendLayout();
            this.winPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).BeginInit();
            this.txtDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.winPanel3.SuspendLayout();
            this.winPanel5.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.winPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(716, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(676, 40);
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
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFolderProperties,
            this.separatorTool1,
            this.toolRefresh});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(716, 26);
            this.smartToolBar1.TabIndex = 50;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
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
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colAutoGen);
            this.gridItems.Columns.Add(this.colCanAG);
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
            this.gridItems.Size = new System.Drawing.Size(688, 143);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2007;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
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
            this.colDesc.VisibleIndex = 2;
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
            // colAutoGen
            // 
            this.colAutoGen.VisibleIndex = 3;
            this.colAutoGen.Initialize("AUTOGEN", typeof(string));
            // 
            // colCanAG
            // 
            this.colCanAG.Visible = false;
            this.colCanAG.VisibleIndex = 4;
            this.colCanAG.Initialize("CAN_AG", typeof(int));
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
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnRun_Click);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnRun_Click);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnRun_Click);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.Initialize("AUTOGEN");
            // 
            // celldataRowTemplate1column14
            // 
            this.celldataRowTemplate1column14.Initialize("CAN_AG");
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
            this.cellcolumnManagerRow1column12.Initialize("AUTOGEN");
            // 
            // cellcolumnManagerRow1column14
            // 
            this.cellcolumnManagerRow1column14.Initialize("CAN_AG");
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(716, 24);
            this.contextMenuBar.TabIndex = 51;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuComponentProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuComponentProperties
            // 
            this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
            this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(716, 24);
            this.contextMenuBarItems.TabIndex = 62;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemRun,
            this.contextMenuItemSeparator1,
            this.contextMenuItemAutoGen,
            this.contextMenuItemSeparator2,
            this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemRun
            // 
            this.contextMenuItemRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuItemRun.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRun.Image")));
            this.contextMenuItemRun.Name = "contextMenuItemRun";
            this.contextMenuItemRun.Text = "contextMenuItemRun";
            this.contextMenuItemRun.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRun_Click);
            // 
            // contextMenuItemSeparator1
            // 
            this.contextMenuItemSeparator1.Name = "contextMenuItemSeparator1";
            // 
            // contextMenuItemAutoGen
            // 
            this.contextMenuItemAutoGen.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemAutoGen.Image")));
            this.contextMenuItemAutoGen.Name = "contextMenuItemAutoGen";
            this.contextMenuItemAutoGen.Text = "contextMenuItemAutoGen";
            this.contextMenuItemAutoGen.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemAutoGen_Click);
            // 
            // contextMenuItemSeparator2
            // 
            this.contextMenuItemSeparator2.Name = "contextMenuItemSeparator2";
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 20);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(690, 145);
            this.winPanel1.TabIndex = 68;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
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
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 338);
            this.panelLeft2.TabIndex = 69;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(708, 114);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 338);
            this.panel3.TabIndex = 70;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 114);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(700, 52);
            this.panelTopLine.TabIndex = 71;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(690, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 444);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 8);
            this.panel1.TabIndex = 72;
            // 
            // panelGroupOptions
            // 
            this.panelGroupOptions.Controls.Add(this.winPanel2);
            this.panelGroupOptions.Controls.Add(this.panel4);
            this.panelGroupOptions.Controls.Add(this.pictureBox1);
            this.panelGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupOptions.Location = new System.Drawing.Point(8, 166);
            this.panelGroupOptions.Name = "panelGroupOptions";
            this.panelGroupOptions.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupOptions.Size = new System.Drawing.Size(700, 72);
            this.panelGroupOptions.TabIndex = 90;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.panelEnableReporting);
            this.winPanel2.Controls.Add(this.winPanel6);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 12);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(690, 55);
            this.winPanel2.TabIndex = 88;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // panelEnableReporting
            // 
            this.panelEnableReporting.Controls.Add(this.winPanel16);
            this.panelEnableReporting.Controls.Add(this.lblDatabase);
            this.panelEnableReporting.Controls.Add(this.winPanel4);
            this.panelEnableReporting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEnableReporting.Enabled = false;
            this.panelEnableReporting.Location = new System.Drawing.Point(0, 16);
            this.panelEnableReporting.Name = "panelEnableReporting";
            this.panelEnableReporting.Size = new System.Drawing.Size(690, 39);
            this.panelEnableReporting.TabIndex = 88;
            // 
            // winPanel16
            // 
            this.winPanel16.Controls.Add(this.txtDatabase);
            this.winPanel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel16.Location = new System.Drawing.Point(16, 16);
            this.winPanel16.Name = "winPanel16";
            this.winPanel16.Size = new System.Drawing.Size(674, 20);
            this.winPanel16.TabIndex = 81;
            // 
            // txtDatabase
            // 
            this.txtDatabase.Controls.Add(this.btnDatabase);
            this.txtDatabase.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtDatabase.DropDownButton = null;
            this.txtDatabase.Location = new System.Drawing.Point(0, 0);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(236, 20);
            this.txtDatabase.TabIndex = 81;
            // 
            // txtDatabase.TextBoxArea
            // 
            this.txtDatabase.TextBoxArea.Name = "";
            this.txtDatabase.TextBoxArea.ReadOnly = true;
            this.txtDatabase.TextBoxArea.TabIndex = 0;
            this.txtDatabase.TextBoxArea.TabStop = false;
            // 
            // btnDatabase
            // 
            this.btnDatabase.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDatabase.Location = new System.Drawing.Point(210, 0);
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Size = new System.Drawing.Size(24, 18);
            this.btnDatabase.TabIndex = 1;
            this.btnDatabase.Text = "...";
            this.btnDatabase.Click += new System.EventHandler(this.btnServer_Click);
            // 
            // lblDatabase
            // 
            this.lblDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDatabase.Location = new System.Drawing.Point(16, 0);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(674, 16);
            this.lblDatabase.TabIndex = 79;
            this.lblDatabase.Text = "Specify Database:";
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.winPanel4.Location = new System.Drawing.Point(0, 0);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(16, 39);
            this.winPanel4.TabIndex = 90;
            // 
            // chkEnableReporting
            // 
            this.chkEnableReporting.Checked = false;
            this.chkEnableReporting.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkEnableReporting.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkEnableReporting.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnableReporting.Location = new System.Drawing.Point(0, 0);
            this.chkEnableReporting.Name = "chkEnableReporting";
            this.chkEnableReporting.Size = new System.Drawing.Size(200, 16);
            this.chkEnableReporting.TabIndex = 0;
            this.chkEnableReporting.Text = "Enable reporting";
            this.chkEnableReporting.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(5, 7);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(690, 5);
            this.panel4.TabIndex = 90;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(690, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 89;
            this.pictureBox1.TabStop = false;
            // 
            // winPanel3
            // 
            this.winPanel3.Controls.Add(this.winPanel5);
            this.winPanel3.Controls.Add(this.pictureBox2);
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel3.Location = new System.Drawing.Point(8, 238);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel3.Size = new System.Drawing.Size(700, 206);
            this.winPanel3.TabIndex = 91;
            // 
            // winPanel5
            // 
            this.winPanel5.BackColor = System.Drawing.SystemColors.Window;
            this.winPanel5.Controls.Add(this.winPanel1);
            this.winPanel5.Controls.Add(this.panelButtons);
            this.winPanel5.Controls.Add(this.lblGroupReports);
            this.winPanel5.Controls.Add(this.panel2);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.winPanel5.Location = new System.Drawing.Point(5, 7);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(690, 194);
            this.winPanel5.TabIndex = 88;
            this.winPanel5.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnAddReport);
            this.panelButtons.Controls.Add(this.btnEditReport);
            this.panelButtons.Controls.Add(this.btnAutoGen);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnRun);
            this.panelButtons.Controls.Add(this.btnDeleteReport);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 165);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(690, 29);
            this.panelButtons.TabIndex = 101;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // btnAddReport
            // 
            this.btnAddReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddReport.Location = new System.Drawing.Point(390, 4);
            this.btnAddReport.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnAddReport.Name = "btnAddReport";
            this.btnAddReport.Size = new System.Drawing.Size(100, 25);
            this.btnAddReport.TabIndex = 5;
            this.btnAddReport.Text = "Add";
            this.btnAddReport.Visible = false;
            this.btnAddReport.Click += new System.EventHandler(this.btnAddReport_Click);
            // 
            // btnEditReport
            // 
            this.btnEditReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEditReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditReport.Location = new System.Drawing.Point(490, 4);
            this.btnEditReport.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnEditReport.Name = "btnEditReport";
            this.btnEditReport.Size = new System.Drawing.Size(100, 25);
            this.btnEditReport.TabIndex = 6;
            this.btnEditReport.Text = "Edit";
            this.btnEditReport.Visible = false;
            this.btnEditReport.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnAutoGen
            // 
            this.btnAutoGen.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAutoGen.Enabled = false;
            this.btnAutoGen.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoGen.Image")));
            this.btnAutoGen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAutoGen.Location = new System.Drawing.Point(136, 4);
            this.btnAutoGen.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnAutoGen.Name = "btnAutoGen";
            this.btnAutoGen.Size = new System.Drawing.Size(170, 25);
            this.btnAutoGen.TabIndex = 1;
            this.btnAutoGen.Text = "AUTOGEN";
            this.btnAutoGen.Click += new System.EventHandler(this.btnAutoGen_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonsSep1.Location = new System.Drawing.Point(132, 4);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnRun
            // 
            this.btnRun.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRun.Enabled = false;
            this.btnRun.Image = ((System.Drawing.Image)(resources.GetObject("btnRun.Image")));
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(0, 4);
            this.btnRun.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(132, 25);
            this.btnRun.TabIndex = 0;
            this.btnRun.Text = "RUN";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDeleteReport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteReport.Location = new System.Drawing.Point(590, 4);
            this.btnDeleteReport.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Size = new System.Drawing.Size(100, 25);
            this.btnDeleteReport.TabIndex = 7;
            this.btnDeleteReport.Text = "Delete";
            this.btnDeleteReport.Visible = false;
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(690, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // lblGroupReports
            // 
            this.lblGroupReports.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupReports.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupReports.Location = new System.Drawing.Point(0, 5);
            this.lblGroupReports.Name = "lblGroupReports";
            this.lblGroupReports.Size = new System.Drawing.Size(690, 15);
            this.lblGroupReports.TabIndex = 93;
            this.lblGroupReports.Text = "reports";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(690, 5);
            this.panel2.TabIndex = 92;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(690, 2);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 89;
            this.pictureBox2.TabStop = false;
            // 
            // winPanel6
            // 
            this.winPanel6.Controls.Add(this.chkEnableReporting);
            this.winPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel6.Location = new System.Drawing.Point(0, 0);
            this.winPanel6.Name = "winPanel6";
            this.winPanel6.Size = new System.Drawing.Size(690, 16);
            this.winPanel6.TabIndex = 92;
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel3);
            this.Controls.Add(this.panelGroupOptions);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(716, 452);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.panelGroupOptions.ResumeLayout(false);
            this.panelGroupOptions.PerformLayout();
            this.winPanel2.ResumeLayout(false);
            this.panelEnableReporting.ResumeLayout(false);
            this.winPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).EndInit();
            this.txtDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.winPanel3.ResumeLayout(false);
            this.winPanel3.PerformLayout();
            this.winPanel5.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.winPanel6.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
