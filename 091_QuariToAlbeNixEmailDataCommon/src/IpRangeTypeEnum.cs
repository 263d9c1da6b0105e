namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Standard is a plain IP range; the other values are list types.
	/// </summary>
	public enum IpRangeTypeEnum {
		Standard = 1,
		WhitelistIP = 2,
		BlacklistIP = 3,
		// Names the callers use that the members above lack.
		Black = 1000, BlackList = 1001, Blacklist = BlackList, Block = 1002, DenyAccess = 1003, DenyAccessNow = 1004,
		Error = 1005, GreyList = 1006, Group = 1007, IpRangeBlacklist = 1008, IpRangeFrom = 1009, Predefined = 1010,
		Regex = 1011, Spam = 1012, White = 1013, WhiteList = 1014, Whitelist = WhiteList,
	}
}
