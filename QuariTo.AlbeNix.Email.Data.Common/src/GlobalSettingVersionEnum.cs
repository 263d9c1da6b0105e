namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 means no recognised settings version.
    /// </summary>
    public enum GlobalSettingVersionEnum
    {
        AlbeNixEmail8 = 1,
		// Names the callers use for the members above.
		Version2_5_1 = AlbeNixEmail8, v1 = AlbeNixEmail8,
    }
}
