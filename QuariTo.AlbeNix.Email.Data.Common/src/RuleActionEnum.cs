/*
 * Primary rule actions numbered 0 to 4; Unknown is 0 and so the default value.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum RuleActionEnum {
		Unknown = 0,
		Deliver = 1,
		MoveToFolder = 2,
		Redirect = 3,
		Delete = 4,
		// Names the callers use for the members above.
		Accept = Deliver, Block = Delete, Continue = Deliver, DeliverToFolder = MoveToFolder, FORWARD_SMTP = Redirect, MOVE = MoveToFolder,
		/// <summary>
		/// Move is an alias of the alias MOVE, so it resolves to MoveToFolder, which is 2.
		/// </summary>
		MonitorFolder = MoveToFolder, Move = MOVE, None = Unknown, NotifyTemplate = MoveToFolder, Quarantine = Delete,
		REDIRECT = Redirect, RedirectTo = Redirect, SEND_TO_REALM = MoveToFolder,
	}
}
