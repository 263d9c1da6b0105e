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
		// Names the callers use for the members above.
		Bcc = BlindCopy, File = LicensedUsers, Friendlist = UnlicensedUsers, HomeDistribution = BlindCopy,
		HomeFilteringSend = Notification, Immediate = LicensedUsers, Journal = Notification,
		// The fork MAIL FROM opens (LicensedUsers) is the one the post-categorize command reuses as the
		// original and the processor checks as the licensed users' fork.
		Licensed = LicensedUsers, Original = LicensedUsers,
		OriginalMessage = LicensedUsers, Queued = Rule, Regular = LicensedUsers, RuleForked = Rule, Secondary = Rule,
		SenderNotification = Notification, ToForward = LicensedUsers, ToMark = LicensedUsers, Transparent = BlindCopy,
		// Fork() keeps a single fork of this type per message, so it must not stand for a member; nothing
		// creates one.
		Attachments = 1000,
    }
}
