/*
 * Provides the last wizard step, which edits a template's name and description in the shared
 * base.ItemDataList object. In wizard mode, ValidateData requires a non-blank name that is not
 * already used in the current folder. GetNextStep then inserts the template through
 * TableTemplate.AddTemplate. In PropertiesMode the name controls are hidden and the name checks
 * are skipped, so only the description is edited. GetPrevStep picks the step-2 control that
 * matches the template's Type.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep3 : ucBaseWizard
	{
		/// <summary>
		/// The resource strings replace the placeholder label texts set in InitializeComponent.
		/// </summary>
		public ucStep3()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				lblTemplateName.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_LBLTEMPLATENAME");
				lblTemplateDesc.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_LBLTEMPLATEDESC");
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
		}

		/// <summary>
		/// The control size is saved only when disposing is true, mirroring LoadControlSize in the
		/// constructor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
		}

		/// <summary>
		/// In PropertiesMode both Title and TitleDesc use the same resource key. PropertiesImage
		/// reuses picCaption because this step has no separate properties image.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 3; StepCount = 3;
            if (base.PropertiesMode)
            {
                Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
                TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
            }
            else
            {
                Title = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_TITLE");
                TitleDesc = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_TITLEDESC");
            }
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true; EnableNext = true;

			try
			{
				// Name and description are loaded from the template that the earlier steps filled
				// in.
				txtTemplateName.Text = (base.ItemDataList.Object as ITemplate).Name;
				txtTemplateDesc.Text = (base.ItemDataList.Object as ITemplate).Description;

				txtTemplateName.Focus();

                // Hiding the label, the box and the separator leaves only the description visible,
                // matching the skipped name checks in ValidateData.
                if (base.PropertiesMode)
                {
                    lblTemplateName.Visible = false;
                    txtTemplateName.Visible = false;
                    panelSep1.Visible = false;
                }
            }
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
		}

		/// <summary>
		/// Name and description are copied into the template before any check, so rejected values
		/// are stored anyway. The blank check trims, so "   " is refused, but the duplicate lookup
		/// uses the untrimmed text. Focus moves to the name box even when ShowMessages is false. An
		/// exception is reported and returns true.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(base.ItemDataList.Object as ITemplate).Name = txtTemplateName.Text;
				(base.ItemDataList.Object as ITemplate).Description = txtTemplateDesc.Text;

                if (base.PropertiesMode == false)
                {
                    if (txtTemplateName.Text.Trim().Length == 0)
                    {
                        if (ShowMessages)
                        MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtTemplateName.Focus();
                        return false;
                    }

                    using (TableTemplate Template = new TableTemplate(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
                    {
                        // The lookup is limited to base.Folder.Id, so a name that is used only in
                        // another folder passes.
                        if (Template.TemplateExists(base.Folder.Id, txtTemplateName.Text))
                        {
                            if (ShowMessages)
                                MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_VALIDATION_ITEMEXISTS", txtTemplateName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtTemplateName.Focus();
                            return false;
                        }
                    }
                }
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// The back target depends on the template Type; a Type that matches no case returns null.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				switch((this.ItemDataList.Object as ITemplate).Type)
				{
					case TemplateTypeEnum.Email      : return new ucStep2_email();
					case TemplateTypeEnum.Tag        : return new ucStep2_tag();
					case TemplateTypeEnum.Disclaimer : return new ucStep2_disclaimer();
					case TemplateTypeEnum.Stationary : return new ucStep2_stationary();
				}
				return null;
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// Every ITemplate field is passed to AddTemplate, and a null result shows the write error
		/// box. The method returns null in every path, whether or not the add succeeded.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				using(TableTemplate Template = new TableTemplate(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					// A direct cast, so a non-ITemplate object throws here and is reported by the
					// catch.
					ITemplate Item = (ITemplate)this.ItemDataList.Object;

					if(Template.AddTemplate(base.Installation.User, base.Folder, Item.Name, Item.Description, Item.Type, Item.PredefinedType, Item.From, Item.Format, Item.SubjectEncoding, Item.HtmlEncoding, Item.RtfEncoding, Item.PlainEncoding, Item.Subject, Item.Html, Item.Rtf, Item.Plain, Item.Attachments) == null)
					{
						MessageBox.Show(base.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
			return null;
		}

		#region Component Designer generated code
		/// <summary>
		/// The name is limited to 100 characters. The description allows 200 characters and is
		/// multiline, with Return inserting a new line. Both label texts are placeholders that the
		/// constructor replaces.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep3));
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtTemplateDesc = new Xceed.Editors.WinTextBox();
			this.lblTemplateDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtTemplateName = new Xceed.Editors.WinTextBox();
			this.lblTemplateName = new System.Windows.Forms.Label();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplateDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).BeginInit();
			this.SuspendLayout();
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.txtTemplateDesc);
			this.winPanel1.Controls.Add(this.lblTemplateDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtTemplateName);
			this.winPanel1.Controls.Add(this.lblTemplateName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 124);
			this.winPanel1.TabIndex = 26;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Office2003;
			// 
			// txtTemplateDesc
			// 
			this.txtTemplateDesc.Controls.Add(this.txtTemplateDesc.TextBoxArea);
			this.txtTemplateDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTemplateDesc.DropDownButton = null;
			this.txtTemplateDesc.Location = new System.Drawing.Point(0, 56);
			this.txtTemplateDesc.Name = "txtTemplateDesc";
			this.txtTemplateDesc.Size = new System.Drawing.Size(492, 52);
			this.txtTemplateDesc.TabIndex = 24;
			// 
			// txtTemplateDesc.TextBoxArea
			// 
			this.txtTemplateDesc.TextBoxArea.AcceptsReturn = true;
			this.txtTemplateDesc.TextBoxArea.MaxLength = 200;
			this.txtTemplateDesc.TextBoxArea.Multiline = true;
			this.txtTemplateDesc.TextBoxArea.Name = "";
			this.txtTemplateDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTemplateDesc.TextBoxArea.SelectOnFocus = true;
			this.txtTemplateDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblTemplateDesc
			// 
			this.lblTemplateDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTemplateDesc.Location = new System.Drawing.Point(0, 40);
			this.lblTemplateDesc.Name = "lblTemplateDesc";
			this.lblTemplateDesc.Size = new System.Drawing.Size(492, 16);
			this.lblTemplateDesc.TabIndex = 23;
			this.lblTemplateDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtTemplateName
			// 
			this.txtTemplateName.Controls.Add(this.txtTemplateName.TextBoxArea);
			this.txtTemplateName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTemplateName.DropDownButton = null;
			this.txtTemplateName.Location = new System.Drawing.Point(0, 16);
			this.txtTemplateName.Name = "txtTemplateName";
			this.txtTemplateName.Size = new System.Drawing.Size(492, 20);
			this.txtTemplateName.TabIndex = 20;
			// 
			// txtTemplateName.TextBoxArea
			// 
			this.txtTemplateName.TextBoxArea.MaxLength = 100;
			this.txtTemplateName.TextBoxArea.Name = "";
			this.txtTemplateName.TextBoxArea.SelectOnFocus = true;
			this.txtTemplateName.TextBoxArea.TabIndex = 0;
			// 
			// lblTemplateName
			// 
			this.lblTemplateName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTemplateName.Location = new System.Drawing.Point(0, 0);
			this.lblTemplateName.Name = "lblTemplateName";
			this.lblTemplateName.Size = new System.Drawing.Size(492, 16);
			this.lblTemplateName.TabIndex = 19;
			this.lblTemplateName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(24, 188);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 27;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep3
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep3";
			this.Size = new System.Drawing.Size(492, 272);
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTemplateDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.Container components = null;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.Label lblTemplateDesc;
		private System.Windows.Forms.Label lblTemplateName;
		private Xceed.Editors.WinTextBox txtTemplateDesc;
		private Xceed.Editors.WinTextBox txtTemplateName;
		private System.Windows.Forms.PictureBox picCaption;
	}
}
