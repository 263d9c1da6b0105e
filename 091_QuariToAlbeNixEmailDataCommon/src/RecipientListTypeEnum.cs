namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// How a recipient list is rendered as text.
	/// </summary>
	public enum RecipientListTypeEnum {
		DisplayNameAndEmailAddress = 1,
		EmailAddressOnly = 2,
		DisplayNameOnly = 3,
	}
}
