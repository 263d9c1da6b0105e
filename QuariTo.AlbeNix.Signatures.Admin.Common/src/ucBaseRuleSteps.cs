using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	/// <summary>
	/// The rule wizards' template step (ucStep2): the signature template the rule applies.
	/// resPrefix names the component's strings.
	/// </summary>
	public class ucBaseRuleTemplateStep : ucBaseWizard
	{
		private ComboBox comboTemplate = new ComboBox();
		private string _resPrefix;

		public ucBaseRuleTemplateStep(string resPrefix)
		{
			_resPrefix = resPrefix;
			Label lbl = new Label();
			lbl.Text = ResourceUtils.GetString(resPrefix + "_WIZARD_STEP2_LBLSIGNATURE");
			lbl.SetBounds(16, 16, 440, 20);
			comboTemplate.SetBounds(16, 40, 440, 22);
			comboTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
			comboTemplate.DisplayMember = "Name";
			Controls.AddRange(new Control[] { lbl, comboTemplate });
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			base.Init(out Title, out TitleDesc, out InformationText, out WizardImage, out PropertiesImage, out StepIndex, out StepCount, out EnableBack, out EnableNext);
			Title = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP2_LBLTITLE");
			TitleDesc = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP2_LBLTITLEDESC");
			StepIndex = 2;
			StepCount = 4;
			EnableBack = EnableNext = true;
			comboTemplate.Items.Clear();
			ITemplate current = (ItemDataList.Object as IRule).NewTemplate;
			using (TableTemplate t = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				foreach (ITemplate template in t.Templates)
				{
					comboTemplate.Items.Add(template);
					if (current != null && template.Id == current.Id)
						comboTemplate.SelectedItem = template;
				}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			if (comboTemplate.SelectedItem == null)
			{
				if (ShowMessages)
					MessageBox.Show(FindForm(), ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP2_VALIDATION_NOTEMPLATE"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			(ItemDataList.Object as IRule).NewTemplate = (ITemplate)comboTemplate.SelectedItem;
			return true;
		}

		public override bool SavePropertyData()
		{
			using (TableRule t = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				return t.UpdateRule(Installation.User, (IRule)ItemDataList.Object);
		}
	}

	/// <summary>
	/// The rule wizards' last step (ucStep4): name, description and enabled; Finish saves the rule with
	/// the users collected by the users step (AdditionalObjects "USERS") and lets the component reload
	/// its engine.
	/// </summary>
	public class ucBaseRuleNameStep : ucBaseWizard
	{
		private TextBox txtRuleName = new TextBox(), txtDesc = new TextBox();
		private CheckBox chkEnable = new CheckBox();
		private string _resPrefix;

		public ucBaseRuleNameStep(string resPrefix)
		{
			_resPrefix = resPrefix;
			Label lblName = new Label(), lblDesc = new Label();
			lblName.Text = ResourceUtils.GetString(resPrefix + "_WIZARD_STEP4_LBLRULENAME");
			lblDesc.Text = ResourceUtils.GetString(resPrefix + "_WIZARD_STEP4_LBLRULEDESC");
			chkEnable.Text = ResourceUtils.GetString(resPrefix + "_WIZARD_STEP4_CHKENABLE");
			lblName.SetBounds(16, 16, 440, 20);
			txtRuleName.SetBounds(16, 38, 440, 20);
			lblDesc.SetBounds(16, 68, 440, 20);
			txtDesc.SetBounds(16, 90, 440, 60);
			txtDesc.Multiline = true;
			chkEnable.SetBounds(16, 160, 440, 22);
			Controls.AddRange(new Control[] { lblName, txtRuleName, lblDesc, txtDesc, chkEnable });
		}

		/// <summary>Tells the component's engine that the rules changed.</summary>
		protected virtual void ReloadEngine() { }

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			base.Init(out Title, out TitleDesc, out InformationText, out WizardImage, out PropertiesImage, out StepIndex, out StepCount, out EnableBack, out EnableNext);
			Title = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP4_LBLTITLE");
			TitleDesc = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP4_LBLTITLEDESC");
			StepIndex = StepCount = 4;
			EnableBack = EnableNext = true;
			IRule rule = (IRule)ItemDataList.Object;
			txtRuleName.Text = rule.Name;
			txtDesc.Text = rule.Description;
			chkEnable.Checked = rule.Enabled;
		}

		public override bool ValidateData(bool ShowMessages)
		{
			IRule rule = (IRule)ItemDataList.Object;
			string error = null;
			if (txtRuleName.Text.Trim().Length == 0)
				error = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP4_VALIDATION_NONAME");
			else
				using (TableRule t = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
					if (t.RuleExists(Folder.Id, txtRuleName.Text, rule))
						error = ResourceUtils.GetString(_resPrefix + "_WIZARD_STEP4_VALIDATION_RULEEXISTS", txtRuleName.Text);
			if (error != null)
			{
				if (ShowMessages)
					MessageBox.Show(FindForm(), error, ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			rule.Name = txtRuleName.Text.Trim();
			rule.Description = txtDesc.Text;
			rule.Enabled = chkEnable.Checked;
			return true;
		}

		public override ucBaseWizard GetNextStep()
		{
			IRule item = (IRule)ItemDataList.Object;
			using (TableRule table = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				item = table.AddRule(Installation.User, item.Folder, item.Name, item.Description, item.Type, item.Enabled, item.HasUserExclude, item.NewTemplate, item.ReplyTemplate, item.UpdateSettings);
				using (TableRuleUser tableRuleUser = new TableRuleUser(table))
					if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
						foreach (IRuleUser user in (IEnumerable)ItemDataList.AdditionalObjects["USERS"])
							tableRuleUser.AddRuleUser(Installation.User, item, user.Type, user.Scope, user.Name, user.Guid, user.EmailAddress, user.AccountName, user.PathType, user.Credentials, user.Path, user.Filter, user.PathScope, user.Options);
			}
			ItemDataList.Object = item;
			Reload();
			return null;
		}

		public override bool SavePropertyData()
		{
			using (TableRule t = new TableRule(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				t.UpdateRule(Installation.User, (IRule)ItemDataList.Object);
			Reload();
			return true;
		}

		private void Reload()
		{
			try
			{
				ReloadEngine();
			}
			catch (Exception ex)
			{
				// The rule is saved; the engine picks it up at its next run when it can't be reached now.
				Installation.AlbeNixComputer.Log.Error("Engine reload failed", ex);
			}
		}
	}
}
