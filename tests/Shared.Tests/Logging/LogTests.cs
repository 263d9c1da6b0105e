using System;
using System.IO;
using QuariTo.Logging;
using Xunit;

namespace Shared.Tests.Logging
{
    public class LogTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "LogTests" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public void LevelDropsLowerMessagesAndWritesTheRest()
        {
            string path = Path.Combine(_dir, "sub", "level.log");
            Log log = new Log("Test", path, "100MB", LogFormatEnum.Text, LogLevelEnum.Warn, LogLockTypeEnum.None);
            log.Debug("d1");
            log.InfoFormat("i{0}", 1);
            log.Warn("w1");
            log.ErrorFormat("e{0}", 1);
            log.Fatal("f1", new InvalidOperationException("boom"));

            string text = File.ReadAllText(path);
            Assert.False(log.IsDebugEnabled);
            Assert.True(new Log("Test", path, "1MB").IsDebugEnabled);
            Assert.DoesNotContain("d1", text);
            Assert.DoesNotContain("i1", text);
            Assert.Contains("WARN  Test - w1", text);
            Assert.Contains("ERROR Test - e1", text);
            Assert.Contains("System.InvalidOperationException: boom", text);
        }

        [Fact]
        public void SizeLimitMovesTheFullFileAside()
        {
            string path = Path.Combine(_dir, "size.log");
            Log log = new Log("Test", path, "1KB");
            for (int i = 0; i < 40; i++)
                log.InfoFormat("entry {0:D3} with some padding text", i);

            Assert.InRange(new FileInfo(path).Length, 1, 1024);
            Assert.InRange(new FileInfo(path + ".1").Length, 1, 1024);
            Assert.Contains("entry 039", File.ReadAllText(path));
        }

        [Fact]
        public void AgeLimitStartsANewFileAfterTheGivenDays()
        {
            string path = Path.Combine(_dir, "age.log");
            Directory.CreateDirectory(_dir);
            File.WriteAllText(path, DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd HH:mm:ss,fff") + " [1] INFO  Test - old\r\n");
            new Log("Test", path, "4DAYS").Info("new");

            Assert.DoesNotContain("old", File.ReadAllText(path));
            Assert.Contains("old", File.ReadAllText(path + ".1"));
        }

        [Fact]
        public void XmlFormatEscapesTheMessage()
        {
            string path = Path.Combine(_dir, "xml.log");
            new Log("Test", path, "1MB", LogFormatEnum.Xml).Error("a < b & c", new Exception("x"));

            string text = File.ReadAllText(path);
            Assert.Contains("level=\"ERROR\" logger=\"Test\"", text);
            Assert.Contains("<message>a &lt; b &amp; c</message>", text);
            Assert.Contains("<exception>System.Exception: x", text);
        }

        [Fact]
        public void InvalidSizeIsRejected()
        {
            Assert.Throws<ArgumentException>(() => new Log("Test", Path.Combine(_dir, "x.log"), "lots"));
        }
    }
}
