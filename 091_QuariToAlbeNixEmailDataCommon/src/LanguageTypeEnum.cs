namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one language type is defined.
	/// </summary>
	public enum LanguageTypeEnum {
		#region Enum Elements
		Standard = 1,
		#endregion
	}
}
