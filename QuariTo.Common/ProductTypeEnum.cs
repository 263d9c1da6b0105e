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
        Server,
        Workstation,
        // The Email product, version 8 (its registry root is Officer's) and 9 (SingleUserHomeEdition's),
        // and the Signatures product, version 2 (SingleUser's), under the other names their parts use.
        Standalone = Officer,
        UniversalEmailShield = Officer,
        AlbeNixEmail8 = Officer,
        ActiveDirectory = SingleUserHomeEdition,
        Outbound = SingleUser,
        Signature = SingleUser,
        Signatures = SingleUser,
        AlbeNixSignatures2 = SingleUser,
        PP5 = SingleUser,
        PP_Signatures = SingleUser,
        Portal = SingleUser,
        Exchange = SingleUser,
        Outlook = SingleUser
    }
}
