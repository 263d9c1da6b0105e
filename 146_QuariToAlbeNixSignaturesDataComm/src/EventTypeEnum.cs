namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// The stored values have gaps. Keep the existing numbers when adding members.
    /// </summary>
    public enum EventTypeEnum
    {
        Error = 0,
        LicensingError = 6,
        Updater = 7,
        Exchange = 10,
        GoogleApps = 11,
        Office365 = 12,
        Outlook = 13
    }
}
