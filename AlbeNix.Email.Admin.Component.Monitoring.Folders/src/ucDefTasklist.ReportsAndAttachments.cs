/*
 * Builds the per-message detail views of a monitoring tasklist control: report tabs rendered by
 * XSLT, a tree of MIME body parts, header labels fitted to the toolbar width, and attachment
 * extraction. CheckAndCreateReportNodes loads six localized stylesheets into the shared _xslList
 * on first use. It then renders the selected item's XML into HTML tabs on tsDetails: message
 * details always, plus one tab per report whose marker node is present. CreateBodypartTree
 * recursively adds body parts to treeviewItems. The resize handler recomputes label widths and
 * re-clips their texts from the full values kept in Tag. The attachment click handler writes a
 * body part's bytes to disk and can open it on a background thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.Threading;
using Xceed.SmartUI;
using Xceed.SmartUI.Controls.ToolBar;
using Xceed.SmartUI.Controls.TreeView;
using Xceed.SmartUI.Controls.TabStrip;
using Xceed.Grid;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
   #region ucDefTasklist

   /// <summary>
   /// User Control for showing a tasklist using a standard XSLT tasklist
   /// </summary>
   public partial class ucDefTasklist : ucBaseTasklist
   {
      #region Private Methods

      /// <summary>
      /// Checks for the transformations and creats the needed nodes
      /// </summary>
      /// <param name="mfi">the monitoring folder item</param>
      /// <returns>always true</returns>
      private Boolean CheckAndCreateReportNodes(IMonitoringFolderItem mfi)
      {
         try
         {
            // The stylesheets are loaded only on the first call and reused by every later call, so
            // a change to the language during a session is not picked up here.
            if (_xslList == null)
            {
               _xslList = new Dictionary<MonitoringXsltTypeEnum, XslTransform>();
               _xslList.Add(MonitoringXsltTypeEnum.MessageDetails, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_MsgDetails.xsl", ResourceUtils.Language)));
               _xslList.Add(MonitoringXsltTypeEnum.History, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_History.xsl", ResourceUtils.Language)));
               _xslList.Add(MonitoringXsltTypeEnum.RuleHistory, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_RuleHistory.xsl", ResourceUtils.Language)));
               _xslList.Add(MonitoringXsltTypeEnum.FromFolder, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_FromFolder.xsl", ResourceUtils.Language)));
               _xslList.Add(MonitoringXsltTypeEnum.AVHistory, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_AVHistory.xsl", ResourceUtils.Language)));
               _xslList.Add(MonitoringXsltTypeEnum.ArchHistory, XmlUtils.LoadXslTransform(PathUtils.GetLocalizedFilename(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.XSLTDir), "PP4_ArchHistory.xsl", ResourceUtils.Language)));
            }

            // The item's XML bytes are parsed twice from one stream: into an XmlDocument for the
            // XPath checks and the details transform, and into an XPathDocument for the optional
            // reports.
            using (MemoryStream ms = new MemoryStream(mfis.GetXmlContent(mfi)))
            {
               XmlDocument xdoc = XmlUtils.LoadXmlDocument(ms);
               // Rewinds the shared stream so the second parse starts reading at the first byte
               // rather than where the first parse stopped.
               ms.Position = 0;

               // DTDs are ignored and no external resources are resolved while this reader builds
               // the XPathDocument.
               XPathDocument xpd = new XPathDocument(XmlReader.Create(ms, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
               using (MemoryStream mscont = new MemoryStream())
               {
                  // Writer and reader both use Encoding.Unicode (UTF-16) so the HTML read back
                  // decodes exactly as it was written.
                  using (XmlTextWriter xtwcont = new XmlTextWriter(mscont, Encoding.Unicode))
                  {
                     _xslList[MonitoringXsltTypeEnum.MessageDetails].Transform(xdoc, null, xtwcont);
                     // The stream is rewound after the transform so ReadToEnd returns the whole
                     // rendered HTML.
                     mscont.Position = 0;
                     using (StreamReader srcont = new StreamReader(mscont, Encoding.Unicode))
                     {
                        Tab tbMsgDetails = new Tab();
                        tbMsgDetails.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_MSGDETAILS");
                        tbMsgDetails.ImageIndex = (Int32)toolImages.MsgDetails;
                        // The tab's Tag carries the HTML view itself; the message details tab is
                        // always added first, before any optional report tab.
                        tbMsgDetails.Tag = new ucMessageDetailsHTML(srcont.ReadToEnd(), gridItems, true);
                        tsDetails.Items.Add(tbMsgDetails);
                     }
                  }
               }

               // Matches only when the attribute text is exactly 'true'; XPath string comparison
               // is case-sensitive, so checked='True' adds no anti-spam tab.
               if (xdoc.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTISPAM[@checked='true']") != null) //check for AntiSpam
               {
                  using (MemoryStream ms_spam = new MemoryStream())
                  {
                     using (XmlTextWriter xtw_spam = new XmlTextWriter(ms_spam, Encoding.Unicode))
                     {
                        // Optional reports are transformed from the XPathDocument, not from xdoc,
                        // but they read the same source bytes.
                        _xslList[MonitoringXsltTypeEnum.History].Transform(xpd, null, xtw_spam);
                        ms_spam.Position = 0;
                        using (StreamReader sr_spam = new StreamReader(ms_spam, Encoding.Unicode))
                        {
                           Tab tbSpam = new Tab();
                           tbSpam.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ASREPORT");
                           tbSpam.ImageIndex = (Int32)toolImages.Spam;
                           tbSpam.Tag = new ucMessageDetailsHTML(sr_spam.ReadToEnd(), gridItems, true);
                           tsDetails.Items.Add(tbSpam);
                        }
                     }
                  }
               }

               // Optional tabs are appended in a fixed order: anti-spam, rules, action, antivirus,
               // archiving.
               if (xdoc.SelectSingleNode("ROOT/AGENT/MESSAGE/RULES[@checked='true']") != null) // check for Rules
               {
                  using (MemoryStream ms_rules = new MemoryStream())
                  {
                     using (XmlTextWriter xtw_rules = new XmlTextWriter(ms_rules, Encoding.Unicode))
                     {
                        _xslList[MonitoringXsltTypeEnum.RuleHistory].Transform(xpd, null, xtw_rules);
                        ms_rules.Position = 0;
                        using (StreamReader sr_rules = new StreamReader(ms_rules, Encoding.Unicode))
                        {
                           Tab tbRules = new Tab();
                           tbRules.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_RULES");
                           tbRules.ImageIndex = (Int32)toolImages.Rules;
                           tbRules.Tag = new ucMessageDetailsHTML(sr_rules.ReadToEnd(), gridItems, true);
                           tsDetails.Items.Add(tbRules);
                        }
                     }
                  }
               }

               // Unlike the other reports, the action tab needs only the ACTION element to exist,
               // with no checked attribute.
               if (xdoc.SelectSingleNode("ROOT/AGENT/ACTION") != null) // check on Action
               {
                  using (MemoryStream ms_action = new MemoryStream())
                  {
                     using (XmlTextWriter xtw_action = new XmlTextWriter(ms_action, Encoding.Unicode))
                     {
                        _xslList[MonitoringXsltTypeEnum.FromFolder].Transform(xpd, null, xtw_action);
                        ms_action.Position = 0;
                        using (StreamReader sr_action = new StreamReader(ms_action, Encoding.Unicode))
                        {
                           Tab tbAction = new Tab();
                           tbAction.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_FLDREPORT");
                           // The action tab shares the Rules icon.
                           tbAction.ImageIndex = (Int32)toolImages.Rules;
                           tbAction.Tag = new ucMessageDetailsHTML(sr_action.ReadToEnd(), gridItems, true);
                           tsDetails.Items.Add(tbAction);
                        }
                     }
                  }
               }

               if (xdoc.SelectSingleNode("ROOT/AGENT/MESSAGE/ANTIVIRUS[@checked='true']") != null) //check for antivirus
               {
                  using (MemoryStream ms_antivirus = new MemoryStream())
                  {
                     using (XmlTextWriter xtw_antivirus = new XmlTextWriter(ms_antivirus, Encoding.Unicode))
                     {
                        _xslList[MonitoringXsltTypeEnum.AVHistory].Transform(xpd, null, xtw_antivirus);
                        ms_antivirus.Position = 0;
                        using (StreamReader sr_antivirus = new StreamReader(ms_antivirus, Encoding.Unicode))
                        {
                           Tab tbAV = new Tab();
                           tbAV.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_AVREPORT");
                           tbAV.ImageIndex = (Int32)toolImages.AVReport;
                           tbAV.Tag = new ucMessageDetailsHTML(sr_antivirus.ReadToEnd(), gridItems, true);
                           tsDetails.Items.Add(tbAV);
                        }
                     }
                  }
               }

               if (xdoc.SelectSingleNode("ROOT/AGENT/MESSAGE/ARCHIVING[@checked='true']") != null) //check for archiving
               {
                  using (MemoryStream ms_archive = new MemoryStream())
                  {
                     using (XmlTextWriter xtw_archive = new XmlTextWriter(ms_archive, Encoding.Unicode))
                     {
                        _xslList[MonitoringXsltTypeEnum.ArchHistory].Transform(xpd, null, xtw_archive);
                        ms_archive.Position = 0;
                        using (StreamReader sr_archive = new StreamReader(ms_archive, Encoding.Unicode))
                        {
                           Tab tbArchive = new Tab();
                           tbArchive.Text = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_TABS_ARCHREPORT");
                           tbArchive.ImageIndex = (Int32)toolImages.Archiving;
                           tbArchive.Tag = new ucMessageDetailsHTML(sr_archive.ReadToEnd(), gridItems, true);
                           tsDetails.Items.Add(tbArchive);
                        }
                     }
                  }
               }
            }
         }
         catch
         {
            // fail silently
         }
         // Reached on every path, including after an exception was swallowed, so the result never
         // tells callers whether any tab was added.
         return true;
      }

      /// <summary>
      /// Returns the plain file name part of an attachment name
      /// </summary>
      /// <param name="name">the attachment name</param>
      /// <returns>the file name without any directory part</returns>
      private static String GetAttachmentFileName(String name)
      {
         // Strips any directory part so the file lands in the chosen folder: "..\\..\\x.exe"
         // becomes "x.exe". A name ending in a separator, such as "dir\\", yields "" and is
         // rejected.
         String fileName = Path.GetFileName(name);
         // A null name also ends here, because Path.GetFileName returns null for null input.
         if (String.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
            throw new ArgumentException(name, "name");
         return fileName;
      }

      /// <summary>
      /// Creates the BodypartTree
      /// </summary>
      /// <param name="parentNode">the parent node</param>
      /// <param name="ppmsg">the Email</param>
      /// <param name="parentbp">the corresponding parent BodyPart</param>
      private void CreateBodypartTree(Xceed.SmartUI.Controls.TreeView.Node parentNode, IMonitoringEmailMessage ppmsg, IMonitoringEmailBodyPart parentbp)
      {
         try
         {
            Node tn = null;

            // Detects TNEF parts case-insensitively: either the ms-tnef content type, or an
            // x-pptnf or octet-stream part named winmail.dat. A null ContentType or Name throws
            // and is reported by the catch below.
            if (parentbp.ContentType.ToLower().Equals("application/ms-tnef") ||
               ((parentbp.ContentType.ToLower().Equals("application/x-pptnf") ||
               parentbp.ContentType.ToLower().Equals("application/octet-stream")) &&
               parentbp.Name.ToLower().Equals("winmail.dat")))
            {
               tn = new Node();
               tn.Text = "application/ms-tnef";
               tn.ImageIndex = (Int32)treeImages.Message;
               tn.Tag = parentbp;
            }
            else if (String.IsNullOrEmpty(parentbp.Name))
            {
               tn = new Node();
               tn.Text = parentbp.ContentType;
               if (parentbp.ContentType.ToLower().StartsWith("text/"))
               {
                  // Both branches currently assign the same image.
                  tn.ImageIndex = (Int32)treeImages.Message;
               }
               else
               {
                  tn.ImageIndex = (Int32)treeImages.Message;
               }
               tn.Tag = parentbp;
            }

            // The child loop sits inside this block, so the children of a part that produced no
            // node are not walked at all.
            if (tn != null) // if we don't have a valid bodypart, then don't bother, and keep the current parent. (inline body on yahoo)
            {
               // A null parentNode marks the top-level call, whose node goes straight into the
               // tree view.
               if (parentNode != null)
                  parentNode.Items.Add(tn);
               else
                  treeviewItems.Items.Add(tn);

               // The walk is depth-first, and each child is attached under the node just created
               // for its parent.
               foreach (IMonitoringEmailBodyPart child in parentbp.Children)
                  CreateBodypartTree(tn, ppmsg, child);
            }
         }
         catch (Exception ex)
         {
            // Each recursive call catches its own errors, so one failing part shows a message box
            // while its siblings are still added.
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOCREATEBODYPARTSTRUCTURE", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      #endregion

      #region Event handlers

      /// <summary>
      /// Handles the Resize event of the toolbar
      /// </summary>
      private void smartToolBar2_Resize(System.Object sender, System.EventArgs e)
      {
         try
         {
            // The sender label takes the width left after the fixed title labels, the date fields,
            // the print button and a 10 px margin. For example, a toolbar of 800 with 60+80+120+30
            // gives 800-(60+80+120+30+10)=500.
            lblFrom.Width = toolBarMessage.Width - (lblFromTitle.Width + lblDateSentTitle.Width + lblDateSent.Width + toolPrint.Bounds.Width + 10);
            lblFrom.TextWidth = lblFrom.Width;

            // To and Cc split the remaining width equally using integer division:
            // 800-(40+40+10)=710, so each gets 355.
            lblTo.Width = (toolBarMessage.Width - (lblToTitle.Width + lblCcTitle.Width + 10)) / 2;
            lblTo.TextWidth = lblTo.Width;
            lblCc.Width = lblTo.Width;
            lblCc.TextWidth = lblCc.Width;
            lblSubject.Width = toolBarMessage.Width - (lblSubjectTitle.Width + 10);
            lblSubject.TextWidth = lblSubject.Width;

            // Tag holds the full text and Text holds only the clipped copy, so widening the
            // toolbar can restore more of the text; labels whose Tag is null keep their current
            // text.
            if (lblFrom.Tag != null)
               lblFrom.Text = StringUtils.ClipString(toolBarMessage, lblFrom.Font, lblFrom.Width, lblFrom.Tag.ToString(), "...");
            // The date label's width is not recalculated here, but its text is still re-clipped to
            // its current width.
            if (lblDateSent.Tag != null)
               lblDateSent.Text = StringUtils.ClipString(toolBarMessage, lblDateSent.Font, lblDateSent.Width, lblDateSent.Tag.ToString(), "...");
            if (lblTo.Tag != null)
               lblTo.Text = StringUtils.ClipString(toolBarMessage, lblTo.Font, lblTo.Width, lblTo.Tag.ToString(), "...");
            if (lblCc.Tag != null)
               lblCc.Text = StringUtils.ClipString(toolBarMessage, lblCc.Font, lblCc.Width, lblCc.Tag.ToString(), "...");
            if (lblSubject.Tag != null)
               lblSubject.Text = StringUtils.ClipString(toolBarMessage, lblSubject.Font, lblSubject.Width, lblSubject.Tag.ToString(), "...");
         }
         catch
         {
         }
      }

      /// <summary>
      /// Handles the Clicked event of the attachment toolbars
      /// </summary>
      private void toolbarAttachment_Clicked(object sender, SmartItemClickEventArgs e)
      {
         try
         {
            // The clicked item's Tag must hold a body part; any other value makes the cast throw,
            // and the catch below reports it.
            IMonitoringEmailBodyPart bp = (IMonitoringEmailBodyPart)e.Item.Tag;

            // The dialog is preset with the last chosen action, so the user's previous choice
            // becomes the default.
            using (frmOpenAttachment fres = new frmOpenAttachment(bp.Name, _defOpenAction))
            {
               if (fres.ShowDialog(FindForm()) == DialogResult.OK)
               {
                  // The chosen action is remembered before the file is written, so it persists
                  // even if the save dialog is cancelled or the write fails.
                  _defOpenAction = fres.Action;
                  // The default target is the extracted-attachments folder plus the stripped file
                  // name, so a name that GetAttachmentFileName rejects fails here for every
                  // action, Save included.
                  String filepath = Path.Combine(ProductInformation.GetPath(Installation.Computer.ProductType, AlbeNixPathEnum.ExtractedAttachments), GetAttachmentFileName(bp.Name));
                  if (fres.Action == OpenAttachmentTypeEnum.Save)
                  {
                     // The dialog is here instead, because we wanna test on the ending also, so you don't try saving a exe, into a txt file.
                     using (SaveFileDialog sd = new SaveFileDialog())
                     {
                        // The save dialog proposes the unmodified attachment name, and the path
                        // the user picks replaces the default target.
                        sd.FileName = bp.Name;
                        sd.OverwritePrompt = true;
                        sd.Filter = ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_SAVE_ATTACHMENTFILTER");
                        // Cancelling the save dialog returns before anything is written to disk.
                        if (sd.ShowDialog(FindForm()) != DialogResult.OK)
                           return;
                        filepath = sd.FileName;
                     }
                  }
                  // An existing file at the target is removed first, after the save dialog's
                  // overwrite prompt if Save was chosen.
                  if (File.Exists(filepath))
                     File.Delete(filepath);
                  File.WriteAllBytes(filepath, bp.Content);
                  // Only OpenWith launches a program; any other confirmed action just writes the
                  // bytes.
                  if (fres.Action == OpenAttachmentTypeEnum.OpenWith)
                  {
                     OpenAttachmentThread oat = new OpenAttachmentThread(FindForm(), filepath);
                     // The wait for the opened program runs on a separate thread so the UI thread
                     // is not blocked; the file is fully written before the thread starts.
                     Thread t = new Thread(new ThreadStart(oat.WaitForProgramCompletion));
                     t.Start();
                  }
               }
            }
         }
         catch (Exception ex)
         {
            // The exception message is formatted into the localized error text and shown with the
            // standard error caption.
            MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_FOLDERS_TASKLIST_ERROR_FAILEDTOOPENATTACHMENT", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }

      #endregion
   }

   #endregion
}
