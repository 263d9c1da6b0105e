using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using MySql.Data.MySqlClient;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Xunit;

namespace Archiver.Tests.Storage
{
    /// <summary>
    /// MariaDB on 127.0.0.1, started (and installed if missing) by scripts/mariadb.sh.
    /// </summary>
    public class MariaDb
    {
        public const string Server = "127.0.0.1", User = "albenix", Password = "albenix";

        public MariaDb()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "scripts", "mariadb.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            Assert.True(dir != null, "scripts/mariadb.sh not found");
            ProcessStartInfo psi = new ProcessStartInfo("bash", "scripts/mariadb.sh") { WorkingDirectory = dir, UseShellExecute = false };
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "scripts/mariadb.sh failed");
            }
            LogPath = Path.Combine(Path.GetTempPath(), "albenix-storage-tests");
            Directory.CreateDirectory(LogPath);
            RegistryAccess.SetPPAValue("LogPath", LogPath);
        }

        public string LogPath { get; private set; }

        public static string NewDatabaseName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static string ConnectionString(string database)
        {
            return string.Format("server={0};database={1};uid={2};password={3};", Server, database, User, Password);
        }

        public static object Scalar(string database, string sql)
        {
            using (MySqlConnection c = new MySqlConnection(ConnectionString(database)))
            {
                c.Open();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        public static void Drop(string database)
        {
            Scalar("information_schema", "DROP DATABASE IF EXISTS `" + database + "`");
        }

        public static string TempFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "albenix-storage-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + ".txt");
        }

        /// <summary>An item as the archiver receives it: a local file referenced from the DATA node.</summary>
        public static XmlDocument Item(string content, out string file)
        {
            file = TempFile();
            File.WriteAllText(file, content);
            ArchiverData d = new ArchiverData();
            d.name = "report";
            d.extension = ".txt";
            d.location = @"\\fileserver\share\reports";
            d.locationtype = "FILE";
            d.entryid = Guid.NewGuid().ToString("N");
            d.contentid = MD5.hash(content) + "-" + content.Length;
            d.datecreated = new DateTime(2020, 1, 2, 3, 4, 5);
            d.datemodified = d.datecreated;
            d.userGuid = Guid.NewGuid().ToString();
            d.managerGuid = Guid.NewGuid().ToString();
            d.AddDataReference(Environment.MachineName, 0, file, true);
            return XMLExImp.ToDocument(typeof(ArchiverData), d);
        }
    }

    // Alone, after the other collections: the directory fixtures of two collections would share
    // the archiver's registry values.
    [CollectionDefinition("MariaDB", DisableParallelization = true)]
    public class MariaDbCollection : ICollectionFixture<MariaDb> { }
}
