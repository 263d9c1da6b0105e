namespace QuariTo.AlbeNix.Email.Printing
{
    using QuariTo.AlbeNix.Email.Printing.Common;

    /// <summary>
    /// Exports Data to OutputPath as a PDF. An existing OutputPath or a failed export leaves
    /// Success false.
    /// </summary>
    public class ExportToPDFCommand : Command
    {
        public EmailPrintoutData Data;
        public string OutputPath;
        private bool _Success;
        public string TemplateFile;

        protected override void DoWork()
        {
            ReportPrinter printer = new ReportPrinter();
            this._Success = printer.ExportToPDF(this.Data, this.TemplateFile, this.OutputPath);
        }

        public bool Success
        {
            get
            {
                return this._Success;
            }
        }
    }
}
