/*
 * Runs a dialog that builds an LDAP search filter from rows of criteria and previews the directory
 * objects it matches. Choosing a search type in comboFind keeps a grey, locked row (objectClass
 * equals the chosen class, ORDER 0) at the top of gridCriterias. It also binds the Field editor to
 * that class's schema attribute names, which are read once per class and cached. Users add rows
 * through the insertion row, and each row gets the next ORDER value, so the hidden,
 * ascending-sorted ORDER column keeps rows in insertion order. SearchFilter turns the rows into an
 * LDAP filter and Path picks the search root from comboLocation. DoSearch runs the query on the UI
 * thread and pumps messages through ReportProgress, so a Stop click can set a flag that the loop
 * checks; Preview and OK both run DoValidation first.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.UI;
using DataRow = Xceed.Grid.DataRow;
#endregion

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    public partial class frmLDAPQuery : Form
    {
        #region Fields
        /// <summary>
        /// Server whose name is used as the directory server when reading the schema; it is also
        /// passed to the browse dialog and to the naming-context lookup.
        /// </summary>
        private IComputer _computer;
        /// <summary>
        /// Credentials used for directory calls; when null, the schema context and DoSearch are
        /// built without an explicit user name and password.
        /// </summary>
        private ILdapCredentials _credentials;
        /// <summary>
        /// Cache of attribute-name tables keyed by object class; Custom search uses the empty
        /// string as its key and gets every schema attribute.
        /// </summary>
        private SortedDictionary<string, DataTable> _attributeList;
        #endregion

        #region Construction/Disposal
        /// <summary>
        /// Localizes all captions, then fills the combo lists. Condition items are added in a fixed
        /// order (Equals, Starts with, Ends with, Present, Not present), so the Validating handler
        /// can treat indices 3 and 4 as the two conditions that take no value.
        /// </summary>
        public frmLDAPQuery(IComputer computer, ILdapCredentials credentials)
        {
            InitializeComponent();

            _computer = computer;
            _credentials = credentials;

            _attributeList = new SortedDictionary<string, DataTable>();

            Text                                         = ResourceUtils.GetString("FRMLDAPQUERY_CAPTION");

            lblTitle.Text                                = ResourceUtils.GetString("FRMLDAPQUERY_TITLE");
            lblTitleDesc.Text                            = ResourceUtils.GetString("FRMLDAPQUERY_TITLEDESC");

            lblFind.Text                                 = ResourceUtils.GetString("FRMLDAPQUERY_LBLFIND");
            lblIn.Text                                   = ResourceUtils.GetString("FRMLDAPQUERY_LBLLOCATION");
            lblCriterias.Text                            = ResourceUtils.GetString("FRMLDAPQUERY_LBLCRITERIA");
            lblSearchResult.Text                         = ResourceUtils.GetString("FRMLDAPQUERY_LBLSEARCHPREVIEW");

            colField.Title                               = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLFIELD");
            colCriteria.Title                            = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLCONDITION");
            colValue.Title                               = ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLVALUE");

            colName.Title                                = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLNAME");
            colType.Title                                = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLTYPE");
            colDesc.Title                                = ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLDESCRIPTION");

            btnBrowse.Text                               = ResourceUtils.GetString("BTN_BROWSE_STR");
            
            btnClearAll.Text                             = ResourceUtils.GetString("BTN_CLEARALL");
            btnFind.Text                                 = ResourceUtils.GetString("BTN_PREVIEW");

            btnOK.Text                                   = ResourceUtils.GetString("BTN_OK");
            btnCancel.Text                               = ResourceUtils.GetString("BTN_CANCEL");

            // SearchFilter recognizes a row's condition by comparing its CRITERIA text with these
            // same resource strings, so a new condition added here needs a matching branch there.
            comboCriteriasCondition.Items.Add(ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS"), (Int16)(LDAPUserConditionEnum.Equals));
            comboCriteriasCondition.Items.Add(ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH"), (Int16)(LDAPUserConditionEnum.StartsWith));
            comboCriteriasCondition.Items.Add(ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH"), (Int16)(LDAPUserConditionEnum.EndsWith));
            comboCriteriasCondition.Items.Add(ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT"), (Int16)(LDAPUserConditionEnum.Present));
            comboCriteriasCondition.Items.Add(ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT"), (Int16)(LDAPUserConditionEnum.NotPresent));
            comboCriteriasCondition.Validating += new ValidatingEditorEventHandler(comboCriteriasCondition_Validating);

            // The Int16 second value is what comboFind_SelectedIndexChanged reads from
            // SelectedItem[1] to choose the objectClass.
            comboFind.Items.Add("Users", (Int16)(LDAPSearchTypeEnum.Users));
            comboFind.Items.Add("Groups", (Int16)(LDAPSearchTypeEnum.Groups));
            comboFind.Items.Add("Organizational units", (Int16)(LDAPSearchTypeEnum.OrganizationalUnits));
            comboFind.Items.Add("Custom search", (Int16)(LDAPSearchTypeEnum.Custom));
            comboFind.SelectedIndex = 0;

            // The single starting location has a null path, which makes the Path property fall
            // back to the server's naming context.
            comboLocation.Items.Add(imageListLocation.Images[0], ResourceUtils.GetString("FRMLDAPQUERY_COMBOLOCATION_ENTIRE"), null);
            comboLocation.SelectedIndex = 0;

            // Applies the same width matching that the resize handlers perform, so the drop-downs
            // and grid columns start at the right size.
            combo_SizeChanged(comboFind, new EventArgs());
            combo_SizeChanged(comboLocation, new EventArgs());

            combo_SizeChanged(colField, new EventArgs());
            combo_SizeChanged(colCriteria, new EventArgs());

            grid_Resize(gridCriterias, new EventArgs());
            grid_Resize(gridResults, new EventArgs());
        }
        #endregion

        #region Events
        #region Control Events
        /// <summary>
        /// Shares the grid width, less 50 pixels, equally among the visible columns by integer
        /// division. For example, a 534-pixel grid with three visible columns gives (534 - 50) / 3
        /// = 161 pixels each. Hidden columns such as ORDER get the same width but stay hidden.
        /// </summary>
        private void grid_Resize(object sender, EventArgs e)
        {
            GridControl grid = (GridControl)sender;
            int gridWidth    = grid.Width - 50;
            int count        = this.GetVisibleColumnCount(grid.Columns);
            foreach (Column column in grid.Columns)
            {
                column.Width = Convert.ToInt32(gridWidth / count);
            }
        }
        #endregion

        #region 1. Find
        /// <summary>
        /// Makes a drop-down list as wide as its owner, keeping its height. For a grid Column it
        /// resizes the template of the column's ComboBoxEditor, and for a ComboBoxEditor it uses
        /// the template's client width. Any other sender is cast to WinComboBox.
        /// </summary>
        private void combo_SizeChanged(object sender, EventArgs e)
        {
            if (sender is Column)
            {
                (((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl as WinComboBox).DropDownSize = new Size((sender as Column).Width, (((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl as WinComboBox).DropDownSize.Height);
            }
            else if (sender is ComboBoxEditor)
            {
                (sender as ComboBoxEditor).TemplateControl.DropDownSize = new Size((sender as ComboBoxEditor).TemplateControl.ClientSize.Width, (sender as ComboBoxEditor).TemplateControl.DropDownSize.Height);
            }
            else
            {
                (sender as WinComboBox).DropDownSize = new Size((sender as WinComboBox).Width, (sender as WinComboBox).DropDownSize.Height);
            }
        }

        /// <summary>
        /// Keeps the locked objectClass row in step with the chosen search type and rebinds the
        /// Field editor to that type's attributes.
        /// </summary>
        private void comboFind_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow customRow;
            // comboFind.Tag holds the locked row. It is created on first use with ORDER 0, which
            // sorts it first and keeps it out of Clear all, and it cannot be selected, navigated
            // to or edited.
            if (comboFind.Tag == null)
            {
                customRow               = gridCriterias.DataRows.AddNew();
                customRow.Cells["ORDER"].Value = 0;
                customRow.EndEdit();
                customRow.ReadOnly = true;
                customRow.CanBeSelected = false;
                customRow.AllowCellNavigation = false;
                comboFind.Tag = customRow;
            }
            else
            {
                customRow = (DataRow)comboFind.Tag;
            }

            string objectClass = null;
            // The item's second value is the LDAPSearchTypeEnum. Custom removes the locked row and
            // clears Tag, so switching back to another type creates a fresh row.
            switch ((LDAPSearchTypeEnum)((Int16)comboFind.SelectedItem[1]))
            {
                case LDAPSearchTypeEnum.Users:
                    objectClass = "user";
                    break;
                case LDAPSearchTypeEnum.Groups:
                    objectClass = "group";
                    break;
                case LDAPSearchTypeEnum.OrganizationalUnits:
                    objectClass = "organizationalUnit";
                    break;
                case LDAPSearchTypeEnum.Custom:
                    objectClass = string.Empty;
                    customRow.Remove();
                    customRow = null;
                    comboFind.Tag = null;
                    break;
            }

            // Schema attributes are read once per object class; later selections of the same type
            // reuse the cached table.
            if (_attributeList.ContainsKey(objectClass) == false)
            {
                _attributeList.Add(objectClass, GetAttributes(objectClass));
            }
            comboCriteriasField.SetDataBinding(_attributeList[objectClass], null);

            if (customRow != null)
            {
                customRow.Cells["FIELD"].Value     = "objectClass";
                // Takes the first value of the first condition item, the Equals text, so
                // SearchFilter emits an equality clause; for Users the row becomes
                // (objectClass=user).
                customRow.Cells["CRITERIA"].Value = ((Array)comboCriteriasCondition.Items[0].Values).GetValue(0);
                customRow.Cells["VALUE"].Value    = objectClass;
                customRow.ForeColor               = Color.Gray;
            }
        }
        #endregion

        #region 2. Criterias
        /// <summary>
        /// Indices above 2 are Present and Not present, which need no value, so the row's VALUE
        /// cell is cleared and locked; DoValidation skips locked VALUE cells. Any other condition
        /// unlocks the cell again.
        /// </summary>
        private void comboCriteriasCondition_Validating(object sender, ValidatingEditorEventArgs e)
        {
            if ((((e.Control as WinComboBox).SelectedIndex > 2) == true))
            {
                e.Cell.ParentRow.Cells["VALUE"].ReadOnly        = true;
                e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent    = false;
                e.Cell.ParentRow.Cells["VALUE"].Value           = null;
            }
            else
            {
                e.Cell.ParentRow.Cells["VALUE"].ReadOnly        = false;
                e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent    = true;
            }
        }

        /// <summary>
        /// Removes every criteria row except the locked one with ORDER 0, and steps the index back
        /// after each Remove so the row that shifts into slot i is not skipped. For example, with
        /// ORDER values 0, 1, 2: i=1 removes row 1 and i drops to 0, then the loop moves back to 1
        /// and removes the former row 2.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gridCriterias.DataRows.Count; i++)
            {
                if ((int)gridCriterias.DataRows[i].Cells["ORDER"].Value != 0)
                {
                    gridCriterias.DataRows[i--].Remove();
                }
            }
        }

        /// <summary>
        /// Counts the columns whose Visible flag is set; for gridCriterias the hidden ORDER column
        /// is left out, giving 3.
        /// </summary>
        private int GetVisibleColumnCount(Xceed.Grid.Collections.ColumnList cl)
        {
            int count = 0;
            foreach (Column column in cl)
            {
                if (column.Visible == true)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns one more than the largest non-null ORDER value, or 1 when there is none. For
        /// example, ORDER values 0, 1 and 3 give 4. Because the locked row holds 0, user rows are
        /// numbered from 1.
        /// </summary>
        private int GetHighestOrderId(Xceed.Grid.Collections.DataRowList drl)
        {
            int id = 0;
            foreach (DataRow dataRow in drl)
            {
                if (((int?)dataRow.Cells["ORDER"].Value > id) && (dataRow.Cells["ORDER"].Value != null))
                {
                    id = (int)dataRow.Cells["ORDER"].Value;
                }
            }
            return ++id;
        }

        /// <summary>
        /// Each new insertion starts with Equals as the condition and an editable VALUE cell, which
        /// undoes any lock left on the insertion row by an earlier Present or Not present choice.
        /// </summary>
        private void gridCriterias_insertionRow_EditBegun(object sender, EventArgs e)
        {
            if (gridCriterias_insertionRow.Cells["CRITERIA"].Value == null)
            {
                gridCriterias_insertionRow.Cells["CRITERIA"].Value  = ((Array)comboCriteriasCondition.Items[0].Values).GetValue(0);
            }
            gridCriterias_insertionRow.Cells["VALUE"].ReadOnly      = false;
            gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent  = true;
        }

        private void gridCriterias_insertionRow_EndingEdit(object sender, CancelEventArgs e)
        {
            // Refuses to commit an insertion row that has no Field, so every inserted row names an
            // attribute for SearchFilter.
            if (string.IsNullOrEmpty((string)gridCriterias_insertionRow.Cells["FIELD"].Value) == true)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Gives the new row the next ORDER value, so the ascending sort on ORDER places it last.
        /// It also copies the VALUE lock that the Validating handler set on the insertion row.
        /// </summary>
        private void gridCriterias_insertionRow_RowInserted(object sender, RowInsertedEventArgs e)
        {
            e.DataRow.Cells["ORDER"].Value      = GetHighestOrderId(gridCriterias.DataRows);
            e.DataRow.Cells["VALUE"].ReadOnly   = gridCriterias_insertionRow.Cells["VALUE"].ReadOnly;
            e.DataRow.Cells["VALUE"].CanBeCurrent = gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent;
        }

        /// <summary>
        /// Any key other than Return or a navigation key, pressed on an editable current cell that
        /// is not yet being edited, starts editing, so the user can type straight into a cell.
        /// </summary>
        private void gridCriterias_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((gridCriterias.CurrentCell != null) && (e.KeyCode != Keys.Return)
                && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right) && (e.KeyCode != Keys.Up)
                && (e.KeyCode != Keys.Down) && (e.KeyCode != Keys.Next) && (e.KeyCode != Keys.Prior)
                && (e.KeyCode != Keys.Home) && (e.KeyCode != Keys.End) && (gridCriterias.CurrentCell.ReadOnly == false)
                && (gridCriterias.CurrentCell.IsBeingEdited == false))
            {
                gridCriterias.CurrentCell.EnterEdit();
            }
        }

        private void gridCriterias_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the first selected data row, but not while the insertion row is being
            // edited. The locked objectClass row cannot be selected, so it is never removed this
            // way.
            if ((e.KeyData == Keys.Delete) && (gridCriterias_insertionRow.IsBeingEdited == false) && (gridCriterias.SelectedRows.Count > 0))
            {
                gridCriterias.DataRows.Remove((DataRow)gridCriterias.SelectedRows[0]);
            }
        }

        /// <summary>
        /// The text areas of comboFind and comboLocation are read-only, so a click on them toggles
        /// the drop-down instead.
        /// </summary>
        private void combo_TextBoxArea_Click(object sender, EventArgs e)
        {
            ((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown = !((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown;
        }

        /// <summary>
        /// Lets the user pick a search root under a wait cursor. A path already in the list is
        /// selected again rather than added twice; otherwise a new entry with the folder image, the
        /// object's name and its path is added and selected. The first entry's null path never
        /// matches.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (frmBrowseForADRoot dlg = new frmBrowseForADRoot(_computer, _credentials, true))
            {
                using (new SleepCursor(this))
                {
                    dlg.FillADList();
                }

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (ComboBoxItem item in comboLocation.Items)
                    {
                        if ((item[2] != null) && (item[2].Equals(dlg.SelectedDirectoryEntry.Path) == true))
                        {
                            comboLocation.SelectedItem = item;
                            return;
                        }
                    }

                    comboLocation.Items.Add(imageListLocation.Images[1], ActiveDirectoryAccess.GetObjectName(dlg.SelectedDirectoryEntry.Path, _credentials, AuthenticationTypes.None), dlg.SelectedDirectoryEntry.Path);
                    comboLocation.SelectedIndex = comboLocation.Items.Count - 1;
                }
            }
        }
        #endregion

        #region 3. Result
        /// <summary>
        /// Only sets a flag. DoSearch checks it after each result, and the click is handled during
        /// a search because ReportProgress pumps messages.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            btnStop.Tag = true;
        }
        #endregion

        /// <summary>
        /// Runs the preview synchronously. Controls are disabled first so that, while
        /// ReportProgress pumps messages, the criteria and the other buttons cannot be changed or
        /// pressed.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (DoValidation() == false) return;

            this.SetControlsEnabledForSearch(true);

            DoSearch();
        }

        /// <summary>
        /// Closes with DialogResult.OK only when the criteria pass DoValidation; an invalid set
        /// leaves the dialog open after the error message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (DoValidation() == false) return;

            DialogResult = DialogResult.OK;

            this.Close();
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Disables or re-enables the controls around a search. btnStop.Tag is set to the opposite
        /// of isSearching, which clears the stop flag when a search starts; DoSearch casts that Tag
        /// to bool, so it needs this call first.
        /// </summary>
        private void SetControlsEnabledForSearch(bool isSearching)
        {
            // 2. Criterias
            gridCriterias.ReadOnly          = isSearching;
            gridCriterias.SelectionMode     = isSearching ? SelectionMode.None : SelectionMode.One;
            gridCriterias.AllowCellNavigation = (!isSearching);

            // 1. Find
            comboFind.Enabled               = (!isSearching);
            comboLocation.Enabled           = (!isSearching);
            btnBrowse.Enabled               = (!isSearching);

            // 3. Result
            btnOK.Enabled                   = !isSearching;
            btnCancel.Enabled               = !isSearching;
            btnFind.Enabled                 = !isSearching;
            btnStop.Enabled                 = isSearching;
            btnStop.Tag                     = !isSearching;
            btnClearAll.Enabled             = (!isSearching);

            // The status text is kept when a search starts and cleared when it ends; the progress
            // bar is reset either way.
            if (isSearching == false)
            {
                statusText.Text = "";
            }
            statusProgress.Value = 0;
        }

        /// <summary>
        /// Commits pending edits, then fails with a message on the first row whose editable VALUE
        /// is empty, naming its field, or when there are no rows at all. The locked objectClass row
        /// counts as a row, so with any type but Custom the second message cannot appear.
        /// </summary>
        private bool DoValidation()
        {
            // Ends the insertion row's edit first, so a row being typed is committed, when
            // EndingEdit allows it, before the rows are checked.
            if (gridCriterias_insertionRow.IsBeingEdited == true)
            {
                gridCriterias_insertionRow.EndEdit();
            }

            foreach (DataRow dataRow in gridCriterias.DataRows)
            {
                if (dataRow.IsBeingEdited == true)
                {
                    dataRow.EndEdit();
                }
                
                if ((dataRow.Cells["VALUE"].ReadOnly == false) && (string.IsNullOrEmpty((string)dataRow.Cells["VALUE"].Value) == true))
                {
                    MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOVALUE", dataRow.Cells["FIELD"].Value), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            if (gridCriterias.DataRows.Count == 0)
            {
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOCRITERIA"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queries the whole subtree under Path with SearchFilter and fills gridResults with each
        /// object's name, schema class and description. Any exception is shown in a message box; in
        /// every case progress is reset and the controls are re-enabled at the end.
        /// </summary>
        private void DoSearch()
        {
            ReportProgress(0, "Searching...");
            gridResults.DataRows.Clear();
            try
            {
                using (DirectoryEntry root = new DirectoryEntry(this.Path))
                {
                    // User name and password are set on the root entry only when credentials were
                    // given.
                    if (Credentials != null)
                    {
                        root.Username = Credentials.UserName;
                        root.Password = Credentials.Password;
                    }

                    using (DirectorySearcher searcher = new DirectorySearcher(root, this.SearchFilter, new string[0], SearchScope.Subtree))
                    {
                        using (SearchResultCollection results = searcher.FindAll())
                        {
                            // The total is read up front, so progress is the share of rows added
                            // so far; for example, after 25 of 200 results the percentage is
                            // computed from 25 and 200.
                            int count = results.Count;
                            foreach (SearchResult result in results)
                            {
                                DataRow dataRow = gridResults.DataRows.AddNew();

                                using (DirectoryEntry entry = result.GetDirectoryEntry())
                                {
                                    dataRow.Cells["NAME"].Value     = ActiveDirectoryAccess.GetObjectName(result.Path);
                                    dataRow.Cells["TYPE"].Value     = entry.SchemaClassName;
                                    // Only the first value of the description is shown; objects
                                    // without one get an empty string.
                                    dataRow.Cells["DESC"].Value     = entry.Properties.Contains("description") ? entry.Properties["description"][0] : "";
                                    dataRow.EndEdit();
                                }

                                ReportProgress(MathUtils.GetPercentage(gridResults.DataRows.Count, count), "Searching...");
                                // The stop flag is checked after the current row is complete, so a
                                // stopped search keeps the rows already listed.
                                if ((bool)btnStop.Tag == true) break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ResourceUtils.GetString("FRMLDAPQUERY_ERR_SEARCHINGFAILED", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ReportProgress(0, "");
            SetControlsEnabledForSearch(false);
        }

        /// <summary>
        /// Updates the status bar and calls Application.DoEvents, which repaints and handles
        /// pending input, such as a Stop click, while the search runs on the UI thread.
        /// </summary>
        private void ReportProgress(int percent, string message)
        {
            statusText.Text         = message;
            statusProgress.Value    = percent;
            Application.DoEvents();
        }
        
        /// <summary>
        /// Wraps the sorted attribute names in a table with a NAME column, matching the NAME column
        /// and %NAME% display format of the Field editor it is bound to.
        /// </summary>
        private DataTable GetAttributes(string objectClass)
        {
            using (new SleepCursor(this))
            {
                DataTable dt = new DataTable("ATTRIBUTES");
                dt.Columns.Add("NAME", typeof(string));

                List<string> attributes = this.GetSortedAttributes(objectClass);

                foreach (string attribute in attributes)
                {
                    dt.Rows.Add(attribute);
                }

                return dt;
            }
        }

        /// <summary>
        /// Reads attribute names from the schema of the directory server named by _computer,
        /// binding with _credentials when they are given. An empty objectClass lists every schema
        /// property; otherwise it lists that class's properties. The SortedList returns the names
        /// in alphabetical order. Any exception ends the read and returns whatever was collected,
        /// possibly an empty list.
        /// </summary>
        private List<string> GetSortedAttributes(string objectClass)
        {
            using (new SleepCursor(this))
            {
                SortedList<string, string> attributes = new SortedList<string, string>();
                try
                {
                    System.DirectoryServices.ActiveDirectory.DirectoryContext context = null;
                    if (_credentials != null)
                    {
                        context = new System.DirectoryServices.ActiveDirectory.DirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType.DirectoryServer, _computer.Name, _credentials.UserName, _credentials.Password);
                    }
                    else
                    {
                        context = new System.DirectoryServices.ActiveDirectory.DirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType.DirectoryServer, _computer.Name);
                    }

                    System.DirectoryServices.ActiveDirectory.ActiveDirectorySchema schema = System.DirectoryServices.ActiveDirectory.ActiveDirectorySchema.GetSchema(context);
                    if (string.IsNullOrEmpty(objectClass) == true)
                    {
                        foreach (System.DirectoryServices.ActiveDirectory.ActiveDirectorySchemaProperty property in schema.FindAllProperties())
                        {
                            attributes.Add(property.Name, null);
                        }
                    }
                    else
                    {
                        System.DirectoryServices.ActiveDirectory.ActiveDirectorySchemaClass schemaClass = schema.FindClass(objectClass);

                        foreach (System.DirectoryServices.ActiveDirectory.ActiveDirectorySchemaProperty property in schemaClass.GetAllProperties())
                        {
                            attributes.Add(property.Name, null);
                        }
                    }
                }
                catch
                {
                }

                return new List<string>(attributes.Keys);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The credentials passed to the constructor; DoSearch binds with them when they are not
        /// null.
        /// </summary>
        public ILdapCredentials Credentials
        {
            get { return _credentials; }
        }

        /// <summary>
        /// Search root: the selected location's path, or the server's naming context when that path
        /// is null or empty, as it is for the starting entry. Any exception yields an empty string.
        /// </summary>
        public string Path
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty((string)comboLocation.SelectedItem[2]) == true)
                    {
                        return ActiveDirectoryAccess.GetNamingContext(_computer, _credentials);
                    }
                    else
                    {
                        return (string)comboLocation.SelectedItem[2];
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Builds an LDAP filter with one clause per criteria row, wrapped in (&amp;...) when there
        /// is more than one row. For example, the locked row plus sn Starts with Sm gives
        /// (&amp;(objectClass=user)(sn=Sm*)), and Not present on mail alone gives (!(mail=*)).
        /// </summary>
        public string SearchFilter
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (gridCriterias.DataRows.Count > 1)
                {
                    sb.Append("(&");
                }

                foreach (DataRow dataRow in gridCriterias.DataRows)
                {
                    // The condition is recognized by comparing the row's CRITERIA text with each
                    // localized condition string; a row that matches none adds no clause.
                    if ((string)dataRow.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS"))
                    {
                        sb.Append("(");
                        sb.Append((string)dataRow.Cells["FIELD"].Value);
                        sb.Append("=");
                        sb.Append((string)dataRow.Cells["VALUE"].Value);
                        sb.Append(")");
                    }
                    else if ((string)dataRow.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH"))
                    {
                        sb.Append("(");
                        sb.Append((string)dataRow.Cells["FIELD"].Value);
                        sb.Append("=");
                        sb.Append((string)dataRow.Cells["VALUE"].Value);
                        sb.Append("*");
                        sb.Append(")");
                    }
                    else if ((string)dataRow.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH"))
                    {
                        sb.Append("(");
                        sb.Append((string)dataRow.Cells["FIELD"].Value);
                        sb.Append("=*");
                        sb.Append((string)dataRow.Cells["VALUE"].Value);
                        sb.Append(")");
                    }
                    else if ((string)dataRow.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT"))
                    {
                        sb.Append("(");
                        sb.Append((string)dataRow.Cells["FIELD"].Value);
                        sb.Append("=*");
                        sb.Append(")");
                    }
                    else if ((string)dataRow.Cells["CRITERIA"].Value == ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT"))
                    {
                        sb.Append("(!(");
                        sb.Append((string)dataRow.Cells["FIELD"].Value);
                        sb.Append("=*");
                        sb.Append("))");
                    }
                }

                if (gridCriterias.DataRows.Count > 1)
                {
                    sb.Append(")");
                }
                return sb.ToString();
            }
            set
            {

            }
        }
        #endregion
    }
}
