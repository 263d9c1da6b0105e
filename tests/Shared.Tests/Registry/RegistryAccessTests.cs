using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Microsoft.Win32;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

// Mono's registry (files on disk) is not safe to use from several threads at once: the resource
// tests read the product keys that these tests write, so the classes of this assembly run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shared.Tests.QuariToRegistry
{
    public class RegistryAccessTests
    {
        private class Computer : IComputer
        {
            public string Name { get; set; }
            public ProductTypeEnum ProductType { get; set; }
            public int RemotePort { get; set; }
        }

        static RegistryAccessTests()
        {
            // Under Mono, HKLM lives in files: keep the test's keys in a folder of its own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Shared.Tests.registry"));
        }

        private static string NewName()
        {
            return "Test" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void EachProductKeepsItsValuesUnderItsOwnKey()
        {
            string name = NewName();
            var products = new[] { ProductTypeEnum.Officer, ProductTypeEnum.SingleUserHomeEdition, ProductTypeEnum.SingleUser };
            try
            {
                for (int i = 0; i < products.Length; i++)
                    RegistryAccess.SetLMValue(products[i], name, "v" + i);
                for (int i = 0; i < products.Length; i++)
                {
                    Assert.Equal("v" + i, RegistryAccess.GetLMValue(products[i], name, ""));
                    using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(products[i], true)))
                        Assert.Equal("v" + i, key.GetValue(name));
                }
                Assert.EndsWith(@"QuariTo\AlbeNix\Signatures\2", RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, false));
                Assert.EndsWith(@"QuariTo\AlbeNix\Signatures\2", RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, true));
                Assert.Throws<Exception>(() => RegistryAccess.GetLMValue(ProductTypeEnum.Unknown, name, ""));
            }
            finally
            {
                foreach (ProductTypeEnum p in products)
                    using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(p, true), true))
                        key.DeleteValue(name, false);
            }
        }

        [Fact]
        public void TypedValuesAndDefaults()
        {
            string name = NewName();
            try
            {
                Assert.Equal("def", RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, "def"));
                Assert.Equal(7, RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, 7));
                Assert.True(RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, true));

                // a bool is stored as a DWORD 1/0 and read back through every form
                RegistryAccess.SetLMValue(ProductTypeEnum.SingleUser, name, true);
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, true)))
                    Assert.Equal(1, key.GetValue(name));
                Assert.True(RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, false));
                Assert.True(RegistryAccess.GetLMValue<bool>(ProductTypeEnum.SingleUser, name, false));
                RegistryAccess.SetLMValue(ProductTypeEnum.SingleUser, name, 42);
                Assert.Equal(42, RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, 0));
                Assert.Equal(42, RegistryAccess.GetLMValue<int>(ProductTypeEnum.SingleUser, name, 0));
            }
            finally
            {
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, true), true))
                    key.DeleteValue(name, false);
            }
        }

        [Fact]
        public void CurrentUserAndClassesRootValuesAreReadBackWhereTheyAreWritten()
        {
            string name = NewName();
            string path = RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, false);
            try
            {
                RegistryAccess.SetCUValue(ProductTypeEnum.SingleUser, name, "20240102030405");
                Assert.Equal("20240102030405", RegistryAccess.GetCUValue(ProductTypeEnum.SingleUser, name, ""));
                RegistryAccess.SetRootValue(ProductTypeEnum.SingleUser, name, true);
                Assert.True(RegistryAccess.GetRootValue(ProductTypeEnum.SingleUser, name, false));
            }
            finally
            {
                using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true))
                    if (key != null) key.DeleteValue(name, false);
                using (RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path, true))
                    if (key != null) key.DeleteValue(name, false);
            }
        }

        [Fact]
        public void RemoteAccessReadsTheServersRegistry()
        {
            string name = NewName();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = new TcpServerChannel("RegistryAccessTests" + port, port);
            ChannelServices.RegisterChannel(server, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteRegistryAccess), typeof(RemoteRegistryAccess).ToString(), WellKnownObjectMode.Singleton);
            try
            {
                RegistryAccess.SetLMValue(ProductTypeEnum.SingleUser, name, "remote");
                using (IRemoteRegistryAccess local = RemoteRegistryAccess.Connect(new Computer { Name = "", RemotePort = 0 }))
                    Assert.IsType<RemoteRegistryAccess>(local);
                using (IRemoteRegistryAccess remote = RemoteRegistryAccess.Connect(new Computer { Name = "127.0.0.1", RemotePort = port }))
                {
                    Assert.True(RemotingServices.IsTransparentProxy(remote));
                    Assert.Equal("remote", remote.GetLMValue(ProductTypeEnum.SingleUser, name, ""));
                    remote.SetLMValue(ProductTypeEnum.SingleUser, name, 5);
                }
                Assert.Equal(5, RegistryAccess.GetLMValue(ProductTypeEnum.SingleUser, name, 0));
            }
            finally
            {
                ChannelServices.UnregisterChannel(server);
                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(ProductTypeEnum.SingleUser, true), true))
                    key.DeleteValue(name, false);
            }
        }
    }
}
