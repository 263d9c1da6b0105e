namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Chooses between a free-text search and field-based criteria.
    /// </summary>
    public enum EventSearchTypeEnum
    {
        Simple = 0,
        Advanced = 1,
        // names the callers use for the members above
        All = Simple
    }
}
