using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Email.Tests.Services
{
    /// <summary>AlbeNix.Email.Reporting.Process.exe as ReportMonitor starts it: format, connection, name, template, start, end, output.</summary>
    public class ReportingProcessTests
    {
        private static int Run(out string output, params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try { return (int)Assembly.Load("AlbeNix.Email.Reporting.Process").EntryPoint.Invoke(null, new object[] { args }); }
            finally { Console.SetOut(console); output = writer.ToString(); }
        }

        [Fact]
        public void ReportCoversWholeDaysAndBadArgumentsFail()
        {
            ServiceSettings.Load();
            string dir = Path.Combine(Path.GetTempPath(), "ReportingProcess" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string template = Path.Combine(dir, "Summary.rpt"), output;
                File.WriteAllText(template, "template");
                string rtf = Path.Combine(dir, "Summary.rtf");
                Assert.Equal(0, Run(out output, "rtf", "Server=db", "Summary", template, "20240503142000", "20240505090000", rtf));
                string text = File.ReadAllText(rtf);
                Assert.Contains(new DateTime(2024, 5, 3).ToString(), text);
                Assert.Contains(new DateTime(2024, 5, 5, 23, 59, 59).ToString(), text);

                // an unknown format writes nothing; too few arguments and a missing template are errors
                Assert.Equal(0, Run(out output, "TXT", "Server=db", "Summary", template, "20240503", "20240505", Path.Combine(dir, "x.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "x.txt")));
                Assert.Equal(-1, Run(out output, "PDF", "Server=db"));
                Assert.Contains("IndexOutOfRangeException", output);
                Assert.Equal(-1, Run(out output, "PDF", "Server=db", "Summary", Path.Combine(dir, "none.rpt"), "20240503", "20240505", Path.Combine(dir, "x.pdf")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
