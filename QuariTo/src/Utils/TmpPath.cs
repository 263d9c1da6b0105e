using System;
using System.IO;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
    /// <summary>
    /// File name helpers that accept any name (zip entries with '/', names with characters that
    /// Path rejects), and unique file names for temporary data.
    /// </summary>
    public static class TmpPath
    {
        /// <summary>
        /// The last extension with its dot (".sql"), or "" when the name has none.
        /// </summary>
        public static string GetExtension(string name)
        {
            string file = GetFileName(name, true);
            int dot = file.LastIndexOf('.');
            return dot < 0 ? "" : file.Substring(dot);
        }

        public static string GetFileName(string path, bool withExtension)
        {
            if (path == null)
                return "";
            string file = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/', ':' }) + 1);
            return withExtension ? file : StripExtension(file);
        }

        public static string StripExtension(string name)
        {
            string ext = GetExtension(name);
            return name.Substring(0, name.Length - ext.Length);
        }

        /// <summary>
        /// A new file name in folder with the extension (with or without its dot); the file is
        /// not created.
        /// </summary>
        public static string GetUniqueFileName(string folder, string extension)
        {
            if (string.IsNullOrEmpty(folder))
                folder = Path.GetTempPath();
            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
                extension = "." + extension;
            return Path.Combine(folder, Guid.NewGuid().ToString("N") + extension);
        }

        public static string GetUniqueFile(string folder, string extension)
        {
            return GetUniqueFileName(folder, extension);
        }

        /// <summary>
        /// A new ".tmp" file name in the archiver's temp folder (registry TempPath), else the
        /// system's.
        /// </summary>
        public static string GetUniqueFile()
        {
            return GetUniqueFileName(RegistryAccess.GetPPAString(Constants.regTempPath, Path.GetTempPath()), ".tmp");
        }
    }
}
