using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.ActiveDirectory;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Stores information about a AlbeNix user, along with their alias email
    /// </summary>
    [Serializable]
    public class AlbeNixUser : IAlbeNixUser, IDebugInformation
    {
        /// <summary>
        /// Private member to store the email address associated with the user
        /// </summary>
        private IEmailAddress _emailAddress;

        /// <summary>
        /// Private variable to store the LDAP object for the user
        /// </summary>
        private ILdapObject _ldapObject;

        /// <summary>
        /// Private member to store the user's ID
        /// </summary>
        private Int32 _userId;

        /// <summary>
        /// Private member to store the user's report Id, used for sorting
        /// </summary>
        private Int32 _sqlReportingId;

        /// <summary>
        /// Private member to store the user's status
        /// </summary>
        private AlbeNixUserStatusEnum _status;

        /// <summary>
        /// Private member to store the user's additional properties
        /// </summary>
        private IDictionary<string, object> _properties;

        /// <summary>
        /// gets a value indicating whether or not the user is hidden in history panels
        /// </summary>
        private bool _hideInHistory;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailAddress">Email address to assign to the user</param>
        public AlbeNixUser(IEmailAddress emailAddress)
        {
            // A new user starts unassigned: no LDAP object, zero ids, Deliver status and an empty
            // property bag.
            _emailAddress = emailAddress;
            _ldapObject = null;
            _userId = 0;
            _sqlReportingId = 0;
            _status = AlbeNixUserStatusEnum.Deliver;
            // The property dictionary is created here and has no setter, so callers share this one
            // instance and add to it in place.
            _properties = new Dictionary<string, object>();
            _hideInHistory = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailAddress">Email address to assign to the user</param>
        /// <param name="ldapObject">LDAP Object to assign to the user</param>
        public AlbeNixUser(IEmailAddress emailAddress, ILdapObject ldapObject)
            : this(emailAddress)
        {
            // Chains to the address constructor first so every default is set before the LDAP
            // object is stored.
            _ldapObject = ldapObject;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailAddress">Email address to assign to the user</param>
        /// <param name="userId">User id to assign to the user</param>
        public AlbeNixUser(IEmailAddress emailAddress, Int32 userId)
            : this(emailAddress)
        {
            _userId = userId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailAddress">Email address to assign to the user</param>
        /// <param name="userId">User id to assign to the user</param>
        /// <param name="ldapObject">LDAP Object to assign to the user</param>
        public AlbeNixUser(IEmailAddress emailAddress, Int32 userId, ILdapObject ldapObject)
            : this(emailAddress, ldapObject)
        {
            // Chains through the LDAP constructor, which in turn sets all defaults, then overrides
            // the id.
            _userId = userId;
        }

        /// <summary>
        /// Gets the email address assigned to the user
        /// </summary>
        public IEmailAddress EmailAddress
        {
            get { return _emailAddress; }
        }

        /// <summary>
        /// Gets or sets the LDAP Object assigned to the user
        /// </summary>
        public ILdapObject LdapObject
        {
            get { return _ldapObject; }
            set { _ldapObject = value; }
        }

        /// <summary>
        /// Gets or sets the user's id
        /// </summary>
        public Int32 Id
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Gets or sets the user's SQL reporting id, if one exists
        /// </summary>
        public Int32 SqlReportingId
        {
            get { return _sqlReportingId; }
            set { _sqlReportingId = value; }
        }

        /// <summary>
        /// returns the properties as a dictionary
        /// </summary>
        public IDictionary<string, object> Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Gets or sets the user's status
        /// </summary>
        public AlbeNixUserStatusEnum Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// returns a boolean value indicating whether or not the user should be hidden in history panels
        /// </summary>
        public bool HideInHistory
        {
            get
            {
                return _hideInHistory;
            }
            set
            {
                _hideInHistory = value;
            }
        }

        /// <summary>
        /// returns the object in a string
        /// </summary>
        /// <returns>string showing basic object properties</returns>
        public string DumpObjectProperties()
        {
            // Dumps properties declared on this exact type, so members added in a subclass are not
            // included.
            return DebugInformation.DumpObjectProperties(this, typeof(AlbeNixUser));
        }
    }
}
