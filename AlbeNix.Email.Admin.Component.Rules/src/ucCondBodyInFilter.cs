/*
 * Edits the data of a rule condition: a set of filters plus two options, shown as a folder tree, a
 * grid of filters available in the chosen folder and a grid of filters already chosen. SetData
 * parses the stored '|'-separated string into the two check boxes and the selected grid, then
 * builds the tree. Selecting a tree node fills the available grid, leaving out whatever is already
 * selected. The add and remove buttons move rows between the grids, carrying each row's IFilter in
 * its Tag, and GetData turns the selected grid back into the same string format. One context menu
 * serves both grids; it edits, renames, duplicates, moves, deletes and refreshes filters through
 * the filter tables, and the grid it acts on is kept in the menu bar's Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Text;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Utils.Collections;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.UI;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucCondBodyInFilter : ucBaseRuleDialog
  {
    private PictureBox picCategory;
    private PictureBox picCaption;
    private System.ComponentModel.IContainer components;
    private Panel panelAvail;
    private ColumnManagerRow columnManagerRow1;
    private DataRow dataRowTemplate1;
    private Column colAvailName;
    private ColumnManagerCell cellcolumnManagerRow1column1;
    private DataCell celldataRowTemplate1column1;
    private Column column2;
    private Column colAvailDesc;
    private ColumnManagerCell cellcolumnManagerRow1column11;
    private DataCell celldataRowTemplate1column11;
    private GridControl gridAvailable;
    private ColumnManagerRow columnManagerRow2;
    private DataRow dataRowTemplate2;
    private Column colSelName;
    private ColumnManagerCell cellcolumnManagerRow2column1;
    private DataCell celldataRowTemplate2column1;
    private Column colSelDesc;
    private ColumnManagerCell cellcolumnManagerRow2column11;
    private DataCell celldataRowTemplate2column11;
    private Panel panelSel;
    private Panel panelButtons;
    private Panel panelButtonsTop;
    private Panel panelButtonsLeft;
    private Panel panelButtonsRight;
    private Panel panelButtonsSep1;
    private GridControl gridSelected;
    private ColumnManagerCell cellcolumnManagerRow1column12;
    private DataCell celldataRowTemplate1column12;
    private Column colSelImage;
    private ColumnManagerCell cellcolumnManagerRow2column12;
    private DataCell celldataRowTemplate2column12;
    private Column colAvailImage;
    private ImageList imagelistItems;
    private SmartTreeView treeviewItems;
    private Panel panel4;
    private ImageList imagelistTree;
    private ColumnManagerCell cellcolumnManagerRow1column13;
    private DataCell celldataRowTemplate1column13;
    private Column colAvailThreshold;
    private ColumnManagerCell cellcolumnManagerRow2column13;
    private DataCell celldataRowTemplate2column13;
    private Column colSelThreshold;
    private Splitter splitter1;
    private WinPanel winPanel1;
    private WinPanel winPanel2;
    private Label lblAvail;
    private WinButton btnNew;
    private WinPanel winPanel3;
    private Label lblSel;
    private WinButton btnAddOne;
    private WinButton btnDelOne;
    private Label lblFolders;
    private WinButton btnNewFolder;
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
    private WinPanel winPanel4;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private Xceed.Grid.Viewers.NumericViewer numericViewer2;
    private Xceed.Grid.Editors.NumericEditor numericEditor2;
    private WinPanel winPanel5;
    private Xceed.Grid.Editors.TextEditor textEditor3;
    private Xceed.Grid.Editors.TextEditor textEditor4;
    private Xceed.Grid.Viewers.NumericViewer numericViewer3;
    private Xceed.Grid.Editors.NumericEditor numericEditor3;
    private Xceed.Grid.Viewers.NumericViewer numericViewer4;
    private Xceed.Grid.Editors.NumericEditor numericEditor4;
    private Panel panel5Ex;
    private WinCheckBox chkRaw;
    private WinCheckBox chkRecursive;
    private Panel panel7;
    private ToolTip toolTip;
    
    /// <summary>
    /// Tree node currently drawn with the open image (index 1). It is reset to 0 when another
    /// folder node is selected, so only one node shows that image at a time.
    /// </summary>
    private SmartItem       _lastSelectedItem;
    private ICondition      _condition;
    /// <summary>
    /// Filters component found in SetData. It supplies the installation and pipe configuration for
    /// every TableFilter created here, and ParentFolder for the tree. It stays null until SetData
    /// runs.
    /// </summary>
    private IAlbeNixEmailComponent    _component;
    /// <summary>
    /// Created on the first key press in its grid, bound to the NAME column, and kept for the life
    /// of the control.
    /// </summary>
    private XceedGridSearch _gridAvailableSearch;
    private XceedGridSearch _gridSelectedSearch;

    #region Constructors

    /// <summary>
    /// Any exception during setup is shown in frmException and swallowed, so the control can still
    /// be created with only part of its setup done.
    /// </summary>
    public ucCondBodyInFilter(ICondition condition)
    {
      try
      {
        InitializeComponent();

        FontUtils.UpdateFont(this);
        // Paired with SaveControlSize in Dispose. Both use this assembly and this control, so a
        // size saved on close is restored on the next open.
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        _condition = condition;

        // Set the strings from the resource files.
        lblFolders.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_LBLFOLDERS");
        lblAvail.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_LBLAVAILABLE");
        // The viewer draws the IMAGE integer column as an entry of imagelistItems. Every row
        // filled in this class sets IMAGE to 0, so all rows show the first image.
        colAvailImage.CellViewer = new XceedImageViewer(imagelistItems);
        colAvailName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_COLNAME");
        colAvailDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_COLDESC");
        colAvailThreshold.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_COLTHRESHOLD");
        // No row filled or moved in this class ever sets THRESHOLD, so these rows show this null
        // text in the threshold column.
        colAvailThreshold.NullText = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_NOTHRESHOLD");
        lblSel.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_LBLSELECTED");
        colSelImage.CellViewer = new XceedImageViewer(imagelistItems);
        colSelName.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLNAME");
        colSelDesc.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMSUBJECTWORDPHRASE_COLDESC");
        colSelThreshold.Title = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_COLTHRESHOLD");
        colSelThreshold.NullText = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_NOTHRESHOLD");
        chkRaw.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_CHKRAWHTML");
        chkRecursive.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_CHKRECURSIVE");

        contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
        contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
        contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
        contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
        contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
        contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

        btnNew.Text = ResourceUtils.GetString("BTN_NEW");
        // Both buttons get the same caption; only their tooltips below tell them apart.
        btnNewFolder.Text = ResourceUtils.GetString("BTN_NEW");

        toolTip.SetToolTip(btnNew, ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_TOOLTIP_NEWITEM"));
        toolTip.SetToolTip(btnNewFolder, ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER"));
      }
      catch (Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    #endregion

    #region Dispose method
    /// <summary>
    /// Saves the current size before child components are disposed. An exception in any step is
    /// shown in frmException and is not rethrown to the caller.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      try
      {
        if( disposing )
        {
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          if (components != null) 
          {
            components.Dispose();
          }
        }

        base.Dispose( disposing );
      }
      catch (Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }     
    }
    #endregion

    #region Properties

    /// <summary>
    /// The picture box is hidden and holds the resource image only so that it can be returned here;
    /// CategoryImage works the same way.
    /// </summary>
    public override Image CaptionImage
    {
      get
      {
        return picCaption.Image;
      }
    }

    public override Image CategoryImage
    {
      get
      {
        return picCategory.Image;
      }
    }

    /// <summary>
    /// Always reports 700 by 400, whatever the designer size of the control.
    /// </summary>
    public override Size MinimumSize
    {
      get 
      {
        return new Size(700, 400);
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Data must not be null, because IndexOf is called on it. A missing filters component raises
    /// an exception that is not caught here. Example: "RAW|12|40" checks chkRaw, leaves
    /// chkRecursive checked because NREC is absent, and fills the selected grid with filters 12 and
    /// 40 if the table still holds them.
    /// </summary>
    public override void SetData(IAlbeNixEmailComponent component, string Data)
    {
      // Filters come from the filters component of the installation, not from the component passed
      // in. All later table access goes through _component, so it must be set before any list is
      // filled.
      IAlbeNixEmailComponent filterComponent = component.Installation.GetComponent("AlbeNix.Email.Admin.Component.Filters.dll");
      if (filterComponent == null)
      {
        throw new Exception("Filter component not found");
      }
      _component = filterComponent;

      // Data is a '|'-separated list of tokens. "RAW" turns on raw HTML matching, and the absence
      // of "NREC" means embedded messages are checked. Both are found by substring search, so a
      // token containing these letters would also set them.
      chkRaw.Checked = (Data.IndexOf("RAW") > -1);
      chkRecursive.Checked = (Data.IndexOf("NREC") == -1);
      // The selected list is filled before the folder tree. This matters because selecting the
      // first tree node fires SelectedItemChanged, and FillItemList then hides every filter
      // already shown in gridSelected.
      FillSelectedItemList(GetSelectedFilters(Data));

      FillFolderList(_component.ParentFolder);
      // FillFolderList adds the predefined root before anything else, so the tree has at least one
      // node when it returns normally.
      if (treeviewItems.Items.Count > 0)
      {
        // Node 0 is the predefined root. Its ImageIndex 2 makes FillItemList clear and disable the
        // available grid, so the available list stays empty until the user picks a real folder.
        treeviewItems.SelectedItem = treeviewItems.Items[0];
      }
    }

    public override void GetData(out string Data, out string Description)
    {
      // Output format example: RAW on, recursive off and filters 12 and 40 selected give
      // "RAW|NREC|12|40", with Description "nameA,nameB". Option flags always come before the ids.
      Data = "";
      Description = "";

      // RAW
      if (chkRaw.Checked == true)
      {
        Data = "RAW";
      }
      // NREC
      if (chkRecursive.Checked == false)
      {
        if (Data.Length > 0)
        {
          Data += "|";
        }
        Data += "NREC";
      }

      // ID's | Name
      foreach(DataRow dataRow in gridSelected.DataRows)
      {
        if (Data.Length > 0)
        {
          Data += "|";
        }
        // Each selected row's Tag must hold an IFilter, because the cast here assumes it. Every
        // row-adding path in this class sets the Tag.
        Data += (((IFilter)dataRow.Tag).Id).ToString();

        if (Description.Length > 0) 
        {
          Description += ",";
        }
        // The text comes from the NAME cell, not from the filter object, so Description matches
        // what the grid shows.
        Description += dataRow.Cells["NAME"].Value.ToString();
      }
    }

    /// <summary>
    /// Only filter rows count. RAW and NREC alone never make a valid selection. With ShowMessage
    /// false the host can check without a message box.
    /// </summary>
    public override bool ValidateSelection(bool ShowMessage)
    {
      if (gridSelected.DataRows.Count == 0)
      {
        if (ShowMessage)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_VALIDATION_NOOPTIONSPECIFIED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// Rewrites the filter ids in OldData using the "PP4_FILTERS" map. Tokens that are not positive
    /// integers, such as RAW and NREC, are copied through unchanged. Ids missing from the map are
    /// also kept as they are. Empty tokens are dropped. When the map has no "PP4_FILTERS" entry,
    /// OldData is kept as it is and the method still returns true.
    /// </summary>
    public override bool TranslateData(IAdminFolder folder, Dictionary<string, Dictionary<int, int>> TranslateIDs, string OldData, out string NewData)
    {
      NewData = "";

      const string Component = "PP4_FILTERS";
      if (TranslateIDs.ContainsKey(Component))
      {
        // Split keeps empty tokens, so "RAW||12" gives an empty middle token, which the Length
        // check drops. With a map of 12->57 the result is "RAW|57".
        foreach (string item in OldData.Split("|".ToCharArray()))
        {
          if (item.Length > 0)
          {
            // Convert to ID value
            int IDval = 0;
            // Example: with a map of 12->57, the input "RAW|12|99" becomes "RAW|57|99".
            if (int.TryParse(item, out IDval) && (IDval > 0))
            {
              if (TranslateIDs[Component].ContainsKey(IDval))
              {
                // The separator goes before every written token except the first, so the output
                // never starts or ends with '|'.
                if (NewData.Length > 0)
                {
                  NewData += "|";
                }
                NewData += TranslateIDs[Component][IDval].ToString();
              }
              else
              {
                if (NewData.Length > 0)
                {
                  NewData += "|";
                }
                NewData += item;
              }
            }
            else
            {
              if (NewData.Length > 0)
              {
                NewData += "|";
              }
              NewData += item;
            }
          }
        }
      }
      else
      {
        // No splitting happens on this path, so empty tokens and unknown ids stay exactly as they
        // were.
        NewData = OldData;
      }

      return true;
    }

    #endregion
    
    #region Component Designer generated Code
    /// <summary>
    /// Builds the layout. WinForms docks controls in reverse order of addition, so panel4 (the
    /// tree) takes the far left, then come splitter1, panelAvail and panelButtons, and panelSel
    /// fills the rest, with panel5Ex along the bottom. Cells of gridAvailable call btnAddOne_Click
    /// on double-click, and cells of gridSelected call btnDelOne_Click. Both grids and their cells
    /// share the MouseUp and KeyUp handlers that open the hidden context menu bar.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCondBodyInFilter));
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
      this.panel5Ex = new System.Windows.Forms.Panel();
      this.chkRaw = new Xceed.Editors.WinCheckBox();
      this.panel7 = new System.Windows.Forms.Panel();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.chkRecursive = new Xceed.Editors.WinCheckBox();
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
      this.panel5Ex.SuspendLayout();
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
      this.panelAvail.Size = new System.Drawing.Size(264, 292);
      this.panelAvail.TabIndex = 18;
      // 
      // winPanel4
      // 
      this.winPanel4.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinRaisedOuter;
      this.winPanel4.Controls.Add(this.gridAvailable);
      this.winPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel4.Location = new System.Drawing.Point(0, 20);
      this.winPanel4.Name = "winPanel4";
      this.winPanel4.Size = new System.Drawing.Size(264, 272);
      this.winPanel4.TabIndex = 21;
      this.winPanel4.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
      // 
      // gridAvailable
      // 
      this.gridAvailable.AllowCellNavigation = false;
      this.gridAvailable.Trimming = System.Drawing.StringTrimming.None;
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
      this.gridAvailable.Size = new System.Drawing.Size(262, 270);
      this.gridAvailable.TabIndex = 19;
      this.gridAvailable.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.gridSelected.Trimming = System.Drawing.StringTrimming.None;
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
      this.gridSelected.Size = new System.Drawing.Size(300, 270);
      this.gridSelected.TabIndex = 19;
      this.gridSelected.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.panelSel.Size = new System.Drawing.Size(302, 292);
      this.panelSel.TabIndex = 20;
      // 
      // winPanel5
      // 
      this.winPanel5.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinRaisedOuter;
      this.winPanel5.Controls.Add(this.gridSelected);
      this.winPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel5.Location = new System.Drawing.Point(0, 20);
      this.winPanel5.Name = "winPanel5";
      this.winPanel5.Size = new System.Drawing.Size(302, 272);
      this.winPanel5.TabIndex = 27;
      this.winPanel5.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
      // 
      // winPanel3
      // 
      this.winPanel3.Controls.Add(this.lblSel);
      this.winPanel3.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel3.Location = new System.Drawing.Point(0, 0);
      this.winPanel3.Name = "winPanel3";
      this.winPanel3.Size = new System.Drawing.Size(302, 20);
      this.winPanel3.TabIndex = 26;
      this.winPanel3.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.panelButtons.Size = new System.Drawing.Size(68, 292);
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
      this.btnDelOne.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.btnAddOne.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.panelButtonsLeft.Size = new System.Drawing.Size(4, 292);
      this.panelButtonsLeft.TabIndex = 2;
      // 
      // panelButtonsRight
      // 
      this.panelButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelButtonsRight.Location = new System.Drawing.Point(64, 0);
      this.panelButtonsRight.Name = "panelButtonsRight";
      this.panelButtonsRight.Size = new System.Drawing.Size(4, 292);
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
      this.panel4.Size = new System.Drawing.Size(148, 292);
      this.panel4.TabIndex = 22;
      // 
      // treeviewItems
      // 
      this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeviewItems.ItemsImageList = this.imagelistTree;
      this.treeviewItems.Location = new System.Drawing.Point(0, 20);
      this.treeviewItems.Name = "treeviewItems";
      this.treeviewItems.Size = new System.Drawing.Size(148, 272);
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
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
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
      this.splitter1.Size = new System.Drawing.Size(2, 292);
      this.splitter1.TabIndex = 23;
      this.splitter1.TabStop = false;
      // 
      // contextMenuBarItems
      // 
      this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
      this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
      this.contextMenuBarItems.Name = "contextMenuBarItems";
      this.contextMenuBarItems.Size = new System.Drawing.Size(784, 24);
      this.contextMenuBarItems.TabIndex = 107;
      this.contextMenuBarItems.Text = "contextMenuBarItems";
      this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007Silver;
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
      // panel5Ex
      // 
      this.panel5Ex.Controls.Add(this.chkRecursive);
      this.panel5Ex.Controls.Add(this.chkRaw);
      this.panel5Ex.Controls.Add(this.panel7);
      this.panel5Ex.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel5Ex.Location = new System.Drawing.Point(0, 292);
      this.panel5Ex.Name = "panel5Ex";
      this.panel5Ex.Size = new System.Drawing.Size(784, 48);
      this.panel5Ex.TabIndex = 108;
      // 
      // chkRaw
      // 
      this.chkRaw.Checked = false;
      this.chkRaw.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkRaw.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkRaw.Location = new System.Drawing.Point(0, 4);
      this.chkRaw.Name = "chkRaw";
      this.chkRaw.Size = new System.Drawing.Size(784, 20);
      this.chkRaw.TabIndex = 13;
      this.chkRaw.Text = "check html tags";
      this.chkRaw.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
      // 
      // panel7
      // 
      this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel7.Location = new System.Drawing.Point(0, 0);
      this.panel7.Name = "panel7";
      this.panel7.Size = new System.Drawing.Size(784, 4);
      this.panel7.TabIndex = 9;
      // 
      // chkRecursive
      // 
      this.chkRecursive.Checked = false;
      this.chkRecursive.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkRecursive.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkRecursive.Location = new System.Drawing.Point(0, 24);
      this.chkRecursive.Name = "chkRecursive";
      this.chkRecursive.Size = new System.Drawing.Size(784, 20);
      this.chkRecursive.TabIndex = 14;
      this.chkRecursive.Text = "check embedded email bodies";
      this.chkRecursive.UIStyle = Xceed.UI.UIStyle.Office2007Silver;
      // 
      // ucCondBodyInFilter
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelSel);
      this.Controls.Add(this.panelButtons);
      this.Controls.Add(this.panelAvail);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.contextMenuBarItems);
      this.Controls.Add(this.panel5Ex);
      this.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.Name = "ucCondBodyInFilter";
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
      this.panel5Ex.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Handle Methods
    /// <summary>
    /// Rebuilds the tree. The first node is a fixed predefined root tagged with the filters parent
    /// folder; its ImageIndex 2 keeps FillItemList from listing items for it. The folder nodes from
    /// the admin tree are then copied beneath that root.
    /// </summary>
    void FillFolderList(IAlbeNixEmailFolder parentFolder)
    {
      // The rebuild is bracketed by SuspendUpdate and ResumeUpdate, so the tree is redrawn once
      // after all nodes are in place. Clearing also removes the node that _lastSelectedItem refers
      // to.
      treeviewItems.SuspendUpdate();
      treeviewItems.Items.Clear();
      Node predefinedNode = new Node();
      predefinedNode.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_PREDEFINED_FILTERCAPTION");
      // The Tag is the filters root folder, which FillItemList receives when this node is
      // selected. The ImageIndex set on the next line then makes FillItemList disable the grid
      // instead of listing items.
      predefinedNode.Tag = parentFolder;
      predefinedNode.ImageIndex = 2;
      treeviewItems.Items.Add(predefinedNode);

      // The black/white list folder is added only for these license types, and only when that
      // component is installed.
      if ((parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.ApplicationFilter ||
          (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.ApplicationProVersion ||
          (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.ApplicationAntiSpam ||
          (parentFolder.Installation as IAlbeNixEmailInstallation).License.Application == LicenseApplicationTypeEnum.ApplicationPPM)
      {
        // The lookup uses _component, so SetData must have assigned it before this method runs.
        IAlbeNixEmailComponent blackWhiteListComponent = _component.Installation.GetComponent("AlbeNix.Email.Admin.Component.AntiSpam.BlackWhiteList.dll");
        if (blackWhiteListComponent != null)
        {
          // This node gets ImageIndex 0, so it behaves like an ordinary folder: it can be selected
          // and its filters are listed.
          Node level3Node = new Node();
          level3Node.Text = ResourceUtils.GetString("PP4_RULES_CONDITIONS_FRMBODYWORDPHRASE_PREDEFINED_FOLDERNAME");
          level3Node.Tag = blackWhiteListComponent.ParentFolder;
          level3Node.ImageIndex = 0;
          predefinedNode.Items.Add(level3Node);
        }
      }

      // The children of the filters root's admin node are copied under the predefined root, not at
      // top level, because predefinedNode is passed as the parent.
      foreach(Node subFolderNode in parentFolder.ParentNode.Items)
      {
        FillSubFolderList(subFolderNode, predefinedNode);
      }
      
      treeviewItems.ResumeUpdate();
    }
    
    /// <summary>
    /// Recursively copies an admin tree node and its children. The Tag (the folder) is shared with
    /// the source node, not cloned. A null createUnderNode adds the copy at the top level.
    /// </summary>
    void FillSubFolderList(Node parentNode, Node createUnderNode)
    {
      // Every copy starts with the closed image 0, whatever image the source node had.
      Node newNode = new Node();
      newNode.Text = parentNode.Text;
      newNode.ImageIndex = 0;
      newNode.Tag = parentNode.Tag;

      if (createUnderNode == null)
      {
        treeviewItems.Items.Add(newNode);
      }
      else
      {
        createUnderNode.Items.Add(newNode);
      }
      
      foreach(Node subFolderNode in parentNode.Items)
      {
        FillSubFolderList(subFolderNode, newNode);
      }
    }

    /// <summary>
    /// Refills only gridAvailable; gridSelected is never changed here. Because of the Parent !=
    /// null test, a folder with no parent never enables btnNew. btnNewFolder needs Owner permission
    /// and is disabled while the selected node's caption equals the
    /// FRM_SELECTFILTER_PREDEFINED_FOLDERNAME string.
    /// </summary>
    void FillItemList(IAlbeNixEmailFolder currentFolder, List<IFilter> selectedFilters)
    {
      try
      {
        // Allow new item.
        btnNew.Enabled = (currentFolder.Permissions.View && currentFolder.Permissions.Create && (currentFolder.Parent != null));
        // Allow new folder ?
        btnNewFolder.Enabled = (currentFolder.Permissions.Owner && !treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")));

        // An ImageIndex above 1 marks the predefined root. Nodes for the current and previous
        // selection use only 0 and 1, as set in treeviewItems_SelectedItemChanged.
        if (!currentFolder.Permissions.View || treeviewItems.SelectedItem.ImageIndex > 1)
        {
          gridAvailable.DataRows.Clear();
          gridAvailable.BackColor = Color.FromKnownColor(KnownColor.Window);
          gridAvailable.Enabled = false;
        }
        else
        {
          gridAvailable.DataRows.Clear();
          gridAvailable.ResetBackColor();
          gridAvailable.Enabled = true;

          // A table is opened for each fill and disposed after the loop over the folder's filters.
          TableFilter filterTable = new TableFilter(currentFolder.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration);
          gridAvailable.BeginInit();
          foreach (IFilter filter in filterTable.GetFilterByAdminFolder(currentFolder))
          {
            // The wrapper's predicate is passed to List.Find on selectedFilters. A non-null result
            // means the filter is already selected, so it is not listed.
            TableFilter.FindFilter findFilter = new TableFilter.FindFilter(filter);
            // Only simple filters are listed, and any filter already in the selected list is
            // skipped so it cannot appear in both grids.
            if ((filter.Type == FilterTypeEnum.Simple) && (selectedFilters.Find(findFilter.FindFilterPredicate) == null))
            {
              DataRow newDataRow = gridAvailable.DataRows.AddNew();
              newDataRow.Cells["IMAGE"].Value = 0;
              newDataRow.Cells["NAME"].Value = filter.Name;
              newDataRow.Cells["DESC"].Value = filter.Description;  
              newDataRow.Tag = filter;
              newDataRow.EndEdit();  
            }
          }
          filterTable.Dispose();
          gridAvailable.EndInit();
          // The width is nudged after EndInit, probably to make the grid re-lay out its rows.
          gridAvailable.Width += 1;
        }   
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }
    
    /// <summary>
    /// Adds every filter in the list in list order, with no type or folder check. SetData relies on
    /// this to show a saved selection from any folder.
    /// </summary>
    void FillSelectedItemList(List<IFilter> filterList)
    {
      try
      {
        gridSelected.DataRows.Clear();

        gridSelected.BeginInit();
        foreach (IFilter filter in filterList)
        {
          DataRow dataRow = gridSelected.DataRows.AddNew();
          dataRow.Cells["IMAGE"].Value = 0;
          dataRow.Cells["NAME"].Value = filter.Name;
          dataRow.Cells["DESC"].Value = filter.Description;   
          dataRow.Tag = filter;
          dataRow.EndEdit();   
        }
        gridSelected.EndInit();
        gridSelected.Width += 1;
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }
    
    void ShowItemContextMenu(object sender, Point pt)
    {
      try
      {
        // Only the two grids and their template cells are wired to reach this method, so
        // GetActiveGrid returns a grid for each caller.
        GridControl grid = GetActiveGrid(sender);
        // The grid is kept in the menu bar's Tag. The menu handlers and the edit handlers read it
        // back from there.
        contextMenuBarItems.Tag = grid;

        // When the click lands on a cell, that row becomes the only selection, so menu actions act
        // on the clicked row. The point is then converted from cell coordinates to coordinates of
        // this control.
        if (sender is DataCell)
        {
          DataCell dataCell = (DataCell)sender;
          grid.SelectedRows.Clear();
          grid.SelectedRows.Add(dataCell.ParentRow);
          grid.CurrentRow = dataCell.ParentRow;
          // The point arrives relative to the cell. Going through screen coordinates makes it
          // relative to this control, where the menu bar is placed.
          pt = dataCell.PointToScreen(pt);
          pt = PointToClient(pt);
        }
        else
        {
          pt = grid.PointToScreen(pt);
          pt = PointToClient(pt);
        }

        // The selected grid gets only Properties and Refresh. Rename, delete, duplicate and move
        // apply only to the available list.
        contextMenuItemProperties.Visible = (grid.SelectedRows.Count > 0);
        contextMenuItemSep1.Visible = (grid.SelectedRows.Count > 0);
        contextMenuItemRename.Visible = (grid.SelectedRows.Count > 0) && (grid != gridSelected);
        contextMenuItemDelete.Visible = (grid.SelectedRows.Count > 0) && (grid != gridSelected);
        contextMenuItemDuplicate.Visible = (grid.SelectedRows.Count > 0) && (grid != gridSelected);
        contextMenuItemMove.Visible = (grid.SelectedRows.Count > 0) && (grid != gridSelected);
        contextMenuItemSep2.Visible = (grid.SelectedRows.Count > 0) && (grid != gridSelected);

        // While the selected tree node's caption equals this resource string, only Properties and
        // Refresh are left, whichever grid was clicked.
        if (treeviewItems.SelectedItem.Text.Equals(ResourceUtils.GetString("FRM_SELECTFILTER_PREDEFINED_FOLDERNAME")))
        {
          contextMenuItemRename.Visible = false;
          contextMenuItemDelete.Visible = false;
          contextMenuItemDuplicate.Visible = false;
          contextMenuItemMove.Visible = false;
          contextMenuItemSep2.Visible = false;
        }

        // The hidden menu bar is shrunk to zero size and moved to the click point, so its
        // drop-down opens there as a context menu.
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
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }    
    }

    /// <summary>
    /// Returns the sender itself for a grid and the owning grid for a row or cell. Any other sender
    /// gives null.
    /// </summary>
    GridControl GetActiveGrid(object sender)
    {
      if (sender is GridControl)
      {
        return (GridControl)sender;
      }
      else if (sender is DataRow)
      {
        return (sender as DataRow).GridControl;
      }
      else if (sender is DataCell)
      {
        return (sender as DataCell).GridControl;
      }

      return null;
    }

    /// <summary>
    /// Gets the current selection as IFilter objects by serializing the selected grid and reloading
    /// each id from the table. Ids that no longer exist are left out.
    /// </summary>
    List<IFilter> GetSelectedFilters()
    {
      // Goes through GetData so the result always reflects the current rows of gridSelected, and
      // then reloads each id from the table. Callers therefore get the stored version of each
      // filter, not the objects held in the row Tags.
      string Data, Description;
      GetData(out Data, out Description);

      return GetSelectedFilters(Data);
    }

    List<IFilter> GetSelectedFilters(string Data)
    {
      List<IFilter> selectedFilterList = new List<IFilter>();
      // One table serves the whole pass, and using disposes it even if a lookup throws. Example:
      // "RAW|12|99", where 99 no longer exists, returns a list that holds only filter 12.
      using (TableFilter filterTable = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
      {  
        foreach (string filterIdStr in Data.Split("|".ToCharArray()))
        {
          int filterId;
          // Tokens that are not numbers, such as RAW and NREC, fail the parse and are skipped.
          if (int.TryParse(filterIdStr, out filterId))
          {
            IFilter filter = filterTable.GetFilterByID(filterId);
            if (filter != null)
            {
              selectedFilterList.Add(filter);
            }
          }
        }
      }
      return selectedFilterList;
    }
    #endregion

    #region Handle event methods

    private void panelButtons_SizeChanged(object sender, System.EventArgs e)
    {
      // Puts the add/remove button pair near the vertical centre; the two 30-pixel buttons sit
      // just below the middle. Example: a height of 292 gives a top spacer of 116.
      panelButtonsTop.Height = ((panelButtons.Height / 2) - 30);
    }

    /// <summary>
    /// panelSel is docked Fill, so setting only panelAvail's width also resizes the selected grid.
    /// </summary>
    private void ucCondMsgLanguage_Resize(object sender, System.EventArgs e)
    {
      // Splits the width left after the button panel evenly between the two grids. Example: widths
      // of 264, 68 and 302 give 283 for the available panel.
      panelAvail.Width = ((panelAvail.Width + panelButtons.Width + panelSel.Width) / 2) - (panelButtons.Width / 2);
    }

    private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
    {
      using (new SleepCursor(FindForm()))
      {
        if (!(treeviewItems.SelectedItem == null))
        {
          if (!(_lastSelectedItem == null))
          {
            // Only one folder node shows the "open" image (1) at a time. The predefined root, with
            // image 2, is never marked as last selected.
            _lastSelectedItem.ImageIndex = 0;
          }
          // Index 2 marks the predefined root. That node keeps its own image and never becomes
          // _lastSelectedItem.
          if (treeviewItems.SelectedItem.ImageIndex < 2)
          {
            treeviewItems.SelectedItem.ImageIndex = 1;
            _lastSelectedItem = treeviewItems.SelectedItem;
          }


          // The selection is read back from gridSelected and reloaded from the database each time
          // a node is selected, so the available list leaves out every filter currently chosen.
          FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
        }
        else
        {
          // With no node selected, only the rows are cleared; the grid's enabled state and the
          // buttons stay as they were.
          gridAvailable.DataRows.Clear();
        }
      }
    }
    
    /// <summary>
    /// btnAddOne starts disabled in the designer and is enabled only while at least one available
    /// row is selected; btnDelOne follows gridSelected the same way.
    /// </summary>
    private void gridAvailable_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      // Available
      btnAddOne.Enabled = (gridAvailable.SelectedRows.Count > 0);   
    }
    
    private void gridSelected_SelectedRowsChanged(object sender, System.EventArgs e)
    {
      // Selected
      btnDelOne.Enabled = (gridSelected.SelectedRows.Count > 0);   
    }

    /// <summary>
    /// Also called on double-click of any available cell. The copy matches cells by FieldName, so
    /// both grids must keep the same field names (NAME, DESC, IMAGE, THRESHOLD).
    /// </summary>
    private void btnAddOne_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Both grids stay in BeginInit until every selected row has moved, and they are ended
        // together after the loop.
        gridAvailable.BeginInit();
        gridSelected.BeginInit();
        
        // Each pass removes SelectedRows[0] from gridAvailable, which shrinks the selection. The
        // loop ends once every selected row has been moved.
        while(gridAvailable.SelectedRows.Count > 0)
        {
          DataRow srcRow = (DataRow)gridAvailable.SelectedRows[0];
          DataRow dstRow = gridSelected.DataRows.AddNew();
          foreach (Column col in gridAvailable.Columns)
          {
            dstRow.Cells[col.FieldName].Value = srcRow.Cells[col.FieldName].Value;
          }
          // The Tag carries the IFilter that GetData casts and serializes. A row without it would
          // break GetData.
          dstRow.Tag = srcRow.Tag;
          dstRow.EndEdit();
          
          gridAvailable.DataRows.Remove(srcRow);
        }
        
        gridAvailable.EndInit();
        gridSelected.EndInit();
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }
    
    /// <summary>
    /// Also called on double-click of any selected cell. gridAvailable is disabled for the
    /// predefined root and for folders without View permission, and in those cases nothing is put
    /// back into it.
    /// </summary>
    private void btnDelOne_Click(object sender, System.EventArgs e)
    {
      try
      {
        gridAvailable.BeginInit();
        gridSelected.BeginInit();
        
        while(gridSelected.SelectedRows.Count > 0)
        {
          DataRow srcRow = (DataRow)gridSelected.SelectedRows[0];
          IFilter filter = (IFilter)srcRow.Tag;
          // A removed filter goes back to the available list only when it belongs to the folder
          // currently shown. Otherwise it simply leaves the selection and reappears when its own
          // folder is opened.
          if (gridAvailable.Enabled && (filter.Folder.Id == (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id))
          {
            DataRow dstRow = gridAvailable.DataRows.AddNew();
            foreach (Column col in gridAvailable.Columns)
            {
              dstRow.Cells[col.FieldName].Value = srcRow.Cells[col.FieldName].Value;
            }
            dstRow.Tag = srcRow.Tag;
            dstRow.EndEdit();
          }
          gridSelected.DataRows.Remove(srcRow);
        }
        
        gridAvailable.EndInit();
        gridSelected.EndInit();
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// The wizard is started with the Simple filter type, the only type FillItemList lists. If it
    /// reports success, the list is refilled so the new filter appears.
    /// </summary>
    private void btnNew_Click(object sender, System.EventArgs e)
    {
      try
      {
        if ((treeviewItems.SelectedItem != null) &&
          (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder) && (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).NewItemWizard(ResourceUtils.GetString("PP4_FILTERS_WIZARD_CAPTION"), "", FilterTypeEnum.Simple.ToString(), false))
        {
          FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }
    #endregion

    /// <summary>
    /// After a folder is created, the whole tree is rebuilt from the filters root. The selection is
    /// not set again here.
    /// </summary>
    private void btnNewFolder_Click(object sender, System.EventArgs e)
    {
      if (treeviewItems.SelectedItem != null)
      {
        if (treeviewItems.SelectedItem.Tag is IAlbeNixEmailFolder)
        {
          IAlbeNixEmailFolder newFolder = (treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).CreateNewFolderDialog(FindForm(), false);
          if (newFolder != null)
          {
            FillFolderList(_component.ParentFolder);
          }
        }
      }
    }

    /// <summary>
    /// Any exception from the search is swallowed, so a failed type-ahead search never reaches the
    /// user; the handler for the selected grid does the same.
    /// </summary>
    private void gridAvailable_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      try
      {
        if (_gridAvailableSearch == null)
        {
          _gridAvailableSearch = new XceedGridSearch(gridAvailable, "NAME");
        }
        _gridAvailableSearch.DoSearch(e.KeyChar);
      }
      catch
      {
      }
    }

    private void gridSelected_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      try
      {
        if (_gridSelectedSearch == null)
        {
          _gridSelectedSearch = new XceedGridSearch(gridSelected, "NAME");
        }
        _gridSelectedSearch.DoSearch(e.KeyChar);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Shared by both grids and their cells. Only the Apps key opens the menu, and the grid's Left
    /// and Top are passed as the point.
    /// </summary>
    private void gridAvailable_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        if (e.KeyCode != Keys.Apps)
        {
          return;
        }

        GridControl grid = GetActiveGrid(sender);
        ShowItemContextMenu(sender, new Point(grid.Left, grid.Top));
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }  
    }

    /// <summary>
    /// Only the right button opens the menu. e.X and e.Y are relative to the sender, and
    /// ShowItemContextMenu converts them for this control.
    /// </summary>
    private void gridAvailable_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      try
      {
        if (e.Button != MouseButtons.Right)
        {
          return;
        }

        ShowItemContextMenu(sender, new Point(e.X, e.Y));
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }        
    }

    /// <summary>
    /// Runs when a NAME cell of either grid leaves edit mode after Rename. The grid comes from the
    /// menu bar's Tag, which ShowItemContextMenu set when the menu opened.
    /// </summary>
    private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        DataCell dataCell = (DataCell)sender;
        // Cell navigation is switched off again as soon as an edit ends, so name cells only become
        // editable through Rename.
        grid.AllowCellNavigation = false;
        
        // When the new value is the same object as the current one, the edit is cancelled and
        // nothing is written to the database.
        if (e.NewValue == dataCell.Value)
        {
          e.Cancel = true;
          return;
        }
        
        // Names must not be blank and must be at most 100 characters. Each rejection cancels the
        // edit and keeps the old value.
        if (e.NewValue.ToString().Trim().Length == 0)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
          return;
        }

        if (e.NewValue.ToString().Length > 100)
        {
          MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          e.Cancel = true;
          return;
        }

        // The rename is checked and saved through a short-lived table, which using disposes on
        // every return path.
        using (TableFilter filterTable = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
        {
          IFilter filter = (IFilter)dataCell.ParentRow.Tag;
          // The duplicate-name check is scoped to the current folder and excludes the filter being
          // renamed.
          if (filterTable.FilterExists((treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder).Id, e.NewValue.ToString(), filter))
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
            return;
          }

          // The filter is renamed in memory before the update. If the update fails, the edit is
          // cancelled but the in-memory Name has already changed.
          filter.Name = e.NewValue.ToString();
          if (!filterTable.UpdateFilter(_component.Installation.User, filter))
          {
            MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataCell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            e.Cancel = true;
            return;
          }
          dataCell.ParentRow.Tag = filter;
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Runs after editing ends on a NAME cell, including edits that LeavingEdit cancelled early. It
    /// turns cell navigation off again so the grid goes back to row selection.
    /// </summary>
    private void celldataRowTemplate1column11_EditLeft(object sender, EditLeftEventArgs e)
    {
      if (!(contextMenuBarItems.Tag is GridControl))
      {
        return;
      }

      GridControl grid = (GridControl)contextMenuBarItems.Tag;
      grid.AllowCellNavigation = false;
    }

    /// <summary>
    /// Available for both grids. The property pages are chosen by the filter's Type. If the dialog
    /// reports a change, only the available grid is refilled, and rows in gridSelected keep their
    /// current text.
    /// </summary>
    private void contextMenuItemProperties_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        if (grid.SelectedRows.Count > 0)
        {
          DataRow dataRow = (DataRow)grid.SelectedRows[0];
          IAlbeNixEmailFolder currentFolder = treeviewItems.SelectedItem.Tag as IAlbeNixEmailFolder;
          if (currentFolder.ItemProperties(FindForm(), _component.GetPropertyPages((dataRow.Tag as IFilter).Type), (IFilter)dataRow.Tag, ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_CAPTION", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FILTERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
          {
            FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
          }
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Makes only the first selected row's NAME cell writable and starts editing it. LeavingEdit
    /// then checks and saves the new name.
    /// </summary>
    private void contextMenuItemRename_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        if (grid.SelectedRows.Count > 0)
        {
          grid.AllowCellNavigation = true;
          DataRow dataRow = (DataRow)grid.SelectedRows[0];
          dataRow.Cells["NAME"].ReadOnly = false;
          dataRow.Cells["NAME"].EnterEdit();
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Shown only for the available grid. The copy goes into the source filter's own folder, so the
    /// refill at the end lists it. Example: if the first candidate name is already in the grid, the
    /// next tries use counter 0, then 1, and so on, until a name is not found among the grid's NAME
    /// values.
    /// </summary>
    private void contextMenuItemDuplicate_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        if (grid.SelectedRows.Count > 0)
        {
          using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
          {
            DataRow dataRow = (DataRow)grid.SelectedRows[0];
            IFilter srcFilter = (IFilter)dataRow.Tag;
            string newFilterName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", srcFilter.Name);
            // Tries the duplicate name pattern first, then numbered alternatives, until one is not
            // already used in this grid. Only grid rows are checked, not the database.
            for (int newNameCtr = 0; newNameCtr < short.MaxValue; newNameCtr++)
            {
              if (!XceedUtils.GetAllRowsColumnString(grid.DataRows, "NAME", false).Contains(newFilterName))
              {
                break;
              }
              newFilterName = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", srcFilter.Name, newNameCtr.ToString());
            }

            TableFilter filterTable = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration);
            try
            {
              // All shown settings of the source are copied, with a new Guid, so the copy is a
              // separate stored filter, not a link to the source.
              IFilter newFilter = filterTable.AddFilter(_component.Installation.User, srcFilter.Folder, srcFilter.Type, srcFilter.PredefinedType, newFilterName, srcFilter.Description, srcFilter.UseScore, srcFilter.UseWholeWord, srcFilter.ScoreThreshold, Guid.NewGuid(), srcFilter.GenericAction);
              TableFilterElem filterElemTable = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration);
              try
              {
                // Elements are copied one at a time to the new filter, each with a fresh Guid. If
                // a copy fails partway, the new filter keeps the elements added so far.
                foreach (IFilterElem srcFilterElem in filterElemTable.FilterElems(srcFilter, null))
                {
                  filterElemTable.AddFilterElem(_component.Installation.User, newFilter, srcFilterElem.Scope, srcFilterElem.Expression, srcFilterElem.CountMultiple, srcFilterElem.Score, srcFilterElem.User, Guid.NewGuid());
                }
              }
              finally
              {
                filterElemTable.Dispose();
              }
            }
            finally
            {
              filterTable.Dispose();
            }
          }

          // Runs after the progress form's using block has ended, so the reload happens once the
          // copy is finished.
          FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Shown only for the available grid. Only the first selected row is moved, and the dialog
    /// starts from the folder selected in the tree.
    /// </summary>
    private void contextMenuItemMove_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        if (grid.SelectedRows.Count > 0)
        {
          DataRow dataRow = (DataRow)grid.SelectedRows[0];
          IFilter filter = (IFilter)dataRow.Tag;
          frmMoveToFolder dlgMoveToFolder = new frmMoveToFolder((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, true);
          if (dlgMoveToFolder.ShowDialog(FindForm()) == DialogResult.OK)
          {
            using (TableFilter filterTable = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // A move is refused when the destination folder already holds a filter of the same
              // name.
              if (filterTable.FilterExists(dlgMoveToFolder.DestinationFolder.Id, filter.Name))
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", filter.Name, dlgMoveToFolder.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
              }
              // The folder is changed on the in-memory filter before the update is tried, so the
              // row's Tag keeps the new folder even if the update fails.
              filter.Folder = dlgMoveToFolder.DestinationFolder;
              if (!filterTable.UpdateFilter(_component.Installation.User, filter))
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", filter.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              // The row is removed even when the update reports failure.
              dataRow.Remove();
            }
          }
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Only a Yes answer deletes anything. Each table is disposed in a finally block, so it is
    /// released even when its delete throws.
    /// </summary>
    private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (!(contextMenuBarItems.Tag is GridControl))
        {
          return;
        }

        GridControl grid = (GridControl)contextMenuBarItems.Tag;
        if (grid.SelectedRows.Count > 0)
        {
          DataRow dataRow = (DataRow)grid.SelectedRows[0];
          IFilter filter = (IFilter)dataRow.Tag;
          if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_TASKLIST_DELETE_CONFIRM", filter.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            TableFilterElem filterElemTable = new TableFilterElem(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration);
            try
            {
              // Elements are deleted before the filter itself.
              filterElemTable.DeleteAllFilterElem(filter);
            }
            finally
            {
              filterElemTable.Dispose();
            }
            TableFilter filterTable = new TableFilter(_component.Installation, _component.Installation.AlbeNixComputer.Pipes.Configuration);
            try
            {
              filterTable.DeleteFilter(filter);
            }
            finally
            {
              filterTable.Dispose();
            }
            // The row is removed only after both deletes have returned without an exception.
            dataRow.Remove();
          }
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }

    /// <summary>
    /// Reloads the available list for the selected node. For the predefined root, whose Tag is the
    /// filters root folder, FillItemList clears and disables the grid again.
    /// </summary>
    private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (treeviewItems.SelectedItem.Tag != null)
        {
          FillItemList((IAlbeNixEmailFolder)treeviewItems.SelectedItem.Tag, GetSelectedFilters());
        }
      }
      catch(Exception exp)
      {
        frmException frmException = new frmException(exp);
        frmException.ShowDialog();
      }
    }
  }
}
