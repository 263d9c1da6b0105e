namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid primary action.
    /// </summary>
    public enum GenericPrimaryActionEnum
    {
        Reject = 1,

        Redirect = 2,

        MoveToFolder = 3,

        Identify = 4,
		NoAction = 0,
		// Names the callers use for the members above.
		Move = MoveToFolder, RedirectTo = Redirect, Block = Reject,
		// Names the callers use that the members above lack.
		// The anti-spam wizard's reject, and the delivery that the reporter and the rules engine read
		// with "JUNK" or "SKIP" in its data.
		Delete = Reject, Deliver = Identify, Ignore = Identify,
    }
}
