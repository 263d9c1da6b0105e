/*
 * Maps the AttachmentType table rows of the current installation to AttachmentType objects and
 * back, and offers the same add, read, update and delete paths over XML. Writes build column
 * dictionaries for the base table's AddRow and UpdateRow, and reads come from GetByID, GetByIndex
 * or Rows and pass through ToObject, which reverses the column encodings used on write. The XML
 * methods read incoming records with DeserializeItems, call the same add, update and delete
 * methods, and echo records inside a Result element through the lazily built record serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable()]
    public partial class TableAttachmentType : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name handed to every base constructor and used in the insert failure message.
        /// </summary>
        private const String constTableName = "AttachmentType";

        public TableAttachmentType(IInstallation installation, String pipe) : base(installation, pipe, constTableName) {}
        public TableAttachmentType(BaseTable bt) : base(bt, constTableName) {}
        public TableAttachmentType(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) {}

        #region Public Functions
        /// <summary>
        /// Forwards to the IUser overload; when the admin user does not implement IUser, the
        /// as-cast passes null onward.
        /// </summary>
        public IAttachmentType AddAttachmentType(IAdminUser user, IAdminFolder folder, AttachmentTypeTypeEnum type, String name, String description, Guid dynamicUpdateGuid)
        {
            return AddAttachmentType(user as IUser, folder, type, name, description, dynamicUpdateGuid);
        }
        /// <summary>
        /// Type is stored as Int16 and the GUID as its string form, the encodings ToObject expects
        /// when reading back. Both the creation and last-modified stamps get the current time and
        /// the user's name. The result is re-read by id, so it carries the id the database
        /// assigned.
        /// </summary>
        public IAttachmentType AddAttachmentType(IUser user, IAdminFolder folder, AttachmentTypeTypeEnum type, String name, String description, Guid dynamicUpdateGuid)
        {
            Dictionary<String, Object> dict = new Dictionary<string, object>();
            dict["InstallationId"] = CurrentInstallation.Id;
            dict["FolderId"] = folder.Id;
            dict["Type"] = (Int16)type;
            dict["Name"] = name;
            dict["Description"] = description;
            dict["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
            
            dict["CDate"] = DateTime.Now;
            dict["CUser"] = user.Name;
            dict["LMDate"] = DateTime.Now;
            dict["LMUser"] = user.Name;

            // A missing id means no row was produced, and that is raised as a DataAccessException
            // rather than returned as null.
            int? id = AddRow(dict);
            if (!id.HasValue)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }

            return GetAttachmentTypeByID(id.Value);
        }

        public bool DeleteAttachmentType(IAttachmentType attType)
        {
            return DeleteRow(attType.Id);
        }

        public bool UpdateAttachmentType(IAdminUser user, IAttachmentType attType)
        {
            return UpdateAttachmentType(user as IUser, attType);
        }
        /// <summary>
        /// Only folder, name, description and the last-modified stamp are written; Type,
        /// DynamicUpdateGuid and the creation stamp keep their stored values.
        /// </summary>
        public bool UpdateAttachmentType(IUser user, IAttachmentType attType)
        {
            Dictionary<String, Object> dict = new Dictionary<string, object>();
            dict["FolderId"] = attType.Folder.Id;
            dict["Name"] = attType.Name;
            dict["Description"] = attType.Description;
            dict["LMDate"] = DateTime.Now;
            dict["LMUser"] = user.Name;

            return UpdateRow(attType.Id, dict);
        }

        public bool AttachmentTypeExists(Int32 folderId, String name)
        {
            return AttachmentTypeExists(folderId, name, null);
        }
        /// <summary>
        /// Scans all rows of the current installation in memory. Names compare case-insensitively,
        /// so "PDF" and "pdf" in the same folder clash; exclude lets an update check for duplicates
        /// without matching its own record.
        /// </summary>
        public bool AttachmentTypeExists(Int32 folderId, String name, IAttachmentType exclude)
        {
            foreach (IAttachmentType existAttType in AttachmentTypes)
            {
                if (existAttType.Folder.Id == folderId && String.Compare(existAttType.Name, name, true) == 0)
                {
                    if (exclude == null || exclude.Id != existAttType.Id)
                        return true;
                }
            }
            return false;
        }

        public IAttachmentType GetAttachmentTypeByID(Int32 id)
        {
            Dictionary<String, Object> row = base.GetByID(id);
            if (row != null)
                return ToObject(row);
            return null;
        }
        public List<IAttachmentType> GetAttachmentTypeByAdminFolder(IAdminFolder folder)
        {
            List<IAttachmentType> attTypeList = new List<IAttachmentType>();
            // Only the folder id is given as the index value.
            foreach (Dictionary<string, object> row in base.GetByIndex("FOLDER", folder.Id))
            {
                attTypeList.Add(ToObject(row));
            }
            return attTypeList;
        }
        public IAttachmentType GetAttachmentTypeByExtension(String ext)
        {
            List<DBIndexValueDefinition> dbIdxValDefList = new List<DBIndexValueDefinition>();
            dbIdxValDefList.Add(new DBIndexValueDefinition(typeof(Int32), CurrentInstallation.Id));
            // The key is the installation id plus the normalized extension: ".PDF" becomes "pdf"
            // after every leading dot is trimmed and the text is lowercased.
            dbIdxValDefList.Add(new DBIndexValueDefinition(typeof(String), ext.TrimStart('.').ToLower(), Encoding.Unicode));

            List<Dictionary<String, Object>> rowList = base.GetByIndex("INSTALLATION_NAME", dbIdxValDefList);

            // With several matches the first row the index returns wins; no match gives null.
            if (rowList.Count > 0)
                return ToObject(rowList[0]);//return the first
            return null;
        }


        /// <summary>
        /// Every get builds fresh objects from all base rows, keeping those whose InstallationId,
        /// unboxed as Int32, equals the current installation's id.
        /// </summary>
        public List<IAttachmentType> AttachmentTypes
        {
            get
            {
                List<IAttachmentType> attTypeList = new List<IAttachmentType>();
                foreach (Dictionary<String, Object> row in base.Rows)
                {
                    if ((Int32)row["InstallationId"] == base.CurrentInstallation.Id)
                    {
                        attTypeList.Add(ToObject(row));
                    }
                }

                return attTypeList;
            }
        }

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// The folder is looked up through a new TableAdminFolder built from this table, once per
        /// row. Type is unboxed as Int16 before the enum cast and the GUID is parsed from its
        /// string, mirroring AddAttachmentType. Stamps carry only the user name.
        /// </summary>
        private IAttachmentType ToObject(Dictionary<String, Object> row)
        {
            return new AttachmentType(CurrentInstallation,
                        new TableAdminFolder(this).GetAdminFolderByID((Int32)row["FolderId"]),
                        (Int32)row["AttachmentTypeId"],
                        (AttachmentTypeTypeEnum)(Int16)row["Type"],
                        (String)row["Name"],
                        (String)row["Description"],
                        new Guid((String)row["DynamicUpdateGuid"]),
                        new UserModification(new User((String)row["CUser"]), (DateTime)row["CDate"]),
                        new UserModification(new User((String)row["LMUser"]), (DateTime)row["LMDate"])
                        );
        }
        #endregion Private Functions


        #region Xml Serialization

        Type XmlSerializationType
        {
            get { return typeof(AttachmentType); }
        }
        XmlDataRecordSerializer _xmlSerializer = null;
        /// <summary>
        /// Built on first use and reused for later XML calls on this instance.
        /// </summary>
        XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                {
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
                }
                return _xmlSerializer;
            }
        }

        /// <summary>
        /// The stored version of each record is written before it is deleted, so Result lists rows
        /// as they were just before removal.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (IAttachmentType obj in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xw, GetAttachmentTypeByID(obj.Id));
                    DeleteAttachmentType(obj);
                }
                xw.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }
        /// <summary>
        /// findColumn names a property of AttachmentType, not a column. Object.Equals needs the
        /// same boxed type, so for Id an Int32 3 matches but a long 3 does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, String findColumn, Object findValue)
        {
            System.Reflection.PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                foreach (IAttachmentType obj in AttachmentTypes)
                {
                    if (Object.Equals(pi.GetValue(obj, null), findValue))
                    {
                        XmlSerializer.Serialize(xw, obj);
                    }
                }
                xw.WriteEndElement();
            }
        }
        /// <summary>
        /// -1 selects every row of the current installation; any other id selects at most one.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, Int32 id)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                foreach (IAttachmentType obj in AttachmentTypes)
                {
                    if (id == -1 || obj.Id == id)
                    {
                        XmlSerializer.Serialize(writer, obj);
                    }
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Each incoming record is added as new, so the output carries the id and stamps
        /// AddAttachmentType assigned, not the incoming ones.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
            xw.WriteStartElement("Result");
            foreach (IAttachmentType obj in DeserializeItems(reader))
            {
                IAttachmentType newObj = AddAttachmentType(user, obj.Folder, obj.Type, obj.Name, obj.Description, obj.DynamicUpdateGuid);
                XmlSerializer.Serialize(writer, newObj);
            }
                xw.WriteEndElement();
            }
        }

        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                foreach (IAttachmentType obj in DeserializeItems(reader))
                {
                    UpdateAttachmentType(user, obj);
                    // Read back after the update so the output shows the stored state, including
                    // the new last-modified stamp.
                    XmlSerializer.Serialize(writer, GetAttachmentTypeByID(obj.Id));
                }
                xw.WriteEndElement();
            }
        }


        /// <summary>
        /// Expects a wrapper element whose children are records. Only children named like the table
        /// are deserialized, with this table handed to the serializer, and any other node is
        /// skipped one Read at a time. The loop stops at the first non-element node, normally the
        /// wrapper's end tag, which is then consumed. If no element is found, the list comes back
        /// empty.
        /// </summary>
        private List<IAttachmentType> DeserializeItems(XmlReader reader)
        {
            List<IAttachmentType> attTypeList = new List<IAttachmentType>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xmlChunkReader = new XmlChunkReader(reader))
                {
                    while (xmlChunkReader.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xmlChunkReader.Name == base.Name)
                        {
                            attTypeList.Add((IAttachmentType)XmlSerializer.Deserialize(xmlChunkReader, this));
                        }
                        else
                        {
                            xmlChunkReader.Read();
                        }
                    }
                    xmlChunkReader.ReadEndElement();
                }
            }
            return attTypeList;
        }


        #endregion
    }
}
