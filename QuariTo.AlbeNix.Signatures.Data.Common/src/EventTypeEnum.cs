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
        Outlook = 13,
        // types the callers log that had no member, then the names they use for the members above
        Information = 1,
        Ignored = 2,
        COMMON_ERROR = Error,
        ExceptionError = Error,
        SystemFaliure = Error,
        COMMON_OTHER = GoogleApps,
        TaskRuleExecuted = Office365,
        SignatureUpdated = Outlook
    }
}
