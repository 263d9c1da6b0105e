using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using Xceed.SmartUI.Controls;
using Xceed.SmartUI.Controls.TreeView;

namespace Email.Tests.Admin
{
    // The DataManager publishes its event and history lists over .NET remoting, each on its own
    // database (AlbeNixEvents.edb, AlbeNixHistory.edb); the fixture's DataManager runs without remoting, so they are published here the
    // same way, and an installation of a computer with that remoting port is connected.
    internal sealed class RemoteLists : IDisposable
    {
        public readonly IComputer Computer;
        public readonly IDataSessionManager Data;
        public readonly Log Log;
        private readonly TcpServerChannel _channel;
        private readonly AdminFixture _f;
        private readonly System.Collections.Generic.List<MarshalByRefObject> _published = new System.Collections.Generic.List<MarshalByRefObject>();
        private static bool _registryPublished;

        public RemoteLists(AdminFixture f, Action<string> createDatabase)
        {
            _f = f;
            string dir = Path.Combine(f.Dir, "Lists" + Guid.NewGuid().ToString("N")), db = Path.Combine(dir, "Lists.edb");
            Directory.CreateDirectory(dir);
            createDatabase(db);
            Microsoft.Isam.Esent.Interop.Instance instance = new Microsoft.Isam.Esent.Interop.Instance("Lists" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            Data = new QuariTo.Data.DataSessionManager(instance, db);
            Log = new Log("RemoteLists", Path.Combine(dir, "lists.log"), "1MB");
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            _channel = new TcpServerChannel("RemoteLists" + port, port);
            ChannelServices.RegisterChannel(_channel, false);
            Computer = new Computer(ProductTypeEnum.Officer, "127.0.0.1", port);
            // the remote registry that a connect reads, as the DataManager publishes it
            if (!_registryPublished)
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(QuariTo.Registry.RemoteRegistryAccess), typeof(QuariTo.Registry.RemoteRegistryAccess).ToString(), WellKnownObjectMode.SingleCall);
            _registryPublished = true;
        }

        public void Publish(MarshalByRefObject list)
        {
            RemotingServices.Marshal(list, list.GetType().ToString());
            _published.Add(list);
        }

        // The fixture's installation, reached through a computer with the remoting port, connected.
        public IAlbeNixEmailInstallation Connected()
        {
            Node root = new Node("lists");
            _f.Form.Controls.OfType<SmartTreeView>().Single().Items.Add(root);
            AlbeNixEmailComputer computer = new AlbeNixEmailComputer(root, false, ProductTypeEnum.Officer, "%LOCAL%", "127.0.0.1",
                new AlbeNixEmailPipeNames(_f.Pipe, null, null, null), Computer.RemotePort, null, Log);
            IInstallation installation = computer.Installations.Single();
            Node node = new Node(installation.Name);
            root.Items.Add(node);
            AlbeNixEmailInstallation pid = new AlbeNixEmailInstallation(installation, node, computer.AdministratorPermissions);
            node.Tag = pid;
            _f.Connect(pid);
            return pid;
        }

        public void Dispose()
        {
            foreach (MarshalByRefObject list in _published) RemotingServices.Disconnect(list);
            // the published list keeps its sessions for the life of the process, as in the DataManager
            ChannelServices.UnregisterChannel(_channel);
        }
    }
}
