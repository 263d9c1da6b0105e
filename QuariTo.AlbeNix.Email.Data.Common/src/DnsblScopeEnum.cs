namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists types of scopes for a DNSBL lookup.
  /// </summary>
  public enum DnsblScopeEnum
  {
    /// <summary>
    /// Lookup both the sender and the message headers.
    /// </summary>
    Both = 0,
    /// <summary>
    /// Lookup only the sender.
    /// </summary>
    Sender = 1,
    /// <summary>
    /// Lookup only the message headers.
    /// </summary>
    Headers = 2,
		// Names the callers use for the members above.
		All = Both, SCOPE_ALL = Both, DnsWhitelist = Both, HeaderIP = Headers, Blacklist = Sender,
  }
}
