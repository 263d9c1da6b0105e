namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Values are stored as numbers, so they must not be renumbered.
	/// </summary>
	public enum LicenseProductTypeEnum {
		A = 0,
		B = 1,
		C = 2,
		D = 3,
		G = 4,
		H = 5,
		F = 6,
        I = 7,
		// Names the callers use for the members above: the licence types of the letters (the
		// evaluation kinds are A, the Small Business Server licence H, maintenance the Email product's I).
		Evaluation = A, EvaluationArchiver = A, TrialForFamilyID = A, Production = B, AdditionalUsers = C,
		NotForResale = D, Promotion = G, StickerBeggarsSoftware = H, Maintenance = I,
		// No letter: what the admin's licence object holds when the decoder names no licence.
		Unknown = 1009,
	}
}
