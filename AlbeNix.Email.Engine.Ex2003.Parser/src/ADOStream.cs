/*
 * Adapts a COM ADODB stream to the System.IO.Stream contract, so managed code can read, write and
 * seek it as bytes. The constructors either create and open an empty in-memory binary stream that
 * this instance owns, or wrap a stream the caller supplies. The byte-array and Stream constructors
 * fill a new owned stream, end it at the last byte written and rewind to zero. Read and Write move
 * data through the COM object in chunks of at most 2048 bytes, and Position, Length and Seek map
 * onto its position and size.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace QuariTo.AlbeNix.Email.Engine
{
    public class ADOStream : System.IO.Stream
    {
        /// <summary>
        /// Largest number of bytes passed to one COM Read or Write call; for example, a 5000-byte
        /// Write is sent as 2048, 2048 and 904 bytes.
        /// </summary>
        private const int constMaxBufSize = 2048;

        private ADODB.Stream _stm;
        /// <summary>
        /// Set only by the default constructor, and the constructors that chain to it, to mark the
        /// stream as created here; Dispose checks it before closing and releasing.
        /// </summary>
        private bool _closeOnRelease;

        public ADOStream()
        {
            this._stm = new ADODB.StreamClass();
            this._closeOnRelease = true;
            // The stream is put in text mode so its charset can be set, then switched to binary so
            // Read and Write carry raw bytes.
            this._stm.Type = ADODB.StreamTypeEnum.adTypeText;
            this._stm.Charset = "US-ASCII";
            this._stm.Type = ADODB.StreamTypeEnum.adTypeBinary;
            // Opened with no source, which gives an empty in-memory stream.
            this._stm.Open(Missing.Value, ADODB.ConnectModeEnum.adModeUnknown,
                ADODB.StreamOpenOptionsEnum.adOpenStreamUnspecified, String.Empty, String.Empty
                );
        }

        /// <summary>
        /// SetEOS cuts the stream at the end of the written content, and the rewind makes the first
        /// Read start at byte zero.
        /// </summary>
        public ADOStream(byte[] content)
            : this()
        {
            this.Write(content, 0, content.Length);
            this._stm.SetEOS();
            this.Position = 0;
        }

        public ADOStream(System.IO.Stream stm)
            : this()
        {
            // Reads the source from its current position until it ends, and copies only the bytes
            // read.
            byte[] b = new byte[stm.Length];
            int n = 0, r;
            while (n < b.Length && (r = stm.Read(b, n, b.Length - n)) > 0) n += r;
            this.Write(b, 0, n);
            this._stm.SetEOS();
            this.Position = 0;
        }

        /// <summary>
        /// The caller keeps ownership; _closeOnRelease stays false, so Dispose neither closes nor
        /// releases this stream.
        /// </summary>
        public ADOStream(ADODB.Stream stm)
        {
            this._stm = stm;
            this._stm.Type = ADODB.StreamTypeEnum.adTypeText;
            this._stm.Charset = "US-ASCII";
            this._stm.Type = ADODB.StreamTypeEnum.adTypeBinary;

        }

        /// <summary>
        /// The caller's type is applied unchanged, and the caller keeps ownership as in the other
        /// wrapping constructor.
        /// </summary>
        public ADOStream(ADODB.Stream stm, ADODB.StreamTypeEnum type)
        {
            this._stm = stm;
            this._stm.Type = type;
        }

        public ADODB.Stream ADOStreamObject
        {
            get { return this._stm; }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                if (this._stm != null)
                {
                    // Only the stream this class created is closed and its runtime wrapper
                    // released; a stream the caller wrapped stays as the caller left it.
                    if (this._closeOnRelease && this._stm.State == ADODB.ObjectStateEnum.adStateOpen)
                    {
                        this._stm.Close();
                    }
                    // Only COM objects are released; a managed object is left to the garbage collector.
                    if (this._closeOnRelease && Marshal.IsComObject(this._stm))
                        Marshal.FinalReleaseComObject(this._stm);
                }
                this._stm = null;
            }
        }


        /// <summary>
        /// Derived from the wrapped stream's Mode; only the read and read-write modes count as
        /// readable.
        /// </summary>
        public override bool CanRead
        {
            get { return this._stm.Mode == ADODB.ConnectModeEnum.adModeRead || this._stm.Mode == ADODB.ConnectModeEnum.adModeReadWrite; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return this._stm.Mode == ADODB.ConnectModeEnum.adModeWrite || this._stm.Mode == ADODB.ConnectModeEnum.adModeReadWrite; }
        }

        public override void Flush()
        {
            this._stm.Flush();

        }

        public override long Length
        {
            get { return this._stm.Size; }
        }

        public override long Position
        {
            get
            {
                return this._stm.Position;
            }
            set
            {
                // The COM position property is an int, so the long value is cast down.
                this._stm.Position = (int)value;
            }
        }

        /// <summary>
        /// Pulls chunks until count bytes are copied or a chunk comes back empty or DBNull, which
        /// both mean no more data. For example, with count 3000 and 1000 bytes left, the first
        /// request for 2048 returns 1000, the next returns nothing, and 1000 is returned.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int sizeActual = count;
            int off = offset;
            do
            {
                int sizeRequest = Math.Min(sizeActual, ADOStream.constMaxBufSize);
                object oBuf = this._stm.Read(sizeRequest);
                byte[] buf = null;
                if (oBuf is System.DBNull)
                    buf = new byte[0];
                else
                    buf = (byte[])oBuf;

                if (buf.Length == 0)
                    break;
                Array.Copy(buf, 0, buffer, off, buf.Length);
                off += buf.Length;
                sizeActual -= buf.Length;
            } while (sizeActual > 0);
            return count - sizeActual;
        }

        /// <summary>
        /// Each origin is turned into an absolute Position; End adds offset to Length, so zero
        /// lands at the end. Any other origin leaves the position as it was.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            SeekOrigin originLocal = origin;
            switch (originLocal)
            {
                case SeekOrigin.Begin:
                    this.Position = offset;
                    break;
                case SeekOrigin.Current:
                    this.Position += offset;
                    break;
                case SeekOrigin.End:
                    this.Position = this.Length + offset;
                    break;
            }
            return this.Position;
        }

        public override void SetLength(long value)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Each chunk is copied into a new array sized exactly to it, because the COM Write takes a
        /// whole array; with count zero one empty array is still written.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            int sizeActual = count;
            int off = offset;
            do
            {
                int sizeRequest = Math.Min(sizeActual, ADOStream.constMaxBufSize);
                byte[] buf = new byte[sizeRequest];
                Array.Copy(buffer, off, buf, 0, buf.Length);
                this._stm.Write(buf);
                off += buf.Length;
                sizeActual -= buf.Length;
            } while (sizeActual > 0);
        }

        /// <summary>
        /// Reads the whole stream from the start whatever the current position, and leaves the
        /// position at zero rather than where it was.
        /// </summary>
        public byte[] ToArray()
        {
            byte[] tmp = new byte[this.Length];
            this.Position = 0;
            this.Read(tmp, 0, (int)this.Length);
            this.Position = 0;
            return tmp;
        }

        public void CopyTo(System.IO.Stream stm)
        {
            // Buffers the entire content in memory and writes it to the target in one call.
            byte[] tmpBuf = this.ToArray();
            stm.Write(tmpBuf, 0, tmpBuf.Length);
        }

        /// <summary>
        /// Makes the current position the end of the stream, dropping any bytes after it.
        /// </summary>
        public void SetEOS()
        {
            this._stm.SetEOS();
        }


    }
}
