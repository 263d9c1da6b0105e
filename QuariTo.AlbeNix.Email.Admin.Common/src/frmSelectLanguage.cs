/*
 * Shows a dialog that lists languages of one type and lets the user pick one or more of them. From
 * the grid's context menu the user can also edit, rename, duplicate and delete those languages,
 * and the New button creates one. The constructor finds the languages component and its parent
 * folder. The folder's permissions control the New button, the grid and most menu items, and the
 * folder also runs the new-item wizard and the properties dialog. FillList loads the rows from
 * TableLanguage and stores each row's ILanguage in the row's Tag, and the handlers read it back
 * from there. Nothing in the form loads rows by itself, so FillList must be called after
 * construction, and SelectedLanguages returns the choice once the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Common {

/// <summary>
/// Modal picker form. The grid is read-only and sorted by name, and the Name cell becomes editable
/// only during a rename started from the context menu.
/// </summary>
public class frmSelectLanguage : Form {

        private System.ComponentModel.IContainer         components;
        private Panel                                    panelCaption;
        private Panel                                    panelCaption_Sep1;
        private Panel                                    panelCaption_Sep2;
        private Panel                                    panelClient;
        private Panel                                    panelSep1;
        private PictureBox                               picCaption;
        /// <summary>
        /// Row template whose three cells map to the IMAGE, NAME and DESC columns. Every data row
        /// copies the template's event wiring, so double-click, key-up and mouse-up on any cell
        /// reach this form's handlers with the cell as sender.
        /// </summary>
        private Xceed.Grid.DataRow                       dataRowTemplate1;
        private Xceed.Grid.DataCell                      celldataRowTemplate1column1;
        private Xceed.Grid.DataCell                      celldataRowTemplate1column11;
        private Xceed.Grid.DataCell                      celldataRowTemplate1column12;
        private Xceed.Grid.ColumnManagerRow              columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell             cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell             cellcolumnManagerRow1column11;
        private Xceed.Grid.ColumnManagerCell             cellcolumnManagerRow1column12;
        private Xceed.Grid.Column                        colImage;
        private Xceed.Grid.Column                        colName;
        private Xceed.Grid.Column                        colDesc;
        private Panel                                    panelItems;
        private ImageList                                imagelistItems;
        private Xceed.Grid.GridControl                   gridItems;
        private Xceed.Editors.WinPanel                   panelButtons;
        private Xceed.Editors.WinButton                  btnOK;
        private Panel                                    panelButtonsSep1;
        private Xceed.Editors.WinButton                  btnCancel;
        private Xceed.Editors.WinButton                  btnHelp;
        private Xceed.Editors.WinPanel                   panelButtonsTop1;
        private Panel                                    panelButtonsTop2;
        private Xceed.Editors.WinPanel                   winPanel2;
        private Label                                    lblItems;
        private Xceed.Editors.WinButton                  btnNew;
        /// <summary>
        /// Hidden menu bar. ShowItemContextMenu moves it to the click point and opens its parent
        /// item's drop-down, so it acts as a context menu.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem  contextMenuItemProperties;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem  contextMenuItemRename;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem  contextMenuItemDuplicate;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem  contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem  contextMenuItemRefresh;
        private Xceed.Editors.WinPanel                   winPanel1;
        private Xceed.Grid.Viewers.NumericViewer         numericViewer1;
        private Xceed.Grid.Editors.NumericEditor         numericEditor1;
        private Xceed.Grid.Editors.TextEditor            textEditor1;
        private Xceed.Grid.Editors.TextEditor            textEditor2;
        private Label                                    lblTitleDesc;
        private Label                                    lblTitle;
        private ToolTip                                  toolTip;

        /// <summary>
        /// Source of the component lookup, the current user and the configuration pipe. Every
        /// TableLanguage and TableLanguageElem opened in this form is built from it.
        /// </summary>
        private IAlbeNixEmailInstallation           _installation;
        /// <summary>
        /// Parent folder of the languages component. Its Permissions are read again each time the
        /// list is filled and each time the menu opens, so a permission change shows up on the next
        /// refresh.
        /// </summary>
        private IAlbeNixEmailFolder                 _folder;
        /// <summary>
        /// Created on the first key press in the grid and reused after that, so typed characters go
        /// to one search object.
        /// </summary>
        private XceedGridSearch                          _gridSearch;
        /// <summary>
        /// FillList lists only languages whose Type equals this value.
        /// </summary>
        private QuariTo.AlbeNix.Email.Data.Common.LanguageTypeEnum _type;
        /// <summary>
        /// Ids that FillList leaves out. It must not be null, because FillList calls Contains on it
        /// for every language of the matching type.
        /// </summary>
        private List<Int32>                              _excludeList;

        // --- CONSTRUCTORS ---

        public frmSelectLanguage(IAlbeNixEmailInstallation            installation,
                                 QuariTo.AlbeNix.Email.Data.Common.LanguageTypeEnum   type,
                                 List<Int32>                               excludeList) {

            // Any failure here is shown in frmException and then swallowed, so the form object
            // still exists. If the catch is reached, every assignment after the failing line keeps
            // its default value, including _folder.
            try {

                // init
                InitializeComponent();

                // set font
                Resources.FontUtils.UpdateFont(this);

                // load layout
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                // init
                _installation  = installation;
                // Looks up the component by its assembly file name. A null result is turned into
                // an exception so the error dialog explains it.
                IAlbeNixEmailComponent component = _installation.GetComponent("AlbeNix.Email.Admin.Component.Languages.dll");
                if (component == null) {
                    throw new Exception("Languages component not loaded.");
                }
                // The folder is taken from the component, not passed in. All permission checks and
                // the wizards go through it.
                _folder        = component.ParentFolder;
                _type          = type;
                _excludeList   = excludeList;
                // Cleared so that the search is built lazily against the grid once it has rows.
                _gridSearch      = null;

                // set language
                Text                     = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_CAPTION");
                lblTitle.Text            = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_TITLE");
                lblTitleDesc.Text        = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_TITLEDESC");
                lblItems.Text            = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_LBLITEMS");
                // The image column shows pictures from imagelistItems. Its values are the numbers
                // that FillList writes into each row.
                colImage.CellViewer      = new XceedImageViewer(imagelistItems);
                colName.Title            = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_COLNAME");
                colDesc.Title            = Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_COLDESC");
                btnOK.Text               = Resources.ResourceUtils.GetString("BTN_OK");
                btnCancel.Text           = Resources.ResourceUtils.GetString("BTN_CANCEL");
                btnHelp.Text             = Resources.ResourceUtils.GetString("BTN_HELP");
                contextMenuItemProperties.Text = Resources.ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                contextMenuItemRename.Text     = Resources.ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                contextMenuItemDelete.Text     = Resources.ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                contextMenuItemDuplicate.Text  = Resources.ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                contextMenuItemRefresh.Text    = Resources.ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                btnNew.Text              = Resources.ResourceUtils.GetString("BTN_NEW");
                // The resource strings replace the placeholder texts set in InitializeComponent.
                // Because of that, the designer's Text values never show unless a step above
                // throws first.
                toolTip.SetToolTip(btnNew, Resources.ResourceUtils.GetString("FRM_SELECTLANGUAGE_TOOLTIP_NEWITEM"));

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        // --- DESTRUCTORS ---

        protected override void Dispose(bool disposing) {

            try {

                // Layout is saved only on an explicit dispose. This pairs with LoadControlSize in
                // the constructor, so the next instance opens at the same size.
                if (disposing) {

                    // save layout
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    // dispose
                    if (components != null) {
                        components.Dispose();
                    }
                }

                // The base dispose is inside the try, so any exception from it also ends in
                // frmException instead of reaching the caller.
                base.Dispose(disposing);

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        // --- PUBLIC METHODS ---

        public List<QuariTo.AlbeNix.Email.Data.Common.ILanguage> SelectedLanguages {
            // Builds a new list on each read from the rows selected at that moment. The foreach
            // casts each element to ILanguage, so any element of another type raises
            // InvalidCastException here, because this getter has no catch.
            get {
                List<QuariTo.AlbeNix.Email.Data.Common.ILanguage> list = new List<QuariTo.AlbeNix.Email.Data.Common.ILanguage>();
                foreach (QuariTo.AlbeNix.Email.Data.Common.ILanguage info in XceedUtils.GetAllRowsColumn(gridItems.SelectedRows, null, false)) {
                    list.Add(info);
                }
                return list;
            }
        }

        /// <summary>
        /// Clears and reloads the grid from the languages table. If selectLanguage is not null, the
        /// row whose Id matches it becomes the only selection; null leaves nothing selected. The
        /// same method handles first load, refresh and reload after every change made through the
        /// menu or the New button.
        /// </summary>
        public void FillList(QuariTo.AlbeNix.Email.Data.Common.ILanguage selectLanguage) {

            try {

                // init
                Xceed.Grid.DataRow selectRow = null;

                // load items
                gridItems.DataRows.Clear();
                // Creating needs both View and Create, so a folder that can create but cannot view
                // still leaves New disabled.
                btnNew.Enabled                            = _folder.Permissions.View && _folder.Permissions.Create;
                // Without View the grid is emptied and disabled. Its BackColor is set to Window so
                // it keeps the look of a list instead of greying out.
                if (_folder.Permissions.View == false) {
                    gridItems.DataRows.Clear();
                    gridItems.BackColor = System.Drawing.SystemColors.Window;
                    gridItems.Enabled   = false;
                } else {
                    gridItems.ResetBackColor();
                    gridItems.Enabled   = true;
                    // The table object is opened for this one load and disposed by the using
                    // block. Each handler that changes data opens its own instance the same way.
                    using (QuariTo.AlbeNix.Email.Data.Common.TableLanguage tLanguage = new QuariTo.AlbeNix.Email.Data.Common.TableLanguage(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                        // BeginInit suspends grid updates while rows are added. The matching
                        // EndInit runs after the using block closes the table.
                        gridItems.BeginInit();
                        foreach (QuariTo.AlbeNix.Email.Data.Common.ILanguage languageInfo in tLanguage.Languages) {
                            // Keeps a language only if it has the requested type and its Id is not
                            // in the exclude list. For example, with exclude list {3} and two
                            // matching languages with Ids 3 and 5, only 5 appears.
                            if (languageInfo.Type == _type && _excludeList.Contains(languageInfo.Id) == false) {
                                Xceed.Grid.DataRow dataRow                  = gridItems.DataRows.AddNew();
                                // Every row gets image value 0, so all rows show the same picture
                                // from the image list.
                                dataRow.Cells[colImage.DataMember].Value    = 0;
                                dataRow.Cells[colName.DataMember].Value     = languageInfo.Name;
                                dataRow.Cells[colDesc.DataMember].Value     = languageInfo.Description;
                                // The ILanguage object travels with the row. Rename, properties,
                                // duplicate and delete all cast Tag back to ILanguage.
                                dataRow.Tag                                 = languageInfo;
                                // EndEdit commits the new row's cell values to the grid.
                                dataRow.EndEdit();
                                // Matching is by Id, not by reference. If several rows share the
                                // Id, the last one added wins.
                                if (selectLanguage != null && selectLanguage.Id == languageInfo.Id) {
                                    selectRow = dataRow;
                                }
                            }
                        }
                }
                    gridItems.EndInit();
                    gridItems.Width                          += 1;

                    // select row
                    if (selectRow != null) {
                        // Selection is replaced, not extended. This raises SelectedRowsChanged,
                        // which enables OK.
                        gridItems.SelectedRows.Clear();
                        gridItems.SelectedRows.Add(selectRow);
                    }

                }
            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        // --- PRIVATE METHODS ---

        private void ShowItemContextMenu(object sender, System.Drawing.Point pt) {

            try {

                // The sender is a DataCell when the event came from a row cell, and the grid
                // itself otherwise. A click on a cell first makes that row the only selected and
                // current row, so the menu acts on the row under the pointer.
                if (sender is Xceed.Grid.DataCell) {
                    Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
                    gridItems.SelectedRows.Clear();
                    gridItems.SelectedRows.Add(cell.ParentRow);
                    gridItems.CurrentRow                   = cell.ParentRow;
                    // The point is relative to the sender. It is converted to screen coordinates
                    // and then to form coordinates, because the menu bar is a child of this form.
                    // For example, a click at (5, 3) inside a cell becomes that cell's screen
                    // position plus (5, 3), which is then mapped to the form.
                    pt                                     = cell.PointToScreen(pt);
                    pt                                     = this.PointToClient(pt);
                } else {
                    pt                                     = gridItems.PointToScreen(pt);
                    pt                                     = this.PointToClient(pt);
                }

                // Visibility rules: Edit and a Separator need Edit permission; Rename also needs
                // Edit; Delete and the second separator need Delete; Duplicate needs both Create
                // and Edit. Refresh is never hidden here, so with no selection it is the only item
                // shown.
                contextMenuItemProperties.Visible             = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
                contextMenuItemSep1.Visible                   = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
                contextMenuItemRename.Visible                 = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Edit;
                contextMenuItemDelete.Visible                 = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Delete;
                contextMenuItemDuplicate.Visible              = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Create && _folder.Permissions.Edit;
                contextMenuItemSep2.Visible                   = gridItems.SelectedRows.Count > 0 && _folder.Permissions.Delete;

                // The bar gets zero size and the parent item is hidden, so only the drop-down
                // shows. The bar's top-left corner is then moved to the converted point, which
                // places the popup there.
                contextMenuBarItems.Parent                = this;
                contextMenuBarItems.Dock                  = DockStyle.None;
                contextMenuBarItems.Left                  = 0;
                contextMenuBarItems.Top                   = 0;
                contextMenuBarItems.Width                 = 0;
                contextMenuBarItems.Height                = 0;
                contextMenuItemParent.FitHeightToLayout   = false;
                contextMenuItemParent.FitWidthToLayout    = false;
                contextMenuItemParent.Visible             = false;
                contextMenuBarItems.Left                  = pt.X;
                contextMenuBarItems.Top                   = pt.Y;

                contextMenuItemParent.OpenDropDown();

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        // --- EVENT METHODS ---

        private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e) {

            // OK is enabled only while at least one row is selected. The designer starts it
            // disabled.
            try {

                // set buttons
                btnOK.Enabled                    = gridItems.SelectedRows.Count > 0;

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Wired to the double-click of all three template cells. A double-click closes the dialog
        /// with OK the same way btnOK_Click does, and does nothing if no row is selected.
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, System.EventArgs e) {

            try {

                // call OK button
                if (gridItems.SelectedRows.Count > 0) {
                    this.DialogResult            = DialogResult.OK;
                    this.Close();
                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// If the folder's wizard reports success, the list is reloaded with null, so the new item
        /// is not selected automatically.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e) {

            try {

                // new item
                if (_folder.NewItemWizard(Resources.ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_CAPTION"), "", "", false)) {
                    FillList(null);
                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Typed characters are passed to the search over the NAME column. Unlike the other
        /// handlers, this one has no catch, so a search failure goes up to the WinForms event loop.
        /// </summary>
        private void gridItems_KeyPress(object sender, KeyPressEventArgs e) {

            // grid search
            if (_gridSearch == null) {
                _gridSearch = new XceedGridSearch(gridItems, "NAME");
            }
            _gridSearch.DoSearch(e.KeyChar);

        }

        /// <summary>
        /// Only the Apps (context menu) key opens the menu. It is attached to the grid and to every
        /// template cell, and the grid's own Left and Top serve as the anchor point.
        /// </summary>
        private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {

            try {

                // check key
                if (e.KeyCode != System.Windows.Forms.Keys.Apps) {
                    return;
                }

                // show menu
                ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Only a right-button release opens the menu. e.X and e.Y are relative to the sender,
        /// whether that is the grid or a cell, and ShowItemContextMenu converts them the matching
        /// way.
        /// </summary>
        private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {

            try {

                // check button
                if (e.Button != System.Windows.Forms.MouseButtons.Right) {
                    return;
                }

                // show menu
                ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Cell navigation is turned on only by Rename, and it is turned off again once editing
        /// ends.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e) {
            gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Validates a rename of the Name cell and saves it. On every rejection the handler sets
        /// e.Cancel and returns before anything is written to the database.
        /// </summary>
        private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {

            try {

                // init
                gridItems.AllowCellNavigation             = false;
                Xceed.Grid.DataCell cell                        = (Xceed.Grid.DataCell)sender;
                // Both values are typed as object, so == compares references. This early exit
                // fires only when the editor returns the same instance as the stored value.
                if (e.NewValue == cell.Value) {
                    e.Cancel                              = true;
                    return;
                }
                // A name made only of spaces is rejected, because the check trims first. For
                // example, "   " has trimmed length 0.
                if (e.NewValue.ToString().Trim().Length == 0) {
                    MessageBox.Show(this, Resources.ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    e.Cancel                              = true;
                    return;
                }
                // The length limit applies to the untrimmed text, so 100 characters pass and 101
                // fail, spaces included.
                if (e.NewValue.ToString().Length > 100) {
                    MessageBox.Show(this, Resources.ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    e.Cancel                              = true;
                    return;
                }

                // get info
                using (QuariTo.AlbeNix.Email.Data.Common.TableLanguage tLanguage = new QuariTo.AlbeNix.Email.Data.Common.TableLanguage(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {

                    // get language
                    QuariTo.AlbeNix.Email.Data.Common.ILanguage languageInfo = (QuariTo.AlbeNix.Email.Data.Common.ILanguage)cell.ParentRow.Tag;

                    // check if name already exists
                    if (tLanguage.LanguageExists(languageInfo.Folder.Id, e.NewValue.ToString(), languageInfo) == true) {
                        // The row's own language is passed as the third argument to the existence
                        // check, together with its folder Id and the new name.
                        MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        e.Cancel                        = true;
                        return;
                    }                        

                    // edit info
                    languageInfo.Name                   = e.NewValue.ToString();
                    // The new name is set on the Tag object before the update. If the update
                    // returns false, the error message is built from the cell value, which still
                    // holds the old name at this point.
                    if (tLanguage.UpdateLanguage(_installation.User, languageInfo) == false) {
                        MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells[colName.DataMember].Value.ToString()), Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        e.Cancel                        = true;
                        return;
                    }
                    // The updated object is stored back on the row, so later menu actions see the
                    // new name.
                    cell.ParentRow.Tag                  = languageInfo;

                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Opens the properties dialog for the first selected row, using the property pages that
        /// the component supplies for that language's type. The list is reloaded only if the dialog
        /// reports success.
        /// </summary>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {

            try {

                // check
                if (gridItems.SelectedRows.Count > 0) {

                    // init
                    Xceed.Grid.DataRow        dataRow       = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    // Only the first selected row is used, even when several are selected.
                    QuariTo.AlbeNix.Email.Data.Common.ILanguage languageInfo = (QuariTo.AlbeNix.Email.Data.Common.ILanguage)dataRow.Tag;

                    // init wizard pages
                    ucBaseWizard [] pages = _folder.Component.GetPropertyPages(languageInfo.Type);

                    // properties
                    if (_folder.ItemProperties(this.FindForm(), pages, languageInfo, Resources.ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_CAPTION", dataRow.Cells["NAME"].Value.ToString()), Resources.ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_LBLTITLE"), Resources.ResourceUtils.GetString("PP4_LANGUAGES_PROPERTIES_LBLTITLEDESC"), "", "", false)) {
                        FillList(null);
                    }

                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Rename makes the Name cell of the first selected row writable and starts editing it.
        /// DataCellName_LeavingEdit then validates and saves the result.
        /// </summary>
        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {

            try {

                // check security
                if (_folder.Permissions.Edit && gridItems.SelectedRows.Count > 0) {
                    // Navigation must be on for the cell to enter edit mode in a grid that is
                    // otherwise read-only and non-navigable.
                    gridItems.AllowCellNavigation = true;
                    Xceed.Grid.DataRow dataRow    = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    dataRow.Cells["NAME"].ReadOnly            = false;
                    dataRow.Cells["NAME"].EnterEdit();
                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Copies the first selected language and all of its elements under a new name, then
        /// reloads the list with the copy selected.
        /// </summary>
        private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {

            QuariTo.AlbeNix.Email.Data.Common.ILanguage                 pLanguage;
            String                                   languageName;
            Int32                                    languageNR;

            try {

                // check
                if (gridItems.SelectedRows.Count == 0) {
                    return;
                }

                // duplicate
                using (new ProgressForm(Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false)) {

                    // init
                    Xceed.Grid.DataRow        dataRow       = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    // The source language comes from the Tag of the first selected row.
                    pLanguage                               = (QuariTo.AlbeNix.Email.Data.Common.ILanguage)gridItems.SelectedRows[0].Tag;


                    // get name 
                    languageName                            = Resources.ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", pLanguage.Name);

                    // avoid unique language constraint
                    for (languageNR = 0; languageNR < 32767; languageNR++) {
                        // A name is treated as free if no row in the grid has it; languages
                        // filtered out of the grid are not checked. Trace: if the first candidate
                        // is taken, the loop tries the alternative name with 0, then 1, and so on,
                        // and keeps the first one not found. After 32767 tries the loop ends with
                        // the last candidate, which was never checked.
                        if (XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(languageName) == false) {
                            break;
                        }
                        // The alternative name combines the source name with the current counter.
                        languageName                        = Resources.ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", pLanguage.Name, languageNR.ToString());
                    }

                    // create new language
                    using (QuariTo.AlbeNix.Email.Data.Common.TableLanguage tLanguage = new QuariTo.AlbeNix.Email.Data.Common.TableLanguage(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                        // The new language gets the source's folder, type and description, a fresh
                        // Guid and the chosen name.
                        QuariTo.AlbeNix.Email.Data.Common.ILanguage addLanguage = tLanguage.AddLanguage(_installation.User, pLanguage.Folder, pLanguage.Type, languageName, pLanguage.Description, System.Guid.NewGuid());

                        using (QuariTo.AlbeNix.Email.Data.Common.TableLanguageElem tLanguageElem = new QuariTo.AlbeNix.Email.Data.Common.TableLanguageElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                            foreach (QuariTo.AlbeNix.Email.Data.Common.ILanguageElem langElemInfo in tLanguageElem.LanguageElems(pLanguage)) {
                                // Each element is copied with its Type and Charset under the new
                                // language, and every copy gets its own Guid.
                                tLanguageElem.AddLanguageElem(_installation.User, addLanguage, langElemInfo.Type, langElemInfo.Charset, System.Guid.NewGuid());
                            }
                        }

                        // fill list
                        FillList(addLanguage);
                    }

                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// After a Yes in the confirmation, deletes the first selected language together with its
        /// elements and removes its row from the grid.
        /// </summary>
        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {

            try {

                // check
                if (gridItems.SelectedRows.Count > 0) {

                    //init
                    Xceed.Grid.DataRow                dataRow = (Xceed.Grid.DataRow)gridItems.SelectedRows[0]; 
                    QuariTo.AlbeNix.Email.Data.Common.ILanguage languageInfo = (QuariTo.AlbeNix.Email.Data.Common.ILanguage)dataRow.Tag;

                    // confirm
                    if (MessageBox.Show(this.FindForm(), Resources.ResourceUtils.GetString("PP4_LANGUAGES_TASKPAD_DELETE_CONFIRM", languageInfo.Name), Resources.ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes) {
                        // The elements are deleted first, and the language afterwards in a
                        // separate table object.
                        using (QuariTo.AlbeNix.Email.Data.Common.TableLanguageElem tLanguageElem = new QuariTo.AlbeNix.Email.Data.Common.TableLanguageElem(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                            tLanguageElem.DeleteAllLanguageElems(languageInfo);
                        }
                        using (QuariTo.AlbeNix.Email.Data.Common.TableLanguage tLanguage = new QuariTo.AlbeNix.Email.Data.Common.TableLanguage(_installation, _installation.AlbeNixComputer.Pipes.Configuration)) {
                            tLanguage.DeleteLanguage(languageInfo);
                            
                            
                            // The row is removed directly instead of calling FillList, so the
                            // other rows and their order stay as they were.
                            dataRow.Remove();
                        }
                    }

                }

            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Reloads from the database with no row selected, which picks up changes made elsewhere.
        /// </summary>
        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e) {

            try {

                // fill list
                FillList(null);
            } catch (Exception ex) {
                frmException frmException = new frmException(ex);
                frmException.ShowDialog();
            }

        }

        /// <summary>
        /// Also fires for Enter, because this button is the form's AcceptButton. With no selection
        /// it returns and the dialog stays open. Cancel needs no handler, because its DialogResult
        /// is set in the designer.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {

            // OK
            if (gridItems.SelectedRows.Count == 0) {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// Opens the help page for this dialog, with this form as the owner.
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e) {

            // show help
            HelpUtils.ShowHelp(this, "SelectLanguage.htm");

        }

        /// <summary>
        /// Designer-built layout. It adds the caption band at the top, then the button row at the
        /// bottom, and the grid panel filling the rest. It also wires the grid and cell events,
        /// sorts by colName ascending, keeps the grid ReadOnly and OK disabled, hides the
        /// context-menu bar, and sets AcceptButton and CancelButton to OK and Cancel.
        /// </summary>
        private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectLanguage));
		this.panelClient = new System.Windows.Forms.Panel();
		this.panelItems = new System.Windows.Forms.Panel();
		this.winPanel1 = new Xceed.Editors.WinPanel();
		this.gridItems = new Xceed.Grid.GridControl();
		this.colImage = new Xceed.Grid.Column();
		this.colName = new Xceed.Grid.Column();
		this.colDesc = new Xceed.Grid.Column();
		this.dataRowTemplate1 = new Xceed.Grid.DataRow();
		this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
		this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
		this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
		this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
		this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
		this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
		this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
		this.winPanel2 = new Xceed.Editors.WinPanel();
		this.lblItems = new System.Windows.Forms.Label();
		this.btnNew = new Xceed.Editors.WinButton();
		this.panelSep1 = new System.Windows.Forms.Panel();
		this.panelButtons = new Xceed.Editors.WinPanel();
		this.btnOK = new Xceed.Editors.WinButton();
		this.panelButtonsSep1 = new System.Windows.Forms.Panel();
		this.btnCancel = new Xceed.Editors.WinButton();
		this.btnHelp = new Xceed.Editors.WinButton();
		this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
		this.panelButtonsTop2 = new System.Windows.Forms.Panel();
		this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
		this.panelCaption = new System.Windows.Forms.Panel();
		this.lblTitleDesc = new System.Windows.Forms.Label();
		this.lblTitle = new System.Windows.Forms.Label();
		this.picCaption = new System.Windows.Forms.PictureBox();
		this.panelCaption_Sep1 = new System.Windows.Forms.Panel();
		this.panelCaption_Sep2 = new System.Windows.Forms.Panel();
		this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
		this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
		this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
		this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
		this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
		this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
		this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
		this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
		this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
		this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
		this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
		this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
		this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.panelClient.SuspendLayout();
		this.panelItems.SuspendLayout();
		this.winPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.gridItems).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.dataRowTemplate1).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.columnManagerRow1).BeginInit();
		this.winPanel2.SuspendLayout();
		this.panelButtons.SuspendLayout();
		this.panelCaption.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
		this.SuspendLayout();
		// 
		// panelClient
		// 
		this.panelClient.Controls.Add(this.panelItems);
		this.panelClient.Controls.Add(this.panelSep1);
		this.panelClient.Controls.Add(this.panelButtons);
		this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelClient.Location = new System.Drawing.Point(0, 64);
		this.panelClient.Name = "panelClient";
		this.panelClient.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
		this.panelClient.Size = new System.Drawing.Size(484, 218);
		this.panelClient.TabIndex = 3;
		// 
		// panelItems
		// 
		this.panelItems.Controls.Add(this.winPanel1);
		this.panelItems.Controls.Add(this.winPanel2);
		this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panelItems.Location = new System.Drawing.Point(10, 10);
		this.panelItems.Name = "panelItems";
		this.panelItems.Size = new System.Drawing.Size(464, 173);
		this.panelItems.TabIndex = 1;
		// 
		// winPanel1
		// 
		this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.InsetSoft;
		this.winPanel1.Controls.Add(this.gridItems);
		this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.winPanel1.Location = new System.Drawing.Point(0, 20);
		this.winPanel1.Name = "winPanel1";
		this.winPanel1.Size = new System.Drawing.Size(464, 153);
		this.winPanel1.TabIndex = 104;
		this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
		// 
		// gridItems
		// 
		this.gridItems.AllowCellNavigation = false;
		this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.gridItems.Columns.Add(this.colImage);
		this.gridItems.Columns.Add(this.colName);
		this.gridItems.Columns.Add(this.colDesc);
		this.gridItems.DataRowTemplate = this.dataRowTemplate1;
		this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
		this.gridItems.FixedColumnSplitter.Visible = false;
		this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
		this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
		this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
		this.gridItems.Location = new System.Drawing.Point(0, 0);
		this.gridItems.Name = "gridItems";
		this.gridItems.ReadOnly = true;
		this.gridItems.RowSelectorPane.Visible = false;
		this.gridItems.ShowFocusRectangle = false;
		this.gridItems.Size = new System.Drawing.Size(462, 151);
		this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
		this.gridItems.SynchronizeDetailGrids = false;
		this.gridItems.TabIndex = 9;
		this.gridItems.Trimming = System.Drawing.StringTrimming.None;
		this.gridItems.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
		this.gridItems.WordWrap = false;
		this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
		this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
		this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
		this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
		// 
		// colImage
		// 
		this.colImage.CanBeSorted = false;
		this.colImage.Title = "";
		this.colImage.VisibleIndex = 0;
		this.colImage.Width = 18;
		this.colImage.Initialize("IMAGE", typeof(int));
		// 
		// colName
		// 
		this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
		this.colName.VisibleIndex = 1;
		this.colName.Width = 200;
		this.colName.Initialize("NAME", typeof(string));
		// 
		// colDesc
		// 
		this.colDesc.VisibleIndex = 2;
		this.colDesc.Width = 200;
		this.colDesc.Initialize("DESC", typeof(string));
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
		this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
		this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
		this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
		this.celldataRowTemplate1column1.Initialize("IMAGE");
		// 
		// celldataRowTemplate1column11
		// 
		this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
		this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
		this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
		this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
		this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
		this.celldataRowTemplate1column11.Initialize("NAME");
		// 
		// celldataRowTemplate1column12
		// 
		this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.celldataRowTemplate1column1_DoubleClick);
		this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
		this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
		this.celldataRowTemplate1column12.Initialize("DESC");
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
		this.cellcolumnManagerRow1column1.Initialize("IMAGE");
		// 
		// cellcolumnManagerRow1column11
		// 
		this.cellcolumnManagerRow1column11.Initialize("NAME");
		// 
		// cellcolumnManagerRow1column12
		// 
		this.cellcolumnManagerRow1column12.Initialize("DESC");
		// 
		// winPanel2
		// 
		this.winPanel2.Controls.Add(this.lblItems);
		this.winPanel2.Controls.Add(this.btnNew);
		this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
		this.winPanel2.Location = new System.Drawing.Point(0, 0);
		this.winPanel2.Name = "winPanel2";
		this.winPanel2.Size = new System.Drawing.Size(464, 20);
		this.winPanel2.TabIndex = 16;
		this.winPanel2.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
		// 
		// lblItems
		// 
		this.lblItems.Dock = System.Windows.Forms.DockStyle.Fill;
		this.lblItems.Location = new System.Drawing.Point(0, 0);
		this.lblItems.Name = "lblItems";
		this.lblItems.Size = new System.Drawing.Size(384, 20);
		this.lblItems.TabIndex = 11;
		this.lblItems.Text = "items:";
		this.lblItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// btnNew
		// 
		this.btnNew.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
		this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnNew.Location = new System.Drawing.Point(384, 0);
		this.btnNew.Margins = new Xceed.Editors.Margins(3, 0, 0, 0);
		this.btnNew.Name = "btnNew";
		this.btnNew.Size = new System.Drawing.Size(80, 20);
		this.btnNew.TabIndex = 1;
		this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
		// 
		// panelSep1
		// 
		this.panelSep1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelSep1.Location = new System.Drawing.Point(10, 183);
		this.panelSep1.Name = "panelSep1";
		this.panelSep1.Size = new System.Drawing.Size(464, 6);
		this.panelSep1.TabIndex = 8;
		// 
		// panelButtons
		// 
		this.panelButtons.Controls.Add(this.btnOK);
		this.panelButtons.Controls.Add(this.panelButtonsSep1);
		this.panelButtons.Controls.Add(this.btnCancel);
		this.panelButtons.Controls.Add(this.btnHelp);
		this.panelButtons.Controls.Add(this.panelButtonsTop1);
		this.panelButtons.Controls.Add(this.panelButtonsTop2);
		this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelButtons.Location = new System.Drawing.Point(10, 189);
		this.panelButtons.Name = "panelButtons";
		this.panelButtons.Size = new System.Drawing.Size(464, 29);
		this.panelButtons.TabIndex = 102;
		this.panelButtons.UIStyle = Xceed.UI.UIStyle.VisualStudio2005;
		// 
		// btnOK
		// 
		this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnOK.Enabled = false;
		this.btnOK.Location = new System.Drawing.Point(276, 5);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(92, 24);
		this.btnOK.TabIndex = 0;
		this.btnOK.Text = "BTN_OK";
		this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
		// 
		// panelButtonsSep1
		// 
		this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Right;
		this.panelButtonsSep1.Location = new System.Drawing.Point(368, 5);
		this.panelButtonsSep1.Name = "panelButtonsSep1";
		this.panelButtonsSep1.Size = new System.Drawing.Size(4, 24);
		this.panelButtonsSep1.TabIndex = 4;
		// 
		// btnCancel
		// 
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
		this.btnCancel.Location = new System.Drawing.Point(372, 5);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(92, 24);
		this.btnCancel.TabIndex = 1;
		this.btnCancel.Text = "BTN_CANCEL";
		// 
		// btnHelp
		// 
		this.btnHelp.Dock = System.Windows.Forms.DockStyle.Left;
		this.btnHelp.Location = new System.Drawing.Point(0, 5);
		this.btnHelp.Name = "btnHelp";
		this.btnHelp.Size = new System.Drawing.Size(92, 24);
		this.btnHelp.TabIndex = 2;
		this.btnHelp.Text = "BTN_HELP";
		this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
		// 
		// panelButtonsTop1
		// 
		this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelButtonsTop1.Location = new System.Drawing.Point(0, 1);
		this.panelButtonsTop1.Name = "panelButtonsTop1";
		this.panelButtonsTop1.Size = new System.Drawing.Size(464, 4);
		this.panelButtonsTop1.TabIndex = 0;
		// 
		// panelButtonsTop2
		// 
		this.panelButtonsTop2.BackColor = System.Drawing.SystemColors.ControlDark;
		this.panelButtonsTop2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelButtonsTop2.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelButtonsTop2.Location = new System.Drawing.Point(0, 0);
		this.panelButtonsTop2.Name = "panelButtonsTop2";
		this.panelButtonsTop2.Size = new System.Drawing.Size(464, 1);
		this.panelButtonsTop2.TabIndex = 1;
		// 
		// imagelistItems
		// 
		this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
		this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
		this.imagelistItems.Images.SetKeyName(0, "");
		// 
		// panelCaption
		// 
		this.panelCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
		this.panelCaption.Controls.Add(this.lblTitleDesc);
		this.panelCaption.Controls.Add(this.lblTitle);
		this.panelCaption.Controls.Add(this.picCaption);
		this.panelCaption.Controls.Add(this.panelCaption_Sep1);
		this.panelCaption.Controls.Add(this.panelCaption_Sep2);
		this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
		this.panelCaption.Location = new System.Drawing.Point(0, 24);
		this.panelCaption.Name = "panelCaption";
		this.panelCaption.Size = new System.Drawing.Size(484, 40);
		this.panelCaption.TabIndex = 4;
		// 
		// lblTitleDesc
		// 
		this.lblTitleDesc.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblTitleDesc.ForeColor = System.Drawing.Color.White;
		this.lblTitleDesc.Location = new System.Drawing.Point(32, 20);
		this.lblTitleDesc.Name = "lblTitleDesc";
		this.lblTitleDesc.Size = new System.Drawing.Size(452, 16);
		this.lblTitleDesc.TabIndex = 20;
		this.lblTitleDesc.Text = "[description]";
		// 
		// lblTitle
		// 
		this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblTitle.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblTitle.ForeColor = System.Drawing.Color.White;
		this.lblTitle.Location = new System.Drawing.Point(32, 0);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new System.Drawing.Size(452, 20);
		this.lblTitle.TabIndex = 21;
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
		// panelCaption_Sep1
		// 
		this.panelCaption_Sep1.BackColor = System.Drawing.SystemColors.ControlDark;
		this.panelCaption_Sep1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelCaption_Sep1.Location = new System.Drawing.Point(0, 38);
		this.panelCaption_Sep1.Name = "panelCaption_Sep1";
		this.panelCaption_Sep1.Size = new System.Drawing.Size(484, 1);
		this.panelCaption_Sep1.TabIndex = 2;
		// 
		// panelCaption_Sep2
		// 
		this.panelCaption_Sep2.BackColor = System.Drawing.Color.White;
		this.panelCaption_Sep2.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panelCaption_Sep2.Location = new System.Drawing.Point(0, 39);
		this.panelCaption_Sep2.Name = "panelCaption_Sep2";
		this.panelCaption_Sep2.Size = new System.Drawing.Size(484, 1);
		this.panelCaption_Sep2.TabIndex = 3;
		// 
		// contextMenuBarItems
		// 
		this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F);
		this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
		this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
		this.contextMenuBarItems.Name = "contextMenuBarItems";
		this.contextMenuBarItems.Size = new System.Drawing.Size(484, 24);
		this.contextMenuBarItems.TabIndex = 106;
		this.contextMenuBarItems.Text = "contextMenuBarItems";
		this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.VisualStudio2005;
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
		// frmSelectLanguage
		// 
		this.AcceptButton = this.btnOK;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.SystemColors.Window;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(484, 297);
		this.ControlBox = false;
		this.Controls.Add(this.panelClient);
		this.Controls.Add(this.panelCaption);
		this.Controls.Add(this.contextMenuBarItems);
		this.Font = new System.Drawing.Font("Verdana", 8.25F);
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(320, 200);
		this.Name = "frmSelectLanguage";
		this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
		this.ShowInTaskbar = false;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "PP30_COMPUTERPAD_FRM_ADDUSER_CAPTION";
		this.panelClient.ResumeLayout(false);
		this.panelItems.ResumeLayout(false);
		this.winPanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
		this.winPanel2.ResumeLayout(false);
		this.panelButtons.ResumeLayout(false);
		this.panelCaption.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
		this.ResumeLayout(false);

	}
}

}
