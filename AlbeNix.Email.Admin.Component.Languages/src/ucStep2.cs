/*
 * Provides the second and last page of a two-step wizard that creates a language, and the same
 * page reused in properties mode to edit one. Init copies the name and description of the
 * ILanguage in ItemDataList into the text boxes. ValidateData writes them back and, only when
 * creating, rejects an empty name or one that already exists. GetNextStep then saves the language
 * plus one element for each entry of the "ITEMS" additional object. Errors are caught locally and
 * shown in frmException rather than thrown to the wizard host.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.UI;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
	{
		#region Fields

		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinTextBox txtScheduleDesc;
		private System.Windows.Forms.Label lblScheduleDesc;
		private System.Windows.Forms.Panel panelSep1;
		private Xceed.Editors.WinTextBox txtScheduleName;
		private System.Windows.Forms.Label lblScheduleName;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructors

		public ucStep2()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				// Restores a control size stored for this assembly; Dispose saves it back with
				// SaveControlSize, so the two calls form a pair.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Replaces the placeholder keys that the designer puts in the label texts.
				lblScheduleName.Text = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_LBLLANGUAGENAME");
				lblScheduleDesc.Text = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_LBLLANGUAGEDESC");
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			try
			{
				// The size is saved and components disposed only on explicit disposal, while
				// base.Dispose runs on both paths.
				if( disposing )
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
                
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}
		#endregion

		#region ucBaseWizard implementation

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
			// StepIndex equals StepCount, so this page reports itself as the last one, step 2 of
			// 2.
			StepIndex = 2;
			StepCount = 2;

			// In properties mode the same resource string fills both the title and its
			// description.
			if(PropertiesMode)
			{
				Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
				TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
			}
			else
			{
				Title = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_TITLE");
				TitleDesc = ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_TITLEDESC");
			}
			
			InformationText = "";
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// The as cast yields null if the object is not an ILanguage; the
				// NullReferenceException is caught below and the boxes keep their text.
				txtScheduleName.Text	= (ItemDataList.Object as ILanguage).Name;		
				txtScheduleDesc.Text= (ItemDataList.Object as ILanguage).Description;		
				txtScheduleName.Focus();

				// Only the description stays editable here, which matches ValidateData skipping
				// its name checks in this mode.
				if(PropertiesMode)
				{
					lblScheduleName.Visible = false;	
					txtScheduleName.Visible = false;
					panelSep1.Visible = false;
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as ILanguage).Name				= txtScheduleName.Text;		
				(ItemDataList.Object as ILanguage).Description		= txtScheduleDesc.Text;		
				// The texts are written to the object before any check, so a failed validation
				// still leaves the edited values in it.
				if(!PropertiesMode)
				{
					if(txtScheduleName.Text.Trim().Length == 0) 
					{
						if(ShowMessages)
						{
							MessageBox.Show(this.FindForm(), 
								ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_VALIDATION_EMPTYNAME"), 
								ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), 
								MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						txtScheduleName.Focus();
						return false;
					}
    				using(TableLanguage dbLanguage = new TableLanguage(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{
						// Uniqueness is checked within the current folder, passing its Id together
						// with the typed name and the object being edited.
						if(dbLanguage.LanguageExists(((QuariTo.Data.Common.ITableRecord)this.Folder).Id, txtScheduleName.Text, (ILanguage)ItemDataList.Object))
						{
							if(ShowMessages)
							{
								MessageBox.Show(this.FindForm(), 
									ResourceUtils.GetString("PP4_LANGUAGES_WIZARD_STEP2_VALIDATION_ITEMEXISTS", txtScheduleName.Text), 
									ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), 
									MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							txtScheduleName.Focus();
							return false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}

			// An exception caught above also ends here, so validation reports true after an error.
			return true;
		}

	
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				// A new ucStep1 is built on each call; null is returned only if its construction
				// throws.
				return new ucStep1();
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
			}

			return null;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				using (new ProgressForm(FindForm(), ResourceUtils.GetString("PROGRESSFORM_DEFAULT_SAVING"), false))
				{
					using(TableLanguage dbLanguage = new TableLanguage(Installation,Installation.AlbeNixComputer.Pipes.Configuration))
					{	
						ILanguage newLanguage = (ILanguage)ItemDataList.Object;
						// newLanguage is replaced by the added record, so the elements below are
						// linked to the saved language rather than the draft.
						newLanguage = dbLanguage.AddLanguage (Installation.User,
							(IAdminFolder)Folder,
							newLanguage.Type,
							newLanguage.Name,
							newLanguage.Description,
							newLanguage.DynamicUpdateGuid
							);

						using(TableLanguageElem dbLanguageElem = new TableLanguageElem(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
						{
							// "ITEMS" must hold an enumerable of ILanguageElem, and each item
							// contributes its Type, Charset and DynamicUpdateGuid.
							System.Collections.IEnumerable items = (System.Collections.IEnumerable) ItemDataList.AdditionalObjects["ITEMS"];
							foreach (ILanguageElem item in items)
							{
								dbLanguageElem.AddLanguageElem(
									Installation.User,
									newLanguage,
									item.Type,
									item.Charset,
									item.DynamicUpdateGuid);
							}
						}  
					}
				}
			}
			catch(Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
				// Returning this keeps the wizard on this page after a failure, while null on
				// success ends it.
				return this;
			}

			return null;
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Docking is processed from the end of the Controls collection, so lblScheduleName, added
		/// last, sits at the top and the rest stack below it at 0, 16, 36, 40 and 56.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2));
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtScheduleDesc = new Xceed.Editors.WinTextBox();
			this.lblScheduleDesc = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.txtScheduleName = new Xceed.Editors.WinTextBox();
			this.lblScheduleName = new System.Windows.Forms.Label();
			this.winPanel1.SuspendLayout();
			this.txtScheduleDesc.BeginInit();
			this.txtScheduleName.BeginInit();
			this.SuspendLayout();
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(4, 276);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 20);
			this.picCaption.TabIndex = 19;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.txtScheduleDesc);
			this.winPanel1.Controls.Add(this.lblScheduleDesc);
			this.winPanel1.Controls.Add(this.panelSep1);
			this.winPanel1.Controls.Add(this.txtScheduleName);
			this.winPanel1.Controls.Add(this.lblScheduleName);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(492, 124);
			this.winPanel1.TabIndex = 24;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.XP;
			// 
			// txtScheduleDesc
			// 
			this.txtScheduleDesc.Controls.Add(this.txtScheduleDesc.TextBoxArea);
			this.txtScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtScheduleDesc.DropDownButton = null;
			this.txtScheduleDesc.Location = new System.Drawing.Point(0, 56);
			this.txtScheduleDesc.Name = "txtScheduleDesc";
			this.txtScheduleDesc.Size = new System.Drawing.Size(492, 52);
			this.txtScheduleDesc.TabIndex = 24;
			// 
			// txtScheduleDesc.TextBoxArea
			// 
			this.txtScheduleDesc.TextBoxArea.AcceptsReturn = true;
			this.txtScheduleDesc.TextBoxArea.MaxLength = 200;
			this.txtScheduleDesc.TextBoxArea.Multiline = true;
			this.txtScheduleDesc.TextBoxArea.Name = "";
			this.txtScheduleDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtScheduleDesc.TextBoxArea.SelectOnFocus = true;
			this.txtScheduleDesc.TextBoxArea.TabIndex = 0;
			// 
			// lblScheduleDesc
			// 
			this.lblScheduleDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblScheduleDesc.Location = new System.Drawing.Point(0, 40);
			this.lblScheduleDesc.Name = "lblScheduleDesc";
			this.lblScheduleDesc.Size = new System.Drawing.Size(492, 16);
			this.lblScheduleDesc.TabIndex = 23;
			this.lblScheduleDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(492, 4);
			this.panelSep1.TabIndex = 22;
			// 
			// txtScheduleName
			// 
			this.txtScheduleName.Controls.Add(this.txtScheduleName.TextBoxArea);
			this.txtScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtScheduleName.DropDownButton = null;
			this.txtScheduleName.Location = new System.Drawing.Point(0, 16);
			this.txtScheduleName.Name = "txtScheduleName";
			this.txtScheduleName.Size = new System.Drawing.Size(492, 20);
			this.txtScheduleName.TabIndex = 20;
			// 
			// txtScheduleName.TextBoxArea
			// 
			this.txtScheduleName.TextBoxArea.MaxLength = 100;
			this.txtScheduleName.TextBoxArea.Name = "";
			this.txtScheduleName.TextBoxArea.SelectOnFocus = true;
			this.txtScheduleName.TextBoxArea.TabIndex = 0;
			// 
			// lblScheduleName
			// 
			this.lblScheduleName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblScheduleName.Location = new System.Drawing.Point(0, 0);
			this.lblScheduleName.Name = "lblScheduleName";
			this.lblScheduleName.Size = new System.Drawing.Size(492, 16);
			this.lblScheduleName.TabIndex = 19;
			this.lblScheduleName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(492, 316);
			this.winPanel1.ResumeLayout(false);
			this.txtScheduleDesc.EndInit();
			this.txtScheduleName.EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
