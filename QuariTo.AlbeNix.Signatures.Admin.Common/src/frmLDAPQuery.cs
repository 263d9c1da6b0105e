/*
 * Lets the user build an LDAP filter from rows of field, condition and value, choose the directory
 * root to search, preview the matches and return the result to the caller through Path,
 * SearchFilter and Credentials. After construction, Init must run before the form is used, because
 * it fills the combos. Changing the selection in comboFind calls comboFind_SelectedIndexChanged,
 * which keeps a locked objectClass row (ORDER 0) at the head of the criteria grid and loads the
 * field list from a per-class cache. DoSearch runs on the UI thread and stops early when
 * btnStop.Tag becomes true; ReportProgress pumps messages so the Stop click can run during the
 * loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Grid.Editors;
using Xceed.SmartUI;
using Xceed.Utils.Collections;
using DataRow = Xceed.Grid.DataRow;

namespace QuariTo.AlbeNix.Signatures.Admin.Common {
  public partial class frmLDAPQuery : Form {
    /// <summary>
    /// Server to query. Null means the default domain. The Browse dialog can replace it, and
    /// _credentials along with it.
    /// </summary>
    private IComputer _computer;
    private ILdapCredentials _credentials;
    /// <summary>
    /// Cache of one-column attribute tables keyed by objectClass, where "" stands for Custom search
    /// (all schema properties). btnBrowse_Click clears it when a new root is added, so the field
    /// list is read again from the chosen server.
    /// </summary>
    private SortedDictionary<string, DataTable> _attributeList;

    /// <summary>
    /// Builds the designer controls and then replaces their captions with localized strings. The
    /// combo contents are left for Init.
    /// </summary>
    public frmLDAPQuery(IComputer computer, ILdapCredentials credentials) {
      InitializeComponent();

      this._computer = computer;
      this._credentials = credentials;
      this._attributeList = new SortedDictionary<string, DataTable>();

      this.Text = ResourceUtils.GetString("FRMLDAPQUERY_CAPTION");
      this.lblTitle.Text = ResourceUtils.GetString("FRMLDAPQUERY_TITLE");
      this.lblTitleDesc.Text = ResourceUtils.GetString("FRMLDAPQUERY_TITLEDESC");
      this.lblFind.Text = ResourceUtils.GetString("FRMLDAPQUERY_LBLFIND");
      this.lblIn.Text = ResourceUtils.GetString("FRMLDAPQUERY_LBLLOCATION");
      this.lblCriterias.Text = ResourceUtils.GetString("FRMLDAPQUERY_LBLCRITERIA");
      this.lblSearchResult.Text = ResourceUtils.GetString("FRMLDAPQUERY_LBLSEARCHPREVIEW");
      this.colField.Title = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLFIELD");
      this.colCriteria.Title = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLCONDITION");
      this.colValue.Title = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLVALUE");
      this.colName.Title = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLNAME");
      this.colType.Title = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLTYPE");
      this.colDesc.Title = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLDESCRIPTION");

      btnBrowse.Text = ResourceUtils.GetString("BTN_BROWSE_STR");
      btnClearAll.Text = ResourceUtils.GetString("BTN_CLEARALL");
      btnFind.Text = ResourceUtils.GetString("BTN_PREVIEW");
      btnOK.Text = ResourceUtils.GetString("BTN_OK");
      btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
      btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
    }

    /// <summary>
    /// The order of the five conditions matters: comboCriteriasCondition_Validating treats any
    /// index above 2 (present, not present) as a condition that needs no value.
    /// </summary>
    public void Init() {
      comboCriteriasCondition.Items.Add(new ComboBoxItem(new object[] { ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS"), (short)0 }));
      comboCriteriasCondition.Items.Add(new ComboBoxItem(new object[] { ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH"), (short)1 }));
      comboCriteriasCondition.Items.Add(new ComboBoxItem(new object[] { ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH"), (short)2 }));
      comboCriteriasCondition.Items.Add(new ComboBoxItem(new object[] { ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT"), (short)3 }));
      comboCriteriasCondition.Items.Add(new ComboBoxItem(new object[] { ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT"), (short)4 }));
      comboCriteriasCondition.Validating += new ValidatingEditorEventHandler(comboCriteriasCondition_Validating);

      // Column 1 of each item holds the search type as a short. comboFind_SelectedIndexChanged and
      // DoSearch cast it back to LDAPSearchTypeEnum.
      comboFind.Items.Add("Users", (short)LDAPSearchTypeEnum.Users);
      comboFind.Items.Add("Groups", (short)LDAPSearchTypeEnum.Groups);
      comboFind.Items.Add("Organizational units", (short)LDAPSearchTypeEnum.OrganizationalUnits);
      comboFind.Items.Add("Custom search", (short)LDAPSearchTypeEnum.Custom);
      comboFind.SelectedIndex = 0;

      if (this._computer != null) {
        // Item columns are image, display text and LDAP path. Path reads column 2.
        comboLocation.Items.Add(imageListLocation.Images[0], ResourceUtils.GetString("FRMLDAPQUERY_COMBOLOCATION_SERVER_ENTIRE", this._computer.Name), ActiveDirectoryAccess.GetNamingContext(this._computer, this._credentials));
      } else {
        comboLocation.Items.Add(imageListLocation.Images[0], ResourceUtils.GetString("FRMLDAPQUERY_COMBOLOCATION_ENTIRE"), ActiveDirectoryAccess.GetNamingContext());
      }
      comboLocation.SelectedIndex = 0;

      // Runs the sizing handlers once so the dropdown and column widths match the starting layout
      // before any resize event arrives.
      combo_SizeChanged(comboFind, new EventArgs());
      combo_SizeChanged(comboLocation, new EventArgs());
      combo_SizeChanged(colField, new EventArgs());
      combo_SizeChanged(colCriteria, new EventArgs());
      grid_Resize(gridCriterias, new EventArgs());
      grid_Resize(gridResults, new EventArgs());
    }

    /// <summary>
    /// When the chosen condition is "present" or "not present", the VALUE cell of the same row is
    /// locked, made non-current and cleared. DoValidation skips read-only VALUE cells, so these
    /// rows pass without a value.
    /// </summary>
    private void comboCriteriasCondition_Validating(object sender, ValidatingEditorEventArgs e) {
      if ((e.Control as WinComboBox).SelectedIndex > 2) {
        e.Cell.ParentRow.Cells["VALUE"].ReadOnly = true;
        e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent = false;
        e.Cell.ParentRow.Cells["VALUE"].Value = null;
      } else {
        e.Cell.ParentRow.Cells["VALUE"].ReadOnly = false;
        e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent = true;
      }
    }

    /// <summary>
    /// Splits the grid width minus 50 pixels evenly among the visible columns, but assigns that
    /// width to every column, including the hidden ORDER column. Example: width 534 with 3 visible
    /// columns gives 484 / 3 = 161 by integer division.
    /// </summary>
    private void grid_Resize(object sender, EventArgs e) {
      GridControl gc = (GridControl)sender;
      int width = gc.Width - 25 * 2;
      int visibleColumnCount = this.GetVisibleColumnCount(gc.Columns);
      foreach (Column col in gc.Columns) {
        col.Width = Convert.ToInt32(width / visibleColumnCount);
      }
    }

    /// <summary>
    /// Removes every row except the locked objectClass row (ORDER 0). The i-- makes up for the
    /// shift after a removal, so the following row is not skipped.
    /// </summary>
    private void btnClearAll_Click(object sender, EventArgs e) {
      for (int i = 0; i < this.gridCriterias.DataRows.Count; i++) {
        if (this.gridCriterias.DataRows[i].Cells["ORDER"].Value == null || (int)this.gridCriterias.DataRows[i].Cells["ORDER"].Value != 0) {
          this.gridCriterias.DataRows[i--].Remove();
        }
      }
    }

    /// <summary>
    /// Makes a dropdown as wide as its owner while keeping its height. A Column sizes its combo
    /// editor, a ComboBoxEditor uses its template's client width, and anything else is treated as a
    /// WinComboBox.
    /// </summary>
    private void combo_SizeChanged(object sender, EventArgs e) {
      if (sender is Column) {
        ((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl.DropDownSize = new Size((sender as Column).Width, ((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl.DropDownSize.Height);
      } else if (sender is ComboBoxEditor) {
        (sender as ComboBoxEditor).TemplateControl.DropDownSize = new Size((sender as ComboBoxEditor).TemplateControl.ClientSize.Width, (sender as ComboBoxEditor).TemplateControl.DropDownSize.Height);
      } else {
        (sender as WinComboBox).DropDownSize = new Size((sender as WinComboBox).Width, (sender as WinComboBox).DropDownSize.Height);
      }
    }

    private void comboFind_SelectedIndexChanged(object sender, EventArgs e) {
      DataRow dr;

      // comboFind.Tag holds the locked row. It is created on first use with ORDER 0, so the
      // ascending sort on ORDER puts it first and Clear all keeps it.
      if (comboFind.Tag == null) {
        dr = this.gridCriterias.DataRows.AddNew();
        dr.Cells["ORDER"].Value = 0;
        dr.EndEdit();
        dr.ReadOnly = true;
        dr.CanBeSelected = false;
        dr.AllowCellNavigation = false;
        comboFind.Tag = dr;
      }

      dr = (DataRow)comboFind.Tag;

      string objectClass = null;
      switch ((LDAPSearchTypeEnum)(short)comboFind.SelectedItem[1]) {
        case LDAPSearchTypeEnum.Users:
          objectClass = "user";
          break;
        case LDAPSearchTypeEnum.Groups:
          objectClass = "group";
          break;
        case LDAPSearchTypeEnum.OrganizationalUnits:
          objectClass = "organizationalUnit";
          break;
        // Custom search removes the locked row and clears Tag, so the next non-custom choice
        // creates a new row.
        case LDAPSearchTypeEnum.Custom:
          dr.Remove();
          dr = null;
          comboFind.Tag = null;
          break;
      }

      // SortedDictionary rejects null keys, so Custom maps to "". GetAttributes still receives
      // null and then loads every schema property.
      string attributeKey = objectClass ?? string.Empty;
      if (!this._attributeList.ContainsKey(attributeKey)) {
        this._attributeList.Add(attributeKey, this.GetAttributes(objectClass));
      }
      comboCriteriasField.SetDataBinding(_attributeList[attributeKey], null);

      if (dr != null) {
        dr.Cells["FIELD"].Value = "objectClass";
        // Stores the localized "equals" text, which SearchFilter compares against to build
        // "(objectClass=user)" and similar.
        dr.Cells["CRITERIA"].Value = comboCriteriasCondition.Items[0].Values[0];
        dr.Cells["VALUE"].Value = objectClass;
        dr.ForeColor = Color.Gray;
      }
    }

    private int GetVisibleColumnCount(ColumnList cl) {
      int visibleColumnCount = 0;
      foreach (Column col in cl) {
        if (col.Visible) {
          visibleColumnCount++;
        }
      }
      return visibleColumnCount;
    }

    /// <summary>
    /// Returns the largest ORDER value plus one. Rows with no ORDER are ignored. Example: ORDER
    /// values 0, 1 and 3 give 4; only the locked row gives 1.
    /// </summary>
    private int GetHighestOrderId(DataRowList drl) {
      int orderId = 0;
      foreach (DataRow dr in drl) {
        if ((int?)dr.Cells["ORDER"].Value > orderId && (int?)dr.Cells["ORDER"].Value != null) {
          orderId = (int)dr.Cells["ORDER"].Value;
        }
      }
      return ++orderId;
    }

    /// <summary>
    /// Defaults a new row's condition to "equals" and unlocks VALUE, because that default needs a
    /// value.
    /// </summary>
    private void gridCriterias_insertionRow_EditBegun(object sender, EventArgs e) {
      if (this.gridCriterias_insertionRow.Cells["CRITERIA"].Value == null) {
        this.gridCriterias_insertionRow.Cells["CRITERIA"].Value = this.comboCriteriasCondition.Items[0].Values[0];
      }
      this.gridCriterias_insertionRow.Cells["VALUE"].ReadOnly = false;
      this.gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent = true;
    }

    private void gridCriterias_insertionRow_EndingEdit(object sender, CancelEventArgs e) {
      // Cancelling keeps a row with no field from being committed from the insertion row.
      if (string.IsNullOrEmpty((string)gridCriterias_insertionRow.Cells["FIELD"].Value)) { e.Cancel = true; return; }
    }

    /// <summary>
    /// Gives the new row the next ORDER so it sorts last. It also copies the VALUE lock that the
    /// Validating handler set on the insertion row's cells.
    /// </summary>
    private void gridCriterias_insertionRow_RowInserted(object sender, RowInsertedEventArgs e) {
      e.DataRow.Cells["ORDER"].Value = this.GetHighestOrderId(this.gridCriterias.DataRows);
      e.DataRow.Cells["VALUE"].ReadOnly = this.gridCriterias_insertionRow.Cells["VALUE"].ReadOnly;
      e.DataRow.Cells["VALUE"].CanBeCurrent = this.gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent;
    }

    /// <summary>
    /// Any key other than Return or a navigation key opens the editor of an editable current cell,
    /// so typing goes straight into the editor.
    /// </summary>
    private void gridCriterias_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
      if (this.gridCriterias.CurrentCell != null && e.KeyCode != Keys.Return && e.KeyCode != Keys.Left &&
        e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down &&
        e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home &&
        e.KeyCode != Keys.End && !this.gridCriterias.CurrentCell.ReadOnly && !this.gridCriterias.CurrentCell.IsBeingEdited) {
        this.gridCriterias.CurrentCell.EnterEdit();
      }
    }

    private void gridCriterias_KeyDown(object sender, KeyEventArgs e) {
      // The locked row cannot be selected (CanBeSelected is false), so Delete cannot remove it.
      if (e.KeyData == Keys.Delete && !gridCriterias_insertionRow.IsBeingEdited && gridCriterias.SelectedRows.Count > 0) {
        gridCriterias.DataRows.Remove(gridCriterias.SelectedRows[0] as DataRow);
      }
    }

    /// <summary>
    /// Clicking the read-only text area of a combo toggles its dropdown, so the whole box acts as a
    /// drop button.
    /// </summary>
    private void combo_TextBoxArea_Click(object sender, EventArgs e) {
      ((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown = !((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown;
    }

    private void btnBrowse_Click(object sender, EventArgs e) {
      using (frmBrowseForLDAPRoot frmFindLdapRoot = new frmBrowseForLDAPRoot(this._computer, this._credentials, true)) {
        using (new SleepCursor(this)) {
          frmFindLdapRoot.FillADList();
        }
        // On OK, the form takes over the dialog's computer and credentials before the location
        // list is updated.
        if (frmFindLdapRoot.ShowDialog(this) == DialogResult.OK) {
          this._computer = frmFindLdapRoot.Computer;
          this._credentials = frmFindLdapRoot.Credentials;

          foreach (ComboBoxItem item in comboLocation.Items) {
            // Paths are compared without regard to case. A path already in the list is only
            // selected, and the method returns before the attribute cache is cleared.
            if (String.Compare((string)item[2], frmFindLdapRoot.SelectedDirectoryEntry.Path, true) == 0) {
              comboLocation.SelectedItem = item;
              return;
            }
          }
          // The display name is prefixed with the computer name when the dialog did not use the
          // default computer. Authentication type 0 is passed when there are no credentials.
          comboLocation.Items.Add(imageListLocation.Images[1], frmFindLdapRoot.UseDefaultComputer ? ActiveDirectoryAccess.GetObjectName(frmFindLdapRoot.SelectedDirectoryEntry.Path, this._credentials, this._credentials == null ? 0 : this._credentials.Authentication) : string.Format("{0}/{1}", frmFindLdapRoot.Computer.Name, ActiveDirectoryAccess.GetObjectName(frmFindLdapRoot.SelectedDirectoryEntry.Path, this._credentials, this._credentials == null ? 0 : this._credentials.Authentication)), frmFindLdapRoot.SelectedDirectoryEntry.Path);
          comboLocation.SelectedIndex = comboLocation.Items.Count - 1;

          this._attributeList.Clear();
          comboFind_SelectedIndexChanged(this, new EventArgs());
        }
      }
    }

    private void btnStop_Click(object sender, EventArgs e) {
      // DoSearch reads this flag after each result row.
      this.btnStop.Tag = true;
    }

    private void btnFind_Click(object sender, EventArgs e) {
      if (!this.DoValidation()) { return; }

      // Locks the inputs and then searches synchronously. DoSearch re-enables the controls when it
      // finishes.
      this.SetControlsEnabledForSearch(true);
      this.DoSearch();
    }

    private void btnOK_Click(object sender, EventArgs e) {
      if (!this.DoValidation()) { return; }

      // The caller then reads Path, SearchFilter and Credentials.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void SetControlsEnabledForSearch(bool isSearching) {
      this.gridCriterias.ReadOnly =  isSearching;
      this.gridCriterias.SelectionMode = isSearching ? SelectionMode.None : SelectionMode.One;
      this.gridCriterias.AllowCellNavigation = !isSearching;
      this.comboFind.Enabled = !isSearching;
      this.comboLocation.Enabled = !isSearching;
      this.btnBrowse.Enabled = !isSearching;
      this.btnOK.Enabled = !isSearching;
      // Cancel is disabled during a search, so the dialog cannot close while the loop is running.
      this.btnCancel.Enabled = !isSearching;
      this.btnFind.Enabled = !isSearching;
      this.btnStop.Enabled = isSearching;
      // The Tag is false while a search runs and true otherwise. A Stop click sets it to true,
      // which ends the search loop.
      this.btnStop.Tag = !isSearching;
      this.btnClearAll.Enabled = !isSearching;
      if (!isSearching) {
        this.statusText.Text = "";
      }
      this.statusProgress.Value = 0;
    }

    private bool DoValidation() {
      // Pending edits are committed first so that the checks below see the values the user typed.
      if (this.gridCriterias_insertionRow.IsBeingEdited){
        this.gridCriterias_insertionRow.EndEdit();
      }

      foreach (DataRow dr in this.gridCriterias.DataRows){
        if (dr.IsBeingEdited){
          dr.EndEdit();
        }

        // The message names the field of the first editable row that has an empty value.
        if (!dr.Cells["VALUE"].ReadOnly && string.IsNullOrEmpty((string)dr.Cells["VALUE"].Value)) {
          MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOVALUE", dr.Cells["FIELD"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }

      // Other search types always keep the locked row, so this check mainly catches a Custom
      // search with no rows.
      if (this.gridCriterias.DataRows.Count == 0) {
        MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOCRITERIA"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }

      return true;
    }

    private void DoSearch() {
      this.ReportProgress(0, "Searching...");
      this.gridResults.DataRows.Clear();
      try {
        // Subtree search from Path using SearchFilter. Credentials are applied only when they are
        // set.
        using (DirectoryEntry deRoot = new DirectoryEntry(this.Path)) {
          if (this._credentials != null) {
            deRoot.Username = this._credentials.UserName;
            deRoot.Password = this._credentials.Password;
            deRoot.AuthenticationType = this._credentials.Authentication;
          }

          using (DirectorySearcher ds = new DirectorySearcher(deRoot, this.SearchFilter)) {
            ds.SearchScope = SearchScope.Subtree;
            SearchResultCollection src = ds.FindAll();

            int total = src.Count;
            foreach (SearchResult sr in src) {

              switch ((LDAPSearchTypeEnum)(short)comboFind.SelectedItem[1]) {
                case LDAPSearchTypeEnum.Users:
                  // Keeps only results whose most specific (last) objectClass value matches.
                  // Example: a computer object, whose objectClass values end in "computer", also
                  // matches objectClass=user but is skipped here.
                  if (String.Compare("user", (string)sr.Properties["objectClass"][sr.Properties["objectClass"].Count - 1], true) != 0) { continue; }
                  break;
                case LDAPSearchTypeEnum.Groups:
                  if (String.Compare("group", (string)sr.Properties["objectClass"][sr.Properties["objectClass"].Count - 1], true) != 0) { continue; }
                  break;
                case LDAPSearchTypeEnum.OrganizationalUnits:
                  if (String.Compare("organizationalUnit", (string)sr.Properties["objectClass"][sr.Properties["objectClass"].Count - 1], true) != 0) { continue; }
                  break;
                case LDAPSearchTypeEnum.Custom:
                  break;
              }

              var dr = this.gridResults.DataRows.AddNew();
              var lo = new LdapObject(sr.Path, this._credentials);
              // Opens each result's entry to read its schema class name and the first
              // "description" value. An absent description is shown as "".
              using (var de = lo.GetDirectoryEntry()) {
                dr.Cells["NAME"].Value = ActiveDirectoryAccess.GetObjectName(lo, false);
                dr.Cells["TYPE"].Value = de.SchemaClassName;
                dr.Cells["DESC"].Value = de.Properties.Contains("description") ? de.Properties["description"][0] : "";
                dr.EndEdit();
              }

              this.ReportProgress(MathUtils.GetPercentage(this.gridResults.DataRows.Count, total), "Searching...");

              // The flag can change during a search only because ReportProgress pumps messages.
              if ((bool)this.btnStop.Tag == true) {
                break;
              }
            }
          }
        }
      } catch (Exception exc) {
        // Any failure, including one in the middle of the loop, is reported, and the lines below
        // still run to reset the status bar and controls.
        MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_ERR_SEARCHINGFAILED", exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      this.ReportProgress(0, "");
      this.SetControlsEnabledForSearch(false);
    }

    private void ReportProgress(int percent, string message) {
      this.statusText.Text = message;
      this.statusProgress.Value = percent;
      // Processes pending messages so the status bar repaints and a Stop click is handled while
      // the synchronous loop runs.
      System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Wraps the sorted names in a table whose NAME column matches the field combo's NAME column
    /// and its %NAME% display format.
    /// </summary>
    private DataTable GetAttributes(string objectClass) {
      using (new SleepCursor(this)) {
        DataTable attributes = new DataTable("ATTRIBUTES");
        attributes.Columns.Add("NAME", typeof(string));
        foreach (string key in this.GetSortedAttributes(objectClass)) {
          attributes.Rows.Add(key);
        }
        return attributes;
      }
    }

    /// <summary>
    /// Reads the schema from the chosen server. With no class it returns every schema property;
    /// otherwise it returns the properties of that class. Any exception, such as an unknown class
    /// or an unreachable server, is swallowed, and the names gathered so far (possibly none) are
    /// returned in sorted order.
    /// </summary>
    private List<string> GetSortedAttributes(string objectClass) {
      using (new SleepCursor(this)) {
        SortedList<string, string> sl = new SortedList<string, string>();
        try {
          IComputer computer = this._computer;
          ILdapCredentials credentials = this._credentials;
          if (computer == null) {    // if no computer, search for default DC and use no credentials
            computer = new QuariTo.AlbeNix.Signatures.Data.Common.Computer(ProductTypeEnum.Server, new Interop.ActiveDS.ADSystemInfo().GetAnyDCName(), 0);
            credentials = null;
          }
          DirectoryContext context = ActiveDirectoryAccess.GetDirectoryContext(DirectoryContextType.DirectoryServer, computer, credentials);

          ActiveDirectorySchema schema = ActiveDirectorySchema.GetSchema(context);
          if (string.IsNullOrEmpty(objectClass)) {
            foreach (ActiveDirectorySchemaProperty prop in schema.FindAllProperties()) {
              sl.Add(prop.Name, null);
            }
          } else {
            ActiveDirectorySchemaClass schemaClass = schema.FindClass(objectClass);
            foreach (ActiveDirectorySchemaProperty prop in schemaClass.GetAllProperties()) {
              sl.Add(prop.Name, null);
            }
          }
        } catch { }
        return new List<string>(sl.Keys);
      }
    }

    /// <summary>
    /// Can differ from the constructor's value after the user has browsed to another root.
    /// </summary>
    public ILdapCredentials Credentials {
      get {
        return this._credentials;
      }
    }

    /// <summary>
    /// Column 2 of the selected location item. If it is empty, the naming context of the current
    /// computer is used. Any exception, such as no selection, yields "".
    /// </summary>
    public string Path {
      get {
        try {
          if (String.IsNullOrEmpty((string)this.comboLocation.SelectedItem[2])) {
            return ActiveDirectoryAccess.GetNamingContext(this._computer, this._credentials);
          } else {
            return (string)this.comboLocation.SelectedItem[2];
          }
        } catch {
          return "";
        }
      }
    }

    /// <summary>
    /// Wraps the terms in "(&amp;...)" only when there is more than one row. Each row is mapped by
    /// comparing its CRITERIA text with the localized condition names, and a row that matches none
    /// adds nothing. Example: objectClass equals user and sn starts with Sm give
    /// "(&amp;(objectClass=user)(sn=Sm*))". Values are inserted as typed.
    /// </summary>
    public string SearchFilter {
      get {
        StringBuilder sbSearchFilter = new StringBuilder();
        if (this.gridCriterias.DataRows.Count > 1) {
          sbSearchFilter.Append("(&");
        }

        foreach (DataRow dr in this.gridCriterias.DataRows) {
          if ((string)dr.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS")) {
            sbSearchFilter.Append("(");
            sbSearchFilter.Append((string)dr.Cells["FIELD"].Value);
            sbSearchFilter.Append("=");
            sbSearchFilter.Append((string)dr.Cells["VALUE"].Value);
            sbSearchFilter.Append(")");
          } else if ((string)dr.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH")) {
            sbSearchFilter.Append("(");
            sbSearchFilter.Append((string)dr.Cells["FIELD"].Value);
            sbSearchFilter.Append("=");
            sbSearchFilter.Append((string)dr.Cells["VALUE"].Value);
            sbSearchFilter.Append("*");
            sbSearchFilter.Append(")");
          } else if ((string)dr.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH")) {
            sbSearchFilter.Append("(");
            sbSearchFilter.Append((string)dr.Cells["FIELD"].Value);
            sbSearchFilter.Append("=*");
            sbSearchFilter.Append((string)dr.Cells["VALUE"].Value);
            sbSearchFilter.Append(")");
          } else if ((string)dr.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT")) {
            sbSearchFilter.Append("(");
            sbSearchFilter.Append((string)dr.Cells["FIELD"].Value);
            sbSearchFilter.Append("=*");
            sbSearchFilter.Append(")");
          } else if ((string)dr.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT")) {
            // "Not present" negates a presence test, giving "(!(field=*))".
            sbSearchFilter.Append("(!(");
            sbSearchFilter.Append((string)dr.Cells["FIELD"].Value);
            sbSearchFilter.Append("=*");
            sbSearchFilter.Append("))");
          }
        }

        if (this.gridCriterias.DataRows.Count > 1) {
          sbSearchFilter.Append(")");
        }
        return sbSearchFilter.ToString();
      }
    }

    private void btnHelp_Click(object sender, EventArgs e) {
      // Opens the help topic for this dialog.
      HelpUtils.ShowHelp(this, "LDAPQuery.htm");
    }
  }
}
