/*
 * Stores an email address as the PPOSUserOverride value under one Windows user's HKLM ProfileList
 * key, with the user chosen by SID. Main parses the switches, defaults the SID to the current
 * user, and requires an email. Every failure is caught and printed, and the process still ends
 * normally.
 */
using System;

namespace AlbeNix.Signatures.Client.Configure
{
    class Program
    {
        static void Main(string[] args)
        {
            var User = (string)null;
            var Email = (string)null;
            try
            {
                // The first character of each argument is not checked, so "/e" and "-e" both work.
                // The next letter selects the option in any case, and the rest is the value:
                // "/Ex@y" gives "x@y". One-character arguments are skipped.
                foreach (var arg in args)
                    if (arg.Length > 1)
                        switch (arg.Substring(1, 1).ToLower())
                        {
                            case "u": User = arg.Substring(2); break;
                            case "e": Email = arg.Substring(2); break;
                            // Any unknown letter prints help and stops before the registry is
                            // touched.
                            default: ShowHelp(); return;
                        }
                // Without /u, the SID of the account running the process is used.
                if (string.IsNullOrEmpty(User))
                    User = System.Security.Principal.WindowsIdentity.GetCurrent().User.ToString();
                if (string.IsNullOrEmpty(Email))
                {
                    ShowHelp();
                    return;
                }
                // A null key means no profile exists for that SID, so it is turned into an
                // exception for the catch below.
                using (var root = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\{0}", User), true))
                    if (root != null)
                    {
                        root.SetValue("PPOSUserOverride", Email);
                        Console.WriteLine("Email address '{0}' set for user '{1}'.", Email, User);
                        Console.WriteLine();
                    }
                    else
                        throw new Exception(string.Format(@"SID '{0}' not found in HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList", User));
            }
            catch (Exception exception)
            {
                Console.WriteLine("An error occured while trying to update the email address.");
                Console.WriteLine("Error:{0}", exception.Message);
                Console.WriteLine();
            } 
        }

        private static void ShowHelp()
        {
            Console.WriteLine("AlbeNix.Signatures.Client.Configure.exe");
            Console.WriteLine();
            Console.WriteLine("Parameters:");
            Console.WriteLine("/u[user sid] (Optional)");
            Console.WriteLine("/e[email address]");
            Console.WriteLine();
            Console.WriteLine("Example:");
            Console.WriteLine("AlbeNix.Signatures.Client.Configure.exe /emyemail@mycompany.com");
            Console.WriteLine("AlbeNix.Signatures.Client.Configure.exe /uS-1-5-21-1825937364-2702712151-806057526-500 /emyemail@mycompany.com");
            Console.WriteLine();
        }
    }
}
