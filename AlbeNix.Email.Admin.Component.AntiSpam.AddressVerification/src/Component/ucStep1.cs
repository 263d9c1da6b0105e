/*
 * Wizard page where the user picks how recipients are looked up: AD, EX55, Other or Filter, with
 * Filter offered only under a Filters or AlbeNix licence. Init creates a new RecipientLookup in
 * ItemDataList.Object if none exists and checks the radio button matching its stored Type.
 * ValidateData writes the checked button back to Type, and GetNextStep builds the follow-up page
 * for that Type. ValidateData and GetNextStep both cast ItemDataList.Object to IRecipientLookup,
 * so they rely on it already being set, which Init ensures.
 */
namespace QuariTo.AlbeNix.Email.Admin.Component
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Xceed.Grid;
	using Microsoft.Win32;
	using QuariTo.AlbeNix.Email.Data.Common;
	using QuariTo.AlbeNix.Email.Admin.Common;
	using QuariTo.AlbeNix.Email.Resources;

	public class ucStep1 : ucBaseWizard
	{
		private System.ComponentModel.Container components = null;
		private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
		private System.Windows.Forms.RadioButton radioAD;
		private System.Windows.Forms.RadioButton radioEx55;
		private System.Windows.Forms.RadioButton radioOther;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblAD;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblEx55;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblOther;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		/// <summary>
		/// Shown only for Filters or AlbeNix licences; Init sets its visibility on every call.
		/// </summary>
		private System.Windows.Forms.RadioButton radioFilter;
		/// <summary>
		/// Hidden image holder used by Init as the wizard and properties image.
		/// </summary>
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Label lblFilter;

		/// <summary>
		/// Same setup as the other pages: designer controls, shared font, stored size, then
		/// localized texts for each radio button and its description label; errors go to a
		/// frmException dialog.
		/// </summary>
		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();

				FontUtils.UpdateFont(this);

				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

				this.radioAD.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_RADIOAD");
				this.lblAD.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_LBLAD");
				this.radioEx55.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_RADIOEX55");
				this.lblEx55.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_LBLEX55");
				this.radioOther.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_RADIOOTHER");
				this.lblOther.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_LBLOTHER");
				this.radioFilter.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_RADIOFILTER");
				this.lblFilter.Text = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_LBLFILTER");
			}
			catch (Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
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
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Header texts, step 1 of 2, Back disabled and Next enabled are all assigned before the
		/// try block, so every out value is set even if the later steps throw.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack,out bool EnableNext)
		{
			StepIndex=1;
			StepCount=2;

			Title = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;

			EnableBack = false;
			EnableNext = true;

			try
			{
				// A new object gets a fresh Guid, type AD and scope OU, and both user modification
				// stamps use the installation user name and the current time, so a new lookup
				// opens with radioAD checked.
				if (this.ItemDataList.Object==null)
					// Create new empty recipient lookup object
					this.ItemDataList.Object=new RecipientLookup(System.Guid.NewGuid(),
						RecipientLookupTypeEnum.AD, 
						RecipientLookupScopeEnum.OU, 
						true, 
						true,
						true,
						null,
						true,
						"",
						"",
						"",
						true,
						new UserModification(new AlbeNix.Email.Data.Common.User(this.Installation.User.Name), System.DateTime.Now),
						new UserModification(new AlbeNix.Email.Data.Common.User(this.Installation.User.Name), System.DateTime.Now));

				// Checking one radio button unchecks the others in the same container, so at most
				// one starts checked.
				switch((this.ItemDataList.Object as IRecipientLookup).Type)
				{
					case RecipientLookupTypeEnum.AD:
						this.radioAD.Checked=true;
						break;
					case RecipientLookupTypeEnum.EX55:
						this.radioEx55.Checked=true;
						break;
					case RecipientLookupTypeEnum.Other:
						this.radioOther.Checked=true;
						break;
					case RecipientLookupTypeEnum.Filter:
						// A stored Filter type is shown only under a Filters or AlbeNix
						// licence. Under any other licence no radio button is checked, and
						// ValidateData refuses to go on until one is picked.
						if(this.Installation.License.Application==LicenseApplicationTypeEnum.Filters||this.Installation.License.Application==LicenseApplicationTypeEnum.AlbeNix)
							this.radioFilter.Checked=true;
						break;
				}

				// Recomputed on every Init, so whether Filter is offered follows the current
				// licence.
				if (this.Installation.License.Application==LicenseApplicationTypeEnum.Filters||this.Installation.License.Application==LicenseApplicationTypeEnum.AlbeNix)
				{
					this.radioFilter.Visible=true;
					this.lblFilter.Visible=true;
				}
				else
				{
					this.radioFilter.Visible=false;
					this.lblFilter.Visible=false;
				}
			}
			catch (Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Copies the checked radio button into Type, testing AD, EX55, Other and Filter in that
		/// order; with none checked, Type keeps its old value and the check below fails.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				if(this.radioAD.Checked)
					(this.ItemDataList.Object as IRecipientLookup).Type=RecipientLookupTypeEnum.AD;
				else
					if(this.radioEx55.Checked)
						(this.ItemDataList.Object as IRecipientLookup).Type=RecipientLookupTypeEnum.EX55;
					else
						if(this.radioOther.Checked)
							(this.ItemDataList.Object as IRecipientLookup).Type=RecipientLookupTypeEnum.Other;
						else
							if(this.radioFilter.Checked)
								(this.ItemDataList.Object as IRecipientLookup).Type=RecipientLookupTypeEnum.Filter;

					
				// The message box appears only when ShowMessages is true, but false is returned
				// either way, so the wizard stays on this page.
				if(!this.radioAD.Checked && !this.radioEx55.Checked && !this.radioOther.Checked && !this.radioFilter.Checked)
				{
					if (ShowMessages)
						System.Windows.Forms.MessageBox.Show(this,
							ResourceUtils.GetString("PP4_ANTISPAM_WIZARD_RECIP_STEP1_VALIDATION_NOTYPESPECIFIED"),
							ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}

			// Also reached after an exception, so an error while reading or writing the object
			// does not stop the wizard from moving on.
			return true;
		}

		/// <summary>
		/// Picks the next page from the Type that ValidateData wrote: AD gives ucStep2_AD, EX55
		/// gives ucStep2_EX55, Other gives ucStep2_LDAP and Filter gives ucStep2_FILTER. Each call
		/// builds a new page instance.
		/// </summary>
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				switch((this.ItemDataList.Object as IRecipientLookup).Type)
				{
					case RecipientLookupTypeEnum.AD:
						return new ucStep2_AD();
					case RecipientLookupTypeEnum.EX55:
						return (new ucStep2_EX55());
					case RecipientLookupTypeEnum.Other:
						return (new ucStep2_LDAP());
					case RecipientLookupTypeEnum.Filter:
						return (new ucStep2_FILTER());

				}
			}
			catch (Exception ex)
			{
				frmException frm=new frmException(ex);
				frm.ShowDialog();
			}

			// Reached when no case matches the Type or when an exception was shown.
			return null;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.visualGridElementStyle2 = new Xceed.Grid.VisualGridElementStyle();
			this.radioAD = new System.Windows.Forms.RadioButton();
			this.radioEx55 = new System.Windows.Forms.RadioButton();
			this.radioOther = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAD = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblEx55 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lblOther = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.radioFilter = new System.Windows.Forms.RadioButton();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblFilter = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel7.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioAD
			// 
			this.radioAD.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioAD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioAD.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioAD.Location = new System.Drawing.Point(0, 0);
			this.radioAD.Name = "radioAD";
			this.radioAD.Size = new System.Drawing.Size(480, 20);
			this.radioAD.TabIndex = 12;
			this.radioAD.Text = "ad";
			// 
			// radioEx55
			// 
			this.radioEx55.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioEx55.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioEx55.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioEx55.Location = new System.Drawing.Point(0, 52);
			this.radioEx55.Name = "radioEx55";
			this.radioEx55.Size = new System.Drawing.Size(480, 20);
			this.radioEx55.TabIndex = 14;
			this.radioEx55.Text = "ex55";
			// 
			// radioOther
			// 
			this.radioOther.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioOther.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioOther.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioOther.Location = new System.Drawing.Point(0, 104);
			this.radioOther.Name = "radioOther";
			this.radioOther.Size = new System.Drawing.Size(480, 20);
			this.radioOther.TabIndex = 15;
			this.radioOther.Text = "other";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblAD);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 32);
			this.panel1.TabIndex = 16;
			// 
			// lblAD
			// 
			this.lblAD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAD.Location = new System.Drawing.Point(12, 0);
			this.lblAD.Name = "lblAD";
			this.lblAD.Size = new System.Drawing.Size(468, 32);
			this.lblAD.TabIndex = 1;
			this.lblAD.Text = "label1";
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(12, 32);
			this.panel2.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblEx55);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 72);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(480, 32);
			this.panel3.TabIndex = 17;
			// 
			// lblEx55
			// 
			this.lblEx55.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblEx55.Location = new System.Drawing.Point(12, 0);
			this.lblEx55.Name = "lblEx55";
			this.lblEx55.Size = new System.Drawing.Size(468, 32);
			this.lblEx55.TabIndex = 1;
			this.lblEx55.Text = "label1";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(12, 32);
			this.panel4.TabIndex = 0;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lblOther);
			this.panel5.Controls.Add(this.panel6);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 124);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(480, 32);
			this.panel5.TabIndex = 18;
			// 
			// lblOther
			// 
			this.lblOther.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOther.Location = new System.Drawing.Point(12, 0);
			this.lblOther.Name = "lblOther";
			this.lblOther.Size = new System.Drawing.Size(468, 32);
			this.lblOther.TabIndex = 1;
			this.lblOther.Text = "label1";
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(12, 32);
			this.panel6.TabIndex = 0;
			// 
			// radioFilter
			// 
			this.radioFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioFilter.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioFilter.Location = new System.Drawing.Point(0, 156);
			this.radioFilter.Name = "radioFilter";
			this.radioFilter.Size = new System.Drawing.Size(480, 20);
			this.radioFilter.TabIndex = 19;
			this.radioFilter.Text = "filter";
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.lblFilter);
			this.panel7.Controls.Add(this.panel8);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 176);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(480, 32);
			this.panel7.TabIndex = 20;
			// 
			// lblFilter
			// 
			this.lblFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFilter.Location = new System.Drawing.Point(12, 0);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new System.Drawing.Size(468, 32);
			this.lblFilter.TabIndex = 1;
			this.lblFilter.Text = "label1";
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel8.Location = new System.Drawing.Point(0, 0);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(12, 32);
			this.panel8.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(8, 220);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 21;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.radioFilter);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.radioOther);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.radioEx55);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.radioAD);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(480, 276);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
