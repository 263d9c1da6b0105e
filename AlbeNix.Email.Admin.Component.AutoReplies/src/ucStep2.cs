/*
 * Second step of a four-step auto-reply wizard. It collects a sender address and a plain-text
 * template for the IAutoReply held in ItemDataList.Object. Init fills both fields from that
 * object, and the two "..." buttons replace them through picker dialogs. ValidateData writes both
 * values back to the object and then checks them. GetNextStep and GetPrevStep hand the wizard new
 * ucStep3 and ucStep1 instances, and most methods show caught exceptions in frmException instead
 * of rethrowing them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep2 : ucBaseWizard
	{
		private Container components = null;
		private Label lblTemplate;
		/// <summary>
		/// Only the template's name is shown as text; the ITemplate object itself is kept in Tag,
		/// and ValidateData reads Tag rather than Text.
		/// </summary>
		private Xceed.Editors.WinTextBox txtTemplate;
		private Xceed.Editors.WinButton btnTemplate;
		private Label lblFrom;
		private Xceed.Editors.WinPanel winPanel1;
		private Xceed.Editors.WinTextBox txtFrom;
        private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Editors.WinButton btnFrom;

		public ucStep2()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				FontUtils.UpdateFont(this);
				// Restores a previously saved size for this control; Dispose stores it again
				// through SaveControlSize, so the two calls form a pair.
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
                                                                                
				// captions
				lblFrom.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_LBLFROM");
				lblTemplate.Text = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_LBLTEMPLATE");
				btnTemplate.Text = ResourceUtils.GetString("BTN_BROWSE");
				// btnFrom_Click compares the picker's result against this limit to decide how much
				// of the selection fits into the field.
				txtFrom.TextBoxArea.MaxLength = 1000;
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}

		protected override void Dispose( bool disposing )
		{
			try
			{
				// save control size
				if( disposing )
				{
					// Runs only on an explicit dispose, so the size is saved before the child
					// controls are released.
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}
				
		#region public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		/// <summary>
		/// Reports this page as step 2 of 4, with both navigation buttons enabled, and loads the
		/// current auto-reply values into the fields.
		/// </summary>
		public override void Init(out string Title, 
						          out string TitleDesc, 
			                      out string InformationText, 
			                      out Image WizardImage, 
			                      out Image  PropertiesImage, 
			                      out int StepIndex, 
			                      out int StepCount, 
			                      out bool EnableBack, 
			                      out bool EnableNext)
		{
			StepIndex = 2;
			StepCount = 4;

			Title = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_TITLEDESC");
			InformationText = "";
			
			// picCaption is never visible; it exists only to carry the step image from the
			// resources.
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;
			
			EnableBack = true;
			EnableNext = true;

			try
			{
				// If Object is not an IAutoReply, the cast yields null, and the resulting
				// exception is shown by the catch block with the fields left as they were.
				txtFrom.Text = ((this.ItemDataList.Object as IAutoReply).ActionData);
				if (txtFrom.Text.Length == 0)
				{
					// An empty stored address falls back to the SYS_EMAIL_FROM system parameter,
					// and to an empty string if that parameter is not set.
					txtFrom.Text = Installation.GetSystemParameter("SYS_EMAIL_FROM", "");
				}
				// With no template assigned, txtTemplate and its Tag stay empty, so ValidateData
				// will reject the page.
				if (((this.ItemDataList.Object as IAutoReply).Template) != null)
				{
					txtTemplate.Text = ((this.ItemDataList.Object as IAutoReply).Template).Name;
					txtTemplate.Tag  = ((this.ItemDataList.Object as IAutoReply).Template);
				}
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}
		#endregion

		#region public override bool ValidateData()
		/// <summary>
		/// Both values are written to the auto-reply before any check. A rejected page therefore
		/// still leaves what the user entered on the object.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(this.ItemDataList.Object as IAutoReply).ActionData = txtFrom.Text;
				(this.ItemDataList.Object as IAutoReply).Template = (ITemplate)txtTemplate.Tag;

				// The only address check is the presence of an "@" anywhere: "a@b" passes, while
				// "" or "admin" fails. Because the address is checked first, only the first
				// failure is reported.
				if(txtFrom.Text.IndexOf("@") == -1)
				{
					if(ShowMessages == true)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_VALIDATION_NOFROMSPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}

				if (txtTemplate.Tag == null)
				{
					if(ShowMessages == true)
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_AUTOREPLY_WIZARD_STEP2_VALIDATION_NOTEMPLATESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}

			return true;
		}
		#endregion

		#region public override ucBaseWizard GetNextStep()
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				// A new step instance is created on every call instead of reusing one.
				return new ucStep3();
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}

			return null;
		}
		#endregion

		#region public override ucBaseWizard GetPrevStep()
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep1();
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}

			return null;
		}
		#endregion

		#region private void btnFrom_Click(object sender, System.EventArgs e)
		private void btnFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Loads the Users component by its DLL name; if it cannot be found, the thrown
                // exception is shown by the catch below.
                IAlbeNixEmailComponent oComponent = Installation.GetComponent("AlbeNix.Email.Admin.Component.Users.dll");
                if (oComponent == null)
                    throw new Exception("Users component not found");

                using (frmSelectUser frm = new frmSelectUser(oComponent, false))
				{
					this.ParentForm.Cursor = Cursors.WaitCursor;
					frm.FillList(true);
					this.ParentForm.Cursor = Cursors.Default;

  				    if (frm.ShowDialog(this.FindForm()) == DialogResult.OK)
				    {
                        // If the names-plus-addresses text would exceed MaxLength (for example
                        // 1200 characters against 1000), the shorter address-only form is used.
                        txtFrom.Text = frm.SelectedNameAndAddresses.Length > txtFrom.TextBoxArea.MaxLength ? frm.SelectedAddresses : frm.SelectedNameAndAddresses;
				    }
                }
			}
			catch(Exception exc)
			{
				frmException frm = new frmException(exc);
				frm.ShowDialog();
			}
		}
		#endregion

		#region private void btnTemplate_Click(object sender, System.EventArgs e)
		private void btnTemplate_Click(object sender, System.EventArgs e)
		{
			using(frmSelectTemplate frm = new frmSelectTemplate(Installation, TemplateTypeEnum.PlainText))
			{
				this.ParentForm.Cursor = Cursors.WaitCursor;
				// The current Tag is passed so the picker can preselect the template already
				// chosen.
				frm.FillList(Folder, (ITemplate)txtTemplate.Tag);
				this.ParentForm.Cursor = Cursors.Default;

				// Cancelling the dialog keeps the existing template and Tag unchanged.
				if(frm.ShowDialog(FindForm()) == DialogResult.OK)
				{
					txtTemplate.Text = frm.SelectedTemplate.Name;
					txtTemplate.Tag = frm.SelectedTemplate;
				}
			}
		}
		#endregion


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep2));
            this.lblTemplate = new System.Windows.Forms.Label();
            this.txtTemplate = new Xceed.Editors.WinTextBox();
            this.btnTemplate = new Xceed.Editors.WinButton();
            this.lblFrom = new System.Windows.Forms.Label();
            this.winPanel1 = new Xceed.Editors.WinPanel();
            this.txtFrom = new Xceed.Editors.WinTextBox();
            this.btnFrom = new Xceed.Editors.WinButton();
            this.picCaption = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
            this.txtTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).BeginInit();
            this.txtFrom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTemplate
            // 
            this.lblTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTemplate.Location = new System.Drawing.Point(0, 40);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(496, 16);
            this.lblTemplate.TabIndex = 10;
            this.lblTemplate.Text = "template:";
            // 
            // txtTemplate
            // 
            this.txtTemplate.Controls.Add(this.txtTemplate.TextBoxArea);
            this.txtTemplate.Controls.Add(this.btnTemplate);
            this.txtTemplate.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTemplate.DropDownButton = null;
            this.txtTemplate.Location = new System.Drawing.Point(0, 56);
            this.txtTemplate.Name = "txtTemplate";
            this.txtTemplate.Size = new System.Drawing.Size(496, 20);
            this.txtTemplate.TabIndex = 1;
            this.txtTemplate.TextBoxArea.Name = "";
            this.txtTemplate.TextBoxArea.ReadOnly = true;
            this.txtTemplate.TextBoxArea.TabIndex = 0;
            this.txtTemplate.TextBoxArea.TabStop = false;
            this.txtTemplate.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnTemplate
            // 
            this.btnTemplate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTemplate.Location = new System.Drawing.Point(470, 0);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(24, 18);
            this.btnTemplate.TabIndex = 1;
            this.btnTemplate.Text = "...";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            // 
            // lblFrom
            // 
            this.lblFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFrom.Location = new System.Drawing.Point(0, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(496, 16);
            this.lblFrom.TabIndex = 85;
            this.lblFrom.Text = "from:";
            // 
            // winPanel1
            // 
            this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winPanel1.Location = new System.Drawing.Point(0, 36);
            this.winPanel1.Name = "winPanel1";
            this.winPanel1.Size = new System.Drawing.Size(496, 4);
            this.winPanel1.TabIndex = 86;
            // 
            // txtFrom
            // 
            this.txtFrom.Controls.Add(this.txtFrom.TextBoxArea);
            this.txtFrom.Controls.Add(this.btnFrom);
            this.txtFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFrom.DropDownButton = null;
            this.txtFrom.Location = new System.Drawing.Point(0, 16);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(496, 20);
            this.txtFrom.TabIndex = 0;
            this.txtFrom.TextBoxArea.Name = "";
            this.txtFrom.TextBoxArea.SelectOnFocus = true;
            this.txtFrom.TextBoxArea.TabIndex = 0;
            this.txtFrom.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // btnFrom
            // 
            this.btnFrom.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFrom.Location = new System.Drawing.Point(470, 0);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(24, 18);
            this.btnFrom.TabIndex = 1;
            this.btnFrom.Text = "...";
            this.btnFrom.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // picCaption
            // 
            this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
            this.picCaption.Location = new System.Drawing.Point(234, 90);
            this.picCaption.Name = "picCaption";
            this.picCaption.Size = new System.Drawing.Size(28, 32);
            this.picCaption.TabIndex = 87;
            this.picCaption.TabStop = false;
            this.picCaption.Visible = false;
            // 
            // ucStep2
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.picCaption);
            this.Controls.Add(this.txtTemplate);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.winPanel1);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.lblFrom);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ucStep2";
            this.Size = new System.Drawing.Size(496, 212);
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
            this.txtTemplate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom)).EndInit();
            this.txtFrom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
