namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleUserScopeEnum
	{
		/// <summary>
		/// Include is 0, so it is the default for an unset value.
		/// </summary>
		Include = 0,
		Exclude = 1,
	}
}
