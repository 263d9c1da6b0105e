using System.Text;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    /// <summary>
    /// Values here are computed on each read; MaxDataChunkSizeBytes builds a new FileSize on every
    /// access and truncates its byte count to int.
    /// </summary>
    internal static class Config
    {
        /// <summary>
        /// Name of the Date Storage Driver
        /// </summary>
        public static string DriverName { get { return "AlbeNix.Archiver.Data.Storage.MSSQL"; } }

        /// <summary>
        /// How large should a data chunk be, before we break it up into smaller chunks
        /// </summary>
        public static int MaxDataChunkSizeBytes { get { return (int)(new FileSize(10d, FileSizeEnum.Megabytes).GetBytes()); } }
    }
}
