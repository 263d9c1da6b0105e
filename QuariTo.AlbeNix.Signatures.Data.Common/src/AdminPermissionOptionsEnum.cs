namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Decides the result when no permission entry is found.
    /// </summary>
    public enum AdminPermissionOptionsEnum
    {
        AllowIfNotFound = 0,
        DenyIfNotFound = 1,
        NullIfNotFound = 2,
        // names the callers use for the members above
        ALL = AllowIfNotFound,
        HonorHierarchy = AllowIfNotFound
    }
}
