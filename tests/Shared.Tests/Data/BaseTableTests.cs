using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.NamedPipes;
using Xunit;

namespace Shared.Tests.Data
{
    public class BaseTableTests : IDisposable
    {
        private class Computer : IComputer
        {
            public string Name { get { return "."; } }
            public ProductTypeEnum ProductType { get { return ProductTypeEnum.AlbeNix; } }
            public int RemotePort { get { return 0; } }
        }

        // A table class built the way the products' Table* classes are.
        private class TableItem : BaseTable
        {
            public TableItem(IDataSessionManager dsm) : base(new Computer(), dsm, "Item") { }
            public TableItem(string pipe) : base(new Computer(), pipe, "Item") { }

            public int? Add(int installationId, string name, short score)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                row["InstallationId"] = installationId;
                row["Name"] = name;
                row["Score"] = score;
                return AddRow(row);
            }

            public List<Dictionary<string, object>> ByInstallation(int installationId, string name)
            {
                List<DBIndexValueDefinition> key = new List<DBIndexValueDefinition>();
                key.Add(new DBIndexValueDefinition(typeof(int), installationId));
                if (name != null) key.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.Unicode));
                return GetByIndex("INSTALLATION_NAME", key);
            }
        }

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "BaseTableTests" + Guid.NewGuid().ToString("N"));
        private readonly string _file;
        private readonly DataSessionManager _dsm;

        public BaseTableTests()
        {
            _file = Path.Combine(_dir, "Test.edb");
            Directory.CreateDirectory(_dir);
            Database.Create(_file);
            Database.CreateTable(_file, "Item", 16, 0);
            Database.CreateTableColumn(_file, "Item", "ItemId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement), null);
            Database.CreateTableColumn(_file, "Item", "InstallationId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
            Database.CreateTableColumn(_file, "Item", "Name", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL), null);
            Database.CreateTableColumn(_file, "Item", "Score", Database.CreateColumnDefinition(JET_coltyp.Short, 0, 0, ColumndefGrbit.None), null);
            Database.CreateTableIndex(_file, "Item", "PK", "+ItemId\0\0", CreateIndexGrbit.IndexPrimary, 100);
            Database.CreateTableIndex(_file, "Item", "INSTALLATION_NAME", "+InstallationId\0+Name\0\0", CreateIndexGrbit.IndexUnique, 100);

            Instance instance = new Instance("BaseTableTests");
            instance.Parameters.Recovery = false;
            instance.Init();
            _dsm = new DataSessionManager(instance, _file);
        }

        public void Dispose()
        {
            _dsm.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void SchemaHelperCreatesAndDeletesTables()
        {
            Assert.True(Database.Exists(_file));
            Assert.True(Database.TableExists(_file, "item"));
            Database.CreateTable(_file, "Other");
            Database.DeleteTable(_file, "Other");
            Assert.False(Database.TableExists(_file, "Other"));
        }

        [Fact]
        public void LocalModeInsertReadUpdateDelete()
        {
            using (TableItem t = new TableItem(_dsm))
            {
                int a = t.Add(1, "alpha", 5).Value;
                int b = t.Add(1, "beta", 6).Value;
                t.Add(2, "alpha", 7);
                Assert.NotEqual(a, b);

                Assert.Equal("beta", t.GetByID(b)["Name"]);
                Assert.Null(t.GetByID(999));

                // A key of the first index column alone gives the range of its rows, in key order.
                List<Dictionary<string, object>> one = t.ByInstallation(1, null);
                Assert.Equal(new object[] { "alpha", "beta" }, one.ConvertAll(r => r["Name"]).ToArray());
                Assert.Single(t.ByInstallation(2, null));
                Assert.Equal(b, t.ByInstallation(1, "BETA")[0]["ItemId"]);
                Assert.Empty(t.ByInstallation(3, null));

                // Only the named columns change.
                Dictionary<string, object> change = new Dictionary<string, object>();
                change["Score"] = (short)9;
                Assert.True(t.UpdateRow(a, change));
                Assert.Equal((short)9, t.GetByID(a)["Score"]);
                Assert.Equal("alpha", t.GetByID(a)["Name"]);
                Assert.False(t.UpdateRow(999, change));

                List<DBIndexValueDefinition> key = new List<DBIndexValueDefinition>();
                key.Add(new DBIndexValueDefinition(typeof(int), 2));
                key.Add(new DBIndexValueDefinition(typeof(string), "alpha", Encoding.Unicode));
                change["Name"] = "gamma";
                Assert.True(t.UpdateRow("INSTALLATION_NAME", key, change));
                Assert.Equal("gamma", t.ByInstallation(2, null)[0]["Name"]);

                Assert.True(t.DeleteRow(a));
                Assert.False(t.DeleteRow(a));
                Assert.Null(t.GetByID(a));
                Assert.Equal(2, t.Rows.Count);
            }
        }

        [Fact]
        public void LocalModeReadsInChunks()
        {
            using (TableItem t = new TableItem(_dsm))
            {
                t.Add(1, "alpha", 1);
                t.Add(1, "beta", 2);
                t.Add(2, "gamma", 3);
            }
            List<Dictionary<string, object>> chunk;
            List<object> names = new List<object>();
            using (TableItem t = new TableItem(_dsm))
                while (t.ReadNext(2, out chunk)) names.AddRange(chunk.ConvertAll(r => r["Name"]));
            Assert.Equal(new object[] { "alpha", "beta", "gamma" }, names.ToArray());

            names.Clear();
            using (TableItem t = new TableItem(_dsm))
                while (t.ReadNext("INSTALLATION_NAME", 1, 1, out chunk)) names.Add(chunk[0]["Name"]);
            Assert.Equal(new object[] { "alpha", "beta" }, names.ToArray());
        }

        [Fact]
        public void UniqueKeyClashLeavesTableUnchanged()
        {
            using (TableItem t = new TableItem(_dsm))
            {
                t.Add(1, "alpha", 1);
                Assert.Throws<EsentKeyDuplicateException>(() => t.Add(1, "ALPHA", 2));
                Assert.Single(t.Rows);
                t.Add(2, "alpha", 2);
                Assert.Equal(2, t.Rows.Count);
            }
        }

        [Fact]
        public void SessionsReturnedWhileAnotherThreadLooksForAFreeOneLeaveTheSearchWhole()
        {
            IDataSession last = null;
            for (int i = 0; i < 100; i++) last = _dsm.GetSession();
            bool done = false;
            Thread returner = new Thread(() => { while (!Volatile.Read(ref done)) _dsm.ReturnSession(last); });
            returner.Start();
            try
            {
                for (int i = 0; i < 1000; i++) _dsm.GetSession();
            }
            finally
            {
                Volatile.Write(ref done, true);
                returner.Join();
            }
        }

        [Fact]
        public void BackupAndRestore()
        {
            string backup = Path.Combine(_dir, "backup");
            using (TableItem t = new TableItem(_dsm))
            {
                int id = t.Add(1, "kept", 1).Value;
                t.Backup(backup);
                t.DeleteRow(id);
                t.Add(1, "later", 2);

                t.Restore(backup, _dir);
                Assert.Equal(new object[] { "kept" }, t.Rows.ConvertAll(r => r["Name"]).ToArray());
            }
        }

        [Fact]
        public void PipeModeRoundTrip()
        {
            string pipe = "DataTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ServerPipeConnection conn = new ServerPipeConnection(pipe, 4096, 4096, 0, false);
            Thread server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        conn.Connect();
                        // What the DataManager's request processor does with a "DBCommand".
                        byte[] reply;
                        try
                        {
                            RequestObject request = RequestObject.Deserialize(conn.ReadBytes(), RequestFormattingTypeEnum.Binary);
                            reply = ((DBCommand)request.Object).Request(_dsm, RequestFormattingTypeEnum.Binary);
                        }
                        catch (Exception ex)
                        {
                            reply = new ReturnObject(ReturnResultEnum.ApplicationError, RequestErrorObject.Create(ex)).Serialize();
                        }
                        conn.WriteBytes(reply);
                        conn.Disconnect();
                    }
                }
                catch (Exception)
                {
                    // The pipe is closed when the test ends.
                }
            });
            server.IsBackground = true;
            server.Start();

            using (TableItem t = new TableItem(pipe))
            {
                Assert.Equal(TableModeEnum.Pipe, t.Mode);
                int id = t.Add(1, "piped", 3).Value;
                Assert.Equal("piped", t.GetByID(id)["Name"]);
                Assert.Throws<DataAccessException>(() => t.Add(1, "piped", 4));
                t.Add(1, "second", 5);
                t.Add(2, "other", 6);

                // Chunked reading along an index range, as the admin console reads long lists.
                List<Dictionary<string, object>> chunk;
                List<object> names = new List<object>();
                while (t.ReadNext("INSTALLATION_NAME", 1, 1, out chunk)) names.Add(chunk[0]["Name"]);
                Assert.Equal(new object[] { "piped", "second" }, names.ToArray());

                Assert.True(t.DeleteRow(id));
            }
            Assert.Equal(2, new TableItem(_dsm).Rows.Count);
            conn.Dispose();
        }
    }
}
