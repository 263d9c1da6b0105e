/*
 * Finds a free TCP port for a .NET Remoting server channel. It tries each port from startAtPort
 * upward by creating and registering a channel on it, pausing, then unregistering it. The first
 * port whose attempt succeeds is returned through foundPort; any exception counts as the port
 * being in use.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Runtime.Remoting;

namespace QuariTo.AlbeNix.Archiver
{
    public static class RemotingHelper
    {
        /// <summary>
        /// An endAtPort of 0 means no upper bound, and a start above a nonzero end throws. Example:
        /// start 9000 and end 9002 try 9000, 9001 and 9002 in turn. The method returns false with
        /// foundPort at 0 when none works. A successful try sleeps about two seconds.
        /// </summary>
        public static bool FindDotNetRemotingChannel(string name, int startAtPort, int endAtPort, out int foundPort)
        {
            foundPort = 0;

            //Validate...
            if (endAtPort > 0 && startAtPort > endAtPort)
            {
                throw new Exception("Invalid port range");
            }

            if (endAtPort == 0)
            {
                //End at large...
                endAtPort = 999999;
            }

            //Create the type object...
            TcpServerChannel ch = null;

            //Do the checking...
            do
            {
                ch = null;
                bool inUse = false;
                try
                {
                    if (name.Length > 0)
                    {
                        ch = new TcpServerChannel(name, startAtPort);
                    }
                    else
                    {
                        ch = new TcpServerChannel(startAtPort);
                    }

                    ChannelServices.RegisterChannel(ch, false);
                    Thread.Sleep(1000);
                    ChannelServices.UnregisterChannel(ch);
                    Thread.Sleep(1000);
                }
                catch
                {
                    //Already in use...
                    inUse = true;
                    if (ch != null)
                    {
                        // Stops a channel that was created but failed to register, so it does not
                        // keep listening on the port.
                        ch.StopListening(null);
                    }
                }

                if (!inUse)
                {
                    //Found it...
                    foundPort = startAtPort;
                    break;//exit loop
                }

                //Incrememt...
                startAtPort = startAtPort + 1;
            }
            while (startAtPort <= endAtPort);

            return (foundPort > 0);
        }

       

    }
}
