/*
 * Moves bytes between .NET arrays and streams and ADODB-style COM streams, and declares the
 * interfaces these COM objects are reached through. Every stream-making method starts from the
 * parameterless Create, which yields an empty, open stream in binary mode. Data then moves in and
 * out through Read and Write, which split the transfer into chunks of at most constMaxBufSize
 * bytes per COM call. ToArray rewinds the stream to position 0 before reading and again
 * afterwards, so the Copy methods always take the whole source and leave it positioned at its
 * start.
 */
using Stream = System.IO.Stream;
using System;
using System.Reflection;
using ADODB;
using System.IO;

namespace QuariTo.AlbeNix.Email.Engine
{
    #region CDOStreamUtils class
    public static class CDOStreamUtils
    {
        /// <summary>
        /// Upper bound, in bytes, of the array passed to or returned by a single stm.Read or
        /// stm.Write call.
        /// </summary>
        private const int constMaxBufSize = 2048; 

        public static ICDOStream Create()
        {
            ICDOStream stm = (ICDOStream)COMWrapper.CreateInstance(typeof(ICDOStream));

            // The charset is assigned while the stream is in text mode. The stream is then
            // switched to binary, so that Read and Write exchange raw byte arrays.
            stm.Type = StreamTypeEnum.adTypeText;
            stm.Charset = "US-ASCII";
            
            stm.Type = StreamTypeEnum.adTypeBinary;
            // No source is given, so the stream opens empty rather than loaded from a file or URL.
            stm.Open(Missing.Value, ConnectModeEnum.adModeUnknown, StreamOpenOptionsEnum.adOpenStreamUnspecified, "","");
            
            return stm;
        }

        /// <summary>
        /// Throws a NullReferenceException if content is null, because content.Length is read.
        /// </summary>
        public static ICDOStream Create(byte[] content)
        {
            ICDOStream stm = CDOStreamUtils.Create();

            CDOStreamUtils.Write(stm, content, 0, content.Length);
            // SetEOS cuts the stream off at the current position, which is just past the written
            // bytes. Resetting Position to 0 lets the caller read from the first byte.
            stm.SetEOS();
            stm.Position = 0;

            return stm;
        }

        /// <summary>
        /// Copies from the current position of orgstm, with the buffer sized from its Length. It
        /// relies on orgstm being seekable. Reading repeats until the buffer is full or orgstm ends,
        /// and only the bytes actually read are copied.
        /// </summary>
        public static ICDOStream Create(Stream orgstm)
        {
            ICDOStream stm = CDOStreamUtils.Create();
            byte[] buf = new byte[orgstm.Length];
            int total = 0;
            int n;

            // The loop stops when the buffer is full or Read returns 0. For example, with Length
            // 5000 at position 0, reads of 4096 and then 904 bytes end with total at 5000.
            while (total < buf.Length && (n = orgstm.Read(buf, total, buf.Length - total)) > 0)
                total += n;
            CDOStreamUtils.Write(stm, buf, 0, total);
            stm.SetEOS();
            stm.Position = 0;

            return stm;
        }

        /// <summary>
        /// Applies the same text, charset, then binary sequence as Create, to a stream that already
        /// exists.
        /// </summary>
        public static void ToBinary(ICDOStream stm)
        {
            stm.Type = StreamTypeEnum.adTypeText;
            stm.Charset = "US-ASCII";

            stm.Type = StreamTypeEnum.adTypeBinary;
        }

        /// <summary>
        /// The buffer length comes from Size. If Read returns fewer bytes than that, the remaining
        /// entries stay zero. The caller's Position is not restored; the stream is always left at
        /// 0.
        /// </summary>
        public static byte[] ToArray(ICDOStream stm)
        {
            byte[] buf = new byte[stm.Size];

            stm.Position = 0;
            CDOStreamUtils.Read(stm, buf, 0, buf.Length);
            stm.Position = 0;

            return buf;
        }

        /// <summary>
        /// Copies the entire source, not just what follows its current position. The bytes go to
        /// dst at dst's own position.
        /// </summary>
        public static void Copy(ICDOStream src, Stream dst)
        {
            byte[] buf = CDOStreamUtils.ToArray(src);

            dst.Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// Appends the whole of src at dst's current position. No SetEOS is called on dst.
        /// </summary>
        public static void Copy(ICDOStream src, ICDOStream dst)
        {
            byte[] buf = CDOStreamUtils.ToArray(src);

            CDOStreamUtils.Write(dst, buf, 0, buf.Length);
        }

        /// <summary>
        /// Returns the number of bytes actually copied. With count 5000 and enough data, the chunks
        /// are 2048, 2048 and 904, and it returns 5000. If only 3000 bytes remain, the chunks are
        /// 2048 and 952, the next read comes back empty, and it returns 3000.
        /// </summary>
        public static int Read(ICDOStream stm, byte[] buffer, int offset, int count)
        {
            int longCount = count;
            int longOffset = offset;

            do
            {
                int len = Math.Min(longCount, constMaxBufSize);
                object objTemp = stm.Read(len);
                byte[] tempBuf = null;

                // An exhausted stream can yield DBNull instead of a byte array. Both DBNull and a
                // zero-length array end the loop.
                if (objTemp is System.DBNull)
                    tempBuf = new byte[0];
                else
                    tempBuf = (byte[])objTemp;

                if (tempBuf.Length == 0)
                    break;

                Array.Copy(tempBuf, 0, buffer, longOffset, tempBuf.Length);
                longOffset += tempBuf.Length;
                longCount -= tempBuf.Length;
            } while (longCount > 0);

            return count - longCount;
        }

        /// <summary>
        /// Each chunk is copied into a new array of exactly len bytes, because stm.Write takes the
        /// whole array it is given. With count 4500, the writes are 2048, 2048 and 404 bytes.
        /// </summary>
        public static void Write(ICDOStream stm, byte[] buffer, int offset, int count)
        {
            int longCount = count;
            int longOffset = offset;

            do
            {
                int len = Math.Min(longCount, constMaxBufSize);
                byte[] tempBuf = new byte[len];

                Array.Copy(buffer, longOffset, tempBuf, 0, tempBuf.Length);
                stm.Write(tempBuf);
                longOffset += tempBuf.Length;
                longCount -= tempBuf.Length;
            } while (longCount > 0);
        }
    }
    #endregion

    #region ICDOBodyPart interface
    /// <summary>
    /// Body parts form a tree: BodyParts holds the children and Parent leads back up to the
    /// containing part.
    /// </summary>
    public interface ICDOBodyPart: IDisposable
    {
        ICDOBodyParts BodyParts{get;}
        string Charset{get; set;}
        string ContentClass{get; set;}
        string ContentClassName{get; set;}
        string ContentMediaType{get; set;} 
        string ContentTransferEncoding{get; set;} 
        ICDODataSource DataSource{get;}
        ICDOFields Fields{get;} 
        string FileName{get;}
        ICDOBodyPart Parent{get;}

        ICDOBodyPart AddBodyPart(int Index);
        ICDOStream GetDecodedContentStream();
        ICDOStream GetEncodedContentStream();
        string GetFieldParameter(string FieldName, string Parameter);
        ICDOStream GetStream();
        void SaveToFile(string FileName);
    }
    #endregion
    
    #region ICDOBodyParts interface
    /// <summary>
    /// An Index-based collection of body parts, which can also be enumerated.
    /// </summary>
    public interface ICDOBodyParts: IDisposable
    {
        int Count{get;}

        ICDOBodyPart this[int Index]{get;} 

        ICDOBodyPart Add(int Index);       
        void Delete(object varBP);        
        void DeleteAll();

        System.Collections.IEnumerator GetEnumerator();
    }
    #endregion

    #region ICDODataSource interface
    public interface ICDODataSource: IDisposable
    {
        void OpenObject(object Source, string InterfaceName);  
        void SaveToObject(object Source, string InterfaceName);
    }
    #endregion

    #region ICDOField interface
    [ComProgId("ADODB.Field")]
    public interface ICDOField: IDisposable
    {
        object Value{get; set;}
        string Name{get;}
    }
    #endregion

    #region ICDOFields interface
    public interface ICDOFields: IDisposable
    {
        int Count{get;}

        void Append(string Name,
            DataTypeEnum Type,
            int DefinedSize,
            FieldAttributeEnum Attrib,
            object FieldValue);

        /// <summary>
        /// The index is typed object, so a field can be looked up by name or by position.
        /// </summary>
        ICDOField this[object Index]{get;}

        void Delete(object Index);

        System.Collections.IEnumerator GetEnumerator();

        void Resync(ResyncEnum ResyncValues);

        void Update();
    }
    #endregion

    #region ICDOMessage interface
    /// <summary>
    /// Addresses, subject and bodies are plain strings. Attachments and related parts come back as
    /// ICDOBodyPart.
    /// </summary>
    [ComProgId("CDO.Message")]
    public interface ICDOMessage: IDisposable
    {
        ICDOBodyParts Attachments{get;}
        bool AutoGenerateTextBody{get; set;}
        string BCC{get; set;}
        ICDOBodyPart BodyPart{get;}
        string CC{get; set;}
        ICDODataSource DataSource{get;}
        ICDOFields Fields{get;}
        string From{get; set;}
        string HTMLBody{get; set;}
        ICDOBodyPart HTMLBodyPart{get;}
        string Keywords{get; set;}
        string ReplyTo{get; set;}
        System.DateTime SentOn{get;}
        string Subject{get; set;}
        string TextBody{get; set;}
        ICDOBodyPart TextBodyPart{get;}
        string To{get; set;}

        ICDOBodyPart AddAttachment(string URL, 
            string UserName, 
            string Password);

        ICDOBodyPart AddRelatedBodyPart(string URL,
            string Reference,
            CDO.CdoReferenceType ReferenceType,
            string UserName,
            string Password);

        ICDOStream GetStream();

    }
    #endregion

    #region ICDOStream interface
    /// <summary>
    /// Position and Size are ints, and Read returns object; CDOStreamUtils.Read accepts either a
    /// byte array or DBNull from it.
    /// </summary>
    [ComProgId("ADODB.Stream")]
    public interface ICDOStream: IDisposable
    {
        string Charset{get; set;}
        bool EOS{get;}
        LineSeparatorEnum LineSeparator{get; set;}
        ConnectModeEnum Mode{get; set;}
        int Position{get; set;}
        int Size{get;}
        ObjectStateEnum State{get;}
        StreamTypeEnum Type{get; set;}

        void Close();
        void CopyTo(ICDOStream DestStream,
            int CharNumber);
        void Flush();
        void LoadFromFile(string FileName);
        void Open(object Source,
            ConnectModeEnum Mode,
            StreamOpenOptionsEnum Options,
            string UserName,
            string Password);
        object Read(int NumBytes);
        string ReadText(int NumChars);
        void SaveToFile(string FileName,
            SaveOptionsEnum Options);
        void SetEOS();
        void Write(object Buffer);
        void WriteText(string Data,
            StreamWriteEnum Options);
    }
    #endregion
}
