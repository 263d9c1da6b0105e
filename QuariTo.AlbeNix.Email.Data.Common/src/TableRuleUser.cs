/*
 * Links rules to licensed users in the "RuleUser" table; each row holds RuleId, LicensedUserId and
 * a Scope that marks the user as included in or excluded from the rule. The add, update and delete
 * methods write rows directly. The read methods turn rows into RuleUser objects by looking up the
 * rule and user through TableRule and TableLicensedUser opened from this table, and they drop rows
 * whose lookups return null. The XML methods wrap the same operations: DeserializeItems reads
 * RuleUser elements through a lazily built XmlDataRecordSerializer, and each operation writes the
 * affected records inside a "Result" element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Exchange;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableRuleUser : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "RuleUser";
        /// <summary>
        /// Built on first use by the XmlSerializer property, then reused for every XML operation of
        /// this instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer;

        #region Constructors

        public TableRuleUser(QuariTo.Data.Common.IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        { }

        public TableRuleUser(QuariTo.Data.Common.IInstallation installation, QuariTo.Data.Common.IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Forwards to the IUser overload. An IAdminUser that is not an IUser arrives there as
        /// null, which has no effect because the user is not written into the row.
        /// </summary>
        public int? AddRuleUser(IAdminUser user, IRule rule, ILicensedUser licensedUser, RuleUserScopeEnum scope)
        {
            return AddRuleUser(user as IUser, rule, licensedUser, scope);
        }

        /// <summary>
        /// Inserts a link row from the rule id, the licensed user id and the scope, and returns
        /// AddRow's result; InsertRowsXml uses that result as the new row's id. rule and
        /// licensedUser must not be null.
        /// </summary>
        public int? AddRuleUser(IUser user, IRule rule, ILicensedUser licensedUser, RuleUserScopeEnum scope)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["RuleId"] = rule.Id;
            row["LicensedUserId"] = licensedUser.Id;
            // Stored as a short. ToObject and LicensedUserIds read it back with a short unboxing
            // cast, so the column type must stay in step with those casts.
            row["Scope"] = (short)scope;

            return AddRow(row);
        }

        public bool UpdateRuleUser(IAdminUser user, IRuleUser ruleUser)
        {
            return UpdateRuleUser(user as IUser, ruleUser);
        }

        /// <summary>
        /// Overwrites the row whose id is ruleUser.Id, and returns UpdateRow's result.
        /// ruleUser.User must not be null, and the user argument is not written into the row.
        /// </summary>
        public bool UpdateRuleUser(IUser user, IRuleUser ruleUser)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            // When the link carries no rule object, the stored RuleId is kept.
            if (ruleUser.Rule != null) row["RuleId"] = ruleUser.Rule.Id;
            row["LicensedUserId"] = ruleUser.User.Id;
            row["Scope"] = (short)ruleUser.Scope;

            return UpdateRow(ruleUser.Id, row);
        }

        public bool DeleteRuleUser(IRuleUser user)
        {
            return DeleteRow(user.Id);
        }

        /// <summary>
        /// Deletes only the links that RuleUsers returns. Rows whose licensed-user lookup returns
        /// null are not in that list and stay in the table. The result is true in every case.
        /// </summary>
        public bool DeleteAllRuleUsers(IRule rule)
        {
            foreach (IRuleUser user in RuleUsers(rule))
            {
                DeleteRuleUser(user);
            }
            return true;
        }

        /// <summary>
        /// Returns the link for a row id, or null when no row exists or its rule or licensed user
        /// cannot be found. The helper tables are opened from this table and disposed before
        /// returning.
        /// </summary>
        public IRuleUser GetRuleUserById(int id)
        {
            Dictionary<string, object> row = base.GetByID(id);
            if (row != null)
            {
                using (TableRule tableRule = new TableRule(this))
                {
                    using (TableLicensedUser tableUser = new TableLicensedUser(this))
                    {

                        IRule rule = tableRule.GetRuleByID((int)row["RuleId"]);
                        ILicensedUser user = tableUser.GetLicensedUserByID((int)row["LicensedUserId"]);

                        if (rule != null && user != null)
                        {
                            return ToObject(rule, user, row);
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts every row, opening the rule and user tables once for the whole loop. Each row
        /// costs one rule lookup and one user lookup, and rows whose lookups return null are left
        /// out.
        /// </summary>
        public List<IRuleUser> AllRuleUsers
        {
            get
            {
                List<IRuleUser> ruleUsers = new List<IRuleUser>();

                using (TableRule tableRule = new TableRule(this))
                {
                    using (TableLicensedUser tableUser = new TableLicensedUser(this))
                    {

                        foreach (Dictionary<string, object> row in Rows)
                        {
                            IRule rule = tableRule.GetRuleByID((int)row["RuleId"]);
                            ILicensedUser user = tableUser.GetLicensedUserByID((int)row["LicensedUserId"]);

                            if (rule != null && user != null)
                            {
                                ruleUsers.Add(ToObject(rule, user, row));
                            }
                        }
                    }
                }

                return ruleUsers;
            }
        }
        /// <summary>
        /// Reads one rule's links through the "RULE" index. The given rule object is placed in
        /// every result instead of being looked up; only the licensed user is resolved per row.
        /// </summary>
        public List<IRuleUser> RuleUsers(IRule rule)
        {
            List<IRuleUser> ruleUsers = new List<IRuleUser>();

            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(int), rule.Id));

            List<Dictionary<string, object>> rows = GetByIndex("RULE", index);

            using (TableLicensedUser tableUser = new TableLicensedUser(this))
            {
                foreach (Dictionary<string, object> row in rows)
                {
                    ILicensedUser user = tableUser.GetLicensedUserByID((int)row["LicensedUserId"]);

                    if (user != null)
                    {
                        ruleUsers.Add(ToObject(rule, user, row));
                    }
                }

            }

            return ruleUsers;
        }

        /// <summary>
        /// Maps RuleUserId to LicensedUserId for one rule's links of a single scope: true keeps
        /// Exclude rows, false keeps Include rows, and any other scope value is dropped either way.
        /// Example: rows (1, user 7, Include) and (2, user 9, Exclude) give {1: 7} for false and
        /// {2: 9} for true. No user lookup is done, so ids of users that no longer resolve are
        /// still returned.
        /// </summary>
        public Dictionary<int, int> LicensedUserIds(IRule rule, bool isExceptions)
        {
            Dictionary<int, int> ids = new Dictionary<int, int>();

            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(int), rule.Id));

            List<Dictionary<string, object>> rows = GetByIndex("RULE", index);

            foreach (Dictionary<string, object> row in rows)
            {
                RuleUserScopeEnum scope = (RuleUserScopeEnum)(short)row["Scope"];
                if ((isExceptions && scope != RuleUserScopeEnum.Exclude) || (!isExceptions && scope != RuleUserScopeEnum.Include))
                { continue; }

                ids.Add((int)row["RuleUserId"], (int)row["LicensedUserId"]);
            }

            return ids;
        }

        #endregion

        #region Helper Function
        /// <summary>
        /// A boxed short cannot be unboxed as int, so the Scope column is unboxed as short first
        /// and then widened.
        /// </summary>
        private IRuleUser ToObject(IRule rule, ILicensedUser user, Dictionary<string, object> row)
        {
            return new RuleUser(
                (int)row["RuleUserId"],
                rule,
                user,
                (RuleUserScopeEnum)(int)(short)row["Scope"]
            );
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Holds one rule-to-user link. After construction, only the record flags and ReadXml
        /// change it.
        /// </summary>
        public class RuleUser : IRuleUser, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region Members

            private IRule _rule;
            private int _id;
            private ILicensedUser _user;
            private RuleUserScopeEnum _scope;

            private bool _newRecord = false;
            private bool _changedRecord = false;
            private bool _deleteRecord = false;

            #endregion

            #region Constructors
            /// <summary>
            /// Used when deserializing: it starts with id -1, no rule or user, and Include scope,
            /// and ReadXml then fills in the fields it finds.
            /// </summary>
            public RuleUser()
                : this(-1, null, null, RuleUserScopeEnum.Include)
            { }

            public RuleUser(int id, IRule rule, ILicensedUser user, RuleUserScopeEnum scope)
            {
                _rule = rule;
                _id = id;
                _user = user;
                _scope = scope;
            }

            #endregion

            #region Properties
            public IRule Rule
            {
                get { return _rule; }
            }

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

            #endregion

            #region Serialization

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Passes no table, so RuleId and UserId are read but not resolved, and Rule and User
            /// stay null.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }
            /// <summary>
            /// Reads the child elements of the current element in any order until no element
            /// remains, then consumes the end tag. RuleId and UserId are resolved through tables
            /// opened from the given table, and a lookup that finds nothing leaves Rule or User
            /// null. Scope is parsed by enum name, matching what WriteXml writes, and unknown
            /// elements are skipped.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader chunk = new XmlChunkReader(reader))
                    {
                        while (chunk.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (chunk.Name)
                            {
                                case "RuleId": if (table != null) { using (TableRule tableRule = new TableRule(table)) { this._rule = tableRule.GetRuleByID(XmlConvert.ToInt32(chunk.ReadElementContentAsString())); } } else { chunk.ReadElementContentAsString(); } break;
                                case "Id": this._id = XmlConvert.ToInt32(chunk.ReadElementContentAsString()); break;
                                case "Scope": this._scope = (RuleUserScopeEnum)Enum.Parse(typeof(RuleUserScopeEnum), chunk.ReadElementContentAsString()); break;
                                case "UserId": if (table != null) { using (TableLicensedUser tableUser = new TableLicensedUser(table)) { this._user = tableUser.GetLicensedUserByID(XmlConvert.ToInt32(chunk.ReadElementContentAsString())); } } else { chunk.ReadElementContentAsString(); } break;
                                default: chunk.Skip(); break;
                            }
                        }
                        chunk.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the four elements that ReadXml understands. Rule and User must be set,
            /// because their ids are read here.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
                {
                    chunk.WriteElementString("RuleId", XmlConvert.ToString(_rule.Id));
                    chunk.WriteElementString("Id", XmlConvert.ToString(Id));
                    chunk.WriteElementString("UserId", XmlConvert.ToString(((IRuleUser)this).User.Id));
                    chunk.WriteElementString("Scope", Scope.ToString());
                }
            }

            #endregion
        }

        #endregion
        #region Xml Serialization

        /// <summary>
        /// The record type handed to the serializer; GetRowsXml also searches it by property name.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(TableRuleUser.RuleUser);
            }
        }

        private XmlDataRecordSerializer XmlSerializer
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
        /// For each record read from the input, writes the stored link into the result before
        /// deleting it, so the response shows what was removed. Only the id of each input record is
        /// used to find the stored link and delete it.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");

                foreach (IRuleUser user in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(chunk, GetRuleUserById(user.Id));
                    DeleteRuleUser(user);
                }

                chunk.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }
        /// <summary>
        /// Writes every link whose property named findColumn equals findValue. The name must match
        /// a public property of RuleUser, such as Id or Scope; otherwise GetProperty returns null
        /// and the comparison throws. object.Equals also compares the boxed types, so for Id an int
        /// 5 matches but a long 5 does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            System.Reflection.PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");

                foreach (IRuleUser user in AllRuleUsers)
                {
                    if (object.Equals(pi.GetValue(user, null), findValue))
                    {
                        XmlSerializer.Serialize(chunk, user);
                    }
                }

                chunk.WriteEndElement();
            }
        }
        /// <summary>
        /// An id of -1 writes every link; any other id writes only the link with that id.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");

                foreach (IRuleUser user in AllRuleUsers)
                {
                    if (id == -1 || user.Id == id)
                    {
                        XmlSerializer.Serialize(writer, user);
                    }
                }

                chunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Inserts each input record using the Rule and User it resolved during deserialization,
        /// ignoring its own Id, then writes the stored copy under its new id. A record whose RuleId
        /// or UserId did not resolve passes a null that AddRuleUser dereferences.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");

                foreach (IRuleUser ruleUser in DeserializeItems(reader))
                {
                    int id = AddRuleUser(user, ruleUser.Rule, ruleUser.User, ruleUser.Scope).Value;
                    XmlSerializer.Serialize(writer, GetRuleUserById(id));
                }
                chunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Updates each input record by its Id, then writes back the row as stored after the
        /// update.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");

                foreach (IRuleUser user2 in DeserializeItems(reader))
                {
                    UpdateRuleUser(user, user2);
                    XmlSerializer.Serialize(writer, GetRuleUserById(user2.Id));
                }
                chunk.WriteEndElement();
            }
        }

        #endregion

        /// <summary>
        /// Collects RuleUser records from the children of the current element. Children whose name
        /// equals this table's Name are deserialized with this table as context, so their rule and
        /// user ids resolve; other nodes are stepped over one Read at a time. Returns an empty list
        /// when the reader is not positioned on an element.
        /// </summary>
        private List<IRuleUser> DeserializeItems(XmlReader reader)
        {
            List<IRuleUser> deserializedItemCollection = new List<IRuleUser>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader chunk = new XmlChunkReader(reader))
                {
                    while (chunk.MoveToContent() == XmlNodeType.Element)
                    {
                        if (chunk.Name == this.Name)
                        {
                            deserializedItemCollection.Add((IRuleUser)(XmlSerializer.Deserialize(chunk, this)));
                        }
                        else
                        {
                            chunk.Read();
                        }
                    }
                    chunk.ReadEndElement();
                }
            }
            return deserializedItemCollection;
        }
    }
}
