using System;
using System.IO;
using System.Threading;
using QuariTo.AlbeNix.Email.AntiVirus;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Email.Tests.Data;
using Xunit;

namespace Email.Tests.Engine
{
    /// <summary>The BitDefender engine as the DataManager publishes it, scanning message files.</summary>
    public class AntiVirusJobTests : IDisposable
    {
        private readonly EmailDatabase _db = new EmailDatabase();
        private readonly string _bdPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "BDPath", "");

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "BDInstalled", 0);
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "BDPath", _bdPath);
            _db.Dispose();
        }

        [Fact]
        public void EngineCatchesTheEicarTestFile()
        {
            string dir = Path.GetDirectoryName(_db.File);
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "BDInstalled", 1);
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "BDPath", dir);
            BitDefenderAntiVirusEngine engine = new BitDefenderAntiVirusEngine(new Log("AntiVirusJobTests", Path.Combine(dir, "av.log"), "1MB"), _db.Dsm);
            for (int i = 0; i < 100 && engine.State != AntiVirusEngineStateEnum.Started; i++) Thread.Sleep(50);

            string dirty = Path.Combine(dir, "dirty.eml"), clean = Path.Combine(dir, "clean.eml");
            File.WriteAllText(dirty, "Subject: test\r\n\r\nX5O!P%@AP[4\\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*\r\n");
            File.WriteAllText(clean, "Subject: test\r\n\r\nHello\r\n");
            AntiVirusScanResult result = engine.Scan(dirty, AntiVirusEngineScanOptionsEnum.None);
            Assert.Equal(AntiVirusScanResultEnum.Infected, result.Result);
            Assert.Contains("EICAR", result.VirusName);
            Assert.Equal(AntiVirusScanResultEnum.Clean, engine.Scan(clean, AntiVirusEngineScanOptionsEnum.None).Result);

            // no licence is held, so the installation's instance refuses to scan
            Assert.Equal(AntiVirusScanResultEnum.ScanError | AntiVirusScanResultEnum.NoLicense,
                engine.GetInstance(_db.Installation.Id).Scan(dirty, AntiVirusEngineScanOptionsEnum.None).Result);

            engine.Shutdown();
            Assert.Equal(AntiVirusScanResultEnum.ErrorEngineNotStarted, engine.Scan(dirty, AntiVirusEngineScanOptionsEnum.None).Result);
        }
    }
}
