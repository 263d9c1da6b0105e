/*
 * Lists the templates stored in one admin folder in a four-column grid (icon, name, type,
 * description). From here the user can create, edit, rename, duplicate, move, delete and export
 * templates, and can create, edit or delete the folder itself. UpdateInformation rebuilds the rows
 * from a TableTemplate query for Folder and stores each ITemplate in its row's Tag. The item
 * actions read the template back from the first selected row, and after a database change most of
 * them reload through UpdateInformation. The Permissions flags decide which buttons are enabled
 * and which menu items and tools are shown, and they are checked again on selection changes,
 * before each menu opens and inside the handlers. The Loading flag is raised during reloads and
 * open dialogs so that rename handling and repeated clicks return early.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.Utils.Collections;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Editor;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for ucDefTasklist.
    /// </summary>
    public class ucDefTasklist : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTasklist
    {
        private System.Windows.Forms.Panel panelTop;
        /// <summary>
        /// Holds the folder name shown in the header. The constructor sets it to a resource
        /// caption. UpdateInformation and a successful folder-properties edit then overwrite it
        /// with Folder.Name, and the delete-folder question quotes its text.
        /// </summary>
        internal System.Windows.Forms.Label lblCaption;
        internal System.Windows.Forms.PictureBox picCaption;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hidden holder for the folder and item tools. UpdateToolbar copies its items onto the
        /// host's toolbar, so this bar itself stays invisible.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewFolder;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
        /// <summary>
        /// Icons for the IMAGE column. UpdateInformation writes index 0, 1 or 2 into that column,
        /// and the viewer built in the constructor draws the image at that index.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        /// <summary>
        /// Single-selection grid sorted ascending by NAME. Each data row's Tag holds the ITemplate
        /// it displays, so the actions never have to query the database again to know which
        /// template a row is.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Row template for the data rows. Its cells carry the double-click handler (opens
        /// properties), the right-click and Apps-key handlers (open the item menu) and, on the NAME
        /// cell, the rename validation handlers.
        /// </summary>
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        /// <summary>
        /// NAME cell of the row template. LeavingEdit validates and saves a rename, and EditLeft
        /// switches cell navigation off again.
        /// </summary>
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colDesc;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.Column colType;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        /// <summary>
        /// Hidden menu bar whose only purpose is to host the per-template popup.
        /// ShowItemContextMenu docks it to nothing, shrinks it to zero size at the click point and
        /// opens contextMenuItemParent's drop-down from there.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemMove;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        /// <summary>
        /// Hidden menu bar holding only the folder-level items under contextMenuParent.
        /// UpdateContextMenu moves these items into the host's context menu.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
        private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewFolder;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuFolderProperties;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuDeleteFolder;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelTopLine;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelRight;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnDel;
        private System.Windows.Forms.Panel panel3;
        private Xceed.Editors.WinButton btnProperties;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnNew;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Xceed.Grid.Viewers.NumericViewer numericViewer2;
        private Xceed.Grid.Editors.NumericEditor numericEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor4;
        private Xceed.Grid.Editors.TextEditor textEditor5;
        private Xceed.Grid.Editors.TextEditor textEditor6;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDuplicate;
        /// <summary>
        /// Its designer name is contextMenuItemPreview, so its Click goes to
        /// contextMenuItemPreview_Click. The constructor gives it fixed English text instead of a
        /// resource string.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemExportPreview;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="statusbarEventHandler"></param>
        public ucDefTasklist(StatusBarUpdateEventHandler statusbarEventHandler)
        {
            // A failure while building or localizing the control is shown in an exception dialog
            // instead of being thrown, so the constructor always returns.
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                //
                // Update to selected font
                //
                FontUtils.UpdateFont(this);
                // Copies the control's font, as set by FontUtils.UpdateFont just above, over the
                // bold designer font of the default item entry. For that reason it must run after
                // UpdateFont.
                contextMenuItemProperties.Font = new Font(this.Font.Name, this.Font.Size, this.Font.Style);
                // Restores a stored size for this control. Dispose writes the size back with
                // SaveControlSize.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                //
                // Prepare fields
                //
                this.StatusBarEvent = statusbarEventHandler;
                // Placeholder caption, replaced by the folder name on the first UpdateInformation.
                lblCaption.Text = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_LBLCAPTION");
                // The IMAGE column is declared as int. This viewer turns each value into the image
                // at that index in imagelistItems, for example 1 draws the second image.
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                this.colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_COLNAME");
                this.colType.Title = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_COLTYPE");
                this.colDesc.Title = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_COLDESC");
                //---
                this.contextMenuNewItem.Text = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_MENU_NEWITEM");
                this.contextMenuNewFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_NEWFOLDER");
                this.contextMenuFolderProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
                this.contextMenuDeleteFolder.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETEFOLDER");
                //---
                this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                // Not localized. The item only becomes visible when the
                // SYS_TEMPLATES_SHOW_EXPORT_PREVIEW system parameter is true, which
                // ShowItemContextMenu checks along with the selection and permissions.
                this.contextMenuItemExportPreview.Text = "Export (Preview)...";
                this.contextMenuItemMove.Text = ResourceUtils.GetString("ALLFORMS_MENU_MOVE");
                this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                //---
                this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                this.btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
                this.btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
                //---
                this.toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TOOLTIP_NEWITEM");
                this.toolNewFolder.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_NEWFOLDER");
                this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_FOLDERPROPERTIES");
                this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
            }
            catch (Exception ex)
            {
                // Same reporting pattern as every handler here: the exception is shown modally and
                // the method ends normally.
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Our dispose function
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The size is saved and the container released only on explicit disposal, not
                // during finalization. base.Dispose runs in both cases.
                if (disposing)
                {
                    // Runs before the components are disposed, while the control still has its
                    // current size. The next constructor reads it back with LoadControlSize.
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
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the information on the form.
        /// </summary>
        public override void ClearInformation()
        {
            try
            {
                // Empties both labels and all grid rows. The status bar text is left as it was.
                lblCaption.Text = "";
                lblDesc.Text = "";
                gridItems.DataRows.Clear();
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Updates security information
        /// </summary>
        public override void UpdateSecurity()
        {
            try
            {
                // New depends only on Create. Delete and Edit also need a selected row. The same
                // two rules are applied again in gridItems_SelectedRowsChanged whenever the
                // selection changes.
                this.btnNew.Enabled = this.Permissions.Create;
                this.btnDel.Enabled = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Delete;
                this.btnProperties.Enabled = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Edit;
                //---
                this.toolNewItem.Visible = this.Permissions.Create;
                this.toolSep1.Visible = this.Permissions.Create;
                this.toolNewFolder.Visible = this.Permissions.Owner;
                this.toolFolderProperties.Visible = this.Permissions.Owner;
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the top level toolbar
        /// </summary>
        /// <param name="toolbar"></param>
        public override void UpdateToolbar(SmartToolBar toolbar)
        {
            try
            {
                // Appends the tools to the host toolbar. Unlike UpdateContextMenu, the target is
                // not cleared first.
                for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(this.smartToolBar1.Items[i]);
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the top level context menu
        /// </summary>
        /// <param name="contextMenu"></param>
        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            try
            {
                // Clears the host menu first, so afterwards it holds only the five folder-level
                // entries in designer order.
                contextMenu.Items.Clear();
                for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(this.contextMenuParent.Items[i]);
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when the context menu is showing
        /// </summary>
        public override void PoppingContextMenu()
        {
            try
            {
                try
                {
                    // The separator shows only when both the new-item entry above it (Create) and
                    // the folder entries below it (Owner) are visible. With Create but not Owner,
                    // only the new-item entry appears.
                    this.contextMenuNewItem.Visible = this.Permissions.Create;
                    this.contextMenuSep1.Visible = this.Permissions.Create && this.Permissions.Owner;
                    this.contextMenuNewFolder.Visible = this.Permissions.Owner;
                    this.contextMenuFolderProperties.Visible = this.Permissions.Owner;
                    this.contextMenuDeleteFolder.Visible = this.Permissions.Owner;
                }
                catch (Exception ex)
                {
                    frmException ebox = new frmException(ex);
                    ebox.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the information on the form
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                //---
                // Prepare information labels
                //---
                lblCaption.Text = Folder.Name;
                // Loading is raised before any row is added and lowered on both the success path
                // and the exception path.
                lblDesc.Text = Folder.Description;
                // While this is true, DataCellName_LeavingEdit and the New and Properties buttons
                // return early.
                Loading = true;
                // Progress counter for this reload. It is reset each time so the percentage starts
                // again from zero.
                DummyCtr1 = 0;
                //---
                // Store current selection
                //---
                SaveAndClearGridSelection(this.gridItems);
                //---
                // Download the templates in the DB
                //---
                using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    //---
                    // Now add all templates to the list
                    //---
                    List<ITemplate> templates = table.GetTemplateByAdminFolder(Folder);
                    // One row per template. An empty folder adds no rows and sends no progress
                    // update, so the status bar goes straight to the item count.
                    foreach (ITemplate template in templates)
                    {
                        // Add row
                        DataRow row = this.gridItems.DataRows.AddNew();
                        // Cells are addressed by the field names the columns were initialized
                        // with: NAME, DESC, IMAGE and TYPE.
                        row.Cells["NAME"].Value = template.Name;
                        row.Cells["DESC"].Value = template.Description;
                        // Select image based on type
                        switch (template.Type)
                        {
                            // The icon index selects from imagelistItems. Disclaimer and
                            // Stationary both use index 2. A type not listed in the switch leaves
                            // the IMAGE and TYPE cells empty.
                            case TemplateTypeEnum.Notification:
                                row.Cells["IMAGE"].Value = 0;
                                row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_NOTIFICATION");
                                break;
                            case TemplateTypeEnum.Tag:
                                row.Cells["IMAGE"].Value = 1;
                                row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_TAG");
                                break;
                            case TemplateTypeEnum.Disclaimer:
                                row.Cells["IMAGE"].Value = 2;
                                row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_DISCLAIMER");
                                break;
                            case TemplateTypeEnum.Stationary:
                                row.Cells["IMAGE"].Value = 2;
                                row.Cells["TYPE"].Value = ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_TYPE_STATIONARY");
                                break;
                        }
                        // Keeps the template object on the row, so later actions work on it
                        // without another query.
                        row.Tag = template;
                        row.Visible = false;
                        // AddNew returns a row that joins the grid only when EndEdit is called, so
                        // the cells are filled first.
                        row.EndEdit();
                        // The counter is pre-incremented so the last template reports completion.
                        // With 4 templates the calls pass 1 of 4, 2 of 4, 3 of 4 and 4 of 4.
                        UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(++DummyCtr1, templates.Count));
                    }
                }
                //---
                // Restore previously selected items
                //---
                RestoreGridSelection(this.gridItems);
                // Clears the progress text and shows the number of rows now in the grid, with zero
                // as the progress value.
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
                Loading = false;
            }
            catch (Exception ex)
            {
                // Lowered here as well, so a failed reload does not leave rename handling and the
                // buttons blocked.
                Loading = false;
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the item context menu
        /// </summary>
        private void ShowItemContextMenu(System.Object sender, Point pt)
        {
            // pt arrives in the sender's coordinates. Both branches convert it to screen
            // coordinates and then to this control's client coordinates, where the hidden menu bar
            // is placed.
            try
            {
                //---
                //  If sender is a cell we need to capture its parent row, because the menu applies to the whole row
                //---
                if (sender is Xceed.Grid.DataCell)
                {
                    // A click on a cell first makes that cell's row the only selected row and the
                    // current row. The visibility checks below and the chosen action then apply to
                    // the clicked template.
                    Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
                    this.gridItems.SelectedRows.Clear();
                    this.gridItems.SelectedRows.Add((Xceed.Grid.Row)cell.ParentRow);
                    this.gridItems.CurrentRow = (Xceed.Grid.Row)cell.ParentRow;
                    pt = cell.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // When the grid itself is the sender, the existing selection is kept. With
                    // nothing selected, only the refresh entry survives the checks below.
                    pt = this.gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                //---
                //  Should we display the user properties option?
                //---
                this.contextMenuItemProperties.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Edit;
                //---
                //  Should we display the user separator 1 option?
                //---
                this.contextMenuItemSep1.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Edit;
                //---
                //  Should we display the user rename option?
                //---
                this.contextMenuItemRename.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Edit;
                //---
                //  Should we display the user delete option?
                //---
                this.contextMenuItemDelete.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Delete;
                //---
                //  Should we display the  duplicate templates?
                //---
                this.contextMenuItemDuplicate.Visible = (this.gridItems.SelectedRows.Count > 0) && this.Permissions.Create && this.Permissions.Edit;
                //---
                // Should we display the export preview templates (debugging feature)
                //---
                this.contextMenuItemExportPreview.Visible = (this.gridItems.SelectedRows.Count > 0) && this.Permissions.Create && this.Permissions.Edit && this.Installation.GetSystemParameter("SYS_TEMPLATES_SHOW_EXPORT_PREVIEW", false);
                //---
                //  Should we display the user move option?
                //---
                this.contextMenuItemMove.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Delete;
                //---
                //  Should we display the user separator 2 option?
                //---
                this.contextMenuItemSep2.Visible = ( this.gridItems.SelectedRows.Count > 0 ) && this.Permissions.Delete;
                //---
                //  Show the context menu
                //---
                this.contextMenuBarItems.Parent = this;
                // Undocking the bar and sizing it to zero keeps it out of sight. Only its top-left
                // corner matters, because it anchors the drop-down.
                this.contextMenuBarItems.Dock = DockStyle.None;
                this.contextMenuBarItems.Left = 0;
                this.contextMenuBarItems.Top = 0;
                this.contextMenuBarItems.Width = 0;
                this.contextMenuBarItems.Height = 0;
                // The parent item is kept hidden and not sized to the layout. Only its drop-down
                // list is opened.
                this.contextMenuItemParent.FitHeightToLayout = false;
                this.contextMenuItemParent.FitWidthToLayout = false;
                this.contextMenuItemParent.Visible = false;
                // The bar is moved to the converted point only after the size reset, so the
                // drop-down opens where the user clicked.
                this.contextMenuBarItems.Left = pt.X;
                this.contextMenuBarItems.Top = pt.Y;
                this.contextMenuItemParent.OpenDropDown();
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the template wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // Reuses the New button path, including its Loading guard and Create check.
            btnNew_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Creates a new folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuNewFolder_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Also reached from toolNewFolder. Owner is checked again here in addition to the
                // visibility rules.
                if (this.Permissions.Owner)
                {
                    Folder.CreateNewFolderDialog(this.FindForm(), true);
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the folder properties dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Short-circuit order keeps the dialog from opening without Owner. The header
                // labels are refreshed only when FolderProperties returns true.
                if (this.Permissions.Owner && Folder.FolderProperties(this.FindForm()))
                {
                    lblCaption.Text = Folder.Name;
                    lblDesc.Text = Folder.Description;
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuDeleteFolder_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // No confirmation is asked for unless the user is Owner. The question names the
                // folder through the caption label.
                if (this.Permissions.Owner &&
                    (MessageBox.Show(FindForm(), ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_QUESTION", lblCaption.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    //---
                    // Make sure the folder to delete is empty
                    //---
                    using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The check counts templates only. If any template remains, an error is
                        // shown and neither the database nor the tree is changed.
                        if (table.GetTemplateByAdminFolder(Folder).Count > 0)
                        {
                            MessageBox.Show(base.FindForm(), ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_ERROR_FOLDERNOTEMPTY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    //---
                    // Delete!
                    //---
                    using (TableAdminFolder table = new TableAdminFolder(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The database row is removed first. The tree node's parent is then
                        // selected before the folder's node is removed from it, so the selection
                        // moves off the node that is going away.
                        table.DeleteAdminFolder(Folder);
                        Folder.ParentNode.ParentItem.Select();
                        Folder.ParentNode.ParentItem.Items.Remove(Folder.ParentNode);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the template properties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // Forwards to the Edit button handler, which carries the Loading guard and Edit check.
            btnProperties_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Renames the current selected item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Cell navigation is normally off. It is switched on, and the NAME cell made
                // writable, so EnterEdit can start in-place editing of the first selected row.
                // Checking and saving the new name happen in DataCellName_LeavingEdit.
                if (this.Permissions.Edit && this.gridItems.SelectedRows.Count > 0)
                {
                    this.gridItems.AllowCellNavigation = true;
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    row.Cells["NAME"].ReadOnly = false;
                    row.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Exports the selected template, filled in for each licensed user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemPreview_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // Writes one block per licensed user of type User into a single file. Each block has a
            // name-and-address header, then the template body with its fields decoded for that
            // user, then a divider line. Users of any other type are skipped.
            if (this.gridItems.SelectedRows.Count > 0)
            {
                // Only the first selected row is exported. The grid allows one selection at a
                // time.
                Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                ITemplate template = (ITemplate)row.Tag;
                //---
                // Determine file extension by content
                //---
                string extension = template.Format == TemplateFormatEnum.Text ? "txt" : "htm";
                //---
                // Prepare save as dialog
                //---
                string suggestedName = string.Format("{0}.{1}", PathUtils.EnsureValidFilename(template.Name), extension);
                string filter = "All files|*.*";
                //---
                // Export it
                //---
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.CheckPathExists = true;
                    dlg.OverwritePrompt = true;
                    dlg.FileName = suggestedName;
                    dlg.Filter = filter;
                    dlg.Title = "Export";
                    if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        using (ProgressForm progress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), true))
                        {
                            using (TableLicensedUser table = new TableLicensedUser(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                // load users
                                var users = table.LicensedUsers;
                                // The progress range is the full user count, because StepStatus
                                // also runs for skipped users. An existing file is deleted before
                                // File.OpenWrite opens it, since OpenWrite would otherwise
                                // overwrite in place and keep old bytes beyond the new end.
                                progress.ShowStatus(users.Count);
                                // if file already exits we delete it
                                if (File.Exists(dlg.FileName))
                                    File.Delete(dlg.FileName);
                                // now write
                                using (StreamWriter writer = new StreamWriter(File.OpenWrite(dlg.FileName), Encoding.GetEncoding(Installation.GetSystemParameter("SYS_TEMPLATES_EXPORT_CODEPAGE", Encoding.Default.BodyName))))
                                {
                                    // One decoder serves all users. The writer's code page comes
                                    // from the SYS_TEMPLATES_EXPORT_CODEPAGE parameter and
                                    // defaults to the body name of the system default encoding.
                                    FieldDecoder fieldDecoder = new FieldDecoder(this.Installation);
                                    foreach (ILicensedUser user in users)
                                    {
                                        // Users of other types produce no output but still advance
                                        // the progress bar below.
                                        if (user.Type == UserTypeEnum.User)
                                        {
                                            progress.UpdateMessage(String.Format("{0} ({1})", user.Name, user.EmailAddress));
                                            try
                                            {
                                                // Text templates write the Plain body as decoded.
                                                // HTML templates write the Html body and HTML-encode
                                                // only the header line, since that line is plain
                                                // text placed inside markup.
                                                if (template.Format == TemplateFormatEnum.Text)
                                                {
                                                    writer.WriteLine("{0} ({1}):", user.Name, user.EmailAddress);
                                                    writer.WriteLine( fieldDecoder.DecodeFields(user, PP4Editors.PlainText, template.Plain));
                                                    writer.WriteLine("-------------------------------------------------------------------------------");
                                                }
                                                else
                                                {
                                                    writer.WriteLine( HttpUtility.HtmlEncode( String.Format("{0} ({1}):", user.Name, user.EmailAddress) ) );
                                                    writer.WriteLine( fieldDecoder.DecodeFields(user, PP4Editors.HtmlEditor, template.Html));
                                                    writer.WriteLine("<HR>");
                                                }
                                            }
                                            catch (System.Exception ex)
                                            {
                                                // A failure for one user is reported and the export
                                                // continues with the next user. The progress form is
                                                // hidden during the message box, and DoEvents lets
                                                // pending window messages run so it disappears
                                                // first.
                                                progress.Hide();
                                                Application.DoEvents();
                                                MessageBox.Show(this.FindForm(), string.Format("Failed to export entry.\n\nError:{0}", ex.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                progress.Show();
                                            }
                                        }
                                        // Cancelling takes effect after the current user, and the
                                        // blocks already written stay in the file.
                                        progress.StepStatus();
                                        if (progress.Cancel)
                                            break; 
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Action handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Works on the first selected row. The source template is left untouched, and a
                // new one is written to the current folder.
                if (this.gridItems.SelectedRows.Count > 0 && this.Permissions.Create)
                {
                    using (ProgressForm progress = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                    {
                        //---
                        // Get selected items
                        //---
                        Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                        ITemplate template = (ITemplate)row.Tag;
                        //---
                        // Compose a new nameless item
                        //---
                        string nameSuggestion = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", template.Name);
                        for (int i = 0; i < 32767; i++)    // Prevent eternal loop
                        {
                            if (!XceedUtils.GetAllRowsColumnString(this.gridItems.DataRows, "NAME", false).Contains(nameSuggestion))
                                break;
                            nameSuggestion = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", template.Name, i.ToString());
                        }
                        //---
                        // Duplicate
                        //---
                        using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // Copies every content field of the source into a new template in the
                            // current folder under the chosen name. A null result counts as a
                            // failed write.
                            if (table.AddTemplate(this.Installation.User, this.Folder, nameSuggestion, template.Description, template.Type, template.PredefinedType, template.From, template.Format, template.SubjectEncoding, template.HtmlEncoding, template.RtfEncoding, template.PlainEncoding, template.Subject, template.Html, template.Rtf, template.Plain, template.Attachments) == null)
                            {
                                // The progress form is hidden before the modal error so it does
                                // not cover the message. Returning skips the reload.
                                progress.Hide();
                                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                    }
                    // The reload runs after the progress form is disposed. The copy appears in its
                    // place in the name-sorted list.
                    UpdateInformation();
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the move to folder dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemMove_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Moving needs Delete permission, the same rule that shows the Move menu item.
                if (this.Permissions.Delete && this.gridItems.SelectedRows.Count > 0)
                {
                    using (frmMoveToFolder frmMove = new frmMoveToFolder(Folder, true))
                    {
                        if (frmMove.ShowDialog(this.FindForm()) == DialogResult.OK)
                        {
                            // The selection is read only after the folder dialog closes with OK.
                            Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                            ITemplate template = (ITemplate)row.Tag;
                            using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                            {
                                //---
                                //  Check if there is an item with the same name in the destination folder
                                //---
                                if (table.TemplateExists(frmMove.DestinationFolder.Id, template.Name))
                                {
                                    // A template with the same name in the destination stops the
                                    // move before the template object or the database is changed.
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("FRM_MAINFORM_DRAGDROP_ERROR_ITEMEXISTSINFOLDER", template.Name, frmMove.DestinationFolder.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return;
                                }
                                //---
                                //  Set the new folder
                                //---
                                template.Folder = frmMove.DestinationFolder;
                                //---
                                // Update the item
                                //---
                                if (!table.UpdateTemplate(this.Installation.User, template))
                                {
                                    // A failed update is reported as an item that was not found.
                                    // The reload below runs either way and rebuilds the list from
                                    // the database.
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", template.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                                // After a successful move the template no longer belongs to
                                // Folder, so it drops out of the reloaded list.
                                UpdateInformation();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the current selected item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // Forwards to the Delete button handler, which asks for confirmation.
            btnDel_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Refreshes the information
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // A full reload from the database. The selection is kept across the reload as
                // UpdateInformation describes.
                UpdateInformation();
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when one of the grid rows are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // Mirrors UpdateSecurity: Delete and Edit need both the permission and at least
                // one selected row.
                this.btnDel.Enabled = (this.gridItems.SelectedRows.Count > 0) && this.Permissions.Delete;
                this.btnProperties.Enabled = (this.gridItems.SelectedRows.Count > 0) && this.Permissions.Edit;
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when the key is released on the control, used for showing context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridItems_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Apps key opens the menu. The grid's own Left and Top are passed as the
                // anchor, in the coordinates of whichever grid or cell raised the event.
                if (e.KeyCode != Keys.Apps)
                    return;
                ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when the mouse button is released on the control, used for showing context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Right button only. e.X and e.Y are relative to the sender (the grid or a cell),
                // and ShowItemContextMenu converts them.
                if (e.Button != MouseButtons.Right)
                    return;
                ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when leaving edit mode on the name cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataCellName_LeavingEdit(object sender, LeavingEditEventArgs e)
        {
            try
            {
                // Does nothing while the grid is loading. Otherwise each failed check sets
                // e.Cancel and returns before the database is touched.
                if (!Loading)
                {
                    Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
                    //---
                    //  cancel if we didn't change the value
                    //---
                    if (e.NewValue == cell.Value)
                    {
                        // An unchanged value ends the edit without any database access.
                        e.Cancel = true;
                        return;
                    }
                    //---
                    //  do not allow empty values
                    //---
                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        // A name that is empty or made only of white space is refused.
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    //---
                    //  do not allow values larger than 100 characters
                    //---
                    if (e.NewValue.ToString().Length > 100)
                    {
                        // The limit counts the untrimmed text: 100 characters pass, 101 are
                        // refused, even when trailing spaces make up the difference.
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        e.Cancel = true;
                        return;
                    }
                    //----
                    //  check if item with the same name already exists in the current folder
                    //---
                    using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The template comes from the edited cell's own row, not from the
                        // selection.
                        ITemplate template = (ITemplate)cell.ParentRow.Tag;
                        // A name already taken in the current folder, checked by the folder's id,
                        // is refused before anything is saved.
                        if ((table.TemplateExists(this.Folder.Id, e.NewValue.ToString(), template)))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = true;
                            return;
                        }
                        //---
                        //  rename!
                        //---
                        template.Name = e.NewValue.ToString();
                        if (!table.UpdateTemplate(this.Installation.User, template))
                        {
                            // The message quotes the NAME cell's current value, which is still the
                            // name from before the edit.
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", cell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = true;
                            return;
                        }
                        // The row's Tag is set to the renamed template object, which now carries
                        // the new name.
                        cell.ParentRow.Tag = template;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Occurs when left the name cell edit mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
        {
            //---
            // Disable cell navigation to prevent accidental edit mode enter
            //---
            this.gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Occurs when a key is pressed on the grid, handle search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The search helper is created on the first key press and reused afterwards. It
            // searches on the NAME column.
            if (this.GridSearch == null)
                this.GridSearch = new XceedGridSearch(gridItems, "NAME");
            this.GridSearch.DoSearch(e.KeyChar);
        }

        /// <summary>
        /// New button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                //---
                //  previousSelectedRows maintains the selection when UpdateInformation() is called
                //  because loading is true, the selection events will not be processed
                //---
                if (Loading)
                    return;
                // Stays raised while the wizard is open, so further clicks return early at the
                // guard above.
                Loading = true;
                // The wizard opens with no default name. After it succeeds, UpdateInformation
                // lowers Loading itself at its end.
                if (this.Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_CAPTION"), "" /* No default name */, "", false))
                {
                    UpdateInformation();
                }
                // Covers the path where the wizard is cancelled or Create is missing.
                Loading = false;
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Delete button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                //---
                //  previousSelectedRows maintains the selection when UpdateInformation() is called
                //  because loading is true, the selection events will not be processed
                //---
                if (Loading)
                    return;
                //---
                //  delete the template
                //---
                if (this.gridItems.SelectedRows.Count > 0 && this.Permissions.Delete)
                {
                    // Uses the first selected row. The confirmation quotes the template's name.
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    ITemplate template = (ITemplate)row.Tag;
                    if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_DELETE_CONFIRM", template.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableTemplate table = new TableTemplate(this.Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // After the database delete only this row is removed, with no full
                            // reload, and the status bar count is updated to the remaining rows.
                            table.DeleteTemplate(template);
                            row.Remove();
                            UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridItems.DataRows.Count.ToString()), 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        /// <summary>
        /// Properties button handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProperties_Click(object sender, EventArgs e)
        {
            try
            {
                //---
                //  previousSelectedRows maintains the selection when UpdateInformation() is called
                //  because loading is true, the selection events will not be processed
                //---
                if (Loading)
                    return;
                // Raised while the properties dialog is open, so double-clicks and button clicks
                // made meanwhile return at the guard.
                Loading = true;
                if (this.gridItems.SelectedRows.Count > 0 && this.Permissions.Edit)
                {
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    //---
                    //  Get the property pages
                    //---
                    if (Folder.ItemProperties(
                        FindForm(),
                        Folder.Component.GetPropertyPages(((ITemplate)row.Tag).Type),
                        ((ITemplate)row.Tag),
                        ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()),
                        ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLE"),
                        ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLEDESC"),
                        "",
                        "",
                        false))
                    {
                        // Reloads only when ItemProperties reports a change. The property pages
                        // are chosen by the template's Type.
                        UpdateInformation();
                    }
                    // Brings the hosting form back to the front after the dialog closes, whether
                    // or not anything changed.
                    FindForm().BringToFront();
                }
                Loading = false;
            }
            catch (Exception ex)
            {
                // Lowered on failure as well, so the buttons and rename handling keep working
                // after an error.
                Loading = false;
                frmException ebox = new frmException(ex);
                ebox.ShowDialog();
            }
        }

        private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
        }

        private void menuItemHelp_Click(object sender, EventArgs e)
        {
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTasklist));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolNewFolder = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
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
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDuplicate = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDuplicate");
            this.contextMenuItemExportPreview = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemPreview");
            this.contextMenuItemMove = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemMove");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuNewFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewFolder");
            this.contextMenuFolderProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuFolderProperties");
            this.contextMenuDeleteFolder = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuDeleteFolder");
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.winPanel1.SuspendLayout();
            this.winPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(648, 40);
            this.panelTop.TabIndex = 26;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(608, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_TEMPLATES_TASKLIST_LBLCAPTION";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.UseMnemonic = false;
            // 
            // picCaption
            // 
            this.picCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(0, 0);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(40, 40);
            this.picCaption.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picCaption.TabIndex = 0;
            this.picCaption.TabStop = false;
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolNewFolder,
            this.toolFolderProperties,
            this.separatorTool1,
            this.toolNewItem,
            this.toolSep1,
            this.toolRefresh});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(648, 26);
            this.smartToolBar1.TabIndex = 50;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolNewFolder
            // 
            this.toolNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolNewFolder.Image")));
            this.toolNewFolder.Name = "toolNewFolder";
            this.toolNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // separatorTool1
            // 
            this.separatorTool1.Name = "separatorTool1";
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Name = "toolNewItem";
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Name = "toolSep1";
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colType);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(620, 213);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 57;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridItems_KeyPress);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            // 
            // colImage
            // 
            this.colImage.CanBeSorted = false;
            this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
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
            this.colDesc.SortDirection = Xceed.Grid.SortDirection.None;
            this.colDesc.VisibleIndex = 3;
            this.colDesc.Width = 200;
            this.colDesc.Initialize("DESC", typeof(string));
            // 
            // colType
            // 
            this.colType.SortDirection = Xceed.Grid.SortDirection.None;
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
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
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.Initialize("DESC");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("TYPE");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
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
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("TYPE");
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBarItems.TabIndex = 61;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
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
            this.contextMenuItemExportPreview,
            this.contextMenuItemSep2,
            this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemProperties
            // 
            this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // contextMenuItemExportPreview
            // 
            this.contextMenuItemExportPreview.Name = "contextMenuItemPreview";
            this.contextMenuItemExportPreview.Text = "contextMenuItemPreview";
            this.contextMenuItemExportPreview.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemPreview_Click);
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
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(648, 24);
            this.contextMenuBar.TabIndex = 62;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuNewItem,
            this.contextMenuSep1,
            this.contextMenuNewFolder,
            this.contextMenuFolderProperties,
            this.contextMenuDeleteFolder});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuNewItem
            // 
            this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
            this.contextMenuNewItem.Name = "contextMenuNewItem";
            this.contextMenuNewItem.Text = "contextMenuNewItem";
            this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewItem_Click);
            // 
            // contextMenuSep1
            // 
            this.contextMenuSep1.Name = "contextMenuSep1";
            // 
            // contextMenuNewFolder
            // 
            this.contextMenuNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewFolder.Image")));
            this.contextMenuNewFolder.Name = "contextMenuNewFolder";
            this.contextMenuNewFolder.Text = "contextMenuNewFolder";
            this.contextMenuNewFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuNewFolder_Click);
            // 
            // contextMenuFolderProperties
            // 
            this.contextMenuFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuFolderProperties.Image")));
            this.contextMenuFolderProperties.Name = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Text = "contextMenuFolderProperties";
            this.contextMenuFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // contextMenuDeleteFolder
            // 
            this.contextMenuDeleteFolder.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDeleteFolder.Image")));
            this.contextMenuDeleteFolder.Name = "contextMenuDeleteFolder";
            this.contextMenuDeleteFolder.Text = "contextMenuDeleteFolder";
            this.contextMenuDeleteFolder.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDeleteFolder_Click);
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 306);
            this.panelLeft2.TabIndex = 67;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 114);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(632, 52);
            this.panelTopLine.TabIndex = 68;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(622, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 420);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(648, 8);
            this.panel2.TabIndex = 69;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(640, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 306);
            this.panelRight.TabIndex = 70;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDel);
            this.panelButtons.Controls.Add(this.panel3);
            this.panelButtons.Controls.Add(this.btnProperties);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnNew);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(5, 220);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(622, 29);
            this.panelButtons.TabIndex = 100;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDel.Location = new System.Drawing.Point(208, 4);
            this.btnDel.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(100, 25);
            this.btnDel.TabIndex = 6;
            this.btnDel.Text = "DELETE";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(204, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 25);
            this.panel3.TabIndex = 5;
            // 
            // btnProperties
            // 
            this.btnProperties.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
            this.btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProperties.Location = new System.Drawing.Point(104, 4);
            this.btnProperties.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(100, 25);
            this.btnProperties.TabIndex = 1;
            this.btnProperties.Text = "EDIT";
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // panelButtonsSep1
            // 
            this.panelButtonsSep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelButtonsSep1.Location = new System.Drawing.Point(100, 4);
            this.panelButtonsSep1.Name = "panelButtonsSep1";
            this.panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
            this.panelButtonsSep1.TabIndex = 4;
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.Location = new System.Drawing.Point(0, 4);
            this.btnNew.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 25);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "NEW";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // panelButtonsTop1
            // 
            this.panelButtonsTop1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
            this.panelButtonsTop1.Name = "panelButtonsTop1";
            this.panelButtonsTop1.Size = new System.Drawing.Size(622, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // winPanel1
            // 
            this.winPanel1.Controls.Add(this.winPanel2);
            this.winPanel1.Controls.Add(this.panelButtons);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(8, 166);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel1.Size = new System.Drawing.Size(632, 254);
            this.winPanel1.TabIndex = 101;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle;
            this.winPanel2.Controls.Add(this.gridItems);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 5);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(622, 215);
            this.winPanel2.TabIndex = 101;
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
            // textEditor2.TemplateControl
            // 
            this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
            this.textEditor2.TemplateControl.DropDownButton = null;
            this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor2.TemplateControl.Name = "";
            this.textEditor2.TemplateControl.TabIndex = 0;
            this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor3.TemplateControl
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // textEditor4.TemplateControl
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor5.TemplateControl
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor6.TemplateControl
            // 
            this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
            this.textEditor6.TemplateControl.DropDownButton = null;
            this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor6.TemplateControl.Name = "";
            this.textEditor6.TemplateControl.TabIndex = 0;
            this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // ucDefTasklist
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTasklist";
            this.Size = new System.Drawing.Size(648, 428);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
