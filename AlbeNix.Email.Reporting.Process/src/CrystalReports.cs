/*
 * Loads a Crystal Reports template from the product's report folder, points each of its tables at
 * the database given by a connection string, fills its date and filter parameters, and exports it
 * to a file. GenerateReport drives the run in a fixed order: load, connection, parameters, then
 * export. The two static helpers act only on the ReportDocument passed in, so nothing is kept
 * between calls.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using System;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Reporting.Process
{
    class CrystalReports : IDisposable
    {
        public void GenerateReport(
                string connectionString, string reportName,
                string reportFilename, string format, DateTime startDate,
                DateTime endDate, string outputFileName)
        {
            // The using block disposes the loaded report once export finishes or an exception
            // leaves the block.
            using (ReportDocument report = new ReportDocument())
            {
                // Determine Full Path
                string fullReportPath = PathUtils.GetLocalizedFilename
                        (ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.ReportPath), reportFilename, ResourceUtils.Language);

                // The path joins the report folder for the product type named in settings with the
                // file name and current language; Enum.Parse throws if that setting names no
                // ProductTypeEnum member, so nothing loads.
                report.Load(fullReportPath);

                SetCRConnection(report, connectionString);

                // Widening to whole days makes the range inclusive: a start at 14:30 becomes
                // 00:00:00 that day, and an end at 09:15 becomes 23:59:59 that day.
                DateTime fixedStartDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);
                DateTime fixedEndDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);

                SetCRParameter(report, "Start Date", fixedStartDate);
                SetCRParameter(report, "End Date", fixedEndDate);

                // These three parameters get the same fixed text values on every run, passed as
                // strings rather than numbers.
                SetCRParameter(report, "User", "0");
                SetCRParameter(report, "Rule", "0");
                SetCRParameter(report, "Top", "100");

                // ToUpper makes the match case-insensitive, so "pdf" and "Pdf" both give a PDF;
                // any other format writes no file and raises no error.
                switch (format.ToUpper())
                {
                    case "PDF": report.ExportToDisk(ExportFormatType.PortableDocFormat, outputFileName); break;
                    case "XLS": report.ExportToDisk(ExportFormatType.Excel, outputFileName); break;
                    case "DOC": report.ExportToDisk(ExportFormatType.WordForWindows, outputFileName); break;
                    case "RTF": report.ExportToDisk(ExportFormatType.RichText, outputFileName); break;
                }
            }
        }

        private static void SetCRConnection(ReportDocument report, string ConnStr)
        {
            Database crDB = report.Database;
            Tables crTables = crDB.Tables;

            // The check is case-insensitive; without that provider text, the whole string becomes
            // the server name with empty database and credentials.
            if (ConnStr.ToLower().IndexOf("provider=sqloledb") == -1)
            {
                // Connection is not an OLEDB connection
                foreach (CrystalDecisions.CrystalReports.Engine.Table crTable in crTables)
                {
                    TableLogOnInfo crTableLogInfo = crTable.LogOnInfo;
                    ConnectionInfo ci = new ConnectionInfo();
                    ci.ServerName = ConnStr;
                    ci.DatabaseName = "";
                    ci.UserID = "";
                    ci.Password = "";

                    crTableLogInfo.ConnectionInfo = ci;
                    crTable.ApplyLogOnInfo(crTableLogInfo);
                }
            }
            else
            {
                // Connection is an OLEDB connection
                string[] items = ConnStr.Split(";".ToCharArray());
                // The string is split on ';' once, then each table gets its own ConnectionInfo
                // built from the server=, database=, uid= and pwd= keys, matched
                // case-insensitively. Each Substring skips exactly its key's length, so "Server=
                // host " yields "host"; other keys are ignored, and a repeated key keeps its last
                // value.
                foreach (CrystalDecisions.CrystalReports.Engine.Table crTable in crTables)
                {
                    TableLogOnInfo crTableLogInfo = crTable.LogOnInfo;
                    ConnectionInfo ci = new ConnectionInfo();
                    foreach (string item in items)
                    {
                        if (item.ToLower().StartsWith("server="))
                            ci.ServerName = item.Substring(7).Trim();
                        else if (item.ToLower().StartsWith("database="))
                            ci.DatabaseName = item.Substring(9).Trim();
                        else if (item.ToLower().StartsWith("uid="))
                            ci.UserID = item.Substring(4).Trim();
                        else if (item.ToLower().StartsWith("pwd="))
                            ci.Password = item.Substring(4).Trim();
                    }

                    crTableLogInfo.ConnectionInfo = ci;
                    crTable.ApplyLogOnInfo(crTableLogInfo);
                    // Only the part after the last dot stays, so "db.dbo.Orders" becomes "Orders".
                    if (crTable.Location.IndexOf(".") != -1)
                        crTable.Location = crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                    else
                        crTable.Location = crTable.Location;
                }
            }
        }

        /// <summary>
        /// Replaces the named parameter's current values with one discrete value; any exception,
        /// including a name the report lacks, is caught, so the report still exports.
        /// </summary>
        private static void SetCRParameter(ReportDocument report, string ParamName, object ParamValue)
        {
            try
            {
                ParameterFieldDefinitions crParameterFieldDefinitions;
                ParameterValues crParameterValues;
                ParameterDiscreteValue crParameterDiscreteValue = new ParameterDiscreteValue();

                crParameterFieldDefinitions = report.DataDefinition.ParameterFields;
                crParameterValues = crParameterFieldDefinitions[ParamName].CurrentValues;
                // Clearing first leaves exactly one value on the parameter.
                crParameterValues.Clear();
                crParameterDiscreteValue.Value = ParamValue;
                crParameterValues.Add(crParameterDiscreteValue);

                report.DataDefinition.ParameterFields[ParamName].ApplyCurrentValues(crParameterValues);
            }
            catch { }
        }

        public void Dispose()
        {

        }
    }
}
