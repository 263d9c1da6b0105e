using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.GreyListing;
using QuariTo.AlbeNix.Email.GreyListing.Common;
using QuariTo.AlbeNix.Email.GreyListing.Storage;
using QuariTo.Common;
using Xunit;

namespace Email.Tests.Greylisting
{
    using Data = QuariTo.AlbeNix.Email.GreyListing.Storage.Data;

    public class GreyListTests
    {
        private readonly string _sender = Guid.NewGuid().ToString("N") + "@example.org";

        static GreyListTests()
        {
            string db = Path.Combine(ProductInformation.GetPath(ProductTypeEnum.Officer, AlbeNixPathEnum.Data), "Greylisting.db");
            if (!File.Exists(db))
                using (SQLiteConnection c = new SQLiteConnection("Data Source=" + db))
                {
                    c.Open();
                    new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Greylisting.sql")), c).ExecuteNonQuery();
                }
        }

        // The triplet commands run in the background.
        private static GreyListingDataSet.TripletRow Wait(string ip, string sender, bool present)
        {
            GreyListingDataSet.TripletRow row = null;
            for (int i = 0; i < 50 && (row = Data.FindTriplet(ip, sender, "user@example.com")) == null == present; i++)
                Thread.Sleep(100);
            return row;
        }

        [Fact]
        public void NewTripletIsDeferredUntilTheBlockTimeThenAccepted()
        {
            TimeSpan block = Context.Configuration.BlockUntil;
            Context.Configuration.BlockUntil = TimeSpan.FromSeconds(1);
            try
            {
                GreyList list = new GreyList();
                Assert.Equal(GreylistResult.NewTriplet, list.Add("192.0.2.1", _sender, "user@example.com"));
                Wait("192.0.2.1", _sender, true);
                Assert.Equal(GreylistResult.Block, list.Add("192.0.2.1", _sender, "user@example.com"));
                Assert.Equal(GreylistResult.NewTriplet, list.Add("192.0.2.2", _sender, "user@example.com"));
                Thread.Sleep(1200);
                Assert.Equal(GreylistResult.Accept, list.Add("192.0.2.1", _sender, "user@example.com"));
                Thread.Sleep(500);
                Assert.True(Data.FindTriplet("192.0.2.1", _sender, "user@example.com").acceptUntil > DateTime.Now.AddDays(30));
                Assert.Equal(GreylistResult.Error, list.Add("no address", _sender, "user@example.com"));
            }
            finally
            {
                Context.Configuration.BlockUntil = block;
            }
        }

        [Fact]
        public void ExpiredTripletStartsOverAndIsRemovedByTheManager()
        {
            DateTime past = DateTime.Now.AddHours(-1);
            Data.AddTriplet(Data.GetHash("192.0.2.3", _sender, "user@example.com"), 0, "192.0.2.3", null, _sender, "user@example.com", past, past);
            Data.AddTriplet(Data.GetHash("192.0.2.4", _sender, "user@example.com"), 0, "192.0.2.4", null, _sender, "user@example.com", past, past);

            Assert.Equal(GreylistResult.NewTriplet, new GreyList().Add("192.0.2.3", _sender, "user@example.com"));
            for (int i = 0; i < 50 && Data.FindTriplet("192.0.2.3", _sender, "user@example.com").blockUntil < DateTime.Now; i++)
                Thread.Sleep(100);

            new TripletManager().RemoveExpiredTriplets();
            Assert.Null(Wait("192.0.2.4", _sender, false));
            Assert.NotNull(Data.FindTriplet("192.0.2.3", _sender, "user@example.com"));
        }

        [Fact]
        public void SendersOfOneIpGroupShareTheirTriplet()
        {
            GroupManager groups = new GroupManager();
            string name = "group " + _sender;
            Assert.True(groups.AddGroup(0, name, null, "test", 0, 0, null));
            Group group = null;
            var e = groups.GetEnumerator();
            e.Reset();
            while (e.MoveNext())
                if (e.Current.Name == name)
                    group = e.Current;
            new ElementManager().AddElement(group.GroupID, 0, "198.51.100.0", "255.255.255.0", 0);
            try
            {
                GreyList list = new GreyList();
                Assert.Equal(GreylistResult.NewTriplet, list.Add("198.51.100.10", _sender, "user@example.com"));
                for (int i = 0; i < 50 && Data.FindTriplet(Data.GetHash(group.GroupID.ToString(), _sender, "user@example.com")) == null; i++)
                    Thread.Sleep(100);
                Assert.Equal(GreylistResult.Block, list.Add("198.51.100.20", _sender, "user@example.com"));
                Assert.Equal(GreylistResult.NewTriplet, list.Add("198.51.101.20", _sender, "user@example.com"));
            }
            finally
            {
                groups.DeleteGroup(group.GroupID);
            }
        }
    }
}
