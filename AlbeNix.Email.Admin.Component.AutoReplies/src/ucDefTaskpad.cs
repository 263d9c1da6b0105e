/*
 * Shows the stored auto-reply entries in a grid on a taskpad control and lets the user create,
 * edit, rename, enable or disable, and delete them. UpdateInformation fills the grid from a
 * TableAutoReplies object and stores each IAutoReply in its row's Tag. The edit, rename, toggle
 * and delete handlers read that object back from the Tag and write it to a fresh TableAutoReplies.
 * Buttons, toolbar tools and context menu items share the same handlers, and the inherited
 * Permissions flags, together with whether a row is selected, decide what is visible or enabled.
 * The inherited Loading flag blocks re-entry while a load or dialog runs, and it makes the rename
 * check skip edits made while rows are being filled.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Xml.Serialization;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.Grid;
using Xceed.UI;
using Xceed.Editors;
using Xceed.Utils.Collections;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Permissions, Loading, Installation, Folder, GridSearch, DummyCtr1, StatusBarEvent and the
    /// status bar and grid selection helpers used below are members inherited from ucBaseTaskpad.
    /// Every handler catches any exception and shows it in an frmException dialog instead of
    /// rethrowing it.
    /// </summary>
    public class ucDefTaskpad : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTaskpad
    {
        /// <summary>
        /// Owns the image lists, toolbar and menu bars created with it, and Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTop;
        internal System.Windows.Forms.Label lblCaption;
        internal System.Windows.Forms.PictureBox picCaption;
        /// <summary>
        /// Kept hidden. It only holds the tools that UpdateToolbar hands to the host's toolbar.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
        /// <summary>
        /// Kept hidden. The items under contextMenuParent are copied into the host's context menu
        /// by UpdateContextMenu.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
        private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
        /// <summary>
        /// Holds one row per auto-reply, allows a single selected row and sorts by NAME ascending.
        /// The IMAGE column stores an int index into imagelistItems.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.Column colDesc;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private System.Windows.Forms.ImageList imagelistItems;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
        /// <summary>
        /// Kept hidden until ShowItemContextMenu reparents it and moves it to the click point, so
        /// that its popup item can open the per-row menu there.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDisable;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator1;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator2;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSeparator3;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.Editors.WinPanel winPanel1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panel2;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnDel;
        private System.Windows.Forms.Panel panel3;
        private Xceed.Editors.WinButton btnProperties;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnNew;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        /// <summary>
        /// Supplies the icon for the enable or disable menu item. Index 1 goes with the "disable"
        /// text and index 0 with the "enable" text.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistEnable;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;

        /// <summary>
        /// InitializeComponent must run first, because every later line touches controls it
        /// creates. The localized strings then replace the placeholder texts the designer set. If
        /// any step throws, the error is shown in a dialog and construction still completes.
        /// </summary>
        public ucDefTaskpad(QuariTo.AlbeNix.Email.Admin.Common.StatusBarUpdateEventHandler StatusbarEventHandler)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);
                // Builds a new Font from the control's name, size and style after
                // FontUtils.UpdateFont has run, replacing the bold Tahoma font the designer gave
                // this menu item.
                contextMenuItemProperties.Font = new Font(this.Font.Name, this.Font.Size, this.Font.Style);
                // Restores a saved size keyed by this assembly and control. Dispose writes it back
                // through SaveControlSize.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                StatusBarEvent = StatusbarEventHandler;
                lblCaption.Text = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_LBLCAPTION");
                lblDesc.Text = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_LBLDESC");
                // Draws the integer in each IMAGE cell as the image at that index in
                // imagelistItems.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colName.Title = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_COLNAME");
                colDesc.Title = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_COLDESC");
                contextMenuNewItem.Text = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_MENU_NEWITEM");
                contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
                contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_TOOLTIP_NEWITEM");
                toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
                toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
                btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
                btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// The size is saved only when disposing is true, before the components container releases
        /// the image lists and menu bars.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null) components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Removes every data row, and with them the IAutoReply objects held in their Tags.
        /// </summary>
        public override void ClearInformation()
        {
            try
            {
                gridItems.DataRows.Clear();
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Edit and delete also need a selected row, so the same rule is applied again in
        /// gridItems_SelectedRowsChanged. The first toolbar separator is hidden together with the
        /// new-item tool, and folder properties are shown only to an owner.
        /// </summary>
        public override void UpdateSecurity()
        {
            try
            {
                btnNew.Enabled = Permissions.Create;
                btnDel.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                btnProperties.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                toolNewItem.Visible = Permissions.Create;
                toolSep1.Visible = Permissions.Create;
                toolFolderProperties.Visible = Permissions.Owner;
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Appends the hidden toolbar's own tool instances to the host toolbar, so clicks still
        /// reach the handlers wired in InitializeComponent. The host toolbar is not cleared first.
        /// </summary>
        public override void UpdateToolbar(SmartToolBar toolbar)
        {
            try
            {
                for (int i = 0; i < smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(smartToolBar1.Items[i]);
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the host menu first, so repeated calls do not stack items. It then adds the
        /// folder-level items held under contextMenuParent.
        /// </summary>
        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            try
            {
                contextMenu.Items.Clear();
                for (int i = 0; i < contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(contextMenuParent.Items[i]);
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Re-applies permission-based visibility to the folder-level items each time the host menu
        /// is about to open.
        /// </summary>
        public override void PoppingContextMenu()
        {
            try
            {
                contextMenuNewItem.Visible = Permissions.Create;
                contextMenuSep1.Visible = Permissions.Create;
                contextMenuComponentProperties.Visible = Permissions.Owner;
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Sets Loading so that DataCellName_LeavingEdit ignores cell changes made while rows are
        /// filled. The current selection is saved before rows are added and restored afterwards.
        /// The status bar shows a loading percentage per row, then the item count.
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                Loading = true;
                SaveAndClearGridSelection(gridItems);
                using (TableAutoReplies autoRep = new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    List<IAutoReply> listItems = autoRep.AutoReplies;
                    // Each row gets NAME and DESC, and its Tag holds the IAutoReply object. The
                    // edit, rename, toggle and delete handlers cast that Tag back, so every row
                    // must carry one.
                    foreach (IAutoReply item in listItems)
                    {
                        DataRow row = gridItems.DataRows.AddNew();
                        row.Cells["NAME"].Value = item.Name;
                        row.Cells["DESC"].Value = item.Description;
                        // Only NoReply entries set IMAGE: 0 when Enable is true, 1 when it is
                        // false. For the other types the cell stays empty, and Convert.ToInt32 in
                        // the toggle code reads an empty value as 0.
                        switch (item.Type)
                        {
                            case AutoReplyTypeEnum.NoReply:
                                row.Cells["IMAGE"].Value = (item.Enable ? 0 : 1);
                                break;

                            case AutoReplyTypeEnum.StandardReply:
                                break;

                            case AutoReplyTypeEnum.TemplateReply:
                                break;
                        }
                        row.Tag = item;
                        row.Visible = false;
                        // Commits the new row to the grid once its cells and Tag are set.
                        row.EndEdit();
                        // The inherited DummyCtr1 counter is passed before it is incremented, with
                        // the list count as the total. For example, starting from 0 with 4 items,
                        // the calls pass 0, 1, 2 and 3 out of 4.
                        UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(DummyCtr1++, listItems.Count));
                    }
                }
                RestoreGridSelection(gridItems);
                // Clears the progress text and shows the final row count, with progress back at 0.
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                Loading = false;
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// The sender is either a data cell, through the template cells' MouseUp or KeyUp, or the
        /// grid itself. For a cell, its row is selected and made current first, so the menu acts on
        /// the row that was clicked. The point is then converted from the cell's coordinates,
        /// through screen coordinates, into this control's coordinates.
        /// </summary>
        void ShowItemContextMenu(object sender, Point pt)
        {
            try
            {
                if (sender is Xceed.Grid.DataCell)
                {
                    Xceed.Grid.DataCell dataCell = (Xceed.Grid.DataCell)sender;
                    gridItems.SelectedRows.Clear();
                    gridItems.SelectedRows.Add(dataCell.ParentRow);
                    gridItems.CurrentRow = dataCell.ParentRow;
                    pt = dataCell.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    pt = gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                // Row actions appear only when a row is selected and the matching permission is
                // held. Their separators follow the same rule, so no stray separators appear.
                contextMenuItemProperties.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemSeparator1.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemDisable.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemRename.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemSeparator2.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemDelete.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                contextMenuItemSeparator3.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                if (gridItems.SelectedRows.Count > 0)
                {
                    // IMAGE 0 means the entry is enabled, so the item offers "disable" with icon
                    // 1. Any other value offers "enable" with icon 0.
                    if (Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0)
                    {
                        contextMenuItemDisable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
                        contextMenuItemDisable.Image = imagelistEnable.Images[1];
                    }
                    else
                    {
                        contextMenuItemDisable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
                        contextMenuItemDisable.Image = imagelistEnable.Images[0];
                    }
                }
                // The hidden menu bar is parented to this control and shrunk to zero size. It is
                // then placed at the converted point so that the popup opened from it drops down
                // there.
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
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Keeps the edit and delete buttons in step with the selection, using the same rule as
        /// UpdateSecurity.
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnProperties.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                btnDel.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Reacts only to the Apps (context menu) key. The grid's Left and Top become the point,
        /// which ShowItemContextMenu treats as being in the sender's coordinates.
        /// </summary>
        private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != System.Windows.Forms.Keys.Apps) return;
                ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Reacts only to the right mouse button. e.X and e.Y are relative to the sender, whether
        /// that is a cell or the grid.
        /// </summary>
        private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button != System.Windows.Forms.MouseButtons.Right) return;
                ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Turns cell navigation off again after a name edit ends. contextMenuItemRename_Click
        /// turns it on to allow the edit.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
        {
            gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Runs only when not Loading. Checks are applied in order: an unchanged value, a blank
        /// name after trimming, a name over 100 characters, and a name AutoReplyExists reports as
        /// taken. The name is written to the Tag object and saved, and any rejection sets e.Cancel.
        /// For example, "   " trims to length 0 and is refused, a 101-character name is refused,
        /// and exactly 100 characters passes.
        /// </summary>
        private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            try
            {
                if (Loading == false)
                {
                    gridItems.AllowCellNavigation = false;
                    Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
                    if (e.NewValue == cell.Value)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    if (e.NewValue.ToString().Length > 100)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    using (TableAutoReplies autoRep = new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        IAutoReply customReply = (IAutoReply)cell.ParentRow.Tag;
                        // The row's own IAutoReply is passed along with the new name when asking
                        // whether that name already exists.
                        if (autoRep.AutoReplyExists(e.NewValue.ToString(), customReply))
                        {
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        customReply.Name = e.NewValue.ToString();
                        if (!autoRep.UpdateAutoReply(Installation.User, customReply))
                        {
                            // The NAME cell still holds the old value here, so the not-found
                            // message shows the name before the rename.
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", ((DataRow)cell.ParentRow).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        cell.ParentRow.Tag = customReply;
                    }
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }
        /// <summary>
        /// Creates the search helper on the NAME column the first time a key is pressed. Each typed
        /// character is then passed on to it.
        /// </summary>
        private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (GridSearch == null) GridSearch = new XceedGridSearch(gridItems, "NAME");
            GridSearch.DoSearch(e.KeyChar);
        }

        /// <summary>
        /// Loading blocks a second run while the wizard is open. The grid is reloaded only when
        /// NewItemWizard returns true. UpdateInformation sets and clears Loading itself, and this
        /// method clears it again afterwards.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Loading)
                    return;
                Loading = true;
                if (Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_CAPTION"), "", "", false))
                {
                    UpdateInformation();
                }
                Loading = false;
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Also wired to DoubleClick on every template cell. The property pages are chosen by the
        /// entry's Type, the dialog title includes the row's name, and the grid reloads only when
        /// ItemProperties returns true.
        /// </summary>
        private void btnProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Loading)
                    return;
                Loading = true;
                if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
                {
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];

                    if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(((IAutoReply)row.Tag).Type), (IAutoReply)row.Tag, ResourceUtils.GetString("PP4_AUTOREPLY_PROPERTIES_CAPTION", row.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_AUTOREPLY_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_AUTOREPLY_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        UpdateInformation();
                    }
                    // Brings the hosting form back to the front after the properties dialog
                    // closes.
                    FindForm().BringToFront();
                }
                Loading = false;
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes only after the user answers Yes to a confirmation that shows the entry's name.
        /// The grid row is then removed directly instead of reloading, and the count is refreshed.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Loading)
                    return;
                if (gridItems.SelectedRows.Count > 0 && Permissions.Delete)
                {
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    IAutoReply customReply = (IAutoReply)row.Tag;
                    if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_TASKPAD_DELETE_CONFIRM", customReply.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableAutoReplies autoRep = new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            autoRep.DeleteAutoReply(customReply);
                            row.Remove();
                            UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Shared by the folder-properties tool and menu item, and runs only for an owner.
        /// </summary>
        private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (Permissions.Owner)
                {
                    Folder.FolderProperties(FindForm(), false);
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Also wired to contextMenuNewItem. Both forward to btnNew_Click so its Loading guard and
        /// permission check apply.
        /// </summary>
        private void toolNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            btnNew_Click(sender, new System.EventArgs());
        }

        /// <summary>
        /// Forwards to btnProperties_Click so the same selection, permission and Loading checks
        /// apply.
        /// </summary>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            btnProperties_Click(sender, new System.EventArgs());
        }

        /// <summary>
        /// Enables cell navigation and makes the selected row's NAME cell writable before entering
        /// edit mode. DataCellName_LeavingEdit then validates and saves the new name, and
        /// celldataRowTemplate1column11_EditLeft turns navigation off again.
        /// </summary>
        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (Permissions.Edit && gridItems.SelectedRows.Count > 0)
                {
                    gridItems.AllowCellNavigation = true;
                    Xceed.Grid.DataRow row = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    row.Cells["NAME"].ReadOnly = false;
                    row.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Forwards to btnDel_Click so the confirmation and permission check apply.
        /// </summary>
        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            btnDel_Click(sender, new System.EventArgs());
        }

        /// <summary>
        /// Also wired to the refresh tool, and reloads the grid from the store.
        /// </summary>
        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                UpdateInformation();
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        /// <summary>
        /// Flips the enabled state shown by the IMAGE cell and saves it. For example, IMAGE 0 gives
        /// disable = true, so Enable becomes false, and after a successful save IMAGE is set to 1.
        /// If the save fails, an error is shown and the row's image is left as it was.
        /// </summary>
        private void contextMenuItemDisable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
                {
                    Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)gridItems.SelectedRows[0];
                    IAutoReply customReply = (IAutoReply)dataRow.Tag;

                    bool disable = Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0;
                    using (TableAutoReplies autoRep = new TableAutoReplies(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        customReply.Enable = !disable;
                        if (!autoRep.UpdateAutoReply(Installation.User, customReply))
                        {
                            System.Windows.Forms.MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return;
                        }
                        dataRow.Tag = customReply;
                        dataRow.Cells["IMAGE"].Value = customReply.Enable ? 0 : 1;
                    }
                }
            }
            catch (Exception exc)
            {
                frmException frmException = new frmException(exc);
                frmException.ShowDialog();
            }
        }

        private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
        }

        private void menuHelp_Click(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds, lays out and wires the controls, and sets designer placeholder texts that the
        /// constructor replaces. The last controls added are docked first: panelTop at the top,
        /// then the side panels, the description panel below panelTop and the bottom spacer, and
        /// winPanel2, added first, fills the rest. The template cells send DoubleClick to
        /// btnProperties_Click and KeyUp and MouseUp to the grid handlers with the cell as sender.
        /// Only the NAME cell has the LeavingEdit and EditLeft handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuariTo.AlbeNix.Email.Admin.Component.ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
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
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSeparator1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemDisable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDisable");
            this.contextMenuItemSeparator2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSeparator3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.imagelistEnable = new System.Windows.Forms.ImageList(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            this.panel5.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(568, 40);
            this.panelTop.TabIndex = 12;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(528, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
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
																				this.toolFolderProperties,
																				this.toolSep1,
																				this.toolNewItem,
																				this.separatorTool1,
																				this.toolRefresh});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(568, 26);
            this.smartToolBar1.TabIndex = 28;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.Visible = false;
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // toolSep1
            // 
            this.toolSep1.Name = "toolSep1";
            // 
            // toolNewItem
            // 
            this.toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
            this.toolNewItem.Name = "toolNewItem";
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolNewItem_Click);
            // 
            // separatorTool1
            // 
            this.separatorTool1.Name = "separatorTool1";
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				 this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(568, 24);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																				   this.contextMenuNewItem,
																				   this.contextMenuSep1,
																				   this.contextMenuComponentProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuNewItem
            // 
            this.contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
            this.contextMenuNewItem.Name = "contextMenuNewItem";
            this.contextMenuNewItem.Text = "contextMenuNewItem";
            this.contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolNewItem_Click);
            // 
            // contextMenuSep1
            // 
            this.contextMenuSep1.Name = "contextMenuSep1";
            // 
            // contextMenuComponentProperties
            // 
            this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
            this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.WordWrap = false;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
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
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(540, 193);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
																			  this.colName});
            this.gridItems.TabIndex = 58;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.OfficeXP;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyPress += new KeyPressEventHandler(gridItems_KeyPress);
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
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.LeavingEdit += new LeavingEditEventHandler(this.DataCellName_LeavingEdit);
            this.celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(this.celldataRowTemplate1column11_EditLeft);
            this.celldataRowTemplate1column11.Initialize("NAME");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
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
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					 this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(568, 24);
            this.contextMenuBarItems.TabIndex = 62;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.OfficeXP;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
																					   this.contextMenuItemProperties,
																					   this.contextMenuItemSeparator1,
																					   this.contextMenuItemDisable,
																					   this.contextMenuItemSeparator2,
																					   this.contextMenuItemRename,
																					   this.contextMenuItemDelete,
																					   this.contextMenuItemSeparator3,
																					   this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemProperties
            // 
            this.contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
            this.contextMenuItemProperties.Name = "contextMenuItemProperties";
            this.contextMenuItemProperties.Text = "contextMenuItemProperties";
            this.contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemProperties_Click);
            // 
            // contextMenuItemSeparator1
            // 
            this.contextMenuItemSeparator1.Name = "contextMenuItemSeparator1";
            // 
            // contextMenuItemDisable
            // 
            this.contextMenuItemDisable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDisable.Image")));
            this.contextMenuItemDisable.Name = "contextMenuItemDisable";
            this.contextMenuItemDisable.Text = "contextMenuItemDisable";
            this.contextMenuItemDisable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDisable_Click);
            // 
            // contextMenuItemSeparator2
            // 
            this.contextMenuItemSeparator2.Name = "contextMenuItemSeparator2";
            // 
            // contextMenuItemRename
            // 
            this.contextMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRename.Image")));
            this.contextMenuItemRename.Name = "contextMenuItemRename";
            this.contextMenuItemRename.Text = "contextMenuItemRename";
            this.contextMenuItemRename.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRename_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Text = "contextMenuItemDelete";
            this.contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemDelete_Click);
            // 
            // contextMenuItemSeparator3
            // 
            this.contextMenuItemSeparator3.Name = "contextMenuItemSeparator3";
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.ThinOne;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(5, 5);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(542, 195);
            this.winPanel1.TabIndex = 63;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            // panel5
            // 
            this.panel5.Controls.Add(this.lblDesc);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(8, 114);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(5);
            this.panel5.Size = new System.Drawing.Size(552, 52);
            this.panel5.TabIndex = 105;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(542, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 294);
            this.panelLeft2.TabIndex = 106;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(560, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 294);
            this.panelRight.TabIndex = 107;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(8, 400);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(552, 8);
            this.panel2.TabIndex = 108;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.winPanel1);
            this.winPanel2.Controls.Add(this.panelButtons);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(8, 166);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel2.Size = new System.Drawing.Size(552, 234);
            this.winPanel2.TabIndex = 109;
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
            this.panelButtons.Location = new System.Drawing.Point(5, 200);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(542, 29);
            this.panelButtons.TabIndex = 102;
            this.panelButtons.UIStyle = Xceed.UI.UIStyle.OfficeXP;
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(542, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // imagelistEnable
            // 
            this.imagelistEnable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistEnable.ImageStream")));
            this.imagelistEnable.TransparentColor = System.Drawing.Color.Transparent;
            this.imagelistEnable.Images.SetKeyName(0, "");
            this.imagelistEnable.Images.SetKeyName(1, "");
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(568, 408);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            this.panel5.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
