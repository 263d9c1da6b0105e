namespace QuariTo.AlbeNix.Email.Admin.Component
{
	partial class ucDefTasklist
	{
		/// <summary> 
		/// Verplichte ontwerpervariabele.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Onderdeel ontwerpweergave van Windows Form 

		/// <summary> 
		/// De methode InitializeComponent is gegenereerd door de ontwerpweergave van Windows Form. 
		/// De inhoud van deze methode wijzigen met de codebewerker.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTasklist));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor7 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor8 = new Xceed.Grid.Editors.TextEditor();
            this.panel7 = new System.Windows.Forms.Panel();
            this.imagelistEnable = new System.Windows.Forms.ImageList(this.components);
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolNewFolder = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuNewFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewFolder");
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.contextMenuDeleteFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuDeleteFolder");
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemEnable");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemMove = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMove");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuItemSepImport = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemImport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Import AlbeNix 3.x compression rules");
            this.menuItemExportFile = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Export to file...");
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtRuleDesc = new System.Windows.Forms.TextBox();
            this.smartToolBar2 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.lblRuleDesc = new Xceed.SmartUI.Controls.ToolBar.LabelTool("Rule description:");
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar2)).BeginInit();
            this.panel5.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).BeginInit();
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
            this.panelTop.Size = new System.Drawing.Size(740, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(700, 40);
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
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDel);
            this.panelButtons.Controls.Add(this.panel6);
            this.panelButtons.Controls.Add(this.btnProperties);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnNew);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(5, 264);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(714, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDel.Location = new System.Drawing.Point(208, 4);
            this.btnDel.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(100, 25);
            this.btnDel.TabIndex = 6;
            this.btnDel.Text = "DELETE";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(204, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 25);
            this.panel6.TabIndex = 5;
            // 
            // btnProperties
            // 
            this.btnProperties.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProperties.Location = new System.Drawing.Point(104, 4);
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
            this.panelButtonsSep1.Location = new System.Drawing.Point(100, 4);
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(714, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // numericEditor1
            // 
            // 
            // numericEditor1.TemplateControl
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
            // 
            // textEditor1.TemplateControl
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
            // 
            // textEditor2.TemplateControl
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
            // 
            // textEditor3.TemplateControl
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
            // 
            // textEditor4.TemplateControl
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // numericEditor2
            // 
            // 
            // numericEditor2.TemplateControl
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
            // textEditor5
            // 
            // 
            // textEditor5.TemplateControl
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor6
            // 
            // 
            // textEditor6.TemplateControl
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
            // 
            // textEditor7.TemplateControl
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
            // 
            // textEditor8.TemplateControl
            // 
            this.textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor8.TemplateControl.Controls.Add(this.textEditor8.TemplateControl.TextBoxArea);
            this.textEditor8.TemplateControl.DropDownButton = null;
            this.textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor8.TemplateControl.Name = "";
            this.textEditor8.TemplateControl.TabIndex = 0;
            this.textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 464);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(740, 8);
            this.panel7.TabIndex = 106;
            // 
            // imagelistEnable
            // 
            this.imagelistEnable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistEnable.ImageStream")));
            this.imagelistEnable.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelistEnable.Images.SetKeyName(0, "");
            this.imagelistEnable.Images.SetKeyName(1, "");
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
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolNewFolder,
            this.toolFolderProperties,
            this.toolSep1,
            this.toolNewItem,
            this.separatorTool1,
            this.toolRefresh});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(740, 26);
            this.smartToolBar1.TabIndex = 50;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolNewFolder
            // 
            this.toolNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolNewFolder.Image")));
            this.toolNewFolder.Name = "toolNewFolder";
            this.toolNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Name = "toolSep1";
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Name = "toolNewItem";
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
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
            // 
            // gridItems.Columns
            // 
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colType);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.gridItems.FixedColumnSplitter.Visible = false;
            // 
            // gridItems.FixedHeaderRows
            // 
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            // 
            // 
            // 
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(712, 141);
            // 
            // gridItems.SortedColumns
            // 
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 57;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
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
            // colName
            // 
            this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 200;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colDesc
            // 
            this.colDesc.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDesc.VisibleIndex = 3;
            this.colDesc.Width = 200;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // colType
            // 
            this.colType.SortDirection = Xceed.Grid.SortDirection.None;
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            // 
            // 
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("DESC");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("TYPE");
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(740, 24);
            this.contextMenuBar.TabIndex = 63;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuNewItem,
            this.contextMenuSep1,
            this.contextMenuNewFolder,
            this.contextMenuFolderProperties,
            this.contextMenuDeleteFolder});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuNewItem
            // 
            this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
            this.contextMenuNewItem.Name = "contextMenuNewItem";
            this.contextMenuNewItem.Text = "contextMenuNewItem";
            this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // contextMenuSep1
            // 
            this.contextMenuSep1.Name = "contextMenuSep1";
            // 
            // contextMenuNewFolder
            // 
            this.contextMenuNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewFolder.Image")));
            this.contextMenuNewFolder.Name = "contextMenuNewFolder";
            this.contextMenuNewFolder.Text = "contextMenuNewFolder";
            this.contextMenuNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
            // 
            // contextMenuFolderProperties
            // 
            this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
            this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // contextMenuDeleteFolder
            // 
            this.contextMenuDeleteFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDeleteFolder.Image")));
            this.contextMenuDeleteFolder.Name = "contextMenuDeleteFolder";
            this.contextMenuDeleteFolder.Text = "contextMenuDeleteFolder";
            this.contextMenuDeleteFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDeleteFolder_Click);
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(740, 24);
            this.contextMenuBarItems.TabIndex = 64;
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
            this.contextMenuItemMove,
            this.contextMenuItemDelete,
            this.contextMenuItemSep3,
            this.contextMenuItemRefresh,
            this.contextMenuItemSepImport,
            this.contextMenuItemImport,
            this.menuItemExportFile});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemProperties
            // 
            this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
            this.contextMenuItemProperties.Name = "contextMenuItemProperties";
            this.contextMenuItemProperties.Text = "contextMenuItemProperties";
            this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
            // 
            // contextMenuItemSep1
            // 
            this.contextMenuItemSep1.Name = "contextMenuItemSep1";
            // 
            // contextMenuItemEnable
            // 
            this.contextMenuItemEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemEnable.Image")));
            this.contextMenuItemEnable.Name = "contextMenuItemEnable";
            this.contextMenuItemEnable.Text = "contextMenuItemEnable";
            this.contextMenuItemEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemEnable_Click);
            // 
            // contextMenuItemSep2
            // 
            this.contextMenuItemSep2.Name = "contextMenuItemSep2";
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
            // contextMenuItemMove
            // 
            this.contextMenuItemMove.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemMove.Image")));
            this.contextMenuItemMove.Name = "contextMenuItemMove";
            this.contextMenuItemMove.Text = "contextMenuItemMove";
            this.contextMenuItemMove.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemMove_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Text = "contextMenuItemDelete";
            this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
            // 
            // contextMenuItemSep3
            // 
            this.contextMenuItemSep3.Name = "contextMenuItemSep3";
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // contextMenuItemSepImport
            // 
            this.contextMenuItemSepImport.Name = "contextMenuItemSepImport";
            // 
            // contextMenuItemImport
            // 
            this.contextMenuItemImport.Name = "contextMenuItemImport";
            this.contextMenuItemImport.Text = "Import AlbeNix 3.x compression rules";
            this.contextMenuItemImport.Visible = false;
            // 
            // menuItemExportFile
            // 
            this.menuItemExportFile.Name = "menuItemExportFile";
            this.menuItemExportFile.Text = "Export to file...";
            this.menuItemExportFile.Visible = false;
            this.menuItemExportFile.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemExportFile_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(158)))), ((int)(((byte)(189)))));
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(5, 152);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(1);
            this.panel3.Size = new System.Drawing.Size(714, 112);
            this.panel3.TabIndex = 66;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Window;
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(1, 1);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1);
            this.panel4.Size = new System.Drawing.Size(712, 110);
            this.panel4.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.smartToolBar2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(710, 108);
            this.panel1.TabIndex = 66;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtRuleDesc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(710, 82);
            this.panel2.TabIndex = 2;
            // 
            // txtRuleDesc
            // 
            this.txtRuleDesc.BackColor = System.Drawing.SystemColors.Window;
            this.txtRuleDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRuleDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRuleDesc.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRuleDesc.Location = new System.Drawing.Point(1, 1);
            this.txtRuleDesc.Multiline = true;
            this.txtRuleDesc.Name = "txtRuleDesc";
            this.txtRuleDesc.ReadOnly = true;
            this.txtRuleDesc.Size = new System.Drawing.Size(708, 80);
            this.txtRuleDesc.TabIndex = 1;
            // 
            // smartToolBar2
            // 
            this.smartToolBar2.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.lblRuleDesc});
            this.smartToolBar2.Location = new System.Drawing.Point(0, 0);
            this.smartToolBar2.Name = "smartToolBar2";
            this.smartToolBar2.Size = new System.Drawing.Size(710, 26);
            this.smartToolBar2.TabIndex = 0;
            this.smartToolBar2.Text = "smartToolBar2";
            // 
            // lblRuleDesc
            // 
            this.lblRuleDesc.Name = "lblRuleDesc";
            this.lblRuleDesc.Text = "Rule description:";
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 350);
            this.panelLeft2.TabIndex = 69;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(732, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 350);
            this.panelRight.TabIndex = 72;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblDesc);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(8, 114);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(5);
            this.panel5.Size = new System.Drawing.Size(724, 52);
            this.panel5.TabIndex = 104;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(714, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.splitter1);
            this.winPanel1.Controls.Add(this.panel3);
            this.winPanel1.Controls.Add(this.panelButtons);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(8, 166);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel1.Size = new System.Drawing.Size(724, 298);
            this.winPanel1.TabIndex = 105;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel2.Controls.Add(this.gridItems);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 5);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(714, 143);
            this.winPanel2.TabIndex = 103;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(5, 148);
            this.splitter1.MinSize = 125;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(714, 4);
            this.splitter1.TabIndex = 68;
            this.splitter1.TabStop = false;
            // 
            // ucDefTasklist
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panel7);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTasklist";
            this.Size = new System.Drawing.Size(740, 472);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar2)).EndInit();
            this.panel5.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colDesc;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuDeleteFolder;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemMove;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep3;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemEnable;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtRuleDesc;
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar2;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblRuleDesc;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSepImport;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemImport;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblDesc;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private System.Windows.Forms.Splitter splitter1;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnDel;
        private System.Windows.Forms.Panel panel6;
        private Xceed.Editors.WinButton btnProperties;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnNew;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor5;
        private Xceed.Grid.Editors.TextEditor textEditor6;
        private Xceed.Grid.Editors.TextEditor textEditor7;
        private Xceed.Grid.Editors.TextEditor textEditor8;
        private System.Windows.Forms.Panel panel7;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItemExportFile;
        private System.Windows.Forms.ImageList imagelistEnable;
        private System.Windows.Forms.ImageList imagelistItems;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
	}
}
