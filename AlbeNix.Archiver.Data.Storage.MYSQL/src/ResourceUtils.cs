/*
 * Looks up localized strings in two embedded resource sets, German and English, and fills in %1 to
 * %8 placeholders. Every GetString overload ends in the three-argument culture version; the
 * overloads without a culture pass CurrentUICulture. That version uses the German set when the
 * culture name starts with "de" and the English set otherwise, then runs ResolveParams. A lookup
 * error or a missing key gives an empty string rather than an exception. GetCulture separately
 * turns a language name into a CultureInfo and falls back to English.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using QuariTo.AlbeNix.Archiver.Data.Storage.Resources;

namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    public static class ResourceUtils
    {
        /// <summary>
        /// Created when the type initializes and used for every culture whose name does not start
        /// with "de".
        /// </summary>
        private static ResourceManager rm_eng = new ResourceManager(
                "QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageEN",
                Assembly.GetExecutingAssembly()
                );
        private static ResourceManager rm_de = new ResourceManager(
                "QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageDE",
                Assembly.GetExecutingAssembly()
                );

        /// <summary>
        /// GetCultureInfo("de") returns the German culture. Any name for which GetCultureInfo
        /// throws, including null, leaves r null, and the finally block then sets English.
        /// </summary>
        public static CultureInfo GetCulture(string langugage)
        {
            CultureInfo r = null;
            try
            {
                r = CultureInfo.GetCultureInfo(langugage);
            }
            catch { }
            finally
            {
                if (r == null)
                {
                    // unknown language, fall back to English
                    r = CultureInfo.GetCultureInfo("en");
                }
            }
            return r;
        }

        public static string GetString(string id)
        {
            // if runtime language not supported, use default or ENGLISH
            return GetString(id, new object[] { });
        }

        /// <summary>
        /// Wraps the single value in an array. A caller who passes an object[] here reaches the
        /// object[] overload instead.
        /// </summary>
        public static string GetString(string id, object param1)
        {
            return GetString(CultureInfo.CurrentUICulture, id, new object[] { param1 });
        }

        public static string GetString(string id, object[] param)
        {
            return GetString(CultureInfo.CurrentUICulture, id, param);
        }

        public static string GetString(System.Globalization.CultureInfo culture, string id)
        {
            // if runtime language not supported, use default or ENGLISH
            return GetString(culture, id, new object[] { });
        }

        public static string GetString(System.Globalization.CultureInfo culture, string id, object param1)
        {
            return GetString(culture, id, new object[] { param1 });
        }

        /// <summary>
        /// The culture only chooses the resource set. GetString(id) on a ResourceManager then
        /// resolves the string with the thread's current UI culture within that set.
        /// </summary>
        public static string GetString(System.Globalization.CultureInfo culture, string id, object[] param)
        {
            string result = "";

            try
            {
                // For "de-AT" the first two characters are "de", so the German set is used. The
                // invariant culture has an empty name and goes to English. A null culture throws,
                // the exception is caught, and result stays "".
                switch (culture.Name.Length >= 2 ? culture.Name.Substring(0, 2) : culture.Name)
                {
                    case "de":
                        result = rm_de.GetString(id);
                        break;
                    default:
                        result = rm_eng.GetString(id);
                        break;
                }
            }
            catch { }
            finally
            {
                // ResourceManager.GetString returns null for a missing key; that becomes empty.
                // This block runs even after an exception, so parameters are always applied.
                if (result == null)
                    result = string.Empty;
                result = ResolveParams(result, param);
            }
            return result;
        }

        /// <summary>
        /// Replaces %1 to %8 in order and ignores any parameters after the eighth. Because
        /// replacement runs in sequence, a first parameter of "%2" is itself replaced by the second
        /// parameter. A null array or a null element throws, and the method then returns "".
        /// </summary>
        private static string ResolveParams(string str, object[] paramlist)
        {
            string result = str;

            try
            {
                // For example, "File %1 of %2" with {3, 10} becomes "File 3 of 10".
                if (paramlist.Length > 0)
                    result = result.Replace("%1", paramlist[0].ToString());

                if (paramlist.Length > 1)
                    result = result.Replace("%2", paramlist[1].ToString());

                if (paramlist.Length > 2)
                    result = result.Replace("%3", paramlist[2].ToString());

                if (paramlist.Length > 3)
                    result = result.Replace("%4", paramlist[3].ToString());

                if (paramlist.Length > 4)
                    result = result.Replace("%5", paramlist[4].ToString());

                if (paramlist.Length > 5)
                    result = result.Replace("%6", paramlist[5].ToString());

                if (paramlist.Length > 6)
                    result = result.Replace("%7", paramlist[6].ToString());

                if (paramlist.Length > 7)
                    result = result.Replace("%8", paramlist[7].ToString());

                return result;
            }
            catch { }

            return "";
        }

    }
}
