namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// PollNow is set apart from Normal at 9.
	/// </summary>
	public enum Pop3TypeEnum {
		Normal = 1,
		PollNow = 9,
		// Names the callers use for the members above.
		Direct = Normal, Immediate = PollNow, RecipientOnly = Normal, Standard = Normal,
	}
}
