// Stand-in for Microsoft.Exchange.WebServices (the EWS Managed API; not served by any registry, and no Exchange
// server can be had): the objects keep what the callers set; the mailboxes' user configurations (Folder.Bind,
// UserConfiguration.Bind/Save/Update) are kept in memory per impersonated mailbox, once a service URL is set;
// autodiscover and sending mail throw ServiceRequestException (no server). The server's mailboxes are the
// addresses listed in the environment variable EWS_MAILBOXES (separated by ';' or ','): each holds its
// OWA.UserOptions, as after its first Outlook Web Access sign-in. Each configuration saved is also appended to
// the file named by EWS_DUMP. Written from the callers only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2007_SP1, Exchange2010, Exchange2010_SP1 }
    public enum ConnectingIdType { PrincipalName, SID, SmtpAddress }
    public enum WellKnownFolderName { Root }
    public enum UserConfigurationProperties { All }
    public enum BodyType { HTML, Text }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message) { }

        internal static ServiceRequestException NoServer(Uri url)
        {
            return new ServiceRequestException(String.Format("No Exchange Web Services server can be reached ({0})", url));
        }

        internal static void CheckUrl(ExchangeService service)
        {
            if (service.Url == null)
                throw new ServiceRequestException("The Url property on the ExchangeService object must be set.");
        }
    }

    public class ServiceResponseException : Exception
    {
        public ServiceResponseException(string message) : base(message) { }
    }

    public class ImpersonatedUserId
    {
        public ImpersonatedUserId(ConnectingIdType idType, string id) { IdType = idType; Id = id; }
        public ConnectingIdType IdType { get; private set; }
        public string Id { get; private set; }
    }

    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion version) { RequestedServerVersion = version; }
        public ExchangeVersion RequestedServerVersion { get; private set; }
        public Uri Url { get; set; }
        public ICredentials Credentials { get; set; }
        public IWebProxy WebProxy { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }
    }

    public class FolderId
    {
        public FolderId(WellKnownFolderName name) { FolderName = name; }
        public WellKnownFolderName FolderName { get; private set; }
    }

    public class Folder
    {
        public FolderId Id { get; private set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            ServiceRequestException.CheckUrl(service);
            return new Folder { Id = new FolderId(name) };
        }
    }

    public class UserConfigurationDictionary : Dictionary<string, object> { }

    public class UserConfiguration
    {
        // mailbox -> "folder/name" -> stored dictionary
        private static readonly Dictionary<string, Dictionary<string, Dictionary<string, object>>> _mailboxes =
            new Dictionary<string, Dictionary<string, Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);
        private readonly ExchangeService _service;
        private string _key;

        public UserConfiguration(ExchangeService service)
        {
            _service = service;
            Dictionary = new UserConfigurationDictionary();
        }

        public UserConfigurationDictionary Dictionary { get; private set; }

        public static UserConfiguration Bind(ExchangeService service, string name, FolderId parentFolderId, UserConfigurationProperties properties)
        {
            ServiceRequestException.CheckUrl(service);
            string key = Key(name, parentFolderId);
            Dictionary<string, object> stored;
            if (!Mailbox(service).TryGetValue(key, out stored))
                throw new ServiceResponseException("The specified object was not found in the store.");
            UserConfiguration configuration = new UserConfiguration(service) { _key = key };
            foreach (KeyValuePair<string, object> entry in stored)
                configuration.Dictionary.Add(entry.Key, entry.Value);
            return configuration;
        }

        public void Save(string name, FolderId parentFolderId)
        {
            ServiceRequestException.CheckUrl(_service);
            string key = Key(name, parentFolderId);
            if (Mailbox(_service).ContainsKey(key))
                throw new ServiceResponseException("An object with this name already exists.");
            _key = key;
            Store();
        }

        public void Update()
        {
            ServiceRequestException.CheckUrl(_service);
            if (_key == null)
                throw new InvalidOperationException("This user configuration has not been saved or bound.");
            Store();
        }

        /// <summary>What a mailbox's configuration holds (null when it was never saved): for tests.</summary>
        public static IDictionary<string, object> Stored(string mailbox, string name, WellKnownFolderName folder)
        {
            lock (_mailboxes)
            {
                Dictionary<string, Dictionary<string, object>> configurations;
                Dictionary<string, object> stored;
                if (_mailboxes.TryGetValue(mailbox, out configurations) && configurations.TryGetValue(Key(name, new FolderId(folder)), out stored))
                    return new Dictionary<string, object>(stored);
                return null;
            }
        }

        private void Store()
        {
            lock (_mailboxes)
                Mailbox(_service)[_key] = new Dictionary<string, object>(Dictionary);
            string dump = Environment.GetEnvironmentVariable("EWS_DUMP");
            if (!String.IsNullOrEmpty(dump))
                File.AppendAllText(dump, String.Format("{0} {1}:{2}{3}", _service.ImpersonatedUserId != null ? _service.ImpersonatedUserId.Id : "", _key,
                    String.Concat(Dictionary.Select(e => Environment.NewLine + "  " + e.Key + " = " + e.Value)), Environment.NewLine));
        }

        private static string Key(string name, FolderId folder) { return folder.FolderName + "/" + name; }

        private static Dictionary<string, Dictionary<string, object>> Mailbox(ExchangeService service)
        {
            string mailbox = service.ImpersonatedUserId != null ? service.ImpersonatedUserId.Id : "";
            lock (_mailboxes)
            {
                Dictionary<string, Dictionary<string, object>> configurations;
                if (!_mailboxes.TryGetValue(mailbox, out configurations))
                {
                    _mailboxes.Add(mailbox, configurations = new Dictionary<string, Dictionary<string, object>>());
                    // a mailbox of the server's
                    if (mailbox.Length > 0 && (Environment.GetEnvironmentVariable("EWS_MAILBOXES") ?? "").Split(';', ',').Any(m => String.Equals(m.Trim(), mailbox, StringComparison.OrdinalIgnoreCase)))
                        configurations.Add(Key("OWA.UserOptions", new FolderId(WellKnownFolderName.Root)), new Dictionary<string, object>());
                }
                return configurations;
            }
        }
    }

    public class EmailAddress
    {
        public EmailAddress(string smtpAddress) { Address = smtpAddress; }
        public string Address { get; set; }
        public override string ToString() { return Address; }
    }

    public class EmailAddressCollection : List<EmailAddress> { }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text) { BodyType = bodyType; Text = text; }
        public BodyType BodyType { get; private set; }
        public string Text { get; private set; }
    }

    public class EmailMessage
    {
        private readonly ExchangeService _service;

        public EmailMessage(ExchangeService service)
        {
            _service = service;
            ToRecipients = new EmailAddressCollection();
            CcRecipients = new EmailAddressCollection();
            BccRecipients = new EmailAddressCollection();
        }

        public EmailAddress From { get; set; }
        public EmailAddressCollection ToRecipients { get; private set; }
        public EmailAddressCollection CcRecipients { get; private set; }
        public EmailAddressCollection BccRecipients { get; private set; }
        public string Subject { get; set; }
        public MessageBody Body { get; set; }

        public void Send() { throw ServiceRequestException.NoServer(_service.Url); }
    }
}

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    using Microsoft.Exchange.WebServices.Data;

    public enum UserSettingName { InternalEwsUrl, ExternalEwsUrl }

    public class GetUserSettingsResponse
    {
        public GetUserSettingsResponse() { Settings = new Dictionary<UserSettingName, object>(); }
        public IDictionary<UserSettingName, object> Settings { get; private set; }
    }

    public class AutodiscoverService
    {
        private readonly string _domain;

        public AutodiscoverService(ExchangeVersion version) : this(null, version) { }
        public AutodiscoverService(string domain, ExchangeVersion version) { _domain = domain; RequestedServerVersion = version; }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ICredentials Credentials { get; set; }
        public IWebProxy WebProxy { get; set; }

        public GetUserSettingsResponse GetUserSettings(string userSmtpAddress, params UserSettingName[] userSettingNames)
        {
            throw new ServiceRequestException(String.Format("No Exchange autodiscover service can be reached ({0})", _domain ?? userSmtpAddress));
        }
    }
}
