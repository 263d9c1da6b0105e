using System;
using System.Globalization;
using System.IO;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace Email.Tests.Data
{
    /// <summary>
    /// A temporary AlbeNixEmail.edb built by AlbeNixDB.CreateDatabase, opened in Local mode, with
    /// one installation and one admin folder.
    /// </summary>
    public class EmailDatabase : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "EmailTests" + Guid.NewGuid().ToString("N"));
        public readonly string File;
        public readonly DataSessionManager Dsm;
        public readonly IInstallation Installation;
        public readonly IAdminFolder Folder;
        public readonly IUser User = new User("admin");

        public EmailDatabase()
        {
            Directory.CreateDirectory(_dir);
            File = Path.Combine(_dir, "AlbeNixEmail.edb");
            AlbeNixDB.CreateDatabase(File);
            Instance instance = new Instance("EmailTests" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            Dsm = new DataSessionManager(instance, File);
            using (TableInstallation ti = new TableInstallation(new Computer(ProductTypeEnum.Officer, "127.0.0.1", 0), Dsm))
                Installation = ti.AddInstallation(User, "Test", "", Guid.NewGuid(), CultureInfo.InvariantCulture, "RESDATA");
            using (TableAdminFolder taf = new TableAdminFolder(Installation, Dsm))
                Folder = taf.AddAdminFolder(User, null, "Test", "Folder", "", true, false);
        }

        public void Dispose()
        {
            Dsm.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }
    }
}
