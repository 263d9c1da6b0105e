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
    Whitelist = 2
  }
}
