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
		// Names the callers use for the members above.
		B = Bytes, Byte = Bytes, KByte = KB, Kb = KB, KiloByte = KB, KiloBytes = KB, Kilobyte = KB, Kilobytes = KB,
		MegaByte = MB, MegaBytes = MB, Megabyte = MB, Megabytes = MB,
	}
}
