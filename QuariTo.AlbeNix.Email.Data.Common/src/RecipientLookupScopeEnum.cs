namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Directory search depth for recipient lookups.
	/// </summary>
	public enum RecipientLookupScopeEnum {
		OneLevel = 1,
		Subtree = 2,
		// Names the callers use for the members above.
		OU = OneLevel, SubTree = Subtree, Subdomains = Subtree, ThisDomain = OneLevel,
	}
}
