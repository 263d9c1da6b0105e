/*
 * Stores and retrieves attachment type maps (short byte sequences tied to an attachment type) as
 * rows of the AttachmentTypeMap table, and moves them in and out as XML. Rows are read and written
 * as field dictionaries through the BaseTable helpers, then turned into AttachmentTypeMap records
 * by ToObject, which needs the owning attachment type looked up through TableAttachmentType. The
 * XML methods read item elements with DeserializeItems, apply the add, update or delete, and write
 * the stored records inside a Result element using one cached serializer. The nested record class
 * also converts a map between bytes and comma-separated text such as "0x41,0x42".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Reflection;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using QuariTo.AlbeNix.Email.Common;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableAttachmentTypeMap : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name handed to BaseTable by both constructors.
        /// </summary>
        private const string constTableName = "AttachmentTypeMap";
        /// <summary>
        /// Created on first use by the XmlSerializer property and then reused by every XML method
        /// of this instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;

        public TableAttachmentTypeMap(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }

        public TableAttachmentTypeMap(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        /// <summary>
        /// Lets admin callers use the same insert path by casting to IUser.
        /// </summary>
        public int? AddAttachmentTypeMap(IAdminUser user, IAttachmentType attachmentType, AttachmentTypeMapTypeEnum type, byte[] map, Guid dynamicUpdateGuid)
        {
            return AddAttachmentTypeMap((IUser)user, attachmentType, type, map, dynamicUpdateGuid);
        }

        /// <summary>
        /// Type is stored as a short and the GUID as its string form; ToObject reverses both when
        /// reading. The returned value is the result of AddRow, which InsertRowsXml treats as the
        /// new row's id.
        /// </summary>
        public int? AddAttachmentTypeMap(IUser user, IAttachmentType attachmentType, AttachmentTypeMapTypeEnum type, byte[] map, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();

            fields["AttachmentTypeId"] = attachmentType.Id;
            fields["Type"]             = (short)type;
            fields["Map"]              = map;
            fields["DynamicUpdateGuid"]= dynamicUpdateGuid.ToString();

            return AddRow(fields);
        }

        /// <summary>
        /// Deletes by id only, so any other values on the passed record are ignored.
        /// </summary>
        public bool DeleteAttachmentTypeMap(IAttachmentTypeMap attachmentTypeMap)
        {
            return DeleteRow(attachmentTypeMap.Id);
        }

        /// <summary>
        /// AttachmentTypeMaps returns a new list, so deleting rows inside the loop does not change
        /// the collection being enumerated. The result is true whatever each single delete returns.
        /// </summary>
        public bool DeleteAllAttachmentTypeMaps(IAttachmentType attachmentType)
        {
            foreach (IAttachmentTypeMap attachmentTypeMap in AttachmentTypeMaps(attachmentType))
                DeleteAttachmentTypeMap(attachmentTypeMap);

            return true;
        }

        /// <summary>
        /// Returns null both when no row has this id and when the row's attachment type can no
        /// longer be found.
        /// </summary>
        public IAttachmentTypeMap GetAttachmentTypeMapById(int id)
        {
            Dictionary<string, object> row = base.GetByID(id);
            if (row != null)
            {
                using (TableAttachmentType tableAttachmentType = new TableAttachmentType(this))
                {
                    IAttachmentType attachmentType = tableAttachmentType.GetAttachmentTypeByID((int)row["AttachmentTypeId"]);
                    if (attachmentType != null)
                        return ToObject(row, attachmentType);
                }
            }
            return null;
        }

        /// <summary>
        /// Admin overload that casts to IUser and shares the update path below.
        /// </summary>
        public bool UpdateAttachmentTypeMap(IAdminUser user, IAttachmentTypeMap attachmentTypeMap)
        {
            return UpdateAttachmentTypeMap((IUser)user, attachmentTypeMap);
        }

        /// <summary>
        /// AttachmentTypeId is not part of the field set, so an update never moves a map to another
        /// attachment type. LMDate and LMUser record the local time and the name of the user making
        /// the change.
        /// </summary>
        public bool UpdateAttachmentTypeMap(IUser user, IAttachmentTypeMap attachmentTypeMap)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();

            fields["Type"]              = (short)attachmentTypeMap.Type;
            fields["Map"]               = attachmentTypeMap.Map;
            fields["DynamicUpdateGuid"] = attachmentTypeMap.DynamicUpdateGuid.ToString();
            fields["LMDate"]            = DateTime.Now;
            fields["LMUser"]            = user.Name;

            return UpdateRow(attachmentTypeMap.Id, fields);
        }

        /// <summary>
        /// Filters Rows by the given type's id and reuses the caller's attachment type object, so
        /// no TableAttachmentType lookup happens here.
        /// </summary>
        public List<IAttachmentTypeMap> AttachmentTypeMaps(IAttachmentType attachmentType)
        {
            List<IAttachmentTypeMap> result = new List<IAttachmentTypeMap>();

            foreach(Dictionary<string, object> row in Rows)
            {
                if ((int)row["AttachmentTypeId"] == attachmentType.Id)
                    result.Add(ToObject(row, attachmentType));
            }
            return result;
        }

        /// <summary>
        /// Builds records for every row, resolving each row's attachment type through one
        /// TableAttachmentType opened for the whole loop. Rows whose type lookup returns null are
        /// left out, so the count can be lower than the row count.
        /// </summary>
        public List<IAttachmentTypeMap> AllAttachmentTypeMaps
        {
            get
            {
                List<IAttachmentTypeMap> result = new List<IAttachmentTypeMap>();

                using (TableAttachmentType tableAttachmentType = new TableAttachmentType(this))
                {

                    foreach (Dictionary<string, object> row in Rows)
                    {
                        IAttachmentType attachmentType = tableAttachmentType.GetAttachmentTypeByID((int)row["AttachmentTypeId"]);

                        if (attachmentType != null)
                            result.Add(ToObject(row, attachmentType));
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The Type cell is unboxed as short before the enum cast, so the column has to come back
        /// as a short; unboxing a boxed value of any other numeric type throws an
        /// InvalidCastException.
        /// </summary>
        private IAttachmentTypeMap ToObject(Dictionary<string, object> row, IAttachmentType attachmentType)
        {
            return new AttachmentTypeMap((int)row["AttachmentTypeMapId"],
                                         attachmentType,
                                         (AttachmentTypeMapTypeEnum)((int)(short)row["Type"]),
                                         (byte[])row["Map"],
                                         new Guid((string)row["DynamicUpdateGuid"]));
        }

        #region IXmlDataTableSerializable Members

        /// <summary>
        /// Reflection target for GetRowsXml column lookups and the type given to the record
        /// serializer.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(AttachmentTypeMap);
            }
        }

        /// <summary>
        /// Lazily creates the serializer on first access and caches it in _xmlSerializer.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);

                return _xmlSerializer;
            }
        }

        /// <summary>
        /// Each stored record is serialized before it is deleted; in the other order
        /// GetAttachmentTypeMapById would find no row and return null. Only the Id of each incoming
        /// item is used.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAttachmentTypeMap attachmentTypeMap in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(resultWriter, GetAttachmentTypeMapById(attachmentTypeMap.Id));
                    DeleteAttachmentTypeMap(attachmentTypeMap);
                }

                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 means every row matches in the overload below.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn must name a public property of AttachmentTypeMap. The comparison uses
        /// object.Equals on boxed values, so findValue needs the property's own type: an Id of 5
        /// matches the int 5 but not the string "5".
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo property = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAttachmentTypeMap attachmentTypeMap in AllAttachmentTypeMaps)
                {
                    if (object.Equals(property.GetValue(attachmentTypeMap, null), findValue))
                        XmlSerializer.Serialize(resultWriter, attachmentTypeMap);
                }
                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 returns all rows; any other value returns at most the row with that id.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAttachmentTypeMap attachmentTypeMap in AllAttachmentTypeMaps)
                {
                    if (id == -1 || attachmentTypeMap.Id == id)
                        XmlSerializer.Serialize(writer, attachmentTypeMap);
                }
                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Each item is inserted with its attachment type, type, map and GUID; any Id it carries is
        /// not used. The record is then read back by its new id, so the output shows what was
        /// actually stored.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAttachmentTypeMap attachmentTypeMap in DeserializeItems(reader))
                {
                    int id = AddAttachmentTypeMap(user, attachmentTypeMap.AttachmentType, attachmentTypeMap.Type, attachmentTypeMap.Map, attachmentTypeMap.DynamicUpdateGuid).Value;

                    XmlSerializer.Serialize(writer, GetAttachmentTypeMapById(id));
                }
                resultWriter.WriteEndElement();
            }
        }


        /// <summary>
        /// After each update the row is read back, so the written record reflects the stored values
        /// rather than the incoming ones.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAttachmentTypeMap attachmentTypeMap in DeserializeItems(reader))
                {
                    UpdateAttachmentTypeMap(user, attachmentTypeMap);
                    XmlSerializer.Serialize(writer, GetAttachmentTypeMapById(attachmentTypeMap.Id));
                }
                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the children of the reader's current element. Children whose name equals this
        /// table's Name are deserialized as records, with this table passed to the serializer; all
        /// other nodes are skipped one Read at a time. The enclosing end element is then consumed.
        /// If the reader is not on an element, an empty list comes back.
        /// </summary>
        private List<IAttachmentTypeMap> DeserializeItems(XmlReader reader)
        {
            List<IAttachmentTypeMap> attachmentTypeMaps = new List<IAttachmentTypeMap>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader itemReader = new XmlChunkReader(reader))
                {
                    while (itemReader.MoveToContent() == XmlNodeType.Element)
                    {
                        if (itemReader.Name == Name)
                            attachmentTypeMaps.Add((IAttachmentTypeMap)XmlSerializer.Deserialize(itemReader, this));
                        else
                            itemReader.Read();
                    }
                    itemReader.ReadEndElement();
                }
            }
            return attachmentTypeMaps;
        }

        #endregion

        /// <summary>
        /// In-memory form of one row, built by ToObject or by XML deserialization. Map holds the
        /// raw bytes, and MapAsString gives the same bytes as comma-separated hex text.
        /// </summary>
        public class AttachmentTypeMap : IAttachmentTypeMap, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private IAttachmentType _attachmentType;
            private int _id;
            private AttachmentTypeMapTypeEnum _type;
            private byte[] _map;
            private Guid _dynamicUpdateGuid;
            /// <summary>
            /// The three record flags are only stored and returned here; nothing in this class sets
            /// them.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Parameterless form for deserialization: id -1, no attachment type, Standard type,
            /// null map and an empty GUID, to be filled in by ReadXml.
            /// </summary>
            public AttachmentTypeMap() : this(-1, null, AttachmentTypeMapTypeEnum.Standard, (byte[])null, Guid.Empty) { }

            public AttachmentTypeMap(int id, IAttachmentType attachmentType, AttachmentTypeMapTypeEnum type, byte[] map, Guid dynamicUpdateGuid)
            {
                _attachmentType = attachmentType;
                _id = id;
                _type = type;
                _map = map;
                _dynamicUpdateGuid = dynamicUpdateGuid;
            }

            /// <summary>
            /// Goes through the MapAsString setter, so text that ConvertStringMap rejects makes
            /// this constructor throw.
            /// </summary>
            public AttachmentTypeMap(int id, IAttachmentType attachmentType, AttachmentTypeMapTypeEnum type, string mapAsString, Guid dynamicUpdateGuid)
            {
                _attachmentType = attachmentType;
                _id = id;
                _type = type;
                MapAsString = mapAsString;
                _dynamicUpdateGuid = dynamicUpdateGuid;
            }

            public IAttachmentType AttachmentType
            {
                get { return _attachmentType; }
            }

            public int Id
            {
                get { return _id; }
            }

            public AttachmentTypeMapTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public byte[] Map
            {
                get { return _map; }
            }

            /// <summary>
            /// Parses on set and formats on get, so text like "65,B" comes back as "0x41,0x42".
            /// </summary>
            public string MapAsString
            {
                get { return ConvertStringMap(_map); }
                set { _map = ConvertStringMap(value); }
            }

            public Guid DynamicUpdateGuid
            {
                get { return _dynamicUpdateGuid; }
                set { _dynamicUpdateGuid = value; }
            }

            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            /// <summary>
            /// Uses the same parsing rules as ConvertStringMap but returns false instead of
            /// throwing. The hex and decimal forms are parsed as Int16, so values that do not fit
            /// in a short fail the parse and give false.
            /// </summary>
            public static bool ValidateMap(string map)
            {
                foreach (string item in map.Split(','))
                {
                    if (string.IsNullOrEmpty(item))
                        continue;

                    short value;
                    try
                    {
                        // Accepted item forms are 0x-prefixed hex, a single non-digit character
                        // taken as its character code, or a decimal number; empty items such as
                        // the one in "1,,2" are skipped.
                        if (item.StartsWith("0x") || item.StartsWith("0X"))
                            value = Convert.ToInt16(item.Substring(2), 16);
                        else if (item.Length == 1 && !char.IsNumber(item, 0))
                            value = Convert.ToInt16(char.Parse(item));
                        else
                            value = Convert.ToInt16(item);
                    }
                    catch
                    {
                        return false;
                    }

                    if (value > 255)
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Turns text into bytes item by item. For "0x41,B,7", "0x41" parses as hex 65, "B" is
            /// a single non-digit so its char code 66 is used, and "7" is decimal 7, giving {65,
            /// 66, 7}. Any parse failure or value above 255 is rethrown as an Exception naming the
            /// bad item.
            /// </summary>
            public static byte[] ConvertStringMap(string map)
            {
                List<byte> result = new List<byte>();

                foreach (string item in map.Split(','))
                {
                    if (string.IsNullOrEmpty(item))
                        continue;

                    int value;
                    try
                    {
                        if (item.StartsWith("0x") || item.StartsWith("0X"))
                            value = Convert.ToInt32(item.Substring(2), 16);
                        else if (item.Length == 1 && !char.IsNumber(item, 0))
                            value = Convert.ToInt16(char.Parse(item));
                        else
                            value = Convert.ToInt32(item);
                    }
                    catch
                    {
                        throw new Exception(string.Format("Invalid map value:{0}", item));
                    }

                    if (value > 255)
                        throw new Exception(string.Format("Invalid map value:{0}", item));

                    result.Add((byte)value);
                }
                return result.ToArray();
            }

            /// <summary>
            /// BitConverter writes {0x41, 0x0A} as "41-0A"; a leading "0x" is added and each "-"
            /// becomes ",0x", giving "0x41,0x0A". Hex digits come out upper case. An empty array
            /// gives an empty string, because the prefix is only added when there is at least one
            /// byte.
            /// </summary>
            public static string ConvertStringMap(byte[] map)
            {
                StringBuilder result = new StringBuilder();

                if (map.Length > 0)
                    result.Append("0x");

                result.Append(BitConverter.ToString(map).Replace("-", ",0x"));
                return result.ToString();
            }

            /// <summary>
            /// Normalizes user text by parsing and reformatting: "65,0x0a,B" becomes
            /// "0x41,0x0A,0x42". Invalid text throws, just as in ConvertStringMap.
            /// </summary>
            public static string FormatStringMap(string map)
            {
                return ConvertStringMap(ConvertStringMap(map));
            }

            #region IXmlSerializable Members

            /// <summary>
            /// IXmlSerializable implementations return null here; no schema is provided.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table, AttachmentTypeId cannot be resolved and is only consumed.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Child elements may come in any order, and unknown ones are skipped. The table
            /// argument is needed only to look up the attachment type by id; the remaining fields
            /// are read from the XML alone.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader objectReader = new XmlChunkReader(reader))
                    {
                        while (objectReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (objectReader.Name)
                            {
                                case "AttachmentTypeId":
                                    if (table != null)
                                    {
                                        using (TableAttachmentType tableAttachmentType = new TableAttachmentType(table))
                                            _attachmentType = tableAttachmentType.GetAttachmentTypeByID(XmlConvert.ToInt32(objectReader.ReadElementContentAsString()));
                                    }
                                    else
                                        objectReader.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(objectReader.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Parsed by enum name, matching the Type.ToString() written by
                                    // WriteXml.
                                    _type = (AttachmentTypeMapTypeEnum)Enum.Parse(typeof(AttachmentTypeMapTypeEnum), objectReader.ReadElementContentAsString());
                                    break;
                                case "Map":
                                    // Expects the text form written by WriteXml, such as
                                    // "0x41,0x42", and throws on invalid items.
                                    _map = ConvertStringMap(objectReader.ReadElementContentAsString());
                                    break;
                                case "DynamicUpdateGuid":
                                    _dynamicUpdateGuid = XmlConvert.ToGuid(objectReader.ReadElementContentAsString());
                                    break;
                                default:
                                    objectReader.Read();
                                    break;
                            }
                        }
                        objectReader.ReadEndElement();
                    }
                }
            }

            public void WriteXml(XmlWriter writer)
            {
                using (new XmlChunkWriter(writer))
                {
                    // AttachmentType.Id is dereferenced here, so the record must have its
                    // attachment type set before it is written.
                    writer.WriteElementString("AttachmentTypeId", XmlConvert.ToString(AttachmentType.Id));
                    writer.WriteElementString("Id", XmlConvert.ToString(Id));
                    writer.WriteElementString("Type", Type.ToString());
                    // Map is written in its "0x.."-separated text form, which ReadXml turns back
                    // into bytes.
                    writer.WriteElementString("Map", ConvertStringMap(Map));
                    writer.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(DynamicUpdateGuid));
                }
            }

            #endregion
        }
    }
}
