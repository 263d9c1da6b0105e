/*
 * A wizard page that edits a rule's name, description, enabled flag and process-next flag, checks
 * the whole rule, then writes it to storage. Init copies the IRule held in ItemDataList.Object
 * into the controls. Outside properties mode it also subscribes to the hosting frmWizard's
 * description control, and Leaving removes that subscription. ValidateData writes the control
 * values back into that same rule before checking it. GetNextStep reads the rule and the
 * Installation's condition and action collections to store rows, so edits made on this page reach
 * storage only after ValidateData has run. Exceptions in each method are shown in frmException
 * instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using QuariTo.Editor;
using Xceed.Editors;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Admin.Component
{
  public class ucStep7 : ucBaseWizard
  {
    /// <summary>
    /// Fills the whole page and holds winPanel1, which carries the editors, plus the hidden caption
    /// picture.
    /// </summary>
    private System.Windows.Forms.Panel panelClient;
    private Xceed.Editors.WinPanel winPanel1;
    private System.Windows.Forms.Panel panelSep1;
    private Xceed.Editors.WinTextBox txtRuleName;
    private Xceed.Editors.WinCheckBox chkEnable;
    private Xceed.Editors.WinCheckBox chkProcessNext;
    private System.Windows.Forms.Label lblRuleDesc;
    private System.Windows.Forms.Label lblRuleName;
    private Xceed.Editors.WinTextBox txtDesc;
    private Xceed.Editors.WinPanel winPanel2;
    /// <summary>
    /// Never visible; it only supplies the image that Init hands back as both the wizard image and
    /// the properties image.
    /// </summary>
    private System.Windows.Forms.PictureBox picCaption;
    /// <summary>
    /// Disposed in Dispose only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// InitializeComponent must run first, because the font, size and text calls below need the
    /// controls to exist. The designer texts on the labels and check boxes are placeholders that
    /// are overwritten here with resource strings.
    /// </summary>
    public ucStep7()
    {
      try
      {
        InitializeComponent();

        FontUtils.UpdateFont(this);

        // Restores the saved layout size, keyed by this assembly. Dispose saves it again, so
        // layout changes carry over between uses of the page.
        LayoutUtils.LoadControlSize(Assembly.GetExecutingAssembly(), this);

        lblRuleName.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_LBLRULENAME");
        lblRuleDesc.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_LBLRULEDESC");
        chkEnable.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_CHKENABLE");
        chkProcessNext.Text = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_CHKPROCESSNEXT");
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// Layout size is saved only on explicit disposal, and before components are disposed, while
    /// the controls still exist.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
        {
          LayoutUtils.SaveControlSize(Assembly.GetExecutingAssembly(), this);

          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose(disposing);
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// Every out parameter is assigned before the try block. The catch falls through to a normal
    /// return, and C# requires each out value to be definitely assigned on that path.
    /// </summary>
    public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
    {
      // The page reports itself as index 8 of 8, so it is the last step.
      StepIndex = 8;
      StepCount = 8;

      // In properties mode, the title and the subtitle use the same ALLFORMS_TABDESC string.
      if (PropertiesMode == true)
      {
        Title = ResourceUtils.GetString("ALLFORMS_TABDESC");
        TitleDesc = ResourceUtils.GetString("ALLFORMS_TABDESC");
      }
      else
      {
        Title = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_TITLE");
        TitleDesc = ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_TITLEDESC");
      }

      InformationText = "";

      WizardImage = picCaption.Image;
      PropertiesImage = picCaption.Image;

      EnableBack = true;
      EnableNext = true;

      try
      {
        if (PropertiesMode == false)
        {
          // Outside properties mode the hosting form is expected to be frmWizard. If it is not,
          // the `as` cast yields null, the next line throws, and the catch shows the dialog.
          frmWizard frmWizard = FindForm() as frmWizard;

          frmWizard.ShowDescription = true;
          // Subscribes a static handler. Leaving removes it with an equal delegate.
          frmWizard.DescriptionControl.RangeClick += new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
        }


        // If the object is not an IRule, the cast gives null, and reading Name throws into the
        // catch below.
        IRule rule = ItemDataList.Object as IRule;

        txtRuleName.Text = rule.Name;
        txtDesc.Text = rule.Description;
        chkEnable.Checked = rule.Enabled;
        chkProcessNext.Checked = rule.ProcessNext;

        txtRuleName.Focus();

        UpdateRuleDescription(RuleDescriptionTypeEnum.WIZARD_END, false);

        // Hides the name row in properties mode. ValidateData also skips the empty-name and
        // duplicate-name checks in that mode.
        if (PropertiesMode == true)
        {         
          lblRuleName.Visible = false;
          txtRuleName.Visible = false;
          panelSep1.Visible = false;
        }
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// Copies the control values into the rule before any check, so the edits stay in the rule even
    /// when validation fails. Checks run in this order: name not blank, name unique, selected
    /// conditions, selected exceptions, primary action data, selected secondary actions. For an
    /// enabled rule, an incomplete item fails at once. For a disabled rule, each incomplete item
    /// asks Yes/No: No fails, and Yes moves on to the next item. With ShowMessages false, a
    /// disabled rule passes silently, and an enabled rule fails without a message.
    /// </summary>
    public override Boolean ValidateData(Boolean ShowMessages)
    {
      try
      {
        IRule rule = ItemDataList.Object as IRule;

        rule.Name = txtRuleName.Text;
        rule.Description = txtDesc.Text;
        rule.Enabled = chkEnable.Checked;
        rule.ProcessNext = chkProcessNext.Checked;

        if (PropertiesMode == false)
        {
          // Trim makes a name of only spaces count as empty, but the rule keeps the untrimmed text
          // assigned above.
          if (txtRuleName.Text.Trim().Length == 0)
          {
            if (ShowMessages == true)
            {
              MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_EMPTYNAME"), ResourceUtils.GetString("MSGBOX_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            txtRuleName.Focus();

            return false;
          }         

          // Opened just for the uniqueness check against the rule's folder and disposed before the
          // condition checks.
          using (TableRule tableRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            if (tableRule.RuleExists(Folder.Id, txtRuleName.Text, rule) == true)
            {
                if (ShowMessages == true)
                {
                    MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_ITEMEXISTS", txtRuleName.Text), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

              txtRuleName.Focus();

              return false;
            }
          }
        }

        // The loop returns at the first incomplete item of an enabled rule, so later conditions
        // are not examined. Example: a disabled rule with two unconfigured conditions asks twice
        // when the user answers Yes both times.
        foreach (ICondition condition in Installation.Conditions.Items)
        {
          if (condition.ConditionSelected == true && condition.NeedData == true && condition.ConditionHasData == false)
          {
            if (rule.Enabled == true)
            {
              if (ShowMessages == true)
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_CONDITIONNOTCONFIGURED", condition.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              return false;
            }
            else
            {
              if (ShowMessages == true)
              {
                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_NOTALLCONDITIONSCONFIGURED", condition.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                  return false;
                }
              }
            }
          }

          // The same condition entry is checked separately in its exception role, which uses its
          // own data flag.
          if (condition.ExceptionSelected == true && condition.NeedData == true && condition.ExceptionHasData == false)
          {
            if (rule.Enabled == true)
            {
              if (ShowMessages == true)
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_EXCEPTIONNOTCONFIGURED", condition.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              return false;
            }
            else
            {
              if (ShowMessages == true)
              {
                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_NOTALLEXCEPTIONSCONFIGURED", condition.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                  return false;
                }
              }
            }
          }
        }

        // Only these two primary action kinds need PrimaryActionData. IsNullOrEmpty treats both
        // null and "" as missing. The same message text serves as the error for an enabled rule
        // and as the question for a disabled one.
        if (rule.PrimaryAction == RuleActionEnum.SEND_TO_REALM || rule.PrimaryAction == RuleActionEnum.FORWARD_SMTP)
        {
          if (String.IsNullOrEmpty(rule.PrimaryActionData) == true)
          {
            if (rule.Enabled == true)
            {
              if (ShowMessages == true)
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_PRIACTIONNOTCONFIGURED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              return false;
            }
            else
            {
              if (ShowMessages == true)
              {
                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_PRIACTIONNOTCONFIGURED"), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                  return false;
                }
              }
            }
          }
        }

        // Iterates DefaultSortedItems, the same sequence GetNextStep stores.
        foreach (IAction action in Installation.Actions.DefaultSortedItems)
        {
          if (action.Selected == true && action.NeedData == true && action.HasData == false)
          {
            if (rule.Enabled == true)
            {
              if (ShowMessages == true)
              {
                MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_ACTIONNOTCONFIGURED", action.Name), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              return false;
            }
            else
            {
              if (ShowMessages == true)
              {
                if (MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_RULES_WIZARD_STEP8_VALIDATION_NOTALLSECACTIONSCONFIGURED", action.Name), ResourceUtils.GetString("MSGBOX_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                  return false;
                }
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        // Any exception during validation is shown and reported as invalid data.
        frmException frm = new frmException(exc);
        frm.ShowDialog();

        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds a fresh previous page on every call. If construction fails, the dialog is shown and
    /// null is returned.
    /// </summary>
    public override ucBaseWizard GetPrevStep()
    {
      try
      {
        return (new ucStep6());
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }

      return null;
    }

    public override void Leaving()
    {
      if (PropertiesMode == false)
      {
        frmWizard frmWizard = FindForm() as frmWizard;

        // Removal works with a new delegate because delegates for the same static method compare
        // equal.
        frmWizard.DescriptionControl.RangeClick -= new RangeClickEventHandler(ComponentRuleDescriptionUtils.Description_RangeClick);
      }
    }

    /// <summary>
    /// Stores the rule row first, using NextOrderId. The returned rule then replaces the local
    /// variable, so the user, condition and action rows that follow refer to the stored rule. Each
    /// table object is disposed as soon as its rows are written.
    /// </summary>
    public override ucBaseWizard GetNextStep()
    {
      try
      {
        using (TableRule tableRule = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
        {
          IRule rule = (IRule)ItemDataList.Object;

          // RuleDescription, a base-class value, is stored as a separate column next to the
          // Description typed on this page.
          rule = tableRule.AddRule(Installation.User,
                                  rule.Folder,
                                  tableRule.NextOrderId,
                                  rule.Name,
                                  rule.Description,
                                  RuleDescription,
                                  rule.Type,
                                  rule.Enabled,
                                  rule.ProcessNext,
                                  rule.AllUsers,
                                  rule.HasUserExclude,
                                  rule.Direction,
                                  rule.HasConditions,
                                  rule.ConditionOperator,
                                  rule.HasExceptions,
                                  rule.ExceptionOperator,
                                  rule.Schedule,
                                  rule.PrimaryAction,
                                  rule.PrimaryActionData,
                                  rule.HasSecondaryActions,
                                  rule.Log);

          // User rows are written only when the rule is not for all users or has exclusions.
          // Example: AllUsers true and HasUserExclude false writes no user rows. When either flag
          // applies, both lists are written if present.
          if (rule.AllUsers == false || rule.HasUserExclude == true)
          {
            using (TableRuleUser tableRuleUser = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
            {
              if (ItemDataList.AdditionalObjects.ContainsKey("USERS") == true)
              {
                // The stored value is enumerated untyped, and each element is cast to
                // ILicensedUser. An element of another type throws InvalidCastException, which the
                // catch handles.
                foreach (ILicensedUser user in (System.Collections.IEnumerable)ItemDataList.AdditionalObjects["USERS"])
                {
                  tableRuleUser.AddRuleUser(Installation.User, rule, user, RuleUserScopeEnum.NORMAL);
                }
              }

              if (ItemDataList.AdditionalObjects.ContainsKey("EXCLUDE_USERS") == true)
              {
                foreach (ILicensedUser user in (System.Collections.IEnumerable)ItemDataList.AdditionalObjects["EXCLUDE_USERS"])
                {
                  tableRuleUser.AddRuleUser(Installation.User, rule, user, RuleUserScopeEnum.EXCLUDE);
                }
              }
            }
          }

          using (TableRuleCondition tableRuleCondition = new TableRuleCondition(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            // One condition entry can produce two rows, one as a condition and one as an
            // exception, each with its own constant and data.
            foreach (ICondition condition in Installation.Conditions.Items)
            {
              if (condition.ConditionSelected == true)
              {
                tableRuleCondition.AddRuleCondition(Installation.User, 
                                                    rule,
                                                    RuleConditionTypeEnum.RULE_CONDITION,
                                                    condition.ConditionConstant,
                                                    condition.ConditionData);
              }

              if (condition.ExceptionSelected == true)
              {
                tableRuleCondition.AddRuleCondition(Installation.User,
                                                    rule,
                                                    RuleConditionTypeEnum.RULE_EXCEPTION,
                                                    condition.ExceptionConstant,
                                                    condition.ExceptionData);
              }
            }
          }

          using (TableRuleAction tableRuleAction = new TableRuleAction(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
          {
            foreach (IAction action in Installation.Actions.DefaultSortedItems)
            {
              if (action.Selected == true)
              {
                // Each row keeps the action's OrderId, so the stored rule preserves the action
                // order.
                tableRuleAction.AddRuleAction(Installation.User,
                                              rule,
                                              action.OrderId,
                                              action.Constant,
                                              action.Data);
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
        return this;
      }

      // Returning null signals that there is no step after this one. An error while saving returns
      // this step after the exception dialog, so the wizard stays open; rows written before the
      // failure stay stored.
      return null;
    }

    /// <summary>
    /// Passes this page and the clicked range to the shared rule-description dialog helper. Errors
    /// are shown rather than thrown.
    /// </summary>
    private void txtRuleDesc_RangeClick(object sender, RangeClickEventArgs e)
    {
      try
      {
        ComponentRuleDescriptionUtils.ShowRuleDescriptionDialog(this, e);
      }
      catch (Exception exc)
      {
        frmException frm = new frmException(exc);
        frm.ShowDialog();
      }
    }

    /// <summary>
    /// Controls docked Top stack in reverse order of Controls.Add, so lblRuleName, added last, sits
    /// at the top (y 0) and chkProcessNext at the bottom (y 132). The name field accepts up to 100
    /// characters and the multiline description up to 200.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStep7));
      this.panelClient = new System.Windows.Forms.Panel();
      this.picCaption = new System.Windows.Forms.PictureBox();
      this.winPanel1 = new Xceed.Editors.WinPanel();
      this.chkProcessNext = new Xceed.Editors.WinCheckBox();
      this.chkEnable = new Xceed.Editors.WinCheckBox();
      this.winPanel2 = new Xceed.Editors.WinPanel();
      this.txtDesc = new Xceed.Editors.WinTextBox();
      this.lblRuleDesc = new System.Windows.Forms.Label();
      this.panelSep1 = new System.Windows.Forms.Panel();
      this.txtRuleName = new Xceed.Editors.WinTextBox();
      this.lblRuleName = new System.Windows.Forms.Label();
      this.panelClient.SuspendLayout();
      this.winPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDesc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRuleName)).BeginInit();
      this.SuspendLayout();
      // 
      // panelClient
      // 
      this.panelClient.Controls.Add(this.picCaption);
      this.panelClient.Controls.Add(this.winPanel1);
      this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelClient.Location = new System.Drawing.Point(0, 0);
      this.panelClient.Name = "panelClient";
      this.panelClient.Size = new System.Drawing.Size(492, 244);
      this.panelClient.TabIndex = 0;
      // 
      // picCaption
      // 
      this.picCaption.Image = ((System.Drawing.Image)(resources.GetObject("picCaption.Image")));
      this.picCaption.Location = new System.Drawing.Point(168, 188);
      this.picCaption.Name = "picCaption";
      this.picCaption.Size = new System.Drawing.Size(28, 32);
      this.picCaption.TabIndex = 8;
      this.picCaption.TabStop = false;
      this.picCaption.Visible = false;
      // 
      // winPanel1
      // 
      this.winPanel1.Controls.Add(this.chkProcessNext);
      this.winPanel1.Controls.Add(this.chkEnable);
      this.winPanel1.Controls.Add(this.winPanel2);
      this.winPanel1.Controls.Add(this.txtDesc);
      this.winPanel1.Controls.Add(this.lblRuleDesc);
      this.winPanel1.Controls.Add(this.panelSep1);
      this.winPanel1.Controls.Add(this.txtRuleName);
      this.winPanel1.Controls.Add(this.lblRuleName);
      this.winPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel1.Location = new System.Drawing.Point(0, 0);
      this.winPanel1.Name = "winPanel1";
      this.winPanel1.Size = new System.Drawing.Size(492, 156);
      this.winPanel1.TabIndex = 0;
      this.winPanel1.UIStyle = Xceed.UI.UIStyle.VisualStudio2008;
      // 
      // chkProcessNext
      // 
      this.chkProcessNext.Checked = false;
      this.chkProcessNext.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkProcessNext.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkProcessNext.Location = new System.Drawing.Point(0, 132);
      this.chkProcessNext.Name = "chkProcessNext";
      this.chkProcessNext.Size = new System.Drawing.Size(492, 20);
      this.chkProcessNext.TabIndex = 32;
      this.chkProcessNext.Text = "process next";
      this.chkProcessNext.UIStyle = Xceed.UI.UIStyle.VisualStudio2008;
      // 
      // chkEnable
      // 
      this.chkEnable.Checked = false;
      this.chkEnable.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.chkEnable.Dock = System.Windows.Forms.DockStyle.Top;
      this.chkEnable.Location = new System.Drawing.Point(0, 112);
      this.chkEnable.Name = "chkEnable";
      this.chkEnable.Size = new System.Drawing.Size(492, 20);
      this.chkEnable.TabIndex = 31;
      this.chkEnable.Text = "enable";
      this.chkEnable.UIStyle = Xceed.UI.UIStyle.VisualStudio2008;
      // 
      // winPanel2
      // 
      this.winPanel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.winPanel2.Location = new System.Drawing.Point(0, 108);
      this.winPanel2.Name = "winPanel2";
      this.winPanel2.Size = new System.Drawing.Size(492, 4);
      this.winPanel2.TabIndex = 25;
      // 
      // txtDesc
      // 
      this.txtDesc.Controls.Add(this.txtDesc.TextBoxArea);
      this.txtDesc.DropDownButton = null;
      this.txtDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtDesc.Location = new System.Drawing.Point(0, 56);
      this.txtDesc.Name = "txtDesc";
      this.txtDesc.Size = new System.Drawing.Size(492, 52);
      this.txtDesc.TabIndex = 24;
      // 
      // txtDesc.TextBoxArea
      // 
      this.txtDesc.TextBoxArea.AcceptsReturn = true;
      this.txtDesc.TextBoxArea.MaxLength = 200;
      this.txtDesc.TextBoxArea.Multiline = true;
      this.txtDesc.TextBoxArea.Name = "";
      this.txtDesc.TextBoxArea.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtDesc.TextBoxArea.SelectOnFocus = true;
      this.txtDesc.TextBoxArea.TabIndex = 0;
      // 
      // lblRuleDesc
      // 
      this.lblRuleDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblRuleDesc.Location = new System.Drawing.Point(0, 40);
      this.lblRuleDesc.Name = "lblRuleDesc";
      this.lblRuleDesc.Size = new System.Drawing.Size(492, 16);
      this.lblRuleDesc.TabIndex = 23;
      this.lblRuleDesc.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERDESC";
      // 
      // panelSep1
      // 
      this.panelSep1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSep1.Location = new System.Drawing.Point(0, 36);
      this.panelSep1.Name = "panelSep1";
      this.panelSep1.Size = new System.Drawing.Size(492, 4);
      this.panelSep1.TabIndex = 22;
      // 
      // txtRuleName
      // 
      this.txtRuleName.Controls.Add(this.txtRuleName.TextBoxArea);
      this.txtRuleName.DropDownButton = null;
      this.txtRuleName.Dock = System.Windows.Forms.DockStyle.Top;
      this.txtRuleName.Location = new System.Drawing.Point(0, 16);
      this.txtRuleName.Name = "txtRuleName";
      this.txtRuleName.Size = new System.Drawing.Size(492, 20);
      this.txtRuleName.TabIndex = 20;
      // 
      // txtRuleName.TextBoxArea
      // 
      this.txtRuleName.TextBoxArea.MaxLength = 100;
      this.txtRuleName.TextBoxArea.Name = "";
      this.txtRuleName.TextBoxArea.SelectOnFocus = true;
      this.txtRuleName.TextBoxArea.TabIndex = 0;
      // 
      // lblRuleName
      // 
      this.lblRuleName.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblRuleName.Location = new System.Drawing.Point(0, 0);
      this.lblRuleName.Name = "lblRuleName";
      this.lblRuleName.Size = new System.Drawing.Size(492, 16);
      this.lblRuleName.TabIndex = 19;
      this.lblRuleName.Text = "PP30_FILTERS_WIZARD_STEP3_LBLFILTERNAME";
      // 
      // ucStep7
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.panelClient);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStep7";
      this.Size = new System.Drawing.Size(492, 244);
      this.panelClient.ResumeLayout(false);
      this.winPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtDesc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRuleName)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
