/*
 * Computes MD5 digests as lowercase hex strings for text, byte arrays, files and streams. Text is
 * UTF-8 encoded first, and the salted overload appends the salt to the text. One provider instance
 * is shared, which is why the hashing members are marked Synchronized: each call locks on the
 * type. The file overload opens the file and hands the stream to the stream overload.
 */
namespace QuariTo.Utils
{
	using System;
    using System.Collections.Generic;
    using System.Text;
	using System.Security.Cryptography;
    using System.Runtime.CompilerServices;

	public class MD5
	{
		#region Class Data

        /// <summary>
        /// optimizedHash reads two chunks of MAX_SIZE / 2 bytes into a MAX_SIZE buffer, so they
        /// fill it exactly only when MAX_SIZE is even; at 2097152 each chunk is 1048576 bytes.
        /// </summary>
        public static int MAX_SIZE = 2097152; // 2 MB, should be divisable with 1024

		static readonly MD5CryptoServiceProvider MD5Provider = new MD5CryptoServiceProvider();
		
		#endregion

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string hash(string aText)
		{
            return Bytes2String(MD5Provider.ComputeHash(String2Bytes(aText)));
		}

        /// <summary>
        /// Not synchronized itself; it joins text and salt and calls the synchronized overload,
        /// e.g. text "a" with salt "b" hashes "ab".
        /// </summary>
        public static string hash(string aText, string aSalt)
        {
            return hash(aText + aSalt);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
		public static string hash(byte[] buff)
		{
			return Bytes2String(MD5Provider.ComputeHash(buff));
		}

        /// <summary>
        /// Closes the file in finally, even when hashing throws.
        /// </summary>
        public static string optimizedHash(string fileName)
        {
            System.IO.FileStream aFs = null;
            try
            {
                aFs = System.IO.File.OpenRead(fileName);
                return optimizedHash(aFs);
            }
            finally
            {
                if (aFs != null)
                    aFs.Close();
            }
        }

        /// <summary>
        /// Calculates a MD5 quickly for large streams: when the stream is longer than MAX_SIZE only its first
        /// MAX_SIZE / 2 bytes and its last MAX_SIZE / 2 bytes are hashed. Smaller streams are hashed whole.
        /// </summary> 
        /// <param name="stream"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string optimizedHash(System.IO.Stream stream)
        {
            // The stream must be seekable. Example: a 5,000,000-byte stream fills buf with bytes 0
            // to 1048575, then bytes 3951424 to 4999999.
            int chunkSize = MAX_SIZE / 2;
            byte[] buf;
            int remain;
            if (stream.Length > MAX_SIZE)
            {
                buf = new byte[MAX_SIZE];
                stream.Position = 0;
                ReadFully(stream, buf, 0, chunkSize);
                stream.Position = stream.Length - chunkSize;
                ReadFully(stream, buf, chunkSize, chunkSize);
            }
            else
            {
                // In this branch Length is at most MAX_SIZE, so it fits in an int; an empty stream
                // hashes an empty array.
                remain = (int)stream.Length;
                buf = new byte[remain];

                stream.Position = 0;
                ReadFully(stream, buf, 0, remain);
            }

            string md5str = Bytes2String(MD5Provider.ComputeHash(buf));
            buf = null;
            return md5str;
        }

        /// <summary>
        /// Reads count bytes into buf at offset, or fewer when the stream ends first.
        /// </summary>
        private static void ReadFully(System.IO.Stream stream, byte[] buf, int offset, int count)
        {
            // Loops because Stream.Read may return fewer bytes than requested. Stopping at 0
            // leaves any unread tail of buf as zeros, and those zeros are hashed too.
            int totalRead = 0;
            while (totalRead < count)
            {
                int read = stream.Read(buf, offset + totalRead, count - totalRead);
                if (read <= 0)
                    break;
                totalRead += read;
            }
        }

        private static byte[] String2Bytes(string aText)
        {
            return System.Text.Encoding.UTF8.GetBytes(aText);
        }

        private static string Bytes2String(System.Collections.Generic.IEnumerable<byte> aBytes)
        {
            StringBuilder aBuilder = new StringBuilder();
            foreach (byte aByte in aBytes)
                aBuilder.Append(aByte.ToString("x2").ToLower());
            return aBuilder.ToString();
        }
	}
}
