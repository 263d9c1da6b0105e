using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;

using Xceed.SmartUI;
using Xceed.SmartUI.Controls.OptionList;
using QuariTo.Editor;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step where the rule's exceptions are chosen and combined with AND or OR.
	/// </summary>
	public class ucStep5:ucBaseWizard
	{
		#region Members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelOptionsDetail;
		private System.Windows.Forms.RadioButton radioExceptionAnd;
		private System.Windows.Forms.RadioButton radioExceptionOr;
		private System.Windows.Forms.Panel panelProtocolDetailsLeft;
		private System.Windows.Forms.RadioButton radioExceptions;
		private System.Windows.Forms.RadioButton radioNoExceptions;
		private System.Windows.Forms.PictureBox picCaption;
		private SmartOptionList optionlistExceptions;
		#endregion
		#region Construction
		public ucStep5()
		{
			try
			{
				InitializeComponent();
				FontUtils.UpdateFont(this);
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);
				radioNoExceptions.Text=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_RADIONOEXCEPTIONS");
				radioExceptions.Text=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_RADIOUSEEXCEPTIONS");
				radioExceptionOr.Text=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_RADIOOR");
				radioExceptionAnd.Text=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_RADIOAND");
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
				{
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components!=null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		#endregion
		#region Methods
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out System.Drawing.Image WizardImage, out System.Drawing.Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			// Numbering here is five of eight although the class is named ucStep5; the resource
			// keys use the same STEP5 numbering.
			StepIndex=5;
			StepCount=8;
			Title=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_TITLE");
			TitleDesc=ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_TITLEDESC");
			InformationText="";
			WizardImage=picCaption.Image;
			PropertiesImage=picCaption.Image;
			EnableBack=true;
			EnableNext=true;
			try
			{
				// The description editor and its link handler exist only in the wizard, not in
				// properties mode; Leaving removes the same handler.
				if(!PropertiesMode)
				{
					((frmWizard)FindForm()).ShowDescription=true;
					((frmWizard)FindForm()).DescriptionControl.RangeClick+=new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
				}
				// The list is rebuilt before the radio buttons are set, so a No Exceptions state
				// set while loading finds the checkboxes already in place.
				InitExceptionList();
				if (((IRule)ItemDataList.Object).HasExceptions)
				{
					radioExceptions.Checked=true;
				}
				else
				{
					radioNoExceptions.Checked=true;
				}
				// Any operator value other than AnyOfAllSelected is shown as AND.
				if (((IRule)ItemDataList.Object).ExceptionOperator==ConditionOperatorEnum.AnyOfAllSelected)
				{
					radioExceptionOr.Checked=true;
				}
				else
				{
					radioExceptionAnd.Checked=true;
				}
				UpdateRuleDescription(RuleDescriptionTypeEnum.ConditionsAndExceptions, false);
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		/// <summary>
		/// The operator and HasExceptions are written back to the rule before validation, so they
		/// are stored even when validation fails. HasExceptions follows the actual checkbox
		/// selection, not the radio button.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				((IRule)ItemDataList.Object).ExceptionOperator=(radioExceptionOr.Checked?ConditionOperatorEnum.AnyOfAllSelected:ConditionOperatorEnum.AllOfAllSelected);
				((IRule)ItemDataList.Object).HasExceptions=Installation.Conditions.AnyExceptionSelected();
				// Choosing Use Exceptions with nothing ticked blocks the wizard; properties mode
				// skips this check.
				if (radioExceptions.Checked && !PropertiesMode && !Installation.Conditions.AnyExceptionSelected())
				{
					if (ShowMessages)
					{
						MessageBox.Show(FindForm(),ResourceUtils.GetString("PP4_RULES_WIZARD_STEP5_VALIDATION_NOEXCEPTIONSELECTED"),ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					return false;
				}
				return true;
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
			// An exception while validating is reported and the step still counts as valid.
			return true;
		}
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return(new ucStep6());
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
			return null;
		}
		public override void Leaving()
		{
			if(!PropertiesMode)
			{
				((frmWizard)FindForm()).DescriptionControl.RangeClick-=new QuariTo.Editor.RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
			}
		}
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return(new ucStep4());
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
			return null;
		}
		/// <summary>
		/// Builds one collapsed node per category and one checkbox per condition allowed by the
		/// licence and rule type. A category is expanded when any of its exceptions is already
		/// selected.
		/// </summary>
		private void InitExceptionList()
		{
			Node category;
			CheckBoxNode cbn;
			try
			{
				// Updates are suspended while the list is rebuilt, and ResumeUpdate is skipped if
				// an exception is thrown.
				optionlistExceptions.SuspendUpdate();
				optionlistExceptions.Items.Clear();
				foreach (ICondition condition in Installation.Conditions.Items)
				{
					if (condition.LicenseIsValid && condition.RuleTypeIsValid(((IRule)ItemDataList.Object).Type))
					{
						// Categories are matched by their display text, so two categories with the
						// same text share one node.
						category=GetCategoryNode(condition.Category);
						if (category==null)
						{
							category = new Node();
							category.Text = condition.Category;
							category.Image=((ucBaseRuleDialog)condition.RuleDialog).CategoryImage;
							category.Expanded=false;
							category.UseMnemonic=false;
							optionlistExceptions.Items.Add(category);
						}
						cbn=new CheckBoxNode();
						cbn.Text = condition.Name;
						cbn.ToolTipText = condition.Description;
						cbn.Checked = condition.ExceptionSelected;
						cbn.CheckedChanged += new EventHandler(this.ConditionChecked_Changed);
						cbn.UseMnemonic=false;
						// The tag lets the checkbox handler reach the condition it represents.
						cbn.Tag=condition;
						category.Items.Add(cbn);
						if (cbn.Checked)
						{
							category.Expanded=true;
						}
					}
				}
				optionlistExceptions.ResumeUpdate();
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		private void radioNoExceptions_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(radioNoExceptions.Checked)
				{
					panelOptionsDetail.Enabled = false;
					optionlistExceptions.Enabled = false;
					// While loading, checkboxes are left as they are, so the saved selections
					// survive. After loading, choosing No Exceptions unticks every exception, and
					// each untick resets that condition through ConditionChecked_Changed.
					if (!Loading)
					{
						foreach(Node category in optionlistExceptions.Items)
						{
							foreach(CheckBoxNode cbn in category.Items)
							{
								if (cbn.Checked)
								{
									cbn.Checked=false;
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}

		private void radioExceptions_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(radioExceptions.Checked)
				{
					panelOptionsDetail.Enabled = true;
					optionlistExceptions.Enabled = true;
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}

		private void optionlistConditions_ItemClick(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				if(e.Item is Node)
				{
					(e.Item as Node).Expanded=!(e.Item as Node).Expanded;
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		private void ConditionChecked_Changed(object sender, System.EventArgs e)
		{
			try
			{
				if(sender is CheckBoxNode)
				{
					//Is condition selected or not?
					ICondition condition=(ICondition)((CheckBoxNode)sender).Tag;
					condition.ExceptionSelected=(sender as CheckBoxNode).Checked;
					//Show dialog automatically if the condition selected needs data, don't show the dialog if condition is unselected
					if (!condition.ExceptionSelected)
					{
						// Deselecting also clears the exception data, so reselecting starts empty.
						condition.ResetExceptionSelection();
					}
					UpdateRuleDescription(RuleDescriptionTypeEnum.ConditionsAndExceptions,false);
					// The data dialog opens only for conditions that need data, after the
					// description has been refreshed.
					if (condition.ExceptionSelected && condition.NeedData)
					{
						//The exception constant is passed as string (no other way to pass the constant)
						ComponentRuleDescriptionUtils.ShowRuleDescriptionDialog(this, new QuariTo.Editor.RangeClickEventArgs(0,condition.ExceptionConstant.ToString()));
					}
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}

		private void AnyLogicalButton_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Skipped while loading, because Init refreshes the description once the radio
				// buttons are set.
				if (!Loading)
				{
					UpdateRuleDescription(RuleDescriptionTypeEnum.ConditionsAndExceptions,false);
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
		}
		/// <summary>
		/// Returns null when no category has exactly this text; the comparison is case-sensitive.
		/// </summary>
		private Xceed.SmartUI.Controls.OptionList.Node GetCategoryNode(string categoryname)
		{
			try
			{
				foreach(Xceed.SmartUI.Controls.OptionList.Node category in optionlistExceptions.Items)
				{
					if (category.Text.Equals(categoryname))
					{
						return category;
					}
				}
			}
			catch(Exception exc)
			{
				frmException frm=new frmException(exc);frm.ShowDialog();
			}
			return null;
		}
		#endregion
		#region Events
		#endregion
		#region EventHandlers
		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep5));
			this.panelClient = new System.Windows.Forms.Panel();
			this.optionlistExceptions = new Xceed.SmartUI.Controls.OptionList.SmartOptionList(this.components);
			this.panelOptions = new System.Windows.Forms.Panel();
			this.panelOptionsDetail = new System.Windows.Forms.Panel();
			this.radioExceptionAnd = new System.Windows.Forms.RadioButton();
			this.radioExceptionOr = new System.Windows.Forms.RadioButton();
			this.panelProtocolDetailsLeft = new System.Windows.Forms.Panel();
			this.radioExceptions = new System.Windows.Forms.RadioButton();
			this.radioNoExceptions = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionlistExceptions)).BeginInit();
			this.panelOptions.SuspendLayout();
			this.panelOptionsDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.optionlistExceptions);
			this.panelClient.Controls.Add(this.panelOptions);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(612, 296);
			this.panelClient.TabIndex = 0;
			// 
			// optionlistExceptions
			// 
			this.optionlistExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionlistExceptions.Enabled = false;
			this.optionlistExceptions.Location = new System.Drawing.Point(0, 84);
			this.optionlistExceptions.Name = "optionlistExceptions";
			this.optionlistExceptions.Size = new System.Drawing.Size(612, 212);
			this.optionlistExceptions.TabIndex = 15;
			this.optionlistExceptions.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.optionlistConditions_ItemClick);
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.panelOptionsDetail);
			this.panelOptions.Controls.Add(this.panelProtocolDetailsLeft);
			this.panelOptions.Controls.Add(this.radioExceptions);
			this.panelOptions.Controls.Add(this.radioNoExceptions);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(612, 84);
			this.panelOptions.TabIndex = 0;
			// 
			// panelOptionsDetail
			// 
			this.panelOptionsDetail.Controls.Add(this.picCaption);
			this.panelOptionsDetail.Controls.Add(this.radioExceptionAnd);
			this.panelOptionsDetail.Controls.Add(this.radioExceptionOr);
			this.panelOptionsDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsDetail.Location = new System.Drawing.Point(16, 40);
			this.panelOptionsDetail.Name = "panelOptionsDetail";
			this.panelOptionsDetail.Size = new System.Drawing.Size(596, 44);
			this.panelOptionsDetail.TabIndex = 3;
			// 
			// radioExceptionAnd
			// 
			this.radioExceptionAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptionAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptionAnd.Location = new System.Drawing.Point(0, 20);
			this.radioExceptionAnd.Name = "radioExceptionAnd";
			this.radioExceptionAnd.Size = new System.Drawing.Size(596, 20);
			this.radioExceptionAnd.TabIndex = 2;
			this.radioExceptionAnd.Text = "AND";
			this.radioExceptionAnd.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// radioExceptionOr
			// 
			this.radioExceptionOr.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptionOr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptionOr.Location = new System.Drawing.Point(0, 0);
			this.radioExceptionOr.Name = "radioExceptionOr";
			this.radioExceptionOr.Size = new System.Drawing.Size(596, 20);
			this.radioExceptionOr.TabIndex = 1;
			this.radioExceptionOr.Text = "OR";
			this.radioExceptionOr.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// panelProtocolDetailsLeft
			// 
			this.panelProtocolDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProtocolDetailsLeft.Location = new System.Drawing.Point(0, 40);
			this.panelProtocolDetailsLeft.Name = "panelProtocolDetailsLeft";
			this.panelProtocolDetailsLeft.Size = new System.Drawing.Size(16, 44);
			this.panelProtocolDetailsLeft.TabIndex = 2;
			// 
			// radioExceptions
			// 
			this.radioExceptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioExceptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioExceptions.Location = new System.Drawing.Point(0, 20);
			this.radioExceptions.Name = "radioExceptions";
			this.radioExceptions.Size = new System.Drawing.Size(612, 20);
			this.radioExceptions.TabIndex = 1;
			this.radioExceptions.Text = "USE EXCEPTIONS";
			this.radioExceptions.CheckedChanged += new System.EventHandler(this.radioExceptions_CheckedChanged);
			// 
			// radioNoExceptions
			// 
			this.radioNoExceptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNoExceptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoExceptions.Location = new System.Drawing.Point(0, 0);
			this.radioNoExceptions.Name = "radioNoExceptions";
			this.radioNoExceptions.Size = new System.Drawing.Size(612, 20);
			this.radioNoExceptions.TabIndex = 0;
			this.radioNoExceptions.Text = "NO EXCEPTIONS";
			this.radioNoExceptions.CheckedChanged += new System.EventHandler(this.radioNoExceptions_CheckedChanged);
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(284, 6);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 8;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep5
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep5";
			this.Size = new System.Drawing.Size(612, 296);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionlistExceptions)).EndInit();
			this.panelOptions.ResumeLayout(false);
			this.panelOptionsDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
