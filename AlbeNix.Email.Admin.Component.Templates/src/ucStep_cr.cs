/*
 * Edits one email template as a wizard step, covering its sender, subject, HTML and plain body,
 * body format and attachment list. LoadPropertyData stores the template in ItemDataList.Object,
 * and Init, ValidateData and SavePropertyData all cast that object back to ITemplate, so it must
 * run first. Init fills the merge-field menus from the configuration database and copies template
 * values into the controls. ValidateData copies control values back into the template, then checks
 * them, and SavePropertyData writes the template to the database. The attachment grid, the sender
 * picker and the body preview are driven by their own event handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Editors;

using QuariTo.Editor;
using QuariTo.Editor.Misc;

using QuariTo.Common;

using QuariTo.AlbeNix.Email.Data.Common;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public partial class ucStep_cr : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		/// <summary>
		/// Container created in InitializeComponent; the attachment image list is built with it, so
		/// disposing it in Dispose frees that list too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSubject;
		private QuariTo.Editor.resTagEditor tagEditor;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelAttachments;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAttachments;
		/// <summary>
		/// Loaded from resources; every attachment row sets IMAGE to 0, so the IMAGE column always
		/// shows the first image through the XceedImageViewer set in the constructor.
		/// </summary>
		private System.Windows.Forms.ImageList imagelistAttachments;
		private System.Windows.Forms.Panel panelAttachments_Buttons_Left;
		private QuariTo.Editor.MultiEditor2 multiEditor;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
		private Xceed.Grid.DataCell celldataRowTemplate1column1;
		private Xceed.Grid.Column colName;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column11;
		private Xceed.Grid.DataCell celldataRowTemplate1column11;
		private Xceed.Grid.Column colImage;
		private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column12;
		private Xceed.Grid.DataCell celldataRowTemplate1column12;
		private Xceed.Grid.Column colPathFilename;
		/// <summary>
		/// Read-only, single-selection grid with NAME, IMAGE and PATHFILENAME columns, kept sorted
		/// by NAME ascending; PATHFILENAME is the column ValidateData turns into the template's
		/// attachment list.
		/// </summary>
		private Xceed.Grid.GridControl gridAttachments;
		private Xceed.Editors.WinButton btnAttachmentAdd;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinButton btnAttachmentRemove;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		/// <summary>
		/// Both picture boxes are hidden and only supply the images Init hands back to the wizard.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		private System.Windows.Forms.Label lblFrom;
		/// <summary>
		/// Free text holding the sender; ValidateData turns it into an EmailAddress and rejects the
		/// step when it is empty.
		/// </summary>
		private Xceed.Editors.WinTextBox txtFrom;
		private Xceed.Editors.WinButton btnFrom;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Builds the step's controls; it does not need the template, which arrives later through
		/// LoadPropertyData.
		/// </summary>
		public ucStep_cr()
		{
			// Any failure is shown in the exception dialog rather than thrown, so the control is
			// still created, possibly with designer placeholder captions.
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// update fonts according to user preferences
				FontUtils.UpdateFont(this);

				// load control size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// set resource strings
				lblFrom.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_LBLFROM");
				// These resource lookups replace the placeholder texts set by the designer.
				lblSubject.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_LBLSUBJECT");
				lblAttachments.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_LBLATTACHMENTS");
				btnAttachmentAdd.Text = ResourceUtils.GetString("BTN_ADD");
				btnAttachmentRemove.Text = ResourceUtils.GetString("BTN_REMOVE");

				// xceed data columns
				colImage.CellViewer = new XceedImageViewer(imagelistAttachments);

				// Column titles are set here because the designer leaves them as the bare column
				// names.
				colName.Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_COLNAME");
				colPathFilename.Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_COLPATH");
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The layout is saved only on an explicit dispose, mirroring the LoadControlSize
				// call in the constructor.
				if( disposing )
				{
					// save control layout
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null)
					{
						components.Dispose();
					}
				}

				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		#region IAlbeNixEmailWizard Members
		/// <summary>
		/// Reports this step's header and navigation state through the out parameters, then fills
		/// the editors from the template.
		/// </summary>
		public override void Init(out string Title,
										out string TitleDesc,
										out string InformationText,
										out Image WizardImage,
										out Image PropertiesImage,
										out int StepIndex,
										out int StepCount,
										out bool EnableBack,
										out bool EnableNext)
		{
			// This is step 2 of 3; GetPrevStep and GetNextStep supply the neighbouring steps.
			StepIndex = 2;
			StepCount = 3;

			Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picProperties.Image;
			EnableBack = true;
			EnableNext = true;

			// All out parameters are assigned before the try block, so the wizard gets a valid
			// header even when loading the template fails.
			try
			{
				// set editable mode
				multiEditor.CanBrowseForFile = Installation.AlbeNixComputer.IsLocal;

				// init word wrap mode for deliver reports
				multiEditor.WordWrap = Installation.GetSystemParameter("SYS_TEMPLATE_WORDWRAP", true);

				// add fields to menus
				List<string> userList = new List<string>();
				List<string> messageList = new List<string>();
				List<string> dateTimeList = new List<string>();
				List<string> countersList = new List<string>();
				List<string> otherList = new List<string>();
				// Each known merge field is recorded twice: by type in the five lists for the
				// subject editor, and by localized category in this list for the body editor.
				PP4FieldNamesList fieldList = new PP4FieldNamesList();

				// Types outside the five cases are skipped by the switch and appear in neither
				// menu.
				using (TableMergeField tableMergeField = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach (IMergeField mergeField in tableMergeField.MergeFields)
					{
						switch (mergeField.Type)
						{
							case MergeFieldTypeEnum.User :
								userList.Add(mergeField.Name);
								fieldList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER"), mergeField.Name);
								break;
							case MergeFieldTypeEnum.Message :
								messageList.Add(mergeField.Name);
								fieldList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE"), mergeField.Name);
								break;

							case MergeFieldTypeEnum.DateTime :
								dateTimeList.Add(mergeField.Name);
								fieldList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME"), mergeField.Name);
								break;

							case MergeFieldTypeEnum.Counters :
								countersList.Add(mergeField.Name);
								fieldList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS"), mergeField.Name);
								break;
							case MergeFieldTypeEnum.Other :
								otherList.Add(mergeField.Name);
								fieldList.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER"), mergeField.Name);
								break;
						}
					}
				}

				// Subject: all fields
				tagEditor.InitFieldMenuEx(userList.ToArray(), messageList.ToArray(), dateTimeList.ToArray(), countersList.ToArray(), otherList.ToArray());

				// HTML/RTF: all fields
				multiEditor.SetFieldMenu(fieldList);

				// init from
				if (((ITemplate)ItemDataList.Object).From != null)
				{
					// When the template has no sender, the box keeps its empty designer text.
					txtFrom.Text = ((ITemplate)ItemDataList.Object).From.ToString();
				}

				// init subject
				if (!string.IsNullOrEmpty(((ITemplate)ItemDataList.Object).Subject))
				{
					// Empty subject or body values leave the designer defaults in place instead of
					// overwriting them.
					tagEditor.TagText = ((ITemplate)ItemDataList.Object).Subject;
				}

				// init content
				if (!string.IsNullOrEmpty(((ITemplate)ItemDataList.Object).Html))
				{
					multiEditor.HtmlText = ((ITemplate)ItemDataList.Object).Html;
				}

				if (!string.IsNullOrEmpty(((ITemplate)ItemDataList.Object).Plain))
				{
					multiEditor.PlainText = ((ITemplate)ItemDataList.Object).Plain;
				}

				// The cast maps TemplateFormatEnum to PP4EditorFormat by underlying value;
				// ValidateData casts back the same way.
				multiEditor.EditorFormat = (PP4EditorFormat)((ITemplate)ItemDataList.Object).Format;

				// Rows loaded here carry the IAttachmentName object in Tag, while rows added by
				// btnAttachmentAdd_Click carry the path string; only the PATHFILENAME cell is read
				// back on validation.
				foreach (IAttachmentName attachment in ((ITemplate)ItemDataList.Object).Attachments.Items)
				{
					// add attachment row
					Xceed.Grid.DataRow dataRow = gridAttachments.DataRows.AddNew();
					dataRow.Cells["IMAGE"].Value = 0;
					dataRow.Cells["NAME"].Value = attachment.Filename;
					dataRow.Cells["PATHFILENAME"].Value = attachment.PathFilename;
					dataRow.Tag = attachment;
					dataRow.EndEdit();
				}

				// focus on subject
				tagEditor.Focus();
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion

		#region IAlbeNixEmailWizard Validation Members
		/// <summary>
		/// Writes the control values into the template before any check, so the template holds the
		/// edited values even when this returns false.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// save word wrap mode
				Installation.SetSystemParameter("SYS_TEMPLATE_WORDWRAP", multiEditor.WordWrap);

				// set
				((ITemplate)ItemDataList.Object).From = new EmailAddress(txtFrom.Text);
				((ITemplate)ItemDataList.Object).Format = (TemplateFormatEnum)multiEditor.EditorFormat;
				((ITemplate)ItemDataList.Object).Subject = tagEditor.TagText;
				((ITemplate)ItemDataList.Object).Html = StringUtils.StripLineBreaks(multiEditor.HtmlText, "\r\n");
				((ITemplate)ItemDataList.Object).Plain = StringUtils.StripLineBreaks(multiEditor.PlainText, "\r\n");
				((ITemplate)ItemDataList.Object).Attachments = new AttachmentNameList(XceedUtils.GetAllRowsColumnString(gridAttachments.DataRows, "PATHFILENAME", true).ToArray());

				// need from
				if (txtFrom.Text.Length == 0)
				{
					// A missing sender blocks the step whether or not messages are shown; only the
					// error box depends on ShowMessages.
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_NOFROM"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}

					return false;
				}

				// if subject is not specified - warn
				if (tagEditor.TagText.Length == 0)
				{
					// With ShowMessages false the short-circuit skips the question and an empty
					// subject is accepted; with messages on, answering No rejects the step.
					if (ShowMessages && MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYSUBJECT"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return false;
					}
				}

				// warn if html is empty
				if (multiEditor.HtmlText.Length == 0 || multiEditor.HtmlText.Equals("\r\n<P>&nbsp;</P>"))
				{
					// An empty HTML body counts only for the Html and HtmlRtf formats; the text
					// "\r\n<P>&nbsp;</P>" is treated as empty too.
					if (multiEditor.EditorFormat == PP4EditorFormat.Html || multiEditor.EditorFormat == PP4EditorFormat.HtmlRtf)
					{
						if (ShowMessages && MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYHTML"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}

				// warn if plain is empty
				if (multiEditor.PlainText.Length == 0)
				{
					// An empty plain body counts only for the HtmlRtf and Plain formats, so with
					// Html format an empty plain text passes.
					if (multiEditor.EditorFormat == PP4EditorFormat.HtmlRtf || multiEditor.EditorFormat == PP4EditorFormat.Plain)
					{
						if (ShowMessages && MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_VALIDATION_EMPTYPLAIN"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
				// Any exception, including one from EmailAddress parsing the sender text, rejects
				// the step after the dialog.
				return false;
			}

			return true;
		}
		#endregion



		#region IAlbeNixEmailWizard Navigation Members
		/// <summary>
		/// Each call creates a new step instance; null is returned only after an exception has been
		/// shown.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}

			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}

			return null;
		}
		#endregion

		#region IAlbeNixEmailComponent Navigation Members
		/// <summary>
		/// Stores the template in ItemDataList.Object for the other methods and copies its created
		/// and modified dates.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				// set info
				ItemDataList.Object = (ITemplate)Item;

				// set dates
				ItemDataList.Created = ((ITemplate)Item).Created;
				ItemDataList.LastModified = ((ITemplate)Item).LastModified;
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}

			// Returns true even when the cast failed; that failure is reported only through the
			// exception dialog.
			return true;
		}

		/// <summary>
		/// Writes the template, as filled in by ValidateData, to the database under the
		/// installation user while a progress form is shown.
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				// set "saving..."
				using (ProgressForm progress = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					// write to database
					using (TableTemplate table = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (!table.UpdateTemplate(Folder.Component.Installation.User, (ITemplate)ItemDataList.Object))
						{
							// The progress form is hidden first so it does not stay on screen
							// behind the error box.
							progress.Hide();
							MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
				return false;
			}

			return true;
		}
		#endregion

		#region attachments
		/// <summary>
		/// Lets the user pick a file and appends it as a new attachment row.
		/// </summary>
		private void btnAttachmentAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// get file name
				string templateName = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_EMAIL_ATTACHMENT_FILTER");

				using (frmSelectFile frm = new frmSelectFile(templateName, Installation.AlbeNixComputer.IsLocal))
				{
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						// The row is added only when the chosen path is not already among the
						// strings gathered from the grid rows; otherwise the click changes
						// nothing.
						if (!XceedUtils.GetAllRowsColumnString(gridAttachments.DataRows, null, false).Contains(frm.Filename))
						{
							// add attachment row
							Xceed.Grid.DataRow dataRow = gridAttachments.DataRows.AddNew();
							dataRow.Cells["IMAGE"].Value = 0;
							// NAME shows just the file name, e.g. "C:\docs\report.pdf" becomes
							// "report.pdf", while PATHFILENAME keeps the full path.
							dataRow.Cells["NAME"].Value = Path.GetFileName(frm.Filename);
							dataRow.Cells["PATHFILENAME"].Value = frm.Filename;
							dataRow.Tag = frm.Filename;
							dataRow.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		private void btnAttachmentRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Removing a row shrinks SelectedRows, so the loop keeps taking index 0 until the
				// collection is empty.
				if (gridAttachments.SelectedRows.Count > 0)
				{
					do
					{
						gridAttachments.SelectedRows[0].Remove();
					}
					while (gridAttachments.SelectedRows.Count > 0);
				}
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}

		private void gridAttachments_SelectedRowsChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps the remove button enabled only while a row is selected; the designer
				// starts it disabled.
				btnAttachmentRemove.Enabled = (gridAttachments.SelectedRows.Count > 0);
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
		#endregion

		/// <summary>
		/// Fills merge fields in the preview for one user; unlike the other handlers it has no try
		/// block, so exceptions reach the editor raising the event.
		/// </summary>
		private void multiEditor_OnPreviewEvent(object sender, PreviewEventArgs e)
		{
			// if preview user is not specified - select user
			if (String.IsNullOrEmpty(e.userPath))
			{
				// Without a preview user the users component is needed to pick one; its absence is
				// raised as an exception.
				IAlbeNixEmailComponent usersCompo = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");

				if (usersCompo == null)
				{
					throw new Exception("Users component not found");
				}

				using (frmSelectUser frm = new frmSelectUser(usersCompo, false))
				{
					// filter groups out
					frm.FillList(true);

					// show form
					if (frm.ShowDialog(FindForm()) != DialogResult.OK)
					{
						// Cancelling the user picker cancels the preview and leaves the event text
						// undecoded.
						e.Cancel = true;
						return;
					}

					// set preview user
					e.userPath = frm.SelectedUsers[0].EmailAddress;
				}
			}

			// The user's record is looked up by the preview user's email address.
			using (Data.Common.TableLicensedUser table = new QuariTo.AlbeNix.Email.Data.Common.TableLicensedUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				// get user Licensed user
				ILicensedUser LicensedUser = table.GetLicensedUserByEmail(e.userPath, false);

				// set fields
				IAdminFolder iAdminFolder = Folder;
				FieldDecoder decoder = new FieldDecoder((IAlbeNixEmailInstallation)iAdminFolder.Installation);

				// culture
				CultureInfo previewCulture = null;
				// An empty or missing system parameter leaves previewCulture null.
				string previewCultureString = Installation.GetSystemParameter("SYS_FIELDS_USE_CULTURE", "");
				if (!string.IsNullOrEmpty(previewCultureString))
				{
					try
					{
						// An unknown culture name makes GetCultureInfo throw; the empty catch
						// keeps previewCulture null instead of failing the preview.
						previewCulture = CultureInfo.GetCultureInfo(previewCultureString);
					}
					catch
					{;}
				}

				// set fields
				e.Html = decoder.DecodeFields(LicensedUser, previewCulture, PP4Editors.Html, e.Html);
				// Only the HTML and RTF texts are decoded; any plain text in the event is left as
				// it is.
				e.Rtf = decoder.DecodeFields(LicensedUser, previewCulture, PP4Editors.Rtf, e.Rtf);
			}
		}

		/// <summary>
		/// Fills the sender box from the user picker; cancelling leaves the current text unchanged.
		/// </summary>
		private void btnFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				IAlbeNixEmailComponent usersCompo = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");

				if (usersCompo == null)
				{
					throw new Exception("Users component not found");
				}

				using (frmSelectUser frm = new frmSelectUser(usersCompo, false))
				{
					// filter groups out
					frm.FillList(true);

					// show form
					if (frm.ShowDialog(FindForm()) == DialogResult.OK)
					{
						// The chosen names and addresses are stored as text and only parsed into
						// an EmailAddress by ValidateData.
						txtFrom.Text = frm.SelectedNameAndAddresses;
					}
				}
			}
			catch (Exception ex)
			{
				frmException frm = new QuariTo.AlbeNix.Email.Admin.Common.frmException(ex);
				frm.ShowDialog();
			}
		}
	}
}
