namespace QuariTo.AlbeNix.Email.Admin.Component
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using QuariTo.Common;
  using QuariTo.AlbeNix.Email.Admin.Common;
  using QuariTo.AlbeNix.Email.Data.Common;

  using Xceed.Grid;
  using Xceed.SmartUI;

  using Language = QuariTo.AlbeNix.Email.Resources;

  /// <summary>
  /// Provides a wizard panel for static policy files
  /// </summary>
  public partial class ucStep2_file : ucBaseWizard
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ucStep2_file"/> class.
    /// </summary>
    public ucStep2_file()
    {
      try
      {
        this.InitializeComponent();

        Language.FontUtils.UpdateFont(this);

        // The saved control size is restored here and written back in Dispose.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        this.toolImport.ToolTipText = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_BTNIMPORT");
        this.toolExport.ToolTipText = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_BTNEXPORT");
        this.toolPack.ToolTipText = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_BTNPACK");

        this.colFile.Title = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_COLFILENAME");
        // The file column fills the grid width less 50 pixels; with the designer's 566-pixel grid
        // that gives 516.
        this.colFile.Width = this.gridItems.Width - 50;
      }
      catch (Exception ex)
      {
        using (var frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    #region Protected Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          // The size is saved before the components are disposed, while the control can still
          // report it.
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

          if (this.components != null)
          {
            this.components.Dispose();
          }
        }

        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        using (var frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// This function will be called by the wizard to initialize the control
    /// </summary>
    /// <param name="Title">Title of the wizard page</param>
    /// <param name="TitleDesc">Title of the wizard page description</param>
    /// <param name="InformationText">Information text of the wizard page</param>
    /// <param name="WizardImage">Image of the wizard page</param>
    /// <param name="PropertiesImage">Image of the properties box</param>
    /// <param name="StepIndex">Index of the current step</param>
    /// <param name="StepCount">Amount of steps for the wizard</param>
    /// <param name="EnableBack">Indicates whether the back button is enabled, or not</param>
    /// <param name="EnableNext">Indicates whether the next button is enabled, or not</param>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // This page is fixed as step 2 of 3; back and next are always enabled.
      StepIndex = 2;
      StepCount = 3;

      // texts
      Title = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_TITLE");
      TitleDesc = Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_TITLEDESC");
      InformationText = string.Empty;
      WizardImage = this.picCaption.Image;
      PropertiesImage = this.picProperties.Image;

      EnableBack = true;
      EnableNext = true;

      // "ITEMS" exists only after ValidateData has run, e.g. when the user comes back to this
      // page; the rows are then rebuilt from that snapshot and keep their Tag objects and flags.
      if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
      {
        foreach (IFilterElem item in ((List<object>)this.ItemDataList.AdditionalObjects["ITEMS"]))
        {
          var newRow = this.gridItems.DataRows.AddNew();
          newRow.Cells["FILE"].Value = item.Expression.Value;
          newRow.Tag = item;
          // EndEdit commits the row; AddNew leaves it in edit mode.
          newRow.EndEdit();
        }
      }
    }

    /// <summary>Validates the data entered on this wizard step</summary>
    /// <param name="ShowMessages">Determines if we should show error messages.</param>
    /// <returns><c>false</c> if the user declined to go on without file names, otherwise <c>true</c></returns>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // Pending edits are committed first, so the snapshot and the empty check include what the
        // user was still typing.
        if (this.insertionRow1.IsBeingEdited)
        {
          this.insertionRow1.EndEdit();
        }

        foreach (DataRow row in this.gridItems.DataRows)
        {
          if (row.IsBeingEdited)
          {
            row.EndEdit();
          }
        }

        // The list under "ITEMS" is replaced on every validation, so the key only ever holds the
        // latest grid snapshot.
        if (this.ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
        {
          this.ItemDataList.AdditionalObjects.Remove("ITEMS");
        }

        this.ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false));

        // The grid is read a second time for the count. Without ShowMessages an empty list always
        // passes, and answering Yes also passes.
        if (XceedUtils.GetAllRowsColumn(this.gridItems.DataRows, null, false).Count == 0)
        {
          if (ShowMessages)
          {
            if (MessageBox.Show(
                this.FindForm(),
                Language.ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_FILE_VALIDATION_NOFILENAMESPECIFIED"),
                Language.ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.No)
            {
              return false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        using (var frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }

      return true;
    }

    /// <summary>Returns an object of the next ucBaseWizard step</summary>
    /// <returns>An object of the next ucBaseWizard step, or 'null' if there is no next step available</returns>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        return new ucStep3();
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }

      return null;
    }

    /// <summary>Returns an object of the previous ucBaseWizard step</summary>
    /// <returns>An object of the previous ucBaseWizard step, or 'null' if there is no previous step available</returns>
    public override ucBaseWizard GetPrevStep()
    {
      try
      {
        return new ucStep1();
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }

      return null;
    }

    /// <summary>Loads the property data for the wizard</summary>
    /// <param name="Item">The item to read the property data from</param>
    /// <returns>Always <c>true</c>; errors are shown to the user</returns>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        using (ProgressForm frm = new ProgressForm(Language.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          // The cast with "as" gives null for an item that is not an IFilter, and the next line
          // then throws into the catch block; the method still returns true.
          this.ItemDataList.Object = Item as IFilter;
          this.ItemDataList.Created = (Item as IFilter).Created;
          this.ItemDataList.LastModified = (Item as IFilter).LastModified;

          using (TableFilterElem elem = new TableFilterElem(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            List<IFilterElem> items;

            // Elements are read in batches of up to 100; the progress text shows the running row
            // count after each batch.
            while (elem.ReadNext((IFilter)Item, 100, out items))
            {
              foreach (var file in items)
              {
                var newRow = this.gridItems.DataRows.AddNew();
                newRow.Cells["FILE"].Value = file.Expression.Value;
                newRow.Tag = file;
                newRow.EndEdit();
              }

              frm.UpdateDetailMessage(Language.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", this.gridItems.DataRows.Count));
            }
          }
        }
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }

      return true;
    }

    /// <summary>Saves the property data for the wizard</summary>
    /// <returns><c>false</c> if the filter could not be written, otherwise <c>true</c></returns>
    public override bool SavePropertyData()
    {
      try
      {
        using (ProgressForm frm = new ProgressForm(this.FindForm(), Language.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using (TableFilter filter = new TableFilter(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // The filter record is written before its elements; if that fails, no element is
            // touched and the page reports failure.
            if (filter.UpdateFilter(this.Installation.User, (IFilter)this.ItemDataList.Object) == false)
            {
              frm.Hide();
              MessageBox.Show(this.FindForm(), Language.ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write filter entry"), Language.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

              return false;
            }

            bool updateall = this.Installation.GetSystemParameter("SYS_FILTER_UPDATEALL", false);

            using (TableFilterElem tableElems = new TableFilterElem(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
            {
              frm.ShowStatus(this.gridItems.DataRows.Count);
              foreach (var row in this.gridItems.DataRows)
              {
                // Each row's Tag holds the IFilterElem set by Init, LoadPropertyData or
                // insertionRow1_RowInserted; the flags on it, together with row visibility, decide
                // which store call is made for the row.
                IFilterElem elem = (IFilterElem)((DataRow)row).Tag;

                // Deleted rows are only hidden in the grid, so a hidden row with DeleteRecord set
                // is removed from the store here. A new row that was then deleted is hidden and
                // keeps NewRecord, so it is neither added nor updated unless updateall is on.
                if (elem.DeleteRecord && ((DataRow)row).Visible == false)
                {
                  tableElems.DeleteFilterElem(elem);
                }
                else if (elem.NewRecord && ((DataRow)row).Visible == true)
                {
                  tableElems.AddFilterElem(this.Installation.User, (IFilter)this.ItemDataList.Object, elem.Scope, elem.Expression, elem.CountMultiple, elem.Score, elem.User, Guid.NewGuid());
                }
                else if (elem.ChangedRecord && ((DataRow)row).Visible == true)
                {
                  tableElems.UpdateFilterElem(this.Installation.User, elem);
                }
                else if (updateall == true)
                {
                  tableElems.UpdateFilterElem(this.Installation.User, elem);
                }

                frm.StepStatus();
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }

        return false;
      }

      // Element write errors land in the catch block and return false, as does a failed
      // UpdateFilter.
      return true;
    }

    #endregion

    #region Events Methods

    /// <summary>
    /// Enables being in an "Entering" editing mode in a GridControl by natively typing the first characters of a text.
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void gridItems_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Only with a Japanese UI language does a key press put the current cell into edit mode.
      // Navigation and Return keys are left to the grid so they still move the cursor.
      if (this.gridItems.CurrentCell != null
          && Language.ResourceUtils.Language.StartsWith("ja")
          && e.KeyCode != Keys.Return
          && e.KeyCode != Keys.Left
          && e.KeyCode != Keys.Right
          && e.KeyCode != Keys.Up
          && e.KeyCode != Keys.Down
          && e.KeyCode != Keys.Next
          && e.KeyCode != Keys.Prior
          && e.KeyCode != Keys.Home
          && e.KeyCode != Keys.End
          && this.gridItems.CurrentCell.ReadOnly == false
          && this.gridItems.CurrentCell.IsBeingEdited == false)
      {
        this.gridItems.CurrentCell.EnterEdit();
      }
    }

    /// <summary>
    /// Handle deletion of rows
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">KeyEventArgs</param>
    private void gridItems_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        // Delete is ignored while the insertion row is being edited, so that it can delete text in
        // the cell rather than rows.
        if (e.KeyData == Keys.Delete
            && this.insertionRow1.IsBeingEdited == false
            && this.gridItems.SelectedRows.Count > 0)
        {
          foreach (DataRow row in this.gridItems.SelectedRows)
          {
            // The row is hidden, not removed, so SavePropertyData can still find its element and
            // delete it from the store.
            row.Visible = false;
            (row.Tag as IFilterElem).DeleteRecord = true;
          }
        }
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    /// <summary>The ending edit event is fired just before the end of the editing operation on a cell</summary>
    /// <param name="sender">Represents the object that fired the event</param>
    /// <param name="e">Provides data for the cancellable EndingEdit event</param>
    private void insertionRow1_EndingEdit(object sender, CancelEventArgs e)
    {
      try
      {
        // Empty or whitespace-only names cancel the commit, so no blank entry is added through the
        // insertion row.
        if (string.IsNullOrEmpty((string)this.insertionRow1.Cells["FILE"].Value)
            || string.IsNullOrEmpty(this.insertionRow1.Cells["FILE"].Value.ToString().Trim()))
        {
          e.Cancel = true;
        }
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    /// <summary>The inserted row is filled with the ID of the new item</summary>
    /// <param name="sender">Represents the object that fired the event</param>
    /// <param name="e">Provides data for the RowInserted event</param>
    private void insertionRow1_RowInserted(object sender, RowInsertedEventArgs e)
    {
      // The id is -1 and NewRecord is set, so the row is added on save. The wildcard flag is
      // worked out from the typed text.
      TableFilterElem.FilterElem elem = new TableFilterElem.FilterElem(
        -1, 
        (IFilter)this.ItemDataList.Object, 
        FilterElemScopeEnum.FESERVER, 
        new FilterExpression((string)e.DataRow.Cells["FILE"].Value, false, StringUtils.HasWildcard((string)e.DataRow.Cells["FILE"].Value), false), 
        false, 
        0, 
        Guid.NewGuid(), 
        this.Installation.User);

      elem.NewRecord = true;
      e.DataRow.Tag = elem;
    }

    /// <summary>
    /// Called when a data cell leaves the editing mode. Allows the action
    /// to be cancelled and restore the original value in the data cell.
    /// </summary>
    /// <param name="sender">The DataCell sending the event</param>
    /// <param name="e">Provides additional event data</param>
    private void celldataRowTemplateFile_LeavingEdit(object sender, LeavingEditEventArgs e)
    {
      // Clearing an existing cell counts as deleting the row: it is hidden and flagged the same
      // way as with the Delete key.
      if (string.IsNullOrEmpty((string)e.NewValue)
          || string.IsNullOrEmpty(e.NewValue.ToString().Trim()))
      {
        GridElement gridElem = (GridElement)((DataCell)sender).ParentRow;
        gridElem.Visible = false;

        IFilterElem elem = gridElem.Tag as IFilterElem;
        elem.DeleteRecord = true;
      }
      else
      {
        IFilterElem elem = ((GridElement)((DataCell)sender).ParentRow).Tag as IFilterElem;
        // The expression is rebuilt so that its wildcard flag follows the new text.
        elem.Expression = new FilterExpression((string)e.NewValue, false, StringUtils.HasWildcard((string)e.NewValue), false);
        elem.ChangedRecord = true;
      }
    }

    /// <summary>
    /// Event handler for the toolImport
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void toolImport_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        // An unfinished entry in the insertion row is committed first, so it is not lost or mixed
        // up with the imported rows.
        if (this.insertionRow1.IsBeingEdited)
        {
          this.insertionRow1.EndEdit();
        }

        // BeginInit and EndInit bracket the bulk row changes. If the import throws, EndInit still
        // runs.
        this.gridItems.BeginInit();
        try
        {
          ImportExport.ImportFileNamesFromFile(this.FindForm(), this.Installation, (IFilter)this.ItemDataList.Object, this.gridItems.DataRows);
        }
        finally
        {
          this.gridItems.EndInit();
        }

        //// A small hack so that the grid correctly displays the width [FORCE BY A SMALL CHANGE]
        this.gridItems.Width = this.gridItems.Width + 1;
        // Focus goes back to this page after the dialog.
        this.Focus();
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Event handler for the toolExport
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void toolExport_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        // Committing the insertion row first lets an entry still being typed be part of the
        // export.
        if (this.insertionRow1.IsBeingEdited)
        {
          this.insertionRow1.EndEdit();
        }

        ImportExport.ExportFileNamesToFile(this.FindForm(), this.gridItems.DataRows);
        this.Focus();
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Event handler for the toolpack
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void toolPack_Click(object sender, SmartItemClickEventArgs e)
    {
      try
      {
        if (this.insertionRow1.IsBeingEdited)
        {
          this.insertionRow1.EndEdit();
        }

        // Same bracketing as for import; the grid rows are changed in place.
        this.gridItems.BeginInit();
        ImportExport.PackFileNames(this.FindForm(), this.gridItems.DataRows);
        this.gridItems.EndInit();

        //// A small hack so that the grid correctly displays the width [FORCE BY A SMALL CHANGE]
        this.gridItems.Width = this.gridItems.Width + 1;
        this.Focus();
      }
      catch (Exception ex)
      {
        using (frmException frm = new frmException(ex))
        {
          frm.ShowDialog();
        }
      }
    }
    #endregion
  }
}
