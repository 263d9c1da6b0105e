/*
 * Edits a rule condition that matches a set of spam detection categories, which are generic
 * actions of type SpamDetectionCategory. The user moves them between an available grid and a
 * selected grid. SetData turns a pipe-separated list of action ids into actions, puts those
 * actions in the selected grid and puts every other category in the available grid. GetData writes
 * the selected grid back out as ids joined by "|" and names joined by ",". A hidden menu bar acts
 * as a context menu for properties, rename, delete and refresh. Its Tag remembers which grid it
 * was opened on, and the menu handlers read that Tag. SetData must set _component before any list
 * loading or menu action, because they all reach the store through it.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using QuariTo.Data.Common;
	using QuariTo.AlbeNix.Email.Resources;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.Admin.Common;
	using Xceed.Grid;
	using Xceed.Grid.Editors;
	using Xceed.Grid.Viewers;
	using Xceed.SmartUI.Controls.MenuBar;
	using Xceed.SmartUI;

	public class ucCondMsgTagSpam : ucBaseRuleDialog
	{
        private System.Windows.Forms.PictureBox picCategory;
		private System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelAvail;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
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
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Editors.WinButton btnAddOne;
		private Xceed.Editors.WinButton btnDelOne;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private Xceed.Editors.WinPanel winPanel4;
		private System.Windows.Forms.Label lblAvail;
		private Xceed.Editors.WinButton btnNew;
		private Xceed.Editors.WinPanel winPanel5;
		private System.Windows.Forms.Label lblSel;
		private System.Windows.Forms.ToolTip toolTip;
		private Xceed.Grid.Column colAvailPriAct;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.Column colSelPriAct;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column13;
		private Xceed.Grid.DataCell celldataRowTemplate2column13;
		private System.Windows.Forms.ImageList imagelistItems;

		/// <summary>
		/// Builds the controls, applies the localized font and the saved layout size, and fills in
		/// localized captions. An exception here is shown in an error dialog and not rethrown, so
		/// the control can be left partly initialized.
		/// </summary>
		public ucCondMsgTagSpam( ICondition condition )
		{
			try
			{
				// Required for Windows.Forms Class Composition Designer support
				InitializeComponent();
                
				// Update Font for Localization
				FontUtils.UpdateFont(this);

				// Update Layout
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Store Properties
				_condition = condition;

				// Update Labels
				lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_LBLAVAILABLE");
				// Rows keep an integer in the IMAGE field, and the fill methods always store 0.
				// This viewer, given imagelistItems, is what draws that field in both grids.
				colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
				colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLNAME");
				colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLDESC");
				colAvailPriAct.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLPRIACT");
				lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_LBLSELECTED");
				colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
				colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLNAME");
				colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLDESC");
				colSelPriAct.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_COLPRIACT");
				contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
				contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
				contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
				contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				btnNew.Text = ResourceUtils.GetString("BTN_NEW");
				toolTip.SetToolTip(btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_TOOLTIP_NEWITEM"));
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		#region Dispose
		/// <summary>
		/// Saves the control size before disposing, which pairs with LoadControlSize in the
		/// constructor. Errors are shown in a dialog and not rethrown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Save Window State Preferences before we dispose
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose( disposing );
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}
		#endregion

		#region ucBaseRuleDialog Methods
		/// <summary>
		/// Both images come from picture boxes that are loaded from resources and never made
		/// visible; they only hold the images.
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
		/// Returns a fixed 600 by 400 size, larger than the designer height of 340.
		/// </summary>
		public override System.Drawing.Size MinimumSize
		{
			get { return new Size(600, 400); }
		}

		/// <summary>
		/// The passed component is used only to find the anti-spam component by its file name. If
		/// that lookup returns null, _component stays null and both grids keep whatever rows they
		/// had.
		/// </summary>
		public override void SetData(IAlbeNixEmailComponent component, string Data)
		{
			_component = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.dll");
			if (_component != null)
			{
				// The selected grid is filled first, and the available list is then built to leave
				// out the same parsed actions. Data is parsed twice, so each call opens a new
				// table.
				FillSelectedItemList(GetSelectedCategories(Data));
				FillItemList(GetSelectedCategories(Data));
			}
		}		

		/// <summary>
		/// Reads the rows in their current grid order, and every row Tag must be an IGenericAction.
		/// For example, rows with ids 5 and 12 named A and B give Data "5|12" and Description
		/// "A,B". An empty grid gives two empty strings.
		/// </summary>
		public override void GetData( out string Data, out string Description )
		{
			Data = "";
			Description = "";

			foreach (Xceed.Grid.DataRow rowSel in gridSelected.DataRows)
			{
				if (Data.Length > 0)
				{
					Data += "|";
				}
				Data += ((rowSel.Tag as IGenericAction).Id).ToString();
				if (Description.Length > 0)
				{
					Description += ",";
				}
				Description += rowSel.Cells["NAME"].Value.ToString();
			}
		}

		/// <summary>
		/// Returns false when the selected grid has no rows. ShowMessage only decides whether the
		/// user is told why.
		/// </summary>
		public override bool ValidateSelection( Boolean ShowMessage )
		{
			if (this.gridSelected.DataRows.Count == 0)
			{
				if (ShowMessage)
				{
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGTAGSPAM_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rewrites the ids through the map in TranslateIDs["PP4_ASCATEGORIES"], so that key must
		/// be present or the indexer throws. Empty tokens are dropped. Tokens that are not numbers,
		/// or are zero or less, are copied unchanged. For example, OldData "3||7|x" with the map
		/// {3→10} gives "10|7|x". Always returns true.
		/// </summary>
		public override bool TranslateData( IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
		{
			NewData = "";

			string Category = "PP4_ASCATEGORIES";
			Int32 tempInt;
			foreach(string strId in OldData.Split("|".ToCharArray()))
			{
				if (strId.Length > 0)
				{
					tempInt = 0;
					if ((Int32.TryParse(strId, out tempInt)) && tempInt > 0)
					{
						// id found, check if data file has changed
						if (TranslateIDs[Category].ContainsKey(tempInt))
						{
							// Id was changed: use NewID
							if (NewData.Length > 0)
							{
								NewData += "|";
							}
							NewData += TranslateIDs[Category][tempInt].ToString();
						}
						else
						{
							// Id was not changed: use OldID
							if (NewData.Length > 0)
							{
								NewData += "|";
							}
							NewData += strId;
						}
					}
					else
					{
						// id not found
						if (NewData.Length > 0)
						{
							NewData += "|";
						}
						NewData += strId;
					}
				}
			}
			return true;
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Both grids use the same field names NAME, DESC, IMAGE and PRI_ACT, which the move
		/// handlers depend on when they copy cell values. Double-clicking NAME, DESC or IMAGE cells
		/// moves rows: in the available grid they call btnAddOne_Click, and in the selected grid
		/// they call btnDelOne_Click.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondMsgTagSpam));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelAvail = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridAvailable = new Xceed.Grid.GridControl();
            this.colAvailName = new Xceed.Grid.Column();
            this.colAvailDesc = new Xceed.Grid.Column();
            this.colAvailImage = new Xceed.Grid.Column();
            this.colAvailPriAct = new Xceed.Grid.Column();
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
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.lblAvail = new System.Windows.Forms.Label();
            this.btnNew = new Xceed.Editors.WinButton();
            this.column2 = new Xceed.Grid.Column();
            this.gridSelected = new Xceed.Grid.GridControl();
            this.colSelName = new Xceed.Grid.Column();
            this.colSelDesc = new Xceed.Grid.Column();
            this.colSelImage = new Xceed.Grid.Column();
            this.colSelPriAct = new Xceed.Grid.Column();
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
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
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
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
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
            this.panelAvail.Location = new System.Drawing.Point(0, 24);
            this.panelAvail.Name = "panelAvail";
            this.panelAvail.Size = new System.Drawing.Size(264, 316);
            this.panelAvail.TabIndex = 18;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinSunken;
            this.winPanel1.Controls.Add(this.gridAvailable);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 20);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(264, 296);
            this.winPanel1.TabIndex = 20;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.StandardBlue;
            // 
            // gridAvailable
            // 
            this.gridAvailable.WordWrap = false;
            this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
            this.gridAvailable.AllowCellNavigation = false;
            this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAvailable.Columns.Add(this.colAvailName);
            this.gridAvailable.Columns.Add(this.colAvailDesc);
            this.gridAvailable.Columns.Add(this.colAvailImage);
            this.gridAvailable.Columns.Add(this.colAvailPriAct);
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
            this.gridAvailable.SelectedRowsChanged += new System.EventHandler(this.gridAvailable_SelectedRowsChanged);
            this.gridAvailable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.gridAvailable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.gridAvailable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridAvailable_KeyPress);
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
            // colAvailPriAct
            // 
            this.colAvailPriAct.VisibleIndex = 3;
            this.colAvailPriAct.Initialize("PRI_ACT", typeof(string));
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
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column1.Initialize("NAME");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column11.Initialize("DESC");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate1column12.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.Initialize("PRI_ACT");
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
            this.cellcolumnManagerRow1column13.Initialize("PRI_ACT");
            // 
            // winPanel4
            // 
            this.winPanel4.Controls.Add(this.lblAvail);
            this.winPanel4.Controls.Add(this.btnNew);
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 0);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(264, 20);
            this.winPanel4.TabIndex = 22;
            this.winPanel4.UIStyle = Xceed.UI.UIStyle.StandardBlue;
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
            this.gridSelected.WordWrap = false;
            this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
            this.gridSelected.AllowCellNavigation = false;
            this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSelected.Columns.Add(this.colSelName);
            this.gridSelected.Columns.Add(this.colSelDesc);
            this.gridSelected.Columns.Add(this.colSelImage);
            this.gridSelected.Columns.Add(this.colSelPriAct);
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
            this.gridSelected.Size = new System.Drawing.Size(286, 294);
            this.gridSelected.TabIndex = 19;
            this.gridSelected.SelectedRowsChanged += new System.EventHandler(this.gridSelected_SelectedRowsChanged);
            this.gridSelected.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.gridSelected.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.gridSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridSelected_KeyPress);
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
            // colSelPriAct
            // 
            this.colSelPriAct.VisibleIndex = 3;
            this.colSelPriAct.Initialize("PRI_ACT", typeof(string));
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
            this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate2column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate2column1.Initialize("NAME");
            // 
            // celldataRowTemplate2column11
            // 
            this.celldataRowTemplate2column11.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column11.Initialize("DESC");
            // 
            // celldataRowTemplate2column12
            // 
            this.celldataRowTemplate2column12.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
            this.celldataRowTemplate2column12.Initialize("IMAGE");
            // 
            // celldataRowTemplate2column13
            // 
            this.celldataRowTemplate2column13.Initialize("PRI_ACT");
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
            this.cellcolumnManagerRow2column13.Initialize("PRI_ACT");
            // 
            // panelSel
            // 
            this.panelSel.Controls.Add(this.winPanel2);
            this.panelSel.Controls.Add(this.winPanel5);
            this.panelSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSel.Location = new System.Drawing.Point(332, 24);
            this.panelSel.Name = "panelSel";
            this.panelSel.Size = new System.Drawing.Size(288, 316);
            this.panelSel.TabIndex = 20;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinSunken;
            this.winPanel2.Controls.Add(this.gridSelected);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(0, 20);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(288, 296);
            this.winPanel2.TabIndex = 20;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.StandardBlue;
            // 
            // winPanel5
            // 
            this.winPanel5.Controls.Add(this.lblSel);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel5.Location = new System.Drawing.Point(0, 0);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(288, 20);
            this.winPanel5.TabIndex = 28;
            this.winPanel5.UIStyle = Xceed.UI.UIStyle.StandardBlue;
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
            this.panelButtons.Location = new System.Drawing.Point(264, 24);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(68, 316);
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
            this.btnDelOne.UIStyle = Xceed.UI.UIStyle.StandardBlue;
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
            this.btnAddOne.UIStyle = Xceed.UI.UIStyle.StandardBlue;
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
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(620, 24);
            this.contextMenuBarItems.TabIndex = 107;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = ((Xceed.SmartUI.UIStyle.UIStyle)(2));
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
            this.contextMenuItemRename,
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
            // contextMenuItemDuplicate
            // 
            this.contextMenuItemDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDuplicate.Image")));
            this.contextMenuItemDuplicate.Name = "contextMenuItemDuplicate";
            this.contextMenuItemDuplicate.Text = "contextMenuItemDuplicate";
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            // 
            // ucCondMsgTagSpam
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelSel);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelAvail);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucCondMsgTagSpam";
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
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Data Loading
		/// <summary>
		/// btnNew is enabled only when the parent folder allows both View and Create. Without View,
		/// the grid is emptied and disabled. Otherwise it lists every SpamDetectionCategory action
		/// that is not already in selectedCategories.
		/// </summary>
		private void FillItemList(List<IGenericAction> selectedCategories)
		{
			try
			{
				btnNew.Enabled = ((_component.ParentFolder.Permissions.View) && (_component.ParentFolder.Permissions.Create));

				if (_component.ParentFolder.Permissions.View == false)
				{
					gridAvailable.DataRows.Clear();
					gridAvailable.BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Window);
					gridAvailable.Enabled = false;
				}
				else
				{
					gridAvailable.DataRows.Clear();
					gridAvailable.ResetBackColor();
					gridAvailable.Enabled = true;

					// The monitoring folder table is built on top of the open action table, and
					// the nested usings dispose it first. PrimaryActionDescription needs it to
					// produce the PRI_ACT text.
					using (TableGenericAction tableGenericActions = new TableGenericAction(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						using (TableMonitoringFolder tableMonitoringFolder = new TableMonitoringFolder(tableGenericActions))
						{
							gridAvailable.BeginInit();

							foreach (IGenericAction action in tableGenericActions.GetGenericActionByType(GenericActionTypeEnum.SpamDetectionCategory))
							{
								TableGenericAction.FindGenericAction finder = new TableGenericAction.FindGenericAction(action);
								// An action is skipped when the finder's predicate matches any
								// entry in selectedCategories, so an action never shows in both
								// grids after a fill.
								if (selectedCategories.Find(finder.FindGenericActionPredicate) == null)
								{
									Xceed.Grid.DataRow row = gridAvailable.DataRows.AddNew();
									row.Cells["IMAGE"].Value = 0;
									row.Cells["NAME"].Value = action.Name;
									row.Cells["DESC"].Value = action.Description;
									row.Cells["PRI_ACT"].Value = action.PrimaryActionDescription(tableMonitoringFolder);
									// The row Tag carries the action itself. GetData, rename,
									// delete, properties and the move handlers all read or copy
									// this Tag.
									row.Tag = action;
									row.EndEdit();
								}
							}
						}
					}
					gridAvailable.EndInit();
					// Each successful fill makes the grid one pixel wider than it was.
					gridAvailable.Width += 1;
				}
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Unlike FillItemList, this checks no folder permissions. It adds one row per list entry
		/// in list order, so duplicate ids in the data give duplicate rows.
		/// </summary>
		private void FillSelectedItemList(List<IGenericAction> categoryList)
		{
			try
			{
				gridSelected.DataRows.Clear();
				gridSelected.BeginInit();
				
				using (TableMonitoringFolder tableMonitoringFolder = new TableMonitoringFolder(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IGenericAction action in categoryList)
					{
						Xceed.Grid.DataRow row = gridSelected.DataRows.AddNew();
						row.Cells["IMAGE"].Value = 0;
						row.Cells["NAME"].Value = action.Name;
						row.Cells["DESC"].Value = action.Description;
						row.Cells["PRI_ACT"].Value = action.PrimaryActionDescription(tableMonitoringFolder);
						row.Tag = action;
						row.EndEdit();
					}
				}
				gridSelected.EndInit();
				// Same one-pixel width change as in FillItemList, applied after every fill.
				gridSelected.Width += 1;
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}
		#endregion

		#region Context Menu
		/// <summary>
		/// Stores the target grid in the menu Tag for the click handlers. Right-clicking a cell
		/// first makes that cell's row the only selection. The point is then mapped from the
		/// sender's coordinates to this control's client coordinates so the popup opens there.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				GridControl activeGrid = GetActiveGrid(sender);
				contextMenuBarItems.Tag = activeGrid;

				if (sender is DataCell)
				{
					DataCell theCell = (DataCell)sender;
					activeGrid.SelectedRows.Clear();
					activeGrid.SelectedRows.Add(theCell.ParentRow);
					activeGrid.CurrentRow = theCell.ParentRow;
					// pt arrives relative to the cell, so it goes through screen coordinates to
					// reach this control's space.
					pt = theCell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = activeGrid.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				contextMenuItemProperties.Visible = activeGrid.SelectedRows.Count > 0;
				contextMenuItemSep1.Visible = activeGrid.SelectedRows.Count > 0;
				// Rename, delete and duplicate are offered only on the available grid, and only
				// when a row is selected. The selected grid shows only Properties and Refresh.
				contextMenuItemRename.Visible = ((activeGrid.SelectedRows.Count > 0) && (activeGrid != gridSelected));
				contextMenuItemDelete.Visible = ((activeGrid.SelectedRows.Count > 0) && (activeGrid != gridSelected));
				contextMenuItemDuplicate.Visible = ((activeGrid.SelectedRows.Count > 0) && (activeGrid != gridSelected));
				contextMenuItemSep2.Visible = ((activeGrid.SelectedRows.Count > 0) && (activeGrid != gridSelected));

				// The menu bar is shrunk to zero size and its parent item hidden, so that only the
				// dropdown shows when it opens at pt.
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
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Gets the current active gridcontrol based on the selected sender
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private GridControl GetActiveGrid(object sender)
		{
			// Returns null for any other sender. ShowItemContextMenu would then throw on
			// activeGrid, and its catch shows the error dialog.
			if (sender is GridControl)
			{
				return (GridControl)sender;
			}
			if (sender is DataRow)
			{
				return (sender as DataRow).GridControl;
			}
			if (sender is DataCell)
			{
				return (sender as DataCell).GridControl;
			}
			return null;
		}
		#endregion

		#region Data Helpers
		/// <summary>
		/// Reads the current selected grid through GetData instead of the original rule data. A
		/// refresh therefore leaves out exactly what the user has already moved across.
		/// </summary>
		private List<IGenericAction> GetSelectedCategories()
		{
			string strData;
			string strDesc;
			GetData(out strData, out strDesc);
			return GetSelectedCategories(strData);
		}

		/// <summary>
		/// Tokens that are not numbers are skipped, including the empty one that "".Split returns,
		/// so empty Data gives an empty list. Ids the table cannot resolve are skipped. Repeated
		/// ids give repeated entries.
		/// </summary>
		private List<IGenericAction> GetSelectedCategories(string Data)
		{
			List<IGenericAction> retList = new List<IGenericAction>();
			using (TableGenericAction tableGenericAction = new TableGenericAction(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				Int32 tempInt;
				foreach (string strId in Data.Split("|".ToCharArray()))
				{
					if (Int32.TryParse(strId, out tempInt))
					{
						IGenericAction action = tableGenericAction.GetGenericActionByID(tempInt);
						if (action != null)
						{
							retList.Add(action);
						}
					}
				}
			}
			return retList;
		}
		#endregion

		#region Event Handlersjk
		private void panelButtons_SizeChanged(object sender, System.EventArgs e)
		{
			// Sets the top spacer height to push the two buttons down. For example, a panel height
			// of 316 gives 158 minus 42, which is 116.
			panelButtonsTop.Height = (panelButtons.Height /2) - 42;
		}
		
		private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e)
		{
			// Gives the available panel half the width minus half of the buttons panel, and the
			// selected panel fills the rest. With a width of 620 and a buttons panel of 68, each
			// side gets 276.
			panelAvail.Width = (this.Width /2) - (panelButtons.Width /2);
		}

		private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			btnAddOne.Enabled = gridAvailable.SelectedRows.Count > 0;
		}

		private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			btnDelOne.Enabled = gridSelected.SelectedRows.Count > 0;
		}

		/// <summary>
		/// Also runs on double-click in the available grid. The loop always takes SelectedRows[0]
		/// and relies on the removal of that row to shrink SelectedRows, which is what ends the
		/// loop.
		/// </summary>
		private void btnAddOne_Click(object sender, System.EventArgs e)
		{
			try
			{
				gridAvailable.BeginInit();
				gridSelected.BeginInit();
				while (gridAvailable.SelectedRows.Count > 0)
				{
					Xceed.Grid.DataRow from = (Xceed.Grid.DataRow)gridAvailable.SelectedRows[0];
					Xceed.Grid.DataRow to = gridSelected.DataRows.AddNew();
					foreach (Column column in gridAvailable.Columns)
					{
						// Copies every field by the available grid's field names, which works
						// because the selected grid uses the same names.
						to.Cells[column.FieldName].Value = from.Cells[column.FieldName].Value;
					}
					// Passing the Tag along keeps the action object with the row, which GetData
					// needs later.
					to.Tag = from.Tag;
					to.EndEdit();
					gridAvailable.DataRows.Remove(from);
				}
				gridAvailable.EndInit();
				gridSelected.EndInit();
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Mirror of btnAddOne_Click, also reached by double-click in the selected grid. It still
		/// walks gridAvailable.Columns, because both grids share field names.
		/// </summary>
		private void btnDelOne_Click(object sender, System.EventArgs e)
		{
			try
			{
				gridAvailable.BeginInit();
				gridSelected.BeginInit();
				while (gridSelected.SelectedRows.Count > 0)
				{
					Xceed.Grid.DataRow from = (Xceed.Grid.DataRow)gridSelected.SelectedRows[0];
					Xceed.Grid.DataRow to = gridAvailable.DataRows.AddNew();
					foreach (Column column in gridAvailable.Columns)
					{
						to.Cells[column.FieldName].Value = from.Cells[column.FieldName].Value;
					}
					to.Tag = from.Tag;
					to.EndEdit();
					gridSelected.DataRows.Remove(from);
				}
				gridAvailable.EndInit();
				gridSelected.EndInit();
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// On success only the available list is rebuilt, and it uses the current selection
				// so rows the user already moved stay out.
				if (_component.ParentFolder.NewItemWizard(ResourceUtils.GetString("PP4_CATEGORIES_WIZARD_CAPTION"), "", "", false))
				{
					FillItemList(GetSelectedCategories());
				}
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// The search helper is created on the first key press and then reused. Any exception from
		/// the search is swallowed.
		/// </summary>
		private void gridAvailable_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (gridAvailableSearch == null)
				{
					gridAvailableSearch = new XceedGridSearch(gridAvailable, "NAME");
				}
				gridAvailableSearch.DoSearch(e.KeyChar);
			}
			catch { }
		}

		private void gridSelected_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				if (gridSelectedSearch == null)
				{
					gridSelectedSearch = new XceedGridSearch(gridSelected, "NAME");
				}
				gridSelectedSearch.DoSearch(e.KeyChar);
			}
			catch { }
		}

		/// <summary>
		/// Shared by both grids and their cells, and it reacts only to the Apps (context menu) key.
		/// It passes the grid's Left and Top as the point, which ShowItemContextMenu then maps from
		/// the sender's coordinates.
		/// </summary>
		private void gridAvailable_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode != Keys.Apps)
				{
					return;
				}

				GridControl activeGrid = GetActiveGrid(sender);
				ShowItemContextMenu(sender, new Point(activeGrid.Left, activeGrid.Top));
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Reacts only to the right button. e.X and e.Y are relative to the sender, which matches
		/// how ShowItemContextMenu maps the point.
		/// </summary>
		private void gridAvailable_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Right)
				{
					return;
				}

				ShowItemContextMenu(sender, new Point(e.X, e.Y));
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Turns cell navigation off again on the grid the menu was last opened on, undoing what
		/// the rename handler turned on.
		/// </summary>
		private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
		{
			if ( !(contextMenuBarItems.Tag is GridControl) ) return;
			GridControl theGridControl = (GridControl)contextMenuBarItems.Tag;
			theGridControl.AllowCellNavigation = false;
		}

		/// <summary>
		/// Checks a new NAME value before the edit is accepted. It cancels when the value is
		/// unchanged, blank after trimming (for example "   "), or longer than 100 characters
		/// counted before trimming. It also cancels when another action in the parent folder
		/// already has the name, or when the store update fails. Only after every check passes is
		/// the new name saved.
		/// </summary>
		private void DataCellName_LeavingEdit( object sender, LeavingEditEventArgs e )
		{
			try
			{
				if ( !(contextMenuBarItems.Tag is GridControl) ) return;
				GridControl theGridControl = (GridControl)contextMenuBarItems.Tag;
				DataCell theDataCell = (DataCell)sender;

				theGridControl.AllowCellNavigation = false;
				// Check Name Equal
				if (e.NewValue == theDataCell.Value)
				{
					// Don't check if name has changed.
					e.Cancel = true;
					return;
				}
				// Check Empty
				if (e.NewValue.ToString().Trim().Length == 0)
				{
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
				// Check too long
				if (e.NewValue.ToString().Length > 100)
				{
					MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					e.Cancel = true;
					return;
				}
				// Check Name Exists and Update
				using (TableGenericAction tableGenericActions = new TableGenericAction(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// The row Tag is the action object being renamed. Its Name is set before
					// UpdateGenericAction, and it is stored back into the Tag once the update
					// succeeds.
					IGenericAction theAction = (IGenericAction)((DataRow)theDataCell.ParentRow).Tag;

					if (tableGenericActions.GenericActionExists(_component.ParentFolder.Id, e.NewValue.ToString(), theAction))
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}

					theAction.Name = e.NewValue.ToString();
					if (!tableGenericActions.UpdateGenericAction(_component.Installation.User, theAction))
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", ((DataRow)theDataCell.ParentRow).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						return;
					}
					((DataRow)theDataCell.ParentRow).Tag = theAction;
				}

			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Opens the property pages for the action type of the first selected row. When the dialog
		/// reports success, only the available grid is rebuilt, so a row in the selected grid keeps
		/// its old cell text.
		/// </summary>
		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ( !(contextMenuBarItems.Tag is GridControl) ) return;
				GridControl theGridControl = (GridControl)contextMenuBarItems.Tag;

				// Get Records
				if (theGridControl.SelectedRows.Count > 0)
				{
					DataRow theDataRow = (DataRow)theGridControl.SelectedRows[0];
					
					// Handle Properties Dialog..
					if (_component.ParentFolder.ItemProperties(this.FindForm(), _component.GetPropertyPages((theDataRow.Tag as IGenericAction).Type), theDataRow.Tag, ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_CAPTION", theDataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_CATEGORIES_PROPERTIES_LBLTITLEDESC"), "", "", false))
					{
						FillItemList(GetSelectedCategories());
					}
				}
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Allows cell navigation and unlocks the NAME cell before starting the edit. Finishing the
		/// edit goes through DataCellName_LeavingEdit and then EditLeft, which turns navigation off
		/// again.
		/// </summary>
		private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ( !(contextMenuBarItems.Tag is GridControl) ) return;
				GridControl theGridControl = (GridControl)contextMenuBarItems.Tag;

				if (theGridControl.SelectedRows.Count > 0)
				{
					theGridControl.AllowCellNavigation = true;

					DataRow theDataRow = (DataRow)theGridControl.SelectedRows[0];
					theDataRow.Cells["NAME"].ReadOnly = false;
					theDataRow.Cells["NAME"].EnterEdit();
				}
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		/// <summary>
		/// Deletes the first selected action from the store, but only after the user answers Yes.
		/// Its row is then removed from the grid.
		/// </summary>
		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if ( !(contextMenuBarItems.Tag is GridControl) ) return;
				GridControl theGridControl = (GridControl)contextMenuBarItems.Tag;

				if (theGridControl.SelectedRows.Count > 0)
				{
					DataRow theDataRow = (DataRow)theGridControl.SelectedRows[0];
					IGenericAction theAction = (IGenericAction)theDataRow.Tag;

					// Confirm
					if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_CATEGORIES_TASKPAD_DELETE_CONFIRM", theAction.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						using (TableGenericAction tableGenericAction = new TableGenericAction(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
						{
							tableGenericAction.DeleteGenericAction(theAction);
						}
						theDataRow.Remove();
					}
				}
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Rebuilds only the available grid, excluding whatever the selected grid holds
				// right now.
				FillItemList(GetSelectedCategories());
			}
			catch ( Exception exp )
			{
				// Error
				frmException frmShowError = new frmException(exp);
				frmShowError.ShowDialog();
			}
		}
		#endregion

		#region Variables
		private ICondition _condition;
		/// <summary>
		/// The anti-spam component found in SetData. It stays null until then, or whenever that
		/// lookup finds nothing.
		/// </summary>
		private IAlbeNixEmailComponent _component;
		/// <summary>
		/// One search helper per grid, each created on that grid's first key press and keyed on the
		/// NAME field.
		/// </summary>
		private XceedGridSearch gridAvailableSearch;
		private XceedGridSearch gridSelectedSearch;
		#endregion

    }
}
