using System;
using System.Collections;
using System.Reflection;
using System.IO;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Licensing;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;

namespace Signatures.Tests.Engine
{
    public class LicenseCheckerTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly SmtpSink _smtp = new SmtpSink();

        public LicenseCheckerTests()
        {
            // the notices go out once a day per process: as in a DataManager just started, whatever ran before
            foreach (string name in new[] { "_ExpiredEval", "_sendEmail" })
                ((IDictionary)typeof(SystemNotifciations).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }

        public void Dispose() { _smtp.Dispose(); _db.Dispose(); }

        /// <summary>The administrator's mail settings, read by the engines as system parameters.</summary>
        public static void SetMailParameters(SignaturesDatabase db, int port)
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            using (TableSystemParameter table = new TableSystemParameter(db.Installation, db.Dsm))
            {
                User setup = new User("setup");
                table.AddSystemParameter(setup, "SYS_EMAIL_SERVER", "127.0.0.1");
                table.AddSystemParameter(setup, "SYS_EMAIL_PORT", port.ToString());
                table.AddSystemParameter(setup, "SYS_EMAIL_FROM", "signatures@example.com");
                table.AddSystemParameter(setup, "SYS_EMAIL_TO", "admin@example.com");
            }
        }

        [Fact]
        public void WithoutALicenceTheEvaluationHasExpiredAndTheAdministratorIsTold()
        {
            SetMailParameters(_db, _smtp.Port);
            Log log = new Log("LicenseCheckerTests", Path.Combine(_db.Dir, "licensing.xml"), "1MB", LogFormatEnum.Xml);

            LicenseChecker checker = new LicenseChecker(log, _db.Dsm, _db.Installation);

            Assert.Equal(LicenseCheckResultEnum.NotOK, checker.CheckLicense(AlbeNixComponentEnum.Outlook, 1));
            string mail = _smtp.WaitForMessage(10);
            Assert.NotNull(mail);
            Assert.Contains("Subject: " + ResourceUtils.GetString("PP4_NOTIFICATION_NOVALIDLICENSE_SUBJECT"), mail);
            Assert.Contains("admin@example.com", mail);
        }
    }
}
