namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one scope is defined.
	/// </summary>
	public enum Pop3ScopeEnum {
		Normal = 1,
		// Names the callers use that the members above lack.
		ExchangeOnly = 1000, Subscribed = 1001,
	}
}
