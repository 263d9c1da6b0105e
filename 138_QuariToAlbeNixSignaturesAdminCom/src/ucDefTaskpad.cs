using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The component's task pad: its rules, with New, Properties and Delete, and Settings: the
	/// component's settings page (the Office 365 administrator account that the engine uses).
	/// </summary>
	public class ucDefTaskpad : ucBaseRuleTaskpad
	{
		protected Button btnSettings = new Button();

		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_OFFICE365", RuleTypeEnum.Office365)
		{
			btnSettings.Text = ResourceUtils.GetString("BTN_SETTINGS");
			btnSettings.AutoSize = true;
			btnSettings.Click += delegate { Settings(); };
			btnDel.Parent.Controls.Add(btnSettings);
		}

		private void Settings()
		{
			if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages("SETTINGS"), Folder,
				ResourceUtils.GetString("PP4_OFFICE365_COMPONENT_NAME"), ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLE"),
				ResourceUtils.GetString("PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLEDESC"), "", "", false))
				UpdateInformation();
		}

		public override void UpdateSecurity()
		{
			base.UpdateSecurity();
			btnSettings.Enabled = Permissions == null || Permissions.Edit;
		}
	}
}
