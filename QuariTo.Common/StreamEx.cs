using System;
using System.IO;

namespace QuariTo.Common
{
    /// <summary>
    /// A stream wrapper that adds ReadAll; disposing it disposes the wrapped stream.
    /// </summary>
    public class StreamEx : Stream
    {
        private readonly Stream _stream;

        public StreamEx(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            _stream = stream;
        }

        /// <summary>Everything from the current position to the end.</summary>
        public byte[] ReadAll()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                _stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>Writes the whole stream to a file; the position is kept.</summary>
        public void SaveToFile(string fileName)
        {
            long position = _stream.Position;
            _stream.Position = 0;
            using (FileStream fs = File.Create(fileName))
                _stream.CopyTo(fs);
            _stream.Position = position;
        }

        public override bool CanRead { get { return _stream.CanRead; } }
        public override bool CanSeek { get { return _stream.CanSeek; } }
        public override bool CanWrite { get { return _stream.CanWrite; } }
        public override long Length { get { return _stream.Length; } }
        public override long Position { get { return _stream.Position; } set { _stream.Position = value; } }
        public override void Flush() { _stream.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return _stream.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { return _stream.Seek(offset, origin); }
        public override void SetLength(long value) { _stream.SetLength(value); }
        public override void Write(byte[] buffer, int offset, int count) { _stream.Write(buffer, offset, count); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _stream.Dispose();
            base.Dispose(disposing);
        }
    }
}
