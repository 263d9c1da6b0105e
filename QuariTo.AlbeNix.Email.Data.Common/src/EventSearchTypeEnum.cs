namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Selects how IEventSearchOptions is applied.
    /// </summary>
    public enum EventSearchTypeEnum
    {
        Simple = 0,

        Advanced = 1,
		// Names the callers use for the members above.
		FreeText = Simple,
    }
}
