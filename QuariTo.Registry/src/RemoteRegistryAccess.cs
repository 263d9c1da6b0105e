/*
 * Exposes RegistryAccess's product registry reads and writes to callers that may be on another
 * machine. Connect returns a local instance when the computer's remote port is zero. Otherwise it
 * registers one shared TCP client channel and returns a .NET Remoting proxy for the object at that
 * host and port. Each instance method forwards straight to the matching static RegistryAccess
 * method, or to Stamp for dates. So defaults, error fallbacks and the Wow6432Node path choice all
 * follow the process that serves the call.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using QuariTo.Common;
using QuariTo.Licenses;

namespace QuariTo.Registry
{
    public class RemoteRegistryAccess : MarshalByRefObject, IRemoteRegistryAccess, IDisposable
    {
        public const string remotingChannelName = "QuariTo.Registry.RemoteRegistryAccess";

        private static object staticLock = new object();
        
        public static IRemoteRegistryAccess Connect(IComputer computer)
        {
            return Connect(computer, false);
        }

        public static IRemoteRegistryAccess Connect(IComputer computer, bool useNetSecurity)
        {
            // A port of zero means no remoting endpoint, so the object runs in this process and
            // reads this machine's registry.
            if (computer.RemotePort == 0)
            {
                return new RemoteRegistryAccess();
            }

            // The lock stops two threads from both finding no channel and registering the same
            // channel name twice, which ChannelServices would refuse with an exception.
            lock (staticLock)
            {
                //Registering a TCP channel doesn't actually open a socket connection,
                //and it doesn't connect remoting to the remote server. It just prepares
                //the local machine for opening a connection at some future time when
                //it is needed. The connection won't be opened until we call the function
                //that actually issues a call over remoting.
                if (!ChannelAlreadyRegistered) ChannelServices.RegisterChannel(new TcpClientChannel(remotingChannelName, null), useNetSecurity);
                return (IRemoteRegistryAccess)Activator.GetObject(typeof(IRemoteRegistryAccess),
                            string.Format("tcp://{0}:{1}/{2}", computer.Name, computer.RemotePort, typeof(RemoteRegistryAccess)));
            }
        }

        /// <summary>
        /// Matches by channel name, not by instance, so any channel already registered under this
        /// name counts, whoever created it.
        /// </summary>
        private static Boolean ChannelAlreadyRegistered
        {
            get
            {
                foreach (IChannel chan in ChannelServices.RegisteredChannels)
                {
                    if (chan.ChannelName.Equals(remotingChannelName)) return true;
                }
                return false;
            }
        }

        public string GetLMValue(ProductTypeEnum productType, string valueName, string defValue)
        {
            return RegistryAccess.GetLMValue(productType, valueName, defValue);
        }

        public Boolean GetLMValue(ProductTypeEnum productType, string valueName, Boolean defValue)
        {
            return RegistryAccess.GetLMValue(productType, valueName, defValue);
        }

        public int GetLMValue(ProductTypeEnum productType, string valueName, int defValue)
        {
            return RegistryAccess.GetLMValue(productType, valueName, defValue);
        }

        /// <summary>
        /// Unlike the CU and root setters, RegistryAccess.SetLMValue lets write errors propagate,
        /// and over remoting they reach the caller as exceptions.
        /// </summary>
        public void SetLMValue(ProductTypeEnum productType, string valueName, object value)
        {
            RegistryAccess.SetLMValue(productType, valueName, value);
        }
        public string GetCUValue(ProductTypeEnum productType, string valueName, string defValue)
        {
            return RegistryAccess.GetCUValue(productType, valueName, defValue);
        }

        public Boolean GetCUValue(ProductTypeEnum productType, string valueName, Boolean defValue)
        {
            return RegistryAccess.GetCUValue(productType, valueName, defValue);
        }

        public int GetCUValue(ProductTypeEnum productType, string valueName, int defValue)
        {
            return RegistryAccess.GetCUValue(productType, valueName, defValue);
        }

        public string GetRootValue(ProductTypeEnum productType, string valueName, string defValue)
        {
            return RegistryAccess.GetRootValue(productType, valueName, defValue);
        }

        public Boolean GetRootValue(ProductTypeEnum productType, string valueName, Boolean defValue)
        {
            return RegistryAccess.GetRootValue(productType, valueName, defValue);
        }

        public int GetRootValue(ProductTypeEnum productType, string valueName, int defValue)
        {
            return RegistryAccess.GetRootValue(productType, valueName, defValue);
        }

        public DateTime GetStamp(string productName)
        {
            return Stamp.GetStamp(productName);
        }

        /// <summary>
        /// Holds nothing to release; through a proxy this call reaches the server's empty method.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
