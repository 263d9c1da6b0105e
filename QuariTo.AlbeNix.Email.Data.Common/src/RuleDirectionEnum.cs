/*
 * Gives each combination of the four message directions its own value, so a rule's directions fit
 * in one four-bit number and every value from 0 to 15 has a name. Whether a rule covers a
 * direction is a bitwise AND: All & ExternallyReceived is 15 & 8 = 8, which is non-zero.
 */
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
		/// <summary>
		/// Internal is 3 = 1 | 2, both internal directions, and External below is 12 = 4 | 8.
		/// </summary>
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
		/// <summary>
		/// All has every bit set: 15 = 1 | 2 | 4 | 8.
		/// </summary>
		All = 15,
		// Names the callers use for the members above.
		AllMessages = All, ExtReceived = ExternallyReceived, ExtSent = ExternallySent, ExternalReceive = ExternallyReceived, ExternalRecipient = ExternallyReceived,
		/// <summary>
		/// Each alias shares its value with a member above, so Enum.ToString or Enum.GetName on
		/// that value may return either name; compare values, not names.
		/// </summary>
		ExternalSend = ExternallySent, ExternalSender = ExternallySent, Externally = ExternallySent, ExternallyIn = ExternallyReceived, Inbound = ExternallyReceived,
		InboundIn = AllInternalAndExternallyReceived, InboundOutbound = ExternallyReceived, Incoming = ExternallyReceived, IntReceived = InternallyReceived, IntSent = InternallySent,
		InternalReceive = InternallyReceived, InternalReceived = InternallyReceived, InternalRecipient = InternallyReceived, InternalSend = InternallySent,
		InternalSender = InternallySent, InternalSent = InternallySent, Internally = InternallySent, InternallyAndExternally = InternallySentAndExternallySent,
		InternallyAndExternallyIn = InternallySentAndExternallyReceived, InternallyAndExternallyInAndExternally = InternallyReceivedAndExternallyReceived, InternallyIn = InternallyReceived,
		InternallyInAndExternally = InternallyReceivedAndExternallySent, InternallyInAndExternallyOut = InternallyReceivedAndAllExternal, InternallyOutAndExternallyIn = InternallySentAndAllExternal,
		None = Unknown, Outbound = External, Outgoing = ExternallySent,
	}
}
