using System.Collections.Generic;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The task pad of the templates: every signature template, with New, Properties and Delete,
	/// and Settings: the component's settings pages (the merge fields that the editor inserts).
	/// </summary>
	public class ucDefTaskpad : ucBaseListTaskpad
	{
		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_TEMPLATES")
		{
			AddSettings("PP4_TEMPLATES_FRMMESSAGEFIELDS_CAPTION", "PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLE", "PP4_TEMPLATES_FRMMESSAGEFIELDS_LBLTITLEDESC");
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
