/*
 * Stores admin user accounts for the current installation in the AdminUser table, packing each
 * account's name and administrator flag into one encrypted Descriptor column, and works out a
 * domain user's web manager permissions and mail addresses. Writes go through AddUser and
 * UpdateUser, which build the descriptor and the audit columns. Reads go through Users, which
 * keeps only rows of the current installation and decodes each descriptor into a fresh AdminUser.
 * Lookups such as GetAdminUserByID scan that list, so each call decodes every row again. The XML
 * methods read AdminUser records, apply them through the same add, update and delete methods, and
 * write the results inside a Result element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System;
using System.Data;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using QuariTo.Common;
using QuariTo.Exchange;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.ActiveDirectory;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Every read and lookup here is limited to rows whose InstallationId equals the current
    /// installation's Id, so several installations can share the one table.
    /// </summary>
    [Serializable]
    public class TableAdminUser : BaseTable, IXmlDataTableSerializable
    {
        #region Private Fields

        /// <summary>
        /// Passed to each base constructor, and quoted in the error raised when an insert returns
        /// no id.
        /// </summary>
        private const string constTableName = "AdminUser";
        /// <summary>
        /// Created on first use by the XmlSerializer property, then reused for every record that is
        /// written or read.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;
        #endregion

        #region Constructors

        public TableAdminUser(IInstallation installation, string pipe) : base(installation, pipe, constTableName)
        { 
        }

        /// <summary>
        /// Other tables are opened from this one in the same way; for example,
        /// TableLicensedUser(this) is used further down.
        /// </summary>
        public TableAdminUser(BaseTable bt) : base(bt, constTableName)
        { 
        }

        public TableAdminUser(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
        { 
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The cast selects the IUser overload below. Without it, overload resolution would choose
        /// this method again and recurse.
        /// </summary>
        public IAdminUser AddUser(IAdminUser user, string name, bool isAdministrator)
        {
            return AddUser((IUser)user, name, isAdministrator);
        }

        /// <summary>
        /// Inserts a row with the encoded descriptor, and sets both the create and the
        /// last-modified stamps to the caller's name and the local time. The record returned is
        /// read back by id through Users, so it is exactly what decoding the stored row yields.
        /// </summary>
        public IAdminUser AddUser(IUser user, string name, bool isAdministrator)
        {
            Dictionary<string, object> colvals = new Dictionary<string, object>();

            // Add the fields to be inserted
            colvals["InstallationId"] = CurrentInstallation.Id;
            colvals["Descriptor"] = CreateAdminUserDescriptor(name, isAdministrator);
            // CDate and LMDate each read the clock separately, so they can differ slightly.
            colvals["CDate"] = DateTime.Now;
            colvals["CUser"] = user.Name;
            colvals["LMDate"] = DateTime.Now;
            colvals["LMUser"] = user.Name;

            // executing the command
            int? id = AddRow(colvals);
            // AddRow signals failure with null rather than by throwing, so a failed insert is
            // turned into a DataAccessException here.
            if (id == null)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }

            return GetAdminUserByID(id.Value);        
        }

        /// <summary>
        /// As above, the cast routes the call to the IUser overload instead of back to this method.
        /// </summary>
        public IAdminUser AddUser(IAdminUser user, string descriptor)
        {
            return AddUser((IUser)user, descriptor);
        }

        /// <summary>
        /// The descriptor is stored exactly as given. Users decrypts and decodes every descriptor,
        /// so the value must already be in the form CreateAdminUserDescriptor produces, or the
        /// returned lookup will not find the new row.
        /// </summary>
        public IAdminUser AddUser(IUser user, string descriptor)
        {
            Dictionary<string, object> colvals = new Dictionary<string, object>();

            // Add the fields to be inserted
            colvals["InstallationId"] = CurrentInstallation.Id;
            colvals["Descriptor"] = descriptor;
            colvals["CDate"] = DateTime.Now;
            colvals["CUser"] = user.Name;
            colvals["LMDate"] = DateTime.Now;
            colvals["LMUser"] = user.Name;

            // executing the command
            int? id = AddRow(colvals);
            if (id == null)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }
            return GetAdminUserByID(id.Value);
        }
        
        /// <summary>
        /// Removes the row keyed by user.Id and returns the base table's result.
        /// </summary>
        public bool DeleteUser(IAdminUser user)
        {
             return DeleteRow(user.Id);
        }
        
        public bool UpdateUser(IAdminUser user, IAdminUser updateUser)
        {
            return UpdateUser((IUser)user, updateUser);
        }
        
        /// <summary>
        /// Rebuilds the whole descriptor from updateUser's name and flag, so both are rewritten
        /// even if only one changed. The row is chosen by updateUser.Id. Creation columns are left
        /// untouched, and only the last-modified stamps move.
        /// </summary>
        public bool UpdateUser(IUser user, IAdminUser updateUser)
        {
            Dictionary<string, object> colvals = new Dictionary<string, object>();

            // Add the fields to be updated
            colvals["Descriptor"] = CreateAdminUserDescriptor(updateUser.Name, updateUser.IsAdministrator);
            colvals["LMDate"] = DateTime.Now;
            colvals["LMUser"] = user.Name;
            
            return UpdateRow(updateUser.Id, colvals);
        }
        
        /// <summary>
        /// The comparison ignores case, so "Admin" and "admin" count as the same. Passing an empty
        /// string finds the everyone user when it exists.
        /// </summary>
        public bool UserExists(string name)
        {
            foreach (IAdminUser adminUser in Users)
            {
                if (String.Compare(adminUser.Name, name, true) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Linear scan of the freshly decoded list. Returns null when no row of the current
        /// installation has this id, or when that row's descriptor fails to decode.
        /// </summary>
        public IAdminUser GetAdminUserByID(int id)
        {
            foreach (IAdminUser adminUser in Users)
            {
                if (adminUser.Id == id)
                    return adminUser;
            }
            return null;
        }
        
        /// <summary>
        /// Ignores case like UserExists, and returns the first match in row order.
        /// </summary>
        public IAdminUser GetAdminUserByName(string name)
        {
            foreach (IAdminUser adminUser in Users)
            {
                if (String.Compare(adminUser.Name, name, true) == 0)
                    return adminUser;
            }
            return null;
        }
        
        /// <summary>
        /// The everyone user is the record with an empty name. If none exists, one is inserted with
        /// no administrator flag and a fixed creator name, so calling this can write to the table.
        /// </summary>
        public IAdminUser GetEveryoneAdminUser()
        {
            IAdminUser adminUser = null;

            foreach (IAdminUser aUser in Users)
            {
                // IsNullOrEmpty also catches an all-space name field, because
                // DecodeAdminUserDescriptor trims it to an empty string.
                if (String.IsNullOrEmpty(aUser.Name))
                    return aUser;
            }

            // This user always needs to exist. If it does not, it is created.

            adminUser = AddUser(new User("AlbeNix"), String.Empty, false);
            return adminUser;
        }

        /// <summary>
        /// Returns true if the userlist is empty, or if the one entry in it is the Everyone user
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "this.AddUser(Common.User,System.String)")]
        public bool UserlistIsEmpty()
        {
            foreach (IAdminUser adminUser in Users)
            {
                if (!String.IsNullOrEmpty(adminUser.Name))
                    return false;
            }
            return true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Rebuilt from Rows on every get. Only rows of the current installation are kept, and rows
        /// whose decoded descriptor is shorter than 100 characters are dropped. The list is new
        /// each time, so changing it does not touch the table.
        /// </summary>
        public List<IAdminUser> Users
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            get
            {
                List<IAdminUser> collection = new List<IAdminUser>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    // This id comparison is what scopes every method that reads through Users to
                    // the current installation.
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                    {
                        // Need to decode row["Descriptor"]

                        string name = "";
                        bool isAdministrator = false;
                        // A row that fails to decode is left out rather than raising an error, so
                        // that user simply does not appear.
                        if (DecodeAdminUserDescriptor((string)row["Descriptor"], out name, out isAdministrator))
                        {

                            collection.Add(new AdminUser(CurrentInstallation,
                                                        (int)row["AdminUserId"],
                                                        name,
                                                        isAdministrator));
                        }
                    }
                }
                return collection;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Encrypts and encodes the admin user to be stored in the dataBase
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isAdministrator"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private string CreateAdminUserDescriptor(string name, bool isAdministrator)
        {
            // Builds a fixed layout before encryption: the name left-justified in characters 0 to
            // 99, then "%ADMIN%" only for administrators, then spaces up to 120. For example,
            // "jdoe" as an administrator gives "jdoe", 96 spaces, "%ADMIN%" and 13 spaces, 120
            // characters in all; as a non-administrator it is "jdoe" followed by 116 spaces. A
            // name longer than 100 characters is not cut, so the marker moves further along.
            string descriptor = name.PadRight(100, Convert.ToChar(" "));

            if (isAdministrator)
                descriptor += "%ADMIN%";

            descriptor = descriptor.PadRight(120, Convert.ToChar(" "));
            // Only the encrypted text is returned. DecodeAdminUserDescriptor reverses this step
            // before anything else.
            descriptor = Encryption.EncryptString(descriptor);
            return descriptor;
        }

        /// <summary>
        /// Decrypts and decodes the admin user stored in the dataBase
        /// </summary>
        /// <param name="descriptor"></param>
        /// <param name="name"></param>
        /// <param name="isAdministrator"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private bool DecodeAdminUserDescriptor(string descriptor, out string name, out bool isAdministrator)
        {
            name = null;
            isAdministrator = false;

            // Decryption comes first, so the length test below applies to the plain layout.
            descriptor = Encryption.DecryptString(descriptor);

            // Text shorter than the 100-character name field cannot be this layout, so the method
            // returns false and name stays null.
            if (descriptor.Length < 100)
                return false;

            // Trim strips the padding; the everyone user's all-space field becomes an empty
            // string.
            name = descriptor.Substring(0, 100).Trim();

            // The marker is searched for anywhere in the text rather than at a fixed offset, so
            // padding changes do not affect it.
            isAdministrator = (descriptor.IndexOf("%ADMIN%") != -1);
            
            return true;
        }

        #endregion

        #region IWebManagerUserPermissions

        /// <summary>
        /// Leaves shared mailboxes out.
        /// </summary>
        public IWebManagerUserPermissions GetWebManagerUserPermissions(IDomainUser user)
        {
            return GetWebManagerUserPermissions(user, false);
        }

        /// <summary>
        /// Settles the account type from the admin user records first. It then gathers addresses
        /// from user selections, Active Directory, the licensed user record and, optionally, shared
        /// mailboxes, and finally checks those addresses against licensed users. Later steps only
        /// replace a None account type, so an admin match is never lowered. Lookup exceptions are
        /// swallowed and the next source is tried.
        /// </summary>
        public IWebManagerUserPermissions GetWebManagerUserPermissions(IDomainUser user, bool includeSharedMailboxes)
        {
            AdminUserPermissionsTypeEnum accountType = AdminUserPermissionsTypeEnum.None;
            IEmailAddress primary = null;
            IRecipientList recipients = new RecipientList();
            // Set only when the user matches a named admin record. It stays null for
            // administrators granted rights by the empty-list rule and for licensed users.
            int? adminUserId = null;

            // has everyone user been assigned admin permissions?

            if ((Users.Count == 0) || ((Users.Count == 1) && (String.IsNullOrEmpty(Users[0].Name))))
            {
                // Only while there are no named admin users can Security.UserIsAdministrator grant
                // Administrator; anyone else stays None at this point.
                if (QuariTo.Common.Security.UserIsAdministrator(user))
                {
                    accountType = AdminUserPermissionsTypeEnum.Administrator;
                }
            }
            else
            {
                // Names are compared through DomainUser hashes rather than as strings. The first
                // matching record decides between Administrator and AdminUser.
                foreach (IAdminUser adminUser in Users)
                {
                    if (new DomainUser(adminUser.Name).Hash == user.Hash)
                    {
                        accountType = adminUser.IsAdministrator ? AdminUserPermissionsTypeEnum.Administrator : AdminUserPermissionsTypeEnum.AdminUser;
                        adminUserId = adminUser.Id;
                        break;
                    }
                }
            }

            // get email addresses from the user selections


            using (TableUserSelection table = new TableUserSelection(this))
            {
                // Selections are tried in order, and the primary address comes from the first
                // selection that yields one.
                foreach (IUserSelection us in table.UserSelections)
                {
                    try
                    {
                        if (primary == null)
                        {
                            string address = QuariTo.Exchange.ActiveDirectory.GetSmtpPrimaryEmailAddress(us.GetDirectoryEntry(), user.User);
                            if (!String.IsNullOrEmpty(address))
                            {
                                primary = new EmailAddress(address);
                            }
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        foreach (string address in QuariTo.Exchange.ActiveDirectory.GetSmtpEmailAddresses(us.GetDirectoryEntry(), user.User))
                        {
                            recipients.Add(new EmailAddress(address));
                        }

                        // The loop stops after the first selection whose address lookup does not
                        // throw. Later selections are not consulted even if the primary address is
                        // still unknown.
                        break;
                    }
                    catch
                    {
                    }
                }
            }

            // get email addresses from ActiveDirectory
            if (primary == null)
            {
                // Runs only when no selection supplied a primary address. These addresses are
                // added to any already collected.
                try
                {
                    string address = QuariTo.Exchange.ActiveDirectory.GetSmtpPrimaryEmailAddress(user.User);
                    if (!String.IsNullOrEmpty(address))
                    {
                        primary = new EmailAddress(address);
                    }
                }
                catch
                {
                }
                try
                {
                    foreach (string address in QuariTo.Exchange.ActiveDirectory.GetSmtpEmailAddresses(user.User))
                    {
                        recipients.Add(new EmailAddress(address));
                    }
                }
                catch
                {
                }
            }

            // identify accounts that have access to licensed user records

            if (primary == null)
            {
                // Reached only when there is still no primary address. A licensed user found by
                // account name supplies the address and proxy addresses, and turns a None account
                // into LicensedUser. Users who already have an address skip this lookup and are
                // caught by the address check further down.
                using (TableLicensedUser table = new TableLicensedUser(this))
                {
                    ILicensedUser licensedUser = table.GetLicensedUserByAccountName(user.User);
                    if (licensedUser != null)
                    {
                        if (!String.IsNullOrEmpty(licensedUser.EmailAddress))
                        {
                            primary = new EmailAddress(licensedUser.EmailAddress);
                        }

                        IRecipientList tmpList = null;
                        // Proxy addresses are added only when TryGetProxyAddresses succeeds.
                        if (licensedUser.TryGetProxyAddresses(out tmpList))
                        {
                            recipients.AddRange(tmpList);
                        }

                        if (accountType == AdminUserPermissionsTypeEnum.None)
                            accountType = AdminUserPermissionsTypeEnum.LicensedUser;
                    }
                }
            }

            // Shared mailbox addresses join recipients, so they also take part in the licensed
            // user check below. A failure on one mailbox does not stop the others, but a failure
            // while listing them skips all of them.
            if (includeSharedMailboxes)
            {

                // get email addresses of shared mailbox in AD 

                try
                {

                    foreach (ILdapObject ldapObject in ActiveDirectoryAccess.GetSharedMailboxes(user, false))
                    {
                        try
                        {
                            string address = null;
                            if (ActiveDirectoryAccess.TryGetObjectMail(ldapObject, out address))
                            {
                                recipients.Add(new EmailAddress(address));
                            }
                        }
                        catch
                        {
                        }
                        try
                        {
                            foreach (string address in ActiveDirectoryAccess.GetObjectProxyAddresses(ldapObject, false))
                            {

                                recipients.Add(new EmailAddress(address));

                            }


                        }
                        catch
                        {

                        }

                    }

                }
                catch
                {

                }
            }

            // Check to see if any of the other email addresses are attached to a licensed user

            if (accountType == AdminUserPermissionsTypeEnum.None)
            {
                // Last chance for an account with no role: the first collected address that
                // belongs to a licensed user makes it LicensedUser.
                using (TableLicensedUser table = new TableLicensedUser(this))
                {
                    foreach (IEmailAddress address in recipients)
                    {
                        ILicensedUser licensedUser = table.GetLicensedUserByEmail(address.Address, true);
                        if (licensedUser != null)
                        {
                            accountType = AdminUserPermissionsTypeEnum.LicensedUser;
                            break;
                        }
                    }
                }
            }

            // Carries the account type, adminUserId (null unless a named record matched), the
            // primary address (possibly null) and every collected address.
            return new WebManagerUserPermissions(accountType, user, adminUserId, primary, recipients);
        }


        #endregion

        #region IXmlDataTableSerializable

        /// <summary>
        /// Its public properties drive serialization, and also the property lookup in the
        /// findColumn overload of GetRowsXml.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(AdminUser);
            }
        }

        /// <summary>
        /// Creates the serializer on first access and returns the same instance afterwards.
        /// </summary>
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
        /// Each record is written in its current stored form before being deleted, so the Result
        /// shows the rows that were removed. Only the Id from the input record is used to find and
        /// delete the row.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                List<IAdminUser> items = DeserializeItems(reader);

                foreach (IAdminUser item in items)
                {
                    XmlSerializer.Serialize(resultWriter, GetAdminUserByID(item.Id));

                    DeleteUser(item);
                }


                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 selects every user of the current installation.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn must name a public property of AdminUser, matched case-sensitively;
        /// GetProperty returns null for any other name. Values are compared with Object.Equals on
        /// boxed values, so findColumn "Id" with findValue 5 matches Id 5, but "5" or 5L never
        /// does.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // Look up the property named by findColumn

            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAdminUser item in Users)
                {
                    if (Object.Equals(pi.GetValue(item, null), findValue))
                    {
                        XmlSerializer.Serialize(resultWriter, item);
                    }
                }

                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 matches every record; any other value matches only records with that Id.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {

            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                foreach (IAdminUser item in Users)
                {
                    if (id == -1 || item.Id == id)
                    {
                        XmlSerializer.Serialize(writer, item);
                    }
                }

                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Only Name and IsAdministrator are taken from each input record. Its Id is ignored, and
        /// the new row's Id comes from the insert. The user argument is recorded as both creator
        /// and last modifier, and the stored record is read back and written out.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                IAdminUser updateItem;
                List<IAdminUser> items = DeserializeItems(reader);

                foreach (IAdminUser item in items)
                {
                    updateItem = AddUser(user, item.Name, item.IsAdministrator);

                    XmlSerializer.Serialize(writer, updateItem);
                }

                resultWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Each input record must carry the Id of an existing row. Its name and flag replace the
        /// stored ones, and the row is then read back, so the output shows what Users decodes after
        /// the update.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter resultWriter = new XmlChunkWriter(writer))
            {
                resultWriter.WriteStartElement("Result");

                List<IAdminUser> items = DeserializeItems(reader);

                foreach (IAdminUser item in items)
                {
                    UpdateUser(user, item);

                    XmlSerializer.Serialize(writer, GetAdminUserByID(item.Id));
                }

                resultWriter.WriteEndElement();
            }

        }


        /// <summary>
        /// Expects a wrapper element holding record elements. Children whose name equals the base
        /// Name are deserialized with this table passed along, so their InstallationId can be
        /// resolved. Any other node is stepped over one at a time. Returns an empty list when the
        /// reader is not on an element.
        /// </summary>
        private List<IAdminUser> DeserializeItems(XmlReader reader)
        {
            List<IAdminUser> items = new List<IAdminUser>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader tr = new XmlChunkReader(reader))
                {
                    while (tr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (tr.Name == base.Name)
                        {
                            items.Add((IAdminUser)XmlSerializer.Deserialize(tr, this));
                        }
                        else
                        {
                            tr.Read();
                        }
                    }

                    // Consumes the wrapper's end tag, so the caller's reader is left positioned
                    // after it.
                    tr.ReadEndElement();
                }
            }
            return items;
        }
        #endregion

        #region AdminUser

        /// <summary>
        /// Id, Name and Installation can only be set by the constructors or by ReadXml.
        /// IsAdministrator, EmailAddress and the three record-state flags have setters.
        /// </summary>
        [Serializable]
        public class AdminUser : IAdminUser
        {
            private IInstallation _installation;
            private int _id;
            private string _name;
            private bool _isAdministrator;
            private IEmailAddress _emailAddress;

            /// <summary>
            /// Used for deserialization: Id is -1, the name is empty and there is no installation.
            /// WriteXml reads Installation.Id, so such a record can be written only after ReadXml
            /// has resolved an installation through a table.
            /// </summary>
            public AdminUser() : this(null, -1, "", false, null) { }

            public AdminUser(IInstallation installation, int id, string name, bool isAdministrator) : this(installation, id, name, isAdministrator, null) { }

            public AdminUser(IInstallation installation, int id, string name, bool isAdministrator, IEmailAddress emailAddress)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _isAdministrator = isAdministrator;
                _emailAddress = emailAddress;
            }

            public IInstallation Installation
            {
                get { return _installation; }
            }

            public int Id
            {
                get { return _id; }
            }

            public string Name
            {
                [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.String.ToLowerInvariant")]
                get
                {
                    return _name;
                }
            }

            /// <summary>
            /// Lower-cases the name before hashing, so names that differ only in case hash the
            /// same, in line with the case-insensitive lookups in the outer table.
            /// </summary>
            public int Hash
            {
                [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.String.ToLowerInvariant")]
                get
                {
                    return _name.ToLower().GetHashCode32();
                }
            }

            public bool IsAdministrator
            {
                get { return _isAdministrator; }
                set { _isAdministrator = value; }
            }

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

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.String.ToLowerInvariant")]
            public override int GetHashCode()
            {
                // Returns the same value as Hash, which needs Name to be non-null.
                return Name.ToLower().GetHashCode32();
            }

            /// <summary>
            /// Optional email addresses this account is attached to
            /// </summary>
            public IEmailAddress EmailAddress
            {
                get { return _emailAddress; }
                set { _emailAddress = value; }
            }

            #region IXmlSerializable Members

            public XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads child elements in any order. Elements that are missing keep their current
            /// values, and unknown ones are skipped. InstallationId becomes an installation object
            /// only when a table is given, by opening TableInstallation with that table's Computer
            /// and Pipe.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader tr = new XmlChunkReader(reader))
                    {
                        while (tr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (tr.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(tr.ReadElementContentAsString()));
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The content is read even though it is not used, because
                                        // reading moves past the element; otherwise the loop would
                                        // see the same element forever.
                                        tr.ReadElementContentAsString();
                                        break;
                                    }
                                case "Id":
                                    _id = XmlConvert.ToInt32(tr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = tr.ReadElementContentAsString();
                                    break;
                                case "IsAdministrator":
                                    _isAdministrator = XmlConvert.ToBoolean(tr.ReadElementContentAsString());
                                    break;
                                case "EmailAddress":
                                    _emailAddress = new EmailAddress(tr.ReadElementContentAsString());
                                    break;
                                default:
                                    tr.Skip();
                                    break;
                            }
                        }

                        // Consumes the record's end tag, so the outer reader continues with the
                        // next sibling.
                        tr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the elements in a fixed order and adds EmailAddress only when it is set.
            /// Installation must not be null, because its Id is always written.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter c = new XmlChunkWriter(writer))
                {
                    c.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    c.WriteElementString("Id", XmlConvert.ToString(Id));
                    c.WriteElementString("Name", Name);
                    c.WriteElementString("IsAdministrator", XmlConvert.ToString(IsAdministrator));
                    if (EmailAddress != null)
                        c.WriteElementString("EmailAddress", EmailAddress.ToString());
                }
            }

            #endregion
        }
        #endregion
    }
}
