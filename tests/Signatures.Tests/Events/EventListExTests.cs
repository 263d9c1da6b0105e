using System;
using System.IO;
using System.Linq;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Logging;
using QuariTo.Registry;
using Xunit;

namespace Signatures.Tests.Events
{
    public class EventListExTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SignaturesEvents" + Guid.NewGuid().ToString("N"));
        private readonly DataSessionManager _dsm;

        static EventListExTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Signatures.Tests.registry"));
        }

        public EventListExTests()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "AlbeNixSignaturesEvents.edb");
            AlbeNixDB.CreateEventDatabase(file);
            Instance instance = new Instance("SignaturesEvents" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            _dsm = new DataSessionManager(instance, file);
        }

        public void Dispose()
        {
            _dsm.Dispose();
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void EventsAreStoredAndReadBackNewestFirst()
        {
            Log log = new Log("EventListExTests", Path.Combine(_dir, "events.xml"), "1MB", LogFormatEnum.Xml);
            EventListEx events = new EventListEx(log, _dsm);
            DateTime start = DateTime.Now.AddMinutes(-10);

            events.Add(1, start, AlbeNixComponentEnum.Outlook, EventTypeEnum.Information, "first", null, Guid.NewGuid());
            events.Add(1, start.AddMinutes(1), AlbeNixComponentEnum.Outlook, EventTypeEnum.Error, "second", new byte[] { 1 });
            events.Add(2, start, AlbeNixComponentEnum.Outlook, EventTypeEnum.Information, "other installation", null, Guid.NewGuid());

            Assert.Equal(new[] { "second", "first" }, events.Items(1, 0, -1).Select(e => e.Description));
            Assert.Equal(new[] { "second" }, events.Items(1, start).Select(e => e.Description));
            Assert.Equal(new[] { "first" }, events.Items(1, 1, 5).Select(e => e.Description));

            // a new list (the DataManager restarted) reads them from the event database
            EventListEx reloaded = new EventListEx(log, _dsm);
            Assert.Equal(2, reloaded.ItemCount(1));
            Assert.Equal(new[] { "second", "first" }, reloaded.Items(1, 0, -1).Select(e => e.Description));
            Assert.Equal(new byte[] { 1 }, reloaded.Items(1, 0, 1)[0].Data);
        }

        [Fact]
        public void DescendingSortByMessageIsTheAscendingReversed()
        {
            EventListEx events = new EventListEx(new Log("EventListExTests", Path.Combine(_dir, "events.xml"), "1MB", LogFormatEnum.Xml), _dsm);
            foreach (string text in new[] { "dave", "bob", "zed", "Carol", "alice", "carol", "bobby", "bob" })
                events.Add(1, DateTime.Now, AlbeNixComponentEnum.Outlook, EventTypeEnum.Information, text, null);

            string[] ascending = events.Items(1, 0, -1, EventSortColumnEnum.Message, GenericSortDirectionEnum.Ascending).Select(e => e.Description).ToArray();
            Assert.Equal("alice", ascending[0]);
            Assert.Equal(Enumerable.Reverse(ascending), events.Items(1, 0, -1, EventSortColumnEnum.Message, GenericSortDirectionEnum.Descending).Select(e => e.Description));
        }
    }
}
