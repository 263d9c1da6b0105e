using System;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public enum PlatformTypeEnum
    {
        x86 = 0,
        x64 = 1,
        X64 = x64,
    }

    /// <summary>
    /// The bitness of this process, which picks the 32- or 64-bit native library to call.
    /// </summary>
    public static class PlatformDetection
    {
        public static PlatformTypeEnum Platform
        {
            get { return IntPtr.Size == 8 ? PlatformTypeEnum.x64 : PlatformTypeEnum.x86; }
        }
    }
}
