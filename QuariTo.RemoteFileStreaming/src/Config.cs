namespace QuariTo.RemoteFileStreaming
{
    internal static class Config
    {
        internal const string NameSpace = "QuariTo.RemoteFileStreamFactory";

        internal static string GetUrl(string host, int port)
        {
            return string.Format("tcp://{0}:{1}/{2}", host, port, NameSpace);
        }
    }
}
