/*
 * Holds the names of registry values that configure the Sisa components. Each one is a value name,
 * not the setting itself. The shown code reads them with Registry.RegistryAccess.GetLMValue,
 * together with the product type parsed from the ProductTypeName setting, and passes a default for
 * when no value is set.
 */
namespace QuariTo.Exchange.Sisa
{
    public static class Constants
    {
        #region Registry values
        public static readonly string regSisaPendingPath = "SisaPendingPath";
        public static readonly string regSisaPendingSleep = "SisaPendingSleep";
        public static readonly string regSisaTimeoutS = "SisaTimeoutS";
        public static readonly string regSisaRetryMS = "SisaRetryMS";
        public static readonly string regSisaNoDuplicateCheck = "SisaNoDuplicateCheck";
        /// <summary>
        /// RestorerCommand reads this when its per-mailbox cache has no entry. The recognised
        /// strings are 2000, 2003, 2007, 2010 and 2013; anything else leaves the version unknown,
        /// so no restore runs.
        /// </summary>
        public static readonly string regSisaExchangeVersion = "SisaExchangeVersion";
        /// <summary>
        /// Consulted only for mailboxes detected as Exchange 2007. When the lookup yields false,
        /// the restore goes through ExOLEDB; otherwise it goes through EWS.
        /// </summary>
        public static readonly string regSisaEx2k7EWS = "Sisa_Ex2k7_EWS";
        public static readonly string regSisaRetryEWS = "SisaRetryEWS;";
        public static readonly string regSisaDelayMS = "SisaDelayMS";
        public static readonly string regSisaDomainOverride = "SisaDomainOverride";
        public static readonly string regSisaNoMessageIdSearch = "SisaNoMessageIdSearch";
        public static readonly string regSisaNoThreadIndexSearch = "SisaNoThreadIndexSearch";
        public static readonly string regSisaRIMMessageIdSearch = "SisaRIMMessageIdSearch";
        public static readonly string regSisaNoSubjectSearch = "SisaNoSubjectSearch";
        public static readonly string regSisaStoreLocationOverride = "SisaStoreLocationOverride";
        public static readonly string regSisaUnspecifiedCursor = "SisaUnspecifiedCursor";
        public static readonly string regSisaForwardCursor = "SisaForwardCursor";
        public static readonly string regSisaMapiMessageIdSearch = "SisaMapiMessageIdSearch";
        public static readonly string regSisaDateMessageIdSearch = "SisaDateMessageIdSearch";
        public static readonly string regSisaSearchDateSubject = "SisaSearchDateSubject";
        public static readonly string regSisaSearchEncodedSubject = "SisaSearchEncodedSubject";
        /// <summary>
        /// Server name handed to the EWS restore. When it is empty, an empty string is passed on as
        /// the server.
        /// </summary>
        public static readonly string regSisaOverrideExchangeServer = "SisaOverrideExchangeServer";
        public static readonly string regSisaSubtractDateSeconds = "SisaSubtractDateSeconds";

        /// <summary>
        /// Read by Exporter.GetLocalMailboxes. When non-empty, it replaces the local computer name
        /// as the server whose mailbox stores are looked up.
        /// </summary>
        public static readonly string regSisaExportExchangeServer = "SisaExportExchangeServer";
        #endregion Registry values
    }
}
