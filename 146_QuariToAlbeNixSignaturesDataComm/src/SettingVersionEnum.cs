namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public enum SettingVersionEnum {
        /// <summary>
        /// Version of the Data format saved in ISetting.
        /// </summary>
        AlbeNixSignatures2 = 1 // AlbeNix Signatures 2.X setting
    }
}
