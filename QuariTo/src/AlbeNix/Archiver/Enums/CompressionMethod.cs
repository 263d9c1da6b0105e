namespace QuariTo.AlbeNix.Archiver.Enums
{
	/// <summary>Encoding method for data.</summary>
	public enum CompressionMethod
	{
		/// <summary>Unknown encoding method.</summary>
		UNKNOWN = 0x00000000,
		/// <summary>No encoding method.</summary>
		NONE = 0x00000001,
		/// <summary>GZip encoding.</summary>
		GZIP = 0x00000002,
		/// <summary>Zip encoding.</summary>
		ZIP = 0x00000004,
		/// <summary>DotNet GZip encoding.</summary>
		GZIPCSHARP = 0x00000008,
		/// <summary>Extra encoding method.</summary>
		OTHER = 0x00000080,
		None = NONE, none = NONE, GZip = GZIP, Gzip = GZIP, GZipSharpZipLib = GZIPCSHARP, GZIPSharpZipLib = GZIPCSHARP, GZIPSHARPZIPLIB = GZIPCSHARP, SharpZipLibGzip = GZIPCSHARP,
	}
}
