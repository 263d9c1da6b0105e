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
		// Names the callers use that the members above lack.
		AntiSpam_Bulk = 1000, AntiSpam_Bulk_Content = 1001, AntiSpam_Regular = 1002, AntiSpam_Regular_Content = 1003,
		// The names of the four built-in lists (the engine, the admin and the web pages each use their own).
		Black = BlacklistEmail, BlackList = BlacklistEmail, Blacklist = BlacklistEmail, EmailBlacklist = BlacklistEmail, blacklist = BlacklistEmail,
		White = WhitelistEmail, WhiteList = WhitelistEmail, Whitelist = WhitelistEmail, EmailWhitelist = WhitelistEmail, whitelist = WhitelistEmail,
		WordBlacklist = BlacklistWordPhrase, WordWhitelist = WhitelistWordPhrase,
		BlacktermList = 1006, Custom = 1007, DNBL = 1008, DNWL = 1009, EmailFrom = 1011, Files = 1013, Global = 1014,
		IBL = 1015, IWL = 1016, InternalEmail = 1017, Keywords = 1018, UserWhitelistExclude = 1019, WhitetermList = 1022,
	}
}
