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
		// Names the callers use that the members above lack.
		B = 1000, Byte = 1001, KByte = 1002, Kb = KB, KiloByte = 1003, KiloBytes = 1004, Kilobyte = KiloByte,
		Kilobytes = KiloBytes, MegaByte = 1005, MegaBytes = 1006, Megabyte = MegaByte, Megabytes = MegaBytes,
	}
}
