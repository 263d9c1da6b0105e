namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// No explicit values, so the order of the members sets their numbers.
	/// </summary>
	public enum AlbeNixUserStatusEnum {
		Deliver,
		Delete,
		// Names the callers use that the members above lack.
		AcceptedRecipient = 1000, Normal = 1005, Routable = 1006,
		// A recipient the engine leaves to be delivered, or takes away (the hosts 110 and 112 read these).
		Licensed = Deliver, None = Deliver, Blocked = Delete, Deleted = Delete,
	}
}
