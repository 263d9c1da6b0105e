/*
 * Shows a folder's licensed users and groups in a grid and manages them through buttons, a toolbar
 * and context menus: editing, deleting, importing group memberships, setting up junk-mail rules
 * and re-verifying directory links. The host drives the control through the overridden members.
 * UpdateSecurity applies Permissions and empties the grid, and UpdateInformation reloads the rows
 * and the license summary from TableLicensedUser. UpdateToolbar and UpdateContextMenu hand over
 * items kept on hidden holder bars. Each grid row keeps its ILicensedUser in Tag, which every
 * action handler reads back. The shared Loading flag blocks re-entry and keeps the auto-license
 * checkbox from writing back while data loads, and most actions end by calling UpdateInformation.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xceed.Grid;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.ActiveDirectory;
using System.DirectoryServices;
using System.Reflection;
using System.Threading;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Summary description for ucDefTaskpad.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
	    #region controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
        internal System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Hidden holder of the tools that UpdateToolbar moves into the host toolbar; it is never
		/// shown itself, since Visible is false in InitializeComponent.
		/// </summary>
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool toolSep1;
		/// <summary>
		/// Hidden holder bar whose contextMenuParent items are the ones UpdateContextMenu passes to
		/// the host menu and PoppingContextMenu shows or hides.
		/// </summary>
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuSep1;
        /// <summary>
        /// Main list; each data row's Tag is the ILicensedUser it shows, and the selection here
        /// drives button state and every item action.
        /// </summary>
        private Xceed.Grid.GridControl gridItems;
        /// <summary>
        /// Holds (int)item.Type for each row, drawn through the image viewer assigned in the
        /// constructor.
        /// </summary>
        private Xceed.Grid.Column colImage;
        private Xceed.Grid.Column colName;
        private Xceed.Grid.Column colType;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column11;
        private Xceed.Grid.DataCell celldataRowTemplate1column12;
        private Xceed.Grid.DataCell celldataRowTemplate1column13;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextmenuNewItem;
        private Xceed.Grid.Column colEmail;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolNewItem;
        private Xceed.Grid.Column colJunkEnable;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
        private Xceed.Grid.DataCell celldataRowTemplate1column14;
        private Xceed.Grid.Column colAccName;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
        private Xceed.Grid.DataCell celldataRowTemplate1column15;
        private Xceed.Grid.Column colMbxServer;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
        private Xceed.Grid.DataCell celldataRowTemplate1column16;
        /// <summary>
        /// Hidden bar whose contextMenuItemParent popup ShowItemContextMenu moves onto this control
        /// and opens at the pointer position.
        /// </summary>
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemProperties;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemImportGroups;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemJunkEnable;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDelete;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        /// <summary>
        /// Text column with the junk-mail state of each row; its visibility, set in UpdateSecurity,
        /// also decides whether the junk-enable menu item can ever be enabled.
        /// </summary>
        private Xceed.Grid.Column colJunkConfig;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
        private Xceed.Grid.DataCell celldataRowTemplate1column17;
        /// <summary>
        /// Images for the IMAGE column values; the image at index 1 is also reused as the icon of
        /// the import-groups menu item.
        /// </summary>
        private System.Windows.Forms.ImageList imagelistItems;
        private Xceed.Editors.WinPanel winPanel1;
            private Xceed.Grid.Viewers.NumericViewer numericViewer1;
            private Xceed.Grid.Editors.NumericEditor numericEditor1;
            private Xceed.Grid.Editors.TextEditor textEditor1;
            private Xceed.Grid.Editors.TextEditor textEditor2;
            private Xceed.Grid.Editors.TextEditor textEditor3;
            private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer1;
            private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor1;
            private Xceed.Grid.Editors.TextEditor textEditor4;
            private Xceed.Grid.Editors.TextEditor textEditor5;
            private Xceed.Grid.Editors.TextEditor textEditor6;
            private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer2;
            private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor2;
            private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer3;
            private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor3;
        private System.Windows.Forms.Panel panelTopLine;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Panel panelLeft2;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panel7;
        private Xceed.Editors.WinPanel panelButtons;
            private Xceed.Editors.WinButton btnDel;
            private System.Windows.Forms.Panel panel6;
            private Xceed.Editors.WinButton btnProperties;
            private System.Windows.Forms.Panel panelButtonsSep1;
            private Xceed.Editors.WinButton btnNew;
            private Xceed.Editors.WinPanel panelButtonsTop1;
            private Xceed.Editors.WinButton btnRefreshLinks;
        private Xceed.Editors.WinPanel winPanel2;
            private Xceed.Grid.Viewers.NumericViewer numericViewer2;
            private Xceed.Grid.Editors.NumericEditor numericEditor2;
            private Xceed.Grid.Editors.TextEditor textEditor7;
            private Xceed.Grid.Editors.TextEditor textEditor8;
            private Xceed.Grid.Editors.TextEditor textEditor9;
            private Xceed.Grid.Viewers.CheckBoxViewer checkBoxViewer4;
            private Xceed.Grid.Editors.CheckBoxEditor checkBoxEditor4;
            private Xceed.Grid.Editors.TextEditor textEditor10;
            private Xceed.Grid.Editors.TextEditor textEditor11;
            private Xceed.Grid.Editors.TextEditor textEditor12;
        private System.Windows.Forms.Panel panel2;
            /// <summary>
            /// Mirrors the system parameter SYS_USERS_AUTOLICENSE: UpdateInformation loads it and
            /// chkAutoLicense_CheckedChanged saves it.
            /// </summary>
            private Xceed.Editors.WinCheckBox chkAutoLicense;
            private System.Windows.Forms.Panel panelAutoLicenseEx;
                private System.Windows.Forms.LinkLabel linkAutoLicenseSettings;
                /// <summary>
                /// Shows the number of assigned licensed users against the license limit, turning
                /// red when the limit is exceeded.
                /// </summary>
                private System.Windows.Forms.Label lblLicInfo;

        #endregion controls

        #region cons, dispose

        /// <summary>
        /// Builds the controls, applies fonts and saved sizes, stores the status bar handler and
        /// fills in localized texts and titles. Any exception is shown in a frmException dialog
        /// instead of being thrown to the caller.
        /// </summary>
        public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
        {
            try
            {
                InitializeComponent();

                // SET CONTROL FONTS
                FontUtils.UpdateFont(this);
                // The item is given a font built from this control's current Font, taken after
                // FontUtils.UpdateFont, in place of the bold Tahoma font set in
                // InitializeComponent.
                contextMenuItemProperties.Font = new Font(Font.Name, Font.Size, Font.Style);

                // LOAD CONTOL SIZES
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                // ATTACH EVENT HANDLER FOR STATUSBAR
                StatusBarEvent = StatusbarEventHandler;

                // INIT CONTROLS
                lblCaption.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_LBLCAPTION");
                    // The checkbox text and the settings link text both come from the resource
                    // table, as do all column titles below.
                    chkAutoLicense.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_CHKAUTOLICENSE");
                        linkAutoLicenseSettings.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_LINKAUTOLICENSE_SETTINGS");
                // UpdateInformation fills the IMAGE column with (int)item.Type, and this viewer is
                // handed imagelistItems to draw that value.
                colImage.CellViewer = new XceedImageViewer(imagelistItems);
                colName.Title = ResourceUtils.GetString("PP4_USERS_TASKPAD_COLNAME");
                colType.Title = ResourceUtils.GetString("PP4_USERS_TASKPAD_COLTYPE");
                colEmail.Title = ResourceUtils.GetString("PP4_USERS_TASKPAD_COLEMAIL");
                // The account column reuses the title string of the select-user form's domain user
                // column.
                colAccName.Title = ResourceUtils.GetString("FRM_SELECTUSER_COLDOMAINUSER");
                colJunkConfig.Title = ResourceUtils.GetString("PP4_USERS_TASKPAD_COLJUNKCONFIG");
        btnNew.Text = ResourceUtils.GetString("BTN_ADD");
        btnDel.Text = ResourceUtils.GetString("BTN_REMOVE");
        btnProperties.Text = ResourceUtils.GetString("BTN_EDIT");
        btnRefreshLinks.Text = ResourceUtils.GetString("BTN_VERIFYUSERS");
        contextmenuNewItem.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_MENU_NEWITEM");
contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
        contextMenuItemProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_EDIT");
        contextMenuItemJunkEnable.Text = ResourceUtils.GetString("ALLFORMS_MENU_JUNKENABLE");
        contextMenuItemImportGroups.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_MENU_IMPORTGROUPS");
        // The import-groups entry has no image in InitializeComponent and gets image 1 of the item
        // list here.
        contextMenuItemImportGroups.Image = imagelistItems.Images[1];
        contextMenuItemDelete.Text = ResourceUtils.GetString("ALLFORMS_MENU_DELETE");
        contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
        toolNewItem.ToolTipText = ResourceUtils.GetString("PP4_USERS_TASKPAD_TOOLTIP_NEWITEM");
toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
        toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
}
catch(Exception thrown)
{
    frmException dlg = new frmException(thrown);
    dlg.ShowDialog();
}
		}

		/// <summary>
		/// While disposing, saves control sizes to pair with the LoadControlSize call in the
		/// constructor, then disposes the component container before the base. Errors are shown in
		/// a dialog and not rethrown.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            try
            {
                if (disposing)
                {
                    // SAVE CONTROL SIZES
                    LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                    // components is null only if InitializeComponent never ran, for example when
                    // the constructor failed before it.
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);

            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}

		#endregion cons, dispose

        #region UpdateSecurity

        /// <summary>
        /// Applies Permissions to tools, buttons and the checkbox, and empties the grid; rows come
        /// back only through UpdateInformation.
        /// </summary>
        public override void UpdateSecurity()
        {
            try
            {
                // INIT INTERFACE
toolNewItem.Visible = Permissions.Create;
        toolSep1.Visible = Permissions.Create;
        toolFolderProperties.Visible = Permissions.Owner;
        // Edit and delete need both the permission and at least one selected row;
        // gridItems_SelectedRowsChanged applies the same rule whenever the selection changes.
        btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
        btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
        // Auto-licensing and user verification both require Edit permission.
        chkAutoLicense.Enabled = Permissions.Edit;
        btnRefreshLinks.Enabled = Permissions.Edit;
        // The junk-config column shows only for the Email edition with the Cranium component
        // installed on Installation.Computer; ShowItemContextMenu reads this visibility before
        // offering junk enabling.
        colJunkConfig.Visible = Installation.AlbeNixEdition.Equals(AlbeNixEditionEnum.Email) && ProductInformation.AlbeNixComponentInstalled(Installation.Computer, AlbeNixComponentEnum.Cranium);

                // CLEAR GRID
                gridItems.DataRows.Clear();
                        }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        #endregion UpdateSecurity

        #region UpdateToolbar

        /// <summary>
        /// Adds each tool of the hidden smartToolBar1 to the host toolbar in its order: folder
        /// properties, separator, new item, separator, refresh. The same tool objects are added, so
        /// their Click handlers in this control keep firing.
        /// </summary>
        public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
        {
            try
            {
                // ADD TOOLS
                for (int i = 0; i < smartToolBar1.Items.Count; i++)
                {
                    toolbar.Items.Add(smartToolBar1.Items[i]);
                }
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        #endregion UpdateToolbar

        #region UpdateContextMenu

        /// <summary>
        /// Empties the host popup and adds the same three items held by contextMenuParent;
        /// PoppingContextMenu then sets their visibility each time the menu opens.
        /// </summary>
        public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
        {
            try
            {
                // CLONE MENUITEMS
                contextMenu.Items.Clear();
                for (int i = 0; i < contextMenuParent.Items.Count; i++)
                {
                    contextMenu.Items.Add(contextMenuParent.Items[i]);
                }
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Runs as the host menu opens: the new-item entry and its separator follow Create, and
        /// component properties follows Owner.
        /// </summary>
        public override void PoppingContextMenu()
        {
            try
            {
                // INIT MENU
contextmenuNewItem.Visible = Permissions.Create;
        contextMenuSep1.Visible = Permissions.Create;
        contextMenuComponentProperties.Visible = Permissions.Owner;
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        #endregion UpdateContextMenu

        #region UpdateInformation

        /// <summary>
        /// Reloads the caption, the description, the auto-license checkbox, all rows and the
        /// license label. Loading is set while this runs so the handlers stay idle, and the grid
        /// selection is saved before the load and restored after it.
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                // UPDATE INTERFACE
                lblCaption.Text = Folder.Name;
                lblDesc.Text = Folder.Description;

                // CLEAR SELECTION
                SaveAndClearGridSelection(gridItems);

                // While Loading is true, chkAutoLicense_CheckedChanged does not write the
                // parameter back, and btnNew_Click, btnProperties_Click and btnRefreshLinks_Click
                // return early.
                Loading = true;
                DummyCtr1 = 0;

                // GET SYSTEM PARAMETERS
                chkAutoLicense.Checked = Installation.GetSystemParameter("SYS_USERS_AUTOLICENSE", false);

                // LOAD FOLDER
                UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", 0);

                // Counts only items whose IsLicensedUser is true; these are the users compared
                // against the license limit below.
                int assignedUsers = 0;

                using (TableLicensedUser tblItem = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    tblItem.FlushCache();
                    List<ILicensedUser> blockItems = null;
                    // Reads users in blocks of at most 50 until ReadNext returns false, appending
                    // every item of each block as a new row.
                    while (tblItem.ReadNext(50, out blockItems))
                    {
                        foreach (ILicensedUser item in blockItems)
                        {
                            DataRow row = gridItems.DataRows.AddNew();
                            // These cell keys must match the keys given to Column.Initialize in
                            // InitializeComponent, such as "IMAGE", "TYPE" and "NAME".
                            row.Cells["IMAGE"].Value = (int)item.Type;
                            row.Cells["TYPE"].Value = item.TypeString;
                            row.Cells["NAME"].Value = item.Name;
                            row.Cells["EMAIL"].Value = item.EmailAddress;
                            row.Cells["ACC_NAME"].Value = item.AccountName;
                            // Chooses one of three texts: configured when Options equals
                            // JunkEnabled exactly, not applicable when the user has no email
                            // address, and not configured otherwise. Example: a group with Default
                            // options and no mail address gets the not-applicable text.
                            if (item.Options == UserOptionsEnum.JunkEnabled)
                            {
                                row.Cells["JUNKCONFIG"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_DESC_JUNKCONFIG");
                            }
                            else if (String.IsNullOrEmpty(item.EmailAddress))
                            {
                                row.Cells["JUNKCONFIG"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_DESC_JUNKNA");
                            }
                            else
                            {
                                row.Cells["JUNKCONFIG"].Value = ResourceUtils.GetString("PP4_USERS_TASKPAD_DESC_JUNKNOTCONFIG");
                            }
                            // Tag keeps the ILicensedUser so every action handler can cast it back
                            // without another lookup.
                            row.Tag = item;
                            // Each row is added with Visible set to false and closed with EndEdit.
                            row.Visible = false;
                            row.EndEdit();

                            // ADD TO COUNT
                            if (item.IsLicensedUser) assignedUsers++;
                        }
                    }
                    // A UserCount of -1 shows the unlimited text; any other value is printed as
                    // the limit. Example: 7 licensed users on a 10-user license fills the text
                    // with 7 and 10.
                    lblLicInfo.Text = ResourceUtils.GetString("PP4_USERS_TASKPAD_STATUSBAR_USERCOUNT", assignedUsers.ToString(), Installation.License.UserCount.Equals(-1) ? ResourceUtils.GetString("PP4_USERS_TASKPAD_STATUSBAR_USERCOUNT_DESC_UNLIMITED") : Installation.License.UserCount.ToString());
                    // The label turns red only when a limit exists and is below the assigned
                    // count. Example: limit 10 with 12 assigned gives 10 >= 12 false, so red; with
                    // -1 it keeps lblDesc's color.
                    lblLicInfo.ForeColor = (Installation.License.UserCount.Equals(-1) || Installation.License.UserCount >= assignedUsers) ? lblDesc.ForeColor : Color.Red;
                }

                // RESTORE SELECTION
                RestoreGridSelection(gridItems);

                // CLEAR STATUSBAR
                UpdateStatusbar("", "", 0);

                // Loading is cleared here on success and again in the catch, so a failed load does
                // not leave the guarded handlers blocked.
                Loading = false;
            }
            catch (Exception thrown)
            {
                Loading = false;
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        #endregion UpdateInformation
        
        #region misc events

        /// <summary>
        /// Prepares the item popup and opens it at pt, which is given relative to the sender. When
        /// the sender is a cell, the selection is adjusted first; menu entries are then shown or
        /// enabled from the selection count and Permissions.
        /// </summary>
        private void ShowItemContextMenu(object sender, Point pt)
        {
            try
            {
                if (sender is DataCell)
                {
                    DataCell cell = (DataCell)sender;
                    // Right-clicking a row outside the selection replaces the selection with that
                    // row, while a click inside the selection keeps it. Example: with A and B
                    // selected, right-clicking B keeps both, and right-clicking C leaves only C.
                    if (!cell.ParentRow.IsSelected) gridItems.SelectedRows.Clear();
                    if (gridItems.SelectedRows.Count == 0) gridItems.SelectedRows.Add(cell.ParentRow);
                    gridItems.CurrentRow = cell.ParentRow;
                    // Converts from cell coordinates to screen coordinates and then to this
                    // control's client area, where the popup bar is placed.
                    pt = cell.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }
                else
                {
                    // Events raised by the grid itself carry grid coordinates, so the same
                    // conversion runs from the grid.
                    pt = gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                // POPULATE TEMP CONTEXTMENU
                contextMenuItemProperties.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
                contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
                    // Junk enabling starts disabled and is turned on if any selected row passes
                    // the test below.
                    contextMenuItemJunkEnable.Enabled = false;
                    if (colJunkConfig.Visible && gridItems.SelectedRows.Count > 0 && Permissions.Edit)
                    {
                        foreach (DataRow row in gridItems.SelectedRows)
                        {
                            ILicensedUser item = (ILicensedUser)row.Tag;
                            // Eligible rows are Active Directory users that are AD-backed, not yet
                            // JunkEnabled and have an email address;
                            // contextMenuItemJunkEnable_Click uses the same test to choose the
                            // rows it acts on.
                            if (item.Type.Equals(UserTypeEnum.ActiveDirectoryUser) && item.PathType.Equals(UserPathTypeEnum.ADBacked) && (!item.Options.Equals(UserOptionsEnum.JunkEnabled)) && (!String.IsNullOrEmpty(item.EmailAddress)))
                            {
                                contextMenuItemJunkEnable.Enabled = true;
                            }
                        }
                    }
                contextMenuItemJunkEnable.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
                contextMenuItemImportGroups.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
                    // Import groups stays enabled only if every selected row is AD-backed; a
                    // single row of another path type disables it.
                    if (contextMenuItemImportGroups.Enabled)
                    {
                        foreach (DataRow row in gridItems.SelectedRows)
                        {
                            ILicensedUser item = (ILicensedUser)row.Tag;
                            if (!item.PathType.Equals(UserPathTypeEnum.ADBacked))
                            {
                                contextMenuItemImportGroups.Enabled = false;
                            }
                        }
                    }
                contextMenuItemDelete.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
                contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
                // The hidden bar is moved onto this control, undocked, shrunk to zero size and
                // placed at pt, so only its dropdown appears, at the pointer.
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

                // SHOW MENU
                contextMenuItemParent.OpenDropDown();
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

		/// <summary>
		/// Keeps the delete and edit buttons in step with the selection, using the same rule as
		/// UpdateSecurity.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
            try
            {
                // UPDATE INTERFACE
	btnDel.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Delete;
        btnProperties.Enabled = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}

		/// <summary>
		/// The Apps (menu) key opens the item menu, using a point built from the grid's Left and
		/// Top.
		/// </summary>
		private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            try
            {
                // CHECK KEY
                if (e.KeyCode != Keys.Apps) return;

                // SHOW CONTEXTMENU
                ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}

		/// <summary>
		/// Only a right-button release opens the menu; the mouse position is passed on in the
		/// sender's coordinates.
		/// </summary>
		private void gridItems_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            try
            {
                // CHECK MOUSE BUTTON
                if (e.Button != MouseButtons.Right) return;

                // SHOW CONTEXTMENU
                ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}

		/// <summary>
		/// Lets the user type to find a row by the NAME column; the search helper is created on the
		/// first key press and kept in GridSearch for later presses.
		/// </summary>
		private void gridItems_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // LET USER TYPE TO SEARCH
            if (GridSearch == null) GridSearch = new XceedGridSearch(gridItems, "NAME");
            GridSearch.DoSearch(e.KeyChar);
		}

		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            try
            {
                // Folder properties open only for the owner, even when the item is reached while
                // hidden.
                if (Permissions.Owner) Folder.FolderProperties(FindForm(), false);
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}

		/// <summary>
		/// The toolbar and context menu entries for a new item route to btnNew_Click, so its
		/// Loading guard and Create check apply.
		/// </summary>
		private void contextmenuNewItem_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnNew_Click(sender, new EventArgs());
		}

		private void contextMenuItemProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnProperties_Click(sender, new System.EventArgs());
		}

		private void contextMenuItemDelete_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnDel_Click(sender, new System.EventArgs());
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			// Both the refresh menu item and the refresh tool simply reload the view.
			UpdateInformation();
		}

        /// <summary>
        /// Sets up a server-side mail rule for each eligible selected user and marks that user
        /// JunkEnabled in the table. The service connection is made once before the loop, and if it
        /// fails the whole action stops with an error message. A failure for one user shows a
        /// message and the loop moves on; the progress advances once for every selected row,
        /// eligible or not.
        /// </summary>
        private void contextMenuItemJunkEnable_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
                {
                    // SHOW PROGRESSDIALOG
                    using (ProgressForm frmProgress = new ProgressForm(FindForm(), "", gridItems.SelectedRows.Count, true))
                    {
                        // CONNECT TO SISA
                        QuariTo.Exchange.Sisa.JunkEnable sisa = null;
                        try
                        {
                            // The remote registry connection to Installation.Computer is used only
                            // to read the service port and address, and it is closed before the
                            // service is called.
                            using (QuariTo.Common.IRemoteRegistryAccess remReg = QuariTo.Registry.RemoteRegistryAccess.Connect(Installation.Computer))
                            {

                                // GET SERVER VALUES
                                int sisaPort = remReg.GetLMValue(Installation.Computer.ProductType, "SisaPort", 8072);
                                string sisaIp = remReg.GetLMValue(Installation.Computer.ProductType, "SisaIP", Installation.Computer.Name);

                                // CONNECT TO SERVER
                                sisa = (QuariTo.Exchange.Sisa.JunkEnable)QuariTo.Common.RemoteUtils.Connect(new Computer(Installation.Computer.ProductType, sisaIp, sisaPort), typeof(QuariTo.Exchange.Sisa.JunkEnable), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                            }
                        }
                        catch (Exception thrown)
                        {
                            // On connection failure the progress form is hidden, the error is
                            // shown and nothing in the table changes.
                            frmProgress.Hide();
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, thrown.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // CREATE PROCESS
                        using (TableLicensedUser tblUsers = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {

                            // JUNKENABLE CORE USER
                            for (int i = 0; i < gridItems.SelectedRows.Count; i++)
                            {
                                ILicensedUser item = (ILicensedUser)gridItems.SelectedRows[i].Tag;
                                // Rows that fail this test are skipped but still counted by the
                                // progress step at the end of the loop.
                                if (item.Type.Equals(UserTypeEnum.ActiveDirectoryUser) && item.PathType.Equals(UserPathTypeEnum.ADBacked) && (!item.Options.Equals(UserOptionsEnum.JunkEnabled)) && (!String.IsNullOrEmpty(item.EmailAddress)))
                                {
                                    // UPDATE PROGRESS FORM
                                    frmProgress.UpdateMessage(ResourceUtils.GetString("PP4_USERS_WIZARD_STEP2_ENABLEJUNKMAIL_ENABLING", item.Name));

                                    // FIND ACC
                                    string account = "";
                                    // The rule is set up for the mailbox nickname found from the
                                    // email address; without a nickname the user is reported and
                                    // left unchanged.
                                    if (!QuariTo.Exchange.ActiveDirectory.TryGetMailNickname(item.EmailAddress, out account))
                                    {
                                        frmProgress.Hide();
                                        Application.DoEvents();
                                        MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP2_ENABLEJUNKMAIL_ERR_FAILEDTOENABLE_OTHER", "Failed to locate mailbox nickname"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        frmProgress.Show();
                                    }
                                    else
                                    {
                                        // ENABLE JUNK
                                        string outMsg = "";
                                        // Any existing rule of the configured name is deleted
                                        // first, with its result ignored, and then created again.
                                        // Rule name, junk folder name and header condition come
                                        // from system parameters with defaults.
                                        sisa.DeleteRule(Installation.Computer.Name, account, Installation.GetSystemParameter("SYS_JUNKMAIL_RULE_NAME", "AlbeNix Anti-Spam"), out outMsg);
                                        if (!sisa.CreateRule(Installation.Computer.Name, account, Installation.GetSystemParameter("SYS_JUNKFOLDER_NAME", ResourceUtils.JunkFolderName), Installation.GetSystemParameter("SYS_JUNKMAIL_RULE_NAME", "AlbeNix Anti-Spam"), Installation.GetSystemParameter("SYS_JUNKMAIL_RULE_CONDITION", "X-PPSPAM"), out outMsg))
                                        {
                                            frmProgress.Hide();
                                            Application.DoEvents();
                                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_WIZARD_STEP2_ENABLEJUNKMAIL_ERR_FAILEDTOENABLE", item.EmailAddress, outMsg), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            frmProgress.Show();
                                        }
                                        else
                                        {
                                            // SET OPTIONBIT
                                            item.Options = UserOptionsEnum.JunkEnabled;
                                            // Options becomes JunkEnabled only after CreateRule
                                            // succeeds, and the change is saved under
                                            // Installation.User.
                                            tblUsers.UpdateLicensedUser(Installation.User, item);
                                        }
                                    }
                                }

                                // UPDATE PROGRESS FORM
                                frmProgress.StepStatus();
                            }

                            // OK, REFRESH VIEW
                            gridItems.SelectedRows.Clear();
                            // The selection is cleared before reloading, so UpdateInformation
                            // restores no rows.
                            UpdateInformation();
                        }
                    }

                }
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// For each selected user, reads memberOf from its directory entry and adds every group not
        /// yet in the table as an ActiveDirectoryGroup item. A failure for one group or one user is
        /// written to the debug log and skipped. The view is reloaded afterwards, even when an
        /// error dialog was shown.
        /// </summary>
        private void contextMenuItemImportGroups_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            // CHECK
            if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
            {
                // GET GROUP MEMBERSHIP
                try
                {
                    using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), gridItems.SelectedRows.Count, false))
                    {
                        using (TableLicensedUser tblUsers = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            // GET CONNECTIONS
                            foreach (ILicensedUser item in XceedUtils.GetAllRowsColumn(gridItems.SelectedRows, null, false))
                            {
                                try
                                {
                                    // FIND INVOLVED OBJECTS
                                    DirectoryEntry entry = null;
                                    ILdapObject ldap = item.GetLdapObject();
                                    // Explicit credentials are used when a user name is set or the
                                    // authentication type is not None; otherwise the entry binds
                                    // with the bare path.
                                    if (ldap.Credentials != null && (!String.IsNullOrEmpty(ldap.Credentials.UserName) || !(ldap.Credentials.Authentication.Equals(AuthenticationTypes.None))))
                                    {
                                        entry = new DirectoryEntry(ldap.Path, ldap.Credentials.UserName, ldap.Credentials.Password);
                                        // The authentication type is copied only when it is not
                                        // None, so None leaves the entry's default.
                                        if (!ldap.Credentials.Authentication.Equals(AuthenticationTypes.None)) entry.AuthenticationType = ldap.Credentials.Authentication;
                                    }
                                    else
                                    {
                                        entry = new DirectoryEntry(ldap.Path);
                                    }
                                    using (entry)
                                    {

                                        // GROUPS
                                        if (entry.Properties.Contains("memberOf"))
                                        {
                                            // Each memberOf value names a group, and it is
                                            // resolved relative to the user's own LDAP object,
                                            // which carries the same connection data.
                                            foreach (string group in entry.Properties["memberOf"])
                                            {
                                                ILdapObject groupLdap = new LdapObject(item.GetLdapObject(), group);
                                                try
                                                {
                                                    // GET DIRENTRY
                                                    using (DirectoryEntry groupEntry = groupLdap.GetDirectoryEntry())
                                                    {
                                                        // Only objects whose class is "group" are added;
                                                        // other memberOf targets are passed over.
                                                        if (ActiveDirectoryAccess.GetObjectClass(groupEntry).Equals("group"))
                                                        {
                                                            // The lookup by directory GUID prevents duplicates,
                                                            // so running the import again adds nothing already
                                                            // present.
                                                            if (tblUsers.GetLicensedUserByGuid(groupEntry.Guid) == null)
                                                            {
                                                                // The new group takes the user's PathType and
                                                                // Credentials, mail and samAccountName when those
                                                                // are present (otherwise null), and Default options.
                                                                tblUsers.AddLicensedUser(Installation.User, Folder, UserTypeEnum.ActiveDirectoryGroup, ActiveDirectoryAccess.GetObjectName(groupEntry), groupEntry.Guid, (groupEntry.Properties.Contains("mail")) ? (string)groupEntry.Properties["mail"][0] : null, (groupEntry.Properties.Contains("samAccountName")) ? (string)groupEntry.Properties["samAccountName"][0] : null, item.PathType, item.Credentials, groupEntry.Path, UserOptionsEnum.Default);
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    //UPDATE LOG
                                                    Installation.AlbeNixComputer.Log.Debug(String.Format("Failed to add group '{0}' found in object:{1}", groupLdap.Path, item.Path), ex);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //UPDATE LOG
                                    Installation.AlbeNixComputer.Log.Debug(String.Format("Failed to add group(s) for object:{0}", item.Path), ex);
                                }

                                // UPDATE PROGRESS FORM
                                frmProgress.StepStatus();
                            }
                        }
                    }
                }
                catch (Exception thrown)
                {
                    frmException dlg = new frmException(thrown);
                    dlg.ShowDialog();
                }

                // OK, REFRESH VIEW
                UpdateInformation();
            }
        }

		/// <summary>
		/// Opens the new-item wizard when Create is allowed and reloads the view if the wizard
		/// returns true; the Loading flag blocks a second start while the wizard is open.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
            try
            {
                if (Loading) return;
                Loading = true;

                // CREATE NEW USER
                if (Permissions.Create && Folder.NewItemWizard(ResourceUtils.GetString("PP4_USERS_IMPORT_WIZARD_CAPTION"), "", "", false))
                {
                    UpdateInformation();
                }

                Loading = false;
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
		}


        /// <summary>
        /// After a confirmation, deletes the proxies and then the user record of every selected
        /// row, removing the rows one by one. A limited license then has its remote objects
        /// refreshed before the view is reloaded.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // VERIFY
                if (gridItems.SelectedRows.Count > 0 && Permissions.Delete && MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_TASKPAD_DELETE_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // SHOW PROGRESSDIALOG
                    using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), gridItems.SelectedRows.Count, false))
                    {
                        // CREATE PROCESS
                        using (TableLicensedUser tblUsers = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            using (TableLicensedUserProxy tblProxies = new TableLicensedUserProxy(tblUsers))
                            {
                                // DELETE SELECTED ITEMS
                                gridItems.BeginInit();
                                // Always takes the first selected row; Remove takes it out of
                                // SelectedRows, so the loop ends once none is left. Example: three
                                // selected rows give three passes and three progress steps.
                                while (gridItems.SelectedRows.Count > 0)
                                {
                                    // A user's proxy entries are deleted before the user record
                                    // itself.
                                    tblProxies.DeleteAllLicensedUserProxy((ILicensedUser)gridItems.SelectedRows[0].Tag);
                                    tblUsers.DeleteLicensedUser((ILicensedUser)gridItems.SelectedRows[0].Tag);
                                    gridItems.SelectedRows[0].Remove();
                                    frmProgress.StepStatus();
                                }
                                // EndInit pairs with the BeginInit above, wrapping all row
                                // removals in one update.
                                gridItems.EndInit();

                                // UPDATE VIS
                                gridItems.Width += 1;
                            }
                        }
                    }

                    // REFRESH, POSSIBLE CLI LIC LIMIT CHECK
                    if (!Installation.License.UserCount.Equals(-1)) Installation.RefreshRemoteObjects();

                    // OK, REFRESH VIEW
                    UpdateInformation();
                }
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the property pages for all selected users at once, with a caption naming how many
        /// there are. It also handles double-clicks on the image, name, email and type cells.
        /// </summary>
        private void btnProperties_Click(object sender, System.EventArgs e)
        {
            // VERIFY
            if (gridItems.SelectedRows.Count > 0 && Permissions.Edit)
            {
                // AVOID EVENTS WHILE WORKING
                if (Loading) return;
                // Loading blocks re-entry, for example through a second double-click, and the
                // finally block resets it after the dialog closes or fails.
                Loading = true;
                try
                {

                // GET ALL ROW ITEMS
                List<ILicensedUser> items = new List<ILicensedUser>();
                // Collects the ILicensedUser of each selected row in selection order for the
                // property pages.
                foreach (DataRow row in gridItems.SelectedRows)
                {
                    items.Add((ILicensedUser)row.Tag);
                }

                // SHOW PROPERTIES
                if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages(gridItems.SelectedRows.Count), items, ResourceUtils.GetString("PP4_USERS_TASKPAD_PROPERTIES_MULTIPLESELECTION_CAPTION", gridItems.SelectedRows.Count.ToString()), ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_USERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
                {
                    UpdateInformation();
                }

                }
                catch (Exception thrown)
                {
                    frmException dlg = new frmException(thrown);
                    dlg.ShowDialog();
                }
                finally
                {
                    Loading = false;
                }
            }
        }

        /// <summary>
        /// Saves SYS_USERS_AUTOLICENSE only for a change made by the user; while UpdateInformation
        /// sets the box, Loading is true and nothing is written. The settings link follows the
        /// checkbox in both cases.
        /// </summary>
        private void chkAutoLicense_CheckedChanged(object sender, EventArgs e)
        {
            if (!Loading)
            {
                // UPDATE SYSTEM PARAMS
                Installation.SetSystemParameter("SYS_USERS_AUTOLICENSE", chkAutoLicense.Checked);
            }
            linkAutoLicenseSettings.Enabled = chkAutoLicense.Checked;
        }

        /// <summary>
        /// Checks every AD-backed user in the table against the directory. It syncs SMTP proxy
        /// addresses, and when the stored path no longer binds, it finds the object by GUID and
        /// offers to update the path, delete a disabled account or delete a missing one. The whole
        /// control is disabled while this runs and re-enabled in finally.
        /// </summary>
        private void btnRefreshLinks_Click(object sender, EventArgs e)
        {
            try
            {
                if (Loading) return;
                
                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Enabled = false;

                    // SHOW PROGRESSDIALOG
                    using (ProgressForm frmProgress = new ProgressForm(FindForm(), ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_PROGRESS"), true))
                    {
                        using (TableLicensedUser tblUsers = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                        {
                            using (TableLicensedUserProxy tblProxies = new TableLicensedUserProxy(tblUsers))
                            {
                                // USERS DECISIONS
                                bool skipDisabled = Installation.GetSystemParameter("SYS_USERS_VERIFY_SKIP_DISABLED", false);
                                // Remembered answers: an OK (and, for the two delete dialogs, an
                                // Ignore) is stored and applied to every later user without asking
                                // again. Yes, No and Cancel act once only.
                                DialogResult decUpdatePath = DialogResult.None;
                                DialogResult decDeleteUser = DialogResult.None;

                                // CREATE PROCESS
                                DialogResult decDeleteDisabled = DialogResult.None;
                                // Works on the full table list, not on the grid selection, and the
                                // progress total is that count.
                                List<ILicensedUser> users = tblUsers.LicensedUsers;
                                frmProgress.ShowStatus(users.Count);
                                foreach (ILicensedUser item in users)
                                {
                                    // ONLY FOR ADB USERS
                                    if (item.PathType.Equals(UserPathTypeEnum.ADBacked))
                                    {
                                        // TRY TO GET AS GUID
                                        try
                                        {
                                            // Only AD-backed users reach this bind; any other user
                                            // goes straight to the pause and progress step below.
                                            using (DirectoryEntry entry = item.GetDirectoryEntry())
                                            {
                                                // REFRESH CACHE
                                                entry.RefreshCache(new string[] { "proxyAddresses" });

                                                //  PRIMARY EMAIL
                                                if (entry.Properties.Contains("proxyAddresses"))
                                                {
                                                    // proxyAddresses is read fresh from the directory
                                                    // through RefreshCache before this list is built.
                                                    List<string> foundProxies = new List<string>();
                                                    for (int x = 0; x < entry.Properties["proxyAddresses"].Count; x++)
                                                    {
                                                        string proxy = entry.Properties["proxyAddresses"][x].ToString().ToLower();

                                                        if (proxy.StartsWith("smtp:"))
                                                        {
                                                            foundProxies.Add(proxy.Substring(proxy.IndexOf(":") + 1));
                                                        }
                                                    }

                                                    // CHECK IF WE HAVE PROXIES THAT NO LONGER EXIST
                                                    foreach (ILicensedUserProxy itemProxy in tblProxies.LicensedUserProxies(item))
                                                    {
                                                        // A stored proxy whose address is no longer in the
                                                        // directory list is deleted.
                                                        if (!foundProxies.Contains(itemProxy.EmailAddress))
                                                        {
                                                            tblProxies.DeleteLicensedUserProxy(itemProxy);
                                                        }
                                                    }

                                                    // CHECK IF WE HAVE NEW PROXIES
                                                    foreach (string proxy in foundProxies)
                                                    {
                                                        // A found address is added as an Alias only when no
                                                        // stored proxy with that email exists.
                                                        if (tblProxies.GetLicensedUserProxyByEmail(proxy) == null)
                                                        {
                                                            tblProxies.AddLicensedUserProxy(Installation.User, item, UserProxyTypeEnum.Alias, proxy);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // Reached when the stored path fails. The object is
                                            // bound by GUID instead, and reading entry.Guid throws
                                            // if it does not exist, which falls through to the
                                            // user-not-found catch below.
                                            try
                                            {
                                                // FAILED, CHECK IF PATH NEED UPDATE
                                                using (DirectoryEntry entry = new DirectoryEntry(String.Format("{0}<GUID={1}>", item.GetLdapObject().PathPrefix, item.Guid), (item.Credentials != null) ? item.Credentials.UserName : null, (item.Credentials != null) ? item.Credentials.Password : null, (item.Credentials != null) ? item.Credentials.Authentication : AuthenticationTypes.None))
                                                {
                                                    // THROW EXCEPTION IF GUID IS NOT FOUND
                                                    Guid guid = entry.Guid;

                                                    // ADD CHECK IF USER IS DISABLED, CHECK BIT#2
                                                    int flags = Convert.ToInt32(entry.Properties["userAccountControl"].Value);
                                                    // Bit value 2 of userAccountControl marks a disabled
                                                    // account, and skipDisabled turns this check off.
                                                    // Example: flags 514 = 512 + 2, so 514 & 2 > 0 and
                                                    // the account counts as disabled.
                                                    if (!skipDisabled && (flags & 2) > 0)
                                                    {
                                                        // DISABLED FOUND! ASK USER IF FOLDER ITEM IS TO BE DELETED
                                                        frmProgress.Hide();
                                                        // The decision starts from the remembered answer,
                                                        // and the dialog appears only while none is
                                                        // remembered.
                                                        DialogResult decision = decDeleteDisabled;
                                                        if (decDeleteDisabled == DialogResult.None)
                                                        {
                                                            // SHOW CONFLICT DIALOG
                                                            using (frmDeleteDisabledUserMessageBox frmMessageBox = new frmDeleteDisabledUserMessageBox(item.Name))
                                                            {
                                                                decision = frmMessageBox.ShowDialog(FindForm());
                                                            }
                                                            if (decision == DialogResult.OK)
                                                            {
                                                                decDeleteDisabled = DialogResult.OK;
                                                            }
                                                            else if (decision == DialogResult.Ignore)
                                                            {
                                                                decDeleteDisabled = DialogResult.Ignore;
                                                            }
                                                        }
                                                        // OK or Yes deletes the proxies and then the user;
                                                        // Cancel sets the progress Cancel flag; any other
                                                        // answer keeps the user.
                                                        switch (decision)
                                                        {
                                                            case DialogResult.OK:
                                                            case DialogResult.Yes:

                                                                // DELETE DISABLED
                                                                tblProxies.DeleteAllLicensedUserProxy(item);
                                                                tblUsers.DeleteLicensedUser(item);
                                                                break;

                                                            case DialogResult.Cancel:

                                                                // ABORT
                                                                frmProgress.Cancel = true;
                                                                break;
                                                        }
                                                        frmProgress.Show();

                                                    }
                                                    else
                                                    {
                                                        // USER IS OK, ASK USER IF PATH IS TO BE UPDATED
                                                        frmProgress.Hide();
                                                        // Same pattern as above; only OK is remembered, and
                                                        // the dialog shows the name, the stored path and the
                                                        // path found by GUID.
                                                        DialogResult decision = decUpdatePath;
                                                        if (decUpdatePath == DialogResult.None)
                                                        {
                                                            // SHOW CONFLICT DIALOG
                                                            using (frmUpdatePathMessageBox frmMessageBox = new frmUpdatePathMessageBox(item.Name, item.Path, entry.Path))
                                                            {
                                                                decision = frmMessageBox.ShowDialog(FindForm());
                                                                if (decision == DialogResult.OK)
                                                                {
                                                                    decUpdatePath = DialogResult.OK;
                                                                }
                                                            }
                                                        }
                                                        // OK or Yes stores the found path; No asks
                                                        // separately whether to delete the user; Cancel
                                                        // stops the run.
                                                        switch (decision)
                                                        {
                                                            case DialogResult.OK:
                                                            case DialogResult.Yes:

                                                                // UPDATE DIRECTORY PATH
                                                                item.Path = entry.Path;
                                                                tblUsers.UpdateLicensedUser(Installation.User, item);
                                                                break;

                                                            case DialogResult.No:

                                                                // ASK USER IF FOLDER ITEM IS TO BE DELETED
                                                                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_USERS_TASKPAD_UPDATEUSERLIST_NOUPDATEREMOVEQUESTION", item.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                                                {
                                                                    tblProxies.DeleteAllLicensedUserProxy(item);
                                                                    tblUsers.DeleteLicensedUser(item);
                                                                }
                                                                break;

                                                            case DialogResult.Cancel:

                                                                // ABORT
                                                                frmProgress.Cancel = true;
                                                                break;
                                                        }
                                                        frmProgress.Show();
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                // USER NOT FOUND, ASK USER IF FOLDER ITEM IS TO BE DELETED
                                                frmProgress.Hide();
                                                // Same pattern for a user whose GUID bind failed; OK
                                                // and Ignore are remembered.
                                                DialogResult decision = decDeleteUser;
                                                if (decDeleteUser == DialogResult.None)
                                                {
                                                    // SHOW CONFLICT DIALOG
                                                    using (frmDeleteUserMessageBox frmMessageBox = new frmDeleteUserMessageBox(item.Name))
                                                    {
                                                        decision = frmMessageBox.ShowDialog(FindForm());
                                                        if (decision == DialogResult.OK)
                                                        {
                                                            decDeleteUser = DialogResult.OK;
                                                        }
                                                        else if (decision == DialogResult.Ignore)
                                                        {
                                                            decDeleteUser = DialogResult.Ignore;
                                                        }
                                                    }
                                                }
                                                switch (decision)
                                                {
                                                    case DialogResult.OK:
                                                    case DialogResult.Yes:

                                                        // DELETE USER
                                                        tblProxies.DeleteAllLicensedUserProxy(item);
                                                        tblUsers.DeleteLicensedUser(item);
                                                        break;

                                                    case DialogResult.Cancel:

                                                        // ABORT
                                                        frmProgress.Cancel = true;
                                                        break;
                                                }
                                                frmProgress.Show();
                                            }
                                        }
                                    }

                                    // Pauses 100 ms for each user, then steps the progress once.
                                    // The Cancel flag is checked only here, so a Cancel answer
                                    // ends the loop after the current user.
                                    Thread.Sleep(100);
                                    frmProgress.StepStatus();
                                    if (frmProgress.Cancel) break;
                                }
                            }
                        }
                    }

                    // OK, REFRESH VIEW
                    UpdateInformation();
                }
            }
            catch (Exception thrown)
            {
                frmException dlg = new frmException(thrown);
                dlg.ShowDialog();
            }
            finally
            {
                // The control is re-enabled in every case, including after an exception or a No
                // answer at the confirmation.
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Opens the auto-license settings dialog for this installation; FillList runs before the
        /// dialog is shown modally.
        /// </summary>
        private void linkAutoLicenseSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (frmAutolicenseSettings frm = new frmAutolicenseSettings(Installation))
            {
                frm.FillList();
                frm.ShowDialog(this);
            }
        }

        #endregion misc events

        #region help

        private void toolHelp_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
        
        }

        private void menuHelp_Click(object sender, System.EventArgs e)
        {
        
        }

        #endregion help

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree. The IMAGE, NAME, EMAIL, TYPE, JUNKENABLE, ACC_NAME, MBX_SERVER
        /// and JUNKCONFIG keys here must match the Cells[...] keys in UpdateInformation. Every cell
        /// template routes KeyUp and MouseUp to the grid handlers, and the image, name, email and
        /// type cells also route DoubleClick to btnProperties_Click. smartToolBar1, contextMenuBar
        /// and contextMenuBarItems start hidden because they only hold items for the host and the
        /// popup, and the grid starts sorted ascending by NAME.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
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
            this.contextmenuNewItem = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextmenuNewItem");
            this.contextMenuSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.gridItems = new Xceed.Grid.GridControl();
            this.colImage = new Xceed.Grid.Column();
            this.colName = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.colJunkEnable = new Xceed.Grid.Column();
            this.colAccName = new Xceed.Grid.Column();
            this.colMbxServer = new Xceed.Grid.Column();
            this.colJunkConfig = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemProperties");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemJunkEnable = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemJunkEnable");
            this.contextMenuItemImportGroups = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemImportGroups");
            this.contextMenuItemDelete = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDelete");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer1 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor1 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer2 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor2 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.checkBoxViewer3 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor3 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.panelTopLine = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelButtons = new Xceed.Editors.WinPanel();
            this.btnRefreshLinks = new Xceed.Editors.WinButton();
            this.btnDel = new Xceed.Editors.WinButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnProperties = new Xceed.Editors.WinButton();
            this.panelButtonsSep1 = new System.Windows.Forms.Panel();
            this.btnNew = new Xceed.Editors.WinButton();
            this.panelButtonsTop1 = new Xceed.Editors.WinPanel();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelAutoLicenseEx = new System.Windows.Forms.Panel();
            this.linkAutoLicenseSettings = new System.Windows.Forms.LinkLabel();
            this.chkAutoLicense = new Xceed.Editors.WinCheckBox();
            this.lblLicInfo = new System.Windows.Forms.Label();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor7 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor8 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor9 = new Xceed.Grid.Editors.TextEditor();
            this.checkBoxViewer4 = new Xceed.Grid.Viewers.CheckBoxViewer();
            this.checkBoxEditor4 = new Xceed.Grid.Editors.CheckBoxEditor();
            this.textEditor10 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor11 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor12 = new Xceed.Grid.Editors.TextEditor();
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            this.panelTopLine.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.winPanel2.SuspendLayout();
            this.panelAutoLicenseEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(15, 48, 99);
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 74);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(736, 40);
            this.panelTop.TabIndex = 12;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(696, 40);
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
            this.smartToolBar1.Size = new System.Drawing.Size(736, 26);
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
            this.toolNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextmenuNewItem_Click);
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
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(736, 24);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextmenuNewItem,
            this.contextMenuSep1,
            this.contextMenuComponentProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextmenuNewItem
            // 
            this.contextmenuNewItem.Image = ((System.Drawing.Image)(resources.GetObject("contextmenuNewItem.Image")));
            this.contextmenuNewItem.Name = "contextmenuNewItem";
            this.contextmenuNewItem.Text = "contextmenuNewItem";
            this.contextmenuNewItem.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextmenuNewItem_Click);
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
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colName);
            this.gridItems.Columns.Add(this.colEmail);
            this.gridItems.Columns.Add(this.colType);
            this.gridItems.Columns.Add(this.colJunkEnable);
            this.gridItems.Columns.Add(this.colAccName);
            this.gridItems.Columns.Add(this.colMbxServer);
            this.gridItems.Columns.Add(this.colJunkConfig);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.Size = new System.Drawing.Size(708, 153);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
            this.gridItems.TabIndex = 59;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = (Xceed.UI.UIStyle)2;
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
            // colEmail
            // 
            this.colEmail.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEmail.VisibleIndex = 3;
            this.colEmail.Width = 200;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // colType
            // 
            this.colType.SortDirection = Xceed.Grid.SortDirection.None;
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // colJunkEnable
            // 
            this.colJunkEnable.SortDirection = Xceed.Grid.SortDirection.None;
            this.colJunkEnable.Visible = false;
            this.colJunkEnable.VisibleIndex = 6;
            this.colJunkEnable.Initialize("JUNKENABLE", typeof(bool));
            // 
            // colAccName
            // 
            this.colAccName.SortDirection = Xceed.Grid.SortDirection.None;
            this.colAccName.VisibleIndex = 4;
            this.colAccName.Initialize("ACC_NAME", typeof(string));
            // 
            // colMbxServer
            // 
            this.colMbxServer.SortDirection = Xceed.Grid.SortDirection.None;
            this.colMbxServer.Visible = false;
            this.colMbxServer.VisibleIndex = 5;
            this.colMbxServer.Initialize("MBX_SERVER", typeof(string));
            // 
            // colJunkConfig
            // 
            this.colJunkConfig.SortDirection = Xceed.Grid.SortDirection.None;
            this.colJunkConfig.VisibleIndex = 7;
            this.colJunkConfig.Width = 150;
            this.colJunkConfig.Initialize("JUNKCONFIG", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column17);
            this.dataRowTemplate1.Height = 17;
            this.celldataRowTemplate1column1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column1.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.Initialize("NAME");
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.Initialize("EMAIL");
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.DoubleClick += new System.EventHandler(this.btnProperties_Click);
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.Initialize("TYPE");
            this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column14.Initialize("JUNKENABLE");
            this.celldataRowTemplate1column15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column15.Initialize("ACC_NAME");
            this.celldataRowTemplate1column16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column16.Initialize("MBX_SERVER");
            this.celldataRowTemplate1column17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column17.Initialize("JUNKCONFIG");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column17);
            this.columnManagerRow1.Height = 16;
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            this.cellcolumnManagerRow1column11.Initialize("NAME");
            this.cellcolumnManagerRow1column12.Initialize("EMAIL");
            this.cellcolumnManagerRow1column13.Initialize("TYPE");
            this.cellcolumnManagerRow1column14.Initialize("JUNKENABLE");
            this.cellcolumnManagerRow1column15.Initialize("ACC_NAME");
            this.cellcolumnManagerRow1column16.Initialize("MBX_SERVER");
            this.cellcolumnManagerRow1column17.Initialize("JUNKCONFIG");
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(736, 24);
            this.contextMenuBarItems.TabIndex = 64;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = (Xceed.SmartUI.UIStyle.UIStyle)2;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemProperties,
            this.contextMenuItemSep1,
            this.contextMenuItemJunkEnable,
            this.contextMenuItemImportGroups,
            this.contextMenuItemDelete,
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
            // contextMenuItemJunkEnable
            // 
            this.contextMenuItemJunkEnable.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemJunkEnable.Image")));
            this.contextMenuItemJunkEnable.Name = "contextMenuItemJunkEnable";
            this.contextMenuItemJunkEnable.Text = "contextMenuItemJunkEnable";
            this.contextMenuItemJunkEnable.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemJunkEnable_Click);
            // 
            // contextMenuItemImportGroups
            // 
            this.contextMenuItemImportGroups.Name = "contextMenuItemImportGroups";
            this.contextMenuItemImportGroups.Text = "contextMenuItemImportGroups";
            this.contextMenuItemImportGroups.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemImportGroups_Click);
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
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "");
            this.imagelistItems.Images.SetKeyName(3, "");
            this.imagelistItems.Images.SetKeyName(4, "");
            this.imagelistItems.Images.SetKeyName(5, "");
            this.imagelistItems.Images.SetKeyName(6, "");
            this.imagelistItems.Images.SetKeyName(7, "");
            this.imagelistItems.Images.SetKeyName(8, "");
            this.imagelistItems.Images.SetKeyName(9, "");
            this.imagelistItems.Images.SetKeyName(10, "");
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = (Xceed.Editors.EnhancedBorderStyle)3;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(5, 45);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(710, 155);
            this.winPanel1.TabIndex = 65;
            this.winPanel1.UIStyle = (Xceed.UI.UIStyle)2;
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
            // textEditor3
            // 
            this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
            this.textEditor3.TemplateControl.DropDownButton = null;
            this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor3.TemplateControl.Name = "";
            this.textEditor3.TemplateControl.TabIndex = 0;
            this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor1
            // 
            this.checkBoxEditor1.TemplateControl.Checked = false;
            this.checkBoxEditor1.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor1.TemplateControl.Name = "";
            this.checkBoxEditor1.TemplateControl.TabIndex = 0;
            // 
            // textEditor4
            // 
            this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
            this.textEditor4.TemplateControl.DropDownButton = null;
            this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor4.TemplateControl.Name = "";
            this.textEditor4.TemplateControl.TabIndex = 0;
            this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor5
            // 
            this.textEditor5.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor5.TemplateControl.Controls.Add(this.textEditor5.TemplateControl.TextBoxArea);
            this.textEditor5.TemplateControl.DropDownButton = null;
            this.textEditor5.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor5.TemplateControl.Name = "";
            this.textEditor5.TemplateControl.TabIndex = 0;
            this.textEditor5.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor6
            // 
            this.textEditor6.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor6.TemplateControl.Controls.Add(this.textEditor6.TemplateControl.TextBoxArea);
            this.textEditor6.TemplateControl.DropDownButton = null;
            this.textEditor6.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor6.TemplateControl.Name = "";
            this.textEditor6.TemplateControl.TabIndex = 0;
            this.textEditor6.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor2
            // 
            this.checkBoxEditor2.TemplateControl.Checked = false;
            this.checkBoxEditor2.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor2.TemplateControl.Name = "";
            this.checkBoxEditor2.TemplateControl.TabIndex = 0;
            // 
            // checkBoxEditor3
            // 
            this.checkBoxEditor3.TemplateControl.Checked = false;
            this.checkBoxEditor3.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor3.TemplateControl.Name = "";
            this.checkBoxEditor3.TemplateControl.TabIndex = 0;
            // 
            // panelTopLine
            // 
            this.panelTopLine.Controls.Add(this.lblDesc);
            this.panelTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopLine.Location = new System.Drawing.Point(8, 114);
            this.panelTopLine.Name = "panelTopLine";
            this.panelTopLine.Padding = new System.Windows.Forms.Padding(5);
            this.panelTopLine.Size = new System.Drawing.Size(720, 52);
            this.panelTopLine.TabIndex = 96;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(710, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 114);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 294);
            this.panelLeft2.TabIndex = 97;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(728, 114);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 294);
            this.panelRight.TabIndex = 98;
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(8, 400);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(720, 8);
            this.panel7.TabIndex = 107;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnRefreshLinks);
            this.panelButtons.Controls.Add(this.btnDel);
            this.panelButtons.Controls.Add(this.panel6);
            this.panelButtons.Controls.Add(this.btnProperties);
            this.panelButtons.Controls.Add(this.panelButtonsSep1);
            this.panelButtons.Controls.Add(this.btnNew);
            this.panelButtons.Controls.Add(this.panelButtonsTop1);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(5, 200);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(710, 29);
            this.panelButtons.TabIndex = 108;
            this.panelButtons.UIStyle = (Xceed.UI.UIStyle)2;
            // 
            // btnRefreshLinks
            // 
            this.btnRefreshLinks.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefreshLinks.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshLinks.Image")));
            this.btnRefreshLinks.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefreshLinks.Location = new System.Drawing.Point(480, 4);
            this.btnRefreshLinks.Margins = new Xceed.Editors.Margins(5, 0, 0, 0);
            this.btnRefreshLinks.Name = "btnRefreshLinks";
            this.btnRefreshLinks.Size = new System.Drawing.Size(230, 25);
            this.btnRefreshLinks.TabIndex = 7;
            this.btnRefreshLinks.Text = "refresh";
            this.btnRefreshLinks.Click += new System.EventHandler(this.btnRefreshLinks_Click);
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
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(204, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(4, 25);
            this.panel6.TabIndex = 5;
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
            this.panelButtonsTop1.Size = new System.Drawing.Size(710, 4);
            this.panelButtonsTop1.TabIndex = 0;
            // 
            // winPanel2
            // 
            this.winPanel2.Controls.Add(this.winPanel1);
            this.winPanel2.Controls.Add(this.panel2);
            this.winPanel2.Controls.Add(this.panelAutoLicenseEx);
            this.winPanel2.Controls.Add(this.panelButtons);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel2.Location = new System.Drawing.Point(8, 166);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Padding = new System.Windows.Forms.Padding(5);
            this.winPanel2.Size = new System.Drawing.Size(720, 234);
            this.winPanel2.TabIndex = 109;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(5, 41);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(710, 4);
            this.panel2.TabIndex = 110;
            // 
            // panelAutoLicenseEx
            // 
            this.panelAutoLicenseEx.Controls.Add(this.linkAutoLicenseSettings);
            this.panelAutoLicenseEx.Controls.Add(this.chkAutoLicense);
            this.panelAutoLicenseEx.Controls.Add(this.lblLicInfo);
            this.panelAutoLicenseEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAutoLicenseEx.Location = new System.Drawing.Point(5, 5);
            this.panelAutoLicenseEx.Name = "panelAutoLicenseEx";
            this.panelAutoLicenseEx.Size = new System.Drawing.Size(710, 36);
            this.panelAutoLicenseEx.TabIndex = 112;
            // 
            // linkAutoLicenseSettings
            // 
            this.linkAutoLicenseSettings.Enabled = false;
            this.linkAutoLicenseSettings.Location = new System.Drawing.Point(19, 17);
            this.linkAutoLicenseSettings.Name = "linkAutoLicenseSettings";
            this.linkAutoLicenseSettings.Size = new System.Drawing.Size(200, 14);
            this.linkAutoLicenseSettings.TabIndex = 115;
            this.linkAutoLicenseSettings.TabStop = true;
            this.linkAutoLicenseSettings.Text = "auto license settings...";
            this.linkAutoLicenseSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAutoLicenseSettings_LinkClicked);
            // 
            // chkAutoLicense
            // 
            this.chkAutoLicense.Checked = false;
            this.chkAutoLicense.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkAutoLicense.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAutoLicense.Location = new System.Drawing.Point(0, 0);
            this.chkAutoLicense.Name = "chkAutoLicense";
            this.chkAutoLicense.Size = new System.Drawing.Size(480, 18);
            this.chkAutoLicense.TabIndex = 111;
            this.chkAutoLicense.Text = "auto-license";
            this.chkAutoLicense.UIStyle = (Xceed.UI.UIStyle)2;
            this.chkAutoLicense.CheckedChanged += new System.EventHandler(this.chkAutoLicense_CheckedChanged);
            // 
            // lblLicInfo
            // 
            this.lblLicInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLicInfo.Location = new System.Drawing.Point(480, 0);
            this.lblLicInfo.Name = "lblLicInfo";
            this.lblLicInfo.Size = new System.Drawing.Size(230, 36);
            this.lblLicInfo.TabIndex = 114;
            this.lblLicInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // textEditor7
            // 
            this.textEditor7.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor7.TemplateControl.Controls.Add(this.textEditor7.TemplateControl.TextBoxArea);
            this.textEditor7.TemplateControl.DropDownButton = null;
            this.textEditor7.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor7.TemplateControl.Name = "";
            this.textEditor7.TemplateControl.TabIndex = 0;
            this.textEditor7.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor8
            // 
            this.textEditor8.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor8.TemplateControl.Controls.Add(this.textEditor8.TemplateControl.TextBoxArea);
            this.textEditor8.TemplateControl.DropDownButton = null;
            this.textEditor8.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor8.TemplateControl.Name = "";
            this.textEditor8.TemplateControl.TabIndex = 0;
            this.textEditor8.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor9
            // 
            this.textEditor9.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor9.TemplateControl.Controls.Add(this.textEditor9.TemplateControl.TextBoxArea);
            this.textEditor9.TemplateControl.DropDownButton = null;
            this.textEditor9.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor9.TemplateControl.Name = "";
            this.textEditor9.TemplateControl.TabIndex = 0;
            this.textEditor9.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // checkBoxEditor4
            // 
            this.checkBoxEditor4.TemplateControl.Checked = false;
            this.checkBoxEditor4.TemplateControl.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.checkBoxEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.checkBoxEditor4.TemplateControl.Name = "";
            this.checkBoxEditor4.TemplateControl.TabIndex = 0;
            // 
            // textEditor10
            // 
            this.textEditor10.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor10.TemplateControl.Controls.Add(this.textEditor10.TemplateControl.TextBoxArea);
            this.textEditor10.TemplateControl.DropDownButton = null;
            this.textEditor10.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor10.TemplateControl.Name = "";
            this.textEditor10.TemplateControl.TabIndex = 0;
            this.textEditor10.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor11
            // 
            this.textEditor11.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor11.TemplateControl.Controls.Add(this.textEditor11.TemplateControl.TextBoxArea);
            this.textEditor11.TemplateControl.DropDownButton = null;
            this.textEditor11.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor11.TemplateControl.Name = "";
            this.textEditor11.TemplateControl.TabIndex = 0;
            this.textEditor11.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // textEditor12
            // 
            this.textEditor12.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.textEditor12.TemplateControl.Controls.Add(this.textEditor12.TemplateControl.TextBoxArea);
            this.textEditor12.TemplateControl.DropDownButton = null;
            this.textEditor12.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.textEditor12.TemplateControl.Name = "";
            this.textEditor12.TemplateControl.TabIndex = 0;
            this.textEditor12.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panelTopLine);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(736, 408);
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            this.panelTopLine.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.winPanel2.ResumeLayout(false);
            this.panelAutoLicenseEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor7.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor8.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor9.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor10.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor11.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor12.TemplateControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
	}
}
