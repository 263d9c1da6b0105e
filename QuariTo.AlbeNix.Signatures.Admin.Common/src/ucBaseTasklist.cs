/*
 * Base user control for task-list views. It holds the folder, permissions and status-bar handler
 * that a host assigns, and offers virtual hooks with empty or default bodies for derived views to
 * clear, refresh, validate, move items and fill toolbars or context menus. It throttles status-bar
 * updates with a counter and can remember which grid rows were selected, by record Id, across a
 * clear and refill of the grid. Installation reads through Folder, so Folder must be set before
 * either is used.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

using Xceed.Grid;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;

using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public class ucBaseTasklist : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;

        private IAlbeNixSignaturesFolder g_folder = null;
        private ISimpleAdminPermission g_folderrights = null;

        private StatusBarUpdateEventHandler g_statusbarexeventhandler = null;

        /// <summary>
        /// Counts held-back progress-only updates; it starts at 1 and is reset to 1 after each
        /// forwarded update.
        /// </summary>
        private int g_dummystatusbarupdctr = 1;

        private bool g_loading = false;
        private bool g_exitingapp = false;
        private bool g_left = false;
        private int g_dummyctr = 0;

        private XceedGridSearch g_gridsearch = null;

        /// <summary>
        /// Ids of the records selected at the last SaveAndClearGridSelection; stays null until that
        /// method is first called.
        /// </summary>
        private List<int> g_gridselection = null;

        public ucBaseTasklist()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            FontUtils.UpdateFont(this);
        }

        // UserControl overrides dispose to clean up the component list.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        public virtual bool Loading
        {
            get { return g_loading; }
            set { g_loading = value; }
        }

        #region component description

        public virtual IAlbeNixSignaturesFolder Folder
        {
            get { return g_folder; }
            set { g_folder = value; }
        }

        /// <summary>
        /// Throws when Folder is null; the cast assumes the folder's installation is an
        /// IAlbeNixSignaturesInstallation.
        /// </summary>
        public virtual IAlbeNixSignaturesInstallation Installation
        {
            get { return (IAlbeNixSignaturesInstallation)g_folder.Installation; }
        }

        public virtual ISimpleAdminPermission Permissions
        {
            get { return g_folderrights; }
            set { g_folderrights = value; }
        }

        public virtual StatusBarUpdateEventHandler StatusBarEvent
        {
            get { return g_statusbarexeventhandler; }
            set { g_statusbarexeventhandler = value; }
        }
        #endregion

        #region overridable functions

        public virtual ContextMenu DefaultContextMenu
        {
            get
            {
                return null;
            }
        }

        public virtual void ClearInformation()
        {
        }

        public virtual void UpdateSecurity()
        {
        }

        public virtual void UpdateInformation()
        {
        }

        public virtual bool ValidateInformation(bool ShowMessages)
        {
            return true;
        }

        public virtual void UpdateToolbar(SmartToolBar toolbar)
        {
        }

        /// <summary>
        /// Empties the given menu; a null menu is ignored.
        /// </summary>
        public virtual void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            if (contextMenu != null)
                contextMenu.Items.Clear();
        }

        public virtual void PoppingContextMenu()
        {
        }

        public virtual void Leaving()
        {
        }

        public virtual bool MoveItem(string ItemName, int ItemID, int NewFolderID, string DestFolderName, DragDropEffects effect)
        {
            return true;
        }

        #endregion

        public int DummyCtr1
        {
            get { return g_dummyctr; }
            set { g_dummyctr = value; }
        }

        public bool ExitingApp
        {
            get { return g_exitingapp; }
            set { g_exitingapp = value; }
        }

        public bool LeftControl
        {
            get { return g_left; }
            set { g_left = value; }
        }

        public XceedGridSearch GridSearch
        {
            get { return g_gridsearch; }
            set { g_gridsearch = value; }
        }

        #region General functions

        /// <summary>
        /// Forwards to the handler when there is an item count, when Progress is 0, or when more
        /// than 25 calls have been held back; other calls only bump the counter. From a reset, with
        /// an empty Itemcount and Progress 50, calls 1 to 25 raise the counter to 26 and call 26 is
        /// forwarded. A null Itemcount or a failing handler ends in frmException.
        /// </summary>
        public virtual void UpdateStatusbar(string Text, string Itemcount, int Progress)
        {
            try
            {
                if (g_statusbarexeventhandler != null)
                {
                    if (Itemcount.Length > 0 || Progress == 0 || g_dummystatusbarupdctr > 25)
                    {
                        g_statusbarexeventhandler.DynamicInvoke(new Object[] { this, new StatusBarUpdateEventArgs(Text, Itemcount, Progress) });
                        g_dummystatusbarupdctr = 1;
                    }
                    else
                        g_dummystatusbarupdctr++;
                }
            }
            catch (Exception ex)
            {
                frmException frmex = new frmException(ex, this.Installation.AlbeNixComputer);
                frmex.ShowDialog();
            }
        }

        public void ClearGrid(GridControl grid)
        {
            grid.DataRows.Clear();
        }

        /// <summary>
        /// Stores each selected row's record Id once, ignoring rows whose Tag is not an
        /// ITableRecord, then removes all data rows; RestoreGridSelection reselects them after the
        /// grid is refilled.
        /// </summary>
        public void SaveAndClearGridSelection(GridControl grid)
        {
            if (g_gridselection == null)
                g_gridselection = new List<int>();
            else
                g_gridselection.Clear();

            foreach (DataRow row in grid.SelectedRows)
            {
                if (row.Tag is ITableRecord)
                {
                    if (!g_gridselection.Contains((row.Tag as ITableRecord).Id))
                        g_gridselection.Add((row.Tag as ITableRecord).Id);
                }
            }
            grid.DataRows.Clear();
        }

        public void RestoreGridSelection(GridControl grid)
        {
            if (g_gridselection == null)
                return;
            // Every row is made visible. Rows whose record Id was saved are added to the current
            // selection without clearing it first, and the last match in row order becomes the
            // current row. The saved Ids are kept, so a later call selects them again.
            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
                if (row.Tag is ITableRecord)
                {
                    if (g_gridselection.Contains((row.Tag as ITableRecord).Id))
                    {
                        grid.SelectedRows.Add(row);
                        grid.CurrentRow = row;
                    }
                }
            }
            // With nothing selected, the grid shows its last rows instead.
            if (grid.SelectedRows.Count == 0)
                grid.Scroll(ScrollDirection.Bottom);
        }

        public void RestoreGrid(GridControl grid)
        {
            // Rows are unhidden between BeginInit and EndInit, and the selection is cleared only
            // after EndInit.
            grid.BeginInit();
            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
            }
            grid.Scroll(ScrollDirection.Bottom);
            grid.EndInit();
            grid.SelectedRows.Clear();
        }

        private bool g_enablepaging;

        public bool EnablePaging
        {
            get { return g_enablepaging; }
            set { g_enablepaging = value; }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucBaseTasklist
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(600, 300);
            this.Name = "ucBaseTasklist";
            this.Size = new System.Drawing.Size(620, 411);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
