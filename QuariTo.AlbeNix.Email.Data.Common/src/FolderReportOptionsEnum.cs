namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Bit flags: All is 15, the OR of 1, 2, 4 and 8, so a new option must take the next power of
    /// two and All must be raised to match.
    /// </summary>
    public enum FolderReportOptionsEnum
    {
        None = 0,

        Deliver = 1, // Inbox Messages

        DeliverWhitelist = 2, // Whitelisted Messages

        Delete = 4, // Deleted Messages

        DeleteBlacklist = 8, // Blacklisted Messages

        All = 15, // Including Inbox, Whitelist, Deleted and Blacklisted Messages
		// Names the callers use that the members above lack.
		AttachCsv = 16, AttachPdf = 32, DeleteAndBlacklist = DeleteBlacklist, DeliverAndWhitelist = DeliverWhitelist,
		HistMessagesPrivateWhenDisabled = 64, HistMessagesPublicWhenDisabled = 128, Nothing = None, SendAlways = 256,
		SendIfEmpty = 512, ShowBody = 1024, ShowSubject = 2048, ShowTrusted = 4096, VirusReportRemoveAttach = 8192,
		VirusReportRemoveZip = 16384,
    }
}
