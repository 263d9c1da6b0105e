namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Directory search depth for recipient lookups.
	/// </summary>
	public enum RecipientLookupScopeEnum {
		OneLevel = 1,
		Subtree = 2,
		// Names the callers use that the members above lack.
		OU = 1000, SubTree = Subtree, Subdomains = 1001, ThisDomain = 1002,
	}
}
