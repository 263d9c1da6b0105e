namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kinds of predefined templates.
	/// </summary>
	public enum PredefinedTemplateTypeEnum {
		None = 0,
		ChallengeRespone = 1,
		// Names the callers use for the members above.
		ChallengeResponse = ChallengeRespone, CorporateReview = ChallengeRespone, Custom = None, Normal = None,
	}
}
