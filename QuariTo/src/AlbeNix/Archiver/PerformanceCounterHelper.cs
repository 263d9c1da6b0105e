/*
 * Maps English performance counter names to the names of the installed language, using the Perflib
 * registry tables loaded once by the static constructor. The '009' subkey supplies English name to
 * index, every other subkey supplies index to local name, and a lookup chains the two. A name not
 * found comes back unchanged. A registry failure leaves the tables empty or partly filled, so
 * lookups fall back to the input.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Archiver
{
    public static class PerformanceCounterHelper
    {
        private const string REG_PATH = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Perflib";
        private const string ENG = "009";

        /// <summary>
        /// English name to counter index.
        /// </summary>
        private static readonly Dictionary<string, int>  Engs;
        /// <summary>
        /// Counter index to localized name, merged from all non-English subkeys. The first entry
        /// for an index wins, because a duplicate Add throws and is ignored.
        /// </summary>
        private static readonly Dictionary<int, string>  Locals;

        /// <summary>
        /// If Engs maps counterName to index n and Locals holds n, Locals[n] is returned; otherwise
        /// counterName itself.
        /// </summary>
        public static string GetLocalizedCounterName(string counterName)
        {
            if (Engs.ContainsKey(counterName) && Locals.ContainsKey(Engs[counterName]))
            {
                return Locals[Engs[counterName]];
            }
            else
            {
                return counterName;
            }
        }

        static PerformanceCounterHelper()
        {
            Engs = new Dictionary<string, int>();
            Locals = new Dictionary<int, string>();

            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_PATH);
                if (null == rk)
                {
                    return;
                }

                string[] names = rk.GetSubKeyNames();

                foreach (string name in names)
                {
                    Microsoft.Win32.RegistryKey sub = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_PATH + "\\" + name);
                    if (null == sub)
                    {
                        return;
                    }

                    // Counter is a multi-string of alternating entries: index text, then name.
                    // Stepping by two reads each pair. A trailing odd entry or an index that does
                    // not parse throws inside the inner try and is skipped.
                    string[] val = (string[])sub.GetValue("Counter");

                    if (name == ENG)
                    {
                        for (int i = 0; i < val.Length; i += 2)
                        {
                            try
                            {
                                Engs.Add(val[i + 1], int.Parse(val[i]));
                            }
                            catch
                            {
                                // do nothing
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < val.Length; i += 2)
                        {
                            try
                            {
                                Locals.Add(int.Parse(val[i]), val[i + 1]);
                            }
                            catch
                            {
                                // do nothing
                            }

                        }
                    }
                }
            }
            catch
            {
                //Do nothing...just fails....
            }
        }
    }
}
