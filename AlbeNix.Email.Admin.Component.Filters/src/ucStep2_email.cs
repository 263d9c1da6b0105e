/*
 * A wizard page for editing the email address entries of a filter in a grid and writing them back.
 * LoadPropertyData reads the entries in chunks from the filter element table into grid rows, and
 * each row's Tag holds its IFilterElem. Inserts, edits and deletions only set NewRecord,
 * ChangedRecord or DeleteRecord on those elements, and deleted rows are just hidden. ValidateData
 * stores a list built from the rows under the "ITEMS" key of ItemDataList.AdditionalObjects, and
 * Init and the scope combo handler rebuild the grid from that list. SavePropertyData updates the
 * filter first, then adds, updates or deletes each element according to its flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using DataRow = Xceed.Grid.DataRow;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  /// <summary>
  /// User control containing the email contents
  /// </summary>
  public class ucStep2_email : ucBaseWizard
  {
    #region Private components
    private Xceed.SmartUI.Controls.ToolBar.SmartToolBar tbMain;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolImport;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolExport;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep2;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolPack;
    private System.ComponentModel.IContainer components = null;
    private Xceed.Grid.GridControl gridItems;
    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.DataRow dataRowTemplate1;
    private Xceed.Grid.Column colFile;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
    private Xceed.Grid.DataCell celldataRowTemplate1column1;
    private Xceed.Grid.InsertionRow insertionRow1;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
    private Xceed.SmartUI.Controls.ToolBar.CheckTool toolGroupByDomain;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolImportAD;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
    private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
    private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
    private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
    private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer3;
    private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor3;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private System.Windows.Forms.PictureBox picCaption;
    private System.Windows.Forms.PictureBox picProperties;
    private System.Windows.Forms.PictureBox picPropertiesWhitelist;
    private System.Windows.Forms.PictureBox picPropertiesBlacklist;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolImportSentItems;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool sepFilter;
    private Xceed.SmartUI.Controls.ToolBar.ComboBoxTool toolComboFilter;
    private Xceed.Grid.Column colScope;
    private Xceed.Grid.DataCell celldataRowTemplate1column11;
    private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
    private Xceed.Grid.InsertionCell cellinsertionRow1column1;
    private System.Windows.Forms.ImageList imageListScope;
    private Xceed.Grid.ValueRow valueRow1;
    private Xceed.Grid.ValueCell cellvalueRow1EMAIL;
    private Xceed.Grid.ValueCell cellvalueRow1SCOPE;
    private System.Windows.Forms.ImageList imageListFilter;
    private Xceed.Grid.InsertionCell cellinsertionRow1FILE;
    /// <summary>
    /// Loaded on the first paint of the filter row selector and reused on every later paint.
    /// </summary>
    private Icon filterIcon;
    #endregion
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public ucStep2_email()
    {
      // Any exception during setup is shown in a frmException dialog rather than thrown, so the
      // control can still be created with its setup only partly done.
      try
      {
        InitializeComponent();

        FontUtils.UpdateFont(this);

        // Restores a saved size for this control; Dispose stores it again through SaveControlSize.
        LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

        ((Xceed.SmartUI.SmartItem)toolImport).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORT");
        ((Xceed.SmartUI.SmartItem)toolImportAD).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORTAD");
        ((Xceed.SmartUI.SmartItem)toolExport).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNEXPORT");
        ((Xceed.SmartUI.SmartItem)toolPack).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNPACK");
        ((Xceed.SmartUI.SmartItem)toolGroupByDomain).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTGROUPBYDOMAIN");
        ((Xceed.SmartUI.SmartItem)toolImportSentItems).ToolTipText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BTNIMPORTSENTITEMS");

        // Each combo item's image index also marks its kind: 0 shows all entries, 1 only global
        // ones, and 2 (added in Init and LoadPropertyData) one user's entries.
        // tbMain_SelectedItemChanged filters by that index.
        SmartItem tmpItem = ((Xceed.SmartUI.SmartItem)toolComboFilter);
        tmpItem.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COMBOFILTER");
        tmpItem.Items.Add(ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COMBOFILTER_SHOWALL"), 0);
        tmpItem.Items.Add(ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COMBOFILTER_SHOWGLOBAL"), 1);

        colFile.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLFILENAME");
        colScope.Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE");

        // The placeholder shown in the empty filter cell. It is drawn in ControlLight until the
        // cell is being edited, as set by the EnteringEdit and EditLeft handlers.
        cellvalueRow1EMAIL.NullText = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_FILTER_TEXT");
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }
    #endregion
    #region Overriden methods from the base class
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        // Only an explicit Dispose saves the size and releases the component container; with
        // disposing false only the base class runs.
        if (disposing)
        {
          LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

          if (components != null)
            components.Dispose();
        }

        base.Dispose(disposing);
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }
    /// <summary>
    /// Initializes the class
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // This page reports itself as step 2 of 3.
      StepIndex         = 2;
      StepCount         = 3;

      Title             = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_TITLE");

      // The filter's predefined type picks the description text and the properties image. A
      // blacklist also hides the toolImportAD button, and any other type gets the generic text.
      switch(((IFilter)ItemDataList.Object).PredefinedType)
      {
        case PredefinedFilterTypeEnum.whitelist:
          TitleDesc   = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_WHITELIST_TITLEDESC");
          PropertiesImage = picPropertiesWhitelist.Image;
          break;
        case PredefinedFilterTypeEnum.blacklist:
          TitleDesc   = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_BLACKLIST_TITLEDESC");
          PropertiesImage = picPropertiesBlacklist.Image;
          ((Xceed.SmartUI.SmartItem)toolImportAD).Visible = false;
          break;
        default:
          TitleDesc   = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_TITLEDESC");
          PropertiesImage = picProperties.Image;
          break;
      }

      InformationText   = "";
      WizardImage     = picCaption.Image;

      EnableBack      = true;
      EnableNext      = true;

      // The filter row above the data stays hidden unless SYS_FILTER_SHOW_FILTERROW is set; the
      // default is false.
      valueRow1.Visible              = Installation.GetSystemParameter("SYS_FILTER_SHOW_FILTERROW", false);

      // The scope separator, combo and column appear only for whitelist or blacklist filters.
      // colScope.Visible then decides whether SCOPE cells are filled below.
      sepFilter.Visible               = (((IFilter)ItemDataList.Object).PredefinedType == PredefinedFilterTypeEnum.whitelist || ((IFilter)ItemDataList.Object).PredefinedType == PredefinedFilterTypeEnum.blacklist);
      toolComboFilter.Visible      = sepFilter.Visible;

      colScope.Visible              = sepFilter.Visible;
      toolImportSentItems.Visible   = ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.AlbeNixSent);

      // Gathers distinct user names of user-scoped entries. For example, entries for users A, A
      // and B give the combo two extra items, A and B, each with image index 2.
      List<string>   allowedUsers = new List<string>();

      // Rebuilds the grid from the list that ValidateData stored under "ITEMS", casting each entry
      // to IFilterElem. Without that key the grid stays empty.
      if(ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
      {
        foreach(IFilterElem elem in (ItemDataList.AdditionalObjects["ITEMS"] as List<object>))
        {
          DataRow   row = gridItems.DataRows.AddNew();

          row.Cells["EMAIL"].Value   = elem.Expression.Value;

          if(colScope.Visible)
          {
            switch(elem.Scope)
            {
              case FilterElemScopeEnum.global:
                row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
                break;
              case FilterElemScopeEnum.user:
                row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_USER", elem.User.Name);
                if(!allowedUsers.Contains(elem.User.Name))
                  allowedUsers.Add(elem.User.Name);
                break;
            }
          }

          // The Tag links the row to its element. The save, the Delete key and the edit handlers
          // all reach the flags through it, so every data row needs one.
          row.Tag                 = elem;

          row.EndEdit();
        }
      }

      foreach(string user in allowedUsers)
        toolComboFilter.Items.Add(user, 2);

      // Item 0 is the "show all" entry the constructor added, so the page opens with every entry
      // listed.
      toolComboFilter.SelectedItem = toolComboFilter.Items[0];
    }
    /// <summary>
    /// Validates the data
    /// </summary>
    public override bool ValidateData(bool ShowMessages)
    {
      try
      {
        // Pending edits are committed first so that their handlers have set the element flags and
        // the stored list and the emptiness check include them.
        if(insertionRow1.IsBeingEdited)
          insertionRow1.EndEdit();

        foreach(DataRow row in gridItems.DataRows)
        {
          if(row.IsBeingEdited)
            row.EndEdit();
        }

        // The previous list is removed so the key holds only the list built from the current rows.
        if(ItemDataList.AdditionalObjects.ContainsKey("ITEMS"))
          ItemDataList.AdditionalObjects.Remove("ITEMS");

        ItemDataList.AdditionalObjects.Add("ITEMS", XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, true));

        // An empty list asks for confirmation. Answering No keeps the wizard on this page by
        // returning false, while Yes, or ShowMessages false, accepts an empty filter. A caught
        // exception is shown and still yields true.
        if(XceedUtils.GetAllRowsColumn(gridItems.DataRows, null, false).Count == 0)
        {
          if(ShowMessages)
          {
            if(MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_VALIDATION_NOFILENAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
              return false;
          }
        }
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }

      return true;
    }
    /// <summary>
    /// Returns the next step to be shown in the wizard
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      // Each navigation builds a new step control, so entries reach it only through ItemDataList.
      try
      {
        return new ucStep3();
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }

      return null;
    }
    /// <summary>
    /// Returns the previous step to be shown in the wizard
    /// </summary>
    public override ucBaseWizard GetPrevStep()
    {
      try
      {
        return new ucStep1();
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }

      return null;
    }
    /// <summary>
    /// Loads the property data into the controls
    /// </summary>
    public override bool LoadPropertyData(object Item)
    {
      try
      {
        // The progress form covers the whole load and is closed by the using block even when an
        // exception is caught below.
        using(ProgressForm progress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
        {
          // The filter, its generic action and timestamps go into ItemDataList. SavePropertyData
          // later copies GENERIC_ACTION back onto the filter.
          ItemDataList.Object               = ((IFilter)Item);

          ItemDataList.AdditionalObjects["GENERIC_ACTION"]  = (Item as IFilter).GenericAction;

          ItemDataList.Created              = (Item as IFilter).Created;
          ItemDataList.LastModified         = (Item as IFilter).LastModified;

          sepFilter.Visible               = ((ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.whitelist || (ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.blacklist);
          toolComboFilter.Visible      = sepFilter.Visible;
          colScope.Visible              = sepFilter.Visible;

          using(TableFilterElem table = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // System parameters with defaults: wildcard conversion on, 50 elements per read, and a
            // question after 10000 rows. An askSize of -1 turns the question off.
            bool  automaticConversionFromSimpleToRegex = Installation.GetSystemParameter("SYS_FILTER_CHECK_WILDCARDS", true);

            int readChunkSize = Installation.GetSystemParameter("SYS_FILTER_READ_CHUNK_SIZE", 50);

            int   askSize    = Installation.GetSystemParameter("SYS_FILTER_ASK_SIZE",   10000);
            List<string>   allowedUsers = new List<string>();

            List<IFilterElem> elems      = null;

            // Loops while ReadNext reports another chunk in elems, appending each chunk's elements
            // as new rows.
            while(table.ReadNext((Item as IFilter), readChunkSize, out elems))
            {
              foreach(IFilterElem elem in elems)
              {
                DataRow   row = gridItems.DataRows.AddNew();

                row.Cells["EMAIL"].Value   = elem.Expression.Value;

                if(colScope.Visible)
                {
                  switch(elem.Scope)
                  {
                    case FilterElemScopeEnum.global:
                      row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
                      break;
                    case FilterElemScopeEnum.user:
                      row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_USER", elem.User.Name);
                      if(!allowedUsers.Contains(elem.User.Name))
                        allowedUsers.Add(elem.User.Name);
                      break;
                  }
                }

                // When conversion is on, a simple expression without a wildcard is replaced by
                // FilterExpression(value, false, false, false). It is flagged ChangedRecord so the
                // next save writes the new form back even if the user edits nothing.
                if(automaticConversionFromSimpleToRegex && elem.Expression.Type == FilterExpressionTypeEnum.SimpleExpression && !StringUtils.HasWildcard(elem.Expression.Value, true))
                {
                  elem.Expression = new FilterExpression(elem.Expression.Value, false, false, false);
                  elem.ChangedRecord = true;
                }

                row.Tag                 = elem;

                row.EndEdit();
              }

              progress.UpdateDetailMessage(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ENUMERATING_ENTRIES", gridItems.DataRows.Count));

              // With the defaults, 50-row chunks bring the count to 10000 after 200 reads, and
              // 10000 < 10000 is false. After read 201 the count is 10050, so the question
              // appears. Yes sets askSize to -1 so it is never asked again. No leaves the loop
              // with the 10050 rows already loaded.
              if(askSize != -1)
              {
                if(askSize < gridItems.DataRows.Count)
                {
                  // The progress form is hidden and pending messages are processed before the
                  // question, and it is shown again after a Yes.
                  progress.Hide();

                  Application.DoEvents();

                  if(MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_LOAD_LARGE_FILTER", askSize), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==  DialogResult.No)
                    break;

                  askSize = -1;

                  progress.Show();
                  Application.DoEvents();
                }
              }
            }

            // Adds one image-index-2 combo item per distinct user, as Init does.
            foreach(string user in allowedUsers)
              toolComboFilter.Items.Add(user, 2);

            toolComboFilter.SelectedItem = toolComboFilter.Items[0];
          }
        }
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }

      // Returns true even when an exception was caught and shown.
      return true;
    }
    /// <summary>
    /// Saves the property data into the data record
    /// </summary>
    public override bool SavePropertyData()
    {
      try
      {
        using(ProgressForm progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
        {
          using(TableFilter table = new TableFilter(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            (ItemDataList.Object as IFilter).GenericAction = (ItemDataList.AdditionalObjects["GENERIC_ACTION"] as IGenericAction);

            // The filter record is written first. If that fails, no element is touched and false
            // is returned.
            if(!table.UpdateFilter(Installation.User, (ItemDataList.Object as IFilter)))
            {
              progress.Hide();
              MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write filter entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              return false;
            }

            // When SYS_FILTER_UPDATEALL is set (default false), elements with no flag are
            // rewritten too.
            bool  updateAll = Installation.GetSystemParameter("SYS_FILTER_UPDATEALL", false);

            using(TableFilterElem filterTable = new TableFilterElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
              // The progress counts every grid row, hidden ones included, and steps once per row.
              progress.ShowStatus(gridItems.DataRows.Count);

              foreach(DataRow row in gridItems.DataRows)
              {
                IFilterElem filterElem = ((IFilterElem)row.Tag);

                // Deletion is checked before the other flags, so an entry inserted and then
                // deleted in the same session goes to DeleteFilterElem rather than AddFilterElem.
                // AddFilterElem receives a newly generated Guid.
                if(filterElem.DeleteRecord)
                  filterTable.DeleteFilterElem(filterElem);
                else
                {
                  if(filterElem.NewRecord)
                    filterTable.AddFilterElem(Installation.User, (ItemDataList.Object as IFilter), filterElem.Scope, filterElem.Expression, filterElem.CountMultiple, filterElem.Score, filterElem.User, Guid.NewGuid());
                  else if(filterElem.ChangedRecord)
                    filterTable.UpdateFilterElem(Installation.User, filterElem);
                  else if(updateAll)
                    filterTable.UpdateFilterElem(Installation.User, filterElem);
                }

                progress.StepStatus();
              }
            }
          }
        }
      }
      catch (Exception Ex)
      {
        // Unlike the other overrides, a caught exception here makes the save return false.
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
        return false;
      }

      return true;
    }
    #endregion
    #region Public methods
    #endregion
    #region Private methods and properties
    /// <summary>
    /// Clicked the import button
    /// </summary>
    private void toolImport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        // Commits a half-typed entry in the insertion row before the import adds rows.
        if(insertionRow1.IsBeingEdited)
          insertionRow1.EndEdit();

        // BeginInit and EndInit batch the imported rows, and finally makes sure EndInit runs even
        // if the import throws.
        gridItems.BeginInit();
        try
        {
          ImportExport.ImportEmailsFromFile(FindForm(), Installation, ItemDataList.Object as IFilter, gridItems.DataRows);
        }
        finally
        {
          gridItems.EndInit();
        }
        // The grid width is increased by one pixel after the batch update.
        gridItems.Width++;

        Focus();

      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }
    /// <summary>
    /// Clicked the export button
    /// </summary>
    private void toolExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        if(insertionRow1.IsBeingEdited)
          insertionRow1.EndEdit();

        // The export reads gridItems.DataRows as they are after the pending insertion is
        // committed.
        ImportExport.ExportEmailsToFile(FindForm(), gridItems.DataRows);
        Focus();
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }
    /// <summary>
    /// Clicked the pack button
    /// </summary>
    private void toolPack_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        if(insertionRow1.IsBeingEdited)
          insertionRow1.EndEdit();

        // Packing works on the grid rows inside BeginInit and EndInit, like the import.
        gridItems.BeginInit();
        ImportExport.PackEmails(FindForm(), gridItems.DataRows);
        gridItems.EndInit();
        gridItems.Width++;

        Focus();
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }

    private void toolGroupByDomain_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      try
      {
        // Checking assigns the address comparer to the EMAIL column and, if that column is
        // unsorted, sorts it ascending so the comparer takes effect. Unchecking restores the
        // default comparer but keeps the current sort direction.
        if(toolGroupByDomain.Checked)
        {
          colFile.DataComparer = new XceedEMailAddressComparer();

          if(colFile.SortDirection == Xceed.Grid.SortDirection.None)
            colFile.SortDirection = Xceed.Grid.SortDirection.Ascending;
        }
        else
          colFile.DataComparer = null;
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }

    private void toolImportAD_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      // Imports contact addresses into the grid rows for the current filter. Init hides this
      // button for blacklists.
      ImportExport.ImportContactEmailsFromAD(FindForm(), Installation, ItemDataList.Object as IFilter, gridItems.DataRows);
    }

    private void toolImportSentItems_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
      // The last argument is true only for whitelist filters. Init shows this button only when the
      // AlbeNixSent component is installed.
      SisaImport.ImportEmailsFromMailbox(FindForm(), Installation, Folder, ItemDataList.Object as IFilter, gridItems.DataRows, (ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.whitelist);
    }

    private void gridItems_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
      if(gridItems.CurrentCell != null)
      {
        // With a language starting with "ja", any key other than Return, the arrows, PageDown
        // (Next), PageUp (Prior), Home and End puts a writable current cell into edit mode before
        // the grid handles the key.
        if(ResourceUtils.Language.StartsWith("ja"))
        {
          if(e.KeyCode != Keys.Return && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
          {
            if(!gridItems.CurrentCell.ReadOnly && !gridItems.CurrentCell.IsBeingEdited)
              gridItems.CurrentCell.EnterEdit();
          }
        }
      }
    }

    private void gridItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // Delete outside the insertion row hides the selected rows and flags their elements for
        // deletion. The rows stay in DataRows so SavePropertyData can delete them, and FilterRow
        // keeps them hidden.
        if(e.KeyData == Keys.Delete)
        {
          if(!insertionRow1.IsBeingEdited)
          {
            if(gridItems.SelectedRows.Count > 0)
            {
              foreach(DataRow row in gridItems.SelectedRows)
              {
                row.Visible = false;
                ((row.Tag as IFilterElem).DeleteRecord) = true;
              }
            }
          }
        }
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }

    private void insertionRow1_EditBegun(object sender, System.EventArgs e)
    {
      // Each time an edit starts in the insertion row, its scope cell is pre-filled with the
      // global label.
      insertionRow1.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
    }

    private void insertionRow1_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        // A null or whitespace-only address cancels the commit, so blank entries never become
        // rows.
        if(insertionRow1.Cells["EMAIL"].Value == null || insertionRow1.Cells["EMAIL"].Value.ToString().Trim() == "")
          e.Cancel = true;
      }
      catch (Exception Ex)
      {
        frmException exceptForm = new frmException(Ex);
        exceptForm.ShowDialog();
      }
    }

    private void insertionRow1_RowInserted(object sender, Xceed.Grid.RowInsertedEventArgs e)
    {
      // Scope: for whitelist or blacklist filters, administrators get global entries and other
      // users get user entries; every other filter type gets global. The third expression argument
      // comes from HasWildcard, and the id -1 together with NewRecord makes SavePropertyData add
      // the element.
      IFilterElem   elem = new TableFilterElem.FilterElem(-1, ItemDataList.Object as IFilter, (ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.whitelist || (ItemDataList.Object as IFilter).PredefinedType == PredefinedFilterTypeEnum.blacklist ? Installation.User.IsAdministrator ? FilterElemScopeEnum.global : FilterElemScopeEnum.user : FilterElemScopeEnum.global, 
        new FilterExpression(e.DataRow.Cells["EMAIL"].Value as String, false, StringUtils.HasWildcard(e.DataRow.Cells["EMAIL"].Value as String, true), false), false, 0, Guid.NewGuid(), Installation.User);

      elem.NewRecord = true;
      e.DataRow.Tag = elem;
    }

    private void celldataRowTemplateEmail_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
      // Clearing an existing address hides the row and flags it for deletion instead of keeping an
      // empty entry. Otherwise the expression is rebuilt, with its wildcard flag, and flagged as
      // changed.
      if(e.NewValue == null || e.NewValue.ToString().Trim() == "")
      {
        ((sender as Xceed.Grid.DataCell).ParentRow).Visible = false;
        (((sender as Xceed.Grid.DataCell).ParentRow).Tag as IFilterElem).DeleteRecord = true;
        return;
      }

      ((((sender as Xceed.Grid.DataCell).ParentRow).Tag as IFilterElem).Expression) = new FilterExpression(e.NewValue as String, false, StringUtils.HasWildcard(e.NewValue as String, true), false);
      (((sender as Xceed.Grid.DataCell).ParentRow).Tag as IFilterElem).ChangedRecord = true;
    }

    /// <summary>
    /// Wired to SelectedItemChanged on both tbMain and toolComboFilter, and skipped while Loading
    /// is set. ValidateData(false) first stores the current rows and their flags under "ITEMS",
    /// then the grid is rebuilt from that list.
    /// </summary>
    private void tbMain_SelectedItemChanged(object sender, System.EventArgs e)
    {
      if(Loading)
        return;

      using(new SleepCursor(FindForm()))
      {
        ValidateData(false);

        gridItems.DataRows.Clear();

        gridItems.BeginInit();

        foreach(IFilterElem elem in (ItemDataList.AdditionalObjects["ITEMS"] as List<object>))
        {
          // Image index 1 keeps only global entries. Index 2 keeps user entries whose user name
          // equals the item text, and index 0 keeps everything.
          if(toolComboFilter.SelectedItem.ImageIndex == 1 && elem.Scope != FilterElemScopeEnum.global)
            continue;

          if(toolComboFilter.SelectedItem.ImageIndex == 2 && (elem.Scope != FilterElemScopeEnum.user || !elem.User.Name.Equals(toolComboFilter.SelectedItem.Text)))
            continue;

          DataRow   row = gridItems.DataRows.AddNew();

          row.Cells["EMAIL"].Value   = elem.Expression.Value;

          if(colScope.Visible)
          {
            switch(elem.Scope)
            {
              case FilterElemScopeEnum.global:
                row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
                break;
              case FilterElemScopeEnum.user:
                row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_USER", elem.User.Name);
                break;
            }
          }

          row.Tag                 = elem;

          // Entries already flagged for deletion come back as hidden rows, so a later save still
          // deletes them.
          row.Visible             = !elem.DeleteRecord;

          row.EndEdit();
        }

        gridItems.EndInit();
      }
    }
    #endregion
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_email));
      this.tbMain = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
      this.toolImport = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolImportAD = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolImportSentItems = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolExport = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.toolSep2 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolPack = new Xceed.SmartUI.Controls.ToolBar.Tool();
      this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolGroupByDomain = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
      this.sepFilter = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
      this.toolComboFilter = new Xceed.SmartUI.Controls.ToolBar.ComboBoxTool("Filter:");
      this.imageListScope = new System.Windows.Forms.ImageList(this.components);
      this.gridItems = new Xceed.Grid.GridControl();
      this.colFile = new Xceed.Grid.Column();
      this.colScope = new Xceed.Grid.Column();
      this.dataRowTemplate1 = new Xceed.Grid.DataRow();
      this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
      this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
      this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
      this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
      this.valueRow1 = new Xceed.Grid.ValueRow();
      this.cellvalueRow1EMAIL = new Xceed.Grid.ValueCell();
      this.cellvalueRow1SCOPE = new Xceed.Grid.ValueCell();
      this.insertionRow1 = new Xceed.Grid.InsertionRow();
      this.cellinsertionRow1FILE = new Xceed.Grid.InsertionCell();
      this.cellinsertionRow1column1 = new Xceed.Grid.InsertionCell();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.picPropertiesBlacklist = new System.Windows.Forms.PictureBox();
      this.picPropertiesWhitelist = new System.Windows.Forms.PictureBox();
      this.picProperties = new System.Windows.Forms.PictureBox();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
      this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
      this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
      this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
      this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
      this.checkBoxViewer3 = new Xceed.Grid.Viewers.CheckBoxViewer();
      this.checkBoxEditor3 = new Xceed.Grid.Editors.CheckBoxEditor();
      this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
      this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
      this.imageListFilter = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).BeginInit();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
      this.SuspendLayout();
      // 
      // tbMain
      // 
      this.tbMain.BackColor = System.Drawing.SystemColors.Window;
      this.tbMain.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolImport,
            this.toolImportAD,
            this.toolImportSentItems,
            this.toolExport,
            this.toolSep2,
            this.toolPack,
            this.separatorTool1,
            this.toolGroupByDomain,
            this.sepFilter,
            this.toolComboFilter});
      this.tbMain.Location = new System.Drawing.Point(0, 0);
      this.tbMain.Name = "tbMain";
      this.tbMain.Size = new System.Drawing.Size(568, 26);
      this.tbMain.TabIndex = 11;
      this.tbMain.SelectedItemChanged += new System.EventHandler(this.tbMain_SelectedItemChanged);
      // 
      // toolImport
      // 
      this.toolImport.Image = ((System.Drawing.Image)(resources.GetObject("toolImport.Image")));
      this.toolImport.Name = "toolImport";
      this.toolImport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImport_Click);
      // 
      // toolImportAD
      // 
      this.toolImportAD.Image = ((System.Drawing.Image)(resources.GetObject("toolImportAD.Image")));
      this.toolImportAD.Name = "toolImportAD";
      this.toolImportAD.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImportAD_Click);
      // 
      // toolImportSentItems
      // 
      this.toolImportSentItems.Image = QuariTo.AlbeNix.Email.Admin.Component.Properties.Resources.Email_Inbox_Add;
      this.toolImportSentItems.Name = "toolImportSentItems";
      this.toolImportSentItems.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolImportSentItems_Click);
      // 
      // toolExport
      // 
      this.toolExport.Image = ((System.Drawing.Image)(resources.GetObject("toolExport.Image")));
      this.toolExport.Name = "toolExport";
      this.toolExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolExport_Click);
      // 
      // toolSep2
      // 
      this.toolSep2.Name = "toolSep2";
      // 
      // toolPack
      // 
      this.toolPack.Image = ((System.Drawing.Image)(resources.GetObject("toolPack.Image")));
      this.toolPack.Name = "toolPack";
      this.toolPack.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPack_Click);
      // 
      // separatorTool1
      // 
      this.separatorTool1.Name = "separatorTool1";
      // 
      // toolGroupByDomain
      // 
      this.toolGroupByDomain.Image = ((System.Drawing.Image)(resources.GetObject("toolGroupByDomain.Image")));
      this.toolGroupByDomain.Name = "toolGroupByDomain";
      this.toolGroupByDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolGroupByDomain_Click);
      // 
      // sepFilter
      // 
      this.sepFilter.Name = "sepFilter";
      // 
      // toolComboFilter
      // 
      this.toolComboFilter.ItemsImageList = this.imageListScope;
      this.toolComboFilter.Name = "toolComboFilter";
      this.toolComboFilter.Text = "Filter:";
      this.toolComboFilter.SelectedItemChanged += new System.EventHandler(this.tbMain_SelectedItemChanged);
      // 
      // imageListScope
      // 
      this.imageListScope.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScope.ImageStream")));
      this.imageListScope.TransparentColor = System.Drawing.Color.Magenta;
      this.imageListScope.Images.SetKeyName(0, "Group Diversity 5.bmp");
      this.imageListScope.Images.SetKeyName(1, "Group Business 1.bmp");
      this.imageListScope.Images.SetKeyName(2, "User Business Male 1.bmp");
      // 
      // gridItems
      // 
      this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gridItems.Columns.Add(this.colFile);
      this.gridItems.Columns.Add(this.colScope);
      this.gridItems.DataRowTemplate = this.dataRowTemplate1;
      this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridItems.FixedColumnSplitter.Visible = false;
      this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
      this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
      this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
      this.gridItems.HeaderRows.Add(this.valueRow1);
      this.gridItems.HeaderRows.Add(this.insertionRow1);
      this.gridItems.Location = new System.Drawing.Point(0, 0);
      this.gridItems.Name = "gridItems";
      this.gridItems.ShowFocusRectangle = false;
      this.gridItems.SingleClickEdit = true;
      this.gridItems.Size = new System.Drawing.Size(566, 364);
      this.gridItems.TabIndex = 13;
      this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
      this.gridItems.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridItems_PreviewKeyDown);
      this.gridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyDown);
      this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
      // 
      // colFile
      // 
      this.colFile.SortDirection = Xceed.Grid.SortDirection.None;
      this.colFile.VisibleIndex = 0;
      this.colFile.Width = 300;
      this.colFile.Initialize("EMAIL", typeof(string));
      // 
      // colScope
      // 
      this.colScope.ReadOnly = true;
      this.colScope.VisibleIndex = 1;
      this.colScope.Width = 150;
      this.colScope.Initialize("SCOPE", typeof(string));
      // 
      // dataRowTemplate1
      // 
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
      this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
      this.dataRowTemplate1.Height = 17;
      this.celldataRowTemplate1column1.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(celldataRowTemplateEmail_LeavingEdit);
      this.celldataRowTemplate1column1.Initialize("EMAIL");
      this.celldataRowTemplate1column11.Initialize("SCOPE");
      // 
      // columnManagerRow1
      // 
      this.columnManagerRow1.AllowColumnReorder = false;
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
      this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
      this.columnManagerRow1.Height = 16;
      this.cellcolumnManagerRow1column1.Initialize("EMAIL");
      this.cellcolumnManagerRow1column11.Initialize("SCOPE");
      // 
      // valueRow1
      // 
      this.valueRow1.Cells.Add(this.cellvalueRow1EMAIL);
      this.valueRow1.Cells.Add(this.cellvalueRow1SCOPE);
      // 
      // valueRow1.RowSelector
      // 
      this.valueRow1.RowSelector.CurrentImageIndex = -1;
      this.valueRow1.RowSelector.DefaultImageIndex = -1;
      this.valueRow1.RowSelector.EditImageIndex = -1;
      this.valueRow1.RowSelector.ErrorImageIndex = -1;
      this.valueRow1.RowSelector.Paint += new Xceed.Grid.GridPaintEventHandler(this.valueRow1_RowSelector_Paint);
      this.cellvalueRow1EMAIL.ForeColor = System.Drawing.SystemColors.ControlLight;
      this.cellvalueRow1EMAIL.NullText = "Enter text here to filter rows...";
      this.cellvalueRow1EMAIL.EnteringEdit += new Xceed.Grid.EnteringEditEventHandler(cellvalueRow1EMAIL_EnteringEdit);
      this.cellvalueRow1EMAIL.EditLeft += new Xceed.Grid.EditLeftEventHandler(cellvalueRow1EMAIL_EditLeft);
      this.cellvalueRow1EMAIL.ValueChanged += new System.EventHandler(this.cellvalueRow1EMAIL_ValueChanged);
      this.cellvalueRow1EMAIL.Initialize("EMAIL");
      this.cellvalueRow1SCOPE.Initialize("SCOPE");
      // 
      // insertionRow1
      // 
      this.insertionRow1.BackColor = System.Drawing.Color.White;
      this.insertionRow1.Cells.Add(this.cellinsertionRow1FILE);
      this.insertionRow1.Cells.Add(this.cellinsertionRow1column1);
      this.insertionRow1.Height = 17;
      this.insertionRow1.EndingEdit += new System.ComponentModel.CancelEventHandler(this.insertionRow1_EndingEdit);
      this.insertionRow1.EditBegun += new System.EventHandler(this.insertionRow1_EditBegun);
      this.insertionRow1.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.insertionRow1_RowInserted);
      this.cellinsertionRow1FILE.Initialize("EMAIL");
      this.cellinsertionRow1column1.Initialize("SCOPE");
      // 
      // winPanel1
      // 
      this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinSolid;
      this.winPanel1.Controls.Add(this.picPropertiesBlacklist);
      this.winPanel1.Controls.Add(this.picPropertiesWhitelist);
      this.winPanel1.Controls.Add(this.picProperties);
      this.winPanel1.Controls.Add(this.picCaption);
      this.winPanel1.Controls.Add(this.gridItems);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.winPanel1.Location = new System.Drawing.Point(0, 26);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(568, 366);
      this.winPanel1.TabIndex = 14;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
      // 
      // picPropertiesBlacklist
      // 
      this.picPropertiesBlacklist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesBlacklist.Image")));
      this.picPropertiesBlacklist.Location = new System.Drawing.Point(368, 160);
      this.picPropertiesBlacklist.Name = "picPropertiesBlacklist";
      this.picPropertiesBlacklist.Size = new System.Drawing.Size(28, 32);
      this.picPropertiesBlacklist.TabIndex = 17;
      this.picPropertiesBlacklist.TabStop = false;
      this.picPropertiesBlacklist.Visible = false;
      // 
      // picPropertiesWhitelist
      // 
      this.picPropertiesWhitelist.Image = ((System.Drawing.Image)(resources.GetObject("picPropertiesWhitelist.Image")));
      this.picPropertiesWhitelist.Location = new System.Drawing.Point(340, 164);
      this.picPropertiesWhitelist.Name = "picPropertiesWhitelist";
      this.picPropertiesWhitelist.Size = new System.Drawing.Size(28, 32);
      this.picPropertiesWhitelist.TabIndex = 16;
      this.picPropertiesWhitelist.TabStop = false;
      this.picPropertiesWhitelist.Visible = false;
      // 
      // picProperties
      // 
      this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
      this.picProperties.Location = new System.Drawing.Point(308, 160);
      this.picProperties.Name = "picProperties";
      this.picProperties.Size = new System.Drawing.Size(28, 32);
      this.picProperties.TabIndex = 15;
      this.picProperties.TabStop = false;
      this.picProperties.Visible = false;
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(269, 166);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 14;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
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
      // checkBoxEditor1.TemplateControl
      // 
      this.checkBoxEditor1.TemplateControl.Checked = false;
      this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.checkBoxEditor1.TemplateControl.Name = "";
      this.checkBoxEditor1.TemplateControl.TabIndex = 0;
      // 
      // checkBoxEditor2.TemplateControl
      // 
      this.checkBoxEditor2.TemplateControl.Checked = false;
      this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.checkBoxEditor2.TemplateControl.Name = "";
      this.checkBoxEditor2.TemplateControl.TabIndex = 0;
      // 
      // checkBoxEditor3.TemplateControl
      // 
      this.checkBoxEditor3.TemplateControl.Checked = false;
      this.checkBoxEditor3.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.checkBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
      this.checkBoxEditor3.TemplateControl.Name = "";
      this.checkBoxEditor3.TemplateControl.TabIndex = 0;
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
      // imageListFilter
      // 
      this.imageListFilter.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFilter.ImageStream")));
      this.imageListFilter.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListFilter.Images.SetKeyName(0, "filter_black.GIF");
      // 
      // ucStep2_email
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.winPanel1);
      this.Controls.Add(this.tbMain);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep2_email";
      this.Size = new System.Drawing.Size(568, 392);
      ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.insertionRow1)).EndInit();
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picPropertiesBlacklist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picPropertiesWhitelist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Character code 1 is Ctrl+A, which selects every visible data row.
      if(e.KeyChar == 1)
      {
        // Only visible rows that are not yet selected are added, so rows hidden by deletion or by
        // the filter text stay out of the selection.
        foreach(DataRow row in gridItems.DataRows)
        {
          if(row.Visible && !gridItems.SelectedRows.Contains(row))
            gridItems.SelectedRows.Add(row);
        }
      }
    }

    private void valueRow1_RowSelector_Paint(object sender, Xceed.Grid.GridPaintEventArgs e)
    {
      // The icon is read once from a manifest resource stream and cached in filterIcon.
      if(filterIcon == null)
        filterIcon = new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Email.Admin.Component.Resources." + "filter_black.ico"));

      // The icon is drawn in this control's client rectangle, shifted down by one pixel.
      Rectangle rect = ClientRectangle;
      rect.Offset(0, 1);
      e.Graphics.DrawIcon(filterIcon, rect);
    }

    private void cellvalueRow1EMAIL_EnteringEdit(object sender, Xceed.Grid.EnteringEditEventArgs e)
    {
      // Normal text colour while typing, so the entered text is readable.
      cellvalueRow1EMAIL.ForeColor = gridItems.ForeColor;
    }

    private void cellvalueRow1EMAIL_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
    {
      // Back to the dim colour, so the placeholder looks inactive when not edited.
      cellvalueRow1EMAIL.ForeColor = Color.FromKnownColor(KnownColor.ControlLight);
    }

    private void cellvalueRow1EMAIL_ValueChanged(object sender, System.EventArgs e)
    {
      // An empty filter text clears all filtering; any other text filters against it.
      if(cellvalueRow1EMAIL.Value == null || cellvalueRow1EMAIL.Value.ToString().Length == 0)
        FilterRows(true);
      else
        FilterRows(false);
    }
    /// <summary>
    /// 
    /// Filter all rows
    /// </summary>
    private void FilterRows(bool ClearAllFiltering)
    {
      // Exceptions during filtering are ignored, and finally always ends the batch and restores
      // the cursor.
      try
      {
        // Show the wait cursor while filtering since it can take awhile if there
        // are many rows in the GridControl.
        this.Cursor = Cursors.WaitCursor;

        // Use BeginInit/EndInit around filtering operations since this property is being set on many rows.
        gridItems.BeginInit();

        if (ClearAllFiltering)
        {
          // Setting the value to null makes FilterRow find no text, so only rows flagged for
          // deletion stay hidden.
          cellvalueRow1EMAIL.Value = null;
        }

        foreach (DataRow tmpRow in gridItems.DataRows)
        {
          FilterRow(tmpRow);
        }

        // Scrolls back to the top after filtering, since earlier rows may have been hidden or
        // shown.
        gridItems.Scroll(Xceed.Grid.ScrollDirection.Home);
      }
      catch
      {
      }
      finally
      {
        gridItems.EndInit();
        this.Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// 
    /// Filter a specific row
    /// </summary>
    private void FilterRow(DataRow tmpRow)
    {
      try
      {
        // Hide the row if it doesn't match the filter text or has been deleted.
        bool rowVisible = false;

        if (cellvalueRow1EMAIL.Value != null)
        {
          string emailFilter = cellvalueRow1EMAIL.Value.ToString().ToLower();
          if (emailFilter.Length > 0 && !rowVisible)
          {
            // Case-insensitive substring match. For example, the filter "Exa" becomes "exa", so an
            // address containing "example" stays shown and one without it is hidden. Rows with no
            // address are hidden while any text is set.
            if (tmpRow.Cells["EMAIL"].Value == null || !tmpRow.Cells["EMAIL"].Value.ToString().ToLower().Contains(emailFilter))
              rowVisible = true;
          }
        }

        // A row flagged for deletion stays hidden whatever the filter text.
        if (!rowVisible && tmpRow.Tag != null && (tmpRow.Tag as IFilterElem).DeleteRecord)
          rowVisible = true;

        tmpRow.Visible = !rowVisible;
      }
      catch
      {
      }
    }
  }
}
