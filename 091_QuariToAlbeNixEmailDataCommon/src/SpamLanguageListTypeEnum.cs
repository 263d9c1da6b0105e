namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SpamLanguageListTypeEnum
	{
		/// <summary>
		/// OnlyListed is 0, so it is the default for an unset value.
		/// </summary>
		OnlyListed = 0,
		AllExceptListed,
		// Names the callers use that the members above lack.
		AcceptLanguage = 1000, AcceptOnlyMessage = 1001, DenyLanguage = 1002, Exclude = 1003, Include = 1004,
		LanguageList = 1005, RejectMessages = 1006, WhiteList = 1007,
	}
}
