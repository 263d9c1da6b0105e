/*
 * Holds Google Apps options that SettingLoader loads from the common .config file in the install
 * folder. It turns them into a property translation map and a System.Net web proxy. Translations
 * arrive as a string collection through a write-only property. That property splits each entry at
 * its first '=' and stores it in the dictionary that GoogleAppsPropertyTranslationList exposes.
 * Proxy builds a new WebProxy from the current proxy properties on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using QuariTo.Common;
using System.IO;

namespace QuariTo.AlbeNix.Signatures.Common.Settings
{
    public class GoogleAppsSettings
    {
        // Property translations
        private IDictionary<string, string> _propertyTranslations = new Dictionary<string, string>();

        /// <summary>
        /// The field initializer creates the translation dictionary before this body runs, so the
        /// setter can fill it while Load is working.
        /// </summary>
        public GoogleAppsSettings() 
        {
            string path = Path.Combine( ProductInformation.GetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath), "AlbeNix.Signatures.Common.dll.config");
            SettingLoader.Load(path, typeof(GoogleAppsSettings), this); 
        }

        public IDictionary<string, string> GoogleAppsPropertyTranslationList
        {
            get { return _propertyTranslations; }
        }

        public StringCollection GoogleAppsPropertyTranslations
        {
            set
            {
                // Entries without '=' are skipped, and "a=b=c" gives key "a" with value "b=c". A
                // repeated key makes Dictionary.Add throw ArgumentException. Setting the property
                // again adds to the existing entries rather than replacing them.
                foreach (string s in value)
                    if (s.Contains("="))
                        _propertyTranslations.Add(s.Substring(0, s.IndexOf("=")), s.Substring(s.IndexOf("=") + 1));
            }
        }

        public bool GoogleAppsUseProxy { get; set; }
        public string GoogleAppsProxyServer { get; set; }
        public int GoogleAppsProxyPort { get; set; }
        public string GoogleAppsProxyUser { get; set; }
        public string GoogleAppsProxyPassword { get; set; }

  
        public System.Net.IWebProxy Proxy
        {
            get
            {
                System.Net.WebProxy proxy = null;

                // Returns null when the proxy is off. With no user name, the process's default
                // credentials are used; otherwise the user name and password are sent as a
                // NetworkCredential.
                if (GoogleAppsUseProxy)
                {
                    proxy = new System.Net.WebProxy(GoogleAppsProxyServer, GoogleAppsProxyPort);
                    if (!string.IsNullOrEmpty(GoogleAppsProxyUser))
                        proxy.Credentials = new System.Net.NetworkCredential(GoogleAppsProxyUser, GoogleAppsProxyPassword);
                    else
                        proxy.UseDefaultCredentials = true;
                }

                return proxy;
            }
        }
    }
}
