using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The wizard's template step.
	/// </summary>
	public class ucStep2 : ucBaseRuleTemplateStep
	{
		public ucStep2() : base("PP4_OFFICE365")
		{
		}

		public override ucBaseWizard GetPrevStep()
		{
			return new ucStep1();
		}

		public override ucBaseWizard GetNextStep()
		{
			return new ucStep3();
		}
	}
}
