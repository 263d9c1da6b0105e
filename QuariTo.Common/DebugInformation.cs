using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace QuariTo.Common
{
    public interface IDebugInformation
    {
        string DumpObjectProperties();
    }

    public static class DebugInformation
    {
        public static string DumpObjectProperties(object obj, Type type)
        {
            return DumpObjectProperties(obj, type, null);
        }

        /// <summary>
        /// "Name: value" lines for the public instance properties declared on type (not its
        /// base types), leaving out the names in exclude.
        /// </summary>
        public static string DumpObjectProperties(object obj, Type type, List<string> exclude)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(type.FullName);
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (pi.GetIndexParameters().Length > 0 || (exclude != null && exclude.Contains(pi.Name))) continue;
                string value;
                try
                {
                    object v = pi.GetValue(obj, null);
                    value = v == null ? "(null)" : v.ToString();
                }
                catch (Exception e)
                {
                    value = "(" + (e.InnerException ?? e).GetType().Name + ")";
                }
                sb.AppendFormat("  {0}: {1}", pi.Name, value).AppendLine();
            }
            return sb.ToString();
        }
    }
}
