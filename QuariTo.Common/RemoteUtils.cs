using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace QuariTo.Common
{
    /// <summary>
    /// Reaches a remoting object published by a product service. A computer with RemotePort 0
    /// means this process, so a local instance is created instead.
    /// </summary>
    public static class RemoteUtils
    {
        public const string remotingChannelName = "QuariTo.Common.RemoteUtils";

        private static readonly object staticLock = new object();

        public static object Connect(IComputer computer, Type type, bool useNetSecurity)
        {
            if (computer.RemotePort == 0)
                return Activator.CreateInstance(type, true);

            lock (staticLock)
            {
                // Registering the client channel opens no connection; the first call does.
                if (!ChannelAlreadyRegistered)
                    ChannelServices.RegisterChannel(new TcpClientChannel(remotingChannelName, null), useNetSecurity);
                // Services publish each type under its full name (type.ToString()).
                return Activator.GetObject(type, string.Format("tcp://{0}:{1}/{2}", computer.Name, computer.RemotePort, type));
            }
        }

        private static bool ChannelAlreadyRegistered
        {
            get
            {
                foreach (IChannel chan in ChannelServices.RegisteredChannels)
                    if (chan.ChannelName.Equals(remotingChannelName)) return true;
                return false;
            }
        }
    }
}
