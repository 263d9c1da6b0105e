using System;
using System.Globalization;
using Microsoft.Win32;

namespace QuariTo.Licenses
{
    /// <summary>
    /// The date a product was first started on this machine, kept in the local machine registry
    /// (SOFTWARE\QuariTo\Stamp, one value per product name). It is written once and never moved.
    /// </summary>
    public static class Stamp
    {
        private const string KeyPath = @"SOFTWARE\QuariTo\Stamp";

        /// <summary>Records today as the product's stamp unless it already has one.</summary>
        public static void SetStamp(string productName)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                {
                    if (key != null && key.GetValue(productName) == null)
                        key.SetValue(productName, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
                }
            }
            catch (Exception)
            {
                // not allowed to write the machine registry (no administrator rights): the stamp
                // stays unset until a privileged start writes it
            }
        }

        /// <summary>Returns the product's stamp, or DateTime.MinValue when it has none.</summary>
        public static DateTime GetStamp(string productName)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
                {
                    DateTime stamp;
                    string value = key == null ? null : key.GetValue(productName) as string;
                    if (value != null && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out stamp))
                        return stamp;
                }
            }
            catch (Exception)
            {
            }
            return DateTime.MinValue;
        }
    }
}
