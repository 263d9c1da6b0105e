using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Engine.SystemEvents;
using QuariTo.Logging;
using Signatures.Tests.Data;
using Xunit;

namespace Signatures.Tests.Engine
{
    public class LicenceNoticeTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly SmtpSink _smtp = new SmtpSink();

        public void Dispose() { _smtp.Dispose(); _db.Dispose(); }

        [Fact]
        public void TheSevenDayOneDayAndExpiredNoticesOfOneDayAreThreeMails()
        {
            // as in a DataManager just started: no notice sent yet today
            foreach (string name in new[] { "_7DayEval", "_1DayEval", "_ExpiredEval", "_sendEmail" })
                ((IDictionary)typeof(SystemNotifciations).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            LicenseCheckerTests.SetMailParameters(_db, _smtp.Port);
            SystemNotifciations notices = new SystemNotifciations(new Log("LicenceNoticeTests", Path.Combine(_db.Dir, "notices.xml"), "1MB", LogFormatEnum.Xml), _db.Dsm, _db.Installation);

            notices.Eval7DaysNotification(AlbeNixComponentEnum.Outlook);
            notices.Eval1DayNotification(AlbeNixComponentEnum.Outlook);
            notices.EvalExpired(AlbeNixComponentEnum.Outlook);

            for (int i = 0; i < 100 && _smtp.Messages.Count < 3; i++)
                Thread.Sleep(100);
            string[] subjects = _smtp.Messages.Select(m => m.Split('\n').First(l => l.StartsWith("Subject: ")).Trim()).ToArray();
            Assert.Equal(new[] { "Subject: AlbeNix Signatures: the evaluation license expires in 7 days",
                "Subject: AlbeNix Signatures: the evaluation license expires tomorrow", "Subject: AlbeNix Signatures: no valid license" }, subjects);
        }
    }
}
