using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.Editor;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.SmartUI.Controls.OptionList;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
	/// <summary>
	/// Wizard step that sets the rule's primary action and its secondary actions. It reports itself
	/// as step 6 of 8, comes after ucStep5 and goes on to ucStep7.
	/// </summary>
	public class ucStep6 : ucBaseWizard
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Label lblPrimaryAction;
		private Xceed.SmartUI.Controls.OptionList.SmartOptionList optionlistActions;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Panel panel1;
		private Xceed.Editors.WinComboBox comboPrimaryAction;
		private Xceed.Editors.WinButton dropDownButton1;
		private System.Windows.Forms.Label lblSecondaryActions;
		private System.Windows.Forms.Panel panelSep1;
		private System.Windows.Forms.PictureBox picCaption;
        private Xceed.Editors.WinButton btnOrder;

		public ucStep6()
		{
			try 
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();

                FontUtils.UpdateFont(this);
                // Restores the saved control size. Dispose saves it back, so the size persists
                // between openings.
                LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

                lblPrimaryAction.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP6_LBLPRIMARYACTION");
                lblSecondaryActions.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP6_LBLSECONDARYACTION");
                this.btnOrder.Text = ResourceUtils.GetString("BTN_ORDER");
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
		}

		protected override void Dispose( bool disposing )
		{
			try 
			{
				if( disposing )
				{
					// Saves the size before the components are disposed, while the control still
					// has its final size.
					LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
		}

        public override void Init(
			out string Title, 
			out string TitleDesc, 
			out string InformationText,
			out Image WizardImage, 
			out Image PropertiesImage, 
			out int StepIndex, 
			out int StepCount, 
			out bool EnableBack, 
			out bool EnableNext)
		{
			StepIndex = 6;
			StepCount = 8;

			Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP6_TITLE");
			TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP6_TITLEDESC");
			InformationText = "";

			WizardImage = this.picCaption.Image;
			PropertiesImage = this.picCaption.Image;

			EnableBack = true;
			EnableNext = true;

			try
			{
                // Properties mode has no frmWizard host, so the description panel is only wired up
                // inside the wizard. Leaving removes this handler, and the two must stay paired so
                // repeated visits don't stack subscriptions.
                if (!PropertiesMode)
                {
                    (this.FindForm() as frmWizard).ShowDescription = true;
                    (this.FindForm() as frmWizard).DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
                }

                // Must run before the selection below, because it clears and refills the combo.
                this.InitActionList();

                // Index 0 is the Accept entry added by InitActionList.
                if ((this.ItemDataList.Object as IRule).PrimaryAction == RuleActionEnum.None)
                {
                    this.comboPrimaryAction.SelectedIndex = 0;
                }
                else
                {
                    for (int i = 0; i < comboPrimaryAction.Items.Count; i++)
                    {
                        // The ID column holds boxed Int16. It has to be unboxed as Int16 before
                        // widening, because unboxing straight to int throws InvalidCastException.
                        if ((Int16)comboPrimaryAction.Items[i][1] == (int)(this.ItemDataList.Object as IRule).PrimaryAction)
                        {
                            this.comboPrimaryAction.SelectedItem = comboPrimaryAction.Items[i];
                            break;
                        }
                    }

                    if (this.comboPrimaryAction.SelectedIndex == -1)
                    {
                        this.comboPrimaryAction.SelectedIndex = 0;  // resets the rule type to accept, and is a nice side effect
                    }
                }

                this.UpdateRuleDescription(RuleDescriptionTypeEnum.Actions, false);
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
		}
		
		public override bool ValidateData(bool ShowMessages)
		{
			try
			{
                if (this.comboPrimaryAction.SelectedIndex != -1)
                {
                    (this.ItemDataList.Object as IRule).PrimaryAction = (RuleActionEnum)(Int16)comboPrimaryAction.SelectedItem.Values[1];
                }

                (this.ItemDataList.Object as IRule).HasSecondaryActions = this.Installation.Actions.AnyActionSelected();

                // Returns false only when nothing is picked. An exception is shown and the method
                // still returns true.
                if (this.comboPrimaryAction.SelectedIndex == -1)
				{
					if (ShowMessages)
					{
						MessageBox.Show(
                            this.FindForm(), 
							ResourceUtils.GetString("PP4_RULES_WIZARD_STEP6_VALIDATION_NOPRIMARYACTIONSELECTED"),
                            ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), 
							System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Information);
					}

					return false;
				}
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
	
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			try
			{
				return new ucStep7();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
	
			return null;
		}
		public override void Leaving()
		{
            if (!this.PropertiesMode)
            {
                (this.FindForm() as frmWizard).DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
            }
		}
		public override ucBaseWizard GetPrevStep()
		{
			try
			{
				return new ucStep5();
			}
			catch (Exception ex)
			{
				frmException frm = new frmException(ex);
				frm.ShowDialog();
			}		
	
			return null;
		}

        #region private

        private void InitActionList()
        {
            try
            {
                this.comboPrimaryAction.Items.Clear();
                this.comboPrimaryAction.Items.Add(new object[] { ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIACCEPT_NAME"), 
                    (Int16)RuleActionEnum.Accept });
                // Move and Redirect, whose data ComponentRuleDescriptionUtils asks for; the Delete that
                // ucStep1 gives a new rule is not offered, so Init resets such a rule to Accept.
                this.comboPrimaryAction.Items.Add(new object[] { ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIMOVE_NAME"), (Int16)RuleActionEnum.Move });
                this.comboPrimaryAction.Items.Add(new object[] { ResourceUtils.GetString("PP4_RULES_ACTIONS_PRIREDIRECT_NAME"), (Int16)RuleActionEnum.Redirect });

                this.optionlistActions.SuspendUpdate();
                this.optionlistActions.Items.Clear();

                // Categories appear in the order their first action appears in DefaultSortedItems.
                foreach (IAction action in this.Installation.Actions.DefaultSortedItems)
                {
                    // Only licensed actions that suit this rule's type are listed, so a category
                    // with no such action gets no node.
                    if (action.LicenseIsValid && action.RuleTypeIsValid((this.ItemDataList.Object as IRule).Type))
                    {
                        // Matched by exact, case-sensitive category text.
                        Node catgNode = GetCategoryNode(action.Category);

                        if (catgNode == null)
                        {
                            catgNode = new Node();
                            catgNode.Text = action.Category;
                            // The category's image comes from the first listed action of that
                            // category.
                            catgNode.Image = (action.RuleDialog as ucBaseRuleDialog).CategoryImage;
                            catgNode.Expanded = false;   
                            // Without mnemonics, an '&' in the text shows literally.
                            catgNode.UseMnemonic = false;

                            this.optionlistActions.Items.Add(catgNode);
                        }

                        CheckBoxNode actionNode = new CheckBoxNode();

                        actionNode.Text = action.Name;
                        actionNode.ToolTipText = action.Description;
                        actionNode.Checked = action.Selected;
                        // Attached after Checked is set, so loading the initial state doesn't
                        // raise ActionChecked_Changed.
                        actionNode.CheckedChanged += new EventHandler(this.ActionChecked_Changed);
                        actionNode.UseMnemonic = false;
                        actionNode.Tag = action;

                        catgNode.Items.Add(actionNode);

                        // Categories stay collapsed unless they hold a checked action.
                        if (actionNode.Checked)
                        {
                            catgNode.Expanded = true;
                        }
                    }
                }

                this.optionlistActions.ResumeUpdate();
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void comboPrimaryAction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.UpdateRuleDescription(RuleDescriptionTypeEnum.Actions, false);

                // The Loading guard keeps Init's own selection from opening the dialog. A
                // non-Accept action with no PrimaryActionData prompts for it at once.
                if (!this.Loading && (Int16)comboPrimaryAction.SelectedItem[1] !=
                    (Int32)RuleActionEnum.Accept && string.IsNullOrEmpty((this.ItemDataList.Object as IRule).PrimaryActionData))
                {	// hack: calls the description dialog onload
                    // it would have been better to do the check in the Init, but the dialog functions don't work yet onload
                    ComponentRuleDescriptionUtils.ShowRuleDescriptionDialog(
                        this, new RangeClickEventArgs(0, "PRIMARY_ACTION"));
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }
        }

        private void optionlistActions_ItemClick(object sender, Xceed.SmartUI.SmartItemClickEventArgs e)
        {
            try
            {
                if (e.Item is Node)
                {	// expand the node on a click
                    (e.Item as Node).Expanded = !((e.Item as Node).Expanded);
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }		
        }

        private void ActionChecked_Changed(object sender, EventArgs e)
        {
            try
            {
                if (sender is CheckBoxNode)
                {
                    IAction action = (IAction)(sender as CheckBoxNode).Tag;
                    action.Selected = (sender as CheckBoxNode).Checked;

                    // Unchecking also clears whatever data the action had collected.
                    if (!action.Selected)
                    {
                        action.ResetSelection();
                    }

                    // The description is refreshed before the dialog opens, so the new action
                    // already appears in it.
                    this.UpdateRuleDescription(RuleDescriptionTypeEnum.Actions, false);

                    if (action.Selected && action.NeedData)
                    {
                        // The dialog is keyed by the action's Constant.
                        ComponentRuleDescriptionUtils.ShowRuleDescriptionDialog(
                            this, new RangeClickEventArgs(0, action.Constant.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
            }		
        }

        private void btnOrder_Click(object sender, System.EventArgs e)
        {
            using (frmRuleSecActionOrder frm = new frmRuleSecActionOrder(this.Installation))
            {
                // The wait cursor covers only FillList, not the dialog itself.
                this.FindForm().Cursor = Cursors.WaitCursor;
                frm.FillList();
                this.FindForm().Cursor = Cursors.Default;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Reordering is reflected in the description only when the dialog returns OK.
                    this.UpdateRuleDescription(RuleDescriptionTypeEnum.Actions, false);
                }
            }
        }

        private void comboPrimaryAction_TextBoxArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The text area is read-only, so a click on it toggles the list like the drop button
            // does.
            this.comboPrimaryAction.DroppedDown = !this.comboPrimaryAction.DroppedDown;
        }

        private void comboPrimaryAction_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the drop-down as wide as the combo and leaves its height alone.
            this.comboPrimaryAction.DropDownSize = new System.Drawing.Size(this.comboPrimaryAction.Width, this.comboPrimaryAction.DropDownSize.Height);
        }


        private Node GetCategoryNode(string categoryname)
        {
            try
            {
                // Every top-level item must be a Node. Any other type makes the cast throw, the
                // error is shown and null is returned.
                foreach (Node node in this.optionlistActions.Items)
                {
                    if (node.Text.Equals(categoryname))
                    {
                        return node;
                    }
                }
            }
            catch (Exception ex)
            {
                frmException frm = new frmException(ex);
                frm.ShowDialog();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStep6));
			this.panelClient = new System.Windows.Forms.Panel();
			this.picCaption = new System.Windows.Forms.PictureBox();
			this.optionlistActions = new Xceed.SmartUI.Controls.OptionList.SmartOptionList(this.components);
			this.lblSecondaryActions = new System.Windows.Forms.Label();
			this.panelSep1 = new System.Windows.Forms.Panel();
			this.comboPrimaryAction = new Xceed.Editors.WinComboBox();
			this.dropDownButton1 = new Xceed.Editors.WinButton();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnOrder = new Xceed.Editors.WinButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblPrimaryAction = new System.Windows.Forms.Label();
			this.panelClient.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionlistActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboPrimaryAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboPrimaryAction.DropDownControl)).BeginInit();
			this.comboPrimaryAction.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.picCaption);
			this.panelClient.Controls.Add(this.optionlistActions);
			this.panelClient.Controls.Add(this.lblSecondaryActions);
			this.panelClient.Controls.Add(this.panelSep1);
			this.panelClient.Controls.Add(this.comboPrimaryAction);
			this.panelClient.Controls.Add(this.panelButtons);
			this.panelClient.Controls.Add(this.lblPrimaryAction);
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 0);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(612, 264);
			this.panelClient.TabIndex = 0;
			// 
			// picCaption
			// 
			this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
			this.picCaption.Location = new System.Drawing.Point(292, 116);
			this.picCaption.Name = "picCaption";
			this.picCaption.Size = new System.Drawing.Size(28, 32);
			this.picCaption.TabIndex = 58;
			this.picCaption.TabStop = false;
			this.picCaption.Visible = false;
			// 
			// optionlistActions
			// 
			this.optionlistActions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionlistActions.Location = new System.Drawing.Point(0, 56);
			this.optionlistActions.Name = "optionlistActions";
			this.optionlistActions.Size = new System.Drawing.Size(612, 182);
			this.optionlistActions.TabIndex = 1;
			this.optionlistActions.ItemClick += new Xceed.SmartUI.SmartItemClickEventHandler(this.optionlistActions_ItemClick);
			// 
			// lblSecondaryActions
			// 
			this.lblSecondaryActions.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSecondaryActions.Location = new System.Drawing.Point(0, 40);
			this.lblSecondaryActions.Name = "lblSecondaryActions";
			this.lblSecondaryActions.Size = new System.Drawing.Size(612, 16);
			this.lblSecondaryActions.TabIndex = 2;
			this.lblSecondaryActions.Text = "SECONDARY ACTIONS";
			// 
			// panelSep1
			// 
			this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSep1.Location = new System.Drawing.Point(0, 36);
			this.panelSep1.Name = "panelSep1";
			this.panelSep1.Size = new System.Drawing.Size(612, 4);
			this.panelSep1.TabIndex = 3;
			// 
			// comboPrimaryAction
			// 
			this.comboPrimaryAction.AllowFreeText = false;
			this.comboPrimaryAction.Columns.AddRange(new Xceed.Editors.ColumnInfo[] {
														new Xceed.Editors.ColumnInfo("Action", typeof(string), 100, -1, Xceed.Editors.ColumnSortDirection.Ascending, true),
														new Xceed.Editors.ColumnInfo("ID", typeof(System.Int16), 100, 0, Xceed.Editors.ColumnSortDirection.Descending, false)});
			this.comboPrimaryAction.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.dropDownButton1});
			this.comboPrimaryAction.DisplayFormat = "%Action%";
			this.comboPrimaryAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.comboPrimaryAction.DropDownButton = this.dropDownButton1;
			this.comboPrimaryAction.DropDownControl.Size = new System.Drawing.Size(610, 16);
			this.comboPrimaryAction.DropDownControl.TabIndex = 0;
			this.comboPrimaryAction.DropDownResizable = false;
			this.comboPrimaryAction.Location = new System.Drawing.Point(0, 16);
			this.comboPrimaryAction.Name = "comboPrimaryAction";
			this.comboPrimaryAction.Size = new System.Drawing.Size(612, 20);
			this.comboPrimaryAction.TabIndex = 0;
			// 
			// comboPrimaryAction.TextBoxArea
			// 
			this.comboPrimaryAction.TextBoxArea.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboPrimaryAction.TextBoxArea.HideCaret = true;
			this.comboPrimaryAction.TextBoxArea.Name = "";
			this.comboPrimaryAction.TextBoxArea.ReadOnly = true;
			this.comboPrimaryAction.TextBoxArea.TabIndex = 0;
			this.comboPrimaryAction.TextBoxArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboPrimaryAction_TextBoxArea_MouseDown);
			this.comboPrimaryAction.UIStyle = Xceed.UI.UIStyle.Professional;
			this.comboPrimaryAction.SelectedIndexChanged += new System.EventHandler(this.comboPrimaryAction_SelectedIndexChanged);
			this.comboPrimaryAction.SizeChanged += new System.EventHandler(this.comboPrimaryAction_SizeChanged);
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.BackColor = System.Drawing.SystemColors.Control;
			this.dropDownButton1.ButtonType = new Xceed.Editors.ButtonType(Xceed.Editors.ButtonBackgroundImageType.Contained, Xceed.Editors.ButtonImageType.ComboBoxDrop);
			this.dropDownButton1.CanSelect = false;
			this.dropDownButton1.CausesValidation = false;
			this.dropDownButton1.Dock = System.Windows.Forms.DockStyle.Right;
			this.dropDownButton1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dropDownButton1.Location = new System.Drawing.Point(594, 0);
			this.dropDownButton1.Name = "dropDownButton1";
			this.dropDownButton1.Size = new System.Drawing.Size(16, 18);
			this.dropDownButton1.TabIndex = 1;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnOrder);
			this.panelButtons.Controls.Add(this.panel1);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 238);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(612, 26);
			this.panelButtons.TabIndex = 57;
			// 
			// btnOrder
			// 
			this.btnOrder.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOrder.Location = new System.Drawing.Point(520, 4);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(92, 22);
			this.btnOrder.TabIndex = 4;
			this.btnOrder.Text = "order";
			this.btnOrder.UIStyle = Xceed.UI.UIStyle.Professional;
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(612, 4);
			this.panel1.TabIndex = 3;
			// 
			// lblPrimaryAction
			// 
			this.lblPrimaryAction.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPrimaryAction.Location = new System.Drawing.Point(0, 0);
			this.lblPrimaryAction.Name = "lblPrimaryAction";
			this.lblPrimaryAction.Size = new System.Drawing.Size(612, 16);
			this.lblPrimaryAction.TabIndex = 0;
			this.lblPrimaryAction.Text = "PRIMARY ACTION";
			// 
			// ucStep6
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panelClient);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ucStep6";
			this.Size = new System.Drawing.Size(612, 264);
			this.panelClient.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picCaption)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionlistActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboPrimaryAction.DropDownControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboPrimaryAction)).EndInit();
			this.comboPrimaryAction.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
