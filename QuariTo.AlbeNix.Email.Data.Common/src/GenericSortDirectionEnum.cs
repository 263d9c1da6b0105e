namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Ascending is 0 and is therefore the default.
    /// </summary>
    public enum GenericSortDirectionEnum
    {
        Ascending = 0,

        Descending = 1,
		// Names the callers use for the members above.
		Asc = Ascending, Ascendant = Ascending, Desc = Descending, Descendant = Descending,
    }
}
