/*
 * Searches a SQL Server mail backup archive and opens selected archived messages in a viewer.
 * btnFind_Click reads the archive connection string from the PPE_MAILBACKUP setting, builds a
 * filtered query from the search fields and fills gridItems, storing each row's PP4_MAILBACKUP_ID
 * in the row's Tag. btnView_Click reads that Tag back for every selected row, loads the stored
 * message bytes, optionally saves copies to disk and decompresses them, and passes them through
 * the cached mfis remote object to frmArchiveMessage64. The shared base Loading flag is set during
 * a search, and viewing is refused while it is set.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Registry;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI.Controls;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTaskpad : ucBaseTaskpad
	{
		private void btnFind_Click(object sender, EventArgs e)
		{
			try
			{
				// The order check applies only when both bounds are enabled, so a single
				// open-ended bound is always accepted.
				if (chkDateFrom.Checked && chkDateTo.Checked && calDateFrom.SelectedDate > calDateTo.SelectedDate)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_INVALIDDATERANGE"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// Old results are cleared before the settings and archive checks, so a search that
				// stops early leaves the grid empty.
				gridItems.DataRows.Clear();
				using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ISetting setting = tableSettings.GetSettingByName("PPE_MAILBACKUP");
					if (setting == null)
					{
						// This throw is outside the inner try, so it reaches the outer catch and
						// is shown in frmException rather than in a message box.
						throw new Exception("Mailbackup settings not found.");
					}
					if (string.IsNullOrEmpty((setting.Data as IMailBackup).ConnectionString))
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_NOARCHIVESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					try
					{
						// Loading stays set for the whole query and the finally block clears it
						// even on failure; btnView_Click does nothing while it is true.
						base.Loading = true;
						// Any "connect timeout=N" in the stored string is replaced with
						// SYS_BACKUP_TIMEOUT (default 360), and a "provider=...;" entry is removed
						// because SqlConnection rejects that keyword. If the string has no timeout
						// entry, nothing is added.
						using (SqlConnection sqlConnection = new SqlConnection(Regex.Replace(Regex.Replace((setting.Data as IMailBackup).ConnectionString, "connect timeout=\\d+", string.Format("connect timeout={0}", Installation.GetSystemParameter("SYS_BACKUP_TIMEOUT", 360)), RegexOptions.IgnoreCase), "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
						{
							sqlConnection.Open();
							string query = "";
							// True (the default) selects CONVERT style 101 (month/day/year); false
							// selects style 120 (year-month-day) for the date bounds below.
							bool useUsDateConvert = Installation.GetSystemParameter("SYS_BACKUP_USE_US_DATE_CONVERT", true);
							List<SqlParameter> parameters = new List<SqlParameter>();
							// Joining the recipients table keeps only messages with at least one
							// recipient row, and DISTINCT collapses the duplicates that several
							// recipient rows would produce. Messages with a size of zero are
							// excluded.
							query = "SELECT DISTINCT mb.PP4_MAILBACKUP_ID, mb.P_unique_verify, mb.HAS_attachments, mb.DATE_sent, mb.FROMa, mb.TOa, mb.CC, mb.SUBJECT, mb.RFC822_size FROM PP4_MAILBACKUP mb, PP4_MAILBACKUP_RECIPIENTS mbr WHERE mb.P_unique_verify=mbr.P_unique_verify AND mb.RFC822_size>0 ";
							if (txtFrom.Text.Length > 0)
							{
								// Each text filter is wrapped in % on the server side, so an entry
								// matches any value containing it. The sender filter checks both
								// the display field and the SMTP sender.
								query = query + "AND (mb.FROMa LIKE '%' + @from + '%' OR mb.SENDER_SMTP LIKE '%' + @from + '%') ";
								parameters.Add(new SqlParameter("@from", txtFrom.Text));
							}
							if (txtTo.Text.Length > 0)
							{
								query = query + "AND mb.TOa LIKE '%' + @to + '%' ";
								parameters.Add(new SqlParameter("@to", txtTo.Text));
							}
							if (txtCC.Text.Length > 0)
							{
								query = query + "AND mb.CC LIKE '%' + @cc + '%' ";
								parameters.Add(new SqlParameter("@cc", txtCC.Text));
							}
							if (txtSubject.Text.Length > 0)
							{
								query = query + "AND mb.SUBJECT LIKE '%' + @subject + '%' ";
								parameters.Add(new SqlParameter("@subject", txtSubject.Text));
							}
							if (txtAttach.Text.Length > 0)
							{
								query = query + "AND mb.ATTACHMENT_names LIKE '%' + @attach + '%' ";
								parameters.Add(new SqlParameter("@attach", txtAttach.Text));
							}
							if (txtContent.Text.Length > 0)
							{
								// When the registry value MailBackupNoFullTextIndex is true, the
								// content is searched with a plain LIKE; otherwise a full-text
								// CONTAINS is used.
								if (RemoteRegistryAccess.Connect(((IInstallation)Installation).Computer).GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), "MailBackupNoFullTextIndex", false))
								{
									query = query + "AND mb.CONTENT LIKE '%' + @content + '%' ";
									parameters.Add(new SqlParameter("@content", txtContent.Text));
								}
								else
								{
									query = query + "AND CONTAINS(mb.*, @content) ";
									// CONTAINS needs a full-text search condition rather than raw
									// text, so the input is converted to SqlFullTextSearch's
									// normal form before it is bound.
									parameters.Add(new SqlParameter("@content", new SqlFullTextSearch(txtContent.Text).NormalForm));
								}
							}
							if (chkDateFrom.Checked)
							{
								// Only when the current culture uses the Japanese calendar is the
								// selected date shifted forward by 1988 years before formatting.
								if (CultureInfo.CurrentCulture.Calendar is JapaneseCalendar)
								{
									if (useUsDateConvert)
									{
										// The format matches the chosen CONVERT style: month-first
										// text for style 101, year-first text for style 120.
										query = query + "AND mb.DATE_sent >= CONVERT(DATETIME, '" + calDateFrom.SelectedDate.AddYears(1988).ToString("MM/dd/yyyy 00:00:00") + "', 101) ";
									}
									else
									{
										query = query + "AND mb.DATE_sent >= CONVERT(DATETIME, '" + calDateFrom.SelectedDate.AddYears(1988).ToString("yyyy-MM-dd 00:00:00") + "', 120) ";
									}
								}
								else if (useUsDateConvert)
								{
									query = query + "AND mb.DATE_sent >= CONVERT(DATETIME, '" + calDateFrom.SelectedDate.ToString("MM/dd/yyyy 00:00:00") + "', 101) ";
								}
								else
								{
									query = query + "AND mb.DATE_sent >= CONVERT(DATETIME, '" + calDateFrom.SelectedDate.ToString("yyyy-MM-dd 00:00:00") + "', 120) ";
								}
							}
							// The upper bound uses 23:59:59, so messages sent at any time on the
							// last selected day are included.
							if (chkDateTo.Checked)
							{
								if (CultureInfo.CurrentCulture.Calendar is JapaneseCalendar)
								{
									if (useUsDateConvert)
									{
										query = query + "AND mb.DATE_sent <= CONVERT(DATETIME, '" + calDateTo.SelectedDate.AddYears(1988).ToString("MM/dd/yyyy 23:59:59") + "', 101) ";
									}
									else
									{
										query = query + "AND mb.DATE_sent <= CONVERT(DATETIME , '" + calDateTo.SelectedDate.AddYears(1988).ToString("yyyy-MM-dd 23:59:59") + "', 120) ";
									}
								}
								else if (useUsDateConvert)
								{
									query = query + "AND mb.DATE_sent <= CONVERT(DATETIME, '" + calDateTo.SelectedDate.ToString("MM/dd/yyyy 23:59:59") + "', 101) ";
								}
								else
								{
									query = query + "AND mb.DATE_sent <= CONVERT(DATETIME , '" + calDateTo.SelectedDate.ToString("yyyy-MM-dd 23:59:59") + "', 120) ";
								}
							}
							// The progress form is created before the query runs. Cancel is
							// offered only once rows are known to exist.
							using (ProgressForm progressForm = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), false))
							{
								using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
								{
									// The command timeout equals the connection timeout taken from
									// the rewritten string, so SYS_BACKUP_TIMEOUT also limits how
									// long the search query may run.
									sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
									sqlCommand.Parameters.AddRange(parameters.ToArray());
									using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
									{
										if (sqlDataReader.HasRows)
										{
											progressForm.ShowCancel = true;
											// Grid updates are batched between BeginInit and
											// EndInit. EndInit also runs after a cancel, so the
											// rows read so far are still shown.
											gridItems.BeginInit();
											while (sqlDataReader.Read())
											{
												DataRow dataRow = gridItems.DataRows.AddNew();
												if (sqlDataReader["HAS_attachments"] != null)
												{
													dataRow.Cells["IMAGE"].Value = Convert.ToInt32(sqlDataReader["HAS_attachments"]);
												}
												if (sqlDataReader["DATE_sent"] != null)
												{
													dataRow.Cells["DATE_SENT"].Value = (DateTime)sqlDataReader["DATE_sent"];
												}
												if (sqlDataReader["FROMa"] != null)
												{
													dataRow.Cells["FROM"].Value = new EmailAddress(sqlDataReader["FROMa"].ToString().Replace("\0", "")).DisplayName;
												}
												if (sqlDataReader["TOa"] != null)
												{
													dataRow.Cells["TO"].Value = new RecipientList(sqlDataReader["TOa"].ToString().Replace("\0", "")).Format(RecipientListTypeEnum.Friendly);
												}
												if (sqlDataReader["CC"] != null)
												{
													dataRow.Cells["CC"].Value = new RecipientList(sqlDataReader["CC"].ToString().Replace("\0", "")).Format(RecipientListTypeEnum.Friendly);
												}
												if (sqlDataReader["SUBJECT"] != null)
												{
													dataRow.Cells["SUBJECT"].Value = sqlDataReader["SUBJECT"].ToString().Replace("\0", "");
												}
												if (sqlDataReader["RFC822_size"] != null)
												{
													// The size is shown in whole KB using integer
													// division, with a minimum of 1. For example, 500
													// bytes gives 0 and is shown as 1, and 3000 bytes
													// gives 2.
													int sizeInKb = Convert.ToInt32(sqlDataReader["RFC822_size"]) / 1024;
													if (sizeInKb == 0)
													{
														sizeInKb = 1;
													}
													dataRow.Cells["SIZE"].Value = sizeInKb;
												}
												// btnView_Click uses the row Tag as the @id for
												// loading the message body. The DATE_SENT cell's Tag
												// holds the message's P_unique_verify value.
												dataRow.Tag = sqlDataReader["PP4_MAILBACKUP_ID"];
												dataRow.Cells["DATE_SENT"].Tag = sqlDataReader["P_unique_verify"];
												dataRow.EndEdit();
												string progressMessage = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_PROGRESS_READINGMESSAGES", gridItems.DataRows.Count.ToString());
												progressForm.UpdateMessage(progressMessage);
												// Cancel is checked after each row is added, so the
												// row being read when Cancel is pressed is kept.
												if (progressForm.Cancel)
												{
													break;
												}
											}
											gridItems.EndInit();
											gridItems.Width++;
										}
										else
										{
											// The progress form is hidden first so that the
											// no-results message is not covered by it.
											progressForm.Visible = false;
											MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_NORESULTSFOUND"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Connection, query and row-reading failures are reported here with the
						// server's message. Failures before this try (settings lookup) go to
						// frmException instead.
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_READ", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					finally
					{
						base.Loading = false;
					}
					return;
				}
			}
			catch (Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		private void btnView_Click(object sender, EventArgs e)
		{
			try
			{
				// Viewing requires that no search is loading, that at least one row is selected
				// and that the user has Edit permission; otherwise the click does nothing.
				if (!base.Loading && gridItems.SelectedRows.Count != 0 && base.Permissions.Edit)
				{
					Installation.AlbeNixComputer.Log.Info("MailBackup: View started");
					using (new SleepCursor(FindForm()))
					{
						using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							ISetting setting = tableSettings.GetSettingByName("PPE_MAILBACKUP");
							if (setting == null)
							{
								throw new Exception("Mailbackup settings not found.");
							}
							if (string.IsNullOrEmpty((setting.Data as IMailBackup).ConnectionString))
							{
								MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_NOARCHIVESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
							// The connection string is rewritten the same way as in btnFind_Click,
							// so both handlers use the same timeout.
							using (SqlConnection sqlConnection = new SqlConnection(Regex.Replace(Regex.Replace((setting.Data as IMailBackup).ConnectionString, "connect timeout=\\d+", string.Format("connect timeout={0}", Installation.GetSystemParameter("SYS_BACKUP_TIMEOUT", 360)), RegexOptions.IgnoreCase), "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
							{
								// The open is wrapped separately so that a connection failure is
								// logged and reported with its own message before any rows are
								// processed.
								try
								{
									sqlConnection.Open();
								}
								catch (Exception ex)
								{
									Installation.AlbeNixComputer.Log.Error("MailBackup: Connection failed:" + ex.Message);
									MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
									return;
								}
								// One connection serves every selected row. Each row gets its own
								// command and reader, and the reader is disposed before the next
								// row is queried.
								foreach (DataRow selectedRow in gridItems.SelectedRows)
								{
									using (SqlCommand sqlCommand = new SqlCommand("SELECT RFC822_msg, ZIPCOMPRESSION FROM PP4_MAILBACKUP WHERE PP4_MAILBACKUP_ID=@id", sqlConnection))
									{
										sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
										sqlCommand.Parameters.AddWithValue("@id", selectedRow.Tag);
										using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
										{
											try
											{
												// If no archive row matches the stored ID, an error
												// is logged and shown for that row, and the loop
												// continues with the next selection.
												if (sqlDataReader.HasRows && sqlDataReader.Read())
												{
													if (sqlDataReader["RFC822_msg"] != null)
													{
														byte[] message = (byte[])sqlDataReader["RFC822_msg"];
														string copyName = Guid.NewGuid().ToString();
														// BackupViewCopy is an optional folder in the local
														// machine registry. When it is set, the stored bytes
														// are saved before and after decompression under one
														// GUID, as _1.eml and _2.eml, and the folder is
														// created if needed.
														string copyFolder = QuariTo.Registry.RegistryAccess.GetLMValue(((IInstallation)Installation).Computer.ProductType, "BackupViewCopy", "");
														if (!string.IsNullOrEmpty(copyFolder))
														{
															if (!Directory.Exists(copyFolder))
															{
																Directory.CreateDirectory(copyFolder);
															}
															string firstCopyPath = Path.Combine(copyFolder, $"{copyName}_1.eml");
															Installation.AlbeNixComputer.Log.Info("MailBackup: Copy of email saved to:" + firstCopyPath);
															File.WriteAllBytes(firstCopyPath, message);
														}
														// The message is decompressed if its first byte is
														// zero, or if SYS_BACKUP_NO_UNZIP is false and
														// either the row's ZIPCOMPRESSION is 1 or
														// SYS_BACKUP_ALWAYS_UNZIP is true. With the default
														// settings (false and true), every message is
														// decompressed.
														if (message[0] == 0 || (!Installation.GetSystemParameter("SYS_BACKUP_NO_UNZIP", false) && (Convert.ToInt32(sqlDataReader["ZIPCOMPRESSION"]) == 1 || Installation.GetSystemParameter("SYS_BACKUP_ALWAYS_UNZIP", true))))
														{
															Installation.AlbeNixComputer.Log.Info("MailBackup: Decompressing message");
															message = ZipDecompress(message);
														}
														if (!string.IsNullOrEmpty(copyFolder))
														{
															if (!Directory.Exists(copyFolder))
															{
																Directory.CreateDirectory(copyFolder);
															}
															string secondCopyPath = Path.Combine(copyFolder, $"{copyName}_2.eml");
															Installation.AlbeNixComputer.Log.Info("MailBackup: Copy of email saved to:" + secondCopyPath);
															File.WriteAllBytes(secondCopyPath, message);
														}
														Installation.AlbeNixComputer.Log.Info("MailBackup: Viewing message using internal viewer");
														// The remote MonitoringFolderItems connection is
														// created on first use and kept in mfis, so later
														// rows and later clicks reuse it.
														if (mfis == null)
														{
															try
															{
																mfis = (IMonitoringFolderItems)RemoteUtils.Connect(((IInstallation)Installation).Computer, typeof(MonitoringFolderItems), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
															}
															catch (Exception ex)
															{
																MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", ((IInstallation)Installation).Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
																// A failed connection ends the whole handler, so the
																// remaining selected rows are not opened.
																return;
															}
														}
														IMonitoringEmailMessage monitoringEmailMessage = mfis.GetMonitoringEmailMessage(message);
														// Each selected message opens in its own modeless
														// viewer window. The details, the body-part tree
														// from the message root, and the window display are
														// set up in that order.
														frmArchiveMessage64 frmArchiveMessage = new frmArchiveMessage64(Installation, base.Folder, mfis, true);
														frmArchiveMessage.DisplayMessageDetails(monitoringEmailMessage);
														frmArchiveMessage.CreateBodypartTree(null, monitoringEmailMessage, monitoringEmailMessage.Root);
														frmArchiveMessage.Show();
														frmArchiveMessage.BringToFront();
													}
												}
												else
												{
													Installation.AlbeNixComputer.Log.Error("MailBackup: No message content found");
													MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_ERR_NOMSGCONTENT"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
												}
											}
											catch (Exception ex)
											{
												Installation.AlbeNixComputer.Log.Error("MailBackup: Failed to view message (Error:" + ex.Message + ")");
												// A failure while reading or showing one message is
												// logged and reported, and the loop then continues
												// with the other selected rows.
												MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_CANNOTVIEW", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
											}
										}
									}
								}
							}
						}
						return;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors not caught by the inner handlers, such as a missing PPE_MAILBACKUP
				// setting, are shown in the exception dialog.
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
			finally
			{
				// The cursor is reset here on every exit path, including the early returns, as
				// well as when the SleepCursor scope ends.
				base.Cursor = Cursors.Default;
			}
		}
	}
}
