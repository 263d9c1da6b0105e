using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The component's task pad: its rules, with New, Properties and Delete.
	/// </summary>
	public class ucDefTaskpad : ucBaseRuleTaskpad
	{
		public ucDefTaskpad(StatusBarUpdateEventHandler statusbarEventHandler)
			: base(statusbarEventHandler, "PP4_OUTLOOK", RuleTypeEnum.Outlook)
		{
		}
	}
}
