namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Enumrates the AlbeNix Signature application types.
    /// </summary>
    public enum LicenseApplicationTypeEnum {
        /// <summary>
        /// Values 1, 2, 4 and 8 are single bits, and several later values add up from these. Keep
        /// the numbers fixed.
        /// </summary>
        UNK = -1,   // Unknown
        PEX = 1,    // PPEX
        PGA = 2,    // PPGA
        POF = 4,    // PPOF
        POU = 8,    // POU
        PEO = 9,
        PGO = 10,
        POO = 12,
        POS = 15,
        // names the callers use for the members above
        Unknown = UNK
    }
}
