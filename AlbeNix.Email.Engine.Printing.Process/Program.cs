using System;
using System.IO;
using QuariTo.AlbeNix.Email.Printing;

namespace AlbeNix.Email.Engine.Printing.Process
{
    /// <summary>
    /// The printing process the rules' print action starts (SecondaryActions.PrintMessage):
    /// PRINT|PDF, the template .rpt, the EmailDataSet XML file and, for PDF, the output file. PRINT
    /// prints on the default printer. Exit code 0 when the printout was made.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || (args[0] != "PRINT" && args[0] != "PDF") || (args[0] == "PDF" && args.Length < 4))
            {
                Console.WriteLine("usage: AlbeNix.Email.Engine.Printing.Process PRINT|PDF <template.rpt> <data file> [<output.pdf>]");
                return 1;
            }
            EmailPrinter printer = new EmailPrinter();
            string data = File.ReadAllText(args[2]);
            bool done = args[0] == "PDF" ? printer.ExportToPDF(args[1], args[3], data, true) : printer.Print(args[1], null, data, true);
            return done ? 0 : 1;
        }
    }
}
