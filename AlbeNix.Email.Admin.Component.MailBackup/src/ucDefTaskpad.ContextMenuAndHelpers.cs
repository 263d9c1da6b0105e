/*
 * Handles the taskpad's date pickers, maintenance-value input and right-click menus, and supplies
 * helpers that resolve mail addresses through Active Directory and decompress stored data. The
 * calendar handlers copy the chosen date into a button's text and untick the matching checkbox if
 * that fails. The item menu handler first makes the grid selection match the clicked cell. It then
 * shows each action only when rows are selected and the matching permission is held, and moves a
 * zero-size menu bar to the click point to open its drop-down. Address lookup escapes the alias
 * before building the LDAP filter, and decompression tries two decoders before returning the input
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Xceed.Editors;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.UI;

using QuariTo.Data;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using System.Runtime.InteropServices;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    public partial class ucDefTaskpad : ucBaseTaskpad
    {
        #region events

        /// <summary>
        /// SelectedDate is formatted with the current culture's short date pattern before it is
        /// written to btnDateFrom.
        /// </summary>
        private void calDateFrom_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e)
        {
            try
            {
                //Update the button text to reflect the date selected on the calendar control.
                btnDateFrom.Text = 
                    calDateFrom.SelectedDate.ToShortDateString();
            }
            catch
            {
                //If an error occurs, reset the selection and do nothing.
                chkDateFrom.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors calDateFrom_SelectedDateChanged for the end of the range, pairing calDateTo with
        /// btnDateTo and chkDateTo.
        /// </summary>
        private void calDateTo_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e)
        {
            try
            {
                //Update the button text to reflect the date selected on the calendar control.
                btnDateTo.Text = 
                    calDateTo.SelectedDate.ToShortDateString();
            }
            catch
            {
                //If an error occurs, reset the selection and do nothing.
                chkDateTo.Checked = false;
            }
        }

        private void txtMaintValue_TextBoxArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Prevent the user from entering dot, comma or minus characters. The rule must
            //be a whole positive number.
            if (e.KeyChar.Equals(',') | e.KeyChar.Equals('.') | e.KeyChar.Equals('-'))
            {
                // Setting Handled discards the keystroke before it reaches the box, so a value
                // like 1.5 or -3 cannot be typed.
                e.Handled = true;
            }
        }
            
        private void txtMaintValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Check if the value entered is a valid number between 1 and 9999.
            try
            {
                //Initialize the minimum value.
                int minValue = 1;

                //Initialize the maximum value.
                int maxValue = 9999;

                // Both bounds are inclusive: 1 and 9999 pass, while 0 and 10000 fail. The event is
                // cancelled even when the control is disabled, and only the message is suppressed.
                // If reading or casting Value throws, the catch below lets validation pass.
                if ((int)((WinNumericTextBox)sender).Value < minValue || (int)((WinNumericTextBox)sender).Value > maxValue)
                {
                    //Display an error message only if the control is enabled.
                    if (((WinNumericTextBox)sender).Enabled)
                        MessageBox.Show(this.FindForm(), 
                            ResourceUtils.GetString("ALLFORMS_NUMERICVALUEINVALID", 
                            minValue.ToString(), maxValue.ToString()),
                            ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //If the value is invalid, cancel the event.
                    e.Cancel = true;
                }
            }
            catch
            {
                //Do nothing.
            }
        }

        private void contextMenuComponentProperties_Click(object sender, SmartItemClickEventArgs e)
        {
            //Show component properties
            try
            {
                // Only owners reach the properties dialog; for anyone else the click does nothing
                // and shows no message.
                if (Permissions.Owner)
                {
                    Folder.FolderProperties(FindForm(), false);
                }
            }
            catch (System.Exception error)
            {
                // Any failure, including one raised inside the dialog, is shown in an exception
                // form instead of propagating to the menu.
                frmException frm = new frmException(error);
                frm.ShowDialog();
            }
        }

        private void ShowItemContextMenu(object sender, System.Drawing.Point pt)
        {
            //Show the item context menu

            try
            {
                if (sender is DataCell)
                {
                    DataCell cellSender = (DataCell) sender;

                    // Right-clicking inside an existing selection keeps it, while clicking a row
                    // outside it replaces the selection with that single row. Either way the
                    // clicked row becomes current.
                    if (!gridItems.SelectedRows.Contains(cellSender.ParentRow))
                    {
                        gridItems.SelectedRows.Clear();
                        gridItems.SelectedRows.Add(cellSender.ParentRow);
                    }
                    gridItems.CurrentRow = cellSender.ParentRow;


                    // pt arrives relative to the cell, so it is mapped to screen coordinates and
                    // back into this control's client space, where the menu bar is parented.
                    pt = cellSender.PointToScreen(pt);
                    pt = this.PointToClient(pt);

                    
                }
                else
                {
                    // Clicks on empty grid space arrive relative to gridItems and get the same
                    // conversion; the selection is left as it was.
                    pt = gridItems.PointToScreen(pt);
                    pt = this.PointToClient(pt);
                }

                // With no selected rows every action item is hidden. Otherwise each item is tied
                // to a permission, so a user with Delete but not Create sees only Delete.
                contextMenuItemView.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Edit;
                contextMenuItemSeparator1.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Edit;
                contextMenuItemRestore.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Create;
                contextMenuItemDelete.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Delete;
                contextMenuItemSeparator2.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Create;
                contextMenuItemExport.Visible = (gridItems.SelectedRows.Count > 0) && Permissions.Create;

                //trick to reposition the menu bar needs to be top, left, width and height
                contextMenuBarItems.Parent = this;
                // Undocking and zeroing the size let the bar sit at an exact point without taking
                // space in the layout.
                contextMenuBarItems.Dock = System.Windows.Forms.DockStyle.None;
                contextMenuBarItems.Left=0;      
                contextMenuBarItems.Top=0;
                contextMenuBarItems.Width = 0;      
                contextMenuBarItems.Height = 0;


                // The parent item is hidden and not fitted to the layout, so the bar shows nothing
                // itself while OpenDropDown still lists the parent item's children at the bar's
                // position.
                contextMenuItemParent.FitHeightToLayout = false;
                contextMenuItemParent.FitWidthToLayout = false;
                contextMenuItemParent.Visible = false;

                contextMenuBarItems.Left = pt.X;
                contextMenuBarItems.Top = pt.Y;

                // When no action is visible, no menu opens, so an empty drop-down never appears.
                if (contextMenuItemView.Visible || contextMenuItemRestore.Visible || contextMenuItemDelete.Visible || contextMenuItemExport.Visible)
                    contextMenuItemParent.OpenDropDown();
            }
            catch (System.Exception error)
            {
                frmException frm = new frmException(error);
                frm.ShowDialog();
            }
        }
        #endregion

        #region methods


        /// <summary>
        /// szAddress must not be null. Input containing @ is accepted as is. Otherwise it is
        /// treated as an alias: sales becomes the filter
        /// (&amp;(objectClass=user)(mailNickname=sales)), and the first mail value found is used.
        /// The method returns true only when a non-empty address results.
        /// </summary>
        private bool GetEmailAddress(string szAddress, out string EmailAddress, out string ErrorMessage)
        {
            EmailAddress = "";
            ErrorMessage = "";

            if (szAddress.IndexOf("@") != -1)
            {
                EmailAddress = szAddress;
            }
            else
            {
                // Email address is not full qualified, we have to resolve it.
                System.Collections.Generic.List<string> expanded = QuariTo.ActiveDirectory.ActiveDirectoryAccess.QueryString(string.Format("(&(objectClass=user)(mailNickname={0}))", EscapeLdapFilterValue(szAddress)), System.DirectoryServices.SearchScope.Subtree, "mail");
                if (expanded.Count > 0)
                {
                    EmailAddress = expanded[0];
                }
            }

            return (EmailAddress.Length > 0);
        }

        /// <summary>
        /// Replaces characters that carry meaning in an LDAP filter with a backslash and two hex
        /// digits. An alias like a*(b) becomes a\2a\28b\29, so it matches literally instead of
        /// acting as a wildcard or closing the filter.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        private byte[] ZipDecompress(byte[] buf)
        {
            byte[] plbuf = null;
            try
            {
                // The COM decoder is tried first. If the first license call throws, the second is
                // attempted, and if that also throws, the outer catch moves on to the other
                // decoder.
                Interop.Xceedzip.XceedCompression oXcompress = new Interop.Xceedzip.XceedCompressionClass();
                try
                {
                    oXcompress.License("YOUR-XCEED-ZIP-LICENSE-KEY");
                }
                catch
                {
                    oXcompress.License("YOUR-XCEED-SFX-LICENSE-KEY");
                }

                object inBuffer = buf;
                object pipelineBuffer = null;

                // decompress buffer

                oXcompress.Uncompress(ref inBuffer, out pipelineBuffer, true);
                // A null result falls through to the next decoder instead of being returned.
                plbuf = (byte[])pipelineBuffer;

                // The COM object is released once decoding returns, before its result is checked.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oXcompress);

                oXcompress = null;
                if (plbuf != null)
                    return plbuf;
            }
            catch { }


            try
            {
                // Runs only when the COM path threw or produced null.
                plbuf = QuariTo.Zip.ZipArchive.Decompress(buf);
                if (plbuf != null)
                    return plbuf;
            }
            catch { }

            // If both decoders fail, the original bytes come back unchanged, so callers cannot
            // tell uncompressed input from a failed decompression.
            return buf;

        }
        #endregion

    }
}
