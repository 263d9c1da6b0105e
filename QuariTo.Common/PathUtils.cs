using System;
using System.IO;

namespace QuariTo.Common
{
    public static class PathUtils
    {
        /// <summary>The name with every character not allowed in a file name replaced by '_'.</summary>
        public static string EnsureValidFilename(string filename)
        {
            return StringUtils.ReplaceCharacters(filename, Path.GetInvalidFileNameChars(), "_");
        }

        /// <summary>
        /// path\name.{language}.ext when that file exists (e.g. "EmailTemplate.ja.rpt"), else
        /// path\name.ext.
        /// </summary>
        public static string GetLocalizedFilename(string path, string filename, string language)
        {
            if (!string.IsNullOrEmpty(language))
            {
                string localized = Path.Combine(path, Path.GetFileNameWithoutExtension(filename) + "." + language + Path.GetExtension(filename));
                if (File.Exists(localized)) return localized;
            }
            return Path.Combine(path, filename);
        }

        /// <summary>path\{language}\filename when that file exists, else path\filename.</summary>
        public static string GetLocalizedSubfolderFilename(string path, string filename, string language)
        {
            if (!string.IsNullOrEmpty(language))
            {
                string localized = Path.Combine(Path.Combine(path, language), filename);
                if (File.Exists(localized)) return localized;
            }
            return Path.Combine(path, filename);
        }

        /// <summary>The local path of a file URI ("file:///c:/a.png"); other text is returned as given.</summary>
        public static string UriToFilePath(string uri)
        {
            Uri u;
            if (Uri.TryCreate(uri, UriKind.Absolute, out u) && u.IsFile) return u.LocalPath;
            return uri;
        }
    }
}
