/*
 * Resolves a SID string to its account name through the Windows LookupAccountSid function. The
 * string is converted to binary SID form, and the function is called once with small buffers. If
 * it reports that they are too short, they are enlarged to the sizes it returned and the call is
 * made once more. Any failure yields false.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace QuariTo.AlbeNix.Signatures.Profiles
{
	public static class Interop
	{
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the error code; each cch argument
        /// carries a buffer size in and the required size back.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool LookupAccountSid(
            string lpSystemName,
            [MarshalAs(UnmanagedType.LPArray)]
            byte[] Sid,
            StringBuilder lpName,
            ref uint cchName,
            StringBuilder ReferencedDomainName,
            ref uint cchReferencedDomainName,
            out SID_NAME_USE peUse);

        /// <summary>
        /// Values start at 1 and rise by one in declared order; the received value is not read.
        /// </summary>
        enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        const int NO_ERROR = 0;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Only the account name is returned; the domain name is fetched but discarded. A null or
        /// malformed sid makes the SecurityIdentifier constructor throw, which the catch turns into
        /// false.
        /// </summary>
        public static bool TryGetLocalAccountName(string sid, out string userName)
        {
            userName = null;

            try
            {
                StringBuilder name = new StringBuilder();
                // Starts at the StringBuilder default capacity of 16, so longer names rely on the
                // retry.
                uint cchName = (uint)name.Capacity;
                StringBuilder referencedDomainName = new StringBuilder();
                uint cchReferencedDomainName = (uint)referencedDomainName.Capacity;
                SecurityIdentifier si = new SecurityIdentifier(sid);
                SID_NAME_USE sidUse;

                byte[] bsid = new byte[si.BinaryLength];
                si.GetBinaryForm(bsid, 0);

                int err = NO_ERROR;

                {
                    // A null system name makes the lookup run on the local computer.
                    if (!LookupAccountSid(null, bsid,
                                         name, ref cchName,
                                         referencedDomainName, ref cchReferencedDomainName,
                                         out sidUse))
                    {
                        err = Marshal.GetLastWin32Error();

                        if (err == ERROR_INSUFFICIENT_BUFFER)
                        {
                            // After a too-short call, both cch values hold the required sizes; the
                            // retry happens only once.
                            name.EnsureCapacity((int)cchName);
                            referencedDomainName.EnsureCapacity((int)cchReferencedDomainName);
                            err = NO_ERROR;

                            if (!LookupAccountSid(null, bsid,
                                                  name, ref cchName,
                                                  referencedDomainName, ref cchReferencedDomainName,
                                                  out sidUse))
                            {
                                err = Marshal.GetLastWin32Error();
                            }
                        }
                    }
                }

                // err stays zero only when the first call or the retry succeeds.
                if (err == NO_ERROR)
                {
                    userName = name.ToString();
                }
            }
            catch
            {
            }

            // A name that resolves to an empty string also gives false.
            return !String.IsNullOrEmpty(userName);
        }
    }
}
