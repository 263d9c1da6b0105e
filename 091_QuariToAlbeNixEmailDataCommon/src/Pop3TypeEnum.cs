namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// PollNow is set apart from Normal at 9.
	/// </summary>
	public enum Pop3TypeEnum {
		Normal = 1,
		PollNow = 9,
		// Names the callers use that the members above lack.
		Direct = 1000, Immediate = 1001, RecipientOnly = 1002, Standard = 1003,
	}
}
