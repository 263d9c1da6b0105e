/*
 * Edits a rule condition that matches message attachments against a chosen set of file-type
 * filters, and stores that choice as one pipe-separated string. SetData parses the string into
 * filter ids and flag letters, fills the selected grid, builds the folder tree, and selects the
 * root. Each tree selection refills the available grid with the folder's file filters, leaving out
 * any already selected. The add and remove buttons move rows between the two grids, carrying the
 * IFilter in each row's Tag, and GetData turns the selected rows and options back into the string.
 * A hidden menu bar serves as a context menu that renames, duplicates, moves or deletes filters in
 * the database; it keeps the grid it acts on in its Tag, and SetData must run first because it
 * sets the filter component every table access uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using QuariTo.Data.Common;
using Node = Xceed.SmartUI.Controls.TreeView.Node;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Component {
#region ucCondFileInFilter
	/// <summary>
	/// ucCondFileInFilter dialog
	/// </summary>
	public class ucCondFileInFilter : ucBaseRuleDialog {
#region Member Variables
		/// <summary>
		/// Container for the components built with it in InitializeComponent, namely the tree, both
		/// image lists, the menu bar and the tooltip. Dispose releases it only when disposing is
		/// true.
		/// </summary>
		private IContainer components;
		private Panel panelAvail;
		private WinPanel winPanel4;
		/// <summary>
		/// Read-only list of the file filters in the folder picked in the tree, each row tagged
		/// with its IFilter. Its Enabled flag also tells btnDelOne_Click whether the grid is
		/// showing a real folder.
		/// </summary>
		private GridControl gridAvailable;
		private Column colAvailName;
		private DataRow dataRowTemplate1;
		private ColumnManagerRow columnManagerRow1;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private DataCell celldataRowTemplate1column1;
		private WinPanel winPanel2;
		private Label lblAvail;
		private WinButton btnNew;
		private Column column2;
		private Column colAvailDesc;
		private ColumnManagerCell cellcolumnManagerRow1column11;
		private DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Holds the chosen filters. GetData writes their ids into Data in the order of these rows,
		/// so row order is the stored order.
		/// </summary>
		private GridControl gridSelected;
		private Column colSelName;
		private DataRow dataRowTemplate2;
		private ColumnManagerRow columnManagerRow2;
		private ColumnManagerCell cellcolumnManagerRow2column1;
		private DataCell celldataRowTemplate2column1;
		private Column colSelDesc;
		private ColumnManagerCell cellcolumnManagerRow2column11;
		private DataCell celldataRowTemplate2column11;
		private Panel panelSel;
		private WinPanel winPanel5;
		private WinPanel winPanel3;
		private Label lblSel;
		private Panel panelButtons;
		private WinButton btnDelOne;
		private Panel panelButtonsSep1;
		private WinButton btnAddOne;
		private Panel panelButtonsTop;
		private Panel panelButtonsLeft;
		private Panel panelButtonsRight;
		private ColumnManagerCell cellcolumnManagerRow1column12;
		private DataCell celldataRowTemplate1column12;
		private Column colSelImage;
		private ColumnManagerCell cellcolumnManagerRow2column12;
		private DataCell celldataRowTemplate2column12;
		private Column colAvailImage;
		private Panel panel4;
		private WinPanel winPanel1;
		private Label lblFolders;
		private WinButton btnNewFolder;
		/// <summary>
		/// The first item is a caption node with image 2 whose Tag is the component's parent
		/// folder. Every node below it is a copy of a folder node and keeps that node's Tag.
		/// </summary>
		private SmartTreeView treeviewItems;
		/// <summary>
		/// The folder node that currently shows the open image 1. It is reset to 0 when another
		/// node is picked, and it never points to the root caption node.
		/// </summary>
		private SmartItem _lastSelectedItem;
		private ImageList imagelistTree;
		private ImageList imagelistItems;
		private Splitter splitter1;
		/// <summary>
		/// Never shown as a bar. Its Tag holds the grid that the last context menu was opened on,
		/// and every menu and rename handler checks that Tag before acting.
		/// </summary>
		private SmartMenuBar contextMenuBarItems;
		private PopupMenuItem contextMenuItemParent;
		private MenuItem contextMenuItemProperties;
		private SeparatorMenuItem contextMenuItemSep1;
		private MenuItem contextMenuItemRename;
		private MenuItem contextMenuItemDuplicate;
		private MenuItem contextMenuItemMove;
		private MenuItem contextMenuItemDelete;
		private SeparatorMenuItem contextMenuItemSep2;
		private MenuItem contextMenuItemRefresh;
		private Column colAvailThreshold;
		private DataCell celldataRowTemplate1column13;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		private Column colSelThreshold;
		private DataCell celldataRowTemplate2column13;
		private ColumnManagerCell cellcolumnManagerRow2column13;
		private WinPanel winPanel6;
		private Label lblCheck;
		/// <summary>
		/// Its three entries are added in the constructor in a fixed order, and the index of each
		/// one is what SetData and GetData map to the "|N" and "|I" flags.
		/// </summary>
		private WinComboBox comboCheck;
		private WinButton btnCheck;
		private ICondition _condition;
		/// <summary>
		/// The filter component found in SetData, not the component passed to it. It stays null
		/// until SetData runs, so every table access in this control needs SetData to have been
		/// called first.
		/// </summary>
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// Type-ahead helper for the available grid, created on the first key press.
		/// _gridSelectedSearch plays the same role for the selected grid.
		/// </summary>
		private XceedGridSearch _gridAvailableSearch;
		private XceedGridSearch _gridSelectedSearch;
		/// <summary>
		/// Stored as the "|A" flag.
		/// </summary>
		private WinCheckBox chkCheckAll;
		/// <summary>
		/// Stored as the "|Z" flag.
		/// </summary>
		private WinCheckBox chkZip;
		private Panel panel7New;
		private Panel panel13New2;
		private Panel panel2;
		private WinPanel winPanel7;
		/// <summary>
		/// Hidden image holder. Only its Image is used, as the value of CaptionImage; picCategory
		/// does the same for CategoryImage.
		/// </summary>
		private PictureBox picCaption;
		private PictureBox picCategory;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private TextEditor textEditor1;
		private TextEditor textEditor2;
		private NumericViewer numericViewer1;
		private NumericEditor numericEditor1;
		private NumericViewer numericViewer2;
		private NumericEditor numericEditor2;
		private TextEditor textEditor3;
		private TextEditor textEditor4;
		private NumericViewer numericViewer3;
		private NumericEditor numericEditor3;
		private NumericViewer numericViewer4;
		private NumericEditor numericEditor4;
		/// <summary>
		/// Gives btnNew and btnNewFolder different hints, because the constructor gives both
		/// buttons the same caption.
		/// </summary>
		private ToolTip toolTip;
#endregion Member Variables

#region Constructor
		/// <summary>
		/// Required designer support
		/// </summary>
		public ucCondFileInFilter(ICondition condition) {
			// Any exception during setup is shown in an exception dialog and not rethrown, so
			// construction always returns, even when only part of the captions was set.
			try {
				InitializeComponent();
				// The font is applied before the saved size is restored. LoadControlSize is keyed
				// by this assembly and control and pairs with SaveControlSize in Dispose.
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				#region panelAvailable
				this.lblFolders.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_LBLFOLDERS");
				this.lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_LBLAVAILABLE");
				// Both image columns draw from imagelistItems, and every row is given IMAGE 0, so
				// all rows in both grids show the same icon.
				this.colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
				this.colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_COLNAME");
				this.colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_COLDESC");
				#endregion panelAvailable
				#region panelSelected
				this.lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_LBLSELECTED");
				this.colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
				this.colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_COLNAME");
				this.colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_COLDESC");
				#endregion panelSelected
				#region panelType
				this.lblCheck.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_LBLCHECK");
				// The order of these three adds fixes the meaning of each index: 0 is all
				// attachments, 1 is inline only and 2 is standard only. Reordering them would
				// change how stored conditions are read.
				this.comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_ALLATTACHMANETS"));
				this.comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_INLINEATTACHMENTSONLY"));
				this.comboCheck.Items.Add(ResourceUtils.GetString("ALLFORMS_COMBO_RANGE_LCASE_STANDARDATTACHMENTSONLY"));

				this.chkZip.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_CHKZIP");
				this.chkCheckAll.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_CHKCHECKALL");
				#endregion panelType
				#region contextMenu
				this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				this.contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				#endregion contextMenu

				this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				// Both buttons get the same caption, so only the tooltips set below tell them
				// apart.
				this.btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");

				this.toolTip.SetToolTip(this.btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_TOOLTIP_NEWITEM"));
				this.toolTip.SetToolTip(this.btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion Constructor

#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Any failure during disposal, including in the size save or the base call, is
			// reported in an exception dialog and not thrown.
			try {
				//** save UI size
				if(disposing) {
					// The size is saved only on explicit disposal, not from a finalizer, so the
					// next construction restores it through LoadControlSize.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
#endregion Dispose

#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondFileInFilter));
			this.panelAvail = new System.Windows.Forms.Panel();
			this.winPanel4 = new Xceed.Editors.WinPanel();
			this.gridAvailable = new Xceed.Grid.GridControl();
			this.colAvailName = new Xceed.Grid.Column();
			this.colAvailDesc = new Xceed.Grid.Column();
			this.colAvailImage = new Xceed.Grid.Column();
			this.colAvailThreshold = new Xceed.Grid.Column();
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
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblAvail = new System.Windows.Forms.Label();
			this.btnNew = new Xceed.Editors.WinButton();
			this.column2 = new Xceed.Grid.Column();
			this.gridSelected = new Xceed.Grid.GridControl();
			this.colSelName = new Xceed.Grid.Column();
			this.colSelDesc = new Xceed.Grid.Column();
			this.colSelImage = new Xceed.Grid.Column();
			this.colSelThreshold = new Xceed.Grid.Column();
			this.dataRowTemplate2 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate2column13 = new Xceed.Grid.DataCell();
			this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow2column13 = new Xceed.Grid.ColumnManagerCell();
			this.panelSel = new System.Windows.Forms.Panel();
			this.winPanel5 = new Xceed.Editors.WinPanel();
			this.winPanel3 = new Xceed.Editors.WinPanel();
			this.lblSel = new System.Windows.Forms.Label();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnDelOne = new Xceed.Editors.WinButton();
			this.panelButtonsSep1 = new System.Windows.Forms.Panel();
			this.btnAddOne = new Xceed.Editors.WinButton();
			this.panelButtonsTop = new System.Windows.Forms.Panel();
			this.panelButtonsLeft = new System.Windows.Forms.Panel();
			this.panelButtonsRight = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
			this.imagelistTree = new System.Windows.Forms.ImageList(this.components);
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.lblFolders = new System.Windows.Forms.Label();
			this.btnNewFolder = new Xceed.Editors.WinButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
			this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
			this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
			this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
			this.contextMenuItemMove = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMove");
			this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
			this.numericViewer4 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor4 = new Xceed.Grid.Editors.NumericEditor();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
			this.panel7New = new System.Windows.Forms.Panel();
			this.panel13New2 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.chkCheckAll = new Xceed.Editors.WinCheckBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.chkZip = new Xceed.Editors.WinCheckBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.winPanel6 = new Xceed.Editors.WinPanel();
			this.comboCheck = new Xceed.Editors.WinComboBox();
			this.btnCheck = new Xceed.Editors.WinButton();
			this.lblCheck = new System.Windows.Forms.Label();
			this.winPanel7 = new Xceed.Editors.WinPanel();
			this.panelAvail.SuspendLayout();
			this.winPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
			this.panelSel.SuspendLayout();
			this.winPanel5.SuspendLayout();
			this.winPanel3.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).BeginInit();
			this.panel7New.SuspendLayout();
			this.panel13New2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			this.panel2.SuspendLayout();
			this.winPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).BeginInit();
			this.comboCheck.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelAvail
			// 
			this.panelAvail.Controls.Add(this.winPanel4);
			this.panelAvail.Controls.Add(this.winPanel2);
			this.panelAvail.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAvail.Location = new System.Drawing.Point(150, 24);
			this.panelAvail.Name = "panelAvail";
			this.panelAvail.Size = new System.Drawing.Size(264, 252);
			this.panelAvail.TabIndex = 18;
			// 
			// winPanel4
			// 
			this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
			this.winPanel4.Controls.Add(this.gridAvailable);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(0, 20);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(264, 232);
			this.winPanel4.TabIndex = 21;
			this.winPanel4.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// gridAvailable
			// 
			this.gridAvailable.AllowCellNavigation = false;
			this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridAvailable.Columns.Add(this.colAvailName);
			this.gridAvailable.Columns.Add(this.colAvailDesc);
			this.gridAvailable.Columns.Add(this.colAvailImage);
			this.gridAvailable.Columns.Add(this.colAvailThreshold);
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
			this.gridAvailable.Size = new System.Drawing.Size(262, 230);
			this.gridAvailable.TabIndex = 19;
			this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
			this.gridAvailable.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			this.gridAvailable.WordWrap = false;
			this.gridAvailable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
			this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
			this.gridAvailable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			// 
			// colAvailName
			// 
			this.colAvailName.VisibleIndex = 1;
			this.colAvailName.Initialize("NAME", typeof(string));
			// 
			// colAvailDesc
			// 
			this.colAvailDesc.VisibleIndex = 2;
			this.colAvailDesc.Width = 200;
			this.colAvailDesc.Initialize("DESC", typeof(string));
			// 
			// colAvailImage
			// 
			this.colAvailImage.CanBeSorted = false;
			this.colAvailImage.Title = "";
			this.colAvailImage.VisibleIndex = 0;
			this.colAvailImage.Width = 18;
			this.colAvailImage.Initialize("IMAGE", typeof(int));
			// 
			// colAvailThreshold
			// 
			this.colAvailThreshold.VisibleIndex = 3;
			this.colAvailThreshold.Width = 75;
			this.colAvailThreshold.Initialize("THRESHOLD", typeof(int));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
			this.dataRowTemplate1.Height = 17;
			// 
			// celldataRowTemplate1column1
			// 
			this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
			this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate1column1.Initialize("NAME");
			// 
			// celldataRowTemplate1column11
			// 
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate1column11.Initialize("DESC");
			// 
			// celldataRowTemplate1column12
			// 
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate1column12.Initialize("IMAGE");
			// 
			// celldataRowTemplate1column13
			// 
			this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column13.Initialize("THRESHOLD");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
			this.columnManagerRow1.Height = 16;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("DESC");
			this.cellcolumnManagerRow1column12.Initialize("IMAGE");
			this.cellcolumnManagerRow1column13.Initialize("THRESHOLD");
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblAvail);
			this.winPanel2.Controls.Add(this.btnNew);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(264, 20);
			this.winPanel2.TabIndex = 20;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// lblAvail
			// 
			this.lblAvail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvail.Location = new System.Drawing.Point(0, 0);
			this.lblAvail.Name = "lblAvail";
			this.lblAvail.Size = new System.Drawing.Size(184, 20);
			this.lblAvail.TabIndex = 11;
			this.lblAvail.Text = "avail items:";
			this.lblAvail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnNew
			// 
			this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(184, 0);
			this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(80, 20);
			this.btnNew.TabIndex = 1;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// column2
			// 
			this.column2.VisibleIndex = int.MaxValue;
			this.column2.Initialize("column2", typeof(string));
			// 
			// gridSelected
			// 
			this.gridSelected.AllowCellNavigation = false;
			this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridSelected.Columns.Add(this.colSelName);
			this.gridSelected.Columns.Add(this.colSelDesc);
			this.gridSelected.Columns.Add(this.colSelImage);
			this.gridSelected.Columns.Add(this.colSelThreshold);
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
			this.gridSelected.Size = new System.Drawing.Size(300, 230);
			this.gridSelected.TabIndex = 19;
			this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
			this.gridSelected.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			this.gridSelected.WordWrap = false;
			this.gridSelected.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
			this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
			this.gridSelected.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			// 
			// colSelName
			// 
			this.colSelName.VisibleIndex = 1;
			this.colSelName.Initialize("NAME", typeof(string));
			// 
			// colSelDesc
			// 
			this.colSelDesc.VisibleIndex = 2;
			this.colSelDesc.Width = 200;
			this.colSelDesc.Initialize("DESC", typeof(string));
			// 
			// colSelImage
			// 
			this.colSelImage.CanBeSorted = false;
			this.colSelImage.Title = "";
			this.colSelImage.VisibleIndex = 0;
			this.colSelImage.Width = 18;
			this.colSelImage.Initialize("IMAGE", typeof(int));
			// 
			// colSelThreshold
			// 
			this.colSelThreshold.VisibleIndex = 3;
			this.colSelThreshold.Width = 75;
			this.colSelThreshold.Initialize("THRESHOLD", typeof(int));
			// 
			// dataRowTemplate2
			// 
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column11);
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
			this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column13);
			this.dataRowTemplate2.Height = 17;
			// 
			// celldataRowTemplate2column1
			// 
			this.celldataRowTemplate2column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
			this.celldataRowTemplate2column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
			this.celldataRowTemplate2column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate2column1.Initialize("NAME");
			// 
			// celldataRowTemplate2column11
			// 
			this.celldataRowTemplate2column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate2column11.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate2column11.Initialize("DESC");
			// 
			// celldataRowTemplate2column12
			// 
			this.celldataRowTemplate2column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate2column12.Initialize("IMAGE");
			// 
			// celldataRowTemplate2column13
			// 
			this.celldataRowTemplate2column13.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column13.Initialize("THRESHOLD");
			// 
			// columnManagerRow2
			// 
			this.columnManagerRow2.AllowColumnReorder = false;
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
			this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column13);
			this.columnManagerRow2.Height = 16;
			this.cellcolumnManagerRow2column1.Initialize("NAME");
			this.cellcolumnManagerRow2column11.Initialize("DESC");
			this.cellcolumnManagerRow2column12.Initialize("IMAGE");
			this.cellcolumnManagerRow2column13.Initialize("THRESHOLD");
			// 
			// panelSel
			// 
			this.panelSel.Controls.Add(this.winPanel5);
			this.panelSel.Controls.Add(this.winPanel3);
			this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSel.Location = new System.Drawing.Point(482, 24);
			this.panelSel.Name = "panelSel";
			this.panelSel.Size = new System.Drawing.Size(302, 252);
			this.panelSel.TabIndex = 20;
			// 
			// winPanel5
			// 
			this.winPanel5.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Solid;
			this.winPanel5.Controls.Add(this.gridSelected);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel5.Location = new System.Drawing.Point(0, 20);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(302, 232);
			this.winPanel5.TabIndex = 27;
			this.winPanel5.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.lblSel);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(302, 20);
			this.winPanel3.TabIndex = 26;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// lblSel
			// 
			this.lblSel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSel.Location = new System.Drawing.Point(0, 0);
			this.lblSel.Name = "lblSel";
			this.lblSel.Size = new System.Drawing.Size(302, 20);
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
			this.panelButtons.Location = new System.Drawing.Point(414, 24);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(68, 252);
			this.panelButtons.TabIndex = 21;
			this.panelButtons.SizeChanged += new System.EventHandler(this.panelButtons_SizeChanged);
			// 
			// btnDelOne
			// 
			this.btnDelOne.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnDelOne.Enabled = false;
			this.btnDelOne.Image = ((System.Drawing.Image)(resources.GetObject("btnDelOne.Image")));
			this.btnDelOne.Location = new System.Drawing.Point(4, 102);
			this.btnDelOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
			this.btnDelOne.Name = "btnDelOne";
			this.btnDelOne.Size = new System.Drawing.Size(60, 30);
			this.btnDelOne.TabIndex = 10;
			this.btnDelOne.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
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
			this.btnAddOne.Enabled = false;
			this.btnAddOne.Image = ((System.Drawing.Image)(resources.GetObject("btnAddOne.Image")));
			this.btnAddOne.Location = new System.Drawing.Point(4, 68);
			this.btnAddOne.Margins = new Xceed.Editors.Margins(0, 0, 1, 0);
			this.btnAddOne.Name = "btnAddOne";
			this.btnAddOne.Size = new System.Drawing.Size(60, 30);
			this.btnAddOne.TabIndex = 9;
			this.btnAddOne.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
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
			this.panelButtonsLeft.Size = new System.Drawing.Size(4, 252);
			this.panelButtonsLeft.TabIndex = 2;
			// 
			// panelButtonsRight
			// 
			this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
			this.panelButtonsRight.Name = "panelButtonsRight";
			this.panelButtonsRight.Size = new System.Drawing.Size(4, 252);
			this.panelButtonsRight.TabIndex = 3;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.treeviewItems);
			this.panel4.Controls.Add(this.winPanel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 24);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(148, 252);
			this.panel4.TabIndex = 22;
			// 
			// treeviewItems
			// 
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewItems.ItemsImageList = this.imagelistTree;
			this.treeviewItems.Location = new System.Drawing.Point(0, 20);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(148, 232);
			this.treeviewItems.TabIndex = 0;
			this.treeviewItems.Text = "treeviewItems";
			this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
			// 
			// imagelistTree
			// 
			this.imagelistTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistTree.ImageStream")));
			this.imagelistTree.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistTree.Images.SetKeyName(0, "");
			this.imagelistTree.Images.SetKeyName(1, "");
			this.imagelistTree.Images.SetKeyName(2, "");
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.lblFolders);
			this.winPanel1.Controls.Add(this.btnNewFolder);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(148, 20);
			this.winPanel1.TabIndex = 25;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// lblFolders
			// 
			this.lblFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFolders.Location = new System.Drawing.Point(0, 0);
			this.lblFolders.Name = "lblFolders";
			this.lblFolders.Size = new System.Drawing.Size(68, 20);
			this.lblFolders.TabIndex = 12;
			this.lblFolders.Text = "folders:";
			this.lblFolders.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnNewFolder
			// 
			this.btnNewFolder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnNewFolder.Image")));
			this.btnNewFolder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNewFolder.Location = new System.Drawing.Point(68, 0);
			this.btnNewFolder.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Size = new System.Drawing.Size(80, 20);
			this.btnNewFolder.TabIndex = 0;
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(148, 24);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(2, 252);
			this.splitter1.TabIndex = 23;
			this.splitter1.TabStop = false;
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(784, 24);
			this.contextMenuBarItems.TabIndex = 107;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.WindowsClassic;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
				this.contextMenuItemProperties,
				this.contextMenuItemSep1,
				this.contextMenuItemRename,
				this.contextMenuItemDuplicate,
				this.contextMenuItemMove,
				this.contextMenuItemDelete,
				this.contextMenuItemSep2,
				this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuItemProperties
			// 
			this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
			this.contextMenuItemProperties.Name = "contextMenuItemProperties";
			this.contextMenuItemProperties.Text = "contextMenuItemProperties";
			this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
			// 
			// contextMenuItemSep1
			// 
			this.contextMenuItemSep1.Name = "contextMenuItemSep1";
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
			// contextMenuItemSep2
			// 
			this.contextMenuItemSep2.Name = "contextMenuItemSep2";
			// 
			// contextMenuItemRefresh
			// 
			this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
			this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
			this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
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
			// numericEditor3
			// 
			this.numericEditor3.TemplateControl.AllowDropDown = false;
			this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
			this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor3.TemplateControl.Name = "";
			this.numericEditor3.TemplateControl.TabIndex = 0;
			this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor4
			// 
			this.numericEditor4.TemplateControl.AllowDropDown = false;
			this.numericEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor4.TemplateControl.Controls.Add(this.numericEditor4.TemplateControl.TextBoxArea);
			this.numericEditor4.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor4.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor4.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor4.TemplateControl.Name = "";
			this.numericEditor4.TemplateControl.TabIndex = 0;
			this.numericEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			// 
			// panel7New
			// 
			this.panel7New.Controls.Add(this.panel13New2);
			this.panel7New.Controls.Add(this.picCaption);
			this.panel7New.Controls.Add(this.picCategory);
			this.panel7New.Controls.Add(this.panel2);
			this.panel7New.Controls.Add(this.winPanel7);
			this.panel7New.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel7New.Location = new System.Drawing.Point(0, 276);
			this.panel7New.Name = "panel7New";
			this.panel7New.Size = new System.Drawing.Size(784, 64);
			this.panel7New.TabIndex = 108;
			// 
			// panel13New2
			// 
			this.panel13New2.Controls.Add(this.pictureBox1);
			this.panel13New2.Controls.Add(this.chkCheckAll);
			this.panel13New2.Controls.Add(this.pictureBox2);
			this.panel13New2.Controls.Add(this.chkZip);
			this.panel13New2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel13New2.Location = new System.Drawing.Point(0, 24);
			this.panel13New2.Name = "panel13New2";
			this.panel13New2.Size = new System.Drawing.Size(784, 40);
			this.panel13New2.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(521, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(20, 24);
			this.pictureBox1.TabIndex = 110;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			// 
			// chkCheckAll
			// 
			this.chkCheckAll.Checked = false;
			this.chkCheckAll.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkCheckAll.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkCheckAll.Location = new System.Drawing.Point(0, 20);
			this.chkCheckAll.Name = "chkCheckAll";
			this.chkCheckAll.Size = new System.Drawing.Size(784, 20);
			this.chkCheckAll.TabIndex = 1;
			this.chkCheckAll.Text = "all must exist";
			this.chkCheckAll.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(485, 6);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(20, 20);
			this.pictureBox2.TabIndex = 109;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Visible = false;
			// 
			// chkZip
			// 
			this.chkZip.Checked = false;
			this.chkZip.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.chkZip.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkZip.Location = new System.Drawing.Point(0, 0);
			this.chkZip.Name = "chkZip";
			this.chkZip.Size = new System.Drawing.Size(784, 20);
			this.chkZip.TabIndex = 0;
			this.chkZip.Text = "zip";
			this.chkZip.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(332, 36);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(368, 36);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.winPanel6);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(784, 20);
			this.panel2.TabIndex = 0;
			// 
			// winPanel6
			// 
			this.winPanel6.Controls.Add(this.comboCheck);
			this.winPanel6.Controls.Add(this.lblCheck);
			this.winPanel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel6.Location = new System.Drawing.Point(0, 0);
			this.winPanel6.Name = "winPanel6";
			this.winPanel6.Size = new System.Drawing.Size(320, 20);
			this.winPanel6.TabIndex = 2;
			// 
			// comboCheck
			// 
			this.comboCheck.AllowFreeText = false;
			this.comboCheck.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
				new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
			this.comboCheck.Controls.Add(this.btnCheck);
			this.comboCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboCheck.DropDownButton = this.btnCheck;
			this.comboCheck.DropDownControl.Size = new System.Drawing.Size(296, 48);
			this.comboCheck.DropDownControl.TabIndex = 0;
			this.comboCheck.DropDownResizable = false;
			this.comboCheck.Location = new System.Drawing.Point(56, 0);
			this.comboCheck.Name = "comboCheck";
			this.comboCheck.Size = new System.Drawing.Size(264, 20);
			this.comboCheck.TabIndex = 2;
			this.comboCheck.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboCheck.TextBoxArea.HideCaret = true;
			this.comboCheck.TextBoxArea.Name = "";
			this.comboCheck.TextBoxArea.ReadOnly = true;
			this.comboCheck.TextBoxArea.SelectOnFocus = true;
			this.comboCheck.TextBoxArea.TabIndex = 0;
			this.comboCheck.TextBoxArea.Click += new System.EventHandler(this.comboCheck_Click);
			this.comboCheck.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
			this.comboCheck.DroppedDownChanged += new System.EventHandler(this.comboCheck_DroppedDownChanged);
			// 
			// btnCheck
			// 
			this.btnCheck.BackColor = System.Drawing.SystemColors.Control;
			this.btnCheck.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
			this.btnCheck.CanSelect = false;
			this.btnCheck.CausesValidation = false;
			this.btnCheck.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCheck.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCheck.Location = new System.Drawing.Point(246, 0);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(16, 18);
			this.btnCheck.TabIndex = 1;
			// 
			// lblCheck
			// 
			this.lblCheck.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblCheck.Location = new System.Drawing.Point(0, 0);
			this.lblCheck.Name = "lblCheck";
			this.lblCheck.Size = new System.Drawing.Size(56, 20);
			this.lblCheck.TabIndex = 2;
			this.lblCheck.Text = "check";
			this.lblCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel7
			// 
			this.winPanel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel7.Location = new System.Drawing.Point(0, 0);
			this.winPanel7.Name = "winPanel7";
			this.winPanel7.Size = new System.Drawing.Size(784, 4);
			this.winPanel7.TabIndex = 25;
			// 
			// ucCondFileInFilter
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelSel);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelAvail);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.contextMenuBarItems);
			this.Controls.Add(this.panel7New);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucCondFileInFilter";
			this.Size = new System.Drawing.Size(784, 340);
			this.Resize += new System.EventHandler(this.ucCondMsgLanguage_Resize);
			this.panelAvail.ResumeLayout(false);
			this.winPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
			this.panelSel.ResumeLayout(false);
			this.winPanel5.ResumeLayout(false);
			this.winPanel3.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor4.TemplateControl)).EndInit();
			this.panel7New.ResumeLayout(false);
			this.panel13New2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			this.panel2.ResumeLayout(false);
			this.winPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboCheck.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboCheck)).EndInit();
			this.comboCheck.ResumeLayout(false);
			this.ResumeLayout(false);
		}
#endregion Component Designer generated code

#region Properties
		/// <summary>
		/// Returns the image of the hidden picCaption box, which is loaded from the resources in
		/// InitializeComponent.
		/// </summary>
		public override Image CaptionImage {
			get {
				return picCaption.Image;
			}
		}

		public override Image CategoryImage {
			get {
				return picCategory.Image;
			}
		}

		/// <summary>
		/// Only a getter is overridden, so this control always reports 700 by 400 as its minimum,
		/// whatever value was set.
		/// </summary>
		public override Size MinimumSize {
			get {
				return new Size(700, 400);
			}
		}
#endregion Properties

#region Implemented abstract function
		/// <summary>
		/// Load passed parameters.
		/// </summary>
		/// <param name="Data">Previous parameters</param>
		public override void SetData(IAlbeNixEmailComponent component, string Data) {
			// The filter component is looked up by its assembly file name. Every later table
			// access uses its Installation, so a missing component stops loading here rather than
			// failing later.
			IAlbeNixEmailComponent m_compFilters = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
			if(m_compFilters == null) {
				throw new Exception("Filter component not found");
			}

			// From here on, the tree root, every TableFilter and every user lookup use this filter
			// component's Installation.
			_component = m_compFilters;

			// Only one of the two attachment flags gives a narrowed choice. "|I" alone selects
			// inline-only (index 1) and "|N" alone selects standard-only (index 2). Both flags or
			// neither fall back to all attachments (index 0), so an empty Data string opens with
			// all attachments.
			if(Data.IndexOf("|I") != -1 && Data.IndexOf("|N") == -1) {
				comboCheck.SelectedIndex = 1;
			} else if(Data.IndexOf("|I") == -1 && Data.IndexOf("|N") != -1) {
				comboCheck.SelectedIndex = 2;
			} else {
				comboCheck.SelectedIndex = 0;
			}
			// Flags are found by substring anywhere in Data, so their order does not matter. For
			// "12|34|N|I|Z" this gives all attachments, zip checked and check-all unchecked.
			chkZip.Checked = Data.IndexOf("|Z") != -1;
			chkCheckAll.Checked = Data.IndexOf("|A") != -1;

			// The selected grid must be filled before the folder tree. Selecting the first tree
			// node fills the available grid, and that step reads the selected grid to leave out
			// filters already chosen.
			FillSelectedItemList(GetSelectedFilters(Data));
			// The tree is cleared and rebuilt from the filter component's ParentFolder, whose
			// ParentNode items supply the real folders.
			FillFolderList(_component.ParentFolder);
			// Setting SelectedItem raises SelectedItemChanged, which fills the available grid for
			// the root node.
			if(treeviewItems.Items.Count > 0) {
				treeviewItems.SelectedItem = treeviewItems.Items[0];
			}
		}

		/// <summary>
		/// Get parameters chosen in form.
		/// </summary>
		/// <param name="Data">Chosen data</param>
		public override void GetData(out string Data, out string Description) {
			 // Both outputs start empty. With no selected rows and index 0, the loop adds nothing,
			 // and Data comes out as "|N|I" with a leading pipe.
			 Data = "";
			 Description = "";
			// Data is the pipe-joined filter ids in grid order, followed by flag tokens. Two
			// filters with ids 12 and 34, all attachments and zip give "12|34|N|I|Z". Description
			// joins the names with commas.
			foreach(DataRow r in gridSelected.DataRows) {
				if(Data.Length > 0) {
					Data = Data + "|";
				}
				// The row Tag must hold an IFilter that is also an ITableRecord. Rows are only
				// ever tagged with filters in FillSelectedItemList, btnAddOne_Click and
				// btnDelOne_Click.
				Data = Data + (r.Tag as IFilter).Id;
				if(Description.Length > 0) {
					Description = Description + ",";
				}
				// The NAME cell is read rather than the filter object, so a successful rename
				// shows up in the description.
				Description = Description + r.Cells["NAME"].Value.ToString();
			}
			// Index 0 writes both "|N|I" so that SetData reads it back as all attachments. An
			// index of -1 writes no attachment flag, and SetData also maps that to index 0.
			switch(comboCheck.SelectedIndex) {
				case 0:
					Data = Data + "|N|I";
					break;
				case 1:
					Data = Data + "|I";
					break;
				case 2:
					Data = Data + "|N";
					break;
			}
			// The option flags always come after the attachment flags, zip first and then
			// check-all.
			if(chkZip.Checked) { Data = Data + "|Z"; }
			if(chkCheckAll.Checked) { Data = Data + "|A"; }
		}

		/// <summary>
		/// Validate selected data.
		/// </summary>
		/// <returns>True = Accepted</returns>
		public override bool ValidateSelection(bool ShowMessage) {
			// An empty selection is rejected before the attachment type is checked, so only one
			// message shows at a time.
			if(gridSelected.DataRows.Count == 0) {
				if(ShowMessage) {
					MessageBox.Show(FindForm(), 
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_VALIDATION_NOOPTIONSPECIFIED"), 
						ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Asterisk);
				}
				return false;
			}
			// Index -1 means no attachment type is chosen. SetData always sets 0 to 2, so this is
			// reached only when SetData was not called.
			if(comboCheck.SelectedIndex == -1) {
				if(ShowMessage) {
					MessageBox.Show(FindForm(), 
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_VALIDATION_NOTYPESPECIFIED"), 
						ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK, 
						MessageBoxIcon.Asterisk);
				}
				return false;
			}
			// Reached only with at least one selected row and an attachment type chosen. The zip
			// and check-all boxes are optional.
			return true;
		}

		/// <summary>
		/// Rewrites filter ids through the "PP4_FILTERS" map and keeps every other token as it is.
		/// With a map of {12: 40}, "12|34|N|I" becomes "40|34|N|I". The map must contain the
		/// "PP4_FILTERS" key, or the indexer throws.
		/// </summary>
		public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData) {
			// Tokens are rebuilt one by one, with a pipe added only between non-empty tokens. For
			// example, "|N|I" comes back as "N|I".
			NewData = "";
			// Key of the id map for filters. Maps for other item kinds under other keys are not
			// used here.
			string type = "PP4_FILTERS";

			// filter is reset before each parse, although TryParse overwrites it anyway.
			int filter;
			foreach(string strFilter in OldData.Split("|".ToCharArray())) {
				// Empty tokens, such as those from a leading or doubled pipe, are dropped, so the
				// output never has empty segments.
				if(strFilter.Length > 0) {
					filter = 0;
					// Flag letters and ids of zero or less fail this test and are copied through
					// unchanged.
					if(int.TryParse(strFilter, out filter) && filter > 0) {
						// An id that is missing from the map keeps its old value, so a partial map
						// changes only the ids it lists.
						if(TranslateIDs[type].ContainsKey(filter)) {
							if(NewData.Length > 0) {
								NewData = NewData + "|";
							}
							NewData = NewData + TranslateIDs[type][filter].ToString();
						} else {
							if(NewData.Length > 0) {
								NewData = NewData + "|";
							}
							NewData = NewData + strFilter;
						}
					} else {
						if(NewData.Length > 0) {
							NewData = NewData + "|";
						}
						NewData = NewData + strFilter;
					}
				}
			}
			// Always reports success. Each token is either mapped or copied through unchanged, so
			// no input fails.
			return true;
		}
#endregion Implemented abstract function

#region Fill data
		/// <summary>
		/// Fill folder list
		/// </summary>
		private void FillFolderList(IAlbeNixEmailFolder parentFolder) {
			// Updates are suspended while the tree is cleared and refilled, and resumed at the
			// end, so it is redrawn once.
			treeviewItems.SuspendUpdate();
			treeviewItems.Items.Clear();
			Node node = new Node();
			node.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMFILEINFILTER_PREDEFINED_FILTERCAPTION");
			// Tagging the root with the parent folder lets the new-item and refresh handlers find
			// a folder even on the root. FillItemList still disables the grid there because of
			// image 2.
			node.Tag = parentFolder;
			// Image index 2 marks the root. FillItemList treats an index above 1 as a node with no
			// filter list, and the tree selection handler never swaps its icon.
			node.ImageIndex = 2;
			treeviewItems.Items.Add(node);

			// The root node is an added caption node with image 2. The real folders are copied
			// from the component's own tree beneath it, and each copy keeps the source node's Tag.
			foreach(Node z in parentFolder.ParentNode.Items) {
				// Only the children of the source ParentNode are copied, each with its whole
				// subtree, under the caption node.
				FillSubFolderList(z, node);
			}
			treeviewItems.ResumeUpdate();
		}

		/// <summary>
		/// Copies a node and all of its descendants recursively, always starting with the
		/// closed-folder image 0. A null createUnderNode adds the copy at the top level of the
		/// tree.
		/// </summary>
		private void FillSubFolderList(Node parentNode, Node createUnderNode) {
			Node tnN = new Node();
			tnN.Text = parentNode.Text;
			tnN.ImageIndex = 0;
			// The Tag is shared, not rebuilt, so selecting the copy hands FillItemList the same
			// folder object as the source node.
			tnN.Tag = parentNode.Tag;

			if(createUnderNode == null) {
				treeviewItems.Items.Add(tnN);
			} else {
				createUnderNode.Items.Add(tnN);
			}

			// Recursion goes as deep as the source tree, and child order is kept.
			foreach(Node z in parentNode.Items) {
				FillSubFolderList(z, tnN);
			}
		}

		/// <summary>
		/// Fill items for given folder.
		/// </summary>
		/// <param name="currentFolder">Folder whose filters are listed.</param>
		/// <param name="selectedFilters">Filters already selected.</param>
		private void FillItemList(IAlbeNixEmailFolder currentFolder, List<IFilter> selectedFilters) {
			// Any failure while reading permissions or filters is shown in a dialog. The grid may
			// then stay cleared and disabled from an earlier step.
			try {
				// New filters need both view and create rights, and a folder with no parent cannot
				// take new filters.
				btnNew.Enabled = currentFolder.Permissions.View && currentFolder.Permissions.Create && (currentFolder.Parent != null);
				// The predefined folder is recognised by its localized caption, so this check
				// depends on the resource string matching the folder name.
				btnNewFolder.Enabled = currentFolder.Permissions.Owner && !treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"));
				// A folder without view rights, or the root node (image 2), gets an emptied grid
				// that is also disabled. btnDelOne_Click checks Enabled to decide whether a
				// removed row may return to this grid.
				if(!currentFolder.Permissions.View || (treeviewItems.SelectedItem.ImageIndex > 1)) {
					gridAvailable.DataRows.Clear();
					gridAvailable.BackColor = Color.FromKnownColor(KnownColor.Window);
					gridAvailable.Enabled = false;
				} else {
					gridAvailable.DataRows.Clear();
					gridAvailable.ResetBackColor();
					gridAvailable.Enabled = true;

					// The table is opened on the folder's own Installation, with the pipe
					// configuration of the filter component, and is disposed when the loop ends.
					using(TableFilter table = new TableFilter(currentFolder.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
						gridAvailable.BeginInit();
						foreach(IFilter filter in table.GetFilterByAdminFolder(currentFolder)) {
							// Each listed filter gets its own FindFilter, whose predicate is run
							// over the selected list to see whether that filter is already chosen.
							TableFilter.FindFilter search = new TableFilter.FindFilter(filter);
							// Only file-type filters are listed, and any filter already in the
							// selected grid is left out, so one filter never appears in both
							// grids.
							if((filter.Type == FilterTypeEnum.File) && (selectedFilters.Find(new Predicate<IFilter>(search.FindFilterPredicate)) == null)) {
								DataRow row = gridAvailable.DataRows.AddNew();
								row.Cells["IMAGE"].Value = 0;
								row.Cells["NAME"].Value = filter.Name;
								row.Cells["DESC"].Value = filter.Description;
								row.Tag = filter;
								// Each row is committed before the next AddNew, so the THRESHOLD
								// cell stays unset for every row added here.
								row.EndEdit();
							}
						}
					}
					gridAvailable.EndInit();
					// The one-pixel width change forces the grid to redraw after the batch update.
					gridAvailable.Width += 1; //Trick until bug is fixed in Xceed.
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Fill selected items list.
		/// </summary>
		/// <param name="filterList">List of selected filters.</param>
		private void FillSelectedItemList(List<IFilter> filterList) {
			try {
				// Rows are cleared before BeginInit, so a reload replaces the list instead of
				// adding to it.
				gridSelected.DataRows.Clear();

				gridSelected.BeginInit();
				// Rows follow the order of filterList, which follows the ids in Data, so a SetData
				// and GetData round trip keeps the selection order.
				foreach(IFilter f in filterList) {
					DataRow row = gridSelected.DataRows.AddNew();
					row.Cells["IMAGE"].Value = 0;
					row.Cells["NAME"].Value = f.Name;
					row.Cells["DESC"].Value = f.Description;
					// The IFilter in the Tag is what GetData reads the id from and what
					// btnDelOne_Click compares by folder.
					row.Tag = f;
					row.EndEdit();
				}

				gridSelected.EndInit();
				gridSelected.Width += 1; //Trick until bug is fixed in Xceed.
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
#endregion Fill data

#region Button click
		/// <summary>
		/// Show the item context menu. Add the standard items.
		/// </summary>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt) {
			try {
				// The grid is stored on the menu bar's Tag. The menu handlers and the rename edit
				// events read the target grid back from there.
				GridControl grid = GetActiveGrid(sender);
				((Control)contextMenuBarItems).Tag = grid;

				// Right-clicking a cell first selects only its row, so the menu acts on the row
				// under the cursor. Points are converted to this control's coordinates because the
				// hidden menu bar is placed inside it.
				if(sender is DataCell) {
					DataCell cell = (DataCell)sender;
					grid.SelectedRows.Clear();
					grid.SelectedRows.Add(cell.ParentRow);
					grid.CurrentRow = cell.ParentRow;
					pt = cell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				} else {
					pt = grid.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Edit is offered whenever a row is selected, in either grid, because properties
				// can be opened for chosen filters too.
				contextMenuItemProperties.Visible = (grid.SelectedRows.Count > 0);
				contextMenuItemSep1.Visible = (grid.SelectedRows.Count > 0);
				// Rename, delete, duplicate and move act on filters in the database and are
				// offered only from the available grid. The selected grid gets edit and refresh
				// only.
				contextMenuItemRename.Visible = ((grid.SelectedRows.Count > 0) && (grid != gridSelected));
				contextMenuItemDelete.Visible = ((grid.SelectedRows.Count > 0) && (grid != gridSelected));
				contextMenuItemDuplicate.Visible = ((grid.SelectedRows.Count > 0) && (grid != gridSelected));
				contextMenuItemMove.Visible = ((grid.SelectedRows.Count > 0) && (grid != gridSelected));
				contextMenuItemSep2.Visible = ((grid.SelectedRows.Count > 0) && (grid != gridSelected));

				// Items in the predefined folder can only be edited or refreshed, never changed in
				// structure.
				if(treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"))) {
					contextMenuItemRename.Visible = false;
					contextMenuItemDelete.Visible = false;
					contextMenuItemDuplicate.Visible = false;
					contextMenuItemMove.Visible = false;
					contextMenuItemSep2.Visible = false;
				}

				// The hidden menu bar is shrunk to zero size and moved to the click point, so its
				// popup opens where the user clicked without the bar itself showing.
				contextMenuBarItems.Parent = this;
				// With docking off, the Left and Top values set below actually move the bar, so
				// the drop-down is placed at the converted click point.
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				// The parent item is hidden, so nothing draws on the bar. OpenDropDown below still
				// shows that item's child menu.
				contextMenuItemParent.Visible = false;
				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;

				contextMenuItemParent.OpenDropDown();
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Get the grid that raised the event, from the grid, a row or a cell.
		/// </summary>
		/// <returns></returns>
		private GridControl GetActiveGrid(object sender) {
			// Returns null for any other sender. Callers then fail when they use the grid, and
			// their catch blocks report the error.
			if(sender is GridControl) {
				return (GridControl)sender;
			}
			if(sender is DataRow) {
				return (sender as DataRow).GridControl;
			}
			if(sender is DataCell) {
				return (sender as DataCell).GridControl;
			}
			return null;
		}
#endregion Button click

#region Get selected filters
		/// <summary>
		/// Get the selected list of filters.
		/// </summary>
		/// <returns>List of selected IFilter</returns>
		private List<IFilter> GetSelectedFilters() {
			// The current selection is turned into the Data string and parsed back. This reads the
			// rows in gridSelected, and the flags are skipped because they do not parse as
			// numbers.
			string strData, strDescription;
			GetData(out strData, out strDescription);
			return GetSelectedFilters(strData);
		}

		/// <summary>
		/// Get the selected list of filters.
		/// </summary>
		/// <param name="Data">Selected filters formatted for conditions.</param>
		/// <returns>List of IFilter for selected data formatted for conditions.</returns>
		private List<IFilter> GetSelectedFilters(string Data) {
			// The result can be shorter than the number of ids. For example, "12|34|N|I" gives two
			// filters only if both ids still exist.
			List<IFilter> colFilters = new List<IFilter>();

			using(TableFilter table = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
				int iId;
				IFilter filter;
				// Only numeric tokens are ids. Flag tokens such as "N" fail TryParse, and ids no
				// longer in the table are dropped without notice.
				foreach(string str in Data.Split("|".ToCharArray())) {
					if(int.TryParse(str, out iId)) {
						// There is one table lookup per id, so the filters come fresh from the
						// database rather than from the row Tags.
						filter = table.GetFilterByID(iId);
						if(filter != null) {
							colFilters.Add(filter);
						}
					}
				}
			}
			return colFilters;
		}
#endregion Get selected filters

#region Events
		private void panelButtons_SizeChanged(object sender, System.EventArgs e) {
			// Centres the add and remove buttons vertically. With a height of 252 the top spacer
			// is 96, and the two 30-pixel buttons plus the 4-pixel gap span 96 to 160.
			panelButtonsTop.Height = panelButtons.Height / 2 - 30;
		}

		private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e) {
			// Keeps the available panel at half of the three panels' total width, less half the
			// button strip. With 264, 68 and 302 that is 634 / 2 - 34 = 283, and the selected
			// panel fills what is left.
			panelAvail.Width = (panelAvail.Width + panelButtons.Width + panelSel.Width)/2 - panelButtons.Width / 2;
		}

		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e) {
			// The wait cursor stays for the whole refill and is removed when the using block
			// disposes it.
			using(new SleepCursor(FindForm())) {
				if(treeviewItems.SelectedItem != null) {
					// Only one folder shows the open icon (1) at a time. The earlier one reverts
					// to 0, and the root keeps image 2 and is never tracked.
					if(_lastSelectedItem != null) {
						_lastSelectedItem.ImageIndex = 0;
					}
					if(treeviewItems.SelectedItem.ImageIndex < 2) {
						treeviewItems.SelectedItem.ImageIndex = 1;
						_lastSelectedItem = treeviewItems.SelectedItem;
					}

					// The available list is refilled on every tree change, leaving out whatever is
					// in the selected grid at that moment.
					FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				} else {
					//** clear list
					gridAvailable.DataRows.Clear();
				}
			}
		}

		/// <summary>
		/// Add is possible only while rows are selected in the available grid. Moving the rows
		/// clears the selection, which turns the button off again.
		/// </summary>
		private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e) {
			btnAddOne.Enabled = (gridAvailable.SelectedRows.Count > 0);
		}

		/// <summary>
		/// Remove works the same way for the selected grid.
		/// </summary>
		private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e) {
			btnDelOne.Enabled = (gridSelected.SelectedRows.Count > 0);
		}

		/// <summary>
		/// Also wired to double-click on every cell of the available grid, so a double-click moves
		/// that grid's selected rows.
		/// </summary>
		private void btnAddOne_Click(object sender, EventArgs e) {
			try {
				// Both grids are put into batch update together, because each loop pass adds a row
				// to one grid and removes a row from the other.
				gridAvailable.BeginInit();
				gridSelected.BeginInit();

				// Always takes index 0, because removing a row from the available grid also
				// removes it from SelectedRows. The loop ends when none are left.
				while(gridAvailable.SelectedRows.Count > 0) {
					DataRow availRow = gridAvailable.SelectedRows[0] as DataRow;
					DataRow selRow = gridSelected.DataRows.AddNew();

					// Every column value and the Tag are copied, so GetData can still read the
					// filter id from the moved row.
					foreach(Column col in gridAvailable.Columns) {
						// Values are copied by field name, which works because both grids declare
						// NAME, DESC, IMAGE and THRESHOLD with the same types.
						selRow.Cells[col.FieldName].Value = availRow.Cells[col.FieldName].Value;
					}

					selRow.Tag = availRow.Tag;
					selRow.EndEdit();
					gridAvailable.DataRows.Remove(availRow);
				}

				gridAvailable.EndInit();
				gridSelected.EndInit();
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Also wired to double-click on every cell of the selected grid.
		/// </summary>
		private void btnDelOne_Click(object sender, EventArgs e) {
			try {
				gridAvailable.BeginInit();
				gridSelected.BeginInit();

				while(gridSelected.SelectedRows.Count > 0) {
					DataRow selRow = gridSelected.SelectedRows[0] as DataRow;
					IFilter filter = selRow.Tag as IFilter;
					// A removed filter returns to the available grid only if that grid is enabled
					// and shows the filter's own folder. Otherwise it is only dropped from the
					// selection and comes back when its folder is opened.
					if(gridAvailable.Enabled && (filter.Folder.Id == (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id)) {
						DataRow availRow = gridAvailable.DataRows.AddNew();

						foreach(Column col in gridAvailable.Columns) {
							availRow.Cells[col.FieldName].Value = selRow.Cells[col.FieldName].Value;
						}

						availRow.Tag = selRow.Tag;
						availRow.EndEdit();
					}

					// Each selected row is removed, whether or not it was put back into the
					// available grid.
					gridSelected.DataRows.Remove(selRow);
				}

				gridAvailable.EndInit();
				gridSelected.EndInit();
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Create a new filter in the chosen folder.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e) {
			try {
				// The root node also qualifies, because its Tag is the parent folder. btnNew is
				// disabled there unless FillItemList found view and create rights and a parent
				// folder.
				if((treeviewItems.SelectedItem != null) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)) {

					// The wizard is limited to file-type filters. The list is refilled only when
					// the wizard reports that an item was created.
					if((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", FilterTypeEnum.File.ToString(), false)) {
						// The refill passes the current selection, so a new filter appears only in
						// the available grid.
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
					}
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Create a new file filter folder in the chosen folder.
		/// </summary>
		private void btnNewFolder_Click(object sender, System.EventArgs e) {
			if((treeviewItems.SelectedItem != null) && (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)) {
				// The dialog opens with the picked folder as parent. A null result, such as from a
				// cancelled dialog, leaves the tree as it is.
				IAlbeNixEmailFolder folder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(FindForm(), false);
				if(folder != null) {
					// The tree is rebuilt from the component, which clears it, so the folder
					// selection has to be made again.
					FillFolderList(_component.ParentFolder);
					if(treeviewItems.Items.Count > 0) {
						// The selection goes back to the root, not to the new folder, so the
						// available grid is emptied and disabled.
						treeviewItems.SelectedItem = treeviewItems.Items[0];
					}
				}
			}
		}

		/// <summary>
		/// Jump to highlight value. Used for item list.
		/// </summary>
		private void gridAvailable_KeyPress(object sender, KeyPressEventArgs e) {
			try {
				// Each grid's type-ahead search object is created on the first key press and then
				// reused.
				if(_gridAvailableSearch == null) {
					// The search matches typed characters against the NAME column of this grid.
					_gridAvailableSearch = new XceedGridSearch(gridAvailable, "NAME");
				}
				// Any search failure is ignored so that typing never raises an error dialog.
				_gridAvailableSearch.DoSearch(e.KeyChar);
			} catch { }
		}

		/// <summary>
		/// Jump to highlight value. Used for selected list.
		/// </summary>
		private void gridSelected_KeyPress(object sender, KeyPressEventArgs e) {
			try {
				if(_gridSelectedSearch == null) {
					_gridSelectedSearch = new XceedGridSearch(gridSelected, "NAME");
				}
				_gridSelectedSearch.DoSearch(e.KeyChar);
			} catch { }
		}

		/// <summary>
		/// Shared by both grids and by their name, description and image cells. Only the
		/// context-menu key acts, and all other keys return at once.
		/// </summary>
		private void gridAvailable_KeyUp(object sender, KeyEventArgs e) {
			try {
				//** check for menu key
				if(e.KeyCode != Keys.Apps) {
					return;
				}

				GridControl grid = GetActiveGrid(sender);

				// The menu opens from the grid's Left and Top values, not at a row, and the rows
				// already selected stay as they are.
				ShowItemContextMenu(sender, new System.Drawing.Point(grid.Left, grid.Top));
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Shared by both grids and by their name, description and image cells. A right click on a
		/// cell gives cell-relative coordinates, which ShowItemContextMenu converts.
		/// </summary>
		private void gridAvailable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				//** check for right button down
				if(e.Button != MouseButtons.Right) {
					return;
				}

				ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
#endregion Events

#region Popup menu
		private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e) {
			try {
				// The Tag is set only when a context menu opens, and renaming starts only from
				// that menu, so an edit that did not begin there is ignored.
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}

				GridControl grid = (GridControl)contextMenuBarItems.Tag;
				DataCell cell = (DataCell)sender;

				// Cell navigation is turned on only while renaming, and is turned off again as
				// soon as the edit ends.
				grid.AllowCellNavigation = false;

				// Unchanged, empty or over-100-character names cancel the edit and leave the
				// stored name as it was.
				if(e.NewValue == cell.Value) {
					e.Cancel = true;
					return;
				}
				if(e.NewValue.ToString().Trim().Length == 0) {
					MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
				if(e.NewValue.ToString().Length > 100) {
					MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}

				// The uniqueness check and the update both go through the filter component's
				// Installation and run as its User.
				using(TableFilter table = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
					IFilter filter = cell.ParentRow.Tag as IFilter;

					// The name must be unique inside the selected folder. The filter being renamed
					// is passed so that it does not count against itself.
					if(table.FilterExists((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, e.NewValue.ToString(), filter)) {
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
					// The new name is set on the filter object before the update. If UpdateFilter
					// fails, the edit is cancelled but the object keeps the new name.
					filter.Name = e.NewValue.ToString();
					if(!table.UpdateFilter(_component.Installation.User, filter)) {
						MessageBox.Show(FindForm(), 
							ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), 
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// The Tag is set back to the renamed filter object, and GetData then reads the
					// same id.
					cell.ParentRow.Tag = filter;
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Resets navigation after any edit ends, including a cancelled one, so the grid goes back
		/// to whole-row selection.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e) {
			// Shares the Tag check with the menu handlers, so an edit with no menu opened first
			// changes nothing.
			if(!(contextMenuBarItems.Tag is GridControl)) {
				return;
			}

			GridControl grid = (GridControl)contextMenuBarItems.Tag;
			grid.AllowCellNavigation = false;
		}

		private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e) {
			try {
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}

				GridControl grid = (GridControl)contextMenuBarItems.Tag;

				if(grid.SelectedRows.Count > 0) {
					DataRow row = grid.SelectedRows[0] as DataRow;

					IAlbeNixEmailFolder currentFolder = treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;
					Form frm = FindForm();
					// Property pages are chosen by the filter's type. In this control only file
					// filters are listed, because FillItemList shows no other type.
					ucBaseWizard[] pages = _component.GetPropertyPages((row.Tag as IFilter).Type);
					IFilter item = row.Tag as IFilter;

					// ItemProperties works on the folder picked in the tree. The list is refilled
					// only when it returns true.
					if(currentFolder.ItemProperties(frm, pages, item, ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false)) {
						FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
					}
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemRename_Click(object sender, SmartItemClickEventArgs e) {
			try {
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}

				GridControl grid = (GridControl)contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					// Navigation and a writable NAME cell are needed before EnterEdit can put the
					// cell into edit mode.
					grid.AllowCellNavigation = true;
					DataRow row = grid.SelectedRows[0] as DataRow;
					row.Cells["NAME"].ReadOnly = false;
					// Entering edit now leads to DataCellName_LeavingEdit when the user commits,
					// which checks and saves the name, and then to EditLeft, which turns
					// navigation off.
					row.Cells["NAME"].EnterEdit();
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemDuplicate_Click(object sender, SmartItemClickEventArgs e) {
			try {
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}
				GridControl grid = (GridControl)contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					// A progress form is shown while the copy and its elements are written, and
					// closes when the using block ends.
					using(new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {
						DataRow row = grid.SelectedRows[0] as DataRow;
						IFilter item = row.Tag as IFilter;

						// Tries the duplicate name first and then the alternate name with counter
						// 0, 1, 2 and so on, up to Int16.MaxValue tries. Only names in the grid
						// being shown are checked, not the whole folder.
						string strName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", item.Name);
						for(int iAppend = 0; iAppend < Int16.MaxValue; iAppend++) {
							// The list of names is rebuilt from the grid on every pass. For
							// example, if both the duplicate name and the alternate with 0 are
							// taken, the alternate with 1 is used.
							if(!XceedUtils.GetAllRowsColumnString(grid.DataRows, "NAME", false).Contains(strName)) {
								break;
							}
							strName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", item.Name, iAppend.ToString());
						}

						using(TableFilter table = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							// The copy gets a new Guid and every one of the source filter's
							// elements, each also with a new Guid. The copy is made in the source
							// filter's folder.
							IFilter filterNew = table.AddFilter(_component.Installation.User, item.Folder, item.Type, item.PredefinedType, strName, item.Description, item.UseScore, item.UseWholeWord, item.ScoreThreshold, Guid.NewGuid(), item.GenericAction);

							using(TableFilterElem tableElem = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
								// Every element of the source filter is copied to the new filter,
								// keeping its scope, expression, count setting, score and user.
								foreach(IFilterElem elem in tableElem.FilterElems(item, null)) {
									tableElem.AddFilterElem(_component.Installation.User, filterNew, elem.Scope, elem.Expression, elem.CountMultiple, elem.Score, elem.User, Guid.NewGuid());
								}
							}
						}
					}

					// The grid is refilled for the folder picked in the tree, so the copy appears
					// if that folder is the source filter's folder.
					FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemMove_Click(object sender, SmartItemClickEventArgs e) {
			try {
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}

				GridControl grid = (GridControl)contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					DataRow row = grid.SelectedRows[0] as DataRow;
					IFilter filter = row.Tag as IFilter;

					// A name clash in the target folder stops the move before anything is saved.
					frmMoveToFolder frm = new frmMoveToFolder(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, true);
					// Nothing happens unless the move dialog returns OK. Its DestinationFolder is
					// then the target.
					if(frm.ShowDialog(FindForm()) == DialogResult.OK) {
						using(TableFilter table = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							// This check passes only the folder id and the name, with no filter to
							// leave out, so any filter there with the same name blocks the move.
							if(table.FilterExists(frm.DestinationFolder.Id, filter.Name)) {
								MessageBox.Show(FindForm(),
									ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", filter.Name, frm.DestinationFolder.Name), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK, 
									MessageBoxIcon.Error);
								return;
							}

							filter.Folder = frm.DestinationFolder;
							if(!table.UpdateFilter(_component.Installation.User, filter)) {
								MessageBox.Show(FindForm(), 
									ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", filter.Name), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK, 
									MessageBoxIcon.Error);
							}
							// The row is removed even when the update fails, because the filter
							// object already points to the new folder.
							row.Remove();
						}
					}
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e) {
			try {
				if(!(contextMenuBarItems.Tag is GridControl)) {
					return;
				}

				GridControl grid = (GridControl)contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					DataRow row = grid.SelectedRows[0] as DataRow;
					IFilter item = row.Tag as IFilter;

					// Nothing is deleted unless the user confirms with Yes.
					if(MessageBox.Show(FindForm(), 
						ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", item.Name), 
						ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question) == DialogResult.Yes) {
						// The elements are deleted before the filter that owns them.
						using(TableFilterElem tableElem = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							tableElem.DeleteAllFilterElem(item);
						}
						using(TableFilter table = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							table.DeleteFilter(item);
						}
						// The row is taken out only of the grid the menu was opened on. Delete is
						// hidden for the selected grid, so that is the available grid.
						row.Remove();
					}
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// The root node also passes this check, because its Tag is the parent folder, and
				// FillItemList then leaves the grid empty and disabled.
				if(treeviewItems.SelectedItem.Tag != null) {
					FillItemList(treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
			} catch(Exception ex) {
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
#endregion Popup menu

		/// <summary>
		/// The text area is read-only with its caret hidden, so clicking it is the only way,
		/// besides the button, to open the list.
		/// </summary>
		private void comboCheck_Click(object sender, EventArgs e) {
			// Clicking the read-only text area toggles the drop-down, so the whole box works like
			// a drop-down list.
			comboCheck.DroppedDown = !comboCheck.DroppedDown;
		}

		/// <summary>
		/// Runs on every open and close, and keeps the list as wide as the box, with its own height
		/// unchanged.
		/// </summary>
		private void comboCheck_DroppedDownChanged(object sender, EventArgs e) {
			//** set width to same as control. Only checked on dropped down, other action would trigger height change.
			comboCheck.DropDownSize = new Size(comboCheck.Width, comboCheck.DropDownSize.Height);
		}
	}
#endregion ucCondFileInFilter
}
