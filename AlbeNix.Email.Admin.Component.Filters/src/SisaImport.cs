/*
 * Imports e-mail addresses found in the To and Cc headers of chosen mailboxes into a filter's
 * address grid as new global literal filter entries. ImportEmailsFromMailbox drives the flow: a
 * mailbox dialog picks the sources, and the user either replaces the existing rows or keeps them
 * so their addresses are skipped. For whitelists, the two private loaders also add licensed users
 * and auto-learn exceptions to the same hash list. A remote Exporter, reached through an address
 * and port read from the installation's registry, returns header values that a regex splits into
 * addresses. The shared list of integer hashes grows as rows are added, so each address is added
 * at most once per import.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using static QuariTo.AlbeNix.Email.Data.Common.TableFilterElem;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.Grid.Collections;
using interop = QuariTo.Exchange.Sisa;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public class SisaImport
    {
        /// <summary>
        /// Returns false only when an exception escapes the work, after showing an error box;
        /// cancelling the mailbox dialog or the progress form still returns true. New rows are
        /// added to DataRows directly and replaced rows are only hidden and flagged, so nothing is
        /// stored to the configuration here.
        /// </summary>
        public static bool ImportEmailsFromMailbox(Form ParentForm, IAlbeNixEmailInstallation installation, IAlbeNixEmailFolder folder, IFilter filter, DataRowList DataRows, bool isForWhitelist)
        {
            try
            {
                using (frmSelectMailbox frm = new frmSelectMailbox(true))
                {
                    // The progress form is shown only while FillList loads the mailboxes and is
                    // disposed before the selection dialog opens.
                    using (ProgressForm progressFrm = new ProgressForm(ParentForm, ResourceUtils.GetString("PROGRESSFORM_DEFAULT_LOADING"), true))
                    {
                        frm.FillList(folder);
                    }
                    if (frm.ShowDialog(ParentForm) == DialogResult.OK)
                    {
                        List<int> duplicateList = new List<int>();
                        // The replace question is asked only when the grid already holds rows;
                        // Button2 is the default, so pressing Enter keeps the existing rows.
                        // Answering No, or having an empty grid, takes the else branch.
                        if (XceedUtils.GetAllRowsColumn(DataRows, null, false).Count > 0
                            && MessageBox.Show(ParentForm, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_IMPORT_REPLACE_QUESTION"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            foreach (DataRow row in DataRows)
                            {
                                // Replaced rows are hidden and flagged DeleteRecord rather than
                                // removed, so they still carry their filter elements; they are not
                                // put in the duplicate list, so their addresses can be imported
                                // again.
                                row.Visible = false;
                                (row.Tag as IFilterElem).DeleteRecord = true;
                            }
                        }
                        else
                        {
                            foreach (DataRow row in DataRows)
                            {
                                // Kept rows contribute their expression hash, so matching
                                // addresses are skipped below.
                                duplicateList.Add((row.Tag as IFilterElem).Expression.Hash);
                            }
                        }
                        // For a whitelist, the addresses of licensed users and the auto-learn
                        // exceptions are also kept out of the import.
                        if (isForWhitelist)
                        {
                            LoadLicenseUsersList(folder, duplicateList);
                            LoadExcludeWhitelistList(folder, duplicateList);
                        }

                        using (ProgressForm pf = new ProgressForm(ResourceUtils.GetString("PROGRESSFORM_DEFAULT_IMPORTING"), true))
                        {
                            // Semicolon-separated header property names requested from the
                            // exporter; each result row holds the values of these two columns.
                            string columns = "urn:schemas:mailheader:to;urn:schemas:mailheader:cc";
                            List<List<object>> result = null;
                            interop.Exporter exporter;
                            using (IRemoteRegistryAccess acces = QuariTo.Registry.RemoteRegistryAccess.Connect(folder.Installation.Computer))
                            {
                                // Port and IP come from the remote machine's registry, defaulting
                                // to 8072 and the computer name; the registry connection is closed
                                // once the exporter proxy has been created.
                                int port = acces.GetLMValue(folder.Installation.Computer.ProductType, "SisaPort", 8072);
                                string ipaddress = acces.GetLMValue(folder.Installation.Computer.ProductType, "SisaIP", folder.Installation.Computer.Name);
                                exporter = (interop.Exporter)RemoteUtils.Connect(new Computer(folder.Installation.Computer.ProductType, ipaddress, port), typeof(interop.Exporter), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.UseNetSecurity);
                            }

                            foreach (string address in frm.SelectedEmailAddresses)
                            {
                                // Mailboxes whose export returns false are skipped without a
                                // message.
                                if (exporter.ExportSync(address, columns, out result))
                                {
                                    foreach (List<object> list in result)
                                    {
                                        foreach (object o in list)
                                        {
                                            // Null or empty header values are skipped.
                                            if (!string.IsNullOrEmpty((string)o))
                                            {
                                                foreach (Match match in Regex.Matches(o.ToString().ToLower(), @"\<(?<email>[^\>]+)\>|(?<![^\s,;])(?<email>[^\s<>,;""]+@[^\s<>,;""]+)(?![^\s,;])"))
                                                {
                                                    IEmailAddress emailAddress = new EmailAddress(match.Groups["email"].Value);
                                                    // An address is skipped when either its own hash or
                                                    // its domain hash is listed, so a domain-only entry
                                                    // blocks every address of that domain.
                                                    if (!duplicateList.Contains(emailAddress.AddressHash) && !duplicateList.Contains(emailAddress.DomainHash))
                                                    {
                                                        
                                                        // New entries are global literal expressions with id
                                                        // -1 and a fresh Guid; NewRecord marks them as not
                                                        // yet stored.
                                                        IFilterElem filterElem = new FilterElem(-1, filter, FilterElemScopeEnum.Global, new FilterExpression(emailAddress.Address, FilterExpressionTypeEnum.Literal, false), false, 0, Guid.NewGuid(), installation.User);
                                                        filterElem.NewRecord = true;
                                                        
                                                        DataRow row = DataRows.AddNew();
                                                        row.Cells["EMAIL"].Value = filterElem.Expression.Value;
                                                        try
                                                        {
                                                            // A failure to set the scope text is ignored so that
                                                            // the row is still added.
                                                            row.Cells["SCOPE"].Value = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_COLSCOPE_GLOBAL");
                                                        }
                                                        catch { }
                                                        row.Tag = filterElem;
                                                        row.EndEdit();

                                                        // Recording the address hash stops the same address,
                                                        // met again in another header or mailbox, from being
                                                        // added twice.
                                                        if (!duplicateList.Contains(emailAddress.AddressHash))
                                                        {
                                                            duplicateList.Add(emailAddress.AddressHash);
                                                        }
                                                        // Each loop level checks the progress form's Cancel
                                                        // flag and breaks out, so a cancel stops the import
                                                        // after the current address while keeping the rows
                                                        // already added.
                                                        if (pf.Cancel) break;
                                                    }
                                                }
                                            }
                                            if (pf.Cancel) break;
                                        }
                                        if (pf.Cancel) break;
                                    }
                                }
                                if (pf.Cancel) break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including connection or export errors, is reported with the
                // exception message and ends the import.
                MessageBox.Show(ParentForm, ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP2_EMAIL_IMPORT_ERROR_FAILEDTOIMPORTCONTACTS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #region Private statics

        /// <summary>
        /// Adds the address hash of every licensed user that has a non-empty e-mail address.
        /// </summary>
        private static void LoadLicenseUsersList(IAlbeNixEmailFolder folder, List<int> duplicateList)
        {
            using (TableLicensedUser tblLicUser = new TableLicensedUser(folder.Installation, (folder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
            {
                foreach (ILicensedUser user in tblLicUser.LicensedUsers)
                {
                    if (!string.IsNullOrEmpty(user.EmailAddress))
                    {
                        duplicateList.Add(new EmailAddress(user.EmailAddress).AddressHash);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whitelist auto-learn setting and adds its exception entries: values containing
        /// @ add an address hash, and all others add a domain hash. If the setting is missing,
        /// nothing is added.
        /// </summary>
        private static void LoadExcludeWhitelistList(IAlbeNixEmailFolder folder, List<int> duplicateList)
        {
            using (TableSettings tblSettings = new TableSettings(folder.Installation, (folder.Installation as IAlbeNixEmailInstallation).AlbeNixComputer.Pipes.Configuration))
            {
                ISetting setting = tblSettings.GetSettingByName("PPE_AS_WL_AUTOLEARN");
                if (setting != null)
                {
                    IWhitelistAutoLearn wlal = (IWhitelistAutoLearn)setting.Data;
                    foreach (IFilterExpression expr in wlal.Exceptions)
                    {
                        if (!string.IsNullOrEmpty(expr.Value))
                        {
                            IEmailAddress emailAddress = new EmailAddress(expr.Value);
                            duplicateList.Add(expr.Value.Contains("@") ? emailAddress.AddressHash : emailAddress.DomainHash);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
