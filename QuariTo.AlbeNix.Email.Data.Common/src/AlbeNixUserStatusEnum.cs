namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// No explicit values, so the order of the members sets their numbers.
	/// </summary>
	public enum AlbeNixUserStatusEnum {
		Deliver,
		Delete,
		// A recipient the engine leaves to be delivered, or takes away (the Exchange 2003 and 2007 hosts read these);
		// challenge/response holds the message in its folder, so its recipients are taken away.
		Licensed = Deliver, None = Deliver, Normal = Deliver, Blocked = Delete, Deleted = Delete, AcceptedRecipient = Delete,
		// No member: nothing sets it; the fork's pickup file leaves out recipients of this status.
		Routable = 1006,
	}
}
