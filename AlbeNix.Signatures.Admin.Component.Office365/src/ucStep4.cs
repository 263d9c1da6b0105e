using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Admin.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using Settings = QuariTo.AlbeNix.Signatures.Common.Settings;

namespace QuariTo.AlbeNix.Signatures.Admin.Component
{
	/// <summary>
	/// The wizard's last step: the rule's name; Finish saves the rule and reloads the Office365 engine.
	/// </summary>
	public class ucStep4 : ucBaseRuleNameStep
	{
		public ucStep4() : base("PP4_OFFICE365")
		{
		}

		public override ucBaseWizard GetPrevStep()
		{
			return new ucStep3();
		}

		protected override void ReloadEngine()
		{
			((IEngineProcessor)RemoteUtils.Connect(Installation.Computer, typeof(QuariTo.AlbeNix.Signatures.Engine.Office365.Processor),
				Settings.CommonSettings.Default.UseNetSecurity)).Reload();
		}
	}
}
