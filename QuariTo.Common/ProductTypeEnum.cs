namespace QuariTo.Common
{
    /// <summary>
    /// The products (and product parts) whose settings and remote services are addressed by type.
    /// </summary>
    public enum ProductTypeEnum
    {
        Unknown = 0,
        AlbeNix,
        Officer,
        SingleUser,
        SingleUserHomeEdition,
        Exchange,
        ActiveDirectory,
        Outbound,
        Outlook,
        Portal,
        Server,
        Standalone,
        Workstation,
        // The Signatures product (its registry root is SingleUser's) and the Email product (Officer's)
        // under the other names their parts use.
        Signature = SingleUser,
        Signatures = SingleUser,
        PP5 = SingleUser,
        PP_Signatures = SingleUser,
        UniversalEmailShield = Officer
    }
}
