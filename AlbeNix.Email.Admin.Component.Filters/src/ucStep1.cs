/*
 * Shows the first page of the filter wizard, where the user picks a word, file or email filter
 * kind with three radio buttons. Init fills the wizard header and hides the file choice for some
 * license types. If the shared ItemDataList has no object yet, Init creates a filter there, then
 * checks the radio that matches its type. ValidateData writes the checked choice back to the
 * filter's Type, and GetNextStep returns the second-step page for that choice. ValidateData casts
 * ItemDataList.Object to IFilter, so Init must fill it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.SmartUI.Controls.TreeView;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.ActiveDirectory;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : ucBaseWizard
	{
		private System.Windows.Forms.Panel panelTagDescLeft;

		#region private Form Controls

		private System.Windows.Forms.Panel panelDisclaimerDesc;

		private System.Windows.Forms.Panel panelDisclaimerDescLeft;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton radioFile;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.RadioButton radioWord;
		private System.Windows.Forms.Label lblWord;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioEmail;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panelAttachDesc;
		#endregion

		#region Component Designer generated code
		public ucStep1()
		{
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                //
                // Automatically add _enhanced_ scaling to Form's controls
                //
                FontUtils.UpdateFont(this);
                // Reads the stored size for this control; Dispose writes it back through
                // SaveControlSize with the same assembly and control.
                LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                //
                // Set resource strings
                //
                this.radioWord.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_RADIOWORD");
                // These assignments replace the placeholder keys that InitializeComponent sets as
                // Text. If an earlier call throws, the remaining controls keep those placeholder
                // keys.
                this.lblWord.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_LBLWORDDESC");
                this.radioFile.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_RADIOFILE");
                this.lblFile.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_LBLFILEDESC");
                this.radioEmail.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_RADIOEMAIL");
                this.lblEmail.Text = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_LBLEMAILDESC");
            }
            catch (Exception ex)
            {
                // The exception is shown in a dialog and swallowed, so the control is still
                // created after a partial initialization.
                new frmException(ex).ShowDialog();
            }
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            try
            {
                if (disposing)
                {
                    // The size is saved only on an explicit Dispose, not when disposing is false.
                    LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                new frmException(ex).ShowDialog();
            }
		}

		#endregion
		#region Interface Implementation

		/// <summary>
		/// Initialisiert den Taskpad.
		/// </summary>
		/// <param name="Title"></param>
		/// <param name="TitleDesc"></param>
		/// <param name="WizardImage"></param>
		/// <param name="PropertiesImage"></param>
		/// <param name="StepIndex"></param>
		/// <param name="StepCount"></param>
		/// <param name="EnableBack"></param>
		/// <param name="EnableNext"></param>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// The out values are assigned before the try so they are set even when the code below
			// throws. Back is disabled because this is the first page.
			StepIndex = 1; StepCount = 3;
			Title = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image; PropertiesImage = this.picCaption.Image;
			EnableBack = false; EnableNext = true;
			//
			try
			{
				// For Basic, Professional and Enterprise licenses, the file option and its
				// description panel are hidden. Every other license type keeps all three choices.
				switch (this.Installation.License.Application)
				{
					case LicenseApplicationTypeEnum.Basic:
					case LicenseApplicationTypeEnum.Professional:
					case LicenseApplicationTypeEnum.Enterprise:
						this.radioFile.Visible = false;
						this.panelAttachDesc.Visible = false;
						break;
				}
				IFilter f = base.ItemDataList.Object as IFilter;
				// A filter is created only when none exists; when an existing one is edited, f
				// keeps it from the cast above.
				if (base.ItemDataList.Object == null)
				{
					// The new filter is stored in ItemDataList.Object so later steps work on the
					// same instance. For example, a Preset of "RegExEmail" gives
					// FilterTypeEnum.RegExEmail, and a null or empty Preset gives RegExWord. A
					// Preset that is not a member name makes Enum.Parse throw, and the catch below
					// shows it.
					f = (IFilter)(base.ItemDataList.Object = new QuariTo.AlbeNix.Email.Data.Common.TableFilter.Filter(this.Folder.Installation, this.Folder, -1,
						(!string.IsNullOrEmpty(base.ItemDataList.Preset) ? (FilterTypeEnum)Enum.Parse(typeof(FilterTypeEnum), base.ItemDataList.Preset) : FilterTypeEnum.RegExWord)
					, PredefinedFilterTypeEnum.None
					, string.Empty
					, string.Empty
					, true
					, true
					, 10
					, Guid.NewGuid()
					, null
					, new UserModification(this.Installation.User, DateTime.Now)
					, new UserModification(this.Installation.User, DateTime.Now)));

				}

				// A type other than these three leaves every radio unchecked, and ValidateData
				// then returns false.
				switch (f.Type)
				{
					case FilterTypeEnum.RegExEmail:
						this.radioEmail.Checked = true;
						break;
					case FilterTypeEnum.RegExWord:
						this.radioWord.Checked = true;
						break;
					case FilterTypeEnum.RegExFile:
						this.radioFile.Checked = true;
						break;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		/// <summary>
		/// Prüft, ob der Wizard-Step nach Änderungen korrekte Werte enthält oder nicht.
		/// </summary>
		/// <param name="ShowMessages"></param>
		/// <returns></returns>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				// The checks run in the order word, file, email.
				if (this.radioWord.Checked)
				{
					// When the chosen kind differs from the current Type, the "ITEMS" entry is
					// removed so entries for the previous kind are not carried over. For example,
					// a RegExWord filter with ITEMS switched to email loses ITEMS and becomes
					// RegExEmail.
					if ((base.ItemDataList.Object as IFilter).Type != FilterTypeEnum.RegExWord && (base.ItemDataList.AdditionalObjects.ContainsKey("ITEMS")))
						base.ItemDataList.AdditionalObjects.Remove("ITEMS");
					(base.ItemDataList.Object as IFilter).Type = FilterTypeEnum.RegExWord;
				}
				else if (this.radioFile.Checked)
				{
					if ((base.ItemDataList.Object as IFilter).Type != FilterTypeEnum.RegExFile && (base.ItemDataList.AdditionalObjects.ContainsKey("ITEMS")))
						base.ItemDataList.AdditionalObjects.Remove("ITEMS");
					(base.ItemDataList.Object as IFilter).Type = FilterTypeEnum.RegExFile;
				}
				else if (this.radioEmail.Checked)
				{
					if ((base.ItemDataList.Object as IFilter).Type != FilterTypeEnum.RegExEmail && (base.ItemDataList.AdditionalObjects.ContainsKey("ITEMS")))
						base.ItemDataList.AdditionalObjects.Remove("ITEMS");
					(base.ItemDataList.Object as IFilter).Type = FilterTypeEnum.RegExEmail;
				}

				// Only the case with no radio checked fails validation; the message box appears
				// only when ShowMessages is true.
				if (!this.radioFile.Checked && !this.radioWord.Checked && !this.radioEmail.Checked)
				{
					if (ShowMessages)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_FILTERS_WIZARD_STEP1_VALIDATION_NOFILTERSELECTED")
							, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION")
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error);
					return false;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// This line is also reached after an exception has been caught and shown.
			return true;
		}
		/// <summary>
		/// Gibt den nächsten Schritt im Wizard zurück.
		/// </summary>
		/// <returns></returns>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call returns a new page instance for the checked kind, in the same word,
				// file, email order as ValidateData.
				if (this.radioWord.Checked)
					return new ucStep2_word();
				if (this.radioFile.Checked)
					return new ucStep2_file();
				if (this.radioEmail.Checked)
					return new ucStep2_email();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
			// Null is returned when no radio is checked or when an exception was caught.
			return null;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.radioFile = new System.Windows.Forms.RadioButton();
			this.panelAttachDesc = new System.Windows.Forms.Panel();
			this.lblFile = new System.Windows.Forms.Label();
			this.panelTagDescLeft = new System.Windows.Forms.Panel();
			this.radioWord = new System.Windows.Forms.RadioButton();
			this.panelDisclaimerDesc = new System.Windows.Forms.Panel();
			this.lblWord = new System.Windows.Forms.Label();
			this.panelDisclaimerDescLeft = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblEmail = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radioEmail = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelAttachDesc.SuspendLayout();
			this.panelDisclaimerDesc.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioFile
			// 
			this.radioFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioFile.Location = new System.Drawing.Point(0, 52);
			this.radioFile.Name = "radioFile";
			this.radioFile.Size = new System.Drawing.Size(464, 20);
			this.radioFile.TabIndex = 1;
			this.radioFile.Text = "PP30_FILTERS_WIZARD_STEP1_RADIOATTACH";
			// 
			// panelAttachDesc
			// 
			this.panelAttachDesc.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblFile,
            this.panelTagDescLeft});
			this.panelAttachDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAttachDesc.Location = new System.Drawing.Point(0, 72);
			this.panelAttachDesc.Name = "panelAttachDesc";
			this.panelAttachDesc.Size = new System.Drawing.Size(464, 32);
			this.panelAttachDesc.TabIndex = 3;
			// 
			// lblFile
			// 
			this.lblFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFile.Location = new System.Drawing.Point(12, 0);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(452, 32);
			this.lblFile.TabIndex = 1;
			this.lblFile.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panelTagDescLeft
			// 
			this.panelTagDescLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTagDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelTagDescLeft.Name = "panelTagDescLeft";
			this.panelTagDescLeft.Size = new System.Drawing.Size(12, 32);
			this.panelTagDescLeft.TabIndex = 0;
			// 
			// radioWord
			// 
			this.radioWord.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioWord.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioWord.Location = new System.Drawing.Point(0, 0);
			this.radioWord.Name = "radioWord";
			this.radioWord.Size = new System.Drawing.Size(464, 20);
			this.radioWord.TabIndex = 0;
			this.radioWord.Text = "PP30_FILTERS_WIZARD_STEP1_RADIOEMAIL";
			// 
			// panelDisclaimerDesc
			// 
			this.panelDisclaimerDesc.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblWord,
            this.panelDisclaimerDescLeft});
			this.panelDisclaimerDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisclaimerDesc.Location = new System.Drawing.Point(0, 20);
			this.panelDisclaimerDesc.Name = "panelDisclaimerDesc";
			this.panelDisclaimerDesc.Size = new System.Drawing.Size(464, 32);
			this.panelDisclaimerDesc.TabIndex = 5;
			// 
			// lblWord
			// 
			this.lblWord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWord.Location = new System.Drawing.Point(12, 0);
			this.lblWord.Name = "lblWord";
			this.lblWord.Size = new System.Drawing.Size(452, 32);
			this.lblWord.TabIndex = 1;
			this.lblWord.Text = "PP30_FILTERS_WIZARD_STEP1_LBLEMAILDESC";
			// 
			// panelDisclaimerDescLeft
			// 
			this.panelDisclaimerDescLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDisclaimerDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelDisclaimerDescLeft.Name = "panelDisclaimerDescLeft";
			this.panelDisclaimerDescLeft.Size = new System.Drawing.Size(12, 32);
			this.panelDisclaimerDescLeft.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblEmail,
            this.panel2});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 124);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 32);
			this.panel1.TabIndex = 10;
			// 
			// lblEmail
			// 
			this.lblEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblEmail.Location = new System.Drawing.Point(12, 0);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(452, 32);
			this.lblEmail.TabIndex = 1;
			this.lblEmail.Text = "PP30_FILTERS_WIZARD_STEP1_LBLATTACHDESC";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(12, 32);
			this.panel2.TabIndex = 0;
			// 
			// radioEmail
			// 
			this.radioEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEmail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioEmail.Location = new System.Drawing.Point(0, 104);
			this.radioEmail.Name = "radioEmail";
			this.radioEmail.Size = new System.Drawing.Size(464, 20);
			this.radioEmail.TabIndex = 9;
			this.radioEmail.Text = "PP30_FILTERS_WIZARD_STEP1_RADIOATTACH";
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(218, 136);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 11;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.picCaption,
            this.panel1,
            this.radioEmail,
            this.panelAttachDesc,
            this.radioFile,
            this.panelDisclaimerDesc,
            this.radioWord});
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(464, 304);
			this.panelAttachDesc.ResumeLayout(false);
			this.panelDisclaimerDesc.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
