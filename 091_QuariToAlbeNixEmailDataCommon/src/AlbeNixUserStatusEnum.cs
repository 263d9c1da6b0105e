namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// No explicit values, so the order of the members sets their numbers.
	/// </summary>
	public enum AlbeNixUserStatusEnum {
		Deliver,
		Delete,
		// Names the callers use that the members above lack.
		AcceptedRecipient = 1000, Blocked = 1001, Deleted = 1002, Licensed = 1003, None = 1004, Normal = 1005,
		Routable = 1006,
	}
}
