/*
 * Lets a user find directory objects by type and location, then either pick objects from the
 * results or build an LDAP filter from field conditions. The constructor sets captions and the
 * results selection mode, and Init fills the condition, type and location combos. Choosing a type
 * keeps a locked objectClass row in the criteria grid and binds the schema attribute names for
 * that class to the Field editor. A search binds a DirectoryEntry at Path, runs SearchFilter over
 * the subtree on the UI thread and fills the results grid. The Stop buttons, the tab switch and
 * Browse all act on this shared grid, combo and cache state.
 */
namespace QuariTo.AlbeNix.Signatures.Admin.Common {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using Xceed.Editors;
    using Xceed.Grid;
    using Xceed.Grid.Editors;
    using Xceed.Grid.Collections;
    using Xceed.SmartUI;
    using Xceed.SmartUI.Controls.TabStrip;
    using Xceed.Utils.Collections;
    using QuariTo.ActiveDirectory;
    using QuariTo.Common;
    using System.Drawing;
    using Xceed.SmartUI.Controls.StatusBar;
    using System.DirectoryServices.ActiveDirectory;
    using System.DirectoryServices;
    using DataRow = Xceed.Grid.DataRow;
    using Panel = System.Windows.Forms.Panel;
    using CriteriaConditionEnum = LDAPSearchConditionEnum;

    /// <summary>
    /// Dialog that searches the directory in two modes. Standard filters by object type at a
    /// location and returns the selected results. Advanced builds a filter from field conditions
    /// and previews matches, and the caller reads SearchFilter and Path. Init must run before the
    /// dialog is shown.
    /// </summary>
    public class frmLDAPQueryEx : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblFind;
        /// <summary>
        /// Directory server whose naming context and schema are used; null means this machine's
        /// domain. Browse may replace it with the computer picked in its dialog.
        /// </summary>
        private IComputer _computer;
        /// <summary>
        /// Bind credentials for every directory call here; null lets calls run under the current
        /// Windows identity. Browse may replace them together with _computer.
        /// </summary>
        private ILdapCredentials _credentials;
        /// <summary>
        /// Attribute tables keyed by object class name, each the one-column NAME table from
        /// GetAttributes that the Field editor binds to.
        /// </summary>
        private SortedDictionary<string, DataTable> _attributeList;
        /// <summary>
        /// Written only by smartTabOption_SelectedItemChanged; it picks how SearchFilter builds the
        /// filter and what btnOK_Click checks.
        /// </summary>
        private LDAPQueryMode _mode;
        private Xceed.Editors.WinPanel winPanel1;
        private System.ComponentModel.IContainer components;
        private Xceed.Editors.WinComboBox comboLocation;
        private Xceed.Editors.WinButton winButton1;
        private System.Windows.Forms.Label lblIn;
        private Xceed.Editors.WinComboBox comboFind;
        private Xceed.Editors.WinButton dropDownButton1;
        private Xceed.Editors.WinButton btnBrowse;
        private Xceed.Editors.WinPanel winPanel2;
        /// <summary>
        /// Criteria grid with FIELD, CRITERIA and VALUE columns plus a hidden int ORDER column that
        /// it sorts on ascending, so row order follows ORDER.
        /// </summary>
        private Xceed.Grid.GridControl gridCriterias;
        private Xceed.Grid.Column colField;
        /// <summary>
        /// Editor for the FIELD column; its list is rebound to the current class's attribute table
        /// whenever the find type changes.
        /// </summary>
        private Xceed.Grid.Editors.ComboBoxEditor comboCriteriasField;
        private Xceed.Grid.Column colCriteria;
        private Xceed.Grid.Column colValue;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.DataCell celldataRowTemplate1column3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        /// <summary>
        /// Header row where new criteria are typed; its events default the condition, reject rows
        /// without a field and number committed rows.
        /// </summary>
        private Xceed.Grid.InsertionRow gridCriterias_insertionRow;
        private Xceed.Grid.InsertionCell cellinsertionRow1FIELD;
        private Xceed.Grid.InsertionCell cellinsertionRow1CRITERIA;
        private Xceed.Grid.InsertionCell cellinsertionRow1VALUE;
        private Xceed.Editors.WinButton btnFind;
        private Xceed.Editors.WinButton btnOK;
        private Xceed.Editors.WinButton btnCancel;
        private Xceed.Editors.WinPanel winPanel3;
        /// <summary>
        /// Results grid with NAME, TYPE and DESC columns; each row's Tag holds the ILdapObject
        /// behind it, which SelectedObjects returns.
        /// </summary>
        private Xceed.Grid.GridControl gridResults;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.Column colType;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Xceed.Grid.DataCell celldataRowTemplate2column1;
        private Xceed.Grid.DataCell celldataRowTemplate2column2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column2;
        private System.Windows.Forms.Label lblSearchResult;
        private Xceed.Editors.WinButton btnClearAll;
        /// <summary>
        /// Besides being a button, its Tag holds the bool stop flag that DoSearch reads; btnStopStd
        /// shares the same click handler and so the same flag.
        /// </summary>
        private Xceed.Editors.WinButton btnStop;
        private System.Windows.Forms.Label lblCriterias;
        private Xceed.Grid.Editors.ComboBoxEditor comboBoxEditor3;
        private Xceed.Grid.Editors.ComboBoxEditor comboBoxEditor4;
        private Xceed.Grid.Column colDesc;
        private Xceed.Grid.DataCell celldataRowTemplate2column3;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column3;
        private Panel panelDesc;
        private Label lblTitleDesc;
        private Label lblTitle;
        private PictureBox picCaption;
        private Panel panelCaption_sep2;
        private Panel panelCaption_sep1;
        private Xceed.Editors.WinPanel winPanel4;
        private Xceed.Grid.VisualGridElementStyle dataRowStyle1;
        private Xceed.Grid.VisualGridElementStyle dataRowStyle2;
        private Xceed.Grid.VisualGridElementStyle dataRowStyle3;
        private Xceed.Grid.VisualGridElementStyle dataRowStyle4;
        private ImageList imageListLocation;
        /// <summary>
        /// Remembers the constructor's choice so the Standard tab can restore multi-row selection
        /// after Advanced has set selection to None.
        /// </summary>
        private bool _multiSelect = true;
        private SmartStatusBar smartStatusBar1;
        private SpringPanel statusText;
        private ProgressPanel statusProgress;
        /// <summary>
        /// The hidden ORDER column; GetHighestOrderId and btnClearAll_Click read its cells to keep
        /// the show-for row first.
        /// </summary>
        private Xceed.Grid.Column column4;
        private Xceed.Grid.DataCell celldataRowTemplate1column4;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column4;
        private Xceed.Grid.InsertionCell cellinsertionRow1column4;
        /// <summary>
        /// Editor for the CRITERIA column holding the five condition items that Init adds; the cell
        /// stores an item's display text.
        /// </summary>
        private Xceed.Grid.Editors.ComboBoxEditor comboCriteriasCondition;
        private Xceed.Editors.WinButton btnHelp;
        /// <summary>
        /// Two-tab strip whose selection sets _mode; its change handler swaps panels, buttons and
        /// the find type list.
        /// </summary>
        private SmartTabStrip smartTabOption;
        private Tab tabStandard;
        private Tab tabAdvanced;
        private Panel panelResult;
        private Panel panelCriteria;
        private Panel panel3;
        private Xceed.Editors.WinButton btnFindStd;
        private Panel panel2;
        private Xceed.Editors.WinButton btnStopStd;

        /// <summary>
        /// Only stores its arguments, localizes captions and sets the results selection mode; the
        /// combos stay empty until Init runs.
        /// </summary>
        public frmLDAPQueryEx(IComputer computer, ILdapCredentials credentials, bool showAdvanced, bool multiselect) {
            InitializeComponent();

            this._computer = computer;
            this._credentials = credentials;
            // Starts empty; the first type selection in Init adds the first entry.
            this._attributeList = new SortedDictionary<string, DataTable>();
            this._multiSelect = multiselect;

            this.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_CAPTION");

            this.lblTitle.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_TITLE");
            this.lblTitleDesc.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_TITLEDESC");
            this.lblFind.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLFIND");
            this.lblIn.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLLOCATION");
            this.lblCriterias.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLCRITERIA");            
            this.lblSearchResult.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLSEARCHRESULT");

            this.colField.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLFIELD");
            this.colCriteria.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLCONDITION");
            this.colValue.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_CRITERIA_COLVALUE");

            this.colName.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLNAME");
            this.colType.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLTYPE");
            this.colDesc.Title = Resources.ResourceUtils.GetString("FRMLDAPQUERY_RESULT_COLDESCRIPTION");

            tabStandard.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_TABSTANDARD");
            tabAdvanced.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_TABADVANCED");
            btnBrowse.Text = Resources.ResourceUtils.GetString("BTN_BROWSE_STR");
            btnClearAll.Text = Resources.ResourceUtils.GetString("BTN_CLEARALL");
            btnFind.Text = Resources.ResourceUtils.GetString("BTN_PREVIEW");
            btnFindStd.Text = Resources.ResourceUtils.GetString("BTN_FIND");
            btnOK.Text = Resources.ResourceUtils.GetString("BTN_OK");
            btnCancel.Text = Resources.ResourceUtils.GetString("BTN_CANCEL");
            btnHelp.Text = Resources.ResourceUtils.GetString("BTN_HELP");

            // With showAdvanced false the Advanced tab is hidden, so the user is left with the
            // Standard tab.
            if(!showAdvanced) {
                this.tabAdvanced.Visible = false;
            }

            this.gridResults.RowSelectorPane.Visible = true;
            // multiselect only governs the Standard results grid; Advanced mode sets selection to
            // None, and switching back restores this.
            this.gridResults.SelectionMode = multiselect ? System.Windows.Forms.SelectionMode.MultiExtended : System.Windows.Forms.SelectionMode.One;
        }

        /// <summary>
        /// Must be called after construction and before the dialog is shown. Selecting the first
        /// find type builds the show-for row and the field list.
        /// </summary>
        public void Init() {
            // Each condition item keeps its display text in column 0 and its enum value in column
            // 1. Items[0] is Equals, which other handlers use as the default.
            comboCriteriasCondition.Items.Add(new Xceed.Editors.ComboBoxItem(Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS"), CriteriaConditionEnum.Equals));
            comboCriteriasCondition.Items.Add(new Xceed.Editors.ComboBoxItem(Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH"), CriteriaConditionEnum.BeginsWith));
            comboCriteriasCondition.Items.Add(new Xceed.Editors.ComboBoxItem(Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH"), CriteriaConditionEnum.EndsWith));
            comboCriteriasCondition.Items.Add(new Xceed.Editors.ComboBoxItem(Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT"), CriteriaConditionEnum.Present));
            comboCriteriasCondition.Items.Add(new Xceed.Editors.ComboBoxItem(Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT"), CriteriaConditionEnum.NotPresent));
            // Wired here in code rather than in the designer, so the lock on the value cell only
            // works once Init has run.
            comboCriteriasCondition.Validating += new Xceed.Grid.Editors.ValidatingEditorEventHandler(comboCriteriasCondition_Validating);

            // Column 1 of each item carries its LDAPSearchTypeEnum, which
            // comboFind_SelectedIndexChanged and DoSearch read back.
            comboFind.Items.Add("Users", LDAPSearchTypeEnum.Users);
            comboFind.Items.Add("Groups", LDAPSearchTypeEnum.Groups);
            comboFind.Items.Add("Organizational units", LDAPSearchTypeEnum.OrganizationalUnits);            
            comboFind.SelectedIndex = 0;

            // The first location is the whole directory: the naming context of the given computer,
            // or of the current domain when none is given. Its path sits in column 2, which Path
            // reads.
            if(this._computer != null) {
                // Image 0 marks a whole-directory entry; entries added later by Browse use image
                // 1.
                comboLocation.Items.Add(imageListLocation.Images[0], Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOLOCATION_SERVER_ENTIRE", this._computer.Name), ActiveDirectoryAccess.GetNamingContext(this._computer, this._credentials));
            } else {
                comboLocation.Items.Add(imageListLocation.Images[0], Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOLOCATION_ENTIRE"), ActiveDirectoryAccess.GetNamingContext());
            }
            // Selecting the first entry makes Path return its stored naming context.
            comboLocation.SelectedIndex = 0;

            // Size handlers only run on changes, so widths are synced once by hand here.
            this.combo_SizeChanged(this.comboFind, new EventArgs());
            // colField and colCriteria go through the Column branch, comboFind and comboLocation
            // through the WinComboBox branch.
            this.combo_SizeChanged(this.comboLocation, new EventArgs());
            this.combo_SizeChanged(this.colField, new EventArgs());
            this.combo_SizeChanged(this.colCriteria, new EventArgs());

            // The two grids also get their column widths set once here, as their Resize handlers
            // have not fired yet.
            this.grid_Resize(this.gridCriterias, new EventArgs());
            this.grid_Resize(this.gridResults, new EventArgs());
        }

        /// <summary>
        /// Handles condition edits in both data rows and the insertion row, since it looks up the
        /// VALUE cell through the edited cell's parent row.
        /// </summary>
        void comboCriteriasCondition_Validating(object sender, ValidatingEditorEventArgs e) {
            // Indexes 3 and 4 are Present and Not present, in the order Init adds them. Those
            // conditions take no value, so the value cell is locked and emptied. Reordering the
            // items in Init changes what this test catches.
            if((e.Control as WinComboBox).SelectedIndex > 2) {
                // CanBeCurrent false keeps keyboard navigation out of the locked cell, and the
                // null value stops an old value from reaching SearchFilter.
                e.Cell.ParentRow.Cells["VALUE"].ReadOnly = true;
                e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent = false;
                e.Cell.ParentRow.Cells["VALUE"].Value = null;
            } else {
                // Picking Equals, Starts with or Ends with again reopens the cell, but its earlier
                // value is not restored.
                e.Cell.ParentRow.Cells["VALUE"].ReadOnly = false;
                e.Cell.ParentRow.Cells["VALUE"].CanBeCurrent = true;
            }
        }

        private void grid_Resize(object sender, EventArgs e) {
            // Wired to the Resize event of both grids, so the sender is one of them.
            GridControl grid = (GridControl)sender;

            // Columns share the grid width minus 50 pixels. The hidden ORDER column also gets a
            // width but is not counted. A 532-pixel criteria grid with three visible columns gives
            // 482 / 3 = 160 each.
            int width = grid.Width - 50;
            // Both grids have three visible columns, so the divisor here is 3 for either one.
            int columns = this.GetVisibleColumnCount(grid.Columns);
            foreach(Column c in grid.Columns) {
                c.Width = Convert.ToInt32(width / columns);
            }
        }

        /// <summary>
        /// Empties the added criteria while keeping the show-for row, so Standard mode and the base
        /// objectClass test still hold.
        /// </summary>
        private void btnClearAll_Click(object sender, System.EventArgs e) {
            // Count is read again on every pass, so the loop stops once only ORDER 0 rows are
            // left.
            for(int i = 0; i < gridCriterias.DataRows.Count; i++) {
                // Remove all rows, except for the search/showfor rows.
                if((gridCriterias.DataRows[i].Cells["ORDER"].Value == null) ||
                   (((int)gridCriterias.DataRows[i].Cells["ORDER"].Value) != 0)) {
                    // Removing a row shifts the next one into index i, so i steps back to check it
                    // again. Only the show-for row has ORDER 0, so it survives; rows with no ORDER
                    // yet are removed.
                    gridCriterias.DataRows[i--].Remove();
                }
            }
        }

        /// <summary>
        /// Keeps a drop-down as wide as its combo or column, with height unchanged. The sender may
        /// be a column, a grid editor or a WinComboBox.
        /// </summary>
        private void combo_SizeChanged(object sender, EventArgs e) {
            // A Column must carry a ComboBoxEditor as its CellEditorManager; for colField and
            // colCriteria that is comboCriteriasField and comboCriteriasCondition.
            if(sender is Column)
                ((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl.DropDownSize = new Size((sender as Column).Width, ((sender as Column).CellEditorManager as ComboBoxEditor).TemplateControl.DropDownSize.Height);
            else if(sender is ComboBoxEditor)
                (sender as ComboBoxEditor).TemplateControl.DropDownSize = new Size((sender as ComboBoxEditor).TemplateControl.ClientSize.Width, (sender as ComboBoxEditor).TemplateControl.DropDownSize.Height);
            else
                (sender as WinComboBox).DropDownSize = new Size((sender as WinComboBox).Width, (sender as WinComboBox).DropDownSize.Height);
        }

        /// <summary>
        /// Maps the selected type to an objectClass name, keeps the show-for row in step with it
        /// and rebinds the Field list. btnBrowse_Click also calls it directly after clearing the
        /// cache.
        /// </summary>
        private void comboFind_SelectedIndexChanged(object sender, EventArgs e) {
            DataRow showForRow;

            // The show-for row lives in comboFind.Tag. It is created once with ORDER 0, read-only
            // and unselectable, so it sorts first and is left alone by Clear all and Delete.
            if(this.comboFind.Tag == null) {
                // AddNew opens an edit on the new row; EndEdit commits it before the row is
                // locked, because a read-only row could not take the ORDER value.
                showForRow = (DataRow)this.gridCriterias.DataRows.AddNew();
                showForRow.Cells["ORDER"].Value = 0;
                showForRow.EndEdit();
                // ReadOnly, CanBeSelected false and AllowCellNavigation false together stop the
                // user from editing, deleting or tabbing into the row.
                showForRow.ReadOnly = true;
                showForRow.CanBeSelected = false;
                showForRow.AllowCellNavigation = false;
                this.comboFind.Tag = showForRow;
            } else {
                showForRow = (DataRow)this.comboFind.Tag;
            }

            string objectClass = null;
            // With no selection the row is removed and the Tag reset, so the next selection starts
            // by creating a fresh show-for row.
            if(this.comboFind.SelectedIndex == -1) {
                if(showForRow != null)
                    showForRow.Remove();
                showForRow = null;
                this.comboFind.Tag = null;
            } else {
                // Column 1 of a find item holds its LDAPSearchTypeEnum.
                switch((LDAPSearchTypeEnum)this.comboFind.SelectedItem[1]) {
                    case LDAPSearchTypeEnum.Users:
                        objectClass = "user";
                        break;
                    case LDAPSearchTypeEnum.Groups:
                        objectClass = "group";
                        break;
                    case LDAPSearchTypeEnum.OrganizationalUnits:
                        objectClass = "organizationalUnit";
                        break;
                    // Custom drops the show-for row, so in Advanced mode only the rows the user
                    // adds make up the filter.
                    case LDAPSearchTypeEnum.Custom:
                        showForRow.Remove();
                        showForRow = null;
                        this.comboFind.Tag = null;
                        break;
                }
            }

            try {
                // objectClass is null for Custom and when nothing is selected. SortedDictionary
                // rejects a null key, so the catch below ends the method here and the field list
                // keeps its previous binding. Field lists are cached per class until a new
                // location is browsed.
                if(!_attributeList.ContainsKey(objectClass)) {
                    // GetAttributes asks the schema, which can be slow, so each class is looked up
                    // only once while the cache is kept.
                    _attributeList.Add(objectClass, this.GetAttributes(objectClass));
                }
                comboCriteriasField.SetDataBinding(_attributeList[objectClass], null);
                if(showForRow != null) {
                    showForRow.Cells["FIELD"].Value = "objectClass";
                    // The criteria cell holds the condition's display text, which is the first
                    // value of the combo item. SearchFilter picks the operator by comparing
                    // against the same resource strings.
                    showForRow.Cells["CRITERIA"].Value = comboCriteriasCondition.Items[0].Values[0];
                    // For Users the finished row reads objectClass, Equals, user, which
                    // SearchFilter turns into (objectClass=user).
                    showForRow.Cells["VALUE"].Value = objectClass;
                    // Gray sets the row apart from user criteria; it is the only row drawn that
                    // way.
                    showForRow.ForeColor = Color.Gray;
                }
            } catch { }
        }

        /// <summary>
        /// grid_Resize divides the grid width by this count, so hidden columns such as ORDER do not
        /// shrink the visible ones.
        /// </summary>
        private int GetVisibleColumnCount(ColumnList cl) {
            int count = 0;
            foreach(Column c in cl) {
                if(c.Visible) count++;
            }
            return count;
        }

        private int GetHighestOrderId(DataRowList drl) {
            int id = 0;
            foreach(DataRow dr in drl) {
                // The int? cast lets a null ORDER be compared without an unboxing error.
                if((int?)dr.Cells["ORDER"].Value > id)
                    id = (int)dr.Cells["ORDER"].Value;
            }
            // Returns one above the largest ORDER, so new criteria sort after existing ones and
            // the show-for row at 0 stays first. Rows 0, 3 and 5 give 6, and an empty grid gives
            // 1. A null ORDER compares false and is ignored.
            return ++id;
        }

        private void gridCriterias_insertionRow_EditBegun(object sender, EventArgs e) {
            // Items[0] is Equals because Init adds it first; the cell takes that item's display
            // text, as the show-for row does.
            if(this.gridCriterias_insertionRow.Cells["CRITERIA"].Value == null)
                gridCriterias_insertionRow.Cells["CRITERIA"].Value = this.comboCriteriasCondition.Items[0].Values[0];

            // A Present or Not present choice may have locked the insertion row's value cell. Each
            // new edit starts editable, with Equals as the default condition.
            this.gridCriterias_insertionRow.Cells["VALUE"].ReadOnly = false;
            this.gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent = true;
        }

        private void gridCriterias_insertionRow_EndingEdit(object sender, CancelEventArgs e) {
            // The field editor allows no free text, so a non-empty FIELD is always a name from the
            // bound attribute list.
            if(string.IsNullOrEmpty((string)gridCriterias_insertionRow.Cells["FIELD"].Value)) {
                // A criterion needs a field; without one the row is not inserted.
                e.Cancel = true;
            }
        }

        private void gridCriterias_insertionRow_RowInserted(object sender, RowInsertedEventArgs e) {
            // Numbering happens only once the row is committed, so a cancelled insert uses up no
            // ORDER value.
            e.DataRow.Cells["ORDER"].Value = GetHighestOrderId(this.gridCriterias.DataRows);
            // The new row inherits the value cell's lock, so a Present or Not present criterion
            // keeps its value cell closed.
            e.DataRow.Cells["VALUE"].ReadOnly = gridCriterias_insertionRow.Cells["VALUE"].ReadOnly;
            e.DataRow.Cells["VALUE"].CanBeCurrent = gridCriterias_insertionRow.Cells["VALUE"].CanBeCurrent;
        }

        private void gridCriterias_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Typing into an editable cell that is not yet being edited starts editing. Return and
            // navigation keys keep their normal meaning.
            if(this.gridCriterias.CurrentCell != null &&
               e.KeyCode != Keys.Return &&
               e.KeyCode != Keys.Left && e.KeyCode != Keys.Right &&
               e.KeyCode != Keys.Up && e.KeyCode != Keys.Down &&
               e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior &&
               e.KeyCode != Keys.Home && e.KeyCode != Keys.End &&
               !this.gridCriterias.CurrentCell.ReadOnly &&
               !this.gridCriterias.CurrentCell.IsBeingEdited) {
                // EnterEdit runs before the key is handled, so the first keystroke goes into the
                // new edit rather than being lost.
                this.gridCriterias.CurrentCell.EnterEdit();
            }
        }

        private void gridCriterias_KeyDown(object sender, KeyEventArgs e) {
            // While the insertion row is being edited, Delete belongs to its editor. The show-for
            // row cannot be selected, so it is never removed here.
            if(e.KeyData == Keys.Delete &&
               !this.gridCriterias_insertionRow.IsBeingEdited &&
               this.gridCriterias.SelectedRows.Count > 0) {
                // The grid allows one selected row, so only SelectedRows[0] can be there to
                // remove.
                this.gridCriterias.DataRows.Remove((DataRow)this.gridCriterias.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Clicking the read-only text area toggles the drop-down, since no text can be typed
        /// there.
        /// </summary>
        private void combo_TextBoxArea_Click(object sender, EventArgs e) {
            ((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown = !((sender as ComboBoxTextBoxArea).Parent as WinComboBox).DroppedDown;
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            // The browse dialog starts from the current computer and credentials, so the user
            // browses from where this dialog already points.
            using(frmBrowseForLDAPRoot dlg = new frmBrowseForLDAPRoot(this._computer, this._credentials, true)) {
                using(new SleepCursor(this)) {
                    // FillADList runs under the wait cursor, before the dialog is shown.
                    dlg.FillADList();
                }
                if(dlg.ShowDialog(this) == DialogResult.OK) {
                    // The chosen computer and credentials are taken over first, so the
                    // GetObjectName calls below bind with them.
                    this._computer = dlg.Computer;
                    this._credentials = dlg.Credentials;

                    foreach(ComboBoxItem item in comboLocation.Items) {
                        // Paths are compared case-insensitively; a location already listed is just
                        // selected.
                        if(string.Compare((string)item[2], dlg.SelectedDirectoryEntry.Path, true) == 0) {
                            comboLocation.SelectedItem = item;
                            return;
                        }
                    }
                    // The selected location does not already exist in the combo, so lets add it and select it.
                    comboLocation.Items.Add(
                        this.imageListLocation.Images[1],
                        dlg.UseDefaultComputer ? ActiveDirectoryAccess.GetObjectName(dlg.SelectedDirectoryEntry.Path, _credentials, this._credentials != null ? this._credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None) : string.Format("{0}/{1}", dlg.Computer.Name, ActiveDirectoryAccess.GetObjectName(dlg.SelectedDirectoryEntry.Path, _credentials, this._credentials != null ? this._credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None)),
                        dlg.SelectedDirectoryEntry.Path);
                    // The item just added is the last one, so Count - 1 selects it.
                    comboLocation.SelectedIndex = comboLocation.Items.Count - 1;

                    // The computer and credentials may have changed, and attribute lists come from
                    // their schema. So the cache is dropped and the field list is rebuilt.
                    this._attributeList.Clear();
                    // The call is made with this form as sender; the handler only reads comboFind,
                    // so the sender does not matter.
                    comboFind_SelectedIndexChanged(this, new EventArgs());
                }
            }
        }

        private void btnStop_Click(object sender, System.EventArgs e) {
            // Only raises the flag; DoSearch stops after the row it is working on.
            btnStop.Tag = true;
        }

        /// <summary>
        /// Advanced Preview checks the criteria first; a failed check returns before any control is
        /// locked.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e) {
            if(!this.DoValidation())
                return;

            // SetControlsEnabledForSearch(true) stores false in btnStop.Tag, which DoSearch needs
            // before its first stop check.
            SetControlsEnabledForSearch(true);
            DoSearch();
        }

        /// <summary>
        /// Closes with OK only after the mode's check passes; on failure the message box shows and
        /// the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            // Standard needs a chosen result. Advanced only validates, since its preview grid
            // allows no selection and the caller reads the filter instead.
            switch(_mode) {
                case LDAPQueryMode.Standard:
                    if(gridResults.SelectedRows.Count == 0) {
                        MessageBox.Show(this,
                            Resources.ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOOBJECTSELECTED"),
                            Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    break;
                case LDAPQueryMode.Advanced:
                    if(!this.DoValidation()) {
                        return;
                    }
                    break;
            }

            // The caller checks for DialogResult.OK before reading SelectedObjects, SearchFilter
            // or Path.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Locks everything that could change the location, criteria or mode, or close the dialog,
        /// while a search runs. Ending a search sets the Stop flag back to true and clears the
        /// status text.
        /// </summary>
        private void SetControlsEnabledForSearch(bool isSearching) {
            // When a search ends, gridCriterias goes back to SelectionMode One, the same value the
            // designer gives it.
            gridCriterias.ReadOnly = isSearching;
            gridCriterias.SelectionMode = isSearching ? System.Windows.Forms.SelectionMode.None : System.Windows.Forms.SelectionMode.One;
            gridCriterias.AllowCellNavigation = !isSearching;
            comboFind.Enabled = !isSearching;
            comboLocation.Enabled = !isSearching;
            btnBrowse.Enabled = !isSearching;
            btnOK.Enabled = !isSearching;
            btnCancel.Enabled = !isSearching;
            btnFind.Enabled = !isSearching;
            btnFindStd.Enabled = !isSearching;
            btnStop.Enabled = isSearching;
            // The flag is false during a search and true once it ends.
            btnStop.Tag = !isSearching;
            btnStopStd.Enabled = isSearching;
            btnClearAll.Enabled = !isSearching;
            tabStandard.Enabled = !isSearching;
            tabAdvanced.Enabled = !isSearching;
            
            if(!isSearching) statusText.Text = "";
            // Progress is reset both when a search starts and when it ends, so a search that finds
            // nothing still shows an empty bar.
            statusProgress.Value = 0;
        }

        /// <summary>
        /// Returns false after showing the first problem found. It requires a value in every
        /// unlocked VALUE cell and at least one row.
        /// </summary>
        private bool DoValidation() {
            // Pending edits are committed first so values still held in an editor get checked.
            if(gridCriterias_insertionRow.IsBeingEdited) {
                gridCriterias_insertionRow.EndEdit();
            }

            foreach(DataRow dr in gridCriterias.DataRows) {
                // Open row edits are committed one by one, so the VALUE read below is the
                // committed one.
                if(dr.IsBeingEdited) dr.EndEdit();
                // Locked value cells belong to Present or Not present criteria and need no value.
                if(!dr.Cells["VALUE"].ReadOnly && string.IsNullOrEmpty((string)dr.Cells["VALUE"].Value)) {
                    // The message is formatted with that row's FIELD so the user can tell which
                    // criterion is missing its value.
                    MessageBox.Show(this,
                        Resources.ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOVALUE", dr.Cells["FIELD"].Value),
                        Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The show-for row counts here, so this fails only when it is absent, as with Custom,
            // and no criteria were added.
            if(gridCriterias.DataRows.Count <= 0) {
                MessageBox.Show(this,
                    Resources.ResourceUtils.GetString("FRMLDAPQUERY_VALIDATION_NOCRITERIA"),
                    Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Searches for objects and lists them in the gridResults grid.
        /// </summary>
        private void DoSearch() {
            // The status text and bar are set before the grid is cleared; ReportProgress also
            // pumps messages, so this repaints the status bar first.
            this.ReportProgress(0, "Searching...");
            // Results from any earlier search are dropped, including ones restored from a tab
            // snapshot.
            this.gridResults.DataRows.Clear();
            try {
                // Path returns "" when its lookup fails; the DirectoryEntry is still built with
                // it, and any error from using it lands in the catch below.
                using(DirectoryEntry ldapEntry = new DirectoryEntry(this.Path)) {
                    // Without credentials the entry binds as the current Windows user.
                    if(_credentials != null) {
                        ldapEntry.Username = _credentials.UserName;
                        ldapEntry.Password = _credentials.Password;
                        ldapEntry.AuthenticationType = _credentials.Authentication;
                    }
                    // SearchFilter follows the current _mode, so Standard and Advanced searches
                    // differ only in the filter they pass here.
                    using(System.DirectoryServices.DirectorySearcher searchUsers = new System.DirectoryServices.DirectorySearcher(ldapEntry, this.SearchFilter)) {
                        // Subtree scope covers the base object and everything below it, so a
                        // browsed container is searched in full.
                        searchUsers.SearchScope = System.DirectoryServices.SearchScope.Subtree;

                        SearchResultCollection searchResults = searchUsers.FindAll();
                        int total = searchResults.Count;

                        foreach(System.DirectoryServices.SearchResult searchResult in searchResults) {
                            // Check search type against searchResult objectClass.
                            switch((LDAPSearchTypeEnum)comboFind.SelectedItem[1]) {
                                case LDAPSearchTypeEnum.Users:
                                    // Only the last objectClass value is compared, which in the
                                    // directory is the most specific class. A computer account
                                    // lists top, person, organizationalPerson, user, computer. It
                                    // ends in "computer", so it is skipped under Users even though
                                    // (objectClass=user) matched it. Custom has no case, so every
                                    // result is kept.
                                    if(string.Compare("user", (string)searchResult.Properties["objectClass"][searchResult.Properties["objectClass"].Count - 1], true) != 0) continue;
                                    break;
                                case LDAPSearchTypeEnum.Groups:
                                    if(string.Compare("group", (string)searchResult.Properties["objectClass"][searchResult.Properties["objectClass"].Count - 1], true) != 0) continue;
                                    break;
                                case LDAPSearchTypeEnum.OrganizationalUnits:
                                    if(string.Compare("organizationalUnit", (string)searchResult.Properties["objectClass"][searchResult.Properties["objectClass"].Count - 1], true) != 0) continue;
                                    break;
                            }

                            // The row is added only after the type check passes, so skipped
                            // results leave no empty rows behind.
                            DataRow dr = this.gridResults.DataRows.AddNew();
                            // The LdapObject stays in the row's Tag for SelectedObjects. Only the
                            // DirectoryEntry opened for name and description is disposed here.
                            ILdapObject result = new LdapObject(searchResult.Path, this._credentials);
                            DirectoryEntry de = result.GetDirectoryEntry();
                            try {
                                dr.Cells["NAME"].Value = ActiveDirectoryAccess.GetObjectName(result, false);
                                dr.Cells["TYPE"].Value = de.SchemaClassName;
                                // With no description the cell gets an empty string; with several
                                // values only the first one is shown.
                                dr.Cells["DESC"].Value = de.Properties.Contains("description") ? de.Properties["description"][0] : "";
                                dr.Tag = result;
                                // EndEdit commits the row before it counts toward the progress
                                // percentage below.
                                dr.EndEdit();
                            } finally {
                                if(de != null) de.Dispose();
                            }

                            // The percentage counts kept rows against all results, skipped ones
                            // included. 40 kept out of 50 found shows 80%.
                            this.ReportProgress(MathUtils.GetPercentage(this.gridResults.DataRows.Count, total), "Searching...");

                            // The Stop buttons set this flag, and their clicks only get through
                            // because ReportProgress pumps messages. The unboxing needs a bool
                            // here. SetControlsEnabledForSearch(true) stores false before every
                            // DoSearch call.
                            if((bool)btnStop.Tag) {
                                break;
                            }
                        }
                    }
                }
            } catch(System.Exception ex) {
                MessageBox.Show(this,
                    Resources.ResourceUtils.GetString("FRMLDAPQUERY_ERR_SEARCHINGFAILED", ex.Message), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after a finished search, a Stop or a caught error, so the controls are
            // unlocked in all three cases.
            this.ReportProgress(0, "");
            this.SetControlsEnabledForSearch(false);
        }

        /// <summary>
        /// Sets the status text and bar together; DoSearch calls it before the search, after each
        /// listed row and at the end.
        /// </summary>
        private void ReportProgress(int percent, string message) {
            this.statusText.Text = message;
            this.statusProgress.Value = percent;
            // Pumps the message queue so the status bar repaints and Stop clicks are handled while
            // the search runs on the UI thread. The controls disabled in
            // SetControlsEnabledForSearch keep these pumped messages from starting another search
            // or changing the query.
            Application.DoEvents();
        }

        /// <summary>
        /// Creates and returns a sorted (alphabetically) DataTable of possible attributes to search for. Used in the find criteria list.
        /// </summary>
        private DataTable GetAttributes(string objectClass) {
            // Builds the one-column table the Field editor binds to. DisplayFormat %NAME% shows
            // this NAME column.
            using(new SleepCursor(this)) {
                DataTable dt = new DataTable("ATTRIBUTES");
                dt.Columns.Add("NAME", typeof(string));

                foreach(string name in this.GetSortedAttributes(objectClass)) {
                    // Rows are added in the order GetSortedAttributes returns them, so the list
                    // shows names sorted by the default string comparer.
                    dt.Rows.Add(name);
                }

                return dt;
            }
        }

        /// <summary>
        /// Retrieves a list of possible attributes to search for and sorts them (alphabetically).
        /// </summary>
        private List<string> GetSortedAttributes(string objectClass) {
            // Reads attribute names from the schema of the chosen server. A failure at any step is
            // swallowed and returns the names gathered so far, possibly none.
            using(new SleepCursor(this)) {
                // Only the keys are used; the values stay null. Keys are kept sorted by the
                // default string comparer.
                SortedList<string, string> propList = new SortedList<string, string>();
                try {
                    IComputer computer = this._computer;
                    ILdapCredentials credentials = this._credentials;

                    // Without a chosen computer, the schema is read from any domain controller of
                    // this machine's domain, using the caller's own identity.
                    if(computer == null) {
                        computer = new Data.Common.Computer(ProductTypeEnum.Workstation, new Interop.ActiveDS.ADSystemInfo().GetAnyDCName(), 0);
                        credentials = null;
                    }
                
                    // DirectoryServer context type means the schema is read from that one server
                    // rather than from a domain.
                    DirectoryContext context = ActiveDirectoryAccess.GetDirectoryContext(DirectoryContextType.DirectoryServer, computer, credentials);
                    ActiveDirectorySchema schema = ActiveDirectorySchema.GetSchema(context);

                    // An empty class name lists every attribute in the schema.
                    if(string.IsNullOrEmpty(objectClass)) {
                        foreach(ActiveDirectorySchemaProperty item in schema.FindAllProperties()) {
                            propList.Add(item.Name, null);
                        }
                    } else {
                        // For "user" the schema class user is looked up, and GetAllProperties
                        // gives its mandatory and optional attributes.
                        ActiveDirectorySchemaClass cls = schema.FindClass(objectClass);
                        foreach(ActiveDirectorySchemaProperty item in cls.GetAllProperties()) {
                            propList.Add(item.Name, null);
                        }
                    }
                } catch { }

                // The keys come out already sorted, so the list needs no further sorting.
                return new List<string>(propList.Keys);
            }
        }

        #region Public accessors
        /// <summary>
        /// Returns the credentials passed to the constructor, or the ones chosen in Browse if that
        /// dialog was confirmed.
        /// </summary>
        public ILdapCredentials Credentials {
            get {
                return this._credentials;
            }
        }

        public string Path {
            get {
                try {
                    // Column 2 of a location item is its PATH. An empty path falls back to the
                    // naming context, and any failure, such as no selection, gives "".
                    if(string.IsNullOrEmpty((string)this.comboLocation.SelectedItem[2])) {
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
        /// Built anew on each read from the current grid rows, so it reflects edits made since the
        /// last search.
        /// </summary>
        public string SearchFilter {
            get {
                StringBuilder filter = new StringBuilder();
                DataRow dr;

                switch(this._mode) {
                    // Standard mode ignores added criteria and uses only the show-for row, e.g.
                    // (objectClass=group). With no such row the filter is empty.
                    case LDAPQueryMode.Standard:
                        if(this.comboFind.Tag != null) {
                            dr = (DataRow)this.comboFind.Tag;

                            filter.Append("(");
                            // Field and value are written as they stand, e.g. FIELD objectClass
                            // and VALUE group give (objectClass=group).
                            filter.Append(dr.Cells["FIELD"].Value);
                            filter.Append("=");
                            filter.Append(dr.Cells["VALUE"].Value);
                            filter.Append(")");
                        }
                        break;
                    // The show-for row is one of the grid's data rows, so it is part of the
                    // Advanced filter whenever it exists.
                    case LDAPQueryMode.Advanced:
                        // Several rows are ANDed together. The show-for row objectClass=user plus
                        // a cn starts-with "ad" row gives (&(objectClass=user)(cn=ad*)). A single
                        // row is written without the (& ) wrapper. Rows come in ORDER, since the
                        // grid sorts on that column.
                        if(this.gridCriterias.DataRows.Count > 1) {
                            filter.Append("(&");
                        }
                        foreach(DataRow dr2 in this.gridCriterias.DataRows) {
                            // Conditions are matched by their localized display text, so these
                            // resource keys must match the ones Init gives the combo. A row that
                            // matches none of them adds nothing to the filter.
                            if((string)dr2.Cells["CRITERIA"].Value == Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_EQUALS")) {
                                filter.Append("(");
                                filter.Append(dr2.Cells["FIELD"].Value);
                                filter.Append("=");
                                filter.Append(dr2.Cells["VALUE"].Value);
                                filter.Append(")");
                            } else if((string)dr2.Cells["CRITERIA"].Value == Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_STARTSWITH")) {
                                filter.Append("(");
                                filter.Append(dr2.Cells["FIELD"].Value);
                                filter.Append("=");
                                filter.Append(dr2.Cells["VALUE"].Value);
                                // A cn row with Starts with and value ad gives (cn=ad*).
                                filter.Append("*)");
                            } else if((string)dr2.Cells["CRITERIA"].Value == Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_ENDSWITH")) {
                                filter.Append("(");
                                filter.Append(dr2.Cells["FIELD"].Value);
                                // Ends with puts the wildcard first, so cn with value ad gives
                                // (cn=*ad).
                                filter.Append("=*");
                                filter.Append(dr2.Cells["VALUE"].Value);
                                filter.Append(")");
                            } else if((string)dr2.Cells["CRITERIA"].Value == Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_PRESENT")) {
                                filter.Append("(");
                                filter.Append(dr2.Cells["FIELD"].Value);
                                // Present ignores VALUE; a mail row gives (mail=*).
                                filter.Append("=*)");
                            } else if((string)dr2.Cells["CRITERIA"].Value == Resources.ResourceUtils.GetString("FRMLDAPQUERY_COMBOCONDITION_NOTPRESENT")) {
                                filter.Append("(!(");
                                filter.Append(dr2.Cells["FIELD"].Value);
                                // Not present negates the presence test, so a mail row gives
                                // (!(mail=*)).
                                filter.Append("=*))");
                            }
                        }
                        if(this.gridCriterias.DataRows.Count > 1) {
                            filter.Append(")");
                        }
                        break;
                }

                return filter.ToString();
            }
        }

        /// <summary>
        /// Standard means the caller should read SelectedObjects; Advanced means it should read
        /// SearchFilter and Path.
        /// </summary>
        public LDAPQueryMode Mode {
            get {
                return _mode;
            }
        }

        /// <summary>
        /// Returns an empty list when nothing is selected. In Advanced mode the results grid allows
        /// no selection, so the list is empty there.
        /// </summary>
        public List<ILdapObject> SelectedObjects {
            get {
                List<ILdapObject> selection = new List<ILdapObject>();
                foreach(DataRow dr in this.gridResults.SelectedRows) {
                    selection.Add((ILdapObject)dr.Tag);
                }
                return selection;
            }
        }
        #endregion Public accessors


        #region Cache

        /// <summary>
        /// Snapshot of a tab's find-type index and result rows, keyed by column field name, along
        /// with each row's Tag. Row dictionaries are keys compared by reference, so identical rows
        /// stay distinct.
        /// </summary>
        public class LDAPQueryResultCache {
            /// <summary>
            /// Stores the position, not the enum value, so Restore assumes the combo has been
            /// refilled with the same items in the same order.
            /// </summary>
            int FindComboBox;
            /// <summary>
            /// Each key is one row's field name to value map, and each value is that row's Tag.
            /// </summary>
            Dictionary<Dictionary<string, object>, object> Rows;

            /// <summary>
            /// Copies the selected find index and every result row, cell by cell through each
            /// column's FieldName.
            /// </summary>
            public LDAPQueryResultCache(WinComboBox cb, GridControl grid) {
                FindComboBox = cb.SelectedIndex;
                Rows = new Dictionary<Dictionary<string, object>, object>();
                foreach(DataRow dr in grid.DataRows) {
                    Dictionary<string, object> row = new Dictionary<string, object>();
                    foreach(Column col in grid.Columns) {
                        // Each column's FieldName must have a matching cell in the row, as it does
                        // in the results grid template.
                        row.Add(col.FieldName, dr.Cells[col.FieldName].Value);
                    }
                    Rows.Add(row, dr.Tag);
                }
            }

            public void Restore(WinComboBox cb, GridControl grid) {
                // The index is restored first, which rebuilds the show-for row for that type. Then
                // the result rows are replaced.
                cb.SelectedIndex = FindComboBox;
                // Rows present before the restore are dropped, so the grid holds only the
                // snapshot.
                grid.DataRows.Clear();
                foreach(KeyValuePair<Dictionary<string, object>, object> row in Rows) {
                    DataRow dr = grid.DataRows.AddNew();
                    foreach(KeyValuePair<string, object> field in row.Key) {
                        dr.Cells[field.Key].Value = field.Value;
                    }
                    dr.Tag = row.Value;
                    // EndEdit commits each restored row, as DoSearch does for new results.
                    dr.EndEdit();
                }
            }
        }

        #endregion

        /// <summary>
        /// Opens the LDAPQuery.htm help page with this form as the owner.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e) {
            HelpUtils.ShowHelp(this, "LDAPQuery.htm");
        }

        private void smartTabOption_SelectedItemChanged(object sender, EventArgs e) {
            // Any item other than tabStandard counts as Advanced.
            _mode = (smartTabOption.SelectedItem == tabStandard) ? LDAPQueryMode.Standard : LDAPQueryMode.Advanced;
            switch(_mode) {
                case LDAPQueryMode.Standard:
                    // The snapshot is taken before the combo is cleared and refilled, so it
                    // records the type and results of the tab being left. Each tab's Tag therefore
                    // holds its own last state, which is restored when the tab is shown again.
                    tabAdvanced.Tag = new LDAPQueryResultCache(comboFind, gridResults);
                    gridResults.RowSelectorPane.Visible = true;
                    panelCriteria.Visible = false;
                    btnFindStd.Visible = true;
                    btnStopStd.Visible = true;
                    // _multiSelect restores the selection mode chosen in the constructor, which
                    // the Advanced branch replaced with None.
                    gridResults.SelectionMode = (_multiSelect) ? System.Windows.Forms.SelectionMode.MultiExtended : System.Windows.Forms.SelectionMode.One;
                    gridResults.DataRows.Clear();
                    lblSearchResult.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLSEARCHRESULT");
                    // The list is rebuilt on every switch because Custom search exists only in
                    // Advanced mode; Standard has no index 3.
                    comboFind.Items.Clear();
                    comboFind.Items.Add("Users", LDAPSearchTypeEnum.Users);
                    comboFind.Items.Add("Groups", LDAPSearchTypeEnum.Groups);
                    comboFind.Items.Add("Organizational units", LDAPSearchTypeEnum.OrganizationalUnits);
                    // Setting index 0 raises comboFind_SelectedIndexChanged and rebuilds the
                    // show-for row for Users; a restore below may then switch to the saved type.
                    comboFind.SelectedIndex = 0;

                    if(tabStandard.Tag != null) {
                        (tabStandard.Tag as LDAPQueryResultCache).Restore(comboFind, gridResults);
                    }
                    break;
                case LDAPQueryMode.Advanced:
                    tabStandard.Tag = new LDAPQueryResultCache(comboFind, gridResults);
                    // Brings the results panel forward in the z-order before the criteria panel is
                    // shown.
                    panelResult.BringToFront();
                    panelCriteria.Visible = true;
                    btnFindStd.Visible = false;
                    btnStopStd.Visible = false;
                    gridResults.RowSelectorPane.Visible = false;
                    // With no selection allowed, the Advanced preview only shows matches; OK then
                    // returns the filter, not objects.
                    gridResults.SelectionMode = System.Windows.Forms.SelectionMode.None;
                    gridResults.DataRows.Clear();
                    lblSearchResult.Text = Resources.ResourceUtils.GetString("FRMLDAPQUERY_LBLSEARCHPREVIEW");
                    comboFind.Items.Clear();
                    comboFind.Items.Add("Users", LDAPSearchTypeEnum.Users);
                    comboFind.Items.Add("Groups", LDAPSearchTypeEnum.Groups);
                    comboFind.Items.Add("Organizational units", LDAPSearchTypeEnum.OrganizationalUnits);
                    comboFind.Items.Add("Custom search", LDAPSearchTypeEnum.Custom);
                    comboFind.SelectedIndex = 0;

                    if(tabAdvanced.Tag != null) {
                        (tabAdvanced.Tag as LDAPQueryResultCache).Restore(comboFind, gridResults);
                    }
                    break;
            }
        }

        /// <summary>
        /// Standard search skips validation, because its filter comes from the show-for row alone.
        /// </summary>
        private void btnFindStd_Click(object sender, EventArgs e) {
            // Locks the controls and stores false in the stop flag before searching, as
            // btnFind_Click does.
            SetControlsEnabledForSearch(true);
            DoSearch();
        }

        /// <summary>
        /// Wired to every results cell; a double-click accepts only when exactly one row is
        /// selected.
        /// </summary>
        private void celldataRowTemplate2column1_DoubleClick(object sender, EventArgs e) {
            // A double-click with nothing or with several rows selected does nothing.
            if(gridResults.SelectedRows.Count == 1) {
                btnOK_Click(sender, e);
            }
        }

        /// <summary>
        /// Frees the designer's components container, which holds the tab strip, status bar and
        /// image list, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. It wires the grid, combo and button events handled above, sorts
        /// gridCriterias on the hidden ORDER column, starts gridResults with no selection, and
        /// makes btnOK and btnCancel the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLDAPQueryEx));
            this.lblFind = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.panelResult = new System.Windows.Forms.Panel();
            this.btnFindStd = new Xceed.Editors.WinButton();
            this.lblSearchResult = new System.Windows.Forms.Label();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.gridResults = new Xceed.Grid.GridControl();
            this.colName = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column3 = new Xceed.Grid.DataCell();
            this.dataRowStyle1 = new Xceed.Grid.VisualGridElementStyle();
            this.dataRowStyle2 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column3 = new Xceed.Grid.ColumnManagerCell();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnHelp = new Xceed.Editors.WinButton();
            this.smartTabOption = new Xceed.SmartUI.Controls.TabStrip.SmartTabStrip(this.components);
            this.tabStandard = new Xceed.SmartUI.Controls.TabStrip.Tab("standard");
            this.tabAdvanced = new Xceed.SmartUI.Controls.TabStrip.Tab("advanced");
            this.btnOK = new Xceed.Editors.WinButton();
            this.btnCancel = new Xceed.Editors.WinButton();
            this.panelCriteria = new System.Windows.Forms.Panel();
            this.lblCriterias = new System.Windows.Forms.Label();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.gridCriterias = new Xceed.Grid.GridControl();
            this.colField = new Xceed.Grid.Column();
            this.comboCriteriasField = new Xceed.Grid.Editors.ComboBoxEditor();
            this.colCriteria = new Xceed.Grid.Column();
            this.comboCriteriasCondition = new Xceed.Grid.Editors.ComboBoxEditor();
            this.colValue = new Xceed.Grid.Column();
            this.column4 = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column4 = new Xceed.Grid.DataCell();
            this.dataRowStyle3 = new Xceed.Grid.VisualGridElementStyle();
            this.dataRowStyle4 = new Xceed.Grid.VisualGridElementStyle();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column4 = new Xceed.Grid.ColumnManagerCell();
            this.gridCriterias_insertionRow = new Xceed.Grid.InsertionRow();
            this.cellinsertionRow1FIELD = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1CRITERIA = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1VALUE = new Xceed.Grid.InsertionCell();
            this.cellinsertionRow1column4 = new Xceed.Grid.InsertionCell();
            this.btnFind = new Xceed.Editors.WinButton();
            this.btnStop = new Xceed.Editors.WinButton();
            this.btnClearAll = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboFind = new Xceed.Editors.WinComboBox();
            this.dropDownButton1 = new Xceed.Editors.WinButton();
            this.lblIn = new System.Windows.Forms.Label();
            this.comboLocation = new Xceed.Editors.WinComboBox();
            this.winButton1 = new Xceed.Editors.WinButton();
            this.btnBrowse = new Xceed.Editors.WinButton();
            this.smartStatusBar1 = new Xceed.SmartUI.Controls.StatusBar.SmartStatusBar(this.components);
            this.statusText = new Xceed.SmartUI.Controls.StatusBar.SpringPanel();
            this.statusProgress = new Xceed.SmartUI.Controls.StatusBar.ProgressPanel();
            this.comboBoxEditor3 = new Xceed.Grid.Editors.ComboBoxEditor();
            this.comboBoxEditor4 = new Xceed.Grid.Editors.ComboBoxEditor();
            this.panelDesc = new System.Windows.Forms.Panel();
            this.lblTitleDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.panelCaption_sep2 = new System.Windows.Forms.Panel();
            this.panelCaption_sep1 = new System.Windows.Forms.Panel();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.imageListLocation = new System.Windows.Forms.ImageList(this.components);
            this.btnStopStd = new Xceed.Editors.WinButton();
            this.winPanel1.SuspendLayout();
            this.panelResult.SuspendLayout();
            this.winPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartTabOption)).BeginInit();
            this.panelCriteria.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias_insertionRow)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFind)).BeginInit();
            this.comboFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation)).BeginInit();
            this.comboLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).BeginInit();
            this.panelDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(12, 11);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(31, 13);
            this.lblFind.TabIndex = 0;
            this.lblFind.Text = "Find:";
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.panelResult);
            this.winPanel1.Controls.Add(this.panel2);
            this.winPanel1.Controls.Add(this.panelCriteria);
            this.winPanel1.Controls.Add(this.panel3);
            this.winPanel1.Controls.Add(this.smartStatusBar1);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 44);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(623, 369);
            this.winPanel1.TabIndex = 1;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.WindowsClassic;
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.btnStopStd);
            this.panelResult.Controls.Add(this.btnFindStd);
            this.panelResult.Controls.Add(this.lblSearchResult);
            this.panelResult.Controls.Add(this.winPanel3);
            this.panelResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResult.Location = new System.Drawing.Point(0, 172);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(623, 106);
            this.panelResult.TabIndex = 17;
            // 
            // btnFindStd
            // 
            this.btnFindStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFindStd.Location = new System.Drawing.Point(532, 16);
            this.btnFindStd.Name = "btnFindStd";
            this.btnFindStd.Size = new System.Drawing.Size(79, 23);
            this.btnFindStd.TabIndex = 12;
            this.btnFindStd.Text = "Find";
            this.btnFindStd.Click += new System.EventHandler(this.btnFindStd_Click);
            // 
            // lblSearchResult
            // 
            this.lblSearchResult.AutoSize = true;
            this.lblSearchResult.Location = new System.Drawing.Point(12, 0);
            this.lblSearchResult.Name = "lblSearchResult";
            this.lblSearchResult.Size = new System.Drawing.Size(85, 13);
            this.lblSearchResult.TabIndex = 10;
            this.lblSearchResult.Text = "Search preview:";
            // 
            // winPanel3
            // 
            this.winPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winPanel3.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(3));
            this.winPanel3.Controls.Add(this.gridResults);
            this.winPanel3.Location = new System.Drawing.Point(15, 16);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(510, 90);
            this.winPanel3.TabIndex = 11;
            // 
            // gridResults
            // 
            this.gridResults.AllowCellNavigation = false;
            this.gridResults.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridResults.Columns.Add(this.colName);
            this.gridResults.Columns.Add(this.colType);
            this.gridResults.Columns.Add(this.colDesc);
            this.gridResults.DataRowTemplate = this.dataRowTemplate2;
            this.gridResults.DataRowTemplateStyles.Add(this.dataRowStyle1);
            this.gridResults.DataRowTemplateStyles.Add(this.dataRowStyle2);
            this.gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResults.FixedColumnSplitter.Visible = false;
            this.gridResults.FixedHeaderRows.Add(this.columnManagerRow2);
            this.gridResults.GridLineColor = System.Drawing.Color.Transparent;
            this.gridResults.Location = new System.Drawing.Point(0, 0);
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowSelectorPane.Visible = false;
            this.gridResults.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridResults.ShowFocusRectangle = false;
            this.gridResults.Size = new System.Drawing.Size(617, 127);
            this.gridResults.TabIndex = 0;
            this.gridResults.Resize += new System.EventHandler(this.grid_Resize);
            // 
            // colName
            // 
            this.colName.Title = "Name";
            this.colName.VisibleIndex = 0;
            this.colName.Initialize("NAME", typeof(string));
            // 
            // colType
            // 
            this.colType.Title = "Type";
            this.colType.VisibleIndex = 1;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // colDesc
            // 
            this.colDesc.Title = "Description";
            this.colDesc.VisibleIndex = 2;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column2);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column3);
            this.celldataRowTemplate2column1.Initialize("NAME");
            this.celldataRowTemplate2column2.Initialize("TYPE");
            this.celldataRowTemplate2column3.Initialize("DESC");
            this.celldataRowTemplate2column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate2column1_DoubleClick);
            this.celldataRowTemplate2column2.DoubleClick += new System.EventHandler(this.celldataRowTemplate2column1_DoubleClick);
            this.celldataRowTemplate2column3.DoubleClick += new System.EventHandler(this.celldataRowTemplate2column1_DoubleClick);
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column2);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column3);
            this.cellcolumnManagerRow2column1.Initialize("NAME");
            this.cellcolumnManagerRow2column2.Initialize("TYPE");
            this.cellcolumnManagerRow2column3.Initialize("DESC");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.smartTabOption);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 278);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(623, 68);
            this.panel2.TabIndex = 20;
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(16, 36);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(79, 23);
            this.btnHelp.TabIndex = 15;
            this.btnHelp.Text = "help";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // smartTabOption
            // 
            this.smartTabOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.smartTabOption.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.tabStandard,
            this.tabAdvanced});
            this.smartTabOption.Location = new System.Drawing.Point(16, 3);
            this.smartTabOption.Name = "smartTabOption";
            this.smartTabOption.Size = new System.Drawing.Size(510, 21);
            this.smartTabOption.TabIndex = 16;
            this.smartTabOption.Text = "smartTabOption";
            this.smartTabOption.SelectedItemChanged += new System.EventHandler(this.smartTabOption_SelectedItemChanged);
            // 
            // tabStandard
            // 
            this.tabStandard.Name = "tabStandard";
            this.tabStandard.Text = "standard";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Text = "advanced";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(447, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(79, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(532, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // panelCriteria
            // 
            this.panelCriteria.Controls.Add(this.lblCriterias);
            this.panelCriteria.Controls.Add(this.winPanel2);
            this.panelCriteria.Controls.Add(this.btnFind);
            this.panelCriteria.Controls.Add(this.btnStop);
            this.panelCriteria.Controls.Add(this.btnClearAll);
            this.panelCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCriteria.Location = new System.Drawing.Point(0, 35);
            this.panelCriteria.Name = "panelCriteria";
            this.panelCriteria.Size = new System.Drawing.Size(623, 137);
            this.panelCriteria.TabIndex = 18;
            this.panelCriteria.Visible = false;
            // 
            // lblCriterias
            // 
            this.lblCriterias.AutoSize = true;
            this.lblCriterias.Location = new System.Drawing.Point(12, 0);
            this.lblCriterias.Name = "lblCriterias";
            this.lblCriterias.Size = new System.Drawing.Size(51, 13);
            this.lblCriterias.TabIndex = 6;
            this.lblCriterias.Text = "Criterias:";
            // 
            // winPanel2
            // 
            this.winPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.winPanel2.BorderStyle = ((Xceed.Editors.EnhancedBorderStyle)(3));
            this.winPanel2.Controls.Add(this.gridCriterias);
            this.winPanel2.Location = new System.Drawing.Point(15, 16);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(510, 112);
            this.winPanel2.TabIndex = 5;
            // 
            // gridCriterias
            // 
            this.gridCriterias.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCriterias.Columns.Add(this.colField);
            this.gridCriterias.Columns.Add(this.colCriteria);
            this.gridCriterias.Columns.Add(this.colValue);
            this.gridCriterias.Columns.Add(this.column4);
            this.gridCriterias.DataRowTemplate = this.dataRowTemplate1;
            this.gridCriterias.DataRowTemplateStyles.Add(this.dataRowStyle3);
            this.gridCriterias.DataRowTemplateStyles.Add(this.dataRowStyle4);
            this.gridCriterias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCriterias.FixedColumnSplitter.Visible = false;
            this.gridCriterias.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridCriterias.GridLineColor = System.Drawing.Color.Transparent;
            this.gridCriterias.HeaderRows.Add(this.gridCriterias_insertionRow);
            this.gridCriterias.Location = new System.Drawing.Point(0, 0);
            this.gridCriterias.Name = "gridCriterias";
            this.gridCriterias.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridCriterias.SingleClickEdit = true;
            this.gridCriterias.Size = new System.Drawing.Size(532, 110);
            this.gridCriterias.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.column4});
            this.gridCriterias.TabIndex = 0;
            this.gridCriterias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridCriterias_KeyDown);
            this.gridCriterias.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.gridCriterias_PreviewKeyDown);
            this.gridCriterias.Resize += new System.EventHandler(this.grid_Resize);
            // 
            // colField
            // 
            this.colField.CellEditorManager = this.comboCriteriasField;
            this.colField.Title = "Field";
            this.colField.VisibleIndex = 0;
            this.colField.Width = 155;
            this.colField.WidthChanged += new System.EventHandler(this.combo_SizeChanged);
            this.colField.Initialize("FIELD", typeof(string));
            // 
            // comboCriteriasField
            // 
            this.comboCriteriasField.TemplateControl.AllowFreeText = false;
            this.comboCriteriasField.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboCriteriasField.TemplateControl.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("NAME", typeof(string), 214, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboCriteriasField.TemplateControl.Controls.Add(this.comboCriteriasField.TemplateControl.TextBoxArea);
            this.comboCriteriasField.TemplateControl.DisplayFormat = "%NAME%";
            this.comboCriteriasField.TemplateControl.DropDownControl.Size = new System.Drawing.Size(214, 240);
            this.comboCriteriasField.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboCriteriasField.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboCriteriasField.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboCriteriasField.TemplateControl.Name = "";
            this.comboCriteriasField.TemplateControl.TabIndex = 0;
            this.comboCriteriasField.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // colCriteria
            // 
            this.colCriteria.CellEditorManager = this.comboCriteriasCondition;
            this.colCriteria.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
            this.colCriteria.Title = "Condition";
            this.colCriteria.VisibleIndex = 1;
            this.colCriteria.WidthChanged += new System.EventHandler(this.combo_SizeChanged);
            this.colCriteria.Initialize("CRITERIA", typeof(string));
            // 
            // comboCriteriasCondition
            // 
            this.comboCriteriasCondition.TemplateControl.AllowFreeText = false;
            this.comboCriteriasCondition.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboCriteriasCondition.TemplateControl.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("NAME", typeof(string), 214, -1, Xceed.Editors.ColumnSortDirection.None, true),
            new Xceed.Editors.ColumnInfo("TYPE", typeof(short), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboCriteriasCondition.TemplateControl.Controls.Add(this.comboCriteriasCondition.TemplateControl.TextBoxArea);
            this.comboCriteriasCondition.TemplateControl.DataMember = "TYPE";
            this.comboCriteriasCondition.TemplateControl.DisplayFormat = "%NAME%";
            this.comboCriteriasCondition.TemplateControl.DropDownControl.Size = new System.Drawing.Size(214, 80);
            this.comboCriteriasCondition.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboCriteriasCondition.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboCriteriasCondition.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboCriteriasCondition.TemplateControl.Name = "";
            this.comboCriteriasCondition.TemplateControl.TabIndex = 0;
            this.comboCriteriasCondition.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // colValue
            // 
            this.colValue.Title = "Value";
            this.colValue.VisibleIndex = 2;
            this.colValue.Initialize("VALUE", typeof(string));
            // 
            // column4
            // 
            this.column4.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.column4.Visible = false;
            this.column4.VisibleIndex = 3;
            this.column4.Initialize("ORDER", typeof(int));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column4);
            this.celldataRowTemplate1column1.Initialize("FIELD");
            this.celldataRowTemplate1column2.Initialize("CRITERIA");
            this.celldataRowTemplate1column3.Initialize("VALUE");
            this.celldataRowTemplate1column4.Initialize("ORDER");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.AllowColumnResize = false;
            this.columnManagerRow1.AllowSort = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column4);
            this.columnManagerRow1.ShowFixedColumnSplitter = ((Xceed.Grid.ShowFixedColumnSplitter)(1));
            this.cellcolumnManagerRow1column1.Initialize("FIELD");
            this.cellcolumnManagerRow1column2.Initialize("CRITERIA");
            this.cellcolumnManagerRow1column3.Initialize("VALUE");
            this.cellcolumnManagerRow1column4.Initialize("ORDER");
            // 
            // gridCriterias_insertionRow
            // 
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1FIELD);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1CRITERIA);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1VALUE);
            this.gridCriterias_insertionRow.Cells.Add(this.cellinsertionRow1column4);
            this.gridCriterias_insertionRow.EndingEdit += new System.ComponentModel.CancelEventHandler(this.gridCriterias_insertionRow_EndingEdit);
            this.gridCriterias_insertionRow.EditBegun += new System.EventHandler(this.gridCriterias_insertionRow_EditBegun);
            this.gridCriterias_insertionRow.RowInserted += new Xceed.Grid.RowInsertedEventHandler(this.gridCriterias_insertionRow_RowInserted);
            this.cellinsertionRow1FIELD.Initialize("FIELD");
            this.cellinsertionRow1CRITERIA.Initialize("CRITERIA");
            this.cellinsertionRow1VALUE.Initialize("VALUE");
            this.cellinsertionRow1column4.Initialize("ORDER");
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Location = new System.Drawing.Point(531, 16);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(79, 23);
            this.btnFind.TabIndex = 7;
            this.btnFind.Text = "Preview";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(532, 45);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(79, 23);
            this.btnStop.TabIndex = 8;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearAll.Location = new System.Drawing.Point(532, 105);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(79, 23);
            this.btnClearAll.TabIndex = 9;
            this.btnClearAll.Text = "Clear all";
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblFind);
            this.panel3.Controls.Add(this.comboFind);
            this.panel3.Controls.Add(this.lblIn);
            this.panel3.Controls.Add(this.comboLocation);
            this.panel3.Controls.Add(this.btnBrowse);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(623, 35);
            this.panel3.TabIndex = 19;
            // 
            // comboFind
            // 
            this.comboFind.AllowFreeText = false;
            this.comboFind.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Description", typeof(string), 161, -1, Xceed.Editors.ColumnSortDirection.None, true),
            new Xceed.Editors.ColumnInfo("Type", typeof(short), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboFind.Controls.Add(this.dropDownButton1);
            this.comboFind.DisplayFormat = "%Description%";
            this.comboFind.DropDownButton = this.dropDownButton1;
            this.comboFind.DropDownControl.Size = new System.Drawing.Size(296, 64);
            this.comboFind.DropDownControl.TabIndex = 0;
            this.comboFind.Location = new System.Drawing.Point(49, 6);
            this.comboFind.Name = "comboFind";
            this.comboFind.Size = new System.Drawing.Size(174, 22);
            this.comboFind.TabIndex = 1;
            this.comboFind.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.comboFind.TextBoxArea.HideCaret = true;
            this.comboFind.TextBoxArea.Name = "";
            this.comboFind.TextBoxArea.ReadOnly = true;
            this.comboFind.TextBoxArea.TabIndex = 0;
            this.comboFind.TextBoxArea.Click += new System.EventHandler(this.combo_TextBoxArea_Click);
            this.comboFind.SelectedIndexChanged += new System.EventHandler(this.comboFind_SelectedIndexChanged);
            this.comboFind.SizeChanged += new System.EventHandler(this.combo_SizeChanged);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
            this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.dropDownButton1.CanSelect = false;
            this.dropDownButton1.CausesValidation = false;
            this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dropDownButton1.Location = new System.Drawing.Point(156, 0);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(16, 20);
            this.dropDownButton1.TabIndex = 1;
            // 
            // lblIn
            // 
            this.lblIn.AutoSize = true;
            this.lblIn.Location = new System.Drawing.Point(229, 11);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(21, 13);
            this.lblIn.TabIndex = 2;
            this.lblIn.Text = "In:";
            // 
            // comboLocation
            // 
            this.comboLocation.AllowFreeText = false;
            this.comboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLocation.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("IMAGE", typeof(System.Drawing.Image), 20, -1, Xceed.Editors.ColumnSortDirection.None, true),
            new Xceed.Editors.ColumnInfo("NAME", typeof(string), 200, -1, Xceed.Editors.ColumnSortDirection.None, true),
            new Xceed.Editors.ColumnInfo("PATH", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, false)});
            this.comboLocation.Controls.Add(this.winButton1);
            this.comboLocation.DisplayFormat = "%NAME%";
            this.comboLocation.DropDownButton = this.winButton1;
            this.comboLocation.DropDownControl.Size = new System.Drawing.Size(296, 64);
            this.comboLocation.DropDownControl.TabIndex = 0;
            this.comboLocation.Location = new System.Drawing.Point(256, 6);
            this.comboLocation.Name = "comboLocation";
            this.comboLocation.Size = new System.Drawing.Size(268, 22);
            this.comboLocation.TabIndex = 3;
            this.comboLocation.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.comboLocation.TextBoxArea.HideCaret = true;
            this.comboLocation.TextBoxArea.Name = "";
            this.comboLocation.TextBoxArea.ReadOnly = true;
            this.comboLocation.TextBoxArea.TabIndex = 0;
            this.comboLocation.TextBoxArea.Click += new System.EventHandler(this.combo_TextBoxArea_Click);
            // 
            // winButton1
            // 
            this.winButton1.BackColor = System.Drawing.SystemColors.Control;
            this.winButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
            this.winButton1.CanSelect = false;
            this.winButton1.CausesValidation = false;
            this.winButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.winButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.winButton1.Location = new System.Drawing.Point(250, 0);
            this.winButton1.Name = "winButton1";
            this.winButton1.Size = new System.Drawing.Size(16, 20);
            this.winButton1.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(531, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(79, 23);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // smartStatusBar1
            // 
            this.smartStatusBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.statusText,
            this.statusProgress});
            this.smartStatusBar1.Location = new System.Drawing.Point(0, 346);
            this.smartStatusBar1.Name = "smartStatusBar1";
            this.smartStatusBar1.Size = new System.Drawing.Size(623, 23);
            this.smartStatusBar1.TabIndex = 14;
            this.smartStatusBar1.Text = "smartStatusBar1";
            // 
            // statusText
            // 
            this.statusText.Name = "springPanel1";
            // 
            // statusProgress
            // 
            this.statusProgress.Name = "progressPanel1";
            // 
            // comboBoxEditor3
            // 
            this.comboBoxEditor3.TemplateControl.AllowFreeText = false;
            this.comboBoxEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboBoxEditor3.TemplateControl.Controls.Add(this.comboBoxEditor3.TemplateControl.TextBoxArea);
            this.comboBoxEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboBoxEditor3.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEditor3.TemplateControl.Name = "";
            this.comboBoxEditor3.TemplateControl.TabIndex = 0;
            this.comboBoxEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // comboBoxEditor4
            // 
            this.comboBoxEditor4.TemplateControl.AllowFreeText = false;
            this.comboBoxEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.comboBoxEditor4.TemplateControl.Controls.Add(this.comboBoxEditor4.TemplateControl.TextBoxArea);
            this.comboBoxEditor4.TemplateControl.DropDownControl.TabIndex = 0;
            this.comboBoxEditor4.TemplateControl.ImagePadding = new Xceed.Editors.Margins(0, 1, 0, 0);
            this.comboBoxEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEditor4.TemplateControl.Name = "";
            this.comboBoxEditor4.TemplateControl.TabIndex = 0;
            this.comboBoxEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // panelDesc
            // 
            this.panelDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelDesc.Controls.Add(this.lblTitleDesc);
            this.panelDesc.Controls.Add(this.lblTitle);
            this.panelDesc.Controls.Add(this.picCaption);
            this.panelDesc.Controls.Add(this.panelCaption_sep2);
            this.panelDesc.Controls.Add(this.panelCaption_sep1);
            this.panelDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDesc.Location = new System.Drawing.Point(0, 0);
            this.panelDesc.Name = "panelDesc";
            this.panelDesc.Size = new System.Drawing.Size(623, 40);
            this.panelDesc.TabIndex = 7;
            // 
            // lblTitleDesc
            // 
            this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
            this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
            this.lblTitleDesc.Name = "lblTitleDesc";
            this.lblTitleDesc.Size = new System.Drawing.Size(591, 16);
            this.lblTitleDesc.TabIndex = 10;
            this.lblTitleDesc.Text = "[description]";
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(32, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(591, 20);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "[PROPERTIES CAPTION]";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(32, 38);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // panelCaption_sep2
            // 
            this.panelCaption_sep2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelCaption_sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep2.Location = new System.Drawing.Point(0, 38);
            this.panelCaption_sep2.Name = "panelCaption_sep2";
            this.panelCaption_sep2.Size = new System.Drawing.Size(623, 1);
            this.panelCaption_sep2.TabIndex = 2;
            // 
            // panelCaption_sep1
            // 
            this.panelCaption_sep1.BackColor = System.Drawing.Color.White;
            this.panelCaption_sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption_sep1.Location = new System.Drawing.Point(0, 39);
            this.panelCaption_sep1.Name = "panelCaption_sep1";
            this.panelCaption_sep1.Size = new System.Drawing.Size(623, 1);
            this.panelCaption_sep1.TabIndex = 3;
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(0, 40);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(623, 4);
            this.winPanel4.TabIndex = 8;
            // 
            // imageListLocation
            // 
            this.imageListLocation.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLocation.ImageStream")));
            this.imageListLocation.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListLocation.Images.SetKeyName(0, "ActiveDirectory_16_mask.bmp");
            this.imageListLocation.Images.SetKeyName(1, "Folder 1.bmp");
            // 
            // btnStopStd
            // 
            this.btnStopStd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStopStd.Enabled = false;
            this.btnStopStd.Location = new System.Drawing.Point(532, 45);
            this.btnStopStd.Name = "btnStopStd";
            this.btnStopStd.Size = new System.Drawing.Size(79, 23);
            this.btnStopStd.TabIndex = 13;
            this.btnStopStd.Text = "Stop";
            this.btnStopStd.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // frmLDAPQueryEx
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 413);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.winPanel4);
            this.Controls.Add(this.panelDesc);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 440);
            this.Name = "frmLDAPQueryEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "LDAP query";
            this.winPanel1.ResumeLayout(false);
            this.panelResult.ResumeLayout(false);
            this.panelResult.PerformLayout();
            this.winPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smartTabOption)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCriterias_insertionRow)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFind)).EndInit();
            this.comboFind.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboLocation)).EndInit();
            this.comboLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smartStatusBar1)).EndInit();
            this.panelDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
