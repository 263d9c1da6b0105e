/*
 * Sorts spam characteristic components into three parameter kinds, numbered 0, 1 and 2.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SpamCharComponentTypeEnum
	{
		NoParameters = 0,
		HasParameters = 1,
		/// <summary>
		/// NeedParameters (2) has no alias, while NUMERICAL here means HasParameters (1).
		/// </summary>
		NeedParameters = 2,
		// Names the callers use for the members above.
		None = NoParameters, NoMoreParameters = NoParameters, Regular = NoParameters, Simple = NoParameters, Straightforward = NoParameters,
		NewOnly = NoParameters, ScoringPattern = NoParameters, SAC_NONPARAMS = NoParameters,
		Content = HasParameters, SpamCharComponentWithParameters = HasParameters, Drop = HasParameters, NUMERICAL = HasParameters,
		Percent = HasParameters, Triggered_By_Recipient = HasParameters,
	}
}
