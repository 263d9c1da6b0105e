/*
 * Reads per-installation settings from the SystemParameters table of an ESENT database, returning
 * a caller default when no row matches. The string overload does the lookup and reads the Value
 * column as Unicode text. The bool, int and array overloads, and the generic one for other types,
 * go through it and convert the text. The CultureInfo overload repeats the seek itself, so a
 * culture name that fails to load also yields the default.
 */
using QuariTo.Data.Common;
using System;
using System.Text;
using Microsoft.Isam.Esent.Interop;
using System.Globalization;

namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    public static class SystemParameters
    {
        public static bool GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, bool def)
        {
            // True only when the stored text parses to exactly 1. The default is passed as 1 or 0,
            // so a missing row, or text such as "true" that fails integer parsing, gives back the
            // default.
            return GetSystemParameter(dsm, installation, name, def ? 1 : 0) == 1;
        }

        public static int GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, int def)
        {
            int result = 0;
            // The default travels down as text, so a missing row parses straight back to it;
            // stored text that isn't an integer, such as "25a", also yields def.
            if (!Int32.TryParse(GetSystemParameter(dsm, installation, name, def.ToString()), out result))
            {
                result = def;
            }
            return result;
        }

        public static string[] GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, string[] def)
        {
            string[] result = def;
            // A null default lets both a missing row and an empty value keep def; "a|b" gives two
            // entries.
            string value = GetSystemParameter(dsm, installation, name, (string)null);
            if (!String.IsNullOrEmpty(value))
            {
                result = value.Split('|');
            }

            return result;
        }

        public static string GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, string def)
        {
            using (IDataSession session = dsm.GetSession())
            {
                using (IDataTable table = session.GetTable("SystemParameters"))
                {
                    // The installation id starts a new key and the ASCII name is appended to it,
                    // so the equality seek matches only the row holding both.
                    Api.JetSetCurrentIndex(session.Id, table.Id, "INSTALLATION_NAME");

                    Api.MakeKey(session.Id, table.Id, installation.Id, MakeKeyGrbit.NewKey);
                    Api.MakeKey(session.Id, table.Id, name, ASCIIEncoding.ASCII, MakeKeyGrbit.None);

                    if (Api.TrySeek(session.Id, table.Id, SeekGrbit.SeekEQ))
                    {
                        ColumnInfo info = table.GetColumnByName("Value");
                        return Api.RetrieveColumnAsString(session.Id, table.Id, info.Columnid, ASCIIEncoding.Unicode);
                    }
                }
            }

            return def;
        }

        public static T GetSystemParameter<T>(IDataSessionManager dsm, IInstallation installation, string name, T def)
        {
            if (typeof(T) == typeof(CultureInfo))
                return (T)(object)GetSystemParameter(dsm, installation, name, (CultureInfo)(object)def);
            if (typeof(T) == typeof(bool))
                return (T)(object)GetSystemParameter(dsm, installation, name, (bool)(object)def);
            // Remaining types convert with the invariant culture, so "1.5" reads as 1.5 for
            // double; text that cannot convert throws instead of returning def.
            string value = GetSystemParameter(dsm, installation, name, (string)null);
            return value == null ? def : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static CultureInfo GetSystemParameter(IDataSessionManager dsm, IInstallation installation, string name, CultureInfo def)
        {
            using (IDataSession session = dsm.GetSession())
            {
                using (IDataTable table = session.GetTable("SystemParameters"))
                {
                    Api.JetSetCurrentIndex(session.Id, table.Id, "INSTALLATION_NAME");

                    Api.MakeKey(session.Id, table.Id, installation.Id, MakeKeyGrbit.NewKey);
                    Api.MakeKey(session.Id, table.Id, name, ASCIIEncoding.ASCII, MakeKeyGrbit.None);

                    if (Api.TrySeek(session.Id, table.Id, SeekGrbit.SeekEQ))
                    {
                        ColumnInfo info = table.GetColumnByName("Value");
                        try
                        {
                            return CultureInfo.GetCultureInfo(Api.RetrieveColumnAsString(session.Id, table.Id, info.Columnid, ASCIIEncoding.Unicode));
                        }
                        catch { }
                    }
                }
            }

            return def;
        }
    }
}
