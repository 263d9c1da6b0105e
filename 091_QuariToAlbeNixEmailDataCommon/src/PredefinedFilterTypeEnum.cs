namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kinds of predefined filter lists.
	/// </summary>
	public enum PredefinedFilterTypeEnum {
		None = 0,
		WhitelistEmail = 1,
		BlacklistEmail = 2,
		WhitelistWordPhrase = 3,
		BlacklistWordPhrase = 4,
	}
}
