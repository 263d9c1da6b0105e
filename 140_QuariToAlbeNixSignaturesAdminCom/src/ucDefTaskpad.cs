using System.Collections.Generic;
using System.Windows.Forms;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The task pad of the templates: every signature template, with New, Properties and Delete,
	/// and Settings: the component's settings pages (the merge fields that the editor inserts).
	/// </summary>
	public class ucDefTaskpad : ucBaseListTaskpad
	{
		protected Button btnSettings = new Button();

		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_TEMPLATES")
		{
			btnSettings.Text = ResourceUtils.GetString("BTN_SETTINGS");
			btnSettings.AutoSize = true;
			btnSettings.Click += delegate { Settings(); };
			btnDel.Parent.Controls.Add(btnSettings);
		}

		private void Settings()
		{
			if (Folder.ItemProperties(FindForm(), Folder.Component.GetPropertyPages("SETTINGS"), Folder,
				ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_CAPTION"), ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLE"),
				ResourceUtils.GetString("PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLEDESC"), "", "", false))
				UpdateInformation();
		}

		public override void UpdateSecurity()
		{
			base.UpdateSecurity();
			btnSettings.Enabled = Permissions == null || Permissions.Edit;
		}

		protected override IEnumerable<object> LoadItems()
		{
			using (TableTemplate t = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
			{
				t.FlushCache();
				return t.Templates.ConvertAll<object>(x => x);
			}
		}

		protected override string ItemName(object item) { return ((ITemplate)item).Name; }
		protected override string ItemDescription(object item) { return ((ITemplate)item).Description; }

		protected override void DeleteItem(object item)
		{
			using (TableTemplate t = new TableTemplate(Installation, Installation.AlbeNixComputer.Pipes.Configuration))
				t.DeleteTemplate((ITemplate)item);
		}
	}
}
