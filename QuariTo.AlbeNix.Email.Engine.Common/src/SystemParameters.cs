/*
 * Reads per-installation system parameters from an ESENT table named SystemParameters, keyed by
 * installation id and name. The string overload does the lookup and returns the default when no
 * row matches. The int, bool and string-array overloads convert that text and fall back to their
 * own defaults.
 */
using System;
using System.Text;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public static class SystemParameters
    {
        public static bool GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, bool def)
        {
            // True only when the value parses to exactly 1: "1" gives true, "2" gives false, and
            // an unparsable value gives def.
            return (GetSystemParameter(dsm, installation, name, (def) ? 1 : 0) == 1) ? true : false;
        }

        public static int GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, int def)
        {
            int res = 0;
            // The default travels as text, so a missing row parses back to def. Unparsable text
            // also falls back to def.
            if (!Int32.TryParse(GetSystemParameter(dsm, installation, name, def.ToString()), out res))
            {
                res = def;
            }

            return res;
        }

        public static string[] GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, string[] def)
        {
            string[] res = def;
            // Passing null as the default means a missing row or an empty value returns def; "a|b"
            // gives ["a", "b"].
            String split = GetSystemParameter(dsm, installation, name, (string)null);
            if (!String.IsNullOrEmpty(split))
            {
                res = split.Split('|');
            }

            return res;
        }

        public static string GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, string def)
        {
            using (IDataSession session = dsm.GetSession())
            {
                using (IDataTable table = session.GetTable("SystemParameters"))
                {
                    // Seeks on the INSTALLATION_NAME index with a two-part key: the installation
                    // id first, then the name as ASCII. Without an exact match, the method falls
                    // through and returns def.
                    Api.JetSetCurrentIndex(session.Id, table.Id, "INSTALLATION_NAME");
                    Api.MakeKey(session.Id, table.Id, installation.Id, MakeKeyGrbit.NewKey);
                    Api.MakeKey(session.Id, table.Id, name, Encoding.ASCII, MakeKeyGrbit.None);
                    if (Api.TrySeek(session.Id, table.Id, SeekGrbit.SeekEQ))
                    {
                        ColumnInfo column = table.GetColumnByName("Value");
                        // The stored value is read as Unicode text, although the key name was
                        // encoded as ASCII.
                        return Api.RetrieveColumnAsString(session.Id, table.Id, column.Columnid, Encoding.Unicode);
                    }
                }
            }

            return def;
        }

        public static string[] OUTOFOFFICE_CONSTANTS = new string[] { "Out of Office AutoReply:", "Automatic reply:" };
    }
}
