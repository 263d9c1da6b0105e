/*
 * A wizard step that shows and edits a folder's access permissions per user in a grid, with
 * columns for View, Create, Edit, Delete and Owner. Each grid row's Tag holds the IAdminPermission
 * object it displays. LoadPropertyData fills the grid from TableAdminPermission for Folder.Id. The
 * add and remove buttons and the permission checkboxes then change those tagged objects only in
 * memory, marking them NewRecord, DeleteRecord (the row is hidden, not removed) or ChangedRecord.
 * SavePropertyData later turns those marks into delete, add or update calls. Selecting a row loads
 * its flags into resPermissionControl1, and each checkbox change comes back through
 * OnPermissionChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data;

using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Utils.Collections;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
  /// <summary>
  /// Overrides Init, ValidateData, LoadPropertyData and SavePropertyData to take part in the
  /// wizard, and relies on the Installation and Folder members it uses below.
  /// </summary>
  public class ucStepSecurity : ucBaseWizard
  {
    private PictureBox picCaption;
    /// <summary>
    /// Cells are addressed by the string keys IMAGE, NAME, VIEW, CREATE, EDIT, DELETE and OWNER
    /// given in InitializeComponent, so those keys must stay in step with the Cells["..."] lookups
    /// in the handlers.
    /// </summary>
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.Column colImage;
    private Xceed.Grid.Column colName;
    private Xceed.Grid.Column colView;
    private Xceed.Grid.Column colCreate;
    private Xceed.Grid.Column colEdit;
    private Xceed.Grid.Column colDelete;
    private Xceed.Grid.Column colOwner;
    private Panel panelSecOptions;
    /// <summary>
    /// Holds one checkbox line per permission key, added in the constructor; a user toggle raises
    /// PermissonChanged, which is handled by OnPermissionChange.
    /// </summary>
    private QuariTo.Editor.resPermissionControl resPermissionControl1;
    private Panel panelSecButtonsSep1;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    private Xceed.Grid.DataCell celldataRowTemplate1column2;
    private Xceed.Grid.DataCell celldataRowTemplate1column3;
    private Xceed.Grid.DataCell celldataRowTemplate1column4;
    private Xceed.Grid.DataCell celldataRowTemplate1column5;
    private Xceed.Grid.DataCell celldataRowTemplate1column6;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column5;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column6;
    private Panel panelUsers_Buttons;
    private Xceed.Editors.WinButton btnAddUser;
    private Panel panelUsers_sep1;
    private Xceed.Editors.WinPanel winPanel2;
    private Xceed.Editors.WinButton btnRemoveUser;
    /// <summary>
    /// Image index 0 or 1 is picked per row through the IMAGE cell, based on IsAdministrator.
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
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public ucStepSecurity()
    {
      // Must run first, because every following line sets titles, viewers or permission lines on
      // controls that InitializeComponent creates.
      InitializeComponent();
      // we need to localize the controls
      QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
      // Show the image column as an image from the image list
      colImage.CellViewer = new XceedImageViewer(this.imagelistUsers);

      // Display Caption
      colName.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLUSERNAME");
      // Display View
      colView.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLVIEW");
      // Display Create
      colCreate.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLCREATE");
      // Display Edit
      colEdit.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLEDIT");
      // Display Delete
      colDelete.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLDELETE");
      // Display Owner
      colOwner.Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY_COLOWNER");

      // Set Caption Of Buttons
      this.btnAddUser.Text = ResourceUtils.GetString("BTN_ADD");
      this.btnRemoveUser.Text = ResourceUtils.GetString("BTN_REMOVE");

      // add permissions
      resPermissionControl1.addLine("VIEW", ResourceUtils.GetString("ALLFORMS_TABSECURITY_CHKVIEW"), true);
      // The keys passed to addLine are the same strings that OnPermissionChange switches on and
      // that setPermissionValue is called with, so renaming one means renaming all of them.
      resPermissionControl1.addLine("CREATE", ResourceUtils.GetString("ALLFORMS_TABSECURITY_CHKCREATE"), true);
      resPermissionControl1.addLine("EDIT", ResourceUtils.GetString("ALLFORMS_TABSECURITY_CHKEDIT"), true);
      resPermissionControl1.addLine("DELETE", ResourceUtils.GetString("ALLFORMS_TABSECURITY_CHKDELETE"), true);
      resPermissionControl1.addLine("OWNER", ResourceUtils.GetString("ALLFORMS_TABSECURITY_CHKOWNER"), true);

      // Add PermissionChanged Event
      resPermissionControl1.PermissonChanged += new QuariTo.Editor.PermissonsChangeHandler(this.OnPermissionChange);

      // disable all items at startup
      resPermissionControl1.setItemsEnable(false);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Designer components are disposed only on an explicit Dispose, not when called from a
      // finalizer.
      if( disposing )
      {
        if ( components != null )
            components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStepSecurity));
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
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column4 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column5 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column6 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column5 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column6 = new Xceed.Grid.ColumnManagerCell();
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
      this.btnAddUser.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAddUser.Location = new System.Drawing.Point(276, 2);
      this.btnAddUser.Name = "btnAddUser";
      this.btnAddUser.Size = new System.Drawing.Size(92, 24);
      this.btnAddUser.TabIndex = 15;
      this.btnAddUser.Text = "add";
      this.btnAddUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
      this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
      // 
      // winPanel2
      // 
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
      this.winPanel2.Location = new System.Drawing.Point(368, 2);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(4, 24);
      this.winPanel2.TabIndex = 16;
      // 
      // btnRemoveUser
      // 
      this.btnRemoveUser.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnRemoveUser.Enabled = false;
      this.btnRemoveUser.Location = new System.Drawing.Point(372, 2);
      this.btnRemoveUser.Name = "btnRemoveUser";
      this.btnRemoveUser.Size = new System.Drawing.Size(92, 24);
      this.btnRemoveUser.TabIndex = 17;
      this.btnRemoveUser.Text = "remove";
      this.btnRemoveUser.UIStyle = Xceed.UI.UIStyle.Whidbey;
      this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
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
      this.gridItems.Trimming = System.Drawing.StringTrimming.None;
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colImage);
      this.gridItems.Columns.Add(this.colName);
      this.gridItems.Columns.Add(this.colView);
      this.gridItems.Columns.Add(this.colCreate);
      this.gridItems.Columns.Add(this.colEdit);
      this.gridItems.Columns.Add(this.colDelete);
      this.gridItems.Columns.Add(this.colOwner);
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
      this.gridItems.Size = new System.Drawing.Size(462, 126);
      this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
      this.gridItems.SynchronizeDetailGrids = false;
      this.gridItems.TabIndex = 28;
      this.gridItems.UIStyle = Xceed.UI.UIStyle.Whidbey;
      this.gridItems.SelectedRowsChanged += new System.EventHandler(this.listviewUsers_SelectedIndexChanged);
      // 
      // colImage
      // 
      this.colImage.CanBeSorted = false;
      this.colImage.Title = "";
      this.colImage.VisibleIndex = 0;
      this.colImage.Width = 18;
      this.colImage.Initialize("IMAGE", typeof(int));
      // 
      // colName
      // 
      this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colName.VisibleIndex = 1;
      this.colName.Width = 150;
      this.colName.Initialize("NAME", typeof(string));
      // 
      // colView
      // 
      this.colView.VisibleIndex = 2;
      this.colView.Width = 75;
      this.colView.Initialize("VIEW", typeof(string));
      // 
      // colCreate
      // 
      this.colCreate.VisibleIndex = 3;
      this.colCreate.Width = 75;
      this.colCreate.Initialize("CREATE", typeof(string));
      // 
      // colEdit
      // 
      this.colEdit.VisibleIndex = 4;
      this.colEdit.Width = 75;
      this.colEdit.Initialize("EDIT", typeof(string));
      // 
      // colDelete
      // 
      this.colDelete.VisibleIndex = 5;
      this.colDelete.Width = 75;
      this.colDelete.Initialize("DELETE", typeof(string));
      // 
      // colOwner
      // 
      this.colOwner.VisibleIndex = 6;
      this.colOwner.Width = 75;
      this.colOwner.Initialize("OWNER", typeof(string));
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
      // imagelistUsers
      // 
      this.imagelistUsers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistUsers.ImageStream")));
      this.imagelistUsers.TransparentColor = System.Drawing.Color.Magenta;
      this.imagelistUsers.Images.SetKeyName(0, "");
      this.imagelistUsers.Images.SetKeyName(1, "");
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(464, 128);
      this.winPanel1.TabIndex = 29;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Whidbey;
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
      // ucStepSecurity
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.panelUsers_Buttons);
      this.Controls.Add(this.panelSecOptions);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStepSecurity";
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

    /// <summary>
    /// Reports this step's metadata: the same localized string as title and description, the hidden
    /// picCaption image for both images, and a single step (index 1 of 1) with Back and Next
    /// enabled.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText,
                out Image WizardImage, out Image PropertiesImage, out int StepIndex, 
                out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      Title = ResourceUtils.GetString("ALLFORMS_TABSECURITY");
      TitleDesc = ResourceUtils.GetString("ALLFORMS_TABSECURITY");
      InformationText = "";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;
      StepIndex = 1;
      StepCount = 1;
      EnableBack = true;
      EnableNext = true;
    }

    /// <summary>
    /// Passes only if some visible row's tagged permission has Owner set; rows hidden by the remove
    /// button do not count. Example: with two rows, if the only owner row was removed, foundOwner
    /// stays false and the method returns false. An administrator row shows Yes for Owner, but it
    /// counts here only if its stored Owner flag is set.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      // we check that there is at least one user/group with the owner permission
      bool foundOwner = false;
      foreach( Xceed.Grid.DataRow row in gridItems.DataRows ) 
      {  
        // Select only visible users
        if( row.Visible && (row.Tag as IAdminPermission).Owner )
          foundOwner = true;
      }

      if( !foundOwner ) 
      {
        // Callers can validate silently by passing false; the result is the same either way.
        if (ShowMessages)
        {
          MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_FOLDERPROPERTIES_NOFOLDEROWNER"),
            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
        return false;
      }
      return true;
    }

    /// <summary>
    /// Appends one row per stored permission without clearing the grid first, so calling it twice
    /// shows duplicates. An exception is reported in a dialog, and the method still returns true.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        using (TableAdminPermission tableAdminPermission = 
							new TableAdminPermission(Installation,
                              Installation.AlbeNixComputer.Pipes.Configuration))
        {
          foreach( IAdminPermission permission in tableAdminPermission.GetAdminPermissionsByFolderID(Folder.Id) ) 
          {
            Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
            // A null or empty user name is shown as the localized "everyone" label.
            if (permission.User.Name == null || permission.User.Name.Length == 0)
              row.Cells["NAME"].Value = ResourceUtils.GetString("ALLFORMS_TABSECURITY_LBLEVERYONE");
            else
              row.Cells["NAME"].Value = permission.User.Name;

            // Index into imagelistUsers: 1 for administrators, 0 otherwise.
            row.Cells["IMAGE"].Value = permission.User.IsAdministrator ? 1 : 0;
            // For administrators every column shows Yes whatever the stored flag; only the
            // displayed text is forced, and the Tag keeps the stored values.
            row.Cells["VIEW"].Value = (permission.View || permission.User.IsAdministrator) ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
            row.Cells["CREATE"].Value = (permission.Create || permission.User.IsAdministrator) ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
            row.Cells["EDIT"].Value = (permission.Edit || permission.User.IsAdministrator) ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
            row.Cells["DELETE"].Value = (permission.Delete || permission.User.IsAdministrator) ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
            row.Cells["OWNER"].Value = (permission.Owner || permission.User.IsAdministrator) ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
            // Later handlers read and change this object, and SavePropertyData acts on its record
            // flags.
            row.Tag = permission;
            // Commits the row created by AddNew so it becomes part of DataRows.
            row.EndEdit();
          }
        }
      }
      catch (Exception ex)
      {
        frmException dlg = new frmException(ex);
        dlg.ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// Each row leads to at most one call, checked in this order: delete for a hidden row with
    /// DeleteRecord, add for a visible row with NewRecord, update for a visible row with
    /// ChangedRecord. A row added and then removed in the same session also has DeleteRecord set,
    /// so it reaches DeleteAdminPermission. A new row that was also edited takes the add branch.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        using (TableAdminPermission tableAdminPermission = new TableAdminPermission(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          foreach( Xceed.Grid.DataRow row in gridItems.DataRows ) 
					{
						IAdminPermission adminPermission = row.Tag as IAdminPermission;
						if (adminPermission.DeleteRecord && !row.Visible) // this is only used, when the object should be deleted
						{
							tableAdminPermission.DeleteAdminPermission(adminPermission);
            }
            else if ( adminPermission.NewRecord && row.Visible )
            {
              // Passes the object's current flags, so checkbox edits made after the row was added
              // are included in the insert.
              tableAdminPermission.AddAdminPermission(Installation.User, adminPermission.Folder, adminPermission.User,
                adminPermission.View, adminPermission.Create, adminPermission.Edit, 
                adminPermission.Delete, adminPermission.Owner);
            }
						else if (adminPermission.ChangedRecord && row.Visible) //  this is used for an existing object
						{
							tableAdminPermission.UpdateAdminPermission(Installation.User, adminPermission);
						}
          }
        }
      }
      catch (Exception ex)
      {
        // Returns false so the caller can tell the save failed; the loop stops at the failing row.
        frmException dlg = new frmException(ex);
        dlg.ShowDialog();
        return false;
      }
      return true;
    }

    // updates the IAdminPermission if the state of the permissions is changed
    private void OnPermissionChange(object sender, QuariTo.Editor.PermissonsChangeEventArgs e)
    {
      // Applies dependency rules between flags. Clearing View clears Create, Edit and Delete but
      // leaves Owner; setting Create, Edit or Delete sets View; setting Owner sets all four.
      // Example: on a row with only View, checking Owner makes all five true; then unchecking View
      // leaves only Owner true.
      try
      {
        // last selected permission
        if( gridItems.SelectedRows.Count > 0 ) 
        {
          // Only the first selected row is used; the grid allows a single selection.
          Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
          IAdminPermission permission = row.Tag as IAdminPermission;

          switch ( e.Permission )
          {
            case "VIEW":   
              permission.View = e.Value;              
              if( !permission.View ) 
              {
                permission.Create = false;
                permission.Edit = false;
                permission.Delete = false;
              }
              break;

            case "CREATE": 
              permission.Create = e.Value;              
              if ( permission.Create )
              {
                permission.View = true;
              }
              break;

            case "EDIT":   
              permission.Edit = e.Value;
              if ( permission.Edit ) 
              {
                permission.View = true;
              }
              break;

            case "DELETE":    
              permission.Delete = e.Value;              
              if ( permission.Delete ) 
              {
                permission.View = true;
              }
              break;

            case "OWNER":  
              permission.Owner = e.Value;              
              if ( permission.Owner )
              {
                permission.View = true;
                permission.Create = true;
                permission.Edit = true;
                permission.Delete = true;
              }
              break;
          }

          // Set on every toggle, even one that restores the old value; for rows still marked
          // NewRecord the add branch in SavePropertyData takes precedence.
          permission.ChangedRecord = true;
          row.Tag = permission;

          // Pushes the possibly cascaded values back into the checkboxes so they show the
          // dependency changes, and rewrites the row's text to match.
          resPermissionControl1.setPermissionValue("VIEW", permission.View, true);
          // Unlike LoadPropertyData, this text uses the flag alone, without the administrator
          // override.
          row.Cells["VIEW"].Value = permission.View ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");

          resPermissionControl1.setPermissionValue("CREATE", permission.Create, true);
          row.Cells["CREATE"].Value = permission.Create ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");

          resPermissionControl1.setPermissionValue("EDIT", permission.Edit, true);
          row.Cells["EDIT"].Value = permission.Edit ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
         
          resPermissionControl1.setPermissionValue("DELETE", permission.Delete, true);
          row.Cells["DELETE"].Value = permission.Delete ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");

          resPermissionControl1.setPermissionValue("OWNER", permission.Owner, true);
          row.Cells["OWNER"].Value = permission.Owner ? ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES") : ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_NO");
        }
      }
      catch (Exception ex)
      {
        frmException dlg = new frmException(ex);
        dlg.ShowDialog();
      }
    }
    
    private void btnAddUser_Click(object sender, System.EventArgs e)
    {
      try
      {
        using (frmSelectAdminUser dlg = new frmSelectAdminUser(true))
        {
          // The selection dialog gets a list built from the grid's current rows while a progress
          // form is shown.
          using (new ProgressForm(this.FindForm(), ResourceUtils.GetString("FRM_ADDUSER_READUSER_PROGRESS"), false))
          {
            List<object> allUsers = XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false);
            dlg.FillListAdminUser(Installation, allUsers );
          }        

          // Rows are added only when the dialog closes with OK.
          if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
          {
            // Add selected users to the grid
            using (ProgressForm progress = new ProgressForm(
              this.FindForm(),
              ResourceUtils.GetString("FRM_ADDUSER_ADDUSER_PROGRESS" ),
              dlg.SelectedUsers.Count,
              false))
            {
              // BeginInit and EndInit bracket the batch of row additions.
              gridItems.BeginInit();
              foreach (IAdminUser user in dlg.SelectedUsers)
              {
                // Each chosen user gets a fresh permission object; the row below shows Yes in all
                // five columns.
                IAdminPermission permission = new TableAdminPermission.AdminPermission(
                  Installation, Folder, user, -1, true,
                  true, true, true, true );
                // Makes SavePropertyData insert this entry if its row is still visible at save
                // time.
                permission.NewRecord = true;

                Xceed.Grid.DataRow row = gridItems.DataRows.AddNew();
                // Same image rule as LoadPropertyData: 1 for administrators, 0 otherwise.
                row.Cells["IMAGE"].Value = user.IsAdministrator ? 1 : 0;
                row.Cells["NAME"].Value = user.Name;
                row.Cells["VIEW"].Value = ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES");
                row.Cells["CREATE"].Value = ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES");
                row.Cells["EDIT"].Value = ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES");
                row.Cells["DELETE"].Value = ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES");
                row.Cells["OWNER"].Value = ResourceUtils.GetString ("ALLFORMS_STANDARDTEXTS_YES");
                row.Tag = permission;
                row.EndEdit();
                progress.StepStatus();                
                // Cancelling stops further additions; rows already added stay in the grid.
                if (progress.Cancel)
                  break;
              }
              gridItems.EndInit();
              // without the Width += 1, the drawing is not totally performed
              // it looks like the grid is not properly updated.
              gridItems.Width += 1;
            }
          }
        }
      }
      catch (Exception ex)
      {
        frmException dlg = new frmException(ex);
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// Hides the selected row instead of deleting it, so its Tag survives until SavePropertyData
    /// deletes it; ValidateData and the save branches skip hidden rows. The button is enabled only
    /// while the selection handler allows it.
    /// </summary>
    private void btnRemoveUser_Click(object sender, System.EventArgs e)
    {
			try
			{
        if( gridItems.SelectedRows.Count > 0 ) 
				{
          (gridItems.SelectedRows[0] as Xceed.Grid.GridElement).Visible = false;
          ((gridItems.SelectedRows[0] as Xceed.Grid.GridElement).Tag as IAdminPermission).DeleteRecord = true;
        }
			}
			catch (Exception ex)
			{
				frmException dlg = new frmException(ex);
				dlg.ShowDialog();
			}
    }

    /// <summary>
    /// Runs on every selection change and loads the selected row's permission into the checkbox
    /// control.
    /// </summary>
    private void listviewUsers_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      try
      {
        if( gridItems.SelectedRows.Count > 0 )
        {
          IAdminPermission permission = (gridItems.SelectedRows[0] as Xceed.Grid.GridElement).Tag as IAdminPermission;

          // Removal is allowed only for users whose Id is positive.
          btnRemoveUser.Enabled = permission.User.Id > 0;

          // Administrators show all five boxes checked with a false third argument, instead of the
          // stored flags.
          if( permission.User.IsAdministrator ) 
          {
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
            resPermissionControl1.setPermissionValue("VIEW", permission.View, true);
            resPermissionControl1.setPermissionValue("CREATE", permission.Create, true);
            resPermissionControl1.setPermissionValue("EDIT", permission.Edit, true);
            resPermissionControl1.setPermissionValue("DELETE", permission.Delete, true);
            resPermissionControl1.setPermissionValue("OWNER", permission.Owner, true);
          }
        }
        else
        {
          // With nothing selected, the checkboxes and the remove button are disabled, so neither
          // handler runs against a missing row.
          resPermissionControl1.setItemsEnable(false);
          btnRemoveUser.Enabled = false;
        }
      }
      catch (Exception ex)
      {
        // Errors from a malformed Tag or the control surface in the exception dialog instead of
        // escaping the event.
        frmException dlg = new frmException(ex);
        dlg.ShowDialog();
      }
    }
  }
}
