/*
 * Holds Office 365 options loaded from the common .config file in the install folder. From them it
 * derives two lookup maps and two proxy forms: an IOffice365Proxy built from enum names, and a
 * System.Net proxy returned by EWSProxy. Lists arrive through write-only string collection
 * properties. These split each entry at its first '=' into the matching dictionary, which
 * read-only list properties expose. Both proxy getters build a new object on every read and return
 * null when Office365UseProxy is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using QuariTo.Common;
using QuariTo.Office365;
using System.IO;

namespace QuariTo.AlbeNix.Signatures.Common.Settings
{
    public class Office365Settings
    {
        // Property translations
        private IDictionary<string, string> _propertyTranslations = new Dictionary<string, string>();
        
        /// <summary>
        /// Autodiscover override keys are lower-cased on insert, so lookups must lower-case their
        /// key too; "Example.org=host" is stored under "example.org".
        /// </summary>
        private IDictionary<string, string> _autoDiscoverOverride = new Dictionary<string, string>();
        
        /// <summary>
        /// Both dictionaries are created by field initializers before this body runs, so the
        /// collection setters can add to them during Load.
        /// </summary>
        public Office365Settings() 
        {
            string path = Path.Combine( ProductInformation.GetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath), "AlbeNix.Signatures.Common.dll.config");
            SettingLoader.Load(path, typeof(Office365Settings), this); 
        }

        public IDictionary<string, string> Office365PropertyTranslationList
        {
            get { return _propertyTranslations; }
        }

        public StringCollection Office365PropertyTranslations 
        {
            set 
            { 
                // Entries without '=' are skipped, and "a=b=c" gives key "a" with value "b=c". A
                // repeated key makes Dictionary.Add throw ArgumentException.
                foreach(string s in value)
                    if (s.Contains("="))
                        _propertyTranslations.Add(s.Substring(0, s.IndexOf("=")), s.Substring(s.IndexOf("=") + 1));
            }
        }

        public IDictionary<string, string> Office365AutodiscoverOverrideList
        {
            get { return _autoDiscoverOverride; }
        }
        

        public StringCollection Office365AutodiscoverOverride
        {
            set
            {
                // Only the key is lower-cased, and the value keeps its case. Two entries that
                // differ only in the case of their key collide, and Dictionary.Add throws.
                foreach (string s in value)
                    if (s.Contains("="))
                        _autoDiscoverOverride.Add(s.Substring(0, s.IndexOf("=")).ToLower(), s.Substring(s.IndexOf("=") + 1));
            }
        }

        public Boolean Office365UseProxy { get; set; }
        public string Office365PSProxyAccessType { get; set; }
        public string Office365PSProxyAuthenticationMechanism { get; set; }
        public string Office365ProxyServer { get; set; }
        public int Office365ProxyPort { get; set; }
        public string Office365ProxyUser { get; set; }
        public string Office365ProxyPassword { get; set; }

        public IOffice365Proxy Proxy
        {
            get
            {
                IOffice365Proxy proxy = null;

                // Enum.Parse is case-sensitive and throws when either text is null or neither a
                // member name nor a number. So both the access type and the authentication
                // mechanism must be set whenever Office365UseProxy is true. A blank user name
                // passes null credentials; otherwise Basic credentials are used.
                // Office365ProxyServer and Office365ProxyPort play no part in this form.
                if (Office365UseProxy)
                    proxy = new Office365Proxy((Office365ProxyAccessType)Enum.Parse(typeof(Office365ProxyAccessType), Office365PSProxyAccessType), (Office365AuthenticationMechanism)Enum.Parse(typeof(Office365AuthenticationMechanism), Office365PSProxyAuthenticationMechanism),
                         string.IsNullOrEmpty(Office365ProxyUser) ? null : new Credentials(CredentialsTypeEnum.Basic, Office365ProxyUser, Office365ProxyPassword));

                return proxy;
            }
        }

        public System.Net.IWebProxy EWSProxy
        {
            get
            {
                System.Net.WebProxy proxy = null;

                // Follows the same rules as the Google Apps proxy: null when off, default
                // credentials when there is no user name, otherwise a NetworkCredential with the
                // stored password.
                if (Office365UseProxy)
                {
                    proxy = new System.Net.WebProxy(Office365ProxyServer, Office365ProxyPort);
                    if (!string.IsNullOrEmpty(Office365ProxyUser))
                        proxy.Credentials = new System.Net.NetworkCredential(Office365ProxyUser, Office365ProxyPassword);
                    else
                        proxy.UseDefaultCredentials = true;
                }

                return proxy;
            }
        }
    }
}
