/*
 * Merge field groups numbered 1 to 7, with -1 for Unknown.
 */
namespace QuariTo.AlbeNix.Email.Data.Common {
	public enum MergeFieldTypeEnum {
		User = 1,
		Message = 2,
		DateTime = 3,
		Counters = 4,
		Rules = 5,
		Other = 6,
		Gravatar = 7,

		Unknown = -1,
		// Names the callers use for the members above.
		ActiveDirectory = User, Body = Counters, Custom = Other, Date = DateTime, Email = Message, Header = Other,
		Lists = Counters, MessageContent = Message, MessageFile = Other, MessageServer = User,
		MsgControl = DateTime, None = Unknown, Notifications = Rules, Number = Counters, Outlook = Message, Policy = Rules,
		Random = Counters, Recipient = Message, Reputation = Gravatar, SMTP = Rules, Sender = User, Subject = DateTime, Table = Counters,
		}
}
