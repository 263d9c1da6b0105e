/*
 * Holds one AttachmentType record in memory and converts it to and from XML. The full constructor
 * is used when a record is built from a table row, and the parameterless one gives defaults for
 * ReadXml to overwrite. WriteXml and ReadXml share element names and value encodings, so a written
 * record reads back. Folder and installation become objects again only when ReadXml is given a
 * table to look them up.
 */
using System;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public partial class TableAttachmentType : BaseTable
    {
        /// <summary>
        /// Id, Installation, Created and LastModified have no setters, so once constructed, only
        /// ReadXml changes them.
        /// </summary>
        public class AttachmentType : IAttachmentType, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {

            IInstallation _installation;
            IAdminFolder _folder;
            Int32 _id;
            AttachmentTypeTypeEnum _type;
            String _name;
            String _description;
            Guid _dynamicUpdateGuid;
            IUserModification _created;
            IUserModification _lastModified;

            /// <summary>
            /// Flags the class only stores; all three start false, _deleteRecord through the bool
            /// default.
            /// </summary>
            Boolean _newRecord = false;
            Boolean _changedRecord = false;
            Boolean _deleteRecord;

            /// <summary>
            /// Defaults are id -1, Standard type, empty name and description, Guid.Empty, and no
            /// installation, folder or stamps; ReadXml keeps these for any element absent from the
            /// input.
            /// </summary>
            public AttachmentType() : this(null, null, -1, AttachmentTypeTypeEnum.Standard, "", "", Guid.Empty, null, null) { }
            public AttachmentType(IInstallation installation,
                              IAdminFolder folder,
                              Int32 id,
                              AttachmentTypeTypeEnum type,
                              String name,
                              String description,
                              Guid dynamicUpdateGuid,
                              IUserModification created,
                              IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _type = type;
                _name = name;
                _description = description;
                _dynamicUpdateGuid = dynamicUpdateGuid;
                _created = created;
                _lastModified = lastModified;
            }


            public IInstallation Installation
            {
                get { return _installation; }
            }

            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            public Int32 Id
            {
                get { return _id; }
            }

            public String Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public String Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public AttachmentTypeTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public Guid DynamicUpdateGuid
            {
                get { return _dynamicUpdateGuid; }
                set { _dynamicUpdateGuid = value; }
            }
            
            public IUserModification Created
            {
                get { return _created; }
            }

            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            public Boolean NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            public Boolean ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            public Boolean DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            #region IXmlSerializable Members

            /// <summary>
            /// Null is the usual IXmlSerializable answer when no schema is supplied.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// With no table, the installation and folder ids are read and dropped, so both members
            /// stay as they were.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }
            /// <summary>
            /// Reads the record's child elements in any order until the reader is no longer on an
            /// element, normally the record's end tag, which is then consumed.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                //look for an Element before reading
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xw = new XmlChunkReader(reader))
                    {
                        while (xw.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xw.Name)
                            {
                                case "InstallationId":
                                    // A TableInstallation is opened on the table's Computer and
                                    // Pipe just for this lookup and disposed straight after.
                                    if (table != null)
                                    {
                                        using (TableInstallation table2 = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = table2.GetInstallationByID(XmlConvert.ToInt32(xw.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        xw.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableAdminFolder table2 = new TableAdminFolder(table))
                                        {
                                            _folder = table2.GetAdminFolderByID(XmlConvert.ToInt32(xw.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        xw.ReadElementContentAsString();
                                    break;
                                // Id and the GUID use XmlConvert on both sides, so their text form
                                // does not depend on culture.
                                case "Id":
                                    _id = XmlConvert.ToInt32(xw.ReadElementContentAsString());
                                    break;
                                // Parsed by member name, matching Type.ToString() in WriteXml; a
                                // name that is not a member makes Enum.Parse throw.
                                case "Type":
                                    _type = (AttachmentTypeTypeEnum)Enum.Parse(typeof(AttachmentTypeTypeEnum), xw.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xw.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xw.ReadElementContentAsString();
                                    break;
                                case "DynamicUpdateGuid":
                                    _dynamicUpdateGuid = XmlConvert.ToGuid(xw.ReadElementContentAsString());
                                    break;


                                case "Created":
                                    // Moves into the Created wrapper to its UserModification child
                                    // and deserializes it; if no such child is found, _created
                                    // keeps its value. ReadEndElement then closes the wrapper.
                                    if (xw.ReadToDescendant("UserModification"))
                                    {
                                        _created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xw);
                                    }
                                    xw.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xw.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xw);
                                    }
                                    xw.ReadEndElement();
                                    break;

                                // Advances past the current node only.
                                default:
                                    xw.Read();
                                    break;
                            }
                        }
                        xw.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Installation and folder ids are written only when set, while Id, Type, Name,
            /// Description and the GUID are always written. Created and LastModified each wrap one
            /// serialized UserModification, the shape ReadXml looks for with ReadToDescendant.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xw = new XmlChunkWriter(writer))
                {
                    if (Installation != null)
                        xw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    if (Folder != null)
                        xw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    xw.WriteElementString("Id", XmlConvert.ToString(Id));
                    // Written by name so ReadXml can turn it back into the enum with Enum.Parse.
                    xw.WriteElementString("Type", Type.ToString());
                    xw.WriteElementString("Name", Name);
                    xw.WriteElementString("Description", Description);
                    xw.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(DynamicUpdateGuid));

                    writer.WriteStartElement("Created");
                    new XmlSerializer(typeof(UserModification)).Serialize(xw, Created);
                    writer.WriteEndElement();

                    writer.WriteStartElement("LastModified");
                    new XmlSerializer(typeof(UserModification)).Serialize(xw, LastModified);
                    writer.WriteEndElement();
                }
            }

            #endregion
        }
    }
}
