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
    Standard = 2,
		// Names the callers use that the members above lack.
		All = 1000, Any = 1001, AnyValue = 1002, Default = 1003, Host = 1004, IpMask = 1005, Match = 1006,
		RESULT_ANY = 1007, RESULT_IP_ADDRESS = 1008, ReturnValue = 1009, Specific = 1010, SpecificValue = 1011,
		Specified = 1012,
  }
}
