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

        Identify = 4
    }
}
