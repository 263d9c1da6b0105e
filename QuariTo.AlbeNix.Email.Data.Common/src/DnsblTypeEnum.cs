namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains DNSBL Types.
  /// </summary>
  public enum DnsblTypeEnum
  {
    /// <summary>
    /// DNS query result results in result verification.
    /// </summary>
    Standard = 1,
    /// <summary>
    /// DNS query result results in whitelist entry generation.
    /// </summary>
    Whitelist = 2,
		// Names the callers use that the members above lack.
		// The block lists (the engine reads IP) and the allow lists (the engine reads DnsWhitelist).
		IP = Standard, RealTime = Standard, Rejection = Standard, TYPE_SENDERIP = Standard,
		Def_StopList = Whitelist, DnsWhitelist = Whitelist, DnsblWhiteList = Whitelist, Dnswl = Whitelist,
  }
}
