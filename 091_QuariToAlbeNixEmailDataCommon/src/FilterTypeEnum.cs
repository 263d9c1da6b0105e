namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so a default of 0 is not a valid filter type.
    /// </summary>
    public enum FilterTypeEnum
    {
        Word = 1,

        File = 2,

        Email = 3
    }
}
