/*
 * Publishes RemoteFileStreamFactory as a well-known remoting service over TCP. Register stores the
 * port and, if asked, creates and registers a TCP server channel on it. It then registers the
 * service under Config.NameSpace, so clients reach it at Url. The port and channel are static,
 * shared by the whole process.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using QuariTo.Logger;

namespace QuariTo.RemoteFileStreaming
{
    public class Server
    {
        static Server()
        {
        }

        /// <summary>
        /// Set by Register and read by Url; it stays 0 until Register runs.
        /// </summary>
        public static int port;

        public static string nameSpace
        {
            get { return Config.NameSpace; }
        }

        public static string Url
        {
            get { return Config.GetUrl(Environment.MachineName, port); }
        }

        public static bool Register(int _port, bool registerChannel)
        {
            try
            {
                Log.Write("RemoteFileStreaming Server: Registering on port " + _port + "...");
                port = _port;
                // Pass false when a channel listening on this port is already registered in the
                // process, because registering a second one would throw.
                if (registerChannel)
                {
                    Log.Write("RemoteFileStreaming Server: Registering channel...");
                    channel = new TcpServerChannel(port);
                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel, false);
                    Log.Write("RemoteFileStreaming Server: Channel registered");
                }

                // Singleton mode means one factory instance serves every client call.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteFileStreamFactory), nameSpace, WellKnownObjectMode.Singleton);

                // If custom errors would apply, they are turned off so remote callers receive full
                // exception details instead of a generic error.
                if (RemotingConfiguration.CustomErrorsEnabled(true))
                {
                    RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;
                }

                Log.Write("RemoteFileStreaming Server: Registered");
                return true;
            }
            catch (Exception e)
            {
                Log.Write("RemoteFileStreaming Server: Registering error! " + e.Message);
            }
            return false;
        }

        private static TcpServerChannel channel;
    }
}
