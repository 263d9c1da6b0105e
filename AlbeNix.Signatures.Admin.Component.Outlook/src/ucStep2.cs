/*
 * Runs the second of four wizard pages, where the user chooses a template for new messages and one
 * for replies on the rule being edited. Init reads both templates from ItemDataList.Object as an
 * IRule into two read-only text boxes, keeping each template object in the box's Tag and its name
 * in Text. The "..." buttons open frmSelectTemplate to replace a Tag, and ValidateData writes both
 * Tags back to the rule. Exceptions from setup, teardown and navigation are caught and shown in an
 * frmException dialog instead of being rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;
using Xceed.Editors;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucStep2 : QuariTo.AlbeNix.Signatures.Admin.Common.ucBaseWizard
	{
		private System.ComponentModel.IContainer components;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel1;
		/// <summary>
		/// Tag holds the chosen ITemplate or null; Text is only for display, so code reading the
		/// choice must use Tag.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private System.Windows.Forms.Label lblTemplate;
		private Xceed.Editors.WinPanel winPanel2;
		private Xceed.Editors.WinTextBox txtReplyTemplate;
		private Xceed.Editors.WinButton btnReplyTemplate;
		private System.Windows.Forms.Label lblReplyTemplate;
		private Xceed.Grid.Editors.TextEditor textEditor4;

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// Restores a saved size for this control; the matching SaveControlSize runs in
				// Dispose, so the two calls must stay paired.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				
				lblTemplate.Text = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP2_LBLNEWSIGNATURE");
				lblReplyTemplate.Text = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP2_LBLREPLYSIGNATURE");
				
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Saves the size only when disposing is true, which is when the child controls
					// still exist.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
						
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}

		#region Implementation

		/// <summary>
		/// StepIndex 2 of StepCount 4 with Back and Next both enabled. The title texts come from
		/// resources and the images come from the hidden picCaption.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 2;
			StepCount = 4;
			Title = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			// picCaption has Visible set to false, so it only supplies this image and never shows
			// on the page.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			EnableBack = true;
			EnableNext = true;

			try
			{
				// A null template leaves that box untouched, so an empty box means the rule has no
				// template of that kind.
				if ((ItemDataList.Object as IRule).NewTemplate != null)
				{
					txtTemplate.Text = (ItemDataList.Object as IRule).NewTemplate.Name;
					txtTemplate.Tag = (ItemDataList.Object as IRule).NewTemplate;
				}
				if ((ItemDataList.Object as IRule).ReplyTemplate != null)
				{
					txtReplyTemplate.Text = (ItemDataList.Object as IRule).ReplyTemplate.Name;
					txtReplyTemplate.Tag = (ItemDataList.Object as IRule).ReplyTemplate;
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
		}


		/// <summary>
		/// Copies both Tags to the rule before checking them, so the rule is updated even when
		/// false is returned. The only rule enforced is that at least one template is set: new
		/// only, reply only or both pass, while neither fails.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(ItemDataList.Object as IRule).NewTemplate = (ITemplate)txtTemplate.Tag;
				(ItemDataList.Object as IRule).ReplyTemplate = (ITemplate)txtReplyTemplate.Tag;

				if (txtTemplate.Tag == null  && txtReplyTemplate.Tag == null)
				{
					// When ShowMessages is false, the check runs silently and only the return
					// value reports the failure.
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_OUTLOOK_WIZARD_STEP2_VALIDATION_NOSIGNATURESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
			return true;
		}




		/// <summary>
		/// Each call builds a new step control, so the previous step does not keep state that was
		/// not written to the rule.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch(Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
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
			catch(Exception ex)
			{
				frmException frm = new frmException(ex, Installation.AlbeNixComputer);
				frm.ShowDialog();
			}
			return null;
		}

		#endregion
		
		#region Event Handler
		private void btnTemplate_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frm = new frmSelectTemplate(Installation))
			{
				using (new SleepCursor(FindForm()))
				{
					// Passes the current selection, which may be null, to the list. The wait
					// cursor covers only the list filling, not the time the dialog is open.
					frm.FillList((ITemplate)txtTemplate.Tag);
				}
                
				// Any result other than OK keeps the earlier selection; Text and Tag are set
				// together so they stay consistent.
				if (frm.ShowDialog(FindForm()) == DialogResult.OK)
				{
					txtTemplate.Text = frm.SelectedTemplate.Name;
					txtTemplate.Tag = frm.SelectedTemplate;
				}
			}    
		}

		private void btnReplyTemplate_Click(object sender, System.EventArgs e)
		{
			using (frmSelectTemplate frm = new frmSelectTemplate(Installation))
			{
				using (new SleepCursor(FindForm()))
				{
					// Works like the new-message handler but updates only the reply text box and
					// its Tag.
					frm.FillList((ITemplate)txtReplyTemplate.Tag);
				}
                
				if (frm.ShowDialog(FindForm()) == DialogResult.OK)
				{
					txtReplyTemplate.Text = frm.SelectedTemplate.Name;
					txtReplyTemplate.Tag = frm.SelectedTemplate;
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep2));
			this.textEditor1 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor2 = new Xceed.Grid.Editors.TextEditor();
			this.numericViewer1 = new Xceed.Grid.Viewers.NumericViewer();
			this.numericEditor1 = new Xceed.Grid.Editors.NumericEditor();
			this.textEditor3 = new Xceed.Grid.Editors.TextEditor();
			this.textEditor4 = new Xceed.Grid.Editors.TextEditor();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.txtTemplate = new Xceed.Editors.WinTextBox();
			this.btnTemplate = new Xceed.Editors.WinButton();
			this.lblTemplate = new System.Windows.Forms.Label();
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.txtReplyTemplate = new Xceed.Editors.WinTextBox();
			this.btnReplyTemplate = new Xceed.Editors.WinButton();
			this.lblReplyTemplate = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
			this.txtTemplate.SuspendLayout();
			this.winPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtReplyTemplate)).BeginInit();
			this.txtReplyTemplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// textEditor1
			// 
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
			// textEditor2
			// 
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
			// numericEditor1
			// 
			// 
			// numericEditor1.TemplateControl
			// 
			this.numericEditor1.TemplateControl.AllowDropDown = false;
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
			// textEditor3
			// 
			// 
			// textEditor3.TemplateControl
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// textEditor4
			// 
			// 
			// textEditor4.TemplateControl
			// 
			this.textEditor4.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor4.TemplateControl.Controls.Add(this.textEditor4.TemplateControl.TextBoxArea);
			this.textEditor4.TemplateControl.DropDownButton = null;
			this.textEditor4.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor4.TemplateControl.Name = "";
			this.textEditor4.TemplateControl.TabIndex = 0;
			this.textEditor4.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(22, 325);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 9;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.txtTemplate);
			this.winPanel1.Controls.Add(this.lblTemplate);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(419, 49);
			this.winPanel1.TabIndex = 10;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.Professional;
			// 
			// txtTemplate
			// 
			this.txtTemplate.Controls.Add(this.btnTemplate);
			this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTemplate.DropDownButton = null;
			this.txtTemplate.Location = new System.Drawing.Point(0, 16);
			this.txtTemplate.Name = "txtTemplate";
			this.txtTemplate.Size = new System.Drawing.Size(419, 20);
			this.txtTemplate.TabIndex = 20;
			// 
			// txtTemplate.TextBoxArea
			// 
			this.txtTemplate.TextBoxArea.MaxLength = 100;
			this.txtTemplate.TextBoxArea.Name = "";
			this.txtTemplate.TextBoxArea.ReadOnly = true;
			this.txtTemplate.TextBoxArea.SelectOnFocus = true;
			this.txtTemplate.TextBoxArea.TabIndex = 0;
			// 
			// btnTemplate
			// 
			this.btnTemplate.CausesValidation = false;
			this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnTemplate.Location = new System.Drawing.Point(392, 0);
			this.btnTemplate.Name = "btnTemplate";
			this.btnTemplate.Size = new System.Drawing.Size(25, 18);
			this.btnTemplate.TabIndex = 1;
			this.btnTemplate.Text = "...";
			this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
			// 
			// lblTemplate
			// 
			this.lblTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTemplate.Location = new System.Drawing.Point(0, 0);
			this.lblTemplate.Name = "lblTemplate";
			this.lblTemplate.Size = new System.Drawing.Size(419, 16);
			this.lblTemplate.TabIndex = 19;
			this.lblTemplate.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.txtReplyTemplate);
			this.winPanel2.Controls.Add(this.lblReplyTemplate);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.winPanel2.Location = new System.Drawing.Point(0, 49);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(419, 49);
			this.winPanel2.TabIndex = 11;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.Professional;
			// 
			// txtReplyTemplate
			// 
			this.txtReplyTemplate.Controls.Add(this.btnReplyTemplate);
			this.txtReplyTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtReplyTemplate.DropDownButton = null;
			this.txtReplyTemplate.Location = new System.Drawing.Point(0, 16);
			this.txtReplyTemplate.Name = "txtReplyTemplate";
			this.txtReplyTemplate.Size = new System.Drawing.Size(419, 20);
			this.txtReplyTemplate.TabIndex = 20;
			// 
			// txtReplyTemplate.TextBoxArea
			// 
			this.txtReplyTemplate.TextBoxArea.MaxLength = 100;
			this.txtReplyTemplate.TextBoxArea.Name = "";
			this.txtReplyTemplate.TextBoxArea.ReadOnly = true;
			this.txtReplyTemplate.TextBoxArea.SelectOnFocus = true;
			this.txtReplyTemplate.TextBoxArea.TabIndex = 0;
			// 
			// btnReplyTemplate
			// 
			this.btnReplyTemplate.CausesValidation = false;
			this.btnReplyTemplate.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnReplyTemplate.Location = new System.Drawing.Point(392, 0);
			this.btnReplyTemplate.Name = "btnReplyTemplate";
			this.btnReplyTemplate.Size = new System.Drawing.Size(25, 18);
			this.btnReplyTemplate.TabIndex = 1;
			this.btnReplyTemplate.Text = "...";
			this.btnReplyTemplate.Click += new System.EventHandler(this.btnReplyTemplate_Click);
			// 
			// lblReplyTemplate
			// 
			this.lblReplyTemplate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblReplyTemplate.Location = new System.Drawing.Point(0, 0);
			this.lblReplyTemplate.Name = "lblReplyTemplate";
			this.lblReplyTemplate.Size = new System.Drawing.Size(419, 16);
			this.lblReplyTemplate.TabIndex = 19;
			this.lblReplyTemplate.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
			// 
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(419, 372);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
			this.txtTemplate.ResumeLayout(false);
			this.winPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtReplyTemplate)).EndInit();
			this.txtReplyTemplate.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
