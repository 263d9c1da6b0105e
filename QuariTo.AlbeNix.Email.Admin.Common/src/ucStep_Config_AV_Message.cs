/*
 * Shows a closing wizard step as a user control, with an image panel on the left and a title and
 * description on the right. Init fills both labels from resource strings and formats the
 * description with the product's program path for the installation's computer product type. It
 * also hands out the hidden caption picture's image as both the wizard image and the properties
 * image. The step always validates, offers no next step and asks for Back disabled and Next
 * enabled. Errors during construction or disposal are shown in a modal exception dialog instead of
 * being passed on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// Zusammenfassung für ucStep_Config_AV_Message.
	/// </summary>
	public class ucStep_Config_AV_Message : ucBaseWizard
	{
		private Xceed.Editors.WinPanel winPanel2;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblTitle;
		private Xceed.Editors.WinPanel winPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox picCaption;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
    
		public ucStep_Config_AV_Message() : base()
		{
			try 
			{
				//
				// Erforderlich für die Windows Form-Designerunterstützung.
				//
				InitializeComponent();
                // Runs after InitializeComponent so the font update reaches the controls just
                // created.
                QuariTo.AlbeNix.Email.Resources.FontUtils.UpdateFont(this);
			}
			catch(Exception e) 
			{	
				// exception handling
				frmException frmEx = new frmException(e);
				// The dialog is modal, so the constructor waits until the user closes it.
				frmEx.ShowDialog();
			}
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try 
			{
				if( disposing )
				{
					if( components != null )
						components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch(Exception e) 
			{	
				// exception handling
				frmException frmEx = new frmException(e);
				frmEx.ShowDialog();
			}
		}
    
		/// <summary>
		/// Every out parameter must be assigned before returning. The title, description and
		/// information text go out empty and the step index and count as 0, while this step's own
		/// text goes into its labels.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
            lblTitle.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPFINISH_LBLTITLE");
            lblDesc.Text = QuariTo.AlbeNix.Email.Resources.ResourceUtils.GetString("PP4_CONFIG_WIZARD_STEPFINISH_LBLDESC", new object[] { QuariTo.AlbeNix.Email.Common.ProductInformation.GetPath(Installation.Computer.ProductType, QuariTo.AlbeNix.Email.Common.AlbeNixPathEnum.Program) });
			
			Title				= "";
			TitleDesc			= "";
			InformationText		= "";
			// picCaption is never visible in the layout; here it serves only as the source of the
			// image.
			WizardImage			= picCaption.Image;
			PropertiesImage		= picCaption.Image;

			StepIndex			= 0;
			StepCount			= 0;
			EnableBack			= false;
			EnableNext			= true;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			// Null means no step follows this one.
			return null;
		}
    
		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Config_AV_Message));
			this.winPanel2 = new Xceed.Editors.WinPanel();
			this.lblDesc = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.winPanel1 = new Xceed.Editors.WinPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.winPanel2.SuspendLayout();
			this.winPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// winPanel2
			// 
			this.winPanel2.Controls.Add(this.lblDesc);
			this.winPanel2.Controls.Add(this.lblTitle);
			this.winPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.winPanel2.Location = new System.Drawing.Point(176, 0);
			this.winPanel2.Name = "winPanel2";
			this.winPanel2.Size = new System.Drawing.Size(280, 304);
			this.winPanel2.TabIndex = 28;
			this.winPanel2.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// lblDesc
			// 
			this.lblDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDesc.Location = new System.Drawing.Point(0, 36);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(280, 268);
			this.lblDesc.TabIndex = 9;
			this.lblDesc.Text = "PP30_FILTERS_WIZARD_STEP0_LBLDESC";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(280, 36);
			this.lblTitle.TabIndex = 10;
			this.lblTitle.Text = "welcome";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// winPanel1
			// 
			this.winPanel1.Controls.Add(this.picCaption);
			this.winPanel1.Controls.Add(this.pictureBox1);
			this.winPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.winPanel1.Location = new System.Drawing.Point(0, 0);
			this.winPanel1.Name = "winPanel1";
			this.winPanel1.Size = new System.Drawing.Size(176, 304);
			this.winPanel1.TabIndex = 30;
			this.winPanel1.UIStyle = Xceed.UI.UIStyle.OfficeXP;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(176, 152);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 260);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 9;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep_Config_AV_Message
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.winPanel2);
			this.Controls.Add(this.winPanel1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_Config_AV_Message";
			this.Size = new System.Drawing.Size(456, 304);
			this.winPanel2.ResumeLayout(false);
			this.winPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
