using System;
using System.Net.Mail;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Represents a ProxyAddress
    /// </summary>
    [Serializable]
    public class ProxyAddress : IProxyAddress, IEmailAddress
    {
        /// <summary>
        /// Private member to store the address
        /// </summary>
        private IEmailAddress _address;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailAddress">Email Address</param>
        public ProxyAddress(string emailAddress)
        {
            // Every member below forwards to this wrapped address, so this class adds no state of
            // its own.
            _address = new EmailAddress(emailAddress);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayName">Display Name</param>
        /// <param name="emailAddress">Email Address</param>
        public ProxyAddress(string displayName, string emailAddress)
        {
            _address = new EmailAddress(displayName, emailAddress);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the email address
        /// </summary>
        public string Address
        {
            get { return _address.Address; }
        }

        /// <summary>
        /// Gets the address hash
        /// </summary>
        public int AddressHash
        {
            get { return _address.AddressHash; }
        }

        /// <summary>
        /// Gets the display name
        /// </summary>
        public string DisplayName
        {
            get { return _address.DisplayName; }
        }

        /// <summary>
        /// Gets the domain hash
        /// </summary>
        public int DomainHash
        {
            get { return _address.DomainHash; }
        }

        /// <summary>
        /// Gets the email address domain
        /// </summary>
        public string EmailDomain
        {
            get { return _address.EmailDomain; }
        }

        /// <summary>
        /// Gets the email address local part
        /// </summary>
        public string EmailLocalPart
        {
            get { return _address.EmailLocalPart; }
        }

        /// <summary>
        /// Gets a value indicating if the address is a postmaster address
        /// </summary>
        public bool IsPostmaster
        {
            get { return _address.IsPostmaster;}
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the string representation of the object
        /// </summary>
        /// <returns>String representation of the object</returns>
        override public string ToString()
        {
            return _address.ToString();
        }

        /// <summary>
        /// Generates a MailAddress object from the proxy address
        /// </summary>
        /// <returns></returns>
        public MailAddress ToMailAddress()
        {
            // MailAddress parses the address and throws if it is not a valid address; a null
            // display name is accepted.
            return new MailAddress(Address, DisplayName);
        }

        /// <summary>
        /// Gets or sets the reports requested delivery status notification setting
        /// </summary>
        public RecipientDsnRequestedEnum Reports
        {
            get
            {
                return _address.Reports;
            }
            set
            {
                // The setting is written through to the wrapped address, so it is visible wherever
                // that instance is read.
                _address.Reports = value;
            }
        }

        #endregion
    }
}
