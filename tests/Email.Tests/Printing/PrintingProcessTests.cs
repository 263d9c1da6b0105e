using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using QuariTo.AlbeNix.Email.Printing.Common;
using Xunit;

namespace Email.Tests.Printing
{
    /// <summary>The printing process as the rules' print action starts it, on the data file it writes.</summary>
    public class PrintingProcessTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "printing-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch { }
        }

        private int Run(string args)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "AlbeNix.Email.Engine.Printing.Process.exe") + "\" " + args) { UseShellExecute = false };
            psi.EnvironmentVariables["CRYSTAL_PRINT_SPOOL"] = Path.Combine(_dir, "spool");
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void ExportsAndPrintsTheMessageData()
        {
            Directory.CreateDirectory(_dir);
            EmailDataSet data = new EmailDataSet();
            EmailDataSet.EmailRow row = (EmailDataSet.EmailRow)data.Tables["Email"].NewRow();
            row.emailId = 0;
            row.subject = "Quarterly report";
            row.textBody = "Hello Bob";
            data.Tables["Email"].Rows.Add(row);
            string dat = Path.Combine(_dir, "prt.dat"), pdf = Path.Combine(_dir, "out.pdf");
            data.WriteXml(dat);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmailTemplate.rpt");

            Assert.Equal(0, Run("PDF \"" + template + "\" \"" + dat + "\" \"" + pdf + "\""));
            Assert.StartsWith("%PDF", File.ReadAllText(pdf, Encoding.ASCII));
            // an existing output file is not overwritten
            Assert.Equal(1, Run("PDF \"" + template + "\" \"" + dat + "\" \"" + pdf + "\""));

            Assert.Equal(0, Run("PRINT \"" + template + "\" \"" + dat + "\" \"\""));
            Assert.Contains("Quarterly report", File.ReadAllText(Directory.GetFiles(Path.Combine(_dir, "spool", "default"))[0]));
        }

        [Fact]
        public void ExportThatWritesNoFileFails()
        {
            Directory.CreateDirectory(_dir);
            EmailDataSet data = new EmailDataSet();
            EmailDataSet.EmailRow row = (EmailDataSet.EmailRow)data.Tables["Email"].NewRow();
            row.emailId = 0;
            row.subject = "Quarterly report";
            data.Tables["Email"].Rows.Add(row);
            string dat = Path.Combine(_dir, "prt.dat"), pdf = Path.Combine(_dir, "no such folder", "out.pdf");
            data.WriteXml(dat);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EmailTemplate.rpt");

            Assert.Equal(1, Run("PDF \"" + template + "\" \"" + dat + "\" \"" + pdf + "\""));
            Assert.False(File.Exists(pdf));
        }
    }
}
