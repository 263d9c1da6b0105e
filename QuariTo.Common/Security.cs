using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Microsoft.Win32;

namespace QuariTo.Common
{
    /// <summary>
    /// Windows account checks used by the administration consoles.
    /// </summary>
    public static class Security
    {
        public static bool CurrentUserIsAdministrator()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// True when the given account is a local administrator; false when it cannot be resolved.
        /// </summary>
        public static bool UserIsAdministrator(IDomainUser user)
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            if (new DomainUser(current.Name).Hash == user.Hash) return CurrentUserIsAdministrator();
            try
            {
                using (WindowsIdentity id = new WindowsIdentity(string.IsNullOrEmpty(user.Domain) ? user.User : user.User + "@" + user.Domain))
                    return new WindowsPrincipal(id).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Checks a user name ("DOMAIN\user", "user@domain" or "user") and password with a Windows
        /// logon; false where the logon is refused or not available.
        /// </summary>
        public static bool Authenticate(string userName, string password)
        {
            DomainUser du = new DomainUser(userName);
            try
            {
                IntPtr token;
                if (!LogonUser(du.User, string.IsNullOrEmpty(du.Domain) ? "." : du.Domain, password, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, out token))
                    return false;
                CloseHandle(token);
                return true;
            }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        /// <summary>
        /// The console's internal (installation administrator) login: true when the password is the
        /// internal password that the installation stored, encrypted, in HKLM\SOFTWARE\QuariTo
        /// InternalLogin. With none stored, or an empty password, every password is refused.
        /// </summary>
        public static bool IsInternalLogin(string password)
        {
            if (string.IsNullOrEmpty(password)) return false;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\QuariTo"))
                {
                    string stored = key == null ? null : key.GetValue("InternalLogin") as string;
                    return !string.IsNullOrEmpty(stored) && Encryption.DecryptString(stored) == password;
                }
            }
            catch (System.Security.Cryptography.CryptographicException) { return false; }
            catch (FormatException) { return false; }
        }

        private const int LOGON32_LOGON_NETWORK = 3;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
