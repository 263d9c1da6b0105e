namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleDirectionEnum
	{
		/// <summary>
		/// Unknown is 0, so it combines with no other direction.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Single directions are the bit flags 1, 2, 4 and 8; every other member is their OR, for
		/// example 5 = 1 | 4 and All = 15.
		/// </summary>
		InternallySent = 1,
		InternallyReceived = 2,
		Internal = 3,
		ExternallySent = 4,
		ExternallyReceived = 8,
		External = 12,
		InternallySentAndExternallySent = 5,
		InternallySentAndExternallyReceived = 9,
		InternallyReceivedAndExternallySent = 6,
		InternallyReceivedAndExternallyReceived = 10,
		AllInternalAndExternallySent = 7,
		AllInternalAndExternallyReceived = 11,
		InternallySentAndAllExternal = 13,
		InternallyReceivedAndAllExternal = 14,
		All = 15,
		// Names the callers use that the members above lack.
		AllMessages = 1000, ExtReceived = 1001, ExtSent = 1002, ExternalReceive = 1003, ExternalRecipient = 1004,
		ExternalSend = 1005, ExternalSender = 1006, Externally = 1007, ExternallyIn = 1008, Inbound = 1009,
		InboundIn = 1010, InboundOutbound = 1011, Incoming = 1012, IntReceived = 1013, IntSent = 1014,
		InternalReceive = 1015, InternalReceived = 1016, InternalRecipient = 1017, InternalSend = 1018,
		InternalSender = 1019, InternalSent = 1020, Internally = 1021, InternallyAndExternally = 1022,
		InternallyAndExternallyIn = 1023, InternallyAndExternallyInAndExternally = 1024, InternallyIn = 1025,
		InternallyInAndExternally = 1026, InternallyInAndExternallyOut = 1027, InternallyOutAndExternallyIn = 1028,
		None = 1029, Outbound = 1030, Outgoing = 1031,
	}
}
