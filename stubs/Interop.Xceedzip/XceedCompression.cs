// Stand-in for Interop.Xceedzip, the COM wrapper of the Xceed Zip ActiveX (there is no COM here):
// a plain class that decompresses buffers in the format of the Xceed.Compression stand-in.
// Written from the callers only.
using Xceed.Compression;

namespace Interop.Xceedzip
{
	public interface XceedCompression
	{
		void License(string license);
		void Uncompress(ref object source, out object uncompressed, bool endOfData);
	}

	public class XceedCompressionClass : XceedCompression
	{
		public void License(string license) { }

		/// <summary>Decompresses a whole byte array given as the source.</summary>
		public void Uncompress(ref object source, out object uncompressed, bool endOfData)
		{
			uncompressed = QuickCompression.Decompress((byte[])source);
		}
	}
}
