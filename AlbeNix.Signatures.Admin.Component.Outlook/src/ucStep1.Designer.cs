namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
    partial class ucStep1
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
            this.panelClient = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelUsers_Buttons = new System.Windows.Forms.Panel();
            this.btnAddManual = new Xceed.Editors.WinButton();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.btnAdd = new Xceed.Editors.WinButton();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.btnExcept = new Xceed.Editors.WinButton();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.btnRemoveUser = new Xceed.Editors.WinButton();
            this.panelUsers_sep1 = new System.Windows.Forms.Panel();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.panelClient.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelUsers_Buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.winPanel1);
            this.panelClient.Controls.Add(this.panelUsers_Buttons);
            this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClient.Location = new System.Drawing.Point(0, 0);
            this.panelClient.Name = "panelClient";
            this.panelClient.Size = new System.Drawing.Size(516, 372);
            this.panelClient.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(516, 346);
            this.winPanel1.TabIndex = 61;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Blue;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colEmail);
            this.gridItems.Columns.Add(this.colImage);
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
            this.gridItems.Size = new System.Drawing.Size(514, 344);
            this.gridItems.TabIndex = 56;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Blue;
            this.gridItems.WordWrap = false;
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            // 
            // colName
            // 
            this.colName.CanBeGrouped = false;
            this.colName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colName.Title = "NAME";
            this.colName.VisibleIndex = 1;
            this.colName.Width = 150;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colEmail
            // 
            this.colEmail.FormatSpecifier = "";
            this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEmail.Title = "EMAIL";
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 200;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.MaxWidth = 18;
            this.colImage.MinWidth = 18;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colType
            // 
            this.colType.VisibleIndex = 2;
            this.colType.Width = 100;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.ShowTreeLine = true;
            this.celldataRowTemplate1column1.Initialize("NAME");
            this.celldataRowTemplate1column11.Initialize("EMAIL");
            this.celldataRowTemplate1column13.Initialize("IMAGE");
            this.celldataRowTemplate1column12.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AutoHeightMode = Xceed.Grid.AutoHeightMode.None;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column11.Initialize("EMAIL");
            this.cellcolumnManagerRow1column13.Initialize("IMAGE");
            this.cellcolumnManagerRow1column12.Initialize("TYPE");
            // 
            // panelUsers_Buttons
            // 
            this.panelUsers_Buttons.Controls.Add(this.btnAddManual);
            this.panelUsers_Buttons.Controls.Add(this.winPanel3);
            this.panelUsers_Buttons.Controls.Add(this.btnAdd);
            this.panelUsers_Buttons.Controls.Add(this.picCaption);
            this.panelUsers_Buttons.Controls.Add(this.btnExcept);
            this.panelUsers_Buttons.Controls.Add(this.winPanel2);
            this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
            this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
            this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 346);
            this.panelUsers_Buttons.Name = "panelUsers_Buttons";
            this.panelUsers_Buttons.Size = new System.Drawing.Size(516, 26);
            this.panelUsers_Buttons.TabIndex = 60;
            // 
            // btnAddManual
            // 
            this.btnAddManual.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddManual.Location = new System.Drawing.Point(232, 2);
            this.btnAddManual.Name = "btnAddManual";
            this.btnAddManual.Size = new System.Drawing.Size(92, 24);
            this.btnAddManual.TabIndex = 0;
            this.btnAddManual.Text = "add manual";
            this.btnAddManual.UIStyle = Xceed.UI.UIStyle.Blue;
            this.btnAddManual.Click += new System.EventHandler(this.btnAddManual_Click);
            // 
            // winPanel3
            // 
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.winPanel3.Location = new System.Drawing.Point(324, 2);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(4, 24);
            this.winPanel3.TabIndex = 20;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.Location = new System.Drawing.Point(328, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(92, 24);
            this.btnAdd.TabIndex = 16;
            this.btnAdd.Text = "add";
            this.btnAdd.UIStyle = Xceed.UI.UIStyle.Blue;
            this.btnAdd.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(108, -3);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 19;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // btnExcept
            // 
            this.btnExcept.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnExcept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExcept.Location = new System.Drawing.Point(0, 2);
            this.btnExcept.Name = "btnExcept";
            this.btnExcept.Size = new System.Drawing.Size(92, 24);
            this.btnExcept.TabIndex = 18;
            this.btnExcept.Text = "except";
            this.btnExcept.UIStyle = Xceed.UI.UIStyle.Blue;
            this.btnExcept.Click += new System.EventHandler(this.btnExcept_Click);
            // 
            // winPanel2
            // 
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.winPanel2.Location = new System.Drawing.Point(420, 2);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(4, 24);
            this.winPanel2.TabIndex = 16;
            // 
            // btnRemoveUser
            // 
            this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemoveUser.Enabled = false;
            this.btnRemoveUser.Location = new System.Drawing.Point(424, 2);
            this.btnRemoveUser.Name = "btnRemoveUser";
            this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
            this.btnRemoveUser.TabIndex = 17;
            this.btnRemoveUser.Text = "remove";
            this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Blue;
            this.btnRemoveUser.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panelUsers_sep1
            // 
            this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
            this.panelUsers_sep1.Name = "panelUsers_sep1";
            this.panelUsers_sep1.Size = new System.Drawing.Size(516, 2);
            this.panelUsers_sep1.TabIndex = 11;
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
            // ucStep1
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelClient);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep1";
            this.Size = new System.Drawing.Size(516, 372);
            this.panelClient.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelUsers_Buttons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelClient;
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.Column colEmail;
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colType;
        private System.Windows.Forms.ImageList imagelistItems;
        private System.Windows.Forms.Panel panelUsers_Buttons;
        private Xceed.Editors.WinButton btnExcept;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinButton btnRemoveUser;
        private System.Windows.Forms.Panel panelUsers_sep1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Editors.WinButton btnAdd;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinButton btnAddManual;
        private Xceed.Editors.WinPanel winPanel3;
    }
}
