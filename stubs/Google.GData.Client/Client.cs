// Stand-in for Google.GData.Client (the Google Data API client library, not served by any registry; the
// Google services it signs in to can't be had): services that keep their sign-in settings and request
// factory, and the entries and feeds the other stand-ins hand back. Written from the callers only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Google.GData.Client
{
    public class GDataRequestException : Exception
    {
        public GDataRequestException(string message) : base(message) { }
    }

    public class GDataRequestFactory
    {
        public GDataRequestFactory(string userAgent) { UserAgent = userAgent; }
        public string UserAgent { get; private set; }
        public IWebProxy Proxy { get; set; }
    }

    public class GDataGAuthRequestFactory : GDataRequestFactory
    {
        public GDataGAuthRequestFactory(string service, string applicationName) : base(applicationName) { Service = service; }
        public string Service { get; private set; }
    }

    public class RequestSettings
    {
        public RequestSettings(string applicationName, string userName, string password)
        {
            Application = applicationName;
            UserName = userName;
            Password = password;
        }

        public string Application { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
    }

    /// <summary>
    /// A service signed in with a user name and password (any is taken: the sign-in service is not rebuilt).
    /// </summary>
    public class Service
    {
        public Service(string serviceName, string applicationName)
        {
            ServiceName = serviceName;
            RequestFactory = new GDataGAuthRequestFactory(serviceName, applicationName);
        }

        public string ServiceName { get; private set; }
        public GDataRequestFactory RequestFactory { get; set; }
        public string UserName { get; private set; }

        public void setUserCredentials(string username, string password)
        {
            if (String.IsNullOrEmpty(username))
                throw new GDataRequestException("No user name to sign in with.");
            UserName = username;
        }

        /// <summary>
        /// Appends what a service was sent to the file named by the environment variable GDATA_DUMP.
        /// </summary>
        public static void Dump(string what)
        {
            string file = Environment.GetEnvironmentVariable("GDATA_DUMP");
            if (!String.IsNullOrEmpty(file))
                File.AppendAllText(file, what + Environment.NewLine);
        }
    }

    public class AtomEntry { }

    public class Entry : AtomEntry { }

    public class AtomFeed
    {
        private readonly List<AtomEntry> entries = new List<AtomEntry>();
        public List<AtomEntry> Entries { get { return entries; } }
    }
}
