/*
 * Lists antivirus-type generic actions in a grid and lets the user create, edit, rename and delete
 * them, and open the antivirus update settings. UpdateInformation reads the actions through
 * TableGenericAction and stores each action object in its row's Tag; the edit, rename and delete
 * handlers read that Tag back from the selected row. The Loading flag from the base class is
 * shared state: most handlers return early while it is set, and the handlers that reload set it so
 * a second action cannot start during one. Permissions decides which buttons, tools and menu items
 * are enabled or visible. The hidden toolbar and menu bar only supply items that the host takes
 * through UpdateToolbar and UpdateContextMenu, while the hidden item menu bar is placed and opened
 * by ShowItemContextMenu. Most methods catch any exception and show it in an frmException dialog
 * instead of letting it reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.Grid.Collections;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

using QuariTo;
using QuariTo.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Summary description for ucDefTaskpad.
    /// </summary>
    public partial class ucDefTaskpad : ucBaseTaskpad
    {
        #region WinForm Designer

        private System.Windows.Forms.Panel panelTop;
        internal System.Windows.Forms.Label lblCaption;
        /// <summary>
        /// Hidden in the designer (Visible = false); its tools reach the user only after
        /// UpdateToolbar adds them to the host toolbar.
        /// </summary>
        private SmartToolBar smartToolBar1;
        private Tool toolFolderProperties;
        /// <summary>
        /// Also hidden; it only holds contextMenuParent, whose items UpdateContextMenu hands to the
        /// host context menu.
        /// </summary>
        private SmartMenuBar contextMenuBar;
        private MainMenuItem contextMenuParent;
        private MenuItem contextMenuComponentProperties;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelTopLine;
        private System.Windows.Forms.Label lblDesc;
        private Xceed.Editors.WinPanel panelGroupCategories;
        private Xceed.Editors.WinPanel winPanel2;
        private Xceed.Editors.WinPanel winPanel3;
        private Xceed.Editors.WinPanel winPanel1;
        /// <summary>
        /// Read-only grid with single-row selection; each data row's Tag holds the IGenericAction
        /// shown in that row.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// Holds an int image index into imagelistItems, drawn by the XceedImageViewer set in the
        /// constructor.
        /// </summary>
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.Column colDesc;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.Column colPriActions;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        private Xceed.Grid.DataCell celldataRowTemplate1column3;
        private Xceed.Editors.WinPanel panelButtons;
        private Xceed.Editors.WinButton btnDel;
        private System.Windows.Forms.Panel panel5;
        private Xceed.Editors.WinButton btnProperties;
        private System.Windows.Forms.Panel panelButtonsSep1;
        private Xceed.Editors.WinButton btnNew;
        private Xceed.Editors.WinPanel panelButtonsTop1;
        private System.Windows.Forms.Panel panel3;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewCategory;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem separatorMenuItem1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItemNewCategory;
        /// <summary>
        /// Invisible bar used only as an anchor: ShowItemContextMenu collapses it to zero size,
        /// moves it to the click point and opens contextMenuItemParent from there.
        /// </summary>
        private SmartMenuBar contextMenuBarItems;
        private PopupMenuItem contextMenuItemParent;
        private MenuItem contextMenuItemProperties;
        private SeparatorMenuItem contextMenuItemSep1;
        private MenuItem contextMenuItemRename;
        private MenuItem contextMenuItemDelete;
        private SeparatorMenuItem contextMenuItemSep2;
        private MenuItem contextMenuItemRefresh;
        /// <summary>
        /// Image index 0 is the icon UpdateInformation puts on antivirus rows.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        internal System.Windows.Forms.PictureBox pictureBox1;
        private Xceed.Editors.WinPanel panelGroupOpNew;
        private Xceed.Editors.WinPanel winPanel18;
        private Xceed.Editors.WinPanel winPanel19;
        private Xceed.Editors.WinPanel panelTemplate;
        private System.Windows.Forms.LinkLabel linkUpdates;
        private Xceed.Editors.WinButton btnUpdates;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblGroupOptions;
        private System.Windows.Forms.Label lblGroupCategories;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// Shown or hidden together with toolNewCategory, following the Create permission.
        /// </summary>
        private SeparatorTool toolSep1;
        #endregion WinForm Designer

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler) : base()
        {
            // InitializeComponent must run before every other line here, since all of them use
            // controls it creates.
            try
            {
                //Standard generated code
                InitializeComponent();
                // After FontUtils adjusts the control's font, the properties menu item gets a copy
                // of it, replacing the bold Tahoma font set in the designer.
                FontUtils.UpdateFont(this);
                contextMenuItemProperties.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size, this.Font.Style);

                // Restores a saved size for this control, keyed by the executing assembly; Dispose
                // writes it back with SaveControlSize.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                //Assign eventhandler
                StatusBarEvent = StatusbarEventHandler;

                // The designer texts are placeholders; every visible caption, title and tooltip
                // below is replaced by a resource string.
                lblCaption.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_LBLCAPTION");
                lblDesc.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_LBLDESC");

                lblGroupOptions.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_GROUPOPTIONS");
                linkUpdates.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_BTNUPDATES");

                lblGroupCategories.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_GROUPLIST");

                // Lets the IMAGE column render its integer value as a picture from imagelistItems.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colName.Title = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_COLNAME");
                colDesc.Title = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_COLDESC");
                colPriActions.Title = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_COLPRIACT");

                menuItemNewCategory.Text = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_MENU_NEWITEM");
                contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");

                toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
                toolNewCategory.ToolTipText = ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_TOOLTIP_NEWITEM");

                // The item labelled with the edit text is contextMenuItemProperties, which opens
                // the same properties dialog as btnProperties.
                contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
                contextMenuItemRename.Text = ResourceUtils.GetString("ALLFORMS_MENU_RENAME");
                contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
                contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");

                //Set taskpad buttons
                btnNew.Text=ResourceUtils.GetString("BTN_NEW");
                btnDel.Text=ResourceUtils.GetString("BTN_DELETE");
                btnProperties.Text=ResourceUtils.GetString("BTN_EDIT");
            }
            catch(Exception generalException)
            {
                // Errors during construction are shown, not thrown, so the control is still
                // returned to the caller.
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clears the information on the taskpad, this to avoid subsequent calls to the
        /// database to retrieve the same information
        /// </summary>
        public override void ClearInformation()
        {
            try
            {
                // Only the grid rows are removed; no data is deleted from the store.
                gridItems.DataRows.Clear();
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the form's controls according to the logged in user's permissions
        /// </summary>
        public override void UpdateSecurity()
        {
            try
            {
                // The component properties tool needs Owner rights; PoppingContextMenu and the
                // click handler apply the same rule.
                toolFolderProperties.Visible = Permissions.Owner;

                btnNew.Enabled = Permissions.Create;
                // Delete and Edit need both a selected row and the permission;
                // gridItems_SelectedRowsChanged and ShowItemContextMenu use the same conditions
                // and must be kept in step.
                btnDel.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                btnProperties.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);

                toolNewCategory.Visible = Permissions.Create;
                toolSep1.Visible = Permissions.Create;

                toolFolderProperties.Visible = Permissions.Owner;
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Passes it's own toolbar to another toolbar
        /// </summary>
        /// <param name="toolbar">The toolbar to assign buttons to</param>
        public override void UpdateToolbar(SmartToolBar toolbar)
        {
            try
            {
                // Items are appended to the host toolbar without clearing it first.
                for (int i = 0; i < smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(smartToolBar1.Items[i]);
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Pass it's own contextmenu for additional menuitems
        /// </summary>
        public override void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            try
            {
                // The host menu is cleared first so it holds exactly this taskpad's items: new
                // item, separator and component properties.
                contextMenu.Items.Clear();

                for (int i = 0; i < contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(contextMenuParent.Items[i]);
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Called when the contextmenu is popping up
        /// </summary>
        public override void PoppingContextMenu()
        {
            try
            {
                // Runs each time the host menu opens, so the Owner check reflects the current
                // permissions.
                contextMenuComponentProperties.Visible = Permissions.Owner;
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Updates the list of items of the taskpad
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                // While Loading is true, refresh, new, edit, delete and the rename validation
                // ignore calls, so the grid is not changed while it is being filled.
                Loading = true;

                // The selection is saved before rows are added and restored afterwards with
                // RestoreGridSelection.
                SaveAndClearGridSelection(gridItems);

                // Both tables are disposed when the block ends; the monitoring folder table is
                // built on the generic action table and is used only to describe each action's
                // primary action.
                using(TableGenericAction tableGenericAction = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                using(TableMonitoringFolder tableMonitoringFolder = new TableMonitoringFolder(tableGenericAction))
                {
                    // Only actions of the Antivirus type are requested.
                    List<IGenericAction> genericActions = tableGenericAction.GetGenericActionByType(GenericActionTypeEnum.Antivirus);

                    foreach(IGenericAction entryAction in genericActions)
                    {
                        Xceed.Grid.DataRow NewRow = gridItems.DataRows.AddNew();

                        NewRow.Cells["NAME"].Value=entryAction.Name;
                        NewRow.Cells["DESC"].Value=entryAction.Description;

                        // The primary action text is computed from the monitoring folder table for
                        // each row, not stored in the grid.
                        NewRow.Cells["PRI_ACT"].Value=entryAction.PrimaryActionDescription(tableMonitoringFolder);

                        if (entryAction.Type == (GenericActionTypeEnum.Antivirus))
                        {
                            // Rows whose type is Antivirus get image 0 from imagelistItems; other
                            // rows leave the IMAGE cell unset.
                            NewRow.Cells["IMAGE"].Value=0;
                        }

                        // The action object itself is kept in the row so rename, edit and delete
                        // can work on it without a new lookup.
                        NewRow.Tag = entryAction;
                        NewRow.Visible = false;
                        // The row is committed only after all cells and the Tag have been set.
                        NewRow.EndEdit();

                        // The counter is incremented before use, so the first row reports 1 of
                        // genericActions.Count, the second 2, and so on.
                        UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(++DummyCtr1,genericActions.Count));
                    }
                }

                RestoreGridSelection(gridItems);

                // The status bar shows the item count of every data row in the grid and sets
                // progress back to 0.
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                Loading = false;
            }
            catch(Exception generalException)
            {
                // Reset on failure too, otherwise every handler that checks Loading would stay
                // blocked.
                Loading = false;
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// Access to Component Properties
        /// </summary>
        private void contextMenuComponentProperties_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                // Owner is checked again here because the toolbar tool is wired to this handler
                // too and may be clicked without the menu's check.
                if (Permissions.Owner)
                {
                    //Show component properties
                    Folder.FolderProperties(this.FindForm(), false);
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

		/// <summary>
		/// Create new action
		/// </summary>
		private void menuItemNewCategory_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		    // The menu item and the toolbar tool both go through btnNew_Click, so they share its
		    // Loading guard and Create check.
		    btnNew_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Properties of action
		/// </summary>
		private void contextMenuItemProperties_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		    // Routed through btnProperties_Click so the same Loading, selection and Edit checks
		    // apply.
		    btnProperties_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Delete action
		/// </summary>
		private void contextMenuItemDelete_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
		    // Routed through btnDel_Click, which asks for confirmation before deleting.
		    btnDel_Click(sender, new System.EventArgs());
		}

		/// <summary>
		/// Start editing the name cell of the selected row
		/// </summary>
		private void contextMenuItemRename_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            try
            {
                // Renaming needs the Edit permission and a selected row; with single selection the
                // first selected row is the only one.
                if (Permissions.Edit && gridItems.SelectedRows.Count > 0)
                {
                    // Cell navigation is off by default; it is turned on for the edit and turned
                    // off again in celldataRowTemplate1column11_EditLeft.
                    gridItems.AllowCellNavigation = true;
                    Xceed.Grid.DataRow NewRow = ((Xceed.Grid.DataRow)gridItems.SelectedRows[0]);

                    // Only this row's NAME cell is unlocked; the edit is checked and saved in
                    // DataCellName_LeavingEdit.
                    NewRow.Cells["NAME"].ReadOnly=false;
                    NewRow.Cells["NAME"].EnterEdit();
                }
		    }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
		}

		/// <summary>
		/// Reload actions
		/// </summary>
		private void contextMenuItemRefresh_Click(System.Object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            // Ignored while a load or another action is running.
            if (!Loading)
            {
                UpdateInformation();
            }
		}

        /// <summary>
        /// Update the buttons when the selected row has changed
        /// </summary>
        private void gridItems_SelectedRowsChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                btnDel.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                btnProperties.Enabled = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Capture keyboard events
        /// </summary>
        private void gridItems_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // The data cells are wired to this handler as well as the grid, so sender may be a
                // cell; ShowItemContextMenu converts the point relative to whichever it is.
                if (e.KeyCode == System.Windows.Forms.Keys.Apps)
                {
                    ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Capture mouse right clicks
        /// </summary>
        private void gridItems_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // e.X and e.Y are relative to the sender, which is either the grid or the
                    // clicked data cell.
                    ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }
        
        /// <summary>
        /// Text entered in name grid cell
        /// </summary>
        private void DataCellName_LeavingEdit(System.Object sender, Xceed.Grid.LeavingEditEventArgs e)
        {
            try
            {
                // Checks run in order and each failure cancels the edit and returns: no change,
                // empty name, name too long, name already used, update failed.
                if (!Loading)
                {
                    Xceed.Grid.DataCell edittedDataCell = (Xceed.Grid.DataCell) sender;
                
                    if (e.NewValue == edittedDataCell.Value)
                    {
                        e.Cancel=true;
                        return;
                    }

                    // The name is trimmed for this check, so a value of only spaces, such as "
                    // ", counts as empty.
                    if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_RENAME_ITEM_NAME_NONAMESPECIFIED"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel=true;
                        return;
                    }
                
                    // must be 100 or less
                    if (e.NewValue.ToString().Length > 100)
                    {
                        // This length check uses the untrimmed value, so spaces count: 100
                        // characters pass, 101 are rejected.
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_RENAME_ITEM_NAME_TOOLONG"),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel=true;
                        return;
                    }

                    // A new table is opened for this edit and disposed when the block ends.
                    using(TableGenericAction tableGenericAction = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The Tag was set to the action object by UpdateInformation.
                        IGenericAction genericActionToRename = (IGenericAction)edittedDataCell.ParentRow.Tag;

                        //Check existance in database
                        if (tableGenericAction.GenericActionExists(Folder.Id, e.NewValue.ToString(), genericActionToRename))
                        {
                            // The existence check is scoped to Folder.Id and is given the action
                            // being renamed.
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_RENAME_ITEM_NAME_EXISTS", e.NewValue.ToString()),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel=true;
                            return;
                        }

                        // The new name is written to the action object before it is saved.
                        genericActionToRename.Name = e.NewValue.ToString();

                        if (!tableGenericAction.UpdateGenericAction(Installation.User, genericActionToRename))
                        {
                            // The message names the row by the cell's current value, which is
                            // still the old name because the edit has not been committed.
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_ITEMNOTFOUND", edittedDataCell.ParentRow.Cells["NAME"].Value.ToString()),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel=true;
                            return;
                        }

                        // The renamed object is stored back on the row so later edits and deletes
                        // use it.
                        edittedDataCell.ParentRow.Tag = genericActionToRename;
                    }
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Cell lost the edit focus
        /// </summary>
        private void celldataRowTemplate1column11_EditLeft(System.Object sender, Xceed.Grid.EditLeftEventArgs e)
        {
            // Restores the designer setting after a rename ends, so the grid goes back to row-only
            // navigation.
            gridItems.AllowCellNavigation = false;
        }

        /// <summary>
        /// Find
        /// </summary>
        private void gridItems_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The search helper is created on the first key press and then reused, searching the
            // NAME column.
            if (GridSearch == null)
            {
                GridSearch = new XceedGridSearch(gridItems, "NAME");
            }

            // Each typed character is passed on, so successive key presses extend the search.
            GridSearch.DoSearch(e.KeyChar);
        }

        private void linkUpdates_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The link and the button open the same update settings dialog.
            btnUpdates_Click(this, new System.EventArgs());
        }

        #endregion

        #region button events

        private void btnUpdates_Click(object sender, System.EventArgs e)
        {
            // The dialog is owned by the containing form and disposed when it closes.
            using (QuariTo.AlbeNix.Email.Admin.Common.frmAVUpdateSettings settingsForm = new frmAVUpdateSettings(this.Installation))
            {
                settingsForm.ShowDialog(this.FindForm());
            }
        }



        /// <summary>
        /// Add Item toolbar button
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A second click while something is loading does nothing.
                if (Loading)
                {
                    return;
                }

                // Loading stays set for as long as the wizard is open, so other actions are
                // blocked until it closes.
                Loading=true;
            
                //Run the new item wizard
                if (Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_ANTIVIRUS_WIZARD_CAPTION"), "", "", false))
                {
                    // The grid is reloaded only when the wizard reports that an item was created.
                    UpdateInformation();
                }

                // The flag is cleared both when the grid was reloaded and when it was not.
                Loading=false;
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Edit properties of the selected action
        /// </summary>
        private void btnProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Besides the button, the data cells' DoubleClick and the context menu item lead
                // here.
                if (Loading)
                {
                    return;
                }

                Loading=true;

                // Nothing happens without a selected row and the Edit permission.
                if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
                {
                    Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow) gridItems.SelectedRows[0];

                    // The property pages are chosen by the action's Type, and the dialog caption
                    // is built from the row's NAME; a true result triggers a reload.
                    if (Folder.ItemProperties(this.FindForm(), Folder.Component.GetPropertyPages(((IGenericAction) selectedRow.Tag).Type), selectedRow.Tag, ResourceUtils.GetString("PP4_ANTIVIRUS_PROPERTIES_CAPTION",((Xceed.Grid.CellRow) selectedRow).Cells["NAME"].Value.ToString()), ResourceUtils.GetString("PP4_ANTIVIRUS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_ANTIVIRUS_PROPERTIES_LBLTITLEDESC"), "", "", false))
                    {
                        //Update props
                        UpdateInformation();
                    }

                    // Brings the containing form back to the front once the properties dialog has
                    // closed.
                    this.FindForm().BringToFront();
                }

                Loading=false;
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }

        /// <summary>
        /// Remove button
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike new and edit, delete does not set Loading; it only refuses to run during
                // one.
                if (Loading)
                {
                    return;
                }

                if (gridItems.SelectedRows.Count > 0 && Permissions.Delete)
                {
                    Xceed.Grid.DataRow selectedRow = (Xceed.Grid.DataRow) gridItems.SelectedRows[0];

                    IGenericAction entryAction= (IGenericAction) selectedRow.Tag;

                    // Only a Yes answer deletes; No leaves both the store and the grid unchanged.
                    if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_ANTIVIRUS_TASKPAD_DELETE_CONFIRM", entryAction.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        using (TableGenericAction tableGenericAction = new TableGenericAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // The store is changed first; if this throws, the catch runs and the
                            // row stays in the grid.
                            tableGenericAction.DeleteGenericAction(entryAction);

                            // The row is removed directly, without a full reload.
                            selectedRow.Remove();

                            // The item count is refreshed to match the grid after the removal.
                            UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
                        }
                    }
                }
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }
        #endregion

        #region Private Methods



        /// <summary>
        /// Show the context menu
        /// </summary>
        private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
        {
            try
            {
                // When opened from a cell, that cell's row becomes the selected and current row,
                // so the menu acts on the row that was clicked.
                if (sender is DataCell)
                {
                    DataCell dataCell = (DataCell) sender;
                    gridItems.SelectedRows.Clear();
                    gridItems.SelectedRows.Add(dataCell.ParentRow);
                    gridItems.CurrentRow=dataCell.ParentRow;

                    // The point is relative to the cell; it goes to screen coordinates and then to
                    // this control's coordinates, because the menu bar is placed inside this
                    // control.
                    pt = dataCell.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // Otherwise the point is taken as relative to the grid.
                    pt = gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                // Properties, rename and the first separator need a selection and Edit; delete and
                // the second separator need a selection and Delete; refresh is not changed here.
                contextMenuItemProperties.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit) ;
                contextMenuItemSep1.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);

                contextMenuItemRename.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Edit);
                contextMenuItemDelete.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);
                contextMenuItemSep2.Visible = (gridItems.SelectedRows.Count > 0 && Permissions.Delete);

                // The bar is moved into this control, undocked and shrunk to zero size so it has a
                // position but nothing on screen.
                contextMenuBarItems.Parent = this;
                contextMenuBarItems.Dock = DockStyle.None;
                contextMenuBarItems.Left = 0;
                contextMenuBarItems.Top = 0;
                contextMenuBarItems.Width = 0;
                contextMenuBarItems.Height = 0;

                // The parent item is hidden and kept from resizing to the layout, so only its
                // drop-down shows.
                contextMenuItemParent.FitHeightToLayout=false;
                contextMenuItemParent.FitWidthToLayout=false;
                contextMenuItemParent.Visible=false;

                // The bar is moved to the converted point so the drop-down opens there.
                contextMenuBarItems.Left = pt.X;
                contextMenuBarItems.Top = pt.Y;

                contextMenuItemParent.OpenDropDown();
            }
            catch(Exception generalException)
            {
                QuariTo.AlbeNix.Email.Admin.Common.frmException newFormException = new QuariTo.AlbeNix.Email.Admin.Common.frmException(generalException);
                newFormException.ShowDialog();
            }
        }
        #endregion Private Methods

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.smartToolBar1 = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.toolFolderProperties = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.toolSep1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolNewCategory = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.menuItemNewCategory = new Xceed.SmartUI.Controls.MenuBar.MenuItem("menuItemNewCategory");
            this.separatorMenuItem1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelGroupCategories = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.winPanel3 = new Xceed.Editors.WinPanel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colDesc = new Xceed.Grid.Column();
            this.colPriActions = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.lblGroupCategories = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelGroupOpNew = new Xceed.Editors.WinPanel();
            this.winPanel18 = new Xceed.Editors.WinPanel();
            this.winPanel19 = new Xceed.Editors.WinPanel();
            this.panelTemplate = new Xceed.Editors.WinPanel();
            this.linkUpdates = new System.Windows.Forms.LinkLabel();
            this.btnUpdates = new Xceed.Editors.WinButton();
            this.lblGroupOptions = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRename = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRename");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelGroupCategories.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.winPanel3.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelGroupOpNew.SuspendLayout();
            this.winPanel18.SuspendLayout();
            this.winPanel19.SuspendLayout();
            this.panelTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panelTopLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(15)), ((System.Byte)(48)), ((System.Byte)(99)));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.pictureBox1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(688, 40);
            this.panelTop.TabIndex = 12;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(648, 40);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "PP30_FILTERS_TASKPAD_LBLCAPTION";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCaption.UseMnemonic = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // smartToolBar1
            // 
            this.smartToolBar1.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.toolFolderProperties,
            this.toolSep1,
            this.toolNewCategory});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(688, 26);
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
            // toolNewCategory
            // 
            this.toolNewCategory.Image = ((System.Drawing.Image)(resources.GetObject("toolNewCategory.Image")));
            this.toolNewCategory.Name = "toolNewCategory";
            this.toolNewCategory.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemNewCategory_Click);
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(688, 24);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.menuItemNewCategory,
            this.separatorMenuItem1,
            this.contextMenuComponentProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // menuItemNewCategory
            // 
            this.menuItemNewCategory.Image = ((System.Drawing.Image)(resources.GetObject("menuItemNewCategory.Image")));
            this.menuItemNewCategory.Name = "menuItemNewCategory";
            this.menuItemNewCategory.Text = "menuItemNewCategory";
            this.menuItemNewCategory.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemNewCategory_Click);
            // 
            // separatorMenuItem1
            // 
            this.separatorMenuItem1.Name = "separatorMenuItem1";
            // 
            // contextMenuComponentProperties
            // 
            this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
            this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelGroupCategories);
            this.panel1.Controls.Add(this.panelGroupOpNew);
            this.panel1.Controls.Add(this.panelTopLine);
            this.panel1.Controls.Add(this.panel15);
            this.panel1.Controls.Add(this.panelLeft2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 114);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 402);
            this.panel1.TabIndex = 74;
            // 
            // panelGroupCategories
            // 
            this.panelGroupCategories.Controls.Add(this.winPanel2);
            this.panelGroupCategories.Controls.Add(this.lblGroupCategories);
            this.panelGroupCategories.Controls.Add(this.panel2);
            this.panelGroupCategories.Controls.Add(this.pictureBox2);
            this.panelGroupCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroupCategories.Location = new System.Drawing.Point(8, 113);
            this.panelGroupCategories.Name = "panelGroupCategories";
            this.panelGroupCategories.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupCategories.Size = new System.Drawing.Size(672, 289);
            this.panelGroupCategories.TabIndex = 109;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.winPanel3);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(5, 28);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(662, 256);
            this.winPanel2.TabIndex = 88;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel3
            // 
            this.winPanel3.Controls.Add(this.winPanel1);
            this.winPanel3.Controls.Add(this.panelButtons);
            this.winPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel3.Location = new System.Drawing.Point(0, 0);
            this.winPanel3.Name = "winPanel3";
            this.winPanel3.Size = new System.Drawing.Size(662, 256);
            this.winPanel3.TabIndex = 88;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedThin;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(0, 0);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(662, 227);
            this.winPanel1.TabIndex = 1;
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colDesc);
            this.gridItems.Columns.Add(this.colPriActions);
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
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(660, 225);
            this.gridItems.TabIndex = 0;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            // 
            // colImage
            // 
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colName
            // 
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
            // colPriActions
            // 
            this.colPriActions.VisibleIndex = 3;
            this.colPriActions.Initialize("PRI_ACT", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column2);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column3);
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
            // celldataRowTemplate1column2
            // 
            this.celldataRowTemplate1column2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column2.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column2.Initialize("DESC");
            // 
            // celldataRowTemplate1column3
            // 
            this.celldataRowTemplate1column3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column3.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column3.Initialize("PRI_ACT");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column2);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column3);
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("NAME");
            // 
            // cellcolumnManagerRow1column2
            // 
            this.cellcolumnManagerRow1column2.Initialize("DESC");
            // 
            // cellcolumnManagerRow1column3
            // 
            this.cellcolumnManagerRow1column3.Initialize("PRI_ACT");
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnDel);
            this.panelButtons.Controls.Add(this.panel5);
            this.panelButtons.Controls.Add(this.btnProperties);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnNew);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 227);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(662, 29);
            this.panelButtons.TabIndex = 104;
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
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(204, 4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 25);
            this.panel5.TabIndex = 5;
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(662, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // lblGroupCategories
            // 
            this.lblGroupCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupCategories.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGroupCategories.Location = new System.Drawing.Point(5, 12);
            this.lblGroupCategories.Name = "lblGroupCategories";
            this.lblGroupCategories.Size = new System.Drawing.Size(662, 16);
            this.lblGroupCategories.TabIndex = 89;
            this.lblGroupCategories.Text = "action categories";
            this.lblGroupCategories.UseMnemonic = false;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(662, 5);
            this.panel2.TabIndex = 112;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(5, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(662, 2);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 111;
            this.pictureBox2.TabStop = false;
            // 
            // panelGroupOpNew
            // 
            this.panelGroupOpNew.Controls.Add(this.winPanel18);
            this.panelGroupOpNew.Controls.Add(this.panel9);
            this.panelGroupOpNew.Controls.Add(this.pictureBox4);
            this.panelGroupOpNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupOpNew.Location = new System.Drawing.Point(8, 52);
            this.panelGroupOpNew.Name = "panelGroupOpNew";
            this.panelGroupOpNew.Padding = new System.Windows.Forms.Padding(5);
            this.panelGroupOpNew.Size = new System.Drawing.Size(672, 61);
            this.panelGroupOpNew.TabIndex = 110;
            // 
            // winPanel18
            // 
            this.winPanel18.Controls.Add(this.winPanel19);
            this.winPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel18.Location = new System.Drawing.Point(5, 12);
            this.winPanel18.Name = "winPanel18";
            this.winPanel18.Size = new System.Drawing.Size(662, 44);
            this.winPanel18.TabIndex = 88;
            this.winPanel18.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel19
            // 
            this.winPanel19.Controls.Add(this.panelTemplate);
            this.winPanel19.Controls.Add(this.lblGroupOptions);
            this.winPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel19.Location = new System.Drawing.Point(0, 0);
            this.winPanel19.Name = "winPanel19";
            this.winPanel19.Size = new System.Drawing.Size(662, 44);
            this.winPanel19.TabIndex = 88;
            // 
            // panelTemplate
            // 
            this.panelTemplate.Controls.Add(this.linkUpdates);
            this.panelTemplate.Controls.Add(this.btnUpdates);
            this.panelTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTemplate.Location = new System.Drawing.Point(0, 16);
            this.panelTemplate.Name = "panelTemplate";
            this.panelTemplate.Size = new System.Drawing.Size(662, 26);
            this.panelTemplate.TabIndex = 2;
            // 
            // linkUpdates
            // 
            this.linkUpdates.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkUpdates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkUpdates.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdates.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkUpdates.Location = new System.Drawing.Point(30, 0);
            this.linkUpdates.Name = "linkUpdates";
            this.linkUpdates.Size = new System.Drawing.Size(632, 26);
            this.linkUpdates.TabIndex = 94;
            this.linkUpdates.TabStop = true;
            this.linkUpdates.Text = "configure updates";
            this.linkUpdates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkUpdates.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUpdates_LinkClicked);
            // 
            // btnUpdates
            // 
            this.btnUpdates.CanSelect = false;
            this.btnUpdates.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnUpdates.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdates.Image")));
            this.btnUpdates.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdates.Location = new System.Drawing.Point(0, 0);
            this.btnUpdates.Margins = new Xceed.Editors.Margins(7, 0, 1, 0);
            this.btnUpdates.Name = "btnUpdates";
            this.btnUpdates.Size = new System.Drawing.Size(30, 26);
            this.btnUpdates.TabIndex = 6;
            this.btnUpdates.TabStop = false;
            this.btnUpdates.Click += new System.EventHandler(this.btnUpdates_Click);
            // 
            // lblGroupOptions
            // 
            this.lblGroupOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGroupOptions.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblGroupOptions.Location = new System.Drawing.Point(0, 0);
            this.lblGroupOptions.Name = "lblGroupOptions";
            this.lblGroupOptions.Size = new System.Drawing.Size(662, 16);
            this.lblGroupOptions.TabIndex = 3;
            this.lblGroupOptions.Text = "options";
            this.lblGroupOptions.UseMnemonic = false;
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(5, 7);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(662, 5);
            this.panel9.TabIndex = 90;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(5, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(662, 2);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 89;
            this.pictureBox4.TabStop = false;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 0);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(672, 52);
            this.panelTopLine.TabIndex = 107;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(662, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel15
            // 
            this.panel15.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel15.Location = new System.Drawing.Point(680, 0);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(8, 402);
            this.panel15.TabIndex = 106;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 0);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 402);
            this.panelLeft2.TabIndex = 105;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 516);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(688, 8);
            this.panel3.TabIndex = 107;
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(688, 24);
            this.contextMenuBarItems.TabIndex = 108;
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
            this.contextMenuItemDelete,
            this.contextMenuItemSep2,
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
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "Security Shield X.bmp");
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(688, 524);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelGroupCategories.ResumeLayout(false);
            this.panelGroupCategories.PerformLayout();
            this.winPanel2.ResumeLayout(false);
            this.winPanel3.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelGroupOpNew.ResumeLayout(false);
            this.panelGroupOpNew.PerformLayout();
            this.winPanel18.ResumeLayout(false);
            this.winPanel19.ResumeLayout(false);
            this.panelTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
