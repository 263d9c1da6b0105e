/*
 * Lets the user build a condition from filters using a folder tree, an available-filters grid and
 * a selected-filters grid joined by add and remove buttons. SetData finds the Filters component,
 * loads the saved ids into gridSelected, builds the tree and selects its top node; each later tree
 * selection lists that folder's Word filters, minus the selected ones, in gridAvailable. Rows
 * carry their IFilter in Tag between grids, and GetData writes gridSelected back as a "|" id list.
 * A context menu on either grid edits, renames, duplicates, moves or deletes filters, finding its
 * grid in contextMenuBarItems.Tag.
 */
using System;
using System.Collections.Generic;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Rule-condition page built on ucBaseRuleDialog; it overrides SetData, GetData,
	/// ValidateSelection and TranslateData and exposes the images of its two hidden picture boxes
	/// as CaptionImage and CategoryImage.
	/// </summary>
	public class ucCondSubjectInFilter : ucBaseRuleDialog
	{
		private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelAvail;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		private Column colAvailName;
		private ColumnManagerCell cellcolumnManagerRow1column1;
		private DataCell celldataRowTemplate1column1;
		private Column column2;
		private Column colAvailDesc;
		private ColumnManagerCell cellcolumnManagerRow1column11;
		private DataCell celldataRowTemplate1column11;
		/// <summary>
		/// Left-hand list of the shown folder's Word filters that are not yet selected; each row's
		/// Tag is its IFilter, and the grid is disabled and emptied for the top tree node or a
		/// folder without view rights.
		/// </summary>
		private GridControl gridAvailable;
		private ColumnManagerRow columnManagerRow2;
		private DataRow dataRowTemplate2;
		private Column colSelName;
		private ColumnManagerCell cellcolumnManagerRow2column1;
		private DataCell celldataRowTemplate2column1;
		private Column colSelDesc;
		private ColumnManagerCell cellcolumnManagerRow2column11;
		private DataCell celldataRowTemplate2column11;
		private System.Windows.Forms.Panel panelSel;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panelButtonsTop;
		private System.Windows.Forms.Panel panelButtonsLeft;
		private System.Windows.Forms.Panel panelButtonsRight;
		private System.Windows.Forms.Panel panelButtonsSep1;
		/// <summary>
		/// The filters chosen for this condition; row order is the order GetData writes ids and
		/// names, and each row's Tag is the IFilter that the menu handlers and btnDelOne_Click cast
		/// back.
		/// </summary>
		private GridControl gridSelected;
		private ColumnManagerCell cellcolumnManagerRow1column12;
		private DataCell celldataRowTemplate1column12;
		private Column colSelImage;
		private ColumnManagerCell cellcolumnManagerRow2column12;
		private DataCell celldataRowTemplate2column12;
		private Column colAvailImage;
		/// <summary>
		/// Source of the pictures drawn in the IMAGE column of both grids through XceedImageViewer;
		/// every row built here sets IMAGE to 0, the first image.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistItems;
		/// <summary>
		/// Folder tree whose node Tags are IAlbeNixEmailFolder objects; ImageIndex doubles as node
		/// state, 0 for a closed folder, 1 for the open one and 2 for the top node, and
		/// FillItemList and the selection handler both test it.
		/// </summary>
		private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ImageList imagelistTree;
		private ColumnManagerCell cellcolumnManagerRow1column13;
		private DataCell celldataRowTemplate1column13;
		private Column colAvailThreshold;
		private ColumnManagerCell cellcolumnManagerRow2column13;
		private DataCell celldataRowTemplate2column13;
		private Column colSelThreshold;
		private System.Windows.Forms.Splitter splitter1;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblAvail;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel winPanel3;
		private System.Windows.Forms.Label lblSel;
		private Xceed.Editors.WinButton btnAddOne;
		private Xceed.Editors.WinButton btnDelOne;
		private System.Windows.Forms.Label lblFolders;
		private Xceed.Editors.WinButton btnNewFolder;
		/// <summary>
		/// Invisible, zero-sized menu bar used only to host the popup; its Tag holds the grid the
		/// menu was last opened on, and the menu and rename handlers return early unless that Tag
		/// is a GridControl.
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
		/// <summary>
		/// The tree node currently drawn with the open-folder image 1, so the next selection can
		/// set it back to 0; the top node is never stored here.
		/// </summary>
		private Xceed.SmartUI.SmartItem _lastSelectedItem;
        private ICondition _condition;
        /// <summary>
        /// The Filters component resolved in SetData; every TableFilter and TableFilterElem in this
        /// class is opened through its Installation, so SetData must run before any list is filled
        /// or any menu action runs.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Created on the first key press in gridAvailable and then kept, so successive characters
        /// go to the same search object; the selected grid has its own.
        /// </summary>
        private XceedGridSearch _gridAvailableSearch;
        private XceedGridSearch _gridSelectedSearch;

		/// <summary>
		/// Controls are built and their saved size restored before any text is set; errors are
		/// shown in the exception form instead of being thrown.
		/// </summary>
		public ucCondSubjectInFilter(ICondition condition)
		{
			try
			{
				// Controls must exist before the font is applied and the saved size loaded, since
				// both walk this control and its children.
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				_condition = condition;

				// Resource texts replace the placeholder texts set in InitializeComponent, such as
				// "folders:", "avail items:" and "sel items:".
				lblFolders.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_LBLFOLDERS");
				
				lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_LBLAVAILABLE");
				// The IMAGE column holds an Int32 index; this viewer turns it into a picture from
				// imagelistItems, and the same is done for the selected grid below.
				colAvailImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLNAME");
				colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLDESC");
				colAvailThreshold.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLTHRESHOLD");
				// Rows built in this class never set THRESHOLD, and btnAddOne_Click copies the
				// empty value across, so this text is what both grids show in that column.
				colAvailThreshold.NullText = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_NOTHRESHOLD");

				lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_LBLSELECTED");
				colSelImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLNAME");
				colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLDESC");
				colSelThreshold.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLTHRESHOLD");
				colSelThreshold.NullText = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_NOTHRESHOLD");
				

				//Context Menu
				this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				this.contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

				// Both buttons get the same caption; they are told apart by the tooltips set
				// below.
				this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				this.btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");

				this.toolTip.SetToolTip(this.btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_TOOLTIP_NEWITEM"));
				this.toolTip.SetToolTip(this.btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
			}
			catch (Exception err)
			{
				// The error is only displayed, so the constructor still returns and the page can
				// be used with whatever setup completed before the failure.
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// Managed cleanup, size saving included, runs only on an explicit Dispose, not
				// from a finalizer.
				if (disposing)
				{
					// The control size is saved on dispose, matching LoadControlSize in the
					// constructor.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (components != null)
						components.Dispose();
				}

				// The base class is disposed whether or not disposing is true; a failure in any
				// step is shown in the exception form and not rethrown.
				base.Dispose (disposing);
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// The picture boxes are never made visible, so these images are seen only where a caller
		/// uses these properties.
		/// </summary>
		public override System.Drawing.Image CaptionImage
		{
			get { return this.picCaption.Image; }
		}

		public override System.Drawing.Image CategoryImage
		{
			get { return this.picCategory.Image; }
		}

		/// <summary>
		/// The page is never sized below 700 x 400.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get { return new System.Drawing.Size(700, 400); }
		}

		/// <summary>
		/// Data is the "|" id list produced by GetData; the component passed in is used only to
		/// look up the Filters component through its Installation.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
            // The filters themselves belong to the Filters component, so every later table access
            // goes through that component, not the one passed in.
            IAlbeNixEmailComponent componentFilter = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
			// Unlike most methods here this error is not caught, so the caller receives the
			// exception and the page stays empty.
			if (componentFilter == null)
				throw new Exception("Filter component not found");

            _component = componentFilter;

            // The selected list must be filled before the folder tree, because selecting the first
            // tree node below raises SelectedItemChanged, which rebuilds the available list from
            // the rows already in gridSelected.
            FillSelectedItemList(GetSelectedFilters(Data));
			// The tree is rooted at the Filters component's ParentFolder, not at anything held by
			// the component passed in.
			FillFolderList(_component.ParentFolder);

            // FillFolderList always adds the top node, so this selects it; its image index 2 makes
            // FillItemList clear and disable gridAvailable until the user picks a folder.
            if (this.treeviewItems.Items.Count > 0)
                this.treeviewItems.SelectedItem = this.treeviewItems.Items[0];
		}

		/// <summary>
		/// Data is the selected filter ids joined by "|" and Description is their names joined by
		/// ",", in grid order; ids 12 and 40 named "Spam" and "Jobs" give "12|40" and "Spam,Jobs".
		/// Both are empty when nothing is selected.
		/// </summary>
		public override void GetData(out string Data, out string Description)
		{
			Data = "";
			Description = "";
			// DataRows are walked in grid order, so ids and names stay paired position by position
			// in the two strings.
			foreach (Xceed.Grid.DataRow row in this.gridSelected.DataRows)
			{
				if (Data.Length > 0)
					Data += "|";
                // Each selected row's Tag holds its IFilter; the id saved here is what
                // GetSelectedFilters(string) parses back.
                Data += ((row.Tag as IFilter).Id).ToString();
				
				if (Description.Length > 0)
					Description += ",";
				// The name comes from the NAME cell, so a rename made on this page is reflected
				// here.
				Description += row.Cells["NAME"].Value.ToString();
			}
		}

		/// <summary>
		/// At least one filter must be selected; the message is shown only when asked.
		/// </summary>
		public override bool ValidateSelection(bool ShowMessage)
		{
			// Only the row count is checked; whether each filter still exists in the table is not
			// tested.
			if (this.gridSelected.DataRows.Count == 0)
			{
				if (ShowMessage)
					System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return false;
			}

			return true;
		}

        /// <summary>
        /// Rewrites a saved id list using the PP4_FILTERS map in TranslateIDs. Only positive
        /// integer ids found in the map are replaced; anything else is kept verbatim and empty
        /// segments are dropped. With 5 mapped to 21, "5||abc|7" becomes "21|abc|7". TranslateIDs
        /// must hold a "PP4_FILTERS" entry once any segment parses as a positive id.
        /// </summary>
        public override bool TranslateData(IAdminFolder folder, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
		{
			NewData = "";
            // Key under which TranslateIDs holds the old-to-new filter id map; the indexer below
            // throws KeyNotFoundException when it is absent and a positive id is met.
            string _tableFILTERS = "PP4_FILTERS";
			int testID;
			testID = 0;

			// Splitting "12||40" gives "12", "" and "40"; the empty middle part is skipped by the
			// length test.
			foreach (string filterString in OldData.Split("|".ToCharArray()))
			{
				if (filterString.Length > 0)
				{
					testID = 0;
					// Zero and negative numbers take the else branch and are kept as written, so
					// "0|-3" comes out as "0|-3".
					if ((Int32.TryParse(filterString, out testID)) && (testID > 0))
					{
						if (TranslateIDs[_tableFILTERS].ContainsKey(testID))
						{
							// The separator is added only after something has been written, so the
							// result never starts with "|".
							if (NewData.Length > 0)
								NewData += "|";
							NewData += TranslateIDs[_tableFILTERS][testID].ToString();
						}
						else
						{
							if (NewData.Length > 0)
								NewData += "|";
							NewData += filterString;
						}
					}
					else
					{
						if (NewData.Length > 0)
							NewData += "|";
						NewData += filterString;
					}
				}
			}

			// Always reports success; unmapped ids are kept rather than rejected.
			return true;
		}

		/// <summary>
		/// Designer layout: children are added to this control in the order panelSel, panelButtons,
		/// panelAvail, splitter1, panel4, contextMenuBarItems, and docking then places them left to
		/// right as tree, splitter, available grid, buttons and selected grid. Cells of the
		/// available grid call btnAddOne_Click on double-click and those of the selected grid call
		/// btnDelOne_Click; both grids and their cells share gridAvailable_MouseUp and
		/// gridAvailable_KeyUp, and the NAME cells carry the rename handlers. Both add/remove
		/// buttons start disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondSubjectInFilter));
			this.picCategory = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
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
			this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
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
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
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
			this.SuspendLayout();
			// 
			// picCategory
			// 
			this.picCategory.Image = ((System.Drawing.Image)(resources.GetObject("picCategory.Image")));
			this.picCategory.Location = new System.Drawing.Point(48, 0);
			this.picCategory.Name = "picCategory";
			this.picCategory.Size = new System.Drawing.Size(20, 24);
			this.picCategory.TabIndex = 17;
			this.picCategory.TabStop = false;
			this.picCategory.Visible = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(68, 0);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(20, 20);
			this.picCaption.TabIndex = 13;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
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
			this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat1px;
			this.winPanel4.Controls.Add(this.gridAvailable);
			this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel4.Location = new System.Drawing.Point(0, 20);
			this.winPanel4.Name = "winPanel4";
			this.winPanel4.Size = new System.Drawing.Size(264, 296);
			this.winPanel4.TabIndex = 21;
			this.winPanel4.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			this.gridAvailable.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
			this.gridAvailable.WordWrap = false;
			this.gridAvailable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
			this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
			this.gridAvailable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			// 
			// colAvailName
			// 
			this.colAvailName.VisibleIndex = 1;
			this.colAvailName.Initialize("NAME", typeof(System.String));
			// 
			// colAvailDesc
			// 
			this.colAvailDesc.VisibleIndex = 2;
			this.colAvailDesc.Width = 200;
			this.colAvailDesc.Initialize("DESC", typeof(System.String));
			// 
			// colAvailImage
			// 
			this.colAvailImage.CanBeSorted = false;
			this.colAvailImage.Title = "";
			this.colAvailImage.VisibleIndex = 0;
			this.colAvailImage.Width = 18;
			this.colAvailImage.Initialize("IMAGE", typeof(System.Int32));
			// 
			// colAvailThreshold
			// 
			this.colAvailThreshold.VisibleIndex = 3;
			this.colAvailThreshold.Width = 75;
			this.colAvailThreshold.Initialize("THRESHOLD", typeof(System.Int32));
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
			this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate1column11.Initialize("DESC");
			this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
			this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate1column12.Initialize("IMAGE");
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
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			this.column2.Initialize("column2", typeof(System.String));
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
			this.gridSelected.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
			this.gridSelected.WordWrap = false;
			this.gridSelected.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
			this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
			this.gridSelected.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			// 
			// colSelName
			// 
			this.colSelName.VisibleIndex = 1;
			this.colSelName.Initialize("NAME", typeof(System.String));
			// 
			// colSelDesc
			// 
			this.colSelDesc.VisibleIndex = 2;
			this.colSelDesc.Width = 200;
			this.colSelDesc.Initialize("DESC", typeof(System.String));
			// 
			// colSelImage
			// 
			this.colSelImage.CanBeSorted = false;
			this.colSelImage.Title = "";
			this.colSelImage.VisibleIndex = 0;
			this.colSelImage.Width = 18;
			this.colSelImage.Initialize("IMAGE", typeof(System.Int32));
			// 
			// colSelThreshold
			// 
			this.colSelThreshold.VisibleIndex = 3;
			this.colSelThreshold.Width = 75;
			this.colSelThreshold.Initialize("THRESHOLD", typeof(System.Int32));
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
			this.celldataRowTemplate2column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate2column11.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate2column11.Initialize("DESC");
			this.celldataRowTemplate2column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
			this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
			this.celldataRowTemplate2column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
			this.celldataRowTemplate2column12.Initialize("IMAGE");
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
			this.panelSel.Size = new System.Drawing.Size(302, 316);
			this.panelSel.TabIndex = 20;
			// 
			// winPanel5
			// 
			this.winPanel5.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat1px;
			this.winPanel5.Controls.Add(this.gridSelected);
			this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel5.Location = new System.Drawing.Point(0, 20);
			this.winPanel5.Name = "winPanel5";
			this.winPanel5.Size = new System.Drawing.Size(302, 296);
			this.winPanel5.TabIndex = 27;
			this.winPanel5.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
			// 
			// winPanel3
			// 
			this.winPanel3.Controls.Add(this.lblSel);
			this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel3.Location = new System.Drawing.Point(0, 0);
			this.winPanel3.Name = "winPanel3";
			this.winPanel3.Size = new System.Drawing.Size(302, 20);
			this.winPanel3.TabIndex = 26;
			this.winPanel3.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			this.btnDelOne.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			this.btnAddOne.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			// imagelistItems
			// 
			this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
			this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
			this.imagelistItems.Images.SetKeyName(0, "");
			this.imagelistItems.Images.SetKeyName(1, "");
			this.imagelistItems.Images.SetKeyName(2, "");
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
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.picCategory);
			this.winPanel1.Controls.Add(this.lblFolders);
			this.winPanel1.Controls.Add(this.btnNewFolder);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(148, 20);
			this.winPanel1.TabIndex = 25;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.EditPadBlue;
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
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003ExGreen;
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
			// numericEditor2.TemplateControl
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
			// numericEditor3.TemplateControl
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
			// numericEditor4.TemplateControl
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
			// ucCondSubjectInFilter
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelSel);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.panelAvail);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.contextMenuBarItems);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucCondSubjectInFilter";
			this.Size = new System.Drawing.Size(784, 340);
			this.Resize += new System.EventHandler(this.ucCondMsgLanguage_Resize);
			((System.ComponentModel.ISupportInitialize)(this.picCategory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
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
			this.ResumeLayout(false);

		}

		#region Methods

		/// <summary>
		/// Rebuilds the whole folder tree: one top node tagged with the Filters root folder, then a
		/// copy of every subfolder under it. Updates are suspended so the tree redraws once.
		/// </summary>
		private void FillFolderList(IAlbeNixEmailFolder parentFolder)
		{
			// Paired with ResumeUpdate at the end, so the clear and all node additions are drawn
			// in one pass.
			this.treeviewItems.SuspendUpdate();
			this.treeviewItems.Items.Clear();

			Xceed.SmartUI.Controls.TreeView.Node nodeFilter = new Xceed.SmartUI.Controls.TreeView.Node();
			nodeFilter.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_PREDEFINED_FILTERCAPTION");
			// Selecting this node passes the root folder to FillItemList, which, seeing image 2,
			// shows no items for it.
			nodeFilter.Tag = parentFolder;
			// Image 2 marks this node as the top node; the selection handler and FillItemList both
			// rely on that index.
			nodeFilter.ImageIndex = 2;
			this.treeviewItems.Items.Add(nodeFilter);
			
			// The black/white list folder is offered only for these Exchange license types, and
			// only when its component is installed.
			if (((parentFolder as IAlbeNixEmailFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.Exch2000Plus ||
				((parentFolder as IAlbeNixEmailFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.Exch2007 ||
				((parentFolder as IAlbeNixEmailFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.Exch5500 ||
                ((parentFolder as IAlbeNixEmailFolder).Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.Exch2010)
			{
				// Reads _component, so SetData must already have stored the Filters component.
				IAlbeNixEmailComponent blackWhiteListComponent = this._component.Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
				if (blackWhiteListComponent != null)
				{
					Xceed.SmartUI.Controls.TreeView.Node nodeBlackWhiteList = new Xceed.SmartUI.Controls.TreeView.Node();
					nodeBlackWhiteList.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_PREDEFINED_FOLDERNAME");
					nodeBlackWhiteList.Tag = blackWhiteListComponent.ParentFolder;
					// Image 0 makes this node behave like any folder: selecting it lists the Word
					// filters of the other component's ParentFolder.
					nodeBlackWhiteList.ImageIndex = 0;
					nodeFilter.Items.Add(nodeBlackWhiteList);
				}
			}

			// Subfolders are copied from the nodes already under the root folder, not read from
			// the table.
			foreach (Node currentNode in parentFolder.ParentNode.Items)
			{
				// Each child of the root folder's ParentNode becomes a subtree under the top node,
				// in the same order.
				FillSubFolderList(currentNode, nodeFilter);
			}

			this.treeviewItems.ResumeUpdate();
		}
		
		/// <summary>
		/// Copies one folder node and, recursively, all its children, keeping text and Tag; copies
		/// start with the closed-folder image 0.
		/// </summary>
		private void FillSubFolderList(Node parentNode, Node createUnderNode)
		{
			Xceed.SmartUI.Controls.TreeView.Node node = new Xceed.SmartUI.Controls.TreeView.Node();
			node.Text = parentNode.Text;
			node.ImageIndex = 0;
			node.Tag = parentNode.Tag;

			// FillFolderList always passes a node, so copies always land under the top node; a
			// null would place the copy at the tree's top level.
			if (createUnderNode == null)
				this.treeviewItems.Items.Add(node);
			else
				createUnderNode.Items.Add(node);

			// Recursion goes as deep as the source folders are nested, copying every level.
			foreach (Node currentNode in (parentNode as Node).Items)
			{
			    FillSubFolderList(currentNode, node);
			}
		}

		/// <summary>
		/// Lists the Word filters of one folder that are not already selected. The Create button
		/// needs view and create rights and a folder with a parent; the New Folder button needs
		/// owner rights and is off in the predefined folder.
		/// </summary>
		private void FillItemList(IAlbeNixEmailFolder currentFolder, List<IFilter> selectedFilters)
		{
			try
			{
				//Create
				this.btnNew.Enabled = currentFolder.Permissions.View && currentFolder.Permissions.Create && (currentFolder.Parent != null);
				// The predefined folder is recognised by comparing the selected node's displayed
				// text with a resource string, not by its Tag.
				this.btnNewFolder.Enabled = currentFolder.Permissions.Owner && !this.treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME"));

				//Content
				if (!currentFolder.Permissions.View || this.treeviewItems.SelectedItem.ImageIndex > 1)
				{
					this.gridAvailable.DataRows.Clear();
					this.gridAvailable.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
					this.gridAvailable.Enabled = false;
				}
				else
				{
					this.gridAvailable.DataRows.Clear();
					this.gridAvailable.ResetBackColor();
					this.gridAvailable.Enabled = true;
					Xceed.Grid.DataRow row;
					// A fresh table object is opened for each call and disposed by the using block
					// once the rows are built.
					using (TableFilter table = new TableFilter(this._component.ParentFolder.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						this.gridAvailable.BeginInit();
						foreach (IFilter filter in table.GetFilterByAdminFolder(currentFolder))
						{
							// The finder wraps this filter so its predicate can be handed to
							// List.Find; how two filters are matched is decided inside
							// TableFilter.FindFilter.
							TableFilter.FindFilter finder = new TableFilter.FindFilter(filter);
							// Filters already present in gridSelected are left out so one filter
							// never appears in both lists.
							if (filter.Type == FilterTypeEnum.Word &&
								selectedFilters.Find(new System.Predicate<IFilter>(finder.FindFilterPredicate)) == null)
							{
								row = this.gridAvailable.DataRows.AddNew();
								// Index 0 selects the first image of imagelistItems for every
								// listed filter.
								row.Cells["IMAGE"].Value = 0;
								row.Cells["NAME"].Value = filter.Name;
								row.Cells["DESC"].Value = filter.Description;
								row.Tag = filter ;
								row.EndEdit();
							}
						}
					}
					this.gridAvailable.EndInit();
					
					// Hack to force redraw on the column even if the rows are not fully displayed
					this.gridAvailable.Width += 1;
				}	
			}
			catch (Exception err)
			{
				// On any failure the error is shown and the grid keeps whatever rows were added
				// before it.
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}
		
		/// <summary>
		/// Replaces gridSelected with one row per filter in list order; the list is not
		/// de-duplicated, so a repeated filter gives repeated rows. Errors are shown and not
		/// rethrown.
		/// </summary>
		private void FillSelectedItemList(List<IFilter> filterList)
		{
			try
			{
				this.gridSelected.DataRows.Clear();

				this.gridSelected.BeginInit();
				foreach (IFilter filter in filterList)
				{
					Xceed.Grid.DataRow row = this.gridSelected.DataRows.AddNew();
					row.Cells["IMAGE"].Value = 0;
					row.Cells["NAME"].Value = filter.Name;
					row.Cells["DESC"].Value = filter.Description;
					row.Tag = filter;
					row.EndEdit();
				}
				this.gridSelected.EndInit();
			
				// Hack to force redraw on the column even if the rows are not fully displayed
				this.gridSelected.Width += 1;
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Shows the item menu at a point given relative to the sender. The grid is stored in the
		/// menu bar's Tag, and every menu handler reads it from there.
		/// </summary>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try
			{
				// The grid is found from the sender, which callers pass as a grid or one of its
				// data cells.
				GridControl grid = GetActiveGrid(sender);

				this.contextMenuBarItems.Tag = grid;
				// A right-click on a cell first makes that cell's row the only selection so the
				// menu acts on it.
				if (sender is Xceed.Grid.DataCell)
				{
					Xceed.Grid.DataCell senderCell = (Xceed.Grid.DataCell)sender;
					grid.SelectedRows.Clear();
					grid.SelectedRows.Add(senderCell.ParentRow);
					grid.CurrentRow = senderCell.ParentRow;

					// The point is relative to the cell; going through screen coordinates converts
					// it to this control's coordinates, where the menu bar lives.
					pt = senderCell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = grid.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// Edit is offered in either grid whenever a row is selected.
				this.contextMenuItemProperties.Visible = (grid.SelectedRows.Count > 0);
				this.contextMenuItemSep1.Visible = (grid.SelectedRows.Count > 0);
				// The selected list only offers Edit and Refresh; rename, delete, duplicate and
				// move apply to the available list.
				this.contextMenuItemRename.Visible = (grid.SelectedRows.Count > 0) && (grid != this.gridSelected);
				this.contextMenuItemDelete.Visible = (grid.SelectedRows.Count > 0) && (grid != this.gridSelected);
				this.contextMenuItemDuplicate.Visible = (grid.SelectedRows.Count > 0) && (grid != this.gridSelected);
				this.contextMenuItemMove.Visible = (grid.SelectedRows.Count > 0) && (grid != this.gridSelected);
				this.contextMenuItemSep2.Visible = (grid.SelectedRows.Count > 0) && (grid != this.gridSelected);
				
				// Filters in the predefined folder cannot be renamed, deleted, duplicated or
				// moved.
				if (this.treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")))
				{
					this.contextMenuItemRename.Visible = false;
					this.contextMenuItemDelete.Visible = false;
					this.contextMenuItemDuplicate.Visible = false;
					this.contextMenuItemMove.Visible = false;
					this.contextMenuItemSep2.Visible = false;
				}

				// The menu bar stays hidden with zero size; it is moved to the click point so the
				// popup opens there.
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = System.Windows.Forms.DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;
				this.contextMenuItemParent.FitHeightToLayout = false;
				this.contextMenuItemParent.FitWidthToLayout = false;
				this.contextMenuItemParent.Visible = false;

				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;
				// Opens the popup items of the invisible parent item at the menu bar's new
				// position.
				this.contextMenuItemParent.OpenDropDown();
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Returns null for any sender that is not a grid, row or cell.
		/// </summary>
		private GridControl GetActiveGrid(object sender)
		{
			if (sender is Xceed.Grid.GridControl)
				return sender as Xceed.Grid.GridControl;
			else if (sender is Xceed.Grid.DataRow)
				return (sender as Xceed.Grid.DataRow).GridControl;
			else if (sender is Xceed.Grid.DataCell)
				return (sender as Xceed.Grid.DataCell).GridControl;
			else
				return null;
		}

		/// <summary>
		/// Reads the current contents of gridSelected, so callers always see the user's unsaved
		/// selection rather than the stored condition.
		/// </summary>
		private List<IFilter> GetSelectedFilters()
		{
			string data, description;
			// The description is discarded; only the id string is used.
			GetData(out data, out description);
			return GetSelectedFilters(data);
		}

        /// <summary>
        /// Parses the "|" list written by GetData and reloads each filter from the table.
        /// Non-numeric parts and ids with no filter are skipped, so an empty or stale string yields
        /// a shorter or empty list; order follows the string.
        /// </summary>
        private List<IFilter> GetSelectedFilters(string Data)
		{
			List<IFilter> filterList = new List<IFilter>();
			// Each call opens its own table through _component and closes it before returning.
			using (TableFilter filter = new TableFilter(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				int filterId;
				IFilter searchFilter;

                foreach (string filterItem in Data.Split("|".ToCharArray()))
				{
					// An empty Data string splits into one empty part that fails TryParse, so it
					// yields an empty list; "12|x|40" yields filters 12 and 40 if both are found.
					if (int.TryParse(filterItem, out filterId))
					{
						searchFilter = filter.GetFilterByID(filterId);
						if (searchFilter != null)
							filterList.Add(searchFilter);
					}
				}
			}
			return filterList;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Keeps the add/remove buttons near the vertical middle; at a height of 316 the spacer is
		/// 316 / 2 - 30 = 128.
		/// </summary>
		private void panelButtons_SizeChanged(object sender, System.EventArgs e)
		{
			this.panelButtonsTop.Height = (this.panelButtons.Height / 2) - 30;
		}

		/// <summary>
		/// The selected panel is docked to fill, so it takes whatever width remains after the
		/// available panel and the buttons.
		/// </summary>
		private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e)
		{
			// Gives the available and selected panels equal width around the buttons; 264 + 68 +
			// 302 = 634, so the available panel becomes 634 / 2 - 68 / 2 = 283.
			this.panelAvail.Width = ((this.panelAvail.Width + this.panelButtons.Width + this.panelSel.Width) / 2 ) - (this.panelButtons.Width / 2);
		}

		/// <summary>
		/// Image 0 is a closed folder and 1 the open one; only one folder shows image 1 at a time.
		/// The top node (image 2) keeps its image and is not remembered.
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
		{
			using (new QuariTo.Common.SleepCursor(this.FindForm()))
			{
				if (this.treeviewItems.SelectedItem != null)
				{
					// The previous node is reset to the closed image first, even when it is the
					// node now selected, which the next lines set back to 1.
					if (this._lastSelectedItem != null)
						this._lastSelectedItem.ImageIndex = 0;
					if (this.treeviewItems.SelectedItem.ImageIndex < 2)
					{
						this.treeviewItems.SelectedItem.ImageIndex = 1;
						this._lastSelectedItem = this.treeviewItems.SelectedItem;
					}
					// GetSelectedFilters() reads gridSelected as it stands now, so filters the
					// user has already moved across are left out of the available list.
					FillItemList(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
				else
					this.gridAvailable.DataRows.Clear();
			}
		}

		private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			// Enabled only while at least one available row is selected.
			this.btnAddOne.Enabled = (this.gridAvailable.SelectedRows.Count > 0);
		}

		/// <summary>
		/// Enabled only while at least one selected row is selected.
		/// </summary>
		private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			this.btnDelOne.Enabled = (this.gridSelected.SelectedRows.Count > 0);
		}

		/// <summary>
		/// Moves every selected row from the available list to the selected list, copying each
		/// column and the IFilter Tag. Removing the row also drops it from SelectedRows, which is
		/// what ends the loop.
		/// </summary>
		private void btnAddOne_Click(object sender, System.EventArgs e)
		{
			try
			{
				Xceed.Grid.DataRow availableRow, selectedRow;

				// Both grids are held in init mode so the moves are applied together when EndInit
				// runs.
				this.gridAvailable.BeginInit();
				this.gridSelected.BeginInit();
				while (this.gridAvailable.SelectedRows.Count > 0)
				{
					// Always the first selected row, since the previous one was removed at the end
					// of the last pass.
					availableRow = this.gridAvailable.SelectedRows[0] as Xceed.Grid.DataRow;
					
					selectedRow = this.gridSelected.DataRows.AddNew();

					// Columns are copied by gridAvailable's field names; both grids define the
					// same NAME, DESC, IMAGE and THRESHOLD fields, so every lookup matches.
					foreach (Xceed.Grid.Column col in this.gridAvailable.Columns)
					{
						selectedRow.Cells[col.FieldName].Value = availableRow.Cells[col.FieldName].Value;
					}
					selectedRow.Tag = availableRow.Tag;
					selectedRow.EndEdit();

					this.gridAvailable.DataRows.Remove(availableRow);
				}
				this.gridAvailable.EndInit();
				this.gridSelected.EndInit();
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Moves selected rows back. A row returns to the available list only while that list is
		/// enabled and its filter lives in the folder being shown; otherwise it is just removed and
		/// shows up again when its folder is opened.
		/// </summary>
		private void btnDelOne_Click(object sender, System.EventArgs e)
		{
			try
			{
				Xceed.Grid.DataRow selectedRow, newRow;

				this.gridAvailable.BeginInit();
				this.gridSelected.BeginInit();
				while (this.gridSelected.SelectedRows.Count > 0)
				{
					selectedRow = this.gridSelected.SelectedRows[0] as Xceed.Grid.DataRow;
					IFilter selectedFilter = (IFilter)selectedRow.Tag;

					// A disabled available grid means the top node or a folder without view rights
					// is shown, so nothing is added back to it.
					if (this.gridAvailable.Enabled)
					{
						// Only filters whose folder id equals the shown folder's id are returned
						// to the list; others would belong to a different folder.
						if (selectedFilter.Folder.Id == (this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id)
						{
							newRow = this.gridAvailable.DataRows.AddNew();

							foreach (Xceed.Grid.Column col in this.gridAvailable.Columns)
							{
								newRow.Cells[col.FieldName].Value = selectedRow.Cells[col.FieldName].Value;
							}
							newRow.Tag = selectedRow.Tag;
							newRow.EndEdit();
						}
					}

					// The row leaves the selected grid in every case, which also shrinks
					// SelectedRows and ends the loop.
					this.gridSelected.DataRows.Remove(selectedRow);
				}
				this.gridAvailable.EndInit();
				this.gridSelected.EndInit();
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// After the wizard creates a filter, the list is rebuilt so the new filter appears unless
		/// it is already selected.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The wizard is opened on the selected folder for the Word filter type; a true
				// result is what triggers the rebuild.
				if (this.treeviewItems.SelectedItem != null && 
					this.treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder && 
					(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", FilterTypeEnum.Word.ToString(), false))
				{
					FillItemList(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			// Only a node tagged with a folder can receive a new folder.
			if (this.treeviewItems.SelectedItem != null && 
				this.treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
			{
				// A null result means the dialog was cancelled; otherwise the whole tree is
				// rebuilt, which resets its selection.
				IAlbeNixEmailFolder newFolder = (this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(this.FindForm(), false);
				if (newFolder != null)
					FillFolderList(this._component.ParentFolder);
			}
		}

		private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Any error raised by the search is ignored, so typing never shows an error dialog.
			try
			{
				// The search helper is created on first key press and then reused, so typed
				// characters can build on earlier ones.
				if (this._gridAvailableSearch == null)
					this._gridAvailableSearch = new XceedGridSearch(this.gridAvailable, "NAME");
				this._gridAvailableSearch.DoSearch(e.KeyChar);
			}
			catch {}
		}

		private void gridSelected_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Same incremental search as the available grid, on the NAME column, with its own
				// state.
				if (this._gridSelectedSearch == null)
					this._gridSelectedSearch = new XceedGridSearch(this.gridSelected, "NAME");
				this._gridSelectedSearch.DoSearch(e.KeyChar);
			}
			catch {}
		}

		/// <summary>
		/// Wired to both grids and their cells, so the sender decides which grid's menu opens.
		/// </summary>
		private void gridAvailable_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Only the context-menu key opens the menu from the keyboard.
				if (e.KeyCode != System.Windows.Forms.Keys.Apps)
					return;

				// The grid is found from the sender so a key on a cell still gives its grid.
				GridControl grid = this.GetActiveGrid(sender);
				// The point passed is the grid's own position within its parent.
				this.ShowItemContextMenu(sender, new System.Drawing.Point(grid.Left, grid.Top));
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Also wired to both grids and their cells; the click point is relative to the sender.
		/// </summary>
		private void gridAvailable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button != System.Windows.Forms.MouseButtons.Right)
					return;
				
				// e.X and e.Y are in the sender's coordinates; ShowItemContextMenu converts them.
				this.ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Saves a rename typed into the NAME cell. Empty names and names over 100 characters are
		/// refused, as is a name already used in the shown folder; the filter being renamed is
		/// passed so it is not counted against itself.
		/// </summary>
		private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
		{
			try
			{
				// The menu's Tag is set only when the context menu is shown, which is how a rename
				// is started.
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;
				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
				// Cell navigation is turned back off however the edit ends, since it is only
				// enabled for renaming.
				grid.AllowCellNavigation = false;

				// An unchanged value ends the edit without touching the table.
				if (e.NewValue == cell.Value)
				{
					e.Cancel = true;
					return;
				}
				if (e.NewValue.ToString().Trim().Length == 0)
				{
					System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
				// The limit counts the untrimmed text, so leading or trailing spaces count toward
				// the 100 characters.
				if (e.NewValue.ToString().Length > 100)
				{
					System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}

				using (TableFilter filterTable = new TableFilter(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					IFilter filter = (IFilter)cell.ParentRow.Tag;

					// The folder id comes from the tree selection, so uniqueness is checked only
					// inside the folder being shown.
					if (filterTable.FilterExists((this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, e.NewValue.ToString(), filter))
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// The new name is written to the IFilter before the update; when the update
					// fails the edit is cancelled.
					filter.Name = e.NewValue.ToString();
					if (!filterTable.UpdateFilter(this._component.Installation.User, filter))
					{
						System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					// The updated IFilter is put back on the row so later menu actions see the new
					// name.
					cell.ParentRow.Tag = filter; 
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		/// <summary>
		/// Turns cell navigation off again after a rename edit ends.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			if (!(this.contextMenuBarItems.Tag is GridControl))
				return;

			GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
			grid.AllowCellNavigation = false;
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Opens the property pages for the filter's type; when the dialog reports a change, the
		/// list is reloaded.
		/// </summary>
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;

				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				// Only the first selected row is opened.
				if (grid.SelectedRows.Count > 0)
				{
					Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)grid.SelectedRows[0];
					IAlbeNixEmailFolder parentFolder = this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;
					// The pages come from the Filters component and depend on the filter's type.
					ucBaseWizard[] pages = _component.GetPropertyPages((selectedRow.Tag as IFilter).Type);

					if (parentFolder.ItemProperties(this.FindForm(), pages, selectedRow.Tag, ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", selectedRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
						FillItemList(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;

				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				// Only the first selected row is renamed.
				if (grid.SelectedRows.Count > 0)
				{
					// Cell navigation and a writable NAME cell are needed to enter edit mode;
					// DataCellName_LeavingEdit saves the result.
					grid.AllowCellNavigation = true;
					Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)grid.SelectedRows[0];
					((Xceed.Grid.VisualGridElement)selectedRow.Cells["NAME"]).ReadOnly = false;
					selectedRow.Cells["NAME"].EnterEdit();
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;

				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				if (grid.SelectedRows.Count > 0)
				{
					// The progress form stays open while names are checked and the copy is
					// written, and closes before the list is rebuilt.
					using (new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
					{
						Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)grid.SelectedRows[0];
						IFilter selectedFilter = (IFilter)selectedRow.Tag;

						// Tries the plain duplicate name first, then alternate names numbered from
						// 0 up to Int16.MaxValue - 1, checking only names shown in this grid.
						string newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", selectedFilter.Name);
						int x;
						// If the plain duplicate name is shown in this grid, x = 0 gives the
						// alternate name with "0", then "1" and so on; if every try is taken, the
						// name built for x = 32766 is used without a further check.
						for (x = 0; x < System.Int16.MaxValue; x++)
						{
							// The grid's NAME values are read afresh on each pass.
							if (!XceedUtils.GetAllRowsColumnString(grid.DataRows, "NAME", false).Contains(newName))
								break;
							newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", selectedFilter.Name, x.ToString());
						}

						using (TableFilter filterTable = new TableFilter(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The copy gets a fresh Guid and then copies of every element of the
							// original, each with its own new Guid.
							IFilter newFilter = filterTable.AddFilter(this._component.Installation.User, selectedFilter.Folder, selectedFilter.Type, selectedFilter.PredefinedType, newName, selectedFilter.Description, selectedFilter.UseScore, selectedFilter.UseWholeWord, selectedFilter.ScoreThreshold, System.Guid.NewGuid(), selectedFilter.GenericAction);
							using (TableFilterElem filterElemTable = new TableFilterElem(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
							{
								foreach (IFilterElem filterElem in filterElemTable.FilterElems(selectedFilter, null))
								{
                                    filterElemTable.AddFilterElem(this._component.Installation.User, newFilter, filterElem.Scope, filterElem.Expression, filterElem.CountMultiple, filterElem.Score, filterElem.User, System.Guid.NewGuid());
								}
							}
						}
					}

					// The copy lives in the original's folder, so it appears here when that folder
					// is the one shown.
					FillItemList(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}
		
		private void contextMenuItemMove_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;

				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				if (grid.SelectedRows.Count > 0)
				{
					Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)grid.SelectedRows[0];
					IFilter selectedFilter = (IFilter)selectedRow.Tag;

					// The dialog starts from the folder shown in the tree.
					frmMoveToFolder frmTaskSelect = new frmMoveToFolder(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, true);
					if (frmTaskSelect.ShowDialog(this.FindForm()) == System.Windows.Forms.DialogResult.OK)
					{
						using (TableFilter filterTable = new TableFilter(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// The move is refused when the destination already holds a filter of
							// that name.
							if (filterTable.FilterExists(frmTaskSelect.DestinationFolder.Id, selectedFilter.Name))
							{
								System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", selectedFilter.Name, frmTaskSelect.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
								return;
							}

							// The folder is changed on the IFilter in memory before the update is
							// attempted.
							selectedFilter.Folder = frmTaskSelect.DestinationFolder;
							if (!filterTable.UpdateFilter(this._component.Installation.User, selectedFilter))
							{
								System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", selectedFilter.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
							}

							// The row is removed from the shown folder's list once the move has
							// been attempted.
							selectedRow.Remove();
						}
					}
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if (!(this.contextMenuBarItems.Tag is GridControl))
					return;

				GridControl grid = (GridControl)this.contextMenuBarItems.Tag;
				if (grid.SelectedRows.Count > 0)
				{
					Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow)grid.SelectedRows[0];
					IFilter selectedFilter = (IFilter)selectedRow.Tag;

					// Nothing is deleted unless the user answers Yes.
					if (System.Windows.Forms.MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", selectedFilter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
					{
						// The filter's elements are deleted before the filter itself.
						using (TableFilterElem filterElemTable = new TableFilterElem(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
							filterElemTable.DeleteAllFilterElem(selectedFilter);
						using (TableFilter filterTable = new TableFilter(this._component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
							filterTable.DeleteFilter(selectedFilter);
						// Only the grid row is removed; delete is never offered on the selected
						// grid, so this is the available list.
						selectedRow.Remove();
					}
				}
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Errors from the reload are shown and not rethrown; Refresh is never hidden, so it
			// can run from either grid.
			try
			{
				// Reloads the current folder; the selected list is left as it is.
				if (this.treeviewItems.SelectedItem.Tag  != null)
					FillItemList(this.treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder, GetSelectedFilters());
			}
			catch (Exception err)
			{
				frmException frmerr = new frmException(err);
				frmerr.ShowDialog();
			}
		}

		#endregion		
	}
}
