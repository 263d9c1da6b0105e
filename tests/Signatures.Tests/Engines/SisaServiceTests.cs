using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Sisa;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Signatures.Tests.Engines
{
    public class SisaServiceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SisaService" + Guid.NewGuid().ToString("N"));
        private Process _service;

        public void Dispose()
        {
            if (_service != null && !_service.HasExited) _service.Kill();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheServiceWritesTheSignatureIntoTheOwaOptionsOfAMailboxOfTheServer()
        {
            // the Sisa service as the README starts it, beside an Exchange server that has ann's mailbox
            Directory.CreateDirectory(_dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory, dump = Path.Combine(_dir, "ews.txt");
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", String.Format("--no-daemon -l:\"{0}\" -d:\"{1}\" \"{2}\"",
                Path.Combine(_dir, "sisa.lock"), _dir, Path.Combine(bin, "QuariTo.AlbeNix.Signatures.Engine.SisaManager.exe"))) { UseShellExecute = false };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            psi.EnvironmentVariables["EWS_MAILBOXES"] = "ann@corp.example";
            psi.EnvironmentVariables["EWS_DUMP"] = dump;
            _service = Process.Start(psi);
            Computer sisa = new Computer(ProductTypeEnum.Exchange, "127.0.0.1", RegistryAccess.GetLMValue(ProductTypeEnum.Exchange, "SisaPort", 8031));
            for (int i = 0; i < 300 && !Listening(sisa.RemotePort); i++)
                Thread.Sleep(100);

            // as the Exchange engine calls it, with no EWS URL override: autodiscover fails, the local server is used
            ISerializableRuleUser ann = new TableRuleUser.SerializableRuleUser(1, UserTypeEnum.User, RuleUserScopeEnum.Include, "Ann Able", Guid.NewGuid(),
                "ann@corp.example", "ann", "CORP\\ann", UserPathTypeEnum.Manual, null, "", "", PathScopeEnum.Base, UserOptionsEnum.None);
            ISerializableTemplate template = new SerializableTemplate(1, "Standard", "", TemplateTypeEnum.Signature, TemplateFormatEnum.HtmlAndPlainText,
                TemplateBodyOrientationEnum.LeftToRight, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, "", "<b>Ann Able</b>", "", "Regards, Ann Able",
                TemplateFontOptionsEnum.Skip, null, Color.Black, false, "", new Dictionary<string, byte[]>());
            string error;
            bool updated = ((ExchangeUpdater)RemoteUtils.Connect(sisa, typeof(ExchangeUpdater), false)).Update(ann, template, ExchangeVersionEnum.Exch2010, new List<string>(), "", out error);

            Assert.True(updated, error);
            string written = File.ReadAllText(dump);
            Assert.StartsWith("ann@corp.example Root/OWA.UserOptions:", written);
            Assert.Contains("signaturetext = Regards, Ann Able", written);
        }

        private static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
