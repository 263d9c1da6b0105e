/*
 * Creates and applies binary deltas through the Windows patch API. Create writes a delta file that
 * describes how to turn the original file into the new one, and Merge rebuilds the new file from
 * the original plus that delta. The three paths, the flag words and Overwrite are set through the
 * constructor and properties before either call. Create reads only CreateFlags and Merge reads
 * only MergeFlags. Each method checks that its two inputs exist, then deletes or refuses an
 * existing output according to Overwrite, and turns a false native return into an exception built
 * from the last Win32 error.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using QuariTo.AlbeNix.Archiver;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    public class DeltaCompression
    {
        // CreateFlags
        public const uint PATCH_OPTION_USE_BEST               = 0x00000000;
        public const uint PATCH_OPTION_USE_LZX_BEST           = 0x00000003;
        public const uint PATCH_OPTION_USE_LZX_A              = 0x00000001;
        public const uint PATCH_OPTION_USE_LZX_B              = 0x00000002;
        public const uint PATCH_OPTION_USE_LZX_LARGE          = 0x00000004;
        public const uint PATCH_OPTION_NO_BINDFIX             = 0x00010000;
        public const uint PATCH_OPTION_NO_LOCKFIX             = 0x00020000;
        public const uint PATCH_OPTION_NO_REBASE              = 0x00040000;
        public const uint PATCH_OPTION_FAIL_IF_SAME_FILE      = 0x00080000;
        public const uint PATCH_OPTION_FAIL_IF_BIGGER         = 0x00100000;
        public const uint PATCH_OPTION_NO_CHECKSUM            = 0x00200000;
        public const uint PATCH_OPTION_NO_RESTIMEFIX          = 0x00400000;
        public const uint PATCH_OPTION_NO_TIMESTAMP           = 0x00800000;
        public const uint PATCH_OPTION_SIGNATURE_MD5          = 0x01000000;
        public const uint PATCH_OPTION_RESERVED1              = 0x80000000;
        public const uint PATCH_OPTION_VALID_FLAGS            = 0x80FF0007;
        public const uint PATCH_SYMBOL_NO_IMAGEHLP            = 0x00000001;
        public const uint PATCH_SYMBOL_NO_FAILURES            = 0x00000002;
        public const uint PATCH_SYMBOL_UNDECORATED_TOO        = 0x00000004;
        public const uint PATCH_SYMBOL_RESERVED1              = 0x80000000;

        // MergeFlags
        public const uint APPLY_OPTION_FAIL_IF_EXACT          = 0x00000001;
        public const uint APPLY_OPTION_FAIL_IF_CLOSE          = 0x00000002;
        public const uint APPLY_OPTION_TEST_ONLY              = 0x00000004;
        /// <summary>
        /// Mask of the three apply options above: 0x1 | 0x2 | 0x4 = 0x7.
        /// </summary>
        public const uint APPLY_OPTION_VALID_FLAGS            = 0x00000007;

        private string orgFileName;
        private string newFileName;
        private string deltaFileName;

        /// <summary>
        /// Starts at 0, which equals PATCH_OPTION_USE_BEST, so a Create call with CreateFlags never
        /// set passes that option to the native call.
        /// </summary>
        private uint createFlags;
        /// <summary>
        /// Exposed as the MergeFlags property and passed only to ApplyPatchToFile; 0 sets none of
        /// the APPLY_OPTION bits.
        /// </summary>
        private uint applyFlags;

        /// <summary>
        /// Governs the output of each direction: the delta file in Create and the new file in
        /// Merge. When false, an existing output is an error.
        /// </summary>
        private bool overwrite;

        /// <summary>
        /// SetLastError lets the failure branch in Create read the native error code, and the W
        /// entry point matches the LPWStr marshalling of the paths.
        /// </summary>
        [DllImport("mspatchc.dll", EntryPoint="CreatePatchFileW", SetLastError=true)]
        private extern static bool CreatePatchFile(
                                        [MarshalAs(UnmanagedType.LPWStr)]string oldFile,
                                        [MarshalAs(UnmanagedType.LPWStr)]string newFile,
                                        [MarshalAs(UnmanagedType.LPWStr)]string diffFile,
                                        [MarshalAs(UnmanagedType.U4)]uint optionFlags,
                                        IntPtr optionData);

        /// <summary>
        /// Takes the delta first and the original second, unlike CreatePatchFile's old, new, delta
        /// order, and Merge passes them in this order.
        /// </summary>
        [DllImport("mspatcha.dll", EntryPoint="ApplyPatchToFileW", SetLastError=true)]
        private extern static bool ApplyPatchToFile(
                                        [MarshalAs(UnmanagedType.LPWStr)]string diffFile,
                                        [MarshalAs(UnmanagedType.LPWStr)]string oldFile,
                                        [MarshalAs(UnmanagedType.LPWStr)]string newFile,
                                        [MarshalAs(UnmanagedType.U4)]uint applyOptions);



        public DeltaCompression(string orgFileName, string newFileName, string deltaFileName)
        {
            this.deltaFileName = deltaFileName;
            this.orgFileName = orgFileName;
            this.newFileName = newFileName;
        }

        public string OriginalFileName
        {
            get { return orgFileName; }
            set { orgFileName = value; }
        }

        public string NewFileName
        {
            get { return newFileName; }
            set { newFileName = value; }
        }

        public string DeltaFileName
        {
            get { return deltaFileName; }
            set { deltaFileName = value; }
        }

        public uint CreateFlags
        {
            get { return createFlags; }
            set { createFlags = value; }
        }

        public uint MergeFlags
        {
            get { return applyFlags; }
            set { applyFlags = value; }
        }

        public bool Overwrite
        {
            get { return overwrite; }
            set { overwrite = value; }
        }



        public void Create()
        {
            if (!File.Exists(orgFileName))
                throw new FileNotFoundException("File not found", orgFileName);

            if (!File.Exists(newFileName))
                throw new FileNotFoundException("File not found", newFileName);

            // An existing delta is deleted first when Overwrite is set; otherwise Create throws
            // here, before any native call.
            if (File.Exists(deltaFileName))
            {
                if (overwrite)
                    File.Delete(deltaFileName);
                else
                    throw new Exception(String.Format("Delta file '{0}' already exists.", deltaFileName));
            }

            // IntPtr.Zero passes no extra option data. On a false return, the last Win32 error
            // becomes an HRESULT and ThrowExceptionForHR raises the matching exception.
            if (!CreatePatchFile(orgFileName, newFileName, deltaFileName, createFlags, IntPtr.Zero))
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
        }

        public void Merge()
        {
            if (!File.Exists(deltaFileName))
                throw new FileNotFoundException("File not found", deltaFileName);

            if (!File.Exists(orgFileName))
                throw new FileNotFoundException("File not found", orgFileName);

            // Here the new file is the output, so it is the one deleted or refused, and a refusal
            // throws before the patch is applied.
            if (File.Exists(newFileName))
            {
                if (overwrite)
                    File.Delete(newFileName);
                else
                    throw new Exception(String.Format("File '{0}' already exists.", newFileName));
            }

            if (!ApplyPatchToFile(deltaFileName, orgFileName, newFileName, applyFlags))
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
        }
    }
}
