namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleConditionTypeEnum
	{
		/// <summary>
		/// No explicit values, so Condition is 0 and Exception is 1; reordering changes both.
		/// </summary>
		Condition,
		Exception,
		// Names the callers use for the members above.
		Except = Exception, Exclusion = Exception, Inclusion = Condition, Normal = Condition, RULE_CONDITION = Condition,
		RULE_EXCEPTION = Exception,
	}
}
