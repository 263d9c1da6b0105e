namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Standard is a plain IP range; the other values are list types.
	/// </summary>
	public enum IpRangeTypeEnum {
		Standard = 1,
		WhitelistIP = 2,
		BlacklistIP = 3,
		// Names the callers use for the members above.
		// The block and allow lists under the names that the engine, the admin, the rules and the web pages use,
		// and the IP component's plain ranges (Spam, Group), which the engine's range check reads.
		Black = BlacklistIP, BlackList = BlacklistIP, Blacklist = BlacklistIP, Block = BlacklistIP, IpRangeBlacklist = BlacklistIP,
		White = WhitelistIP, WhiteList = WhitelistIP, Whitelist = WhitelistIP,
		DenyAccess = BlacklistIP, DenyAccessNow = BlacklistIP, Error = Standard, GreyList = BlacklistIP, Group = Standard, IpRangeFrom = WhitelistIP,
		Spam = Group,
		// The engine's range check (Filter) keys the elements of a range with these: the kinds that
		// TableIPRangeElem stores, a single address and an address pair.
		Predefined = (int)QuariTo.Common.IpAddressMaskTypeEnum.Single, Regex = (int)QuariTo.Common.IpAddressMaskTypeEnum.Range,
	}
}
