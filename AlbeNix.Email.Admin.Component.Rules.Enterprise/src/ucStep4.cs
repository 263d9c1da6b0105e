using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Xceed.SmartUI.Controls.OptionList;

using QuariTo.Editor;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step that decides whether the rule uses conditions, which ones, and whether they
	/// combine with OR or AND. Its resource keys and step index say step 4, not 3.
	/// </summary>
	public class ucStep4 : QuariTo.AlbeNix.Email.Admin.Common.ucBaseWizard
    {
		#region Private members
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.RadioButton radioNoConditions;
		private System.Windows.Forms.RadioButton radioConditions;
		private System.Windows.Forms.Panel panelProtocolDetailsLeft;
		private System.Windows.Forms.Panel panelOptionsDetail;
		private System.Windows.Forms.RadioButton radioConditionAnd;
		private System.Windows.Forms.RadioButton radioConditionOr;
		private System.Windows.Forms.PictureBox picCaption;
		private Xceed.SmartUI.Controls.OptionList.SmartOptionList optionlistConditions;
		#endregion

		#region Constructor
		public ucStep4()
		{
			try
			{
				InitializeComponent();

				FontUtils.UpdateFont(this);
				
				LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

				radioNoConditions.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_RADIONOCONDITIONS");
				radioConditions.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_RADIOUSECONDITIONS");
				radioConditionOr.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_RADIOOR");
				radioConditionAnd.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_RADIOAND");
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// The control size is saved before the components are disposed.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);
					if(components != null)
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

		#region Init
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 4;
			StepCount = 8;

			Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_TITLEDESC");
			InformationText = "";

			WizardImage = picCaption.Image;
			PropertiesImage = picCaption.Image;

			EnableBack = true;
			EnableNext = true;

			try
			{
				if (!this.PropertiesMode)
				{
					(this.FindForm() as frmWizard).ShowDescription = true;
					(this.FindForm() as frmWizard).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
				}

				// The list is built before the radio buttons are set, because setting them runs
				// handlers that read the list nodes.
				InitConditionList();

				if ((this.ItemDataList.Object as IRule).HasConditions)
				{
					radioConditions.Checked = true;
				}
				else
				{
					radioNoConditions.Checked = true;
				}

				if ((this.ItemDataList.Object as IRule).ConditionOperator == ConditionOperatorEnum.Or)
				{
					radioConditionOr.Checked = true;
				}
				else
				{
					radioConditionAnd.Checked = true;
				}

				// The summary is refreshed once here, since AnyLogicalButton_CheckedChanged skips
				// updates while Loading.
				UpdateRuleDescription(RuleDescriptionTypeEnum.Summarized, false);
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region ValidateData
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				(this.ItemDataList.Object as IRule).ConditionOperator = (radioConditionOr.Checked ? ConditionOperatorEnum.Or : ConditionOperatorEnum.And);
				(this.ItemDataList.Object as IRule).HasConditions = this.Installation.Conditions.AnyConditionSelected();

				// The empty-selection check applies only in wizard mode with "use conditions"
				// chosen. In properties mode an empty selection is accepted.
				if (radioConditions.Checked && !this.PropertiesMode && (!this.Installation.Conditions.AnyConditionSelected()))
				{
					if (ShowMessages)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_VALIDATION_NOCONDITIONSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}

					return false;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}

			// Also reached after an exception is shown, so a failure here does not block
			// navigation.
			return true;
		}
		#endregion

		#region GetNextStep
		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep5();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}

			return null;
		}
		#endregion

		#region Leaving
		public override void Leaving()
		{
			// Removes the handler added in Init. Without this, returning to the step would
			// subscribe it again and fire it twice per click.
			if (!this.PropertiesMode)
			{
				(this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
			}
		}
		#endregion

		#region GetPrevStep
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep3();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}

			return null;
		}
		#endregion

		#region Control methods
		private void InitConditionList()
		{
			try
			{
				this.optionlistConditions.SuspendUpdate();
				this.optionlistConditions.Items.Clear();

				foreach (ICondition condition in this.Installation.Conditions.Items)
				{
					// Only conditions that are licensed and valid for this rule's type are listed.
					// A category with no such condition never gets a node.
					if (condition.LicenseIsValid && condition.RuleTypeIsValid((this.ItemDataList.Object as IRule).Type))
					{
						// Find category node
						Node categoryNode = this.GetCategoryNode(condition.Category);

						// The category node is created on its first matching condition. Later
						// conditions in the same category reuse it through GetCategoryNode.
						if (categoryNode == null)
						{
							categoryNode = new Node();
							categoryNode.Text = condition.Category;
							categoryNode.Image = (condition.RuleDialog as ucBaseRuleDialog).CategoryImage;
							categoryNode.Expanded = false;
							categoryNode.UseMnemonic = false;

							this.optionlistConditions.Items.Add(categoryNode);
						}

						CheckBoxNode conditionNode = new CheckBoxNode();
						conditionNode.Text = condition.Name;
						conditionNode.ToolTipText = condition.Description;
						// Checked is set before CheckedChanged is subscribed, so building the list
						// does not run ConditionChecked_Changed.
						conditionNode.Checked = condition.ConditionSelected;
						conditionNode.CheckedChanged += new EventHandler(ConditionChecked_Changed);
						conditionNode.UseMnemonic = false;					

						// Set other tag to condition object
						conditionNode.Tag = condition;

						// Add to categorynode
						categoryNode.Items.Add(conditionNode);

						//if has selected conditions
						if (conditionNode.Checked)
						{
							// A category opens if it holds at least one selected condition;
							// otherwise it stays collapsed.
							categoryNode.Expanded = true;
						}
					}
				}

				this.optionlistConditions.ResumeUpdate();
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region Control events
		private void radioNoConditions_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioNoConditions.Checked)
				{
					this.panelOptionsDetail.Enabled = false;
					this.optionlistConditions.Enabled = false;
				
					// Unchecking each node raises ConditionChecked_Changed, which resets that
					// condition and refreshes the summary. This is skipped while Loading so a
					// stored selection is not wiped on entry.
					if (!this.Loading)
					{
						// reset all conditions
						foreach (Node categoryNode in this.optionlistConditions.Items)
						{
							foreach (CheckBoxNode conditionNode in categoryNode.Items)
							{
								if (conditionNode.Checked)
								{
									conditionNode.Checked = false;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void radioConditions_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (radioConditions.Checked)
				{
					this.panelOptionsDetail.Enabled = true;
					this.optionlistConditions.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void optionlistConditions_ItemClick(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
		{
			try
			{
				// Clicking a category node toggles it open or closed.
				if (e.Item is Node)
				{
					// Update the expanded state of the node
					(e.Item as Node).Expanded = !(e.Item as Node).Expanded;
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void ConditionChecked_Changed(object sender, EventArgs e)
		{
			try
			{
				if (sender is CheckBoxNode)
				{
					ICondition condition = ((ICondition)(sender as CheckBoxNode).Tag);
					condition.ConditionSelected = (sender as CheckBoxNode).Checked;
				
					if (!condition.ConditionSelected)
					{
						// Clearing a condition also drops the data entered for it, so re-checking
						// it starts empty.
						condition.ResetConditionSelection();
					}

					UpdateRuleDescription(RuleDescriptionTypeEnum.Summarized, false);

					// A newly checked condition that needs data opens its dialog at once. The
					// condition constant is passed as the range identifier, as a click on the
					// description would do.
					if (condition.ConditionSelected && condition.NeedData)
					{
						ComponentRuleDescriptionUtils.ShowRuleDescriptionDialog(this, new RangeClickEventArgs(0, condition.ConditionConstant.ToString()));
					}
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}

		private void AnyLogicalButton_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Switching OR/AND raises this for both buttons, so the summary is rebuilt twice
				// per change.
				if (!this.Loading)
				{
					UpdateRuleDescription(RuleDescriptionTypeEnum.Summarized, false);
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// Matches with an exact, case-sensitive text comparison. Returns null when no category
		/// node has that text.
		/// </summary>
		Node GetCategoryNode(string categoryname)
		{
			try
			{
				foreach (Node categoryNode in this.optionlistConditions.Items)
				{
					if (categoryNode.Text.Equals(categoryname))
					{
						return categoryNode;
					}
				}
			}
			catch (Exception ex)
			{
				new frmException(ex).ShowDialog();
			}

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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep4));
			this.panelClient = new System.Windows.Forms.Panel();
			this.optionlistConditions = new Xceed.SmartUI.Controls.OptionList.SmartOptionList(this.components);
			this.panelOptions = new System.Windows.Forms.Panel();
			this.panelOptionsDetail = new System.Windows.Forms.Panel();
			this.radioConditionAnd = new System.Windows.Forms.RadioButton();
			this.radioConditionOr = new System.Windows.Forms.RadioButton();
			this.panelProtocolDetailsLeft = new System.Windows.Forms.Panel();
			this.radioConditions = new System.Windows.Forms.RadioButton();
			this.radioNoConditions = new System.Windows.Forms.RadioButton();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionlistConditions)).BeginInit();
			this.panelOptions.SuspendLayout();
			this.panelOptionsDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.optionlistConditions);
			this.panelClient.Controls.Add(this.panelOptions);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(612, 300);
			this.panelClient.TabIndex = 0;
			// 
			// optionlistConditions
			// 
			this.optionlistConditions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionlistConditions.Enabled = false;
			this.optionlistConditions.Location = new System.Drawing.Point(0, 84);
			this.optionlistConditions.Name = "optionlistConditions";
			this.optionlistConditions.Size = new System.Drawing.Size(612, 216);
			this.optionlistConditions.TabIndex = 14;
			this.optionlistConditions.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.optionlistConditions_ItemClick);
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.panelOptionsDetail);
			this.panelOptions.Controls.Add(this.panelProtocolDetailsLeft);
			this.panelOptions.Controls.Add(this.radioConditions);
			this.panelOptions.Controls.Add(this.radioNoConditions);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOptions.Location = new System.Drawing.Point(0, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(612, 84);
			this.panelOptions.TabIndex = 0;
			// 
			// panelOptionsDetail
			// 
			this.panelOptionsDetail.Controls.Add(this.picCaption);
			this.panelOptionsDetail.Controls.Add(this.radioConditionAnd);
			this.panelOptionsDetail.Controls.Add(this.radioConditionOr);
			this.panelOptionsDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsDetail.Location = new System.Drawing.Point(16, 40);
			this.panelOptionsDetail.Name = "panelOptionsDetail";
			this.panelOptionsDetail.Size = new System.Drawing.Size(596, 44);
			this.panelOptionsDetail.TabIndex = 3;
			// 
			// radioConditionAnd
			// 
			this.radioConditionAnd.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioConditionAnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioConditionAnd.Location = new System.Drawing.Point(0, 20);
			this.radioConditionAnd.Name = "radioConditionAnd";
			this.radioConditionAnd.Size = new System.Drawing.Size(596, 20);
			this.radioConditionAnd.TabIndex = 2;
			this.radioConditionAnd.Text = "AND";
			this.radioConditionAnd.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// radioConditionOr
			// 
			this.radioConditionOr.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioConditionOr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioConditionOr.Location = new System.Drawing.Point(0, 0);
			this.radioConditionOr.Name = "radioConditionOr";
			this.radioConditionOr.Size = new System.Drawing.Size(596, 20);
			this.radioConditionOr.TabIndex = 1;
			this.radioConditionOr.Text = "OR";
			this.radioConditionOr.CheckedChanged += new System.EventHandler(this.AnyLogicalButton_CheckedChanged);
			// 
			// panelProtocolDetailsLeft
			// 
			this.panelProtocolDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelProtocolDetailsLeft.Location = new System.Drawing.Point(0, 40);
			this.panelProtocolDetailsLeft.Name = "panelProtocolDetailsLeft";
			this.panelProtocolDetailsLeft.Size = new System.Drawing.Size(16, 44);
			this.panelProtocolDetailsLeft.TabIndex = 2;
			// 
			// radioConditions
			// 
			this.radioConditions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioConditions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioConditions.Location = new System.Drawing.Point(0, 20);
			this.radioConditions.Name = "radioConditions";
			this.radioConditions.Size = new System.Drawing.Size(612, 20);
			this.radioConditions.TabIndex = 1;
			this.radioConditions.Text = "USE CONDITIONS";
			this.radioConditions.CheckedChanged += new System.EventHandler(this.radioConditions_CheckedChanged);
			// 
			// radioNoConditions
			// 
			this.radioNoConditions.Dock = System.Windows.Forms.DockStyle.Top;
			this.radioNoConditions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioNoConditions.Location = new System.Drawing.Point(0, 0);
			this.radioNoConditions.Name = "radioNoConditions";
			this.radioNoConditions.Size = new System.Drawing.Size(612, 20);
			this.radioNoConditions.TabIndex = 0;
			this.radioNoConditions.Text = "NO CONDITIONS";
			this.radioNoConditions.CheckedChanged += new System.EventHandler(this.radioNoConditions_CheckedChanged);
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
			// ucStep4
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep4";
			this.Size = new System.Drawing.Size(612, 300);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionlistConditions)).EndInit();
			this.panelOptions.ResumeLayout(false);
			this.panelOptionsDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
