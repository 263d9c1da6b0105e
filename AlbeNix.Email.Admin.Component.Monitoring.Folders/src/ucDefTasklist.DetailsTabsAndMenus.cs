/*
 * Builds and manages the message details tab strip for a monitoring folder view, and handles the
 * folder and item context menus. Picking a body part in the tree drops the per-part tabs and
 * builds new header and content tabs from its content type or its TNEF body. Picking a tab puts
 * that tab's control in the details panel, asking the user before HTML is rendered. The menu
 * handlers print the current tab, create, edit or delete the folder, refresh, show an item's XML,
 * or pass on to btnDeliver_Click. LastSelectedTab and WarningDisplayed carry state from one tab
 * selection to the next.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Xceed.Grid;
using Xceed.Editors;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.UI;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using System.Drawing.Printing;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTasklist : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTasklist
	{		
		#region Implementation

		/// <summary>
		/// Rebuilds the details tabs for the tree item now selected and then selects the first tab;
		/// any failure is shown as an error message box.
		/// </summary>
		private void treeviewItems_SelectedItemChanged(object sender, EventArgs e)
		{
			try
			{
				using (SleepCursor sleepCursor = new SleepCursor(this.FindForm()))
				{
					// Remove old tabs
					for (int count = 0; count < tsDetails.Items.Count; count++)
					{
						// Only tabs whose details control has AlwaysShow false are removed; tabs
						// with any other Tag type, or with AlwaysShow true, stay in place.
						if ((tsDetails.Items[count].Tag is ucMessageDetailsHTML) && !((ucMessageDetailsHTML)tsDetails.Items[count].Tag).AlwaysShow)
						{
							tsDetails.Items.RemoveAt(count);
							// RemoveAt shifts later tabs down one index, so stepping back and
							// letting the loop add one checks that same index again; without this
							// a tab right after a removed one would be skipped.
							count--;
						}
						else if ((tsDetails.Items[count].Tag is ucMessageDetailsRTF) && !((ucMessageDetailsRTF)tsDetails.Items[count].Tag).AlwaysShow)
						{
							tsDetails.Items.RemoveAt(count);
							count--;
						}
						else if ((tsDetails.Items[count].Tag is ucMessageDetailsText) && !((ucMessageDetailsText)tsDetails.Items[count].Tag).AlwaysShow)
						{
							tsDetails.Items.RemoveAt(count);
							count--;
						}
					}

					// Create new tabs
					if ((treeviewItems.SelectedItem != null) && (treeviewItems.SelectedItem.Tag is IMonitoringEmailBodyPart))
					{
						// Every tab is inserted at index 0, so a tab added later comes before the
						// ones already there. For HTML the order becomes Headers, then Source
						// before Headers, then HTML at 0 or 1, giving HTML, Source, Headers or
						// Source, HTML, Headers.
						IMonitoringEmailBodyPart bodyPart = (IMonitoringEmailBodyPart)treeviewItems.SelectedItem.Tag;

						// Headers
						Xceed.SmartUI.Controls.TabStrip.Tab tabHeaders = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HEADERS"), 0);
						tabHeaders.Tag = new ucMessageDetailsText(bodyPart.Headers, false);
						this.tsDetails.Items.Insert(0, tabHeaders);

						// Content
						using (MemoryStream messageBody = new MemoryStream(bodyPart.Content == null ? new byte[] { } : bodyPart.Content))
						{
							// With encoding detection on, a byte order mark picks the encoding and
							// UTF-8 is used otherwise; a null Content is read as an empty string.
							using (StreamReader message = new StreamReader(messageBody, true))
							{
								string content = message.ReadToEnd();

								// The type must match exactly after lowercasing, so a value with
								// added parameters picks no branch here. A null ContentType throws
								// and ends in the error message box.
								if (bodyPart.ContentType.ToLower().Equals("text/html"))
								{
									Xceed.SmartUI.Controls.TabStrip.Tab tabSource = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTMLSOURCE"), 0);
									tabSource.Tag = new ucMessageDetailsText(content, false);
									this.tsDetails.Items.Insert(0, tabSource);

									Xceed.SmartUI.Controls.TabStrip.Tab tabHTML = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML"), 0);
									tabHTML.Tag = new ucMessageDetailsHTML(content, this.treeviewItems, false);
									// Tabs are now Source, Headers; the parameter (false by
									// default) decides whether HTML goes before Source at 0 or
									// after it at 1.
									if (Installation.GetSystemParameter("SYS_MONITORING_FOLDER_HTMLTABFIRST", false))
										this.tsDetails.Items.Insert(0, tabHTML);
									else
										this.tsDetails.Items.Insert(1, tabHTML);
								}
								else if (bodyPart.ContentType.ToLower().Equals("text/plain"))
								{
									Xceed.SmartUI.Controls.TabStrip.Tab tabText = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_PLAINTEXT"), 0);
									tabText.Tag = new ucMessageDetailsText(content, false);
									this.tsDetails.Items.Insert(0, tabText);
								}
								else if (bodyPart.ContentType.ToLower().Equals("application/rtf"))
								{
									Xceed.SmartUI.Controls.TabStrip.Tab tabText = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RTF"), 0);
									tabText.Tag = new ucMessageDetailsRTF(content, false);
									this.tsDetails.Items.Insert(0, tabText);
								}
								else if (bodyPart.TnefBody != null)
								{
									// The TNEF body is used only when the MIME type matched none
									// of the three types above, and its decoded text replaces the
									// content read earlier.
									using (StreamEx tnefStream = new StreamEx(new MemoryStream(bodyPart.TnefBody.Content)))
									{
										byte[] byteContent = tnefStream.ReadAll();
										// With more than two bytes and a zero second byte, the
										// data is taken as UTF-16 little-endian; for example 'A'
										// is stored as 41 00. Other data goes through a reader
										// that detects the byte order mark.
										if (byteContent.Length > 2 && byteContent[1] == 0)
											content = Encoding.Unicode.GetString(byteContent);
										else
											using (StreamReader sr = new StreamReader(new MemoryStream(byteContent), true))
												content = sr.ReadToEnd();
										// Formats other than the three handled here add no content
										// tab, so only the Headers tab is shown.
										switch (bodyPart.TnefBody.Format)
										{
											case MonitoringEmailTnefBodyFormatEnum.HTML:
												Xceed.SmartUI.Controls.TabStrip.Tab tabSource = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTMLSOURCE"), 0);
												tabSource.Tag = new ucMessageDetailsText(content, false);
												this.tsDetails.Items.Insert(0, tabSource);

												Xceed.SmartUI.Controls.TabStrip.Tab tabHTML = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML"), 0);
												tabHTML.Tag = new ucMessageDetailsHTML(content, this.treeviewItems, false);
												if (Installation.GetSystemParameter("SYS_MONITORING_FOLDER_HTMLTABFIRST", false))
													this.tsDetails.Items.Insert(0, tabHTML);
												else
													this.tsDetails.Items.Insert(1, tabHTML);
												break;
											case MonitoringEmailTnefBodyFormatEnum.RTF:
												Xceed.SmartUI.Controls.TabStrip.Tab tabText = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RTF"), 0);
												tabText.Tag = new ucMessageDetailsRTF(content, false);
												this.tsDetails.Items.Insert(0, tabText);
												break;
											case MonitoringEmailTnefBodyFormatEnum.PlainText:
												// Switch sections share one scope, so this reuses
												// the tabText variable declared in the RTF case.
												tabText = new Xceed.SmartUI.Controls.TabStrip.Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_PLAINTEXT"), 0);
												tabText.Tag = new ucMessageDetailsText(content, false);
												this.tsDetails.Items.Insert(0, tabText);
												break;
										}
									}
								}
							}
						}
					}

					// Select first tab
					this.tsDetails.Items.SelectFirstItem();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTDISPLAYBODYPARTDETAILS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Shows the selected tab's control in the details panel, sets the Print button, and
		/// records the tab for a later restore.
		/// </summary>
		private void tsDetails_SelectedItemChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.tsDetails.SelectedItem != null)
				{
					// WarningDisplayed is set before asking, so restoring the previous tab does not
					// ask again. Declining returns to that tab, skips loading and clears the flag,
					// so selecting the HTML tab again asks again; the HTML is never rendered unless
					// the user agrees.
					if ((this.tsDetails.SelectedItem.Tag is ucMessageDetailsHTML) && (this.tsDetails.SelectedItem.Text.Equals(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML")) && !this.WarningDisplayed))
					{
						this.WarningDisplayed = true;
						if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABSHTMLWARNING"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
						{
							this.tsDetails.SelectedItem = LastSelectedTab;
							this.WarningDisplayed = false;
							return;
						}
					}

					// The HTML is loaded only when its tab is selected, never when the tab is
					// built.
					if (this.tsDetails.SelectedItem.Tag is ucMessageDetailsHTML)
						((ucMessageDetailsHTML)this.tsDetails.SelectedItem.Tag).LoadDocument();

					// The new control is added before older ones are removed from the front, so
					// the panel ends up holding only the most recently added control.
					this.panelMessageDetails.Controls.Add((Control)this.tsDetails.SelectedItem.Tag);

					while (this.panelMessageDetails.Controls.Count > 1)
						this.panelMessageDetails.Controls.RemoveAt(0);
				}
				else
				{
					this.panelMessageDetails.Controls.Clear();
				}

				try
				{
					// Print needs both a selected tab and at least one installed printer; any
					// failure while listing printers disables printing.
					this.toolPrint.Enabled = (this.tsDetails.SelectedItem != null && PrinterSettings.InstalledPrinters.Count > 0);
				}
				catch
				{
					this.toolPrint.Enabled = false;
				}

				// Kept even when it is null; the HTML warning uses it as the tab to go back to
				// when the user declines.
				this.LastSelectedTab = ((Xceed.SmartUI.Controls.TabStrip.Tab)this.tsDetails.SelectedItem);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}
		
		#region Context menu items

		private void gridItems_Sorted(object sender, EventArgs e)
		{
			// Needed to correct grid repainting issues
			this.gridItems.Width += 1;
		}

		/// <summary>
		/// Prints through the control in the selected tab's Tag; a Tag of any other type does
		/// nothing.
		/// </summary>
		private void toolPrint_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if ((tsDetails.SelectedItem != null) && (tsDetails.SelectedItem.Tag != null))
				{
					if (this.tsDetails.SelectedItem.Tag is ucMessageDetailsHTML)
					{
						((ucMessageDetailsHTML)this.tsDetails.SelectedItem.Tag).Print();
					}
					else if (this.tsDetails.SelectedItem.Tag is ucMessageDetailsRTF)
					{
						((ucMessageDetailsRTF)this.tsDetails.SelectedItem.Tag).Print();
					}
					else if (this.tsDetails.SelectedItem.Tag is ucMessageDetailsText)
					{
						((ucMessageDetailsText)this.tsDetails.SelectedItem.Tag).Print();
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuNewFolder_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Only the folder owner can act here. While Loading is set the click is ignored,
				// and remote objects are refreshed only when the create permission holds and the
				// wizard reports success.
				if (this.Permissions.Owner)
				{
					if (Loading)
						return;

					if (this.Permissions.Create && this.Folder.NewItemWizard(ResourceUtils.GetString("PP4_FOLDERS_WIZARD_CAPTION"), "", "", false))
						this.Folder.Component.RefreshRemoteObjects();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuFolderProperties_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if (this.Permissions.Owner)
				{
					// Remote objects are refreshed before UpdateInformation, so the view reloads
					// data that already includes the saved properties.
					if (this.Folder.ItemProperties(this.FindForm(), this.Folder.Component.GetPropertyPages(null), this.Folder, ResourceUtils.GetString("PP4_FOLDERS_PROPERTIES_CAPTION", this.Folder.Name), ResourceUtils.GetString("PP4_FOLDERS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_FOLDERS_PROPERTIES_LBLTITLEDESC"), "", "", false))
					{
						this.Folder.Component.RefreshRemoteObjects();
						this.UpdateInformation();
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuDeleteFolder_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				// Confirmation is asked before the item count is checked, so a folder that is not
				// empty is refused only after the user says yes.
				if (this.Permissions.Owner && (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_QUESTION", this.lblCaption.Text), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
				{
					if (this.mfis.ItemCount(this.Installation.Id, this.Folder.Id) > 0)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("TREEVIEWUTILS_DELETE_FOLDER_ERROR_FOLDERNOTEMPTY"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					using (TableMonitoringFolder tmf = new TableMonitoringFolder(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The folder row is deleted first; the tree node is removed and remote
						// objects refreshed only if that call does not throw.
						tmf.DeleteMonitoringFolder((IMonitoringFolder)(IAlbeNixEmailMonitoringFolder)this.Folder);
					}

					this.Folder.ParentNode.ParentItem.Items.Remove(this.Folder.ParentNode);
					this.Folder.Component.RefreshRemoteObjects();
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuItemRefresh_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				this.UpdateInformation();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}
		}

		private void contextMenuDetails_Click(object sender, SmartItemClickEventArgs e)
		{
			// Acts only when exactly one grid row is selected; zero or several selected rows do
			// nothing.
			if ( this.gridItems.SelectedRows.Count == 1 )
			{
				XmlDocument availableXml = new XmlDocument();

				// The progress form is disposed once the XML has loaded, before the details dialog
				// opens.
				using (ProgressForm pf = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
				{
					IMonitoringFolderItem folderItem = (IMonitoringFolderItem)((GridElement)this.gridItems.SelectedRows[0]).Tag;
					using ( MemoryStream ms = new MemoryStream( this.mfis.GetXmlContent( folderItem ) ))
						availableXml.Load(ms);
				}

				using (frmXmlDetails frm = new frmXmlDetails(availableXml))
					frm.ShowDialog(this.FindForm());
			}
		}

		private void contextMenuItemDeliverNew_Click(object sender, SmartItemClickEventArgs e)
		{
			// Menu delivery shares the delivery button's handler, passing the same sender with
			// new, empty event args.
			this.btnDeliver_Click(sender, new EventArgs());
		}	
		#endregion

		#endregion
		
	}
}
