// Stand-in for Google.GData.Contacts (Google Contacts/Profiles API client; not served by any registry, the
// service can't be had): contacts kept in memory by their URL, stored by Insert and read by Retrieve.
// Written from the callers only.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.GData.Client;
using Google.GData.Extensions;

namespace Google.Contacts
{
    public class Contact : Entry
    {
        public Contact()
        {
            Name = new Name();
            Emails = new List<EMail>();
            Phonenumbers = new List<PhoneNumber>();
            Organizations = new List<Organization>();
            PostalAddresses = new List<StructuredPostalAddress>();
        }

        public string Title { get; set; }
        public string Content { get; set; }
        public Name Name { get; set; }
        public List<EMail> Emails { get; private set; }
        public List<PhoneNumber> Phonenumbers { get; private set; }
        public List<Organization> Organizations { get; private set; }
        public List<StructuredPostalAddress> PostalAddresses { get; private set; }
        public EMail PrimaryEmail { get { return Emails.FirstOrDefault(e => e.Primary) ?? Emails.FirstOrDefault(); } }
        public PhoneNumber PrimaryPhonenumber { get { return Phonenumbers.FirstOrDefault(p => p.Primary) ?? Phonenumbers.FirstOrDefault(); } }
        public StructuredPostalAddress PrimaryPostalAddress { get { return PostalAddresses.FirstOrDefault(a => a.Primary) ?? PostalAddresses.FirstOrDefault(); } }
    }

    public class ContactsService : Service
    {
        public ContactsService(string applicationName) : base("cp", applicationName) { }
    }

    public class ContactsRequest
    {
        private static readonly Dictionary<string, Entry> stored = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

        public ContactsRequest(RequestSettings settings)
        {
            Service = new ContactsService(settings.Application);
            Service.setUserCredentials(settings.UserName, settings.Password);
        }

        public ContactsService Service { get; private set; }

        public T Insert<T>(Uri address, T entry) where T : Entry, new()
        {
            lock (stored)
                stored[address.AbsoluteUri.TrimEnd('/')] = entry;
            return entry;
        }

        public T Retrieve<T>(Uri query) where T : Entry, new()
        {
            Entry entry;
            lock (stored)
                if (!stored.TryGetValue(query.AbsoluteUri.TrimEnd('/'), out entry) || !(entry is T))
                    throw new GDataRequestException("Execution of request failed: " + query + " (not found)");
            return (T)entry;
        }
    }
}
