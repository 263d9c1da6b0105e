namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Unknown is zero, so an unset value is read as Unknown.
	/// </summary>
	public enum RuleActionEnum {
		Unknown = 0,
		Deliver = 1,
		MoveToFolder = 2,
		Redirect = 3,
		Delete = 4,
		// Names the callers use that the members above lack.
		Accept = 1000, Block = 1001, Continue = 1002, DeliverToFolder = 1003, FORWARD_SMTP = 1004, MOVE = 1005,
		MonitorFolder = 1006, Move = MOVE, None = 1007, NotifyTemplate = 1008, Quarantine = 1009,
		REDIRECT = Redirect, RedirectTo = 1010, SEND_TO_REALM = 1011,
	}
}
