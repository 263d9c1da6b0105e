/*
 * Shows a monitoring folder's permission list as grid rows whose text cells hold the localized YES
 * or NO string for each right, with that row's IMonitoringFolderPermission object kept in the
 * row's Tag. LoadPropertyData fills the rows. Selecting rows copies their cells into the checkbox
 * control. Each checkbox change comes back through OnPermissionChange, which rewrites the cells,
 * applies the implied rights and rebuilds the Tag's flags from the cells. The add and remove
 * buttons append rows flagged NewRecord, or flag and hide existing rows, and ValidateData requires
 * a visible owner before SavePropertyData turns the flags into store calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Wizard step that edits the permission list of one monitoring folder. Changes live in the
	/// grid and the row Tag objects until SavePropertyData. Only the initial Everyone entry made in
	/// LoadPropertyData is written immediately.
	/// </summary>
	public class ucStepMonitorSecurity : ucBaseWizard
	{
		#region ".    private declarations .       "
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelSecOptions;
		/// <summary>
		/// Holds one checkbox line per right, keyed VIEW, CREATE, EDIT, DELETE and OWNER.
		/// listviewUsers_SelectedIndexChanged loads it from the selected rows, and its
		/// PermissonChanged event writes changes back through OnPermissionChange.
		/// </summary>
		private QuariTo.Editor.resPermissionControl resPermissionControl1;
		private System.Windows.Forms.Panel panelSecButtonsSep1;
		private System.Windows.Forms.Panel panelUsers_Buttons;
		private System.Windows.Forms.Panel panelUsers_sep1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Has one row per permission entry. btnAddUser_Click, OnPermissionChange,
		/// btnRemoveUser_Click and SavePropertyData all cast a row's Tag to
		/// IMonitoringFolderPermission without a null check.
		/// </summary>
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.Column colView;
		private Xceed.Grid.Column colCreate;
		private Xceed.Grid.Column colEdit;
		private Xceed.Grid.Column colDelete;
		private Xceed.Grid.Column colOwner;
		/// <summary>
		/// Template for every data row; its cells bind to the columns by name, including the hidden
		/// TYPE and DEL_REC columns.
		/// </summary>
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column2;
		private Xceed.Grid.DataCell celldataRowTemplate1column3;
		private Xceed.Grid.DataCell celldataRowTemplate1column4;
		private Xceed.Grid.DataCell celldataRowTemplate1column5;
		private Xceed.Grid.DataCell celldataRowTemplate1column6;
		/// <summary>
		/// Fixed header row that shows the column titles; column reordering is switched off on it.
		/// </summary>
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column5;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column6;
		private Xceed.Editors.WinButton btnAddUser;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinButton btnRemoveUser;
		/// <summary>
		/// Supplies the row icons. Rows store only an index into it: 1 for administrators, and 0
		/// for ordinary and global entries.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistUsers;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Editors.TextEditor textEditor5;
		private Xceed.Grid.Editors.TextEditor textEditor6;
		private Xceed.Grid.Group group1;
		private Xceed.Grid.GroupManagerRow groupManagerRow1;
		/// <summary>
		/// Hidden column holding 0 for local users and 1 for global entries; group1 groups on it,
		/// so the two kinds appear as separate blocks.
		/// </summary>
		private Xceed.Grid.Column colType;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colDelRec;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.TextRow textRow1;
		#endregion
		#region "Constructor & Destructor"
		/// <summary>
		/// The keys passed to addLine must match the grid column names and the cases in
		/// OnPermissionChange, because the event's Permission string selects both.
		/// </summary>
		public ucStepMonitorSecurity()
		{
			InitializeComponent();
			
			FontUtils.UpdateFont(this);

			// The IMAGE cells hold integers, and a viewer built on imagelistUsers is attached so
			// those integers are displayed through that image list.
			this.colImage.CellViewer = new XceedImageViewer(imagelistUsers);

			// Column captions come from the resources at run time. colName gets no title in
			// InitializeComponent, so this is its only caption, and the IMAGE column keeps an
			// empty title.
			this.colName.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLUSERNAME");
			this.colView.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLVIEW");
			this.colCreate.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLCREATE");
			this.colEdit.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLEDIT");
			this.colDelete.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLDELETE");
			this.colOwner.Title = ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_COLOWNER");
			
			// The localized captions replace the button texts set in InitializeComponent.
			this.btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
			this.btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");

			resPermissionControl1.addLine("VIEW", ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_CHKVIEW"), true);
			resPermissionControl1.addLine("CREATE", ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_CHKCREATE"), true);
			resPermissionControl1.addLine("EDIT", ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_CHKEDIT"), true);
			resPermissionControl1.addLine("DELETE", ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_CHKDELETE"), true);
			resPermissionControl1.addLine("OWNER", ResourceUtils.GetString("ALLFORMS_TABMONITORSECURITY_CHKOWNER"), true);

			// From here on, every checkbox change the control reports reaches OnPermissionChange,
			// which ignores it while no row is selected.
			resPermissionControl1.PermissonChanged += new QuariTo.Editor.PermissonsChangeHandler(OnPermissionChange);

			// The checkboxes stay disabled until a row is selected.
			resPermissionControl1.setItemsEnable(false);
		}

		/// <summary>
		/// Disposes the components container, which owns imagelistUsers, before the base class
		/// disposes the control and its children.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region "Component Designer generated code"
		/// <summary>
		/// The grid is read-only with multi-row selection, so rights change only through
		/// resPermissionControl1, applied to all selected rows. Rows are grouped by the hidden TYPE
		/// column (0 local, 1 global), with the group header hidden and a 2-pixel footer row as a
		/// separator.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepMonitorSecurity));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelSecOptions = new System.Windows.Forms.Panel();
			this.resPermissionControl1 = new QuariTo.Editor.resPermissionControl(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.panelSecButtonsSep1 = new System.Windows.Forms.Panel();
			this.panelUsers_Buttons = new System.Windows.Forms.Panel();
			this.btnAddUser = new Xceed.Editors.WinButton();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.btnRemoveUser = new Xceed.Editors.WinButton();
			this.panelUsers_sep1 = new System.Windows.Forms.Panel();
			this.gridItems = new Xceed.Grid.GridControl();
			this.colImage = new Xceed.Grid.Column();
			this.colName = new Xceed.Grid.Column();
			this.colView = new Xceed.Grid.Column();
			this.colCreate = new Xceed.Grid.Column();
			this.colEdit = new Xceed.Grid.Column();
			this.colDelete = new Xceed.Grid.Column();
			this.colOwner = new Xceed.Grid.Column();
			this.colType = new Xceed.Grid.Column();
			this.colDelRec = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column4 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column5 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column6 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column5 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column6 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
			this.group1 = new Xceed.Grid.Group();
			this.textRow1 = new Xceed.Grid.TextRow();
			this.groupManagerRow1 = new Xceed.Grid.GroupManagerRow();
			this.imagelistUsers = new System.Windows.Forms.ImageList(this.components);
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.panelSecOptions.SuspendLayout();
			this.panelUsers_Buttons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 276);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 6;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// panelSecOptions
			// 
			this.panelSecOptions.Controls.Add(this.resPermissionControl1);
			this.panelSecOptions.Controls.Add(this.panelSecButtonsSep1);
			this.panelSecOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSecOptions.Location = new System.Drawing.Point(0, 154);
			this.panelSecOptions.Name = "panelSecOptions";
			this.panelSecOptions.Size = new System.Drawing.Size(464, 150);
			this.panelSecOptions.TabIndex = 24;
			// 
			// resPermissionControl1
			// 
			this.resPermissionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resPermissionControl1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.resPermissionControl1.Location = new System.Drawing.Point(0, 8);
			this.resPermissionControl1.Name = "resPermissionControl1";
			this.resPermissionControl1.Size = new System.Drawing.Size(464, 142);
			this.resPermissionControl1.TabIndex = 5;
			// 
			// panelSecButtonsSep1
			// 
			this.panelSecButtonsSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSecButtonsSep1.Location = new System.Drawing.Point(0, 0);
			this.panelSecButtonsSep1.Name = "panelSecButtonsSep1";
			this.panelSecButtonsSep1.Size = new System.Drawing.Size(464, 8);
			this.panelSecButtonsSep1.TabIndex = 0;
			// 
			// panelUsers_Buttons
			// 
			this.panelUsers_Buttons.Controls.Add(this.btnAddUser);
			this.panelUsers_Buttons.Controls.Add(this.winPanel2);
			this.panelUsers_Buttons.Controls.Add(this.btnRemoveUser);
			this.panelUsers_Buttons.Controls.Add(this.panelUsers_sep1);
			this.panelUsers_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUsers_Buttons.Location = new System.Drawing.Point(0, 128);
			this.panelUsers_Buttons.Name = "panelUsers_Buttons";
			this.panelUsers_Buttons.Size = new System.Drawing.Size(464, 26);
			this.panelUsers_Buttons.TabIndex = 25;
			// 
			// btnAddUser
			// 
			this.btnAddUser.Dock = DockStyle.Right;
			this.btnAddUser.Location = new System.Drawing.Point(276, 2);
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.Size = new System.Drawing.Size(92, 24);
			this.btnAddUser.TabIndex = 15;
			this.btnAddUser.Text = "add";
			this.btnAddUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
			this.btnAddUser.Click += new EventHandler(this.btnAddUser_Click);
			// 
			// winPanel2
			// 
			this.winPanel2.Dock = DockStyle.Right;
			this.winPanel2.Location = new System.Drawing.Point(368, 2);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(4, 24);
			this.winPanel2.TabIndex = 16;
			// 
			// btnRemoveUser
			// 
			this.btnRemoveUser.Dock = DockStyle.Right;
			this.btnRemoveUser.Enabled = false;
			this.btnRemoveUser.Location = new System.Drawing.Point(372, 2);
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
			this.btnRemoveUser.TabIndex = 17;
			this.btnRemoveUser.Text = "remove";
			this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
			this.btnRemoveUser.Click += new EventHandler(this.btnRemoveUser_Click);
			// 
			// panelUsers_sep1
			// 
			this.panelUsers_sep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelUsers_sep1.Location = new System.Drawing.Point(0, 0);
			this.panelUsers_sep1.Name = "panelUsers_sep1";
			this.panelUsers_sep1.Size = new System.Drawing.Size(464, 2);
			this.panelUsers_sep1.TabIndex = 11;
			// 
			// gridItems
			// 
			this.gridItems.AllowCellNavigation = false;
			this.gridItems.WordWrap = false;
			this.gridItems.Trimming = StringTrimming.None;
			this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridItems.Columns.Add(this.colImage);
			this.gridItems.Columns.Add(this.colName);
			this.gridItems.Columns.Add(this.colView);
			this.gridItems.Columns.Add(this.colCreate);
			this.gridItems.Columns.Add(this.colEdit);
			this.gridItems.Columns.Add(this.colDelete);
			this.gridItems.Columns.Add(this.colOwner);
			this.gridItems.Columns.Add(this.colType);
			this.gridItems.Columns.Add(this.colDelRec);
			this.gridItems.DataRowTemplate = this.dataRowTemplate1;
			this.gridItems.Dock = DockStyle.Fill;
			this.gridItems.FixedColumnSplitter.Visible = false;
			this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridItems.GridLineBackColor = Color.Transparent;
			this.gridItems.GridLineColor = Color.Transparent;
			this.gridItems.GroupTemplates.Add(this.group1);
			this.gridItems.Location = new System.Drawing.Point(0, 0);
			this.gridItems.Name = "gridItems";
			this.gridItems.ReadOnly = true;
			this.gridItems.RowSelectorPane.Visible = false;
			this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.gridItems.ShowFocusRectangle = false;
			this.gridItems.Size = new System.Drawing.Size(462, 126);
			this.gridItems.SynchronizeDetailGrids = false;
			this.gridItems.TabIndex = 28;
			this.gridItems.UIStyle = Xceed.UI.UIStyle.Whidbey;
			this.gridItems.SelectedRowsChanged += new EventHandler(listviewUsers_SelectedIndexChanged);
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
			this.colName.SortDirection = Xceed.Grid.SortDirection.None;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colView
			// 
			this.colView.SortDirection = Xceed.Grid.SortDirection.None;
			this.colView.VisibleIndex = 2;
			this.colView.Width = 75;
			this.colView.Initialize("VIEW", typeof(string));
			// 
			// colCreate
			// 
			this.colCreate.SortDirection = Xceed.Grid.SortDirection.None;
			this.colCreate.VisibleIndex = 3;
			this.colCreate.Width = 75;
			this.colCreate.Initialize("CREATE", typeof(string));
			// 
			// colEdit
			// 
			this.colEdit.SortDirection = Xceed.Grid.SortDirection.None;
			this.colEdit.VisibleIndex = 4;
			this.colEdit.Width = 75;
			this.colEdit.Initialize("EDIT", typeof(string));
			// 
			// colDelete
			// 
			this.colDelete.SortDirection = Xceed.Grid.SortDirection.None;
			this.colDelete.VisibleIndex = 5;
			this.colDelete.Width = 75;
			this.colDelete.Initialize("DELETE", typeof(string));
			// 
			// colOwner
			// 
			this.colOwner.SortDirection = Xceed.Grid.SortDirection.None;
			this.colOwner.VisibleIndex = 6;
			this.colOwner.Width = 75;
			this.colOwner.Initialize("OWNER", typeof(string));
			// 
			// colType
			// 
			this.colType.SortDirection = Xceed.Grid.SortDirection.None;
			this.colType.Visible = false;
			this.colType.VisibleIndex = 7;
			this.colType.Initialize("TYPE", typeof(int));
			// 
			// colDelRec
			// 
			this.colDelRec.Visible = false;
			this.colDelRec.VisibleIndex = 8;
			this.colDelRec.Initialize("DEL_REC", typeof(bool));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column5);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column6);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.Initialize("NAME");
			// 
			// celldataRowTemplate1column2
			// 
			this.celldataRowTemplate1column2.Initialize("VIEW");
			// 
			// celldataRowTemplate1column3
			// 
			this.celldataRowTemplate1column3.Initialize("CREATE");
			// 
			// celldataRowTemplate1column4
			// 
			this.celldataRowTemplate1column4.Initialize("EDIT");
			// 
			// celldataRowTemplate1column5
			// 
			this.celldataRowTemplate1column5.Initialize("DELETE");
			// 
			// celldataRowTemplate1column6
			// 
			this.celldataRowTemplate1column6.Initialize("OWNER");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.Initialize("TYPE");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.Initialize("DEL_REC");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column5);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column6);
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
			// cellcolumnManagerRow1column2
			// 
			this.cellcolumnManagerRow1column2.Initialize("VIEW");
			// 
			// cellcolumnManagerRow1column3
			// 
			this.cellcolumnManagerRow1column3.Initialize("CREATE");
			// 
			// cellcolumnManagerRow1column4
			// 
			this.cellcolumnManagerRow1column4.Initialize("EDIT");
			// 
			// cellcolumnManagerRow1column5
			// 
			this.cellcolumnManagerRow1column5.Initialize("DELETE");
			// 
			// cellcolumnManagerRow1column6
			// 
			this.cellcolumnManagerRow1column6.Initialize("OWNER");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("TYPE");
			// 
			// cellcolumnManagerRow1column13
			// 
			this.cellcolumnManagerRow1column13.Initialize("DEL_REC");
			// 
			// group1
			// 
			this.group1.FooterRows.Add(this.textRow1);
			this.group1.GroupBy = "TYPE";
			this.group1.HeaderRows.Add(this.groupManagerRow1);
			this.group1.SideMargin.Visible = false;
			this.textRow1.BackColor = SystemColors.Control;
			this.textRow1.Height = 2;
			this.groupManagerRow1.Height = 17;
			this.groupManagerRow1.Visible = false;
			// 
			// imagelistUsers
			// 
			this.imagelistUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistUsers.ImageStream")));
			this.imagelistUsers.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistUsers.Images.SetKeyName(0, "");
			this.imagelistUsers.Images.SetKeyName(1, "");
			this.imagelistUsers.Images.SetKeyName(2, "");
			this.imagelistUsers.Images.SetKeyName(3, "");
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThemedThin;
			this.winPanel1.Controls.Add(this.gridItems);
			this.winPanel1.Dock = DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(464, 128);
			this.winPanel1.TabIndex = 29;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Whidbey;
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
			// textEditor4
			//
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			//
			// textEditor5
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
			this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
			this.textEditor6.TemplateControl.DropDownButton = null;
			this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor6.TemplateControl.Name = "";
			this.textEditor6.TemplateControl.TabIndex = 0;
			this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
		
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelUsers_Buttons);
			this.Controls.Add(this.panelSecOptions);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStepMonitorSecurity";
			this.Size = new System.Drawing.Size(464, 304);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.panelSecOptions.ResumeLayout(false);
			this.panelUsers_Buttons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		
		/// <summary>
		/// This page is a one-step wizard: step 1 of 1, with both navigation buttons enabled.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// The title and the description use the same security tab text.
			Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY");
			TitleDesc = ResourceUtils.GetString("ALLFORMS_TABSECURITY");
			InformationText = "";
			// picCaption is hidden in the layout; it only carries the image that is handed out
			// here for both image slots.
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			StepIndex = 1;
			StepCount = 1;
			EnableBack = true;
			EnableNext = true;
		}	
	
		/// <summary>
		/// The folder must keep at least one owner. Returns false when no visible row shows OWNER
		/// as YES, which includes the case where every row has been removed. Hidden rows are
		/// pending removals and do not count.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			bool OwnerExist = false;
			// The loop stops at the first visible owner. Example: with rows Everyone (OWNER NO)
			// and a user (OWNER YES) the check passes, but once that user's row is removed and
			// hidden it returns false.
			foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
			{
				// OWNER is compared as text against the localized YES string, the same way the
				// cells are written.
				if (gridRow.Visible && ((Xceed.Grid.CellRow) gridRow).Cells["OWNER"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")))
				{
					OwnerExist = true;
					break;
				}
			}
			if (!OwnerExist)
			{
				// With ShowMessages false the check runs silently, and only the return value
				// reports the failure.
				if (ShowMessages)
				{
					// FindForm gives the message box the hosting form as its owner.
					MessageBox.Show(FindForm(), ResourceUtils.GetString("FRM_FOLDERPROPERTIES_NOFOLDEROWNER"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
				}
				return false;	
			}

			return true;
		}	

		/// <summary>
		/// Builds one grid row per stored permission of the folder. Rows start with no New, Changed
		/// or Delete flag set by this page.
		/// </summary>
		public override bool LoadPropertyData(Object Item)
		{
            // Any exception during loading is shown in a frmException dialog. Rows added before
            // the failure stay in the grid, and the method still returns true.
            try
            {
                // Opened with the installation and its configuration pipe; the other tables below
                // are created from this one.
                using (TableMonitoringFolderPermissions tableFolderPermission = new TableMonitoringFolderPermissions(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    using (TableAdminUser tableAdminUser = new TableAdminUser(tableFolderPermission))
                    {
                        // A folder with no permission rows gets an Everyone entry with all five
                        // rights. That entry is written to the store at once rather than on save,
                        // so the query below returns at least that row.
                        if (tableFolderPermission.GetMonitoringPermissionsByFolderID(Folder.Id).Count == 0)
                        {
                            // A second permissions table, created from the first, performs the
                            // insert.
                            using (TableMonitoringFolderPermissions tableMonitoringFolderPermissions = new TableMonitoringFolderPermissions(tableFolderPermission))
                            {
                                // The Everyone entry is the admin user returned here, granted all
                                // five rights.
                                IAdminUser AdminUser = tableAdminUser.GetEveryoneAdminUser();
                                // Installation.User is passed as the acting user, followed by the
                                // folder, the Everyone admin user and the five rights in the order
                                // view, create, edit, delete, owner, the same order
                                // SavePropertyData uses.
                                tableMonitoringFolderPermissions.AddMonitoringPermission(Installation.User, (IMonitoringFolder)Folder, AdminUser, true, true, true, true, true);
                            }
                        }
                        // The query runs again so that an entry inserted just above is included.
                        foreach (IMonitoringFolderPermission permissions in tableFolderPermission.GetMonitoringPermissionsByFolderID(Folder.Id))
                        {
                            // gridRow stays null when a local entry is skipped. Global entries
                            // keep the defaults of IsAdministrator false and type 0 until type is
                            // set below.
                            Xceed.Grid.DataRow gridRow = null;
                            bool IsAdministrator = false;
                            int type = 0;
                            // UserType decides how User is read: as an admin user id for Local
                            // entries, and as a displayable value otherwise.
                            if (permissions.UserType == MonitoringFolderPermissionUserTypeEnum.Local)
                            {
                                // For local entries, User holds the admin user id. If no admin
                                // user has that id, the entry is skipped and gets no grid row.
                                IAdminUser AdminUser = tableAdminUser.GetAdminUserByID(Convert.ToInt32(permissions.User));
                                if (AdminUser != null)
                                {
                                    // Only local entries can be marked as administrators, which
                                    // selects image 1 below.
                                    IsAdministrator = AdminUser.IsAdministrator;
                                    // AddNew runs only after the admin user is found, so a skipped
                                    // entry leaves no empty row behind.
                                    gridRow = gridItems.DataRows.AddNew();
                                    // An admin user with an empty name is the Everyone entry and
                                    // is shown with the localized Everyone label.
                                    // listviewUsers_SelectedIndexChanged recognizes that row by
                                    // this label.
                                    if (String.IsNullOrEmpty(AdminUser.Name))
                                    {
                                        gridRow.Cells["NAME"].Value = ResourceUtils.GetString("ALLFORMS_TABSECURITY_LBLEVERYONE");
                                    }
                                    else
                                    {
                                        gridRow.Cells["NAME"].Value = AdminUser.Name;
                                    }
                                    type = 0;
                                }
                            }
                            else
                            {
                                // Global entries display the stored user value as text and use
                                // TYPE 1, which places them in the second group.
                                gridRow = gridItems.DataRows.AddNew();
                                // No lookup is done for global entries; the stored value is shown
                                // as its ToString text.
                                gridRow.Cells["NAME"].Value = permissions.User.ToString();
                                type = 1;

                            }

                            if (gridRow != null)
                            {
                                // IMAGE selects the image list entry: 1 for administrators, 0
                                // otherwise, and global entries always get 0.
                                // listviewUsers_SelectedIndexChanged also reads this value to
                                // detect administrators.
                                gridRow.Cells["IMAGE"].Value = IsAdministrator ? 1 : 0;
                                // Rights are kept as display strings, not booleans. ValidateData,
                                // OnPermissionChange and listviewUsers_SelectedIndexChanged
                                // compare against the same localized YES text, so every writer and
                                // reader must use the same resource key.
                                gridRow.Cells["VIEW"].Value = permissions.View ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                gridRow.Cells["CREATE"].Value = permissions.Create ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                gridRow.Cells["EDIT"].Value = permissions.Edit ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                gridRow.Cells["DELETE"].Value = permissions.Delete ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                gridRow.Cells["OWNER"].Value = permissions.Owner ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                gridRow.Cells["TYPE"].Value = type;
                                // The Tag holds the permission object that OnPermissionChange
                                // edits and SavePropertyData writes back. Every row must carry
                                // one, as both read it unconditionally.
                                gridRow.Tag = permissions;
                                // EndEdit commits the row opened by AddNew together with the
                                // values set above.
                                gridRow.EndEdit();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                frmException form = new frmException(e);
                form.ShowDialog();
            }
			return true;
		}
		
		/// <summary>
		/// Writes back only rows whose Tag flags mark them as new, changed or removed. Untouched
		/// rows produce no store call.
		/// </summary>
		public override bool SavePropertyData()
		{
            // Errors go to a frmException dialog, and the method still returns true. Rows handled
            // before the failure have already been written, and later rows are not.
            try
            {
                // One table instance serves every delete, insert and update in this pass.
                using (TableMonitoringFolderPermissions tableMonitoringFolderPermissions = new TableMonitoringFolderPermissions(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
                    {
                        // Rows are visited in grid order, hidden ones included, because hidden
                        // rows carry the pending deletions.
                        IMonitoringFolderPermission permissions = (IMonitoringFolderPermission)gridRow.Tag;
                        // The delete test runs first, so a hidden row flagged for deletion is
                        // never inserted or updated. Inserts and updates happen only for visible
                        // rows. Removal depends on both the flag and the hidden row, which
                        // btnRemoveUser_Click always sets together.
                        if (permissions.DeleteRecord && !gridRow.Visible)
                        {
                            // Example: a row added in this session and then removed has both
                            // NewRecord and DeleteRecord set. Because this test comes first, it
                            // reaches DeleteMonitoringPermission with its -1 id and is never
                            // inserted.
                            tableMonitoringFolderPermissions.DeleteMonitoringPermission(permissions);
                        }
                        else if (permissions.NewRecord && gridRow.Visible)
                        {
                            // The permission object already holds the flags edited in
                            // OnPermissionChange, so a new row that was changed before saving is
                            // inserted with those values.
                            tableMonitoringFolderPermissions.AddMonitoringPermission(Installation.User, permissions.Folder, permissions.User, permissions.View, permissions.Create, permissions.Edit, permissions.Delete, permissions.Owner);
                        }
                        else if (permissions.ChangedRecord && gridRow.Visible)
                        {
                            // The whole permission object is passed, so the flags rebuilt from the
                            // cells in OnPermissionChange are what gets stored.
                            tableMonitoringFolderPermissions.UpdateMonitoringPermission(Installation.User, permissions);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                frmException form = new frmException(e);
                form.ShowDialog();
            }

			return true;
		}

		/// <summary>
		/// Applies one checkbox change, named by e.Permission and valued by e.Value, to every
		/// selected row. It keeps the row cells, the checkboxes and the Tag objects consistent with
		/// one another.
		/// </summary>
		private void OnPermissionChange(object sender, QuariTo.Editor.PermissonsChangeEventArgs e)
		{
            try
            {
                // With no selection the event is ignored, so no row is marked changed.
                if (gridItems.SelectedRows.Count > 0)
                {
                    // The change applies to every selected row. With three rows selected,
                    // unchecking VIEW clears VIEW, CREATE, EDIT and DELETE on all three.
                    foreach (Xceed.Grid.DataRow gridRow in gridItems.SelectedRows)
                    {
                        // A key outside the five cases changes no cell, but the flags below are
                        // still rebuilt and the row is still marked changed.
                        switch (e.Permission)
                        {
                            case "VIEW":
                                {
                                    Xceed.Grid.Cell gridCell = ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"];
                                    // Example: unchecking VIEW on a row that shows OWNER YES
                                    // leaves OWNER at YES while VIEW, CREATE, EDIT and DELETE
                                    // become NO.
                                    gridCell.Value = e.Value ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                    // Clearing VIEW also clears CREATE, EDIT and DELETE, in both
                                    // the checkbox control and the row. OWNER is left as it is.
                                    if (e.Value == false)
                                    {
                                        // The checkbox is updated as well as the cell, so the
                                        // control shows what the rows now hold.
                                        resPermissionControl1.setPermissionValue("CREATE", false, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["CREATE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");

                                        resPermissionControl1.setPermissionValue("EDIT", false, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["EDIT"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");

                                        resPermissionControl1.setPermissionValue("DELETE", false, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["DELETE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                    }
                                    break;
                                }
                            case "CREATE":
                                {
                                    Xceed.Grid.Cell gridCell = ((Xceed.Grid.CellRow)gridRow).Cells["CREATE"];
                                    gridCell.Value = e.Value ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");

                                    // Granting CREATE, EDIT or DELETE implies VIEW, so VIEW is
                                    // switched on along with it.
                                    if (e.Value == true)
                                    {
                                        resPermissionControl1.setPermissionValue("VIEW", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                                    }
                                    break;
                                }
                            case "EDIT":
                                {
                                    Xceed.Grid.Cell gridCell = ((Xceed.Grid.CellRow)gridRow).Cells["EDIT"];
                                    gridCell.Value = e.Value ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                    // EDIT follows the same rule as CREATE: turning it on also
                                    // turns on VIEW, and turning it off leaves VIEW unchanged.
                                    if (e.Value == true)
                                    {
                                        resPermissionControl1.setPermissionValue("VIEW", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                                    }
                                    break;
                                }
                            case "DELETE":
                                {
                                    Xceed.Grid.Cell gridCell = ((Xceed.Grid.CellRow)gridRow).Cells["DELETE"];
                                    gridCell.Value = e.Value ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                    // DELETE follows the same rule: checking it forces VIEW on in
                                    // both the control and the row.
                                    if (e.Value == true)
                                    {
                                        resPermissionControl1.setPermissionValue("VIEW", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                                    }
                                    break;
                                }
                            case "OWNER":
                                {
                                    Xceed.Grid.Cell gridCell = ((Xceed.Grid.CellRow)gridRow).Cells["OWNER"];
                                    // Example: checking OWNER on a row that shows only VIEW as YES
                                    // sets all five cells to YES. Unchecking OWNER afterwards
                                    // leaves VIEW, CREATE, EDIT and DELETE at YES.
                                    gridCell.Value = e.Value ? ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_NO");
                                    // Granting OWNER grants all four other rights. Revoking OWNER
                                    // changes nothing else.
                                    if (e.Value == true)
                                    {
                                        // Each implied right is set in the checkbox control and in
                                        // the row's cell, one right after the other.
                                        resPermissionControl1.setPermissionValue("VIEW", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");

                                        resPermissionControl1.setPermissionValue("CREATE", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["CREATE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");

                                        resPermissionControl1.setPermissionValue("EDIT", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["EDIT"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");

                                        resPermissionControl1.setPermissionValue("DELETE", true, true);
                                        ((Xceed.Grid.CellRow)gridRow).Cells["DELETE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                                    }
                                    break;
                                }
                        }


                        // Every case above has updated the cells first; the object is then rebuilt
                        // from all five cells, so implied changes are stored too.
                        QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderPermission permissions = (QuariTo.AlbeNix.Email.Data.Common.IMonitoringFolderPermission)gridRow.Tag;

                        // Permissions are read back from the display strings. A cell counts as
                        // granted only if it exactly equals the localized YES text. The stored
                        // flags come from the row's cells, not from the checkbox event.
                        permissions.View = ((Xceed.Grid.CellRow)gridRow).Cells["VIEW"].Value.Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES"));
                        permissions.Create = ((Xceed.Grid.CellRow)gridRow).Cells["CREATE"].Value.Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES"));
                        permissions.Edit = ((Xceed.Grid.CellRow)gridRow).Cells["EDIT"].Value.Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES"));
                        permissions.Delete = ((Xceed.Grid.CellRow)gridRow).Cells["DELETE"].Value.Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES"));
                        // OWNER is read back like the others, so ValidateData and SavePropertyData
                        // see the same value the cell shows.
                        permissions.Owner = ((Xceed.Grid.CellRow)gridRow).Cells["OWNER"].Value.Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES"));
                        // Marking every selected row as changed is what makes SavePropertyData
                        // update it. A row that is also NewRecord is inserted instead, carrying
                        // these current flags.
                        permissions.ChangedRecord = true;

                    }
                }
            }
            catch (Exception exception)
            {
                // A failure part way through the loop leaves the earlier selected rows updated and
                // marked changed, and the later rows untouched.
                frmException form = new frmException(exception);
                form.ShowDialog();
                
            }
		}

		/// <summary>
		/// Opens the user picker, then appends one NewRecord row for each chosen admin user and
		/// each chosen licensed user. Nothing is written to the store here.
		/// </summary>
		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
            try
            {
            	using (frmSelectAdminUserEx form = new frmSelectAdminUserEx(true))
                {
                    using (ProgressForm loadingForm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("FRM_ADDUSER_READUSER_PROGRESS"), false))
                    {
                        // Names already in the grid, except rows pending removal, are passed to
                        // the selection form. A removed user can therefore be picked again: it
                        // gets a new row, while the hidden row is still deleted on save.
                        List<object> SelectedUser = new List<object>();
                        // Hidden rows still sit in DataRows, so the DeleteRecord test, not
                        // visibility, decides which names are listed.
                        foreach (Xceed.Grid.DataRow gridRow in gridItems.DataRows)
                        {
                            if (!(gridRow.Tag as IMonitoringFolderPermission).DeleteRecord)
                            {
                                // NAME holds the displayed text, so the Everyone row contributes
                                // its localized label and global rows contribute their address
                                // text.
                                SelectedUser.Add(((Xceed.Grid.CellRow) gridRow).Cells["NAME"].Value.ToString());
                            }
                        }    
                    	// FillList runs inside the progress form's using block, so the progress
                    	// window is closed before the selection dialog opens.
                    	form.FillList(Installation, SelectedUser);
                    }

                    // Cancelling the picker leaves the grid unchanged.
                    if (form.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        // BeginInit and EndInit bracket the additions from both lists.
                        gridItems.BeginInit();
                        foreach (IAdminUser user in form.SelectedAdminUsers)
                        {
                            Xceed.Grid.DataRow gridRow = gridItems.DataRows.AddNew();
                            // New local entries start with every right granted and id -1. They are
                            // flagged NewRecord so that SavePropertyData inserts them.
                            QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions.MonitoringFolderPermission permissions = new QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions.MonitoringFolderPermission(Installation, (IMonitoringFolder)Folder, -1, MonitoringFolderPermissionUserTypeEnum.Local, user, true, true, true, true, true);
                            permissions.NewRecord = true;
                            gridRow.Cells["NAME"].Value = user.Name;
                            // The icon follows the administrator flag, so
                            // listviewUsers_SelectedIndexChanged treats these new rows like loaded
                            // administrators.
                            gridRow.Cells["IMAGE"].Value = user.IsAdministrator ? 1 : 0;
                            gridRow.Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["CREATE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["EDIT"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["DELETE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["OWNER"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["TYPE"].Value = 0;  //"Local user"
                            gridRow.Tag = permissions;
                            gridRow.EndEdit();
                        }
                        foreach (ILicensedUser user in form.SelectedLicensedUsers)
                        {
                            Xceed.Grid.DataRow gridRow = gridItems.DataRows.AddNew();
                            // Licensed users become global entries whose user is an EmailAddress
                            // built from their address, and that address is also the displayed
                            // name.
                            QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions.MonitoringFolderPermission permissions = new QuariTo.AlbeNix.Email.Data.Common.TableMonitoringFolderPermissions.MonitoringFolderPermission(Installation, (IMonitoringFolder)Folder, -1, MonitoringFolderPermissionUserTypeEnum.Global, new QuariTo.Common.EmailAddress(user.EmailAddress), true, true, true, true, true);
                            permissions.NewRecord = true;
                            gridRow.Cells["NAME"].Value = user.EmailAddress;
                            // Global rows never get the administrator icon, so their checkboxes
                            // always load from their cells.
                            gridRow.Cells["IMAGE"].Value = 0;
                            gridRow.Cells["VIEW"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["CREATE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["EDIT"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["DELETE"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["OWNER"].Value = ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES");
                            gridRow.Cells["TYPE"].Value = 1;  //"Global user"
                            gridRow.Tag = permissions;
                            gridRow.EndEdit();
                        }
                        gridItems.EndInit();
                        // Changing the width by one pixel triggers a layout pass so that the added
                        // rows are drawn.
                        gridItems.Width = gridItems.Width + 1; //Refresh
                    }
                }
            }
            catch (Exception exception)
            {
                frmException form = new frmException(exception);
                form.ShowDialog();
                
            }
		}

		/// <summary>
		/// Removal is deferred: the row is only flagged and hidden. It stays in DataRows until
		/// SavePropertyData deletes its record.
		/// </summary>
		private void btnRemoveUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (gridItems.SelectedRows.Count > 0)
                {
                    // Each selected row is flagged and hidden. The remove button is disabled
                    // whenever the Everyone row is selected, so that row does not reach this loop
                    // through the button.
                    foreach (Xceed.Grid.DataRow gridRow in gridItems.SelectedRows)
                    {
                        (gridRow.Tag as IMonitoringFolderPermission).DeleteRecord = true;
                        // Hiding the row is what excludes it from ValidateData and marks it for
                        // deletion in SavePropertyData.
                        gridRow.Visible = false;
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure part way through leaves the earlier selected rows flagged and hidden,
                // and the later rows as they were.
                frmException form = new frmException(exception);
                form.ShowDialog();
                
            }
		}

		/// <summary>
		/// Keeps the checkbox control and the remove button in step with the selection. With
		/// several rows selected, each row overwrites the checkboxes in turn, so they end up
		/// showing the last row visited.
		/// </summary>
		private void listviewUsers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
            	if (gridItems.SelectedRows.Count > 0)
                {
                    // Example: selecting the Everyone row together with one user leaves removal
                    // disabled, even though the user row could be removed on its own.
                    bool EnableRemoveButton = true;
                    foreach (Xceed.Grid.DataRow gridRow in gridItems.SelectedRows)
                    {
                        // The Everyone row cannot be removed. If it is anywhere in the selection,
                        // the remove button stays disabled.
                        if (((Xceed.Grid.CellRow) gridRow).Cells["NAME"].Value.Equals(ResourceUtils.GetString("ALLFORMS_TABSECURITY_LBLEVERYONE")))
                        {
                            EnableRemoveButton = false;
                        }

                        // Administrator rows show all five rights checked whatever their cells
                        // hold, and pass false as the third argument where other rows pass true.
                        if (((Xceed.Grid.CellRow) gridRow).Cells["IMAGE"].Value.ToString().Equals("1"))
                        {
                            // The checkboxes are enabled again for each visited row, so any
                            // selection of at least one row enables them.
                            resPermissionControl1.setItemsEnable(true);
                            resPermissionControl1.setPermissionValue("VIEW", true, false);
                            resPermissionControl1.setPermissionValue("CREATE", true, false);
                            resPermissionControl1.setPermissionValue("EDIT", true, false);
                            resPermissionControl1.setPermissionValue("DELETE", true, false);
                            resPermissionControl1.setPermissionValue("OWNER", true, false);
                        }
                        else
                        {
                            resPermissionControl1.setItemsEnable(true);
                            // Example: a row with VIEW YES and CREATE, EDIT, DELETE and OWNER NO
                            // leaves only VIEW checked.
                            resPermissionControl1.setPermissionValue("VIEW", ((Xceed.Grid.CellRow) gridRow).Cells["VIEW"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")), true);
                            resPermissionControl1.setPermissionValue("CREATE", ((Xceed.Grid.CellRow) gridRow).Cells["CREATE"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")), true);
                            resPermissionControl1.setPermissionValue("EDIT", ((Xceed.Grid.CellRow) gridRow).Cells["EDIT"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")), true);
                            resPermissionControl1.setPermissionValue("DELETE", ((Xceed.Grid.CellRow) gridRow).Cells["DELETE"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")), true);
                            resPermissionControl1.setPermissionValue("OWNER", ((Xceed.Grid.CellRow) gridRow).Cells["OWNER"].Value.ToString().Equals(ResourceUtils.GetString("ALLFORMS_STANDARDTEXTS_YES")), true);
                        }
                    }
                    // Set once after the loop, so a single Everyone row anywhere in the selection
                    // decides the result.
                    btnRemoveUser.Enabled = EnableRemoveButton;
                }
                else
                {
                    // With nothing selected, the checkboxes are disabled and removal is
                    // unavailable.
                    resPermissionControl1.setItemsEnable(false);
                    btnRemoveUser.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                frmException form = new frmException(exception);
                form.ShowDialog();
                
            }
		}
    }
}
