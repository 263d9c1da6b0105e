/*
 * Client-side helpers for .NET Remoting that reach a file server over TCP. RegisterChannel sets up
 * a TCP client channel first. The host/port overloads build the service URL with Config.GetUrl and
 * hand off to the URL overloads. Those get an IRemoteFileStreamFactory proxy from GetCreator and
 * call Create or Remove on it. Every method catches exceptions, logs the message and returns null
 * or false instead of throwing, so callers must check each result.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using QuariTo.Logger;

namespace QuariTo.RemoteFileStreaming
{
    public static class Client
    {
        /// <summary>
        /// Returns false when ChannelServices throws, for instance when a channel with the same
        /// name is already registered in the process.
        /// </summary>
        public static bool RegisterChannel()
        {
            Log.Write("Registering Client channel...");
            try
            {
                channel = new TcpClientChannel();
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel, false);
                Log.Write("Client channel registered");
                return true;
            }
            catch (Exception e)
            {
                Log.Write("ERROR while registering Client channel", e.Message);
            }
            return false;
        }

        public static IRemoteFileStreamFactory GetCreator(string host, int port)
        {
            try
            {
                string url = Config.GetUrl(host, port);
                return GetCreator(url);
            }
            catch(Exception e) 
            {
                Log.Write("ERROR GetCreator", e.Message);
            }
            return null;
        }

        public static IRemoteFileStreamFactory GetCreator(string url)
        {
            try
            {
                Log.Write("Client: Getting IRemoteFileStreamFactory from: " + url);
                // Activator.GetObject only builds a proxy and does not contact the server, so a
                // wrong host or port shows up on the first remote call, not here.
                return (IRemoteFileStreamFactory)Activator.GetObject(typeof (IRemoteFileStreamFactory), url);
            }
            catch (Exception e)
            {
                Log.Write("ERROR GetCreator", e.Message);
            }
            return null;
        }

        public static RemoteFileStream GetRemoteFileStream(string host, int port, string path)
        {
            try
            {
                string url = Config.GetUrl(host, port);
                return GetRemoteFileStream(url, path);
            }
            catch (Exception e)
            {
                Log.Write("ERROR GetRemoteFileStream", e.Message);
            }
            return null;
        }

        public static RemoteFileStream GetRemoteFileStream(string url, string path)
        {
            try
            {
                Log.Write("Client: Opening RemoteFileStream for file: " + path + " from: " + url);
                // If GetCreator returned null, the resulting NullReferenceException is caught
                // below and the method returns null.
                return GetCreator(url).Create(path);
            }
            catch(Exception e)
            {
                Log.Write("ERROR GetRemoteFileStream", e.Message);
            }
            return null;
        }

        public static bool RemoveRemoteFileStream(string host, int port, string path)
        {
            try
            {
                string url = Config.GetUrl(host, port);
                return RemoveRemoteFileStream(url, path);
            }
            catch (Exception e)
            {
                Log.Write("ERROR RemoveRemoteFileStream", e.Message);
            }
            return false;
        }

        public static bool RemoveRemoteFileStream(string url, string path)
        {
            try
            {
                Log.Write("Client: Removing Remote file: " + path + " from: " + url);
                // A null proxy or a remote failure both end in false, so false does not tell the
                // two apart.
                return GetCreator(url).Remove(path);
            }
            catch (Exception e)
            {
                Log.Write("ERROR RemoveRemoteFileStream", e.Message);
            }
            return false;
        }

        /// <summary>
        /// Kept in a static field so the registered channel stays referenced for the life of the
        /// process.
        /// </summary>
        private static TcpClientChannel channel;
    }
}
