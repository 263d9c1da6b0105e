namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Starts at 1, so 0 means no recognised settings version.
    /// </summary>
    public enum GlobalSettingVersionEnum
    {
        AlbeNixEmail8 = 1,
		// Names the callers use that the members above lack.
		Version2_5_1 = 1000, v1 = 1001,
    }
}
