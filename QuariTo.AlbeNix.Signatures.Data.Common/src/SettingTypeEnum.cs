namespace QuariTo.AlbeNix.Signatures.Data.Common {
    public enum SettingTypeEnum {
        /// <summary>
        /// This is the only setting type for now.
        /// </summary>
        User = 1,       // AlbeNix.Signatures.User.UserSetting
        // names the callers use for the members above
        Global = User
    }
}
