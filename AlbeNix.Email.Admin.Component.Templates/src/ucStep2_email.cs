/*
 * Provides step 2 of a three-step template wizard, where the user edits an email template's
 * subject, body and attachments. LoadPropertyData must run before Init, because Init and
 * ValidateData cast base.ItemDataList.Object to ITemplate on every access. Init fills the subject
 * tag editor and the multi-format body editor with merge-field menus from TableMergeField, then
 * copies the template's values into the controls. ValidateData writes the controls back into that
 * same ITemplate and then asks about an empty subject or body. SavePropertyData passes the object
 * to TableTemplate. Most methods show exceptions in frmException instead of propagating them, but
 * the preview handler can throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Editor;
using QuariTo.Editor.Misc;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

using Xceed.Grid;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard-Step: Template Email-Content
	/// </summary>
	public class ucStep2_email : ucBaseWizard
	{
		#region Members

		/// <summary>
		/// Owns imagelistAttachments, which InitializeComponent creates with this container, and is
		/// disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSubject;
		private QuariTo.Editor.resTagEditor tagEditor;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelAttachments;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAttachments;
		private System.Windows.Forms.ImageList imagelistAttachments;
		private System.Windows.Forms.Panel panelAttachments_Buttons_Left;

		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent has to run first, since every later line here sets text or viewers
		/// on the controls it creates. The designer placeholder texts are then replaced with
		/// localized resource strings.
		/// </summary>
		public ucStep2_email()
		{
			try
			{
				//
				// This call is required by the Windows.Forms Designer.
				//
				this.InitializeComponent();

				QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);

				// Restores a stored size for this control from the executing assembly; Dispose
				// writes it back through SaveControlSize.
				LayoutUtils.LoadControlSize(
						Assembly.GetExecutingAssembly(),
						this
					);

				lblSubject.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_LBLSUBJECT");
				lblAttachments.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_LBLATTACHMENTS");

				btnAttachmentAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnAttachmentRemove.Text = ResourceUtils.GetString("BTN_REMOVE");

				// The image column draws the integer IMAGE cell as an index into
				// imagelistAttachments, so rows store 0 to show the list's single image.
				colImage.CellViewer = new XceedImageViewer(imagelistAttachments);
				this.colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_COLNAME");
				this.colPathFilename.Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_COLPATH");
			}
			catch (Exception lException)
			{
				frmException lfrmException = new frmException(lException);
				lfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// The size is saved and components disposed only on an explicit dispose (disposing true),
		/// before base.Dispose runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
					LayoutUtils.SaveControlSize(
							System.Reflection.Assembly.GetExecutingAssembly(),
							this
						);

					if(components != null)
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception lException)
			{
				frmException lfrmException = new frmException(lException);
				lfrmException.ShowDialog();
			}
		}

		#endregion

		#region Methods TemplateWizard

		/// <summary>
		/// All out values are assigned before the try block, so the wizard still receives title,
		/// images and step 2 of 3 with Back and Next enabled even if loading the template fails
		/// below.
		/// </summary>
		public override void Init(
				out string Title,
				out string TitleDesc,
				out string InformationText,
				out Image WizardImage,
				out Image PropertiesImage,
				out int StepIndex,
				out int StepCount,
				out bool EnableBack,
				out bool EnableNext
			)
		{
			StepIndex = 2;
			StepCount = 3;
			Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_TITLEDESC");
			InformationText = "";

			WizardImage = picCaption.Image;
			PropertiesImage = picProperties.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// File browsing in the body editor is allowed only when the managed computer is
				// local; the same flag is passed to frmSelectFile when adding attachments.
				this.multiEditor.CanBrowseForFile = base.Installation.AlbeNixComputer.IsLocal;
				// Word wrap defaults to true when the system parameter is absent; ValidateData
				// stores the current setting back under the same name.
				this.multiEditor.WordWrap = base.Installation.GetSystemParameter("SYS_TEMPLATE_WORDWRAP", true);

				//MergeFields for Decode
				List<string> loUserFields = new List<string>();
				// These per-type name arrays feed the subject editor's field menu, while
				// loFieldNamesList builds the body editor's categorized menu. Gravatar fields go
				// only into the body menu, because no array collects them.
				List<string> loMailFields = new List<string>();
				List<string> loDateTimeFields = new List<string>();
				List<string> loCounterFields = new List<string>();
				List<string> loOtherFields = new List<string>();

				PP4FieldNamesList loFieldNamesList = new PP4FieldNamesList();

				// The table is disposed as soon as the merge fields have been read. A merge field
				// whose type has no case below is skipped without error.
				using (TableMergeField loTableMergeField = new TableMergeField(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
				{	
					foreach (IMergeField loItem in loTableMergeField.MergeFields)
					{
						switch (loItem.Type)
						{
							case MergeFieldTypeEnum.User:
								loUserFields.Add(loItem.Name);
								// editor field, user menu
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER"), loItem.Name);
								break;
							case MergeFieldTypeEnum.Gravatar:
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_GRAVATAR"), loItem.Name);
								break;
							case MergeFieldTypeEnum.Message:
								loMailFields.Add(loItem.Name);
								// editor field,  message menu
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE"), loItem.Name);
								break;
							case MergeFieldTypeEnum.DateTime:
								loDateTimeFields.Add(loItem.Name);
								// editor field, datetime menu
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME"), loItem.Name);
								break;
							case MergeFieldTypeEnum.Counters:
								loCounterFields.Add(loItem.Name);
								// editor field, counter menu
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS"), loItem.Name);
								break;
							case MergeFieldTypeEnum.Other:
								loOtherFields.Add(loItem.Name);
								// editor field, other menu
								loFieldNamesList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER"), loItem.Name);
								break;
						}
					}
				}

				this.tagEditor.InitFieldMenuEx(
					loUserFields.ToArray(),
					loMailFields.ToArray(),
					loDateTimeFields.ToArray(),
					loCounterFields.ToArray(),
					loOtherFields.ToArray()
				);

				this.multiEditor.SetFieldMenu(loFieldNamesList);

				// Subject, HTML and plain text overwrite the editor defaults only when non-empty.
				// Format is always applied, using a numeric cast between TemplateFormatEnum and
				// PP4EditorFormat, and ValidateData casts it back the same way.
				if (!string.IsNullOrEmpty(((ITemplate)base.ItemDataList.Object).Subject))
				{
					this.tagEditor.TagText = ((ITemplate)base.ItemDataList.Object).Subject;
				}

				if (!string.IsNullOrEmpty(((ITemplate)base.ItemDataList.Object).Html))
				{
					this.multiEditor.HtmlText = ((ITemplate)base.ItemDataList.Object).Html;
				}
				if (!string.IsNullOrEmpty(((ITemplate)base.ItemDataList.Object).Plain))
				{
					this.multiEditor.PlainText = ((ITemplate)base.ItemDataList.Object).Plain;
				}
				this.multiEditor.EditorFormat = (PP4EditorFormat)((ITemplate)base.ItemDataList.Object).Format;

				// Each stored attachment becomes a read-only grid row whose Tag holds the
				// IAttachmentName object. Rows added by the Add button hold a plain path string in
				// Tag instead, and ValidateData reads neither.
				foreach (IAttachmentName tempAttachmentName in ((ITemplate)base.ItemDataList.Object).Attachments.Items)
				{
					DataRow loRow = this.gridAttachments.DataRows.AddNew();
					loRow.Cells["IMAGE"].Value = 0;
					loRow.Cells["NAME"].Value = tempAttachmentName.Filename;
					loRow.Cells["PATHFILENAME"].Value = tempAttachmentName.PathFilename;
					loRow.Tag = tempAttachmentName;
					loRow.EndEdit();
				}

				this.tagEditor.Focus();
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Copies every edited value into the template before any check, so even a false return
		/// leaves the template holding the edited text. Line breaks are stripped from HTML and
		/// plain text, and attachments are rebuilt only from the PATHFILENAME column of all rows.
		/// False is returned only when the user answers No to a warning. With ShowMessages false,
		/// or after an exception, the result is true.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				base.Installation.SetSystemParameter("SYS_TEMPLATE_WORDWRAP", this.multiEditor.WordWrap);

				((ITemplate)base.ItemDataList.Object).Format = (TemplateFormatEnum)this.multiEditor.EditorFormat;
				((ITemplate)base.ItemDataList.Object).Subject = this.tagEditor.TagText;
				((ITemplate)base.ItemDataList.Object).Html = StringUtils.StripLineBreaks(this.multiEditor.HtmlText, "\r\n");
				((ITemplate)base.ItemDataList.Object).Plain = StringUtils.StripLineBreaks(this.multiEditor.PlainText, "\r\n");

				((ITemplate)base.ItemDataList.Object).Attachments = new AttachmentNameList(
							XceedUtils.GetAllRowsColumnString(this.gridAttachments.DataRows, "PATHFILENAME", true).ToArray()
						);

				// An empty subject triggers a warning in every editor format.
				if (this.tagEditor.TagText.Length == 0)
				{
					if (ShowMessages)
					{
						if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYSUBJECT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}

				// HTML counts as empty when it has zero length or equals exactly the
				// blank-paragraph markup "\r\n<P>&nbsp;</P>". The check uses the editor text as it
				// is, not the stripped copy, and applies only to the Html and HtmlRtf formats.
				if ((this.multiEditor.HtmlText.Length == 0) || (this.multiEditor.HtmlText.Equals("\r\n<P>&nbsp;</P>")) )
				{
					if ((this.multiEditor.EditorFormat == PP4EditorFormat.HtmlRtf) || (this.multiEditor.EditorFormat == PP4EditorFormat.Html))
					{
						if (ShowMessages)
						{
							if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYHTML"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
							{
								return false;	
							}
						}
					}
				}

				// Plain text is required only for the Plain and HtmlRtf formats; the same text in
				// Html format produces no warning.
				if (this.multiEditor.PlainText.Length == 0)
				{
					if ((this.multiEditor.EditorFormat == PP4EditorFormat.HtmlRtf) || (this.multiEditor.EditorFormat == PP4EditorFormat.Plain))
					{
						if (ShowMessages)
						{
							if (MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYPLAIN"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
							{
								return false;	
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// Builds a fresh ucStep1 on each call; null is returned only if its constructor throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return (new ucStep1());
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
			}
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Like GetPrevStep, this returns a new step instance each time, here ucStep3.
				return (new ucStep3());
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Item must be an ITemplate. Otherwise the cast throws, the exception is shown, and true
		/// is still returned with ItemDataList unchanged. Created and LastModified are copied
		/// alongside the object.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				//
				// cast object to class specific class
				//
				this.ItemDataList.Object = (ITemplate)Item;
				//
				// extract properties from item
				//
				this.ItemDataList.Created = ((ITemplate)Item).Created;
				this.ItemDataList.LastModified = ((ITemplate)Item).LastModified;
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Saves the template the earlier steps filled in. It returns false when the table
		/// refuses the update; exceptions are shown and then reported as failure.
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				// The progress form stays up for the whole update. It is disposed with the using
				// block, and hidden first when the error message box is shown.
				using (ProgressForm f = new ProgressForm(
							this.FindForm(),
							ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"),
							false))
				{
					using (TableTemplate loTableTemplate = new TableTemplate(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
					{						
						// The update is made in the name of the user of the folder's component
						// installation, and a false result becomes a localized error message with
						// a built-in fallback text.
						if (!loTableTemplate.UpdateTemplate(
								base.Folder.Component.Installation.User,
								(ITemplate)this.ItemDataList.Object
							))
						{
							f.Hide();
							MessageBox.Show(
									this.FindForm(),
									ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error
								);

							return false;
						}
					}
				}
			}
			catch (Exception e)
			{
				frmException lfrmException = new frmException(e);
				lfrmException.ShowDialog();
				return false;
			}
			return true;
		}

		#endregion

		#region Events

		/// <summary>
		/// Opens a file chooser with the localized attachment filter. A selected path is added only
		/// if it is not among the strings gathered from all existing rows. The NAME cell gets just
		/// the file part, for example "C:\docs\a.pdf" becomes "a.pdf", and the full path goes into
		/// PATHFILENAME.
		/// </summary>
		private void btnAttachmentAdd_Click(object sender, EventArgs e)
		{
			try
			{
				string lsFilter = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_ATTACHMENT_FILTER");
				using(frmSelectFile lfrmSelectFile = new frmSelectFile(lsFilter, base.Installation.AlbeNixComputer.IsLocal))
				{
					if (lfrmSelectFile.ShowDialog(this) == DialogResult.OK)
					{
						// avoid duplicate entries
						if (!XceedUtils.GetAllRowsColumnString(this.gridAttachments.DataRows, null, false).Contains(lfrmSelectFile.Filename))
						{
							DataRow lRow = this.gridAttachments.DataRows.AddNew();
							lRow.Cells["IMAGE"].Value = 0;
							lRow.Cells["NAME"].Value = Path.GetFileName(lfrmSelectFile.Filename);
							lRow.Cells["PATHFILENAME"].Value = lfrmSelectFile.Filename;
							lRow.Tag = lfrmSelectFile.Filename;
							lRow.EndEdit();
						}
					}
				}
			}
			catch (Exception lException)
			{
				frmException lfrmException = new frmException(lException);
				lfrmException.ShowDialog();
			}
		}

		private void btnAttachmentRemove_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.gridAttachments.SelectedRows.Count > 0)
				{
					// Always removes the first selected row, because each Remove shrinks
					// SelectedRows, and the loop stops once it is empty.
					while (this.gridAttachments.SelectedRows.Count > 0)
					{
						(this.gridAttachments.SelectedRows[0]).Remove();
					}
				}
			}
			catch (Exception lException)
			{
				frmException lfrmException = new frmException(lException);
				lfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Keeps the Remove button enabled only while a row is selected; the designer creates the
		/// button disabled.
		/// </summary>
		private void gridAttachments_SelectedRowsChanged(object sender, EventArgs e)
		{
			try
			{
				this.btnAttachmentRemove.Enabled = (this.gridAttachments.SelectedRows.Count > 0);
			}
			catch (Exception lException)
			{
				frmException lfrmException = new frmException(lException);
				lfrmException.ShowDialog();
			}
		}

		/// <summary>
		/// Fills in the preview's merge fields. If the preview names no user, one is picked from
		/// the Users component's dialog, and closing that dialog without OK cancels the preview. A
		/// missing Users component throws out of this handler, because nothing here catches it.
		/// </summary>
		private void multiEditor_OnPreviewEvent(object sender, PreviewEventArgs e)
		{
			// we need to select a user to resolve the fields
			if (string.IsNullOrEmpty(e.userPath))
			{
				IAlbeNixEmailComponent loComponentUser = base.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (loComponentUser == null)
				{
					throw new Exception("Users component not found");
				}

				using(frmSelectUser loForm = new frmSelectUser(loComponentUser, false))
				{
					loForm.FillList(true);
					if (loForm.ShowDialog(this.FindForm()) == DialogResult.OK)
					{
						// we got our user
						e.userPath = loForm.SelectedUsers[0].EmailAddress;
					}
					else
					{
						e.Cancel = true;
						return;
					}
				}
			}

			using (TableLicensedUser loTable = new TableLicensedUser(this.Installation, this.Installation.AlbeNixComputer.Pipes.Configuration))
			{					
				// The user is looked up by email address, and the result is passed to the decoder
				// as is.
				ILicensedUser loLicensedUser = loTable.GetLicensedUserByEmail(e.userPath, false);

				FieldDecoder d = new FieldDecoder((IAlbeNixEmailInstallation)base.Folder.Installation);

				// get required field: system culture
				CultureInfo culture = null;
				// An empty parameter leaves culture null. A name that CultureInfo rejects is
				// swallowed by the empty catch and also leaves it null.
				string cultureName = base.Installation.GetSystemParameter("SYS_FIELDS_USE_CULTURE", "");
				if (!string.IsNullOrEmpty(cultureName))
				{
					try
					{
						culture = CultureInfo.GetCultureInfo(cultureName);
					}
					catch
					{ }
				}
				// Only the HTML and RTF preview texts are decoded, each with the editor kind that
				// matches it; plain text is not touched here.
				e.Html = d.DecodeFields(loLicensedUser, culture, PP4Editors.Html, e.Html);
				e.Rtf = d.DecodeFields(loLicensedUser, culture, PP4Editors.Rtf, e.Rtf);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_email));
			this.lblSubject = new System.Windows.Forms.Label();
			this.tagEditor = new QuariTo.Editor.resTagEditor(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelAttachments = new System.Windows.Forms.Panel();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.gridAttachments = new Xceed.Grid.GridControl();
			this.colName = new Xceed.Grid.Column();
			this.colImage = new Xceed.Grid.Column();
			this.colPathFilename = new Xceed.Grid.Column();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column11 = new Xceed.Grid.DataCell();
			this.celldataRowTemplate1column12 = new Xceed.Grid.DataCell();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column11 = new Xceed.Grid.ColumnManagerCell();
			this.cellcolumnManagerRow1column12 = new Xceed.Grid.ColumnManagerCell();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAttachmentRemove = new Xceed.Editors.WinButton();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.btnAttachmentAdd = new Xceed.Editors.WinButton();
			this.panelAttachments_Buttons_Left = new System.Windows.Forms.Panel();
			this.lblAttachments = new System.Windows.Forms.Label();
			this.imagelistAttachments = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.multiEditor = new QuariTo.Editor.MultiEditor2(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.panelAttachments.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSubject
			// 
			this.lblSubject.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSubject.Location = new System.Drawing.Point(0, 0);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(576, 16);
			this.lblSubject.TabIndex = 13;
			this.lblSubject.Text = "PP30_TEMPLATES_WIZARD_STEP2_NOTIFICATION_LBLSUBJECT";
			// 
			// tagEditor
			// 
			this.tagEditor.BackColor = System.Drawing.SystemColors.Window;
			this.tagEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tagEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tagEditor.Location = new System.Drawing.Point(0, 16);
			this.tagEditor.Name = "tagEditor";
			this.tagEditor.Size = new System.Drawing.Size(576, 32);
			this.tagEditor.TabIndex = 0;
			this.tagEditor.TagText = "";
			// 
			// panelBottom
			// 
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 424);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(576, 4);
			this.panelBottom.TabIndex = 16;
			// 
			// panelAttachments
			// 
			this.panelAttachments.AutoScroll = true;
			this.panelAttachments.AutoScrollMinSize = new System.Drawing.Size(0, 70);
			this.panelAttachments.Controls.Add(this.winPanel2);
			this.panelAttachments.Controls.Add(this.panel1);
			this.panelAttachments.Controls.Add(this.lblAttachments);
			this.panelAttachments.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAttachments.Location = new System.Drawing.Point(0, 344);
			this.panelAttachments.Name = "panelAttachments";
			this.panelAttachments.Size = new System.Drawing.Size(576, 80);
			this.panelAttachments.TabIndex = 2;
			// 
			// winPanel2
			// 
			this.winPanel2.BorderStyle = Xceed.Editors.EnhancedBorderStyle.Flat;
			this.winPanel2.Controls.Add(this.gridAttachments);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(0, 16);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(484, 64);
			this.winPanel2.TabIndex = 107;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			// 
			// gridAttachments
			// 
			this.gridAttachments.AllowCellNavigation = false;
			this.gridAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridAttachments.Columns.Add(this.colName);
			this.gridAttachments.Columns.Add(this.colImage);
			this.gridAttachments.Columns.Add(this.colPathFilename);
			this.gridAttachments.DataRowTemplate = this.dataRowTemplate1;
			this.gridAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAttachments.FixedColumnSplitter.Visible = false;
			this.gridAttachments.FixedHeaderRows.Add(this.columnManagerRow1);
			this.gridAttachments.GridLineBackColor = System.Drawing.Color.Transparent;
			this.gridAttachments.GridLineColor = System.Drawing.Color.Transparent;
			this.gridAttachments.Location = new System.Drawing.Point(0, 0);
			this.gridAttachments.Name = "gridAttachments";
			this.gridAttachments.ReadOnly = true;
			this.gridAttachments.RowSelectorPane.Visible = false;
			this.gridAttachments.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.gridAttachments.ShowFocusRectangle = false;
			this.gridAttachments.Size = new System.Drawing.Size(482, 62);
			this.gridAttachments.SortedColumns.AddRange(new Xceed.Grid.Column[] {
            this.colName});
			this.gridAttachments.TabIndex = 22;
			this.gridAttachments.Trimming = System.Drawing.StringTrimming.None;
			this.gridAttachments.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			this.gridAttachments.WordWrap = false;
			this.gridAttachments.SelectedRowsChanged += new System.EventHandler(this.gridAttachments_SelectedRowsChanged);
			// 
			// colName
			// 
			this.colName.SortDirection = Xceed.Grid.SortDirection.Ascending;
			this.colName.VisibleIndex = 1;
			this.colName.Width = 150;
			this.colName.Initialize("NAME", typeof(string));
			// 
			// colImage
			// 
			this.colImage.CanBeSorted = false;
			this.colImage.SortDirection = Xceed.Grid.SortDirection.None;
			this.colImage.Title = "";
			this.colImage.VisibleIndex = 0;
			this.colImage.Width = 18;
			this.colImage.Initialize("IMAGE", typeof(int));
			// 
			// colPathFilename
			// 
			this.colPathFilename.SortDirection = Xceed.Grid.SortDirection.None;
			this.colPathFilename.VisibleIndex = 2;
			this.colPathFilename.Width = 200;
			this.colPathFilename.Initialize("PATHFILENAME", typeof(string));
			// 
			// dataRowTemplate1
			// 
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column1);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column11);
			this.dataRowTemplate1.Cells.Add(this.celldataRowTemplate1column12);
			this.celldataRowTemplate1column1.Initialize("NAME");
			this.celldataRowTemplate1column11.Initialize("IMAGE");
			this.celldataRowTemplate1column12.Initialize("PATHFILENAME");
			// 
			// columnManagerRow1
			// 
			this.columnManagerRow1.AllowColumnReorder = false;
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column1);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column11);
			this.columnManagerRow1.Cells.Add(this.cellcolumnManagerRow1column12);
			this.columnManagerRow1.Height = 17;
			this.cellcolumnManagerRow1column1.Initialize("NAME");
			this.cellcolumnManagerRow1column11.Initialize("IMAGE");
			this.cellcolumnManagerRow1column12.Initialize("PATHFILENAME");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnAttachmentRemove);
			this.panel1.Controls.Add(this.winPanel1);
			this.panel1.Controls.Add(this.btnAttachmentAdd);
			this.panel1.Controls.Add(this.panelAttachments_Buttons_Left);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(484, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(92, 64);
			this.panel1.TabIndex = 19;
			// 
			// btnAttachmentRemove
			// 
			this.btnAttachmentRemove.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAttachmentRemove.Enabled = false;
			this.btnAttachmentRemove.Location = new System.Drawing.Point(4, 27);
			this.btnAttachmentRemove.Name = "btnAttachmentRemove";
			this.btnAttachmentRemove.Size = new System.Drawing.Size(88, 23);
			this.btnAttachmentRemove.TabIndex = 4;
			this.btnAttachmentRemove.Text = "remove";
			this.btnAttachmentRemove.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			this.btnAttachmentRemove.Click += new System.EventHandler(this.btnAttachmentRemove_Click);
			// 
			// winPanel1
			// 
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(4, 23);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(88, 4);
			this.winPanel1.TabIndex = 3;
			// 
			// btnAttachmentAdd
			// 
			this.btnAttachmentAdd.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAttachmentAdd.Location = new System.Drawing.Point(4, 0);
			this.btnAttachmentAdd.Name = "btnAttachmentAdd";
			this.btnAttachmentAdd.Size = new System.Drawing.Size(88, 23);
			this.btnAttachmentAdd.TabIndex = 2;
			this.btnAttachmentAdd.Text = "add";
			this.btnAttachmentAdd.UIStyle = Xceed.UI.UIStyle.WindowsXP;
			this.btnAttachmentAdd.Click += new System.EventHandler(this.btnAttachmentAdd_Click);
			// 
			// panelAttachments_Buttons_Left
			// 
			this.panelAttachments_Buttons_Left.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelAttachments_Buttons_Left.Location = new System.Drawing.Point(0, 0);
			this.panelAttachments_Buttons_Left.Name = "panelAttachments_Buttons_Left";
			this.panelAttachments_Buttons_Left.Size = new System.Drawing.Size(4, 64);
			this.panelAttachments_Buttons_Left.TabIndex = 1;
			// 
			// lblAttachments
			// 
			this.lblAttachments.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAttachments.Location = new System.Drawing.Point(0, 0);
			this.lblAttachments.Name = "lblAttachments";
			this.lblAttachments.Size = new System.Drawing.Size(576, 16);
			this.lblAttachments.TabIndex = 20;
			this.lblAttachments.Text = "PP30_TEMPLATES_WIZARD_STEP2_NOTIFICATION_LBLATTACHMENTS";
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
			this.panel2.Location = new System.Drawing.Point(0, 340);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(576, 4);
			this.panel2.TabIndex = 19;
			// 
			// multiEditor
			// 
			this.multiEditor.BackColor = System.Drawing.SystemColors.Window;
			this.multiEditor.CanBrowseForFile = true;
			this.multiEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.multiEditor.EditorFormat = QuariTo.Editor.PP4EditorFormat.HtmlRtf;
			this.multiEditor.EditorFormatVisible = true;
			this.multiEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.multiEditor.HtmlRtfFormatVisible = false;
			this.multiEditor.HtmlText = "";
			this.multiEditor.Location = new System.Drawing.Point(0, 48);
			this.multiEditor.Name = "multiEditor";
			this.multiEditor.PlainText = "";
			this.multiEditor.PreviewEnabled = false;
			this.multiEditor.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Courier New;}}\r\n\\view" +
    "kind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
			this.multiEditor.SelectedEditor = QuariTo.Editor.PP4Editors.Html;
			this.multiEditor.SelectedHtmlEditor = QuariTo.Editor.PP4HtmlEditors.msHtml;
			this.multiEditor.Size = new System.Drawing.Size(576, 292);
			this.multiEditor.TabIndex = 20;
			this.multiEditor.WordWrap = true;
			this.multiEditor.OnPreviewEvent += new QuariTo.Editor.Misc.OnPreviewEventHandler(this.multiEditor_OnPreviewEvent);
			// 
			// textEditor1.TemplateControl
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// numericEditor1.TemplateControl
			// 
			((Xceed.Editors.WinTextBox)(this.numericEditor1.TemplateControl)).AllowDropDown = false;
			this.numericEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.numericEditor1.TemplateControl.Controls.Add(this.numericEditor1.TemplateControl.TextBoxArea);
			this.numericEditor1.TemplateControl.DropDownControl.CausesValidation = false;
			this.numericEditor1.TemplateControl.DropDownControl.Size = new System.Drawing.Size(135, 110);
			this.numericEditor1.TemplateControl.DropDownControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.numericEditor1.TemplateControl.Name = "";
			this.numericEditor1.TemplateControl.TabIndex = 0;
			this.numericEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor2.TemplateControl
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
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
			this.picProperties.Location = new System.Drawing.Point(300, 202);
			this.picProperties.Name = "picProperties";
			this.picProperties.Size = new System.Drawing.Size(28, 32);
			this.picProperties.TabIndex = 22;
			this.picProperties.TabStop = false;
			this.picProperties.Visible = false;
			// 
			// ucStep2_email
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picProperties);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.multiEditor);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelAttachments);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.tagEditor);
			this.Controls.Add(this.lblSubject);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep2_email";
			this.Size = new System.Drawing.Size(576, 428);
			this.panelAttachments.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAttachments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericEditor1.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditor2.TemplateControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Designer-created grid parts. The column names NAME, IMAGE and PATHFILENAME set up here
		/// are the keys the code above uses with Cells[...].
		/// </summary>
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colName;
		/// <summary>
		/// Having no access modifier, this field is private, like its neighbours.
		/// </summary>
		QuariTo.Editor.MultiEditor2 multiEditor;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colPathFilename;
		private Xceed.Grid.GridControl gridAttachments;
		private Xceed.Editors.WinButton btnAttachmentAdd;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinButton btnAttachmentRemove;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		private System.Windows.Forms.Panel panel2;
		#endregion
	}
}
