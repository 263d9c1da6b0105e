namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Only one scope is defined.
	/// </summary>
	public enum Pop3ScopeEnum {
		Normal = 1,
		// Names the callers use for the members above.
		ExchangeOnly = Normal, Subscribed = Normal,
	}
}
