// Stand-in for the Crystal Reports members the Email printing (QuariTo.AlbeNix.Email.Printing) uses: a report's data source,
// printing (there is no printer: the plain document goes to a spool folder, CRYSTAL_PRINT_SPOOL or
// the temp folder, one file per copy), the designer's typed report classes and the report cache
// interface. Written from the callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        private DataSet dataSource;

        public void SetDataSource(DataSet dataSet) { dataSource = dataSet; }

        /// <summary>The data source's rows, one line each: table name, then the values.</summary>
        private void AddDataLines(List<string> lines)
        {
            if (dataSource != null)
                foreach (DataTable t in dataSource.Tables)
                    foreach (DataRow r in t.Rows)
                        lines.Add(t.TableName + "\t" + string.Join("\t", r.ItemArray));
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string spool = Path.Combine(Environment.GetEnvironmentVariable("CRYSTAL_PRINT_SPOOL") ?? Path.Combine(Path.GetTempPath(), "CrystalPrintSpool"),
                string.IsNullOrEmpty(PrintOptions.PrinterName) ? "default" : PrintOptions.PrinterName);
            Directory.CreateDirectory(spool);
            for (int i = 0; i < nCopies; i++)
                ExportToDisk(ExportFormatType.Text, Path.Combine(spool, Guid.NewGuid() + ".txt"));
        }
    }

    public class ReportClass : ReportDocument
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        public virtual string ResourceName { get; set; }
        public ISite Site { get; set; }
        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();
        public Sections Sections { get { return sections; } }
    }

    /// <summary>The template's sections by position; the stand-in has no layout, so each is named by its number.</summary>
    public class Sections
    {
        public Section this[int index] { get { return new Section("Section" + (index + 1)); } }
    }

    public class Section
    {
        public Section(string name) { Name = name; }
        public string Name { get; private set; }
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.Shared
{
    public class ExportOptions { }

    public class RequestContext { }
}
