namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kind of directory used for recipient lookup.
	/// </summary>
	public enum RecipientLookupTypeEnum {
		ActiveDirectory = 1,
		Exchange5_5 = 2,
		GenericLDAP = 3,
		Filter = 4,
	}
}
