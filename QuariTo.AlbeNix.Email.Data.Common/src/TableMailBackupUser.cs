/*
 * Maps rows of the MailBackupUser table, each a licensed user id plus a scope stored as a short,
 * to MailBackupUser objects and back, and exposes the same operations as XML batches. Reads join
 * every row to its licensed user through a TableLicensedUser opened on this table, dropping rows
 * whose user cannot be found. The XML methods deserialize incoming items with DeserializeItems,
 * apply the add, update or delete, and echo each affected record inside a Result element by
 * re-reading it by id. MailBackupUser is the record type used both for the returned objects and
 * for XML reading and writing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable()]
    public class TableMailBackupUser : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "MailBackupUser";
        private XmlDataRecordSerializer _xmlSerializer;

        #region Constructors

        public TableMailBackupUser(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableMailBackupUser(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        #endregion

        #region Public Insert/Updates/Deletes

        public int? AddMailBackupUser(IAdminUser user, ILicensedUser licensedUser, RuleUserScopeEnum scope)
        {
            return AddMailBackupUser((IUser)user, licensedUser, scope);
        }

        /// <summary>
        /// Only the licensed user's id and the scope go into the row, with the scope stored as a
        /// short, which ToObject relies on when it unboxes the value. The result is whatever id
        /// AddRow reports for the new row.
        /// </summary>
        public int? AddMailBackupUser(IUser user, ILicensedUser licensedUser, RuleUserScopeEnum scope)
        {
            Dictionary<string, object> column = new Dictionary<string, object>();
            column["LicensedUserId"] = licensedUser.Id;
            column["Scope"] = (short)scope;
            return base.AddRow(column);
        }

        public bool UpdateMailBackupUser(IAdminUser user, IMailBackupUser mailBackupUser)
        {
            return UpdateMailBackupUser((IUser)user, mailBackupUser);
        }
        public bool UpdateMailBackupUser(IUser user, IMailBackupUser mailBackupUser)
        {
            Dictionary<string, object> column = new Dictionary<string, object>();
            // The licensed user id and scope of the row with mailBackupUser.Id are overwritten
            // with the values carried by the object.
            column["LicensedUserId"] = mailBackupUser.User.Id;
            column["Scope"] = (short)mailBackupUser.Scope;
            return base.UpdateRow(mailBackupUser.Id, column);
        }


        public bool DeleteMailBackupUser(IMailBackupUser user)
        {
            return base.DeleteRow(user.Id);
        }
        public bool DeleteAllMailBackupUsers()
        {
            // MailBackupUsers builds a new list on each get, so deleting rows while looping does
            // not disturb the enumeration; rows whose licensed user is missing are not in that
            // list and so are not deleted.
            foreach (IMailBackupUser user in MailBackupUsers)
            {
                DeleteMailBackupUser(user);
            }
            // True is returned whatever the individual DeleteRow calls report.
            return true;
        }

        #endregion

        #region Gets

        /// <summary>
        /// Null comes back both when no row has this id and when the row's licensed user cannot be
        /// resolved.
        /// </summary>
        public IMailBackupUser GetMailBackupUserById(int id)
        {
            Dictionary<string, object> row = base.GetByID(id);
            if (row != null)
            {
                using (TableLicensedUser table = new TableLicensedUser(this))
                {
                    ILicensedUser user = table.GetLicensedUserByID((int)row["LicensedUserId"]);
                    if (user != null)
                        return ToObject(row, user);
                }
            }
            return null;
        }

        public List<IMailBackupUser> MailBackupUsers
        {
            get
            {
                List<IMailBackupUser> list = new List<IMailBackupUser>();

                // One TableLicensedUser is opened for the whole pass and disposed at the end,
                // rather than one per row.
                using (TableLicensedUser table = new TableLicensedUser(this))
                {
                    foreach (Dictionary<string, object> row in Rows)
                    {
                        ILicensedUser user = table.GetLicensedUserByID((int)row["LicensedUserId"]);

                        if (user != null)
                            list.Add(ToObject(row, user));
                    }
                }

                return list;
            }
        }

        #endregion

        /// <summary>
        /// The casts unbox directly, so the row must hold MailBackupUserId as an int and Scope as a
        /// short; a value of another numeric type would throw InvalidCastException.
        /// </summary>
        private IMailBackupUser ToObject(Dictionary<string, object> row, ILicensedUser user)
        {
            IMailBackupUser mailBackupUser = new MailBackupUser((int)row["MailBackupUserId"], user, (RuleUserScopeEnum)(short)row["Scope"]);

            return mailBackupUser;
        }

        #region IXmlTableSerializable Members

        private Type XmlSerializationType
        {
            get { return typeof(MailBackupUser); }
        }

        /// <summary>
        /// Built on first use for the MailBackupUser type and then reused for every serialize and
        /// deserialize on this table instance.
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

        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteStartElement("Result");

                List<IMailBackupUser> mailBackupUsers = DeserializeItems(reader);
                foreach (IMailBackupUser mailBackupUser in mailBackupUsers)
                {
                    // The stored record is written before it is deleted, so the Result lists each
                    // row as it was just prior to removal.
                    XmlSerializer.Serialize(batchWriter, GetMailBackupUserById(mailBackupUser.Id));

                    DeleteMailBackupUser(mailBackupUser);
                }

                batchWriter.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer)
        {
            // -1 is the id value that the overload below treats as selecting all rows.
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// Retrieves the rows from the specified table.
        /// The whole table is returned if the findColumn is empty.
        /// </summary>
        /// <param name="writer">Writer.</param>
        /// <param name="findColumn">Find column.</param>
        /// <param name="findValue">Find value.</param>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // GetProperty looks the name up case-sensitively among MailBackupUser's public
            // properties, such as Id or Scope; an empty or null findColumn leaves it null and
            // disables filtering.
            PropertyInfo findColumnProperty = string.IsNullOrEmpty(findColumn) ? null : XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteStartElement("Result");
                foreach (IMailBackupUser mailBackupUser in MailBackupUsers)
                {
                    // Object.Equals compares boxed values by type as well as value: findColumn
                    // "Id" with findValue 5 as an int matches the record with Id 5, but 5 as a
                    // long matches nothing.
                    if (string.IsNullOrEmpty(findColumn) || Equals(findColumnProperty.GetValue(mailBackupUser, null), findValue))
                    {
                        XmlSerializer.Serialize(batchWriter, mailBackupUser);
                    }
                }

                batchWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Retrieves the record from the table with the specified key.
        /// </summary>
        /// <param name="writer">Writer.</param>
        /// <param name="id">ID of the record to return (-1 for all).</param>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteStartElement("Result");
                foreach (IMailBackupUser mailBackupUser in MailBackupUsers)
                {
                    if (id == -1 || mailBackupUser.Id == id)
                        XmlSerializer.Serialize(writer, mailBackupUser);
                }
                batchWriter.WriteEndElement();
            }
        }

        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteStartElement("Result");
                List<IMailBackupUser> mailBackupUsers = DeserializeItems(reader);

                foreach (IMailBackupUser mailBackupUser in mailBackupUsers)
                {
                    // Value throws InvalidOperationException if AddRow yields no id, which ends
                    // the loop with the items before it already added.
                    int newID = AddMailBackupUser(user, mailBackupUser.User, mailBackupUser.Scope).Value;

                    // The new row is read back by id so the echoed record reflects what was
                    // stored, including its assigned id.
                    XmlSerializer.Serialize(writer, GetMailBackupUserById(newID));
                }

                batchWriter.WriteEndElement();
            }
        }

        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
            {
                batchWriter.WriteStartElement("Result");
                List<IMailBackupUser> mailBackupUsers = DeserializeItems(reader);

                foreach (IMailBackupUser mailBackupUser in mailBackupUsers)
                {
                    UpdateMailBackupUser(user, mailBackupUser);

                    // Re-reading after the update echoes the stored state rather than the incoming
                    // object.
                    XmlSerializer.Serialize(writer, GetMailBackupUserById(mailBackupUser.Id));
                }

                batchWriter.WriteEndElement();
            }
        }

        private List<IMailBackupUser> DeserializeItems(XmlReader reader)
        {
            List<IMailBackupUser> mailBackupUsers = new List<IMailBackupUser>();

            // MoveToContent skips whitespace, comments and declarations to reach the wrapper
            // element; if there is none, an empty list is returned.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader batchReader = new XmlChunkReader(reader))
                {
                    while (batchReader.MoveToContent() == XmlNodeType.Element)
                    {
                        // Only child elements named like the table's Name are read as records; any
                        // other node is stepped over one Read at a time until the enclosing end
                        // tag, which ReadEndElement then consumes.
                        if (batchReader.Name == Name)
                            mailBackupUsers.Add((IMailBackupUser)XmlSerializer.Deserialize(batchReader, this));
                        else
                            batchReader.Read();
                    }
                    batchReader.ReadEndElement();
                }
            }

            return mailBackupUsers;
        }

        #endregion

        #region Helper Class

        /// <summary>
        /// Carries one row's id, resolved licensed user and scope, and reads and writes itself as
        /// Id, UserId and Scope elements so the XML methods can round-trip it.
        /// </summary>
        public class MailBackupUser : IMailBackupUser, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private int _id;
            private ILicensedUser _user;
            private RuleUserScopeEnum _scope;

            #region Constructors

            /// <summary>
            /// The parameterless form, with id -1, no user and Include scope, is an empty record
            /// that ReadXml can then fill.
            /// </summary>
            public MailBackupUser()
                : this(-1, null, RuleUserScopeEnum.Include)
            { }
            public MailBackupUser(int id, ILicensedUser user, RuleUserScopeEnum scope)
            {
                _id = id;
                _user = user;
                _scope = scope;
            }

            #endregion

            #region Implementation of IMailBackupUser

            public int Id
            {
                get { return _id; }
            }

            public ILicensedUser User
            {
                get { return _user; }
            }

            public RuleUserScopeEnum Scope
            {
                get { return _scope; }
            }

            #endregion

            #region Implementation of ITableRecord

            /// <summary>
            /// These three flags are plain state for ITableRecord; nothing in this class reads or
            /// sets them.
            /// </summary>
            private bool _newRecord;
            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            private bool _changedRecord;
            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            private bool _deleteRecord;
            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            #endregion

            #region Implementation of IXmlSerializable

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }
            public void ReadXml(XmlReader reader)
            {
                // Without a table, UserId cannot be resolved, so _user keeps its current value.
                ReadXml(reader, null);
            }
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader batchReader = new XmlChunkReader(reader))
                    {
                        while (batchReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (batchReader.Name)
                            {
                                case "Id":
                                    _id = XmlConvert.ToInt32(batchReader.ReadElementContentAsString());
                                    break;
                                case "UserId":
                                    // A licensed user can only be looked up through a table;
                                    // without one the element's content is still read so the
                                    // reader moves past it.
                                    if (table != null)
                                    {
                                        using (TableLicensedUser tableUser = new TableLicensedUser(table))
                                        {
                                            _user = tableUser.GetLicensedUserByID(XmlConvert.ToInt32(batchReader.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        batchReader.ReadElementContentAsString();
                                    break;
                                case "Scope":
                                    // Enum.Parse expects the enum member name that WriteXml
                                    // produces with Scope.ToString(), and throws ArgumentException
                                    // for a name it does not know.
                                    _scope = (RuleUserScopeEnum)Enum.Parse(typeof(RuleUserScopeEnum), batchReader.ReadElementContentAsString());
                                    break;
                                default:
                                    // Unknown elements are skipped whole, so extra fields in the
                                    // XML do not stop the read.
                                    batchReader.Skip();
                                    break;
                            }
                        }
                        batchReader.ReadEndElement();
                    }
                }
            }
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter batchWriter = new XmlChunkWriter(writer))
                {
                    batchWriter.WriteElementString("Id", XmlConvert.ToString(Id));
                    // Only the licensed user's id is written; ReadXml turns it back into a user
                    // through TableLicensedUser.
                    batchWriter.WriteElementString("UserId", XmlConvert.ToString(User.Id));
                    batchWriter.WriteElementString("Scope", Scope.ToString());
                }
            }

            #endregion
        }

        #endregion
    }
}
