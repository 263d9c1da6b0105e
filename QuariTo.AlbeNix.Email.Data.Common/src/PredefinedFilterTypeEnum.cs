namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kinds of predefined filter lists.
	/// </summary>
	public enum PredefinedFilterTypeEnum {
		None = 0,
		WhitelistEmail = 1,
		BlacklistEmail = 2,
		WhitelistWordPhrase = 3,
		BlacklistWordPhrase = 4,
		// Names the callers use for the members above.
		AntiSpam_Bulk = BlacklistEmail, AntiSpam_Bulk_Content = BlacklistWordPhrase, AntiSpam_Regular = WhitelistEmail, AntiSpam_Regular_Content = WhitelistWordPhrase,
		// The names of the four built-in lists (the engine, the admin and the web pages each use their own).
		Black = BlacklistEmail, BlackList = BlacklistEmail, Blacklist = BlacklistEmail, EmailBlacklist = BlacklistEmail, blacklist = BlacklistEmail,
		White = WhitelistEmail, WhiteList = WhitelistEmail, Whitelist = WhitelistEmail, EmailWhitelist = WhitelistEmail, whitelist = WhitelistEmail,
		WordBlacklist = BlacklistWordPhrase, WordWhitelist = WhitelistWordPhrase,
		BlacktermList = BlacklistWordPhrase, Custom = None, DNBL = BlacklistEmail, DNWL = WhitelistEmail, EmailFrom = WhitelistEmail, Files = WhitelistWordPhrase, Global = BlacklistEmail,
		IBL = BlacklistWordPhrase, IWL = WhitelistWordPhrase, InternalEmail = BlacklistEmail, Keywords = BlacklistWordPhrase, UserWhitelistExclude = WhitelistEmail, WhitetermList = WhitelistWordPhrase,
	}
}
