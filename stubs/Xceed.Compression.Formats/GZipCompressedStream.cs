// Stand-in for Xceed.Compression.Formats (not served by any registry): a gzip stream that
// compresses what is written to it and decompresses what is read from it, handed on to the
// framework's GZipStream. Written from the callers only.
using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression.Formats
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	public class GZipCompressedStream : Stream
	{
		readonly Stream inner;
		GZipStream gzip;
		bool closed;

		public GZipCompressedStream(Stream inner) { this.inner = inner ?? throw new ArgumentNullException(nameof(inner)); }

		/// <summary>When true, closing this stream leaves the inner stream open.</summary>
		public bool Transient { get; set; }

		GZipStream For(CompressionMode mode)
		{
			if (closed) throw new ObjectDisposedException(GetType().Name);
			if (gzip == null) gzip = new GZipStream(inner, mode, true);
			else if ((mode == CompressionMode.Compress) != gzip.CanWrite) throw new InvalidOperationException("The stream is already used the other way.");
			return gzip;
		}

		public override bool CanRead => !closed && inner.CanRead && (gzip == null || gzip.CanRead);
		public override bool CanWrite => !closed && inner.CanWrite && (gzip == null || gzip.CanWrite);
		public override bool CanSeek => false;
		public override long Length => throw new NotSupportedException();
		public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
		public override void SetLength(long value) => throw new NotSupportedException();
		public override int Read(byte[] buffer, int offset, int count) => For(CompressionMode.Decompress).Read(buffer, offset, count);
		public override void Write(byte[] buffer, int offset, int count) => For(CompressionMode.Compress).Write(buffer, offset, count);
		public override void Flush() { gzip?.Flush(); if (inner.CanWrite) inner.Flush(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && !closed)
			{
				gzip?.Dispose();
				closed = true;
				if (!Transient) inner.Dispose();
			}
			base.Dispose(disposing);
		}

		public static byte[] Compress(byte[] buffer)
		{
			var ms = new MemoryStream();
			using (var gz = new GZipStream(ms, CompressionMode.Compress, true)) gz.Write(buffer, 0, buffer.Length);
			return ms.ToArray();
		}

		public static byte[] Decompress(byte[] buffer)
		{
			var ms = new MemoryStream();
			using (var gz = new GZipStream(new MemoryStream(buffer), CompressionMode.Decompress)) gz.CopyTo(ms);
			return ms.ToArray();
		}
	}
}
