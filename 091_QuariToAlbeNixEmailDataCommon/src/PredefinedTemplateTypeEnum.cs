namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kinds of predefined templates.
	/// </summary>
	public enum PredefinedTemplateTypeEnum {
		None = 0,
		ChallengeRespone = 1,
		// Names the callers use that the members above lack.
		ChallengeResponse = ChallengeRespone, CorporateReview = 1000, Custom = None, Normal = None,
	}
}
