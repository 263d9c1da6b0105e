/*
 * Looks up localized message strings from two embedded resource sets, English and German, and
 * fills in numbered placeholders. Every GetString overload ends in the one taking a culture, an id
 * and a parameter array. Overloads without a culture use CurrentUICulture, and those without
 * parameters pass an empty array. A missing string becomes empty before ResolveParams replaces %1
 * to %8. GetCulture separately turns a language name into a CultureInfo.
 */
namespace QuariTo.AlbeNix.Archiver.Data.Storage
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;

    public static class ResourceUtils
    {
        /// <summary>
        /// A null or rejected name makes GetCultureInfo throw; the inner catch swallows it and the
        /// finally block substitutes the en culture, so the result is never null.
        /// </summary>
        public static CultureInfo GetCulture(string langugage )
        {
            CultureInfo ci = null;
            try
            {
                //set culture
                try
                {
                    ci = System.Globalization.CultureInfo.GetCultureInfo(langugage);
                }
                catch
                {
                }
            }
            finally
            {
                if (ci == null)
                {
                    ci = CultureInfo.GetCultureInfo("en");
                }
            }
            return ci; 
        }
        public static string GetString(string id)
        {
            // Resolves to the object[] overload, so the current UI culture is used.
            return ResourceUtils.GetString(id, new object[0]);
        }

        public static string GetString(string id, object param1)
        {
            // The single argument becomes %1.
            return ResourceUtils.GetString(CultureInfo.CurrentUICulture, id, new object[] { param1 });
        }

        public static string GetString(string id, object[] param)
        {
            return ResourceUtils.GetString(CultureInfo.CurrentUICulture, id, param);
        }

        public static string GetString(CultureInfo culture, string id)
        {
            return ResourceUtils.GetString(culture, id, new object[0]);
        }

        public static string GetString(CultureInfo culture, string id, object param1)
        {
            return ResourceUtils.GetString(culture, id, new object[] { param1 });
        }

        public static string GetString(CultureInfo culture, string id, object[] param)
        {
            string str = "";
            try
            {
                //resolve string
                try
                {
                    // Example: de-AT gives de and the German set, while fr-FR falls to default and
                    // English. A null culture, or a name shorter than two characters such as the
                    // invariant culture's empty name, throws, and the catch uses English.
                    switch (culture.Name.Substring(0,2))
                    {
                        case "en":
                            str = ResourceUtils.rm_eng.GetString(id);
                            break;

                        case "de":
                            str = ResourceUtils.rm_de.GetString(id);
                            break;

                        default:
                            str = ResourceUtils.rm_eng.GetString(id);
                            break;
                    }
                }
                catch
                {
                    str = ResourceUtils.rm_eng.GetString(id);
                }
            }
            finally
            {
                // ResourceManager.GetString returns null for an unknown id; that becomes an empty
                // string before placeholders are resolved.
                if (str == null)
                {
                    str = string.Empty;
                }
                str = ResolveParams(str, param);
            }
            return str; 
        }

        /// <summary>
        /// Example: "%1 of %2" with {3, 10} gives "3 of 10". Parameters past the eighth are
        /// ignored. A null parameter or a null list throws inside the try, and an empty string is
        /// returned instead.
        /// </summary>
        private static string ResolveParams(string str, object[] paramlist)
        {
            try
            {
                string s = str;

                if (paramlist.Length > 0)
                {
                    s = s.Replace("%1", paramlist[0].ToString());
                }
                if (paramlist.Length > 1)
                {
                    s = s.Replace("%2", paramlist[1].ToString());
                }
                if (paramlist.Length > 2)
                {
                    s = s.Replace("%3", paramlist[2].ToString());
                }
                if (paramlist.Length > 3)
                {
                    s = s.Replace("%4", paramlist[3].ToString());
                }
                if (paramlist.Length > 4)
                {
                    s = s.Replace("%5", paramlist[4].ToString());
                }
                if (paramlist.Length > 5)
                {
                    s = s.Replace("%6", paramlist[5].ToString());
                }
                if (paramlist.Length > 6)
                {
                    s = s.Replace("%7", paramlist[6].ToString());
                }
                if (paramlist.Length > 7)
                {
                    s = s.Replace("%8", paramlist[7].ToString());
                }

                return s;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Both managers read from this assembly; the English one is also the fallback for every
        /// other language.
        /// </summary>
        private static ResourceManager rm_eng = new ResourceManager("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageEN", Assembly.GetExecutingAssembly());
        private static ResourceManager rm_de = new ResourceManager("QuariTo.AlbeNix.Archiver.Data.Storage.Resources.LanguageDE", Assembly.GetExecutingAssembly());

        
    }
}
