/*
 * Provides step 1 of a 3-step wizard for editing a signature template, built around a multi-format
 * editor with a merge-field menu and a per-user preview. The template being edited is shared
 * through ItemDataList.Object and read as ITemplate throughout. LoadPropertyData stores an
 * existing template there. Init creates a default template when none is stored, then fills the
 * editor from it. ValidateData copies the editor text back into that template, and
 * SavePropertyData writes it and rewrites rules that reference it. Exceptions in each method are
 * shown in an frmException dialog instead of propagating.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Editor;
using QuariTo.ActiveDirectory;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

using ProgressForm = QuariTo.AlbeNix.Email.Admin.Common.ProgressForm;
namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// Summary description for ucStep1.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		/// <summary>
		/// Designer container holding the image list; it is disposed in Dispose only on the
		/// disposing path.
		/// </summary>
		private IContainer components;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.ImageList imagelistAttachments;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		private QuariTo.Editor.MultiEditor2 multiEditor;
		private System.Windows.Forms.Panel panel2;

		private Dictionary<string, byte[]> previewimages = new Dictionary<string, byte[]>();

		/// <summary>
		/// Create an instance of the class.
		/// </summary>
		public ucStep1()
		{
		    try
		    {
				// Any failure in setup, font update or size restore is caught below, so
				// construction still completes and the control is usable even if some of these
				// steps did not run.
				InitializeComponent();

				// Update font
				FontUtils.UpdateFont(this);

				// Retrieve last saved control size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
		    }
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		    try
		    {
				// Saving the size here pairs with LoadControlSize in the constructor, so the next
				// instance of this control opens at the size this one had when it was closed.
				if (disposing)
				{
					// Save size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}

                // base.Dispose sits inside the try, so a failure there is also reported through
                // the exception dialog rather than thrown to the caller.
                base.Dispose(disposing);
		    }
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }
		}

		/// <summary>
		/// Initialize the component.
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
			out bool EnableNext)
		{
			// Initialize control
			StepIndex = 1;
			// The out values are assigned before the try block, so the wizard frame still gets a
			// title, images and button states when the rest of Init throws. Back is disabled
			// because this is the first step.
			StepCount = 3;
			Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_SIGNATURE_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_SIGNATURE_TITLEDESC");
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picProperties.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				// A null Object means LoadPropertyData was not called, so a new template is being
				// created. It gets Id -1, empty strings, Auto format and Encoding.Default for all
				// four encodings. Its font name, size, style and ARGB color are parsed from
				// resource strings, and a value that does not parse throws into the catch below.
				if (ItemDataList.Object == null)
				{
					// Initialize default data
					ItemDataList.Object = new TableTemplate.Template(
						Folder.Installation,
						Folder,
						-1,
						"",
						"",
						TemplateTypeEnum.Signature,
						TemplateFormatEnum.Auto,
						Installation.GetSystemParameter("SYS_TEMPLATE_RIGHTTOLEFT", false) ? TemplateBodyOrientationEnum.RightToLeft : TemplateBodyOrientationEnum.LeftToRight,
						Encoding.Default,
						Encoding.Default,
						Encoding.Default,
						Encoding.Default,
						"",
						"",
						"",
						"",
						TemplateFontOptionsEnum.None,
						new Font(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_NEW_FONT_NAME"),
							Convert.ToSingle(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_NEW_FONT_SIZE")),
							(FontStyle)Convert.ToInt32(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_NEW_FONT_STYLE"))),
						Color.FromArgb(Convert.ToInt32(ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_NEW_FONT_COLOR"))),
						new UserModification(Installation.User, DateTime.Now),
						new UserModification(Installation.User, DateTime.Now));

					// Only a new template takes its right-to-left mode from
					// SYS_TEMPLATE_RIGHTTOLEFT; an existing template already had the mode set from
					// its BodyOrientation in LoadPropertyData.
					multiEditor.RightToLeftSupport = Installation.GetSystemParameter("SYS_TEMPLATE_RIGHTTOLEFT", false);
				}

				// Set editor options
				multiEditor.CanBrowseForFile = (Computer.IsLocal);
				// ValidateData writes the editor's word-wrap state back to this parameter, so the
				// last choice carries over to the next time the wizard opens.
				multiEditor.WordWrap = Installation.GetSystemParameter("SYS_TEMPLATE_WORDWRAP", true);
				// The format selector is hidden, so the format comes from EditorFormat as set in
				// the designer or by the editor itself.
				multiEditor.EditorFormatVisible = false;
				multiEditor.RightToLeftTag = Installation.GetSystemParameter("SYS_TEMPLATE_RTL_TAG", true);
				multiEditor.StripHtmlHeader = Installation.GetSystemParameter("SYS_TEMPLATE_STRIP_HTML_HEADER", false);

				// Create html document
				if (multiEditor.RightToLeftSupport)
				{
					// This initial body is replaced further down by the stored Html, or by a
					// left-aligned div when the stored Html is empty.
					multiEditor.HtmlText = "<p dir=\"RTL\"></p>";
				}
				else
				{
					multiEditor.HtmlText = "<div align=\"left\"></div>";
				}

				// Each merge field from the configuration is filed under a localized menu category
				// chosen by its type, for example every MergeFieldTypeEnum.User field under the
				// user category.
				QuariTo.Editor.Misc.PP4FieldNamesList fieldMenu = new QuariTo.Editor.Misc.PP4FieldNamesList();

				// Create list of merge fields
				using (TableMergeField tableMergeFields = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach(IMergeField mergeField in tableMergeFields.MergeFields)
					{
						// A field whose type matches none of the five cases below is not added to
						// the menu.
						switch(mergeField.Type)
						{
							case MergeFieldTypeEnum.User:       // A user field
								fieldMenu.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER"), mergeField.Name);
							break;

							case MergeFieldTypeEnum.Message:        // A meassage field
								fieldMenu.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE"), mergeField.Name);
							break;

							case MergeFieldTypeEnum.DateTime:     // A date/time field
								fieldMenu.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME"), mergeField.Name);
							break;

							case MergeFieldTypeEnum.Counters:     // A counters field
								fieldMenu.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS"), mergeField.Name);
							break;

							case MergeFieldTypeEnum.Other:        // Other fields (string functions, image functions, etc.)
								fieldMenu.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER"), mergeField.Name);
							break;
						}
					}
				}

				// The menu is attached only after all fields are collected, so the editor receives
				// the complete list in one call.
				multiEditor.SetFieldMenu(fieldMenu);

				// Stored Html takes precedence over the placeholder body set above.
				if (!String.IsNullOrEmpty((ItemDataList.Object as ITemplate).Html))
				{
					multiEditor.HtmlText = (ItemDataList.Object as ITemplate).Html;
				}
				else
				{
					// Create html document
					multiEditor.HtmlText = "<div align=\"left\"></div>";
				}

				// RTF is loaded only when the template has some; otherwise the editor keeps its
				// current RTF, which at first is the minimal document set by the designer.
				if (!String.IsNullOrEmpty((ItemDataList.Object as ITemplate).Rtf))
				{
					multiEditor.RtfText = (ItemDataList.Object as ITemplate).Rtf;
				}
			}
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }
		}

		/// <summary>
		/// Validate the information on the control.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			// Word wrap and all three bodies are copied into the template before the empty checks
			// run. The template therefore holds the edited text even when the user answers No and
			// false is returned.
			try
			{
				// The 'form' wants to know if the information to save is valid
				// update the control to the template
				Installation.SetSystemParameter("SYS_TEMPLATE_WORDWRAP", multiEditor.WordWrap);

				(ItemDataList.Object as ITemplate).Format = (TemplateFormatEnum)multiEditor.EditorFormat;
				(ItemDataList.Object as ITemplate).BodyOrientation = multiEditor.RightToLeftSupport ? TemplateBodyOrientationEnum.RightToLeft : TemplateBodyOrientationEnum.LeftToRight;
				(ItemDataList.Object as ITemplate).Html = StringUtils.StripLineBreaks(multiEditor.HtmlText, "\r\n");
				(ItemDataList.Object as ITemplate).Rtf = StringUtils.StripLineBreaks(multiEditor.RtfText, "\r\n");
				(ItemDataList.Object as ITemplate).Plain = StringUtils.StripLineBreaks(multiEditor.PlainText, "\r\n");

				// The check uses the editor's own HTML, not the copy with line breaks stripped. An
				// empty body only triggers a warning: Yes accepts it and No rejects the step. With
				// ShowMessages false, an empty body passes silently.
				if (multiEditor.HtmlText.Length == 0)
				{
					if (ShowMessages)
					{
						if (MessageBox.Show(FindForm(),
						ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_SIGNATURE_VALIDATION_EMPTYHTML"),
											ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}

				// Both warnings can appear one after the other; for example, with both bodies
				// empty, answering Yes to the first still brings up the second.
				if (multiEditor.PlainText.Length == 0)
				{
					if (ShowMessages)
					{
						if (MessageBox.Show(FindForm(),
							ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP1_SIGNATURE_VALIDATION_EMPTYPLAIN"),
											ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"),
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Warning) == DialogResult.No)
						{
							return false;
						}
					}
				}
			}
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }

			return true;
		}

		/// <summary>
		/// Get the previous wizard step your wizard component wants to use. 
		/// </summary>
		/// <returns>the control to show or null if there is no previous step</returns>
		public override ucBaseWizard GetPrevStep()
		{
		    // Always null, because no step comes before this one.
		    try
		    {
				// Return control instance
				return null; // No previous constrols, this is the first control in the wizard
			}
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }

			return null;
		}

		/// <summary>
		/// Get the next wizard step your wizard component wants to use. 
		/// </summary>
		/// <returns>the control to show or null if there is no next step</returns>
		public override ucBaseWizard GetNextStep()
		{
		    // A new ucStep2 instance is created on every call.
		    try
		    {
				// Return control instance
				return new ucStep2();
			}
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }

			return null;
		}

		/// <summary>
		/// Load the property data into the wizard component.
		/// </summary>
		public override bool LoadPropertyData(
			object Item)                // Item to load data into
		{
		    try
		    {
				// Load component
				ItemDataList.Object = (ITemplate)Item;
				// The template's creation and modification stamps are copied beside the object so
				// the wizard can show them without reading the template.
				ItemDataList.Created = (Item as ITemplate).Created;
				ItemDataList.LastModified = (Item as ITemplate).LastModified;

				// Init skips its default right-to-left setting when Object is already set, so this
				// value from the stored orientation is the one the editor keeps.
				multiEditor.RightToLeftSupport = ((Item as ITemplate).BodyOrientation == TemplateBodyOrientationEnum.RightToLeft);
		    }
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		    }

			return true;
		}

		/// <summary>
		/// Save the property data from the wizard component.
		/// </summary>
		public override bool SavePropertyData()
		{
		    // A failed template write returns false; an exception is shown and the method
		    // also returns false.
		    try
		    {
				// The using block closes the progress form on every exit, including the early
				// return on a failed write.
				using (ProgressForm progressForm = new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					// Save data
					using (TableTemplate tableTemplates = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (!tableTemplates.UpdateTemplate(
							Installation.User,
							ItemDataList.Object as ITemplate))
						{
							// The progress form is hidden first so it does not stay on screen
							// while the error message is open.
							progressForm.Hide();
							MessageBox.Show(FindForm(),
								ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", new object[] {"Failed to write template entry"}),
								ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);

							return false;
						}
					}

					// Each rule whose NewTemplate or ReplyTemplate has this template's Id is
					// written back unchanged through UpdateRule. With else-if, a rule that uses
					// the template in both slots is updated once. For example, with rules A (new
					// Id 7), B (reply Id 7) and C (neither), saving template 7 updates A and B.
					// UpdateRule results are not checked.
					using (TableRule tableRules = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					 {
						foreach(IRule rule in tableRules.Rules)
						{
							if (rule.NewTemplate != null && rule.NewTemplate.Id == (ItemDataList.Object as ITemplate).Id)
							{
								tableRules.UpdateRule(
									Installation.User,
									rule);
							}
							else if (rule.ReplyTemplate != null && rule.ReplyTemplate.Id == (ItemDataList.Object as ITemplate).Id)
							{
								tableRules.UpdateRule(
									Installation.User,
									rule);
							}
						}
					}
				}
			}
		    catch(Exception excep)
		    {
		        frmException formex = new frmException(excep, Installation.AlbeNixComputer);
		        formex.ShowDialog();
		        return false;
		    }

			return true;
		}

		/// <summary>
		/// The template is previewed with the merge fields filled in for a selected user.
		/// </summary>
		private void multiEditor_OnPreviewEvent(object sender, QuariTo.Editor.Misc.PreviewEventArgs e)
		{
			// The user picks a directory type and then one user, and the current editor text is
			// merged against that user. On every path that produces no preview text, e.Cancel is
			// set before returning.
			try
			{
				// Display a message asking the user what kind of preview type they want to use:
				//
				// 1.	Active Directory User Preview - uses a LDAP object
				// 2.	Google Apps User Preview - uses a Google Apps user
				// 3.	Office 365 User Preview - uses an Office 365 user

				using (frmAddUserType frmAddUserType = new frmAddUserType(Installation, null))
				{
					if (frmAddUserType.ShowDialog(FindForm()) != DialogResult.OK)
					{
						e.Cancel = true;
						return;
					}

					// Only the Google Apps and Office 365 branches fill this list; the Active
					// Directory branch merges and returns on its own.
					List<IRuleUser> ruleUsers = new List<IRuleUser>();

					if (frmAddUserType.SelectedType == UserPathTypeEnum.ActiveDirectory)
					{
						using (frmLDAPQueryEx frmLDAPQueryEx = new frmLDAPQueryEx(null, null, false, false))
						{
							using (SleepCursor cursor = new SleepCursor(FindForm()))
							{
								// The sleep cursor covers only the query form's Init and is
								// restored when the cursor object is disposed, before the dialog
								// is shown.
								frmLDAPQueryEx.Init();
							}

							if (frmLDAPQueryEx.ShowDialog(FindForm()) != DialogResult.OK)
							{
								e.Cancel = true;
								return;
							}

							// Take in the selected users
							Application.DoEvents();

							// Only the first selected directory object is used for the preview.
							ILdapObject ldapObject = frmLDAPQueryEx.SelectedObjects[0];

							// This is a temporary rule user with Id -1 and no owning rule. It is
							// built from the directory entry's name, GUID, mail and account name,
							// and is used only for merging.
							IRuleUser activeDirectoryUser = new TableRuleUser.RuleUser(Installation,
								null,
								-1,
								TableRuleUser.RuleUser.GetType(ldapObject.GetDirectoryEntry()),
								RuleUserScopeEnum.None,
								ActiveDirectoryAccess.GetObjectName(ldapObject, false),
								ActiveDirectoryAccess.GetObjectGuid(ldapObject, false),
								ActiveDirectoryAccess.GetObjectMail(ldapObject, false),
								ActiveDirectoryAccess.GetObjectAccountName(ldapObject, false),
								UserPathTypeEnum.ActiveDirectory,
								ldapObject.Credentials,
								ldapObject.Path,
								null,
								PathScopeEnum.Unknown,
								UserOptionsEnum.None,
								new UserModification(Installation.User),
								new UserModification(Installation.User));

							// Name, subject, encodings and font come from the stored template, but
							// the body text, format and orientation come from the editor. This
							// lets unsaved edits show in the preview.
							ITemplate template = (ITemplate)(ItemDataList.Object);

							TableTemplate.Template previewTemplate = new TableTemplate.Template(Installation,
								Folder,
								-1,
								template.Name,
								template.Description,
								template.Type,
								(TemplateFormatEnum)multiEditor.EditorFormat,
								multiEditor.RightToLeftSupport ? TemplateBodyOrientationEnum.RightToLeft : TemplateBodyOrientationEnum.LeftToRight,
								template.SubjectEncoding,
								template.HtmlEncoding,
								template.RtfEncoding,
								template.PlainEncoding,
								template.Subject,
								multiEditor.HtmlText,
								multiEditor.RtfText,
								multiEditor.PlainText,
								template.FontOptions,
								template.Font,
								template.FontColor,
								template.Created,
								template.LastModified);

							using (TableMergeField tableMergeFields = new TableMergeField(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
							{
								// Fields are resolved for the chosen directory user, formatted
								// with the culture in SYS_FIELDS_USE_CULTURE. Only the HTML and
								// RTF results are passed back to the editor.
								ISerializableTemplate serializableTemplate = previewTemplate.ToSerializableTemplate(true,
									null,
									tableMergeFields,
									activeDirectoryUser,
									null,
									false,                        // Don't scan attachments for Outlook merge fields
									"",                            // No save directory for attachments extracted
									Installation.GetSystemParameter<System.Globalization.CultureInfo>("SYS_FIELDS_USE_CULTURE", null));

								e.Html = serializableTemplate.Html;
								e.Rtf = serializableTemplate.Rtf;
							}

							// Returning here skips the shared user-selection dialog used by the
							// other two platforms.
							return;
						}
					}
					else if (frmAddUserType.SelectedType == UserPathTypeEnum.GoogleApps)
					{
						// Load the Googles options
						ISetting setting = null;

						using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Retrieve options

							// Read the options of the setting data
							IGoogleAppsOptions googleAppOptions = null;

							// Get table setting
							setting = tableSettings.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");

							// Without stored Google Apps options there are no credentials to query
							// with, so the preview is cancelled after an error message.
							if (setting == null)
							{
								// Display a message to them
								MessageBox.Show(FindForm(),
									ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_FAILED_NO_CREDENTIALS"),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);

								e.Cancel = true;
								return;
							}
							else
							{
								googleAppOptions = (IGoogleAppsOptions)setting.Data;
							}

							// Use the Google API to retrieve a list of users
							GoogleApps.Administration googleAppsAdministration = new GoogleApps.Administration(googleAppOptions.GetCredentialsList(), CommonSettings.GoogleApps.Proxy);
							// The credential check fills this message with the service's reason on
							// failure; the message is then logged and shown.
							string validationMessage = null;

							// Validate the credentials are valid
							bool valid = false;

							using (SleepCursor cursor = new SleepCursor(FindForm()))
							{
								// Pending window messages are processed so the wait cursor is
								// displayed before the blocking network call.
								Application.DoEvents();

								valid = googleAppsAdministration.VerifyCredentials(out validationMessage);
							}

							if (!valid)
							{
								Installation.AlbeNixComputer.Log.Error(validationMessage);

								// Display a message to them
								MessageBox.Show(FindForm(),
									ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_GA_VALIDATION_INVALIDCREDENTIALS", new object[] { validationMessage }),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);

								e.Cancel = true;
								return;
							}

							using (SleepCursor cursor = new SleepCursor(FindForm()))
							{
								Application.DoEvents();

								// Each Google Apps object becomes a temporary rule user. Any type
								// other than User is treated as a group. It gets a new GUID on
								// every preview, with its Id as the account name and its domain in
								// the path slot.
								foreach (GoogleApps.GoogleAppsUser googleAppsUser in googleAppsAdministration.GetUserList())
								{
									// Add it
									IRuleUser googleAppUser = new TableRuleUser.RuleUser(Installation,
										null,
										-1,
										(googleAppsUser.Type == GoogleApps.GoogleAppsObjectTypeEnum.User ? UserTypeEnum.User : UserTypeEnum.Group),
										RuleUserScopeEnum.None,
										googleAppsUser.Name,
										Guid.NewGuid(),
										googleAppsUser.EmailAddress,
										googleAppsUser.Id,
										UserPathTypeEnum.GoogleApps,
										null,											// No credentials needed, already provided
										googleAppsUser.Domain,
										null,
										PathScopeEnum.Unknown,
										UserOptionsEnum.None,
										new UserModification(Installation.User),
										new UserModification(Installation.User));

									// Add to list of users
									ruleUsers.Add(googleAppUser);
								}
							}
						}
					}
					else if (frmAddUserType.SelectedType == UserPathTypeEnum.Office365)
					{
						// Load the Office 365 options
						ISetting setting = null;

						// Follows the same pattern as the Google Apps branch: the stored options
						// are checked, then the credentials, before any user list is read.
						using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// Retrieve options

							// Read the options of the setting data
							IOffice365Options office365Options = null;

							// Get table setting
							setting = tableSettings.GetSettingByName("PPS_OFFICE365_OPTIONS");

							if (setting == null)
							{
								// Display a message to them
								MessageBox.Show(FindForm(),
									ResourceUtils.GetString("PP4_OFFICE365_WIZARD_STEP1_FAILED_NO_CREDENTIALS"),
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);

								e.Cancel = true;
								return;
							}
							else
							{
								office365Options = (IOffice365Options)setting.Data;
							}

							// Use the Office 365 API to retrieve a list of users
							using (Office365.Administration office365Administration = new Office365.Administration(office365Options.Credentials, CommonSettings.Office365.Proxy))
							{
								string validationMessage = null;

								// Validate the credentials are valid
								bool valid = false;

								using (SleepCursor cursor = new SleepCursor(FindForm()))
								{
									Application.DoEvents();

									valid = office365Administration.VerifyCredentials(out validationMessage);
								}

								if (!valid)
								{
									Installation.AlbeNixComputer.Log.Error(validationMessage);

									// Display a message to them
									MessageBox.Show(FindForm(),
										ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_VALIDATION_INVALIDCREDENTIALS", new object[] { validationMessage }),
										ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);

									e.Cancel = true;
									return;
								}

								using (SleepCursor cursor = new SleepCursor(FindForm()))
								{
									// Check if they are using the cache option to populate the initial list of Exchange Online users
									bool exchangeOnlineUserCache = ((Control.ModifierKeys != Keys.Shift) ? Installation.GetSystemParameter("SYS_OFFICE365_USER_CACHE", false) : false);

									List<Office365.Office365User> office365Users = null;

									if (exchangeOnlineUserCache)
									{
										// Only User-type cache objects are kept. When GetCache
										// returns null the list stays null, and the live query
										// below runs instead.
										Office365UserCache office365UserCache = Office365UserCache.GetCache();

										if (office365UserCache != null)
										{
											office365Users = new List<Office365.Office365User>();

											// Create a list of users
											foreach (Office365.Office365Object office365Object in office365UserCache.Objects)
											{
												if (office365Object.Type == Office365.Office365ObjectTypeEnum.User)
												{
													office365Users.Add((Office365.Office365User)office365Object);
												}
											}
										}
									}

									if (office365Users == null)
									{
										// Create a list of users
										office365Users = office365Administration.GetUserList();
									}

									Application.DoEvents();

									// Converted the same way as Google Apps users, but with no
									// path, since Office 365 users carry no domain here.
									foreach (Office365.Office365User office365User in office365Users)
									{
										// Add it
										IRuleUser office365Created = new TableRuleUser.RuleUser(Installation,
											null,
											-1,
											(office365User.Type == Office365.Office365ObjectTypeEnum.User ? UserTypeEnum.User : UserTypeEnum.Group),
											RuleUserScopeEnum.None,
											office365User.Name,
											Guid.NewGuid(),
											office365User.EmailAddress,
											office365User.Id,
											UserPathTypeEnum.Office365,
											null,											// No credentials needed, already provided
											null,											// No relative path
											null,
											PathScopeEnum.Unknown,
											UserOptionsEnum.None,
											new UserModification(Installation.User),
											new UserModification(Installation.User));

										// Add to list of users
										ruleUsers.Add(office365Created);
									}
								}
							}
						}
					}

					using (frmSelectRuleUser frmSelectUser = new frmSelectRuleUser(Installation, false))
					{
						using (SleepCursor cursor = new SleepCursor(FindForm()))
						{
							// A false result from FillList cancels the preview before the
							// selection dialog is shown.
							if (!frmSelectUser.FillList(ruleUsers, true))
							{
								e.Cancel = true;
								return;
							}
						}

						if (frmSelectUser.ShowDialog(FindForm()) != DialogResult.OK)
						{
							e.Cancel = true;
							return;
						}

						// Take in the selected users
						Application.DoEvents();

						// Only the first selected user is merged, even if several were chosen.
						IRuleUser ruleUser = frmSelectUser.SelectedUsers[0];

						ITemplate template = (ITemplate)(ItemDataList.Object);

						// This is built exactly like the Active Directory preview template, so the
						// preview again reflects the unsaved editor text.
						TableTemplate.Template serializableTemplate = new TableTemplate.Template(Installation,
							Folder,
							-1,
							template.Name,
							template.Description,
							template.Type,
							(TemplateFormatEnum)multiEditor.EditorFormat,
							multiEditor.RightToLeftSupport ? TemplateBodyOrientationEnum.RightToLeft : TemplateBodyOrientationEnum.LeftToRight,
							template.SubjectEncoding,
							template.HtmlEncoding,
							template.RtfEncoding,
							template.PlainEncoding,
							template.Subject,
							multiEditor.HtmlText,
							multiEditor.RtfText,
							multiEditor.PlainText,
							template.FontOptions,
							template.Font,
							template.FontColor,
							template.Created,
							template.LastModified);

						using (TableSettings tableSettings = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							ISetting setting = null;
							IComponentOptions componentOptions = null;

							// Google Apps and Office 365 users are merged with their platform's
							// stored options. For any other path type, or when a setting is
							// missing, componentOptions stays null.
							switch (ruleUser.PathType)
							{
								case UserPathTypeEnum.GoogleApps:
									setting = tableSettings.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");

									if (setting != null)
									{
										componentOptions = (IComponentOptions)setting.Data;
									}

									break;
								case UserPathTypeEnum.Office365:
									setting = tableSettings.GetSettingByName("PPS_OFFICE365_OPTIONS");

									if (setting != null)
									{
										componentOptions = (IComponentOptions)setting.Data;
									}

									break;
							}

							// Here the merge-field table is built from the open settings table,
							// whereas the Active Directory branch builds it from the installation
							// and pipe.
							using (TableMergeField tableMergeFields = new TableMergeField(tableSettings))
							{
								ISerializableTemplate merged = serializableTemplate.ToSerializableTemplate(true,
									null,
									tableMergeFields,
									ruleUser,
									componentOptions,
									false,                        // Don't scan attachments for Outlook merge fields
									"",                            // No save directory for attachments extracted
									Installation.GetSystemParameter<System.Globalization.CultureInfo>("SYS_FIELDS_USE_CULTURE", null));

								// The merged HTML and RTF replace the editor's preview content;
								// plain text is not returned.
								e.Html = merged.Html;
								e.Rtf = merged.Rtf;
							}
						}
					}
				}
			}
			catch (Exception excep)
			{
				// Errors anywhere in the preview, including network or cast failures, are shown in
				// the dialog. e.Cancel is not set on this path.
				frmException formex = new frmException(excep, Installation.AlbeNixComputer);
				formex.ShowDialog();
			}
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep1));
			this.panelBottom = new System.Windows.Forms.Panel();
			this.imagelistAttachments = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.multiEditor = new QuariTo.Editor.MultiEditor2();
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
			this.multiEditor.EditorFormat = QuariTo.Editor.PP4EditorFormat.Auto;
			this.multiEditor.EditorFormatVisible = true;
			this.multiEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.multiEditor.HtmlRtfFormatVisible = true;
			this.multiEditor.HtmlText = "";
			this.multiEditor.Location = new System.Drawing.Point(0, 0);
			this.multiEditor.Name = "multiEditor";
			this.multiEditor.PlainText = "";
			this.multiEditor.PreviewEnabled = false;
			this.multiEditor.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Times New Roman;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
			this.multiEditor.SelectedEditor = QuariTo.Editor.PP4Editors.Html;
			this.multiEditor.SelectedHtmlEditor = QuariTo.Editor.PP4HtmlEditors.Standard;
			this.multiEditor.Size = new System.Drawing.Size(576, 420);
			this.multiEditor.TabIndex = 23;
			this.multiEditor.WordWrap = true;
			this.multiEditor.OnPreviewEvent += new QuariTo.Editor.Misc.OnPreviewEventHandler(this.multiEditor_OnPreviewEvent);
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.multiEditor);
			this.Controls.Add(this.picProperties);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelBottom);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(576, 428);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
