namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one element type is defined.
	/// </summary>
	public enum LanguageElemTypeEnum {
		#region Enum Elements
		Standard = 1,
		Binary = 2,
		// Names the callers use for Standard.
		Include = Standard,
		Normal = Standard,
		#endregion
	}
}
