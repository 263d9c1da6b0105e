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
		// Any answer, or an answer within the stored mask.
		All = AnyResult, Any = AnyResult, AnyValue = AnyResult, Default = AnyResult, Host = AnyResult, IpMask = AnyResult,
		Match = AnyResult, RESULT_ANY = AnyResult,
		RESULT_IP_ADDRESS = Standard, ReturnValue = Standard, Specific = Standard, SpecificValue = Standard, Specified = Standard,
  }
}
