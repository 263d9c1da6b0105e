/*
 * Shows the GeoIP entries of the configuration in a grid and lets the user create, edit, rename,
 * enable or disable and delete them, each gated by the Permissions flags of the base taskpad.
 * UpdateInformation reads the entries through a TableGeoIp and adds one row per entry, keeping the
 * entry object in Row.Tag. Later actions read that tag back, write changes through TableGeoIp or
 * TableGeoIpElem, and then either patch the row or reload the grid. The shared Loading flag is
 * raised while the grid is filled or a dialog is open, and several handlers return early while it
 * is set. Each public override catches exceptions and shows them in an frmException dialog instead
 * of letting them escape.
 */
using System;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{

//******************************************************************************
/// <summary>Taskpad for GeoIP component.</summary>
//******************************************************************************
public class ucDefTaskpad : ucBaseTaskpad
{
    /// <summary>
    /// Container that owns the designer components handed to it (the toolbars, menu bars and image
    /// lists); Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panelTop;
    internal System.Windows.Forms.Label lblCaption;
    internal System.Windows.Forms.PictureBox picCaption;
    /// <summary>
    /// Hidden toolbar (Visible is set false during initialization) whose items UpdateToolbar adds
    /// to the host's toolbar, in the order folder properties, separator, new item, separator,
    /// refresh.
    /// </summary>
    private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
    /// <summary>
    /// Hidden menu bar holding contextMenuParent, whose three items UpdateContextMenu hands to the
    /// host's context menu and PoppingContextMenu shows or hides.
    /// </summary>
    private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
    private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
    /// <summary>
    /// Single-selection grid with IMAGE (int), NAME and DESC (string) columns; each row's Tag holds
    /// the IGeoIp it shows.
    /// </summary>
    private Xceed.Grid.GridControl gridItems;
    /// <summary>
    /// Its cell value is an index into imagelistItems: 0 for an enabled entry, 1 for a disabled
    /// one.
    /// </summary>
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
    /// <summary>
    /// Row images are picked by the IMAGE cell value; keys are set for indexes 0 and 1.
    /// </summary>
    private System.Windows.Forms.ImageList imagelistItems;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuNewItem;
    /// <summary>
    /// Hidden menu bar that ShowItemContextMenu moves to the click point and shrinks to zero size
    /// before opening contextMenuItemParent as a drop-down.
    /// </summary>
    private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
    private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRename;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
    private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
    private Xceed.Editors.WinPanel winPanel1;
    private Xceed.Grid.Viewers.NumericViewer numericViewer1;
    private Xceed.Grid.Editors.NumericEditor numericEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor1;
    private Xceed.Grid.Editors.TextEditor textEditor2;
    private Xceed.Grid.Editors.TextEditor textEditor3;
    private System.Windows.Forms.Panel panelLeft2;
    private System.Windows.Forms.Panel panelRight;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Label lblDesc;
    private Xceed.Editors.WinPanel winPanel2;
    private Xceed.Editors.WinPanel panelButtons;
    private Xceed.Editors.WinButton btnDel;
    private System.Windows.Forms.Panel panel3;
    private Xceed.Editors.WinButton btnProperties;
    private System.Windows.Forms.Panel panelButtonsSep1;
    private Xceed.Editors.WinButton btnNew;
    private Xceed.Editors.WinPanel panelButtonsTop1;
    private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemEnable;
    private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep3;
    /// <summary>
    /// Two images for the enable menu item: index 0 is shown beside Enable, index 1 beside Disable.
    /// </summary>
    private System.Windows.Forms.ImageList imagelistEnable;
    private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;

    //--------------------------------------------------------------------------
    /// <summary>Constructor.</summary>
    //--------------------------------------------------------------------------
    public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
    {
        // Any failure while building or localising the control is shown in an exception dialog, so
        // construction can finish with the control only partly set up.
        try
        {
            // Must run first, because every later line reads or writes controls that this call
            // creates.
            InitializeComponent();

            FontUtils.UpdateFont(this);
            // Replaces the bold Tahoma font that initialization gives the Edit menu item with one
            // built from this control's font name, size and style after UpdateFont has run. As a
            // result, its boldness now follows the control's own font style.
            contextMenuItemProperties.Font = new System.Drawing.Font(Font.Name, Font.Size, Font.Style);

            //Load control size
            LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

            StatusBarEvent = StatusbarEventHandler;

            // Overwrites the design-time texts of the captions, column titles, menu items,
            // tooltips and buttons with localised strings looked up by resource key.
            lblCaption.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_LBLCAPTION");
            lblDesc.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_LBLDESC");

            // The image column then shows the imagelistItems picture for the integer in each IMAGE
            // cell instead of the number itself.
            colImage.CellViewer = new XceedImageViewer(imagelistItems);
            colName.Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_COLNAME");
            colDesc.Title = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_COLDESC");

            contextMenuNewItem.Text = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_MENU_NEWITEM");
            contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
            contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
            contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
            contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
            contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
            contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
            toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_GEOIP_TASKPAD_TOOLTIP_NEWITEM");
            toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
            toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");

            btnNew.Text = ResourceUtils.GetString("BTN_NEW");
            btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
            btnDel.Text = ResourceUtils.GetString("BTN_DELETE");
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Dispose.</summary>
    /// <param name="disposing">Disposing.</param>
    //--------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
        // Exceptions raised while saving the layout or disposing are shown in a dialog rather than
        // passed to the caller.
        try
        {
            // The layout is saved only on an explicit dispose and before the components are
            // released; LoadControlSize in the constructor is called with the same assembly and
            // control.
            if (disposing)
            {
                //Save control size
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
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Clear information.</summary>
    //--------------------------------------------------------------------------
    public override void ClearInformation()
    {
        try
        {
            // Only the grid rows are removed; the database entries are not touched.
            gridItems.DataRows.Clear();
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Update security.</summary>
    //--------------------------------------------------------------------------
    public override void UpdateSecurity()
    {
        try
        {
            // New depends on the Create permission alone, while Delete and Edit also need a
            // selected row; gridItems_SelectedRowsChanged repeats the latter two checks whenever
            // the selection moves.
            btnNew.Enabled = Permissions.Create;
            btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
            btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;

            // The new-item tool and the separator after it are toggled together on Create, while
            // folder properties needs Owner.
            toolNewItem.Visible = Permissions.Create;
            toolSep1.Visible = Permissions.Create;
            toolFolderProperties.Visible = Permissions.Owner;
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //-------------------------------------------------------------------------
    /// <summary>Update the passed toolbar to contain the correct tools.</summary>
    /// <param name="toolbar">The toolbar.</param>
    //--------------------------------------------------------------------------
    public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
    {
        try
        {
            // Appends the hidden toolbar's items in order without first clearing the passed
            // toolbar, unlike UpdateContextMenu.
            for (int Ctr = 0; Ctr < smartToolBar1.Items.Count; Ctr++)
            {
                toolbar.Items.Add(smartToolBar1.Items[Ctr]);
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Update the passed context menu to contain the correct menu items.</summary>
    /// <param name="contextMenu">Context menu.</param>
    //--------------------------------------------------------------------------
    public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
    {
        try
        {
            // The passed menu is emptied first, so after this call it holds only the items of
            // contextMenuParent.
            contextMenu.Items.Clear();
            for (int Ctr = 0; Ctr < contextMenuParent.Items.Count; Ctr++)
            {
                contextMenu.Items.Add(contextMenuParent.Items[Ctr]);
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Update security for context menu.</summary>
    //--------------------------------------------------------------------------
    public override void PoppingContextMenu()
    {
        try
        {
            // Applies the same permission rules as UpdateSecurity to the menu items: the new item
            // and its separator need Create, and component properties needs Owner.
            contextMenuNewItem.Visible = Permissions.Create;
            contextMenuSep1.Visible = Permissions.Create;
            contextMenuComponentProperties.Visible = Permissions.Owner;
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Update taskpad information.</summary>
    //--------------------------------------------------------------------------
    public override void UpdateInformation()
    {
        try
        {
            // Raised for the whole load, so handlers that check Loading, such as the name edit
            // check and the button clicks, return without acting while rows are being added.
            Loading = true;

            // Paired with RestoreGridSelection after the rows are added, so the selection is
            // handled around the reload rather than row by row.
            SaveAndClearGridSelection(gridItems);

            //Read in items
            using (TableGeoIp Table = new TableGeoIp(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                // The table object is disposed at the end of the using block, after all rows have
                // been built from the list it returned.
                System.Collections.Generic.List<IGeoIp> GeoIPs = Table.GeoIps;
                foreach (IGeoIp GeoIP in GeoIPs)
                {
                    //Add item
                    DataRow Row = gridItems.DataRows.AddNew();
                    Row.Cells["NAME"].Value = GeoIP.Name;
                    Row.Cells["DESC"].Value = GeoIP.Description;

                    // Only entries of type Country get an IMAGE value, 0 when enabled and 1 when
                    // disabled; rows for other types leave the cell as created.
                    switch (GeoIP.Type)
                    {
                        case GeoIpTypeEnum.Country:
                            Row.Cells["IMAGE"].Value = GeoIP.Enabled == true ? 0 : 1;
                            break;
                    }

                    // The entry object is kept on the row; rename, enable, edit and delete all
                    // read it back from Row.Tag.
                    Row.Tag = GeoIP;
                    Row.Visible = false;
                    // Commits the new row to the grid after its cells and tag are set; a counter
                    // is then advanced once per entry and passed, with the total entry count, to
                    // the progress percentage.
                    Row.EndEdit();

                    //Update progress bar
                    UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(DummyCtr1 += 1, Convert.ToInt32(GeoIPs.Count)));
                }
            }

            RestoreGridSelection(gridItems);
            // Clears the progress text and bar and shows the number of data rows now in the grid,
            // formatted into the item-count resource string.
            UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);

            // Lowered only after the selection is restored and the status updated; the catch block
            // also lowers it, so a failed load does not leave the handlers blocked.
            Loading = false;
        }
        catch (Exception ex)
        {
            Loading = false;
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Show item context menu.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="pt">Point.</param>
    //--------------------------------------------------------------------------
    private void ShowItemContextMenu(System.Object sender, System.Drawing.Point pt)
    {
        try
        {
            // A cell sender means the event came from a row. That row becomes the only selection
            // and the current row, and the point, which is relative to the cell, is converted to
            // screen and then to this control's client coordinates. Any other sender is treated as
            // the grid, with the point taken as relative to the grid.
            if (sender is DataCell)
            {
                //Select the current item
                DataCell Cell = (DataCell)sender;

                gridItems.SelectedRows.Clear();
                gridItems.SelectedRows.Add(Cell.ParentRow);
                gridItems.CurrentRow = Cell.ParentRow;

                pt = Cell.PointToScreen(pt);
                pt = PointToClient(pt);
            }
            else
            {
                pt = gridItems.PointToScreen(pt);
                pt = PointToClient(pt);
            }

            //Other
            contextMenuItemProperties.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            // Visibility is recomputed on every popup from the selection count and permissions, so
            // with no selected row every item except refresh is hidden.
            contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;

            contextMenuItemEnable.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            contextMenuItemRename.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            contextMenuItemDelete.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
            // The separator before refresh appears when a row is selected and at least one of Edit
            // or Delete is granted.
            contextMenuItemSep3.Visible = gridItems.SelectedRows.Count > 0 && (Permissions.Edit || Permissions.Delete);

            if (gridItems.SelectedRows.Count > 0)
            {

                // The enable item follows the first selected row's IMAGE value: 0 (enabled) offers
                // Disable with imagelistEnable image 1, and any other value offers Enable with
                // image 0.
                if (Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0)
                {
                    contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_DISABLE");
                    contextMenuItemEnable.Image = imagelistEnable.Images[1];
                }
                else
                {
                    contextMenuItemEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_ENABLE");
                    contextMenuItemEnable.Image = imagelistEnable.Images[0];
                }
            }

            //Show context menu
            contextMenuBarItems.Parent = this;
            // The menu bar is parented to this control so that pt, now in this control's client
            // coordinates, can serve directly as its position; docking is turned off so that Left
            // and Top take effect.
            contextMenuBarItems.Dock = DockStyle.None;

            contextMenuBarItems.Left = 0;
            contextMenuBarItems.Top = 0;

            // The bar is given zero size and its parent item is hidden and not fitted to layout
            // before the bar is moved to pt and the drop-down is opened from there.
            contextMenuBarItems.Width = 0;
            contextMenuBarItems.Height = 0;

            contextMenuItemParent.FitHeightToLayout = false;
            contextMenuItemParent.FitWidthToLayout = false;
            contextMenuItemParent.Visible = false;

            contextMenuBarItems.Left = pt.X;
            contextMenuBarItems.Top = pt.Y;

            contextMenuItemParent.OpenDropDown();
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //-------------------------------------------------------------------------
    /// <summary>Selection changed.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
    {
        try
        {
            // Keeps the Edit and Delete buttons in step with the selection using the same rules as
            // UpdateSecurity; New does not depend on selection.
            btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }
    //--------------------------------------------------------------------------
    /// <summary>Key up.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E</param>
    //--------------------------------------------------------------------------
    private void gridItems_KeyUp(object sender, KeyEventArgs e)
    {
        try
        {
            // Only the Apps (context menu) key is handled. The grid's own Left and Top are passed
            // as the point, which ShowItemContextMenu treats as relative to the sending cell or
            // grid.
            if (e.KeyCode != Keys.Apps)
            {
                return;
            }

            ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Mouse Up.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E</param>
    //--------------------------------------------------------------------------
    private void gridItems_MouseUp(object sender, MouseEventArgs e)
    {
        try
        {
            // Only right-button releases open the menu. The mouse position is relative to the
            // sender, which is the grid or a cell, because each template cell also routes MouseUp
            // here.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Name cell editing left.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">EditLeftEventArgs</param>
    //--------------------------------------------------------------------------
    private void celldataRowTemplate1column11_EditLeft(System.Object sender, Xceed.Grid.EditLeftEventArgs e)
    {
        // Cell navigation is on only while a rename is in progress: contextMenuItemRename_Click
        // turns it on, and leaving the name editor turns it off again.
        gridItems.AllowCellNavigation = false;
    }

    //-------------------------------------------------------------------------
    /// <summary>Name cell leave editing.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">LeavingEditEventArgs</param>
    //--------------------------------------------------------------------------
    private void DataCellName_LeavingEdit(System.Object sender, Xceed.Grid.LeavingEditEventArgs e)
    {
        try
        {
            // While the grid is being filled, no validation or database write is done.
            if (Loading)
            {
                return;
            }

            // The sender is the NAME cell, since only that template cell routes LeavingEdit here.
            DataCell Cell = (DataCell)sender;

            //If Nothing changed then just cancel leaving the editing
            if (e.NewValue == Cell.Value)
            {
                e.Cancel = true;
                return;
            }

            //Check for valid name
            if (e.NewValue.ToString().Trim().Length == 0)
            {
                // A name made only of spaces counts as empty and is refused.
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GEOIP_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Each refusal sets e.Cancel and returns, so no later check or database write
                // runs.
                e.Cancel = true;
                return;
            }
            else if (e.NewValue.ToString().Length > 100)
            {
                // Length is measured on the untrimmed text: 100 characters are accepted and 101
                // are refused.
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GEOIP_TASKPAD_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                e.Cancel = true;
                return;
            }

            //Update object in database
            using (TableGeoIp Table = new TableGeoIp(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                // The row's tag, set by UpdateInformation, supplies the entry being renamed;
                // GeoIpExists receives both the new name and this entry.
                IGeoIp GeoIP = (IGeoIp)Cell.ParentRow.Tag;

                //Check if name already being used
                if (Table.GeoIpExists(e.NewValue.ToString(), GeoIP))
                {
                    // The duplicate check runs before the entry's Name is changed, so a refused
                    // duplicate leaves the object as it was.
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GEOIP_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    e.Cancel = true;
                    return;
                }

                GeoIP.Name = e.NewValue.ToString();
                if (Table.UpdateGeoIp(Installation.User, GeoIP) == false)
                {
                    // A false result from UpdateGeoIp is reported as item-not-found, using the
                    // name still shown in the row's NAME cell.
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", ((DataCell)Cell.ParentRow.Cells["NAME"]).Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    e.Cancel = true;
                    return;
                }

                // The updated object is stored back on the row, so later actions see the new name.
                Cell.ParentRow.Tag = GeoIP;
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Button New clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    //--------------------------------------------------------------------------
    private void btnNew_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            // Loading also guards against re-entry while the wizard is open. It is set before the
            // wizard and cleared after it, and UpdateInformation sets and clears it on its own as
            // well.
            if (Loading)
            {
                return;
            }
            Loading = true;

            // This handler is also reached from the toolbar tool and the new-item menu entry
            // through toolNewItem_Click, so the permission is checked here for all three.
            if (Permissions.Create)
            {
                //If wizard completes then refresh
                if (Folder.NewItemWizard(ResourceUtils.GetString("PP4_GEOIP_TASKPAD_WIZARD_CAPTION"), "", "", false))
                {
                    // The grid is reloaded only when the wizard reports completion.
                    UpdateInformation();
                }
            }
            Loading = false;
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Button Properties clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    //--------------------------------------------------------------------------
    private void btnProperties_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            // Shares the Loading guard with btnNew_Click; double-clicking any data cell also calls
            // this handler.
            if (Loading)
            {
                return;
            }
            Loading = true;

            if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
            {
                // The grid allows a single selection, so the first selected row is the one acted
                // on.
                DataRow Row = (DataRow)gridItems.SelectedRows[0];

                // Property pages come from the component for the entry's Type, and the entry
                // object from the tag is the one edited. The caption embeds the row's NAME value,
                // and a true result triggers a full reload.
                if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(((IGeoIp)Row.Tag).Type), Row.Tag, ResourceUtils.GetString("PP4_GEOIP_PROPERTIES_CAPTION", Row.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_GEOIP_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_GEOIP_PROPERTIES_LBLTITLEDESC"), "", "", false))
                {
                    UpdateInformation();
                }

                //Bring form to front
                FindForm().BringToFront();
            }

            Loading = false;
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //-------------------------------------------------------------------------
    /// <summary>Button delete clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event Args</param>
    //-------------------------------------------------------------------------
    private void btnDel_Click(System.Object sender, System.EventArgs e)
    {
        try
        {
            // Returns while a load or dialog holds Loading, but does not raise Loading itself.
            if (Loading)
            {
                return;
            }

            // Also reached from the item context menu through contextMenuItemDelete_Click.
            if (gridItems.SelectedRows.Count > 0 && Permissions.Delete)
            {
                //Get item
                DataRow Row = (DataRow)gridItems.SelectedRows[0];
                IGeoIp GeoIP = (IGeoIp)Row.Tag;

                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GEOIP_TASKPAD_DELETE_CONFIRM", GeoIP.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The entry's elements are deleted through TableGeoIpElem before the entry
                    // itself is deleted through TableGeoIp.
                    using (TableGeoIpElem TableElem = new TableGeoIpElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        TableElem.DeleteAllGeoIpElems(GeoIP);
                    }

                    //Delete item
                    using (TableGeoIp Table = new TableGeoIp(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The grid row is removed only after DeleteGeoIp returns.
                        Table.DeleteGeoIp(GeoIP);

                        //Delete grid item
                        Row.Remove();
                        // The count is taken after Row.Remove, so for example 5 rows before a
                        // delete are reported as 4.
                        UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Component properties clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        try
        {
            // Owner is checked here because both the toolbar tool and the menu item call this
            // handler.
            if (Permissions.Owner)
            {
                Folder.FolderProperties(FindForm(), false);
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>New item clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void toolNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        // Forwards to btnNew_Click, so the button, tool and menu item share one code path with the
        // same Loading and permission checks.
        btnNew_Click(sender, new System.EventArgs());
    }

    //--------------------------------------------------------------------------
    /// <summary>Item properties clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        // Forwards to btnProperties_Click, so the menu item gets the same Loading guard, selection
        // check and reload as the button.
        btnProperties_Click(sender, new System.EventArgs());
    }

    //--------------------------------------------------------------------------
    /// <summary>Item enable clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuItemEnable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
        {
            //Get selected item
            if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
            {
                // The current state is read from the row's IMAGE value, not from the entry: 0
                // means enabled. For example, an IMAGE of 0 gives Enabled true, so the entry is
                // saved with Enabled false and, on success, the cell becomes 1.
                DataRow Row = (DataRow)gridItems.SelectedRows[0];
                IGeoIp GeoIP = (IGeoIp)Row.Tag;

                //Current status
                bool Enabled = (Convert.ToInt32(((DataRow)gridItems.SelectedRows[0]).Cells["IMAGE"].Value) == 0);

                //Update object in database
                using (TableGeoIp Table = new TableGeoIp(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    // On a false result from UpdateGeoIp, an item-not-found message is shown and
                    // the row's IMAGE value is left unchanged.
                    GeoIP.Enabled = !Enabled;
                    if (Table.UpdateGeoIp(Installation.User, GeoIP) == false)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", ((DataCell)Row.Cells["NAME"]).Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    Row.Tag = GeoIP; //Update taskpad item

                    // The IMAGE cell is set from the saved state, which also makes the next popup
                    // offer the opposite action.
                    Row.Cells["IMAGE"].Value = GeoIP.Enabled == true ? 0 : 1;
                }
            }
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Item rename clicked.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        try
        {
            // Unlocks the NAME cell and opens it for editing. DataCellName_LeavingEdit validates
            // and saves the name when the edit ends, and the EditLeft handler turns cell
            // navigation back off.
            if (Permissions.Edit && gridItems.SelectedRows.Count > 0)
            {
                gridItems.AllowCellNavigation = true;
                DataRow Row = (DataRow)gridItems.SelectedRows[0];
                Row.Cells["NAME"].ReadOnly = false;
                Row.Cells["NAME"].EnterEdit();
            }
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Item delete.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        // Forwards to btnDel_Click, so the menu item gets the same confirmation, permission check
        // and two-step delete.
        btnDel_Click(sender, new System.EventArgs());
    }

    //--------------------------------------------------------------------------
    /// <summary>Item refresh.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    //--------------------------------------------------------------------------
    private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
        try
        {
            // Reloads from the database; the toolbar refresh tool is wired to this handler too.
            UpdateInformation();
        }
        catch (Exception ex)
        {
            frmException Frm = new frmException(ex);
            Frm.ShowDialog();
        }
    }

    //--------------------------------------------------------------------------
    /// <summary>Clicked help on toolbar.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    //--------------------------------------------------------------------------
    private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
    {
    }
    //--------------------------------------------------------------------------
    /// <summary>Clicked help on menu.</summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    //--------------------------------------------------------------------------
    private void menuHelp_Click(object sender, System.EventArgs e)
    {
    }

    //-------------------------------------------------------------------------
    /// <summary>Grid key pressed</summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    //-------------------------------------------------------------------------
    private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
    {
        // The search helper is created on the first key press and then reused; each typed
        // character is passed to it to search the NAME column.
        if (GridSearch == null)
        {
            GridSearch = new XceedGridSearch(gridItems, "NAME");
        }

        GridSearch.DoSearch(e.KeyChar);
    }

    //--------------------------------------------------------------------------
    /// <summary>Create and lay out the controls.</summary>
    //--------------------------------------------------------------------------
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
        panelTop = new System.Windows.Forms.Panel();
        lblCaption = new System.Windows.Forms.Label();
        picCaption = new System.Windows.Forms.PictureBox();
        smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(components);
        toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
        toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
        toolNewItem = new Xceed.SmartUI.Controls.ToolBar.Tool();
        separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
        toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
        contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(components);
        contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
        contextMenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuNewItem");
        contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
        contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
        gridItems = new Xceed.Grid.GridControl();
        colImage = new Xceed.Grid.Column();
        colName = new Xceed.Grid.Column();
        colDesc = new Xceed.Grid.Column();
        dataRowTemplate1 = new Xceed.Grid.DataRow();
        celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
        celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
        celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
        columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
        cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
        cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
        cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
        imagelistItems = new System.Windows.Forms.ImageList(components);
        contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(components);
        contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
        contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
        contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
        contextMenuItemEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemEnable");
        contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
        contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
        contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
        contextMenuItemSep3 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
        contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
        winPanel1 = new Xceed.Editors.WinPanel();
        numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
        numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
        textEditor1 = new Xceed.Grid.Editors.TextEditor();
        textEditor2 = new Xceed.Grid.Editors.TextEditor();
        textEditor3 = new Xceed.Grid.Editors.TextEditor();
        panelLeft2 = new System.Windows.Forms.Panel();
        panelRight = new System.Windows.Forms.Panel();
        panel2 = new System.Windows.Forms.Panel();
        panel5 = new System.Windows.Forms.Panel();
        lblDesc = new System.Windows.Forms.Label();
        winPanel2 = new Xceed.Editors.WinPanel();
        panelButtons = new Xceed.Editors.WinPanel();
        btnDel = new Xceed.Editors.WinButton();
        panel3 = new System.Windows.Forms.Panel();
        btnProperties = new Xceed.Editors.WinButton();
        panelButtonsSep1 = new System.Windows.Forms.Panel();
        btnNew = new Xceed.Editors.WinButton();
        panelButtonsTop1 = new Xceed.Editors.WinPanel();
        imagelistEnable = new System.Windows.Forms.ImageList(components);
        panelTop.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(picCaption)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(smartToolBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(contextMenuBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(gridItems)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(contextMenuBarItems)).BeginInit();
        winPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(numericEditor1.TemplateControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor2.TemplateControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor3.TemplateControl)).BeginInit();
        panel5.SuspendLayout();
        winPanel2.SuspendLayout();
        panelButtons.SuspendLayout();
        SuspendLayout();

        //panelTop
        panelTop.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
        panelTop.Controls.Add(lblCaption);
        panelTop.Controls.Add(picCaption);
        panelTop.Dock = DockStyle.Top;
        panelTop.Location = new System.Drawing.Point(0, 75);
        panelTop.Name = "panelTop";
        panelTop.Size = new System.Drawing.Size(608, 40);
        panelTop.TabIndex = 12;

        //lblCaption
        lblCaption.Dock = DockStyle.Fill;
        lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        lblCaption.ForeColor = System.Drawing.Color.White;
        lblCaption.Location = new System.Drawing.Point(40, 0);
        lblCaption.Name = "lblCaption";
        lblCaption.Size = new System.Drawing.Size(568, 40);
        lblCaption.TabIndex = 1;
        lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
        lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        lblCaption.UseMnemonic = false;

        //picCaption
        picCaption.Dock = DockStyle.Left;
        picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
        picCaption.Location = new System.Drawing.Point(0, 0);
        picCaption.Name = "picCaption";
        picCaption.Size = new System.Drawing.Size(40, 40);
        picCaption.SizeMode = PictureBoxSizeMode.CenterImage;
        picCaption.TabIndex = 0;
        picCaption.TabStop = false;

        //smartToolBar1
        smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            toolFolderProperties,
            toolSep1,
            toolNewItem,
            separatorTool1,
            toolRefresh});
        smartToolBar1.Location = new System.Drawing.Point(0, 48);
        smartToolBar1.Name = "smartToolBar1";
        smartToolBar1.Size = new System.Drawing.Size(608, 27);
        smartToolBar1.TabIndex = 28;
        smartToolBar1.Text = "smartToolBar1";
        smartToolBar1.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)4;
        smartToolBar1.Visible = false;

        //toolFolderProperties
        toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
        toolFolderProperties.Name = "toolFolderProperties";
        toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuComponentProperties_Click);

        //toolSep1
        toolSep1.Name = "toolSep1";

        //toolNewItem
        toolNewItem.Image = ((System.Drawing.Image)(resources.GetObject("toolNewItem.Image")));
        toolNewItem.Name = "toolNewItem";
        toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolNewItem_Click);

        //separatorTool1
        separatorTool1.Name = "separatorTool1";

        //toolRefresh
        toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
        toolRefresh.Name = "toolRefresh";
        toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemRefresh_Click);

        //contextMenuBar
        contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            contextMenuParent});
        contextMenuBar.Location = new System.Drawing.Point(0, 24);
        contextMenuBar.Name = "contextMenuBar";
        contextMenuBar.Size = new System.Drawing.Size(608, 24);
        contextMenuBar.TabIndex = 30;
        contextMenuBar.Text = "contextMenuBar";
        contextMenuBar.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
        contextMenuBar.Visible = false;

        //contextMenuParent
        contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            contextMenuNewItem,
            contextMenuSep1,
            contextMenuComponentProperties});
        contextMenuParent.Name = "contextMenuParent";
        contextMenuParent.Text = "contextMenuParent";

        //contextMenuNewItem
        contextMenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuNewItem.Image")));
        contextMenuNewItem.Name = "contextMenuNewItem";
        contextMenuNewItem.Text = "contextMenuNewItem";
        contextMenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolNewItem_Click);

        //contextMenuSep1
        contextMenuSep1.Name = "contextMenuSep1";

        //contextMenuComponentProperties
        contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
        contextMenuComponentProperties.Name = "contextMenuComponentProperties";
        contextMenuComponentProperties.Text = "contextMenuComponentProperties";
        contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuComponentProperties_Click);

        //gridItems
        gridItems.AllowCellNavigation = false;
        gridItems.BorderStyle = BorderStyle.None;
        gridItems.Columns.Add(colImage);
        gridItems.Columns.Add(colName);
        gridItems.Columns.Add(colDesc);
        gridItems.DataRowTemplate = dataRowTemplate1;
        gridItems.Dock = DockStyle.Fill;
        gridItems.FixedColumnSplitter.Visible = false;
        gridItems.FixedHeaderRows.Add(columnManagerRow1);
        gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
        gridItems.GridLineColor = System.Drawing.Color.Transparent;
        gridItems.Location = new System.Drawing.Point(0, 0);
        gridItems.Name = "gridItems";
        gridItems.RowSelectorPane.Visible = false;
        gridItems.SelectionMode = SelectionMode.One;
        gridItems.ShowFocusRectangle = false;
        gridItems.Size = new System.Drawing.Size(580, 176);
        gridItems.TabIndex = 58;
        gridItems.Trimming = System.Drawing.StringTrimming.None;
        gridItems.UIStyle = (Xceed.UI.UIStyle)2;
        gridItems.WordWrap = false;
        gridItems.MouseUp += new MouseEventHandler(gridItems_MouseUp);
        gridItems.SelectedRowsChanged += new System.EventHandler(gridItems_SelectedRowsChanged);
        gridItems.KeyPress += new KeyPressEventHandler(gridItems_KeyPress);
        gridItems.KeyUp += new KeyEventHandler(gridItems_KeyUp);

        //colImage
        colImage.CanBeSorted = false;
        colImage.SortDirection = Xceed.Grid.SortDirection.None;
        colImage.Title = "";
        colImage.VisibleIndex = 0;
        colImage.Width = 18;
        colImage.Initialize("IMAGE", typeof(int));

        //colName
        colName.SortDirection = Xceed.Grid.SortDirection.None;
        colName.VisibleIndex = 1;
        colName.Width = 200;
        colName.Initialize("NAME", typeof(string));

        //colDesc
        colDesc.SortDirection = Xceed.Grid.SortDirection.None;
        colDesc.VisibleIndex = 2;
        colDesc.Width = 200;
        colDesc.Initialize("DESC", typeof(string));

        //dataRowTemplate1
        dataRowTemplate1.Cells.Add(celldataRowTemplate1column1);
        dataRowTemplate1.Cells.Add(celldataRowTemplate1column11);
        dataRowTemplate1.Cells.Add(celldataRowTemplate1column12);
        dataRowTemplate1.Height = 17;

        //celldataRowTemplate1column1
        celldataRowTemplate1column1.KeyUp += new KeyEventHandler(gridItems_KeyUp);
        celldataRowTemplate1column1.DoubleClick += new System.EventHandler(btnProperties_Click);
        celldataRowTemplate1column1.MouseUp += new MouseEventHandler(gridItems_MouseUp);
        celldataRowTemplate1column1.Initialize("IMAGE");

        //celldataRowTemplate1column11
        celldataRowTemplate1column11.LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(DataCellName_LeavingEdit);
        celldataRowTemplate1column11.EditLeft += new Xceed.Grid.EditLeftEventHandler(celldataRowTemplate1column11_EditLeft);
        celldataRowTemplate1column11.KeyUp += new KeyEventHandler(gridItems_KeyUp);
        celldataRowTemplate1column11.DoubleClick += new System.EventHandler(btnProperties_Click);
        celldataRowTemplate1column11.MouseUp += new MouseEventHandler(gridItems_MouseUp);
        celldataRowTemplate1column11.Initialize("NAME");

        //celldataRowTemplate1column12
        celldataRowTemplate1column12.KeyUp += new KeyEventHandler(gridItems_KeyUp);
        celldataRowTemplate1column12.DoubleClick += new System.EventHandler(btnProperties_Click);
        celldataRowTemplate1column12.MouseUp += new MouseEventHandler(gridItems_MouseUp);
        celldataRowTemplate1column12.Initialize("DESC");

        //columnManagerRow1
        columnManagerRow1.AllowColumnReorder = false;
        columnManagerRow1.Cells.Add(cellcolumnManagerRow1column1);
        columnManagerRow1.Cells.Add(cellcolumnManagerRow1column11);
        columnManagerRow1.Cells.Add(cellcolumnManagerRow1column12);
        columnManagerRow1.Height = 16;

        //column manager cells
        cellcolumnManagerRow1column1.Initialize("IMAGE");
        cellcolumnManagerRow1column11.Initialize("NAME");
        cellcolumnManagerRow1column12.Initialize("DESC");

        //imagelistItems
        imagelistItems.ImageStream = ((ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
        imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
        imagelistItems.Images.SetKeyName(0, "Download.bmp");
        imagelistItems.Images.SetKeyName(1, "Download Restricted.bmp");

        //contextMenuBarItems
        contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            contextMenuItemParent});
        contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
        contextMenuBarItems.Name = "contextMenuBarItems";
        contextMenuBarItems.Size = new System.Drawing.Size(608, 24);
        contextMenuBarItems.TabIndex = 62;
        contextMenuBarItems.Text = "contextMenuBarItems";
        contextMenuBarItems.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
        contextMenuBarItems.Visible = false;

        //contextMenuItemParent
        contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            contextMenuItemProperties,
            contextMenuItemSep1,
            contextMenuItemEnable,
            contextMenuItemSep2,
            contextMenuItemRename,
            contextMenuItemDelete,
            contextMenuItemSep3,
            contextMenuItemRefresh});
        contextMenuItemParent.Name = "contextMenuItemParent";
        contextMenuItemParent.Text = "contextMenuItemParent";

        //contextMenuItemProperties
        contextMenuItemProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        contextMenuItemProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemProperties.Image")));
        contextMenuItemProperties.Name = "contextMenuItemProperties";
        contextMenuItemProperties.Text = "contextMenuItemProperties";
        contextMenuItemProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemProperties_Click);

        //contextMenuItemSep1
        contextMenuItemSep1.Name = "contextMenuItemSep1";

        //contextMenuItemEnable
        contextMenuItemEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemEnable.Image")));
        contextMenuItemEnable.Name = "contextMenuItemEnable";
        contextMenuItemEnable.Text = "contextMenuItemEnable";
        contextMenuItemEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemEnable_Click);

        //contextMenuItemSep2
        contextMenuItemSep2.Name = "contextMenuItemSep2";

        //contextMenuItemRename
        contextMenuItemRename.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRename.Image")));
        contextMenuItemRename.Name = "contextMenuItemRename";
        contextMenuItemRename.Text = "contextMenuItemRename";
        contextMenuItemRename.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemRename_Click);

        //contextMenuItemDelete
        contextMenuItemDelete.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDelete.Image")));
        contextMenuItemDelete.Name = "contextMenuItemDelete";
        contextMenuItemDelete.Text = "contextMenuItemDelete";
        contextMenuItemDelete.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemDelete_Click);

        //contextMenuItemSep3
        contextMenuItemSep3.Name = "contextMenuItemSep3";

        //contextMenuItemRefresh
        contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
        contextMenuItemRefresh.Name = "contextMenuItemRefresh";
        contextMenuItemRefresh.Text = "contextMenuItemRefresh";
        contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(contextMenuItemRefresh_Click);

        //winPanel1
        winPanel1.BorderStyle = (Xceed.Editors.EnhancedBorderStyle)3;
        winPanel1.Controls.Add(gridItems);
        winPanel1.Dock = DockStyle.Fill;
        winPanel1.Location = new System.Drawing.Point(5, 5);
        winPanel1.Name = "winPanel1";
        winPanel1.Size = new System.Drawing.Size(582, 178);
        winPanel1.TabIndex = 65;
        winPanel1.UIStyle = (Xceed.UI.UIStyle)2;

        //numericEditor1
        numericEditor1.TemplateControl.AllowDropDown = false;
        numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
        numericEditor1.TemplateControl.Controls.Add(numericEditor1.TemplateControl.TextBoxArea);
        numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
        numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
        numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
        numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
        numericEditor1.TemplateControl.Name = "";
        numericEditor1.TemplateControl.TabIndex = 0;
        numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);

        //textEditor1
        textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
        textEditor1.TemplateControl.Controls.Add(textEditor1.TemplateControl.TextBoxArea);
        textEditor1.TemplateControl.DropDownButton = null;
        textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
        textEditor1.TemplateControl.Name = "";
        textEditor1.TemplateControl.TabIndex = 0;
        textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);

        //textEditor2
        textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
        textEditor2.TemplateControl.Controls.Add(textEditor2.TemplateControl.TextBoxArea);
        textEditor2.TemplateControl.DropDownButton = null;
        textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
        textEditor2.TemplateControl.Name = "";
        textEditor2.TemplateControl.TabIndex = 0;
        textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);

        //textEditor3
        textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
        textEditor3.TemplateControl.Controls.Add(textEditor3.TemplateControl.TextBoxArea);
        textEditor3.TemplateControl.DropDownButton = null;
        textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
        textEditor3.TemplateControl.Name = "";
        textEditor3.TemplateControl.TabIndex = 0;
        textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);

        //panelLeft2
        panelLeft2.Dock = DockStyle.Left;
        panelLeft2.Location = new System.Drawing.Point(0, 115);
        panelLeft2.Name = "panelLeft2";
        panelLeft2.Size = new System.Drawing.Size(8, 277);
        panelLeft2.TabIndex = 108;

        //panelRight
        panelRight.Dock = DockStyle.Right;
        panelRight.Location = new System.Drawing.Point(600, 115);
        panelRight.Name = "panelRight";
        panelRight.Size = new System.Drawing.Size(8, 277);
        panelRight.TabIndex = 109;

        //panel2
        panel2.Dock = DockStyle.Bottom;
        panel2.Location = new System.Drawing.Point(8, 384);
        panel2.Name = "panel2";
        panel2.Size = new System.Drawing.Size(592, 8);
        panel2.TabIndex = 110;

        //panel5
        panel5.Controls.Add(lblDesc);
        panel5.Dock = DockStyle.Top;
        panel5.Location = new System.Drawing.Point(8, 115);
        panel5.Name = "panel5";
        panel5.Padding = new Padding(5);
        panel5.Size = new System.Drawing.Size(592, 52);
        panel5.TabIndex = 111;

        //lblDesc
        lblDesc.Dock = DockStyle.Fill;
        lblDesc.Location = new System.Drawing.Point(5, 5);
        lblDesc.Name = "lblDesc";
        lblDesc.Size = new System.Drawing.Size(582, 42);
        lblDesc.TabIndex = 0;
        lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        //winPanel2
        winPanel2.Controls.Add(winPanel1);
        winPanel2.Controls.Add(panelButtons);
        winPanel2.Dock = DockStyle.Fill;
        winPanel2.Location = new System.Drawing.Point(8, 167);
        winPanel2.Name = "winPanel2";
        winPanel2.Padding = new Padding(5);
        winPanel2.Size = new System.Drawing.Size(592, 217);
        winPanel2.TabIndex = 112;

        //panelButtons
        panelButtons.Controls.Add(btnDel);
        panelButtons.Controls.Add(panel3);
        panelButtons.Controls.Add(btnProperties);
        panelButtons.Controls.Add(panelButtonsSep1);
        panelButtons.Controls.Add(btnNew);
        panelButtons.Controls.Add(panelButtonsTop1);
        panelButtons.Dock = DockStyle.Bottom;
        panelButtons.Location = new System.Drawing.Point(5, 183);
        panelButtons.Name = "panelButtons";
        panelButtons.Size = new System.Drawing.Size(582, 29);
        panelButtons.TabIndex = 103;
        panelButtons.UIStyle = (Xceed.UI.UIStyle)2;

        //btnDel
        btnDel.Dock = DockStyle.Left;
        btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
        btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnDel.Location = new System.Drawing.Point(208, 4);
        btnDel.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
        btnDel.Name = "btnDel";
        btnDel.Size = new System.Drawing.Size(100, 25);
        btnDel.TabIndex = 6;
        btnDel.Text = "DELETE";
        btnDel.Click += new System.EventHandler(btnDel_Click);

        //panel3
        panel3.Dock = DockStyle.Left;
        panel3.Location = new System.Drawing.Point(204, 4);
        panel3.Name = "panel3";
        panel3.Size = new System.Drawing.Size(4, 25);
        panel3.TabIndex = 5;

        //btnProperties
        btnProperties.Dock = DockStyle.Left;
        btnProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnProperties.Image")));
        btnProperties.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnProperties.Location = new System.Drawing.Point(104, 4);
        btnProperties.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
        btnProperties.Name = "btnProperties";
        btnProperties.Size = new System.Drawing.Size(100, 25);
        btnProperties.TabIndex = 1;
        btnProperties.Text = "EDIT";
        btnProperties.Click += new System.EventHandler(btnProperties_Click);

        //panelButtonsSep1
        panelButtonsSep1.Dock = DockStyle.Left;
        panelButtonsSep1.Location = new System.Drawing.Point(100, 4);
        panelButtonsSep1.Name = "panelButtonsSep1";
        panelButtonsSep1.Size = new System.Drawing.Size(4, 25);
        panelButtonsSep1.TabIndex = 4;

        //btnNew
        btnNew.Dock = DockStyle.Left;
        btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
        btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnNew.Location = new System.Drawing.Point(0, 4);
        btnNew.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
        btnNew.Name = "btnNew";
        btnNew.Size = new System.Drawing.Size(100, 25);
        btnNew.TabIndex = 0;
        btnNew.Text = "NEW";
        btnNew.Click += new System.EventHandler(btnNew_Click);

        //panelButtonsTop1
        panelButtonsTop1.Dock = DockStyle.Top;
        panelButtonsTop1.Location = new System.Drawing.Point(0, 0);
        panelButtonsTop1.Name = "panelButtonsTop1";
        panelButtonsTop1.Size = new System.Drawing.Size(582, 4);
        panelButtonsTop1.TabIndex = 0;

        //imagelistEnable
        imagelistEnable.ImageStream = ((ImageListStreamer)(resources.GetObject("imagelistEnable.ImageStream")));
        imagelistEnable.TransparentColor = System.Drawing.Color.Magenta;
        imagelistEnable.Images.SetKeyName(0, "");
        imagelistEnable.Images.SetKeyName(1, "");

        //ucDefTaskpad
        BackColor = System.Drawing.SystemColors.Window;
        Controls.Add(winPanel2);
        Controls.Add(panel5);
        Controls.Add(panel2);
        Controls.Add(panelRight);
        Controls.Add(panelLeft2);
        Controls.Add(panelTop);
        Controls.Add(smartToolBar1);
        Controls.Add(contextMenuBar);
        Controls.Add(contextMenuBarItems);
        Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        Name = "ucDefTaskpad";
        Size = new System.Drawing.Size(568, 392);
        panelTop.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(picCaption)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(smartToolBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(contextMenuBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(gridItems)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(contextMenuBarItems)).EndInit();
        winPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(numericEditor1.TemplateControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor1.TemplateControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor2.TemplateControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(textEditor3.TemplateControl)).EndInit();
        panel5.ResumeLayout(false);
        winPanel2.ResumeLayout(false);
        panelButtons.ResumeLayout(false);
        ResumeLayout(false);
    }
}

}
