using System;
using Microsoft.Win32;
using QuariTo.Common;

namespace QuariTo.Registry
{
    ///<summary>
    ///Matches registry values to product types and retrieves and stores those
    ///values.
    ///</summary>
    public static class RegistryAccess
    {

        public static string GetLMValue(ProductTypeEnum productType, string valueName,
            string defValue)
        {
            return (string)RegistryAccess.GetLMObject(GetProductPath(productType, true), valueName,
                defValue);
        }

        public static Boolean GetLMValue(ProductTypeEnum productType, string valueName,
            Boolean defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetLMObject(GetProductPath(productType, true), valueName,
                (defValue ? "1" : "0"))).Equals(1);
        }

        public static int GetLMValue(ProductTypeEnum productType, string valueName,
            int defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetLMObject(GetProductPath(productType, true), valueName,
                defValue));
        }

        public static string GetLMValue(string path, string valueName,
            string defValue)
        {
            return (string)RegistryAccess.GetLMObject(path, valueName,
                defValue);
        }

        public static Boolean GetLMValue(string path, string valueName,
            Boolean defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetLMObject(path, valueName,
                (defValue ? "1" : "0"))).Equals(1);
        }

        public static int GetLMValue(string path, string valueName,
            int defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetLMObject(path, valueName,
                defValue));
        }

        public static T GetLMValue<T>(ProductTypeEnum productType, string valueName, T defValue)
        {
            if (defValue is bool)
                return (T)(object)GetLMValue(productType, valueName, (bool)(object)defValue);
            return (T)Convert.ChangeType(GetLMObject(GetProductPath(productType, true), valueName, defValue), typeof(T));
        }

        private static object GetLMObject(string path, string valueName, 
            object defValue)
        {
            RegistryKey key = null;
            object value = defValue;
            object readValue;

            try
            {
                // try to open the requested key with read access.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path);

                // Get the requested value.  Could be null if the value does not exist.
                readValue = key.GetValue(valueName);

                // If value was found, return its value, otherwise, return the default
                // value passed in by the caller.
                if (readValue != null)
                    value = readValue;
            }
            catch
            {
                // Return the default value if the key does not exist or there was an
                // error.
            }
            finally
            {
                // If we got a valid key back, close it.
                if (key != null)
                    key.Close();
            }
            return value;
        }
        /*********************************************************************
         * ****************     Current User            *************************
         * ******************* Get Current User ********************************
         ******************************************************************** */
        public static string GetCUValue(ProductTypeEnum productType, string valueName,
            string defValue)
        {
            return (string)RegistryAccess.GetCUObject(GetProductPath(productType, false),
                valueName, defValue);
        }

        public static Boolean GetCUValue(ProductTypeEnum productType, string valueName,
            Boolean defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetCUObject(GetProductPath(productType, false),
                valueName, (defValue ? 1 : 0))).Equals(1);

        }

        public static int GetCUValue(ProductTypeEnum productType, string valueName,
            int defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetCUObject(GetProductPath(productType, false),
                valueName, defValue));
        }

        private static object GetCUObject(string path, string valueName, 
            object defValue)
        {
            RegistryKey key = null;
            object value = defValue;
            object readValue;

            try
            {
                // try to open the requested key with read access.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);

                // Get the requested value.  Could be null if the value does not exist.
                readValue = key.GetValue(valueName);

                // If value was found, return its value, otherwise, return the default
                // value passed in by the caller.
                if (readValue != null)
                    value = readValue;
            }
            catch
            {
                // Return the default value if the key does not exist or there was an
                // error.
            }
            finally
            {
                // If we got a valid key back, close it.
                if (key != null)
                    key.Close();
            }
            return value;
        }

        /// <summary>
        /// Gets a value from the classes root of the registry
        /// </summary>
        public static string GetRootValue(ProductTypeEnum productType, string valueName, string defValue)
        {
            return (string)RegistryAccess.GetRootObject(GetProductPath(productType, false),
                valueName, defValue);
        }

        /// <summary>
        /// Gets a value from the classes root of the registry
        /// </summary>
        public static Boolean GetRootValue(ProductTypeEnum productType, string valueName, Boolean defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetRootObject(GetProductPath(productType, false),
                valueName, (defValue ? 1 : 0))).Equals(1);
        }

        /// <summary>
        /// Gets a value from the classes root of the registry
        /// </summary>
        public static int GetRootValue(ProductTypeEnum productType, string valueName, int defValue)
        {
            return Convert.ToInt32(RegistryAccess.GetRootObject(GetProductPath(productType, false),
                valueName, defValue));
        }

        private static object GetRootObject(string path, string valueName, object defValue)
        {
            RegistryKey key = null;
            object value = defValue;
            object readValue;

            try
            {
                // try to open the requested key with read access.
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path);

                // Get the requested value.  Could be null if the value does not exist.
                readValue = key.GetValue(valueName);

                // If value was found, return its value, otherwise, return the default
                // value passed in by the caller.
                if (readValue != null)
                    value = readValue;
            }
            catch
            {
                // Return the default value if the key does not exist or there was an
                // error.
            }
            finally
            {
                // If we got a valid key back, close it.
                if (key != null)
                    key.Close();
            }
            return value;
        }

        /********************* GET PRODUCT **************************/
        public static string GetProductPath(ProductTypeEnum productType, bool considerWow64)
        {
            string working = "";
            switch (productType)
            {
                case ProductTypeEnum.Officer:
                    if (IntPtr.Size == 4 || considerWow64 == false)
                        working = "SOFTWARE\\QuariTo\\AlbeNix\\8";
                    else
                        working = "SOFTWARE\\Wow6432Node\\QuariTo\\AlbeNix\\8";
                    break;
                case ProductTypeEnum.SingleUserHomeEdition:
                    if (IntPtr.Size == 4 || considerWow64 == false)
                        working = "SOFTWARE\\QuariTo\\AlbeNix\\9";
                    else
                        working = "SOFTWARE\\Wow6432Node\\QuariTo\\AlbeNix\\9";
                    break;
                case ProductTypeEnum.SingleUser:
                    if (IntPtr.Size == 4 || considerWow64 == false)
                        working = "SOFTWARE\\QuariTo\\AlbeNix\\Signatures\\2";
                    else
                        working = "SOFTWARE\\Wow6432Node\\QuariTo\\AlbeNix\\Signatures\\2";
                    break;
                default:
                    throw new Exception("Unknown Product Type");
            }
            return working;
        }

        /// <summary>
        /// set a named product value to the given value, overwriting if it exists.
        /// </summary>
        public static void SetLMValue(ProductTypeEnum productType, string valueName, object value)
        {
            RegistryKey key = null;
            string path = RegistryAccess.GetProductPath(productType, true);

            try
            {
                // try to open the subkey with read-write access
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, true);

                // if the parent key doesn't exist for the product, create it.  This will happen
                // on a new install.
                if (key == null)
                {
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path);
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, true);
                }

                // in order to set the value as a DWORD, need
                // to handle bool as bool.  Setting to bool will
                // make it a REG_SZ type.

                if (value is bool)
                    key.SetValue(valueName, (bool)value == true ? 1 : 0);
                else
                    key.SetValue(valueName, value);
            }
            finally
            {

                // If we got a valid key back, close it.
                if (key != null)
                    key.Close();
            }
        }

        /************* SET HKCU Values    ******************************/
        public static void SetCUValue(ProductTypeEnum productType, string valueName, object value)
        {
            RegistryKey key = null;
            string path = RegistryAccess.GetProductPath(productType, false);

            try
            {
                // try to open the subkey with read-write access
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);

                // if the parent key doesn't exist for the product, create it.  This will happen
                // on a new install.
                if (key == null)
                {
                    Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path);
                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);
                }

                // in order to set the value as a DWORD, need
                // to handle bool as bool.  Setting to bool will
                // make it a REG_SZ type.

                if (value is bool)
                    key.SetValue(valueName, (bool)value == true ? 1 : 0);
                else
                    key.SetValue(valueName, value);
            }
            catch
            {
                // Ignore errors while writing the value.
            }
            finally
            {

                // If we got a valid key back, close it.
                if (key != null)
                    key.Close();
            }
        }
        /************* SET Root Values    ******************************/
        public static void SetRootValue(ProductTypeEnum productType, string valueName, object value)
        {
            RegistryKey key = null;
            string path = RegistryAccess.GetProductPath(productType, false);

            try
            {
                // try to open the subkey with read-write access
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path, true);

                // if the parent key doesn't exist for the product, create it.  This will happen
                // on a new install.
                if (key == null)
                {
                    Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(path);
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(path, true);
                }

                // in order to set the value as a DWORD, need
                // to handle bool as bool.  Setting to bool will
                // make it a REG_SZ type.

                if (value is bool)
                    key.SetValue(valueName, (bool)value == true ? 1 : 0);
                else
                    key.SetValue(valueName, value);
            }
            catch
            {
                // Ignore errors while writing the value.
            }
            finally
            {

                // If we got a valid key back, close it.

                if (key != null)
                    key.Close();
            }
        }
    }
}
