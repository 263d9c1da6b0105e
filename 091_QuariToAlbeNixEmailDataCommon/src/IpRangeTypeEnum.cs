namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Standard is a plain IP range; the other values are list types.
	/// </summary>
	public enum IpRangeTypeEnum {
		Standard = 1,
		WhitelistIP = 2,
		BlacklistIP = 3,
		// Names the callers use that the members above lack.
		// The block and allow lists under the names that the engine, the admin, the rules and the web pages use,
		// and the IP component's ranges (Spam), which the engine's range check reads as Group.
		Black = BlacklistIP, BlackList = BlacklistIP, Blacklist = BlacklistIP, Block = BlacklistIP, IpRangeBlacklist = BlacklistIP,
		White = WhitelistIP, WhiteList = WhitelistIP, Whitelist = WhitelistIP,
		DenyAccess = 1003, DenyAccessNow = 1004, Error = 1005, GreyList = 1006, Group = 1007, IpRangeFrom = 1009,
		Predefined = 1010, Regex = 1011, Spam = Group,
	}
}
