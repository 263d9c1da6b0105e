namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Ascending is 0 and is therefore the default.
    /// </summary>
    public enum GenericSortDirectionEnum
    {
        Ascending = 0,

        Descending = 1,
		// Names the callers use that the members above lack.
		Asc = 1000, Ascendant = 1001, Desc = 1002, Descendant = 1003,
    }
}
