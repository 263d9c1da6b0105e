using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuariTo.GoogleApps;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The wizard's users step: the Google Apps users and groups the rule applies to, picked from the
	/// domain (the PPS_GOOGLEAPPS_OPTIONS credentials) or entered by address. They go to the
	/// ItemDataList as "USERS"; in the properties the rule's users are replaced on OK.
	/// </summary>
	public class ucStep1 : ucBaseWizard
	{
		private ListBox listUsers = new ListBox();
		private TextBox txtAddress = new TextBox();

		public ucStep1()
		{
			Label lbl = new Label();
			lbl.Text = ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_LBLUSERS");
			lbl.SetBounds(16, 8, 440, 20);
			listUsers.SetBounds(16, 30, 440, 150);
			listUsers.FormattingEnabled = true;
			listUsers.Format += delegate(object s, ListControlConvertEventArgs e)
			{
				IRuleUser u = (IRuleUser)e.ListItem;
				e.Value = u.Name == u.EmailAddress ? u.Name : u.Name + " <" + u.EmailAddress + ">";
			};
			txtAddress.SetBounds(16, 188, 250, 22);
			Button btnAdd = new Button(), btnBrowse = new Button(), btnRemove = new Button();
			btnAdd.Text = ResourceUtils.GetString("BTN_ADD");
			btnBrowse.Text = ResourceUtils.GetString("BTN_BROWSE");
			btnRemove.Text = ResourceUtils.GetString("BTN_REMOVE");
			btnAdd.SetBounds(272, 186, 58, 24);
			btnBrowse.SetBounds(334, 186, 58, 24);
			btnRemove.SetBounds(396, 186, 60, 24);
			btnAdd.Click += delegate { AddAddress(); };
			btnBrowse.Click += delegate { Browse(); };
			btnRemove.Click += delegate { if (listUsers.SelectedItem != null) listUsers.Items.Remove(listUsers.SelectedItem); };
			Controls.AddRange(new Control[] { lbl, listUsers, txtAddress, btnAdd, btnBrowse, btnRemove });
		}

		public override void Init(out string Title, out string TitleDesc, out string InformationText, out Image WizardImage, out Image PropertiesImage, out int StepIndex, out int StepCount, out bool EnableBack, out bool EnableNext)
		{
			base.Init(out Title, out TitleDesc, out InformationText, out WizardImage, out PropertiesImage, out StepIndex, out StepCount, out EnableBack, out EnableNext);
			Title = ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_LBLTITLE");
			TitleDesc = ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_LBLTITLEDESC");
			StepIndex = 1;
			StepCount = 4;
			EnableNext = true;
			if (ItemDataList.Object == null)
				ItemDataList.Object = new TableRule.Rule(Folder.Installation, Folder, -1, "", "", RuleTypeEnum.GoogleApps, true, false, null, null,
					System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, new RuleUpdateSettingsEx(),
					new UserModification(Installation.User), new UserModification(Installation.User));
			if (ItemDataList.AdditionalObjects.ContainsKey("USERS"))
				foreach (IRuleUser u in (List<object>)ItemDataList.AdditionalObjects["USERS"])
					listUsers.Items.Add(u);
		}

		// As group expansion stores a member: the account is the login name (a group's id), the path its domain.
		private void Add(UserTypeEnum type, string name, string email, string account, string domain)
		{
			listUsers.Items.Add(new TableRuleUser.RuleUser(Installation, ItemDataList.Object as IRule, -1, type, RuleUserScopeEnum.Include,
				name, Guid.NewGuid(), email, account, UserPathTypeEnum.GoogleApps, null, domain, null, PathScopeEnum.Unknown, UserOptionsEnum.None,
				new UserModification(Installation.User), new UserModification(Installation.User)));
		}

		private void AddAddress()
		{
			string address = txtAddress.Text.Trim();
			if (address.IndexOf('@') <= 0)
			{
				MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_VALIDATION_INVALIDADDRESS", address), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			QuariTo.Common.EmailAddress parsed = new QuariTo.Common.EmailAddress(address);
			Add(UserTypeEnum.User, address, address, parsed.EmailLocalPart, parsed.EmailDomain);
			txtAddress.Text = "";
		}

		private void Browse()
		{
			List<QuariTo.Common.ICredentials> credentials = new List<QuariTo.Common.ICredentials>();
			using (TableSettings t = new TableSettings(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				ISetting setting = t.GetSettingByName("PPS_GOOGLEAPPS_OPTIONS");
				if (setting != null)
					credentials = ((IGoogleAppsOptions)setting.Data).GetCredentialsList();
			}
			using (frmSelectGoogleAppsUser frm = new frmSelectGoogleAppsUser(credentials))
			{
				// The users already chosen are left out; with Shift held the list is read past the cache.
				try
				{
					using (new QuariTo.Common.SleepCursor(FindForm()))
					{
						frm.FillList(ChosenUsers(), Control.ModifierKeys != Keys.Shift && Installation.GetSystemParameter("SYS_GOOGLEAPPS_USER_CACHE", false));
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_FAILED_TO_READ_USERS", ex.Message), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				if (frm.ShowDialog(FindForm()) != DialogResult.OK)
					return;
				foreach (GoogleAppsObject o in frm.SelectedObjects)
					Add(o.Type == GoogleAppsObjectTypeEnum.Group ? UserTypeEnum.Group : UserTypeEnum.User, o.Name, o.EmailAddress, o.Id, o.Domain);
			}
		}

		public override bool ValidateData(bool ShowMessages)
		{
			if (listUsers.Items.Count == 0)
			{
				if (ShowMessages)
					MessageBox.Show(FindForm(), ResourceUtils.GetString("PP4_GOOGLEAPPS_WIZARD_STEP1_VALIDATION_NOUSERSELECTED"), ResourceUtils.GetString("MSGBOX_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			ItemDataList.AdditionalObjects["USERS"] = ChosenUsers();
			return true;
		}

		private List<object> ChosenUsers()
		{
			List<object> users = new List<object>();
			foreach (object u in listUsers.Items)
				users.Add(u);
			return users;
		}

		public override ucBaseWizard GetNextStep()
		{
			return new ucStep2();
		}

		public override bool LoadPropertyData(object Item)
		{
			ItemDataList.Object = Item;
			ItemDataList.Created = ((IRule)Item).Created;
			ItemDataList.LastModified = ((IRule)Item).LastModified;
			using (TableRuleUser t = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				ItemDataList.AdditionalObjects["USERS"] = t.RuleUsers((IRule)Item).ConvertAll<object>(u => u);
			return true;
		}

		public override bool SavePropertyData()
		{
			IRule rule = (IRule)ItemDataList.Object;
			using (TableRuleUser t = new TableRuleUser(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				t.DeleteAllRuleUsers(rule);
				foreach (IRuleUser u in (List<object>)ItemDataList.AdditionalObjects["USERS"])
					t.AddRuleUser(Installation.User, rule, u.Type, u.Scope, u.Name, u.Guid, u.EmailAddress, u.AccountName, u.PathType, u.Credentials, u.Path, u.Filter, u.PathScope, u.Options);
			}
			return true;
		}
	}
}
