/*
 * Item states as single bits, so several can be OR-ed together; None is zero.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum ItemStatus
	{
		None = 0x00000000,
		Online = 0x00000001,
		MessageStubbed = 0x00000002,
		PendingDeletionFromArchive = 0x00000004,
		PendingDeletionFromInformationStore = 0x00000008,
		MarkedForAuditor = 0x00000010,
		IsAttachment = 0x00000020,
		RemovedFromIS = 0x00000040
	}
}
