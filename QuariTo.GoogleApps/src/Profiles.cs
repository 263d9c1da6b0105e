using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Extensions;
using System.Reflection;
using QuariTo.Common;
using ICredentials = QuariTo.Common.ICredentials;

namespace QuariTo.GoogleApps
{
    /// <summary>
    /// Retrieves user profiles
    /// </summary>
    public class Profiles
    {
        private string _domain;
        private ICredentials _credentials;
        private IWebProxy _proxy;
        private IDictionary<string, string> _translations;

        /// <summary>
        /// Creates a new profile object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        public Profiles(string domain, ICredentials credentials)
            : this(domain, credentials, (IWebProxy)null)
        {
        }

        /// <summary>
        /// Creates a new profile object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        /// <param name="proxy">proxy to use when connecting to Google.  Set to null to use the local default.</param>
        public Profiles(string domain, ICredentials credentials, IWebProxy proxy)
        {
            // Only the text before the first '|' is kept as the domain, the same rule used by the
            // other constructors and by GoogleAppsUserProfile.
            if (domain.Contains("|"))
            {
                _domain = domain.Split('|')[0];
            }
            else
            {
                _domain = domain;
            }

            _credentials = credentials;
            _proxy = proxy;

            //setup default translations
            _translations = new Dictionary<string, string>();
            // Keys are schema names and values are property paths read by GetPropertySafe. Keys
            // are lowercased when profiles are built, so lookups ignore case.
            _translations.Add("mail", "PrimaryEmail.Address");
            _translations.Add("l", "PrimaryPostalAddress.City");
            _translations.Add("co", "PrimaryPostalAddress.Country");
            _translations.Add("postofficebox", "PrimaryPostalAddress.Pobox");
            _translations.Add("st", "PrimaryPostalAddress.Region");
            _translations.Add("streetaddress", "PrimaryPostalAddress.Street");
            _translations.Add("postalcode", "PrimaryPostalAddress.Postcode");
            // The bracket part selects the first phone number whose Rel matches this value,
            // ignoring case; the path then reads Value from that entry.
            _translations.Add("telephonenumber", "Phonenumbers[Rel:http://schemas.google.com/g/2005#work].Value");
            _translations.Add("mobile", "Phonenumbers[Rel:http://schemas.google.com/g/2005#mobile].Value");
            _translations.Add("title", "Name.NamePrefix");
            _translations.Add("givenname", "Name.GivenName");
            _translations.Add("cn", "Name.FullName");
            _translations.Add("sn", "Name.FamilyName");
        }

        /// <summary>
        /// Creates a new profile object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        /// <param name="translations">profile property translations from a schema name to a XPath-style path to the property in the GData.Contacts.Contact object</param>
        public Profiles(string domain, ICredentials credentials, IDictionary<string, string> translations)
            : this(domain, credentials, null, translations)
        {
        }

        /// <summary>
        /// Creates a new profile object
        /// </summary>
        /// <param name="domain">Google Apps domain</param>
        /// <param name="credentials">credentials of a domain administrator</param>
        /// <param name="proxy">proxy to use when connecting to Google.  Set to null to use the local default.</param>
        /// <param name="translations">profile property translations from a schema name to a XPath-style path to the property in the GData.Contacts.Contact object</param>
        public Profiles(string domain, ICredentials credentials, IWebProxy proxy, IDictionary<string, string> translations)
        {
            // This constructor keeps the caller's dictionary as it is, with none of the default
            // translations added, so only the given keys appear in profiles.
            if (domain.Contains("|"))
            {
                _domain = domain.Split('|')[0];
            }
            else
            {
                _domain = domain;
            }
            _credentials = credentials;
            _proxy = proxy;
            // The dictionary is stored by reference, so later changes by the caller affect every
            // profile fetched after them.
            _translations = translations;
        }
        
        /// <summary>
        /// Gets a profile for a specified user
        /// </summary>
        /// <param name="user">User to retrieve the profile for</param>
        /// <returns>the profile for the user</returns>
        public GoogleAppsUserProfile GetProfile(GoogleAppsUser user)
        {
            return GetProfile(user.Id);
        }

        /// <summary>
        /// Gets a profile for a specified user id
        /// </summary>
        /// <param name="userId">UserId to retrieve the profile for</param>
        /// <returns>the profile for the user</returns>
        public GoogleAppsUserProfile GetProfile(string userId)
        {
            Dictionary<string, string> profileValues = new Dictionary<string,string>();
            ContactsRequest request = Common.GetContactsRequest(_domain, _credentials, _proxy);
            // The profile is fetched by user id within the stored domain; a failed request throws
            // out of this method rather than returning an empty profile.
            Contact profile = request.Retrieve<Contact>(new Uri(String.Format("https://www.google.com/m8/feeds/profiles/domain/{0}/full/{1}", _domain, userId)));

            foreach (KeyValuePair<string, string> translation in _translations)
            {
                // Keys that differ only by case collapse into one lowercased key; the first one
                // met wins and the rest are skipped instead of throwing on Add.
                if(!profileValues.ContainsKey(translation.Key.ToLower()))
                {
                    profileValues.Add(translation.Key.ToLower(), GetPropertySafe(profile, translation.Value));
                }
            }

            // The profile is built with the stripped domain; its own constructor strips at '|'
            // again, which leaves it unchanged.
            return new GoogleAppsUserProfile(profileValues, _domain, _credentials);
        }

        /// <summary>
        /// Gets a property from a contact.  This function uses Reflection.  Supports XPath-style development (ex. Name.FullName, PrimaryEmail.Address) as
        /// well as lists of objects (ex. Phonenumbers[Rel:http://schemas.google.com/g/2005#work].Value)
        /// </summary>
        /// <param name="c">contact to get a property for</param>
        /// <param name="name">name of the property</param>
        /// <returns>the value of the requested property</returns>
        private string GetPropertySafe(Contact c, string name)
        {
            string value = "";
            try
            {
                object current = null;
                Type cType = c.GetType();

                // Each match is one path segment: either "Name[Prop:Value]", which reads a
                // collection and selects an item, or a plain name without dots. For example
                // "PrimaryPostalAddress.City" gives two segments.
                foreach (Match lookup in Regex.Matches(name, "((?<name>.+[^\\.])\\[(?<propname>[^:]+):(?<propvalue>[^\\]]+)\\])|((?<name>[^\\.]+))"))
                {
                    string childName = lookup.Groups["name"].Value;
                    string lookupPropName = lookup.Groups["propname"].Value;
                    string lookupPropValue = lookup.Groups["propvalue"].Value;

                    PropertyInfo p = cType.GetProperty(childName);
                    // The first segment is read from the contact; each later one from the object
                    // the previous segment returned.
                    current = p.GetValue(current == null ? c : current, null);

                    if (current == null)
                    {
                        // A null anywhere along the path stops the walk, and the result is an
                        // empty string.
                        break;
                    }
                    // If no item in the collection matches, current stays the collection itself
                    // and the next segment is looked up on the collection's type.
                    if (!String.IsNullOrEmpty(lookupPropName) && current is System.Collections.IEnumerable)
                    {
                        foreach (object obj in (System.Collections.IEnumerable)current)
                        {
                            p = obj.GetType().GetProperty(lookupPropName);
                            object objPropValue = p.GetValue(obj, null);
                            // The selector property is cast to string, so a non-string selector
                            // throws and the caught exception gives an empty result.
                            if (objPropValue != null && String.Compare((string)objPropValue, lookupPropValue, true) == 0)
                            {
                                current = obj;
                                break;
                            }
                        }
                    }

                    cType = current.GetType();
                }

                // Any non-null final value is turned into text; a value that is not a string uses
                // its ToString form.
                if (current != null && current is String)
                {
                    value = (string)current;
                }
                else if (current != null)
                {
                    value = current.ToString();
                }
            }
            catch
            {
            }

            return value;

        }
    }
}
