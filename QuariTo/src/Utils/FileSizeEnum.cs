namespace QuariTo.Utils
{
	using System;

	/// <summary>
	/// File size enumeration.
	/// </summary>
	[Serializable]
	public enum FileSizeEnum
	{
		/// <summary>Size is represented in Bytes</summary>
		Bytes = 1,
		/// <summary>Size is represented in Kilo Bytes</summary>
		KB    = 1024,
		/// <summary>Size is represented in Mega Bytes</summary>
		MB    = 1024*1024,
		/// <summary>Size is represented in Giga Bytes</summary>
		GB    = 1024*1024*1024,
		BY = Bytes, MBYTE = MB, MBytes = MB, MegaByte = MB, Megabytes = MB,
	}
}
