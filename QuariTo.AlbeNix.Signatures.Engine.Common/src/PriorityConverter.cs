using System;
using System.Threading;

namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    /// <summary>
    /// Turns a priority setting (a ThreadPriority name such as "BelowNormal") into the thread priority.
    /// </summary>
    public static class PriorityConverter
    {
        public static ThreadPriority PriorityEnumStringToThreadPriority(string priority)
        {
            ThreadPriority result;
            return Enum.TryParse(priority, true, out result) ? result : ThreadPriority.Normal;
        }
    }
}
