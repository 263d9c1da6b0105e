namespace QuariTo.Common
{
    /// <summary>
    /// Registry value names that programs of every product read.
    /// </summary>
    public static class Constants
    {
        public static readonly string regLogPath = "LogPath";
    }
}
