using System;
using System.Collections.Generic;
using System.Reflection;

namespace QuariTo.DataManager
{
    /// <summary>
    /// This class provides extentions beyond the default assembly caching 
    /// method.
    /// </summary>
    public class LoadedAssemblyList : Dictionary<string, Assembly>
    {
        /// <summary>
        /// Matches on the assembly's FullName, not on the dictionary key, with a case-sensitive
        /// linear scan. The first match wins, and a miss throws.
        /// </summary>
        public Assembly GetAssembly(string name)
        {
            foreach (KeyValuePair<string, Assembly> kvp in this)
            {
                if (kvp.Value.FullName.Equals(name)) return kvp.Value;  
            }
            throw new Exception(string.Format("Assembly '{0}' not found in loaded list", name));
        }
    }
}
