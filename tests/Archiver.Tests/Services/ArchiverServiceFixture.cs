using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Archiver.Tests.Storage;
using Xunit;

namespace Archiver.Tests.Services
{
    /// <summary>
    /// The archiver service started in this process, as mono-service starts it, on the servers that
    /// scripts/archiver.sh brings up (RabbitMQ, slapd with this computer's archiver objects,
    /// MariaDB) and the registry values it writes, with a new data vault (MySQL driver) as its
    /// current vault, made as the admin console makes it.
    /// </summary>
    public sealed class ArchiverServiceFixture : IDisposable
    {
        private readonly Service service = new Service();
        public readonly string Vault = MariaDb.NewDatabaseName("albenix_vault_");

        public ArchiverServiceFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "scripts", "archiver.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            ProcessStartInfo psi = new ProcessStartInfo("bash", "scripts/archiver.sh servers") { WorkingDirectory = dir, UseShellExecute = false };
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "scripts/archiver.sh failed");
            }
            Environment.SetEnvironmentVariable("MONO_MESSAGING_PROVIDER", "Mono.Messaging.RabbitMQ.RabbitMQMessagingProvider,Mono.Messaging.RabbitMQ");
            Invoke("OnStart", new object[] { new string[0] });
            try
            {
                int id, location;
                string error, audit = XMLExImp.ToDocument(typeof(AuditDetails), new AuditDetails()).OuterXml;
                Dictionary<string, object> values = new Dictionary<string, object> {
                    { "SERVER", MariaDb.Server }, { "DB", Vault }, { "USER", MariaDb.User }, { "PASSWORD", MariaDb.Password } };
                Assert.True(new DataAccess().CreateDataVault("en", Vault, "test vault", "AlbeNix.Archiver.Data.Storage.MYSQL", values, audit, out id, out location, out error), error);
                Config.DataVaultId = id;
            }
            catch
            {
                // xunit disposes no fixture whose start failed: the service's queues stop here, else they keep the test process alive
                Invoke("OnStop", null);
                throw;
            }
        }

        private void Invoke(string name, object[] args)
        {
            typeof(Service).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
        }

        /// <summary>One of the service's private parts (its storage monitor, content remover ...).</summary>
        public T Part<T>(string field)
        {
            return (T)typeof(Service).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
        }

        public static string DataFailedFolder { get { return QuariTo.AlbeNix.Archiver.Queues.DataFailedQueue.DataFailedFolder; } }

        public static bool WaitFor(Func<bool> condition, int seconds = 90)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(500))
                if (condition())
                    return true;
            return false;
        }

        public void Dispose()
        {
            Invoke("OnStop", null);
            Config.DataVaultId = Constants.DefaultArchiverDataVaultID;
            MariaDb.Drop(Vault);
        }
    }

    [CollectionDefinition("ArchiverService", DisableParallelization = true)]
    public class ArchiverServiceCollection : ICollectionFixture<ArchiverServiceFixture> { }
}
