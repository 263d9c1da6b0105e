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
		Def_StopList = 1000, DnsWhitelist = 1001, DnsblWhiteList = 1002, Dnswl = 1003, IP = 1004, RealTime = 1005,
		Rejection = 1006, TYPE_SENDERIP = 1007,
  }
}
