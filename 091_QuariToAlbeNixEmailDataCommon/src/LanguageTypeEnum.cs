namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one language type is defined.
	/// </summary>
	public enum LanguageTypeEnum {
		#region Enum Elements
		Standard = 1,
		#endregion
		// Names the callers use that the members above lack.
		Any = 1000, Appliable = 1001, Normal = 1002, UserLanguage = 1003,
	}
}
