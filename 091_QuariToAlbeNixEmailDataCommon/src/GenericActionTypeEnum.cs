namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 is not a valid action type.
    /// </summary>
    public enum GenericActionTypeEnum
    {
        AntiSpamCategory = 1,

        AntiVirusAction = 2
    }
}
