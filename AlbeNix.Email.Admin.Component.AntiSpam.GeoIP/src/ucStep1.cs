/*
 * Lets the user pick countries for a GeoIP entry by moving rows between an available grid and a
 * selected grid, then stores the picks as GeoIP elements. Init fills both grids from the country
 * table and reads the current picks from ItemDataList.AdditionalObjects["ITEMS"]. LoadPropertyData
 * can set that list from stored data; otherwise Init creates a new GeoIP object and an empty list.
 * ValidateData rebuilds "ITEMS" from the selected grid. SavePropertyData then writes the GeoIP
 * object and replaces its stored elements with that list, so ValidateData must run first for the
 * save to match what is on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucStep1 : ucBaseWizard
  {
    /// <summary>
    /// Created on the first key press in the available grid and reused after that, so type-ahead
    /// search state lasts across key presses.
    /// </summary>
    private XceedGridSearch gridAvailableSearch = null;
    private XceedGridSearch gridSelectedSearch = null;

    private IContainer components;
    private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private System.Windows.Forms.PictureBox picCaption;
    private Xceed.Editors.WinPanel winPanel1;
    private System.Windows.Forms.Panel panelAvail;
    private Xceed.Editors.WinPanel winPanel2;
    private Xceed.Grid.GridControl gridAvailable;
    private Xceed.Grid.Column colAvailName;
    private Xceed.Grid.Column colAvailImage;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column12;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
    private Xceed.Editors.WinPanel winPanel4;
    private System.Windows.Forms.Label lblAvail;
    private System.Windows.Forms.Panel panelButtons;
    private Xceed.Editors.WinButton btnDelOne;
    private System.Windows.Forms.Panel panelButtonsSep1;
    private Xceed.Editors.WinButton btnAddOne;
    private System.Windows.Forms.Panel panelButtonsTop;
    private System.Windows.Forms.Panel panelButtonsLeft;
    private System.Windows.Forms.Panel panelButtonsRight;
    private System.Windows.Forms.Panel panelSel;
    private Xceed.Editors.WinPanel winPanel3;
    private Xceed.Grid.GridControl gridSelected;
    private Xceed.Grid.Column colSelName;
    private Xceed.Grid.Column colSelImage;
    private Xceed.Grid.DataRow dataRowTemplate2;
    private Xceed.Grid.DataCell celldataRowTemplate2column1;
    private Xceed.Grid.DataCell celldataRowTemplate2column12;
    private Xceed.Grid.ColumnManagerRow columnManagerRow2;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
    private Xceed.Editors.WinPanel winPanel5;
    private System.Windows.Forms.Label lblSel;
    private System.Windows.Forms.ImageList imagelistItems;
    private System.Windows.Forms.Panel panel1;
    private Xceed.Grid.Column colAvailSName;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.Column colSelSName;
    private Xceed.Grid.DataCell celldataRowTemplate2column11;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;

    public ucStep1()
    {
      try
      {

        this.InitializeComponent();

        FontUtils.UpdateFont(this);
        // Restores the size saved by LoadControlSize's counterpart in Dispose, so the step reopens
        // at the size it was closed with.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        // zsprachen resources
        this.lblAvail.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_LBLAVAILABLE");
        // The image column draws the integer in each IMAGE cell as an index into imagelistItems.
        // Init stores 0 there, so every row shows the list's first image.
        this.colAvailImage.CellViewer = new XceedImageViewer(this.imagelistItems);
        this.colAvailName.Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_COLNAME");
        this.lblSel.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_LBLSELECTED");
        this.colSelImage.CellViewer = new XceedImageViewer(this.imagelistItems);
        this.colSelName.Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_COLNAME");
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
    }

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // Runs only on explicit disposal and before the components are released, so the size
          // saved is the control's final size.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
      this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
      this.panel1 = new System.Windows.Forms.Panel();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panelSel = new System.Windows.Forms.Panel();
      this.winPanel3 = new Xceed.Editors.WinPanel();
      this.gridSelected = new Xceed.Grid.GridControl();
      this.colSelName = new Xceed.Grid.Column();
      this.colSelImage = new Xceed.Grid.Column();
      this.colSelSName = new Xceed.Grid.Column();
      this.dataRowTemplate2 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate2column11 = new Xceed.Grid.DataCell();
      this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
      this.winPanel5 = new Xceed.Editors.WinPanel();
      this.lblSel = new System.Windows.Forms.Label();
      this.panelButtons = new System.Windows.Forms.Panel();
      this.btnDelOne = new Xceed.Editors.WinButton();
      this.panelButtonsSep1 = new System.Windows.Forms.Panel();
      this.btnAddOne = new Xceed.Editors.WinButton();
      this.panelButtonsTop = new System.Windows.Forms.Panel();
      this.panelButtonsLeft = new System.Windows.Forms.Panel();
      this.panelButtonsRight = new System.Windows.Forms.Panel();
      this.panelAvail = new System.Windows.Forms.Panel();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.gridAvailable = new Xceed.Grid.GridControl();
      this.colAvailName = new Xceed.Grid.Column();
      this.colAvailImage = new Xceed.Grid.Column();
      this.colAvailSName = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.winPanel4 = new Xceed.Editors.WinPanel();
      this.lblAvail = new System.Windows.Forms.Label();
      this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      this.winPanel1.SuspendLayout();
      this.panelSel.SuspendLayout();
      this.winPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
      this.winPanel5.SuspendLayout();
      this.panelButtons.SuspendLayout();
      this.panelAvail.SuspendLayout();
      this.winPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.winPanel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 324);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(598, 4);
      this.panel1.TabIndex = 14;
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
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(449, 286);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 20;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // winPanel1
      // 
      this.winPanel1.Controls.Add(this.panelSel);
      this.winPanel1.Controls.Add(this.panelButtons);
      this.winPanel1.Controls.Add(this.panelAvail);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(598, 324);
      this.winPanel1.TabIndex = 21;
      // 
      // panelSel
      // 
      this.panelSel.Controls.Add(this.winPanel3);
      this.panelSel.Controls.Add(this.winPanel5);
      this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelSel.Location = new System.Drawing.Point(335, 0);
      this.panelSel.Name = "panelSel";
      this.panelSel.Size = new System.Drawing.Size(263, 324);
      this.panelSel.TabIndex = 23;
      // 
      // winPanel3
      // 
      this.winPanel3.BorderStyle = (Xceed.Editors.EnhancedBorderStyle)3;
      this.winPanel3.Controls.Add(this.gridSelected);
      this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel3.Location = new System.Drawing.Point(0, 20);
      this.winPanel3.Name = "winPanel3";
      this.winPanel3.Size = new System.Drawing.Size(263, 304);
      this.winPanel3.TabIndex = 20;
      this.winPanel3.UIStyle = (Xceed.UI.UIStyle)2;
      // 
      // gridSelected
      // 
      this.gridSelected.AllowCellNavigation = false;
      this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridSelected.Columns.Add(this.colSelName);
      this.gridSelected.Columns.Add(this.colSelImage);
      this.gridSelected.Columns.Add(this.colSelSName);
      this.gridSelected.DataRowTemplate = this.dataRowTemplate2;
      this.gridSelected.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridSelected.FixedColumnSplitter.Visible = false;
      this.gridSelected.FixedHeaderRows.Add(this.columnManagerRow2);
      this.gridSelected.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridSelected.GridLineColor = System.Drawing.Color.Transparent;
      this.gridSelected.Location = new System.Drawing.Point(0, 0);
      this.gridSelected.Name = "gridSelected";
      this.gridSelected.ReadOnly = true;
      this.gridSelected.RowSelectorPane.Visible = false;
      this.gridSelected.ShowFocusRectangle = false;
      this.gridSelected.Size = new System.Drawing.Size(261, 302);
      this.gridSelected.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colSelName});
      this.gridSelected.TabIndex = 19;
      this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
      this.gridSelected.WordWrap = false;
      this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
      this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
      // 
      // colSelName
      // 
      this.colSelName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colSelName.VisibleIndex = 1;
      this.colSelName.Width = 200;
      this.colSelName.Initialize("NAME", typeof(string));
      // 
      // colSelImage
      // 
      this.colSelImage.CanBeSorted = false;
      this.colSelImage.SortDirection = Xceed.Grid.SortDirection.None;
      this.colSelImage.Title = "";
      this.colSelImage.VisibleIndex = 0;
      this.colSelImage.Width = 18;
      this.colSelImage.Initialize("IMAGE", typeof(int));
      // 
      // colSelSName
      // 
      this.colSelSName.SortDirection = Xceed.Grid.SortDirection.None;
      this.colSelSName.Visible = false;
      this.colSelSName.VisibleIndex = 2;
      this.colSelSName.Initialize("S_NAME", typeof(string));
      // 
      // dataRowTemplate2
      // 
      this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
      this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
      this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column11);
      this.dataRowTemplate2.Height = 17;
      this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
      this.celldataRowTemplate2column1.Initialize("NAME");
      this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
      this.celldataRowTemplate2column12.Initialize("IMAGE");
      this.celldataRowTemplate2column11.Initialize("S_NAME");
      // 
      // columnManagerRow2
      // 
      this.columnManagerRow2.AllowColumnReorder = false;
      this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
      this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
      this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
      this.columnManagerRow2.Height = 16;
      this.cellcolumnManagerRow2column1.Initialize("NAME");
      this.cellcolumnManagerRow2column12.Initialize("IMAGE");
      this.cellcolumnManagerRow2column11.Initialize("S_NAME");
      // 
      // winPanel5
      // 
      this.winPanel5.Controls.Add(this.lblSel);
      this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel5.Location = new System.Drawing.Point(0, 0);
      this.winPanel5.Name = "winPanel5";
      this.winPanel5.Size = new System.Drawing.Size(263, 20);
      this.winPanel5.TabIndex = 28;
      this.winPanel5.UIStyle = (Xceed.UI.UIStyle)2;
      // 
      // lblSel
      // 
      this.lblSel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblSel.Location = new System.Drawing.Point(0, 0);
      this.lblSel.Name = "lblSel";
      this.lblSel.Size = new System.Drawing.Size(263, 20);
      this.lblSel.TabIndex = 11;
      this.lblSel.Text = "sel items:";
      this.lblSel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.btnDelOne);
      this.panelButtons.Controls.Add(this.panelButtonsSep1);
      this.panelButtons.Controls.Add(this.btnAddOne);
      this.panelButtons.Controls.Add(this.panelButtonsTop);
      this.panelButtons.Controls.Add(this.panelButtonsLeft);
      this.panelButtons.Controls.Add(this.panelButtonsRight);
      this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelButtons.Location = new System.Drawing.Point(267, 0);
      this.panelButtons.Name = "panelButtons";
      this.panelButtons.Size = new System.Drawing.Size(68, 324);
      this.panelButtons.TabIndex = 22;
      this.panelButtons.SizeChanged += new System.EventHandler(this.panelButtons_SizeChanged);
      // 
      // btnDelOne
      // 
      this.btnDelOne.Dock = System.Windows.Forms.DockStyle.Top;
      this.btnDelOne.Image = ((System.Drawing.Image)(resources.GetObject("btnDelOne.Image")));
      this.btnDelOne.Location = new System.Drawing.Point(4, 102);
      this.btnDelOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
      this.btnDelOne.Name = "btnDelOne";
      this.btnDelOne.Size = new System.Drawing.Size(60, 30);
      this.btnDelOne.TabIndex = 19;
      this.btnDelOne.UIStyle = (Xceed.UI.UIStyle)2;
      this.btnDelOne.Click += new System.EventHandler(this.btnDelOne_Click);
      // 
      // panelButtonsSep1
      // 
      this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsSep1.Location = new System.Drawing.Point(4, 98);
      this.panelButtonsSep1.Name = "panelButtonsSep1";
      this.panelButtonsSep1.Size = new System.Drawing.Size(60, 4);
      this.panelButtonsSep1.TabIndex = 4;
      // 
      // btnAddOne
      // 
      this.btnAddOne.Dock = System.Windows.Forms.DockStyle.Top;
      this.btnAddOne.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOne.Image")));
      this.btnAddOne.Location = new System.Drawing.Point(4, 68);
      this.btnAddOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
      this.btnAddOne.Name = "btnAddOne";
      this.btnAddOne.Size = new System.Drawing.Size(60, 30);
      this.btnAddOne.TabIndex = 18;
      this.btnAddOne.UIStyle = (Xceed.UI.UIStyle)2;
      this.btnAddOne.Click += new System.EventHandler(this.btnAddOne_Click);
      // 
      // panelButtonsTop
      // 
      this.panelButtonsTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelButtonsTop.Location = new System.Drawing.Point(4, 0);
      this.panelButtonsTop.Name = "panelButtonsTop";
      this.panelButtonsTop.Size = new System.Drawing.Size(60, 68);
      this.panelButtonsTop.TabIndex = 0;
      // 
      // panelButtonsLeft
      // 
      this.panelButtonsLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelButtonsLeft.Location = new System.Drawing.Point(0, 0);
      this.panelButtonsLeft.Name = "panelButtonsLeft";
      this.panelButtonsLeft.Size = new System.Drawing.Size(4, 324);
      this.panelButtonsLeft.TabIndex = 2;
      // 
      // panelButtonsRight
      // 
      this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
      this.panelButtonsRight.Name = "panelButtonsRight";
      this.panelButtonsRight.Size = new System.Drawing.Size(4, 324);
      this.panelButtonsRight.TabIndex = 3;
      // 
      // panelAvail
      // 
      this.panelAvail.Controls.Add(this.winPanel2);
      this.panelAvail.Controls.Add(this.winPanel4);
      this.panelAvail.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelAvail.Location = new System.Drawing.Point(0, 0);
      this.panelAvail.Name = "panelAvail";
      this.panelAvail.Size = new System.Drawing.Size(267, 324);
      this.panelAvail.TabIndex = 19;
      // 
      // winPanel2
      // 
      this.winPanel2.BorderStyle = (Xceed.Editors.EnhancedBorderStyle)3;
      this.winPanel2.Controls.Add(this.gridAvailable);
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel2.Location = new System.Drawing.Point(0, 20);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(267, 304);
      this.winPanel2.TabIndex = 20;
      this.winPanel2.UIStyle = (Xceed.UI.UIStyle)2;
      // 
      // gridAvailable
      // 
      this.gridAvailable.AllowCellNavigation = false;
      this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridAvailable.Columns.Add(this.colAvailName);
      this.gridAvailable.Columns.Add(this.colAvailImage);
      this.gridAvailable.Columns.Add(this.colAvailSName);
      this.gridAvailable.DataRowTemplate = this.dataRowTemplate1;
      this.gridAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridAvailable.FixedColumnSplitter.Visible = false;
      this.gridAvailable.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridAvailable.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridAvailable.GridLineColor = System.Drawing.Color.Transparent;
      this.gridAvailable.Location = new System.Drawing.Point(0, 0);
      this.gridAvailable.Name = "gridAvailable";
      this.gridAvailable.ReadOnly = true;
      this.gridAvailable.RowSelectorPane.Visible = false;
      this.gridAvailable.ShowFocusRectangle = false;
      this.gridAvailable.Size = new System.Drawing.Size(265, 302);
      this.gridAvailable.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colAvailName});
      this.gridAvailable.TabIndex = 19;
      this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
      this.gridAvailable.WordWrap = false;
      this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
      this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
      // 
      // colAvailName
      // 
      this.colAvailName.SortDirection = Xceed.Grid.SortDirection.Ascending;
      this.colAvailName.VisibleIndex = 1;
      this.colAvailName.Width = 200;
      this.colAvailName.Initialize("NAME", typeof(string));
      // 
      // colAvailImage
      // 
      this.colAvailImage.CanBeSorted = false;
      this.colAvailImage.SortDirection = Xceed.Grid.SortDirection.None;
      this.colAvailImage.Title = "";
      this.colAvailImage.VisibleIndex = 0;
      this.colAvailImage.Width = 18;
      this.colAvailImage.Initialize("IMAGE", typeof(int));
      // 
      // colAvailSName
      // 
      this.colAvailSName.SortDirection = Xceed.Grid.SortDirection.None;
      this.colAvailSName.Visible = false;
      this.colAvailSName.VisibleIndex = 2;
      this.colAvailSName.Initialize("S_NAME", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Height = 17;
      this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
      this.celldataRowTemplate1column1.Initialize("NAME");
      this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
      this.celldataRowTemplate1column12.Initialize("IMAGE");
      this.celldataRowTemplate1column11.Initialize("S_NAME");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Height = 16;
      this.cellcolumnManagerRow1column1.Initialize("NAME");
      this.cellcolumnManagerRow1column12.Initialize("IMAGE");
      this.cellcolumnManagerRow1column11.Initialize("S_NAME");
      // 
      // winPanel4
      // 
      this.winPanel4.Controls.Add(this.lblAvail);
      this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel4.Location = new System.Drawing.Point(0, 0);
      this.winPanel4.Name = "winPanel4";
      this.winPanel4.Size = new System.Drawing.Size(267, 20);
      this.winPanel4.TabIndex = 22;
      this.winPanel4.UIStyle = (Xceed.UI.UIStyle)2;
      // 
      // lblAvail
      // 
      this.lblAvail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblAvail.Location = new System.Drawing.Point(0, 0);
      this.lblAvail.Name = "lblAvail";
      this.lblAvail.Size = new System.Drawing.Size(267, 20);
      this.lblAvail.TabIndex = 11;
      this.lblAvail.Text = "avail items:";
      this.lblAvail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // imagelistItems
      // 
      this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
      this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
      this.imagelistItems.Images.SetKeyName(0, "Folder 1 Web.bmp");
      // 
      // ucStep1
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep1";
      this.Size = new System.Drawing.Size(598, 328);
      this.SizeChanged += new System.EventHandler(this.ucStep1_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.winPanel1.ResumeLayout(false);
      this.panelSel.ResumeLayout(false);
      this.winPanel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
      this.winPanel5.ResumeLayout(false);
      this.panelButtons.ResumeLayout(false);
      this.panelAvail.ResumeLayout(false);
      this.winPanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.winPanel4.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Reports the wizard header and step position. This is step 1 of 3, so Back is disabled and
    /// Next is enabled.
    /// </summary>
    public override void Init(out string Title
                            , out string TitleDesc
                            , out string InformationText
                            , out Image WizardImage
                            , out Image PropertiesImage
                            , out int StepIndex
                            , out int StepCount
                            , out bool EnableBack
                            , out bool EnableNext)
    {

      StepIndex = 1;
      StepCount = 3;
      Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_TITLEDESC");
      PropertiesImage = this.picCaption.Image;
      InformationText = "";
      WizardImage = this.picCaption.Image;
      EnableBack = false;
      EnableNext = true;
      this.MinSize = new Size(400, 300);

      try
      {

        // design-time creation?
        if (this.ItemDataList.Object == null)
        {
          // No GeoIP object is present yet, so a new one is built: ids -1, blacklist type, email
          // scope, a new Guid, and the current user stamped as creator and modifier at the current
          // time. An empty "ITEMS" list follows, so the cast on the next line always finds a list.
          this.ItemDataList.Object = new TableGeoIp.GeoIp(this.Installation
                                                         , this.Folder
                                                         , -1
                                                         , -1
                                                         , GeoIpTypeEnum.Blacklist
                                                         , GeoIpScopeEnum.EMAIL
                                                         , ""
                                                         , ""
                                                         , true
                                                         , true
                                                         , null
                                                         , System.Guid.NewGuid()
                                                         , true
                                                         , new UserModification(this.Installation.User, System.DateTime.Now)
                                                         , new UserModification(this.Installation.User, System.DateTime.Now));
          this.ItemDataList.AdditionalObjects["ITEMS"] = new List<IGeoIpElem>();
        }

        // The current picks for this entry. They come from LoadPropertyData, from a previous
        // ValidateData, or from the empty list created above.
        List<IGeoIpElem> lstInstalled = (List<IGeoIpElem>)this.ItemDataList.AdditionalObjects["ITEMS"];
        // Called without an argument, so the result is not limited to this entry. Init uses it
        // only to hide countries it already contains.
        List<IGeoIpElem> lstAvail = new TableGeoIpElem(this.Installation
                                                      , this.Installation.AlbeNixComputer.Pipes.Configuration).GeoIpElems();

        using (TableCountry tc = new TableCountry(this.Installation
                                             , this.Installation.AlbeNixComputer.Pipes.Configuration))
        {
          foreach (ICountry country in tc.Countries)
          {
            TableGeoIpElem.FindGeoIpCountryLookup lkup = new TableGeoIpElem.FindGeoIpCountryLookup(country);
            // Rows are placed as follows. A country found in this entry's "ITEMS" goes to the
            // selected grid. One not in "ITEMS" and not in lstAvail goes to the available grid.
            // One found only in lstAvail appears in neither grid. For example, with X in "ITEMS",
            // Y only in lstAvail and Z in neither, X is selected, Z is available and Y is hidden.
            bool bIns = lstInstalled.Find(lkup.FindGeoIpLookupPredicate) != null;
            if (bIns || lstAvail.Find(lkup.FindGeoIpLookupPredicate) == null)
            {
              // AddNew opens the row for editing; EndEdit below commits it. The Tag keeps the
              // ICountry object, which is carried across grids and later read back by
              // ValidateData.
              Xceed.Grid.DataRow newrow = bIns ? this.gridSelected.DataRows.AddNew() : this.gridAvailable.DataRows.AddNew();
              newrow.Cells["IMAGE"].Value = 0;
              newrow.Cells["NAME"].Value = country.Name;
              newrow.Cells["S_NAME"].Value = country.Code;
              newrow.Tag = country;

              newrow.EndEdit();
            }
          }
        }

        // Both grids start scrolled to the top with nothing selected, so Add and Remove act only
        // on rows the user picks.
        this.gridAvailable.Scroll(Xceed.Grid.ScrollDirection.VerticalTop);
        this.gridAvailable.SelectedRows.Clear();

        this.gridSelected.Scroll(Xceed.Grid.ScrollDirection.VerticalTop);
        this.gridSelected.SelectedRows.Clear();
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
    }

    /// <summary>
    /// validates the data and returns a boolean value to indicate if it is ok or not
    /// </summary>
    /// <returns>true if ok - false otherwise</returns>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        List<IGeoIpElem> lstGeoIpElems = new List<IGeoIpElem>();
        // Walks every row of the selected grid. Each value yielded is treated as an ICountry and
        // wrapped in a new country element with id -1, tied to the current GeoIP object and given
        // a fresh Guid.
        foreach (ICountry country in XceedUtils.GetAllRowsColumn(this.gridSelected.DataRows, null, false))
        {
          lstGeoIpElems.Add(new TableGeoIpElem.GeoIpElem(-1
                                                                    , (IGeoIp)this.ItemDataList.Object
                                                                    , GeoIpElemTypeEnum.COUNTRY
                                                                    , country
                                                                    , null
                                                                    , System.Guid.NewGuid()));
        }
        // "ITEMS" is replaced before the empty-grid check. A failed validation therefore still
        // leaves "ITEMS" matching the grid, which is an empty list in that case.
        this.ItemDataList.AdditionalObjects["ITEMS"] = lstGeoIpElems;

        // At least one selected country is required. With none, the result is false, and an error
        // box appears only when ShowMessages is true.
        if (this.gridSelected.DataRows.Count == 0)
        {
          if (ShowMessages)
          {
            MessageBox.Show(this
                          , ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_STEP1_VALIDATION_NOOPTIONSPECIFIED")
                          , ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error);
          }
          return false;
        }
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// returns the next step from wizard sequence
    /// </summary>
    /// <returns>ucBaseWizard object or null, if no further step available</returns>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        // Returns a fresh ucStep2 on each call. Null is returned only if that construction throws.
        return new ucStep2();
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
      return null;
    }

    /// <summary>
    /// shows the wizard-stylesheet-data in the wizard (data that already exists)
    /// </summary>
    /// <param name="Item"></param>
    public override bool LoadPropertyData(Object Item)
    {
      try
      {
        using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          // Stores the edited item together with its stored elements, taken from GeoIpElems for
          // this item only. Init then uses these elements to fill the selected grid. Created and
          // LastModified are copied onto ItemDataList.
          this.ItemDataList.Object = (IGeoIp)Item;
          this.ItemDataList.AdditionalObjects["ITEMS"] = new TableGeoIpElem(this.Installation
                                                           , this.Installation.AlbeNixComputer.Pipes.Configuration).GeoIpElems((Item as IGeoIp));
          this.ItemDataList.Created = (Item as IGeoIp).Created;
          this.ItemDataList.LastModified = (Item as IGeoIp).LastModified;
        }
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// saves the data the user entered to the object/database
    /// </summary>
    /// <returns>bool: saving successful or not</returns>
    public override bool SavePropertyData()
    {
      try
      {
        using (ProgressForm pf = new ProgressForm(this.FindForm()
                                                , ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING")
                                                , false))
        {
          using (TableGeoIp tab = new TableGeoIp(this.Installation
                                               , this.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            IGeoIp virusProfile = (IGeoIp)this.ItemDataList.Object;

            // save the proifle itself
            tab.UpdateGeoIp(this.Installation.User
                            , (IGeoIp)this.ItemDataList.Object);

            using (TableGeoIpElem tabElems = new TableGeoIpElem(this.Installation
                                                           , this.Installation.AlbeNixComputer.Pipes.Configuration))
            {
              tabElems.DeleteAllGeoIpElems((IGeoIp)this.ItemDataList.Object);

              // save all of the elements
              foreach (IGeoIpElem elem in (List<IGeoIpElem>)this.ItemDataList.AdditionalObjects["ITEMS"])
              {
                // Only the type, country, action and update Guid of each element are passed. The
                // -1 id set in ValidateData is not used here.
                tabElems.AddGeoIpElem(this.Installation.User
                                      , (IGeoIp)this.ItemDataList.Object
                                      , elem.Type
                                      , elem.Country
                                      , elem.GenericAction
                                      , elem.DynamicUpdateGuid);
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        frmException excForm = new frmException(exc);
        excForm.ShowDialog();
        // Unlike the other methods, a failure here returns false after the error dialog, so the
        // caller can tell the save did not complete.
        return false;
      }
      return true;
    }

    private void panelButtons_SizeChanged(object sender, System.EventArgs e)
    {
      // Centres the Add/Remove buttons vertically. Two 30-pixel buttons plus the 4-pixel separator
      // are 64 high, and 42 is subtracted from half the panel height. At a height of 324 the top
      // spacer is 162 - 42 = 120.
      panelButtonsTop.Height = panelButtons.Height / 2 - 42;
    }

    private void ucStep1_Resize(object sender, System.EventArgs e)
    {
      // Splits the width evenly around the button column. At a width of 598 with 68-pixel buttons,
      // the available panel gets 299 - 34 = 265. The selected panel fills the remaining 598 - 265
      // - 68 = 265.
      panelAvail.Width = this.Width / 2 - panelButtons.Width / 2;
    }

    private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      // Add is enabled only while at least one available row is selected.
      btnAddOne.Enabled = (this.gridAvailable.SelectedRows.Count > 0);
    }

    private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      // Remove is enabled only while at least one selected row is selected.
      btnDelOne.Enabled = (this.gridSelected.SelectedRows.Count > 0);
    }

    /// <summary>
    /// Also wired to double-clicks on the available grid's NAME and IMAGE cells, so double-clicking
    /// a row moves the current selection.
    /// </summary>
    private void btnAddOne_Click(object sender, System.EventArgs e)
    {

      try
      {
        // BeginInit/EndInit on both grids bracket the batch of row moves.
        this.gridAvailable.BeginInit();
        this.gridSelected.BeginInit();

        // Always takes SelectedRows[0] and removes that source row at the end of each pass. The
        // loop relies on each removal shrinking SelectedRows until it is empty.
        while (this.gridAvailable.SelectedRows.Count > 0)
        {
          Xceed.Grid.DataRow source = (Xceed.Grid.DataRow)this.gridAvailable.SelectedRows[0];
          Xceed.Grid.DataRow target = this.gridSelected.DataRows.AddNew();
          foreach (Xceed.Grid.Column col in this.gridAvailable.Columns)
          {
            // Copies NAME, IMAGE and S_NAME by field name. Both grids declare the same three
            // fields, so the lookup succeeds in either direction.
            target.Cells[col.FieldName].Value = source.Cells[col.FieldName].Value;
          }
          // The Tag carries the ICountry object across grids, and ValidateData needs it to build
          // elements.
          target.Tag = source.Tag;
          target.EndEdit();
          this.gridAvailable.DataRows.Remove(source);
        }

        this.gridAvailable.EndInit();
        this.gridSelected.EndInit();
      }
      catch (Exception exc)
      {
        frmException frme = new frmException(exc);
        frme.ShowDialog();
      }
    }

    /// <summary>
    /// The reverse of btnAddOne_Click, also bound to double-clicks on the selected grid's cells. It
    /// moves every selected row back to the available grid.
    /// </summary>
    private void btnDelOne_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.gridAvailable.BeginInit();
        this.gridSelected.BeginInit();

        while (this.gridSelected.SelectedRows.Count > 0)
        {
          Xceed.Grid.DataRow source = (Xceed.Grid.DataRow)this.gridSelected.SelectedRows[0];
          Xceed.Grid.DataRow target = this.gridAvailable.DataRows.AddNew();
          // The available grid's columns are used for the field names. Because the field names are
          // identical, they fit rows of the selected grid too.
          foreach (Xceed.Grid.Column col in this.gridAvailable.Columns)
          {
            target.Cells[col.FieldName].Value = source.Cells[col.FieldName].Value;
          }
          target.Tag = source.Tag;
          target.EndEdit();
          this.gridSelected.DataRows.Remove(source);
        }

        this.gridAvailable.EndInit();
        this.gridSelected.EndInit();
      }
      catch (Exception exc)
      {
        frmException frme = new frmException(exc);
        frme.ShowDialog();
      }
    }

    private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      try
      {
        // The search helper is created lazily, bound to this grid's NAME column, then fed each
        // typed character.
        if (this.gridAvailableSearch == null)
        {
          this.gridAvailableSearch = new XceedGridSearch(this.gridAvailable
                                                        , "NAME");
        }
        // Any exception from the search is ignored, so a key press never opens the error dialog.
        this.gridAvailableSearch.DoSearch(e.KeyChar);
      }
      catch
      {
      }
    }

    private void gridSelected_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      try
      {
        if (this.gridSelectedSearch == null)
        {
          // Same type-ahead search as the available grid, with separate state for the selected
          // grid.
          this.gridSelectedSearch = new XceedGridSearch(this.gridSelected
                                                       , "NAME");
        }
        this.gridSelectedSearch.DoSearch(e.KeyChar);
      }
      catch
      {
      }
    }
  }
}
