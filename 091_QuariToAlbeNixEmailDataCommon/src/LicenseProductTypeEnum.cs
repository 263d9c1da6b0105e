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
		// Names the callers use that the members above lack.
		AdditionalUsers = 1000, Evaluation = 1001, EvaluationArchiver = 1002, Maintenance = 1003,
		NotForResale = 1004, Production = 1005, Promotion = 1006, StickerBeggarsSoftware = 1007,
		TrialForFamilyID = 1008, Unknown = 1009,
	}
}
