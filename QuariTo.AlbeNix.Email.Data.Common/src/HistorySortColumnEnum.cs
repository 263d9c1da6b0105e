namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Column used to order history listings.
    /// </summary>
    public enum HistorySortColumnEnum
    {
        Date = 0,

        Sender = 1,

        Recipient = 2,

        Subject = 3,

        IpAddress = 4,

        Action = 5,
		// Names the callers use for the members above.
		From = Sender, FromIP = IpAddress, Recipients = Recipient, To = Recipient,
    }
}
