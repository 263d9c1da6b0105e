using System.Text;
using System.Xml;

namespace QuariTo.AlbeNix.Email.Migration {
    /// <summary>
    /// Writes the configuration tables of an installation to one XML file, each table in the form
    /// that XmlImporter.ImportTable writes.
    /// </summary>
    public class XmlExporter {
        private static readonly string[] Tables = {
            "Installation", "AdminFolder", "AdminUser", "AdminPermissions", "SystemParameters", "Settings", "GlobalSettings",
            "Licenses", "LicensedUser", "LicensedUserProxy", "UserSelection", "Country", "Schedule", "MergeField", "Template",
            "Filter", "FilterElem", "Rule", "RuleUser", "RuleCondition", "RuleAction", "GenericAction", "MailBackupUser",
            "MailBackupCondition", "Dnsbl", "DnsblReturn", "Surbl", "SurblReturn", "IpRange", "IPRangeElem", "GeoIp", "GeoIpElem",
            "AntiSpamComponent", "Language", "LanguageElem", "Pop3", "AutoReply", "AttachmentType", "AttachmentTypeMap",
            "MonitoringFolder", "MonitoringFolderPermissions", "FolderReport", "FolderReportUser", "FolderReportMonitoringFolder",
            "Report", "DynamicUpdate" };

        public void Export(QuariTo.Data.Common.IInstallation installation, string pipe, string xmlFileName) {
            XmlImporter tables = new XmlImporter();
            using(XmlTextWriter xtw = new XmlTextWriter(xmlFileName, Encoding.UTF8)) {
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument();
                xtw.WriteStartElement("AlbeNixEmail");
                foreach(string table in Tables) {
                    tables.ImportTable(xtw, installation, pipe, table);
                }
                xtw.WriteEndElement();
                xtw.WriteEndDocument();
            }
        }
    }
}
