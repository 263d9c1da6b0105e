namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Has a single value, 1, so 0 is not valid.
    /// </summary>
    public enum GeoIpTypeEnum
    {
        Standard = 1,
		// Names the callers use that the members above lack.
		Blacklist = 1000, Country = 1001, IP = 1002, Ip4 = 1003,
    }
}
