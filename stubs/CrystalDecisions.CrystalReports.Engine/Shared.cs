// Stand-in for CrystalDecisions.Shared (SAP Crystal Reports runtime; not served by any registry):
// the log-on, parameter value and export format types the callers use. Written from the callers only.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText }

    public partial class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public partial class TableLogOnInfo
    {
        public TableLogOnInfo() { ConnectionInfo = new ConnectionInfo(); }
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public abstract partial class ParameterValue
    {
    }

    public partial class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public partial class ParameterValues : List<ParameterValue>
    {
    }
}
