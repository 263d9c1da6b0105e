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
	}
}
