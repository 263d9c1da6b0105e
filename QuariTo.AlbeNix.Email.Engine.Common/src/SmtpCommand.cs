using System;
using System.Net;
using System.Text;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

using PPEmailResource = QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// Holds the data of one SMTP command as it moves through policy processing. The fields marked
    /// as settable carry the outcome and reject details back to the caller.
    /// </summary>
    [Serializable()]
    public abstract class SmtpCommand : ISmtpCommand, ISmtpCommandEx, IDebugInformation
    {
        #region Member Declarations

        /* Data which can be set */
        private int _installationId;
        private ProductTypeEnum _product;
        private SmtpCommandTypeEnum _type;
        private MailServerVersionEnum _version;
        private IAlbeNixUser _sender;
        private IAlbeNixUser _recipient;
        private IAlbeNixUserList _recipients;
        private int _recipientCounter;
        private IProcessDocument _processDocument;

        private SmtpCommandResultEnum _result;

        private ProcessStatusEnum _processStatus;
        private TimeSpan _rejectDelay;
        private int _rejectCode;
        private string _rejectMessage;
        private int _rejectRecipientCount;

        private string _orgSubject;
        private string _orgFrom;
        private string _orgTo;
        private string _orgCc;

        /* Data which can't be set */
        private IPAddress _ipAddress;
        private string _helo;
        private bool _fromDMZ;

        /* Implementation specific data */
        private IAddressBook _addressBook;

        private IMessageOrigin _messageOrigin;
        private MessageTypeEnum _messageType;

        private IEmailMessageForkList _forkList;

        private string _pickupPath;

        #endregion
        #region Constructors

        public SmtpCommand(int installationId, ProductTypeEnum product, SmtpCommandTypeEnum type, MailServerVersionEnum version, MessageTypeEnum messageType, IMessageOrigin messageOrigin, IAlbeNixUser sender, IAlbeNixUser recipient, IAlbeNixUserList recipients, int recipientCounter, int rejectRecipientCount, IPAddress ipAddress, string helo, string orgFrom, string orgTo, string orgCc, string orgSubject, IEmailMessageForkList forkList, string pickupPath)
        {
            _installationId = installationId;
            _product = product;
            _type = type;
            _version = version;
            _messageType = messageType;
            _messageOrigin = messageOrigin;

            /* Data which can be set */
            _result = SmtpCommandResultEnum.Undefined;

            _rejectCode = 0;
            _rejectMessage = "";
            // MinValue marks that no reject delay has been set.
            _rejectDelay = TimeSpan.MinValue;

            // Processing is the default until a policy changes it.
            _processStatus = ProcessStatusEnum.Process;

            // Left null here; ProcessDocumentEx creates the document on first read.
            _processDocument = null;

            _sender = sender;
            _recipient = recipient;
            _recipients = recipients;
            _recipientCounter = recipientCounter;

            _orgFrom = orgFrom;
            _orgTo = orgTo;
            _orgCc = orgCc;
            _orgSubject = orgSubject;

            /* Data which can't be set */
            // A copy: IPAddress.None and the other shared addresses are of a type that Mono can't serialize.
            _ipAddress = ipAddress == null ? null : new IPAddress(ipAddress.GetAddressBytes());
            _helo = helo;
            // Starts false and is only set later through FromDMZ.
            _fromDMZ = false;

            /* Implementation specific data */
            _rejectRecipientCount = rejectRecipientCount;

            _addressBook = null;

            _forkList = forkList;

            _pickupPath = pickupPath;
        }

        #endregion
        #region Interface Implementation

        #region ISmtpCommand

        public ProductTypeEnum ProductType
        {
            get { return _product; }
        }

        public SmtpCommandTypeEnum Type
        {
            get { return _type; }
        }

        public MailServerVersionEnum Version
        {
            get { return _version; }
        }

        public MessageTypeEnum MessageType
        {
            get
            {
                return _messageType;
            }
        }

        public IMessageOrigin MessageOrigin
        {
            get
            {
                return _messageOrigin;
            }
        }

        public SmtpCommandResultEnum Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public int RejectCode
        {
            get { return _rejectCode; }
            set { _rejectCode = value; }
        }

        public string RejectMessage
        {
            get { return _rejectMessage; }
            set { _rejectMessage = value; }
        }

        public TimeSpan RejectDelay
        {
            get { return _rejectDelay; }
            set { _rejectDelay = value; }
        }

        /// <summary>
        /// Default value: ProcessStatusEnum.Process
        /// </summary>
        public ProcessStatusEnum ProcessStatus
        {
            get { return _processStatus; }
            set { _processStatus = value; }
        }

        public int InstallationId
        {
            get
            {
                return _installationId;
            }
        }

        /// <summary>
        /// Gets or sets the ProcessDocument (use this instead of ProcessDocument)
        /// </summary>
        public IProcessDocument ProcessDocumentEx
        {
            // Never returns null: the first read creates an empty ProcessDocument and later reads
            // return that same instance.
            get
            {
                if (_processDocument == null)
                {
                    _processDocument = new ProcessDocument();
                }

                return _processDocument;
            }
            set
            {
                _processDocument = value;
            }
        }

        #endregion

        #region ISmtpCommandEx

        #region Data which can be set

        public IAlbeNixUser Sender
        {
            get { return _sender; }
        }

        public IAlbeNixUser Recipient
        {
            get { return _recipient; }
        }

        public IAlbeNixUserList Recipients
        {
            get { return _recipients; }
        }

        #endregion
        #region Data which can't be set

        public IPAddress IpAddress
        {
            get { return _ipAddress; }
        }

        public string Helo
        {
            get { return _helo; }
        }

        public string OrgFrom
        {
            get { return _orgFrom; }
        }

        public string OrgTo
        {
            get { return _orgTo; }
        }

        public string OrgCc
        {
            get { return _orgCc; }
        }

        public string OrgSubject
        {
            get { return _orgSubject; }
        }

        public bool FromDMZ
        {
            get { return _fromDMZ; }
            set { _fromDMZ = value; }
        }

        #endregion
        #region Implementation specific data

        public IAddressBook AddressBook
        {
            get { return _addressBook; }
            set { _addressBook = value; }
        }

        public int RejectRecipientCount
        {
            get { return _rejectRecipientCount; }
            set { _rejectRecipientCount = value; }
        }

        public int RecipientCounter
        {
            get { return _recipientCounter; }
            set { _recipientCounter = value; }
        }

        /// <summary>
        /// Never returns null: a list is created on first access when none was passed to the
        /// constructor.
        /// </summary>
        public IEmailMessageForkList ForkList
        {
            get
            {
                if (_forkList == null)
                {
                    _forkList = new EmailMessageForkList();
                }

                return _forkList;
            }
        }

        public string PickupPath
        {
            get { return _pickupPath; }
        }

        #endregion

        #endregion

        #region IDebugInformation

        public string DumpObjectProperties()
        {
            // Passes the base type so the dump covers the properties declared on SmtpCommand,
            // whichever subclass is being dumped.
            return DebugInformation.DumpObjectProperties(this, typeof(SmtpCommand));
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// A short identifier built from the hash of sender, recipient(s), client address, HELO and
        /// subject concatenated, for matching log lines of one command. Two commands with the same
        /// values give the same id, and the value comes from string.GetHashCode, so it is only
        /// comparable within one process run.
        /// </summary>
        public string ProcessId
        {
            get
            {

                try
                {
                    StringBuilder sb = new StringBuilder();

                    if (_sender != null)
                    {
                        sb.Append(_sender.EmailAddress.ToString());
                    }

                    if (_recipient != null)
                    {
                        sb.Append(_recipient.EmailAddress.ToString());
                    }

                    if (_recipients != null)
                    {
                        sb.Append(_recipients.ToRecipientList(false));
                    }

                    if (_ipAddress != null)
                    {
                        sb.Append(_ipAddress.ToString());
                    }

                    if (_helo != null)
                    {
                        sb.Append(_helo);
                    }

                    if (_orgSubject != null)
                    {
                        sb.Append(_orgSubject);
                    }

                    return sb.ToString().GetHashCode().ToString();
                }
                catch
                {
                    return "[Unknown]";
                }
            }
        }

        #endregion
    }
}
