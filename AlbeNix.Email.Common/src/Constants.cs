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

        // HRESULTs of the SMTP service's mail message object that the Exchange 2003 sink checks.
        public const int MAILMSG_E_PROPNOTFOUND = unchecked((int)0x800300FD);
        public const int HRFW32_ERROR_INSUFFICIENT_BUFFER = unchecked((int)0x8007007A);
    }
}
