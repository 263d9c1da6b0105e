/*
 * A rule-condition editor that lets the user move countries between an available grid and a
 * selected grid. SetData stores the component, turns a pipe-separated list of country codes into
 * country objects through TableCountry, and fills the selected grid first. It then fills the
 * available grid with every table country that is not in that list. The add and remove buttons,
 * and double-clicks on data cells, move highlighted rows from one grid to the other, and each row
 * carries its country object in Tag. GetData reads the selected grid back into a code string and a
 * name list, and ValidateSelection rejects an empty selection.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Editors;
using Xceed.UI;
using Xceed.Grid.Viewers;
using Xceed.Grid.Editors;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class ucCondMsgCountry : ucBaseRuleDialog
    {
        private System.Windows.Forms.PictureBox picCategory;
        private System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.IContainer components;
        private ICondition _condition;
        private System.Windows.Forms.Panel panelAvail;

        private ColumnManagerRow columnManagerRow1;
        private DataRow dataRowTemplate1;
        private Column colAvailName;
        private ColumnManagerCell cellcolumnManagerRow1column1;
        private DataCell celldataRowTemplate1column1;
        private Column column2;
        private GridControl gridAvailable;

        private ColumnManagerRow columnManagerRow2;
        private DataRow dataRowTemplate2;
        private Column colSelName;
        private ColumnManagerCell cellcolumnManagerRow2column1;
        private DataCell celldataRowTemplate2column1;
        private System.Windows.Forms.Panel panelSel;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelButtonsTop;
        private System.Windows.Forms.Panel panelButtonsLeft;
        private System.Windows.Forms.Panel panelButtonsRight;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private GridControl gridSelected;
        private ColumnManagerCell cellcolumnManagerRow1column12;
        private DataCell celldataRowTemplate1column12;
        private Column colSelImage;
        private ColumnManagerCell cellcolumnManagerRow2column12;
        private DataCell celldataRowTemplate2column12;
        private Column colAvailImage;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private WinPanel winPanel1;
        private TextEditor textEditor1;
        private TextEditor textEditor2;
        private NumericViewer numericViewer1;
        private NumericEditor numericEditor1;
        private WinPanel winPanel2;
        private TextEditor textEditor3;
        private TextEditor textEditor4;
        private NumericViewer numericViewer2;
        private NumericEditor numericEditor2;
        private System.Windows.Forms.ImageList imagelistItems;
        private WinButton btnAddOne;
        private WinButton btnDelOne;
        private WinPanel winPanel4;
        private System.Windows.Forms.Label lblAvail;
        private WinPanel winPanel5;
        private System.Windows.Forms.Label lblSel;
        /// <summary>
        /// Set only by SetData, and it supplies the installation that every TableCountry is opened
        /// with, so SetData must run before any country lookup or grid fill.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Created on the first key press in each grid and then kept, so later key presses go to
        /// the same search instance.
        /// </summary>
        private XceedGridSearch gridAvailableSearch;
        private XceedGridSearch gridSelectedSearch;

        /// <summary>
        /// Builds the controls, applies the shared font and restores a saved size, then sets
        /// localized captions. Any exception is shown in a frmException dialog instead of being
        /// thrown, so construction can finish with only part of the setup done.
        /// </summary>
        public ucCondMsgCountry(ICondition condition)
        {
            try
            {

                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Paired with SaveControlSize in Dispose, so a size the user chose is restored the
                // next time the control opens.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);


                _condition = condition;

                lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGCOUNTRY_LBLAVAILABLE");
                // The IMAGE column holds an int index, and this viewer draws that index from
                // imagelistItems instead of showing the number.
                colAvailImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGCOUNTRY_COLNAME");

                lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGCOUNTRY_LBLSELECTED");
                colSelImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGCOUNTRY_COLNAME");
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The size is saved while the control still exists, before components and the
                    // base class are disposed.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        public override Image CaptionImage
        {
            get { return picCaption.Image; }
        }
        public override Image CategoryImage
        {
            get { return picCategory.Image; }
        }
        public override System.Drawing.Size MinimumSize
        {
            // A fixed floor that the host is given, separate from the designer size of 620 by 340.
            get { return new System.Drawing.Size(600, 400); }
        }
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            _component = component;
            // Data is parsed twice, once for each grid, and each parse opens its own TableCountry.
            // The selected grid is filled first, and the available grid then leaves out those same
            // countries. For example, "A|B" with both codes known gives two selected rows, and
            // every other table country goes to the available grid.
            FillSelectedItemList(this.GetSelectedCountries(Data));
            FillItemList(this.GetSelectedCountries(Data));
        }
        public override void GetData(out string Data, out string Description)
        {
            // Rows are read in grid order. For two rows whose codes are X and Y and whose names
            // are Xland and Yland, Data becomes "X|Y" and Description becomes "Xland,Yland". An
            // empty grid leaves both strings empty. The cast assumes every row's Tag is an
            // ICountry, and the fill and move methods here always set it that way.
            Data = "";
            Description = "";

            foreach (DataRow row in this.gridSelected.DataRows)
            {
                if (Data.Length > 0) Data += "|";
                Data += (row.Tag as ICountry).Code.ToString();

                if (Description.Length > 0) Description += ",";
                Description += row.Cells["NAME"].Value.ToString();
            }
        }
        public override bool ValidateSelection(bool ShowMessage)
        {
            // An empty selection is invalid. The message is shown only when the caller asks for
            // it, so a silent check is also possible.
            if (this.gridSelected.DataRows.Count == 0)
            {
                if (ShowMessage)
                {
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGCOUNTRY_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            return true;
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondMsgCountry));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelAvail = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridAvailable = new Xceed.Grid.GridControl();
            this.colAvailName = new Xceed.Grid.Column();
            this.colAvailImage = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.lblAvail = new System.Windows.Forms.Label();
            this.column2 = new Xceed.Grid.Column();
            this.gridSelected = new Xceed.Grid.GridControl();
            this.colSelName = new Xceed.Grid.Column();
            this.colSelImage = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
            this.panelSel = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.winPanel5 = new Xceed.Editors.WinPanel();
            this.lblSel = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnDelOne = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnAddOne = new Xceed.Editors.WinButton();
            this.panelButtonsTop = new System.Windows.Forms.Panel();
            this.panelButtonsLeft = new System.Windows.Forms.Panel();
            this.panelButtonsRight = new System.Windows.Forms.Panel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.panelAvail.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.winPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.panelSel.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.winPanel5.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // picCategory
            // 
            this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
            this.picCategory.Location = new System.Drawing.Point(12, 236);
            this.picCategory.Name = "picCategory";
            this.picCategory.Size = new System.Drawing.Size(20, 24);
            this.picCategory.TabIndex = 17;
            this.picCategory.TabStop = false;
            this.picCategory.Visible = false;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(12, 268);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(20, 20);
            this.picCaption.TabIndex = 13;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // panelAvail
            // 
            this.panelAvail.Controls.Add(this.winPanel1);
            this.panelAvail.Controls.Add(this.winPanel4);
            this.panelAvail.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAvail.Location = new System.Drawing.Point(0, 0);
            this.panelAvail.Name = "panelAvail";
            this.panelAvail.Size = new System.Drawing.Size(264, 340);
            this.panelAvail.TabIndex = 18;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.InsetBevel;
            this.winPanel1.Controls.Add(this.gridAvailable);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 20);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(264, 320);
            this.winPanel1.TabIndex = 20;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // gridAvailable
            // 
            this.gridAvailable.AllowCellNavigation = false;
            this.gridAvailable.WordWrap = false;
            this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
            this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAvailable.Columns.Add(this.colAvailName);
            this.gridAvailable.Columns.Add(this.colAvailImage);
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
            this.gridAvailable.Size = new System.Drawing.Size(262, 318);
            this.gridAvailable.TabIndex = 19;
            this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
            this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
            // 
            // colAvailName
            // 
            this.colAvailName.VisibleIndex = 1;
            this.colAvailName.Width = 200;
            this.colAvailName.Initialize("NAME", typeof(string));
            // 
            // colAvailImage
            // 
            this.colAvailImage.CanBeSorted = false;
            this.colAvailImage.Title = "";
            this.colAvailImage.VisibleIndex = 0;
            this.colAvailImage.Width = 18;
            this.colAvailImage.Initialize("IMAGE", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column1.Initialize("NAME");
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column12.Initialize("IMAGE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("NAME");
            this.cellcolumnManagerRow1column12.Initialize("IMAGE");
            // 
            // winPanel4
            // 
            this.winPanel4.Controls.Add(this.lblAvail);
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 0);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(264, 20);
            this.winPanel4.TabIndex = 22;
            this.winPanel4.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // lblAvail
            // 
            this.lblAvail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAvail.Location = new System.Drawing.Point(0, 0);
            this.lblAvail.Name = "lblAvail";
            this.lblAvail.Size = new System.Drawing.Size(264, 20);
            this.lblAvail.TabIndex = 11;
            this.lblAvail.Text = "avail items:";
            this.lblAvail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // column2
            // 
            this.column2.VisibleIndex = 2147483647;
            this.column2.Initialize("column2", typeof(string));
            // 
            // gridSelected
            // 
            this.gridSelected.AllowCellNavigation = false;
            this.gridSelected.WordWrap = false;
            this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
            this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSelected.Columns.Add(this.colSelName);
            this.gridSelected.Columns.Add(this.colSelImage);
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
            this.gridSelected.Size = new System.Drawing.Size(286, 318);
            this.gridSelected.TabIndex = 19;
            this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
            this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
            // 
            // colSelName
            // 
            this.colSelName.VisibleIndex = 1;
            this.colSelName.Width = 200;
            this.colSelName.Initialize("NAME", typeof(string));
            // 
            // colSelImage
            // 
            this.colSelImage.CanBeSorted = false;
            this.colSelImage.Title = "";
            this.colSelImage.VisibleIndex = 0;
            this.colSelImage.Width = 18;
            this.colSelImage.Initialize("IMAGE", typeof(int));
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
            this.dataRowTemplate2.Height = 17;
            this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column1.Initialize("NAME");
            this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column12.Initialize("IMAGE");
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.AllowColumnReorder = false;
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
            this.columnManagerRow2.Height = 16;
            this.cellcolumnManagerRow2column1.Initialize("NAME");
            this.cellcolumnManagerRow2column12.Initialize("IMAGE");
            // 
            // panelSel
            // 
            this.panelSel.Controls.Add(this.winPanel2);
            this.panelSel.Controls.Add(this.winPanel5);
            this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSel.Location = new System.Drawing.Point(332, 0);
            this.panelSel.Name = "panelSel";
            this.panelSel.Size = new System.Drawing.Size(288, 340);
            this.panelSel.TabIndex = 20;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.InsetBevel;
            this.winPanel2.Controls.Add(this.gridSelected);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(0, 20);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(288, 320);
            this.winPanel2.TabIndex = 20;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // winPanel5
            // 
            this.winPanel5.Controls.Add(this.lblSel);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel5.Location = new System.Drawing.Point(0, 0);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(288, 20);
            this.winPanel5.TabIndex = 28;
            this.winPanel5.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // lblSel
            // 
            this.lblSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSel.Location = new System.Drawing.Point(0, 0);
            this.lblSel.Name = "lblSel";
            this.lblSel.Size = new System.Drawing.Size(288, 20);
            this.lblSel.TabIndex = 11;
            this.lblSel.Text = "sel items:";
            this.lblSel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(200, 100);
            this.panel7.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(200, 100);
            this.panel8.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDelOne);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnAddOne);
            this.panelButtons.Controls.Add(this.panelButtonsTop);
            this.panelButtons.Controls.Add(this.panelButtonsLeft);
            this.panelButtons.Controls.Add(this.panelButtonsRight);
            this.panelButtons.Controls.Add(this.picCategory);
            this.panelButtons.Controls.Add(this.picCaption);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtons.Location = new System.Drawing.Point(264, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(68, 340);
            this.panelButtons.TabIndex = 21;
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
            this.btnDelOne.UIStyle = Xceed.UI.UIStyle.Standard;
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
            this.btnAddOne.UIStyle = Xceed.UI.UIStyle.Standard;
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
            this.panelButtonsLeft.Size = new System.Drawing.Size(4, 340);
            this.panelButtonsLeft.TabIndex = 2;
            // 
            // panelButtonsRight
            // 
            this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
            this.panelButtonsRight.Name = "panelButtonsRight";
            this.panelButtonsRight.Size = new System.Drawing.Size(4, 340);
            this.panelButtonsRight.TabIndex = 3;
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
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // ucCondMsgCountry
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelSel);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelAvail);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCondMsgCountry";
            this.Size = new System.Drawing.Size(620, 340);
            this.Resize += new System.EventHandler(this.ucCondMsgLanguage_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.panelAvail.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.winPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.panelSel.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.winPanel5.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Private
        /// <summary>
        /// Rebuilds the available grid from the full country table and skips any country that the
        /// FindCountry predicate matches in the selected list.
        /// </summary>
        private void FillItemList(List<ICountry> selectedCountries)
        {
            try
            {
                this.gridAvailable.DataRows.Clear();
                this.gridAvailable.ResetBackColor();
                this.gridAvailable.Enabled = true;

                using (TableCountry tblCountry = new TableCountry(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    this.gridAvailable.BeginInit();
                    foreach (ICountry country in tblCountry.Countries)
                    {
                        TableCountry.FindCountry find = new TableCountry.FindCountry(country);
                        if (selectedCountries.Find(find.FindCountryPredicate) == null)
                        {
                            DataRow dataRow = this.gridAvailable.DataRows.AddNew();
                            // Index 0 selects the first image in imagelistItems for every country
                            // row.
                            dataRow.Cells["IMAGE"].Value = 0;
                            dataRow.Cells["NAME"].Value = country.Name;
                            // Tag holds the country object itself, which is how GetData later gets
                            // at its Code.
                            dataRow.Tag = country;
                            dataRow.EndEdit();
                        }
                    }
                }

                this.gridAvailable.EndInit();
                this.gridAvailable.Width += 1;
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        private void FillSelectedItemList(List<ICountry> countryList)
        {
            try
            {
                this.gridSelected.DataRows.Clear();
                gridSelected.BeginInit();


                foreach (ICountry country in countryList)
                {
                    DataRow dataRow = this.gridSelected.DataRows.AddNew();
                    dataRow.Cells["IMAGE"].Value = 0;
                    dataRow.Cells["NAME"].Value = country.Name;
                    dataRow.Tag = country;
                    dataRow.EndEdit();
                }

                this.gridSelected.EndInit();
                this.gridSelected.Width += 1;

            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }
        private GridControl GetActiveGrid(object sender)
        {
            if (sender is GridControl) return sender as GridControl;
            if (sender is DataRow) return (sender as DataRow).GridControl;
            if (sender is DataCell) return (sender as DataCell).GridControl;
            return null;
        }

        private List<ICountry> GetSelectedCountries()
        {
            string Data;
            string Description;
            this.GetData(out Data, out Description);
            return this.GetSelectedCountries(Data);
        }

        /// <summary>
        /// Splits Data on '|' and looks up each piece. Codes with no matching country are dropped
        /// without an error. Each code that is found adds an entry, so a repeated code gives a
        /// repeated country.
        /// </summary>
        private List<ICountry> GetSelectedCountries(string Data)
        {
            List<ICountry> selectedCountries = new List<ICountry>();
            using (TableCountry tblCountry = new TableCountry(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration))
            {
                foreach (string code in Data.Split("|".ToCharArray()))
                {
                    ICountry country = tblCountry.GetCountryByCode(code);
                    if (country != null)
                        selectedCountries.Add(country);
                }
            }
            return selectedCountries;
        }
        #endregion
        #region Events
        private void panelButtons_SizeChanged(object sender, EventArgs e)
        {
            // Pushes the buttons toward the vertical middle. For example, a panel height of 340
            // gives 340/2 - 42 = 128 pixels above the add button.
            this.panelButtonsTop.Height = panelButtons.Height / 2 - 42;
        }
        private void ucCondMsgLanguage_Resize(object sender, EventArgs e)
        {
            // The available panel takes half the width minus half the button strip, and the
            // selected panel fills the rest. For example, a width of 620 with a 68-pixel strip
            // gives 310 - 34 = 276 for the available panel, leaving 620 - 276 - 68 = 276 for the
            // selected panel.
            this.panelAvail.Width = this.Width / 2 - panelButtons.Width / 2;
        }
        private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // The add button is enabled only when at least one available row is highlighted.
            btnAddOne.Enabled = this.gridAvailable.SelectedRows.Count > 0;
        }
        private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // The remove button is enabled only when at least one selected row is highlighted.
            btnDelOne.Enabled = this.gridSelected.SelectedRows.Count > 0;
        }
        /// <summary>
        /// Also wired to the DoubleClick of both available data-row cells, so sender may be a cell.
        /// The sender is not used, and the current selection drives the move.
        /// </summary>
        private void btnAddOne_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.gridAvailable.BeginInit();
                this.gridSelected.BeginInit();

                // The loop always takes the first highlighted row. Removing that row from the grid
                // is what shrinks SelectedRows, so the removal must stay inside the loop for the
                // loop to end.
                while (gridAvailable.SelectedRows.Count > 0)
                {
                    DataRow rowAvail = gridAvailable.SelectedRows[0] as DataRow;

                    DataRow rowSel = this.gridSelected.DataRows.AddNew();

                    // Values are copied by field name. This works because both grids define the
                    // same NAME and IMAGE fields.
                    foreach (Column col in gridAvailable.Columns)
                        rowSel.Cells[col.FieldName].Value = rowAvail.Cells[col.FieldName].Value;

                    // The country object moves with the row, so GetData and later moves keep
                    // working on the selected side.
                    rowSel.Tag = rowAvail.Tag;
                    rowSel.EndEdit();
                    gridAvailable.DataRows.Remove(rowAvail);
                }
                this.gridAvailable.EndInit();
                this.gridSelected.EndInit();
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Mirrors btnAddOne_Click in the other direction and is also fired by double-clicks on the
        /// selected grid's cells.
        /// </summary>
        private void btnDelOne_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.gridAvailable.BeginInit();
                this.gridSelected.BeginInit();

                while (gridSelected.SelectedRows.Count > 0)
                {
                    DataRow rowSel = gridSelected.SelectedRows[0] as DataRow;

                    DataRow rowAvail = this.gridAvailable.DataRows.AddNew();

                    // The available grid's columns are used to name the fields even though the
                    // copy comes from the selected row, because both grids share the same field
                    // names.
                    foreach (Column col in gridAvailable.Columns)
                        rowAvail.Cells[col.FieldName].Value = rowSel.Cells[col.FieldName].Value;

                    rowAvail.Tag = rowSel.Tag;
                    rowAvail.EndEdit();
                    gridSelected.DataRows.Remove(rowSel);
                }
                this.gridAvailable.EndInit();
                this.gridSelected.EndInit();
            }
            catch (Exception ex)
            {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }
        }
        private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Built lazily over the NAME column and then reused. Any search error is swallowed
                // so that typing never raises a dialog.
                if (this.gridAvailableSearch == null) this.gridAvailableSearch = new XceedGridSearch(this.gridAvailable, "NAME");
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
                // Same lazy search as the available grid, bound to the selected grid's NAME
                // column.
                if (this.gridSelectedSearch == null) this.gridSelectedSearch = new XceedGridSearch(this.gridSelected, "NAME");
                this.gridSelectedSearch.DoSearch(e.KeyChar);
            }
            catch
            {
            }
        }
        #endregion
    }
}
