/*
 * A wizard step control that edits one spam language list setting: a choice between accepting only
 * the listed languages or all but them, and a grid of those languages. LoadPropertyData takes the
 * setting item, stores it and its generic action in the inherited ItemDataList, sets the radio
 * buttons and fills the grid. Add and Remove change only the grid. ValidateData copies the radio
 * choice and the grid's language ids into the setting data. SavePropertyData writes that data as
 * it stands, so grid edits are saved only if ValidateData ran after them and LoadPropertyData ran
 * before both.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Xceed.UI;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// Hosted by the wizard through the ucBaseWizard overrides Init, ValidateData, LoadPropertyData
  /// and SavePropertyData.
  /// </summary>
  public class ucStep_SpamLanguages : ucBaseWizard
  {
    #region Designer
    private System.Windows.Forms.PictureBox picCaption;
    private System.ComponentModel.IContainer components;
    private VisualGridElementStyle visualGridElementStyle2;
    private System.Windows.Forms.RadioButton radioOnly;
    private System.Windows.Forms.Panel panel1;
    private ColumnManagerRow columnManagerRow1;
    private DataRow dataRowTemplate1;
    private ColumnManagerCell cellcolumnManagerRow1column1;
    private DataCell celldataRowTemplate1column1;
    private ColumnManagerCell cellcolumnManagerRow1column11;
    private DataCell celldataRowTemplate1column11;
    /// <summary>
    /// Holds an int image index per row, drawn by the XceedImageViewer that the constructor
    /// assigns.
    /// </summary>
    private Column colImage;
    private ColumnManagerCell cellcolumnManagerRow1column12;
    private DataCell celldataRowTemplate1column12;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel4;
    private GridControl gridItems;
    private System.Windows.Forms.Panel panel5;
    private Column colName;
    private Column colDesc;
    private System.Windows.Forms.RadioButton radioExcept;
    private WinPanel winPanel1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private WinButton btnAdd;
    private Xceed.Editors.WinPanel winPanel2;
    /// <summary>
    /// Supplies the row icons. Every row in this file stores index 0.
    /// </summary>
    private System.Windows.Forms.ImageList imagelistItems;
    private Xceed.Editors.WinButton btnRemove;
    #endregion
    
    /// <summary>
    /// Builds the controls, then swaps the designer's fixed texts for resource strings.
    /// </summary>
    public ucStep_SpamLanguages()
    {
      try
      {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // Font and saved size are applied after InitializeComponent, so they override the designer
        // values.
        FontUtils.UpdateFont(this);
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        // These resource strings replace the texts set in InitializeComponent.
        radioOnly.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_RADIOONLY");
        radioExcept.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_RADIOEXCEPT");

        colImage.Title = "";
        // The viewer turns the IMAGE cell's int value into an image from imagelistItems, so a row
        // with value 0 shows the list's first image.
        colImage.CellViewer = new XceedImageViewer(imagelistItems);

        colName.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_COLNAME");
        colDesc.Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_COLDESC");
        btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
        btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");

        
      }
      catch (Exception ex)
      {
        // Failures during construction are shown to the user instead of propagated, so the control
        // still gets created.
        frmException ex_frm = new frmException(ex);
        // The dialog is modal, so construction waits until the user closes it.
        ex_frm.ShowDialog();
      }
    }
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        // The layout is saved only on an explicit dispose. It pairs with LoadControlSize in the
        // constructor.
        if (disposing)
        {
          // save layout
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        frmException ex_frm = new frmException(ex);
        ex_frm.ShowDialog();
      }
    }

    #region Init
    /// <summary>
    /// Sets all nine out values the wizard host reads. Nothing here depends on the loaded data, so
    /// Init can run before LoadPropertyData.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // This wizard has a single step, so Back is disabled and Next is enabled.
      StepIndex = 1;
      StepCount = 1;

      // default title
      Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_SPAMCHAR_STEPLANGUAGES_TITLEDESC");
      InformationText = "";

      // picCaption is hidden (Visible is false). It only holds the image passed to the wizard.
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;

      EnableBack = false;
      EnableNext = true;
    }
    #endregion
    #region ValidateData
    /// <summary>
    /// Writes into the data object stored by LoadPropertyData, which must have run first. If
    /// radioOnly is not checked, including when neither button is, Type becomes Exclude.
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // set data
        ((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).Type = radioOnly.Checked == true ? SpamLanguageListTypeEnum.Include : SpamLanguageListTypeEnum.Exclude;

        // Rebuilds the language id list from the grid rows in their current order. The grid is the
        // only source of truth, so every add and remove reaches the setting only through this
        // rebuild.
        System.Collections.Generic.List<int> temp_list = new System.Collections.Generic.List<int>();
        // Each object returned is cast to ILanguage, so every row needs its Tag set as in
        // LoadPropertyData and btnAdd_Click. Rows holding ids 7 and then 3 give the list [7, 3].
        foreach (ILanguage item in XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false))
        {
          temp_list.Add(item.Id);
        }
        ((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).Languages = temp_list;
      }
      catch (Exception ex)
      {
        frmException ex_frm = new frmException(ex);
        ex_frm.ShowDialog();
      }
      // Always returns true, even after an exception. Errors are reported through the exception
      // dialog and never block the wizard.
      return true;
    }
    #endregion
    #region LoadPropertyData
    /// <summary>
    /// Item must be an ISetting whose Data is an ISpamLanguageList. Otherwise a cast throws, and
    /// the exception dialog shows it. The method returns true either way.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        ItemDataList.Object = Item;
        // The LastModified value is kept from the moment of loading.
        ItemDataList.LastModified = ((ISetting)ItemDataList.Object).LastModified;
        // The action table is disposed as soon as the single lookup is done.
        using (TableGenericAction table_action = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          AlbeNix.Email.Data.Common.IGenericAction action = null;
          // GenericActionId is nullable. Value is read only after the null check.
          if (((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).GenericActionId != null)
          {
            action = table_action.GetGenericActionByID(((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).GenericActionId.Value);
          }
          // The action is stored as null when the setting has no GenericActionId. SavePropertyData
          // then leaves the id unchanged.
          ItemDataList.AdditionalObjects.Add("GENERIC_ACTION", action);
        }

        // A Type other than Include or Exclude leaves both radio buttons as they were.
        switch (((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).Type)
        {
          case SpamLanguageListTypeEnum.Include:
            radioOnly.Checked = true;
            break;

          case SpamLanguageListTypeEnum.Exclude:
            radioExcept.Checked = true;
            break;
        }

        // Not in a using block. The finally below disposes it.
        TableLanguage table = new TableLanguage(Installation, Installation.AlbeNixComputer.Pipes.Configuration);
        try
        {
          // Clearing first means a repeated load replaces the rows instead of adding to them.
          gridItems.DataRows.Clear();
          // An id that is not found in the language table gets no row. Because ValidateData
          // rebuilds Languages from the grid, such ids are left out the next time the step saves.
          foreach (int id in ((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).Languages)
          {
            // Each stored id is looked up on its own, one call per id.
            ILanguage lang = table.GetLanguageByID(id);
            if (lang != null)
            {
              // Adds a row built from the designer's data row template, with the NAME, DESC and
              // IMAGE cells.
              DataRow row = gridItems.DataRows.AddNew();
              // Image index 0 is the only image in imagelistItems.
              row.Cells["IMAGE"].Value = 0;
              row.Cells["NAME"].Value = lang.Name;
              row.Cells["DESC"].Value = lang.Description;
              // Keep Tag set to the language object. ValidateData enumerates the rows as ILanguage
              // to collect their ids.
              row.Tag = lang;

              // Commits the new row so it is counted among the grid's data rows.
              row.EndEdit();
            }
          }
        }
        finally
        {
          // The language table is disposed even when a lookup throws, before the outer catch shows
          // the error.
          if (table != null) table.Dispose();
        }
      }
      catch (Exception ex)
      {
        frmException ex_frm = new frmException(ex);
        ex_frm.ShowDialog();
      }
      return true;
    }
    #endregion
    #region SavePropertyData
    /// <summary>
    /// Returns false only when an exception is caught. Otherwise it returns true.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        // The id is copied back only when a real IGenericAction is stored. A null entry keeps
        // whatever GenericActionId the data already had.
        if (ItemDataList.AdditionalObjects["GENERIC_ACTION"] is IGenericAction)
        {
          ((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).GenericActionId = ((IGenericAction)ItemDataList.AdditionalObjects["GENERIC_ACTION"]).Id;
        }

        // The settings table is disposed when the write finishes, or when a call throws before the
        // catch runs.
        using (TableSettings table = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          table.GetSettingByName("PPE_AS_SPAMLANG");
          // The whole ISpamLanguageList is written as the common setting "PPE_AS_SPAMLANG",
          // version 1.
          table.UpdateSetting(Installation.User, SettingTypeEnum.Common, "PPE_AS_SPAMLANG", SettingVersionEnum.Version1, ((ISetting)ItemDataList.Object).Data);
        }
      }
      catch (Exception ex)
      {
        frmException ex_frm = new frmException(ex);
        ex_frm.ShowDialog();
        return false;
      }
      return true;
    }
    #endregion

    #region gridItems_SelectedRowsChanged
    /// <summary>
    /// Wired to SelectedRowsChanged in InitializeComponent, so the Remove button follows every
    /// change of selection.
    /// </summary>
    private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
    {
      // Remove is enabled only while at least one row is selected.
      btnRemove.Enabled = gridItems.SelectedRows.Count > 0;
    }
    #endregion
    #region btnAdd_Click
    /// <summary>
    /// Opens the language picker and appends each chosen language as a grid row. The setting data
    /// is updated only by the ValidateData call at the start, which also writes the current radio
    /// choice.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      // Copies the grid into Languages first, so the selection dialog receives the list as it
      // stands now, including adds and removes not yet saved.
      ValidateData(false);
      using (frmSelectLanguage frm = new frmSelectLanguage(this.Installation, LanguageTypeEnum.Any, ((ISpamLanguageList)((ISetting)ItemDataList.Object).Data).Languages))
      {
        // The busy cursor lasts only while FillList runs, and the using block restores it before
        // the dialog opens.
        using (new SleepCursor(FindForm()))
        {
          frm.FillList(null);
        }

        // Any result other than OK leaves the grid unchanged.
        if (frm.ShowDialog(FindForm()) == DialogResult.OK)
        {
          // Each row is filled the same way as in LoadPropertyData, so ValidateData can read its
          // Tag as an ILanguage. No check here stops a language already in the grid from being
          // added again.
          foreach (ILanguage lang in frm.SelectedLanguages)
          {
            DataRow row = gridItems.DataRows.AddNew();
            row.Cells["IMAGE"].Value = 0;
            row.Cells["NAME"].Value = lang.Name;
            row.Cells["DESC"].Value = lang.Description;
            row.Tag = lang;

            row.EndEdit();
          }
        }
      }
    }
    #endregion
    #region btnRemove_Click
    /// <summary>
    /// Removes the rows from the grid only. The setting's Languages list changes the next time
    /// ValidateData runs.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      // Always removes index 0, because each removal shrinks SelectedRows. The loop ends when no
      // selected rows remain.
      while (gridItems.SelectedRows.Count > 0)
      {
        gridItems.SelectedRows[0].Remove();
      }
    }
    #endregion
    #region InitializeComponent
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep_SpamLanguages));
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
      this.radioOnly = new System.Windows.Forms.RadioButton();
      this.radioExcept = new System.Windows.Forms.RadioButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.gridItems = new Xceed.Grid.GridControl();
      this.colName = new Xceed.Grid.Column();
      this.colDesc = new Xceed.Grid.Column();
      this.colImage = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
      this.panel2 = new System.Windows.Forms.Panel();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnAdd = new Xceed.Editors.WinButton();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.btnRemove = new Xceed.Editors.WinButton();
      this.panel5 = new System.Windows.Forms.Panel();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
      this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
      this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      this.panel2.SuspendLayout();
      this.winPanel1.SuspendLayout();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
      this.SuspendLayout();
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(164, 8);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(24, 20);
      this.picCaption.TabIndex = 6;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // radioOnly
      // 
      this.radioOnly.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioOnly.Location = new System.Drawing.Point(0, 0);
      this.radioOnly.Name = "radioOnly";
      this.radioOnly.Size = new System.Drawing.Size(480, 20);
      this.radioOnly.TabIndex = 9;
      this.radioOnly.Text = "accept only messages using the following languages:";
      // 
      // radioExcept
      // 
      this.radioExcept.Dock = System.Windows.Forms.DockStyle.Top;
      this.radioExcept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.radioExcept.Location = new System.Drawing.Point(0, 20);
      this.radioExcept.Name = "radioExcept";
      this.radioExcept.Size = new System.Drawing.Size(480, 20);
      this.radioExcept.TabIndex = 10;
      this.radioExcept.Text = "accept all messages execpt those using the following languages:";
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 236);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(480, 4);
      this.panel1.TabIndex = 56;
      // 
      // gridItems
      // 
      this.gridItems.AllowCellNavigation = false;
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colName);
      this.gridItems.Columns.Add(this.colDesc);
      this.gridItems.Columns.Add(this.colImage);
      this.gridItems.DataRowTemplate = this.dataRowTemplate1;
      this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridItems.FixedColumnSplitter.Visible = false;
      this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
      this.gridItems.Location = new System.Drawing.Point(0, 0);
      this.gridItems.Name = "gridItems";
      this.gridItems.ReadOnly = true;
      this.gridItems.Size = new System.Drawing.Size(462, 168);
      this.gridItems.TabIndex = 57;
      this.gridItems.Trimming = System.Drawing.StringTrimming.None;
      this.gridItems.UIStyle = UIStyle.Enhanced;
      this.gridItems.WordWrap = false;
      this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
      // 
      // colName
      // 
      this.colName.CanBeGrouped = false;
      this.colName.VisibleIndex = 1;
      this.colName.Initialize("NAME", typeof(string));
      // 
      // colDesc
      // 
      this.colDesc.CanBeGrouped = false;
      this.colDesc.VisibleIndex = 2;
      this.colDesc.Width = 200;
      this.colDesc.Initialize("DESC", typeof(string));
      // 
      // colImage
      // 
      this.colImage.CanBeGrouped = false;
      this.colImage.CanBeSorted = false;
      this.colImage.Title = "";
      this.colImage.VisibleIndex = 0;
      this.colImage.Width = 18;
      this.colImage.Initialize("IMAGE", typeof(int));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
      this.celldataRowTemplate1column1.Initialize("NAME");
      this.celldataRowTemplate1column11.Initialize("DESC");
      this.celldataRowTemplate1column12.Initialize("IMAGE");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
      this.columnManagerRow1.Height = 16;
      this.cellcolumnManagerRow1column1.Initialize("NAME");
      this.cellcolumnManagerRow1column11.Initialize("DESC");
      this.cellcolumnManagerRow1column12.Initialize("IMAGE");
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.winPanel1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(16, 40);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(464, 170);
      this.panel2.TabIndex = 58;
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.OneByThreeInsetControl;
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(464, 170);
      this.winPanel1.TabIndex = 58;
      this.winPanel1.UIStyle = UIStyle.Enhanced;
      // 
      // panel3
      // 
      this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel3.Location = new System.Drawing.Point(0, 40);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(16, 196);
      this.panel3.TabIndex = 59;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.btnAdd);
      this.panel4.Controls.Add(this.winPanel2);
      this.panel4.Controls.Add(this.btnRemove);
      this.panel4.Controls.Add(this.panel5);
      this.panel4.Controls.Add(this.picCaption);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel4.Location = new System.Drawing.Point(16, 210);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(464, 26);
      this.panel4.TabIndex = 60;
      // 
      // btnAdd
      // 
      this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnAdd.Location = new System.Drawing.Point(276, 2);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(92, 24);
      this.btnAdd.TabIndex = 6;
      this.btnAdd.Text = "add";
      this.btnAdd.UIStyle = UIStyle.Enhanced;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // winPanel2
      // 
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Right;
      this.winPanel2.Location = new System.Drawing.Point(368, 2);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(4, 24);
      this.winPanel2.TabIndex = 7;
      // 
      // btnRemove
      // 
      this.btnRemove.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnRemove.Location = new System.Drawing.Point(372, 2);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(92, 24);
      this.btnRemove.TabIndex = 8;
      this.btnRemove.Text = "remove";
      this.btnRemove.UIStyle = UIStyle.Enhanced;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // panel5
      // 
      this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel5.Location = new System.Drawing.Point(0, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(464, 2);
      this.panel5.TabIndex = 5;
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
      // imagelistItems
      // 
      this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
      this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
      this.imagelistItems.Images.SetKeyName(0, "");
      // 
      // ucStep_SpamLanguages
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.radioExcept);
      this.Controls.Add(this.radioOnly);
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "ucStep_SpamLanguages";
      this.Size = new System.Drawing.Size(480, 240);
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      this.panel2.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
