namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Selects how a history search is applied.
    /// </summary>
    public enum HistorySearchTypeEnum
    {
        Simple = 0,

        Advanced = 1,
		// Names the callers use that the members above lack.
		FreeText = 1000, Generic = 1001,
    }
}
