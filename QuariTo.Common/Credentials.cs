using System;

namespace QuariTo.Common
{
    [Serializable]
    public class Credentials : ICredentials
    {
        private CredentialsTypeEnum _type;
        private string _userName = "";
        private string _password = "";

        public Credentials() { }

        public Credentials(CredentialsTypeEnum type, string userName, string password)
        {
            _type = type;
            _userName = userName ?? "";
            _password = password ?? "";
        }

        public CredentialsTypeEnum Type { get { return _type; } set { _type = value; } }
        public string UserName { get { return _userName; } set { _userName = value; } }
        public string Password { get { return _password; } set { _password = value; } }

        /// <summary>The domain part of a "DOMAIN\user" or "user@domain" name, else "".</summary>
        public string Domain
        {
            get
            {
                int i = _userName.IndexOf('\\');
                if (i >= 0) return _userName.Substring(0, i);
                i = _userName.IndexOf('@');
                return i >= 0 ? _userName.Substring(i + 1) : "";
            }
        }

        /// <summary>The name as "DOMAIN\user".</summary>
        public string DomainAndUserName
        {
            get
            {
                if (_userName.IndexOf('\\') >= 0) return _userName;
                int i = _userName.IndexOf('@');
                return i >= 0 ? string.Format("{0}\\{1}", _userName.Substring(i + 1), _userName.Substring(0, i)) : _userName;
            }
        }

        /// <summary>
        /// A single encrypted string holding the type, user name and password; GetCredentials
        /// reads it back.
        /// </summary>
        public string Descriptor
        {
            get { return Encryption.EncryptString(string.Format("{0}\n{1}\n{2}", (int)_type, _userName, _password)); }
        }

        public static ICredentials GetCredentials(string descriptor)
        {
            string[] parts = Encryption.DecryptString(descriptor).Split(new char[] { '\n' }, 3);
            if (parts.Length != 3) throw new ArgumentException("Invalid credentials descriptor", "descriptor");
            return new Credentials((CredentialsTypeEnum)int.Parse(parts[0]), parts[1], parts[2]);
        }
    }
}
