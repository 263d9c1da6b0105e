/*
 * A FileStream that opens an existing file read-only and allows other readers but not writers.
 */
using System.IO;

namespace QuariTo.RemoteFileStreaming
{
    public class RemoteFileStream : FileStream
    {
        public RemoteFileStream(string path) : base(path, FileMode.Open, FileAccess.Read, FileShare.Read)
        {
        }
    }
}
