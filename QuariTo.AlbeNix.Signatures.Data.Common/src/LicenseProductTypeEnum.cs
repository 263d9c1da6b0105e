namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Enumrates the AlbeNix Signature product types.
    /// </summary>
    public enum LicenseProductTypeEnum {
        /// <summary>
        /// The letters do not follow value order. The values are stored, so do not renumber them.
        /// </summary>
        A = 0,
        B = 1,
        C = 2,
        D = 3,
        G = 4,
        H = 5,
        F = 6,
        // names the callers use for the members above
        Evaluation = A,
        Trial = A,
        TrialAnonymous = A,
        Production = B,
        AdditionalUsers = C,
        NotForResale = D,
        Promotion = G,
        SBS = H,
        Free = F
    }
}
