namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one language type is defined.
	/// </summary>
	public enum LanguageTypeEnum {
		#region Enum Elements
		Standard = 1,
		#endregion
		// Names the callers use for the members above.
		Any = Standard, Appliable = Standard, Normal = Standard, UserLanguage = Standard,
	}
}
