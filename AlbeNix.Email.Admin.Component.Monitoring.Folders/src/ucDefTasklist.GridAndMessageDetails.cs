/*
 * Fills a grid with the items of one monitoring folder, fetched over a remote connection, and
 * shows the details of the message the user selects. UpdateInformation connects, stores the
 * connection in mfis, reads the item count and the items (one page or all), and builds one row per
 * item with the item kept in the row's Tag. The selection handler later reuses mfis and that Tag
 * to fetch the full message, fill the header labels, attachment tools and body-part tree, and mark
 * the item read. The shared Loading flag makes selection changes be ignored while the grid is
 * being rebuilt. Key and mouse handlers lead to the paging button handlers and to a context menu
 * shaped by permissions and the selection count.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;	

    using QuariTo.Common;
	using QuariTo.AlbeNix.Email.Resources;
    using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.Admin.Common;
    using QuariTo.AlbeNix.Email.Monitoring.Folders;
    using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter;

	using Xceed.SmartUI;
    using Xceed.Grid;
    using Xceed.Editors;
    using Xceed.Utils.Collections;
	using Xceed.SmartUI.Controls.TreeView;
    using Xceed.SmartUI.Controls.ToolBar;
    using Xceed.SmartUI.Controls.MenuBar;
    using Xceed.SmartUI.Controls.TabStrip;
	using Label=System.Windows.Forms.Label; 
    using Control=System.Windows.Forms.Control;

	public partial class ucDefTasklist : ucBaseTasklist
	{
        #region UpdateInformation

        /// <summary>
        /// Rebuilds the grid from the server. The caption is set, paging is disabled and Loading is
        /// set before the grid is cleared, so selection events raised while clearing and refilling
        /// are skipped by gridItems_SelectedRowsChanged.
        /// </summary>
        public override void UpdateInformation()
        {
            try
            {
                lblCaption.Text = Folder.Name;
                lblDesc.Text = Folder.Description;
                panelPagingButtons.Enabled = false;
                Loading = true;
                ClearGrid(gridItems);
                UpdateStatusbar(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PROGRESS_WAITINGFORRESPONSE"), "", 0);
                // Lets the waiting status text repaint before the blocking connect call.
                Application.DoEvents();
                try
                {

                    // The connection kept in mfis is also used by the selection handler. If
                    // connecting fails, an error box is shown, the status and Loading are reset,
                    // and the method returns with an empty grid and the paging panel still
                    // disabled.
                    mfis = (IMonitoringFolderItems) QuariTo.Common.RemoteUtils.Connect(
                        Installation.Computer, typeof(MonitoringFolderItems),
                        QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity
                        );
                }
                catch (Exception ex)
                {
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", Installation.Computer.Name, ex.Message),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    UpdateStatusbar("", "", 0);
                    Loading = false;
                    return;
                }
                UpdateStatusbar(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PROGRESS_READINGLIST"), "", 0);
                Application.DoEvents();

                // The total count is read on every refresh but is only used when paging is on, to
                // update PagingInformation.
                int count=mfis.ItemCount(Installation.Id, Folder.Id);
                IEnumerable<IMonitoringFolderItem> items = null;
                if (EnablePaging)
                {
                    // Asks for one window of items, starting at StartEnumerateIndex and PageSize
                    // long, sorted by path descending. UpdateItemCount then feeds the total into
                    // PagingInformation, which the button and label updates below read.
                    items = mfis.Items(Installation.Id, Folder.Id, null, null, PagingInformation.StartEnumerateIndex, PagingInformation.PageSize, MonitoringFolderItemSortColumnEnum.ByPath, GenericSortDirectionEnum.Descending);
                    PagingInformation.UpdateItemCount(count);
                    Application.DoEvents();
                } else
                {
                    // Without paging, the same query and sort are used, but with 0 and -1 in place
                    // of the paging window.
                    items = mfis.Items(Installation.Id, Folder.Id, null, null, 0, -1, MonitoringFolderItemSortColumnEnum.ByPath, GenericSortDirectionEnum.Descending);
                }

                if (items != null)
                {
                    foreach (IMonitoringFolderItem item in items)
                    {
                        DataRow dr = gridItems.DataRows.AddNew();
                        // Image index: 0 is unread with no attachments, 1 is unread with
                        // attachments, 2 is read with no attachments, 3 is read with attachments.
                        // The selection handler relies on this mapping when it marks an item read.
                        if ((item.HasAttachments) && (!item.IsRead))
                            dr.Cells["IMAGE"].Value = 1;
                        else if ((!item.HasAttachments) && (item.IsRead))
                            dr.Cells["IMAGE"].Value = 2;
                        else if ((item.HasAttachments) && (item.IsRead))
                            dr.Cells["IMAGE"].Value = 3;
                        else 
                            dr.Cells["IMAGE"].Value = 0;
                        dr.Cells["DATE_SENT"].Value = item.DateProcessed;
                        dr.Cells["SENDER"].Value = item.Sender.Address;
                        // Recipients are formatted as bare addresses. Both the recipients and the
                        // subject go through ClipString with a limit of 1000 and a "..." suffix.
                        dr.Cells["RECIPIENTS"].Value = StringUtils.ClipString(item.Recipients.Format(RecipientListTypeEnum.AddressOnly),1000,"...");
                        dr.Cells["SUBJECT"].Value =StringUtils.ClipString(item.Subject,1000,"...");
                        dr.Cells["SIZE"].Value = item.SizeKB;
                        dr.Cells["INFORMATION"].Value = (item.ChallengeResponseSent) ? ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ADDITIONALINFORMATION_CHALLENGERESPONSEPENDING") : null;
                        // The item stored in Tag is what the selection handler casts back to fetch
                        // the message and set the read flag.
                        dr.Tag = item;
                        // Rows are added with Visible false. Nothing later in this method sets
                        // them visible again, so showing them rests on RestoreGrid.
                        dr.Visible = false;
                        dr.EndEdit();
                        // LeftControl is checked after each row. When it is true the loop stops
                        // with the remaining items not added, but the paging and status updates
                        // below still run.
                        if (LeftControl)
                            break;
                    }
                }

                if (EnablePaging)
                {
                    // First and previous follow CanStepBack; next and last follow CanStepForward.
                    // The Ctrl key shortcuts in gridItems_KeyUp check these same Enabled states.
                    btnFirstPage.Enabled = PagingInformation.CanStepBack();
                    btnPrevPage.Enabled = btnFirstPage.Enabled;
                    btnNextPage.Enabled = PagingInformation.CanStepForward();
                    btnLastPage.Enabled = btnNextPage.Enabled;

                    // The page number is shown 1-based: with PageNo 0 and PageCount 3 the label
                    // gets "1" and "3". With PageCount 0 it gets "0" and "0".
                    lblPage.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_PAGING_PAGENO", Convert.ToString(PagingInformation.PageCount> 0 ? PagingInformation.PageNo +1 : 0), PagingInformation.PageCount.ToString());
                    panelPagingButtons.Enabled = true;
                }


                RestoreGrid(gridItems);

                // Selection events are ignored while Loading is set, so the details panel is
                // cleared here when the refilled grid has no selected row.
                if (gridItems.SelectedRows.Count == 0)
                {
                    ClearMessageDetailsPanel();
                }

                // The item count shown is the number of grid rows added, so with paging it is the
                // rows of the current page, not the total from ItemCount.
                UpdateStatusbar("", ResourceUtils.GetString("ALLFORMS_TASKLIST_LBLITEMCOUNT",gridItems.DataRows.Count.ToString()), 0);

                // Loading is cleared only after RestoreGrid, so selection changes raised by the
                // restore do not load details.
                Loading = false;
            }
            catch (Exception exc)
            {
                // Any failure after the connection succeeds skips the final "Loading = false", so
                // it is reset here to let later selection changes load details again.
                Loading = false;
                // The paging panel is re-enabled after a failure so the user can still move to
                // another page.
                if (EnablePaging)
                    panelPagingButtons.Enabled = true;
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Ignored while Loading is set. Otherwise it clears the details, sets the action buttons
        /// from the selection count and the permissions, and loads details only when exactly one
        /// row is selected.
        /// </summary>
        private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
        {
            try
            {
                if (Loading) return;
                using (new SleepCursor(FindForm()))
                {
                    ClearMessageDetailsPanel();
                    // Deliver needs Create, Delete needs Delete and Move needs Edit, the same
                    // pairing the context menu uses.
                    btnDeliver.Enabled = (gridItems.SelectedRows.Count > 0) && Permissions.Create;
                    btnDelete.Enabled = (gridItems.SelectedRows.Count > 0) && Permissions.Delete;
                    btnMove.Enabled = (gridItems.SelectedRows.Count > 0) && Permissions.Edit;
                    if (gridItems.SelectedRows.Count == 1)
                    {
                        try
                        {
                            DataRow dr = (DataRow)gridItems.SelectedRows[0];
                            IMonitoringFolderItem item = (IMonitoringFolderItem)dr.Tag;
                            // A null message is turned into an exception, so it ends in the same
                            // "failed to load" message box as a failed remote call.
                            IMonitoringEmailMessage msg = mfis.GetMonitoringEmailMessage(item);
                            if (msg == null)
                                throw new Exception("IMonitoringEmailMessage is null");
                            DisplayMessageDetails(msg);

                            // The report nodes are created before the body-part tree is built from
                            // msg.Root.
                            CheckAndCreateReportNodes(item);    
 
	
							treeviewItems.SuspendUpdate();
							CreateBodypartTree(null, msg, msg.Root);
							treeviewItems.ResumeUpdate();

							// The item is marked read on the server only after its details are
							// shown. The row image then moves from 0 to 2 or from 1 to 3, keeping
							// the attachment state.
							if (!item.IsRead)
                            {
                                mfis.SetIsRead(item);
                                dr.BeginEdit();
                                dr.Cells["IMAGE"].Value = (item.HasAttachments) ? 3 : 2;
                                dr.EndEdit();
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOLOADMESSAGESTREAM", exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Ctrl+A selects every row on the grid. Ctrl with Home, PageUp, End or PageDown runs the
        /// matching paging handler only when paging is on and that button is enabled. The Apps key
        /// opens the context menu.
        /// </summary>
        private void gridItems_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.A:
                            // The selection is added between BeginInit and EndInit, so all rows
                            // are selected as one batch.
                            gridItems.BeginInit();
                            foreach (DataRow dr in gridItems.DataRows)
                            {
                                if (!dr.IsSelected)
                                    gridItems.SelectedRows.Add(dr);
                            }
                            gridItems.EndInit();
                            break;
                        case Keys.Home:
                            if (EnablePaging && btnFirstPage.Enabled)
                                btnFirstPage_Click(sender, new EventArgs());
                            break;
                        case Keys.Prior:
                            if (EnablePaging && btnPrevPage.Enabled)
                                btnPrevPage_Click(sender, new EventArgs());
                            break;
                        case Keys.End:
                            if (EnablePaging && btnLastPage.Enabled)
                                btnLastPage_Click(sender, new EventArgs());
                            break;
                        case Keys.Next:
                            if (EnablePaging && btnNextPage.Enabled)
                                btnNextPage_Click(sender, new EventArgs());
                            break;
                        default:
                            break;
                    }
                }
                if (e.KeyCode == Keys.Apps)
                {
                    // With a non-cell sender, ShowItemContextMenu converts this point from grid
                    // coordinates.
                    ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
                    return;
                }
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        private void gridItems_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a right-button release opens the context menu, at the mouse position.
                if (e.Button != MouseButtons.Right) return;
                ShowItemContextMenu(sender, new Point(e.X, e.Y));
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }

        #endregion

        #region Help
        private void toolHelp_Click(object sender, SmartItemClickEventArgs e)
        {
        }

        private void menuHelp_Click(object sender, EventArgs e)
        {
        }

        private void menuItemHelp_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region DisplayMessageDetails
        /// <summary>
        /// Resets the details area: the body-part tree, the tab strip, the details panel, and the
        /// text and Tag of each header label. It also removes the attachment tools and clears
        /// WarningDisplayed.
        /// </summary>
        public void ClearMessageDetailsPanel()
        {
            try
            {
                treeviewItems.Items.Clear();
                tsDetails.Items.Clear();
                panelMessageDetails.Controls.Clear();
                lblFrom.Text = "";
                lblFrom.Tag = null;
                lblDateSent.Text = "";
                lblDateSent.Tag = null;
                lblTo.Text = "";
                lblTo.Tag = null;
                lblCc.Text = "";
                lblCc.Tag = null;
                lblSubject.Text = "";
                lblSubject.Tag = null;
                // Only toolbar items tagged with a body part are removed, which are the attachment
                // tools DisplayMessageDetails adds. Other toolbar items stay.
                for (int i = 0; i < toolBarMessage.Items.Count; i++)
                {
                    if (toolBarMessage.Items[i].Tag is IMonitoringEmailBodyPart)
                    {
                        toolBarMessage.Items.RemoveAt(i);
                        // Steps back after RemoveAt so the item that shifts into slot i is checked
                        // too; otherwise two adjacent attachments would leave the second in place.
                        i--;
                    }
                }
                WarningDisplayed = false;
            }
            catch (Exception exc)
            {
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }
        #endregion

        #region Context menus

        /// <summary>
        /// When sender is a DataCell, pt is relative to that cell. The cell's row becomes current,
        /// and the selection is replaced by that row only if it was not already selected, so a
        /// right-click inside a multi-selection keeps it. The point is then converted through
        /// screen coordinates into this control's client coordinates.
        /// </summary>
        private void ShowItemContextMenu(object sender, Point pt)
        {
            try
            {
                if (sender is DataCell)
                {
                    DataCell c = (DataCell)sender;
                    gridItems.CurrentRow = (Row)c.ParentRow;
                    if (!gridItems.SelectedRows.Contains(gridItems.CurrentRow))
                    {
                        gridItems.SelectedRows.Clear();
                        gridItems.SelectedRows.Add((Row)c.ParentRow);
                    }
                    pt = c.PointToScreen(pt);
                    pt = PointToClient(pt);
                }

                else
                {
                    pt = gridItems.PointToScreen(pt);
                    pt = PointToClient(pt);
                }
                // Each menu group is shown only with its permission and a non-empty selection.
                // Details needs exactly one selected row, and each separator follows the
                // visibility of its group.
                contextMenuItemDeliverNew.Visible = Permissions.Create && (gridItems.SelectedRows.Count > 0);
                contextMenuItemDeliverToOtherNew.Visible = Permissions.Create && (gridItems.SelectedRows.Count > 0);
                contextMenuItemNewSep1.Visible = Permissions.Delete && (gridItems.SelectedRows.Count > 0);
                contextMenuItemDeleterNew.Visible = Permissions.Delete && (gridItems.SelectedRows.Count > 0);
                contextMenuItemNewSep2.Visible = Permissions.Edit && (gridItems.SelectedRows.Count > 0);
                contextMenuItemMoveNew.Visible = Permissions.Edit && (gridItems.SelectedRows.Count > 0);
                contextMenuItemNewSep3.Visible = Permissions.Edit && (gridItems.SelectedRows.Count > 0);
                contextMenuItemDetails.Visible = Permissions.Edit && (gridItems.SelectedRows.Count == 1);
				contextMenuItemNewSep4.Visible = contextMenuItemDetails.Visible;
                contextMenuItemBayesianParent.Visible = Permissions.Edit && (gridItems.SelectedRows.Count > 0);
                contextMenuItemExport.Visible = Permissions.Edit && (gridItems.SelectedRows.Count > 0);
                // Sep5 shows when either Export or the Bayesian submenu is visible.
                contextMenuItemNewSep5.Visible = contextMenuItemExport.Visible || contextMenuItemBayesianParent.Visible;

                // The menu bar is moved into this control, collapsed to zero size with layout
                // fitting off, and its parent item hidden. It is then placed at pt and the parent
                // item's drop-down is opened from there.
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
                frmException frm = new frmException(exc);
                frm.ShowDialog();
            }
        }
        #endregion

        #region message info panel
        /// <summary>
        /// Each header label keeps the raw value in Tag, the full text as tooltip, and as text a
        /// version clipped with "..." to the label width in the label's font, measured through
        /// toolBarMessage. On an error a message box is shown and the labels or tools already set
        /// stay as they are.
        /// </summary>
        private void DisplayMessageDetails(IMonitoringEmailMessage msg)
        {
            try
            {
                lblFrom.Tag = msg.From;
                lblFrom.ToolTipText = msg.From.ToString();
                lblFrom.Text = StringUtils.ClipString(toolBarMessage,lblFrom.Font,lblFrom.Width,lblFrom.Tag.ToString(),"...");
                lblTo.Tag = msg.To;
                lblTo.ToolTipText = msg.To.ToString();
                lblTo.Text = StringUtils.ClipString(toolBarMessage,lblTo.Font,lblTo.Width,lblTo.Tag.ToString(),"...");
                lblCc.Tag = msg.Cc;
                lblCc.ToolTipText = msg.Cc.ToString();
                lblCc.Text = StringUtils.ClipString(toolBarMessage,lblCc.Font,lblCc.Width,lblCc.Tag.ToString(),"...");
                lblDateSent.Tag = msg.DateSent;
                lblDateSent.ToolTipText = msg.DateSent.ToString();
                lblDateSent.Text = StringUtils.ClipString(toolBarMessage,lblDateSent.Font,lblDateSent.Width,lblDateSent.Tag.ToString(),"...");
                lblSubject.Tag = msg.Subject;
                lblSubject.ToolTipText = msg.Subject;
                lblSubject.Text = StringUtils.ClipString(toolBarMessage,lblSubject.Font,lblSubject.Width,lblSubject.Tag.ToString(),"...");
                foreach (IMonitoringEmailBodyPart attachment in msg.Attachments)
                {
                    // Attachments named winmail.dat, in any letter case, get no tool.
                    if (string.Compare(attachment.Name, "winmail.dat", true) != 0)
                    {
                        Tool t = new Tool(attachment.Name, 0);
                        t.Tag = attachment;
                        // Each attachment tool carries its body part in Tag.
                        // toolbarAttachment_Clicked receives it through that tool, and
                        // ClearMessageDetailsPanel uses the same Tag to find and remove it.
                        t.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolbarAttachment_Clicked);
                        toolBarMessage.Items.Add(t);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOSETMESSAGEINFORMATION", exc.Message),ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
        #endregion

    }

}
