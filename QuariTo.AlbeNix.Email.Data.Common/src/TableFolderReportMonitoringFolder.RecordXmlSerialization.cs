/*
 * Adds XML reading and writing to the nested FolderReportMonitoringFolder record. ReadXml maps
 * child elements onto the record's fields and resolves the report and folder ids through tables
 * opened on the passed table. Without a table those two references stay unset. WriteXml emits the
 * same four elements, whose names ReportId and FolderId differ from the FolderReportId and
 * MonitoringFolderId row columns used by the table class.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public partial class TableFolderReportMonitoringFolder
    {
        public partial class FolderReportMonitoringFolder : IXmlSerializable, IXmlDataRecordSerializable
        {
            #region IXmlDataRecordSerializable Members

            public System.Xml.Schema.XmlSchema GetSchema() { return null; }

            public void ReadXml(XmlReader reader) { ReadXml(reader, null); }
            /// <summary>
            /// This is the table-aware overload that the one-argument ReadXml calls with null. When
            /// table is null, Id and Scope are still filled but FolderReport and MonitoringFolder
            /// keep their current values.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                // Reads nothing when the reader is not on an element. Each case below consumes its
                // element, so the loop advances until the closing tag.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader cr = new XmlChunkReader(reader))
                    {
                        while (cr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (cr.Name)
                            {
                                // The id text is consumed in both branches to keep the reader
                                // moving. With a table, a TableFolderReport on it looks up the
                                // report and is disposed straight after.
                                case "ReportId":
                                    if (table != null)
                                    {
                                        using (TableFolderReport t = new TableFolderReport(table))
                                            _folderReport = t.GetFolderReportByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    }
                                    else
                                        cr.ReadElementContentAsString();
                                    break;
                                // The table class uses this id to pick the stored row when
                                // updating or deleting records that come in as XML.
                                case "Id": _id = XmlConvert.ToInt32(cr.ReadElementContentAsString()); break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableMonitoringFolder t = new TableMonitoringFolder(table))
                                            _monitoringFolder = t.GetMonitoringFolderByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    }
                                    else
                                        cr.ReadElementContentAsString();
                                    break;
                                // Enum.Parse matches the name case-sensitively, as written by
                                // Scope.ToString(), and also accepts a numeric string. For
                                // example, "Include" parses, while an unknown name throws
                                // ArgumentException.
                                case "Scope": _scope = (FolderReportMonitoringFolderScopeEnum)Enum.Parse(typeof(FolderReportMonitoringFolderScopeEnum), cr.ReadElementContentAsString()); break;
                                // Unrecognised elements are skipped with their content so the loop
                                // can continue.
                                default:
                                    cr.Skip();
                                    break;
                            }
                        }
                        cr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// FolderReport and MonitoringFolder are dereferenced here, so both must be set before
            /// writing. Scope is written by name, for example "Include", which is the form ReadXml
            /// parses back.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter cw = new XmlChunkWriter(writer))
                {
                    cw.WriteElementString("ReportId", XmlConvert.ToString(FolderReport.Id));
                    cw.WriteElementString("Id", XmlConvert.ToString(Id));
                    cw.WriteElementString("FolderId", XmlConvert.ToString(MonitoringFolder.Id));
                    cw.WriteElementString("Scope", Scope.ToString());
                }
            }

            #endregion
        }
    }
}
