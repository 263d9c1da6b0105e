using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
	/// <summary>
	/// Identifies the message origin type.
	/// </summary>
	public enum MessageOriginTypeEnum
	{
		/// <summary>
		/// The action originated with an smtp command.
		/// </summary>
		Smtp = 0,
		/// <summary>
		/// The action originated with the pickup folder.
		/// </summary>
		PickupFolder = 1,
		/// <summary>
		/// The action originated with the monitoring folder.
		/// </summary>
		MonitoringFolder = 2,
		/// <summary>
		/// The message was reinjected with its process document (a pending file); its rules resume
		/// after the last rule order.
		/// </summary>
		ProcessDocument = 3,
		// Names the engine uses for the members above, and origins that no host here sets.
		Monitoring = MonitoringFolder, PendingFile = ProcessDocument, External = Smtp,
		Mapped = 10, Outbound = 11, Incoming = 12, Outgoing = 13,
		// The Exchange 2003 host's name for a pending file moved to the sink's pending folder.
		MOVEDTOPROCESSINGSINKPENDING = ProcessDocument
	}
}
