using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The component's task pad: its rules, with New, Properties and Delete, and Settings: the
	/// component's settings page (the Google Apps domain and credentials that the engine uses).
	/// </summary>
	public class ucDefTaskpad : ucBaseRuleTaskpad
	{
		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_GOOGLEAPPS", RuleTypeEnum.GoogleApps)
		{
			AddSettings("PP4_GOOGLEAPPS_COMPONENT_NAME", "PP4_EMAILPLATFORMS_STEP_GA_TITLE", "PP4_EMAILPLATFORMS_STEP_GA_TITLEDESC");
		}
	}
}
