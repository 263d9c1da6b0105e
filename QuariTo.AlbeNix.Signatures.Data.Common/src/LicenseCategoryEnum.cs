namespace QuariTo.AlbeNix.Signatures.Data.Common {
    /// <summary>
    /// Enumrates the AlbeNix Signature category products.
    /// </summary>
    public enum LicenseCategoryEnum {
        /// <summary>
        /// The numbers may be stored, so they must not change.
        /// </summary>
        Product = 0,
        AddOn = 1,
    }
}
