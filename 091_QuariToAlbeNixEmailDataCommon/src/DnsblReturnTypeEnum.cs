namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists DNSBL return types.
  /// </summary>
  public enum DnsblReturnTypeEnum
  {
    /// <summary>
    /// Any return value results in any result of the DNS query. Often used for legacy zones.
    /// </summary>
    AnyResult = 1,

    /// <summary>
    /// Only certain return values are accepted. This should be used for DNS responses supporting
    /// A record masks.
    /// </summary>
    Standard = 2
  }
}
