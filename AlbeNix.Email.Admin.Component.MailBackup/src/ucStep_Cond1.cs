/*
 * A wizard step that lets the user choose whether a mail backup setting uses conditions, whether
 * they combine by OR or AND, and which licensed archiving conditions apply. Init builds a category
 * tree of conditions from Installation.Conditions and copies HasConditions and ConditionOperator
 * from the IMailBackup setting into the radio buttons. Ticking a condition writes
 * ConditionSelected straight back to the condition object, which is reached through the node's
 * Tag. ValidateData writes the operator and HasConditions back to the setting, then rejects the
 * step if conditions are required but missing or incomplete. Most members catch exceptions and
 * show them in an frmException dialog rather than rethrowing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

using Xceed.SmartUI.Controls.OptionList;
using Xceed.SmartUI;

using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Editor;


namespace QuariTo.AlbeNix.Email.Admin.Component
{
	public class ucStep_Cond1 : ucBaseWizard
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		#region UI Controls
		private Panel panelClient;
		private Panel panelOptions;
		private RadioButton radioNoConditions;
		private RadioButton radioConditions;
		private Panel panelProtocolDetailsLeft;
		private Panel panelOptionsDetail;
		private RadioButton radioConditionAnd;
		private RadioButton radioConditionOr;
		private PictureBox picCaption;
		private SmartOptionList optionlistConditions;
		#endregion

		#region Ctor
		/// <summary>
		/// Default ctor
		/// </summary>
		public ucStep_Cond1()
		{
			// The captions are replaced after InitializeComponent because the designer sets
			// placeholder texts. A failure here is shown in a dialog, and construction still
			// completes.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Update font for the entire control tree
				FontUtils.UpdateFont(this);

				// overwrite the automatically set control-size with the stored one (if there is one)
				LayoutUtils.LoadControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

				// update components
				this.radioNoConditions.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_RADIONOCONDITIONS");
				this.radioConditions.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_RADIOUSECONDITIONS");
				this.radioConditionOr.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_RADIOOR");
				this.radioConditionAnd.Text = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_RADIOAND");
			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }
		}
		#endregion

		#region Public Methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The control size is saved only on explicit disposal, before the base class
				// releases the child controls.
				if( disposing )
				{
					// save changed control size
					LayoutUtils.SaveControlSize(System.Reflection.Assembly.GetExecutingAssembly(),this);

					if( components != null ) components.Dispose();
				}
				base.Dispose( disposing );
			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }
		}

		/// <summary>
		/// Every out value is assigned before the try block. A caught exception returns normally,
		/// and the caller still needs all nine values. This step always reports itself as step 1 of
		/// 2, with Back disabled and Next enabled.
		/// </summary>
		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			StepIndex = 1;
			StepCount = 2;
			Title = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_MAILBACKUP_WIZARD_STEP1_TITLEDESC");
			InformationText = "";
			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;
			EnableBack = false;
			EnableNext = true;

			try
			{
				// load names
				InitConditionList();

				// load values
				if(((this.ItemDataList.Object as ISetting).Data as IMailBackup).HasConditions)
				{
					// Setting Checked raises the radio CheckedChanged handlers, which enable or
					// disable the list. The no-conditions handler clears ticks only when Loading
					// is false.
					radioConditions.Checked = true;
				}
				else
				{
					radioNoConditions.Checked = true;
				}

				// Any operator value other than OR is shown as AND.
				if(((this.ItemDataList.Object as ISetting).Data as IMailBackup).ConditionOperator == ConditionOperatorEnum.OR)
				{
					this.radioConditionOr.Checked = true;
				}
				else
				{
					this.radioConditionAnd.Checked = true;
				}

				UpdateRuleDescription(RuleDescriptionTypeEnum.Conditions, false);

			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }
		}
		/// <summary>
		/// The operator and HasConditions are written to the setting before any check, so they are
		/// updated even when validation fails. HasConditions follows the actual ticked conditions,
		/// not the radio button. PropertiesMode skips the empty-selection check. ShowMessages false
		/// validates silently. A caught exception falls through to return true.
		/// </summary>
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
				((this.ItemDataList.Object as ISetting).Data as IMailBackup).ConditionOperator = (this.radioConditionOr.Checked ? ConditionOperatorEnum.OR : ConditionOperatorEnum.AND);
				((this.ItemDataList.Object as ISetting).Data as IMailBackup).HasConditions = this.Installation.Conditions.AnyConditionSelected();
				// check condition
				if(this.radioConditions.Checked == true && !this.PropertiesMode && !this.Installation.Conditions.AnyConditionSelected())
				{
					if(ShowMessages==true)
					{
						MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP4_VALIDATION_NOCONDITIONSELECTED"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					return false;
				}
				// check that if selected all conditions are completed correctly
				foreach(ICondition rs_condition in this.Installation.Conditions.Items)
				{
					// A condition fails only if it is selected, needs data, and has none. The
					// first such condition stops the loop, and its name is passed into the
					// message.
					if(rs_condition.ConditionSelected == true && rs_condition.NeedData == true && rs_condition.ConditionHasData == false)
					{
						if(ShowMessages==true)
						{
							MessageBox.Show(this.FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_CONDITIONNOTCONFIGURED",rs_condition.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return false;
					}
				}

			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }

			return true;
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// Add all the items from the conditions acitivebindinglist to the option listbox
		/// </summary>
		private void InitConditionList()
		{

			try
			{
				// The list is cleared so that repeated Init calls do not duplicate nodes.
				this.optionlistConditions.SuspendUpdate();

				// fill rule condition list
				this.optionlistConditions.Items.Clear();
				foreach(ICondition rs_condition in this.Installation.Conditions.Items)
				{
					// Only install licensed conditions with an archiving condition
					if(rs_condition.LicenseIsValid && rs_condition.ArchivingCondition ==true)
					{
						// Category nodes are created the first time a category appears and found
						// by text afterwards. For example, conditions A in X, B in Y and C in X
						// give the nodes X[A, C] and Y[B].
						Node rs_node = GetCategoryNode(rs_condition.Category);
						if(rs_node == null)
						{
							// add category
							rs_node = new Node();
							rs_node.Text = rs_condition.Category;
							rs_node.Image = ((object)rs_condition.RuleDialog as ucBaseRuleDialog).CategoryImage;
							rs_node.Expanded = false;
							rs_node.UseMnemonic = false;
							this.optionlistConditions.Items.Add(rs_node);
						}
						// add condition
						CheckBoxNode rs_checkBoxNode = new CheckBoxNode();
						rs_checkBoxNode.Text = rs_condition.Name;
						rs_checkBoxNode.ToolTipText =rs_condition.Description;
						// Checked is set before the handler is attached on the next line, so
						// loading the saved state does not fire ConditionChecked_Changed or open
						// data dialogs.
						rs_checkBoxNode.Checked = rs_condition.ConditionSelected;
						rs_checkBoxNode.CheckedChanged += new EventHandler(ConditionChecked_Changed);
						rs_checkBoxNode.UseMnemonic = false;
						// The Tag lets ConditionChecked_Changed map the checkbox back to its
						// condition.
						rs_checkBoxNode.Tag = rs_condition;
						rs_node.Items.Add(rs_checkBoxNode);
						// A category is expanded as soon as any of its conditions starts out
						// checked.
						if(rs_checkBoxNode.Checked) rs_node.Expanded = true;
					}
				}

				this.optionlistConditions.ResumeUpdate();

			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }
		}

		private void radioNoConditions_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// disable all conditions if clicked
				if(this.radioNoConditions.Checked == true)
				{
					this.panelOptionsDetail.Enabled = false;
					this.optionlistConditions.Enabled = false;
					// deactive all
					if(this.Loading == false)
					{
						// This relies on the two-level shape built by InitConditionList: category
						// Nodes containing CheckBoxNodes. Each uncheck raises
						// ConditionChecked_Changed, which deselects and resets that condition.
						foreach(Node rs_node in this.optionlistConditions.Items)
						{
							foreach(CheckBoxNode rs_checkbox in rs_node.Items)
							{
								if(rs_checkbox.Checked == true) rs_checkbox.Checked = false;
							}
						}
					}
				}
			}
			catch (Exception ex) {frmException fe=new frmException(ex); fe.ShowDialog(); }
		}
		/// <summary>
		/// Enabling the list does not restore any conditions that were cleared earlier.
		/// </summary>
		private void radioConditions_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// enable all conditions if clicked
				if(this.radioConditions.Checked == true)
				{
					this.panelOptionsDetail.Enabled = true;
					this.optionlistConditions.Enabled = true;
				}
			}
			catch (Exception ex) {frmException fe=new frmException(ex); fe.ShowDialog(); }
		}
		/// <summary>
		/// A click on a category node toggles its expansion. Clicks on condition checkboxes are
		/// ignored here.
		/// </summary>
		private void optionlistConditions_ItemClick(object sender, SmartItemClickEventArgs e)
		{
			try
			{
				if(e.Item is Node)
				{
					(e.Item as Node).Expanded = !(e.Item as Node).Expanded;
				}
			}
			catch (Exception ex) {frmException fe=new frmException(ex); fe.ShowDialog(); }
		}
		/// <summary>
		/// The steps run in order. The selection is stored, a deselected condition has its
		/// selection reset, and the rule description is refreshed. Only then, for a newly selected
		/// condition that needs data, the configuration dialog opens, keyed by the condition's
		/// ConditionConstant text.
		/// </summary>
		private void ConditionChecked_Changed(object sender, EventArgs e)
		{
			try
			{
				if(sender is CheckBoxNode)
				{
					ICondition rs_Condition = (ICondition)(sender as CheckBoxNode).Tag;
					rs_Condition.ConditionSelected = (sender as CheckBoxNode).Checked;
					if(rs_Condition.ConditionSelected == false)
					{
						rs_Condition.ResetConditionSelection();
					}
					UpdateRuleDescription(RuleDescriptionTypeEnum.Conditions, false);
					if(rs_Condition.ConditionSelected == true)	// selected
					{
						if(rs_Condition.NeedData==true)	// need data, -> open dialog
						{
							ComponentArchiveRuleDescriptionUtils.ShowArchiveRuleDescriptionDialog(this,new RangeClickEventArgs(0,rs_Condition.ConditionConstant.ToString()));
						}
					}
				}
			}
			catch (Exception ex) {frmException fe=new frmException(ex); fe.ShowDialog(); }
		}

		/// <summary>
		/// This handler is wired to both the OR and AND buttons. Switching the operator unchecks
		/// one and checks the other, so the description is refreshed twice. It is skipped entirely
		/// during Loading.
		/// </summary>
		private void AnyLogicalButton_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(this.Loading == false) UpdateRuleDescription(RuleDescriptionTypeEnum.Conditions, false);
			}
			catch (Exception ex) {frmException fe=new frmException(ex); fe.ShowDialog(); }
		}

		/// <summary>
		/// Returns the node with the categoryname if it is visible
		/// </summary>
		/// <param name="categoryname">Searched category</param>
		/// <returns>Node with the searched category name or null if not found</returns>
		private Node GetCategoryNode(string categoryname)
		{
			// Only top-level items are searched, by exact, case-sensitive text, and the first
			// match wins. The result is null when nothing matches or when an exception is caught.
			try
			{
				foreach(Node node in this.optionlistConditions.Items)
				{
					if(node.Text.Equals(categoryname)) return node;
				}
			}
			catch (Exception e) {frmException fe=new frmException(e); fe.ShowDialog(); }
			return null;
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep_Cond1));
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
			this.picCaption.Location = new System.Drawing.Point(294, 132);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(24, 36);
			this.picCaption.TabIndex = 7;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// ucStep_Cond1
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.picCaption);
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep_Cond1";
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
