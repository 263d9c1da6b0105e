namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Decides the result when no permission entry is found.
    /// </summary>
    public enum AdminPermissionOptionsEnum
    {
        AllowIfNotFound = 0,
        DenyIfNotFound = 1,
        NullIfNotFound = 2
    }
}
