/*
 * Provides a wizard page for a mail rule condition that matches messages in chosen languages. The
 * page shows two read-only grids, available on the left and selected on the right, and rows move
 * between them with the add and remove buttons or by double-click. SetData looks up the languages
 * component, fills the selected grid from a stored "|"-separated id list and fills the available
 * grid with every other language. GetData writes the selected grid back in that same format, and
 * ValidateSelection requires at least one row. A context menu shared by both grids can edit,
 * rename, duplicate, delete or refresh language definitions through TableLanguage; afterwards the
 * available list is rebuilt, leaving out whatever the selected grid holds at that moment. Every
 * row keeps its ILanguage in Tag, and SetData must run before any fill or menu handler, because
 * they all use _component.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Xceed.Grid;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Condition: Message is of a specific language
    /// </summary>
    public class ucCondMsgLanguage : ucBaseRuleDialog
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
        private System.Windows.Forms.ImageList imagelistItems;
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
        private ICondition _condition;
        /// <summary>
        /// Holds the languages component that SetData finds, not the component the wizard passes
        /// in. Every TableLanguage, wizard and property-page call goes through it, so these paths
        /// fail on null until SetData has run.
        /// </summary>
        private IAlbeNixEmailComponent _component;
        /// <summary>
        /// Created the first time a key is pressed in the available grid, searching its NAME
        /// column, and kept for the life of the control.
        /// </summary>
        private XceedGridSearch gridAvailableSearch = null;
        /// <summary>
        /// Same lazy search helper as gridAvailableSearch, but for the selected grid.
        /// </summary>
        private XceedGridSearch gridSelectedSearch = null;
        private bool Loading = false;

        /// <summary>
        /// Any exception during setup is caught and shown in the exception dialog rather than
        /// thrown, so the caller still gets a control even when setup did not finish.
        /// </summary>
        public ucCondMsgLanguage(ICondition condition)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Restores a saved size for this control. Dispose saves it again with
                // SaveControlSize, so sizes carry over between uses of the page.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                _condition = condition;

                // captions
                lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_LBLAVAILABLE");
                // Both image columns read from imagelistItems. The fill methods write 0 to IMAGE,
                // so every row shows the first image in the list.
                this.colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
                this.colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_COLNAME");
                this.colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_COLDESC");

                lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_LBLSELECTED");
                this.colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
                // The selected grid reuses the same column captions as the available grid, so both
                // lists show the same headings.
                this.colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_COLNAME");
                this.colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_COLDESC");

                // ADD / DETAILS context menu
                this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                // These menu captions are set here at run time. The text written in
                // InitializeComponent is only what the designer shows.
                this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                // New button
                this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                // The tooltip is the only text that explains what the New button creates.
                this.toolTip.SetToolTip(btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_TOOLTIP_NEWITEM"));
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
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
                    // Runs only when disposing is true, so a finalizer pass does not save the
                    // size. It also runs before components are disposed, while the control is
                    // still intact.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // Base disposal runs inside the same try block, so a failure in SaveControlSize
                // skips it and the exception dialog is shown instead.
                base.Dispose(disposing);
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }


        }
        /// <summary>
        /// Image for the caption bar (e.g. Send an alert...)
        /// </summary>
        public override Image CaptionImage
        {
            get
            {
                // picCaption is hidden (Visible is false). It only holds an image loaded from the
                // form resources, and this property exposes that image.
                return this.picCaption.Image;
            }
        }
        /// <summary>
        /// Image for the category
        /// </summary>
        public override Image CategoryImage
        {
            get
            {
                return this.picCategory.Image;
            }
        }
        /// <summary>
        /// Minimum size of this dialog.
        /// This is to speed up rendering in the wizard
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                // Returns a new 600 by 400 size on every call, regardless of the 620 by 340 size
                // set in the designer.
                return new System.Drawing.Size(600, 400);
            }
        }
        /// <summary>
        /// Set details of this condition, from the stored condition data.
        /// Called when the dialog is created.
        /// If no data is stored, the component has no parameters and Data is ""
        /// </summary>
        /// <param name="component">Parent component where this dialog resides</param>
        /// <param name="Data">String data generated previously by GetData</param>
        public override void SetData(IAlbeNixEmailComponent component, string Data)
        {
            // refer to this component's parent as the language parent
            IAlbeNixEmailComponent componentLanguages = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Languages.dll");
            // This condition only works when the languages component is installed. Without it,
            // SetData throws instead of showing empty lists.
            if (componentLanguages == null)
                throw new Exception("Language component not found");

            // From here on, all lookups, updates and wizards work against the languages
            // component's installation and parent folder.
            _component = componentLanguages;
            // The selected list is filled first, and the same selection is then excluded from the
            // available list. Together the two grids hold each language only once.
            this.FillSelectedItemList(GetSelectedLanguages(Data));
            // Each GetSelectedLanguages call opens its own TableLanguage, so the two lists hold
            // different ILanguage instances for the same ids. This is why FillItemList matches
            // through FindLanguage instead of by reference.
            this.FillItemList(GetSelectedLanguages(Data));
        }
        /// <summary>
        /// Return configuration parameters by formatting it into one string.
        /// Called to return data to the wizard.
        /// The wizard will store this string and return it to this dialog on a subsequent edit.
        /// 
        /// Because the actual data is in a string format, it can include whatever you want it to.
        /// Free form text fields can be included as part of the string. 
        /// If you need to use char delimiters to parse the string, make sure you escape any user input.
        /// 
        /// If no paramters are required, return "".
        /// </summary>
        /// <param name="Data">string of data to be stored</param>
        /// <param name="Description">description of data to be shown in the wizard</param>
        public override void GetData(out String Data, out String Description)
        {
            // Data holds language ids joined by "|", e.g. "3|17", and GetSelectedLanguages reads
            // that same format back. Description joins the names with "," for display only and is
            // never parsed.
            Data = "";
            // An empty selected grid leaves both outputs as empty strings, which ValidateSelection
            // rejects before the wizard moves on.
            Description = "";

            // Ids are written in the order the rows appear in the grid, so moving rows changes
            // only the order within Data, not which languages it holds.
            foreach (DataRow dr in this.gridSelected.DataRows)
            {
                if (Data.Length > 0) Data += "|";
                // Every row in gridSelected must carry an ILanguage in Tag, because this cast
                // relies on it. The fill and move methods always copy or set Tag.
                Data += ((ILanguage)dr.Tag).Id.ToString();

                if (Description.Length > 0)
                    Description += ",";
                // The description text comes from the NAME cell shown in the grid, not from the
                // ILanguage in Tag.
                Description += ((CellRow)dr).Cells["NAME"].Value.ToString();
            }
        }
        /// <summary>
        /// Validate the dialog for finishing. 
        /// Called when the wizard moves onto another page.
        /// If the dialog is not validated, the wizard does not allow you to go to another page.
        /// </summary>
        /// <param name="ShowMessage">indicates if a message dialog should be shown</param>
        public override bool ValidateSelection(bool ShowMessage)
        {
            // At least one selected language is required before the wizard can leave this page.
            if (this.gridSelected.DataRows.Count == 0)
            {
                // With ShowMessage false the wizard can test the page silently, and only the
                // return value reports the result.
                if (ShowMessage)
                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMMSGISOFLANGUAGE_VALIDATION_NOOPTIONSPECIFIED"),
                                            ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        #region Designer Support

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondMsgLanguage));
            this.picCategory = new System.Windows.Forms.PictureBox();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelAvail = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridAvailable = new Xceed.Grid.GridControl();
            this.colAvailName = new Xceed.Grid.Column();
            this.colAvailDesc = new Xceed.Grid.Column();
            this.colAvailImage = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.lblAvail = new System.Windows.Forms.Label();
            this.btnNew = new Xceed.Editors.WinButton();
            this.column2 = new Xceed.Grid.Column();
            this.gridSelected = new Xceed.Grid.GridControl();
            this.colSelName = new Xceed.Grid.Column();
            this.colSelDesc = new Xceed.Grid.Column();
            this.colSelImage = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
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
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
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
            this.winPanel1.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(3));
            this.winPanel1.Controls.Add(this.gridAvailable);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 20);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(264, 296);
            this.winPanel1.TabIndex = 20;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // gridAvailable
            // 
            this.gridAvailable.AllowCellNavigation = false;
            this.gridAvailable.WordWrap = false;
            this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
            this.gridAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridAvailable.Columns.Add(this.colAvailName);
            this.gridAvailable.Columns.Add(this.colAvailDesc);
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
            this.gridAvailable.Size = new System.Drawing.Size(262, 294);
            this.gridAvailable.TabIndex = 19;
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
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Height = 17;
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnAddOne_Click);
            this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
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
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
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
            // winPanel4
            // 
            this.winPanel4.Controls.Add(this.lblAvail);
            this.winPanel4.Controls.Add(this.btnNew);
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 0);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(264, 20);
            this.winPanel4.TabIndex = 22;
            this.winPanel4.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            this.gridSelected.WordWrap = false;
            this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
            this.gridSelected.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSelected.Columns.Add(this.colSelName);
            this.gridSelected.Columns.Add(this.colSelDesc);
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
            this.gridSelected.Size = new System.Drawing.Size(286, 294);
            this.gridSelected.TabIndex = 19;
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
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column11);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
            this.dataRowTemplate2.Height = 17;
            // 
            // celldataRowTemplate2column1
            // 
            this.celldataRowTemplate2column1.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.btnDelOne_Click);
            this.celldataRowTemplate2column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate2column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAvailable_KeyUp);
            this.celldataRowTemplate2column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridAvailable_MouseUp);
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
            // columnManagerRow2
            // 
            this.columnManagerRow2.AllowColumnReorder = false;
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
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
            this.winPanel2.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(3));
            this.winPanel2.Controls.Add(this.gridSelected);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(0, 20);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(288, 296);
            this.winPanel2.TabIndex = 20;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // winPanel5
            // 
            this.winPanel5.Controls.Add(this.lblSel);
            this.winPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel5.Location = new System.Drawing.Point(0, 0);
            this.winPanel5.Name = "winPanel5";
            this.winPanel5.Size = new System.Drawing.Size(288, 20);
            this.winPanel5.TabIndex = 28;
            this.winPanel5.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            this.btnDelOne.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            this.btnAddOne.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            // textEditor1
            // 
            this.textEditor1.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
            this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
            this.textEditor1.TemplateControl.DropDownButton = null;
            this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor1.TemplateControl.Name = "";
            this.textEditor1.TemplateControl.TabIndex = 0;
            this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor2
            // 
            this.textEditor2.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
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
            this.numericEditor1.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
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
            this.textEditor3.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor4
            // 
            this.textEditor4.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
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
            this.numericEditor2.TemplateControl.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(0));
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
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(620, 24);
            this.contextMenuBarItems.TabIndex = 107;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
            this.contextMenuItemRename,
            this.contextMenuItemDuplicate,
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
            // ucCondMsgLanguage
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelSel);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelAvail);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucCondMsgLanguage";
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

        /// <summary>
        /// Lists every language that is not already selected. Matching goes through
        /// TableLanguage.FindLanguage rather than object reference, because the selected instances
        /// come from a different TableLanguage.
        /// </summary>
        private void FillItemList(List<ILanguage> selectedLanguages)
        {
            // Any failure while loading is shown in the exception dialog, which can leave the
            // available grid partly filled.
            try
            {
                gridAvailable.DataRows.Clear();
                gridAvailable.ResetBackColor();
                // Clearing first means each call rebuilds the list from storage instead of adding
                // to rows that are already there.
                gridAvailable.Enabled = true;

                // A fresh TableLanguage is opened for each operation and disposed at the end of
                // the using block. Rows keep the ILanguage objects in Tag after the table is gone.
                using (TableLanguage t = new TableLanguage(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                {

                    gridAvailable.BeginInit();

                    foreach (ILanguage language in t.Languages)
                    {
                        // FindLanguage wraps the language currently being listed. Its predicate is
                        // then tested against each entry of the selection.
                        TableLanguage.FindLanguage find = new TableLanguage.FindLanguage(language);
                        // Find returns null when no selected language matches, so only unselected
                        // languages become rows.
                        if (null == selectedLanguages.Find(find.FindLanguagePredicate))
                        {

                            // AddNew creates a row that is being edited. EndEdit below commits it,
                            // and only then does it become a real data row.
                            DataRow dr = gridAvailable.DataRows.AddNew();

                            dr.Cells["IMAGE"].Value = 0;
                            dr.Cells["NAME"].Value = language.Name;
                            dr.Cells["DESC"].Value = language.Description;
                            // Tag holds the loaded ILanguage. Menu handlers, the rename path and
                            // GetData all read it back from here.
                            dr.Tag = language;
                            dr.EndEdit();
                        }
                    }
                }

                gridAvailable.EndInit();
                // force redraw
                gridAvailable.Width += 1;
            }
            catch (Exception e)
            {
                frmException dlg = new frmException(e);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Rows appear in the order of languageList, which is the order of ids in the stored data.
        /// This method opens no TableLanguage, because the languages arrive already loaded.
        /// </summary>
        private void FillSelectedItemList(List<ILanguage> languageList)
        {
            try
            {
                // Clears the grid, so a repeated SetData replaces the selection rather than adding
                // to it.
                gridSelected.DataRows.Clear();

                gridSelected.BeginInit();
                foreach (ILanguage language in languageList)
                {
                    DataRow dr = gridSelected.DataRows.AddNew();
                    dr.Cells["IMAGE"].Value = 0;
                    dr.Cells["NAME"].Value = language.Name;
                    dr.Cells["DESC"].Value = language.Description;
                    dr.Tag = language;
                    dr.EndEdit();
                }

                gridSelected.EndInit();
                // force redraw
                gridSelected.Width += 1;
            }
            catch (Exception e)
            {
                frmException dlg = new frmException(e);
                dlg.ShowDialog();
            }

        }
        /// <summary>
        /// Both grids and their cells route here. The grid the menu acts on is stored in
        /// contextMenuBarItems.Tag, and every menu handler and edit handler reads it from there.
        /// </summary>
        private void ShowItemContextMenu(object sender, Point pt)
        {

            // Errors such as a null grid from GetActiveGrid end up in the exception dialog instead
            // of the menu.
            try
            {
                // get an active grid, depending on how we've been invoked
                // context menu has to know which grid to look for selected rows
                GridControl activeGrid = GetActiveGrid(sender);


                // save reference so events from contextmenu know which grid is active
                this.contextMenuBarItems.Tag = activeGrid;
                // select row for visual feedback
                if (sender is DataCell)
                {
                    DataCell dc = (DataCell)sender;
                    // A right-click on a cell makes that row the only selection, so the menu
                    // always acts on the clicked row.
                    activeGrid.SelectedRows.Clear();
                    // Clearing before adding stops an earlier multi-row selection from carrying
                    // over into the menu's target.
                    activeGrid.SelectedRows.Add(dc.ParentRow);
                    // CurrentRow is moved as well as the selection, so the grid's focus matches
                    // the row the menu acts on.
                    activeGrid.CurrentRow = dc.ParentRow;
                    // The point arrives relative to the sender. It is converted through screen
                    // coordinates into this control's coordinates, because the menu bar is
                    // positioned inside this control.
                    pt = dc.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // When the grid itself was clicked, the selection is left as it was, and the
                    // menu may show only Refresh if no row is selected.
                    pt = activeGrid.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                //set on and off visibility of certain menu items as appropriate
                this.contextMenuItemProperties.Visible = activeGrid.SelectedRows.Count > 0;
                // Both of these items depend only on whether a row is selected, so Properties is
                // offered on either grid.
                this.contextMenuItemSep1.Visible = activeGrid.SelectedRows.Count > 0;
                // Rename, delete and duplicate are offered only on the available list. The
                // selected list allows only properties, so definitions that are part of the
                // condition are not changed from here.
                this.contextMenuItemRename.Visible = activeGrid.SelectedRows.Count > 0 && activeGrid != this.gridSelected;
                this.contextMenuItemDelete.Visible = activeGrid.SelectedRows.Count > 0 && activeGrid != this.gridSelected;
                this.contextMenuItemDuplicate.Visible = activeGrid.SelectedRows.Count > 0 && activeGrid != this.gridSelected;
                this.contextMenuItemSep2.Visible = activeGrid.SelectedRows.Count > 0 && activeGrid != this.gridSelected;

                //popup menu
                // you need to make contextMenuBarItems parented by this control (or a subcontrol of this control) to get a reference the right form
                this.contextMenuBarItems.Parent = this;
                // The hidden menu bar is shrunk to zero size at the target point, so only the
                // popup dropdown appears there.
                this.contextMenuBarItems.Dock = DockStyle.None;
                this.contextMenuBarItems.Left = 0;
                this.contextMenuBarItems.Top = 0;
                this.contextMenuBarItems.Width = 0;
                this.contextMenuBarItems.Height = 0;
                this.contextMenuItemParent.FitHeightToLayout = false;
                this.contextMenuItemParent.FitWidthToLayout = false;
                // The parent popup item is hidden, so the zero-size bar itself shows nothing.
                // OpenDropDown still opens its item list.
                this.contextMenuItemParent.Visible = false;

                // The bar is moved to the converted point only after it has been reset to zero
                // size at the origin, so the dropdown opens at the click position.
                this.contextMenuBarItems.Left = pt.X;
                this.contextMenuBarItems.Top = pt.Y;
                this.contextMenuItemParent.OpenDropDown();
            }
            catch (Exception e)
            {
                frmException dlg = new frmException(e);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Returns null for any other sender. Callers then fail on the null and the exception
        /// dialog is shown.
        /// </summary>
        private GridControl GetActiveGrid(object sender)
        {
            // The grids' own MouseUp and KeyUp events pass the grid itself.
            if (sender is GridControl) return (GridControl)sender;
            // Kept for senders that are rows. The handlers set up in this page pass either grids
            // or cells.
            if (sender is DataRow)
            {
                DataRow dr = sender as DataRow;
                return dr.GridControl;
            }
            // Cell events from the row templates pass a DataCell, and its GridControl identifies
            // which of the two grids was used.
            if (sender is DataCell)
            {
                DataCell dc = sender as DataCell;
                return dc.GridControl;
            }
            return null;
        }
        /// <summary>
        /// Rebuilds the selection from what the selected grid holds right now rather than from the
        /// stored data. This keeps unsaved moves between the lists when the available list is
        /// refilled after a new, edit, duplicate or refresh.
        /// </summary>
        private List<ILanguage> GetSelectedLanguages()
        {
            string Data;
            string Description;

            // The selected grid is turned into the stored string format first, so the list can be
            // rebuilt by the same parser that SetData uses.
            GetData(out Data, out Description);

            // Because every id is reloaded from storage, a selected language that has since been
            // deleted drops out of the result. Renamed languages come back with their stored
            // values.
            return GetSelectedLanguages(Data);
        }
        /// <summary>
        /// Parses the stored "|"-separated id list into languages, e.g. "3|17|x" gives the
        /// languages with ids 3 and 17 when both still exist. Tokens that are not integers are
        /// skipped, and so are ids with no matching language. An empty string gives an empty list,
        /// and duplicate ids give duplicate entries.
        /// </summary>
        private List<ILanguage> GetSelectedLanguages(string Data)
        {
            List<ILanguage> list = new List<ILanguage>();

            // A separate TableLanguage is opened for each call, so every call returns new
            // ILanguage instances.
            using (TableLanguage t = new TableLanguage(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
            {
                int x;
                // Splitting an empty string gives one empty token. TryParse rejects it, so no
                // language is added.
                foreach (string s in Data.Split('|'))
                {
                    x = 0;
                    if (Int32.TryParse(s, out x))
                    {
                        // TryParse has already validated the token, so this conversion cannot
                        // throw here.
                        ILanguage l = t.GetLanguageByID(System.Convert.ToInt32(s));
                        if (l != null) list.Add(l);
                    }
                }

            }
            return list;

        }

        /// <summary>
        /// Uses integer division, so an odd height such as 317 also gives 158 - 42 = 116.
        /// </summary>
        private void panelButtons_SizeChanged(object sender, System.EventArgs e)
        {
            // Places the add and remove buttons around the vertical middle. The value 42 is
            // roughly half their stacked height: 30 + 4 + 30 + the margins. For example, a height
            // of 316 gives 158 - 42 = 116.
            panelButtonsTop.Height = (panelButtons.Height / 2) - 42;
        }

        /// <summary>
        /// Uses integer division. The button panel keeps its docked width, and panelSel fills
        /// whatever is left.
        /// </summary>
        private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e)
        {
            // Gives the available list half of the width left beside the buttons. The selected
            // panel fills the rest, e.g. 620/2 - 68/2 = 276.
            panelAvail.Width = (this.Width / 2) - (this.panelButtons.Width / 2);
        }

        private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // The add button is enabled only while at least one available row is selected, so a
            // click always has rows to move.
            this.btnAddOne.Enabled = this.gridAvailable.SelectedRows.Count > 0;

        }

        private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            // Same rule for the remove button, based on the selected grid.
            this.btnDelOne.Enabled = this.gridSelected.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Also wired to DoubleClick on every available-grid cell, so a double-click moves the
        /// whole current selection, not only the clicked row.
        /// </summary>
        private void btnAddOne_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.gridAvailable.BeginInit();
                // Both grids are in BeginInit for the whole move and EndInit is called on both
                // afterwards, so several rows can be moved in one pass.
                this.gridSelected.BeginInit();
                // Each pass removes SelectedRows[0] from the source grid, which shrinks the
                // selection. The loop ends once every selected row has moved.
                while (gridAvailable.SelectedRows.Count > 0)
                {
                    // The first selected row is always taken. Removing it at the end of the pass
                    // brings the next selected row to index 0.
                    DataRow dr = (DataRow)gridAvailable.SelectedRows[0];
                    DataRow dr2 = gridSelected.DataRows.AddNew();
                    // Values are copied by field name. This works because both grids define the
                    // same IMAGE, NAME and DESC fields.
                    foreach (Xceed.Grid.Column col in gridAvailable.Columns)
                        dr2.Cells[col.FieldName].Value = dr.Cells[col.FieldName].Value;

                    // The ILanguage travels with the row, which keeps GetData and the menu
                    // handlers working on the moved row.
                    dr2.Tag = dr.Tag;
                    dr2.EndEdit();

                    // The source row is removed only after the copy is committed, so the language
                    // is never missing from both lists.
                    gridAvailable.DataRows.Remove(dr);
                }
                this.gridAvailable.EndInit();
                this.gridSelected.EndInit();
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// Also wired to DoubleClick on every selected-grid cell. Moved rows are added at the end
        /// of the available grid and not put back in their earlier place.
        /// </summary>
        private void btnDelOne_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.gridAvailable.BeginInit();
                this.gridSelected.BeginInit();
                while (gridSelected.SelectedRows.Count > 0)
                {
                    DataRow dr = (DataRow)gridSelected.SelectedRows[0];
                    DataRow dr2 = gridAvailable.DataRows.AddNew();
                    // Iterating gridAvailable's columns for a copy into it relies on both grids
                    // having identical field names.
                    foreach (Xceed.Grid.Column col in gridAvailable.Columns)
                        dr2.Cells[col.FieldName].Value = dr.Cells[col.FieldName].Value;

                    dr2.Tag = dr.Tag;
                    dr2.EndEdit();
                    // Removal follows the committed copy, as in btnAddOne_Click, so the language
                    // is never missing from both grids.
                    gridSelected.DataRows.Remove(dr);
                }
                this.gridAvailable.EndInit();
                this.gridSelected.EndInit();
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the item wizard of the languages component's parent folder.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The available grid is refilled only when the wizard returns true. Otherwise both
                // grids stay as they are.
                if (_component.ParentFolder.NewItemWizard(ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_CAPTION"), "", "", false))
                {
                    // The available list is refilled with the current selection excluded, so a
                    // newly created language appears only on the available side.
                    this.FillItemList(GetSelectedLanguages());
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }
        private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (gridAvailableSearch == null)
                    gridAvailableSearch = new XceedGridSearch(gridAvailable, "NAME");
                // Each typed character is handed to the helper, which searches the NAME column of
                // this grid.
                gridAvailableSearch.DoSearch(e.KeyChar);
            }
            catch
            {
                // Search failures are swallowed without any dialog, unlike the other handlers in
                // this page.
                ; // do nothing
            }
        }
        private void gridSelected_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (gridSelectedSearch == null)
                    gridSelectedSearch = new XceedGridSearch(gridSelected, "NAME");
                gridSelectedSearch.DoSearch(e.KeyChar);
            }
            catch
            {
                ; // do nothing
            }
        }
        /// <summary>
        /// Despite its name, this handler is wired to KeyUp on both grids and on every cell of both
        /// row templates.
        /// </summary>
        private void gridAvailable_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Only the Apps (context menu) key opens the menu from the keyboard. The menu is
                // anchored at the grid's top-left corner.
                if (e.KeyCode != Keys.Apps) return;
                GridControl activeGrid = GetActiveGrid(sender);
                // The sender is passed on, so a key press on a cell selects that cell's row before
                // the menu opens.
                ShowItemContextMenu(sender, new Point(activeGrid.Left, activeGrid.Top));
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }

        }
        /// <summary>
        /// Wired to MouseUp on both grids and on every template cell. e.X and e.Y are relative to
        /// the sender, and ShowItemContextMenu converts them.
        /// </summary>
        private void gridAvailable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Only a right-button release opens the menu. Other buttons leave normal selection
                // alone.
                if (e.Button != MouseButtons.Right) return;
                ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }

        }

        /// <summary>
        /// When a cell edit ends, cell navigation is switched off again on the grid that the rename
        /// enabled it on.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
        {
            // Attached to the NAME cells of both row templates. Without a grid stored by the
            // context menu there is nothing to switch back, so it returns.
            if (!(this.contextMenuBarItems.Tag is GridControl))
                return;

            GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
            activeGrid.AllowCellNavigation = false;
        }
        private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {

            try
            {
                // Name edits are ignored while Loading is set.
                if (!this.Loading)
                {
                    if (!(this.contextMenuBarItems.Tag is GridControl))
                        return;

                    // The grid comes from the menu's Tag, so this handler assumes the edit was
                    // started through the Rename menu item.
                    GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
                    DataCell dc = (DataCell)sender;
                    // Navigation is switched off before validation, so it is off whether or not
                    // the new name is accepted.
                    activeGrid.AllowCellNavigation = false;

                    // An unchanged name cancels the edit without saving anything. The check
                    // compares object references.
                    if (e.NewValue == dc.Value)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // A name of only spaces, such as "   ", trims to length 0 and is rejected
                    // here.
                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"),
                                                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    // Names are limited to 100 characters. Empty and whitespace-only names are
                    // rejected above.
                    if (e.NewValue.ToString().Length > 100)
                    {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"),
                                                                ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    using (TableLanguage l = new TableLanguage(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The row's Tag supplies the ILanguage being renamed, including its folder
                        // and id.
                        ILanguage language = (ILanguage)dc.ParentRow.Tag;
                        // Duplicate names are checked within the language's own folder, and the
                        // language being renamed is excluded from the check.
                        if (l.LanguageExists(language.Folder.Id, e.NewValue.ToString(), language))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()),
                                                                    ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        // The in-memory language is renamed before the update is attempted. If the
                        // update fails, the edit is cancelled, but the object keeps the new name.
                        language.Name = e.NewValue.ToString();

                        // UpdateLanguage is called with the installation's current user. A false
                        // result is reported as the item not being found, and the edit is
                        // cancelled.
                        if (!l.UpdateLanguage(_component.Installation.User, language))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dc.ParentRow.Cells["NAME"].Value.ToString()),
                                                                     ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        // Tag is assigned the same renamed object. The cell takes the new value
                        // once the edit completes.
                        dc.ParentRow.Tag = language;
                    }
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }

        }
        /// <summary>
        /// Opens the property pages for the first selected row's language type. It is offered on
        /// both grids.
        /// </summary>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (!(this.contextMenuBarItems.Tag is GridControl))
                    return;

                GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
                if (activeGrid.SelectedRows.Count > 0)
                {
                    // Only the first selected row is used, even when several rows are selected.
                    ILanguage _item = (ILanguage)((DataRow)activeGrid.SelectedRows[0]).Tag;

                    if (_component.ParentFolder.ItemProperties(this.FindForm(), _component.GetPropertyPages(_item.Type), _item, ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_CAPTION", ((DataRow)activeGrid.SelectedRows[0]).Cells["NAME"].Value.ToString()),
                                                                                        ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        // On a true result only the available grid is rebuilt. Rows in the
                        // selected grid keep the values they were filled with.
                        this.FillItemList(GetSelectedLanguages());
                    }
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Only starts the edit. Validation and saving happen in DataCellName_LeavingEdit when the
        /// edit ends.
        /// </summary>
        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (!(this.contextMenuBarItems.Tag is GridControl))
                    return;

                GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
                if (activeGrid.SelectedRows.Count > 0)
                {
                    // Cell navigation and edit mode are enabled only for this rename. EditLeft and
                    // LeavingEdit turn navigation off again.
                    activeGrid.AllowCellNavigation = true;
                    DataRow dr = (DataRow)activeGrid.SelectedRows[0];
                    // The NAME cell of that row is made writable so the read-only grid accepts the
                    // edit.
                    dr.Cells["NAME"].ReadOnly = false;
                    dr.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Offered only for the available grid, because ShowItemContextMenu hides Duplicate on the
        /// selected grid.
        /// </summary>
        private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (!(this.contextMenuBarItems.Tag is GridControl))
                    return;


                GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
                if (activeGrid.SelectedRows.Count > 0)
                {
                    DataRow dr = (DataRow)activeGrid.SelectedRows[0];
                    // The copy is based on the ILanguage in the row's Tag, not on the values shown
                    // in the cells.
                    ILanguage item = (ILanguage)dr.Tag;


                    //// need to get a new name by searching through the list of available names
                    string newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", item.Name);
                    // Searches for a name not yet shown in the active grid. It tries the base
                    // duplicate name first, then numbered variants from 0 to 32766. If all are
                    // taken, the last one tried is used anyway.
                    for (int x = 0; x < 32767; x++)
                    {
                        // The names are collected again on every pass and taken from the active
                        // grid only. Names in the selected grid or in storage are not checked
                        // here.
                        if (!XceedUtils.GetAllRowsColumnString(activeGrid.DataRows, "NAME", false).Contains(newName))
                            break;

                        // name already exists - try another
                        newName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", item.Name, x.ToString());
                    }

                    // create the new language
                    using (TableLanguage t = new TableLanguage(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // Each duplicate gets a new Guid. The folder, type and description are
                        // copied, and the name is the unused one found above.
                        t.AddLanguage(_component.Installation.User, item.Folder, item.Type, newName, item.Description, Guid.NewGuid());
                    }

                    // refresh list
                    FillItemList(GetSelectedLanguages());
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Deletes only the first selected row's language, and only after the user answers Yes in
        /// the confirmation box.
        /// </summary>
        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (!(this.contextMenuBarItems.Tag is GridControl))
                    return;

                GridControl activeGrid = (GridControl)this.contextMenuBarItems.Tag;
                if (activeGrid.SelectedRows.Count > 0)
                {
                    DataRow dr = (DataRow)activeGrid.SelectedRows[0];
                    ILanguage language = (ILanguage)dr.Tag;
                    if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_DELETE_CONFIRM", language.Name),
                                                            ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableLanguage l = new TableLanguage(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The language is deleted through a TableLanguage opened only for this
                            // call.
                            l.DeleteLanguage(language);
                            // The row is removed only after DeleteLanguage returns. If it throws,
                            // the row stays and the exception dialog is shown.
                            dr.Remove();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Offered whether or not a row is selected, because ShowItemContextMenu never hides this
        /// item.
        /// </summary>
        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Reloads the available list from storage and keeps the current unsaved selection.
                this.FillItemList(GetSelectedLanguages());
            }
            catch (Exception exp)
            {
                frmException dlg = new frmException(exp);
                dlg.ShowDialog();
            }

        }
    }
}
