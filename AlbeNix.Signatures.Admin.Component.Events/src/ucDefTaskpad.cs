/*
 * A user control that lists event entries fetched from a remote event-list service in a grid. It
 * also hands its hidden toolbar and menu items to a host, and polls for newer entries every five
 * seconds. UpdateInformation does the loading. While minDateKey still holds the calendar minimum,
 * it clears the grid and requests the first showLast entries. Otherwise it requests entries from
 * minDateKey onward, advances minDateKey to the newest date seen, and trims the oldest rows past
 * showLast. UpdateSecurity and the refresh handlers reset minDateKey to force a full reload.
 * isAutoRefresh marks timer-driven calls so their failures stay silent, and the inherited Loading
 * flag keeps handlers from re-entering during a load.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Reflection;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.Utils;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using System.Drawing.Imaging;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.Runtime.Remoting.Services;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Events taskpad.
	/// </summary>
	public class ucDefTaskpad : QuariTo.AlbeNix.Signatures.Admin.Common.ucBaseTaskpad
	{
		#region Form Fields
		private System.ComponentModel.IContainer components;
		internal PictureBox picCaption;
		private Panel panelTop;
		internal Label lblCaption;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		private Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private VisualGridElementStyle visualGridElementStyle3;
		private VisualGridElementStyle visualGridElementStyle4;
		private ImageList imagelistItems;
		private Panel panelLeft2;
		private Xceed.Editors.WinPanel winPanel1;
        private Panel panelEvents;
        private GridControl gridEvents;        
        private Column colDateEvent;        
        private Column colTextEvent;
        private Column colEventImage;
        private Xceed.Grid.DataRow dataRow1;
        private DataCell dataCell1;
        private DataCell dataCell2;
        private DataCell dataCell6;        
        private VisualGridElementStyle visualGridElementStyle7;
        private VisualGridElementStyle visualGridElementStyle8;
        private ColumnManagerRow columnManagerRow4;
        private ColumnManagerCell columnManagerCell3;
        private ColumnManagerCell columnManagerCell4;
        private ColumnManagerCell columnManagerCell8;
        private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
        private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
        private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
        /// <summary>
        /// Checked means auto-update is paused; UpdateInformation enables refreshTimer only when
        /// this is unchecked.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.CheckTool chkPasueAutoUpdate;
        /// <summary>
        /// Ticks every 5000 ms once enabled; it is started only at the end of UpdateInformation or
        /// from the pause tool's click, and stopped in Leaving.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private Xceed.Grid.Column colEmail;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow4column1;
        private Xceed.Grid.DataCell celldataRow1column1;
        private Xceed.Grid.Column colIP;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow4column11;
        private Xceed.Grid.DataCell celldataRow1column11;
        private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
        private Xceed.Grid.Viewers.DateViewer dateViewer1;
        private Xceed.Grid.Editors.DateEditor dateEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor1;
        private Xceed.Grid.Viewers.NumericViewer numericViewer1;
        private Xceed.Grid.Editors.NumericEditor numericEditor1;
        private Xceed.Grid.Editors.TextEditor textEditor2;
        private Xceed.Grid.Editors.TextEditor textEditor3;
        private Panel panelRight;
        private Panel panel2;
        private Label lblDesc;
        private Panel panelMessages;
        private Label lblShowLast;
        private Label lblShowLastEvents;
        private Panel panel1;
        private Panel panel3;
        /// <summary>
        /// Offers only 100, 250, 500, 1000 or 2000 with free text disallowed, so its Text always
        /// parses with Convert.ToInt32 in the selection handler.
        /// </summary>
        private Xceed.Editors.WinComboBox comboShowLast;
        private Xceed.Editors.WinButton btnShowLast;
        private Panel panel4;
        private Panel panel5;
        private Column colType;
        private ColumnManagerCell cellcolumnManagerRow4column12;
        private DataCell celldataRow1column12;
		#endregion
        /// <summary>
        /// True only while refreshTimer_Tick is inside UpdateInformation; the catch blocks there
        /// read it to return quietly instead of showing an error.
        /// </summary>
        private bool isAutoRefresh;
        /// <summary>
        /// Watermark for incremental loading: the calendar minimum means no entries loaded yet, any
        /// later value is the newest entry date already shown.
        /// </summary>
        private DateTime minDateKey = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

		#region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ucDefTaskpad(QuariTo.AlbeNix.Signatures.Admin.Common.StatusBarUpdateEventHandler StatusbarEventHandler)
			: base()
		{
			// Any failure during construction is shown in the exception dialog rather than thrown,
			// so the control is still created.
			try
			{
				// Must run before every line below, since they set text and viewers on controls it
				// creates.
				InitializeComponent();

                QuariTo.AlbeNix.Signatures.Resources.FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
                // Keeps the host's handler on the inherited StatusBarEvent member.
                this.StatusBarEvent = StatusbarEventHandler;
                this.lblCaption.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLCAPTION");
                this.lblDesc.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLDESC");
                this.lblShowLast.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLSHOWLAST");
                this.lblShowLastEvents.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLSHOWLASTEVENTS");
                // The IMAGE column holds integers that this viewer maps to images in
                // imagelistItems; UpdateInformation stores 0, 1 or 2 there.
                this.colEventImage.CellViewer = new XceedImageViewer(this.imagelistItems);
                this.colDateEvent.Title = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLDATE");
                this.colType.Title = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLTYPE");
                this.colTextEvent.Title = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLMESSAGE");
                this.contextMenuComponentProperties.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_MENU_FOLDERPROPERTIES");
                this.contextMenuItemRefresh.Text = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
                this.toolFolderProperties.ToolTipText = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
                this.toolRefresh.ToolTipText = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
                this.chkPasueAutoUpdate.ToolTipText = QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TOOLTIP_PAUSE");
                // Runs after the label text is loaded from resources, so the width check uses the
                // localized text.
                QuariTo.AlbeNix.Signatures.Resources.FontUtils.EnsureControlWidth(this.lblShowLastEvents);
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer); fx.ShowDialog();
			}
		}

		#endregion
		#region Private Form Functions
		#endregion
		#region Public Form Functions

        /// <summary>
        /// Dispose resources
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			try
			{
				// The control size is saved only on an explicit dispose, pairing with
				// LoadControlSize in the constructor.
				if (disposing)
				{
					// Managed resources
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null)
					{
						components.Dispose();
					}
				}
				// The base dispose runs on both paths; an exception from either step is shown in
				// the exception dialog instead of propagating.
				base.Dispose(disposing);
			}
			catch (System.Exception exception)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException x = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(exception, Installation.AlbeNixComputer);
                x.ShowDialog();
			}
		}


        /// <summary>
        /// Update security
        /// </summary>
        public override void UpdateSecurity()
        {
            
            try
            {                
                // Resetting the watermark makes the next UpdateInformation take the full-load
                // branch; together with clearing the grid, this rebuilds the list from scratch.
                this.minDateKey = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                this.toolFolderProperties.Visible = Permissions.Owner;
                this.gridEvents.DataRows.Clear();
                this.chkPasueAutoUpdate.Visible = Installation.GetSystemParameter("SYS_EVENTS_AUTOUPDATE", true);
                // Paused when the tool is hidden or when the enable parameter is false. For
                // example, AUTOUPDATE true and ENABLE false gives a visible, checked tool and no
                // timer.
                this.chkPasueAutoUpdate.Checked = !this.chkPasueAutoUpdate.Visible || !Installation.GetSystemParameter("SYS_EVENTS_AUTOUPDATE_ENABLE", true);
            }
            catch (System.Exception x)
            {
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
                fx.ShowDialog();
            }
        }

        /// <summary>
        /// Update the toolbar
        /// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				// Appends each hidden toolbar item to the host toolbar; unlike UpdateContextMenu,
				// the host's existing items are not cleared first.
				for (int i=0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}

        /// <summary>
        /// Update the context menu
        /// </summary>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				// The host menu is emptied first, so it ends up with exactly this taskpad's items.
				contextMenu.Items.Clear();
				for (int i=0; i < this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}


        /// <summary>
        /// Popping the context menu
        /// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				// Update the tree and the options
				this.contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}

        /// <summary>
        /// Leaving the taskpad
        /// </summary>
        public override void Leaving()
        {
            try
            {
                // Stops polling while another view is active; refreshTimer_Tick also checks
                // LeftControl as a second guard.
                this.refreshTimer.Enabled = false;
            }
            catch (System.Exception x)
            {
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
                fx.ShowDialog();
            }
        }

        /// <summary>
        /// Update the taskpad
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                // Returns with Loading, the grid and the timer untouched when there is no
                // connection.
                if (!Installation.Connected)
                {                    
                    return;
                }
                //'Update the taskpad
                Loading = true;
                // Counts rows added in this pass only; it feeds the progress value and the
                // per-pass cap of showLast.
                this.DummyCtr1 = 0;
                int showLast = Installation.GetSystemParameter("EVENTS_SHOW_LAST", 100);
                // Selecting the stored count here does not recurse, because
                // comboShowLast_SelectedIndexChanged ignores changes while Loading is true.
                XceedUtils.SetCombo(this.comboShowLast, 0, showLast.ToString(), true);
                // True only if a row is selected and it is both the first row in sorted
                // (descending date) order and the first visible row; read after reloading to
                // decide on scrolling.
                bool wasOnTop = (this.gridEvents.SelectedRows.Count > 0) && (this.gridEvents.SelectedRows[0].Equals(this.gridEvents.GetSortedDataRows(false)[0]) && this.gridEvents.SelectedRows[0].Equals(this.gridEvents.FirstVisibleRow));
                //'Update the grid list
                try
                {
                    // A connection failure is caught by the outer catch below: silent on timer
                    // ticks, a message box otherwise.
                    QuariTo.AlbeNix.Signatures.Data.Common.IEventListEx eventlist = (QuariTo.AlbeNix.Signatures.Data.Common.IEventListEx)QuariTo.Common.RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Signatures.Events.EventListEx), CommonSettings.Default.UseNetSecurity);                    
                    System.Collections.Generic.IEnumerable<QuariTo.AlbeNix.Signatures.Data.Common.IEventEx> entries = null;             
                    try
                    {
                        // Incremental branch: the selection is saved and only entries from the
                        // watermark date onward are requested, then appended to the existing rows.
                        if (this.minDateKey != System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime)
                        {
                            base.SaveGridSelection(this.gridEvents);
                            entries = eventlist.Items(Installation.Id, this.minDateKey);
                        }
                        else
                        {
                            
                            // Full-load branch: the grid is emptied and entries starting at index
                            // 0, at most showLast of them, are requested.
                            this.gridEvents.DataRows.Clear();
                            entries = eventlist.Items(Installation.Id, 0, showLast);
                            
                            base.SaveAndClearGridSelection(this.gridEvents);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed timer-driven refresh returns silently so an unreachable service
                        // does not raise an error every five seconds; on that path Loading is
                        // cleared and the timer is left as it was.
                        if (this.isAutoRefresh)
                        {
                            this.Loading = false;
                            return;
                        }
                        else
                        {
                            // On a manual refresh the failure is only logged and the method
                            // carries on with whatever entries holds.
                            Installation.AlbeNixComputer.Log.Error("Failed to save grid state or get item list", ex);
                        }
                    }
                    if (entries == null)
                    {
                        Installation.AlbeNixComputer.Log.Error("Event list is null");
                    }
                    foreach (QuariTo.AlbeNix.Signatures.Data.Common.IEventEx entry in entries)
                    {

                        // A failure on one entry is logged and that entry skipped; the loop
                        // continues with the next.
                        try
                        {
                            Xceed.Grid.DataRow newrow = this.gridEvents.DataRows.AddNew();
                            // Picks the image index: Ignored gives 0, Error gives 2, and every
                            // other type gives 1.
                            switch (entry.Type)
                            {
                                case QuariTo.AlbeNix.Signatures.Data.Common.EventTypeEnum.Ignored: newrow.Cells["IMAGE"].Value = 0; break;
                                case QuariTo.AlbeNix.Signatures.Data.Common.EventTypeEnum.Error: newrow.Cells["IMAGE"].Value = 2; break;
                                default: newrow.Cells["IMAGE"].Value = 1; break;
                            }
                            newrow.Cells["DATE"].Value = entry.Date;
                            newrow.Cells["TYPE"].Value = entry.TypeDescription;
                            newrow.Cells["TEXT"].Value = entry.Description;
                            // The row keeps the source entry object in its Tag.
                            newrow.Tag = entry;
                            newrow.Visible = false;
                            // Commits the new row to the grid.
                            newrow.EndEdit();
                            // Moves the watermark forward. Entries dated 10:00, 10:05 and 09:58
                            // leave minDateKey at 10:05, so the next tick requests from 10:05
                            // onward.
                            if (this.minDateKey < entry.Date)
                            {
                                minDateKey = entry.Date;
                            }
                            // The counter is pre-incremented, so the first row reports 1 of
                            // showLast to GetPercentage.
                            this.UpdateStatusbar(QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", QuariTo.Common.MathUtils.GetPercentage(++this.DummyCtr1, showLast));
                            // Caps rows added per pass at showLast, even if the service returned
                            // more.
                            if (this.DummyCtr1 >= showLast)
                            {
                                break;
                            }
                        }
                        catch (Exception cx)
                        {
                            Installation.AlbeNixComputer.Log.Error("Failed to display entry", cx);   
                        }                      
                    }
                }
                catch (Exception ex)
                {
                    // Reached when connecting or enumerating fails. A timer-driven call clears
                    // Loading and returns, leaving the timer as it was. A manual one shows the
                    // target computer and error text, then still trims and updates the status bar.
                    if (isAutoRefresh)
                    {
                        this.Loading = false;
                        return;
                    }
                    else
                    {
                        MessageBox.Show(this.FindForm(), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                //remove any extra rows
                if (this.gridEvents.DataRows.Count > showLast)
                {
                    // The DATE column sorts descending, so the last sorted row is the oldest. For
                    // example, showLast 100 with 97 old and 5 new rows removes the 2 oldest. The
                    // sorted list is fetched again each pass because removal changes it.
                    while (this.gridEvents.DataRows.Count > showLast)
                    {
                        Xceed.Grid.Collections.ReadOnlyDataRowList rows = this.gridEvents.GetSortedDataRows(false);
                        rows[rows.Count - 1].Remove();
                    }
                }
                // Reapplies the selection saved before fetching, without moving the scroll
                // position.
                base.RestoreGridSelectionNoScroll(this.gridEvents);
                if (wasOnTop)
                {
                    this.gridEvents.Scroll(ScrollDirection.Down);
                }
                //and update the statusbar information
                this.UpdateStatusbar("", QuariTo.AlbeNix.Signatures.Resources.ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridEvents.DataRows.Count.ToString()), 0);
                this.Loading = false;
                // The timer restarts only here, after a load, and only if not paused, so ticks
                // never overlap a running load.
                this.refreshTimer.Enabled = !this.chkPasueAutoUpdate.Checked;
            }
            catch (System.Exception x)
            {
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
                fx.ShowDialog();
            }
        }


		#endregion
		#region Events

        /// <summary>
        /// Update folder properties
        /// </summary>
		private void contextMenuFolderProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
                // Checked again here because the toolbar tool and the menu item share this
                // handler.
                if (Permissions.Owner)
                {
                    Folder.FolderProperties(this.FindForm(), false);
                }
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}

        /// <summary>
        /// Select All
        /// </summary>
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every row; BeginInit and EndInit bracket the loop so the grid
				// updates once.
				if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				{
                    this.gridEvents.BeginInit();
                    this.gridEvents.SelectedRows.Clear();
                    foreach (Xceed.Grid.DataRow dataRow in this.gridEvents.DataRows)
                    {
                        this.gridEvents.SelectedRows.Add(dataRow);
                    }
                    this.gridEvents.EndInit();
				}
                else if (e.KeyCode == Keys.Apps)
				{
					// The Apps key opens the item menu at the grid's top-left corner.
					this.ShowItemContextMenu(sender, new Point(this.gridEvents.Left, this.gridEvents.Top));
				} 

			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}
    
        /// <summary>
        /// Mouse Up
        /// </summary>
		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					this.ShowItemContextMenu(sender, new Point(e.X, e.Y));
				}
			}
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
		}

        /// <summary>
        /// Show the item context menu
        /// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				// A cell click selects its row and makes it current before the menu opens, then
				// converts the point from cell coordinates to this control's client coordinates.
				if (sender is Xceed.Grid.DataCell)
				{
					Xceed.Grid.DataCell cell = (Xceed.Grid.DataCell)sender;
                    this.gridEvents.SelectedRows.Clear();
                    this.gridEvents.SelectedRows.Add(cell.ParentRow);
                    this.gridEvents.CurrentRow = cell.ParentRow;
					pt = cell.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					// Otherwise the point is taken as relative to the grid and converted the same
					// way.
					pt = this.gridEvents.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}

				// The hidden menu bar is parented to this control, undocked and shrunk to zero
				// size. It is then moved to the point, and only its drop-down is opened, so the
				// popup appears at the click without the bar showing.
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
			catch (System.Exception x)
			{
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
				fx.ShowDialog();
			}
        }

        /// <summary>
        /// Column resizing
        /// </summary>
		private void gridEvents_Sorted(object sender, System.EventArgs e)
		{
			// Changing Width raises SizeChanged, so gridEvents_SizeChanged recomputes the message
			// column width after each sort.
			this.gridEvents.Width += 1;
		}

        /// <summary>
        /// Refresh
        /// </summary>
        private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                // Resets the watermark so the refresh is a full reload rather than an incremental
                // one.
                this.minDateKey = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
                this.UpdateInformation();
                
            }
            catch (System.Exception x)
            {
                QuariTo.AlbeNix.Signatures.Admin.Common.frmException fx = new QuariTo.AlbeNix.Signatures.Admin.Common.frmException(x, Installation.AlbeNixComputer);
                fx.ShowDialog();
            }
        }

        /// <summary>
        /// Auto Update
        /// </summary>
        private void chkPasueAutoUpdate_Click(object sender, SmartItemClickEventArgs e)
        {
            // Unpausing with the tool visible reloads at once instead of waiting for the next
            // tick.
            if (!this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible)
            {
                this.UpdateInformation();
            }

            // The preference is saved only outside a load, so changes made while UpdateInformation
            // runs are not written back.
            if (!this.Loading)
            {
                Installation.SetSystemParameter("SYS_EVENTS_AUTOUPDATE_ENABLE", !this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible);
            }
            // The timer follows the same condition as the saved preference: running only when
            // unpaused and visible.
            this.refreshTimer.Enabled = !this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible;
        }

        /// <summary>
        /// Refresh Timer
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Skips the tick while a load is running or after the user has left the control.
            if (this.Loading || this.LeftControl)
            {
                return;
            }
            // The flag is set only around this call, so only timer-driven loads suppress their
            // error messages.
            this.isAutoRefresh = true;
            this.UpdateInformation();
            this.isAutoRefresh = false;
        }

        /// <summary>
        /// Show Last Events
        /// </summary>
        private void comboShowLast_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while Loading, which covers the selection UpdateInformation itself makes
            // with SetCombo.
            if (!this.Loading)
            {
                // Stores the chosen count as EVENTS_SHOW_LAST, then reloads, which reads that
                // parameter back.
                Installation.SetSystemParameter("EVENTS_SHOW_LAST", Convert.ToInt32(this.comboShowLast.Text));
                this.UpdateInformation();
            }
        }

        /// <summary>
        /// Combo TextBoxArea
        /// </summary>
        private void comboShowLast_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
        {
            // The text area is read-only with a hidden caret, so a click there toggles the
            // drop-down instead of editing.
            this.comboShowLast.DroppedDown = !this.comboShowLast.DroppedDown;
        }

        /// <summary>
        /// Resize the grid
        /// </summary>
        private void gridEvents_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The message column takes the rest of the width. For example, 582 - (120 + 18 +
                // 20) = 424; any exception here is ignored.
                this.colTextEvent.Width = this.gridEvents.Width - (this.colDateEvent.Width + this.colEventImage.Width + 20);
            }
            catch { }
        }


        /// <summary>
        /// Help tool
        /// </summary>
        private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Help menu
        /// </summary>
        private void menuHelp_Click(object sender, EventArgs e)
        {
        }		
		#endregion

		#region Component Form Generated Functions
		/// <summary>
		/// Builds the controls. The grid columns are keyed DATE, TEXT, IMAGE, EMAIL, IP and TYPE,
		/// and UpdateInformation addresses cells by those keys. DATE is the sort column in
		/// descending order, which the trimming loop relies on. The toolbar and both menu bars are
		/// created hidden and only hold items.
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
            this.separatorTool1 = new Xceed.SmartUI.Controls.ToolBar.SeparatorTool();
            this.toolRefresh = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.chkPasueAutoUpdate = new Xceed.SmartUI.Controls.ToolBar.CheckTool();
            this.contextMenuBar = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuParent = new Xceed.SmartUI.Controls.MenuBar.MainMenuItem("contextMenuParent");
            this.contextMenuComponentProperties = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuComponentProperties");
            this.visualGridElementStyle3 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle4 = new Xceed.Grid.VisualGridElementStyle();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.panelEvents = new System.Windows.Forms.Panel();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.gridEvents = new Xceed.Grid.GridControl();
            this.colDateEvent = new Xceed.Grid.Column();
            this.colTextEvent = new Xceed.Grid.Column();
            this.colEventImage = new Xceed.Grid.Column();
            this.colEmail = new Xceed.Grid.Column();
            this.colIP = new Xceed.Grid.Column();
            this.colType = new Xceed.Grid.Column();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.dataCell1 = new Xceed.Grid.DataCell();
            this.dataCell2 = new Xceed.Grid.DataCell();
            this.dataCell6 = new Xceed.Grid.DataCell();
            this.celldataRow1column1 = new Xceed.Grid.DataCell();
            this.celldataRow1column11 = new Xceed.Grid.DataCell();
            this.celldataRow1column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow4 = new Xceed.Grid.ColumnManagerRow();
            this.columnManagerCell3 = new Xceed.Grid.ColumnManagerCell();
            this.columnManagerCell4 = new Xceed.Grid.ColumnManagerCell();
            this.columnManagerCell8 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow4column12 = new Xceed.Grid.ColumnManagerCell();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.lblShowLast = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.comboShowLast = new Xceed.Editors.WinComboBox();
            this.btnShowLast = new Xceed.Editors.WinButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblShowLastEvents = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.visualGridElementStyle7 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle8 = new Xceed.Grid.VisualGridElementStyle();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.dateViewer1 = new Xceed.Grid.Viewers.DateViewer();
            this.dateEditor1 = new Xceed.Grid.Editors.DateEditor();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            this.panelEvents.SuspendLayout();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).BeginInit();
            this.panelMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast)).BeginInit();
            this.comboShowLast.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(48)))), ((int)(((byte)(99)))));
            this.panelTop.Controls.Add(this.lblCaption);
            this.panelTop.Controls.Add(this.picCaption);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 75);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(600, 40);
            this.panelTop.TabIndex = 12;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(560, 40);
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
            this.separatorTool1,
            this.toolRefresh,
            this.chkPasueAutoUpdate});
            this.smartToolBar1.Location = new System.Drawing.Point(0, 48);
            this.smartToolBar1.Name = "smartToolBar1";
            this.smartToolBar1.Size = new System.Drawing.Size(600, 27);
            this.smartToolBar1.TabIndex = 28;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.MSOffice2003;
            this.smartToolBar1.Visible = false;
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
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // chkPasueAutoUpdate
            // 
            this.chkPasueAutoUpdate.Image = ((System.Drawing.Image)(resources.GetObject("chkPasueAutoUpdate.Image")));
            this.chkPasueAutoUpdate.Name = "chkPasueAutoUpdate";
            this.chkPasueAutoUpdate.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.chkPasueAutoUpdate_Click);
            // 
            // contextMenuBar
            // 
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(600, 24);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.MSOffice2000;
            this.contextMenuBar.Visible = false;
            // 
            // contextMenuParent
            // 
            this.contextMenuParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuComponentProperties});
            this.contextMenuParent.Name = "contextMenuParent";
            this.contextMenuParent.Text = "contextMenuParent";
            // 
            // contextMenuComponentProperties
            // 
            this.contextMenuComponentProperties.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuComponentProperties.Image")));
            this.contextMenuComponentProperties.Name = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Text = "contextMenuComponentProperties";
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuFolderProperties_Click);
            // 
            // visualGridElementStyle3
            // 
            this.visualGridElementStyle3.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle4
            // 
            this.visualGridElementStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // imagelistItems
            // 
            this.imagelistItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistItems.ImageStream")));
            this.imagelistItems.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistItems.Images.SetKeyName(0, "");
            this.imagelistItems.Images.SetKeyName(1, "");
            this.imagelistItems.Images.SetKeyName(2, "Certificate Ribbon.bmp");
            // 
            // panelEvents
            // 
            this.panelEvents.Controls.Add(this.winPanel1);
            this.panelEvents.Controls.Add(this.panel3);
            this.panelEvents.Controls.Add(this.panel1);
            this.panelEvents.Controls.Add(this.panelMessages);
            this.panelEvents.Controls.Add(this.panel2);
            this.panelEvents.Controls.Add(this.panelRight);
            this.panelEvents.Controls.Add(this.panelLeft2);
            this.panelEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEvents.Location = new System.Drawing.Point(0, 115);
            this.panelEvents.Name = "panelEvents";
            this.panelEvents.Size = new System.Drawing.Size(600, 229);
            this.panelEvents.TabIndex = 61;
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
            this.winPanel1.Controls.Add(this.gridEvents);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(8, 77);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(584, 144);
            this.winPanel1.TabIndex = 68;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
            // 
            // gridEvents
            // 
            this.gridEvents.AllowCellNavigation = false;
            this.gridEvents.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridEvents.Columns.Add(this.colDateEvent);
            this.gridEvents.Columns.Add(this.colTextEvent);
            this.gridEvents.Columns.Add(this.colEventImage);
            this.gridEvents.Columns.Add(this.colEmail);
            this.gridEvents.Columns.Add(this.colIP);
            this.gridEvents.Columns.Add(this.colType);
            this.gridEvents.DataRowTemplate = this.dataRow1;
            this.gridEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEvents.FixedColumnSplitter.Visible = false;
            this.gridEvents.FixedHeaderRows.Add(this.columnManagerRow4);
            this.gridEvents.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridEvents.GridLineColor = System.Drawing.Color.Transparent;
            this.gridEvents.Location = new System.Drawing.Point(0, 0);
            this.gridEvents.Name = "gridEvents";
            this.gridEvents.RowSelectorPane.Visible = false;
            this.gridEvents.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.gridEvents.ShowFocusRectangle = false;
            this.gridEvents.ShowTreeLines = false;
            this.gridEvents.Size = new System.Drawing.Size(582, 142);
            this.gridEvents.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colDateEvent});
            this.gridEvents.TabIndex = 62;
            this.gridEvents.Trimming = System.Drawing.StringTrimming.None;
            this.gridEvents.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
            this.gridEvents.WordWrap = false;
            this.gridEvents.SizeChanged += new System.EventHandler(this.gridEvents_SizeChanged);
            this.gridEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            // 
            // colDateEvent
            // 
            this.colDateEvent.FormatSpecifier = "g";
            this.colDateEvent.SortDirection = Xceed.Grid.SortDirection.Descending;
            this.colDateEvent.VisibleIndex = 1;
            this.colDateEvent.Width = 120;
            this.colDateEvent.Initialize("DATE", typeof(System.DateTime));
            // 
            // colTextEvent
            // 
            this.colTextEvent.SortDirection = Xceed.Grid.SortDirection.None;
            this.colTextEvent.Trimming = System.Drawing.StringTrimming.None;
            this.colTextEvent.VisibleIndex = 3;
            this.colTextEvent.Width = 300;
            this.colTextEvent.WordWrap = false;
            this.colTextEvent.Initialize("TEXT", typeof(string));
            // 
            // colEventImage
            // 
            this.colEventImage.SortDirection = Xceed.Grid.SortDirection.None;
            this.colEventImage.Title = "";
            this.colEventImage.VisibleIndex = 0;
            this.colEventImage.Width = 18;
            this.colEventImage.Initialize("IMAGE", typeof(int));
            // 
            // colEmail
            // 
            this.colEmail.Visible = false;
            this.colEmail.VisibleIndex = 4;
            this.colEmail.Initialize("EMAIL", typeof(string));
            // 
            // colIP
            // 
            this.colIP.Visible = false;
            this.colIP.VisibleIndex = 5;
            this.colIP.Initialize("IP", typeof(string));
            // 
            // colType
            // 
            this.colType.VisibleIndex = 2;
            this.colType.Initialize("TYPE", typeof(string));
            // 
            // dataRow1
            // 
            this.dataRow1.CanBeCurrent = true;
            this.dataRow1.Cells.Add(this.dataCell1);
            this.dataRow1.Cells.Add(this.dataCell2);
            this.dataRow1.Cells.Add(this.dataCell6);
            this.dataRow1.Cells.Add(this.celldataRow1column1);
            this.dataRow1.Cells.Add(this.celldataRow1column11);
            this.dataRow1.Cells.Add(this.celldataRow1column12);
            this.dataRow1.Height = 17;
            this.dataRow1.ShowPlusMinus = Xceed.Grid.ShowPlusMinus.HasChildrenRows;
            // 
            // dataCell1
            // 
            this.dataCell1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.dataCell1.Initialize("DATE");
            // 
            // dataCell2
            // 
            this.dataCell2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.dataCell2.Initialize("TEXT");
            // 
            // dataCell6
            // 
            this.dataCell6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.dataCell6.Initialize("IMAGE");
            // 
            // celldataRow1column1
            // 
            this.celldataRow1column1.Initialize("EMAIL");
            // 
            // celldataRow1column11
            // 
            this.celldataRow1column11.Initialize("IP");
            // 
            // celldataRow1column12
            // 
            this.celldataRow1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRow1column12.Initialize("TYPE");
            // 
            // columnManagerRow4
            // 
            this.columnManagerRow4.AllowColumnReorder = false;
            this.columnManagerRow4.Cells.Add(this.columnManagerCell3);
            this.columnManagerRow4.Cells.Add(this.columnManagerCell4);
            this.columnManagerRow4.Cells.Add(this.columnManagerCell8);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column1);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column11);
            this.columnManagerRow4.Cells.Add(this.cellcolumnManagerRow4column12);
            this.columnManagerRow4.Height = 16;
            // 
            // columnManagerCell3
            // 
            this.columnManagerCell3.Initialize("DATE");
            // 
            // columnManagerCell4
            // 
            this.columnManagerCell4.Initialize("TEXT");
            // 
            // columnManagerCell8
            // 
            this.columnManagerCell8.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow4column1
            // 
            this.cellcolumnManagerRow4column1.Initialize("EMAIL");
            // 
            // cellcolumnManagerRow4column11
            // 
            this.cellcolumnManagerRow4column11.Initialize("IP");
            // 
            // cellcolumnManagerRow4column12
            // 
            this.cellcolumnManagerRow4column12.Initialize("TYPE");
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(8, 73);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(584, 4);
            this.panel3.TabIndex = 98;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(8, 221);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 8);
            this.panel1.TabIndex = 97;
            // 
            // panelMessages
            // 
            this.panelMessages.Controls.Add(this.lblShowLast);
            this.panelMessages.Controls.Add(this.panel5);
            this.panelMessages.Controls.Add(this.comboShowLast);
            this.panelMessages.Controls.Add(this.panel4);
            this.panelMessages.Controls.Add(this.lblShowLastEvents);
            this.panelMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMessages.Location = new System.Drawing.Point(8, 52);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(584, 21);
            this.panelMessages.TabIndex = 96;
            // 
            // lblShowLast
            // 
            this.lblShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblShowLast.Location = new System.Drawing.Point(366, 0);
            this.lblShowLast.Name = "lblShowLast";
            this.lblShowLast.Size = new System.Drawing.Size(100, 21);
            this.lblShowLast.TabIndex = 62;
            this.lblShowLast.Text = "show the last";
            this.lblShowLast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(466, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(4, 21);
            this.panel5.TabIndex = 66;
            // 
            // comboShowLast
            // 
            this.comboShowLast.AllowFreeText = false;
            this.comboShowLast.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboShowLast.Controls.Add(this.btnShowLast);
            this.comboShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.comboShowLast.DropDownButton = this.btnShowLast;
            // 
            // comboShowLast.DropDownControl
            // 
            this.comboShowLast.DropDownControl.Size = new System.Drawing.Size(58, 80);
            this.comboShowLast.DropDownControl.TabIndex = 0;
            this.comboShowLast.DropDownResizable = false;
            this.comboShowLast.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "100"}));
            this.comboShowLast.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "250"}));
            this.comboShowLast.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "500"}));
            this.comboShowLast.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "1000"}));
            this.comboShowLast.Items.Add(new Xceed.Editors.ComboBoxItem(new object[] {
            "2000"}));
            this.comboShowLast.Location = new System.Drawing.Point(470, 0);
            this.comboShowLast.Name = "comboShowLast";
            this.comboShowLast.Size = new System.Drawing.Size(60, 21);
            this.comboShowLast.TabIndex = 64;
            // 
            // comboShowLast.TextBoxArea
            // 
            this.comboShowLast.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboShowLast.TextBoxArea.HideCaret = true;
            this.comboShowLast.TextBoxArea.Name = "";
            this.comboShowLast.TextBoxArea.ReadOnly = true;
            this.comboShowLast.TextBoxArea.SelectOnFocus = true;
            this.comboShowLast.TextBoxArea.TabIndex = 0;
            this.comboShowLast.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboShowLast_TextBoxArea_MouseDown);
            this.comboShowLast.UIStyle = Xceed.UI.UIStyle.VisualStudio2003;
            this.comboShowLast.SelectedIndexChanged += new System.EventHandler(this.comboShowLast_SelectedIndexChanged);
            // 
            // btnShowLast
            // 
            this.btnShowLast.BackColor = System.Drawing.SystemColors.Control;
            this.btnShowLast.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Office2003NormalEnabled, Xceed.Editors.ButtonImageType.ArrowDown);
            this.btnShowLast.CanSelect = false;
            this.btnShowLast.CausesValidation = false;
            this.btnShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnShowLast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShowLast.Location = new System.Drawing.Point(42, 0);
            this.btnShowLast.Name = "btnShowLast";
            this.btnShowLast.Size = new System.Drawing.Size(16, 19);
            this.btnShowLast.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(530, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(4, 21);
            this.panel4.TabIndex = 65;
            // 
            // lblShowLastEvents
            // 
            this.lblShowLastEvents.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblShowLastEvents.Location = new System.Drawing.Point(534, 0);
            this.lblShowLastEvents.Name = "lblShowLastEvents";
            this.lblShowLastEvents.Size = new System.Drawing.Size(50, 21);
            this.lblShowLastEvents.TabIndex = 63;
            this.lblShowLastEvents.Text = "events";
            this.lblShowLastEvents.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblDesc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(8, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(584, 52);
            this.panel2.TabIndex = 95;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(574, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(592, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 229);
            this.panelRight.TabIndex = 94;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 0);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 229);
            this.panelLeft2.TabIndex = 69;
            // 
            // visualGridElementStyle7
            // 
            this.visualGridElementStyle7.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle8
            // 
            this.visualGridElementStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(600, 24);
            this.contextMenuBarItems.TabIndex = 73;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.MSOffice2000;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemRefresh});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemRefresh
            // 
            this.contextMenuItemRefresh.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemRefresh.Image")));
            this.contextMenuItemRefresh.Name = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Text = "contextMenuItemRefresh";
            this.contextMenuItemRefresh.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemRefresh_Click);
            // 
            // contextMenuItemSep2
            // 
            this.contextMenuItemSep2.Name = "contextMenuItemSep2";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 5000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // dateEditor1.TemplateControl
            // 
            this.dateEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.dateEditor1.TemplateControl.Controls.Add(this.dateEditor1.TemplateControl.TextBoxArea);
            // 
            // dateEditor1.TemplateControl.DropDownControl
            // 
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.PreviousButton);
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.NextButton);
            this.dateEditor1.TemplateControl.DropDownControl.Controls.Add(this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.TitleButton);
            this.dateEditor1.TemplateControl.DropDownControl.CurrentDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateEditor1.TemplateControl.DropDownControl.Margins = new Xceed.Editors.Margins(1, 1, 1, 17);
            this.dateEditor1.TemplateControl.DropDownControl.MonthHeader.Height = 17;
            this.dateEditor1.TemplateControl.DropDownControl.SelectedDate = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
            this.dateEditor1.TemplateControl.DropDownControl.TabIndex = 0;
            this.dateEditor1.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.dateEditor1.TemplateControl.Name = "";
            this.dateEditor1.TemplateControl.TabIndex = 0;
            this.dateEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            this.dateEditor1.TemplateControl.Value = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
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
            // numericEditor1.TemplateControl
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
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelEvents);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(568, 344);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            this.panelEvents.ResumeLayout(false);
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow4)).EndInit();
            this.panelMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast)).EndInit();
            this.comboShowLast.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            this.ResumeLayout(false);
            
		}
		#endregion
	}
}
