using System;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    /// <summary>
    /// An e-mail address, given as "addr", "&lt;addr&gt;" or "Display Name &lt;addr&gt;". A
    /// string without '@' (e.g. a bare domain) is kept whole as the address.
    /// </summary>
    [Serializable]
    public class EmailAddress : IEmailAddress
    {
        private string _address = "";
        private string _displayName = "";
        private RecipientDsnRequestedEnum _reports = RecipientDsnRequestedEnum.DEFAULT;

        public EmailAddress() { }

        public EmailAddress(string emailAddress)
        {
            Parse(emailAddress);
        }

        public EmailAddress(string displayName, string emailAddress)
        {
            Parse(emailAddress);
            if (!string.IsNullOrEmpty(displayName)) _displayName = displayName.Trim().Trim('"').Trim();
        }

        /// <summary>An address with the DSN notifications its recipient asked for; any flags enum with
        /// the RFC 3461 bits (success 1, failure 2, delay 4, never 8) is taken, as the mail servers' own.</summary>
        public EmailAddress(string emailAddress, Enum reports)
        {
            Parse(emailAddress);
            _reports = (RecipientDsnRequestedEnum)Convert.ToInt32(reports);
        }

        private void Parse(string s)
        {
            s = (s ?? "").Trim();
            int lt = s.LastIndexOf('<');
            int gt = lt < 0 ? -1 : s.IndexOf('>', lt);
            if (lt >= 0 && gt > lt)
            {
                _displayName = s.Substring(0, lt).Trim().Trim('"').Trim();
                s = s.Substring(lt + 1, gt - lt - 1).Trim();
            }
            if (s.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase)) s = s.Substring(7);
            _address = s;
        }

        public string Address
        {
            get { return _address; }
            set { Parse(value); }
        }

        [XmlIgnore]
        public int AddressHash
        {
            get { return StringUtils.GetHashCode32(_address.ToLower()); }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value ?? ""; }
        }

        [XmlIgnore]
        public int DomainHash
        {
            get { return StringUtils.GetHashCode32(EmailDomain.ToLower()); }
        }

        [XmlIgnore]
        public string EmailDomain
        {
            get
            {
                int at = _address.LastIndexOf('@');
                return at < 0 ? _address : _address.Substring(at + 1);
            }
        }

        [XmlIgnore]
        public string EmailLocalPart
        {
            get
            {
                int at = _address.LastIndexOf('@');
                return at < 0 ? "" : _address.Substring(0, at);
            }
        }

        /// <summary>
        /// True for the null reverse path and for postmaster / mailer-daemon senders.
        /// </summary>
        [XmlIgnore]
        public bool IsPostmaster
        {
            get
            {
                if (_address.Length == 0) return true;
                string local = EmailLocalPart.ToLower();
                return local == "postmaster" || local == "mailer-daemon";
            }
        }

        public RecipientDsnRequestedEnum Reports
        {
            get { return _reports; }
            set { _reports = value; }
        }

        public System.Net.Mail.MailAddress ToMailAddress()
        {
            return new System.Net.Mail.MailAddress(_address, _displayName);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(_displayName) ? _address : string.Format("\"{0}\" <{1}>", _displayName, _address);
        }
    }
}
