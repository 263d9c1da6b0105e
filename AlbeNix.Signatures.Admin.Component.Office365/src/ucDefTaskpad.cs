using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The component's task pad: its rules, with New, Properties and Delete, and Settings: the
	/// component's settings page (the Office 365 administrator account that the engine uses).
	/// </summary>
	public class ucDefTaskpad : ucBaseRuleTaskpad
	{
		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_OFFICE365", RuleTypeEnum.Office365)
		{
			AddSettings("PP4_OFFICE365_COMPONENT_NAME", "PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLE", "PP4_EMAILPLATFORMS_STEP_OFFICE365_TITLEDESC");
		}
	}
}
