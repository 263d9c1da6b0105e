using System;
using System.IO;

namespace QuariTo.Utils
{
    /// <summary>
    /// Stream copies. Copy starts both streams at their beginning where they can seek;
    /// CopyNoPosReset copies from where the streams stand.
    /// </summary>
    public static class StreamUtils
    {
        public static void Copy(Stream src, Stream dst, bool closeSrc)
        {
            Copy(src, dst, closeSrc, false);
        }

        public static void Copy(Stream src, Stream dst, bool closeSrc, bool closeDst)
        {
            if (src.CanSeek)
                src.Position = 0;
            if (dst.CanSeek)
                dst.Position = 0;
            CopyNoPosReset(src, dst, closeSrc, closeDst);
        }

        public static void CopyNoPosReset(Stream src, Stream dst, bool closeSrc, bool closeDst)
        {
            try
            {
                byte[] buf = new byte[65536];
                int n;
                while ((n = src.Read(buf, 0, buf.Length)) > 0)
                    dst.Write(buf, 0, n);
                dst.Flush();
            }
            finally
            {
                if (closeSrc)
                    src.Close();
                if (closeDst)
                    dst.Close();
            }
        }

        /// <summary>
        /// The whole stream, from its beginning, as bytes.
        /// </summary>
        public static byte[] CopyToBuffer(Stream src, bool closeSrc)
        {
            if (src.CanSeek)
                src.Position = 0;
            return CopyToBufferNoLengthCheck(src, closeSrc);
        }

        /// <summary>
        /// Reads to the end without asking the stream's length, so it works on streams that
        /// can't seek (decompressors, network).
        /// </summary>
        public static byte[] CopyToBufferNoLengthCheck(Stream src, bool closeSrc)
        {
            MemoryStream ms = new MemoryStream();
            CopyNoPosReset(src, ms, closeSrc, false);
            return ms.ToArray();
        }

        public static byte[] CopyToBufferNoLengthCheck(Stream src)
        {
            return CopyToBufferNoLengthCheck(src, true);
        }
    }
}
