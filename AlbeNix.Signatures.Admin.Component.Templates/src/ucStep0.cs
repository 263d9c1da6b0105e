using QuariTo.AlbeNix.Signatures.Admin.Common;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The wizard's welcome step.
	/// </summary>
	public class ucStep0 : ucBaseWelcomeStep
	{
		public ucStep0() : base("PP4_TEMPLATES_WIZARD_STEP0_LBLTITLE", "PP4_TEMPLATES_WIZARD_STEP0_LBLDESC", 4)
		{
		}

		public override ucBaseWizard GetNextStep()
		{
			return new ucStep1();
		}
	}
}
