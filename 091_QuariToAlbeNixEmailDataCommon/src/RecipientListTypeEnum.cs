namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// How a recipient list is rendered as text.
	/// </summary>
	public enum RecipientListTypeEnum {
		DisplayNameAndEmailAddress = 1,
		EmailAddressOnly = 2,
		DisplayNameOnly = 3,
		// Names the callers use that the members above lack.
		AddressOnly = 1000, CommaSemiColonSeparated = 1001, CommaSeparated = 1002, DisplayName = 1003, Email = 1004,
		EmailAddress = 1005, EmailAddressCollectionOutlook = 1006, EmailAddressThisLine = 1007, Friendly = 1008,
		MailAddresses = 1009, NoNameCommaDelimited = 1010, RECIP_LIST_ADDRESSES = 1011, RawAddresses = 1012,
		RawNames = 1013, RecipientAndRealRecipient = 1014, Semicolon = 1015, Simple = 1016, UINameThisLine = 1017,
	}
}
