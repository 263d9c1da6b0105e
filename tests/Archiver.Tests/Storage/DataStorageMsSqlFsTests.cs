using System;
using System.Collections.Generic;
using System.IO;
using QuariTo.AlbeNix.Archiver;
using Xunit;

namespace Archiver.Tests.Storage
{
    /// <summary>
    /// The SQL Server data storage driver that keeps its files in a folder (MSSQLFS), loaded by
    /// file name as the archiver loads it; only its file-system part, as SQL Server is not here.
    /// </summary>
    public class DataStorageMsSqlFsTests
    {
        [Fact]
        public void ItemFilesGoUnderTheVaultFolderOfItsConnectionString()
        {
            IDataStorageDriver driver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Archiver.Data.Storage.MSSQLFS.dll"),
                Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);
            string folder = Path.Combine(Path.GetTempPath(), "mssqlfs-" + Guid.NewGuid().ToString("N"));
            try
            {
                string cs;
                Assert.True(driver.CreateConnectionString(new Dictionary<string, object> {
                    { "SERVER", "db.example.com" }, { "DB", "Vault1" }, { "USER", "sa" }, { "PASSWORD", "secret" }, { "FOLDER", folder } }, out cs));

                Assert.Equal(Path.Combine(folder, "abc", "def", "abcdefghijkl-enc.dat"), driver.CreateFilePath(cs, "abcdefghijkl", "enc"));
                Assert.True(Directory.Exists(Path.Combine(folder, "abc", "def")));
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                if (Directory.Exists(folder + ";")) Directory.Delete(folder + ";", true);
            }
        }
    }
}
