/*
 * Loads a Crystal Reports template, binds a DataSet to it, and either prints it or exports it to
 * PDF.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using CrystalDecisions.CrystalReports.Engine;
    using System.Data;
    using System.IO;

    public class ReportPrinter
    {
        /// <summary>
        /// Used when a null or empty report file name is passed to PrepareReport.
        /// </summary>
        private string defaultTemplate = "EmailTemplate.rpt";

        public bool Print(DataSet data, string reportFile, string printerName, int copies)
        {
            using (ReportDocument document = this.PrepareReport(reportFile, data))
            {
                document.PrintOptions.PrinterName = printerName;
                // Page range 0 to 0 prints all pages, uncollated. Exceptions from Crystal
                // propagate, so the following true only follows a call that returned.
                document.PrintToPrinter(copies, false, 0, 0);
            }
            return true;
        }

        public bool ExportToPDF(DataSet data, string reportFile, string outputPath)
        {
            // An existing file is never overwritten.
            if (File.Exists(outputPath))
            {
                return false;
            }
            // The using block disposes the document after export, whether or not the export
            // succeeds.
            using (ReportDocument document = this.PrepareReport(reportFile, data))
            {
                return this.Export(document, CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, outputPath);
            }
        }

        public ReportDocument PrepareReport(string reportFile, DataSet data)
        {
            if (string.IsNullOrEmpty(reportFile))
            {
                reportFile = this.defaultTemplate;
            }
            ReportDocument document = new ReportDocument();
            // The load happens before the data is bound. The caller owns the returned document and
            // must dispose it.
            document.Load(reportFile);
            document.SetDataSource(data);
            return document;
        }

        private bool Export(ReportDocument report, CrystalDecisions.Shared.ExportFormatType format, string outputPath)
        {
            try
            {
                // Export errors are swallowed and reported as false.
                report.ExportToDisk(format, outputPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
