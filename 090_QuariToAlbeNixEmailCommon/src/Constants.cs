namespace QuariTo.AlbeNix.Email.Common
{
    /// <summary>
    /// Shared fixed strings.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Wildcard file pattern for locating admin component assemblies.
        /// </summary>
        public static readonly string adminComponentNameLoadMap = "AlbeNix.Email.Admin.Component.*.dll";
    }
}
