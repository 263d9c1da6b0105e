/*
 * Base user control for admin task panes. It holds the current folder, its permissions and a
 * status-bar callback, and offers empty virtual hooks that derived panes override to fill in
 * information, security, toolbar and context menu. Status text goes through UpdateStatusbar, which
 * throttles how often the callback fires. The grid helpers share one list of record Ids: a save
 * call records the selected rows, and a later restore call reselects the rows whose records carry
 * those Ids. Installation is read through Folder, so Folder must be set before Installation is
 * used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Utils;
using Xceed.Utils.Collections;

using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public class ucBaseTaskpad : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Backing field for Folder; the Installation getter reads through it.
        /// </summary>
        private IAlbeNixSignaturesFolder g_folder;
        private ISimpleAdminPermission g_folderrights;
        private StatusBarUpdateEventHandler g_statusbarexeventhandler;

        private bool g_loading;
        private bool g_exitingapp;
        private bool g_left;

        private int g_dummyctr;
        /// <summary>
        /// Counts how many status updates were skipped since the last one that reached the handler;
        /// it starts at 1 and is reset to 1 after each invoke.
        /// </summary>
        private int g_dummystatusbarupdctr = 1;

        private XceedGridSearch g_gridsearch;
        /// <summary>
        /// Ids saved by SaveGridSelection or SaveAndClearGridSelection. The field stays null until
        /// the first save, and each save replaces the previous contents.
        /// </summary>
        private List<int> g_gridselection;
        
        private bool g_enablepaging;

        #region CTOR
        public ucBaseTaskpad()
        {
            InitializeComponent();
            FontUtils.UpdateFont(this);
        }

        /// <summary>
        /// Any exception raised while disposing is caught and discarded, so Dispose never throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                if (components != null) components.Dispose();
                base.Dispose(disposing);
            }
            catch { }
        }
        #endregion

        #region Public Properties

        public virtual IAlbeNixSignaturesFolder Folder
        {
            get
            {
                return g_folder;
            }
            set
            {
                g_folder = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IAlbeNixSignaturesInstallation Installation
        {
            get
            {
                // Throws when Folder is null; the cast also needs the folder's installation to be an
                // IAlbeNixSignaturesInstallation.
                return (IAlbeNixSignaturesInstallation)g_folder.Installation;
            }
        }

        public virtual ISimpleAdminPermission Permissions
        {
            get
            {
                return g_folderrights;
            }
            set
            {
                g_folderrights = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual StatusBarUpdateEventHandler StatusBarEvent
        {
            get
            {
                return g_statusbarexeventhandler;
            }
            set
            {
                g_statusbarexeventhandler = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ContextMenu DefaultContextMenu
        {
            get
            {
                // The base pane supplies no context menu; callers must handle a null result unless
                // a derived class overrides this.
                return null;
            }
        }

        #endregion

        #region Public Methods

        public virtual  void ClearInformation()
        {

        }

        public virtual void UpdateSecurity()
        {

        }

        public virtual void UpdateInformation()
        {

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="toolbar"></param>
        public virtual void UpdateToolbar(SmartToolBar toolbar)
        {
            // A null toolbar is ignored; otherwise the base implementation leaves the toolbar with
            // no items.
            if (toolbar != null)
            {
                toolbar.Items.Clear();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="contextMenu"></param>
        public virtual void UpdateContextMenu(PopupMenuItem contextMenu)
        {
            // A null menu is ignored; otherwise the base implementation leaves the menu with no
            // items.
            if (contextMenu != null)
            {
                contextMenu.Items.Clear();
            }
        }

        public virtual void PoppingContextMenu()
        {

        }

        public virtual void Leaving()
        {

        }

        public XceedGridSearch GridSearch
        {
            get
            {
                return g_gridsearch;
            }
            set
            {
                g_gridsearch = value;
            }
        }

        public bool Loading
        {
            get
            {
                return g_loading;
            }
            set
            {
                g_loading = value;
            }
        }

        public int DummyCtr1
        {
            get
            {
                return g_dummyctr;
            }
            set
            {
                g_dummyctr = value;
            }
        }

        public bool ExitingApp
        {
            get
            {
                return g_exitingapp;
            }
            set
            {
                g_exitingapp = value;
            }
        }

        public bool LeftControl
        {
            get
            {
                return g_left;
            }
            set
            {
                g_left = value;
            }
        }

        public virtual void UpdateStatusbar(string Text, string Itemcount, int Progress)
        {
            if (g_statusbarexeventhandler != null)
            {
                // Update it only every few tries or if itemcount or progress changes.
                // Reason: performance
                if (Itemcount.Length > 0 || Progress == 0 || g_dummystatusbarupdctr > 25)
                {
                    // DynamicInvoke calls the handler late-bound, passing this control as the
                    // sender.
                    g_statusbarexeventhandler.DynamicInvoke(this, 
                        new StatusBarUpdateEventArgs(Text,Itemcount,Progress));
                    g_dummystatusbarupdctr = 1;
                }
                else
                {
                    g_dummystatusbarupdctr++;
                }
            }
        }

        /// <summary>
        /// Saves the selection like SaveGridSelection, then removes every data row. The saved Ids
        /// outlive the rows, so a restore call can reselect them once the grid is filled again.
        /// </summary>
        public void SaveAndClearGridSelection(GridControl grid)
        {
            if (g_gridselection == null)
            {
                g_gridselection = new List<int>();
            }
            else
            {
                g_gridselection.Clear();
            }

            // Rows whose Tag is not an ITableRecord are skipped. An Id that appears on several
            // selected rows is stored once, so the list holds no duplicates.
            foreach (DataRow row in grid.SelectedRows)
            {
                if (row.Tag is ITableRecord && !g_gridselection.Contains((row.Tag as ITableRecord).Id))
                {
                    g_gridselection.Add((row.Tag as ITableRecord).Id);
                }
            }

            // The rows are cleared only after their Ids have been read.
            grid.DataRows.Clear();
        }

        public void SaveGridSelection(GridControl grid)
        {
            if (g_gridselection == null)
            {
                g_gridselection = new List<int>();
            }
            else
            {
                g_gridselection.Clear();
            }
            
            foreach (DataRow row in grid.SelectedRows)
            {
                if (row.Tag is ITableRecord && !g_gridselection.Contains((row.Tag as ITableRecord).Id))
                {
                    g_gridselection.Add((row.Tag as ITableRecord).Id);
                }
            }
        }

        public void RestoreGridSelection(GridControl grid)
        {
            // With no earlier save this returns at once, leaving row visibility and selection
            // untouched.
            if (g_gridselection == null) return;

            // Every data row is made visible, matched or not. Each matching row is added to the
            // selection, so CurrentRow ends on the last match in DataRows order.
            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
                if (row.Tag is ITableRecord && g_gridselection.Contains((row.Tag as ITableRecord).Id))
                {
                    grid.SelectedRows.Add(row);
                    grid.CurrentRow = row;
                }
            }

            // When no row was selected, the grid scrolls to its bottom instead.
            if (grid.SelectedRows.Count == 0)
            {
                grid.Scroll(ScrollDirection.Bottom);
            }
        }

        /// <summary>
        /// Ignores and keeps the saved Ids: it unhides every row, drops the whole selection and
        /// scrolls to the bottom.
        /// </summary>
        public void RestoreGrid(GridControl grid)
        {
            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
            }
            grid.SelectedRows.Clear();
            grid.Scroll(ScrollDirection.Bottom);
        }


        /// <summary>
        /// Same unhide-and-reselect pass as RestoreGridSelection, but it never scrolls, even when
        /// nothing matched.
        /// </summary>
        public void RestoreGridSelectionNoScroll(GridControl grid)
        {
            if (g_gridselection == null) return;

            foreach (DataRow row in grid.DataRows)
            {
                row.Visible = true;
                if (row.Tag is ITableRecord && g_gridselection.Contains((row.Tag as ITableRecord).Id))
                {
                    grid.SelectedRows.Add(row);
                    grid.CurrentRow = row;
                }
            }
        }

        public bool EnablePaging
        {
            get
            {
                return g_enablepaging;
            }
            set
            {
                g_enablepaging = value;
            }
        }
        #endregion

        #region Form Designer
        /// <summary>
        /// With AutoScroll on, an AutoScrollMinSize of 600 by 300 makes scrollbars appear once the
        /// pane is shrunk below that size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucBaseTaskpad
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(600, 300);
            this.Name = "ucBaseTaskpad";
            this.Size = new System.Drawing.Size(606, 341);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
