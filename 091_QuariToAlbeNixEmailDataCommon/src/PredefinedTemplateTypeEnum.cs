namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kinds of predefined templates.
	/// </summary>
	public enum PredefinedTemplateTypeEnum {
		None = 0,
		ChallengeRespone = 1,
	}
}
