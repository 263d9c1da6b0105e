namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Has a single value, 1, so 0 is not valid.
    /// </summary>
    public enum GeoIpTypeEnum
    {
        Standard = 1,
		// Names the callers use for the members above.
		Blacklist = Standard, Country = Standard, IP = Standard, Ip4 = Standard,
    }
}
