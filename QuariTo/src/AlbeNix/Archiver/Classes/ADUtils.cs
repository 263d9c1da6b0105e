using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Threading;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Classes
{
    /// <summary>
    /// Utility functions for AD, The static DirectoryEntry and the PropertyValueCollection objects are singletons but since they are kept static and the path is changed at runtime each time you call ADUtils.SetValue, we need a thread safe locking mechanism to not corrupt the objects
    /// Note that static methods cannot be used in attributes and use in a property but they can be assumed to the instance variables of an attribute
    /// </summary>
    public static class ADUtils
    {
        private static DirectoryEntry de = null;
        private static List<string> processingPaths = new List<string>();

        public static T GetValue<T>(T value, string adConstant, string path)
        {
            PropertyValueCollection propValue = null;

            if (ADAccess.GetProperty(path, adConstant, out propValue))
            {
                if (propValue != null)
                {
                    try
                    {
                        value = TConverter.ChangeType<T>(propValue[0]);
                    }
                    catch (Exception ex)
                    {
                        QuariTo.Logger.Log.Write(ex.Message);
                        ErrorReporting.Report(ex);
                    }
                }
            }
           return value;
        }

        public static void SetValue(object value, string adConstant, string path)
        {
            try
            {
                lock (processingPaths)
                {
                    while (processingPaths.Contains(path))
                    {
                        Monitor.Wait(processingPaths, 100);
                    }
                    processingPaths.Add(path);
                }
                
                de = new DirectoryEntry(path);
                
                PropertyValueCollection pvc = de.Properties[adConstant];

                if (pvc.Count == 0)
                {
                    pvc.Add(value);
                }
                else
                {
                    pvc[0] = value;
                }

                de.CommitChanges();
            }
            catch (Exception ex)
            {
                QuariTo.Logger.Log.Write(ex.Message);
                ErrorReporting.Report(ex);
            }
            finally
            {
                lock (processingPaths)
                {
                    processingPaths.Remove(path);
                    Monitor.PulseAll(processingPaths);
                }
            }
        }

        /// <summary>
        /// Gets a serializable properties object and deserializes it
        /// </summary>
        public static T GetDeserializedValue<T>(T output, string adConstant, string path) where T: ASerializableClass
        {
            T classsStorageInfo = output;
            
            PropertyValueCollection propValue = null;

            if (ADAccess.GetProperty(path, adConstant, out propValue))
            {
                if (propValue != null)
                {
                    try
                    {
                        classsStorageInfo = ASerializableClass.Deserialize<T>((byte[])propValue[0]);
                    }
                    catch (Exception ex)
                    {
                        QuariTo.Logger.Log.Write(ex.Message);
                        ErrorReporting.Report(ex);
                    }
                }
            }
            return classsStorageInfo;
        }
    }
}
