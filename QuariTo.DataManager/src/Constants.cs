namespace QuariTo.DataManager
{
    public static class Constants
    {
        public static readonly string regDataPath = "DataPath";
        public static readonly string regLogPath = "LogPath";
        public static readonly string regProcessorPath = "ProcessorPath";
        // the remoted assemblies sit beside the DataManager, in the installation folder
        public static readonly string regRemotingPath = "InstallPath";
    }
}
