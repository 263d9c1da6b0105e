namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public enum SettingVersionEnum {
        /// <summary>
        /// Version of the Data format saved in ISetting.
        /// </summary>
        AlbeNixSignatures2 = 1, // AlbeNix Signatures 2.X setting
        // names the callers use for the members above
        Version1 = AlbeNixSignatures2,
        Version2 = AlbeNixSignatures2
    }
}
