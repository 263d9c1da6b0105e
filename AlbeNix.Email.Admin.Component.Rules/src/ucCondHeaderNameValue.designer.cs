namespace QuariTo.AlbeNix.Email.Admin.Component
{
    partial class ucCondHeaderNameValue
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondHeaderNameValue));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colValue = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.insertionRow1 = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1NAME = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
            this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(400, 80);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(428, 80);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // gridItems
            // 
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colValue);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.HeaderRows.Add(this.insertionRow1);
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(506, 126);
            this.gridItems.TabIndex = 19;
            this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
            // 
            // colName
            // 
            this.colName.VisibleIndex = 0;
            this.colName.Width = 150;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colValue
            // 
            this.colValue.VisibleIndex = 1;
            this.colValue.Width = 150;
            this.colValue.Initialize("VALUE", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.Initialize("VALUE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("VALUE");
            // 
            // insertionRow1
            // 
            this.insertionRow1.BackColor = System.Drawing.Color.White;
            this.insertionRow1.Cells.Add(this.cellinsertionRow1NAME);
            this.insertionRow1.Cells.Add(this.cellinsertionRow1VALUE);
            this.insertionRow1.Height = 17;
            this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
            // 
            // cellinsertionRow1NAME
            // 
            this.cellinsertionRow1NAME.Initialize("NAME");
            // 
            // cellinsertionRow1VALUE
            // 
            this.cellinsertionRow1VALUE.Initialize("VALUE");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(508, 128);
            this.winPanel1.TabIndex = 20;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // textEditor1
            // 
            // 
            // 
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
            // 
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // ucCondHeaderNameValue
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.picCategory);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCondHeaderNameValue";
            this.Size = new System.Drawing.Size(508, 128);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column colValue;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.InsertionRow insertionRow1;
        private Xceed.Grid.InsertionCell cellinsertionRow1NAME;
        private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
    }
}
