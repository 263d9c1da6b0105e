using System;
using Microsoft.Win32;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
    /// <summary>
    /// Reads and writes the archiver's settings under HKLM (Constants.regPPAPath) and other HKLM keys.
    /// A missing key or value, or one that can't be converted, gives the default.
    /// </summary>
    public static class RegistryAccess
    {
        public static string GetPPAString(string name)
        {
            return GetPPAString(name, "");
        }

        public static string GetPPAString(string name, string defaultValue)
        {
            object value = GetValue(Constants.regPPAPath, name);
            return value == null ? defaultValue : value.ToString();
        }

        public static int GetPPAInt(string name, int defaultValue)
        {
            return GetInt(Constants.regPPAPath, name, defaultValue);
        }

        public static void SetPPAValue(string name, object value)
        {
            SetValue(Constants.regPPAPath, name, value);
        }

        public static int GetInt(string path, string name, int defaultValue)
        {
            object value = GetValue(path, name);
            try
            {
                return value == null ? defaultValue : Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static void SetValue(string path, string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                key.SetValue(name, value is int ? value : Convert.ToString(value));
            }
        }

        public static bool PathExists(string path)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false))
            {
                return key != null;
            }
        }

        /// <summary>
        /// The MIME type registered for the file's extension (HKCR\.ext "Content Type").
        /// </summary>
        public static bool GetFileContentType(string fileName, out string contentType)
        {
            contentType = null;
            try
            {
                string ext = TmpPath.GetExtension(fileName);
                if (ext.Length == 0)
                    return false;
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(ext, false))
                {
                    if (key != null)
                        contentType = key.GetValue("Content Type") as string;
                }
            }
            catch (Exception)
            {
            }
            return !string.IsNullOrEmpty(contentType);
        }

        private static object GetValue(string path, string name)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false))
                {
                    return key == null ? null : key.GetValue(name);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
