/*
 * Provides one page of a four-step wizard, where the user picks a template for the rule held in
 * ItemDataList.Object. Init copies the rule's NewTemplate into txtTemplate. The button handler
 * replaces it through a selection dialog, and ValidateData writes the choice back to the rule.
 * txtTemplate.Text shows the template's name, while txtTemplate.Tag holds the ITemplate object
 * itself. Every step catches exceptions and shows them in an frmException dialog instead of
 * rethrowing.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

using QuariTo.Common;

#endregion

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	public class ucStep2 : ucBaseWizard
	{
		// ==================================================================
		// Fields
		// ==================================================================
		#region Fields

		private System.ComponentModel.IContainer components;
		private Xceed.Grid.Editors.TextEditor textEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor2;
		private Xceed.Grid.Viewers.NumericViewer numericViewer1;
		private Xceed.Grid.Editors.NumericEditor numericEditor1;
		private Xceed.Grid.Editors.TextEditor textEditor3;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.Editors.WinPanel winPanel1;
		/// <summary>
		/// Read-only in the designer, so the user can change its Text/Tag pair only through
		/// btnTemplate.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private System.Windows.Forms.Label lblTemplate;
		private Xceed.Grid.Editors.TextEditor textEditor4;

		#endregion

		// ==================================================================
		// Constructors
		// ==================================================================
		#region Constructors

		/// <summary>Constructor</summary>
		public ucStep2()
			: base()
		{
			// InitializeComponent must run first, because the font update, size loading and label
			// text all act on the controls it creates.
			try
			{
				//
				// Required for Windows.Forms Class Composition Designer support
				//
				InitializeComponent();

				FontUtils.UpdateFont(this);

				// Restores a stored size for this control; Dispose saves it again with
				// SaveControlSize.
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				// Replaces the key text assigned to lblTemplate in InitializeComponent with the
				// localized resource string.
				lblTemplate.Text = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP2_LBLSIGNATURE");
			}
			catch (Exception ex)
			{
				// A failure during setup is reported in a dialog, so the constructor still returns
				// a control.
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		#endregion

		// ==================================================================
		// Methods
		// ==================================================================
		#region Methods

		/// <summary>Disposes the object.</summary>
		/// <param name="disposing">Determines, whether managed resources should be disposed also</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing == true)
				{
					// The size is saved only on an explicit dispose, before the child components
					// are released.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (this.components != null == true)
					{
						this.components.Dispose();
					}
				}

				//
				// dispose parent
				//
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Reports this page as step 2 of 4, with both Back and Next enabled.
			StepIndex = 2;
			StepCount = 4;

			Title = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP2_TITLEDESC");
			InformationText = "";

			// picCaption is hidden and serves only to carry the image given for both wizard
			// pictures.
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;

			EnableBack = true;
			EnableNext = true;

			try
			{
				// Restores a template already stored on the rule, so that Tag is non-null and
				// validation passes without a new pick.
				if ((this.ItemDataList.Object as IRule).NewTemplate != null == true)
				{
					txtTemplate.Text = (this.ItemDataList.Object as IRule).NewTemplate.Name;
					txtTemplate.Tag = (this.ItemDataList.Object as IRule).NewTemplate;
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(this.ItemDataList.Object as IRule).NewTemplate = (ITemplate)txtTemplate.Tag;

				// The rule's NewTemplate is overwritten before this check, so with no selection it
				// becomes null and false is returned; with ShowMessages false the check stays
				// silent.
				if (txtTemplate.Tag == null == true)
				{
					if (ShowMessages == true)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_EXCHANGE_WIZARD_STEP2_VALIDATION_NOSIGNATURESELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					return false;
				}
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			return true;
		}

		/// <summary>
		/// Builds a fresh ucStep1 on each call; it returns null only if construction throws.
		/// </summary>
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				ucStep1 result;

				result = new ucStep1();
				return result;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			return null;
		}

		/// <summary>
		/// Builds a fresh ucStep3 on each call, with the same null result on an exception.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			ucStep3 result;

			try
			{
				result = new ucStep3();
				return result;
			}
			catch (Exception ex)
			{
				frmException f = new frmException(ex, this.Installation.AlbeNixComputer);
				f.ShowDialog();
			}

			return null;
		}

		#endregion

		// ==================================================================
		// Event Handlers
		// ==================================================================
		#region Event Handlers

		private void btnTemplate_Click(object sender, System.EventArgs e)
		{
			// The dialog is disposed when the block ends. FillList gets the current Tag, which may
			// be null, while a wait cursor is shown.
			using (frmSelectTemplate f = new frmSelectTemplate(this.Installation))
			{
				using (new SleepCursor(this.FindForm()))
				{
					f.FillList((ITemplate)txtTemplate.Tag);
				}
				// On any result other than OK, the previous Text and Tag stay unchanged.
				if (f.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					txtTemplate.Text = f.SelectedTemplate.Name;
					txtTemplate.Tag = f.SelectedTemplate;
				}
			}
		}

		#endregion

		#region Windows Form Designer generated code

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
			this.lblTemplate = new System.Windows.Forms.Label();
			this.btnTemplate = new Xceed.Editors.WinButton();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			this.winPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
			this.txtTemplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// winTextBoxBase1
			// 
			this.textEditor1.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor1.TemplateControl.Controls.Add(this.textEditor1.TemplateControl.TextBoxArea);
			this.textEditor1.TemplateControl.DropDownButton = null;
			this.textEditor1.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor1.TemplateControl.Name = "";
			this.textEditor1.TemplateControl.TabIndex = 0;
			this.textEditor1.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// winTextBoxBase2
			// 
			this.textEditor2.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor2.TemplateControl.Controls.Add(this.textEditor2.TemplateControl.TextBoxArea);
			this.textEditor2.TemplateControl.DropDownButton = null;
			this.textEditor2.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor2.TemplateControl.Name = "";
			this.textEditor2.TemplateControl.TabIndex = 0;
			this.textEditor2.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// winTextBox1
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
			// winTextBoxBase3
			// 
			this.textEditor3.TemplateControl.BorderStyle = Xceed.Editors.EnhancedBorderStyle.None;
			this.textEditor3.TemplateControl.Controls.Add(this.textEditor3.TemplateControl.TextBoxArea);
			this.textEditor3.TemplateControl.DropDownButton = null;
			this.textEditor3.TemplateControl.Location = new System.Drawing.Point(0, 0);
			this.textEditor3.TemplateControl.Name = "";
			this.textEditor3.TemplateControl.TabIndex = 0;
			this.textEditor3.TemplateControl.TextPadding = new Xceed.Editors.Margins(2, 2, 0, 0);
			// 
			// winTextBoxBase4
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
			this.winPanel1.Size = new System.Drawing.Size(419, 80);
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
			this.txtTemplate.TextBoxArea.MaxLength = 100;
			this.txtTemplate.TextBoxArea.Name = "";
			this.txtTemplate.TextBoxArea.ReadOnly = true;
			this.txtTemplate.TextBoxArea.SelectOnFocus = true;
			this.txtTemplate.TextBoxArea.TabIndex = 0;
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
			// ucStep2
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel1);
			this.Controls.Add(this.picCaption);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ucStep2";
			this.Size = new System.Drawing.Size(419, 372);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			this.winPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
			this.txtTemplate.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
