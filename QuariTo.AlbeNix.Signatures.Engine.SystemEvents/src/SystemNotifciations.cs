/*
 * Raises licensing alerts (over-licensing, evaluation expiring in 7 days or 1 day, evaluation
 * expired) at most once per calendar day per component, by writing an event and emailing the
 * configured system recipients. Each public method first folds the component into Enterprise when
 * an enterprise license exists. It then checks a static per-alert dictionary of last-fired times,
 * records the event through a remote event list and hands the subject and HTML body to SendEmail.
 * SendEmail keeps its own static per-subject daily gate and sends through Office365 EWS, a Gmail
 * relay or the configured SMTP server, depending on component and settings.
 */
#region Using Directives

using System;
using System.Net;
using System.Net.Mail;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;

using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Events;

using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;

#endregion Using Directives

namespace QuariTo.AlbeNix.Signatures.Engine.SystemEvents
{
    /// <summary>
    /// The instance holds only the log, data session manager and installation; the once-per-day
    /// state lives in static dictionaries, so it is shared by every instance and outlives Dispose.
    /// </summary>
    public class SystemNotifciations : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Fires the over-licensing alert when the current local date differs from the date it last
        /// fired for the (possibly remapped) component. Calls on the same day return without doing
        /// anything.
        /// </summary>
        public void OverlicensingNotification(AlbeNixComponentEnum component)
        {
            // With an enterprise license, every component shares the single Enterprise slot and
            // message. For example, Exchange and Outlook calls on one day then produce one alert,
            // not two.
            if (EnterpriseLicense)
                component = AlbeNixComponentEnum.Enterprise;

            // The first call for a component seeds the earliest date the current calendar
            // supports, so the date test below differs from today and the alert fires.
            if (!_lastOverLicenseEvent.ContainsKey(component))
            {
                _lastOverLicenseEvent.Add(component, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
            }

            // Only the date part is compared, so a call at 23:59 and another at 00:01 the next day
            // both fire.
            if (_lastOverLicenseEvent[component].Date != DateTime.Now.Date)
            {
                // The timestamp is stored before the message lookup and the send. If the switch
                // throws or the email fails, the alert still counts as fired for today and is not
                // retried until tomorrow.
                _lastOverLicenseEvent[component] = DateTime.Now;

                string message = "";
                string name = "";

                // Maps the component to the task-list message resource and the notification name
                // passed to SendEmail.
                switch (component)
                {
                    case AlbeNixComponentEnum.Enterprise:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_ENT_OVERLICENSING");
                        name = "%SYSTEM_OVERLICENSING_DETECTED%";
                        break;
                    case AlbeNixComponentEnum.Exchange:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_OVERLICENSING");
                        name = "%SYSTEM_OVERLICENSING_DETECTED_EXCHANGE%";
                        break;
                    case AlbeNixComponentEnum.GoogleApps:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_OVERLICENSING");
                        name = "%SYSTEM_OVERLICENSING_DETECTED_GOOGLEAPPS%";
                        break;
                    case AlbeNixComponentEnum.Outlook:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_OVERLICENSING");
                        name = "%SYSTEM_OVERLICENSING_DETECTED_OUTLOOK%";
                        break;
                    case AlbeNixComponentEnum.Office365:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_OVERLICENSING");
                        name = "%SYSTEM_OVERLICENSING_DETECTED_OFFICE365%";
                        break;
                    // Any component outside the five handled values throws to the caller, after
                    // today's timestamp has already been stored.
                    default:
                        throw new Exception("Invalid component");

                }

                // event syslog
                StoreEvent(AlbeNixComponentEnum.Enterprise, EventTypeEnum.Error, message, null);

                // The subject resource is the same for every component, and SendEmail gates on
                // subject. So the first successful email of the day suppresses later
                // over-licensing emails for other components, although each still stores its own
                // event.
                SendEmail(component, name,
                    ResourceUtils.GetString("PP4_NOTIFICATION_OVERLICENSING_SUBJECT"),
                    ResourceUtils.GetString("PP4_NOTIFICATION_OVERLICENSING_BODY"));
            }
        } // OverlicensingNotification

        /// <summary>
        /// Same gate-and-notify sequence as OverlicensingNotification, but it uses the _7DayEval
        /// dictionary and the 7-day expiry resources.
        /// </summary>
        public void Eval7DaysNotification(AlbeNixComponentEnum component)
        {
            if (EnterpriseLicense)
                component = AlbeNixComponentEnum.Enterprise;

            if (!_7DayEval.ContainsKey(component))
            {
                _7DayEval.Add(component, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
            }

            if (_7DayEval[component].Date != DateTime.Now.Date)
            {
                _7DayEval[component] = DateTime.Now;

                string message = "";
                string name = "";

                switch (component)
                {
                    case AlbeNixComponentEnum.Enterprise:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_ENT_LICE_EXPIRE_7DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_7DAYS%";
                        break;
                    case AlbeNixComponentEnum.Exchange:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_LICE_EXPIRE_7DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_7DAYS_EXCHANGE%";
                        break;
                    case AlbeNixComponentEnum.GoogleApps:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_LICE_EXPIRE_7DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_7DAYS_GOOGLEAPPS%";
                        break;
                    case AlbeNixComponentEnum.Outlook:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_LICE_EXPIRE_7DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_7DAYS_OUTLOOK%";
                        break;
                    case AlbeNixComponentEnum.Office365:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_LICE_EXPIRE_7DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_7DAYS_OFFICE365%";
                        break;
                    default:
                        throw new Exception("Invalid component");

                }

                // event syslog
                StoreEvent(AlbeNixComponentEnum.Enterprise, EventTypeEnum.Error, message, null);

                SendEmail(component, name,
                    ResourceUtils.GetString("PP4_NOTIFICATION_7DAYEXPIRY_SUBJECT"),
                    ResourceUtils.GetString("PP4_NOTIFICATION_7DAYEXPIRY_BODY"));
            }
        } // Eval7DaysNotification

        /// <summary>
        /// Same sequence with the _1DayEval dictionary and the 1-day expiry resources. The 7-day
        /// and 1-day alerts have separate gates, so both can fire on the same day.
        /// </summary>
        public void Eval1DayNotification(AlbeNixComponentEnum component)
        {
            if (EnterpriseLicense)
                component = AlbeNixComponentEnum.Enterprise;

            if (!_1DayEval.ContainsKey(component))
            {
                _1DayEval.Add(component, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
            }

            if (_1DayEval[component].Date != DateTime.Now.Date)
            {
                _1DayEval[component] = DateTime.Now;

                string message = "";
                string name = "";

                switch (component)
                {
                    case AlbeNixComponentEnum.Enterprise:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_ENT_LICE_EXPIRE_1DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_1DAYS%";
                        break;
                    case AlbeNixComponentEnum.Exchange:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_LICE_EXPIRE_1DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_1DAYS_EXCHANGE%";
                        break;
                    case AlbeNixComponentEnum.GoogleApps:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_LICE_EXPIRE_1DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_1DAYS_GOOGLEAPPS%";
                        break;
                    case AlbeNixComponentEnum.Outlook:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_LICE_EXPIRE_1DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_1DAYS_OUTLOOK%";
                        break;
                    case AlbeNixComponentEnum.Office365:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_LICE_EXPIRE_1DAY");
                        name = "%SYSTEM_EVAL_EXPIRE_1DAYS_OFFICE365%";
                        break;
                    default:
                        throw new Exception("Invalid component");

                }

                // event syslog
                StoreEvent(AlbeNixComponentEnum.Enterprise, EventTypeEnum.Error, message, null);

                SendEmail(component, name,
                    ResourceUtils.GetString("PP4_NOTIFICATION_1DAYEXPIRY_SUBJECT"),
                    ResourceUtils.GetString("PP4_NOTIFICATION_1DAYEXPIRY_BODY"));
            }
        } // Eval1DayNotification

        /// <summary>
        /// Same sequence with the _ExpiredEval dictionary and the no-valid-license email resources.
        /// </summary>
        public void EvalExpired(AlbeNixComponentEnum component)
        {
            if (EnterpriseLicense)
                component = AlbeNixComponentEnum.Enterprise;

            if (!_ExpiredEval.ContainsKey(component))
            {
                _ExpiredEval.Add(component, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);
            }

            if (_ExpiredEval[component].Date != DateTime.Now.Date)
            {
                _ExpiredEval[component] = DateTime.Now;

                string message = "";
                string name = "";

                switch (component)
                {
                    case AlbeNixComponentEnum.Enterprise:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_ENT_LICE_EXPIRED");
                        name = "%SYSTEM_EVAL_EXPIRED%";
                        break;
                    case AlbeNixComponentEnum.Exchange:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OWA_LICE_EXPIRED");
                        name = "%SYSTEM_EVAL_EXPIRED_EXCHANGE%";
                        break;
                    case AlbeNixComponentEnum.GoogleApps:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_GA_LICE_EXPIRED");
                        name = "%SYSTEM_EVAL_EXPIRED_GOOGLEAPPS%";
                        break;
                    case AlbeNixComponentEnum.Outlook:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OUTLOOK_LICE_EXPIRED");
                        name = "%SYSTEM_EVAL_EXPIRED_OUTLOOK%";
                        break;
                    case AlbeNixComponentEnum.Office365:
                        message = ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_OFFICE365_LICE_EXPIRED");
                        name = "%SYSTEM_EVAL_EXPIRED_OFFICE365%";
                        break;
                    default:
                        throw new Exception("Invalid component");

                }

                // event syslog
                StoreEvent(AlbeNixComponentEnum.Enterprise, EventTypeEnum.Error, message, null);

                SendEmail(component, name,
                    ResourceUtils.GetString("PP4_NOTIFICATION_NOVALIDLICENSE_SUBJECT"),
                    ResourceUtils.GetString("PP4_NOTIFICATION_NOVALIDLICENSE_BODY"));
            }
        } // EvalExpired

        #endregion // Public Methods

        #region Private Properties

        /// <summary>
        /// Each of these four maps a component to the last time its alert fired. Entries are added
        /// on first use and are never removed.
        /// </summary>
        private static Dictionary<AlbeNixComponentEnum, DateTime> _lastOverLicenseEvent = new Dictionary<AlbeNixComponentEnum, DateTime>();
        private static Dictionary<AlbeNixComponentEnum, DateTime> _7DayEval = new Dictionary<AlbeNixComponentEnum, DateTime>();
        private static Dictionary<AlbeNixComponentEnum, DateTime> _1DayEval = new Dictionary<AlbeNixComponentEnum, DateTime>();
        private static Dictionary<AlbeNixComponentEnum, DateTime> _ExpiredEval = new Dictionary<AlbeNixComponentEnum, DateTime>();

        /// <summary>
        /// Maps an email subject to the time of its last successful SMTP send. This gate is checked
        /// again inside SendEmail, independently of the per-alert dictionaries above.
        /// </summary>
        private static Dictionary<string, DateTime> _sendEmail = new Dictionary<string, DateTime>();

        /// <summary>
        /// Queried once at the start of each public method. Each read opens and disposes a new
        /// TableLicense, so a license change is seen on the next call.
        /// </summary>
        private bool EnterpriseLicense
        {
            get
            {
                using (TableLicense tableLicense = new TableLicense(_installation, _dsm))
                {

                    return tableLicense.HasEnterpriseLicense;
                }
            }
        }

        private Log _log = null;
        private IDataSessionManager _dsm = null;
        private IInstallation _installation = null;

        #endregion // Private Properties

        #region Constructor / Destructor

        /// <summary>
        /// Stores the dependencies as given. _installation and _dsm are used by every notification
        /// path, and _log receives failures and send confirmations.
        /// </summary>
        public SystemNotifciations(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes one event to the remote event list. The four public methods all pass Enterprise
        /// as the component and Error as the type. Any exception is caught and only logged, so a
        /// failed write never stops the email that follows.
        /// </summary>
        private void StoreEvent(AlbeNixComponentEnum component, EventTypeEnum type, string message, byte[] data)
        {
            try
            {
                IComputer computer = _installation.Computer;
                // A remote port of 0 is replaced with a new computer descriptor carrying the same
                // product type and name and the port from CommonSettings.
                if (computer.RemotePort == 0)
                    computer = new Data.Common.Computer(_installation.Computer.ProductType, _installation.Computer.Name, CommonSettings.Default.RemotePort);

                // Obtains a remote EventListEx proxy on that computer, with network security taken
                // from CommonSettings.
                IEventListEx eventListEx = (IEventListEx)RemoteUtils.Connect(computer, typeof(EventListEx), CommonSettings.Default.UseNetSecurity);

                // A fresh Guid is generated for each stored event.
                eventListEx.Add(_installation.Id, DateTime.Now, component, type, message, data, Guid.NewGuid());
            }
            catch (Exception exception)
            {
                if (_log != null)
                    _log.Error("Failed to store event", exception);
            }
        } // StoreEvent

        /// <summary>
        /// Sends one notification per subject per local calendar day. It reads the server, port,
        /// sender and recipient parameters, picks a transport by component, then sends. The outer
        /// catch logs and swallows every failure, including the no-recipients case.
        /// </summary>
        private void SendEmail(AlbeNixComponentEnum component, string name, string subject, string htmlBody)
        {
            try
            {
                // A new subject is seeded with the earliest supported date so it passes the daily
                // check on first use.
                if (!_sendEmail.ContainsKey(subject))
                    _sendEmail.Add(subject, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime);

                if (_sendEmail[subject].Date != DateTime.Now.Date)
                {
                    string smtpServer = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_SERVER", "127.0.0.1");
                    int smtpPort = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_PORT", 25);

                    QuariTo.Common.ICredentials smtpCredentials = null;
                    bool smtpDefaultCredentials = false;

                    IEmailAddress from = new QuariTo.Common.EmailAddress(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "<>"));
                    IRecipientList to = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_TO", ""));
                    IRecipientList cc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_CC", ""));
                    IRecipientList bcc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_BCC", ""));

                    // If To, Cc and Bcc are all empty, this throws into the outer catch, which
                    // logs it. The subject's timestamp stays unchanged, so a later call the same
                    // day tries again.
                    if (to.Count == 0 && cc.Count == 0 && bcc.Count == 0)
                    {
                        throw new Exception("Failed to send system notification notification (No recipients specified)");
                    }

                    using (TableSettings tableSettings = new TableSettings(_installation, _dsm))
                    {
                        // The cache is flushed so the mailer settings read below reflect their
                        // current stored values.
                        tableSettings.FlushCache();

                        switch (component)
                        {
                            // For GoogleApps, an enabled PPS_GOOGLEAPPS_MAILER setting overrides
                            // the server with smtp.gmail.com on port 587 and uses the mailer's
                            // credentials. A missing or disabled setting keeps the system SMTP
                            // values.
                            case AlbeNixComponentEnum.GoogleApps:
                                {
                                    ISetting setting = tableSettings.GetSettingByName("PPS_GOOGLEAPPS_MAILER");
                                    IGoogleAppsMailer googleAppsMailer = null;

                                    if (setting != null)
                                        googleAppsMailer = (IGoogleAppsMailer)setting.Data;

                                    if (googleAppsMailer != null && googleAppsMailer.Enable)
                                    {
                                        smtpServer = "smtp.gmail.com";
                                        smtpPort = 587;
                                        // This flag is passed as the useSSL argument of the SMTP
                                        // overload, so the Gmail path turns on SSL.
                                        smtpDefaultCredentials = true;
                                        smtpCredentials = googleAppsMailer.Credentials;
                                    }
                                }
                                break;
                            case AlbeNixComponentEnum.Office365:
                                {
                                    // For Office365, SMTP is used only when SYS_OFFICE365_USE_SMTP
                                    // is true. Otherwise the message goes through EWS, provided
                                    // PPS_OFFICE365_OPTIONS exists. If that setting is missing,
                                    // control falls through to the SMTP send.
                                    bool using_SMTP = SystemParameters.GetSystemParameter(_dsm, _installation,
                                          "SYS_OFFICE365_USE_SMTP", false);

                                    if (!using_SMTP)
                                    {
                                        ISetting setting = tableSettings.GetSettingByName("PPS_OFFICE365_OPTIONS");

                                        if (setting != null)
                                        {
                                            IOffice365Options office365Options = (IOffice365Options)setting.Data;

                                            // Autodiscover is queried at
                                            // autodiscover-s.outlook.com with the stored Office365
                                            // user name and password, asking only for that user's
                                            // internal EWS URL.
                                            AutodiscoverService _service = new AutodiscoverService("autodiscover-s.outlook.com", ExchangeVersion.Exchange2010_SP1)
                                            {
                                                Credentials = new System.Net.NetworkCredential(office365Options.Credentials.UserName, office365Options.Credentials.Password)
                                            };
                                            // Get the user's EWS URL from Autodiscover
                                            List<UserSettingName> userSettings = new List<UserSettingName>();
                                            userSettings.Add(UserSettingName.InternalEwsUrl);
                                            GetUserSettingsResponse userSettingsRes = _service.GetUserSettings(office365Options.Credentials.UserName, userSettings.ToArray());                                            
                                            // The returned setting is cast to string and parsed as
                                            // the EWS endpoint for the ExchangeService below,
                                            // which uses the same credentials.
                                            Uri ewsURI = new Uri((string)userSettingsRes.Settings[UserSettingName.InternalEwsUrl]);

                                            ExchangeService ews = new ExchangeService(ExchangeVersion.Exchange2010_SP1)
                                            {
                                                Url = ewsURI,
                                                Credentials = new System.Net.NetworkCredential(office365Options.Credentials.UserName,
                                                                                               office365Options.Credentials.Password)
                                            };

                                            EmailMessage message = new EmailMessage(ews);
                                            message.From = new Microsoft.Exchange.WebServices.Data.EmailAddress(office365Options.Credentials.UserName);

                                            foreach (IEmailAddress toAddress in to)
                                                message.ToRecipients.Add(new Microsoft.Exchange.WebServices.Data.EmailAddress(toAddress.Address));

                                            foreach (IEmailAddress ccAddress in cc)
                                                message.CcRecipients.Add(new Microsoft.Exchange.WebServices.Data.EmailAddress(ccAddress.Address));

                                            foreach (IEmailAddress bccAddress in bcc)
                                                message.BccRecipients.Add(new Microsoft.Exchange.WebServices.Data.EmailAddress(bccAddress.Address));

                                            message.Subject = subject;
                                            message.Body = new MessageBody(BodyType.HTML, htmlBody);

                                            // The message is sent from the Office365 account with
                                            // the same recipients, subject and HTML body as the
                                            // SMTP path.
                                            message.Send();

                                            _log.InfoFormat("System notification sent using Office365");

                                            // Returning here skips the SMTP send below and the
                                            // _sendEmail timestamp update at the end of this
                                            // method.
                                            return;
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    // Reached for every component other than an Office365 send through EWS. The
                    // plain body is null, so the SMTP overload sends the HTML body.
                    SendEmail(smtpServer, smtpPort, smtpDefaultCredentials, smtpCredentials, from, to, cc, bcc, subject, null, htmlBody);

                    _log.InfoFormat("System notification sent via ({1})", name, smtpServer);

                    // The subject is marked as sent only after SmtpClient.Send returns. A send
                    // that throws leaves it eligible for another attempt the same day.
                    _sendEmail[subject] = DateTime.Now;
                }
            }
            catch (Exception exception)
            {
                if (_log != null)
                    _log.Error("Failed to send system notification email", exception);
            }
        }

        /// <summary>
        /// Builds a System.Net.Mail message from the project's address types and sends it
        /// synchronously with SmtpClient. Exceptions propagate to the calling SendEmail, whose
        /// catch logs them.
        /// </summary>
        private void SendEmail(string smtpServer, int smtpPort, bool useSSL, QuariTo.Common.ICredentials credentials,
            IEmailAddress from, IRecipientList to, IRecipientList cc, IRecipientList bcc, string subject, string plainBody, string htmlBody)
        {
            MailMessage mailMessage = new MailMessage();

            mailMessage.From = from.ToMailAddress();

            foreach (IEmailAddress toAddress in to)
                mailMessage.To.Add(toAddress.ToMailAddress());

            foreach (IEmailAddress ccAddress in cc)
                mailMessage.CC.Add(ccAddress.ToMailAddress());

            foreach (IEmailAddress bccAddress in bcc)
                mailMessage.Bcc.Add(bccAddress.ToMailAddress());

            mailMessage.Subject = subject;

            // A non-empty HTML body takes precedence and marks the message as HTML. Otherwise the
            // plain body is sent as text.
            if (!String.IsNullOrEmpty(htmlBody))
            {
                mailMessage.IsBodyHtml = true;
                mailMessage.Body = htmlBody;
            }
            else
            {
                mailMessage.IsBodyHtml = false;
                mailMessage.Body = plainBody;
            }

            SmtpClient smtpClient = new SmtpClient(smtpServer, smtpPort);

            if (useSSL)
            {
                smtpClient.EnableSsl = true;
            }

            // Explicit credentials switch off default credentials. When none are given, the
            // SmtpClient's own credential settings are left unchanged.
            if (credentials != null)
            {
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            }

            smtpClient.Send(mailMessage);
        }

        #endregion // Private Methods

        #region IDisposable Members

        /// <summary>
        /// Nothing is released here. The static daily gates keep their entries after an instance is
        /// disposed.
        /// </summary>
        public void Dispose()
        {
        } // Dispose

        #endregion

    } // SystemNotifciations
} // QuariTo.AlbeNix.Signatures.Engine.SystemEvents
