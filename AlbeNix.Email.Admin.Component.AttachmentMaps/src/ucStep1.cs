/*
 * Provides a single-step wizard page for editing an attachment type: an extension name, a
 * description and a grid of map strings. Init creates a blank attachment type in ItemDataList
 * unless one is already set, and fills the text boxes from it. ValidateData copies the text back
 * to that object and stores the grid's map column under the "ITEMS" key of AdditionalObjects, so
 * it must run before GetNextStep, which saves the new type and then each stored map. In properties
 * mode, LoadPropertyData tags each grid row with its map object, the grid event handlers flag
 * those objects as new, changed or deleted, and SavePropertyData turns the flags into inserts,
 * updates and deletes. Deleted rows are hidden rather than removed, so row visibility is part of
 * that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid;
using Xceed.Utils.Collections;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucStep1 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblExt;
		private System.Windows.Forms.Panel panelExt;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.Column colMap;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private System.Windows.Forms.Label lblExtDesc;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblMaps;
    /// <summary>
    /// Header row where new maps are typed; its EndingEdit handler validates and formats the value,
    /// and its RowInserted handler tags the new row.
    /// </summary>
    private Xceed.Grid.InsertionRow insertionRow1;
    private Xceed.Grid.InsertionCell cellinsertionRow1MAP;
    /// <summary>
    /// Each data row's Tag holds its IAttachmentTypeMap, and a hidden row stands for a map marked
    /// for deletion.
    /// </summary>
    private Xceed.Grid.GridControl gridMaps;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Editors.WinTextBox txtExt;
    private Xceed.Editors.WinTextBox txtExtDesc;
    /// <summary>
    /// Never shown; its image is only handed out by Init as the wizard and properties image.
    /// </summary>
    private PictureBox picCaption;
    private TextEditor textEditor1;


    /// <summary>
    /// Failures here are shown in an exception dialog instead of being thrown, so the control is
    /// still created if setup fails part way.
    /// </summary>
    public ucStep1()
    {
      try
      {
        InitializeComponent();

        //LANGUAGE SUPPORT START
        FontUtils.UpdateFont(this);
        // Restores a saved size for this control; Dispose saves it again with SaveControlSize.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
        //LANGUAGE SUPPORT END

        //TOKENIZE START
        lblExt.Text = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_LBLEXT");
        lblExtDesc.Text = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_LBLEXTDESC");
        lblMaps.Text = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_LBLMAPS");
			  colMap.Title = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_COLMAP");        
        //TOKENIZE END				
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        // Sizes are saved only on explicit disposal, not when called from a finalizer.
        if (disposing)
        {
          //LANGUAGE SUPPORT START
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
          //LANGUAGE SUPPORT END

          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// StepIndex and StepCount are both 1, so this is the only page: Back is disabled and Next
    /// finishes the wizard through GetNextStep.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      StepIndex = 1;
      StepCount = 1;

      //TOKENIZE START
      Title = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_TITLE");
      TitleDesc = ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_TITLEDESC");
      //TOKENIZE END

      InformationText = "";
      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;

      EnableBack = false;
      EnableNext = true;

      try
      {
        // An existing object, for example one set by LoadPropertyData, is kept; otherwise a new
        // email attachment type with id -1, empty name and description, and a fresh Guid is
        // created.
        if (base.ItemDataList.Object == null)
        {
          base.ItemDataList.Object = new TableAttachmentType.AttachmentType(((IAdminFolder)Folder).Installation, (IAdminFolder)Folder, -1, AttachmentTypeTypeEnum.Email, "", "", System.Guid.NewGuid(), new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
        }
    
        txtExt.Text = (base.ItemDataList.Object as IAttachmentType).Name;
        txtExtDesc.Text = (base.ItemDataList.Object as IAttachmentType).Description;
        txtExt.Focus();
        // In properties mode the extension name of an existing type can't be changed.
        if (base.PropertiesMode == true)
        {            
          txtExt.Enabled = false;
        }        
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // Pending edits are committed first so that their EndingEdit and LeavingEdit handlers run
        // and the cells hold their final values before they are read.
        if (insertionRow1.IsBeingEdited == true)
        {
          insertionRow1.EndEdit();
        }

        foreach (DataRow row in gridMaps.DataRows)
        {
          if (row.IsBeingEdited == true)
          {
            row.EndEdit();
          }
        }

        IAttachmentType Ext = (base.ItemDataList.Object as IAttachmentType);

        // Leading dots are stripped and the text lowercased, so ".PDF" becomes "pdf" and "..Zip"
        // becomes "zip".
        Ext.Name = txtExt.Text.TrimStart(new char[] { '.' }).ToLower();
        (base.ItemDataList.Object as IAttachmentType).Description = txtExtDesc.Text;
        
        // Removing the old entry first means repeated validation replaces the stored list instead
        // of adding a second entry under the same key.
        if (base.ItemDataList.AdditionalObjects.ContainsKey("ITEMS") == true)
        {
          base.ItemDataList.AdditionalObjects.Remove("ITEMS");
        }
        
        // The list is stored before any check, so "ITEMS" is set even when validation then fails.
        base.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridMaps.DataRows, null, false));

        if (txtExt.Text.Trim().Length == 0)
        {
          if (ShowMessages == true)
          {
            MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_VALIDATION_NOEXT"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        
        // Fails when the grid has no map values at all, with the "no map" message.
        if (XceedUtils.GetAllRowsColumn(gridMaps.DataRows, null, false).Count == 0)
        {
          if (ShowMessages == true)
          {
            MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_VALIDATION_NOMAP"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }

        // Hidden rows are skipped because they stand for deleted maps.
        foreach (DataRow row in this.gridMaps.DataRows)
        {
          if (row.Visible == true)
          {
            if (TableAttachmentTypeMap.AttachmentTypeMap.ValidateMap(row.Cells["MAP"].Value.ToString()) == false)
            {
              if (ShowMessages == true)
              {
                MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_VALIDATION_INVALIDMAP", row.Cells["MAP"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
              return false;
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        // Any exception is reported and treated as failed validation.
        frmException frm = new frmException(ex);
        frm.ShowDialog();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Adds the type first and then its maps, and returns null so no further step follows, also
    /// when saving fails.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        using (ProgressForm frm = new ProgressForm(base.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using (TableAttachmentType TableExtension = new TableAttachmentType(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            IAttachmentType Ext = (base.ItemDataList.Object as IAttachmentType);

            // Ext is replaced by the object AddAttachmentType returns, so the maps below are added
            // against the stored type rather than the placeholder built in Init.
            Ext = TableExtension.AddAttachmentType(Installation.User, (IAdminFolder)Folder, Ext.Type, Ext.Name, Ext.Description, Ext.DynamicUpdateGuid);

            using (TableAttachmentTypeMap TableExtensionMap = new TableAttachmentTypeMap(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // Reads the list written by ValidateData; if that key is missing this throws and the
              // catch below reports it.
              foreach (IAttachmentTypeMap Map in (List<object>)base.ItemDataList.AdditionalObjects["ITEMS"])
              {
                TableExtensionMap.AddAttachmentTypeMap(Installation.User, Ext, Map.Type, Map.Map, Map.DynamicUpdateGuid);                
              }
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }

      return null;
    }

    /// <summary>
    /// Fills ItemDataList from the given item and adds one grid row per stored map; returns true
    /// even when loading fails, after the error dialog.
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        using (ProgressForm frm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          base.ItemDataList.Object = (Item as IAttachmentType);
          base.ItemDataList.Created = (Item as IAttachmentType).Created;
          base.ItemDataList.LastModified = (Item as IAttachmentType).LastModified;

          using (TableAttachmentTypeMap TableComResCat4Extension = new TableAttachmentTypeMap(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            foreach (IAttachmentTypeMap Map in TableComResCat4Extension.AttachmentTypeMaps(Item as IAttachmentType))
            {
              DataRow row = this.gridMaps.DataRows.AddNew();
              row.Cells["MAP"].Value = Map.MapAsString;
              // The map object rides on the row so that later edits and deletes can flag it for
              // SavePropertyData.
              row.Tag = Map;
              // Commits the new row so it is a finished data row before the next one is added.
              row.EndEdit();
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
      return true;
    }

    /// <summary>
    /// Updates the type record first and stops with an error message if that fails; only then are
    /// the map rows processed.
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        using (ProgressForm frm = new ProgressForm(base.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using (TableAttachmentType Table = new TableAttachmentType(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            if (Table.UpdateAttachmentType(Installation.User, (base.ItemDataList.Object as IAttachmentType)) == false)
            {
              // The progress form is hidden first so that it doesn't cover the error message.
              frm.Hide();
              MessageBox.Show(base.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write attachment type entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            using (TableAttachmentTypeMap TableMap = new TableAttachmentTypeMap(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // One progress step per grid row, hidden ones included, matching the StepStatus call
              // at the end of each loop pass.
              frm.ShowStatus(this.gridMaps.DataRows.Count);

              foreach (DataRow dataRow in gridMaps.DataRows)
              {
                IAttachmentTypeMap Map = dataRow.Tag as IAttachmentTypeMap;

                // Branch order matters: a row added and then hidden has both NewRecord and
                // DeleteRecord set and takes this first branch, and a new row edited before saving
                // has NewRecord and ChangedRecord set and is added, not updated.
                if (Map.DeleteRecord == true && dataRow.Visible == false)
                {
                  TableMap.DeleteAttachmentTypeMap(Map);
                }
                else if (Map.NewRecord == true && dataRow.Visible == true)
                {
                  TableMap.AddAttachmentTypeMap(Installation.User, (base.ItemDataList.Object as IAttachmentType), Map.Type, Map.Map, Map.DynamicUpdateGuid);
                }
                else if (Map.ChangedRecord == true && dataRow.Visible == true)
                {
                  TableMap.UpdateAttachmentTypeMap(Installation.User, Map);
                }

                // Steps on every row, including those that need no write.
                frm.StepStatus();
              }
            }
          }
        }
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Cancels the insertion when the value is empty or fails ValidateMap, which keeps the
    /// insertion row in edit mode.
    /// </summary>
    private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The cast alone doesn't throw on null, so both the empty and the null case cancel here.
      if ((string)insertionRow1.Cells["MAP"].Value == "" || insertionRow1.Cells["MAP"].Value == null)
      {
        e.Cancel = true;
        return;
      }

      if (TableAttachmentTypeMap.AttachmentTypeMap.ValidateMap((string)insertionRow1.Cells["MAP"].Value) == false)
      {
        MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_VALIDATION_INVALIDMAP", (string)insertionRow1.Cells["MAP"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
        return;
      }

      // The value is rewritten before the row is inserted, so RowInserted and the new grid row get
      // the formatted form.
      insertionRow1.Cells["MAP"].Value = TableAttachmentTypeMap.AttachmentTypeMap.FormatStringMap((string)insertionRow1.Cells["MAP"].Value);
    }

    private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
    {
      // Builds a filename map with id -1 and a fresh Guid for the new row, linked to the type held
      // in ItemDataList.
      IAttachmentTypeMap Map = new TableAttachmentTypeMap.AttachmentTypeMap(-1, (base.ItemDataList.Object as IAttachmentType), AttachmentTypeMapTypeEnum.Filename, (string)e.DataRow.Cells["MAP"].Value, Guid.NewGuid());

      // NewRecord makes SavePropertyData add this map in properties mode.
      Map.NewRecord = true;

      e.DataRow.Tag = Map;
    }

    /// <summary>
    /// Clearing a cell counts as deleting its row: the row is hidden and its map flagged, and the
    /// actual delete waits for SavePropertyData.
    /// </summary>
    private void celldataRowTemplateMap_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      if (string.IsNullOrEmpty((string)e.NewValue))
      {
        (sender as DataCell).ParentRow.Visible = false;
        ((sender as DataCell).ParentRow.Tag as IAttachmentTypeMap).DeleteRecord = true;
        return;
      }

      // An invalid value cancels leaving the cell, so the user stays in the editor until it is
      // fixed.
      if (TableAttachmentTypeMap.AttachmentTypeMap.ValidateMap((string)e.NewValue) == false)
      {
        MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_ATTACHMAPS_WIZARD_STEP1_VALIDATION_INVALIDMAP", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        e.Cancel = true;
        return;
      }

      ((sender as DataCell).ParentRow.Tag as IAttachmentTypeMap).MapAsString = (string)e.NewValue;
      ((sender as DataCell).ParentRow.Tag as IAttachmentTypeMap).ChangedRecord = true;

      // The cell is given back the value the map object returns from MapAsString, so the grid
      // shows the same form that is saved.
      e.NewValue = ((sender as DataCell).ParentRow.Tag as IAttachmentTypeMap).MapAsString;
    }

    /// <summary>
    /// Delete only hides and flags the selected rows; nothing is removed from storage until
    /// SavePropertyData runs.
    /// </summary>
    private void gridMaps_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // Ignored while a new map is being typed, so Delete then edits that text instead of
        // removing rows.
        if (e.KeyData == Keys.Delete && insertionRow1.IsBeingEdited == false)
        {
          foreach (DataRow dataRow in gridMaps.SelectedRows)
          {
            dataRow.Visible = false;
            (dataRow.Tag as IAttachmentTypeMap).DeleteRecord = true;
          }
        }
      }
      catch (System.Exception ex)
      {
        frmException frm = new frmException(ex);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// When the UI language starts with "ja", any key other than Return, the arrows, Page Up/Down,
    /// Home and End first puts the current cell into edit mode, so the keystroke goes to the cell
    /// editor.
    /// </summary>
    private void gridMaps_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
      if (gridMaps.CurrentCell != null)
      {
        if (ResourceUtils.Language.StartsWith("ja"))
        {
          if (e.KeyCode != Keys.Return
          && e.KeyCode != Keys.Left
          && e.KeyCode != Keys.Right
          && e.KeyCode != Keys.Up
          && e.KeyCode != Keys.Down
          && e.KeyCode != Keys.Next
          && e.KeyCode != Keys.Prior
          && e.KeyCode != Keys.Home
          && e.KeyCode != Keys.End
          && gridMaps.CurrentCell.IsBeingEdited == false)
          {
            gridMaps.CurrentCell.EnterEdit();
          }
        }
      }
    }

    /// <summary>
    /// Top-docked controls stack in reverse of the order they are added, so panelExt, added last,
    /// sits at the top and winPanel1 fills the rest. The extension box takes at most 10 characters
    /// and the description box at most 100, which is multiline.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
      this.panelExt = new System.Windows.Forms.Panel();
      this.txtExt = new Xceed.Editors.WinTextBox();
      this.lblExt = new System.Windows.Forms.Label();
      this.lblExtDesc = new System.Windows.Forms.Label();
      this.gridMaps = new Xceed.Grid.GridControl();
      this.colMap = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.insertionRow1 = new Xceed.Grid.InsertionRow();
      this.cellinsertionRow1MAP = new Xceed.Grid.InsertionCell();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblMaps = new System.Windows.Forms.Label();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.txtExtDesc = new Xceed.Editors.WinTextBox();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.panelExt.SuspendLayout();

      ((System.ComponentModel.ISupportInitialize)(this.txtExt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMaps)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtExtDesc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      this.SuspendLayout();
      // 
      // panelExt
      // 
      this.panelExt.Controls.Add(this.txtExt);
      this.panelExt.Controls.Add(this.lblExt);
      this.panelExt.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelExt.Location = new System.Drawing.Point(0, 0);
      this.panelExt.Name = "panelExt";
      this.panelExt.Size = new System.Drawing.Size(376, 40);
      this.panelExt.TabIndex = 0;
      // 
      // txtExt
      // 
      this.txtExt.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtExt.DropDownButton = null;
      this.txtExt.Location = new System.Drawing.Point(0, 16);
      this.txtExt.Name = "txtExt";
      this.txtExt.Size = new System.Drawing.Size(376, 20);
      this.txtExt.TabIndex = 2;
      this.txtExt.TextBoxArea.MaxLength = 10;
      this.txtExt.TextBoxArea.Name = "";
      this.txtExt.TextBoxArea.SelectOnFocus = true;
      this.txtExt.TextBoxArea.TabIndex = 0;
      this.txtExt.UIStyle = Xceed.UI.UIStyle.System;
      // 
      // lblExt
      // 
      this.lblExt.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblExt.Location = new System.Drawing.Point(0, 0);
      this.lblExt.Name = "lblExt";
      this.lblExt.Size = new System.Drawing.Size(376, 16);
      this.lblExt.TabIndex = 0;
      this.lblExt.Text = "extension:";
      // 
      // lblExtDesc
      // 
      this.lblExtDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblExtDesc.Location = new System.Drawing.Point(0, 40);
      this.lblExtDesc.Name = "lblExtDesc";
      this.lblExtDesc.Size = new System.Drawing.Size(376, 16);
      this.lblExtDesc.TabIndex = 10;
      this.lblExtDesc.Text = "description:";
      // 
      // gridMaps
      // 
      this.gridMaps.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridMaps.Columns.Add(this.colMap);
      this.gridMaps.DataRowTemplate = this.dataRowTemplate1;
      this.gridMaps.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridMaps.FixedColumnSplitter.Visible = false;
      this.gridMaps.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridMaps.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridMaps.GridLineColor = System.Drawing.Color.Transparent;
      this.gridMaps.HeaderRows.Add(this.insertionRow1);
      this.gridMaps.Location = new System.Drawing.Point(0, 0);
      this.gridMaps.Name = "gridMaps";
      this.gridMaps.Size = new System.Drawing.Size(374, 202);
      this.gridMaps.TabIndex = 11;
      this.gridMaps.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridMaps_PreviewKeyDown);
      this.gridMaps.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMaps_KeyDown);
      // 
      // colMap
      // 
      this.colMap.VisibleIndex = 0;
      this.colMap.Width = 200;
      this.colMap.Initialize("MAP", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Height = 17;
      // 
      // celldataRowTemplate1column1
      // 
      this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplateMap_LeavingEdit);
      this.celldataRowTemplate1column1.Initialize("MAP");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Height = 16;
      // 
      // cellcolumnManagerRow1column1
      // 
      this.cellcolumnManagerRow1column1.Initialize("MAP");
      // 
      // insertionRow1
      // 
      this.insertionRow1.BackColor = System.Drawing.Color.White;
      this.insertionRow1.Cells.Add(this.cellinsertionRow1MAP);
      this.insertionRow1.Height = 17;
      this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
      this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
      // 
      // cellinsertionRow1MAP
      // 
      this.cellinsertionRow1MAP.Initialize("MAP");
      // 
      // panel1
      // 
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 100);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(376, 4);
      this.panel1.TabIndex = 13;
      // 
      // lblMaps
      // 
      this.lblMaps.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblMaps.Location = new System.Drawing.Point(0, 104);
      this.lblMaps.Name = "lblMaps";
      this.lblMaps.Size = new System.Drawing.Size(376, 16);
      this.lblMaps.TabIndex = 14;
      this.lblMaps.Text = "maps:";
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Etched;
      this.winPanel1.Controls.Add(this.gridMaps);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 120);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(376, 204);
      this.winPanel1.TabIndex = 2;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.System;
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
      // txtExtDesc
      // 
      this.txtExtDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtExtDesc.DropDownButton = null;
      this.txtExtDesc.Location = new System.Drawing.Point(0, 56);
      this.txtExtDesc.Name = "txtExtDesc";
      this.txtExtDesc.Size = new System.Drawing.Size(376, 44);
      this.txtExtDesc.TabIndex = 1;
      this.txtExtDesc.TextBoxArea.AcceptsReturn = true;
      this.txtExtDesc.TextBoxArea.MaxLength = 100;
      this.txtExtDesc.TextBoxArea.Multiline = true;
      this.txtExtDesc.TextBoxArea.Name = "";
      this.txtExtDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtExtDesc.TextBoxArea.SelectOnFocus = true;
      this.txtExtDesc.TextBoxArea.TabIndex = 0;
      this.txtExtDesc.UIStyle = Xceed.UI.UIStyle.System;
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(340, 24);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 15;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // ucStep1
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.picCaption);
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.lblMaps);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.txtExtDesc);
      this.Controls.Add(this.lblExtDesc);
      this.Controls.Add(this.panelExt);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep1";
      this.Size = new System.Drawing.Size(376, 324);
      this.panelExt.ResumeLayout(false);

      ((System.ComponentModel.ISupportInitialize)(this.txtExt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMaps)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtExtDesc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      this.ResumeLayout(false);

		}
	}
}
