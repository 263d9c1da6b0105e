using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using System;
using System.Net;
using System.Net.Mail;
using System.Collections.Generic;
using System.IO;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Exchange.WebServices.Autodiscover;

namespace QuariTo.AlbeNix.Signatures.Engine.Common
{
    /// <summary>
    /// Mails each user their plain-text signature over SMTP, Google's SMTP server or Exchange
    /// Online, and remembers sent user/signature pairs as 32-bit hash keys in a per-component file
    /// so the same signature is not mailed twice.
    /// </summary>
    public class SignatureEmailer
    {
        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;
        private string _component;

        /// <summary>
        /// Static, so the EWS URL found by autodiscover for the first Office365 send is reused by
        /// every instance and account in the process until it exits.
        /// </summary>
        static Uri emailUrl = null;
        #region SimpleSmtpClient
        public SignatureEmailer(Log log, IDataSessionManager dsm, string component)
        {
            _log = log;
            _dsm = dsm;
            _component = component;
            // Enum.Parse throws if ProductTypeName does not match a ProductTypeEnum member, so a
            // bad setting stops construction. The computer is only used to locate the workspace
            // folder for the UIDL file.
            _localComputer = new Data.Common.Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Signatures.Common.Settings.CommonSettings.Default.ProductTypeName), QuariTo.AlbeNix.Signatures.Common.Settings.CommonSettings.Default.LocalComputerName, 0);
        }

        /// <summary>
        /// Checks if a signature has already been processed and sent
        /// </summary>
        /// <param name="user"></param>
        /// <param name="plainSignature"></param>
        /// <returns></returns>
        public bool SignatureHasChanged(IRuleUser user, string plainSignature)
        {
            // Only the hash of address and signature is kept, so two different pairs with equal
            // hashes count as already sent and the second would be reported as unchanged.
            int key = MakeKey(user, plainSignature);

            if (!UIDList.ContainsKey(key))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the email using the SMTP settings from the 'SYS_EMAIL_SERVER', 'SYS_EMAIL_PORT' and 'SYS_EMAIL_FROM' system parameters.
        /// <see cref="SendEmail(IInstallation, IRule, IRuleUser, string, bool, string, Nullable{int}, QuariTo.Common.ICredentials, IEmailAddress)"/>
        /// </summary>
        /// <param name="installation"></param>
        /// <param name="rule"></param>
        /// <param name="user"></param>
        /// <param name="plainSignature"></param>
        public void SendEmail(IInstallation installation, IRule rule, IRuleUser user, string plainSignature)
        {
            // All overrides are null, so server, port and sender come from system parameters, with
            // no SSL and no credentials.
            SendEmail(installation, rule, user, plainSignature, false, null, new Nullable<int>(), null, null);
        }


        /// <summary>
        /// Sends the email using given parameters (refer to Open Relay settings). Any outgoing email address is supported, it does not have to be the email of an internal person.
        /// </summary>
        /// <param name="installation">The installation to use to load SMTP system parameters from.</param>
        /// <param name="rule">The signature rule to send to the user.</param>
        /// <param name="user">The user to send the signature to.</param>
        /// <param name="plainSignature">The plain text version of the signature to sent to the user.</param>
        /// <param name="UseSsl">Whether to connect to the SMTP server using SSL.</param>
        /// <param name="overrideSmtpServer">The SMTP server; if null, the 'SYS_EMAIL_SERVER' system parameter is used.</param>
        /// <param name="overridePort">The SMTP port; if null, the 'SYS_EMAIL_PORT' system parameter is used.</param>
        /// <param name="credentials">The credentials to authenticate with; if null, no credentials are set.</param>
        /// <param name="overrideFrom">The sender address; if null, the 'SYS_EMAIL_FROM' system parameter is used.</param>
        public void SendEmail(IInstallation installation, IRule rule, IRuleUser user, string plainSignature, bool UseSsl, string overrideSmtpServer, Nullable<int> overridePort, QuariTo.Common.ICredentials credentials, IEmailAddress overrideFrom)
        {

            try
            {
                _log.DebugFormat("Sending signature email to '{0}'...", user.EmailAddress);

                string server = (overrideSmtpServer != null) ? overrideSmtpServer : SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_SERVER", "127.0.0.1");
                int port = (overridePort.HasValue) ? overridePort.Value : SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_PORT", 25);
                IEmailAddress from = (overrideFrom != null) ? overrideFrom : new QuariTo.Common.EmailAddress(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_FROM", "<>"));

                MailMessage msg = new MailMessage();
                msg.From = from.ToMailAddress();
                // MailMessage throws on a malformed address; the outer catch logs it and nothing
                // is recorded as sent.
                msg.To.Add(user.EmailAddress);
                msg.Subject = ResourceUtils.GetString("PP4_EMAILSIGNATURE_SUBJECT", user.Name, user.EmailAddress, rule.Name, plainSignature);
                msg.IsBodyHtml = false;
                // These headers mark the message as a notification carrying the named signature.
                msg.Headers.Add("x-pp-notification", "yes");
                msg.Headers.Add("x-pp-signature-name", rule.Name);
                msg.Body = ResourceUtils.GetString("PP4_EMAILSIGNATURE_PLAINBODY", user.Name, user.EmailAddress, rule.Name, plainSignature);

                SmtpClient client = new SmtpClient(server, port);
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                // EnableSsl is only ever set, never cleared; a new client is built per call, so it
                // starts false.
                if (UseSsl)
                {
                    client.EnableSsl = true;
                }
                if (credentials != null)
                {
                    client.UseDefaultCredentials = false;
                    client.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
                }

                client.Send(msg);

                // The key is stored only after Send returns, so a failed send is retried on the
                // next run.
                int key = MakeKey(user, plainSignature);
                // Add throws when the key already exists; the empty catch swallows it and SaveUIDL
                // is then skipped. Sending never fails because of bookkeeping.
                try
                {
                    UIDList.Add(key, null);
                    SaveUIDL();
                }
                catch { }

                _log.InfoFormat("Signature email sent  to '{0}' sent via ({1})", user.EmailAddress, server);
            }
            catch (Exception e)
            {
                if (_log != null)
                {
                    _log.Error(String.Format("Failed to send signature email to '{0}'.", user.EmailAddress), e);
                }
            }
        }

        /// <summary>
        /// <b>Google (GWAPI) Send API</b>. If you are not using GWAPI this will not work because GWAPI is a secure channel, which allows you
        /// to send emails from a "Send As" address.
        /// </summary>
        /// <param name="installation"></param>
        /// <param name="rule"></param>
        /// <param name="user"></param>
        /// <param name="plainSignature"></param>
        public void SendEmailUsingGoogleApps(IInstallation installation, IRule rule, IRuleUser user, string plainSignature, IGoogleAppsMailer options)
        {
            // STARTTLS on port 587, sending as the user's own address with the Google credentials;
            // the SMTP send path, including its error handling and sent-key recording, is shared.
            SendEmail(installation, rule, user, plainSignature, true, "smtp.gmail.com", 587, options.Credentials, new QuariTo.Common.EmailAddress(user.EmailAddress));
        }

        /// <summary>
        /// <b>Microsoft Exchange Online (Office365) API</b>. If you are not using Office365 this will not work because it requires EWS Managed API.
        /// </summary>
        /// <param name="installation"></param>
        /// <param name="rule"></param>
        /// <param name="user"></param>
        /// <param name="plainSignature"></param>
        public void SendEmailUsingOffice365(IInstallation installation, IRule rule, IRuleUser user, string plainSignature, IOffice365Options options)
        {
            try
            {
                _log.DebugFormat("Sending signature email to '{0}' using Office365...", user.EmailAddress);

                // First try autodiscover for the user we wish to send emails as. This is a generic 
                // service that works for all Exchange versions from 2007 SP1 and up, 
                // including Exchange Online (Office365) and hosted Exchange
                if (emailUrl == null)
                {
                    // Runs only while emailUrl is null; a failure here leaves it null, so the next
                    // call tries autodiscover again.
                    _log.DebugFormat("Auto-decting EWS URL for user '{0}'...", options.Credentials.UserName);
                    AutodiscoverService ads = new AutodiscoverService("autodiscover-s.outlook.com", ExchangeVersion.Exchange2010_SP1);
                    ads.Credentials = new NetworkCredential(options.Credentials.UserName, options.Credentials.Password);
                    List<UserSettingName> settings = new List<UserSettingName>();
                    settings.Add(UserSettingName.ExternalEwsUrl);

                    // We always want to use the externalUrl
                    GetUserSettingsResponse response = ads.GetUserSettings(options.Credentials.UserName, settings.ToArray());
                    // Throws if ExternalEwsUrl is absent from the response; the outer catch logs
                    // the failure.
                    emailUrl = new Uri(((string)response.Settings[UserSettingName.ExternalEwsUrl]));
                }

                // Get a handle on the EWS Service service (which is a gateway to everything inside Office365)
                ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                service.Url = emailUrl;
                service.Credentials = new System.Net.NetworkCredential(options.Credentials.UserName, options.Credentials.Password);

                EmailMessage email = new EmailMessage(service);
                // Sent from the service account, not the user, unlike the Google path.
                email.From = new Microsoft.Exchange.WebServices.Data.EmailAddress(options.Credentials.UserName);
                email.ToRecipients.Add(new Microsoft.Exchange.WebServices.Data.EmailAddress(user.EmailAddress));
                email.Subject = ResourceUtils.GetString("PP4_EMAILSIGNATURE_SUBJECT", user.Name, user.EmailAddress, rule.Name, plainSignature);
                email.Body = new MessageBody(BodyType.Text, ResourceUtils.GetString("PP4_EMAILSIGNATURE_PLAINBODY", user.Name, user.EmailAddress, rule.Name, plainSignature));
                email.Send();

                int key = MakeKey(user, plainSignature);
                try
                {
                    UIDList.Add(key, null);
                    SaveUIDL();
                }
                catch { }

                _log.InfoFormat("Signature email sent  to '{0}' sent via ({1})", user.EmailAddress, emailUrl);
            }
            catch (Exception e)
            {
                if (_log != null)
                {
                    _log.Error(String.Format("Failed to send signature email to '{0}'.", user.EmailAddress), e);
                }
            }
        }

        /// <summary>
        /// Address is lower-cased so case differences map to the same key; the signature text is
        /// compared exactly. String.GetHashCode is not guaranteed stable across .NET runtimes or
        /// 32/64-bit processes, so keys saved by one may not match in another.
        /// </summary>
        private int MakeKey(IRuleUser user, string plainSignature)
        {
            return String.Format("{0}/{1}", user.EmailAddress.ToLower(), plainSignature).GetHashCode();
        }

        private Dictionary<int, Object> _UIDList;
        /// <summary>
        /// Loaded lazily on first use from the file, one Int32 per 4 bytes in BitConverter byte
        /// order; duplicates in the file are dropped.
        /// </summary>
        private Dictionary<int, Object> UIDList
        {

            get
            {
                if (_UIDList == null)
                {
                    _UIDList = new Dictionary<int, object>();

                    string uidlFile = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Workspace), String.Format("PPS_{0}_uidl.dat", _component));

                    if (File.Exists(uidlFile))
                    {
                        using (FileStream stream = new FileStream(uidlFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            byte[] buf = new byte[4];
                            // A trailing partial read reuses leftover bytes from the previous key,
                            // so a truncated file can add a key that was never saved.
                            while (stream.Read(buf, 0, 4) > 0)
                            {
                                int key = BitConverter.ToInt32(buf, 0);
                                if (!_UIDList.ContainsKey(key))
                                {
                                    _UIDList.Add(key, null);
                                }
                            }
                        }
                    }
                }

                return _UIDList;
            }
        }

        /// <summary>
        /// Rewrites the whole file from memory each time; errors are logged, not thrown. Does
        /// nothing if the list was never loaded.
        /// </summary>
        private void SaveUIDL()
        {
            try
            {
                if (_UIDList != null)
                {
                    string uidlFile = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Workspace), String.Format("PPS_{0}_uidl.dat", _component));

                    // FileMode.Create truncates any existing file before writing.
                    using (FileStream stream = new FileStream(uidlFile, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        foreach (int key in _UIDList.Keys)
                        {
                            stream.Write(BitConverter.GetBytes(key), 0, 4);
                        }
                    }

                    _log.InfoFormat("{0} saved", uidlFile);
                }
            }
            catch (Exception e)
            {
                _log.Error("Failed to save UIDL file", e);
            }
        }

        #endregion SimpleSmtpClient
    }
}
