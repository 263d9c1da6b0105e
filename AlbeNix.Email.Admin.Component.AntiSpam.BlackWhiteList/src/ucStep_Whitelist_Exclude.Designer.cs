namespace QuariTo.AlbeNix.Email.Admin.Component
{
	partial class ucStep_Whitelist_Exclude
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					Common.LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose(disposing);
			}
			catch (System.Exception ex)
			{
				new Common.frmException(ex).ShowDialog();
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_Whitelist_Exclude));
			this.gridItems = new Xceed.Grid.GridControl();
			this.colFile = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.insertionRow1 = new Xceed.Grid.InsertionRow();
			this.cellinsertionRow1FILE = new Xceed.Grid.InsertionCell();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.picPropertiesWhitelist = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.checkBoxViewer3 = new Xceed.Grid.Viewers.CheckBoxViewer();
			this.checkBoxEditor3 = new Xceed.Grid.Editors.CheckBoxEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();


			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            this.SuspendLayout();
			// 
			// gridItems
			// 
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colFile);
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
			this.gridItems.Size = new System.Drawing.Size(566, 390);
			this.gridItems.TabIndex = 13;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
			this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
			this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
			// 
			// colFile
			// 
			this.colFile.SortDirection = Xceed.Grid.SortDirection.None;
			this.colFile.VisibleIndex = 0;
			this.colFile.Width = 300;
			this.colFile.Initialize("EMAIL", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Height = 17;
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateEmail_LeavingEdit);
			this.celldataRowTemplate1column1.Initialize("EMAIL");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("EMAIL");
			// 
			// insertionRow1
			// 
			this.insertionRow1.BackColor = System.Drawing.Color.White;
			this.insertionRow1.Cells.Add(this.cellinsertionRow1FILE);
			this.insertionRow1.Height = 17;
			this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
			this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
			this.cellinsertionRow1FILE.Initialize("EMAIL");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.StandardSunken;
			this.winPanel1.Controls.Add(this.picPropertiesWhitelist);
			this.winPanel1.Controls.Add(this.picProperties);
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(568, 392);
			this.winPanel1.TabIndex = 14;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// picPropertiesWhitelist
			// 
			this.picPropertiesWhitelist.Image = resources.GetObject("picPropertiesWhitelist.Image") as System.Drawing.Image;
			this.picPropertiesWhitelist.Location = new System.Drawing.Point(340, 164);
			this.picPropertiesWhitelist.Name = "picPropertiesWhitelist";
			this.picPropertiesWhitelist.Size = new System.Drawing.Size(28, 32);
			this.picPropertiesWhitelist.TabIndex = 16;
			this.picPropertiesWhitelist.TabStop = false;
			this.picPropertiesWhitelist.Visible = false;
			// 
			// picProperties
			// 
			this.picProperties.Image = resources.GetObject("picProperties.Image") as System.Drawing.Image;
			this.picProperties.Location = new System.Drawing.Point(308, 160);
			this.picProperties.Name = "picProperties";
			this.picProperties.Size = new System.Drawing.Size(28, 32);
			this.picProperties.TabIndex = 15;
			this.picProperties.TabStop = false;
			this.picProperties.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = resources.GetObject("picCaption.Image") as System.Drawing.Image;
			this.picCaption.Location = new System.Drawing.Point(269, 166);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 14;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			// checkBoxEditor1
			// 
			this.checkBoxEditor1.TemplateControl.Checked = false;
			this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor1.TemplateControl.Name = "";
			this.checkBoxEditor1.TemplateControl.TabIndex = 0;
			// 
			// checkBoxEditor2
			// 
			this.checkBoxEditor2.TemplateControl.Checked = false;
			this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor2.TemplateControl.Name = "";
			this.checkBoxEditor2.TemplateControl.TabIndex = 0;
			// 
			// checkBoxEditor3
			// 
			this.checkBoxEditor3.TemplateControl.Checked = false;
			this.checkBoxEditor3.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.checkBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.checkBoxEditor3.TemplateControl.Name = "";
			this.checkBoxEditor3.TemplateControl.TabIndex = 0;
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
			// ucStep_Whitelist_Exclude
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep_Whitelist_Exclude";
			this.Size = new System.Drawing.Size(568, 392);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.Column colFile;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.InsertionRow insertionRow1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
		private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer3;
		private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		private System.Windows.Forms.PictureBox picPropertiesWhitelist;
		private Xceed.Grid.InsertionCell cellinsertionRow1FILE;
	}
}
