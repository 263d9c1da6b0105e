/*
 * Shows the message history of the connected installation in a grid, fed by a remote history
 * service, and lets the user filter it, read per-message reports and turn senders, domains or IP
 * addresses into whitelist or blacklist filter entries. UpdateInformation loads the data: while
 * minDateKey is DateTime.MinValue it clears the grid and fetches up to the "show last" count, and
 * otherwise it fetches only entries from minDateKey on, filters them and trims the grid back to
 * that count. A 10-second refreshTimer repeats the incremental fetch unless the pause check tool
 * is checked. The inherited Loading flag is shared by loading, filtering, the combo handler, the
 * timer and the menu actions, and keeps them from running inside one another. Selecting a single
 * row fetches that entry's XML, renders one or more XSL reports into tabs, and the selected tab's
 * HTML is shown in the embedded browser.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing;
using System.Drawing.Printing;

using Xceed.SmartUI;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.History;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Resources;

#endregion

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucDefTaskpad : ucBaseTaskpad
	{

		private System.Windows.Forms.Panel panelTop;
		internal System.Windows.Forms.Label lblCaption;
		internal System.Windows.Forms.PictureBox picCaption;
		private System.ComponentModel.IContainer components;
		Xceed.SmartUI.Controls.ToolBar.SmartToolBar smartToolBar1;
		Xceed.SmartUI.Controls.ToolBar.Tool toolFolderProperties;
		Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBar;
		Xceed.SmartUI.Controls.MenuBar.MainMenuItem contextMenuParent;
		Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuComponentProperties;
		private Xceed.Grid.GridControl gridItems;
		private Xceed.Grid.Column colDateSent;
		private Xceed.Grid.Column colSender;
		private Xceed.Grid.Column colRecipients;
		private Xceed.Grid.Column colSubject;
		private Xceed.Grid.Column colSize;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column13;
		private Xceed.Grid.DataCell celldataRowTemplate1column14;
		private Xceed.Grid.DataCell celldataRowTemplate1column15;
		private Xceed.Grid.DetailGrid detailGridTemplate1;
		private Xceed.Grid.Column colRecipient;
		private Xceed.Grid.Column colDetailImage;
		private Xceed.Grid.DataRow dataRowTemplate2;
		private Xceed.Grid.DataCell celldataRowTemplate2column1;
		private Xceed.Grid.DataCell celldataRowTemplate2column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow2;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column11;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column13;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column14;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column15;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private System.Windows.Forms.Panel panelMessages;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle7;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle8;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelLeft2;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Label lblShowLast;
		private System.Windows.Forms.Panel panel2;
		private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolBarMessage;
		private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDetailsCaption;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.WebBrowser txtHTML;
		private Xceed.Grid.Column colAction;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column16;
		private Xceed.Grid.DataCell celldataRowTemplate1column16;
		private Xceed.SmartUI.Controls.MenuBar.SmartMenuBar contextMenuBarItems;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemParent;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep2;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemRefresh;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolPrint;
		private Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem contextMenuItemSep1;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemDetails;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column12;
		private Xceed.Grid.DataCell celldataRowTemplate2column12;
		private Xceed.Grid.Column colRecipientAction;
		private Xceed.SmartUI.Controls.TabStrip.SmartTabStrip tsDetails;
		private Xceed.SmartUI.Controls.ToolBar.SeparatorTool separatorTool1;
		private Xceed.SmartUI.Controls.ToolBar.Tool toolRefresh;
		private System.Windows.Forms.Timer refreshTimer;
		private Xceed.SmartUI.Controls.ToolBar.CheckTool chkPasueAutoUpdate;
		private Xceed.Grid.ValueCell cellvalueRow1DATE_SENT;
		private Xceed.Grid.ValueCell cellvalueRow1SENDER;
		private Xceed.Grid.ValueCell cellvalueRow1RECIPIENTS;
		private Xceed.Grid.ValueCell cellvalueRow1SUBJECT;
		private Xceed.Grid.ValueCell cellvalueRow1SIZE;
		private Xceed.Grid.ValueCell cellvalueRow1IMAGE;
		private Xceed.Grid.ValueCell cellvalueRow1ACTION;
		private Xceed.Grid.ValueRow filterRow;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.DateViewer dateViewer1;
		private Xceed.Grid.Editors.DateEditor dateEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor4;
		private Xceed.Grid.Editors.TextEditor textEditor5;
		private Xceed.Grid.Viewers.NumericViewer numericViewer2;
		private Xceed.Grid.Editors.NumericEditor numericEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer3;
		private Xceed.Grid.Editors.NumericEditor numericEditor3;
		private Xceed.Grid.Editors.TextEditor textEditor6;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinPanel winPanel4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.ImageList imagelistItems;
		private Xceed.Editors.WinComboBox comboShowLast;
		private Xceed.Editors.WinButton btnShowLast;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemWhitelistParent;
		private Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenuItemBlacklistParent;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistEmail;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistIP;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistEmail;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistIP;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemWhitelistDomain;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemBlacklistDomain;
		private Xceed.SmartUI.Controls.MenuBar.MenuItem contextMenuItemExport;
		private System.Windows.Forms.ImageList imageListTabs;
		private Xceed.Grid.Column colIp;
		private Xceed.Grid.DataCell celldataRowTemplate1column17;
		private Xceed.Grid.ValueCell cellvalueRow1IP_ADDRESS;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column17;
        private Xceed.SmartUI.Controls.MenuBar.MenuItem menuItemSaveXml;

		/// <summary>
		/// Compiled stylesheets keyed by report type. Built once, on the first single-row
		/// selection, using the UI language current at that moment, then reused for every later
		/// selection.
		/// </summary>
		private IDictionary<MonitoringXsltTypeEnum, XslTransform> _xslList;
		/// <summary>
		/// Remote filter-operations proxy. It stays null until the first whitelist or blacklist
		/// action connects it, and that connection is then reused by all six filter handlers.
		/// </summary>
		private IMonitoringFolderItems mfis;
		/// <summary>
		/// True only while refreshTimer_Tick is inside UpdateInformation; the outer catch there
		/// checks it so a failed background refresh does not raise a message box on every tick.
		/// </summary>
		private bool isAutoRefresh;
		/// <summary>
		/// Date of the newest history entry loaded so far. DateTime.MinValue means "no data yet",
		/// which makes UpdateInformation do a full reload; UpdateSecurity, the refresh command and
		/// the show-last combo reset it to request one.
		/// </summary>
		private DateTime minDateKey = DateTime.MinValue;

		/// <summary>
		/// Builds the designer layout, then applies the shared font and the saved control size
		/// before localizing captions, so that later code sees final sizes. Any failure is shown in
		/// the exception dialog instead of being thrown, so the control can still be created with
		/// only part of this set up.
		/// </summary>
		public ucDefTaskpad(StatusBarUpdateEventHandler StatusbarEventHandler)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				//
				StatusBarEvent = StatusbarEventHandler;
				//
				lblCaption.Text = ResourceUtils.GetString("PP4_HISTORY_TASKLIST_LBLTITLE");
				lblDesc.Text = ResourceUtils.GetString("PP4_HISTORY_TASKLIST_LBLDESC");
				lblShowLast.Text = ResourceUtils.GetString("PP4_HISTORY_TASKLIST_LBLSHOWLAST");
				// The "show all" entry is appended after the five designer items (100 to 2000), so
				// it is always the last item; UpdateInformation and
				// comboShowLast_SelectedIndexChanged both treat Items.Count - 1 as the stored
				// value -1.
				comboShowLast.Items.Add(ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COMBOFILTER_SHOWALL"));
				//
				colImage.CellViewer = new XceedImageViewer(imagelistItems);
				colDetailImage.CellViewer = new XceedImageViewer(imagelistItems);
				colIp.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLIP");
				//
				colDateSent.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLDATESENT");
				colSender.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSENDER");
				colRecipients.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLRECIPIENT");
				colSubject.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSUBJECT");
				colSize.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLSIZE");
				colRecipient.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLDETAILRECIPIENT");
				//
				colIp.DataComparer = new IPComparer();
				//
				cellvalueRow1IMAGE.Value = 20;
				// Filter cells start with an empty Tag and Value because
				// cellvalueRow1SENDER_ValueChanged compares Value.ToString() with Tag.ToString(),
				// and FilterRow reads each Value as a string and skips empty ones.
				cellvalueRow1SENDER.Tag = "";
				cellvalueRow1SENDER.Value = "";
				cellvalueRow1RECIPIENTS.Tag = "";
				cellvalueRow1RECIPIENTS.Value = "";
				cellvalueRow1SUBJECT.Tag = "";
				cellvalueRow1SUBJECT.Value = "";
				cellvalueRow1DATE_SENT.Value = "";
				cellvalueRow1IP_ADDRESS.Value = "";
				
				// The action filter is a combo box rather than free text. Its first item is the
				// "show all" text; dataRowTemplate1_EditEnded later appends each distinct action
				// description seen in the data. A selection change goes through the shared
				// ValueChanged handler, which copies the chosen text into the cell.
				GridComboBox o = new GridComboBox();
				o.Items.Add(ResourceUtils.GetString("PP4_HISTORY_TASKLIST_FILTER_COMBOACTION_SHOWALL"));
				o.SelectedIndexChanged += new EventHandler(cellvalueRow1SENDER_ValueChanged);
				// No wrapping and no trimming, so the selected action text shows as it is in the
				// narrow filter cell.
				cellvalueRow1ACTION.WordWrap = false;
				cellvalueRow1ACTION.Trimming = System.Drawing.StringTrimming.None;
				cellvalueRow1ACTION.CellEditor = o;
				cellvalueRow1ACTION.CellViewerManager = new CellViewerManager(o, "SelectedItem");
				cellvalueRow1ACTION.Tag = "";
				//
				lblDetailsCaption.Text = ResourceUtils.GetString("PP4_HISTORY_TASKLIST_LBLDETAILS");
				colAction.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLACTION");
				colRecipientAction.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_COLACTION");
				//
				contextMenuComponentProperties.Text = ResourceUtils.GetString("ALLFORMS_MENU_COMPONENTPROPERTIES");
				//
				contextMenuItemWhitelistParent.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_WHITELISTPARENT");
				contextMenuItemWhitelistEmail.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDEMAIL");
				contextMenuItemWhitelistDomain.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDDOMAIN");
				contextMenuItemWhitelistIP.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDIP");
				contextMenuItemBlacklistParent.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_BLACKLISTPARENT");
				contextMenuItemBlacklistEmail.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDEMAIL");
				contextMenuItemBlacklistDomain.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDDOMAIN");
				contextMenuItemBlacklistIP.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_ADDIP");
				contextMenuItemExport.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_MENU_EXPORT_SELECTED");
				contextMenuItemDetails.Text = ResourceUtils.GetString("ALLFORMS_MENU_DETAILS");
				contextMenuItemRefresh.Text = ResourceUtils.GetString("ALLFORMS_MENU_REFRESH");
				//
				toolFolderProperties.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_COMPONENTPROPERTIES");
				toolRefresh.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_REFRESH");
				chkPasueAutoUpdate.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_PAUSE");
				toolPrint.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_PRINT");
			}
			catch (Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing) 
				{
					// Stores the current size so that LayoutUtils.LoadControlSize in the
					// constructor can restore it for the next instance; it runs before the
					// components are disposed.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
					if(components != null)
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		#region ucBaseTaskpad

		/// <summary>
		/// Called by the host to reapply permissions and settings. Resetting minDateKey and
		/// clearing the rows means the next UpdateInformation does a full reload, and
		/// FilterRows(true) empties every filter cell so no old filter hides the new rows.
		/// </summary>
		public override void UpdateSecurity()
		{
			try
			{
				minDateKey = DateTime.MinValue;
				//
				toolFolderProperties.Visible = Permissions.Owner;
				//
				gridItems.DataRows.Clear();
				FilterRows(true);
				//
				chkPasueAutoUpdate.Visible = Installation.GetSystemParameter("SYS_HISTORY_AUTOUPDATE", true);
				// Checked means "paused". Example: SYS_HISTORY_AUTOUPDATE true and
				// SYS_HISTORY_AUTOUPDATE_ENABLE false give a visible, checked tool, so the timer
				// stays off after UpdateInformation; if the tool is hidden, it is always checked.
				chkPasueAutoUpdate.Checked = !(chkPasueAutoUpdate.Visible && Installation.GetSystemParameter("SYS_HISTORY_AUTOUPDATE_ENABLE", true));
                // The Save XML menu entry is off unless the system parameter turns it on (default
                // false).
                menuItemSaveXml.Visible = Installation.GetSystemParameter("SYS_HISTORY_SHOW_SAVE_XML", false);
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// The control's own toolbar is hidden (Visible = false in the designer); its items are
		/// added to the host's toolbar instead, so their Click handlers in this class still run
		/// from there.
		/// </summary>
		public override void UpdateToolbar(Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolbar)
		{
			try
			{
				for(int i = 0; i < smartToolBar1.Items.Count; i++)
				{
					toolbar.Items.Add(smartToolBar1.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// The host's context menu is cleared first, so only this control's items (the component
		/// properties entry) appear in it.
		/// </summary>
		public override void UpdateContextMenu(Xceed.SmartUI.Controls.MenuBar.PopupMenuItem contextMenu)
		{
			try
			{
				contextMenu.Items.Clear();
                for (int i = 0; i < contextMenuParent.Items.Count; i++)
				{
                    contextMenu.Items.Add(contextMenuParent.Items[i]);
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Runs just before the host menu opens, so the owner check is current each time.
		/// </summary>
		public override void PoppingContextMenu()
		{
			try
			{
				contextMenuComponentProperties.Visible = Permissions.Owner;
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Stops background refreshes when the user leaves this view; UpdateInformation turns the
		/// timer back on the next time it completes.
		/// </summary>
		public override void Leaving()
		{
			try
			{
				refreshTimer.Enabled = false;
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Loads or extends the grid; see minDateKey for which path runs. Remote failures are
		/// caught inside and reported as a connection error, except during a timer refresh, where
		/// they are dropped.
		/// </summary>
		public override void UpdateInformation()
		{
			try
			{
				// With no connection it returns before Loading is set, so nothing is cleared and
				// the timer is left as it was.
				if(!Installation.Connected) return;
				// Set before the combo is updated below, so the SelectedIndexChanged that this may
				// raise is ignored by comboShowLast_SelectedIndexChanged instead of starting a
				// second reload.
				Loading = true;
				DummyCtr1 = 0;
				//
				int showLast = Installation.GetSystemParameter("HISTORY_SHOW_LAST", 100);
				if(showLast == -1) comboShowLast.SelectedIndex = comboShowLast.Items.Count - 1;
				else XceedUtils.SetCombo(comboShowLast, 0, showLast.ToString(), true);
				// True when the selected row is the first in the current sort order (the newest by
				// default, since DATE_SENT sorts descending) and is also the first visible row,
				// that is, the user is at the top. The incremental path uses it to scroll back to
				// the top after new rows arrive.
				bool isLastVisible = gridItems.SelectedRows.Count > 0 && gridItems.SelectedRows[0].Equals(gridItems.GetSortedDataRows(false)[0]) && gridItems.SelectedRows[0].Equals(gridItems.FirstVisibleRow);
				//
				try
				{
					// A new proxy is connected on each call; only the filter proxy mfis is cached.
					IHistoryListEx hl = (IHistoryListEx)RemoteUtils.Connect(Installation.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);
					IEnumerable<IHistoryEx> hs = null;
                    // Incremental path: some data is already loaded, so only entries from the
                    // newest known date onward are requested.
                    if (minDateKey != DateTime.MinValue )
					{
						try
						{
							hs = hl.Items(Installation.Id, minDateKey);
							//
							foreach(IHistoryEx h in hs)
							{
                                try
                                {
                                    // CreateRow adds the row to the grid, and FilterRow sets its
                                    // visibility from the current filter cells, so new arrivals
                                    // follow an active filter at once. One bad entry is logged and
                                    // skipped and does not stop the rest.
                                    DataRow row = CreateRow(h);
                                    FilterRow(row);
                                    //
                                    if (minDateKey < h.Date) minDateKey = h.Date;
                                }
                                catch (Exception e1)
                                {
                                    Installation.AlbeNixComputer.Log.Error("Failed to create row while enumerating history entries (1)", e1);
                                }
							}
							//
							if(showLast != -1 && gridItems.DataRows.Count > showLast)
							{
                                try
                                {
                                    while (gridItems.DataRows.Count > showLast)
                                    {
                                        Xceed.Grid.Collections.ReadOnlyDataRowList sortedRows = gridItems.GetSortedDataRows(false);
                                        sortedRows[sortedRows.Count - 1].Remove();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Installation.AlbeNixComputer.Log.Error("Exception while removing old history entries", ex);
                                }
							}
							//
							if(isLastVisible) gridItems.Scroll(Xceed.Grid.ScrollDirection.Top);
						}
						catch (Exception ex)
						{
							Installation.AlbeNixComputer.Log.Error("Exception while enumerating history entries (1)", ex);
							// Passed on to the outer catch, which decides between a message box
							// and silence.
							throw ex;
						}
					}
					else
					{
						UpdateStatusbar(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), "", 0);
						//
						gridItems.DataRows.Clear();
						//
						SaveGridSelection(gridItems);
						//
						try
						{
							// Asks for showLast entries, or 999999 when the setting is -1 ("show
							// all").
							hs = hl.Items(Installation.Id, 0, (showLast == -1) ? 999999 : showLast);
							//
							foreach(IHistoryEx h in hs)
							{
                                try
                                {
                                    DataRow row = CreateRow(h);
                                    //
                                    row.Visible = false;
                                    //
                                    if (minDateKey < h.Date) minDateKey = h.Date;
                                }
                                catch (Exception e1)
                                {
                                    Installation.AlbeNixComputer.Log.Error("Failed to create row while enumerating history entries (2)", e1);
                                }
							}
						}
						catch (Exception ex)
						{
							Installation.AlbeNixComputer.Log.Error("Exception while enumerating history entries (2)", ex);
							throw ex;
						}
						//
						RestoreGridSelectionNoScroll(gridItems);
					}
				}
				catch(Exception ex)
				{
                    // During a timer-driven refresh the error is not shown, so an unreachable
                    // server does not open a dialog every ten seconds.
                    if (isAutoRefresh) return;
					// A manual refresh reports the failure as a connection error naming the
					// computer, whatever the exception was.
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				//
				UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT", gridItems.DataRows.Count.ToString()), 0);
				Loading = false;
				//
				refreshTimer.Enabled = !chkPasueAutoUpdate.Checked;
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}
		#endregion

		/// <summary>
		/// Adds one grid row for a history entry and returns it. The entry object is kept in
		/// row.Tag; FilterRow, the details dialog, the detail tabs and Save XML all read it back
		/// from there.
		/// </summary>
		private DataRow CreateRow(IHistoryEx h)
		{
			DataRow row = gridItems.DataRows.AddNew();
			//
			row.Cells["IMAGE"].Value = h.ActionIconId;
			// A missing address or IPAddress.None is stored as null, so the cell is blank and the
			// IP filter actions skip it through their IsNullOrEmpty check.
			row.Cells["IP_ADDRESS"].Value = (h.IpAddress == null || h.IpAddress.Equals(System.Net.IPAddress.None) ? null : h.IpAddress.ToString());
			row.Cells["DATE_SENT"].Value = h.Date;
			row.Cells["SENDER"].Value = h.Sender.Address;
			row.Cells["RECIPIENTS"].Value = h.Recipients.Format(RecipientListTypeEnum.Simple);
			row.Cells["SUBJECT"].Value = h.Subject;
			row.Cells["SIZE"].Value = h.SizeKB;
			row.Cells["ACTION"].Value = h.ActionDescription;
			row.Tag = h;
			// Commits the row. The EditEnded handler wired on dataRowTemplate1 then adds this
			// row's action text to the action filter combo.
			row.EndEdit();
			//
			row.ShowPlusMinus = ShowPlusMinus.WhenChildrenPresent;
			//
			return row;
		}

		private void contextMenuComponentProperties_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// The owner check is repeated here because this handler also serves the toolbar
				// button, whose visibility is set elsewhere.
				if(Permissions.Owner) Folder.FolderProperties(FindForm(), false);
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Forces a full reload instead of an incremental one.
				minDateKey = DateTime.MinValue;
				UpdateInformation();
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		private void contextMenuDetails_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Acts only on exactly one selected row, matching the menu rule in
				// ShowItemContextMenu.
				if(gridItems.SelectedRows.Count == 1)
				{
					try
					{
						// Fetches the stored entry's raw data by id, deserializes it to an XML
						// string and opens the details dialog modally; the wait cursor covers only
						// building the dialog. Any failure is reported as a connection error.
						IHistoryEx h = (IHistoryEx)((DataRow)gridItems.SelectedRows[0]).Tag;
						IHistoryListEx hl = (IHistoryListEx)RemoteUtils.Connect(Installation.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);
						//
						byte[] data = hl.GetItemData(Installation.Id, h.Id);
						//
						XmlDocument xml = XmlUtils.LoadXmlDocumentXml((string)BinarySerialize.ToObject(data));
						//
						frmDetails f = null;
						//
						using(new SleepCursor(FindForm())) { f = new frmDetails(new XmlDocument[] {xml}); }
						//
						f.ShowDialog(FindForm());
						f.Dispose();
					}
					catch(Exception ex)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Adds each selected row's sender address to the whitelist and shows one result line per
		/// address. Loading is both checked and set, so a second click or a refresh cannot overlap
		/// the remote calls, and it is cleared on every normal exit.
		/// </summary>
		private void contextMenuItemWhitelistEmail_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				// The filter proxy is connected only once; if that fails the action stops here and
				// releases Loading.
				if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
			}
			catch(Exception ex)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Loading = false;
				return;
			}
			//
			List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
			//
			using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
			{
				// Sender strings without "@" are skipped and get no line in the result dialog.
				foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
				{
					if(s.Contains("@"))
					{
						// An address found in the whitelist-exclude list is not added and is
						// reported with that reason. Otherwise the outcome of AddToFilter is
						// reported. Administrators pass a null user; other users pass a User built
						// from their domain account name.
						EmailAddress a = new EmailAddress(s);
						//
						if((mfis as IWebManagerFilterOperations).ExistsInWhitelistExclude(Installation.Id, a)) { l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, FilterAddSkippedEnum.AddressFoundInWhitelistExcludeList)); }
						else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))));
					}
				}
			}
			//
			if(l.Count > 0)
			{
				// The result dialog opens only when at least one address was processed.
				using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Same flow as the email whitelist, but each sender is reduced to its EmailDomain, and
		/// that domain, wrapped as an EmailAddress, is what is checked and added.
		/// </summary>
		private void contextMenuItemWhitelistDomain_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
			}
			catch(Exception ex)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Loading = false;
				return;
			}
			//
			List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
			//
			using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
			{
				foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
				{
					if(s.Contains("@"))
					{
						EmailAddress a = new EmailAddress(new EmailAddress(s).EmailDomain);
						//
						if((mfis as IWebManagerFilterOperations).ExistsInWhitelistExclude(Installation.Id, a)) { l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, FilterAddSkippedEnum.AddressFoundInWhitelistExcludeList)); }
						else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))));
					}
				}
			}
			//
			if(l.Count > 0)
			{
				using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Whitelists the IP addresses of the selected rows. Unlike the address handlers, all work
		/// after Loading is set is inside a try, so an exception is shown in the exception dialog
		/// and Loading is still cleared below.
		/// </summary>
		private void contextMenuItemWhitelistIP_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				try
				{
					if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}
				//
				List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
				//
				using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "IP_ADDRESS", false))
					{
						// Blank IP cells (see CreateRow) and text that does not parse as an IP
						// address are skipped without a result line.
						if(!string.IsNullOrEmpty(s))
						{
							System.Net.IPAddress ip;
							if(System.Net.IPAddress.TryParse(s, out ip))
							{
								// Internal addresses are never added; they get an InternalAddress
								// line in the result dialog.
								if(IpUtils.IsInternal(ip))
								{
									l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.InternalAddress));
								}
								else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ip.ToString(), (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, IpRangeTypeEnum.Whitelist, ip)));
							}
						}
					}
				}
				//
				if(l.Count > 0)
				{
					using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Blacklists sender addresses, but refuses any address already in the whitelist for the
		/// same user scope and reports it as AddressFoundInWhitelist, so one address is not put on
		/// both lists through this screen.
		/// </summary>
		private void contextMenuItemBlacklistEmail_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
			}
			catch(Exception ex)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Loading = false;
				return;
			}
			//
			List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
			//
			using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
			{
				foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
				{
					if(s.Contains("@"))
					{
						EmailAddress a = new EmailAddress(s);
						//
						if((mfis as IWebManagerFilterOperations).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))) { l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, FilterAddSkippedEnum.AddressFoundInWhitelist)); }
						else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))));
					}
				}
			}
			//
			if(l.Count > 0)
			{
				using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Domain version of the blacklist action: the whitelist check and the blacklist entry both
		/// use the sender's EmailDomain.
		/// </summary>
		private void contextMenuItemBlacklistDomain_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
			}
			catch(Exception ex)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Loading = false;
				return;
			}
			//
			List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
			//
			using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
			{
				foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "SENDER", false))
				{
					if(s.Contains("@"))
					{
						EmailAddress a = new EmailAddress(new EmailAddress(s).EmailDomain);
						//
						if((mfis as IWebManagerFilterOperations).ExistsInFilter(Installation.Id, PredefinedFilterTypeEnum.Whitelist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))) { l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, FilterAddSkippedEnum.AddressFoundInWhitelist)); }
						else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(a.Address, (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, PredefinedFilterTypeEnum.Blacklist, a, (Installation.User.IsAdministrator ? null : new User(new DomainUser(Installation.User.Name).User)))));
					}
				}
			}
			//
			if(l.Count > 0)
			{
				using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Blacklists the selected rows' IP addresses with three possible outcomes per address:
		/// internal (not added), already whitelisted (not added), or the result of adding it to the
		/// blacklist range.
		/// </summary>
		private void contextMenuItemBlacklistIP_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(Loading) return;
			Loading = true;
			//
			try
			{
				try
				{
					if(mfis == null) mfis = (IMonitoringFolderItems)RemoteUtils.Connect(Installation.Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
				}
				catch(Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					Loading = false;
					return;
				}
				//
				List<KeyValuePair<string, FilterAddSkippedEnum>> l = new List<KeyValuePair<string, FilterAddSkippedEnum>>();
				//
				using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_ADDINGADDRESSTOFILTER"), false))
				{
					foreach(string s in XceedUtils.GetAllRowsColumnString(gridItems.SelectedRows, "IP_ADDRESS", false))
					{
						if(!string.IsNullOrEmpty(s))
						{
							System.Net.IPAddress ip;
							if(System.Net.IPAddress.TryParse(s, out ip))
							{
								if(IpUtils.IsInternal(ip)) l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.InternalAddress));
								else if((mfis as IWebManagerFilterOperations).ExistsInFilter(Installation.Id, IpRangeTypeEnum.Whitelist, ip)) l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ip.ToString(), FilterAddSkippedEnum.AddressFoundInWhitelist));
								else l.Add(new KeyValuePair<string, FilterAddSkippedEnum>(ip.ToString(), (mfis as IWebManagerFilterOperations).AddToFilter(Installation.Id, IpRangeTypeEnum.Blacklist, ip)));
							}
						}
					}
				}
				//
				if(l.Count > 0)
				{
					using(frmAddToFilterResult r = new frmAddToFilterResult(l)) { r.ShowDialog(FindForm()); }
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Unlike the filter actions, this one waits for a running load to finish, pumping messages
		/// with DoEvents, instead of returning, so the export always runs.
		/// </summary>
		private void contextMenuItemExport_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			while(Loading) { Application.DoEvents(); }
			//
			Loading = true;
			//
			if(gridItems.SelectedRows.Count > 0)
			{
				SaveFileDialog d = new SaveFileDialog();
				d.CheckPathExists = true;
				d.OverwritePrompt = true;
				d.Title = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_CAPTION");
				d.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_FILTER");
				d.FileName = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_EXPORT_DEFFILENAME");
				//
				if(d.ShowDialog(FindForm()) == DialogResult.OK)
				{
					using(ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), gridItems.SelectedRows.Count, false))
					{
						// Writes a tab-separated text file framed by lines starting with ";": a
						// header with the entry count and column names, and a closing marker.
						FileStream f = new FileStream(d.FileName, FileMode.Create, FileAccess.Write);
						StreamWriter w = new StreamWriter(f);
						//
						w.WriteLine(";[AlbeNix] message history list export");
						w.WriteLine(";Number of entries:" + gridItems.SelectedRows.Count.ToString());
						w.WriteLine(";");
						w.WriteLine(";Date[TAB]Sender[TAB]Recipient(s)[TAB]Subject[TAB]Size (KB)[TAB]Action");
						//
						DateTime dt;
						//
						foreach(DataRow r in gridItems.SelectedRows)
						{
							// The DATE_SENT cell is cast to DateTime and written with the current
							// culture's default format, so the file's date format depends on the
							// machine's culture settings.
							dt = (DateTime)r.Cells["DATE_SENT"].Value;
							w.Write(dt.ToString());				w.Write("\t");
							w.Write(r.Cells["SENDER"].Value);	w.Write("\t");
							w.Write(r.Cells["RECIPIENTS"].Value);	w.Write("\t");
							w.Write(r.Cells["SUBJECT"].Value);	w.Write("\t");
							w.Write(r.Cells["SIZE"].Value);	w.Write("\t");
							// Each row ends with an explicit CRLF; the progress bar advances once
							// per row.
							w.Write(r.Cells["ACTION"].Value);	w.Write("\r\n");
							//
							p.StepStatus();
						}
						//
						w.WriteLine(";End of file");
						//
						w.Close();
						f.Close();
					}
				}
			}
			//
			Loading = false;
		}

		/// <summary>
		/// Checked means paused. Unpausing with the tool visible refreshes at once. The new state
		/// is saved as SYS_HISTORY_AUTOUPDATE_ENABLE unless a load is running, and the timer is
		/// turned on or off to match.
		/// </summary>
		private void chkPasueAutoUpdate_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			if(!chkPasueAutoUpdate.Checked && chkPasueAutoUpdate.Visible) UpdateInformation();
			if(!Loading) Installation.SetSystemParameter("SYS_HISTORY_AUTOUPDATE_ENABLE", !chkPasueAutoUpdate.Checked && chkPasueAutoUpdate.Visible);
			refreshTimer.Enabled = !chkPasueAutoUpdate.Checked && chkPasueAutoUpdate.Visible;
		}

		/// <summary>
		/// Ignored while Loading, which covers the programmatic selection made by
		/// UpdateInformation. A user choice is saved as HISTORY_SHOW_LAST (-1 for the last "show
		/// all" item, otherwise the number, for example "250" gives 250), and the grid then reloads
		/// in full.
		/// </summary>
		private void comboShowLast_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(Loading == false)
			{
				if(comboShowLast.SelectedIndex == comboShowLast.Items.Count - 1) Installation.SetSystemParameter("HISTORY_SHOW_LAST", -1);
				else Installation.SetSystemParameter("HISTORY_SHOW_LAST", Convert.ToInt32(comboShowLast.Text));
				//
				minDateKey = DateTime.MinValue;
				UpdateInformation();
			}
		}

		private void comboShowLast_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			// The text area is read-only, so a click on it opens or closes the list like the arrow
			// button does.
			comboShowLast.DroppedDown = !comboShowLast.DroppedDown;
		}

		/// <summary>
		/// Skips the tick while another operation holds Loading or when the base class reports the
		/// control as left. isAutoRefresh is set only around the call so errors stay silent.
		/// </summary>
		private void refreshTimer_Tick(object sender, EventArgs e)
		{
            if(Loading || LeftControl) return;
			isAutoRefresh = true;
			UpdateInformation();
			isAutoRefresh = false;
		}

		/// <summary>
		/// Rebuilds the detail tabs whenever the selection changes. With anything other than
		/// exactly one row it clears them and hides the browser and Print. Any exception escaping
		/// the inner handling is swallowed, so the selection change itself never fails.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
            try
            {
                tsDetails.Items.Clear();
                //
                if (gridItems.SelectedRows.Count == 1)
                {
                    // The six stylesheets are loaded from the localized XSL folder on first use.
                    // The key and file pairs are as listed: the message-details tab uses the
                    // History entry and the antispam tab the Monitoring entry.
                    if (_xslList == null)
                    {
                        _xslList = new Dictionary<MonitoringXsltTypeEnum, XslTransform>();
                        _xslList.Add(MonitoringXsltTypeEnum.History, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_MsgDetails.xsl", ResourceUtils.Language)));
                        _xslList.Add(MonitoringXsltTypeEnum.Monitoring, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_History.xsl", ResourceUtils.Language)));
                        _xslList.Add(MonitoringXsltTypeEnum.Rules, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_RuleHistory.xsl", ResourceUtils.Language)));
                        _xslList.Add(MonitoringXsltTypeEnum.FromFolder, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_FromFolder.xsl", ResourceUtils.Language)));
                        _xslList.Add(MonitoringXsltTypeEnum.Antivirus, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_AVHistory.xsl", ResourceUtils.Language)));
                        _xslList.Add(MonitoringXsltTypeEnum.Archiving, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.Xsl), "PP4_ArchHistory.xsl", ResourceUtils.Language)));
                    }
                    //
                    try
                    {
                        IHistoryEx h = (IHistoryEx)((DataRow)gridItems.SelectedRows[0]).Tag;
                        IHistoryListEx hl = (IHistoryListEx)RemoteUtils.Connect(Installation.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);
                        //
                        byte[] data = hl.GetItemData(Installation.Id, h.Id);
                        //
                        string xmlString = (string)BinarySerialize.ToObject(data);
                        //
                        using (MemoryStream xmlFormattedStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
                        {
                            XmlDocument xml = XmlUtils.LoadXmlDocumentXml(xmlString);
                            // DTDs in the stored XML are parsed, but with XmlResolver null no
                            // external resource is loaded while reading it.
                            XPathDocument xpath = new XPathDocument(XmlReader.Create(xmlFormattedStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null }));
                            //
                            if (h.FromAction == HistoryFromActionEnum.Message)
                            {
                                #region MsgDetails
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        // The transform writes Unicode into a memory stream. The
                                        // stream is rewound so the reader, which uses the same
                                        // encoding, reads the output from its start.
                                        _xslList[MonitoringXsltTypeEnum.History].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_MSGDETAILS");
                                            // ImageIndex selects an image from imageListTabs,
                                            // which holds six images, indexes 0 to 5.
                                            t.ImageIndex = 5;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                            //
                            if (h.FromAction == HistoryFromActionEnum.Message && xml.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTISPAM[@checked='true']") != null)
                            {
                                #region ASReport
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        _xslList[MonitoringXsltTypeEnum.Monitoring].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ASREPORT");
                                            t.ImageIndex = 1;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                            //
                            if (xml.SelectSingleNode("ROOT/ACTION") != null)
                            {
                                #region FolderReport
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        _xslList[MonitoringXsltTypeEnum.FromFolder].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_FLDREPORT");
                                            t.ImageIndex = 2;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                            //
                            if (xml.SelectSingleNode("ROOT/AGENT/MESSAGE/RULES[@checked='true']") != null)
                            {
                                #region RulesReport
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        _xslList[MonitoringXsltTypeEnum.Rules].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RULES");
                                            t.ImageIndex = 2;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                            //
                            if (xml.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTIVIRUS[@checked='true']") != null)
                            {
                                #region AVReport
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        _xslList[MonitoringXsltTypeEnum.Antivirus].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_AVREPORT");
                                            t.ImageIndex = 3;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                            //
                            if (xml.SelectSingleNode("ROOT/AGENT/MESSAGE/ARCHIVING[@enabled='true']") != null)
                            {
                                #region ArchReport
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    using (XmlTextWriter XTW = new XmlTextWriter(stream, Encoding.Unicode))
                                    {
                                        _xslList[MonitoringXsltTypeEnum.Archiving].Transform(xpath, null, XTW);
                                        stream.Position = 0;
                                        //
                                        using (StreamReader xmlReader = new StreamReader(stream, Encoding.Unicode))
                                        {
                                            Xceed.SmartUI.Controls.TabStrip.Tab t = new Xceed.SmartUI.Controls.TabStrip.Tab();
                                            t.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ARCHREPORT");
                                            t.ImageIndex = 4;
                                            t.Tag = xmlReader.ReadToEnd();
                                            tsDetails.Items.Add(t);
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A transform or parse failure is reported with the same connection-error
                        // text as a network failure; tabs built before the failure stay.
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    //
                    if (tsDetails.Items.Count > 0) tsDetails.SelectedItem = tsDetails.Items[0];
                    else
                    {
                        txtHTML.Visible = false;
                        toolPrint.Enabled = false;
                    }
                }
                else
                {
                    txtHTML.Visible = false;
                    toolPrint.Enabled = false;
                }
            }
            catch { }
		}

		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every data row, including rows hidden by a filter, inside
				// BeginInit and EndInit so the grid does not redraw per row.
				if(e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				{
					gridItems.BeginInit();
					gridItems.SelectedRows.Clear();
					//
					foreach(DataRow r in gridItems.DataRows) { gridItems.SelectedRows.Add(r); }
					gridItems.EndInit();
					//
					return;
				}
				else if(e.KeyCode == Keys.Apps)
				{
					// The context-menu key opens the item menu at the grid's Left and Top, which
					// ShowItemContextMenu converts as a point relative to the sender.
					ShowItemContextMenu(sender, new System.Drawing.Point(gridItems.Left, gridItems.Top));
				}
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Wired on the grid and on each data-row template cell, so sender is either the grid or a
		/// DataCell, and e.X and e.Y are relative to that sender.
		/// </summary>
		private void gridItems_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				// Only the right button opens the menu.
				if(e.Button != MouseButtons.Right) return;
				ShowItemContextMenu(sender, new System.Drawing.Point(e.X, e.Y));
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		/// <summary>
		/// Opens the item context menu at a point given relative to sender. It first makes a
		/// right-clicked row current and, unless that row is already selected, selects only it, so
		/// a right-click inside a multiple selection keeps that selection.
		/// </summary>
		private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
		{
			try
			{
				if(sender is DataCell)
				{
					DataCell c = (DataCell)sender;
					gridItems.CurrentRow = (Row)c.ParentRow;
					if(!gridItems.SelectedRows.Contains(gridItems.CurrentRow))
					{
						gridItems.SelectedRows.Clear();
						gridItems.SelectedRows.Add(c.ParentRow);
					}
					//
					pt = c.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				else
				{
					pt = gridItems.PointToScreen(pt);
					pt = this.PointToClient(pt);
				}
				//
				contextMenuItemWhitelistParent.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemBlacklistParent.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemSep1.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				//
				contextMenuItemDetails.Visible = gridItems.SelectedRows.Count == 1 && Permissions.Edit;
				contextMenuItemExport.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				contextMenuItemSep2.Visible = gridItems.SelectedRows.Count > 0 && Permissions.Edit;
				//
				this.contextMenuBarItems.Parent = this;
				this.contextMenuBarItems.Dock = DockStyle.None;
				this.contextMenuBarItems.Left = 0;
				this.contextMenuBarItems.Top = 0;
				this.contextMenuBarItems.Width = 0;
				this.contextMenuBarItems.Height = 0;

				contextMenuItemParent.FitHeightToLayout = false;
				contextMenuItemParent.FitWidthToLayout = false;
				contextMenuItemParent.Visible = false;
				this.contextMenuBarItems.Left = pt.X;
				this.contextMenuBarItems.Top = pt.Y;
				contextMenuItemParent.OpenDropDown();
			}
			catch(Exception ex)
			{
				frmException o = new frmException(ex);
				o.ShowDialog();
			}
		}

		private void gridItems_Sorted(object sender, EventArgs e)
		{
			//It is crazy we should have to do this, but apparently since we are modifying the sorting it doesn't redraw (fixes 4311)
			gridItems.Width++;
		}

		private void toolBarMessage_Resize(object sender, EventArgs e)
		{
			// The caption fills the bar except for the Print button plus a 10-pixel gap, with a
			// 150-pixel minimum. Example: with a 24-pixel button, a 746-pixel bar gives 746 - 34 =
			// 712.
			int i = toolBarMessage.Width - (toolPrint.Bounds.Width + 10);
			//
			if(i > 150) lblDetailsCaption.Width = i;
			else lblDetailsCaption.Width = 150;
		}

		private void toolPrint_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
            // Prints whatever report tab is currently loaded in the browser.
            txtHTML.Print();
		}

		private void tsDetails_SelectedItemChanged(object sender, EventArgs e)
		{
			// Print starts disabled and is enabled only once a tab's HTML is loaded and at least
			// one printer is installed; an error while reading the printer list counts as no
			// printer.
			toolPrint.Enabled = false;
			//
			if(tsDetails.SelectedItem != null)
			{
				if(tsDetails.SelectedItem.Tag != null)
				{
					txtHTML.Visible = true;
					// The HTML is the transform output stored in the tab's Tag by
					// gridItems_SelectedRowsChanged.
					txtHTML.DocumentText = (string)tsDetails.SelectedItem.Tag;
					//
					try
					{
						toolPrint.Enabled = PrinterSettings.InstalledPrinters.Count > 0;
					}
					catch
					{
						toolPrint.Enabled = false;
					}
				}
				else
				{
					txtHTML.Visible = false;
				}
			}
			else
			{
				txtHTML.Visible = false;
			}
		}

		private void DetailGrid_CollapsedChanged(object sender, EventArgs e)
		{

		}

		private void cellvalueRow1IMAGE_Click(object sender, EventArgs e)
		{
			// A click on the icon cell of the filter row clears every filter and shows all rows
			// again.
			FilterRows(true);
		}

		/// <summary>
		/// Shared ValueChanged handler for the sender, recipients, subject, action and IP filter
		/// cells, and SelectedIndexChanged handler for the action combo. For a cell, Tag holds the
		/// last applied value, so FilterRows runs only when the text really changed.
		/// </summary>
		private void cellvalueRow1SENDER_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				if(sender is ValueCell)
				{
					if(((ValueCell)sender).Value.ToString() != ((ValueCell)sender).Tag.ToString())
					{
						((ValueCell)sender).Tag = ((ValueCell)sender).Value;
						FilterRows(false);
					}
				}
				else if(sender is Xceed.Grid.Controls.ThemedComboBox)
				{
					// For the combo, the selected text is copied into the action cell and editing
					// is ended; the cell's own ValueChanged then comes back through the ValueCell
					// branch above to apply the filter.
					cellvalueRow1ACTION.Value = ((ComboBox)((GridComboBox)cellvalueRow1ACTION.CellEditor)).SelectedText;
					cellvalueRow1ACTION.LeaveEdit(true);
				}
			}
			catch { }
		}

		/// <summary>
		/// Applies the filter row to every data row. It does nothing while Loading is set, so it
		/// cannot run in the middle of UpdateInformation. With ClearAllFiltering, every filter
		/// value and the Tag it is compared with are emptied, and the action combo goes back to its
		/// first item.
		/// </summary>
		private void FilterRows(bool ClearAllFiltering)
		{
			if(Loading) return;
			Loading = true;
			//
			this.Cursor = Cursors.WaitCursor;
			// Lets the wait cursor be painted before the possibly long loop.
			Application.DoEvents();
			//
			try
			{
				// BeginInit postpones grid updates during the loop; EndInit sits in finally so it
				// always runs even if a row throws.
				gridItems.BeginInit();
				//
				if(ClearAllFiltering)
				{
					cellvalueRow1IP_ADDRESS.Tag = "";
					cellvalueRow1IP_ADDRESS.Value = "";
					cellvalueRow1SENDER.Tag = "";
					cellvalueRow1SENDER.Value = "";
					cellvalueRow1RECIPIENTS.Tag = "";
					cellvalueRow1RECIPIENTS.Value = "";
					cellvalueRow1SUBJECT.Tag = "";
					cellvalueRow1SUBJECT.Value = "";
					//
                    cellvalueRow1ACTION.Tag = "";
                    // The first combo item is the "show all" entry from the constructor, which
                    // FilterRow does not treat as a filter because it starts with "[".
                    if (((cellvalueRow1ACTION.CellEditor as GridComboBox) as ComboBox).Items.Count > 0)
                    {
                        ((cellvalueRow1ACTION.CellEditor as GridComboBox) as ComboBox).SelectedIndex = 0;
                        cellvalueRow1ACTION.Value = ((cellvalueRow1ACTION.CellEditor as GridComboBox) as ComboBox).Items[0].ToString();
                    }
				}
				//
				foreach(DataRow tmpRow in gridItems.DataRows)
				{
					FilterRow(tmpRow);
				}
				//
				gridItems.Scroll(Xceed.Grid.ScrollDirection.Top);
			}
			catch { }
			finally
			{
				gridItems.EndInit();
			}
			//
			Loading = false;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sets one row's Visible from the filter cells. Filters combine with AND, and each one
		/// stops being checked once RemoveRow is set. Text filters are case-insensitive prefix
		/// matches; an empty filter is ignored. Any exception leaves the row's visibility as it
		/// was.
		/// </summary>
		private void FilterRow(DataRow tmpRow)
		{
			try
			{
				bool RemoveRow = false;
				//
				IHistoryEx h = (IHistoryEx)tmpRow.Tag;
				string ipFilter = (string)cellvalueRow1IP_ADDRESS.Value;
				string senderFilter = (string)cellvalueRow1SENDER.Value;
				string recipientFilter = (string)cellvalueRow1RECIPIENTS.Value;
				string subjectFilter = (string)cellvalueRow1SUBJECT.Value;
				string actionFilter = (string)cellvalueRow1ACTION.Value;
				//
				if(!string.IsNullOrEmpty(ipFilter) && !RemoveRow)
				{ if(h.IpAddress.ToString().Length < ipFilter.Length || (h.IpAddress.ToString().Length >= ipFilter.Length && string.Compare(ipFilter, 0, h.IpAddress.ToString(), 0, ipFilter.Length, true) != 0)) { RemoveRow = true; } }
                
                if (!string.IsNullOrEmpty(senderFilter) && !RemoveRow)
                { if (h.Sender.Address.Length < senderFilter.Length || (h.Sender.Address.Length >= senderFilter.Length && string.Compare(senderFilter, 0, h.Sender.Address, 0, senderFilter.Length, true) != 0 && h.Sender.EmailDomain.Length >= senderFilter.Length && string.Compare(senderFilter, 0, h.Sender.EmailDomain, 0, senderFilter.Length, true) != 0)) { RemoveRow = true; } }
				//
				if(!string.IsNullOrEmpty(recipientFilter) && !RemoveRow)
				{
					// Recipient filter: the row is kept if any recipient's address or domain
					// starts with the filter text.
					bool b = false;
					foreach(IEmailAddress a in h.Recipients) { if((a.Address.Length >= recipientFilter.Length && string.Compare(recipientFilter, 0, a.Address, 0, recipientFilter.Length, true) == 0) || (a.EmailDomain.Length >= recipientFilter.Length && string.Compare(recipientFilter, 0, a.EmailDomain, 0, recipientFilter.Length, true) == 0)) { b = true; break; } }
					RemoveRow = !b;
				}
				//
				if(!string.IsNullOrEmpty(subjectFilter) && !RemoveRow)
				{ if(h.Subject.Length < subjectFilter.Length || (string.Compare(subjectFilter, 0, h.Subject, 0, subjectFilter.Length, true) != 0)) RemoveRow = true; }
				//
				if(!string.IsNullOrEmpty(actionFilter) && !actionFilter.StartsWith("[") && !RemoveRow)
                { if (h.ActionDescription.Length < actionFilter.Length || (string.Compare(actionFilter, h.ActionDescription, false) != 0)) RemoveRow = true; }
                //
				tmpRow.Visible = !RemoveRow;
			}
			catch { }
		}

		/// <summary>
		/// Raised as each data row commits in CreateRow. The combo's Tag holds a Hashtable of texts
		/// already added, so each distinct action appears only once in the combo, however many rows
		/// share it.
		/// </summary>
		private void dataRowTemplate1_EditEnded(object sender, EventArgs e)
		{
			GridComboBox cbo = (GridComboBox)cellvalueRow1ACTION.CellEditor;
			DataRow row = (DataRow)sender;
			//
			if(cbo != null && row.Cells["ACTION"].Value != null)
			{
				Hashtable hs = (Hashtable)cbo.Tag; if(hs == null) hs = new Hashtable();
				//
				string s = row.Cells["ACTION"].Value.ToString();
				if(!hs.ContainsKey(s))
				{
					cbo.Items.Add(s);
					hs.Add(s, null);
				}
				//
				cbo.Tag = hs;
				//
				if(string.IsNullOrEmpty((string)cellvalueRow1ACTION.Value) && cbo.Items.Count > 0)
				{ cellvalueRow1ACTION.Value = cbo.Items[0].ToString(); }
			}
		}

		private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
		{
		}

		private void menuHelp_Click(object sender, EventArgs e)
		{
		}

		#region Designer code

		/// <summary>
		/// Designer layout. The filter row sits above the column headers as the first fixed header
		/// row. DATE_SENT, sorted descending, is the default sort that UpdateInformation's trimming
		/// and top-row check assume. The details pane holds the report tabs and the browser, and
		/// refreshTimer fires every 10000 ms.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDefTaskpad));
            this.components = new System.ComponentModel.Container();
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
            this.gridItems = new Xceed.Grid.GridControl();
            this.colDateSent = new Xceed.Grid.Column();
            this.colSender = new Xceed.Grid.Column();
            this.colRecipients = new Xceed.Grid.Column();
            this.colSubject = new Xceed.Grid.Column();
            this.colSize = new Xceed.Grid.Column();
            this.colImage = new Xceed.Grid.Column();
            this.colAction = new Xceed.Grid.Column();
            this.colIp = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column13 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column14 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column15 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column16 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column17 = new Xceed.Grid.DataCell();
            this.detailGridTemplate1 = new Xceed.Grid.DetailGrid();
            this.colRecipient = new Xceed.Grid.Column();
            this.colDetailImage = new Xceed.Grid.Column();
            this.colRecipientAction = new Xceed.Grid.Column();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate2column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column11 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate2column12 = new Xceed.Grid.DataCell();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column12 = new Xceed.Grid.ColumnManagerCell();
            this.filterRow = new Xceed.Grid.ValueRow();
            this.cellvalueRow1DATE_SENT = new Xceed.Grid.ValueCell();
            this.cellvalueRow1SENDER = new Xceed.Grid.ValueCell();
            this.cellvalueRow1RECIPIENTS = new Xceed.Grid.ValueCell();
            this.cellvalueRow1SUBJECT = new Xceed.Grid.ValueCell();
            this.cellvalueRow1SIZE = new Xceed.Grid.ValueCell();
            this.cellvalueRow1IMAGE = new Xceed.Grid.ValueCell();
            this.cellvalueRow1ACTION = new Xceed.Grid.ValueCell();
            this.cellvalueRow1IP_ADDRESS = new Xceed.Grid.ValueCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column13 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column14 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column15 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column16 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column17 = new Xceed.Grid.ColumnManagerCell();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.lblShowLast = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboShowLast = new Xceed.Editors.WinComboBox();
            this.btnShowLast = new Xceed.Editors.WinButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.visualGridElementStyle7 = new Xceed.Grid.VisualGridElementStyle();
            this.visualGridElementStyle8 = new Xceed.Grid.VisualGridElementStyle();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelLeft2 = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtHTML = new System.Windows.Forms.WebBrowser();
            this.tsDetails = new Xceed.SmartUI.Controls.TabStrip.SmartTabStrip(this.components);
            this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.toolBarMessage = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.lblDetailsCaption = new Xceed.SmartUI.Controls.ToolBar.LabelTool("details:");
            this.toolPrint = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.imagelistItems = new System.Windows.Forms.ImageList(this.components);
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.contextMenuBarItems = new Xceed.SmartUI.Controls.MenuBar.SmartMenuBar(this.components);
            this.contextMenuItemParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemParent");
            this.contextMenuItemWhitelistParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemWhitelistParent");
            this.contextMenuItemWhitelistEmail = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistEmail");
            this.contextMenuItemWhitelistDomain = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistDomain");
            this.contextMenuItemWhitelistIP = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemWhitelistIP");
            this.contextMenuItemBlacklistParent = new Xceed.SmartUI.Controls.MenuBar.PopupMenuItem("contextMenuItemBlacklistParent");
            this.contextMenuItemBlacklistEmail = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistEmail");
            this.contextMenuItemBlacklistDomain = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistDomain");
            this.contextMenuItemBlacklistIP = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemBlacklistIP");
            this.contextMenuItemSep1 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemDetails = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemDetails");
            this.contextMenuItemExport = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemExport");
            this.contextMenuItemSep2 = new Xceed.SmartUI.Controls.MenuBar.SeparatorMenuItem();
            this.contextMenuItemRefresh = new Xceed.SmartUI.Controls.MenuBar.MenuItem("contextMenuItemRefresh");
            this.menuItemSaveXml = new Xceed.SmartUI.Controls.MenuBar.MenuItem("Save XML");
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
            this.dateViewer1 = new Xceed.Grid.Viewers.DateViewer();
            this.dateEditor1 = new Xceed.Grid.Editors.DateEditor();
            this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
            this.textEditor5 = new Xceed.Grid.Editors.TextEditor();
            this.numericViewer2 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor2 = new Xceed.Grid.Editors.NumericEditor();
            this.numericViewer3 = new Xceed.Grid.Viewers.NumericViewer();
            this.numericEditor3 = new Xceed.Grid.Editors.NumericEditor();
            this.textEditor6 = new Xceed.Grid.Editors.TextEditor();
            this.winPanel2 = new Xceed.Editors.WinPanel();
            this.winPanel4 = new Xceed.Editors.WinPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panelMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast.DropDownControl)).BeginInit();
            this.comboShowLast.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).BeginInit();
            this.winPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).BeginInit();
            this.winPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.panelTop.Size = new System.Drawing.Size(764, 40);
            this.panelTop.TabIndex = 12;
            // 
            // lblCaption
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Font = new System.Drawing.Font("Trebuchet MS", 15.75F);
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(724, 40);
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
            this.smartToolBar1.Size = new System.Drawing.Size(764, 27);
            this.smartToolBar1.TabIndex = 28;
            this.smartToolBar1.Text = "smartToolBar1";
            this.smartToolBar1.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2003;
            this.smartToolBar1.Visible = false;
            // 
            // toolFolderProperties
            // 
            this.toolFolderProperties.Image = ((System.Drawing.Image)(resources.GetObject("toolFolderProperties.Image")));
            this.toolFolderProperties.Name = "toolFolderProperties";
            this.toolFolderProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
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
            this.contextMenuBar.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.contextMenuBar.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuParent});
            this.contextMenuBar.Location = new System.Drawing.Point(0, 24);
            this.contextMenuBar.Name = "contextMenuBar";
            this.contextMenuBar.Size = new System.Drawing.Size(764, 24);
            this.contextMenuBar.TabIndex = 30;
            this.contextMenuBar.Text = "contextMenuBar";
            this.contextMenuBar.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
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
            this.contextMenuComponentProperties.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuComponentProperties_Click);
            // 
            // gridItems
            // 
            this.gridItems.AllowCellNavigation = false;
            this.gridItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItems.Columns.Add(this.colDateSent);
            this.gridItems.Columns.Add(this.colSender);
            this.gridItems.Columns.Add(this.colRecipients);
            this.gridItems.Columns.Add(this.colSubject);
            this.gridItems.Columns.Add(this.colSize);
            this.gridItems.Columns.Add(this.colImage);
            this.gridItems.Columns.Add(this.colAction);
            this.gridItems.Columns.Add(this.colIp);
            this.gridItems.DataRowTemplate = this.dataRowTemplate1;
            this.gridItems.DetailGridTemplates.Add(this.detailGridTemplate1);
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.FixedColumnSplitter.Visible = false;
            this.gridItems.FixedHeaderRows.Add(this.filterRow);
            this.gridItems.FixedHeaderRows.Add(this.columnManagerRow1);
            this.gridItems.GridLineBackColor = System.Drawing.Color.Transparent;
            this.gridItems.GridLineColor = System.Drawing.Color.Transparent;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowSelectorPane.Visible = false;
            this.gridItems.ShowFocusRectangle = false;
            this.gridItems.ShowTreeLines = false;
            this.gridItems.SingleClickEdit = true;
            this.gridItems.Size = new System.Drawing.Size(746, 118);
            this.gridItems.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colDateSent});
            this.gridItems.TabIndex = 58;
            this.gridItems.Trimming = System.Drawing.StringTrimming.None;
            this.gridItems.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.gridItems.WordWrap = false;
            this.gridItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.gridItems.SelectedRowsChanged += new System.EventHandler(this.gridItems_SelectedRowsChanged);
            this.gridItems.Sorted += new System.EventHandler(this.gridItems_Sorted);
            this.gridItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            // 
            // colDateSent
            // 
            this.colDateSent.FormatSpecifier = "g";
            this.colDateSent.SortDirection = Xceed.Grid.SortDirection.Descending;
            this.colDateSent.VisibleIndex = 1;
            this.colDateSent.Width = 120;
            this.colDateSent.Initialize("DATE_SENT", typeof(System.DateTime));
            // 
            // colSender
            // 
            this.colSender.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colSender.Trimming = System.Drawing.StringTrimming.None;
            this.colSender.VisibleIndex = 3;
            this.colSender.WordWrap = false;
            this.colSender.Initialize("SENDER", typeof(string));
            // 
            // colRecipients
            // 
            this.colRecipients.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colRecipients.Trimming = System.Drawing.StringTrimming.None;
            this.colRecipients.VisibleIndex = 4;
            this.colRecipients.WordWrap = false;
            this.colRecipients.Initialize("RECIPIENTS", typeof(string));
            // 
            // colSubject
            // 
            this.colSubject.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colSubject.Trimming = System.Drawing.StringTrimming.None;
            this.colSubject.VisibleIndex = 5;
            this.colSubject.WordWrap = false;
            this.colSubject.Initialize("SUBJECT", typeof(string));
            // 
            // colSize
            // 
            this.colSize.FormatSpecifier = "0 KB";
            this.colSize.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colSize.VisibleIndex = 6;
            this.colSize.Width = 60;
            this.colSize.Initialize("SIZE", typeof(int));
            // 
            // colImage
            // 
            this.colImage.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colImage.Title = "";
            this.colImage.VisibleIndex = 0;
            this.colImage.Width = 18;
            this.colImage.Initialize("IMAGE", typeof(int));
            // 
            // colAction
            // 
            this.colAction.SortDirection = Xceed.Grid.SortDirection.Ascending;
            this.colAction.Trimming = System.Drawing.StringTrimming.None;
            this.colAction.VisibleIndex = 7;
            this.colAction.Width = 200;
            this.colAction.WordWrap = false;
            this.colAction.Initialize("ACTION", typeof(string));
            // 
            // colIp
            // 
            this.colIp.VisibleIndex = 2;
            this.colIp.Initialize("IP_ADDRESS", typeof(string));
            // 
            // dataRowTemplate1
            // 
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column13);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column14);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column15);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column16);
            this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column17);
            this.dataRowTemplate1.Height = 17;
            this.dataRowTemplate1.EditEnded += new System.EventHandler(this.dataRowTemplate1_EditEnded);
            // 
            // celldataRowTemplate1column11
            // 
            this.celldataRowTemplate1column11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column11.Initialize("DATE_SENT");
            // 
            // celldataRowTemplate1column12
            // 
            this.celldataRowTemplate1column12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column12.Initialize("SENDER");
            // 
            // celldataRowTemplate1column13
            // 
            this.celldataRowTemplate1column13.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column13.Initialize("RECIPIENTS");
            // 
            // celldataRowTemplate1column14
            // 
            this.celldataRowTemplate1column14.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column14.Initialize("SUBJECT");
            // 
            // celldataRowTemplate1column15
            // 
            this.celldataRowTemplate1column15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column15.Initialize("SIZE");
            // 
            // celldataRowTemplate1column1
            // 
            this.celldataRowTemplate1column1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column1.Initialize("IMAGE");
            // 
            // celldataRowTemplate1column16
            // 
            this.celldataRowTemplate1column16.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column16.Initialize("ACTION");
            // 
            // celldataRowTemplate1column17
            // 
            this.celldataRowTemplate1column17.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridItems_MouseUp);
            this.celldataRowTemplate1column17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItems_KeyUp);
            this.celldataRowTemplate1column17.Initialize("IP_ADDRESS");
            // 
            // detailGridTemplate1
            // 
            this.detailGridTemplate1.AllowCellNavigation = false;
            this.detailGridTemplate1.Collapsed = true;
            this.detailGridTemplate1.Columns.Add(this.colRecipient);
            this.detailGridTemplate1.Columns.Add(this.colDetailImage);
            this.detailGridTemplate1.Columns.Add(this.colRecipientAction);
            this.detailGridTemplate1.DataRowTemplate = this.dataRowTemplate2;
            this.detailGridTemplate1.FixedColumnSplitter.Visible = false;
            this.detailGridTemplate1.HeaderRows.Add(this.columnManagerRow2);
            this.detailGridTemplate1.ReadOnly = true;
            this.detailGridTemplate1.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colRecipient});
            this.detailGridTemplate1.WordWrap = false;
            // 
            // colRecipient
            // 
            this.colRecipient.SortDirection = Xceed.Grid.SortDirection.None;
            this.colRecipient.VisibleIndex = 1;
            this.colRecipient.Width = 200;
            this.colRecipient.Initialize("RECIPIENT", typeof(string));
            // 
            // colDetailImage
            // 
            this.colDetailImage.CanBeSorted = false;
            this.colDetailImage.Title = "";
            this.colDetailImage.VisibleIndex = 0;
            this.colDetailImage.Width = 18;
            this.colDetailImage.Initialize("IMAGE", typeof(int));
            // 
            // colRecipientAction
            // 
            this.colRecipientAction.VisibleIndex = 2;
            this.colRecipientAction.Width = 200;
            this.colRecipientAction.Initialize("ACTION", typeof(string));
            // 
            // dataRowTemplate2
            // 
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column1);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column11);
            this.dataRowTemplate2.Cells.Add(this.celldataRowTemplate2column12);
            this.dataRowTemplate2.Height = 17;
            // 
            // celldataRowTemplate2column1
            // 
            this.celldataRowTemplate2column1.Initialize("RECIPIENT");
            // 
            // celldataRowTemplate2column11
            // 
            this.celldataRowTemplate2column11.Initialize("IMAGE");
            // 
            // celldataRowTemplate2column12
            // 
            this.celldataRowTemplate2column12.Initialize("ACTION");
            // 
            // columnManagerRow2
            // 
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column1);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column11);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column12);
            this.columnManagerRow2.Height = 16;
            // 
            // cellcolumnManagerRow2column1
            // 
            this.cellcolumnManagerRow2column1.Initialize("RECIPIENT");
            // 
            // cellcolumnManagerRow2column11
            // 
            this.cellcolumnManagerRow2column11.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow2column12
            // 
            this.cellcolumnManagerRow2column12.Initialize("ACTION");
            // 
            // filterRow
            // 
            this.filterRow.AllowCellNavigation = true;
            this.filterRow.Cells.Add(this.cellvalueRow1DATE_SENT);
            this.filterRow.Cells.Add(this.cellvalueRow1SENDER);
            this.filterRow.Cells.Add(this.cellvalueRow1RECIPIENTS);
            this.filterRow.Cells.Add(this.cellvalueRow1SUBJECT);
            this.filterRow.Cells.Add(this.cellvalueRow1SIZE);
            this.filterRow.Cells.Add(this.cellvalueRow1IMAGE);
            this.filterRow.Cells.Add(this.cellvalueRow1ACTION);
            this.filterRow.Cells.Add(this.cellvalueRow1IP_ADDRESS);
            this.filterRow.Height = 21;
            // 
            // cellvalueRow1DATE_SENT
            // 
            this.cellvalueRow1DATE_SENT.CanBeCurrent = false;
            this.cellvalueRow1DATE_SENT.ReadOnly = true;
            this.cellvalueRow1DATE_SENT.Initialize("DATE_SENT");
            // 
            // cellvalueRow1SENDER
            // 
            this.cellvalueRow1SENDER.BackColor = System.Drawing.Color.White;
            this.cellvalueRow1SENDER.CanBeCurrent = true;
            this.cellvalueRow1SENDER.ReadOnly = false;
            this.cellvalueRow1SENDER.ValueChanged += new System.EventHandler(this.cellvalueRow1SENDER_ValueChanged);
            this.cellvalueRow1SENDER.Initialize("SENDER");
            // 
            // cellvalueRow1RECIPIENTS
            // 
            this.cellvalueRow1RECIPIENTS.BackColor = System.Drawing.Color.White;
            this.cellvalueRow1RECIPIENTS.CanBeCurrent = true;
            this.cellvalueRow1RECIPIENTS.ReadOnly = false;
            this.cellvalueRow1RECIPIENTS.ValueChanged += new System.EventHandler(this.cellvalueRow1SENDER_ValueChanged);
            this.cellvalueRow1RECIPIENTS.Initialize("RECIPIENTS");
            // 
            // cellvalueRow1SUBJECT
            // 
            this.cellvalueRow1SUBJECT.BackColor = System.Drawing.Color.White;
            this.cellvalueRow1SUBJECT.CanBeCurrent = true;
            this.cellvalueRow1SUBJECT.ReadOnly = false;
            this.cellvalueRow1SUBJECT.ValueChanged += new System.EventHandler(this.cellvalueRow1SENDER_ValueChanged);
            this.cellvalueRow1SUBJECT.Initialize("SUBJECT");
            // 
            // cellvalueRow1SIZE
            // 
            this.cellvalueRow1SIZE.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellvalueRow1SIZE.BackgroundImage")));
            this.cellvalueRow1SIZE.BackgroundImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.cellvalueRow1SIZE.CanBeCurrent = false;
            this.cellvalueRow1SIZE.ReadOnly = true;
            this.cellvalueRow1SIZE.Initialize("SIZE");
            // 
            // cellvalueRow1IMAGE
            // 
            this.cellvalueRow1IMAGE.CanBeCurrent = false;
            this.cellvalueRow1IMAGE.ReadOnly = true;
            this.cellvalueRow1IMAGE.Click += new System.EventHandler(this.cellvalueRow1IMAGE_Click);
            this.cellvalueRow1IMAGE.Initialize("IMAGE");
            // 
            // cellvalueRow1ACTION
            // 
            this.cellvalueRow1ACTION.BackColor = System.Drawing.Color.White;
            this.cellvalueRow1ACTION.CanBeCurrent = true;
            this.cellvalueRow1ACTION.ReadOnly = false;
            this.cellvalueRow1ACTION.ValueChanged += new System.EventHandler(this.cellvalueRow1SENDER_ValueChanged);
            this.cellvalueRow1ACTION.Initialize("ACTION");
            // 
            // cellvalueRow1IP_ADDRESS
            // 
            this.cellvalueRow1IP_ADDRESS.CanBeCurrent = true;
            this.cellvalueRow1IP_ADDRESS.ReadOnly = false;
            this.cellvalueRow1IP_ADDRESS.ValueChanged += new System.EventHandler(this.cellvalueRow1SENDER_ValueChanged);
            this.cellvalueRow1IP_ADDRESS.Initialize("IP_ADDRESS");
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column13);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column14);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column15);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column16);
            this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column17);
            this.columnManagerRow1.Height = 16;
            // 
            // cellcolumnManagerRow1column11
            // 
            this.cellcolumnManagerRow1column11.Initialize("DATE_SENT");
            // 
            // cellcolumnManagerRow1column12
            // 
            this.cellcolumnManagerRow1column12.Initialize("SENDER");
            // 
            // cellcolumnManagerRow1column13
            // 
            this.cellcolumnManagerRow1column13.Initialize("RECIPIENTS");
            // 
            // cellcolumnManagerRow1column14
            // 
            this.cellcolumnManagerRow1column14.Initialize("SUBJECT");
            // 
            // cellcolumnManagerRow1column15
            // 
            this.cellcolumnManagerRow1column15.Initialize("SIZE");
            // 
            // cellcolumnManagerRow1column1
            // 
            this.cellcolumnManagerRow1column1.Initialize("IMAGE");
            // 
            // cellcolumnManagerRow1column16
            // 
            this.cellcolumnManagerRow1column16.Initialize("ACTION");
            // 
            // cellcolumnManagerRow1column17
            // 
            this.cellcolumnManagerRow1column17.Initialize("IP_ADDRESS");
            // 
            // panelMessages
            // 
            this.panelMessages.Controls.Add(this.lblShowLast);
            this.panelMessages.Controls.Add(this.panel3);
            this.panelMessages.Controls.Add(this.comboShowLast);
            this.panelMessages.Controls.Add(this.panel4);
            this.panelMessages.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMessages.Location = new System.Drawing.Point(8, 167);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(748, 21);
            this.panelMessages.TabIndex = 60;
            // 
            // lblShowLast
            // 
            this.lblShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblShowLast.Location = new System.Drawing.Point(531, 0);
            this.lblShowLast.Name = "lblShowLast";
            this.lblShowLast.Size = new System.Drawing.Size(100, 21);
            this.lblShowLast.TabIndex = 62;
            this.lblShowLast.Text = "show the last";
            this.lblShowLast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(631, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(4, 21);
            this.panel3.TabIndex = 67;
            // 
            // comboShowLast
            // 
            this.comboShowLast.AllowFreeText = false;
            this.comboShowLast.CanSelect = false;
            this.comboShowLast.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
            new Xceed.Editors.ColumnInfo("Column1", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.None, true)});
            this.comboShowLast.Controls.Add(this.btnShowLast);
            this.comboShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.comboShowLast.DropDownButton = this.btnShowLast;
            this.comboShowLast.DropDownControl.Size = new System.Drawing.Size(107, 96);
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
            this.comboShowLast.Location = new System.Drawing.Point(635, 0);
            this.comboShowLast.Name = "comboShowLast";
            this.comboShowLast.Size = new System.Drawing.Size(109, 21);
            this.comboShowLast.TabIndex = 65;
            this.comboShowLast.TextBoxArea.CanSelect = false;
            this.comboShowLast.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboShowLast.TextBoxArea.HideCaret = true;
            this.comboShowLast.TextBoxArea.Name = "";
            this.comboShowLast.TextBoxArea.ReadOnly = true;
            this.comboShowLast.TextBoxArea.TabIndex = 0;
            this.comboShowLast.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboShowLast_TextBoxArea_MouseDown);
            this.comboShowLast.UIStyle = Xceed.UI.UIStyle.Office2003;
            this.comboShowLast.SelectedIndexChanged += new System.EventHandler(this.comboShowLast_SelectedIndexChanged);
            // 
            // btnShowLast
            // 
            this.btnShowLast.BackColor = System.Drawing.SystemColors.Control;
            this.btnShowLast.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Down, Xceed.Editors.ButtonImageType.ArrowDown);
            this.btnShowLast.CanSelect = false;
            this.btnShowLast.CausesValidation = false;
            this.btnShowLast.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnShowLast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnShowLast.Location = new System.Drawing.Point(91, 0);
            this.btnShowLast.Name = "btnShowLast";
            this.btnShowLast.Size = new System.Drawing.Size(16, 19);
            this.btnShowLast.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(744, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(4, 21);
            this.panel4.TabIndex = 66;
            // 
            // visualGridElementStyle7
            // 
            this.visualGridElementStyle7.BackColor = System.Drawing.Color.White;
            // 
            // visualGridElementStyle8
            // 
            this.visualGridElementStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(8, 436);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(748, 8);
            this.splitter1.TabIndex = 62;
            this.splitter1.TabStop = false;
            // 
            // panelLeft2
            // 
            this.panelLeft2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft2.Location = new System.Drawing.Point(0, 115);
            this.panelLeft2.Name = "panelLeft2";
            this.panelLeft2.Size = new System.Drawing.Size(8, 329);
            this.panelLeft2.TabIndex = 63;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(756, 115);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(8, 329);
            this.panelRight.TabIndex = 64;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtHTML);
            this.panel2.Controls.Add(this.tsDetails);
            this.panel2.Controls.Add(this.toolBarMessage);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(746, 118);
            this.panel2.TabIndex = 70;
            // 
            // txtHTML
            // 
            this.txtHTML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHTML.Location = new System.Drawing.Point(0, 26);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.Size = new System.Drawing.Size(746, 71);
            this.txtHTML.TabIndex = 6;
            this.txtHTML.TabStop = false;
            this.txtHTML.Visible = false;
            // 
            // tsDetails
            // 
            this.tsDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsDetails.ItemsImageList = this.imageListTabs;
            this.tsDetails.Location = new System.Drawing.Point(0, 97);
            this.tsDetails.Name = "tsDetails";
            this.tsDetails.Size = new System.Drawing.Size(746, 21);
            this.tsDetails.TabIndex = 7;
            this.tsDetails.Text = "tsDetails";
            this.tsDetails.SelectedItemChanged += new System.EventHandler(this.tsDetails_SelectedItemChanged);
            // 
            // imageListTabs
            // 
            this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabs.ImageStream")));
            this.imageListTabs.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListTabs.Images.SetKeyName(0, "");
            this.imageListTabs.Images.SetKeyName(1, "");
            this.imageListTabs.Images.SetKeyName(2, "");
            this.imageListTabs.Images.SetKeyName(3, "");
            this.imageListTabs.Images.SetKeyName(4, "");
            this.imageListTabs.Images.SetKeyName(5, "");
            // 
            // toolBarMessage
            // 
            this.toolBarMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolBarMessage.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.lblDetailsCaption,
            this.toolPrint});
            this.toolBarMessage.Location = new System.Drawing.Point(0, 0);
            this.toolBarMessage.Name = "toolBarMessage";
            this.toolBarMessage.Size = new System.Drawing.Size(746, 26);
            this.toolBarMessage.TabIndex = 5;
            this.toolBarMessage.Text = "toolBarMessage";
            this.toolBarMessage.Resize += new System.EventHandler(this.toolBarMessage_Resize);
            // 
            // lblDetailsCaption
            // 
            this.lblDetailsCaption.Name = "lblDetailsCaption";
            this.lblDetailsCaption.Text = "details:";
            this.lblDetailsCaption.Width = 150;
            // 
            // toolPrint
            // 
            this.toolPrint.Enabled = false;
            this.toolPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolPrint.Image")));
            this.toolPrint.Name = "toolPrint";
            this.toolPrint.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPrint_Click);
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
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(8, 312);
            this.splitter2.MinSize = 100;
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(748, 4);
            this.splitter2.TabIndex = 71;
            this.splitter2.TabStop = false;
            // 
            // contextMenuBarItems
            // 
            this.contextMenuBarItems.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.contextMenuBarItems.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemParent});
            this.contextMenuBarItems.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBarItems.Name = "contextMenuBarItems";
            this.contextMenuBarItems.Size = new System.Drawing.Size(764, 24);
            this.contextMenuBarItems.TabIndex = 72;
            this.contextMenuBarItems.Text = "contextMenuBarItems";
            this.contextMenuBarItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.Office2007;
            this.contextMenuBarItems.Visible = false;
            // 
            // contextMenuItemParent
            // 
            this.contextMenuItemParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemWhitelistParent,
            this.contextMenuItemBlacklistParent,
            this.contextMenuItemSep1,
            this.contextMenuItemDetails,
            this.contextMenuItemExport,
            this.contextMenuItemSep2,
            this.contextMenuItemRefresh,
            this.menuItemSaveXml});
            this.contextMenuItemParent.Name = "contextMenuItemParent";
            this.contextMenuItemParent.Text = "contextMenuItemParent";
            // 
            // contextMenuItemWhitelistParent
            // 
            this.contextMenuItemWhitelistParent.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemWhitelistParent.Image")));
            this.contextMenuItemWhitelistParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemWhitelistEmail,
            this.contextMenuItemWhitelistDomain,
            this.contextMenuItemWhitelistIP});
            this.contextMenuItemWhitelistParent.Name = "contextMenuItemWhitelistParent";
            this.contextMenuItemWhitelistParent.Text = "contextMenuItemWhitelistParent";
            // 
            // contextMenuItemWhitelistEmail
            // 
            this.contextMenuItemWhitelistEmail.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemWhitelistEmail.Image")));
            this.contextMenuItemWhitelistEmail.Name = "contextMenuItemWhitelistEmail";
            this.contextMenuItemWhitelistEmail.Text = "contextMenuItemWhitelistEmail";
            this.contextMenuItemWhitelistEmail.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistEmail_Click);
            // 
            // contextMenuItemWhitelistDomain
            // 
            this.contextMenuItemWhitelistDomain.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemWhitelistDomain.Image")));
            this.contextMenuItemWhitelistDomain.Name = "contextMenuItemWhitelistDomain";
            this.contextMenuItemWhitelistDomain.Text = "contextMenuItemWhitelistDomain";
            this.contextMenuItemWhitelistDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistDomain_Click);
            // 
            // contextMenuItemWhitelistIP
            // 
            this.contextMenuItemWhitelistIP.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemWhitelistIP.Image")));
            this.contextMenuItemWhitelistIP.Name = "contextMenuItemWhitelistIP";
            this.contextMenuItemWhitelistIP.Text = "contextMenuItemWhitelistIP";
            this.contextMenuItemWhitelistIP.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemWhitelistIP_Click);
            // 
            // contextMenuItemBlacklistParent
            // 
            this.contextMenuItemBlacklistParent.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemBlacklistParent.Image")));
            this.contextMenuItemBlacklistParent.Items.AddRange(new Xceed.SmartUI.SmartItem[] {
            this.contextMenuItemBlacklistEmail,
            this.contextMenuItemBlacklistDomain,
            this.contextMenuItemBlacklistIP});
            this.contextMenuItemBlacklistParent.Name = "contextMenuItemBlacklistParent";
            this.contextMenuItemBlacklistParent.Text = "contextMenuItemBlacklistParent";
            // 
            // contextMenuItemBlacklistEmail
            // 
            this.contextMenuItemBlacklistEmail.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemBlacklistEmail.Image")));
            this.contextMenuItemBlacklistEmail.Name = "contextMenuItemBlacklistEmail";
            this.contextMenuItemBlacklistEmail.Text = "contextMenuItemBlacklistEmail";
            this.contextMenuItemBlacklistEmail.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistEmail_Click);
            // 
            // contextMenuItemBlacklistDomain
            // 
            this.contextMenuItemBlacklistDomain.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemBlacklistDomain.Image")));
            this.contextMenuItemBlacklistDomain.Name = "contextMenuItemBlacklistDomain";
            this.contextMenuItemBlacklistDomain.Text = "contextMenuItemBlacklistDomain";
            this.contextMenuItemBlacklistDomain.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistDomain_Click);
            // 
            // contextMenuItemBlacklistIP
            // 
            this.contextMenuItemBlacklistIP.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemBlacklistIP.Image")));
            this.contextMenuItemBlacklistIP.Name = "contextMenuItemBlacklistIP";
            this.contextMenuItemBlacklistIP.Text = "contextMenuItemBlacklistIP";
            this.contextMenuItemBlacklistIP.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemBlacklistIP_Click);
            // 
            // contextMenuItemSep1
            // 
            this.contextMenuItemSep1.Name = "contextMenuItemSep1";
            // 
            // contextMenuItemDetails
            // 
            this.contextMenuItemDetails.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemDetails.Image")));
            this.contextMenuItemDetails.Name = "contextMenuItemDetails";
            this.contextMenuItemDetails.Text = "contextMenuItemDetails";
            this.contextMenuItemDetails.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuDetails_Click);
            // 
            // contextMenuItemExport
            // 
            this.contextMenuItemExport.Image = ((System.Drawing.Image)(resources.GetObject("contextMenuItemExport.Image")));
            this.contextMenuItemExport.Name = "contextMenuItemExport";
            this.contextMenuItemExport.Text = "contextMenuItemExport";
            this.contextMenuItemExport.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.contextMenuItemExport_Click);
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
            // menuItemSaveXml
            // 
            this.menuItemSaveXml.Name = "menuItemSaveXml";
            this.menuItemSaveXml.Text = "Save XML";
            this.menuItemSaveXml.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.menuItemSaveXml_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 10000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // winPanel1
            // 
            this.winPanel1.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Client3D;
            this.winPanel1.Controls.Add(this.gridItems);
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.winPanel1.Location = new System.Drawing.Point(8, 192);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(748, 120);
            this.winPanel1.TabIndex = 73;
            this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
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
            // dateEditor1.TemplateControl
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
            this.dateEditor1.TemplateControl.DropDownControl.WeekDaysHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dateEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.dateEditor1.TemplateControl.Name = "";
            this.dateEditor1.TemplateControl.TabIndex = 0;
            this.dateEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
            this.dateEditor1.TemplateControl.Value = new System.DateTime(2006, 9, 1, 0, 0, 0, 0);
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
            // numericEditor2.TemplateControl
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
            // numericEditor3.TemplateControl
            // 
            this.numericEditor3.TemplateControl.AllowDropDown = false;
            this.numericEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
            this.numericEditor3.TemplateControl.Controls.Add(this.numericEditor3.TemplateControl.TextBoxArea);
            this.numericEditor3.TemplateControl.DropDownControl.CausesValidation = false;
            this.numericEditor3.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
            this.numericEditor3.TemplateControl.DropDownControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
            this.numericEditor3.TemplateControl.Name = "";
            this.numericEditor3.TemplateControl.TabIndex = 0;
            this.numericEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
            // winPanel2
            // 
            this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Client3D;
            this.winPanel2.Controls.Add(this.panel2);
            this.winPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.winPanel2.Location = new System.Drawing.Point(8, 316);
            this.winPanel2.Name = "winPanel2";
            this.winPanel2.Size = new System.Drawing.Size(748, 120);
            this.winPanel2.TabIndex = 74;
            this.winPanel2.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // winPanel4
            // 
            this.winPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel4.Location = new System.Drawing.Point(8, 188);
            this.winPanel4.Name = "winPanel4";
            this.winPanel4.Size = new System.Drawing.Size(748, 4);
            this.winPanel4.TabIndex = 76;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDesc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 115);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(748, 52);
            this.panel1.TabIndex = 96;
            // 
            // lblDesc
            // 
            this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDesc.Location = new System.Drawing.Point(5, 5);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(738, 42);
            this.lblDesc.TabIndex = 0;
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucDefTaskpad
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.winPanel4);
            this.Controls.Add(this.panelMessages);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.winPanel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft2);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.smartToolBar1);
            this.Controls.Add(this.contextMenuBar);
            this.Controls.Add(this.contextMenuBarItems);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Name = "ucDefTaskpad";
            this.Size = new System.Drawing.Size(764, 444);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smartToolBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panelMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast.DropDownControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboShowLast)).EndInit();
            this.comboShowLast.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItems)).EndInit();
            this.winPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditor1.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor4.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor5.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor2.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEditor3.TemplateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor6.TemplateControl)).EndInit();
            this.winPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Writes the stored XML of the single selected entry to a file the user picks. It fetches
        /// and deserializes the data the same way the details view does, but only after the dialog
        /// is confirmed. The menu item is shown only when SYS_HISTORY_SHOW_SAVE_XML is set.
        /// </summary>
        private void menuItemSaveXml_Click(object sender, SmartItemClickEventArgs e)
        {
            if (gridItems.SelectedRows.Count == 1)
            {
                using (var sfd = new SaveFileDialog())
                {
                    if (sfd.ShowDialog(this) == DialogResult.OK)
                    {
                        IHistoryEx h = (IHistoryEx)((DataRow)gridItems.SelectedRows[0]).Tag;
                        IHistoryListEx hl = (IHistoryListEx)RemoteUtils.Connect(Installation.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);
                        byte[] data = hl.GetItemData(Installation.Id, h.Id);
                        XmlDocument xml = XmlUtils.LoadXmlDocumentXml((string)BinarySerialize.ToObject(data));
                        xml.Save(sfd.FileName);
                    }
                }
            }
        }


	}
}
