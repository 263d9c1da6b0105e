/*
 * Shows the event list of the connected server in an Xceed grid and lets users add an event's
 * sender address or IP to a server filter. The constructor localizes the controls. UpdateSecurity
 * resets the loaded state. UpdateInformation then fetches events over remoting, either as a full
 * reload or only those after the newest date already shown, and trims the grid to the chosen
 * count. A 5000 ms timer calls UpdateInformation again while auto-update is not paused. The
 * inherited Loading flag is shared by every handler: it stops overlapping loads, and it keeps
 * programmatic control changes from being saved as system parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Grid.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.Utils.Collections;
using MenuItem = Xceed.SmartUI.Controls.MenuBar.MenuItem;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Task pad that plugs its toolbar and context-menu items into a host through the base-class
	/// overrides, and reloads its grid when the host calls UpdateInformation.
	/// </summary>
	public class ucDefTaskpad : ucBaseTaskpad
	{
		private IContainer components;

		private Panel panelTop;

		internal Label lblCaption;

		internal PictureBox picCaption;

		private SmartToolBar smartToolBar1;

		private Tool toolFolderProperties;

		private SmartMenuBar contextMenuBar;

		private MainMenuItem contextMenuParent;

		private MenuItem contextMenuComponentProperties;

		private VisualGridElementStyle visualGridElementStyle3;

		private VisualGridElementStyle visualGridElementStyle4;

		private ImageList imagelistItems;

		private Panel panelEvents;

		private GridControl gridEvents;

		private Column colDateEvent;

		private Column colTextEvent;

		private Column colEventImage;

		private DataRow dataRow1;

		private DataCell dataCell1;

		private DataCell dataCell2;

		private DataCell dataCell6;

		private VisualGridElementStyle visualGridElementStyle7;

		private VisualGridElementStyle visualGridElementStyle8;

		private ColumnManagerRow columnManagerRow4;

		private ColumnManagerCell columnManagerCell3;

		private ColumnManagerCell columnManagerCell4;

		private ColumnManagerCell columnManagerCell8;

		private SmartMenuBar contextMenuBarItems;

		private PopupMenuItem contextMenuItemParent;

		private MenuItem contextMenuItemRefresh;

		private MenuItem contextMenuDetails;

		private SeparatorTool separatorTool1;

		private Tool toolRefresh;

		private CheckTool chkPasueAutoUpdate;

		private System.Windows.Forms.Timer refreshTimer;

		private MenuItem contextMenuBlacklistIP;

		private MenuItem contextMenuBlacklistEmail;

		private Column colEmail;

		private ColumnManagerCell cellcolumnManagerRow4column1;

		private DataCell celldataRow1column1;

		private Column colIP;

		private ColumnManagerCell cellcolumnManagerRow4column11;

		private DataCell celldataRow1column11;

		private SeparatorMenuItem contextMenuItemSep2;

		private WinPanel winPanel1;

		private Xceed.Grid.Viewers.DateViewer dateViewer1;

		private DateEditor dateEditor1;

		private TextEditor textEditor1;

		private Xceed.Grid.Viewers.NumericViewer numericViewer1;

		private NumericEditor numericEditor1;

		private TextEditor textEditor2;

		private TextEditor textEditor3;

		private Panel panelLeft2;

		private Panel panelRight;

		private Panel panel2;

		private Label lblDesc;

		private Panel panelMessages;

		private Label lblShowLast;

		private Label lblShowLastEvents;

		private Panel panel1;

		private Panel panel3;

		private WinComboBox comboShowLast;

		private WinButton btnShowLast;

		private Panel panel4;

		private Panel panel5;

		private Column colType;

		private ColumnManagerCell cellcolumnManagerRow4column12;

		private DataCell celldataRow1column12;

		private SeparatorMenuItem contextMenuItemSep1;

		/// <summary>
		/// Remoting proxy for filter operations, connected on the first blacklist click and reused
		/// after that.
		/// </summary>
		private IMonitoringFolderItems mfis;

		/// <summary>
		/// True only while refreshTimer_Tick runs UpdateInformation, so a failed connection during
		/// an automatic refresh shows no message box.
		/// </summary>
		private bool isAutoRefresh;

		/// <summary>
		/// Newest event date loaded so far; DateTime.MinValue means the next UpdateInformation
		/// clears the grid and does a full reload.
		/// </summary>
		private DateTime minDateKey = DateTime.MinValue;

		/// <summary>
		/// Creates the controls, applies the shared font and the saved control size, and replaces
		/// the placeholder texts with localized resources; any exception is shown in a dialog
		/// instead of being thrown to the caller.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				this.InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				this.StatusBarEvent = StatusbarEventHandler;
				this.lblCaption.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLCAPTION");
				this.lblDesc.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLDESC");
				this.lblShowLast.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLSHOWLAST");
				this.lblShowLastEvents.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_LBLSHOWLASTEVENTS");
				// The IMAGE cell holds the event type cast to int, and this viewer uses that
				// number as an index into imagelistItems.
				this.colEventImage.CellViewer = new XceedImageViewer(this.imagelistItems);
				this.colDateEvent.Title = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLDATE");
				this.colType.Title = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLTYPE");
				this.colTextEvent.Title = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_COLMESSAGE");
				this.contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				this.contextMenuDetails.Text = ResourceUtils.GetString("ALLFORMS_MENU_DETAILS");
				this.contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				this.contextMenuBlacklistEmail.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_MENU_ADDEMAILTOBLACKLIST");
				this.contextMenuBlacklistIP.Text = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_MENU_ADDIPTOBLACKLIST");
				this.toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				this.toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
				this.chkPasueAutoUpdate.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_PAUSE");
				// Runs after the localized text is assigned, so the width is based on the final
				// caption.
				FontUtils.EnsureControlWidth(this.lblShowLastEvents);
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Saves the size so that LoadControlSize in the constructor can restore it
					// next time; this happens before the child components are disposed.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void UpdateSecurity()
		{
			try
			{
				// Resetting the key and clearing the rows forces the next UpdateInformation to do
				// a full reload.
				this.minDateKey = DateTime.MinValue;
				this.toolFolderProperties.Visible = base.Permissions.Owner;
				this.gridEvents.DataRows.Clear();
				this.chkPasueAutoUpdate.Visible = Installation.GetSystemParameter("SYS_EVENTS_AUTOUPDATE", true);
				// When the auto-update feature is hidden, pause stays checked so the timer never
				// starts. Otherwise pause is the inverse of the enable parameter: enable false
				// gives pause checked and the timer off.
				this.chkPasueAutoUpdate.Checked = (!this.chkPasueAutoUpdate.Visible ? true : !Installation.GetSystemParameter("SYS_EVENTS_AUTOUPDATE_ENABLE", true));
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void UpdateToolbar(SmartToolBar toolbar)
		{
			try
			{
				// smartToolBar1 is never shown; it only holds the tools that are copied into the
				// host toolbar.
				for (int i = 0; i < this.smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(this.smartToolBar1.Items[i]);
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void UpdateContextMenu(PopupMenuItem contextMenu)
		{
			try
			{
				// The host menu is cleared first, so repeated calls do not stack duplicate items.
				contextMenu.Items.Clear();
				for (int i = 0; i < this.contextMenuParent.Items.Count; i++)
				{
					contextMenu.Items.Add(this.contextMenuParent.Items[i]);
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void PoppingContextMenu()
		{
			try
			{
				this.contextMenuComponentProperties.Visible = base.Permissions.Owner;
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void Leaving()
		{
			try
			{
				// Stops automatic refreshes while the pad is not shown; the timer is only
				// re-enabled at the end of UpdateInformation.
				this.refreshTimer.Enabled = false;
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		public override void UpdateInformation()
		{
			try
			{
				if (!Installation.Connected)
				{
					return;
				}
				// Loading also keeps comboShowLast_SelectedIndexChanged from saving the value that
				// SetCombo sets on the next lines.
				this.Loading = true;
				base.DummyCtr1 = 0;
				// Row limit, default 100; it caps the full request, stops the add loop and sets
				// the final trim.
				int count = Installation.GetSystemParameter("EVENTS_SHOW_LAST", 100);
				XceedUtils.SetCombo(this.comboShowLast, 0, count.ToString(), true);
				// True only when a row is selected, it is first in sorted order, and it is also
				// the first visible row. In that case the grid is scrolled back to the top after
				// new rows arrive.
				bool isScrolledToTop = (this.gridEvents.SelectedRows.Count <= 0 ? false : this.gridEvents.SelectedRows[0].Equals(this.gridEvents.GetSortedDataRows(false)[0])) && this.gridEvents.SelectedRows[0].Equals(this.gridEvents.FirstVisibleRow);
				try
				{
					IEventListEx eventListEx = (IEventListEx)RemoteUtils.Connect(Installation.Computer, typeof(EventListEx), Settings.Default.UseNetSecurity);
					System.Collections.Generic.IEnumerable<IEventEx> eventList = null;
					try
					{
						// Incremental path: keep the selection and ask only for events keyed by
						// the newest date already loaded.
						if (this.minDateKey != DateTime.MinValue)
						{
							this.SaveGridSelection(this.gridEvents);
							eventList = eventListEx.Items(Installation.Id, this.minDateKey);
						}
						else
						{
							// Full path: clear the rows, request the first count events, then save
							// the selection and clear it.
							this.gridEvents.DataRows.Clear();
							eventList = eventListEx.Items(Installation.Id, 0, count);
							this.SaveAndClearGridSelection(this.gridEvents);
						}
					}
					catch (Exception exp)
					{
						// Failures here are only logged, and eventList stays null.
						Installation.AlbeNixComputer.Log.Error("Failed to save grid state or get item list", exp);
					}
					if (eventList == null)
					{
						Installation.AlbeNixComputer.Log.Error("Event list is null");
					}
					foreach (IEventEx eventEx in eventList)
					{
							try
							{
								DataRow row = this.gridEvents.DataRows.AddNew();
								row.Cells["IMAGE"].Value = (int)eventEx.Type;
								row.Cells["DATE"].Value = eventEx.Date;
								row.Cells["TYPE"].Value = eventEx.ComponentDescription;
								row.Cells["TEXT"].Value = eventEx.Description;
								row.Tag = eventEx;
								row.Visible = false;
								row.EndEdit();
								// Tracks the newest date added, which becomes the key for the next
								// incremental load.
								if (this.minDateKey < eventEx.Date)
								{
										this.minDateKey = eventEx.Date;
								}
								UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", MathUtils.GetPercentage(++base.DummyCtr1, count));
								// DummyCtr1 was zeroed above, so at most count rows are added per
								// call.
								if (count <= base.DummyCtr1)
								{
									break;
								}
							}
							catch (Exception exp)
							{
								Installation.AlbeNixComputer.Log.Error("Failed to display entry", exp);
							}						
					}
				}
				catch (Exception exp)
				{
                    // For timer-driven loads the failure is silent. Loading is cleared and the
                    // method returns before the timer line at the end, so the timer's state is not
                    // changed.
                    if (isAutoRefresh)
					{
						this.Loading = false;
						return;
					}
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",  Installation.Computer.Name, exp.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				if (this.gridEvents.DataRows.Count > count)
				{
					// Removes the last row of the sorted list until only count rows remain. With
					// the default descending DATE sort these are the oldest; for example, count
					// 100 and 103 rows gives three removals.
					while (this.gridEvents.DataRows.Count > count)
					{
						ReadOnlyDataRowList sortedList = this.gridEvents.GetSortedDataRows(false);
						sortedList[sortedList.Count - 1].Remove();
					}
				}
				// Restores the saved selection without scrolling, then returns to the top only if
				// the user was already viewing the newest row.
				this.RestoreGridSelectionNoScroll(this.gridEvents);
				if (isScrolledToTop)
				{
					this.gridEvents.Scroll(ScrollDirection.First);
				}
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", this.gridEvents.DataRows.Count.ToString()), 0);
				this.Loading = false;
				// Auto-refresh continues only when pause is unchecked.
				this.refreshTimer.Enabled = !this.chkPasueAutoUpdate.Checked;
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (base.Permissions.Owner)
				{
					base.Folder.FolderProperties(FindForm(), false);
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				{
					this.gridEvents.BeginInit();
					this.gridEvents.SelectedRows.Clear();
					foreach (DataRow dataRow in this.gridEvents.DataRows)
					{
						this.gridEvents.SelectedRows.Add(dataRow);
					}
					this.gridEvents.EndInit();
				}
				else if (e.KeyCode == Keys.Apps)
				{
                    ShowItemContextMenu(sender, new Point(this.gridEvents.Left, this.gridEvents.Top));
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					ShowItemContextMenu(sender, new Point(e.X, e.Y));
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		/// <summary>
		/// Opens the item context menu at a point relative to the sender and decides which
		/// blacklist entries to show.
		/// </summary>
		private void ShowItemContextMenu(object sender, Point pt)
		{
			try
			{
				// A right-click on a cell selects that cell's row first and converts the
				// cell-relative point into this control's client coordinates.
				if (sender is DataCell)
				{
					DataCell cell = (DataCell)sender;
					this.gridEvents.SelectedRows.Clear();
					this.gridEvents.SelectedRows.Add(cell.ParentRow);
					this.gridEvents.CurrentRow = cell.ParentRow;
					pt = cell.PointToScreen(pt);
					pt = base.PointToClient(pt);
				}
				else
				{
					pt = this.gridEvents.PointToScreen(pt);
					pt = base.PointToClient(pt);
				}
				// The hidden menu bar is parented here, sized to zero and moved to the click
				// point, so that OpenDropDown shows only the popup at the cursor.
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
				// These items are hidden on every open, and the blacklist items become visible
				// again only if the checks below pass.
				this.contextMenuItemSep1.Visible = false;
				this.contextMenuDetails.Visible = false;
				this.contextMenuBlacklistIP.Visible = false;
				this.contextMenuBlacklistEmail.Visible = false;
				// The blacklist entries require Edit permission and a selected event whose Data
				// deserializes to EventData.
				if (this.gridEvents.SelectedRows.Count > 0 && base.Permissions.Edit)
				{
					IEventEx ev = ((DataRow)this.gridEvents.SelectedRows[0]).Tag as IEventEx;
					if (ev.Data != null)
					{
						object o = BinarySerialize.ToObject(ev.Data);
						if (o is EventData)
						{
							IEventData data = o as EventData;
							// The flag is set when the bitwise AND with the Ip flag is above None;
							// the email test below works the same way.
							this.contextMenuBlacklistIP.Visible = ((data.Type & EventDataTypeEnum.Ip) > EventDataTypeEnum.None);
							this.contextMenuBlacklistEmail.Visible = ((data.Type & EventDataTypeEnum.EmailAddressSender) > EventDataTypeEnum.None);
						}
					}
				}
				this.contextMenuItemSep2.Visible = (this.contextMenuBlacklistEmail.Visible || this.contextMenuBlacklistIP.Visible);
				contextMenuItemParent.OpenDropDown();
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		private void gridEvents_Sorted(object sender, EventArgs e)
		{
			this.gridEvents.Width++;
		}

		private void contextMenuDetails_Click(object sender, SmartItemClickEventArgs e)
		{
		}

		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				this.minDateKey = DateTime.MinValue;
				// Clearing minDateKey makes this a full reload rather than an incremental one.
				UpdateInformation();
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
		}

		private void contextMenuBlacklistEmail_Click(object sender, SmartItemClickEventArgs e)
		{
			// Ignored while a load or another filter operation is running; every exit path below
			// resets Loading.
			if (Loading)
			{
				return;
			}
			this.Loading = true;
			try
			{
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
					}
				}
				catch (Exception exp)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, exp.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.Loading = false;
					return;
				}

				// Collects one address/result pair per processed row, and the results dialog shows
				// them.
				List<KeyValuePair<string, FilterAddSkippedEnum>> skippedList = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
                using (ProgressForm loading = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach (DataRow datarow in this.gridEvents.SelectedRows)
					{
						IEventEx ev = datarow.Tag as IEventEx;
						if (ev.Data != null)
						{
							object o = BinarySerialize.ToObject((((DataRow)this.gridEvents.SelectedRows[0]).Tag as IEventEx).Data);
							if (o is EventData)
							{
								IEventData data = o as IEventData;
								if ((data.Type & EventDataTypeEnum.EmailAddressSender) > EventDataTypeEnum.None)
								{
									// If the address already exists in the InternalEmail filter,
									// it is recorded as AddedPreviously and not added. Otherwise
									// it is added to BlackList and the returned status is
									// recorded. The user argument is null for administrators.
									if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.InternalEmail, data.EmailAddress, Installation.User.IsAdministrator ? null : Installation.User))
									{
										skippedList.Add(new KeyValuePair<string, FilterAddSkippedEnum>(data.EmailAddress.Address, FilterAddSkippedEnum.AddedPreviously));
									}
									else
									{
										skippedList.Add(new KeyValuePair<string, FilterAddSkippedEnum>(data.EmailAddress.Address, ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.BlackList, data.EmailAddress, Installation.User.IsAdministrator ? null : Installation.User)));
									}
								}
							}
						}
					}
				}
				// The results dialog appears only when at least one address was processed.
				if (skippedList.Count > 0)
				{
					using (frmAddToFilterResult frmAddToFilterResult = new frmAddToFilterResult(skippedList))
					{
						frmAddToFilterResult.ShowDialog(FindForm());
					}
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
			// Placed after the catch, so Loading is cleared even when adding fails.
			this.Loading = false;
		}

		private void contextMenuBlacklistIP_Click(object sender, SmartItemClickEventArgs e)
		{
			if (Loading)
			{
				return;
			}
			this.Loading = true;
			try
			{
				try
				{
					if (mfis == null)
					{
						mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
					}
				}
				catch (Exception exp)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT",  Installation.Computer.Name, exp.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.Loading = false;
					return;
				}
				List<KeyValuePair<string, FilterAddSkippedEnum>> skippedList = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
                using (ProgressForm loading = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach (DataRow datarow in this.gridEvents.SelectedRows)
					{
						IEventEx ev = datarow.Tag as IEventEx;
						if (ev.Data != null)
						{
							object o = BinarySerialize.ToObject((((DataRow)this.gridEvents.SelectedRows[0]).Tag as IEventEx).Data);
							if (o is EventData)
							{
								IEventData data = o as IEventData;
								if ((data.Type & EventDataTypeEnum.Ip) > EventDataTypeEnum.None)
								{
									// Internal addresses are recorded as IsInternalAddress and
									// never added. An address already in a DenyAccess range is
									// recorded as AddedPreviously. Otherwise it is added as
									// DenyAccessNow.
									if (IpUtils.IsInternal(data.IpAddress))
									{
										skippedList.Add(new KeyValuePair<string, FilterAddSkippedEnum>(data.IpAddress.ToString(), FilterAddSkippedEnum.IsInternalAddress));
									}
									else if (((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id, IpRangeTypeEnum.DenyAccess, data.IpAddress))
									{
										skippedList.Add(new KeyValuePair<string, FilterAddSkippedEnum>(data.IpAddress.ToString(), FilterAddSkippedEnum.AddedPreviously));
									}
									else
									{
										skippedList.Add(new KeyValuePair<string, FilterAddSkippedEnum>(data.IpAddress.ToString(), ((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id, IpRangeTypeEnum.DenyAccessNow, data.IpAddress)));
									}
								}

							}
						}
					}
				}
				if (skippedList.Count > 0)
				{
					using (frmAddToFilterResult frmAddToFilterResult = new frmAddToFilterResult(skippedList))
					{
						frmAddToFilterResult.ShowDialog(FindForm());
					}
				}
			}
			catch (Exception exp)
			{
				new frmException(exp).ShowDialog();
			}
			this.Loading = false;
		}

		private void chkPasueAutoUpdate_Click(object sender, SmartItemClickEventArgs e)
		{
			// Unpausing refreshes right away instead of waiting 5000 ms for the first tick.
			if (!this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible)
			{
				this.UpdateInformation();
			}
			// The enable parameter is saved only outside a load, so that state set by code during
			// loading is not written back.
			if (!this.Loading)
			{
				Installation.SetSystemParameter("SYS_EVENTS_AUTOUPDATE_ENABLE", !this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible);
			}
			// The timer runs only when auto-update is both shown and unpaused.
			this.refreshTimer.Enabled = (!this.chkPasueAutoUpdate.Checked && this.chkPasueAutoUpdate.Visible);
		}

		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			// Skips a tick while a load is running or after the pad was left; LeftControl comes
			// from the base class.
			if (this.Loading || this.LeftControl)
			{
				return;
			}
			// Set just around the call, so only timer-driven loads suppress connection error
			// messages.
			this.isAutoRefresh = true;
			this.UpdateInformation();
			this.isAutoRefresh = false;
		}

		private void comboShowLast_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped during loads, because UpdateInformation itself sets the combo. minDateKey is
			// not reset here, so if events were already loaded this reload takes the incremental
			// path and then trims to the new count.
			if (!this.Loading)
			{
				Installation.SetSystemParameter("EVENTS_SHOW_LAST", Convert.ToInt32(this.comboShowLast.Text));
				this.UpdateInformation();
			}
		}

		private void comboShowLast_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			// The text area is read-only, so clicking it toggles the drop-down list instead.
			this.comboShowLast.DroppedDown = !this.comboShowLast.DroppedDown;
		}

		private void gridEvents_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// The message column takes the remaining width: grid width minus the date and
				// image widths and 20 pixels. For example, 582 - (120 + 18 + 20) = 424. Any error
				// during layout is ignored.
				this.colTextEvent.Width = this.gridEvents.Width - (this.colDateEvent.Width + this.colEventImage.Width + 20);
			}
			catch
			{
			}
		}

		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds the layout. The grid is sorted by DATE descending, the combo offers 100 to 2000
		/// events, the refresh timer ticks every 5000 ms, and the toolbar and menu bars stay hidden
		/// as item containers.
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
			this.contextMenuBlacklistEmail = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuBlacklistEmail");
			this.contextMenuBlacklistIP = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuBlacklistIP");
			this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
			this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
			this.contextMenuDetails = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuDetails");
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
			((System.ComponentModel.ISupportInitialize)(this.comboShowLast.DropDownControl)).BeginInit();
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
			this.smartToolBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
			this.smartToolBar1.Visible = false;
			// 
			// toolFolderProperties
			// 
			this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
			this.toolFolderProperties.Name = "toolFolderProperties";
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
			this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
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
			this.imagelistItems.Images.SetKeyName(2, "");
			this.imagelistItems.Images.SetKeyName(3, "Security Shield X.bmp");
			this.imagelistItems.Images.SetKeyName(4, "");
			this.imagelistItems.Images.SetKeyName(5, "Virus.bmp");
			this.imagelistItems.Images.SetKeyName(6, "Certificate Ribbon Error.bmp");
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
			this.panelEvents.Size = new System.Drawing.Size(600, 245);
			this.panelEvents.TabIndex = 61;
			// 
			// winPanel1
			// 
			this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Vista;
			this.winPanel1.Controls.Add(this.gridEvents);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel1.Location = new System.Drawing.Point(8, 77);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(584, 160);
			this.winPanel1.TabIndex = 68;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2007;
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
			this.gridEvents.Size = new System.Drawing.Size(582, 158);
			this.gridEvents.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colDateEvent});
			this.gridEvents.TabIndex = 62;
			this.gridEvents.Trimming = System.Drawing.StringTrimming.None;
			this.gridEvents.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.gridEvents.WordWrap = false;
			this.gridEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
			this.gridEvents.SizeChanged += new System.EventHandler(this.gridEvents_SizeChanged);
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
			this.dataRow1.ShowPlusMinus = Xceed.Grid.ShowPlusMinus.WhenRequired;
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
			this.panel1.Location = new System.Drawing.Point(8, 237);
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
			this.comboShowLast.UIStyle = Xceed.UI.UIStyle.Office2007;
			this.comboShowLast.SelectedIndexChanged += new System.EventHandler(this.comboShowLast_SelectedIndexChanged);
			// 
			// btnShowLast
			// 
			this.btnShowLast.BackColor = System.Drawing.SystemColors.Control;
			this.btnShowLast.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Combo, Xceed.Editors.ButtonImageType.ScrollDown);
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
			this.panelRight.Size = new System.Drawing.Size(8, 245);
			this.panelRight.TabIndex = 94;
			// 
			// panelLeft2
			// 
			this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft2.Location = new System.Drawing.Point(0, 0);
			this.panelLeft2.Name = "panelLeft2";
			this.panelLeft2.Size = new System.Drawing.Size(8, 245);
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
			this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
			this.contextMenuBarItems.Visible = false;
			// 
			// contextMenuItemParent
			// 
			this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuBlacklistEmail,
            this.contextMenuBlacklistIP,
            this.contextMenuItemSep1,
            this.contextMenuItemRefresh});
			this.contextMenuItemParent.Name = "contextMenuItemParent";
			this.contextMenuItemParent.Text = "contextMenuItemParent";
			// 
			// contextMenuBlacklistEmail
			// 
			this.contextMenuBlacklistEmail.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuBlacklistEmail.Image")));
			this.contextMenuBlacklistEmail.Name = "contextMenuBlacklistEmail";
			this.contextMenuBlacklistEmail.Text = "contextMenuBlacklistEmail";
			this.contextMenuBlacklistEmail.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuBlacklistEmail_Click);
			// 
			// contextMenuBlacklistIP
			// 
			this.contextMenuBlacklistIP.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuBlacklistIP.Image")));
			this.contextMenuBlacklistIP.Name = "contextMenuBlacklistIP";
			this.contextMenuBlacklistIP.Text = "contextMenuBlacklistIP";
			this.contextMenuBlacklistIP.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuBlacklistIP_Click);
			// 
			// contextMenuItemSep1
			// 
			this.contextMenuItemSep1.Name = "contextMenuItemSep1";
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
			// contextMenuDetails
			// 
			this.contextMenuDetails.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuDetails.Image")));
			this.contextMenuDetails.Name = "contextMenuDetails";
			this.contextMenuDetails.Text = "contextMenuDetails";
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 5000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// dateEditor1
			// 
			this.dateEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.dateEditor1.TemplateControl.Controls.Add(this.dateEditor1.TemplateControl.TextBoxArea);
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
			this.Size = new System.Drawing.Size(568, 360);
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
    }
}
