namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SizeUnitEnum
	{
		/// <summary>
		/// Bytes is 0, KB is 1 and MB is 2, in order of size.
		/// </summary>
		Bytes = 0,
		KB,
		MB,
	}
}
