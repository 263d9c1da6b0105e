/*
 * Wraps the "FolderReportMonitoringFolder" table, where each row links a folder report to a
 * monitoring folder with a scope. Add, update and delete turn records into column dictionaries for
 * the inherited AddRow, UpdateRow and DeleteRow. Reads turn rows back into nested
 * FolderReportMonitoringFolder objects by looking up the linked report and folder, and they drop
 * rows where either lookup returns null. The XML entry points read a batch of records, apply the
 * change, and write each affected stored record inside a "Result" element using one lazily created
 * serializer.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public partial class TableFolderReportMonitoringFolder : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Created on first use by the XmlSerializer property and reused after that.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// This name is passed to the base class by every constructor.
        /// </summary>
        private const string constTableName = "FolderReportMonitoringFolder";

        public TableFolderReportMonitoringFolder(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableFolderReportMonitoringFolder(BaseTable bt) : base(bt, constTableName) { }
        public TableFolderReportMonitoringFolder(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public int? AddFolderReportMonitoringFolder(IAdminUser user, IFolderReport folderReport, IMonitoringFolder folder, FolderReportMonitoringFolderScopeEnum scope) { return AddFolderReportMonitoringFolder((IUser)user, folderReport, folder, scope); }
        /// <summary>
        /// Scope is stored as Int16. ToObject unboxes the column with (Int16), so the stored value
        /// must come back as a boxed Int16 or the cast throws. The result is whatever AddRow
        /// returns, and InsertRowsXml treats it as the new row id.
        /// </summary>
        public int? AddFolderReportMonitoringFolder(IUser user, IFolderReport folderReport, IMonitoringFolder folder, FolderReportMonitoringFolderScopeEnum scope)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderReportId"] = folderReport.Id;
            row["MonitoringFolderId"] = folder.Id;
            row["Scope"] = (Int16)scope;
            return AddRow(row);
        }

        public bool UpdateFolderReportMonitoringFolder(IAdminUser user, IFolderReportMonitoringFolder folder) { return UpdateFolderReportMonitoringFolder((IUser)user, folder); }
        /// <summary>
        /// The row to update is chosen by folder.Id. The links and scope are rewritten together
        /// with LMDate, set to local time, and LMUser, set to the caller's name.
        /// </summary>
        public bool UpdateFolderReportMonitoringFolder(IUser user, IFolderReportMonitoringFolder folder)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderReportId"] = folder.FolderReport.Id;
            row["MonitoringFolderId"] = folder.MonitoringFolder.Id;
            row["Scope"] = (Int16)folder.Scope;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(folder.Id, row);
        }

        public bool DeleteFolderReportMonitoringFolder(IFolderReportMonitoringFolder folder) { return DeleteRow(folder.Id); }
        /// <summary>
        /// Deletes the rows linked to this report one by one, as found by
        /// FolderReportMonitoringFolders. It returns true whatever each DeleteRow returns.
        /// </summary>
        public bool DeleteAllFolderReportMonitoringFolders(IFolderReport fr)
        {
            foreach (IFolderReportMonitoringFolder folder in FolderReportMonitoringFolders(fr))
                DeleteRow(folder.Id);
            return true;
        }

        /// <summary>
        /// Returns null when the row is missing or when either linked report or folder cannot be
        /// found. Both lookup tables are opened from this table and disposed before returning.
        /// </summary>
        public IFolderReportMonitoringFolder GetFolderReportMonitoringFolderById(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
            {
                using (TableFolderReport folderReportTable = new TableFolderReport(this))
                using (TableMonitoringFolder folderTable = new TableMonitoringFolder(this))
                {
                    // The (Int32) unbox requires both link columns to come back as boxed Int32.
                    IFolderReport folderReport = folderReportTable.GetFolderReportByID((Int32)row["FolderReportId"]);
                    IMonitoringFolder folder = folderTable.GetMonitoringFolderByID((Int32)row["MonitoringFolderId"]);
                    if ((folderReport != null) && (folder != null))
                        return ToObject(row, folderReport, folder);
                }
            }
            return null;
        }

        /// <summary>
        /// Every access rescans all rows and does two lookups per row, so callers should read it
        /// once and keep the list.
        /// </summary>
        public List<IFolderReportMonitoringFolder> AllFolderReportMonitoringFolders
        {
            get
            {
                
                List<IFolderReportMonitoringFolder> folderReportMonitoringFolders = new List<IFolderReportMonitoringFolder>();
                using (TableFolderReport folderReportTable = new TableFolderReport(this))
                using (TableMonitoringFolder folderTable = new TableMonitoringFolder(this))
                {
                    IFolderReport folderReport;
                    IMonitoringFolder folder;

                    foreach (Dictionary<string, object> row in Rows)
                    {
                        folderReport = folderReportTable.GetFolderReportByID((Int32)row["FolderReportId"]);
                        folder = folderTable.GetMonitoringFolderByID((Int32)row["MonitoringFolderId"]);
                        if ((folderReport != null) && (folder != null))
                            folderReportMonitoringFolders.Add(ToObject(row, folderReport, folder));
                    }
                }
                return folderReportMonitoringFolders;
            }
        }

        /// <summary>
        /// Filters rows by FolderReportId and reuses the passed report object instead of looking it
        /// up again. Only the folder is resolved, and rows whose folder is missing are dropped.
        /// </summary>
        public List<IFolderReportMonitoringFolder> FolderReportMonitoringFolders(IFolderReport folderReport)
        {
            List<IFolderReportMonitoringFolder> folderReportMonitoringFolders = new List<IFolderReportMonitoringFolder>();
            using (TableMonitoringFolder folderTable = new TableMonitoringFolder(this))
            {
                IMonitoringFolder folder;
                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((Int32)row["FolderReportId"] == folderReport.Id)
                    {
                        folder = folderTable.GetMonitoringFolderByID((Int32)row["MonitoringFolderId"]);
                        if (folder != null)
                            folderReportMonitoringFolders.Add(ToObject(row, folderReport, folder));
                    }
                }
            }
            return folderReportMonitoringFolders;
        }

        private IFolderReportMonitoringFolder ToObject(Dictionary<string, object> row, IFolderReport folderReport, IMonitoringFolder folder)
        {
            // The record id comes from the "FolderReportMonitoringFolderId" column. Scope is
            // unboxed as Int16 and then cast, so a stored 0 becomes the enum member with value 0.
            return new FolderReportMonitoringFolder((Int32)row["FolderReportMonitoringFolderId"], folderReport, folder, (FolderReportMonitoringFolderScopeEnum)(Int16)row["Scope"]);
        }

        private Type XmlSerializationType { get { return typeof(FolderReportMonitoringFolder); } }
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
                return _xmlSerializer;
            }
        }

        #region IXmlDataTableSerializable members

        /// <summary>
        /// For each incoming record, the stored version is looked up by id and written out before
        /// the row is deleted, so the response shows what was removed.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IFolderReportMonitoringFolder frmf in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(cw, GetFolderReportMonitoringFolderById(frmf.Id));
                    DeleteFolderReportMonitoringFolder(frmf);
                }
                cw.WriteEndElement();
            }
        }
        /// <summary>
        /// -1 is the "every record" value tested in GetRowsXml(writer, id).
        /// </summary>
        public void GetRowsXml(XmlWriter writer) { GetRowsXml(writer, -1); }
        /// <summary>
        /// findColumn names a property of FolderReportMonitoringFolder, such as Id or Scope, not a
        /// table column. The comparison uses object.Equals, so the types must match: Id with an int
        /// 5 matches, but a long 5 does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, String findColumn, object findValue)
        {
            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IFolderReportMonitoringFolder frmf in AllFolderReportMonitoringFolders)
                {
                    if (Equals(pi.GetValue(frmf, null), findValue))
                        XmlSerializer.Serialize(cw, frmf);
                }
                cw.WriteEndElement();
            }
        }
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IFolderReportMonitoringFolder frmf in AllFolderReportMonitoringFolders)
                {
                    // An id of -1 writes every record; any other value writes only the record with
                    // that Id.
                    if ((id == -1)||(frmf.Id == id))
                        XmlSerializer.Serialize(writer, frmf);
                }
                cw.WriteEndElement();
            }
        }
        /// <summary>
        /// Only the report, folder and scope of each input record are used, and its Id is ignored.
        /// If AddRow returns null, .Value throws and the rest of the batch is not processed. The
        /// stored row is then re-read so the response carries the new id.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IFolderReportMonitoringFolder frmf in DeserializeItems(reader))
                {
                    int id = AddFolderReportMonitoringFolder(user, frmf.FolderReport, frmf.MonitoringFolder, frmf.Scope).Value;
                    XmlSerializer.Serialize(writer, GetFolderReportMonitoringFolderById(id));
                }
                cw.WriteEndElement();
            }
        }
        /// <summary>
        /// Each record is updated by its own Id, and the stored row is then re-read and echoed
        /// back.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IFolderReportMonitoringFolder frmf in DeserializeItems(reader))
                {
                    UpdateFolderReportMonitoringFolder(user, frmf);
                    XmlSerializer.Serialize(writer, GetFolderReportMonitoringFolderById(frmf.Id));
                }
                cw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the children of the wrapping element. Only elements named after this table are
        /// deserialized, with this table passed along, and any other node is stepped over with
        /// Read(). The closing tag of the wrapper is consumed at the end.
        /// </summary>
        private List<IFolderReportMonitoringFolder> DeserializeItems(XmlReader reader)
        {
            List<IFolderReportMonitoringFolder> folderReportMonitoringFolderList = new List<IFolderReportMonitoringFolder>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader cr = new XmlChunkReader(reader))
                {
                    while (cr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (cr.Name == Name)
                            folderReportMonitoringFolderList.Add((IFolderReportMonitoringFolder)XmlSerializer.Deserialize(cr, this));
                        else
                            cr.Read();
                    }
                    cr.ReadEndElement();
                }
            }
            return folderReportMonitoringFolderList;
        }

        #endregion

        public partial class FolderReportMonitoringFolder : IFolderReportMonitoringFolder, ITableRecord
        {
            private IFolderReport _folderReport;
            private int _id;
            private IMonitoringFolder _monitoringFolder;
            private FolderReportMonitoringFolderScopeEnum _scope;
            /// <summary>
            /// These flags are not set by the constructor, so they start false and change only
            /// through their setters.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// The placeholder state is id -1, no report or folder, and scope Include, which
            /// ReadXml then fills from XML.
            /// </summary>
            public FolderReportMonitoringFolder() : this(-1, null, null, FolderReportMonitoringFolderScopeEnum.Include) { }
            public FolderReportMonitoringFolder(int id, IFolderReport folderReport, IMonitoringFolder monitoringFolder, FolderReportMonitoringFolderScopeEnum scope)
            {
                _folderReport = folderReport;
                _id = id;
                _monitoringFolder = monitoringFolder;
                _scope = scope;
            }
          
            public IFolderReport FolderReport { get { return _folderReport; } }
            public int Id { get { return _id; } }
            public IMonitoringFolder MonitoringFolder { get { return _monitoringFolder; } }
            public FolderReportMonitoringFolderScopeEnum Scope { get { return _scope; } }

            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
        }
    }
}
