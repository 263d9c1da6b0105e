namespace QuariTo.AlbeNix.Email.Printing
{
    using QuariTo.AlbeNix.Email.Printing.Common;

    /// <summary>
    /// Exports Data to OutputPath as a PDF. An existing OutputPath makes the export return false.
    /// </summary>
    public class ExportToPDFCommand : Command
    {
        public EmailPrintoutData Data;
        public string OutputPath;
        public string TemplateFile;

        protected override void DoWork()
        {
            ReportPrinter printer = new ReportPrinter();
            printer.ExportToPDF(this.Data, this.TemplateFile, this.OutputPath);
        }
    }
}
