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
        Signature,
        Signatures,
        PP5,
        PP_Signatures,
        Exchange,
        ActiveDirectory,
        Outbound,
        Outlook,
        Portal,
        Server,
        Standalone,
        UniversalEmailShield,
        Workstation
    }
}
