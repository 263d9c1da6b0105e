/*
 * A wizard step lets the user edit a template's HTML, RTF and plain-text bodies in one
 * multi-format editor. Init fills the editor in this order: built-in default bodies, then a field
 * menu built from the merge-field table, then any stored bodies from the template held in
 * ItemDataList.Object. ValidateData copies the editor text back into that same template object,
 * and SavePropertyData then writes the object to the template table. The preview handler replaces
 * merge fields with one user's values. The constructor, Dispose and the wizard overrides catch
 * exceptions and show them in frmException instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using QuariTo.Common;
using QuariTo.Editor;
using QuariTo.Editor.Misc;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2_stationary : ucBaseWizard
	{
		#region Constructor / Dispose

		/// <summary>
		/// Font and saved size are applied after InitializeComponent because they need the controls
		/// to exist. If any step throws, the control stays only partly set up once the error dialog
		/// closes.
		/// </summary>
		public ucStep2_stationary()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
			}
			catch (Exception eLoadForm)
			{
				frmException frmException=new frmException(eLoadForm);
				frmException.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if (disposing)
				{
					// The size is saved before the components are disposed, which pairs with
					// LoadControlSize in the constructor.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception eDispose)
			{
				frmException frmException=new frmException(eDispose);
				frmException.ShowDialog();				
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// The out values are set before the try, so the wizard gets its title, images and button
		/// states even when the editor setup fails.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			//Set references
			StepIndex=2;
			// The wizard shows this step as step 2 of 3.
			StepCount=3;
			Title=ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_TITLE");
			TitleDesc=ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_TITLEDESC");
			InformationText="";
			WizardImage=this.picCaption.Image;
			PropertiesImage=this.picProperties.Image;
			EnableBack=true;
			EnableNext=true;

			try
			{
				this.multiEditor.CanBrowseForFile=base.Installation.AlbeNixComputer.IsLocal;
				// Word wrap defaults to true and is read from a system parameter; ValidateData
				// writes the user's current choice back to it.
				this.multiEditor.WordWrap=base.Installation.GetSystemParameter("SYS_TEMPLATE_WORDWRAP", true);
				this.multiEditor.EditorFormatVisible=false;
				// Built-in default bodies go in first, so a new template shows starter content;
				// the stored HTML, RTF and plain text below replace them only when non-empty.
				this.multiEditor.HtmlText=ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_DEFAULT_HTML");
				this.multiEditor.PlainText=ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_DEFAULT_TEXT");

				//Populate field menu
				PP4FieldNamesList fields=new PP4FieldNamesList();
				// Each merge field goes into a menu category chosen by its type, and a type with
				// no case here is left out. The table is disposed once the loop ends.
				using( TableMergeField table=new TableMergeField(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach(IMergeField field in table.MergeFields)
					{
						switch(field.Type)
						{
							case MergeFieldTypeEnum.User: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_USER"), field.Name); break;
							case MergeFieldTypeEnum.Gravatar: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_GRAVATAR"), field.Name); break;
							case MergeFieldTypeEnum.Message: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_MESSAGE"), field.Name); break;
							case MergeFieldTypeEnum.DateTime: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_DATETIME"), field.Name); break;
							case MergeFieldTypeEnum.Counters: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_COUNTERS"), field.Name); break;
							case MergeFieldTypeEnum.Other: fields.AddCategoryItem(ResourceUtils.GetString("PP_UICOMPONENTS_EDITOR_FIELD_MENU_OTHER"), field.Name); break;
						}
					}
				}
				this.multiEditor.SetFieldMenu(fields);

				// Each stored body replaces its default only when it is non-empty. A template with
				// HTML but empty plain text therefore still shows the default plain text.
				if (!String.IsNullOrEmpty((base.ItemDataList.Object as ITemplate).Html))
				{
					this.multiEditor.HtmlText=(base.ItemDataList.Object as ITemplate).Html;
				}
				if (!String.IsNullOrEmpty((base.ItemDataList.Object as ITemplate).Rtf))
				{
					// RTF has no resource default and otherwise keeps the empty RTF document set
					// in the designer.
					this.multiEditor.RtfText=(base.ItemDataList.Object as ITemplate).Rtf;
				}
				if (!String.IsNullOrEmpty((base.ItemDataList.Object as ITemplate).Plain))
				{
					this.multiEditor.PlainText=(base.ItemDataList.Object as ITemplate).Plain;
				}
			}
			catch (Exception eInit)
			{
				frmException frmException=new frmException(eInit);
				frmException.ShowDialog();				
			}
		}

		/// <summary>
		/// The editor contents are written into the template object before any check runs. So even
		/// when the user answers No, the object already holds the edited bodies.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{

				base.Installation.SetSystemParameter("SYS_TEMPLATE_WORDWRAP", this.multiEditor.WordWrap);

				//Set the data in the template object
				(base.ItemDataList.Object as ITemplate).Format=(TemplateFormatEnum)this.multiEditor.EditorFormat;
				(base.ItemDataList.Object as ITemplate).Html=StringUtils.StripLineBreaks(this.multiEditor.HtmlText, "\r\n");
				(base.ItemDataList.Object as ITemplate).Rtf=StringUtils.StripLineBreaks(this.multiEditor.RtfText, "\r\n");
				(base.ItemDataList.Object as ITemplate).Plain=StringUtils.StripLineBreaks(this.multiEditor.PlainText, "\r\n");

				// The check uses the editor text, not the stripped copy. When ShowMessages is
				// false, empty bodies pass without a prompt, and answering Yes also lets
				// validation continue.
				if (String.IsNullOrEmpty(this.multiEditor.HtmlText))
				{
					if (ShowMessages && (MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_VALIDATION_EMPTYHTML"),
						ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.No))
					{
						return false;
					}
				}

				if (String.IsNullOrEmpty(this.multiEditor.PlainText))
				{
					if (ShowMessages && (MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_STATIONARY_VALIDATION_EMPTYPLAIN"),
						ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.No))
					{
						return false;
					}
				}
			}
			catch (Exception eValidateData)
			{
				frmException frmException=new frmException(eValidateData);
				frmException.ShowDialog();				
			}
			// This is also reached after a caught exception, so a failure during validation still
			// returns true.
			return true;
		}

		/// <summary>
		/// Going back always builds a fresh ucStep1. It returns null only if that constructor
		/// throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch (Exception eGetPrevStep)
			{
				frmException frmException=new frmException(eGetPrevStep);
				frmException.ShowDialog();				
			}
			return null;
		}

		/// <summary>
		/// Going forward always builds a fresh ucStep3, with null only on a constructor exception.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (Exception eGetNextStep)
			{
				frmException frmException=new frmException(eGetNextStep);
				frmException.ShowDialog();				
			}
			return null;
		}

		/// <summary>
		/// The timestamps are copied from the item into ItemDataList. The method returns true even
		/// when the cast or a property read has thrown.
		/// </summary>
		public override bool LoadPropertyData(Object Item)
		{
			try
			{
				base.ItemDataList.Object = (ITemplate)Item;
				base.ItemDataList.Created=(Item as ITemplate).Created;
				base.ItemDataList.LastModified=(Item as ITemplate).LastModified;	
			}
			catch (Exception eLoadPropertyData)
			{
				frmException frmException=new frmException(eLoadPropertyData);
				frmException.ShowDialog();				
			}
			return true;
		}

		/// <summary>
		/// The progress form stays up while the table is written, and both are disposed by their
		/// using blocks.
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				//Show message form, to tell the user to hold back while saving
				using (ProgressForm frm=new ProgressForm(base.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					//Store the template
					using (TableTemplate table=new TableTemplate(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						if (!table.UpdateTemplate(base.Folder.Component.Installation.User, (ITemplate)base.ItemDataList.Object))
						{
							// The progress form is hidden first so that it does not cover the
							// error message box.
							frm.Hide();
							MessageBox.Show(base.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}
			}
			catch (Exception eSavePropertyData)
			{
				frmException frmException=new frmException(eSavePropertyData);
				frmException.ShowDialog();				
				// An exception during saving reports false, unlike the other overrides, which fall
				// through.
				return false;
			}
			return true;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// With no user path given, the user picks a user first, and cancelling that dialog sets
		/// e.Cancel. The HTML and RTF bodies are then decoded for that user's licensed-user record.
		/// </summary>
		private void multiEditor_OnPreviewEvent(object sender, PreviewEventArgs e)
		{
			//Pick a user
			if (String.IsNullOrEmpty(e.userPath))
			{
				IAlbeNixEmailComponent component=base.Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
				if (component==null)
				{
					// This handler has no catch, so the exception goes back to whatever raised the
					// preview event.
					throw(new Exception("Users component not found"));
				}
				using (frmSelectUser frmSelectUser=new frmSelectUser(component, false))
				{
					frmSelectUser.FillList(true);
					if (frmSelectUser.ShowDialog(base.FindForm())!=DialogResult.OK)
					{
						e.Cancel=true;
						return;
					}

					// Only the first selected user's email address is used as the path.
					e.userPath=frmSelectUser.SelectedUsers[0].EmailAddress;
				}	
			}

			//Patch fields
			using (TableLicensedUser table=new TableLicensedUser(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ILicensedUser licensedUser=table.GetLicensedUserByEmail(e.userPath, false);
				FieldDecoder decoder=new FieldDecoder(base.Installation);
				CultureInfo useCulture=null;
				// An empty setting, or a culture name that CultureInfo rejects, leaves useCulture
				// null.
				string cultureString = base.Installation.GetSystemParameter("SYS_FIELDS_USE_CULTURE", "");
				if (!String.IsNullOrEmpty(cultureString))
				{
					try
					{
						useCulture = CultureInfo.GetCultureInfo(cultureString);
					}
					catch {}
				}
				// Only HTML and RTF are decoded; the plain-text body of the event is not changed.
				e.Html=decoder.DecodeFields(licensedUser, useCulture, PP4Editors.HTML, e.Html);
				e.Rtf=decoder.DecodeFields(licensedUser, useCulture, PP4Editors.RTF, e.Rtf);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The container owns the image list and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.ImageList imagelistAttachments;
		/// <summary>
		/// Both picture boxes stay hidden; they only hold the images that Init hands to the wizard.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		private QuariTo.Editor.MultiEditor2 multiEditor;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// The editor is added to Controls before the two 4-pixel bottom panels. WinForms docks
		/// later-added controls first, so the panels take the bottom and the editor fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2_stationary));
			this.panelBottom = new System.Windows.Forms.Panel();
			this.imagelistAttachments = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.multiEditor = new QuariTo.Editor.MultiEditor2(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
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
			this.multiEditor.EditorFormat = QuariTo.Editor.PP4EditorFormat.Both;
			this.multiEditor.EditorFormatVisible = true;
			this.multiEditor.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.multiEditor.HtmlRtfFormatVisible = true;
			this.multiEditor.HtmlText = "";
			this.multiEditor.Location = new System.Drawing.Point(0, 0);
			this.multiEditor.Name = "multiEditor";
			this.multiEditor.PlainText = "";
			this.multiEditor.PreviewEnabled = false;
			this.multiEditor.RtfText = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang2057{\\fonttbl{\\f0\\fnil\\fcharset0 Times New" +
    " Roman;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
			this.multiEditor.SelectedEditor = QuariTo.Editor.PP4Editors.HTML;
			this.multiEditor.SelectedHtmlEditor = QuariTo.Editor.PP4HtmlEditors.IE;
			this.multiEditor.Size = new System.Drawing.Size(576, 420);
			this.multiEditor.TabIndex = 23;
			this.multiEditor.WordWrap = true;
			this.multiEditor.OnPreviewEvent += new QuariTo.Editor.Misc.OnPreviewEventHandler(this.multiEditor_OnPreviewEvent);
			// 
			// ucStep2_stationary
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.multiEditor);
			this.Controls.Add(this.picProperties);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelBottom);
			this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep2_stationary";
			this.Size = new System.Drawing.Size(576, 428);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picProperties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
