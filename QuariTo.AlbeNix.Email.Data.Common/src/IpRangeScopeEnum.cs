namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Which IP addresses are checked: the sender, the headers or both.
	/// </summary>
	public enum IpRangeScopeEnum {
		Both = 0,
		Sender = 1,
		Headers = 2,
		NotAvailable = 3,
		// Names the callers use for the members above.
		// All is the IP wizard's first scope, sender and headers.
		All = Both, External = Both, Legacy = NotAvailable,
	}
}
