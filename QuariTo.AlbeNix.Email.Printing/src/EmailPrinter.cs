/*
 * Prints or exports an email to PDF by parsing its XML into an EmailPrintoutData set and handing
 * it to a PrintCommand or ExportToPDFCommand. These commands then drive ReportPrinter. Print
 * reports its outcome through the PrintingStatus event, which is wired to the command's Completed
 * event. Because the class derives from MarshalByRefObject, callers in another application domain
 * reach it by reference.
 */
namespace QuariTo.AlbeNix.Email.Printing
{
    using QuariTo.AlbeNix.Email.Printing.Common;
    using System;
    using System.Drawing.Printing;
    using System.IO;
    using System.Xml;

    public class EmailPrinter : MarshalByRefObject, IEmailPrinter
    {
        public event StatusEventHandler PrintingStatus;

        /// <summary>
        /// Only PrintCommand instances subscribe to this handler, so the cast holds. Their Success
        /// value becomes the event's error code.
        /// </summary>
        private void cmd_Completed(object sender, EventArgs e)
        {
            this.OnPrintingStatus(((PrintCommand)sender).Success);
        }

        /// <summary>
        /// Returns false if the template is missing or outputFile already exists. With
        /// waitForCompletion the result says whether the PDF was written; without it, true only
        /// means the export was started. PrintingStatus is not raised for exports.
        /// XML errors from PrepareData propagate to the caller.
        /// </summary>
        public bool ExportToPDF(string templateFile, string outputFile, string emailXmlData, bool waitForCompletion)
        {
            if (!File.Exists(templateFile))
            {
                return false;
            }
            if (File.Exists(outputFile))
            {
                return false;
            }
            // Malformed XML throws here, before any command is created.
            EmailPrintoutData data = PrepareData(emailXmlData);
            ExportToPDFCommand command = new ExportToPDFCommand();
            command.Data = data;
            command.TemplateFile = templateFile;
            command.OutputPath = outputFile;
            if (waitForCompletion)
            {
                command.ExecuteSync();
                return command.Success;
            }
            else
            {
                command.Execute();
            }
            return true;
        }

        public string[] ListInstalledPrinters()
        {
            // Names are copied by index into an array the size of the collection.
            int count = PrinterSettings.InstalledPrinters.Count;
            string[] printers = new string[count];
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                printers[i] = PrinterSettings.InstalledPrinters[i];
            }
            return printers;
        }

        protected void OnPrintingStatus(bool success)
        {
            StatusEventArgs e = new StatusEventArgs();
            // Success maps to 0 and failure to 1, for example Success == false gives ErrorCode 1.
            e.ErrorCode = success ? 0 : 1;
            // With no subscribers the status is dropped.
            if (this.PrintingStatus != null)
            {
                this.PrintingStatus(this, e);
            }
        }

        public static EmailPrintoutData PrepareData(string emailXmlData)
        {
            EmailPrintoutData data = new EmailPrintoutData();
            StringReader reader = new StringReader(emailXmlData);
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are rejected and no resolver is set, so the XML cannot pull in external
            // entities or files.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            // ReadXml fills the typed DataSet directly from the caller's string, and the schema
            // comes from EmailPrintoutData.
            data.ReadXml(XmlReader.Create(reader, settings));
            return data;
        }

        public bool Print(string templateFile, string printerName, string emailXmlData, bool waitForCompletion)
        {
            // Any exception from file checks, XML parsing or command setup becomes a false return.
            try
            {
                if (!File.Exists(templateFile))
                {
                    return false;
                }
                EmailPrintoutData data = PrepareData(emailXmlData);
                PrintCommand command = new PrintCommand();
                command.Data = data;
                command.TemplateFile = templateFile;
                command.PrinterName = printerName;
                // The handler is attached before execution so that completion raises
                // PrintingStatus.
                command.Completed += new CommandCompletedEventHandler(this.cmd_Completed);
                if (waitForCompletion)
                {
                    command.ExecuteSync();
                }
                else
                {
                    command.Execute();
                }
                // True only means the job ran or was started. The real outcome arrives through
                // PrintingStatus.
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
