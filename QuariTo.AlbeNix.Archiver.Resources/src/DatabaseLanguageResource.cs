/*
 * Loads per-language string tables from embedded .resources streams whose manifest names begin
 * with a fixed prefix, and caches the result in a static dictionary keyed by assembly full name,
 * so each assembly is read only once. GetStrings builds one instance per matching resource, and
 * both Languages and GetStringAllLanguages read through that cache. The parameterless overloads
 * use the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Archiver.Resources
{
    public class DatabaseLanguageResource
    {
        private string _language;
        private Dictionary<string, string> _strings = new Dictionary<string, string>();

        public DatabaseLanguageResource(string Language)
        {
            _language = Language;
        }

        public string Language
        {
            get { return _language; }
        }
        public Dictionary<string, string> Strings
        {
            get { return _strings; }
        }

        /// <summary>
        /// Shared by all callers and filled on first request per assembly; there is no locking
        /// around the check-then-add in GetStrings.
        /// </summary>
        private static Dictionary<string, List<DatabaseLanguageResource>> resourceList = new Dictionary<string, List<DatabaseLanguageResource>>();

        public static List<DatabaseLanguageResource> GetStrings()
        {
            return GetStrings(Assembly.GetExecutingAssembly());
        }
        public static List<DatabaseLanguageResource> GetStrings(Assembly assembly)
        {
            if (!resourceList.ContainsKey(assembly.FullName))
            {
                List<DatabaseLanguageResource> resources = new List<DatabaseLanguageResource>();
                foreach (string fileName in assembly.GetManifestResourceNames())
                {
                    if (fileName.StartsWith("QuariTo.AlbeNix.Archiver.Resources.Resources.db_"))
                    {
                        // The greedy ".+" anchors on the last "db_", so a name ending
                        // "db_en.resources" yields "en".
                        string Language = Regex.Match(fileName, @".+db_(?<language>[^\.]+)").Groups["language"].Value;
                        DatabaseLanguageResource resource = new DatabaseLanguageResource(Language);
                        var resourceReader = new ResourceReader(assembly.GetManifestResourceStream(fileName));
                        var en = resourceReader.GetEnumerator();
                        while (en.MoveNext())
                        {
                            // only add new non-existent keys
                            if (!resource.Strings.ContainsKey(en.Key.ToString()))
                                resource.Strings.Add(en.Key.ToString(), en.Value.ToString());
                        }
                        resourceReader.Close();
                        resources.Add(resource);
                    }
                }
                // An assembly with no matching resources still gets an empty list cached, so later
                // calls never rescan it.
                resourceList.Add(assembly.FullName, resources);
            }
            return resourceList[assembly.FullName];
        }

        public static List<string> Languages()
        {
            return Languages(Assembly.GetExecutingAssembly());
        }
        public static List<string> Languages(Assembly assembly)
        {
            List<string> languages = new List<string>();
            foreach (DatabaseLanguageResource resource in GetStrings(assembly))
            {
                // Languages come out in manifest-resource order, one entry per resource,
                // duplicates included.
                languages.Add(resource.Language);
            }
            return languages;
        }

        public static Dictionary<string, string> GetStringAllLanguages(string id)
        {
            return GetStringAllLanguages(Assembly.GetExecutingAssembly(), id);
        }
        public static Dictionary<string, string> GetStringAllLanguages(Assembly assembly, string id)
        {
            try
            {
                Dictionary<string, string> returnString = new Dictionary<string, string>();
                // An empty id returns an empty dictionary rather than null.
                if (id.Length == 0)
                {
                    return returnString;
                }
                foreach (DatabaseLanguageResource resource in GetStrings(assembly))
                {
                    // If any language lacks id, the indexer throws and the catch below returns
                    // null for the whole lookup. Two resources with the same language name make
                    // Add throw, which also ends in null. A null id fails at id.Length and ends
                    // the same way.
                    returnString.Add(resource.Language, resource.Strings[id]);
                }
                return returnString;
            }
            catch
            {
                return null;
            }
        }
    }
}
