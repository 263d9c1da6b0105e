/*
 * Command-line entry point that turns seven positional arguments into one report export, returning
 * 0 on success or printing the exception and returning -1.
 */
using System;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Reporting.Process
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // get commmand line arguments
                string connectionString = args[1];

                string reportName = args[2];
                string reportFileName = args[3];
                // Argument order is format, connection string, report name, report file, start
                // date, end date, output path; with fewer than seven, the index error reaches the
                // catch and returns -1.
                string reportFormat = args[0];
                DateTime reportStartDate = DateTimeUtils.StrDateToDate(args[4]);
                DateTime reportEndDate = DateTimeUtils.StrDateToDate(args[5]);
                string reportOutputFilename = args[6];

                using (CrystalReports crystalReport = new CrystalReports())
                {
                    crystalReport.GenerateReport(
					                connectionString,
                          reportName, reportFileName, reportFormat, reportStartDate,
                          reportEndDate, reportOutputFilename);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                return -1;
            }

            return 0;
        }
    }
}
