/*
 * Provides the wizard step where the user edits a template's tag text, which is kept in the
 * template's Subject property. Init fills the editor's field menu with merge field names grouped
 * by type and preloads any existing Subject. ValidateData writes the editor text back into the
 * shared template in base.ItemDataList before checking it. LoadPropertyData and SavePropertyData
 * let the same control edit an existing template, saving it through TableTemplate.UpdateTemplate.
 * Back leads to ucStep1 and Next leads to ucStep3.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2_tag : ucBaseWizard
	{
		/// <summary>
		/// Errors are shown in frmException rather than rethrown, so a failing constructor still
		/// yields a control, possibly with its label untranslated.
		/// </summary>
		public ucStep2_tag()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				lblTag.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TAG_LBLTAG");
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
		}

		/// <summary>
		/// The layout is saved only on explicit disposal, matching the LoadControlSize call in the
		/// constructor, and it is saved before the child components go away.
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
		/// The header values are assigned before the try, so they are already set even if loading
		/// the merge fields throws; the images come from the hidden picture boxes.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 2; StepCount = 3;
			Title            = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TAG_TITLE");
			TitleDesc        = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TAG_TITLEDESC");
			InformationText  = "";
			WizardImage      = picCaption.Image;
			PropertiesImage  = picProperties.Image;
			EnableBack = true; EnableNext = true;

			try
			{
				// There is one list per handled MergeFieldTypeEnum value; a field whose type
				// matches no case is silently dropped by the switch below.
				List<string> UserMergeFields    = new List<string>();
				List<string> OutlookMergeFields = new List<string>();
				List<string> TableMergeFields   = new List<string>();
				List<string> CustomMergeFields  = new List<string>();
				List<string> DateMergeFields    = new List<string>();


				// Only the names are copied out as strings, because the TableMergeField is
				// disposed when the using block ends.
				using(TableMergeField mf = new TableMergeField(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
				{
					foreach(IMergeField Field in mf.MergeFields)
					{
						switch(Field.Type)
						{
							case MergeFieldTypeEnum.User    : UserMergeFields.Add(Field.Name); break;
							case MergeFieldTypeEnum.Outlook : OutlookMergeFields.Add(Field.Name); break;
							case MergeFieldTypeEnum.Table   : TableMergeFields.Add(Field.Name); break;
							case MergeFieldTypeEnum.Custom  : CustomMergeFields.Add(Field.Name); break;
							case MergeFieldTypeEnum.Date    : DateMergeFields.Add(Field.Name); break;
						}
					}
				}

				// The arrays are passed in the order User, Outlook, Table, Custom, Date.
				tagEditor.InitFieldMenuEx(UserMergeFields.ToArray(), OutlookMergeFields.ToArray(), TableMergeFields.ToArray(), CustomMergeFields.ToArray(), DateMergeFields.ToArray());

				// A null or empty Subject leaves the editor at its designer default of "". If
				// Object is not an ITemplate, the as cast yields null and the resulting exception
				// is reported below.
				if(!string.IsNullOrEmpty((base.ItemDataList.Object as ITemplate).Subject))
				{
					tagEditor.TagText = (base.ItemDataList.Object as ITemplate).Subject;
				}

				tagEditor.Focus();
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
		}

		/// <summary>
		/// Subject is overwritten before the empty check, so even a rejected empty tag is already
		/// stored. An empty tag fails only if messages are shown and the user answers No; with
		/// ShowMessages false it passes. An exception is reported and still returns true.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(base.ItemDataList.Object as ITemplate).Subject    = tagEditor.TagText;

				if(tagEditor.TagText.Length == 0)
				{
					if(ShowMessages)
						if(MessageBox.Show(base.FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP2_TAG_VALIDATION_EMPTYTAG"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
							return false;
				}
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// null is returned only when constructing the previous step throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep3();
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// A non-ITemplate Item makes the direct cast throw, and a null Item fails on reading
		/// Created. In both cases the error is reported, and the method returns true in every path.
		/// </summary>
		public override bool LoadPropertyData(object Item)
		{
			try
			{
				base.ItemDataList.Object = (ITemplate)Item;
				base.ItemDataList.Created = (Item as ITemplate).Created;
				base.ItemDataList.LastModified = (Item as ITemplate).LastModified;
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
			}
			return true;
		}

		/// <summary>
		/// Saves an edited template. The progress form is hidden before the error box so it does
		/// not cover it. An exception is reported and returns false, as a failed update does.
		/// </summary>
		public override bool SavePropertyData()
		{
			try
			{
				using(ProgressForm Progress = new ProgressForm(base.FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableTemplate Template = new TableTemplate(base.Installation, base.Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// The using block disposes the progress form on every exit, including the
						// early return false.
						if(Template.UpdateTemplate(base.Folder.Component.Installation.User, (ITemplate)this.ItemDataList.Object) == false)
						{
							Progress.Hide();
							MessageBox.Show(base.FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}
			}
			catch(Exception Ex)
			{
				frmException fe = new frmException(Ex); fe.ShowDialog();
				return false;
			}
			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// The label text set here is a placeholder that the constructor replaces. The two picture
		/// boxes stay invisible and only hold the images that Init hands out.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2_tag));
			this.lblTag = new System.Windows.Forms.Label();
			this.tagEditor = new QuariTo.Editor.resTagEditor(QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.picProperties = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblTag
			// 
			this.lblTag.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTag.Location = new System.Drawing.Point(0, 0);
			this.lblTag.Name = "lblTag";
			this.lblTag.Size = new System.Drawing.Size(576, 16);
			this.lblTag.TabIndex = 13;
			this.lblTag.Text = "PP30_TEMPLATES_WIZARD_STEP2_NOTIFICATION_LBLSUBJECT";
			// 
			// tagEditor
			// 
			this.tagEditor.BackColor = System.Drawing.SystemColors.Window;
			this.tagEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tagEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tagEditor.Location = new System.Drawing.Point(0, 16);
			this.tagEditor.Name = "tagEditor";
			this.tagEditor.Size = new System.Drawing.Size(576, 32);
			this.tagEditor.TabIndex = 0;
			this.tagEditor.TagText = "";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(274, 58);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 14;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// picProperties
			// 
			this.picProperties.Image = ((System.Drawing.Image)(resources.GetObject("picProperties.Image")));
			this.picProperties.Location = new System.Drawing.Point(320, 60);
			this.picProperties.Name = "picProperties";
			this.picProperties.Size = new System.Drawing.Size(28, 32);
			this.picProperties.TabIndex = 15;
			this.picProperties.TabStop = false;
			this.picProperties.Visible = false;
			// 
			// ucStep2_tag
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picProperties);
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.tagEditor);
			this.Controls.Add(this.lblTag);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2_tag";
			this.Size = new System.Drawing.Size(576, 148);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTag;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.PictureBox picProperties;
		/// <summary>
		/// Holds the text that becomes the template's Subject, and shows the merge field menu built
		/// in Init.
		/// </summary>
		private QuariTo.Editor.resTagEditor tagEditor;
	}
}
