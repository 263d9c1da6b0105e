namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Groups merge fields; Unknown is the fallback.
	/// </summary>
	public enum MergeFieldTypeEnum {
		User = 1,
		Message = 2,
		DateTime = 3,
		Counters = 4,
		Rules = 5,
		Other = 6,
		Gravatar = 7,

		Unknown = -1,
		// Names the callers use that the members above lack.
		ActiveDirectory = 1000, Body = 1001, Counter = 1002, Custom = 1003, Date = 1004, Email = 1005, Header = 1006,
		Lists = 1007, Mail = 1008, MessageContent = 1009, MessageFile = 1010, MessageServer = 1011,
		MsgControl = 1012, None = 1013, Notifications = 1014, Number = 1015, Outlook = 1016, Policy = 1017,
		Random = 1018, Recipient = 1019, Reputation = 1020, SMTP = 1021, Sender = 1022, Subject = 1023, Table = 1024,
		mergeFieldTypeCounter = 1025, mergeFieldTypeDate = 1026, mergeFieldTypeDirectory = 1027,
		mergeFieldTypeGravatar = 1028, mergeFieldTypeMessage = 1029, mergeFieldTypeOther = 1030,
		mergeFieldTypeRule = 1031,
	}
}
