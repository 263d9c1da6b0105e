/*
 * Handles the actions on the selected rows of a monitoring-folder item grid: deliver, deliver to
 * another recipient, delete and move, plus the four paging buttons. Each action handler does
 * nothing while Loading is set. It then reads the folder again by Folder.Id through
 * TableMonitoringFolder and asks the folder's confirmation question if the folder has one. Next it
 * shows an options dialog, walks the selected rows under a ProgressForm and calls mfis once per
 * item. Deliver, delete and move then remove the handled rows from the grid. Deliver and delete
 * can also add each item's sender, From, domain and IP address to whitelist or blacklist filters,
 * and report every outcome in frmAddToFilterResult. Any exception is shown in an frmException
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.SmartUI;
using Xceed.Grid;
using System.Net;
using System.Xml.Xsl;
using System.Text;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTasklist : QuariTo.AlbeNix.Email.Admin.Common.ucBaseTasklist
	{
		/// <summary>
		/// Delivers each selected item and, when the license shows anti-spam options, adds its
		/// addresses to the whitelist filters. liFiltersNotAdded gets one entry for every address
		/// or IP tried, holding either the reason it was skipped or the value AddToFilter returned.
		/// </summary>
		private void btnDeliver_Click(object sender,System.EventArgs e)
		{
			IMonitoringFolder mf;

			List<KeyValuePair<string,FilterAddSkippedEnum>> liFiltersNotAdded;

			List<DataRow> list;

			List<IEmailAddress> liEmailAddress;

			List<IPAddress> liIPAddress;

			IMonitoringFolderItem item;

			IWebManagerOptions wmo;

			frmAddToFilterResult frmResult;

			frmException ex;

			try
			{
				// While the control is loading, the click is ignored, so nothing acts on a grid
				// that is still being filled.
				if(this.Loading) return;

				if(gridItems.SelectedRows.Count > 0)
				{
					// The folder settings are read fresh on each click; if no folder matches
					// Folder.Id, the handler does nothing and shows no message.
					using(TableMonitoringFolder tableMon = new TableMonitoringFolder(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{
						mf = tableMon.GetMonitoringFolderByID(Folder.Id);
						if(mf != null)
						{
							// Answering No here returns before any dialog is shown or any item is
							// touched.
							if(mf.HasDeliveryConfirmation)
							{
								if(System.Windows.Forms.MessageBox.Show(this.FindForm(),mf.DeliveryConfirmation,ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation) == 
									System.Windows.Forms.DialogResult.No) return;
							}

							using(frmDeliverOptions form = new frmDeliverOptions())
							{
								// EnterpriseEdition and EnterpriseEditionSMTP_HSL appear in both
								// lists, so those licenses see both option groups; OfficeMail and
								// EmailAdministration see only anti-spam options.
								form.ShowAntiSpamOptions = Installation.License.Application == LicenseApplicationTypeEnum.OfficeMail || 
									Installation.License.Application == LicenseApplicationTypeEnum.EmailAdministration ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEditionSMTP_HSL ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEdition;

								form.ShowRuleOptions = Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEdition ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEditionHSL ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEditionSMTP ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEditionSMTP_HSL;

								// Cancel or closing the dialog leaves every item as it was.
								if(form.ShowDialog(this.FindForm()) != System.Windows.Forms.DialogResult.OK) return;

								liFiltersNotAdded = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

								using(ProgressForm progFrm = new ProgressForm(this.FindForm(),ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"),gridItems.SelectedRows.Count,true))
								{
									list = new List<DataRow>();
									foreach(DataRow row in gridItems.SelectedRows)
									{
										// The address and IP lists are new for each row, so each
										// item's filter adds cover only that item, while
										// liFiltersNotAdded gathers results across all rows.
										liEmailAddress = new List<IEmailAddress>();
										liIPAddress = new List<IPAddress>();
										item = (IMonitoringFolderItem)row.Tag;

										if(form.ShowAntiSpamOptions == true)
										{
											if(form.AddToEmailWhitelist == true && item.Sender.IsPostmaster == false)
												liEmailAddress.Add(new EmailAddress(item.Sender.Address));

											if(form.AddToEmailWhitelist == true && item.From.IsPostmaster == false && item.Sender.AddressHash != item.From.AddressHash)
												liEmailAddress.Add(new EmailAddress(item.From.Address));

											if(form.AddDomainToEmailWhitelist == true && item.Sender.IsPostmaster == false)
												liEmailAddress.Add(new EmailAddress(item.Sender.EmailDomain));

											if(form.AddDomainToEmailWhitelist == true && item.From.IsPostmaster == false && item.Sender.DomainHash != item.From.DomainHash)
												liEmailAddress.Add(new EmailAddress(item.From.EmailDomain));

											// IPAddress.None and IPAddress.Any mark an item
											// without a usable address and are never added.
											if(form.AddToIPWhitelist == true && !item.IpAddress.Equals(IPAddress.None) && !item.IpAddress.Equals(IPAddress.Any) && !liIPAddress.Contains(item.IpAddress))
												liIPAddress.Add(item.IpAddress);
										}

										// Delivery runs before the filter adds. If it throws, the
										// catch ends the whole loop, and rows already handled stay
										// in the grid because the removal step is never reached.
										mfis.Deliver(new User(Installation.User.Name),Environment.MachineName,item,form.ProcessFollowingRules,false);
										list.Add(row);

										if(liEmailAddress.Count > 0)
										{
											// The options are read only when the row has addresses
											// to add. The UserBasedLists setting decides the owner
											// passed to AddToFilter: null for administrators or
											// when user-based lists are off, otherwise a User
											// built from the DomainUser user part of the login
											// name.
											wmo = ((IWebManagerFunctions)mfis).GetWebManagerOptions(Installation.Id);

											foreach(IEmailAddress addr in liEmailAddress)
											{
												// An address found in the whitelist exclude list is
												// reported with ExistsInWhitelistExclude and is not
												// added.
												if(((IWebManagerFilterOperations)mfis).ExistsInWhitelistExclude(Installation.Id,addr))
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(addr.Address,FilterAddSkippedEnum.ExistsInWhitelistExclude));
												else
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(addr.Address,((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id,PredefinedFilterTypeEnum.EmailFrom,addr,Installation.User.IsAdministrator || wmo.UserBasedLists == false ? null : new User(new DomainUser(Installation.User.Name).User))));
											}
										}

										if(liIPAddress.Count > 0)
										{
											foreach(IPAddress ip in liIPAddress)
											{
												// Addresses that IpUtils.IsInternal accepts are
												// never whitelisted and are reported as
												// InternalIpAddress.
												if(IpUtils.IsInternal(ip))
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(ip.ToString(),FilterAddSkippedEnum.InternalIpAddress));
												else
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(ip.ToString(),((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id,IpRangeTypeEnum.IpRangeFrom,ip)));
											}
										}

										// Cancel is checked only after the current row is fully
										// handled, so the rows done so far are still removed from
										// the grid.
										progFrm.StepStatus();
										if(progFrm.Cancel) break;
									}

									// Clearing the selection first and removing only the recorded
									// rows keeps cancelled or unprocessed rows in the grid. The
									// try/finally makes sure EndInit runs even if a removal
									// throws.
									gridItems.BeginInit();
									try
									{
										this.gridItems.SelectedRows.Clear();
										foreach(DataRow row in list)
										{
											gridItems.DataRows.Remove(row);
										}
									}
									finally
									{
										gridItems.EndInit();
									}
								}

								// The result dialog appears whenever at least one address or IP
								// was tried, not only when one was skipped.
								if(liFiltersNotAdded.Count > 0)
								{
									using(frmResult = new frmAddToFilterResult(liFiltersNotAdded))
										frmResult.ShowDialog(this.FindForm());
								}
							}
						}
					}
					// This check is also reached when the folder lookup returned null; then the
					// selection is still there and the details panel is kept.
					if(gridItems.SelectedRows.Count == 0)
					{
						this.ClearMessageDetailsPanel();
					}
				}
			}
			catch(Exception ex1)
			{
				ex = new frmException(ex1);
				ex.ShowDialog();
			}
		}

		/// <summary>
		/// Delivers each selected item to the single address chosen in frmDeliverToOther. Unlike
		/// btnDeliver_Click, it adds no filters, leaves the rows in the grid and never clears the
		/// details panel.
		/// </summary>
		private void contextMenuItemDeliverToOtherNew_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			IMonitoringFolder mf;

			frmDeliverToOther frmNewDeliverTo;

			IMonitoringFolderItem item;

			frmException ex;

			try
			{
				if(this.Loading) return;

				if(gridItems.SelectedRows.Count > 0)
				{
					using(TableMonitoringFolder tableMon = new TableMonitoringFolder(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{
						mf = tableMon.GetMonitoringFolderByID(Folder.Id);
						if(mf != null)
						{
							if(mf.HasDeliveryConfirmation)
							{
								if(System.Windows.Forms.MessageBox.Show(this.FindForm(),mf.DeliveryConfirmation,ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation) == 
									System.Windows.Forms.DialogResult.No) return;
							}

							using(frmNewDeliverTo = new frmDeliverToOther(Installation))
							{
								if(frmNewDeliverTo.ShowDialog(this.FindForm()) != System.Windows.Forms.DialogResult.OK) return;

								using(ProgressForm progFrm = new ProgressForm(this.FindForm(),ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"),gridItems.SelectedRows.Count,true))
								{
									foreach(DataRow row in gridItems.SelectedRows)
									{
										item = (IMonitoringFolderItem)row.Tag;

										mfis.Deliver(new User(Installation.User.Name),Environment.MachineName,item,new RecipientList(frmNewDeliverTo.SelectedEmailAddress),true,false);
										progFrm.StepStatus();
										if(progFrm.Cancel) break;
									}
								}
							}
						}
					}
				}
			}
			catch(Exception ex1)
			{
				ex = new frmException(ex1);
				ex.ShowDialog();
			}
		}


		/// <summary>
		/// The context menu entry forwards to btnDel_Click, passing on its sender with fresh
		/// EventArgs.
		/// </summary>
		private void contextMenuItemDeleterNew_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnDel_Click(sender,new EventArgs());
		}
		/// <summary>
		/// Deletes each selected item and can add its addresses to the blacklist filters. For
		/// licenses outside the four listed, the options dialog is never shown. Its DialogResult is
		/// then never OK, so every blacklist condition below is false and the items are deleted
		/// without any filter adds.
		/// </summary>
		private void btnDel_Click(object sender,System.EventArgs e)
		{
			IMonitoringFolder mf;

			List<KeyValuePair<string,FilterAddSkippedEnum>> liFiltersNotAdded;

			List<DataRow> list;

			List<IEmailAddress> liEmailAddress;

			List<IPAddress> liIPAddress;

			IMonitoringFolderItem item;

			IWebManagerOptions wmo;

			frmAddToFilterResult frmResult;

			frmException ex;

			try
			{
				if(this.Loading) return;

					if(gridItems.SelectedRows.Count > 0)
				{
					using(TableMonitoringFolder tableMon = new TableMonitoringFolder(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{
						mf = tableMon.GetMonitoringFolderByID(Folder.Id);
						if(mf != null)
						{
							if(mf.HasDeleteConfirmation)
							{
								if(System.Windows.Forms.MessageBox.Show(this.FindForm(),mf.DeleteConfirmation,ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation) == 
									System.Windows.Forms.DialogResult.No) return;
							}

							using(frmDeleteOptions form = new frmDeleteOptions())
							{
								if(Installation.License.Application == LicenseApplicationTypeEnum.OfficeMail || 
									Installation.License.Application == LicenseApplicationTypeEnum.EmailAdministration ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEditionSMTP_HSL ||
									Installation.License.Application == LicenseApplicationTypeEnum.EnterpriseEdition)
								{
									form.DialogResult = DialogResult.OK;
									if(form.ShowDialog(this.FindForm()) != System.Windows.Forms.DialogResult.OK) return;
								}

								liFiltersNotAdded = new List<KeyValuePair<string,FilterAddSkippedEnum>>();

								using(ProgressForm progFrm = new ProgressForm(this.FindForm(),ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"),gridItems.SelectedRows.Count,true))
								{
									list = new List<DataRow>();
									foreach(DataRow row in gridItems.SelectedRows)
									{
										liEmailAddress = new List<IEmailAddress>();
										liIPAddress = new List<IPAddress>();
										item = (IMonitoringFolderItem)row.Tag;

										// Testing form.DialogResult ties every blacklist add to
										// the options dialog having been shown and accepted.
										if(form.DialogResult == DialogResult.OK && form.AddToEmailBlacklist == true && item.Sender.IsPostmaster == false)
											liEmailAddress.Add(item.Sender);

										if(form.DialogResult == DialogResult.OK && form.AddToEmailBlacklist == true && item.From.IsPostmaster == false && item.Sender.AddressHash != item.From.AddressHash)
											liEmailAddress.Add(new EmailAddress(item.From.Address));

										if(form.DialogResult == DialogResult.OK && form.AddDomainToEmailBlacklist == true && item.Sender.IsPostmaster == false)
											liEmailAddress.Add(new EmailAddress(item.Sender.EmailDomain));

										if(form.DialogResult == DialogResult.OK && form.AddDomainToEmailBlacklist == true && item.From.IsPostmaster == false && item.Sender.DomainHash != item.From.DomainHash)
											liEmailAddress.Add(new EmailAddress(item.From.EmailDomain));

										if(form.DialogResult == DialogResult.OK && form.AddToIPBlacklist == true && !item.IpAddress.Equals(IPAddress.None) && !item.IpAddress.Equals(IPAddress.Any) && !liIPAddress.Contains(item.IpAddress))
											liIPAddress.Add(item.IpAddress);

										// Deletion comes before the filter adds, just as delivery
										// does in btnDeliver_Click, so an exception leaves already
										// deleted rows in the grid.
										mfis.Delete(new User(Installation.User.Name),Environment.MachineName,item);
										list.Add(row);

										if(liEmailAddress.Count > 0)
										{
											wmo = ((IWebManagerFunctions)mfis).GetWebManagerOptions(Installation.Id);

											foreach(IEmailAddress addr in liEmailAddress)
											{
												// The lookup is made under the EmailBlacklist filter
												// type, the same list the add goes to. A hit is
												// reported as AlreadyExists instead of being added.
												if(((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id,PredefinedFilterTypeEnum.EmailBlacklist,addr,Installation.User.IsAdministrator || wmo.UserBasedLists == false ? null : new User(new DomainUser(Installation.User.Name).User)))
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(addr.Address,FilterAddSkippedEnum.AlreadyExists));
												else
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(addr.Address,((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id,PredefinedFilterTypeEnum.EmailBlacklist,addr,Installation.User.IsAdministrator || wmo.UserBasedLists == false ? null : new User(new DomainUser(Installation.User.Name).User))));
											}
										}

										if(liIPAddress.Count > 0)
										{
											foreach(IPAddress ip in liIPAddress)
											{
												// Unlike the whitelist path, this first checks
												// IpRangeBlacklist and reports an address already
												// listed as AlreadyExists instead of adding it
												// again.
												if(IpUtils.IsInternal(ip))
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(ip.ToString(),FilterAddSkippedEnum.InternalIpAddress));
												else if(((IWebManagerFilterOperations)mfis).ExistsInFilter(Installation.Id,IpRangeTypeEnum.IpRangeBlacklist,ip))
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(ip.ToString(),FilterAddSkippedEnum.AlreadyExists));
												else
													liFiltersNotAdded.Add(new KeyValuePair<string,FilterAddSkippedEnum>(ip.ToString(),((IWebManagerFilterOperations)mfis).AddToFilter(Installation.Id,IpRangeTypeEnum.IpRangeBlacklist,ip)));
											}
										}

										progFrm.StepStatus();
										if(progFrm.Cancel) break;
									}

									// Only rows whose deletion returned are removed, and the
									// selection is cleared first.
									gridItems.BeginInit();
									try
									{
										this.gridItems.SelectedRows.Clear();
										foreach(DataRow row in list)
										{
											gridItems.DataRows.Remove(row);
										}
									}
									finally
									{
										gridItems.EndInit();
									}
								}

								if(liFiltersNotAdded.Count > 0)
								{
									using(frmResult = new frmAddToFilterResult(liFiltersNotAdded))
									frmResult.ShowDialog(this.FindForm());
								}
							}
						}
					}
					if(gridItems.SelectedRows.Count == 0)
					{
						this.ClearMessageDetailsPanel();
					}
				}
			}
			catch(Exception ex1)
			{
				ex = new frmException(ex1);
				ex.ShowDialog();
			}
		}

		/// <summary>
		/// The context menu entry forwards to btnMove_Click, passing on its sender with fresh
		/// EventArgs.
		/// </summary>
		private void contextMenuItemMoveNew_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			btnMove_Click(sender,new EventArgs());
		}
		/// <summary>
		/// Moves each selected item to a folder chosen under Folder.Component.ParentFolder and then
		/// removes the moved rows from the grid.
		/// </summary>
		private void btnMove_Click(object sender,System.EventArgs e)
		{
			IMonitoringFolder mf;

			List<DataRow> list;

			IMonitoringFolderItem item;

			frmException ex;

			try
			{
				if(this.Loading) return;

				if(gridItems.SelectedRows.Count > 0)
				{
					using(TableMonitoringFolder tableMon = new TableMonitoringFolder(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{
						mf = tableMon.GetMonitoringFolderByID(Folder.Id);
						if(mf != null)
						{
							if(mf.HasMoveConfirmation)
							{
								if(System.Windows.Forms.MessageBox.Show(this.FindForm(),mf.MoveConfirmation,ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Exclamation) == 
									System.Windows.Forms.DialogResult.No) return;
							}

							using(frmMoveToMonitoringFolder form = new frmMoveToMonitoringFolder(Installation,Folder.Component.ParentFolder,false))
							{
								if(form.ShowDialog(this.FindForm()) != System.Windows.Forms.DialogResult.OK) return;

								using(ProgressForm progFrm = new ProgressForm(this.FindForm(),ResourceUtils.GetString("PROGRESSFORM_DEFAULT_PROCESSINGMESSAGES"),gridItems.SelectedRows.Count,true))
								{
									list = new List<DataRow>();
									foreach(DataRow row in gridItems.SelectedRows)
									{
										item = (IMonitoringFolderItem)row.Tag;

										// Items already in the destination are skipped and stay in
										// the grid. Example: with three rows selected and one
										// already in the destination, two are moved and removed,
										// and the third stays but is deselected.
										if(item.MonitoringFolderId != form.DestinationFolder.Id)
										{
											mfis.Move(new User(Installation.User.Name),Environment.MachineName,item,form.DestinationFolder.Id);
											list.Add(row);
										}

										progFrm.StepStatus();
										if(progFrm.Cancel) break;
									}

									gridItems.BeginInit();
									// The selection is cleared before the moved rows are removed,
									// so the count check below clears the details panel.
									this.gridItems.SelectedRows.Clear();
									foreach(DataRow row in list)
									{
										gridItems.DataRows.Remove(row);
									}
									gridItems.EndInit();
								}
							}
						}
					}
					if(gridItems.SelectedRows.Count == 0)
					{
						this.ClearMessageDetailsPanel();
					}
				}
			}
			catch(Exception ex1)
			{
				ex = new frmException(ex1);
				ex.ShowDialog();
			}
		}

		/// <summary>
		/// PageNo is zero-based. Each paging handler only sets PageNo and then calls
		/// UpdateInformation, with no bounds check of its own.
		/// </summary>
		private void btnFirstPage_Click(object sender,System.EventArgs e)
		{
			this.PagingInformation.PageNo = 0;

			UpdateInformation();
		}

		private void btnPrevPage_Click(object sender,System.EventArgs e)
		{
			this.PagingInformation.PageNo--;

			UpdateInformation();
		}

		private void btnNextPage_Click(object sender,System.EventArgs e)
		{
			this.PagingInformation.PageNo++;

			UpdateInformation();
		}

		private void btnLastPage_Click(object sender,System.EventArgs e)
		{
			// The last page is PageCount - 1; with PageCount 5 this sets PageNo to 4.
			this.PagingInformation.PageNo = this.PagingInformation.PageCount - 1;

			UpdateInformation();
		}
	}
}
