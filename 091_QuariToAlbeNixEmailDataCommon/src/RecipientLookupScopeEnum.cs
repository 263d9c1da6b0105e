namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Directory search depth for recipient lookups.
	/// </summary>
	public enum RecipientLookupScopeEnum {
		OneLevel = 1,
		Subtree = 2
	}
}
