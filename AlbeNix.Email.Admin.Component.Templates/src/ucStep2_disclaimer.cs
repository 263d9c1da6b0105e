/*
 * Edits a disclaimer template's HTML, RTF and plain text inside a wizard or property page, with
 * the template shared with the other pages through the inherited ItemDataList. ItemDataList.Object
 * must already hold the template when Init runs, either from LoadPropertyData or from an earlier
 * step. Init loads the template into the editor and builds the merge-field menu. ValidateData
 * copies the editor text back into the template, and SavePropertyData then writes that template to
 * the database. The preview handler fills in merge fields for a chosen user. Most methods catch
 * exceptions, show them in a frmException dialog and carry on.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Editor;
using QuariTo.Editor.Misc;
using QuariTo.Common;
using System.Globalization;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
    /// <summary>
    /// Wizard step 2 of 3, also used as a property page, for editing a disclaimer template's HTML
    /// and RTF text.
    /// </summary>
    public class ucStep2_disclaimer : ucBaseWizard
    {
        #region Fields (7) 

        /// <summary>
        /// Owns the image list created in InitializeComponent and is disposed with this control in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.ImageList imagelistAttachments;
        private System.Windows.Forms.PictureBox picCaption;
        private System.Windows.Forms.PictureBox picProperties;
        /// <summary>
        /// Holds the HTML, RTF and plain text being edited. Init fills it, ValidateData reads it
        /// back, and it raises the preview event handled below.
        /// </summary>
        private MultiEditor2 multiEditor;
        private Panel panel2;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Errors from building the child controls or from applying font and size are shown in a
        /// dialog, and the constructor still returns normally.
        /// </summary>
        public ucStep2_disclaimer()
        {
            try
            {
                InitializeComponent();

                // Font and saved size are applied only after InitializeComponent has created the
                // child controls.
                FontUtils.UpdateFont(this);
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }
        }

        #endregion Constructors 

        #region Methods (9) 

        // Protected Methods (1) 

        protected override void Dispose(bool disposing)
        {
            // An exception during disposal is shown instead of being passed to the caller.
            try
            {
                if (disposing)
                {
                    // The size is saved here, before base.Dispose tears the control down, so
                    // LoadControlSize can restore it next time.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Runs for both disposing values. Only the size saving and disposal of components
                // depend on disposing being true.
                base.Dispose(disposing);
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }
        }

        // Public Methods (6) 

        public override void Init(out string Title, out string TitleDesc, out string InformationText,
                          out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out
                              int StepIndex,
                          out int StepCount, out bool EnableBack, out bool EnableNext)
        {
            // Step 2 of 3. GetPrevStep returns ucStep1 and GetNextStep returns ucStep3.
            StepIndex = 2;
            StepCount = 3;
            Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_DISCLAIMER_TITLE");
            TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_DISCLAIMER_TITLEDESC");

            InformationText = "";

            // Both picture boxes are hidden in InitializeComponent and are used only to supply
            // these two images to the wizard frame.
            WizardImage = picCaption.Image;
            PropertiesImage = picProperties.Image;
            EnableBack = true;
            EnableNext = true;

            // The out values are all assigned before this try, so they are set even when the
            // editor setup below fails.
            try
            {
                // File browsing is offered only when the AlbeNix computer is the local
                // machine.
                multiEditor.CanBrowseForFile = Installation.AlbeNixComputer.IsLocal;
                // Word wrap is kept as a system parameter and defaults to true. ValidateData
                // writes it back.
                multiEditor.WordWrap = Installation.GetSystemParameter("SYS_TEMPLATE_WORDWRAP", true);

                // The format chooser is hidden, so the format stays as set in the designer (HTML
                // and RTF).
                multiEditor.EditorFormatVisible = false;

                // Fields are grouped in the insert menu by category. Types without a case here
                // never appear in the menu.
                PP4FieldNamesList lst = new PP4FieldNamesList();

                // The merge-field table is disposed as soon as the loop ends, so the menu keeps
                // only category labels and field names.
                using (TableMergeField m_table = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                {
                    foreach (IMergeField f in m_table.MergeFields)
                    {
                        // Each field goes under the localized label for its type. For example, a
                        // Message field is added under the
                        // PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE text.
                        switch (f.Type)
                        {
                            case MergeFieldTypeEnum.User:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER"), f.Name);
                                break;

                            case MergeFieldTypeEnum.Gravatar:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_GRAVATAR"), f.Name);
                                break;

                            case MergeFieldTypeEnum.Message:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE"), f.Name);
                                break;

                            case MergeFieldTypeEnum.DateTime:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME"), f.Name);
                                break;

                            case MergeFieldTypeEnum.Counters:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS"), f.Name);
                                break;

                            case MergeFieldTypeEnum.Other:

                                lst.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER"), f.Name);
                                break;
                        }
                    }
                }

                // Set only after the list is complete, so the editor receives every category at
                // once.
                multiEditor.SetFieldMenu(lst);

                // If ItemDataList.Object is not an ITemplate, the as-cast gives null and the
                // property read throws. The empty catch then leaves the editor as the designer set
                // it, and no message is shown.
                try
                {
                    // Empty HTML is replaced by an empty left-aligned div. Empty RTF leaves the
                    // designer's default RTF in place.
                    if (!string.IsNullOrEmpty((ItemDataList.Object as ITemplate).Html))
                        multiEditor.HtmlText = (ItemDataList.Object as ITemplate).Html;
                    else
                        multiEditor.HtmlText = "<div align=\"left\"></div>";

                    if (!string.IsNullOrEmpty((ItemDataList.Object as ITemplate).Rtf))
                        multiEditor.RtfText = (ItemDataList.Object as ITemplate).Rtf;
                }
                catch {}
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }
        }

        /// <summary>
        /// The editor text is copied into the template before any prompt. Answering No still leaves
        /// the template updated but keeps the user on this step. With ShowMessages false there are
        /// no prompts and the result is always true. An exception is shown and still returns true.
        /// </summary>
        public override bool ValidateData(bool ShowMessages)
        {
            // The word-wrap parameter and all template fields are written before any prompt. They
            // stay written even when the method later returns false.
            try
            {
                // EditorFormat is cast by its numeric value to TemplateFormatEnum. The HTML, RTF
                // and plain text are each stored after passing through StringUtils.StripLineBreaks
                // with the CRLF separator.
                Installation.SetSystemParameter("SYS_TEMPLATE_WORDWRAP", multiEditor.WordWrap);
                (ItemDataList.Object as ITemplate).Format = (TemplateFormatEnum)multiEditor.EditorFormat;
                (ItemDataList.Object as ITemplate).Html = StringUtils.StripLineBreaks(multiEditor.HtmlText, "\r\n");
                (ItemDataList.Object as ITemplate).Rtf = StringUtils.StripLineBreaks(multiEditor.RtfText, "\r\n");
                (ItemDataList.Object as ITemplate).Plain = StringUtils.StripLineBreaks(multiEditor.PlainText, "\r\n");

                // Empty HTML and empty plain text each ask separately. Both may appear in turn.
                if ((multiEditor.HtmlText.Length == 0)
                    && ShowMessages)
                {
                    // FindForm makes the hosting form the owner of the prompt, so the prompt stays
                    // on top of the wizard.
                    if (MessageBox.Show(FindForm(),
                                        ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_DISCLAIMER_VALIDATION_EMPTYHTML"),
                                        ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                        return false;
                }

                // The check reads the editor's PlainText directly, not the value just stored in
                // the template.
                if ((multiEditor.PlainText.Length == 0)
                    && ShowMessages)
                {
                    if (MessageBox.Show(FindForm(),
                                        ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_DISCLAIMER_VALIDATION_EMPTYPLAIN"),
                                        ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No)
                        return false;
                }
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }

            // Also reached after an exception was shown, so a failure inside the try does not
            // block moving on.
            return true;
        }

        public override ucBaseWizard GetPrevStep()
        {
            try
            {
                // A new step control is created on each call. Null is returned only when that
                // creation throws.
                return new ucStep1();
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }

            return null;
        }

        public override ucBaseWizard GetNextStep()
        {
            try
            {
                // Like GetPrevStep: a fresh ucStep3 on each call, and null only if the constructor
                // throws.
                return new ucStep3();
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }

            return null;
        }

        /// <summary>
        /// The template and its timestamps go into ItemDataList for the other pages. A failed cast
        /// is reported, but the method still returns true.
        /// </summary>
        public override bool LoadPropertyData(object Item)
        {
            try
            {
                // A non-ITemplate item makes this cast throw. A null item passes the cast, but the
                // Created read below then throws. Both are shown in the catch below.
                ItemDataList.Object = (ITemplate) Item;
                ItemDataList.Created = (Item as ITemplate).Created;
                ItemDataList.LastModified = (Item as ITemplate).LastModified;
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
            }

            return true;
        }

        public override bool SavePropertyData()
        {
            try
            {
                // The progress form is disposed when the save finishes, including on the early
                // return after a failed write.
                using (ProgressForm p = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
                {
                    using (TableTemplate m_objAction = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // Saves whatever ItemDataList.Object holds, so ValidateData must run first
                        // for the editor's text to be included. A false result is reported and
                        // returns false, and true falls through to return true.
                        if (!m_objAction.UpdateTemplate(Installation.User, (ITemplate)ItemDataList.Object))
                        {
                            // The progress form is hidden first so it does not sit over the error
                            // box.
                            p.Hide();

                            MessageBox.Show(FindForm(),
                                            ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"),
                                        ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                new frmException(exception).ShowDialog();
                // Unlike the other methods here, an exception during saving makes the result false
                // so the caller can stop.
                return false;
            }

            return true;
        }

        // Private Methods (2) 

        private void multiEditor_OnPreviewEvent(object sender, PreviewEventArgs e)
        {
            // With no user given, a user is picked interactively. Closing the picker without OK
            // cancels the preview.
            if (string.IsNullOrEmpty(e.userPath))
            {
                // The users component is looked up by its DLL name through the installation.
                IAlbeNixEmailComponent usercomponent = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");

                // This exception is not caught in this handler, unlike the other methods here.
                if (usercomponent == null)
                    throw new Exception("Users component not found");

                using (frmSelectUser frm = new frmSelectUser(usercomponent, false))
                {
                    frm.FillList(true);

                    // Any result other than OK cancels the preview, including closing the dialog.
                    if (frm.ShowDialog(FindForm()) != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Only the first selected user's email address is used.
                    e.userPath = frm.SelectedUsers[0].EmailAddress;
                }
            }

            // The user path is treated as an email address for the licensed-user lookup, whether
            // it came with the event or from the picker.
            using (TableLicensedUser ulu = new TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
                ILicensedUser user = ulu.GetLicensedUserByEmail(e.userPath, false);

                // The same decoder, user and culture are used for both the HTML and the RTF below.
                FieldDecoder decoder = new FieldDecoder(Installation);

                CultureInfo culture = null;

                // An optional culture name for formatting field values. An empty or invalid name
                // leaves culture null.
                string f_culture = Installation.GetSystemParameter("SYS_FIELDS_USE_CULTURE", "");

                if (!string.IsNullOrEmpty(f_culture))
                {
                    try
                    {
                        // For example, a parameter value of "fr-FR" gives French formatting for
                        // dates and numbers in decoded fields. A name GetCultureInfo does not know
                        // throws and is ignored here.
                        culture = CultureInfo.GetCultureInfo(f_culture);
                    }
                    catch{}
                }

                // HTML and RTF are each resolved with the editor-specific decoding for the same
                // user and culture.
                e.Html = decoder.DecodeFields(user, culture, PP4Editors.HTMLEditor, e.Html);
                e.Rtf = decoder.DecodeFields(user, culture, PP4Editors.RichTextEditor, e.Rtf);
            }
        }

        /// <summary>
        /// Builds the layout. The two bottom-docked panels each take 4 pixels of the 428-pixel
        /// height, leaving 420 for the filling editor. Init later overrides CanBrowseForFile,
        /// WordWrap and EditorFormatVisible, but it keeps EditorFormat as HTMLandRTF. The RTF set
        /// here stays in the editor whenever the template's RTF is empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_disclaimer));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.imagelistAttachments = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.picCaption = new System.Windows.Forms.PictureBox();
            this.picProperties = new System.Windows.Forms.PictureBox();
            this.multiEditor = new QuariTo.Editor.MultiEditor2(ResourceUtils.Language);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 424);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(576, 4);
            this.panelBottom.TabIndex = 16;
            // 
            // imagelistAttachments
            // 
            this.imagelistAttachments.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelistAttachments.ImageStream")));
            this.imagelistAttachments.TransparentColor = System.Drawing.Color.Magenta;
            this.imagelistAttachments.Images.SetKeyName(0, "");
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 420);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(576, 4);
            this.panel2.TabIndex = 19;
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(274, 198);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 21;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // picProperties
            // 
            this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
            this.picProperties.Location = new System.Drawing.Point(300, 200);
            this.picProperties.Name = "picProperties";
            this.picProperties.Size = new System.Drawing.Size(28, 32);
            this.picProperties.TabIndex = 22;
            this.picProperties.TabStop = false;
            this.picProperties.Visible = false;
            // 
            // multiEditor
            // 
            this.multiEditor.BackColor = System.Drawing.SystemColors.Control;
            this.multiEditor.CanBrowseForFile = true;
            this.multiEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiEditor.EditorFormat = QuariTo.Editor.PP4EditorFormat.HTMLandRTF;
            this.multiEditor.EditorFormatVisible = true;
            this.multiEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multiEditor.HtmlRtfFormatVisible = true;
            this.multiEditor.HtmlText = "";
            this.multiEditor.Location = new System.Drawing.Point(0, 0);
            this.multiEditor.Name = "multiEditor";
            this.multiEditor.PlainText = "";
            this.multiEditor.PreviewEnabled = false;
            this.multiEditor.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Times N" +
                "ew Roman;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            this.multiEditor.SelectedEditor = QuariTo.Editor.PP4Editors.HTMLEditor;
            this.multiEditor.SelectedHtmlEditor = QuariTo.Editor.PP4HtmlEditors.TextEdit;
            this.multiEditor.Size = new System.Drawing.Size(576, 420);
            this.multiEditor.TabIndex = 23;
            this.multiEditor.WordWrap = true;
            this.multiEditor.OnPreviewEvent += new QuariTo.Editor.Misc.OnPreviewEventHandler(this.multiEditor_OnPreviewEvent);
            // 
            // ucStep2_disclaimer
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.multiEditor);
            this.Controls.Add(this.picProperties);
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelBottom);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ucStep2_disclaimer";
            this.Size = new System.Drawing.Size(576, 428);
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Methods 
    }
}
