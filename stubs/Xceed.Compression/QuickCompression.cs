// Stand-in for Xceed.Compression (not served by any registry): buffer compression, handed on to
// the framework's deflate, and the zip method and level numbers. Written from the callers only.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
	/// <summary>Zip compression method ids (APPNOTE numbers).</summary>
	public enum CompressionMethod { Stored = 0, Deflated = 8, Deflated64 = 9, BZip2 = 12, BWT = 18, PPMd = 98 }

	public enum CompressionLevel { None = 0, Lowest = 1, Normal = 6, Highest = 9 }

	/// <summary>Compresses whole buffers as raw deflate data.</summary>
	public static class QuickCompression
	{
		public static byte[] Compress(byte[] buffer)
		{
			var ms = new MemoryStream();
			using (var ds = new DeflateStream(ms, System.IO.Compression.CompressionLevel.Optimal, true))
				ds.Write(buffer, 0, buffer.Length);
			return ms.ToArray();
		}

		public static byte[] Decompress(byte[] buffer)
		{
			var ms = new MemoryStream();
			using (var ds = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
				ds.CopyTo(ms);
			return ms.ToArray();
		}
	}
}
