/*
 * First page of a rule-creation wizard, where the user chooses whether the rule is general,
 * content or file based. Init reports this page's title, images, position 1 of 8 and button states
 * to the hosting wizard. It also creates a default rule in ItemDataList.Object when none exists,
 * and checks the radio button that matches that rule's type. ValidateData writes the chosen type
 * back onto the shared rule object, and GetNextStep moves on to a new ucStep2. Exceptions are
 * shown in the exception form rather than passed on, except in Init.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep1 : ucBaseWizard
	{
		private System.Windows.Forms.Panel panelTagDescLeft;
		private System.Windows.Forms.Panel panelDisclaimerDescLeft;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelDisclaimerDesc;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblFileDesc;
		private System.Windows.Forms.RadioButton radioFile;
		private System.Windows.Forms.Label lblContentDesc;
		private System.Windows.Forms.RadioButton radioContent;
		private System.Windows.Forms.RadioButton radioGeneral;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblGeneralDesc;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.PictureBox picCaption;
		private System.Windows.Forms.Panel panel2;

		public ucStep1()
		{
			try
			{
				// This call is required by the Windows.Forms Designer.
				InitializeComponent();
				
				// Update font
				FontUtils.UpdateFont(this);
				
				// Load control size
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);
				
				// Update text
				radioContent.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_RADIOCONTENT");
				// Each description label sits under its radio button and is indented by a 12 pixel
				// left-docked panel inside its container.
				lblContentDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_LBLCONTENT");
				radioFile.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_RADIOFILE");
				lblFileDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_LBLFILE");
				radioGeneral.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_RADIOGENERAL");
				lblGeneralDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_LBLGENERAL");
			}
			catch (Exception ex)
			{
				frmException frmException = new frmException(ex);
				frmException.ShowDialog();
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
					// Save control size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
		}

		// init form
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// set indexes
			StepIndex = 1;
			// The hosting wizard uses these values to show progress; because this is the first
			// step, Back is disabled below.
			StepCount = 8;

			// set text
			Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_TITLEDESC");
			InformationText = "";

			// get image
			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			// set enabling
			EnableBack = false;
			EnableNext = true;

			// if no object, create new
			if (ItemDataList.Object == null)
			{
				// A new rule starts as type General, so the General option is checked on first
				// entry. It covers every direction flag combined, and both UserModification
				// arguments carry the current user and time.
				ItemDataList.Object = new TableRule.Rule(Folder.Installation, Folder, -1, -1, "", "", "", RuleTypeEnum.General, true, true, true, false, RuleDirectionEnum.Inbound | RuleDirectionEnum.Outbound | RuleDirectionEnum.Internal | RuleDirectionEnum.None, false, ConditionOperatorEnum.And, false, ConditionOperatorEnum.And, null, RuleActionEnum.Delete, "", "", false, true, new UserModification(Installation.User, DateTime.Now), new UserModification(Installation.User, DateTime.Now));
			}

			// select type
			switch ((ItemDataList.Object as IRule).Type)
			{
				case RuleTypeEnum.General:
					radioGeneral.Checked = true;
					break;
				case RuleTypeEnum.Content:
					radioContent.Checked = true;
					break;
				case RuleTypeEnum.File:
					radioFile.Checked = true;
					break;
				default:
					// Only the three types this page offers are accepted; Init has no try block,
					// so an existing rule of any other type makes this exception leave Init.
					throw new Exception("Invalid rule type for this component");
			}
		}

		// validate form
		public override bool ValidateData(bool ShowMessages)
		{
			// The three radio buttons share one parent, so Windows Forms lets at most one be
			// checked, and the matching branch copies that choice onto the rule.
			try
			{
				// select type
				if (radioContent.Checked)
				{
					(ItemDataList.Object as IRule).Type = RuleTypeEnum.Content;
				}
				else if (radioFile.Checked)
				{
					(ItemDataList.Object as IRule).Type = RuleTypeEnum.File;
				}
				else if (radioGeneral.Checked)
				{
					(ItemDataList.Object as IRule).Type = RuleTypeEnum.General;
				}

				// if no type selected
				if (!radioContent.Checked && !radioFile.Checked && !radioGeneral.Checked)
				{
					// Passing false lets a caller test the page silently and get only the false
					// result.
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP1_VALIDATION_NOTYPESPECIFIED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
			return true;
		}

		public override QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard GetNextStep()
		{
			try
			{
				// Each call builds a new ucStep2 instance; null comes back only if constructing it
				// throws.
				return new ucStep2();
			}
			catch (Exception ex)
			{
				frmException frmExceptionForm = new frmException(ex);
				frmExceptionForm.ShowDialog();
			}
			return null;
		}

		/// <summary>
		/// The radio buttons and description panels all dock to the top and are added to Controls
		/// in reverse visual order. Windows Forms docks the last-added control first, so
		/// radioGeneral ends up at the top, followed by its description, then Content and then
		/// File.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep1));
			this.panelTagDescLeft = new System.Windows.Forms.Panel();
			this.panelDisclaimerDescLeft = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblFileDesc = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.radioFile = new System.Windows.Forms.RadioButton();
			this.panelDisclaimerDesc = new System.Windows.Forms.Panel();
			this.lblContentDesc = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.radioContent = new System.Windows.Forms.RadioButton();
			this.radioGeneral = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblGeneralDesc = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panel3.SuspendLayout();
			this.panelDisclaimerDesc.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTagDescLeft
			// 
			this.panelTagDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelTagDescLeft.Name = "panelTagDescLeft";
			this.panelTagDescLeft.TabIndex = 0;
			// 
			// panelDisclaimerDescLeft
			// 
			this.panelDisclaimerDescLeft.Location = new System.Drawing.Point(0, 0);
			this.panelDisclaimerDescLeft.Name = "panelDisclaimerDescLeft";
			this.panelDisclaimerDescLeft.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblFileDesc);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 124);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(464, 32);
			this.panel3.TabIndex = 5;
			// 
			// lblFileDesc
			// 
			this.lblFileDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFileDesc.Location = new System.Drawing.Point(12, 0);
			this.lblFileDesc.Name = "lblFileDesc";
			this.lblFileDesc.Size = new System.Drawing.Size(452, 32);
			this.lblFileDesc.TabIndex = 1;
			this.lblFileDesc.Text = "PP30_FILTERS_WIZARD_STEP1_LBLEMAILDESC";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(12, 32);
			this.panel4.TabIndex = 0;
			// 
			// radioFile
			// 
			this.radioFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioFile.Location = new System.Drawing.Point(0, 104);
			this.radioFile.Name = "radioFile";
			this.radioFile.Size = new System.Drawing.Size(464, 20);
			this.radioFile.TabIndex = 4;
			this.radioFile.Text = "file";
			// 
			// panelDisclaimerDesc
			// 
			this.panelDisclaimerDesc.Controls.Add(this.lblContentDesc);
			this.panelDisclaimerDesc.Controls.Add(this.panel5);
			this.panelDisclaimerDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDisclaimerDesc.Location = new System.Drawing.Point(0, 72);
			this.panelDisclaimerDesc.Name = "panelDisclaimerDesc";
			this.panelDisclaimerDesc.Size = new System.Drawing.Size(464, 32);
			this.panelDisclaimerDesc.TabIndex = 3;
			// 
			// lblContentDesc
			// 
			this.lblContentDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblContentDesc.Location = new System.Drawing.Point(12, 0);
			this.lblContentDesc.Name = "lblContentDesc";
			this.lblContentDesc.Size = new System.Drawing.Size(452, 32);
			this.lblContentDesc.TabIndex = 1;
			this.lblContentDesc.Text = "web desc";
			// 
			// panel5
			// 
			this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(12, 32);
			this.panel5.TabIndex = 0;
			// 
			// radioContent
			// 
			this.radioContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioContent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioContent.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioContent.Location = new System.Drawing.Point(0, 52);
			this.radioContent.Name = "radioContent";
			this.radioContent.Size = new System.Drawing.Size(464, 20);
			this.radioContent.TabIndex = 2;
			this.radioContent.Text = "content";
			// 
			// radioGeneral
			// 
			this.radioGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioGeneral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioGeneral.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioGeneral.Location = new System.Drawing.Point(0, 0);
			this.radioGeneral.Name = "radioGeneral";
			this.radioGeneral.Size = new System.Drawing.Size(464, 20);
			this.radioGeneral.TabIndex = 0;
			this.radioGeneral.Text = "general";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblGeneralDesc);
			this.panel1.Controls.Add(this.panel6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 32);
			this.panel1.TabIndex = 1;
			// 
			// lblGeneralDesc
			// 
			this.lblGeneralDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblGeneralDesc.Location = new System.Drawing.Point(12, 0);
			this.lblGeneralDesc.Name = "lblGeneralDesc";
			this.lblGeneralDesc.Size = new System.Drawing.Size(452, 32);
			this.lblGeneralDesc.TabIndex = 1;
			this.lblGeneralDesc.Text = "PP30_FILTERS_WIZARD_STEP1_LBLEMAILDESC";
			// 
			// panel6
			// 
			this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel6.Location = new System.Drawing.Point(0, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(12, 32);
			this.panel6.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(12, 244);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.radioFile);
			this.Controls.Add(this.panelDisclaimerDesc);
			this.Controls.Add(this.radioContent);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.radioGeneral);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep1";
			this.Size = new System.Drawing.Size(464, 304);
			this.panel3.ResumeLayout(false);
			this.panelDisclaimerDesc.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
