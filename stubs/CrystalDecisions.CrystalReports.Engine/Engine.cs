// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports runtime; not served by any
// registry). Not a report engine: a loaded template (any file) takes the log-on details and parameter
// values it is given, and ExportToDisk writes them as a plain document in the asked format (PDF, RTF
// for Word and rich text, tab-separated text otherwise). Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument : IDisposable
    {
        private string fileName;
        private readonly Database database = new Database();
        private readonly DataDefinition dataDefinition = new DataDefinition();

        public string FileName { get { return fileName; } }
        public Database Database { get { return database; } }
        public DataDefinition DataDefinition { get { return dataDefinition; } }

        public virtual void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed: " + filename);
            fileName = filename;
        }

        public virtual void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            List<string> lines = new List<string>();
            lines.Add("Report: " + Path.GetFileNameWithoutExtension(this.fileName ?? ""));
            foreach (ParameterFieldDefinition p in dataDefinition.ParameterFields)
                foreach (ParameterValue v in p.CurrentValues)
                    if (v is ParameterDiscreteValue)
                        lines.Add(p.Name + "\t" + ((ParameterDiscreteValue)v).Value);
            AddDataLines(lines);
            foreach (Table t in database.Tables)
                lines.Add(t.Location + "\t" + t.LogOnInfo.ConnectionInfo.ServerName + "\t" + t.LogOnInfo.ConnectionInfo.DatabaseName);
            switch (formatType)
            {
                case ExportFormatType.PortableDocFormat: PlainDocument.WritePdf(fileName, lines); break;
                case ExportFormatType.RichText:
                case ExportFormatType.WordForWindows: PlainDocument.WriteRtf(fileName, lines); break;
                default: File.WriteAllLines(fileName, lines); break;
            }
        }

        public virtual void Close() { }

        public void Dispose() { Close(); }
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public partial class Database
    {
        private readonly Tables tables = new Tables();
        public Tables Tables { get { return tables; } }
    }

    public partial class Tables : IEnumerable
    {
        internal readonly List<Table> List = new List<Table>();
        public int Count { get { return List.Count; } }
        public Table this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public partial class Table
    {
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();
        public string Name { get; set; }
        public string Location { get; set; }
        public TableLogOnInfo LogOnInfo { get { return logOnInfo; } }
        public void ApplyLogOnInfo(TableLogOnInfo info) { logOnInfo = info; }
    }

    public partial class DataDefinition
    {
        private readonly ParameterFieldDefinitions parameterFields = new ParameterFieldDefinitions();
        public ParameterFieldDefinitions ParameterFields { get { return parameterFields; } }
    }

    /// <summary>Parameters by name; a name not yet seen is added, as the template's fields are unknown.</summary>
    public partial class ParameterFieldDefinitions : IEnumerable
    {
        private readonly List<ParameterFieldDefinition> list = new List<ParameterFieldDefinition>();

        public ParameterFieldDefinition this[string name]
        {
            get
            {
                ParameterFieldDefinition p = list.Find(x => String.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (p == null)
                    list.Add(p = new ParameterFieldDefinition(name));
                return p;
            }
        }

        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public partial class ParameterFieldDefinition
    {
        private ParameterValues current = new ParameterValues();
        public ParameterFieldDefinition(string name) { Name = name; }
        public string Name { get; private set; }
        public ParameterValues CurrentValues { get { return current; } }
        public void ApplyCurrentValues(ParameterValues values) { current = values; }
    }
}
