/*
 * Provides a rule-condition editor in which the user picks one or more message filters. A folder
 * tree on the left selects which filters the "available" grid lists, and chosen filters move into
 * the "selected" grid. SetData looks up the filters component and stores it in _component. It then
 * rebuilds the selected grid from a pipe-separated ID string, fills the tree and selects its first
 * node. Every tree selection change refills the available grid, leaving out filters already
 * selected. GetData turns the selected rows back into the ID string plus a readable description. A
 * hidden menu bar acts as a right-click menu; its Tag records which grid it was opened on, and the
 * menu, rename and edit handlers read that Tag to edit, rename, duplicate, move or delete stored
 * filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.Utils.Collections;
using Column = Xceed.Grid.Column;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// rule condition dialog for selecting filters
	/// </summary>
	public class ucCondSenderInFilter : ucBaseRuleDialog
	{
		#region construction / destruction

		/// <summary>
		/// initialize ucCondSenderInFilter
		/// </summary>
		public ucCondSenderInFilter(ICondition condition) {
			// Any failure during setup is caught and shown in an frmException dialog instead of
			// reaching the caller, so the control can end up only partly labelled.
			try {
				InitializeComponent();

				// set font
				FontUtils.UpdateFont(this);

				// adjust size to resolution
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				// available
				lblFolders.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_LBLFOLDERS");
				lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_LBLAVAILABLE");
				// The IMAGE cells hold an integer index, and this viewer draws the matching
				// picture from imagelistItems; every row sets IMAGE to
				// AlbeNixEmailSubItemsImages.Filter.
				colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
				// Both grids take their column titles from the same resource keys, so a title
				// change affects the available and selected grids alike.
				colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_COLNAME");
				colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_COLDESC");

				// selected
				lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_LBLSELECTED");
				colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
				colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_COLNAME");
				colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_COLDESC");

				// context menu
				contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				// buttons
				btnNew.Text = ResourceUtils.GetString("BTN_NEW");				
				// Both buttons get the same caption; only their images and tooltips tell them
				// apart.
				btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");				

				// tooltips
				toolTip.SetToolTip(btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_TOOLTIP_NEWITEM"));
				toolTip.SetToolTip(btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The size is saved before the components are disposed, and LoadControlSize in the
			// constructor restores it for the next instance. Exceptions are shown in a dialog and
			// do not propagate out of Dispose.
			try {
				if(disposing) {
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null) {
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}

		#endregion

		#region overriden properties

		/// <summary>
		/// caption image
		/// </summary>
		public override Image CaptionImage {
			get {
				// picCaption and picCategory are hidden picture boxes that carry images loaded
				// from resources, and these properties expose those images to the base dialog.
				return picCaption.Image;
			}
		}
		/// <summary>
		/// category image
		/// </summary>
		public override Image CategoryImage {
			get {
				return picCategory.Image;
			}
		}
		/// <summary>
		/// minimum size
		/// </summary>
		public override Size MinimumSize {
			get {
				// The minimum size is a fixed 700 by 400, independent of the 784 by 340 size set
				// in the designer code.
				return new Size(700, 400);
			}
		}

		#endregion

		#region overriden methodes

		/// <summary>
		/// initialize the dialog
		/// </summary>
		/// <param name="component">this component</param>
		/// <param name="Data">data from condition</param>
		public override void SetData(IAlbeNixEmailComponent component, string Data) {
			// The component passed in is used only to find the filters component by its DLL name.
			// From then on, _component refers to that filters component, and every later
			// TableFilter call uses its installation.
			IAlbeNixEmailComponent filterComponent = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
			if(filterComponent == null) {
				// A missing filters component raises an exception that is not caught here, so it
				// reaches the caller of SetData.
				throw new Exception("Filter component not found");
			}
			_component = filterComponent;
			
			// The selected grid must be filled before the tree. Refilling the available grid calls
			// GetSelectedFilters(), which reads gridSelected to decide which filters to leave out.
			FillSelectedItemList(GetSelectedFilters(Data));

			// fill folder treeview
			FillFolderList(_component.ParentFolder);

			// select first node
			if(treeviewItems.Items.Count > 0) {
				// FillFolderList puts everything under one predefined root, so Items[0] is that
				// root. Selecting it changes the tree selection, and
				// treeviewItems_SelectedItemChanged handles that by filling the available grid.
				treeviewItems.SelectedItem = treeviewItems.Items[0];
			}
		}

		/// <summary>
		/// get the data from the dialog
		/// </summary>
		/// <param name="Data">data for the condition</param>
		/// <param name="Description">readable description for the condition</param>
		public override void GetData(out string Data, out string Description) {
			// Walks the selected rows in grid order. IDs are joined with "|" and names with ",".
			// Example: rows (12, "Spam") and (7, "Ads") give Data "12|7" and Description
			// "Spam,Ads". An empty grid leaves both strings empty.
			Data = "";
			Description = "";

			foreach(DataRow dataRowSelected in gridSelected.DataRows) {
				if(Data.Length > 0) {
					Data += "|";
				}
				// Each selected row's Tag must hold an IFilter. FillSelectedItemList and
				// btnAddOne_Click both set it.
				Data += (dataRowSelected.Tag as IFilter).Id.ToString();

				if(Description.Length > 0) {
					Description += ",";
				}
				Description += dataRowSelected.Cells["NAME"].Value.ToString();
			}
		}

		/// <summary>
		/// check selections for validness before closing
		/// </summary>
		/// <param name="ShowMessage">true: show warning message if invalid</param>
		/// <returns>true: selection is valid</returns>
		public override bool ValidateSelection(bool ShowMessage) {

			// The only validity rule is that at least one filter is selected.
			if(gridSelected.DataRows.Count == 0) {
				if(ShowMessage) {
					MessageBox.Show(
						FindForm(),
						ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_VALIDATION_NOOPTIONSPECIFIED"),
						ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk
					);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// Translate ID's in Data to the newly imported DB
		/// </summary>
		/// <param name="folder">the folder</param>
		/// <param name="TranslateIDs">Dictionary of old and new TargetTableName:DBID's</param>
		/// <param name="OldData">old data set</param>
		/// <param name="NewData">translated data set</param>
		/// <returns>true: translate successful</returns>
		public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData) {
			// Splits OldData on "|" and skips empty parts. A positive integer ID found in the
			// "PP4_FILTERS" map is replaced by its new ID; every other part is kept as it was.
			// Example: "5|9|x" with the map {5→105} gives "105|9|x". The method always returns
			// true.
			NewData = "";
			string TargetTableName = "";
			Dictionary<int, int> FilterIDs;

			TargetTableName = "PP4_FILTERS";
			int _oldID;
			foreach(string _strId in OldData.Split("|".ToCharArray())) {
				if(_strId.Length > 0) {
					_oldID = 0;
					if(int.TryParse(_strId, out _oldID) && _oldID > 0) {
						// The "PP4_FILTERS" entry is looked up only after a positive ID has been
						// parsed. The dictionary indexer throws if that key is missing, so OldData
						// with no positive numeric IDs never needs the key.
						FilterIDs = TranslateIDs[TargetTableName];
						if(FilterIDs.ContainsKey(_oldID)) {
							if(NewData.Length > 0) {
								NewData += "|";
							}
							NewData += FilterIDs[_oldID].ToString();
						} else {
							if(NewData.Length > 0) {
								NewData += "|";
							}
							// An ID with no entry in the map is copied through unchanged.
							NewData += _strId;
						}
					} else {
						if(NewData.Length > 0) {
							NewData += "|";
						}
						// Non-numeric, zero or negative parts such as "x", "0" or "-3" pass
						// through unchanged.
						NewData += _strId;
					}
				}
			}
			return true;
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondSenderInFilter));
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
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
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
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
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
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.SuspendLayout();
			// 
			// panelAvail
			// 
			this.panelAvail.Controls.Add(this.winPanel4);
			this.panelAvail.Controls.Add(this.winPanel2);
			this.panelAvail.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAvail.Location = new System.Drawing.Point(150, 24);
			this.panelAvail.Name = "panelAvail";
			this.panelAvail.Size = new System.Drawing.Size(264, 316);
			this.panelAvail.TabIndex = 18;
			// 
			// winPanel4
			// 
			this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Bump;
			this.winPanel4.Controls.Add(this.gridAvailable);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(0, 20);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(264, 296);
			this.winPanel4.TabIndex = 21;
			this.winPanel4.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.gridAvailable.Size = new System.Drawing.Size(262, 294);
			this.gridAvailable.TabIndex = 19;
			this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
			this.gridAvailable.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			// 
			// cellcolumnManagerRow1column1
			// 
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			// 
			// cellcolumnManagerRow1column11
			// 
			this.cellcolumnManagerRow1column11.Initialize("DESC");
			// 
			// cellcolumnManagerRow1column12
			// 
			this.cellcolumnManagerRow1column12.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow1column13
			// 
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
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.column2.VisibleIndex = 2147483647;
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
			this.gridSelected.Size = new System.Drawing.Size(300, 294);
			this.gridSelected.TabIndex = 19;
			this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
			this.gridSelected.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			// 
			// cellcolumnManagerRow2column1
			// 
			this.cellcolumnManagerRow2column1.Initialize("NAME");
			// 
			// cellcolumnManagerRow2column11
			// 
			this.cellcolumnManagerRow2column11.Initialize("DESC");
			// 
			// cellcolumnManagerRow2column12
			// 
			this.cellcolumnManagerRow2column12.Initialize("IMAGE");
			// 
			// cellcolumnManagerRow2column13
			// 
			this.cellcolumnManagerRow2column13.Initialize("THRESHOLD");
			// 
			// panelSel
			// 
			this.panelSel.Controls.Add(this.winPanel5);
			this.panelSel.Controls.Add(this.winPanel3);
			this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSel.Location = new System.Drawing.Point(482, 24);
			this.panelSel.Name = "panelSel";
			this.panelSel.Size = new System.Drawing.Size(302, 316);
			this.panelSel.TabIndex = 20;
			// 
			// winPanel5
			// 
			this.winPanel5.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Bump;
			this.winPanel5.Controls.Add(this.gridSelected);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel5.Location = new System.Drawing.Point(0, 20);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(302, 296);
			this.winPanel5.TabIndex = 27;
			this.winPanel5.UIStyle = Xceed.UI.UIStyle.Standard2003;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.lblSel);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(302, 20);
			this.winPanel3.TabIndex = 26;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.panelButtons.Size = new System.Drawing.Size(68, 316);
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
			this.btnDelOne.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.btnAddOne.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.panelButtonsLeft.Size = new System.Drawing.Size(4, 316);
			this.panelButtonsLeft.TabIndex = 2;
			// 
			// panelButtonsRight
			// 
			this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
			this.panelButtonsRight.Name = "panelButtonsRight";
			this.panelButtonsRight.Size = new System.Drawing.Size(4, 316);
			this.panelButtonsRight.TabIndex = 3;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.treeviewItems);
			this.panel4.Controls.Add(this.winPanel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 24);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(148, 316);
			this.panel4.TabIndex = 22;
			// 
			// treeviewItems
			// 
			this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeviewItems.ItemsImageList = this.imagelistTree;
			this.treeviewItems.Location = new System.Drawing.Point(0, 20);
			this.treeviewItems.Name = "treeviewItems";
			this.treeviewItems.Size = new System.Drawing.Size(148, 296);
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
			this.winPanel1.Controls.Add(this.picCategory);
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.lblFolders);
			this.winPanel1.Controls.Add(this.btnNewFolder);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(148, 20);
			this.winPanel1.TabIndex = 25;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Standard2003;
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
			this.splitter1.Size = new System.Drawing.Size(2, 316);
			this.splitter1.TabIndex = 23;
			this.splitter1.TabStop = false;
			// 
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			// 
			// contextMenuBarItems
			// 
			this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					  this.contextMenuItemParent});
			this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBarItems.Name = "contextMenuBarItems";
			this.contextMenuBarItems.Size = new System.Drawing.Size(784, 24);
			this.contextMenuBarItems.TabIndex = 107;
			this.contextMenuBarItems.Text = "contextMenuBarItems";
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Standard2003;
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
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(42, 3);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 110;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(66, 3);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 109;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucCondSenderInFilter
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelSel);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelAvail);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucCondSenderInFilter";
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
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region XceedGrid

		/// <summary>
		/// Container that owns the tree view, image lists, menu bar and tooltip created with it;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelAvail;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.Column colAvailName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column column2;
		private Xceed.Grid.Column colAvailDesc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.GridControl gridAvailable;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.Column colSelName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
		private Xceed.Grid.DataCell celldataRowTemplate2column1;
		private Xceed.Grid.Column colSelDesc;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;
		private Xceed.Grid.DataCell celldataRowTemplate2column11;
		private System.Windows.Forms.Panel panelSel;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelButtonsTop;
		private System.Windows.Forms.Panel panelButtonsLeft;
		private System.Windows.Forms.Panel panelButtonsRight;
		private System.Windows.Forms.Panel panelButtonsSep1;
		private Xceed.Grid.GridControl gridSelected;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colSelImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
		private Xceed.Grid.DataCell celldataRowTemplate2column12;
		private Xceed.Grid.Column colAvailImage;

		#endregion

		#region private handles

		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ImageList imagelistTree;

		/// <summary>
		/// Tree node whose icon was last switched to folder_open, kept so that the next selection
		/// change can switch it back to the folder icon.
		/// </summary>
		private Xceed.SmartUI.SmartItem _lastSelectedItem = null;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.Column colAvailThreshold;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column13;
		private Xceed.Grid.DataCell celldataRowTemplate2column13;
		private Xceed.Grid.Column colSelThreshold;

		/// <summary>
		/// Filters component set by SetData and null before that. FillFolderList, FillItemList,
		/// GetSelectedFilters and every menu handler dereference it, so SetData has to run first.
		/// </summary>
		private IAlbeNixEmailComponent _component = null;

		// search objects
		private XceedGridSearch _gridAvailableSearch = null;
		/// <summary>
		/// Each grid gets its search helper on the first key press in that grid and reuses it
		/// afterwards.
		/// </summary>
		private XceedGridSearch _gridSelectedSearch = null;

		#endregion

		private System.Windows.Forms.Splitter splitter1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblAvail;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Label lblSel;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinButton btnAddOne;
		private Xceed.Editors.WinButton btnDelOne;
		private System.Windows.Forms.Label lblFolders;
		private Xceed.Editors.WinButton btnNewFolder;
		/// <summary>
		/// Hidden menu bar used only to host the popup. ShowItemContextMenu stores the target grid
		/// in its Tag, and the menu, rename and edit handlers read it back from there.
		/// </summary>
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
		private Xceed.Editors.WinPanel winPanel4;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Editors.WinPanel winPanel5;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Viewers.NumericViewer numericViewer3;
		private Xceed.Grid.Editors.NumericEditor numericEditor3;
		private Xceed.Grid.Viewers.NumericViewer numericViewer4;
		private Xceed.Grid.Editors.NumericEditor numericEditor4;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;

		private ICondition _condition = null;

		#region task list menu

		/// <summary>
		/// fill the folder treeview
		/// </summary>
		/// <param name="parentFolder">where to start</param>
		private void FillFolderList(IAlbeNixEmailFolder parentFolder) {
			// Tree updates are suspended while every node is cleared and rebuilt, then resumed at
			// the end.
			treeviewItems.SuspendUpdate();
			treeviewItems.Items.Clear();

			// predefeined
			Node predefinedRoot = new Node();
			// The root is tagged with the filters component's parent folder and shows the filter
			// image. In FillItemList, the tree icon index is compared with folder_open, and that
			// comparison decides whether a node's filters are listed.
			predefinedRoot.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_PREDEFINED_FILTERCAPTION");
			predefinedRoot.Tag = parentFolder;
			predefinedRoot.ImageIndex = (int) AlbeNixEmailFolderImages.filter;
			treeviewItems.Items.Add(predefinedRoot);

			// AntiSpam
			if(
				((IAlbeNixEmailInstallation) parentFolder.Installation).License.Application == LicenseApplicationTypeEnum.PPSmtpAddin ||
				((IAlbeNixEmailInstallation) parentFolder.Installation).License.Application == LicenseApplicationTypeEnum.PPSmtpInOut ||
				((IAlbeNixEmailInstallation) parentFolder.Installation).License.Application == LicenseApplicationTypeEnum.PPSmtpInOutNoPush ||
				((IAlbeNixEmailInstallation) parentFolder.Installation).License.Application == LicenseApplicationTypeEnum.PPSmtpNoPushProxy
			) {
				// This node is added only when the installation's license application is one of
				// the four SMTP types tested above and the black/white-list component is
				// installed. The node is tagged with that component's parent folder.
				IAlbeNixEmailComponent BWComponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
				if(BWComponent != null) {
					Node childAntiSpamBW = new Node();
					childAntiSpamBW.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSENDERINFILTER_PREDEFINED_FOLDERNAME");
					childAntiSpamBW.Tag = BWComponent.ParentFolder;
					childAntiSpamBW.ImageIndex = (int) AlbeNixEmailFolderImages.folder;
					predefinedRoot.Items.Add(childAntiSpamBW);
				}
			}

			// sub folders
			foreach(Node item in parentFolder.ParentNode.Items) {
				// Each child of the parent folder's tree node is copied recursively under the
				// predefined root, so the whole folder hierarchy hangs below that single root.
				FillSubFolderList(item, predefinedRoot);
			}

			treeviewItems.ResumeUpdate();
		}
		/// <summary>
		/// fill a folder item
		/// </summary>
		/// <param name="parentNode">parent node to insert</param>
		/// <param name="createUnderNode">create under node</param>
		private void FillSubFolderList(Node parentNode, Node createUnderNode) {

			// insert into tree
			Node newNode = new Node();
			// Each copy takes the source node's text and its Tag, which is the folder object, and
			// always gets the closed-folder icon. The recursion goes as deep as the source tree.
			newNode.Text = parentNode.Text;
			newNode.ImageIndex = (int) AlbeNixEmailFolderImages.folder;
			newNode.Tag = parentNode.Tag;
			// When no target node is given, the copy is added at the top level. FillFolderList
			// always passes a target node.
			if(createUnderNode == null) {
				treeviewItems.Items.Add(newNode);
			} else {
				createUnderNode.Items.Add(newNode);
			}

			// iterate subfolders
			foreach(Node item in parentNode.Items) {
				this.FillSubFolderList(item, newNode);
			}
		}
		/// <summary>
		/// fill filter tasklist
		/// </summary>
		/// <param name="currentFolder">folder to list</param>
		/// <param name="selectedFilters">list of selected filters</param>
		private void FillItemList(IAlbeNixEmailFolder currentFolder, List<IFilter> selectedFilters) {
			try {
				// The new-filter button needs both View and Create permission, and the folder must
				// have a parent, which excludes a top-level folder.
				btnNew.Enabled = currentFolder.Permissions.View && currentFolder.Permissions.Create && currentFolder.Parent != null;
				// The new-folder button needs Owner permission and is turned off when the selected
				// node's display text equals the predefined folder name resource. The check
				// compares text, not the folder object.
				btnNewFolder.Enabled = currentFolder.Permissions.Owner && !treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"));
				// The grid is cleared and disabled, without any database access, when the folder
				// cannot be viewed or when the node's icon index is above folder_open.
				if(!currentFolder.Permissions.View || treeviewItems.SelectedItem.ImageIndex > (int) AlbeNixEmailFolderImages.folder_open) {
					gridAvailable.DataRows.Clear();
					gridAvailable.BackColor = SystemColors.Window;
					gridAvailable.Enabled = false;
					return;
				}
				gridAvailable.DataRows.Clear();
				// The back colour set by the disabled branch is reset when the grid becomes usable
				// again.
				gridAvailable.ResetBackColor();
				gridAvailable.Enabled = true;
				// The filter table is opened with the folder's installation and the component's
				// configuration pipe, and it is disposed when the block ends.
				using(TableFilter filterData = new TableFilter(currentFolder.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
					gridAvailable.BeginInit();

					foreach(IFilter filter in filterData.GetFilterByAdminFolder(currentFolder)) {
						TableFilter.FindFilter finder = new TableFilter.FindFilter(filter);
						// Only Message-type filters that are not already in selectedFilters are
						// listed, so a filter never appears in both grids at once.
						if(filter.Type == FilterTypeEnum.Message && selectedFilters.Find(finder.FindFilterPredicate) == null) {
							DataRow dataRow = gridAvailable.DataRows.AddNew();
							dataRow.Cells["IMAGE"].Value = (int) AlbeNixEmailSubItemsImages.Filter;
							dataRow.Cells["NAME"].Value = filter.Name;
							dataRow.Cells["DESC"].Value = filter.Description;
							dataRow.Tag = filter;
							dataRow.EndEdit();
						}
					}
				}
				gridAvailable.EndInit();
				gridAvailable.Width++;
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// fill selected item list
		/// </summary>
		private void FillSelectedItemList(List<IFilter> filterList) {
			try {
				// The selected grid is rebuilt from the list with the same IMAGE, NAME and DESC
				// layout as the available grid. THRESHOLD is left unset in both grids.
				gridSelected.DataRows.Clear();

				gridSelected.BeginInit();
				foreach(IFilter filter in filterList) {
					DataRow dataRow = gridSelected.DataRows.AddNew();
					dataRow.Cells["IMAGE"].Value = (int) AlbeNixEmailSubItemsImages.Filter;
					dataRow.Cells["NAME"].Value = filter.Name;
					dataRow.Cells["DESC"].Value = filter.Description;
					dataRow.Tag = filter;
					dataRow.EndEdit();
				}
				gridSelected.EndInit();
				gridSelected.Width += 1;
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// shows context menu for items
		/// </summary>
		/// <param name="sender">either grid or row or cell</param>
		/// <param name="pt">where to show</param>
		private void ShowItemContextMenu(object sender, Point pt) {
			try {
				Xceed.Grid.GridControl grid = GetActiveGrid(sender);
				// The grid is stored here so that the menu click handlers and the rename edit
				// events know which grid the menu was opened on.
				contextMenuBarItems.Tag = grid;
				// A right-click on a cell first makes that cell's row the only selected row and
				// the current row. The click point is relative to the cell, so it is converted to
				// screen coordinates and then to this control's coordinates.
				if(sender is DataCell) {
					DataCell currentCell = (DataCell) sender;
					grid.SelectedRows.Clear();
					grid.SelectedRows.Add(currentCell.ParentRow);
					grid.CurrentRow = currentCell.ParentRow;
					pt = currentCell.PointToScreen(pt);
					pt = PointToClient(pt);
				} else {
					pt = grid.PointToScreen(pt);
					pt = PointToClient(pt);
				}

				// Properties is offered in both grids whenever a row is selected. Rename, delete,
				// duplicate and move are offered only in the available grid, and never while the
				// predefined folder is selected in the tree.
				contextMenuItemProperties.Visible = grid.SelectedRows.Count > 0;
				contextMenuItemSep1.Visible = grid.SelectedRows.Count > 0;
				contextMenuItemRename.Visible = grid.SelectedRows.Count > 0 && grid != this.gridSelected;
				contextMenuItemDelete.Visible = grid.SelectedRows.Count > 0 && grid != this.gridSelected;
				contextMenuItemDuplicate.Visible = grid.SelectedRows.Count > 0 && grid != this.gridSelected;
				contextMenuItemMove.Visible = grid.SelectedRows.Count > 0 && grid != this.gridSelected;
				contextMenuItemSep2.Visible = grid.SelectedRows.Count > 0 && grid != this.gridSelected;
				if(treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"))) {
					contextMenuItemRename.Visible = false;
					contextMenuItemDelete.Visible = false;
					contextMenuItemDuplicate.Visible = false;
					contextMenuItemMove.Visible = false;
					contextMenuItemSep2.Visible = false;
				}

				// The menu bar is re-parented to this control, undocked, shrunk to zero size and
				// its parent item hidden, so only the drop-down is visible. It is then moved to
				// the click point and opened there.
				contextMenuBarItems.Parent = this;
				contextMenuBarItems.Dock = DockStyle.None;
				contextMenuBarItems.Left = 0;
				contextMenuBarItems.Top = 0;
				contextMenuBarItems.Width = 0;
				contextMenuBarItems.Height = 0;
				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				contextMenuItemParent.Visible = false;

				contextMenuBarItems.Left = pt.X;
				contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// get active grid from sender objects
		/// </summary>
		/// <param name="sender">GridControl|DataCell|DataRow object</param>
		/// <returns>grid object</returns>
		private Xceed.Grid.GridControl GetActiveGrid(object sender) {
			// Accepts a grid, a row or a cell and returns the grid it belongs to. Any other sender
			// type returns null.
			if(sender is Xceed.Grid.GridControl) {
				return (Xceed.Grid.GridControl) sender;
			} else if(sender is DataRow) {
				return ((DataRow) sender).GridControl;
			} else if(sender is DataCell) {
				return ((DataCell) sender).GridControl;
			}
			return null;
		}

		/// <summary>
		/// get a list of currently selected filters
		/// </summary>
		/// <returns>list of filters</returns>
		private List<IFilter> GetSelectedFilters() {
			// Reads the current selection by running GetData on gridSelected and reloading every
			// ID from the database. The result therefore reflects the stored filters rather than
			// the row Tags.
			string Data;
			string Description;
			this.GetData(out Data, out Description);
			return this.GetSelectedFilters(Data);
		}

		/// <summary>
		/// get selected filters from given Data string
		/// </summary>
		/// <param name="Data">the filter data</param>
		/// <returns>list of filters</returns>
		private List<IFilter> GetSelectedFilters(string Data) {
			// Parses the "|"-separated IDs; non-numeric parts and IDs with no stored filter are
			// skipped. Example: "12||x|7" looks up only 12 and 7. An empty Data string yields an
			// empty list.
			List<IFilter> filters = new List<IFilter>();
			using(TableFilter filterData = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
				int filterID;
				foreach(string filterIDStr in Data.Split("|".ToCharArray())) {
					if(int.TryParse(filterIDStr, out filterID)) {
						IFilter newFilter = filterData.GetFilterByID(filterID);
						if(newFilter != null) {
							filters.Add(newFilter);
						}
					}
				}
			}
			return filters;
		}


		#endregion


		#region event handles

		/// <summary>
		/// adjust button heights
		/// </summary>
		private void panelButtons_SizeChanged(object sender, System.EventArgs e) {
			// Sizes the top spacer so the two 30-pixel buttons and the 4-pixel gap sit near the
			// middle of the panel. Example: a height of 316 gives a spacer of 128, placing the
			// buttons at 128 to 158 and 162 to 192.
			panelButtonsTop.Height = panelButtons.Height / 2 - 30;
		}
		/// <summary>
		/// adjust panel widths
		/// </summary>
		private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e) {
			// Sets the available panel to half the combined width of the three panels, minus half
			// the button panel; the selected panel fills the rest. Example: 264 + 68 + 302 = 634,
			// and 634 / 2 − 68 / 2 = 283 with integer division.
			panelAvail.Width = (panelAvail.Width + panelButtons.Width + panelSel.Width) / 2 - panelButtons.Width / 2;
		}

		/// <summary>
		/// refresh records with newly selected folder
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e) {
			using(new SleepCursor(this.FindForm())) {
				if(treeviewItems.SelectedItem != null) {
					if(_lastSelectedItem != null) {
						// The previously opened node goes back to the closed icon, so at most one
						// tracked node shows the open icon.
						_lastSelectedItem.ImageIndex = (int) AlbeNixEmailFolderImages.folder;
					}
					// Only nodes whose icon index is below filter are switched to the open icon
					// and tracked; the predefined root keeps its icon.
					if(treeviewItems.SelectedItem.ImageIndex < (int) AlbeNixEmailFolderImages.filter) {
						treeviewItems.SelectedItem.ImageIndex = (int) AlbeNixEmailFolderImages.folder_open;
						_lastSelectedItem = treeviewItems.SelectedItem;
					}
					// The node's Tag is cast to a folder, and the current selection is passed
					// along so that filters already chosen stay out of the available grid.
					FillItemList((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, this.GetSelectedFilters());
				} else {
					// With no node selected, the available rows are only cleared; button states
					// are left as they were.
					gridAvailable.DataRows.Clear();
				}
			}
		}
		/// <summary>
		/// disable Add-Button when no records are visibly selected
		/// </summary>
		private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e) {
			// Also wired so that a double-click on any available cell runs btnAddOne_Click, which
			// then moves every selected row.
			btnAddOne.Enabled = gridAvailable.SelectedRows.Count > 0;
		}
		/// <summary>
		/// disable Delete-Button when no records are visibly selected
		/// </summary>
		private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e) {
			btnDelOne.Enabled = gridSelected.SelectedRows.Count > 0;
		}
		/// <summary>
		/// adding selected records to the selected record grid
		/// </summary>
		private void btnAddOne_Click(object sender, System.EventArgs e) {
			// Moves every selected available row into the selected grid. Each column value is
			// copied by field name, the IFilter Tag is copied, and then the source row is removed.
			// The loop always reads SelectedRows[0] and relies on a removed row leaving the
			// selection, so it ends when nothing is left.
			try {
				gridAvailable.BeginInit();
				gridSelected.BeginInit();
				while(gridAvailable.SelectedRows.Count > 0) {
					DataRow dataRow = (DataRow) gridAvailable.SelectedRows[0];
					DataRow copyRow = gridSelected.DataRows.AddNew();
					foreach(Column column in gridAvailable.Columns) {
						copyRow.Cells[column.FieldName].Value = dataRow.Cells[column.FieldName].Value;
					}
					copyRow.Tag = dataRow.Tag;
					copyRow.EndEdit();
					gridAvailable.DataRows.Remove(dataRow);
				}
				gridAvailable.EndInit();
				gridSelected.EndInit();
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// removing selected records from the selected record grid
		/// </summary>
		private void btnDelOne_Click(object sender, System.EventArgs e) {
			try {
				gridAvailable.BeginInit();
				gridSelected.BeginInit();
				// Every selected row leaves the selected grid.
				while(gridSelected.SelectedRows.Count > 0) {
					DataRow dataRow = (DataRow) gridSelected.SelectedRows[0];
					IFilter filter = (IFilter) dataRow.Tag;
					// dont make it available again if its not from that folder
					if(gridAvailable.Enabled && filter.Folder.Id == ((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag).Id) {
						DataRow copyRow = gridAvailable.DataRows.AddNew();
						foreach(Column column in gridAvailable.Columns) {
							copyRow.Cells[column.FieldName].Value = dataRow.Cells[column.FieldName].Value;
						}
						copyRow.Tag = dataRow.Tag;
						copyRow.EndEdit();
					}
					gridSelected.DataRows.Remove(dataRow);
				}
				gridAvailable.EndInit();
				gridSelected.EndInit();
			} catch (Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// activate property page builder for current folder
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e) {
			try {
				//check that item/folder is selected before starting the wizard
				if(treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder && ((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", FilterTypeEnum.Message.ToString(), false)) {
					this.FillItemList((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, this.GetSelectedFilters());
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// activate folder wizard for current folder
		/// </summary>
		private void btnNewFolder_Click(object sender, EventArgs e) {
			if(treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder) {
				// After a folder has been created, the whole tree is rebuilt from the filters
				// component's parent folder.
				IAlbeNixEmailFolder newFolder = ((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag).CreateNewFolderDialog(FindForm(), false);
				if(newFolder != null) {
					this.FillFolderList(this._component.ParentFolder);
				}
			}
		}

		/// <summary>
		/// incremental search for available record grid
		/// </summary>
		private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				// Typed characters drive an incremental search on the NAME column. Exceptions are
				// swallowed so that typing never raises an error dialog.
				if(this._gridAvailableSearch == null) {
					this._gridAvailableSearch = new XceedGridSearch(this.gridAvailable, "NAME");
				}
				this._gridAvailableSearch.DoSearch(e.KeyChar);
			} catch(Exception) {
			}
		}

		/// <summary>
		/// incremental search for selected record grid
		/// </summary>
		private void gridSelected_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			try {
				if(this._gridSelectedSearch == null) {
					this._gridSelectedSearch = new XceedGridSearch(this.gridSelected, "NAME");
				}
				this._gridSelectedSearch.DoSearch(e.KeyChar);
			} catch(Exception) {
			}
		}

		/// <summary>
		/// launch context menu for current item from keyboard
		/// </summary>
		private void gridAvailable_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
				// Only the Apps (context-menu) key opens the menu. This handler is wired to both
				// grids and to their cells.
				if(e.KeyCode != System.Windows.Forms.Keys.Apps) {
					return;
				}

				Xceed.Grid.GridControl grid = GetActiveGrid(sender);
				this.ShowItemContextMenu(sender, new System.Drawing.Point(grid.Left, grid.Top));
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// launch context menu for current item from right mouse click
		/// </summary>
		private void gridAvailable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				// Only a right-button release opens the menu. e.X and e.Y are relative to the
				// sender, and ShowItemContextMenu converts them.
				if(e.Button != MouseButtons.Right) {
					return;
				}
				this.ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}

		/// <summary>
		/// item name update
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				DataCell cell = (DataCell) sender;
				// Cell navigation, which rename switched on, is switched off again so the grid
				// goes back to whole-row selection.
				grid.AllowCellNavigation = false;

				// An unchanged value cancels the edit without touching the database.
				if(e.NewValue == cell.Value) {
					e.Cancel = true;
					return;
				}

				// Names that are empty or made only of whitespace are rejected.
				if(e.NewValue.ToString().Trim().Length == 0) {
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					e.Cancel = true;
					return;
				}

				// The length is checked on the untrimmed text, so a name of 101 characters,
				// counting spaces, is rejected.
				if(e.NewValue.ToString().Length > 100) {
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					e.Cancel = true;
					return;
				}

				using(TableFilter filterData = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
					IFilter filter = (IFilter) cell.ParentRow.Tag;
					// The name is checked against the folder selected in the tree, and the filter
					// being renamed is passed in as well.
					if(filterData.FilterExists(((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag).Id, e.NewValue.ToString(), filter)) {
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}

					// The row's IFilter object is renamed and saved. If the save fails, an
					// item-not-found message is shown and the edit is cancelled.
					filter.Name = e.NewValue.ToString();
					if(!filterData.UpdateFilter(this._component.Installation.User, filter)) {
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						e.Cancel = true;
						return;
					}
					cell.ParentRow.Tag = filter;
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// end cell navigation after editing
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e) {
			// Runs however an edit ends, including after a cancel, so cell navigation never stays
			// switched on.
			if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
				return;
			}
			Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
			grid.AllowCellNavigation = false;
		}
		/// <summary>
		/// open the property pages of the selected filter
		/// </summary>
		private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e) {
			// Acts on the first selected row. The property pages are chosen by the filter's type,
			// and the folder comes from the tree selection even when the row is in the selected
			// grid.
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					DataRow dataRow = (DataRow) grid.SelectedRows[0];
					IAlbeNixEmailFolder parentFolder = (IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag;

					ucBaseWizard[] propertyPages = this._component.GetPropertyPages(((IFilter) dataRow.Tag).Type);
					IFilter filter = (IFilter) dataRow.Tag;

					if(
						parentFolder.ItemProperties(
						this.FindForm(),
						propertyPages,
						filter,
						ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", dataRow.Cells["NAME"].Value.ToString()),
						ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"),
						ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"),
						"",
						"",
						false
					)
						) {
						this.FillItemList((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, this.GetSelectedFilters());
					}
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// filter renaming
		/// </summary>
		private void contextMenuItemRename_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					// Cell navigation is switched on and the NAME cell made writable before
					// editing begins. DataCellName_LeavingEdit then checks and saves the new name.
					grid.AllowCellNavigation = true;
					DataRow dataRow = (DataRow) grid.SelectedRows[0];
					dataRow.Cells["NAME"].ReadOnly = false;
					dataRow.Cells["NAME"].EnterEdit();
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// duplicate the selected filter with its elements
		/// </summary>
		private void contextMenuItemDuplicate_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					using(new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {
						DataRow dataRow = (DataRow) grid.SelectedRows[0];
						IFilter filter = (IFilter) dataRow.Tag;
						// The copy's name starts from the duplicate-name resource. While that name
						// already appears in the grid's NAME column, the alternative resource is
						// tried with counters 0, 1, 2 and so on. Uniqueness is checked only
						// against the rows in the grid.
						string NewName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", filter.Name);
						for(int i = 0; i < Int16.MaxValue; i++) {
							if(!XceedUtils.GetAllRowsColumnString(grid.DataRows, "NAME", false).Contains(NewName)) {
								break;
							}
							NewName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", filter.Name, i.ToString());
						}
						using(TableFilter filterData = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							// The new filter keeps the original's folder, type and settings but
							// gets a new Guid. Each of its elements is then copied with its own
							// new Guid. The progress form stays open while all of this is saved.
							IFilter newFilter = filterData.AddFilter(this._component.Installation.User, filter.Folder, filter.Type, filter.PredefinedType, NewName, filter.Description, filter.UseScore, filter.UseWholeWord, filter.ScoreThreshold, Guid.NewGuid(), filter.GenericAction);
							using(TableFilterElem filterElemData = new TableFilterElem(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
								foreach(IFilterElem item in filterElemData.FilterElems(filter, null)) {
									filterElemData.AddFilterElem(this._component.Installation.User, newFilter, item.Scope, item.Expression, item.CountMultiple, item.Score, item.User, Guid.NewGuid());
								}
							}
						}
					}
					// The list is refreshed after the progress form has closed, so the copy shows
					// up in the current folder's grid.
					FillItemList((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, this.GetSelectedFilters());
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// filter moving
		/// </summary>
		private void contextMenuItemMove_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					DataRow dataRow = (DataRow) grid.SelectedRows[0];
					IFilter filter = (IFilter) dataRow.Tag;

					// The folder picker starts at the current folder. A filter with the same name
					// already in the destination stops the move with an error message.
					frmMoveToFolder dlgFolderSelect = new frmMoveToFolder((IAlbeNixEmailFolder) this.treeviewItems.SelectedItem.Tag, true);
					if(dlgFolderSelect.ShowDialog(this.FindForm()) == DialogResult.OK) {
						using(TableFilter filterData = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							if(filterData.FilterExists(dlgFolderSelect.DestinationFolder.Id, filter.Name)) {
								MessageBox.Show(
									this.FindForm(),
									ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", filter.Name, dlgFolderSelect.DestinationFolder.Name),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Stop
								);
								return;
							}

							filter.Folder = dlgFolderSelect.DestinationFolder;
							if(!filterData.UpdateFilter(this._component.Installation.User, filter)) {
								MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", filter.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							}
							// The row is removed because the filter now belongs to a different
							// folder from the one being shown.
							dataRow.Remove();
						}
					}
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// filter delete
		/// </summary>
		private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// get grid from context menu object
				if(!(contextMenuBarItems.Tag is Xceed.Grid.GridControl)) {
					return;
				}
				Xceed.Grid.GridControl grid = (Xceed.Grid.GridControl) contextMenuBarItems.Tag;
				if(grid.SelectedRows.Count > 0) {
					DataRow dataRow = (DataRow) grid.SelectedRows[0];
					IFilter filter = (IFilter) dataRow.Tag;

					if(MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", filter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
						// After confirmation, the filter's elements are deleted first and then the
						// filter itself, each through its own table object; the row is removed
						// last.
						using(TableFilterElem filterElemData = new TableFilterElem(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							filterElemData.DeleteAllFilterElem(filter);
						}

						using(TableFilter filterData = new TableFilter(this._component.Installation, this._component.Installation.AlbeNixComputer.Pipes.Configuration)) {
							filterData.DeleteFilter(filter);
						}

						dataRow.Remove();
					}
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// update content of current folder
		/// </summary>
		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e) {
			try {
				// The current folder is reloaded only when the selected node carries a Tag, with
				// already-selected filters left out again.
				if(treeviewItems.SelectedItem.Tag != null) {
					this.FillItemList((IAlbeNixEmailFolder) treeviewItems.SelectedItem.Tag, this.GetSelectedFilters());
				}
			} catch(Exception ex) {
				new frmException(ex).ShowDialog();
			}
		}

		#endregion
	}
}
