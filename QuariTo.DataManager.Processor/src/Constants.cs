/*
 * Holds shared string keys; procDBCommand is matched against request object names when requests
 * are processed.
 */
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.Common;

namespace QuariTo.DataManager.Processor
{
    public static class Constants
    {
        public const string procDBCommand = "DBCommand";
        public static readonly string regLogPath = "LogPath";
    }
}
