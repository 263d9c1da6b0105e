using System;
using System.DirectoryServices;
using QuariTo.Common;

namespace QuariTo.ActiveDirectory
{
    /// <summary>
    /// User name, password and bind method for a directory; null credentials mean the identity
    /// of the process.
    /// </summary>
    public interface ILdapCredentials
    {
        string UserName { get; }
        string Password { get; }
        AuthenticationTypes Authentication { get; }
        /// <summary>An encrypted string that GetCredentials turns back into the credentials.</summary>
        string Descriptor { get; }
    }

    [Serializable]
    public class LdapCredentials : ILdapCredentials
    {
        public LdapCredentials()
        {
            UserName = "";
            Password = "";
            Authentication = AuthenticationTypes.Secure;
        }

        public LdapCredentials(string userName, string password, AuthenticationTypes authentication)
        {
            UserName = userName ?? "";
            Password = password ?? "";
            Authentication = authentication;
        }

        public string UserName { get; set; }
        public string Password { get; set; }
        public AuthenticationTypes Authentication { get; set; }

        public string Descriptor
        {
            get { return Encryption.EncryptString(String.Format("{0}\n{1}\n{2}", (int)Authentication, UserName, Password)); }
        }

        public static ILdapCredentials GetCredentials(string descriptor)
        {
            string[] parts = Encryption.DecryptString(descriptor).Split(new char[] { '\n' }, 3);
            if (parts.Length != 3)
                throw new ArgumentException("Invalid credentials descriptor", "descriptor");
            return new LdapCredentials(parts[1], parts[2], (AuthenticationTypes)Int32.Parse(parts[0]));
        }
    }
}
