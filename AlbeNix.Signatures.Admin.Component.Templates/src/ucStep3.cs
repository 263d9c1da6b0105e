/*
 * Collects a name and description for the template held in ItemDataList.Object, then stores it as
 * a new template record. The constructor localizes the labels and restores the saved control size,
 * and Dispose saves it again. Init reports this page as step 3 of 3 and fills the text boxes from
 * the template. ValidateData copies the typed text back into that object and, when not in
 * properties mode, rejects blank or already existing names. GetNextStep then writes every template
 * field through TableTemplate.AddTemplate, so the name it stores is whatever ValidateData last
 * copied into the object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.UI;
using Xceed.SmartUI;
using Xceed.SmartUI.UIStyle;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;




namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucStep3 : ucBaseWizard
	{
		private WinPanel winPanel1;
		private Panel panelSep1;
		private Label lblTemplateDesc;
		private Label lblTemplateName;

		private WinTextBox txtTemplateDesc;
		private WinTextBox txtTemplateName;

		private PictureBox picCaption;

		/// <summary>
		/// Stays null unless a designer component is added, which is why Dispose checks it before
		/// disposing.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public ucStep3()
		{
			try
			{

				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				// UPDATE FONT
				FontUtils.UpdateFont(this);


				// restore last size
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);



				// update control resource strings

				//================================================================
				// TAB 
				// WIZARD DIALOG: STEP 3
				// TEMPLATE NAME AND DESCRIPTION
                lblTemplateName.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_LBLSIGNATURENAME");

                // Replaces the placeholder keys set in InitializeComponent with localized label
                // text.
                lblTemplateDesc.Text = ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_LBLSIGNATUREDESC");
				//================================================================




			}
			catch (Exception ex)
			{
				// Any failure during setup is shown in an exception dialog rather than thrown, so
				// the control is still created.
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}
		}



		//
		// Clean up any resources being used.
		//
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The size is saved only on an explicit Dispose, not during finalization.
				if (disposing)
				{
					// save last wizard size
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);


					if( components != null )
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}
		}





		//================================================================
		// FORM WIZARD INTERFACE FUNCTIONS
		//================================================================


		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// StepIndex equals StepCount, so this is the final page of the wizard.
			int step_count = 3;

			StepIndex = 3;
			StepCount = step_count;

			// In properties mode, both the title and its description use the same generic tab
			// caption.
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

			EnableBack = true;
			EnableNext = true;


			try
			{


				// The as-cast yields null if Object is not an ITemplate, so the access throws and
				// the handler below shows it. Focusing and hiding the name controls are then
				// skipped.
				txtTemplateName.Text = (ItemDataList.Object as ITemplate).Name;
				txtTemplateDesc.Text = (ItemDataList.Object as ITemplate).Description;

				txtTemplateName.Focus();




				// Properties mode hides the name row, leaving only the description editable.
				if (base.PropertiesMode)
				{
					lblTemplateName.Visible = false;
					txtTemplateName.Visible = false;
					panelSep1.Visible = false;
				}
			}
			catch (Exception ex)
			{
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}




		}


		/// <summary>
		/// The text is written back to the template before any check, so a failed validation still
		/// leaves the typed values in the object.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{

				(ItemDataList.Object as ITemplate).Name = txtTemplateName.Text;
				(ItemDataList.Object as ITemplate).Description = txtTemplateDesc.Text;


				// The blank and duplicate checks run only when creating. Properties mode accepts
				// any input.
				if (base.PropertiesMode == false)
				{
					//------------------------

					if (txtTemplateName.Text.Trim().Length == 0)
					{
						if (ShowMessages)
						{
							MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						txtTemplateName.Focus();
						return false;
					}

					//------------------------


					using (TableTemplate tt = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					{


						// A name such as "  " has already been rejected above because it trims to
						// empty. This lookup receives the untrimmed text.
						if (tt.TemplateExists(txtTemplateName.Text))
						{
							if (ShowMessages)
							{
								MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_TEMPLATES_WIZARD_STEP3_VALIDATION_ITEMEXISTS", txtTemplateName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							txtTemplateName.Focus();
							return false;
						}

					}


				}

			}
			catch (Exception ex)
			{
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}

			return true;
		}


		public override ucBaseWizard GetPrevStep()
		{
			try
			{

                // Going back builds a new step-2 control rather than reusing an earlier instance.
                return new ucStep2();

			}
			catch (Exception ex)
			{
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}

			return null;

		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{


				// Opened and disposed for each call, so the table handle does not outlive the
				// write.
				using (TableTemplate tt = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				{
					ITemplate tpl;
					tpl = (ITemplate)ItemDataList.Object;


                    // AddTemplate returning null signals that the record was not written. Only
                    // that case shows the error box.
                    if (tt.AddTemplate(Installation.User, Folder, 
                            tpl.Name, tpl.Description,
                            tpl.Type, tpl.Format, tpl.BodyOrientation, 
                            tpl.SubjectEncoding, tpl.HtmlEncoding, tpl.RtfEncoding, tpl.PlainEncoding,
                            tpl.Subject, tpl.Html, tpl.Rtf, tpl.Plain,
                            tpl.FontOptions, tpl.Font, tpl.FontColor) == null)
						{
                        MessageBox.Show(FindForm(), ResourceUtils.GetString("ALLFORMS_ERR_DB_WRITING", "Failed to write template entry"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

				}

			}
			catch (Exception ex)
			{
				frmException exBox = new frmException(ex, Installation.AlbeNixComputer);
				exBox.ShowDialog();
			}


			// Null is returned on success and on failure alike, so no further page follows.
			return null;

		}







		#region Component Designer generated code
		//
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		//
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep3));
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtTemplateDesc = new Xceed.Editors.WinTextBox();
            this.lblTemplateDesc = new System.Windows.Forms.Label();
            this.panelSep1 = new System.Windows.Forms.Panel();
            this.txtTemplateName = new Xceed.Editors.WinTextBox();
            this.lblTemplateName = new System.Windows.Forms.Label();
            this.picCaption = new System.Windows.Forms.PictureBox();

            ((System.Windows.Forms.Control)this.winPanel1).SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
            this.SuspendLayout();
            // 
            // winPanel1
            // 
            ((System.Windows.Forms.Control)this.winPanel1).Controls.Add(this.txtTemplateDesc);
            ((System.Windows.Forms.Control)this.winPanel1).Controls.Add(this.lblTemplateDesc);
            ((System.Windows.Forms.Control)this.winPanel1).Controls.Add(this.panelSep1);
            ((System.Windows.Forms.Control)this.winPanel1).Controls.Add(this.txtTemplateName);
            ((System.Windows.Forms.Control)this.winPanel1).Controls.Add(this.lblTemplateName);
            ((System.Windows.Forms.Control)this.winPanel1).Dock = System.Windows.Forms.DockStyle.Top;
            ((System.Windows.Forms.Control)this.winPanel1).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)this.winPanel1).Name = "winPanel1";
            ((System.Windows.Forms.Control)this.winPanel1).Size = new System.Drawing.Size(492, 124);
            ((System.Windows.Forms.Control)this.winPanel1).TabIndex = 26;
            ((Xceed.UI.ThemedScrollableControl)this.winPanel1).UIStyle = Xceed.UI.UIStyle.OfficeXP;
            // 
            // txtTemplateDesc
            // 
            ((System.Windows.Forms.Control)this.txtTemplateDesc).Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplateDesc.DropDownButton = null;
            ((System.Windows.Forms.Control)this.txtTemplateDesc).Location = new System.Drawing.Point(0, 56);
            ((System.Windows.Forms.Control)this.txtTemplateDesc).Name = "txtTemplateDesc";
            ((System.Windows.Forms.Control)this.txtTemplateDesc).Size = new System.Drawing.Size(492, 52);
            ((System.Windows.Forms.Control)this.txtTemplateDesc).TabIndex = 24;
            ((System.Windows.Forms.TextBox)this.txtTemplateDesc.TextBoxArea).AcceptsReturn = true;
            ((System.Windows.Forms.TextBoxBase)this.txtTemplateDesc.TextBoxArea).MaxLength = 200;
            ((System.Windows.Forms.TextBoxBase)this.txtTemplateDesc.TextBoxArea).Multiline = true;
            ((System.Windows.Forms.Control)this.txtTemplateDesc.TextBoxArea).Name = "";
            ((System.Windows.Forms.TextBox)this.txtTemplateDesc.TextBoxArea).ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTemplateDesc.TextBoxArea.SelectOnFocus = true;
            ((System.Windows.Forms.Control)this.txtTemplateDesc.TextBoxArea).TabIndex = 0;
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
            ((System.Windows.Forms.Control)this.txtTemplateName).Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplateName.DropDownButton = null;
            ((System.Windows.Forms.Control)this.txtTemplateName).Location = new System.Drawing.Point(0, 16);
            ((System.Windows.Forms.Control)this.txtTemplateName).Name = "txtTemplateName";
            ((System.Windows.Forms.Control)this.txtTemplateName).Size = new System.Drawing.Size(492, 20);
            ((System.Windows.Forms.Control)this.txtTemplateName).TabIndex = 20;
            ((System.Windows.Forms.TextBoxBase)this.txtTemplateName.TextBoxArea).MaxLength = 100;
            ((System.Windows.Forms.Control)this.txtTemplateName.TextBoxArea).Name = "";
            this.txtTemplateName.TextBoxArea.SelectOnFocus = true;
            ((System.Windows.Forms.Control)this.txtTemplateName.TextBoxArea).TabIndex = 0;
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
            picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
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
            ((System.Windows.Forms.Control)this.winPanel1).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


	}

}
