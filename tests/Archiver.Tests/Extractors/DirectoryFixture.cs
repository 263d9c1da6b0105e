using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using QuariTo.AlbeNix.Archiver;
using Xunit;

// Each directory fixture, like the service's, points the archiver's one registry key at its own
// server: test classes of this assembly run one after another, never side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Archiver.Tests.Extractors
{
    /// <summary>
    /// A private OpenLDAP server (slapd) on 127.0.0.1 holding this computer and its archiver object
    /// (RES-PPA-ArchiverService with its remoting port), which the extractors' settings read at
    /// start; the archiver's registry key points ADAccess at it and the data path at a temp folder.
    /// </summary>
    public sealed class DirectoryFixture : IDisposable
    {
        private const string Schema =
            "attributetype ( 1.3.6.1.4.1.55555.1.1 NAME 'RES-PPA-hostDN' EQUALITY distinguishedNameMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.12 )\n" +
            "attributetype ( 1.3.6.1.4.1.55555.1.2 NAME 'RES-PPA-remotePort' EQUALITY integerMatch SYNTAX 1.3.6.1.4.1.1466.115.121.1.27 SINGLE-VALUE )\n" +
            "attributetype ( 1.3.6.1.4.1.55555.1.3 NAME 'RES-PPA-contentFilter' SYNTAX 1.3.6.1.4.1.1466.115.121.1.40 SINGLE-VALUE )\n" +
            "objectclass ( 1.3.6.1.4.1.55555.2.1 NAME 'computer' SUP top STRUCTURAL MUST cn )\n" +
            "objectclass ( 1.3.6.1.4.1.55555.2.2 NAME 'RES-PPA-ArchiverService' SUP top STRUCTURAL MUST cn MAY ( RES-PPA-hostDN $ RES-PPA-remotePort $ RES-PPA-contentFilter ) )\n";
        private const string BaseDN = "dc=example,dc=com";
        private static readonly string[] Values = { "LdapServer", "LdapBaseDN", "DataPath" };

        private readonly string dir = Path.Combine(Path.GetTempPath(), "archiver-ldap-" + Guid.NewGuid().ToString("N"));
        private readonly object[] saved = new object[Values.Length];
        private readonly Process slapd;
        public readonly string DataPath;

        public DirectoryFixture()
        {
            string host = Environment.MachineName;
            DataPath = Path.Combine(dir, "data");
            Directory.CreateDirectory(Path.Combine(dir, "db"));
            Directory.CreateDirectory(DataPath);
            File.WriteAllText(Path.Combine(dir, "res-ppa.schema"), Schema);
            string conf = Path.Combine(dir, "slapd.conf");
            File.WriteAllText(conf, "include /etc/ldap/schema/core.schema\ninclude " + Path.Combine(dir, "res-ppa.schema") +
                "\nmodulepath /usr/lib/ldap\nmoduleload back_mdb\ndatabase mdb\nsuffix \"" + BaseDN + "\"\nrootdn \"cn=admin," + BaseDN +
                "\"\nrootpw secret\ndirectory " + Path.Combine(dir, "db") + "\n");
            File.WriteAllText(Path.Combine(dir, "data.ldif"),
                "dn: " + BaseDN + "\nobjectClass: dcObject\nobjectClass: organization\no: example\ndc: example\n\n" +
                "dn: cn=" + host + "," + BaseDN + "\nobjectClass: computer\ncn: " + host + "\n\n" +
                "dn: cn=Archiver,cn=" + host + "," + BaseDN + "\nobjectClass: RES-PPA-ArchiverService\ncn: Archiver\n" +
                "RES-PPA-hostDN: cn=" + host + "," + BaseDN + "\nRES-PPA-remotePort: 8015\n");
            Run("/usr/sbin/slapadd", "-f " + conf + " -l " + Path.Combine(dir, "data.ldif")).WaitForExit();

            int port = FreePort();
            slapd = Run("/usr/sbin/slapd", "-d 0 -f " + conf + " -h ldap://127.0.0.1:" + port + "/");
            for (int i = 0; i < 50 && !Listening(port); i++)
                Thread.Sleep(100);

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Constants.regPPAPath))
            {
                for (int i = 0; i < Values.Length; i++)
                    saved[i] = key.GetValue(Values[i]);
                key.SetValue("LdapServer", "127.0.0.1:" + port);
                key.SetValue("LdapBaseDN", BaseDN);
                key.SetValue("DataPath", DataPath);
                // Fresh extractor settings, so each extractor registers its defaults on Load.
                if (Array.IndexOf(key.GetSubKeyNames(), "Extractors") >= 0)
                    key.DeleteSubKeyTree("Extractors");
            }
        }

        private static Process Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                using (TcpClient c = new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Constants.regPPAPath))
                for (int i = 0; i < Values.Length; i++)
                    if (saved[i] != null)
                        key.SetValue(Values[i], saved[i]);
                    else
                        key.DeleteValue(Values[i], false);
            if (!slapd.HasExited)
                slapd.Kill();
            slapd.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}
