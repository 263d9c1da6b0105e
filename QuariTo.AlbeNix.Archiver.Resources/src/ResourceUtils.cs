using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace QuariTo.AlbeNix.Archiver.Resources
{
    /// <summary>
    /// The archiver's UI and notification strings (Resources/Language.resx). The parameters fill
    /// the text's {0}, {1}... placeholders.
    /// </summary>
    public static class ResourceUtils
    {
        private static readonly ResourceManager rm = new ResourceManager("QuariTo.AlbeNix.Archiver.Resources.Resources.Language", Assembly.GetExecutingAssembly());

        /// <summary>
        /// The culture of that name; English for a null, empty or unknown name.
        /// </summary>
        public static CultureInfo GetCulture(string language)
        {
            try
            {
                if (!string.IsNullOrEmpty(language))
                    return CultureInfo.GetCultureInfo(language);
            }
            catch (ArgumentException)
            {
            }
            return CultureInfo.GetCultureInfo("en");
        }

        public static string GetString(string id, params object[] param)
        {
            return GetString(CultureInfo.CurrentUICulture, id, param);
        }

        /// <summary>
        /// A missing key gives "". A text whose placeholders don't match the parameters comes back
        /// unformatted.
        /// </summary>
        public static string GetString(CultureInfo culture, string id, params object[] param)
        {
            string str = rm.GetString(id, culture) ?? "";
            if (param == null || param.Length == 0)
                return str;
            try
            {
                return string.Format(culture, str, param);
            }
            catch (FormatException)
            {
                return str;
            }
        }
    }
}
