/*
 * Shows one archived email message in a window: a header toolbar with sender, date, recipients,
 * subject and one button per attachment, a tree of body parts on the left, and a tab strip whose
 * tabs each carry a viewer control that is moved into the details panel when its tab is selected.
 * The public methods fill separate parts of the form: DisplayMessageDetails fills the header
 * labels and attachment buttons, CreateBodypartTree fills the tree, and CheckAndCreateReportNodes
 * appends report tabs produced by XSLT from the item's XML. Selecting a tree node removes the tabs
 * whose viewer reports AlwaysShow as false and inserts new body tabs at the front, ahead of the
 * appended report tabs. Each header label keeps its full value in Tag and a clipped copy in Text,
 * so the toolbar resize handler can re-clip after the width changes. The compiled XSLT transforms
 * are cached in a static dictionary shared by every instance of the form.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Drawing.Printing;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.SmartUI;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    /// <summary>
    /// Window that shows one archived message. Its state is the injected installation, folder and
    /// item source, plus the last selected tab and a flag recording whether the HTML warning has
    /// already been shown.
    /// </summary>
    public class frmArchiveMessage64 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Panel panelMessageDetails;
        /// <summary>
        /// Each tab's Tag holds the viewer control (ucMessageDetailsHTML, ucMessageDetailsRTF or
        /// ucMessageDetailsText) that tsDetails_SelectedItemChanged places in panelMessageDetails.
        /// </summary>
        private Xceed.SmartUI.Controls.TabStrip.SmartTabStrip tsDetails;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panelDetailsLeft;
        /// <summary>
        /// Each node's Tag holds the IMonitoringEmailBodyPart it was built from, which
        /// treeviewItems_SelectedItemChanged reads to build the body tabs.
        /// </summary>
        private Xceed.SmartUI.Controls.TreeView.SmartTreeView treeviewItems;
        /// <summary>
        /// Holds the header labels and the print tool. DisplayMessageDetails appends attachment
        /// tools to the end of this toolbar, after the attachments title label.
        /// </summary>
        private Xceed.SmartUI.Controls.ToolBar.SmartToolBar toolBarMessage;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblFromTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblFrom;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDateSentTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblDateSent;
        private Xceed.SmartUI.Controls.ToolBar.Tool toolPrint;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblToTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblTo;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblCcTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblCc;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblSubjectTitle;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblSubject;
        private Xceed.SmartUI.Controls.ToolBar.LabelTool lblAttachTitle;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListTabs;
        private System.Windows.Forms.ImageList imagelistTreeview;
        private System.Windows.Forms.ImageList imageListToolbar;
        /// <summary>
        /// Static, so it is shared by all instances of this form. CheckAndCreateReportNodes fills
        /// it on its first call with six transforms, using the product path and UI language current
        /// at that moment. Later calls reuse those transforms even if the language changes.
        /// </summary>
        private static IDictionary<MonitoringXsltTypeEnum, XslTransform> xslList;

        private IAlbeNixEmailFolder Folder;
        private IAlbeNixEmailInstallation Installation;
        private IMonitoringFolderItems mfis;
        /// <summary>
        /// Tab that was selected before the current change. It is used to restore the selection
        /// when the user declines the HTML warning.
        /// </summary>
        private Tab LastSelectedTab;
        /// <summary>
        /// Set on the first attempt to open the HTML tab, so the warning box appears at most once
        /// for the lifetime of this form, whichever answer is given.
        /// </summary>
        private bool WarningDisplayed;
        /// <summary>
        /// When true, DisplayMessageDetails shows the sent date converted with ToLocalTime;
        /// otherwise the stored DateSent value is shown unchanged.
        /// </summary>
        private bool convertToLocalTime;
        /// <summary>
        /// Stores the injected objects, restores the saved window size and then lays out the header
        /// labels for that size. No message content is shown until the public fill methods are
        /// called.
        /// </summary>
        public frmArchiveMessage64(IAlbeNixEmailInstallation Installation, IAlbeNixEmailFolder Folder, IMonitoringFolderItems mfis, bool convertToLocalTime)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Installation = Installation;
            this.Folder = Folder;
            this.mfis = mfis;
            this.convertToLocalTime = convertToLocalTime;
            // This runs before the manual resize call below, so the label widths are computed from
            // the restored toolbar width rather than the designer width.
            LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

            toolPrint.ToolTipText = ResourceUtils.GetString("ALLFORMS_TOOLTIP_PRINT");
            // Calls the resize handler directly, because the toolbar may not raise Resize when the
            // saved size is applied during construction.
            smartToolBar2_Resize(this, new System.EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Mirrors LoadControlSize in the constructor, so the next instance opens at the
                // size this one was closed at. This only happens on an explicit dispose, not
                // during finalization.
                LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shares the toolbar width among the header labels, then re-clips each label's text from
        /// the full value kept in Tag. With the designer width of 688, lblTo = (688 - (60 + 60 +
        /// 10)) / 2 = 279 using integer division, lblCc gets the same 279, and lblSubject = 688 -
        /// (60 + 10) = 618. lblDateSent keeps its fixed width but is re-clipped. Labels whose Tag
        /// is still null, because nothing has been displayed yet, are left alone. Any exception is
        /// swallowed, so a resize never shows an error.
        /// </summary>
        private void smartToolBar2_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // lblFrom takes whatever is left on the first toolbar row after the titles, the
                // date label, the print tool and a 10-pixel margin. A narrow toolbar can make this
                // value zero or negative.
                lblFrom.Width = toolBarMessage.Width - (lblFromTitle.Width + lblDateSentTitle.Width + lblDateSent.Width + toolPrint.Bounds.Width + 10);
                lblFrom.TextWidth = lblFrom.Width;
                lblTo.Width = (toolBarMessage.Width - (lblToTitle.Width + lblCcTitle.Width + 10)) / 2;
                lblTo.TextWidth = lblTo.Width;
                lblCc.Width = lblTo.Width;
                lblCc.TextWidth = lblCc.Width;
                lblSubject.Width = toolBarMessage.Width - (lblSubjectTitle.Width + 10);
                lblSubject.TextWidth = lblSubject.Width;

                // Clipping always starts from the Tag value, not the current Text. Widening the
                // window therefore restores characters that an earlier, narrower clip had replaced
                // with "...".
                if (lblFrom.Tag != null)   lblFrom.Text = StringUtils.ClipString(toolBarMessage, lblFrom.Font, lblFrom.Width, lblFrom.Tag.ToString(), "...");
                if (lblDateSent.Tag != null)   lblDateSent.Text = StringUtils.ClipString(toolBarMessage, lblDateSent.Font, lblDateSent.Width, lblDateSent.Tag.ToString(), "...");
                if (lblTo.Tag != null)         lblTo.Text = StringUtils.ClipString(toolBarMessage, lblTo.Font, lblTo.Width, lblTo.Tag.ToString(), "...");
                if (lblCc.Tag != null)         lblCc.Text = StringUtils.ClipString(toolBarMessage, lblCc.Font, lblCc.Width, lblCc.Tag.ToString(), "...");
                if (lblSubject.Tag != null)    lblSubject.Text = StringUtils.ClipString(toolBarMessage, lblSubject.Font, lblSubject.Width, lblSubject.Tag.ToString(), "...");
            }catch{}
        }

        /// <summary>
        /// Handles a click on an attachment button whose Tag is the body part set by
        /// DisplayMessageDetails. A dialog asks whether to save or open the part. Saving writes to
        /// a path the user picks, and cancelling there writes nothing. Opening writes to the
        /// service temp directory and hands the file to a background thread. Any failure, including
        /// an invalid name or an I/O error, is reported in an error box.
        /// </summary>
        private void toolbarAttachment_Clicked(object sender, SmartItemClickEventArgs e)
        {
            try
            {
                IMonitoringEmailBodyPart bp = (IMonitoringEmailBodyPart)e.Item.Tag;

                using (frmOpenAttachment frmOpen = new frmOpenAttachment(bp.Name, OpenAttachmentTypeEnum.Save))
                {
                    if (frmOpen.ShowDialog(this.FindForm()) == DialogResult.OK)
                    {
                        string save_attachment = null;

                        if (frmOpen.Action == OpenAttachmentTypeEnum.Save)
                        {
                            using (SaveFileDialog sfd = new SaveFileDialog())
                            {
                                sfd.FileName = bp.Name;
                                sfd.OverwritePrompt = true;
                                sfd.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_SAVE_ATTACHMENTFILTER");
                                if (sfd.ShowDialog(this.FindForm()) != DialogResult.OK)
                                {
                                    return;
                                }
                                save_attachment = sfd.FileName;
                            }
                        }
                        else
                        {
                            // The part's name comes from the message, so it goes through
                            // GetTempAttachmentPath, which throws rather than return a path
                            // outside the temp directory.
                            save_attachment = GetTempAttachmentPath(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.ServiceTempDir), bp.Name);
                        }

                        if (File.Exists(save_attachment))
                        {
                            File.Delete(save_attachment);
                        }

                        // The whole content array is written in one call. A null Content here
                        // raises an exception that the catch below reports.
                        File.WriteAllBytes(save_attachment, bp.Content);

                        // The file must be fully written before the thread starts, because the
                        // thread is given the path to open.
                        if (frmOpen.Action == OpenAttachmentTypeEnum.Open)
                        {
                            OpenAttachmentThread oat = new OpenAttachmentThread(this.FindForm(), save_attachment);
                            // Runs on a separate thread so that waiting for the opened program
                            // does not block this form's UI thread.
                            Thread t = new Thread(new ThreadStart(oat.WaitForProgramCompletion));
                            t.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOOPENATTACHMENT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a full path inside baseDir from only the file-name part of name, and throws
        /// ArgumentException unless the result lies strictly below baseDir. For example, with
        /// baseDir C:\Temp and name ..\x\a.pdf, GetFileName keeps a.pdf, giving C:\Temp\a.pdf,
        /// which passes. With name "..", the combined path resolves to C:\, which fails the prefix
        /// test. An empty name resolves to C:\Temp itself, which fails because it is not longer
        /// than the root C:\Temp\.
        /// </summary>
        private static string GetTempAttachmentPath(string baseDir, string name)
        {
            string path = Path.GetFullPath(Path.Combine(baseDir ?? string.Empty, Path.GetFileName(name ?? string.Empty)));
            // The root is normalized to end in exactly one separator. Without it, a sibling such
            // as C:\TempX\a would still pass a prefix test against C:\Temp. A null or empty
            // baseDir means the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The comparison ignores case because Windows paths are case-insensitive. The length
            // check rejects a path that is the directory itself.
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase) || path.Length == root.Length)
            {
                throw new ArgumentException("Invalid attachment name.", "name");
            }
            return path;
        }

        /// <summary>
        /// Rebuilds the body tabs for the selected tree node. Tabs whose viewer reports AlwaysShow
        /// as false are removed, a headers tab is inserted at index 0, and the content tabs are
        /// then inserted in front of it. For an HTML part the order becomes HTML, source, headers,
        /// then report tabs when SYS_MONITORING_FOLDER_HTMLTABFIRST is true, or source, HTML,
        /// headers otherwise. Errors are shown in a message box.
        /// </summary>
        private void treeviewItems_SelectedItemChanged(object sender, System.EventArgs e)
        {
            try
            {
                using (SleepCursor sc = new SleepCursor(this.FindForm()))
                {
                    // Remove detail items that are not always shown
                    for (int i = 0; i < tsDetails.Items.Count; i++)
                    {
                        if (tsDetails.Items[i].Tag is ucMessageDetailsHTML)
                        {
                            if (!(tsDetails.Items[i].Tag as ucMessageDetailsHTML).AlwaysShow)
                            {
                                tsDetails.Items.RemoveAt(i);
                                // RemoveAt shifts the next tab down into index i, so i is stepped
                                // back to examine that tab instead of skipping it.
                                i--;
                            }
                        }
                        else if (tsDetails.Items[i].Tag is ucMessageDetailsRTF)
                        {
                            if (!(tsDetails.Items[i].Tag as ucMessageDetailsRTF).AlwaysShow)
                            {
                                tsDetails.Items.RemoveAt(i);
                                i--;
                            }
                        }
                        else if (tsDetails.Items[i].Tag is ucMessageDetailsText)
                        {
                            if (!(tsDetails.Items[i].Tag as ucMessageDetailsText).AlwaysShow)
                            {
                                tsDetails.Items.RemoveAt(i);
                                i--;
                            }
                        }
                    }

                    // When nothing is selected, or the selection is not a body part, only the kept
                    // tabs remain and the first of them is selected below.
                    if (treeviewItems.SelectedItem != null && treeviewItems.SelectedItem.Tag is IMonitoringEmailBodyPart)
                    {

                        IMonitoringEmailBodyPart bp = (IMonitoringEmailBodyPart)treeviewItems.SelectedItem.Tag;
                        Tab tabH = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HEADERS"), 0);
                        tabH.Tag = new ucMessageDetailsText(bp.Headers, false);
                        tsDetails.Items.Insert(0, tabH);

                        // A null Content is treated as an empty body, so the tabs are still
                        // created with empty text.
                        using (MemoryStream ms = new MemoryStream(bp.Content == null ? new byte[0] : bp.Content))
                        {
                            // Byte-order-mark detection is enabled, so UTF-8, UTF-16 and UTF-32
                            // bodies with a BOM decode correctly. Bodies without a BOM are read as
                            // UTF-8.
                            using (StreamReader sr = new StreamReader(ms, true))
                            {
                                // Each branch needs the whole content type to match, ignoring
                                // case, so a value carrying parameters matches none of them. Such
                                // parts fall through to the TNEF check and may end up with only
                                // the headers tab.
                                if (bp.ContentType.ToLower().Equals("text/html"))
                                {
                                    string htmlData = sr.ReadToEnd();

                                    Tab sourceTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTMLSOURCE"), 0);
                                    sourceTab.Tag = new ucMessageDetailsText(htmlData, false);
                                    tsDetails.Items.Insert(0, sourceTab);

                                    Tab htmlTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML"), 0);
                                    htmlTab.Tag = new ucMessageDetailsHTML(htmlData, treeviewItems, false);
                                    // The system parameter defaults to false, which places the raw
                                    // source tab first and keeps the rendered HTML tab second.
                                    if (Installation.GetSystemParameter("SYS_MONITORING_FOLDER_HTMLTABFIRST", false))
                                        tsDetails.Items.Insert(0, htmlTab);
                                    else
                                        tsDetails.Items.Insert(1, htmlTab);
                                }
                                else if (bp.ContentType.ToLower().Equals("text/plain"))
                                {
                                    string textBody = sr.ReadToEnd();
                                    Tab tab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_PLAINTEXT"), 0);
                                    tab.Tag = new ucMessageDetailsText(textBody, false);
                                    tsDetails.Items.Insert(0, tab);
                                }
                                else if (bp.ContentType.ToLower().Equals("application/rtf"))
                                {
                                    string rtfBody = sr.ReadToEnd();
                                    Tab tab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RTF"), 0);
                                    tab.Tag = new ucMessageDetailsRTF(rtfBody, false);
                                    tsDetails.Items.Insert(0, tab);
                                }
                                else if (bp.TnefBody != null)
                                {
                                    // The TNEF body is decoded here without BOM detection on the
                                    // first path. Which decoding is used depends only on the first
                                    // bytes read.
                                    using (StreamEx tnefStream = new StreamEx(new MemoryStream(bp.TnefBody.Content)))
                                    {
                                        byte[] temp = tnefStream.ReadAll();
                                        string tnefbody = null;
                                        // A zero second byte is taken to mean UTF-16LE, because
                                        // ASCII text stored in that encoding has a zero high byte.
                                        // For example, "<h" is stored as 3C 00 68 00. Three or
                                        // more bytes are required before this test is applied.
                                        if (temp.Length > 2 && temp[1] == 0x00)
                                        {
                                            tnefbody = Encoding.Unicode.GetString(temp);
                                        }
                                        else
                                        {
                                            using (StreamReader tnefReader = new StreamReader(new MemoryStream(temp), true))
                                            {
                                                tnefbody = tnefReader.ReadToEnd();
                                            }
                                        }
                                        // Formats other than these three add no content tab, so
                                        // the part shows only its headers.
                                        switch (bp.TnefBody.Format)
                                        {
                                            case MonitoringEmailTnefBodyFormatEnum.Html:
                                                Tab sourceTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTMLSOURCE"), 0);
                                                sourceTab.Tag = new ucMessageDetailsText(tnefbody, false);
                                                tsDetails.Items.Insert(0, sourceTab);

                                                Tab htmlTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML"), 0);
                                                htmlTab.Tag = new ucMessageDetailsHTML(tnefbody, treeviewItems, false);
                                                if (Installation.GetSystemParameter("SYS_MONITORING_FOLDER_HTMLTABFIRST", false))
                                                    tsDetails.Items.Insert(0, htmlTab);
                                                else
                                                    tsDetails.Items.Insert(1, htmlTab);
                                                break;

                                            case MonitoringEmailTnefBodyFormatEnum.Rtf:
                                                Tab rtfTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RTF"), 0);
                                                rtfTab.Tag = new ucMessageDetailsRTF(tnefbody, false);
                                                tsDetails.Items.Insert(0, rtfTab);
                                                break;

                                            case MonitoringEmailTnefBodyFormatEnum.PlainText:
                                                Tab textTab = new Tab(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_PLAINTEXT"), 0);
                                                textTab.Tag = new ucMessageDetailsText(tnefbody, false);
                                                tsDetails.Items.Insert(0, textTab);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Makes the first tab current. Its control is shown when the tab strip raises
                    // SelectedItemChanged, which tsDetails_SelectedItemChanged handles.
                    tsDetails.Items.SelectFirstItem();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTDISPLAYBODYPARTDETAILS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves the selected tab's viewer control into panelMessageDetails, enables printing only
        /// when a printer exists, and records the tab as LastSelectedTab. It warns once before the
        /// first rendered HTML body is loaded. Report tabs are HTML viewers too, but their titles
        /// differ, so they never trigger the warning.
        /// </summary>
        private void tsDetails_SelectedItemChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (tsDetails.SelectedItem != null)
                {
                    if (tsDetails.SelectedItem.Tag is ucMessageDetailsHTML && tsDetails.SelectedItem.Text.Equals(ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_HTML")) && !WarningDisplayed)
                    {
                        // The flag is set before the box is shown. If restoring LastSelectedTab
                        // raises this handler again, the user is not prompted a second time.
                        WarningDisplayed = true;
                        if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABSHTMLWARNING"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        {
                            // Declining restores the previous tab and returns before
                            // LastSelectedTab is overwritten. Since the flag is already set, a
                            // later click on the HTML tab opens it without asking.
                            tsDetails.SelectedItem = LastSelectedTab;
                            return;
                        }
                    }
                    // The HTML document is loaded only when its tab is shown, not when the tab is
                    // created, so declining the warning leaves the HTML body unloaded.
                    if (tsDetails.SelectedItem.Tag is ucMessageDetailsHTML)
                    {
                        (tsDetails.SelectedItem.Tag as ucMessageDetailsHTML).LoadDocument();
                    }
                    // The new control is added first and older ones are then removed from index 0
                    // until one is left. The control just added is last in the collection, so it
                    // is the one that stays.
                    panelMessageDetails.Controls.Add((Control)tsDetails.SelectedItem.Tag);
                    while (panelMessageDetails.Controls.Count > 1)
                    {
                        panelMessageDetails.Controls.RemoveAt(0);
                    }
                }
                else
                {
                    // No selection leaves the details panel empty, and the print tool is disabled
                    // below.
                    panelMessageDetails.Controls.Clear();
                }
                try
                {
                    // Reading InstalledPrinters can throw on some systems. The inner catch
                    // disables printing instead of reporting that error.
                    toolPrint.Enabled = (tsDetails.SelectedItem != null && PrinterSettings.InstalledPrinters.Count > 0);
                }
                catch
                {
                    toolPrint.Enabled = false;
                }
                // Also records null when no tab is selected.
                LastSelectedTab = (Tab)tsDetails.SelectedItem;
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Prints the selected tab's viewer according to its control type. A tab whose Tag is none
        /// of the three viewer types does nothing. Exceptions are shown in the exception dialog.
        /// </summary>
        private void toolPrint_Click(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (tsDetails.SelectedItem != null && tsDetails.SelectedItem.Tag != null)
                {
                    if (tsDetails.SelectedItem.Tag is ucMessageDetailsHTML)
                        (tsDetails.SelectedItem.Tag as ucMessageDetailsHTML).Print();
                    else if (tsDetails.SelectedItem.Tag is ucMessageDetailsRTF)
                        (tsDetails.SelectedItem.Tag as ucMessageDetailsRTF).Print();
                    else if (tsDetails.SelectedItem.Tag is ucMessageDetailsText)
                        (tsDetails.SelectedItem.Tag as ucMessageDetailsText).Print();
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }
        #region Overridable methods
        /// <summary>
        /// Fills the header labels. Each label's Tag gets the full value, its tooltip gets the full
        /// text, and its Text gets a copy clipped to the label's current width. It then adds one
        /// toolbar button per attachment. A null From, To or Cc makes ToString throw, which the
        /// catch reports, and any labels not yet set stay empty.
        /// </summary>
        public void DisplayMessageDetails(IMonitoringEmailMessage msg)
        {
            try
            {
                lblFrom.Tag = msg.From;
                lblFrom.ToolTipText = msg.From.ToString();
                lblFrom.Text = StringUtils.ClipString(toolBarMessage, lblFrom.Font, lblFrom.Width, lblFrom.Tag.ToString(), "...");
                lblTo.Tag = msg.To;
                lblTo.ToolTipText = msg.To.ToString();
                lblTo.Text = StringUtils.ClipString(toolBarMessage, lblTo.Font, lblTo.Width, lblTo.Tag.ToString(), "...");
                lblCc.Tag = msg.Cc;
                lblCc.ToolTipText = msg.Cc.ToString();
                lblCc.Text = StringUtils.ClipString(toolBarMessage, lblCc.Font, lblCc.Width, lblCc.Tag.ToString(), "...");
                // Tag holds the DateTime itself, so the resize handler's Tag.ToString() formats it
                // the same way as the tooltip, using the current culture.
                lblDateSent.Tag = convertToLocalTime ? msg.DateSent.ToLocalTime() : msg.DateSent;
                lblDateSent.ToolTipText = convertToLocalTime ? msg.DateSent.ToLocalTime().ToString() : msg.DateSent.ToString();
                lblDateSent.Text = StringUtils.ClipString(toolBarMessage, lblDateSent.Font, lblDateSent.Width, lblDateSent.Tag.ToString(), "...");
                lblSubject.Tag = msg.Subject;
                lblSubject.ToolTipText = msg.Subject;
                lblSubject.Text = StringUtils.ClipString(toolBarMessage, lblSubject.Font, lblSubject.Width, lblSubject.Tag.ToString(), "...");
                // The window title uses the clipped subject, so a long subject appears with "..."
                // in the caption as well.
                this.Text = lblSubject.Text;

                // Each call appends new buttons to the toolbar. Nothing here removes buttons added
                // by an earlier call.
                foreach (IMonitoringEmailBodyPart bp in msg.Attachments)
                {
                    // Parts named winmail.dat, compared ignoring case, get no button. Every other
                    // attachment, including one with an empty name, gets a button titled with its
                    // name.
                    if (string.Compare(bp.Name, "winmail.dat", true) != 0)
                    {
                        Tool titleTool = new Tool(bp.Name, 0);
                        titleTool.Tag = bp;
                        // The click handler reads the body part back from the tool's Tag, so Tag
                        // must be set before the tool can be clicked.
                        titleTool.Click += new Xceed.SmartUI.SmartItemClickEventHandler(toolbarAttachment_Clicked);
                        toolBarMessage.Items.Add(titleTool);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOSETMESSAGEINFORMATION", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the report tabs for a folder item. The item's XML comes from mfis and is run
        /// through cached XSLT transforms; each result is read back as a string into an HTML viewer
        /// tab appended after any existing tabs. The message details tab is always added, and the
        /// other five are added only when their XPath test finds a node. Any exception is
        /// swallowed, tabs added before the failure stay, and the method returns true in every
        /// case.
        /// </summary>
        public bool CheckAndCreateReportNodes(IMonitoringFolderItem mfi)
        {
            try
            {
                // The six transforms are loaded on the first call only. Their files are looked up
                // by localized file name under the UserRoot path.
                if (xslList == null)
                {
                    xslList = new Dictionary<MonitoringXsltTypeEnum, XslTransform>();
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.MessageDetails, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_MsgDetails.xsl", ResourceUtils.Language))));
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.AntiSpam, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_History.xsl", ResourceUtils.Language))));
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.Rules, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_RuleHistory.xsl", ResourceUtils.Language))));
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.FolderAction, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_FromFolder.xsl", ResourceUtils.Language))));
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.AntiVirus, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_AVHistory.xsl", ResourceUtils.Language))));
                    xslList.Add(new KeyValuePair<MonitoringXsltTypeEnum, XslTransform>(MonitoringXsltTypeEnum.MailBackup, 
                        XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(
                            ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.UserRoot),
                            "PP4_ArchHistory.xsl", ResourceUtils.Language))));
                }
                // GetXmlContent returns the item's XML as bytes. The same stream feeds two readers
                // below.
                using (MemoryStream ms = new MemoryStream(mfis.GetXmlContent(mfi)))
                {
                    // Loading the XmlDocument moves the stream to its end.
                    XmlDocument doc = XmlUtils.LoadXmlDocument(ms);

                    // The stream is rewound so the XPathDocument reads the same XML from the
                    // start. Without this it would see an empty stream and fail.
                    ms.Position = 0;
                    XPathDocument xpd = new XPathDocument(ms);

                    using (MemoryStream ms2 = new MemoryStream())
                    {
                        using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                        {
                            // The details report is transformed from the XmlDocument. The other
                            // reports use the XPathDocument, which is read-only and built for
                            // XPath queries.
                            xslList[MonitoringXsltTypeEnum.MessageDetails].Transform(doc, null, xtw);
                            // The writer leaves the stream at its end. Rewinding lets the reader
                            // return the full transform output as a UTF-16 string.
                            ms2.Position = 0;
                            using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                            {
                                Tab tab = new Tab();
                                tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_MSGDETAILS");
                                // Image indexes point into imageListTabs. The details tab uses 5,
                                // anti-spam 1, rules and folder action both 2, antivirus 3 and
                                // archiving 4.
                                tab.ImageIndex = 5;
                                tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                tsDetails.Items.Add(tab);
                            }
                        }
                    }

                    // create the antispam tab item

                    if (doc.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTISPAM[@checked='true']") != null)
                    {
                        // Anti-spam report tab, added only when the ANTISPAM element is marked
                        // checked='true'. It uses image 1 and the output follows the same write,
                        // rewind and read sequence as the details tab.
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                            {
                                xslList[MonitoringXsltTypeEnum.AntiSpam].Transform(xpd, null, xtw);
                                ms2.Position = 0;
                                using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                                {
                                    Tab tab = new Tab();
                                    tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ASREPORT");
                                    tab.ImageIndex = 1;
                                    tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                    tsDetails.Items.Add(tab);
                                }
                            }
                        }
                    }

                    // create the rules tab item
                    if (doc.SelectSingleNode("ROOT/AGENT/MESSAGE/RULES[@checked='true']") != null)
                    {
                        // Rules report tab. It appears only when the RULES element is marked
                        // checked='true', and it shares image index 2 with the folder action tab.
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                            {
                                xslList[MonitoringXsltTypeEnum.Rules].Transform(xpd, null, xtw);
                                ms2.Position = 0;
                                using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                                {
                                    Tab tab = new Tab();
                                    tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RULES");
                                    tab.ImageIndex = 2;
                                    tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                    tsDetails.Items.Add(tab);
                                }
                            }
                        }
                    }

                    // create the folder action tab item
                    if (doc.SelectSingleNode("ROOT/AGENT/ACTION") != null)
                    {
                        // Folder action report tab. Unlike the other reports, it depends only on
                        // an ACTION element existing under ROOT/AGENT; no checked attribute is
                        // tested.
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                            {
                                xslList[MonitoringXsltTypeEnum.FolderAction].Transform(xpd, null, xtw);
                                ms2.Position = 0;
                                using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                                {
                                    Tab tab = new Tab();
                                    tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_FLDREPORT");
                                    tab.ImageIndex = 2;
                                    tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                    tsDetails.Items.Add(tab);
                                }
                            }
                        }
                    }

                    // create the antivirus tab item

                    if (doc.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTIVIRUS[@checked='true']") != null)
                    {
                        // Antivirus report tab, added only when the ANTIVIRUS element is marked
                        // checked='true'. It uses image index 3.
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                            {
                                xslList[MonitoringXsltTypeEnum.AntiVirus].Transform(xpd, null, xtw);
                                ms2.Position = 0;
                                using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                                {
                                    Tab tab = new Tab();
                                    tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_AVREPORT");
                                    tab.ImageIndex = 3;
                                    tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                    tsDetails.Items.Add(tab);
                                }
                            }
                        }
                    }

                    // create the backup tab item
                    if (doc.SelectSingleNode("ROOT/AGENT/MESSAGE/ARCHIVING[@checked='true']") != null)
                    {
                        // Archiving report tab. It is built with the MailBackup transform and uses
                        // image index 4.
                        using (MemoryStream ms2 = new MemoryStream())
                        {
                            using (XmlTextWriter xtw = new XmlTextWriter(ms2, Encoding.Unicode))
                            {
                                xslList[MonitoringXsltTypeEnum.MailBackup].Transform(xpd, null, xtw);
                                ms2.Position = 0;
                                using (StreamReader sr = new StreamReader(ms2, Encoding.Unicode))
                                {
                                    Tab tab = new Tab();
                                    tab.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ARCHREPORT");
                                    tab.ImageIndex = 4;
                                    tab.Tag = new ucMessageDetailsHTML(sr.ReadToEnd(), treeviewItems, true);
                                    tsDetails.Items.Add(tab);
                                }
                            }
                        }
                    }
                }                    
            }
            catch{}
            // Returned even when loading or a transform failed, so the result does not tell the
            // caller whether any report tab was added.
            return true;
        }

        /// <summary>
        /// Recursively adds tree nodes for a body part and its children. A node is created only for
        /// a part whose content type is one of the four TNEF-style types, all labelled
        /// application/ms-tnef, or for a part with no name. Any other named part gets no node, and
        /// its children are not visited. A null parentNode puts the node at the tree root. Each
        /// level has its own try block, so a child that fails shows an error while its siblings are
        /// still processed.
        /// </summary>
        public void CreateBodypartTree(Node parentNode, IMonitoringEmailMessage ppmsg, IMonitoringEmailBodyPart parentbp)
        {
            try
            {
                Node thisNode = null;
                // application/octet-stream is grouped with the TNEF types, so any unnamed or named
                // octet-stream part appears in the tree under the TNEF label. A null ContentType
                // throws here and is reported by the catch.
                if (parentbp.ContentType.ToLower().Equals("application/ms-tnf") || parentbp.ContentType.ToLower().Equals("application/ms-tnef") || parentbp.ContentType.ToLower().Equals("application/x-pptnf") || parentbp.ContentType.ToLower().Equals("application/octet-stream"))
                {
                    thisNode = new Node();
                    thisNode.Text = "application/ms-tnef";
                    thisNode.ImageIndex = 0;
                    // treeviewItems_SelectedItemChanged reads this Tag to decide which body tabs
                    // to build.
                    thisNode.Tag = parentbp;
                }
                else if (string.IsNullOrEmpty(parentbp.Name))
                {
                    thisNode = new Node();
                    thisNode.Text = parentbp.ContentType;
                    // Both branches set image index 0, so text and non-text parts show the same
                    // icon.
                    if (parentbp.ContentType.ToLower().StartsWith("text/"))
                    {
                        thisNode.ImageIndex = 0;
                    }
                    else
                    {
                        thisNode.ImageIndex = 0;
                    }
                    thisNode.Tag = parentbp;
                }
                if (thisNode != null)
                {
                    if (parentNode != null)
                    {
                        // Children are attached to the node created for their parent, so the tree
                        // follows the nesting of the message parts.
                        parentNode.Items.Add(thisNode);
                    }
                    else
                    {
                        treeviewItems.Items.Add(thisNode);
                    }
                
                    // iterate thru child parts
                    foreach (IMonitoringEmailBodyPart bp in parentbp.Children)
                    {
                        // call recursively
                        CreateBodypartTree(thisNode, ppmsg, bp);
                    }


                }
            }
            catch (Exception ex)
            {
                // The error text includes the exception message. The message box is owned by the
                // form that contains this code.
                MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOCREATEBODYPARTSTRUCTURE", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Windows Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmArchiveMessage64));
            this.panelDetails = new System.Windows.Forms.Panel();
            this.panelMessageDetails = new System.Windows.Forms.Panel();
            this.tsDetails = new Xceed.SmartUI.Controls.TabStrip.SmartTabStrip(this.components);
            this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelDetailsLeft = new System.Windows.Forms.Panel();
            this.treeviewItems = new Xceed.SmartUI.Controls.TreeView.SmartTreeView(this.components);
            this.imagelistTreeview = new System.Windows.Forms.ImageList(this.components);
            this.toolBarMessage = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar(this.components);
            this.lblFromTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("From:");
            this.lblFrom = new Xceed.SmartUI.Controls.ToolBar.LabelTool();
            this.lblDateSentTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("Date sent:");
            this.lblDateSent = new Xceed.SmartUI.Controls.ToolBar.LabelTool();
            this.toolPrint = new Xceed.SmartUI.Controls.ToolBar.Tool();
            this.lblToTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("To:");
            this.lblTo = new Xceed.SmartUI.Controls.ToolBar.LabelTool();
            this.lblCcTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("Cc:");
            this.lblCc = new Xceed.SmartUI.Controls.ToolBar.LabelTool();
            this.lblSubjectTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("Subject:");
            this.lblSubject = new Xceed.SmartUI.Controls.ToolBar.LabelTool();
            this.lblAttachTitle = new Xceed.SmartUI.Controls.ToolBar.LabelTool("Attachments:");
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.panelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsDetails)).BeginInit();
            this.panelDetailsLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDetails
            // 
            this.panelDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.panelMessageDetails,
                                                                                        this.tsDetails,
                                                                                        this.splitter2,
                                                                                        this.panelDetailsLeft,
                                                                                        this.toolBarMessage});
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(0, 0);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(692, 388);
            this.panelDetails.TabIndex = 64;
            // 
            // panelMessageDetails
            // 
            this.panelMessageDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMessageDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessageDetails.Location = new System.Drawing.Point(192, 114);
            this.panelMessageDetails.Name = "panelMessageDetails";
            this.panelMessageDetails.Size = new System.Drawing.Size(496, 249);
            this.panelMessageDetails.TabIndex = 8;
            // 
            // tsDetails
            // 
            this.tsDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsDetails.ItemsImageList = this.imageListTabs;
            this.tsDetails.Location = new System.Drawing.Point(192, 363);
            this.tsDetails.Name = "tsDetails";
            this.tsDetails.Size = new System.Drawing.Size(496, 21);
            this.tsDetails.TabIndex = 6;
            this.tsDetails.Text = "tsDetails";
            this.tsDetails.SelectedItemChanged += new System.EventHandler(this.tsDetails_SelectedItemChanged);
            // 
            // imageListTabs
            // 
            this.imageListTabs.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTabs.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabs.ImageStream")));
            this.imageListTabs.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(188, 114);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 270);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // panelDetailsLeft
            // 
            this.panelDetailsLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.treeviewItems});
            this.panelDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDetailsLeft.Location = new System.Drawing.Point(0, 114);
            this.panelDetailsLeft.Name = "panelDetailsLeft";
            this.panelDetailsLeft.Size = new System.Drawing.Size(188, 270);
            this.panelDetailsLeft.TabIndex = 9;
            // 
            // treeviewItems
            // 
            this.treeviewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeviewItems.ItemsImageList = this.imagelistTreeview;
            this.treeviewItems.Location = new System.Drawing.Point(0, 0);
            this.treeviewItems.Name = "treeviewItems";
            this.treeviewItems.Size = new System.Drawing.Size(188, 270);
            this.treeviewItems.TabIndex = 5;
            this.treeviewItems.Text = "treeviewItems";
            this.treeviewItems.UIStyle = Xceed.SmartUI.UIStyle.UIStyle.System;
            this.treeviewItems.SelectedItemChanged += new System.EventHandler(this.treeviewItems_SelectedItemChanged);
            // 
            // imagelistTreeview
            // 
            this.imagelistTreeview.ImageSize = new System.Drawing.Size(16, 16);
            this.imagelistTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistTreeview.ImageStream")));
            this.imagelistTreeview.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // toolBarMessage
            // 
            this.toolBarMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.toolBarMessage.Items.AddRange(new object[] {
                                                                lblFromTitle,
                                                                lblFrom,
                                                                lblDateSentTitle,
                                                                lblDateSent,
                                                                toolPrint,
                                                                lblToTitle,
                                                                lblTo,
                                                                lblCcTitle,
                                                                lblCc,
                                                                lblSubjectTitle,
                                                                lblSubject,
                                                                lblAttachTitle});
            this.toolBarMessage.ItemsImageList = this.imageListToolbar;
            this.toolBarMessage.Location = new System.Drawing.Point(0, 0);
            this.toolBarMessage.Name = "toolBarMessage";
            this.toolBarMessage.Size = new System.Drawing.Size(688, 114);
            this.toolBarMessage.TabIndex = 4;
            this.toolBarMessage.Text = "toolBarMessage";
            this.toolBarMessage.Resize += new System.EventHandler(this.smartToolBar2_Resize);
            // 
            // lblFromTitle
            // 
            this.lblFromTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblFromTitle.Text = "From:";
            this.lblFromTitle.Width = 60;
            // 
            // lblFrom
            // 
            this.lblFrom.Width = 420;
            // 
            // lblDateSentTitle
            // 
            this.lblDateSentTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDateSentTitle.Text = "Date sent:";
            this.lblDateSentTitle.Width = 75;
            // 
            // lblDateSent
            // 
            this.lblDateSent.Width = 135;
            // 
            // toolPrint
            // 
            this.toolPrint.Enabled = false;
            this.toolPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolPrint.Image")));
            this.toolPrint.Click += new Xceed.SmartUI.SmartItemClickEventHandler(this.toolPrint_Click);
            // 
            // lblToTitle
            // 
            this.lblToTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblToTitle.Text = "To:";
            this.lblToTitle.Width = 60;
            // 
            // lblTo
            // 
            this.lblTo.Width = 285;
            // 
            // lblCcTitle
            // 
            this.lblCcTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCcTitle.Text = "Cc:";
            this.lblCcTitle.Width = 60;
            // 
            // lblCc
            // 
            this.lblCc.Width = 285;
            // 
            // lblSubjectTitle
            // 
            this.lblSubjectTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSubjectTitle.Text = "Subject:";
            this.lblSubjectTitle.Width = 60;
            // 
            // lblSubject
            // 
            this.lblSubject.Width = 610;
            // 
            // lblAttachTitle
            // 
            this.lblAttachTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblAttachTitle.Text = "Attachments:";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // frmArchiveMessage64
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(692, 403);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelDetails});
            this.DockPadding.Bottom = 15;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArchiveMessage64";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsDetails)).EndInit();
            this.panelDetailsLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeviewItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarMessage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
