using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.History;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Logging;
using Xunit;

namespace Email.Tests.Services
{
    /// <summary>EventListEx and HistoryListEx as the DataManager creates them: a log and the session manager of their database.</summary>
    public class EventAndHistoryListTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "EmailServices" + Guid.NewGuid().ToString("N"));
        private readonly List<DataSessionManager> _dsms = new List<DataSessionManager>();
        private readonly Log _log;

        public EventAndHistoryListTests()
        {
            ServiceSettings.Load();
            Directory.CreateDirectory(_dir);
            _log = new Log("EmailServices", Path.Combine(_dir, "services.xml"), "1MB", LogFormatEnum.Xml);
        }

        public void Dispose()
        {
            _dsms.ForEach(d => d.Dispose());
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private DataSessionManager Open(string name, Action<string> create)
        {
            string file = Path.Combine(_dir, name);
            create(file);
            Instance instance = new Instance("EmailServices" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            DataSessionManager dsm = new DataSessionManager(instance, file);
            _dsms.Add(dsm);
            return dsm;
        }

        [Fact]
        public void EventIsWrittenAndReadBackNewestFirst()
        {
            DataSessionManager dsm = Open("AlbeNixEvents.edb", AlbeNixDB.CreateEventDatabase);
            EventListEx events = new EventListEx(_log, dsm);
            DateTime start = DateTime.Now.AddMinutes(-10);
            events.Add(1, start, AlbeNixComponentEnum.MailBackup, EventTypeEnum.Information, "backup done", null, Guid.NewGuid());
            events.Add(1, start.AddMinutes(1), AlbeNixComponentEnum.Updater, EventTypeEnum.Update, "disk nearly full", null, Guid.NewGuid());
            events.Add(2, start, AlbeNixComponentEnum.Updater, EventTypeEnum.Update, "other installation", null, Guid.NewGuid());

            Assert.Equal(new[] { "disk nearly full", "backup done" }, events.Items(1, 0, -1).Select(e => e.Description));
            Assert.Equal(new[] { "disk nearly full" }, events.Items(1, start).Select(e => e.Description));
            Assert.Equal("backup done", events.GetItem(1, events.Items(1, 1, 1)[0].Id).Description);
            // the web manager's free-text search
            Assert.Equal(new[] { "disk nearly full" }, events.Search(1, new EventSearchOptions { Type = EventSearchTypeEnum.FreeText, FreeText = "DISK" }, 0, -1,
                EventSortColumnEnum.Date, GenericSortDirectionEnum.Descending).Select(e => e.Description));

            // the service restarted: the list is read from the event database
            Assert.Equal(2, new EventListEx(_log, dsm).ItemCount(1));
        }

        [Fact]
        public void EventPagesAreCutAndSorted()
        {
            EventListEx events = new EventListEx(_log, Open("AlbeNixEvents.edb", AlbeNixDB.CreateEventDatabase));
            foreach (string text in new[] { "b", "c", "a" })
                events.Add(1, DateTime.Now, AlbeNixComponentEnum.MailBackup, EventTypeEnum.Information, text, null, Guid.NewGuid());
            IList<IEventEx> all = events.Items(1, 0, -1);

            Assert.Equal(2, events.CutList(all, 1, -1).Count);
            Assert.Equal(1, events.CutList(all, 1, 1).Count);
            Assert.Empty(events.CutList(all, 5, 1));
            Assert.Equal(new[] { "a", "b", "c" }, events.SortList(all, EventSortColumnEnum.Description, GenericSortDirectionEnum.Ascending).Select(e => e.Description));
            Assert.Equal(new[] { "a", "b", "c" }, events.Items(1, 0, -1, EventSortColumnEnum.Description, GenericSortDirectionEnum.Ascending).Select(e => e.Description));
        }

        [Fact]
        public void ProcessedMessageShowsInTheHistory()
        {
            DataSessionManager dsm = Open("AlbeNixHistory.edb", AlbeNixDB.CreateHistoryDatabase);
            HistoryListEx history = new HistoryListEx(_log, dsm);
            AlbeNixUserList recipients = new AlbeNixUserList();
            recipients.Add(new AlbeNixUser(new EmailAddress("bob@example.org")));
            history.Add(1, DateTime.Now, TimeSpan.FromMilliseconds(80), IPAddress.Loopback, new AlbeNixUser(new EmailAddress("ann@example.com")), recipients,
                "quarterly figures", 3, HistoryFromActionEnum.Unknown, "", HistoryToActionEnum.Unknown, "", "", null);

            IHistoryEx entry = Assert.Single(history.Items(1, 0, 10));
            Assert.Equal("ann@example.com", entry.Sender.Address);
            Assert.Equal("quarterly figures", entry.Subject);
            Assert.Equal(0, history.ItemCount(2));
            Assert.Equal(1, new HistoryListEx(_log, dsm).ItemCount(1));
        }

        [Fact]
        public void MonitoringFolderEntryWithoutAddressCrossesRemoting()
        {
            DataSessionManager dsm = Open("AlbeNixHistory.edb", AlbeNixDB.CreateHistoryDatabase);
            // as a monitoring folder action records it: no IP address
            new HistoryListEx(_log, dsm).Add(1, DateTime.Now, TimeSpan.Zero, IPAddress.None, new AlbeNixUser(new EmailAddress("ann@example.com")), new AlbeNixUserList(),
                "held", 3, HistoryFromActionEnum.Unknown, "Quarantine", HistoryToActionEnum.Unknown, "", "", null);

            // read back from the database and copied by the formatter that remoting uses
            IList<IHistoryEx> items = new HistoryListEx(_log, dsm).Items(1, 0, 10);
            IHistoryEx entry = Assert.Single((IList<IHistoryEx>)BinarySerialize.ToObject(BinarySerialize.ToBuffer(items)));
            Assert.Equal("", ((IHistoryExWebSafe)entry).IpAddressWebSafe);
        }

        [Fact]
        public void DescendingSortBySenderIsTheAscendingReversed()
        {
            HistoryListEx history = new HistoryListEx(_log, Open("AlbeNixHistory.edb", AlbeNixDB.CreateHistoryDatabase));
            foreach (string sender in new[] { "dave", "bob", "zed", "Carol", "alice", "carol", "bobby", "bob" })
                history.Add(1, DateTime.Now, TimeSpan.Zero, IPAddress.Loopback, new AlbeNixUser(new EmailAddress(sender + "@example.com")), new AlbeNixUserList(),
                    "s", 3, HistoryFromActionEnum.Unknown, "", HistoryToActionEnum.Unknown, "", "", null);

            string[] ascending = history.Items(1, 0, -1, HistorySortColumnEnum.Sender, GenericSortDirectionEnum.Asc).Select(h => h.Sender.Address).ToArray();
            Assert.Equal("alice@example.com", ascending[0]);
            Assert.Equal(Enumerable.Reverse(ascending), history.Items(1, 0, -1, HistorySortColumnEnum.Sender, GenericSortDirectionEnum.Desc).Select(h => h.Sender.Address));
        }

        [Fact]
        public void EngineActionsAreDescribedAndFoundByTheirText()
        {
            HistoryListEx history = new HistoryListEx(_log, Open("AlbeNixHistory.edb", AlbeNixDB.CreateHistoryDatabase));
            AlbeNixUserList recipients = new AlbeNixUserList();
            recipients.Add(new AlbeNixUser(new EmailAddress("bob@example.org")));
            // as the engine's fork and rules record them: a message left alone, one put in a folder
            history.Add(1, DateTime.Now, TimeSpan.Zero, IPAddress.Loopback, new AlbeNixUser(new EmailAddress("ann@example.com")), recipients,
                "minutes", 3, HistoryFromActionEnum.None, "", HistoryToActionEnum.Undefined, "", "", null);
            history.Add(1, DateTime.Now, TimeSpan.Zero, IPAddress.Loopback, new AlbeNixUser(new EmailAddress("ann@example.com")), recipients,
                "offer", 3, HistoryFromActionEnum.None, "", HistoryToActionEnum.DeliverToFolder, "Quarantine", "", null);

            IHistoryEx found = Assert.Single(history.Search(1, new HistorySearchOptions { Type = HistorySearchTypeEnum.FreeText, FreeText = "quarantine" }, 0, -1,
                HistorySortColumnEnum.Date, GenericSortDirectionEnum.Descending));
            Assert.Equal("offer", found.Subject);
            Assert.Contains("Quarantine", found.ActionDescription);
        }
    }
}
