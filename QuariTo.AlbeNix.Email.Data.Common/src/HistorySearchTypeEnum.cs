namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Selects how a history search is applied.
    /// </summary>
    public enum HistorySearchTypeEnum
    {
        Simple = 0,

        Advanced = 1,
		// Names the callers use for the members above.
		FreeText = Simple, Generic = Simple,
    }
}
