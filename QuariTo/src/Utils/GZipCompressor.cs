/*
 * Compresses and decompresses gzip data with the Xceed GZipCompressedStream, with overloads for
 * buffer to buffer, stream to buffer, file to file and stream to stream. The static constructor
 * sets the Xceed license key before any of these can run, and tries a second key if assigning the
 * first throws. Every method catches its own exceptions and passes them to ErrorReporting.Report.
 * A failure therefore yields a null buffer or an incomplete output instead of an exception
 * reaching the caller.
 */
using System;
using System.IO;
using Xceed.Compression.Formats;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.Utils
{
	public class GZipCompressor
	{
        public static readonly CompressionMethod Method = CompressionMethod.Gzip;
        
        static GZipCompressor()
        {
            try
            {
                Licenser.LicenseKey = "XCEED-LICENSE-KEY-PRIMARY";
            }
            catch
            {
                Licenser.LicenseKey = "XCEED-LICENSE-KEY-FALLBACK";
            }
        }

        /// <summary>
        /// Compress from buffer to buffer
        /// </summary>
		public static byte[] Compress(byte[] data)
		{
            byte[] ret = null;

            try
            {
                ret = GZipCompressedStream.Compress(data);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return (ret);
		}

        /// <summary>
        /// Compress from stream to buffer
        /// </summary>
        public static byte[] Compress(Stream stmSrc)
        {
            byte[] bufRet = null;

            try
            {
                MemoryStream usMS = new MemoryStream();
                GZipCompressedStream usZCS = new GZipCompressedStream(usMS);

                // The compressing wrapper writes into usMS, and ToArray is read only after the
                // copy; MemoryStream.ToArray still returns the bytes even if the stream has been
                // closed.
                StreamUtils.CopyNoPosReset(stmSrc, usZCS, true, true);

                bufRet = usMS.ToArray();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return(bufRet);
        }

        /// <summary>
        /// Compress from input file to output file
        /// </summary>
		public static void Compress(string fileNameSrc, string fileNameDst)
		{
            try
            {
                // Only failures in opening or creating the files reach this catch, because errors
                // inside the stream-to-stream Compress are reported there and do not propagate.
                using (FileStream us = File.OpenRead(fileNameSrc))
                {
                    using (FileStream ds = File.Create(fileNameDst))
                    {
                        Compress(us, ds);

                        ds.Close();
                        ds.Dispose();
                    }

                    us.Close();
                    us.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
		}

        /// <summary>
        /// Compress from stream to stream
        /// </summary>
		public static void Compress(Stream stmSrc, Stream stmDst)
		{
            try
            {
                GZipCompressedStream usZCS = new GZipCompressedStream(stmDst);
                usZCS.Transient = true;

                StreamUtils.CopyNoPosReset(stmSrc, usZCS, false, false);

                // Flush and Close on the wrapper finish the gzip data in stmDst; without them, the
                // output can end before all buffered compressed bytes are written.
                usZCS.Flush();
                usZCS.Close();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
        }

        /// <summary>
        /// UnCompress from buffer to buffer
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            byte[] ret = null;

            try
            {
                ret = GZipCompressedStream.Decompress(data);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return(ret);
        }
        
        /// <summary>
        /// UnCompress from stream to buffer
        /// </summary>
        public static byte[] Decompress(Stream stmSrc)
        {
            byte[] bufRet = null;

            try
            {
                GZipCompressedStream usZCS = new GZipCompressedStream(stmSrc);
                // Reading from the wrapper decompresses stmSrc, and the result is collected in a
                // new buffer that stays null if anything throws.
                bufRet = StreamUtils.CopyToBufferNoLengthCheck(usZCS, true);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }

            return bufRet;
        }

        /// <summary>
        /// UnCompress from stream to stream
        /// </summary>
		public static void Decompress(Stream stmSrc, Stream stmDst)
		{
            try
            {
                GZipCompressedStream usZCS = new GZipCompressedStream(stmSrc);
                // Bytes flow the opposite way from Compress: they are read through the
                // decompressing wrapper around stmSrc and written to stmDst as plain data.
                StreamUtils.CopyNoPosReset(usZCS, stmDst, true, false);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
        }
	}
}
