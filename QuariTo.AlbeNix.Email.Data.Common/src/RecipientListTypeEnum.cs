/*
 * Three list formats numbered 1 to 3, used by IRecipientList.Format.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum RecipientListTypeEnum {
		DisplayNameAndEmailAddress = 1,
		EmailAddressOnly = 2,
		DisplayNameOnly = 3,
		// Names the callers use for the members above.
		AddressOnly = EmailAddressOnly, CommaSemiColonSeparated = EmailAddressOnly, Email = EmailAddressOnly,
		EmailAddress = EmailAddressOnly, EmailAddressThisLine = EmailAddressOnly, MailAddresses = EmailAddressOnly,
		NoNameCommaDelimited = EmailAddressOnly, RECIP_LIST_ADDRESSES = EmailAddressOnly,
		RawAddresses = EmailAddressOnly, Semicolon = EmailAddressOnly, Simple = EmailAddressOnly,
		CommaSeparated = DisplayNameAndEmailAddress, EmailAddressCollectionOutlook = DisplayNameAndEmailAddress,
		RecipientAndRealRecipient = DisplayNameAndEmailAddress, DisplayName = DisplayNameOnly,
		Friendly = DisplayNameOnly, RawNames = DisplayNameOnly, UINameThisLine = DisplayNameOnly,
	}
}
