namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleConditionTypeEnum
	{
		/// <summary>
		/// No explicit values, so Condition is 0 and Exception is 1; reordering changes both.
		/// </summary>
		Condition,
		Exception,
		// Names the callers use that the members above lack.
		Except = 1000, Exclusion = 1001, Inclusion = 1002, Normal = 1003, RULE_CONDITION = Condition,
		RULE_EXCEPTION = Exception,
	}
}
