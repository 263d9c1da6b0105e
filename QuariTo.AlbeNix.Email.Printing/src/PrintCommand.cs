/*
 * Prints Data one time on PrinterName through ReportPrinter and records the result in Success.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using QuariTo.AlbeNix.Email.Printing.Common;

    public class PrintCommand : Command
    {
        public EmailPrintoutData Data;
        private bool _Success;
        public string PrinterName;
        public string TemplateFile;

        protected override void DoWork()
        {
            ReportPrinter printer = new ReportPrinter();
            // One copy is printed, and an exception from ReportPrinter leaves Success false.
            this._Success = printer.Print(this.Data, this.TemplateFile, this.PrinterName, 1);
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
