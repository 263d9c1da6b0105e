namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Has a single value, 1, so 0 is not valid.
    /// </summary>
    public enum GeoIpElemTypeEnum
    {
        Standard = 1,
		// Names the callers use that the members above lack.
		COUNTRY = 1000, Country = COUNTRY, Sender = 1001,
    }
}
