namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Has a single value, 1, so 0 is not valid.
    /// </summary>
    public enum GlobalSettingTypeEnum
    {
        Standard = 1,
		// Names the callers use for the members above.
		GlobalSettings = Standard, UpdateSetting = Standard,
    }
}
