namespace QuariTo.AlbeNix.Email.Admin.Component
{
	partial class ucStep_cr
	{
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_cr));
			this.lblSubject = new System.Windows.Forms.Label();
			this.tagEditor = new QuariTo.Editor.resTagEditor(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelAttachments = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.gridAttachments = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colPathFilename = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAttachmentRemove = new Xceed.Editors.WinButton();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.btnAttachmentAdd = new Xceed.Editors.WinButton();
			this.panelAttachments_Buttons_Left = new System.Windows.Forms.Panel();
			this.lblAttachments = new System.Windows.Forms.Label();
			this.imagelistAttachments = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.multiEditor = new QuariTo.Editor.MultiEditor2(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.lblFrom = new System.Windows.Forms.Label();
			this.txtFrom = new Xceed.Editors.WinTextBox();
			this.btnFrom = new Xceed.Editors.WinButton();
			this.panelAttachments.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
			this.txtFrom.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSubject
			// 
			this.lblSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSubject.Location = new System.Drawing.Point(0, 36);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(576, 18);
			this.lblSubject.TabIndex = 13;
			this.lblSubject.Text = "PP30_TEMPLATES_WIZARD_STEP2_NOTIFICATION_LBLSUBJECT";
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tagEditor
			// 
			this.tagEditor.BackColor = System.Drawing.SystemColors.Window;
			this.tagEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tagEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tagEditor.Location = new System.Drawing.Point(0, 52);
			this.tagEditor.Name = "tagEditor";
			this.tagEditor.Size = new System.Drawing.Size(576, 32);
			this.tagEditor.TabIndex = 1;
			this.tagEditor.TagText = "";
			// 
			// panelBottom
			// 
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 424);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(576, 4);
			this.panelBottom.TabIndex = 16;
			// 
			// panelAttachments
			// 
			this.panelAttachments.AutoScroll = true;
			this.panelAttachments.AutoScrollMinSize = new System.Drawing.Size(0, 70);
			this.panelAttachments.Controls.Add(this.winPanel2);
			this.panelAttachments.Controls.Add(this.panel1);
			this.panelAttachments.Controls.Add(this.lblAttachments);
			this.panelAttachments.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAttachments.Location = new System.Drawing.Point(0, 344);
			this.panelAttachments.Name = "panelAttachments";
			this.panelAttachments.Size = new System.Drawing.Size(576, 80);
			this.panelAttachments.TabIndex = 2;
			// 
			// winPanel2
			// 
			this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
			this.winPanel2.Controls.Add(this.gridAttachments);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(0, 16);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(484, 64);
			this.winPanel2.TabIndex = 107;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Grid;
			// 
			// gridAttachments
			// 
			this.gridAttachments.AllowCellNavigation = false;
			this.gridAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridAttachments.Columns.Add(this.colName);
			this.gridAttachments.Columns.Add(this.colImage);
			this.gridAttachments.Columns.Add(this.colPathFilename);
			this.gridAttachments.DataRowTemplate = this.dataRowTemplate1;
			this.gridAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAttachments.FixedColumnSplitter.Visible = false;
			this.gridAttachments.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridAttachments.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridAttachments.GridLineColor = System.Drawing.Color.Transparent;
			this.gridAttachments.Location = new System.Drawing.Point(0, 0);
			this.gridAttachments.Name = "gridAttachments";
			this.gridAttachments.ReadOnly = true;
			this.gridAttachments.RowSelectorPane.Visible = false;
			this.gridAttachments.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridAttachments.ShowFocusRectangle = false;
			this.gridAttachments.Size = new System.Drawing.Size(482, 62);
			this.gridAttachments.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
			this.gridAttachments.TabIndex = 22;
			this.gridAttachments.Trimming = System.Drawing.StringTrimming.None;
			this.gridAttachments.UIStyle = Xceed.UI.UIStyle.Grid;
			this.gridAttachments.WordWrap = false;
			this.gridAttachments.SelectedRowsChanged += new System.EventHandler(this.gridAttachments_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.Initialize("NAME", typeof(string));
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.Initialize("IMAGE", typeof(int));
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			// 
			// colPathFilename
			// 
			this.colPathFilename.Initialize("PATHFILENAME", typeof(string));
			this.colPathFilename.SortDirection = Xceed.Grid.SortDirection.None;
			this.colPathFilename.VisibleIndex = 2;
			this.colPathFilename.Width = 200;
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.Initialize("IMAGE");
			this.celldataRowTemplate1column12.Initialize("PATHFILENAME");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 17;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("IMAGE");
			this.cellcolumnManagerRow1column12.Initialize("PATHFILENAME");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnAttachmentRemove);
			this.panel1.Controls.Add(this.winPanel1);
			this.panel1.Controls.Add(this.btnAttachmentAdd);
			this.panel1.Controls.Add(this.panelAttachments_Buttons_Left);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(484, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(92, 64);
			this.panel1.TabIndex = 19;
			// 
			// btnAttachmentRemove
			// 
			this.btnAttachmentRemove.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAttachmentRemove.Enabled = false;
			this.btnAttachmentRemove.Location = new System.Drawing.Point(4, 27);
			this.btnAttachmentRemove.Name = "btnAttachmentRemove";
			this.btnAttachmentRemove.Size = new System.Drawing.Size(88, 23);
			this.btnAttachmentRemove.TabIndex = 4;
			this.btnAttachmentRemove.Text = "remove";
			this.btnAttachmentRemove.UIStyle = Xceed.UI.UIStyle.Grid;
			this.btnAttachmentRemove.Click += new System.EventHandler(this.btnAttachmentRemove_Click);
			// 
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(4, 23);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(88, 4);
			this.winPanel1.TabIndex = 3;
			// 
			// btnAttachmentAdd
			// 
			this.btnAttachmentAdd.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAttachmentAdd.Location = new System.Drawing.Point(4, 0);
			this.btnAttachmentAdd.Name = "btnAttachmentAdd";
			this.btnAttachmentAdd.Size = new System.Drawing.Size(88, 23);
			this.btnAttachmentAdd.TabIndex = 2;
			this.btnAttachmentAdd.Text = "add";
			this.btnAttachmentAdd.UIStyle = Xceed.UI.UIStyle.Grid;
			this.btnAttachmentAdd.Click += new System.EventHandler(this.btnAttachmentAdd_Click);
			// 
			// panelAttachments_Buttons_Left
			// 
			this.panelAttachments_Buttons_Left.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAttachments_Buttons_Left.Location = new System.Drawing.Point(0, 0);
			this.panelAttachments_Buttons_Left.Name = "panelAttachments_Buttons_Left";
			this.panelAttachments_Buttons_Left.Size = new System.Drawing.Size(4, 64);
			this.panelAttachments_Buttons_Left.TabIndex = 1;
			// 
			// lblAttachments
			// 
			this.lblAttachments.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAttachments.Location = new System.Drawing.Point(0, 0);
			this.lblAttachments.Name = "lblAttachments";
			this.lblAttachments.Size = new System.Drawing.Size(576, 16);
			this.lblAttachments.TabIndex = 20;
			this.lblAttachments.Text = "PP30_TEMPLATES_WIZARD_STEP2_NOTIFICATION_LBLATTACHMENTS";
			// 
			// imagelistAttachments
			// 
			this.imagelistAttachments.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistAttachments.ImageStream")));
			this.imagelistAttachments.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistAttachments.Images.SetKeyName(0, "");
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 340);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(576, 4);
			this.panel2.TabIndex = 19;
			// 
			// multiEditor
			// 
			this.multiEditor.BackColor = System.Drawing.SystemColors.Window;
			this.multiEditor.CanBrowseForFile = true;
			this.multiEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.multiEditor.EditorFormat = QuariTo.Editor.PP4EditorFormat.HtmlRtf;
			this.multiEditor.EditorFormatVisible = true;
			this.multiEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.multiEditor.HtmlRtfFormatVisible = false;
			this.multiEditor.HtmlText = "";
			this.multiEditor.Location = new System.Drawing.Point(0, 84);
			this.multiEditor.Name = "multiEditor";
			this.multiEditor.PlainText = "";
			this.multiEditor.PreviewEnabled = false;
			this.multiEditor.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Courier New;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
			this.multiEditor.SelectedEditor = QuariTo.Editor.PP4Editors.Html;
			this.multiEditor.SelectedHtmlEditor = QuariTo.Editor.PP4HtmlEditors.Html;
			this.multiEditor.Size = new System.Drawing.Size(576, 256);
			this.multiEditor.TabIndex = 20;
			this.multiEditor.WordWrap = true;
			this.multiEditor.OnPreviewEvent += new QuariTo.Editor.Misc.OnPreviewEventHandler(this.multiEditor_OnPreviewEvent);
			// 
			// textEditor1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 1;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(274, 198);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 21;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picProperties
			// 
			this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
			this.picProperties.Location = new System.Drawing.Point(300, 202);
			this.picProperties.Name = "picProperties";
			this.picProperties.Size = new System.Drawing.Size(28, 32);
			this.picProperties.TabIndex = 22;
			this.picProperties.TabStop = false;
			this.picProperties.Visible = false;
			// 
			// lblFrom
			// 
			this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFrom.Location = new System.Drawing.Point(0, 0);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size(576, 16);
			this.lblFrom.TabIndex = 23;
			this.lblFrom.Text = "from:";
			// 
			// txtFrom
			// 
			this.txtFrom.Controls.Add(this.btnFrom);
			this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtFrom.DropDownButton = null;
			this.txtFrom.Location = new System.Drawing.Point(0, 16);
			this.txtFrom.Name = "txtFrom";
			this.txtFrom.Size = new System.Drawing.Size(576, 20);
			this.txtFrom.TabIndex = 83;
			this.txtFrom.TextBoxArea.Name = "";
			this.txtFrom.TextBoxArea.SelectOnFocus = true;
			this.txtFrom.TextBoxArea.TabIndex = 0;
			this.txtFrom.UIStyle = Xceed.UI.UIStyle.Grid;
			// 
			// btnFrom
			// 
			this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnFrom.Location = new System.Drawing.Point(550, 0);
			this.btnFrom.Name = "btnFrom";
			this.btnFrom.Size = new System.Drawing.Size(24, 18);
			this.btnFrom.TabIndex = 0;
			this.btnFrom.Text = "...";
			this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
			// 
			// ucStep_cr
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picProperties);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.multiEditor);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelAttachments);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.tagEditor);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.txtFrom);
			this.Controls.Add(this.lblFrom);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep_cr";
			this.Size = new System.Drawing.Size(576, 428);
			this.panelAttachments.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
			this.txtFrom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
