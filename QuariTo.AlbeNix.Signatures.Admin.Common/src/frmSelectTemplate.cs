/*
 * Shows the templates of the installation's templates component in a grid, lets the user pick one,
 * and offers new, edit, rename, duplicate, delete and refresh actions, each allowed only by the
 * folder's permissions. The constructor finds the component and its parent folder but leaves the
 * grid empty, so the caller has to call FillList before showing the dialog. After the dialog
 * closes with OK, SelectedTemplate reads the template stored in the Tag of the first selected row.
 * Each rebuild goes through FillList, which raises the shared _loading flag so that the rename
 * check and delete ignore grid events caused by the reload. Most handlers catch exceptions and
 * show them in frmException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using System.Reflection;


using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public partial class frmSelectTemplate : Form
    {
        /// <summary>
        /// Gives access to the component, the current user and the configuration pipe; a new
        /// TableTemplate is built from it for each load, rename, duplicate and delete.
        /// </summary>
        private IAlbeNixSignaturesInstallation _installation;
        /// <summary>
        /// Parent folder of the templates component; its Permissions decide what the New button and
        /// the context menu allow, and it runs the new-item wizard and the property pages.
        /// </summary>
        private IAlbeNixSignaturesFolder _folder;
        /// <summary>
        /// Created on the first key press in the grid and kept after that, so typed characters can
        /// build on each other.
        /// </summary>
        private XceedGridSearch _gridSearch;
        /// <summary>
        /// True only while FillList rebuilds the grid; the finally block in FillList clears it.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// If the templates component is missing, the thrown exception is caught here and shown in
        /// frmException, so the form is still built.
        /// </summary>
        public frmSelectTemplate(IAlbeNixSignaturesInstallation installation)
        {
            try
            {
                InitializeComponent();
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                _installation = installation;
                // The component is looked up by its assembly file name.
                IAlbeNixSignaturesComponent component = _installation.GetComponent("AlbeNix.Signatures.Admin.Component.Templates.dll");
                if (component == null)
                {
                    throw new Exception("Templates component not loaded.");
                }
                _folder = component.ParentFolder;
                _gridSearch = null;
                _loading = false;
                //------------------------------------------
                //	TEXT
                //------------------------------------------
                this.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_CAPTION");
                lblTitle.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_TITLE");
                lblTitleDesc.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_TITLEDESC");
                lblItems.Text = ResourceUtils.GetString("FRM_SELECTTEMPLATE_LBLITEMS");
                // Each row sets its IMAGE cell to 0, so every row shows the first image in
                // imagelistItems.
                this.colImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                this.colName.Title = ResourceUtils.GetString("FRM_SELECTTEMPLATE_COLNAME");
                this.colDesc.Title = ResourceUtils.GetString("FRM_SELECTTEMPLATE_COLDESC");
                this.contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                this.contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                this.contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                this.contextMenuItemDuplicate.Text = ResourceUtils.GetString("ALLFORMS_MENU_DUPLICATE");
                this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                this.btnOK.Text = ResourceUtils.GetString("BTN_OK");
                this.btnCancel.Text = ResourceUtils.GetString("BTN_CANCEL");
                this.btnHelp.Text = ResourceUtils.GetString("BTN_HELP");
                this.btnNew.Text = ResourceUtils.GetString("BTN_NEW");
                this.toolTip.SetToolTip(this.btnNew, ResourceUtils.GetString("FRM_SELECTTEMPLATE_TOOLTIP_NEWITEM"));
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Saves the form size only when disposing is true, to match LoadControlSize in
                    // the constructor.
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        #region "public methods"

        /// <summary>
        /// Returns the Tag of the first selected row, which FillList sets to the ITemplate shown in
        /// that row, or null when no row is selected.
        /// </summary>
        public ITemplate SelectedTemplate
        {
            get
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    return (ITemplate)gridItems.SelectedRows[0].Tag;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Rebuilds every row from the template table and selects the row whose template has the
        /// same Id as selectTemplate. Matching is by Id, not by reference, so the row's Tag holds
        /// the newly loaded object. For example, after a duplicate, FillList(newTemplate) selects
        /// the copy's row. Pass null to keep no particular row selected.
        /// </summary>
        public void FillList(ITemplate selectTemplate)
        {
            try
            {
                _loading = true;

                Xceed.Grid.DataRow selectRow;
                selectRow = null;

                gridItems.DataRows.Clear();

                // New needs both View and Create permission; with View alone the button stays
                // disabled.
                this.btnNew.Enabled = _folder.Permissions.View && _folder.Permissions.Create;

                // Without View permission the grid stays empty and disabled, and its background is
                // set to the window color.
                if (!_folder.Permissions.View)
                {
                    gridItems.DataRows.Clear();
                    gridItems.BackColor = System.Drawing.SystemColors.Window;
                    gridItems.Enabled = false;
                }
                else
                {
                    gridItems.ResetBackColor();
                    gridItems.Enabled = true;
                    // The table is opened for this load only and disposed when the loop ends.
                    using (TableTemplate tableTemplate = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // BeginInit and EndInit wrap the batch of new rows.
                        gridItems.BeginInit();
                        foreach (ITemplate t in tableTemplate.Templates)
                        {
                            Xceed.Grid.DataRow dataRow = gridItems.DataRows.AddNew();
                            dataRow.Cells["IMAGE"].Value =  0;
                            dataRow.Cells["NAME"].Value = t.Name;
                            dataRow.Cells["DESC"].Value = t.Description;
                            dataRow.Tag = t;
                            // EndEdit commits the new row's cell values before the next row is
                            // added.
                            dataRow.EndEdit();
                            // If more than one template has the matching Id, the last one in the
                            // table's order is selected.
                            if ((selectTemplate != null) && (selectTemplate.Id == t.Id))
                            {
                                selectRow = dataRow;
                            }
                        }
                    }
                    gridItems.EndInit();
                    // Each fill makes the grid one pixel wider than before.
                    gridItems.Width = gridItems.Width + 1;

                    // If no row matched, the grid's own selection after the rebuild is kept.
                    if (selectRow != null)
                    {
                        gridItems.SelectedRows.Clear();
                        gridItems.SelectedRows.Add(selectRow);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
            finally
            {
                // Cleared in finally, so a failed load does not leave rename and delete blocked.
                _loading = false;
            }
        }

        #endregion
        #region "private methods"

        /// <summary>
        /// Opens the item context menu at pt, which is in the sender's coordinates. The sender is
        /// either a data cell (mouse) or the grid (keyboard). For a cell, its row is selected and
        /// made current first, so the menu acts on the row that was clicked. The point is moved to
        /// screen coordinates and then to this form's client coordinates, because the menu bar is
        /// placed on the form.
        /// </summary>
        private void ShowItemContextMenu(object sender, Point pt)
        {
            try
            {
                if (sender is Xceed.Grid.DataCell)
                {
                    Xceed.Grid.DataCell dataCell = (Xceed.Grid.DataCell)sender;
                    this.gridItems.SelectedRows.Clear();
                    this.gridItems.SelectedRows.Add(dataCell.ParentRow);
                    this.gridItems.CurrentRow = dataCell.ParentRow;
                    pt = dataCell.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    pt = this.gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                // With no row selected all item entries are hidden. Properties, Rename and the
                // first separator need Edit, Delete and the second separator need Delete, and
                // Duplicate needs both Create and Edit. Refresh is never hidden here.
                this.contextMenuItemProperties.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Edit;
                this.contextMenuItemSep1.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Edit;
                this.contextMenuItemRename.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Edit;
                this.contextMenuItemDelete.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Delete;
                this.contextMenuItemDuplicate.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Create && this._folder.Permissions.Edit;
                this.contextMenuItemSep2.Visible = (this.gridItems.SelectedRows.Count > 0) && this._folder.Permissions.Delete;

                // The menu bar is parented to the form, undocked and given zero size, so only the
                // dropdown is seen. It is then moved to the computed point and its parent item's
                // dropdown is opened there.
                this.contextMenuBarItems.Parent = this;
                this.contextMenuBarItems.Dock = DockStyle.None;
                this.contextMenuBarItems.Left = 0;
                this.contextMenuBarItems.Top = 0;
                this.contextMenuBarItems.Width = 0;
                this.contextMenuBarItems.Height = 0;

                this.contextMenuItemParent.FitHeightToLayout = false;
                this.contextMenuItemParent.FitWidthToLayout = false;
                this.contextMenuItemParent.Visible = false;

                this.contextMenuBarItems.Left = pt.X;
                this.contextMenuBarItems.Top = pt.Y;

                this.contextMenuItemParent.OpenDropDown();
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        #endregion

        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                // OK is enabled only while a row is selected, matching the check in btnOK_Click.
                this.btnOK.Enabled = this.gridItems.SelectedRows.Count > 0;
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        /// <summary>
        /// A double click on a cell closes the dialog with OK, like the OK button, when a row is
        /// selected.
        /// </summary>
        private void celldataRowTemplate1column1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The wizard's result decides the refresh: only when it returns true is the list
                // reloaded, with no row chosen.
                if (_folder.NewItemWizard(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_CAPTION"), "", "", false))
                {
                    FillList(null);
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        private void gridItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Search on the NAME column; DoSearch gets each typed character. This handler has no
            // try/catch.
            if (_gridSearch == null)
            {
                _gridSearch = new XceedGridSearch(gridItems, "NAME");
            }
            _gridSearch.DoSearch(e.KeyChar);
        }

        private void gridItems_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The Apps key opens the same menu as a right click, at a point built from the
                // grid's Left and Top.
                if (e.KeyCode == Keys.Apps)
                {
                    ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the right button opens the menu; the mouse position is in the sender's
                // coordinates.
                if (e.Button == MouseButtons.Right)
                {
                    ShowItemContextMenu(sender, new Point(e.X, e.Y));
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }
        /// <summary>
        /// Checks and saves a name typed through Rename. The checks run in order: unchanged value,
        /// blank after trimming, longer than 100 characters, and a name already used according to
        /// TemplateExists, which also gets the row's template. Each failure sets e.Cancel and
        /// returns. For example, "   " trims to length 0 and is rejected; a 101-character name is
        /// rejected, while 100 characters pass. Only then is the template saved and the row's Tag
        /// set again.
        /// </summary>
        private void DataCellName_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            try
            {
                // Edits raised during FillList are skipped so that loading rows does not trigger
                // checks or saves.
                if (!_loading)
                {
                    // Turns off the cell navigation that Rename turned on.
                    gridItems.AllowCellNavigation = false;
                    Xceed.Grid.DataCell dataCell = (Xceed.Grid.DataCell)sender;
                    // Both operands are typed object, so == compares references and is true only
                    // for the same instance, not just equal text.
                    if (e.NewValue == dataCell.Value)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_NONAMESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    // The length check uses the untrimmed text, so leading and trailing spaces
                    // count toward the 100.
                    if (e.NewValue.ToString().Length > 100)
                    {
                        MessageBox.Show(this, ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_TOOLONG"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                    using (TableTemplate tableTemplate = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        ITemplate template = (ITemplate)dataCell.ParentRow.Tag;
                        if (tableTemplate.TemplateExists(e.NewValue.ToString(), template))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }
                        template.Name = e.NewValue.ToString();
                        // A false result from UpdateTemplate is reported as item-not-found, using
                        // the name still in the row's NAME cell.
                        if (!tableTemplate.UpdateTemplate(_installation.User, template))
                        {
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", dataCell.ParentRow.Cells["NAME"].Value.ToString()), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }
                        dataCell.ParentRow.Tag = template;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }

        }

        /// <summary>
        /// Turns cell navigation off again when editing ends, as LeavingEdit does.
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e)
        {
            gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Opens the property pages for the selected template. If they return true, the list is
        /// reloaded and the same template is selected again by Id.
        /// </summary>
        private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    // The template is read before the dialog opens, because FillList later
                    // replaces every row.
                    ITemplate template = (ITemplate)gridItems.SelectedRows[0].Tag;
                    if (_folder.ItemProperties(this.FindForm(), _folder.Component.GetPropertyPages(null), gridItems.SelectedRows[0].Tag, ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_CAPTION", ((Xceed.Grid.DataRow)this.gridItems.SelectedRows[0]).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_TEMPLATES_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        FillList(template);
                    }
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        /// <summary>
        /// Makes the selected row's NAME cell writable and starts editing it;
        /// DataCellName_LeavingEdit checks and saves the change. Cell navigation is on only while
        /// the edit runs.
        /// </summary>
        private void contextMenuItemRename_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    gridItems.AllowCellNavigation = true;
                    Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    dataRow.Cells["NAME"].ReadOnly = false;
                    dataRow.Cells["NAME"].EnterEdit();
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the selected template under a name that is not already in the grid, saves it and
        /// reloads with the copy selected.
        /// </summary>
        private void contextMenuItemDuplicate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                    {
                        Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                        ITemplate srcTemplate = (ITemplate)this.gridItems.SelectedRows[0].Tag;
                        // Unique-name search: first the ALLFORMS_DUPLICATE_NAME form of the source
                        // name; if that is in the grid's NAME column, the
                        // ALLFORMS_DUPLICATE_ALT_NAME form with i = 0, 1, 2 and so on. The loop
                        // stops at the first unused name, or after Int16.MaxValue (32767) tries,
                        // when the name from the last try is used without a check. Only rows in
                        // the grid are compared, not the database.
                        string name = ResourceUtils.GetString("ALLFORMS_DUPLICATE_NAME", srcTemplate.Name);
                        for (int i = 0; i < Int16.MaxValue; i++)
                        {
                            // The list of grid names is built again on each pass of the loop.
                            if (!XceedUtils.GetAllRowsColumnString(gridItems.DataRows, "NAME", false).Contains(name))
                            {
                                break;
                            }
                            name = ResourceUtils.GetString("ALLFORMS_DUPLICATE_ALT_NAME", srcTemplate.Name, i.ToString());
                        }
                        using (TableTemplate tableTemplate = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // Every field except the name is copied from the source template; the
                            // returned template is passed to FillList so its row becomes selected.
                            ITemplate template = tableTemplate.AddTemplate(_installation.User, srcTemplate.Folder, name, srcTemplate.Description, srcTemplate.Type, srcTemplate.Format, srcTemplate.BodyOrientation, srcTemplate.SubjectEncoding, srcTemplate.HtmlEncoding, srcTemplate.RtfEncoding, srcTemplate.PlainEncoding, srcTemplate.Subject, srcTemplate.Html, srcTemplate.Rtf, srcTemplate.Plain, srcTemplate.FontOptions, srcTemplate.Font, srcTemplate.FontColor);
                            FillList(template);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Ignored while FillList is rebuilding the grid.
                if (_loading)
                {
                    return;
                }
                if (this.gridItems.SelectedRows.Count > 0)
                {
                    Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)this.gridItems.SelectedRows[0];
                    ITemplate template = (ITemplate)dataRow.Tag;
                    // Nothing is deleted unless the user answers Yes.
                    if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_TASKLIST_DELETE_CONFIRM", template.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableTemplate tableTemplate = new TableTemplate(_installation, _installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The template is removed from the table first and then from the grid,
                            // so the grid row goes only after DeleteTemplate has returned without
                            // an exception.
                            tableTemplate.DeleteTemplate(template);
                            dataRow.Remove();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Reloads from the table with no particular row selected.
                FillList(null);
            }
            catch (Exception ex)
            {
                frmException eframe = new frmException(ex, _installation.AlbeNixComputer);
                eframe.ShowDialog();
            }
        }

        //--------------------------------------
        //ok, cancel, help
        //--------------------------------------

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection the click does nothing; otherwise the dialog closes with OK and
            // the caller reads SelectedTemplate.
            if (this.gridItems.SelectedRows.Count == 0)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for this dialog.
            HelpUtils.ShowHelp(this, "SelectTemplate.htm");
        }
    }
}
