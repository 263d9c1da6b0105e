// Stand-in for CrystalDecisions.Windows.Forms (the Crystal Reports viewer control; not served by any
// registry) and a report's print options. Not a renderer: the viewer shows the bound report's text
// export (see Engine.cs) in a read-only text box and saves it on ExportReport. Written from the callers only.
using System;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            text.Multiline = true; text.ReadOnly = true; text.ScrollBars = ScrollBars.Both; text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        public bool DisplayToolbar { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowGotoPageButton { get; set; }
        public bool ShowGroupTreeButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowTextSearchButton { get; set; }
        public bool EnableDrillDown { get; set; }

        /// <summary>A ReportDocument; setting it (again) shows the report with its current parameter values.</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument report = value as ReportDocument;
                if (report == null) { text.Text = ""; return; }
                string tmp = Path.GetTempFileName();
                try { report.ExportToDisk(ExportFormatType.Text, tmp); text.Text = File.ReadAllText(tmp); }
                finally { File.Delete(tmp); }
            }
        }

        public void Zoom(int level) { }
        public void ShowNextPage() { }
        public void ShowPreviousPage() { }
        public void PrintReport() { }

        public void ExportReport()
        {
            ReportDocument report = reportSource as ReportDocument;
            if (report == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "PDF (*.pdf)|*.pdf|Rich Text (*.rtf)|*.rtf|Text (*.txt)|*.txt";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                report.ExportToDisk(dlg.FilterIndex == 1 ? ExportFormatType.PortableDocFormat : dlg.FilterIndex == 2 ? ExportFormatType.RichText : ExportFormatType.Text, dlg.FileName);
            }
        }
    }
}

namespace CrystalDecisions.Shared
{
    public enum PaperSize { DefaultPaperSize, PaperLetter, PaperA4 }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        private readonly PrintOptions printOptions = new PrintOptions();
        public PrintOptions PrintOptions { get { return printOptions; } }
    }

    public class PrintOptions
    {
        public CrystalDecisions.Shared.PaperSize PaperSize { get; set; }
        public string PrinterName { get; set; }
    }
}
