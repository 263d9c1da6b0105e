extern alias EventsAdmin;
using System;
using System.Linq;
using QuariTo.AlbeNix.Email.Admin.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Resources;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;
using E = EventsAdmin::QuariTo.AlbeNix.Email.Admin.Component;

namespace Email.Tests.Admin
{
    [Collection("Admin console")]
    public class EventsTests
    {
        private readonly AdminFixture _f;

        public EventsTests(AdminFixture f)
        {
            _f = f;
        }

        [Fact]
        public void TaskpadShowsTheEventsOfTheDataManagersEventList()
        {
            using (RemoteLists lists = new RemoteLists(_f, AlbeNixDB.CreateEventDatabase))
            {
                int installationId = _f.Connected().Id;
                using (TableEventsEx events = new TableEventsEx(lists.Computer, lists.Data))
                {
                    events.PrepareTable(installationId, 100);
                    events.AddEvent(installationId, DateTime.Now.AddMinutes(-5), AlbeNixComponentEnum.Processor, EventTypeEnum.Error, "Disk full", null, Guid.NewGuid());
                    events.AddEvent(installationId, DateTime.Now, AlbeNixComponentEnum.Processor, EventTypeEnum.UpdateSuccessful, "Definitions updated", null, Guid.NewGuid());
                }
                lists.Publish(new EventListEx(lists.Log, lists.Data));
                IAlbeNixEmailInstallation installation = lists.Connected();

                // a top-level node whose taskpad lists the events, newest first
                E.AlbeNixComponent component = new E.AlbeNixComponent(installation, new Node());
                Assert.True(component.LicenseIsValid);
                Assert.Null(component.ParentComponentName);
                Assert.Equal(ResourceUtils.GetString("PP4_EVENTS_COMPONENT_NAME"), component.ParentFolder.Name);
                E.ucDefTaskpad taskpad = (E.ucDefTaskpad)component.GetDefaultTaskpad(null, component);
                taskpad.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
                taskpad.Folder = component.ParentFolder;
                taskpad.UpdateSecurity();
                taskpad.UpdateInformation();
                GridControl grid = RuleWizard.Field<GridControl>(taskpad, "gridEvents");
                Assert.Equal(new[] { "Definitions updated", "Disk full" }, grid.DataRows.Cast<DataRow>().Select(r => (string)r.Cells["TEXT"].Value));
            }
        }

        [Fact]
        public void AutoRefreshThatLosesTheConnectionLetsTheTaskpadLoadAgain()
        {
            E.ucDefTaskpad taskpad;
            using (RemoteLists lists = new RemoteLists(_f, AlbeNixDB.CreateEventDatabase))
            {
                using (TableEventsEx events = new TableEventsEx(lists.Computer, lists.Data))
                    events.PrepareTable(_f.Connected().Id, 100);
                lists.Publish(new EventListEx(lists.Log, lists.Data));
                E.AlbeNixComponent component = new E.AlbeNixComponent(lists.Connected(), new Node());
                taskpad = (E.ucDefTaskpad)component.GetDefaultTaskpad(null, component);
                taskpad.Permissions = new TableAdminPermission.SimpleAdminPermission(true);
                taskpad.Folder = component.ParentFolder;
                taskpad.UpdateSecurity();
                taskpad.UpdateInformation();
            }
            // the timer's refresh, now that the DataManager is gone
            typeof(E.ucDefTaskpad).GetField("isAutoRefresh", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(taskpad, true);
            taskpad.UpdateInformation();
            Assert.False(taskpad.Loading);
        }
    }
}
