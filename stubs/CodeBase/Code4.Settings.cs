// Stand-in for the CodeBase (c4dll) .NET wrapper, which no registry serves: the settings the
// migration (QuariTo.AlbeNix.Email.Migration) sets on the engine object, and the tables it has open (closed by closeAll).
using System.Collections.Generic;

namespace CodeBase
{
    public partial class Code4
    {
        public int autoOpen = 1, optimize, compatibility, errOff, accessMode, readOnly, readLock;
        public int lockAttempts, lockDelay, lockEnforce;
        internal readonly List<Data4> opened = new List<Data4>();

        public void logOpenOff() { }

        public int closeAll()
        {
            foreach (Data4 d in opened.ToArray()) d.close();
            return 0;
        }

        /// <summary>Releases the engine; the tables must be closed again before it is used.</summary>
        public int initUndo() { return closeAll(); }
    }
}
