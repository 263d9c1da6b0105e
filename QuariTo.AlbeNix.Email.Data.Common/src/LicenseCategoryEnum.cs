namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The licence category.
	/// </summary>
	public enum LicenseCategoryEnum {
		Product = 0,
		AddOn = 1,
		Maintenance = 2,
		// Names the callers use for the members above.
		User = Product,
	}
}
