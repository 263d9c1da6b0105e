namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Which IP addresses are checked: the sender, the headers or both.
	/// </summary>
	public enum IpRangeScopeEnum {
		Both = 0,
		Sender = 1,
		Headers = 2,
		NotAvailable = 3,
	}
}
