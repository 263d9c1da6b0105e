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

        Notification = 4
    }
}
