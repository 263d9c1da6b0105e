/*
 * Drives the item grid of the mail backup taskpad: selection shortcuts, the context menu,
 * exporting selected rows to a text file, switching archiving on or off, and enabling buttons by
 * selection and permission. Export reads two system parameters. One chooses tab-separated or
 * quoted comma-separated fields. The other chooses a detailed export or a quick one. The detailed
 * export reloads each message from the backup database and parses it through a remote folder-items
 * object, which is created once and kept in mfis. The quick export uses the grid's cell values.
 * After a completed export the selection is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Exchange.Sisa;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Zip;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.UIStyle;
using Xceed.UI;
using Xceed.Utils.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucDefTaskpad : ucBaseTaskpad
	{
		private void gridItems_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Ctrl+A adds every data row that is not yet selected, so no row enters
				// SelectedRows twice.
				if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
				{
					gridItems.BeginInit();
					foreach (Row item in gridItems.DataRows)
					{
						if (!item.IsSelected)
						{
							((RowList)gridItems.SelectedRows).Add(item);
						}
					}
					gridItems.EndInit();
				}
				else if (e.KeyCode == Keys.Apps)
				{
					// A key press has no pointer position, so the menu is anchored at the grid's
					// Left and Top values. The mouse path instead passes coordinates taken from
					// the event.
					ShowItemContextMenu(sender, new Point(gridItems.Left, gridItems.Top));
				}
			}
			catch (Exception source)
			{
				// Exceptions end here in a dialog, so a failing handler does not propagate out of
				// the UI event.
				new frmException(source).ShowDialog();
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
			catch (Exception source)
			{
				new frmException(source).ShowDialog();
			}
		}

		private void contextMenuItemView_Click(object sender, SmartItemClickEventArgs e)
		{
			// The context menu items forward to the button handlers, so both entry points share
			// one code path.
			btnView_Click(sender, new EventArgs());
		}

		private void contextMenuItemRestore_Click(object sender, SmartItemClickEventArgs e)
		{
			btnRestore_Click(sender, new EventArgs());
		}

		private void contextMenuItemDelete_Click(object sender, SmartItemClickEventArgs e)
		{
			btnDelete_Click(sender, new EventArgs());
		}

		private void contextMenuItemExport_Click(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					saveFileDialog.CheckPathExists = true;
					saveFileDialog.OverwritePrompt = true;
					saveFileDialog.FileName = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_EXPORT_DEFFILENAME");
					saveFileDialog.Filter = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_EXPORT_FILTER");
					saveFileDialog.Title = ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_EXPORT_CAPTION");
					// Cancelling returns before any file is created.
					if (saveFileDialog.ShowDialog(FindForm()) != DialogResult.OK)
					{
						return;
					}
					// When true, fields are separated by tabs. When false, each text field is
					// wrapped in single quotes and any embedded quote is doubled.
					bool systemParameter = Installation.GetSystemParameter("SYS_BACKUP_EXPORT_USE_TAB", false);
					// The value 1 selects the detailed database export; any other value, including
					// the default 0, selects the quick grid export.
					int systemParameter2 = Installation.GetSystemParameter("SYS_BACKUP_EXPORT_FORMAT", 0);
					// The progress range equals the selected row count. Each row steps it once,
					// even a row that writes no line.
					using (ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_EXPORTING"), ((ListBase)gridItems.SelectedRows).Count, false))
					{
						// FileMode.Create truncates an existing file; OverwritePrompt has already
						// asked the user. An early return below leaves this file empty.
						using (StreamWriter streamWriter = new StreamWriter(new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write)))
						{
							if (systemParameter2 == 1)
							{
								// The remote object is created only on first use and reused on
								// later exports. If the connection fails, a message is shown and
								// the export stops.
								if (mfis == null)
								{
									try
									{
										mfis = (IMonitoringFolderItems)RemoteUtils.Connect(((IInstallation)Installation).Computer, typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);
									}
									catch (Exception ex)
									{
										MessageBox.Show(FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", ((IInstallation)Installation).Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										return;
									}
								}
								using (TableSettings tableSettings = new TableSettings((IInstallation)Installation, Installation.AlbeNixComputer.Pipes.Configuration))
								{
									ISetting settingByName = tableSettings.GetSettingByName("PPE_MAILBACKUP");
									// Any "connect timeout=N" is replaced with SYS_BACKUP_TIMEOUT
									// (default 360), and a "provider=...;" segment is removed
									// because SqlConnection rejects that keyword. For example,
									// "Provider=SQLOLEDB;Data Source=S;Connect Timeout=15" becomes
									// "Data Source=S;connect timeout=360". A string without a
									// timeout gets none added.
									using (SqlConnection sqlConnection = new SqlConnection(Regex.Replace(Regex.Replace((settingByName.Data as IMailBackup).ConnectionString, "connect timeout=\\d+", string.Format("connect timeout={0}", Installation.GetSystemParameter("SYS_BACKUP_TIMEOUT", 360)), RegexOptions.IgnoreCase), "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
									{
										try
										{
											sqlConnection.Open();
										}
										catch (Exception ex2)
										{
											Installation.AlbeNixComputer.Log.Error("MailBackup: Connection failed:" + ex2.Message);
											MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", ex2.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
											return;
										}
										if (systemParameter)
										{
											streamWriter.WriteLine("Message ID\tDate sent\tSender\tRecipient(s)\tSize(KB)\tSubject");
										}
										else
										{
											streamWriter.WriteLine("'Message ID','Date sent','Sender','Recipient(s)','Size(KB)','Subject'");
										}
										// For each row, recipients are first gathered from the
										// recipients table. The key is the Tag of the DATE_SENT
										// cell. Each address has NUL characters removed, is
										// trimmed and lowercased, and the addresses are joined
										// with commas.
										foreach (CellRow selectedRow in gridItems.SelectedRows)
										{
											string text = "";
											using (SqlCommand sqlCommand = new SqlCommand("SELECT SMTP_ADDRESS FROM PP4_MAILBACKUP_RECIPIENTS WHERE P_UNIQUE_VERIFY=@verify", sqlConnection))
											{
												sqlCommand.Parameters.AddWithValue("@verify", Convert.ToString(selectedRow.Cells["DATE_SENT"].Tag));
												// Each command reuses the connection timeout, which
												// is the value substituted above.
												sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
												using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
												{
													while (sqlDataReader.Read())
													{
														if (sqlDataReader["SMTP_ADDRESS"] != null)
														{
															if (!string.IsNullOrEmpty(text))
															{
																text += ",";
															}
															text += sqlDataReader["SMTP_ADDRESS"].ToString().Replace("\0", "").Trim()
																.ToLower();
														}
													}
												}
											}
											// The row's own Tag holds the PP4_MAILBACKUP_ID used
											// to fetch the stored message.
											using (SqlCommand sqlCommand2 = new SqlCommand("SELECT SENDER_SMTP, RFC822_msg, TOa, CC FROM PP4_MAILBACKUP WHERE PP4_MAILBACKUP_ID=@id", sqlConnection))
											{
												sqlCommand2.Parameters.AddWithValue("@id", selectedRow.Tag);
												sqlCommand2.CommandTimeout = sqlConnection.ConnectionTimeout;
												using (SqlDataReader sqlDataReader2 = sqlCommand2.ExecuteReader())
												{
													// A row with no stored message body writes no line
													// but still advances progress.
													if (sqlDataReader2.HasRows && sqlDataReader2.Read() && sqlDataReader2["RFC822_msg"] != null && !(sqlDataReader2["RFC822_msg"] is DBNull))
													{
														StringBuilder stringBuilder = new StringBuilder();
														// The stored body is zip-compressed; the
														// decompressed bytes are parsed remotely to get the
														// date, size, subject and headers.
														IMonitoringEmailMessage monitoringEmailMessage = mfis.GetMonitoringEmailMessage(ZipDecompress((byte[])sqlDataReader2["RFC822_msg"]));
														string messageId = GetMessageId(monitoringEmailMessage);
														DateTime dateSent = monitoringEmailMessage.DateSent;
														string text2 = (sqlDataReader2["SENDER_SMTP"] != null) ? sqlDataReader2["SENDER_SMTP"].ToString().Replace("\0", "")
															.Trim()
															.ToLower() : "";
														string text3 = monitoringEmailMessage.SizeKB.ToString();
														string subject = monitoringEmailMessage.Subject;
														// When the recipients table gave no addresses, the
														// TOa and CC columns are merged into a comma list
														// without display names.
														if (string.IsNullOrEmpty(text))
														{
															string text4 = (sqlDataReader2["TOa"] != null) ? sqlDataReader2["TOa"].ToString().Replace("\0", "").Trim()
																.ToLower() : "";
															string text5 = (sqlDataReader2["CC"] != null) ? sqlDataReader2["CC"].ToString().Replace("\0", "").Trim()
																.ToLower() : "";
															IRecipientList recipientList = new RecipientList(text4);
															recipientList.AddRange((IEnumerable<IEmailAddress>)new RecipientList(text5));
															text = recipientList.Format(RecipientListTypeEnum.NoNameCommaDelimited);
														}
														// The field order matches the header: id, date,
														// sender, recipients, size, subject. In comma mode a
														// subject O'Neil becomes 'O''Neil'. The date field
														// is quoted but its characters are not doubled.
														stringBuilder.Append(systemParameter ? "" : "'");
														stringBuilder.Append(systemParameter ? messageId : messageId.Replace("'", "''"));
														stringBuilder.Append(systemParameter ? "\t" : "','");
														stringBuilder.Append(dateSent.ToShortDateString() + " " + dateSent.ToLongTimeString());
														stringBuilder.Append(systemParameter ? "\t" : "','");
														stringBuilder.Append(systemParameter ? text2 : text2.Replace("'", "''"));
														stringBuilder.Append(systemParameter ? "\t" : "','");
														stringBuilder.Append(systemParameter ? text : text.Replace("'", "''"));
														stringBuilder.Append(systemParameter ? "\t" : "','");
														stringBuilder.Append(systemParameter ? text3 : text3.Replace("'", "''"));
														stringBuilder.Append(systemParameter ? "\t" : "','");
														stringBuilder.Append(systemParameter ? subject : subject.Replace("'", "''"));
														stringBuilder.Append(systemParameter ? "" : "'");
														streamWriter.WriteLine(stringBuilder.ToString());
													}
												}
											}
											progressForm.StepStatus();
										}
									}
								}
							}
							else
							{
								// Quick export header lines start with ';', and the column order
								// differs from the detailed export.
								streamWriter.WriteLine(";AlbeNix Email - Archive export");
								streamWriter.WriteLine(";");
								if (systemParameter)
								{
									streamWriter.WriteLine(";Date\tFrom\tTo\tCC\tSubject\tSize (KB)");
								}
								else
								{
									streamWriter.WriteLine(";Date,From,To,CC,Subject,Size (KB)");
								}
								foreach (CellRow selectedRow2 in gridItems.SelectedRows)
								{
									StringBuilder stringBuilder2 = new StringBuilder();
									// The DATE_SENT cell must hold a DateTime, or the cast throws
									// and the export stops in the error dialog.
									DateTime dateTime = (DateTime)selectedRow2.Cells["DATE_SENT"].Value;
									stringBuilder2.Append(dateTime.ToShortDateString() + " " + dateTime.ToLongTimeString());
									// In comma mode the date and the size are left unquoted and
									// the four text fields are quoted, for example
									// <date>,'a@x','b@y','','Hi',12.
									stringBuilder2.Append(systemParameter ? "\t" : ",'");
									stringBuilder2.Append(systemParameter ? selectedRow2.Cells["FROM"].Value.ToString() : selectedRow2.Cells["FROM"].Value.ToString().Replace("'", "''"));
									stringBuilder2.Append(systemParameter ? "\t" : "','");
									stringBuilder2.Append(systemParameter ? selectedRow2.Cells["TO"].Value.ToString() : selectedRow2.Cells["TO"].Value.ToString().Replace("'", "''"));
									stringBuilder2.Append(systemParameter ? "\t" : "','");
									stringBuilder2.Append(systemParameter ? selectedRow2.Cells["CC"].Value.ToString() : selectedRow2.Cells["CC"].Value.ToString().Replace("'", "''"));
									stringBuilder2.Append(systemParameter ? "\t" : "','");
									stringBuilder2.Append(systemParameter ? selectedRow2.Cells["SUBJECT"].Value.ToString() : selectedRow2.Cells["SUBJECT"].Value.ToString().Replace("'", "''"));
									stringBuilder2.Append(systemParameter ? "\t" : "',");
									stringBuilder2.Append(selectedRow2.Cells["SIZE"].Value.ToString());
									streamWriter.WriteLine(stringBuilder2.ToString());
									progressForm.StepStatus();
								}
							}
						}
						((RowList)gridItems.SelectedRows).Clear();
					}
				}
			}
			catch (Exception source)
			{
				new frmException(source).ShowDialog();
			}
		}

		/// <summary>
		/// Returns the text after the first "message-id:" header (any case, optional spaces), up to
		/// the next carriage return. For example, "Message-ID: &lt;abc@host&gt;\r\n" gives
		/// "&lt;abc@host&gt;". An empty string is returned when there is no root part, no headers,
		/// or no match.
		/// </summary>
		private string GetMessageId(IMonitoringEmailMessage msg)
		{
			if (msg.Root != null && !string.IsNullOrEmpty(msg.Root.Headers))
			{
				Match match = Regex.Match(msg.Root.Headers, "message-id\\s*:\\s*(?<id>[^\r]+)", RegexOptions.IgnoreCase);
				if (match.Success)
				{
					return match.Groups["id"].Value;
				}
			}
			return "";
		}

		/// <summary>
		/// The panel opens only if the checkbox itself is enabled, checked, and the user may edit.
		/// The dependent handlers run so their controls follow the new state.
		/// </summary>
		private void chkEnable_CheckedChanged(object sender, EventArgs e)
		{
			((Control)panelEnableArchiving).Enabled = ((Control)chkEnable).Enabled && chkEnable.Checked && Permissions.Edit;
			chkMaintenance_CheckedChanged(sender, e);
			chkZip_CheckedChanged(sender, e);
			// While the control is loading, only the UI is updated and the setting is not written
			// back.
			if (base.Loading)
			{
				return;
			}
			using (TableSettings tableSettings = new TableSettings((IInstallation)Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting settingByName = tableSettings.GetSettingByName("PPE_MAILBACKUP");
				if (settingByName == null)
				{
					// A missing mail backup setting is an error and is not silently ignored.
					throw new Exception("Mailbackup settings not found.");
				}
				(settingByName.Data as IMailBackup).Enable = chkEnable.Checked;
				tableSettings.UpdateSetting(Installation.User, settingByName.Type, settingByName.Name, settingByName.Version, settingByName.Data);
				// Turning archiving on with no connection string opens the server dialog.
				// Otherwise the remote objects are refreshed so they pick up the change.
				if (chkEnable.Checked && string.IsNullOrEmpty((settingByName.Data as IMailBackup).ConnectionString))
				{
					btnServer_Click(sender, e);
				}
				else
				{
					Folder.Component.RefreshRemoteObjects();
				}
			}
		}

		/// <summary>
		/// Each button needs at least one selected row. View and Restore also need Edit permission,
		/// and Delete needs Delete permission.
		/// </summary>
		private void gridItems_SelectedRowsChanged(object sender, EventArgs e)
		{
			((Control)btnView).Enabled = ((ListBase)gridItems.SelectedRows).Count > 0 && Permissions.Edit;
			((Control)btnRestore).Enabled = ((ListBase)gridItems.SelectedRows).Count > 0 && Permissions.Edit;
			((Control)btnDelete).Enabled = ((ListBase)gridItems.SelectedRows).Count > 0 && Permissions.Delete;
		}

		/// <summary>
		/// A click in the text area toggles the drop-down, so the combo opens without using its
		/// arrow.
		/// </summary>
		private void comboMainUnit_TextBoxArea_MouseDown(object sender, MouseEventArgs e)
		{
			((WinTextBox)comboMaintUnit).DroppedDown = !((WinTextBox)comboMaintUnit).DroppedDown;
		}
	}
}
