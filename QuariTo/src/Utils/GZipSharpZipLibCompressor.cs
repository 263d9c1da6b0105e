/*
 * Offers the same compress and decompress overloads as the Xceed-based compressor but uses
 * SharpZipLib's gzip streams. Every public overload funnels into CompressCore or DecompressCore
 * and wraps buffers in MemoryStreams where needed. Each one catches and reports any exception, so
 * the caller gets null or an unfinished output rather than a throw. The buffer overloads copy the
 * result out with ToArray and then dispose their MemoryStreams in finally blocks.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;

namespace QuariTo.Utils
{
    public class GZipSharpZipLibCompressor
    {
        public static readonly CompressionMethod Method = CompressionMethod.SharpZipLibGzip;

        /// <summary>
        /// Compress from buffer to buffer
        /// </summary>
        public static byte[] Compress(byte[] data)
        {
            byte[] ret = null;

            MemoryStream msSrc = null;
            MemoryStream msDst = null;

            try
            {
                msSrc = new MemoryStream(data);
                msDst = new MemoryStream();

                CompressCore(msSrc, msDst);

                ret = msDst.ToArray();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                // Disposing in finally covers both success and failure. Because ret already holds
                // a copy from ToArray, releasing msDst does not affect it.
                if (msSrc != null)
                    msSrc.Dispose();

                if (msDst != null)
                    msDst.Dispose();
            }

            return (ret);
        }

        /// <summary>
        /// Compress from stream to buffer
        /// </summary>
        public static byte[] Compress(Stream stmSrc)
        {
            MemoryStream msDst = null;
            byte[] ret = null;

            try
            {
                msDst = new MemoryStream();

                CompressCore(stmSrc, msDst);

                // CompressCore has already disposed the gzip stream, which closes msDst as well;
                // ToArray still works on a closed MemoryStream.
                ret = msDst.ToArray();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (msDst != null)
                    msDst.Dispose();
            }

            return(ret);
        }

        /// <summary>
        /// Compress from input file to output file
        /// </summary>
        public static void Compress(string fileNameSrc, string fileNameDst)
        {
            try
            {
                using (FileStream us = File.OpenRead(fileNameSrc))
                {
                    using (FileStream ds = File.Create(fileNameDst))
                    {
                        // Errors inside the stream-to-stream Compress are reported there, so this
                        // catch only sees failures in opening or creating the files.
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
                CompressCore(stmSrc, stmDst);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
        }

        /// <summary>
        /// Disposing the GZipOutputStream at the end of the using block writes the gzip trailer.
        /// Because SharpZipLib streams own their base stream by default, it also closes stmDst, so
        /// a caller of Compress(Stream, Stream) cannot write to stmDst afterwards.
        /// </summary>
        private static void CompressCore(Stream stmSrc, Stream stmDst)
        {
            // One 4096-byte buffer is reused for every read and write of the copy.
            byte[] buf = new byte[4096];

            using (Stream s = new GZipOutputStream(stmDst))
            {
                ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(stmSrc, s, buf);
            }
        }

        /// <summary>
        /// UnCompress from buffer to buffer
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            byte[] ret = null;

            MemoryStream msSrc = null;
            MemoryStream msDst = null;

            try
            {
                msSrc = new MemoryStream(data);
                msDst = new MemoryStream();

                DecompressCore(msSrc, msDst);

                ret = msDst.ToArray();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (msSrc != null)
                    msSrc.Dispose();

                if (msDst != null)
                    msDst.Dispose();
            }

            return(ret);
        }
        
        /// <summary>
        /// UnCompress from stream to buffer
        /// </summary>
        public static byte[] Decompress(Stream stmSrc)
        {
            MemoryStream msDst = null;
            byte[] ret = null;

            try
            {
                msDst = new MemoryStream();

                DecompressCore(stmSrc, msDst);

                // Invalid gzip data makes GZipInputStream throw inside DecompressCore, so ret
                // stays null and the error is reported.
                ret = msDst.ToArray();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
            finally
            {
                if (msDst != null)
                    msDst.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// UnCompress from stream to stream
        /// </summary>
        public static void Decompress(Stream stmSrc, Stream stmDst)
        {
            try
            {
                DecompressCore(stmSrc, stmDst);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ex);
            }
        }

        /// <summary>
        /// Unlike CompressCore, this method does not dispose the GZipInputStream, and the copy goes
        /// through the program's own StreamUtils rather than SharpZipLib's.
        /// </summary>
        private static void DecompressCore(Stream stmSrc, Stream stmDst)
        {
            GZipInputStream usZCS = new GZipInputStream(stmSrc);
            StreamUtils.CopyNoPosReset(usZCS, stmDst, false, false);
        }
    }
}
