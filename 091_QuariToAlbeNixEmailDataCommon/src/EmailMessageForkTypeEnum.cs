namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Records why a fork of the message was split off for a group of recipients.
    /// </summary>
    public enum EmailMessageForkTypeEnum
    {
        UnlicensedUsers = 0,

        LicensedUsers = 1,

        Rule = 2,

        BlindCopy = 3,

        Notification = 4,
		// Names the callers use that the members above lack.
		Attachments = 1000, Bcc = 1001, File = 1002, Friendlist = 1003, HomeDistribution = 1004,
		HomeFilteringSend = 1005, Immediate = 1006, Journal = 1007,
		// The fork MAIL FROM opens (LicensedUsers) is the one the post-categorize command reuses as the
		// original and the processor checks as the licensed users' fork.
		Licensed = LicensedUsers, Original = LicensedUsers,
		OriginalMessage = 1010, Queued = 1011, Regular = 1012, RuleForked = 1013, Secondary = 1014,
		SenderNotification = 1015, ToForward = 1016, ToMark = 1017, Transparent = 1018,
    }
}
