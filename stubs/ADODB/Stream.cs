// Stand-in for the ADODB interop assembly (ActiveX Data Objects; COM, not served by any registry):
// the binary/text Stream kept in memory and the Field/Fields collection the CDO stand-in fills.
// Written from the callers only. The Stream is also a System.IO.Stream, so callers can copy it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ADODB
{
    public enum StreamTypeEnum { adTypeBinary = 1, adTypeText = 2 }

    public enum ConnectModeEnum { adModeUnknown = 0, adModeRead = 1, adModeWrite = 2, adModeReadWrite = 3 }

    public enum StreamOpenOptionsEnum { adOpenStreamUnspecified = -1, adOpenStreamAsync = 1, adOpenStreamFromRecord = 4 }

    public partial class Stream : System.IO.Stream
    {
        private MemoryStream data = new MemoryStream();
        private StreamTypeEnum type = StreamTypeEnum.adTypeText;
        private string charset = "Unicode";

        public Stream()
        {
        }

        /// <summary>
        /// A binary stream holding the given bytes, positioned at its start.
        /// </summary>
        public Stream(byte[] content)
        {
            data.Write(content, 0, content.Length);
            data.Position = 0;
            type = StreamTypeEnum.adTypeBinary;
        }

        /// <summary>
        /// Opens an empty stream; the source (an URL or record) is not supported.
        /// </summary>
        public void Open(object Source, ConnectModeEnum Mode, StreamOpenOptionsEnum Options, string UserName, string Password)
        {
            if (Source != null && !(Source is System.Reflection.Missing) && Source.ToString().Length > 0)
                throw new NotSupportedException("Opening a stream from a source is not supported.");
            data = new MemoryStream();
        }

        public StreamTypeEnum Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Charset
        {
            get { return charset; }
            set { charset = value; }
        }

        public void LoadFromFile(string FileName)
        {
            data = new MemoryStream(File.ReadAllBytes(FileName));
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return true; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { return data.Length; } }

        public override long Position
        {
            get { return data.Position; }
            set { data.Position = value; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return data.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            data.Write(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return data.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            data.SetLength(value);
        }

        public override void Flush()
        {
        }
    }

    public class StreamClass : Stream
    {
    }

    public class Field
    {
        private readonly string name;

        public Field(string name, object value)
        {
            this.name = name;
            Value = value;
        }

        public string Name { get { return name; } }
        public object Value { get; set; }
    }

    /// <summary>
    /// Fields by name (case-insensitive) or index. Asking for a name that is not there adds an
    /// empty field (Value null), as a CDO message does for the properties of its schemas.
    /// </summary>
    public partial class Fields : IEnumerable
    {
        private readonly List<Field> list = new List<Field>();

        public int Count { get { return list.Count; } }

        public Field this[object Index]
        {
            get
            {
                if (Index is int)
                    return list[(int)Index];
                string name = Convert.ToString(Index);
                foreach (Field f in list)
                    if (String.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
                        return f;
                Field added = new Field(name, null);
                list.Add(added);
                return added;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }
    }
}
