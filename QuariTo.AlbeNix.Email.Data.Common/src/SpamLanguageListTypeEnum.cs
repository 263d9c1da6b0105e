namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SpamLanguageListTypeEnum
	{
		/// <summary>
		/// OnlyListed is 0, so it is the default for an unset value.
		/// </summary>
		OnlyListed = 0,
		AllExceptListed,
		// Names the callers use for the members above.
		AcceptLanguage = OnlyListed, AcceptOnlyMessage = OnlyListed, DenyLanguage = AllExceptListed, Exclude = AllExceptListed, Include = OnlyListed,
		LanguageList = AllExceptListed, RejectMessages = AllExceptListed, WhiteList = OnlyListed,
	}
}
