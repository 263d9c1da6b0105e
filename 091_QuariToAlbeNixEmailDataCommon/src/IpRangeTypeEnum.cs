namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Standard is a plain IP range; the other values are list types.
	/// </summary>
	public enum IpRangeTypeEnum {
		Standard = 1,
		WhitelistIP = 2,
		BlacklistIP = 3,
	}
}
