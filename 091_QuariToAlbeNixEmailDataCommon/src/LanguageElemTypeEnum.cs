namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one element type is defined.
	/// </summary>
	public enum LanguageElemTypeEnum {
		#region Enum Elements
		Standard = 1,
		#endregion
	}
}
