using System;
using QuariTo.AlbeNix.Email.Data.Common;
using Xunit;

namespace Email.Tests.Data
{
    public class MonitoringPermissionTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();

        public void Dispose() { _db.Dispose(); }

        [Fact]
        public void OwnRowBeatsEveryoneAndEveryoneBeatsTheDefault()
        {
            using (TableAdminUser tau = new TableAdminUser(_db.Installation, _db.Dsm))
            using (TableMonitoringFolder tmf = new TableMonitoringFolder(_db.Installation, _db.Dsm))
            using (TableMonitoringFolderPermissions t = new TableMonitoringFolderPermissions(_db.Installation, _db.Dsm))
            {
                IMonitoringFolder folder = tmf.AddMonitoringFolder(_db.User, null, MonitoringFolderTypeEnum.Normal, "Quarantine", "", "", new FolderActionSettings(), null, false, "", false, "", false, "", true);
                IAdminUser ann = tau.AddUser(_db.User, "DOMAIN\\ann", false);
                IAdminUser bob = tau.AddUser(_db.User, "DOMAIN\\bob", false);

                // Creating the folder gave "everyone" full rights.
                Assert.True(t.HasEveryoneMonitoringPermissions(folder.Id));
                Assert.True(t.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, bob, false).Delete);

                t.AddMonitoringPermission(_db.User, folder, ann, true, false, false, false, false);
                ISimpleAdminPermission p = t.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, ann, false);
                Assert.True(p.View);
                Assert.False(p.Delete);

                foreach (IMonitoringFolderPermission row in t.GetMonitoringPermissionsByFolderID(folder.Id))
                    if ((row.User as IAdminUser).Id != ann.Id) t.DeleteMonitoringPermission(row);
                Assert.False(t.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, bob, false).View);
                Assert.True(t.GetMonitoringPermissionsByFolderIDAndUser(folder.Id, bob, true).View);
            }
        }
    }
}
