using System;
using System.IO;
using System.Runtime.InteropServices;
using ComIStream = System.Runtime.InteropServices.ComTypes.IStream;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Hands a .NET stream to native code as a COM IStream.
    /// </summary>
    public class IStreamWrapper : ComIStream
    {
        private Stream _stream;

        public IStreamWrapper(Stream stream) { _stream = stream; }

        public Stream BaseStream { get { return _stream; } }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int n = _stream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero) Marshal.WriteInt32(pcbRead, n);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            _stream.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero) Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long pos = _stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero) Marshal.WriteInt64(plibNewPosition, pos);
        }

        public void SetSize(long libNewSize) { _stream.SetLength(libNewSize); }
        public void Commit(int grfCommitFlags) { _stream.Flush(); }
        public void Revert() { throw new NotSupportedException(); }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void Clone(out ComIStream ppstm) { throw new NotSupportedException(); }
        public void CopyTo(ComIStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG();
            pstatstg.type = 2;
            pstatstg.cbSize = _stream.Length;
        }
    }

    /// <summary>
    /// Reads and writes a COM IStream through the .NET Stream API.
    /// </summary>
    public class NetStreamWrapper : Stream
    {
        private ComIStream _stream;

        public NetStreamWrapper(ComIStream stream) { _stream = stream; }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return true; } }

        public override long Length
        {
            get { STATSTG s; _stream.Stat(out s, 1); return s.cbSize; }
        }

        public override long Position
        {
            get { return Seek(0, SeekOrigin.Current); }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            byte[] b = offset == 0 ? buffer : new byte[count];
            IntPtr read = Marshal.AllocHGlobal(4);
            try
            {
                _stream.Read(b, count, read);
                int n = Marshal.ReadInt32(read);
                if (offset != 0) Array.Copy(b, 0, buffer, offset, n);
                return n;
            }
            finally { Marshal.FreeHGlobal(read); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] b = buffer;
            if (offset != 0) { b = new byte[count]; Array.Copy(buffer, offset, b, 0, count); }
            _stream.Write(b, count, IntPtr.Zero);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            IntPtr pos = Marshal.AllocHGlobal(8);
            try
            {
                _stream.Seek(offset, (int)origin, pos);
                return Marshal.ReadInt64(pos);
            }
            finally { Marshal.FreeHGlobal(pos); }
        }

        public override void SetLength(long value) { _stream.SetSize(value); }
        public override void Flush() { _stream.Commit(0); }
    }
}
