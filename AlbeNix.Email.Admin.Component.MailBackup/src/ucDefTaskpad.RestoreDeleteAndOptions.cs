/*
 * Handles the mail backup taskpad's actions: restoring and deleting archived messages selected in
 * the grid, flagging changes to the maintenance and compression options, opening the conditions
 * editor, and keeping the search panel and date pickers in step. Restore and delete both read the
 * PPE_MAILBACKUP setting for the archive's SQL connection string, rewrite its timeout and remove
 * any provider entry. Both act on the rows selected in gridItems, whose Tag holds the archive row
 * id. Restore groups the selected messages by target address, reads each body from the archive and
 * passes it to a Restorer that runs either in this process or through the Sisa service. Delete
 * removes rows inside one SQL transaction that is rolled back on cancel. The shared Loading flag
 * makes restore and delete do nothing, and stops the option handlers from setting SaveOnLeave.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using A=QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Registry;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Exchange.Sisa;
using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Component {
    public partial class ucDefTaskpad : ucBaseTaskpad {

        //---------------------------------------------------
        private void btnRestore_Click(object sender, EventArgs e) {
            // Restores the selected archived messages in these steps: check the archive setting,
            // ask for options in frmRestore, open the archive database, build a map from lowercase
            // target address to the selected rows for it, pick a local or remote Restorer, then
            // read, optionally unzip and copy, and restore each message. Any exception not handled
            // inside is shown in frmException.
            try {
                // Restoring needs the Create permission. With no selection, or while Loading is
                // set, the click is ignored without a message.
                if(this.Loading == true || this.gridItems.SelectedRows.Count == 0 || this.Permissions.Create == false) {
                    return;
                }

                // TableSettings stays open for the whole restore because the licence check further
                // down builds TableLicensedUser from it.
                using(TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration)) {
                    //read archive location
                    ISetting settingMailbackup = tableSettings.GetSettingByName("PPE_MAILBACKUP");
                    // A missing setting is thrown to the outer handler and shown in frmException.
                    // A setting that has no connection string gets a plain error message and the
                    // method returns.
                    if(settingMailbackup == null) {
                        throw new Exception("Mailbackup settings not found.");
                    }
                    if(String.IsNullOrEmpty((settingMailbackup.Data as IMailBackup).ConnectionString) == true) {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_NOARCHIVESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    using(frmRestore dlg = new frmRestore(this.Installation)) {
                        // Cancelling the options dialog ends the restore before anything is logged
                        // or any connection is opened.
                        if(dlg.ShowDialog(this) != DialogResult.OK) {
                            return;
                        }

                        this.Installation.AlbeNixComputer.Log.Info("MailBackup: Restore started");

                        //validate email address
                        String exceptionMsg = "";
                        String recipient = dlg.RestoreToMailboxName;
                        // Only a specific-mailbox restore through the pickup path turns the typed
                        // name into an email address. GetEmailAddress writes the resolved address
                        // back into recipient. A restore through IS uses the name as it was
                        // entered, and when no specific mailbox is chosen recipient is not used.
                        if(dlg.RestoreToSpecificMailbox == true && dlg.RestoreUsingIS == false && this.GetEmailAddress(recipient, out recipient, out exceptionMsg) == false) {
                            this.Installation.AlbeNixComputer.Log.Error("MailBackup: Failed to find email address:" + recipient);
                            MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_EMAILADDRESSNOTFOUND", recipient), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The progress form spans the whole restore. The error paths below hide
                        // it, call DoEvents so the hide is processed before the modal message box
                        // opens, and for per-item errors show it again afterwards.
                        using(ProgressForm progressForm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_PROGRESS"), true)) {
                            // The connection string is rewritten before use. Any 'connect
                            // timeout=N', in any case, becomes the SYS_BACKUP_TIMEOUT value
                            // (default 360), and a 'provider=...;' entry is removed because
                            // SqlConnection rejects that keyword. Example: 'Provider=SQLOLEDB;Data
                            // Source=srv;Connect Timeout=15;' becomes 'Data Source=srv;connect
                            // timeout=360;'. A string with no timeout keeps the driver default,
                            // and a provider entry with no trailing semicolon stays in place.
                            using(SqlConnection sqlConnection = new SqlConnection(Regex.Replace(Regex.Replace((settingMailbackup.Data as IMailBackup).ConnectionString, @"connect timeout=\d+", String.Format("connect timeout={0}", Installation.GetSystemParameter("SYS_BACKUP_TIMEOUT", 360)), RegexOptions.IgnoreCase), @"provider=[^;]+;", "", RegexOptions.IgnoreCase))) {
                                try {
                                    sqlConnection.Open();
                                } catch(Exception ex) {
                                    progressForm.Hide();
                                    Application.DoEvents();
                                    this.Installation.AlbeNixComputer.Log.Error("MailBackup: Connection failed:" + ex.Message);
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_CONNECT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                //
                                // compile list of mailboxes & emails to send to them
                                //

                                //key=mailbox name, value=hashtable (p_indx as key, mail row as value)
                                Hashtable restoreItems = new Hashtable();
                                // Each row's Tag, its archive id, is the key of the inner table. A
                                // message therefore appears at most once per target address but
                                // can appear under several addresses.
                                foreach(DataRow row in this.gridItems.SelectedRows) {
                                    try {
                                        // In specific-mailbox mode every selected message goes
                                        // under the single lowercased recipient. Otherwise the
                                        // targets come from the archive's sender and recipient
                                        // records for each message.
                                        if(dlg.RestoreToSpecificMailbox == true) {
                                            recipient = recipient.ToLower();
                                            if(restoreItems.ContainsKey(recipient) == true) {
                                                if((restoreItems[recipient] as Hashtable).ContainsKey(row.Tag) == false) {
                                                    (restoreItems[recipient] as Hashtable).Add(row.Tag, row);
                                                }
                                            } else {
                                                Hashtable t = new Hashtable();
                                                t.Add(row.Tag, row);
                                                restoreItems.Add(recipient, t);
                                            }
                                        } else {
                                            //read P_unique_verify from PP4_MAILBACKUP
                                            String P_unique_verify = "";

                                            //sender
                                            using(SqlCommand sqlCommandHeaders = new SqlCommand("SELECT SENDER_smtp, P_unique_verify FROM PP4_MAILBACKUP WHERE PP4_MAILBACKUP_ID=@id", sqlConnection)) {
                                                // Reads the sender and the P_unique_verify value
                                                // that links this message to its rows in
                                                // PP4_MAILBACKUP_RECIPIENTS.
                                                sqlCommandHeaders.Parameters.AddWithValue("@id", row.Tag);
                                                // Each command's timeout is set to the connection
                                                // timeout, so the SYS_BACKUP_TIMEOUT value also
                                                // limits these queries.
                                                sqlCommandHeaders.CommandTimeout = sqlConnection.ConnectionTimeout;
                                                using(SqlDataReader dataReader = sqlCommandHeaders.ExecuteReader()) {
                                                    // An id with no archive row adds nothing and leaves
                                                    // P_unique_verify empty, so the recipient query
                                                    // below is skipped.
                                                    if(dataReader.HasRows == true && dataReader.Read() == true) {
                                                        if(dataReader["SENDER_smtp"] != null) {
                                                            // NUL and space characters are trimmed and the
                                                            // address is lowercased, so differently cased forms
                                                            // of one address share one entry.
                                                            String smtp = StringUtils.TrimCharacters((String) dataReader["SENDER_smtp"], new char[] { '\0', ' ' }).ToLower();
                                                            if(String.IsNullOrEmpty(smtp) == false) {
                                                                if(restoreItems.ContainsKey(smtp) == true) {
                                                                    if((restoreItems[smtp] as Hashtable).ContainsKey(row.Tag) == false) {
                                                                        (restoreItems[smtp] as Hashtable).Add(row.Tag, row);
                                                                    }
                                                                } else {
                                                                    Hashtable t = new Hashtable();
                                                                    t.Add(row.Tag, row);
                                                                    restoreItems.Add(smtp, t);
                                                                }
                                                            }
                                                        }
                                                        // A DBNull in P_unique_verify makes this cast throw.
                                                        // The sender has already been added by then, and the
                                                        // catch below reports the row before the loop moves
                                                        // on.
                                                        P_unique_verify = (String) dataReader["P_unique_verify"];
                                                    }
                                                }
                                            }

                                            //recipients
                                            if(String.IsNullOrEmpty(P_unique_verify) == false) {
                                                using(SqlCommand sqlCommandRecipients = new SqlCommand("SELECT SMTP_address FROM PP4_MAILBACKUP_RECIPIENTS WHERE P_unique_verify=@verify", sqlConnection)) {
                                                    sqlCommandRecipients.Parameters.AddWithValue("@verify", P_unique_verify);
                                                    sqlCommandRecipients.CommandTimeout = sqlConnection.ConnectionTimeout;
                                                    using(SqlDataReader dataReader = sqlCommandRecipients.ExecuteReader()) {
                                                        while(dataReader.Read() == true) {
                                                            if(dataReader["SMTP_address"] != null) {
                                                                String smtp = StringUtils.TrimCharacters((String) dataReader["SMTP_address"], new char[] { '\0', ' ' }).ToLower();
                                                                if(String.IsNullOrEmpty(smtp) == false) {
                                                                    if(restoreItems.ContainsKey(smtp) == true) {
                                                                        if((restoreItems[smtp] as Hashtable).ContainsKey(row.Tag) == false) {
                                                                            (restoreItems[smtp] as Hashtable).Add(row.Tag, row);
                                                                        }
                                                                    } else {
                                                                        Hashtable t = new Hashtable();
                                                                        t.Add(row.Tag, row);
                                                                        restoreItems.Add(smtp, t);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    } catch(Exception ex) {
                                        // A failure while reading one row's addresses is reported
                                        // and the loop continues with the next row. Any targets
                                        // added before the failure stay in the map.
                                        progressForm.Hide();
                                        Application.DoEvents();
                                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_RESTORE_ERR_READMSG", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        progressForm.Show();
                                    }
                                }

                                //setup restore
                                Restorer restoreClass;
                                // The Restorer runs in the Sisa service when that component is
                                // installed. Otherwise it runs in this process and writes to this
                                // installation's log.
                                try {
                                    if(ProductInformation.AlbeNixComponentInstalled(this.Installation.Computer, AlbeNixComponentEnum.Sisa) == true) {
                                        using(IRemoteRegistryAccess access = RemoteRegistryAccess.Connect(this.Installation.Computer)) {
                                            // The Sisa port and address are read from the
                                            // installation computer's registry and default to 8072
                                            // and the computer's name.
                                            int port = access.GetLMValue(this.Installation.Computer.ProductType, "SisaPort", 8072);
                                            string host = access.GetLMValue(this.Installation.Computer.ProductType, "SisaIP", this.Installation.Computer.Name);
                                            restoreClass = (Restorer) RemoteUtils.Connect(new QuariTo.AlbeNix.Email.Data.Common.Computer(this.Installation.Computer.ProductType, host, port), typeof(Restorer), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                                        }
                                    } else {
                                        restoreClass = new Restorer(this.Installation.AlbeNixComputer.Log);
                                    }
                                } catch(Exception ex) {
                                    progressForm.Hide();
                                    // If the Restorer cannot be set up, the restore ends here. The
                                    // open connection and the forms are released by their using
                                    // blocks.
                                    MessageBox.Show(this.FindForm(), ResourceUtils.GetString("REMOTING_ERR_FAILEDTOCONNECT", this.Installation.Computer.Name, ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                //do restore
                                bool bStripMAPImessageIDPickup = this.Installation.GetSystemParameter("SYS_EMAILBACKUP_STRIP_MSGID_PICKUP", true);
                                String foldernameIS = this.Installation.GetSystemParameter("SYS_EMAILRESTORE_FOLDERNAME_IS", "AlbeNix restored emails");
                                
                                // Adds up the entries across all targets for the progress bar.
                                // Example: targets holding 3 and 2 messages give 5, and a message
                                // restored to two addresses counts twice.
                                int totalMessages = 0;
                                foreach(DictionaryEntry entry in restoreItems) {
                                    totalMessages += (restoreItems[entry.Key] as Hashtable).Count;
                                }
                                progressForm.ShowStatus(totalMessages);
                                this.Installation.AlbeNixComputer.Log.Info("MailBackup: Email restoring started (Total mailboxes to restore to:" + restoreItems.Count.ToString() + ")");
                                foreach(DictionaryEntry entry in restoreItems) {
                                    this.Installation.AlbeNixComputer.Log.Info("MailBackup: Starting restore to:" + entry.Key.ToString());

                                    //is licensed
                                    bool userIsLicensed = false;
                                    // A target gets messages only if its address matches a
                                    // licensed user. Other addresses are skipped without a message
                                    // and without stepping the progress.
                                    using(TableLicensedUser user = new TableLicensedUser(tableSettings)) {
                                        if(user.GetLicensedUserByEmail(entry.Key.ToString(), true) != null) {
                                            userIsLicensed = true;
                                        }
                                    }

                                    if(userIsLicensed == false) {
                                        continue;
                                    }

                                    this.Installation.AlbeNixComputer.Log.Info("MailBackup: User is licensed...");
                                    this.Installation.AlbeNixComputer.Log.Info("MailBackup: Restoring to mailbox '" + entry.Key.ToString() + "' (" + (restoreItems[entry.Key] as Hashtable).Count.ToString() + " messages)...");

                                    //do restore locally or remotely
                                    foreach(DictionaryEntry restoreItem in (Hashtable) restoreItems[entry.Key]) {
                                        // Each message body is fetched by archive id only when it
                                        // is restored, so no bodies are loaded while the target
                                        // map is built.
                                        using(SqlCommand sqlCommand = new SqlCommand("SELECT RFC822_msg, ZIPCOMPRESSION, DATE_sent FROM PP4_MAILBACKUP WHERE PP4_MAILBACKUP_ID=@id", sqlConnection)) {
                                            sqlCommand.Parameters.AddWithValue("@id", restoreItem.Key);
                                            sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
                                            using(SqlDataReader dataReader = sqlCommand.ExecuteReader()) {
                                                // An id that no longer has an archive row is skipped
                                                // without an error but still counts as one progress
                                                // step.
                                                if(dataReader.HasRows == true && dataReader.Read() == true && dataReader["RFC822_msg"] != null) {
                                                    byte[] buffer = (byte[]) dataReader["RFC822_msg"];
                                                    Stream stream = null;
                                                    DateTime dateSent = (DateTime) dataReader["DATE_sent"];

                                                    //uncompress if neccessary
                                                    if(buffer[0] == 0 || (Installation.GetSystemParameter("SYS_BACKUP_NO_UNZIP", false) == false && (System.Convert.ToInt32(dataReader["ZIPCOMPRESSION"]) == 1 || this.Installation.GetSystemParameter("SYS_BACKUP_ALWAYS_UNZIP", true) == true))) {
                                                        this.Installation.AlbeNixComputer.Log.Info("MailBackup: Decompressing message");
                                                        stream = new MemoryStream(ZipDecompress(buffer));
                                                    } else {
                                                        stream = new MemoryStream(buffer);
                                                    }

                                                    //copy to destination
                                                    String destFolder = RegistryAccess.GetLMValue(this.Installation.Computer.ProductType, "BackupRestoreCopy", "");
                                                    if(String.IsNullOrEmpty(destFolder) == false) {
                                                        if(Directory.Exists(destFolder) == false) {
                                                            Directory.CreateDirectory(destFolder);
                                                        }
                                                        String copyOfEmail = Path.Combine(destFolder, String.Format("{0}.eml", restoreItem.Key.ToString()));
                                                        this.Installation.AlbeNixComputer.Log.Info("MailBackup: Copy of email saved to:" + copyOfEmail);
                                                        using(StreamEx streamEx = new StreamEx(stream)) {
                                                            File.WriteAllBytes(copyOfEmail, streamEx.ReadAll());
                                                        }
                                                        // Writing the copy read the stream to its end, so it
                                                        // is rewound here and the restore below reads the
                                                        // whole message again.
                                                        stream.Position = 0;
                                                    }

                                                    //restore
                                                    bool bRestored = false;
                                                    // IS mode passes the target and the configured
                                                    // folder name to RestoreSync, and keeps the message
                                                    // of any exception for the error report. Pickup mode
                                                    // calls RestoreToPickup with the strip flag and does
                                                    // not catch its exceptions here.
                                                    if(dlg.RestoreUsingIS == true) {
                                                        try {
                                                            this.Installation.AlbeNixComputer.Log.Info("MailBackup: Restoring to IS using SISA...");
                                                            using(StreamEx streamEx = new StreamEx(stream)) {
                                                                bRestored = restoreClass.RestoreSync(entry.Key.ToString(), foldernameIS, streamEx.ReadAll());
                                                            }
                                                        } catch(Exception ex2) {
                                                            exceptionMsg = ex2.Message;
                                                        }
                                                    } else {
                                                        this.Installation.AlbeNixComputer.Log.Info("MailBackup: Restoring message using pickup folder");
                                                        using(StreamEx streamEx = new StreamEx(stream)) {
                                                            bRestored = restoreClass.RestoreToPickup(entry.Key.ToString(), bStripMAPImessageIDPickup , streamEx.ReadAll());
                                                        }
                                                    }
                                                    // A failed message is reported in a message box and
                                                    // the restore goes on with the next message.
                                                    if(bRestored == false) {
                                                        this.Installation.AlbeNixComputer.Log.Error("MailBackup: Failed to restore message to mailbox '" + entry.Key.ToString() + "' (Error:" + exceptionMsg + ")");
                                                        progressForm.Hide();
                                                        Application.DoEvents();
                                                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_CANNOTRESTORE", entry.Key.ToString(), exceptionMsg), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        progressForm.Show();
                                                    }
                                                }
                                            }
                                        }
                                        // Every fetched id steps the progress once, whether or not
                                        // its restore succeeded.
                                        progressForm.StepStatus();
                                        // Cancel leaves the current mailbox's loop. The outer
                                        // loop then stops as well.
                                        if(progressForm.Cancel == true) {
                                            break;
                                        }
                                    }
                                    if(progressForm.Cancel == true) {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The selection is cleared only when the restore runs to the end or is cancelled.
                // The early returns above leave it unchanged.
                this.gridItems.SelectedRows.Clear();
            }
            catch(Exception exc) {
                A.frmException ex = new A.frmException(exc);
                ex.ShowDialog();
            }
        }

        //---------------------------------------------------
        private void btnDelete_Click(object sender, EventArgs e) {
            // Deletes the selected rows from PP4_MAILBACKUP and from the grid. It needs Delete
            // permission, and only Yes in the Yes/No/Cancel confirmation goes ahead.
            try {
                if(this.Loading == true || this.gridItems.SelectedRows.Count == 0 || this.Permissions.Delete == false) {
                    return;
                }

                if(MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_DELETE_CONFIRM"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes) {
                    return;
                }

                // Looks up the setting and checks it the same way as the restore, including the
                // no-archive message.
                using(TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration)) {
                    //read archive location
                    ISetting settingMailbackup = tableSettings.GetSettingByName("PPE_MAILBACKUP");
                    if(settingMailbackup == null) {
                        throw new Exception("Mailbackup settings not found.");
                    }
                    if(String.IsNullOrEmpty((settingMailbackup.Data as IMailBackup).ConnectionString) == true) {
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_TASKPAD_RESTORE_ERR_NOARCHIVESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    try {
                        // Setting Loading makes the restore, delete and option handlers ignore
                        // events while rows are removed. The finally block clears it on every
                        // path.
                        this.Loading = true;

                        // Rewrites the connection string the same way as the restore. Here an Open
                        // failure is not handled separately and reaches the catch below.
                        using(SqlConnection sqlConnection = new SqlConnection(Regex.Replace(Regex.Replace((settingMailbackup.Data as IMailBackup).ConnectionString, @"connect timeout=\d+", String.Format("connect timeout={0}", Installation.GetSystemParameter("SYS_BACKUP_TIMEOUT", 360)), RegexOptions.IgnoreCase), @"provider=[^;]+;", "", RegexOptions.IgnoreCase))) {
                            sqlConnection.Open();
                            // The progress form is given the selection count as its total, and
                            // each deleted row is one step.
                            using(ProgressForm progressForm = new ProgressForm(this.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_DELETING"), this.gridItems.SelectedRows.Count, true)) {
                                // All the deletes share one transaction, so nothing is committed
                                // before the loop ends. If an exception occurs, the transaction is
                                // disposed without a commit, which rolls it back.
                                using(SqlTransaction sqlTransaction = sqlConnection.BeginTransaction()) {
                                    // BeginInit and EndInit enclose the removals so the grid takes
                                    // them as one batch.
                                    this.gridItems.BeginInit();
                                    // Always takes the first selected row, because removing it
                                    // from the grid makes SelectedRows shorter. The loop ends when
                                    // the selection is empty or the user cancels.
                                    while(this.gridItems.SelectedRows.Count > 0) {
                                        using(SqlCommand sqlCommand = new SqlCommand("DELETE FROM PP4_MAILBACKUP WHERE PP4_MAILBACKUP_ID=@id", sqlConnection, sqlTransaction)) {
                                            sqlCommand.Parameters.AddWithValue("@id", this.gridItems.SelectedRows[0].Tag);
                                            sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
                                            sqlCommand.ExecuteNonQuery();
                                        }
                                        this.gridItems.SelectedRows[0].Remove();
                                        progressForm.StepStatus();
                                        if(progressForm.Cancel == true) {
                                            break;
                                        }
                                    }
                                    this.gridItems.EndInit();
                                    this.gridItems.Width += 1;
                                    // On cancel, every delete made in this run is rolled back,
                                    // including those done before the cancel. Otherwise they are
                                    // all committed together.
                                    if(progressForm.Cancel == true) {
                                        sqlTransaction.Rollback();
                                    } else {
                                        sqlTransaction.Commit();
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception exc) {
                        // Database errors, including a failed Open, are shown with the read-error
                        // text instead of the exception dialog.
                        MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_MAILBACKUP_FRMNEWSQLSERVER_SQLSERVER_ERR_READ", exc.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally {
                        this.Loading = false;
                    }
                }
            }
            catch(Exception exc) {
                A.frmException ex = new A.frmException(exc);
                ex.ShowDialog();
            }
        }

        //---------------------------------------------------
        private void chkMaintenance_CheckedChanged(object sender, EventArgs e) {
            // The unit and value fields can be used only while maintenance is checked, the
            // checkbox itself is enabled, and the user has Edit permission.
            this.comboMaintUnit.Enabled = ((this.chkMaintenance.Checked == true) && (this.chkMaintenance.Enabled == true) && (this.Permissions.Edit == true)); 
            this.txtMaintValue.Enabled = ((this.chkMaintenance.Checked == true) && (this.chkMaintenance.Enabled == true) && (this.Permissions.Edit == true)); 
            // Changes that arrive while Loading is set leave SaveOnLeave untouched, so only
            // changes made outside loading mark the page.
            if(this.Loading == false && this.chkMaintenance.Enabled == true) {
                SaveOnLeave = true;
            }
        }

        //---------------------------------------------------
        private void txtMaintence_ValueChanged(object sender, EventArgs e) {
            // The value counts as a change only while maintenance is checked and editable, so
            // events from the disabled fields do not set SaveOnLeave.
            if((this.Loading == false) && (this.chkMaintenance.Checked == true) && (this.chkMaintenance.Enabled == true) && (this.Permissions.Edit == true)) {
                SaveOnLeave = true;
            }
        }

        //---------------------------------------------------
        private void comboMaintenance_SelectedIndexChanged(object sender, EventArgs e) {
            // Applies the same rule as the maintenance value.
            if((this.Loading == false) && (this.chkMaintenance.Checked == true) && (this.chkMaintenance.Enabled == true) && (this.Permissions.Edit == true)) {
                SaveOnLeave = true;
            }
        }

        //---------------------------------------------------
        private void chkZip_CheckedChanged(object sender, EventArgs e) {
            // Toggling compression counts as a change only outside loading, with the box enabled
            // and Edit permission.
            if(this.Loading == false && this.chkZip.Enabled == true && this.Permissions.Edit == true) {
                SaveOnLeave = true;
            }
        }

        //---------------------------------------------------
        private void linkConditions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The link and the edit button open the same conditions dialog. The link's event
            // arguments are not passed on.
            this.btnCondEdit_Click(sender, new EventArgs());
        }

        //---------------------------------------------------
        private void btnCondEdit_Click(object sender, EventArgs e) {
            try {
                using(TableSettings tableSettings = new TableSettings(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration)) {
                    // The conditions are edited on the PPE_MAILBACKUP setting object read here,
                    // shown in the generic property pages with the conditions captions.
                    ISetting settingMailbackup = tableSettings.GetSettingByName("PPE_MAILBACKUP");
                    if(settingMailbackup == null) {
                        throw new Exception("Mailbackup settings not found.");
                    }
                	Folder.ItemProperties(this.FindForm(), Folder.Component.GetPropertyPages(null), settingMailbackup, ResourceUtils.GetString("PP4_MAILBACKUP_CONDITIONS_PROPERTIES_CAPTION"), ResourceUtils.GetString("PP4_MAILBACKUP_CONDITIONS_PROPERTIES_LBLTITLE"), ResourceUtils.GetString("PP4_MAILBACKUP_CONDITIONS_PROPERTIES_LBLTITLEDESC"), ResourceUtils.GetString("PP4_MAILBACKUP_CONDITIONS_PROPERTIES_LBLDATATITLEDESC"), "", true);
                }
            }
            catch(Exception exc) {
                A.frmException ex = new A.frmException(exc);
                ex.ShowDialog();
            }
        }

        //------------------------------------------------------------
        private void panelSearchTop_SizeChanged(object sender, EventArgs e) {
            // Keeps the right search panel at half the top panel's width less 2, but never
            // narrower than 362. Example: a width of 800 gives 398, while 600 gives 298, which is
            // raised to 362.
            this.panelSearchTopRight2_1.Width = this.panelSearchTop.Width / 2 - 2;
            if(this.panelSearchTopRight2_1.Width < 362) {
                this.panelSearchTopRight2_1.Width = 362;
            }
        }

        //---------------------------------------------------
        private void chkDateFrom_CheckedChanged(object sender, EventArgs e) {
            // Each date button can be used only while its checkbox is ticked.
            this.btnDateFrom.Enabled = this.chkDateFrom.Checked;
        }

        //---------------------------------------------------
        private void chkDateTo_CheckedChanged(object sender, EventArgs e) {
            this.btnDateTo.Enabled = this.chkDateTo.Checked;
        }

        //---------------------------------------------------
        private void btnDateFrom_Click(object sender, EventArgs e) {
            // Clicking the date button opens its drop-down so a date can be picked.
            this.btnDateFrom.DroppedDown = true;
        }

        //---------------------------------------------------
        private void btnDateTo_Click(object sender, EventArgs e) {
            this.btnDateTo.DroppedDown = true;
        }
        //---------------------------------------------------
    }
}
