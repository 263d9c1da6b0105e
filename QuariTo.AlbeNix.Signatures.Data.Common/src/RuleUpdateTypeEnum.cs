namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// An enumeration of the different types of rule updates.
    /// </summary>
    public enum RuleUpdateTypeEnum	{
    	/// <summary>
    	/// Update the rule everyday.
    	/// </summary>
    	Daily		= 0,
    	/// <summary>
    	/// Update the rule once a week.
    	/// </summary>
    	Weekly		= 1,
    	/// <summary>
    	/// Update the rule once a month.
    	/// </summary>
    	Monthly		= 2,
    	// names the callers use for the members above
    	Days = Daily,
    	Months = Monthly
    }
}
