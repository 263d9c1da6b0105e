/*
 * Raises system notifications about licensing conditions, at most once per calendar day each, and
 * spools a user statistics report. The conditions are overlicensing, evaluation expiry, the
 * auto-license user limit, and two antivirus license expiries. Each notification method compares
 * its own static timestamp's day of year with today's, records the current time, and then usually
 * calls StoreEvent to add an event to the remote event list and SendEmail to build a message from
 * a named template. Messages are not sent directly; they are written as .eml files into the spool
 * directory. StoreEvent, SendEmail and SendUserStatisticsReport catch exceptions and log them
 * rather than rethrowing.
 */
using System;
using System.IO;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Engine.SystemEvents
{ 
    /// <summary>
    /// Holds the log, data session manager and installation used for template lookup, system
    /// parameters, spool paths and remote event storage. Dispose does nothing, so wrapping an
    /// instance in using only scopes it.
    /// </summary>
    public class SystemNotifciations : IDisposable
    {
        /// <summary>
        /// The throttle timestamps are static, so they are shared by every instance in the process.
        /// Only DayOfYear is compared, not the full date.
        /// </summary>
        private static DateTime _lastOverLicenseEvent = DateTime.MinValue;

        /// <summary>
        /// Each evaluation stage has its own timestamp, so the 7-day, 1-day and expired notices are
        /// throttled independently and can all fire on the same day.
        /// </summary>
        private static DateTime _7DayEval = DateTime.MinValue;
        private static DateTime _1DayEval = DateTime.MinValue;
        private static DateTime _ExpiredEval = DateTime.MinValue;

        private static DateTime _autoLicLimit = DateTime.MinValue;

        private static DateTime _kav7Day = DateTime.MinValue;
        private static DateTime _kav1Day = DateTime.MinValue;
        private static DateTime _kavExpired = DateTime.MinValue;

        private static DateTime _bd7Day = DateTime.MinValue;
        private static DateTime _bd1Day = DateTime.MinValue;
        private static DateTime _bdExpired = DateTime.MinValue;

        //System templates
        //Overlicensing
        private const string constNotificationOverlicense = "%SYSTEM_OVERLICENSING_DETECTED%";
        //Evals
        private const string constNotificationEval7Days = "%SYSTEM_EVAL_EXPIRE_7DAYS%";
        /// <summary>
        /// These names are the keys SendEmail passes to GetTemplateByName. If no template has the
        /// name, only a warning is logged and nothing is spooled.
        /// </summary>
        private const string constNotificationEval1Day = "%SYSTEM_EVAL_EXPIRE_1DAY%";
        private const string constNotificationEvalExpired = "%SYSTEM_EVAL_EXPIRED%";
        //Autolicenser
        private const string constAutolicenseLimit = "%AUTOLICENSE_USERLIMIT%";
        //KAV license
        private const string constKavLicense7Day = "%SYSTEM_AV_LICENSE_EXPIRE_7DAYS%";
        private const string constKavLicense1Day = "%SYSTEM_AV_LICENSE_EXPIRE_1DAY%";
        private const string constKavLicenseExpired = "%SYSTEM_AV_LICENSE_EXPIRED%";
        //BD license
        private const string constBDLicense7Day = "%SYSTEM_BDAV_LICENSE_EXPIRE_7DAYS%";
        private const string constBDLicense1Day = "%SYSTEM_BDAV_LICENSE_EXPIRE_1DAY%";
        private const string constBDLicenseExpired = "%SYSTEM_BDAV_LICENSE_EXPIRED%"; 

        /// <summary>
        /// The log may be null; every use below checks it first.
        /// </summary>
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        /// <summary>
        /// No arguments are checked here. StoreEvent and SendEmail dereference _installation, so a
        /// null there surfaces only as a logged failure inside their try blocks.
        /// </summary>
        public SystemNotifciations(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Example: with calls at 09:00 and 15:00 on the same day, the first stores an event and
        /// spools an email, and the second does nothing. The next call on the following day fires
        /// again.
        /// </summary>
        public void OverlicensingNotification()
        {
            //Will appear one per day
            if (_lastOverLicenseEvent.DayOfYear != DateTime.Now.DayOfYear)
            {
                // The timestamp is set before StoreEvent and SendEmail run. A failure in either is
                // logged, and that notice is not retried until the day changes.
                _lastOverLicenseEvent = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.Exchange2007Agent,
                           EventTypeEnum.Error,
                           ResourceUtils.GetString("PP4_EX2K7AGENT_EVENT_OVERLICENSE"),
                           null);

                SendEmail(constNotificationOverlicense);
            }
        }

        public void Eval7DaysNotification()
        {
            if (_7DayEval.DayOfYear != DateTime.Now.DayOfYear)
            {
                _7DayEval = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.Exchange2007Agent,
                           EventTypeEnum.Error,
                           ResourceUtils.GetString("PP4_EX2K7AGENT_EVENT_EVALEXPIRES7DAYS"),
                           null);

                SendEmail(constNotificationEval7Days);
            }
        }

        public void Eval1DayNotification()
        {
            if (_1DayEval.DayOfYear != DateTime.Now.DayOfYear)
            {
                _1DayEval = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.Exchange2007Agent,
                           EventTypeEnum.Error,
                           ResourceUtils.GetString("PP4_EX2K7AGENT_EVENT_EVALEXPIRES1DAY"),
                           null);

                SendEmail(constNotificationEval1Day);
            }
        }

        public void EvalExpired()
        {
            if (_ExpiredEval.DayOfYear != DateTime.Now.DayOfYear)
            {
                _ExpiredEval = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.Exchange2007Agent,
                           EventTypeEnum.Error,
                           ResourceUtils.GetString("PP4_EX2K7AGENT_EVENT_EVALEXPIRED"),
                           null);

                SendEmail(constNotificationEvalExpired);
            }
        }

        /// <summary>
        /// Unlike the other notices, this one only spools an email and stores no event.
        /// </summary>
        public void AutoLicenseLimit()
        {
            if (_autoLicLimit.DayOfYear != DateTime.Now.DayOfYear)
            {
                _autoLicLimit = DateTime.Now;
                SendEmail(constAutolicenseLimit);
            }
        }

        public void Kav7DaysNotification()
        {
            if (_kav7Day.DayOfYear != DateTime.Now.DayOfYear)
            {
                _kav7Day = DateTime.Now;
                // The antivirus 7-day and 1-day notices are stored as SystemError events.
                StoreEvent(AlbeNixComponentEnum.KasperskyAntivirusScanner3, EventTypeEnum.SystemError,
                                           ResourceUtils.GetString("PP4_KASPERSKY_EVENT_EXPIRES7DAYS"), null);
                SendEmail(constKavLicense7Day);
            }
        }

        public void Kav1DayNotification()
        {
            if (_kav1Day.DayOfYear != DateTime.Now.DayOfYear)
            {
                _kav1Day = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.KasperskyAntivirusScanner3, EventTypeEnum.SystemError,
                                           ResourceUtils.GetString("PP4_KASPERSKY_EVENT_EXPIRES1DAY"), null);
                SendEmail(constKavLicense1Day);
            }
        }

        public void KavExpired()
        {
            if (_kavExpired.DayOfYear != DateTime.Now.DayOfYear)
            {
                _kavExpired = DateTime.Now;
                // The expired antivirus notice for this scanner uses Error, while all three of the
                // other scanner's notices use SystemError.
                StoreEvent(AlbeNixComponentEnum.KasperskyAntivirusScanner3, EventTypeEnum.Error,
                                           ResourceUtils.GetString("PP4_KASPERSKY_EVENT_EXPIRED"), null);
                SendEmail(constKavLicenseExpired);
            }
        }

        public void BD7DaysNotification()
        {
            if (_bd7Day.DayOfYear != DateTime.Now.DayOfYear)
            {
                _bd7Day = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.BitDefenderAntivirusScanner, EventTypeEnum.SystemError,
                                           ResourceUtils.GetString("PP4_BITDEFENDER_EVENT_EXPIRES7DAYS"), null);

                SendEmail(constBDLicense7Day);
            }
        }

        public void BD1DayNotification()
        {
            if (_bd1Day.DayOfYear != DateTime.Now.DayOfYear)
            {
                _bd1Day = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.BitDefenderAntivirusScanner, EventTypeEnum.SystemError,
                                           ResourceUtils.GetString("PP4_BITDEFENDER_EVENT_EXPIRES1DAY"), null);
                SendEmail(constBDLicense1Day);
            }
        }

        public void BDExpired()
        {
            if (_bdExpired.DayOfYear != DateTime.Now.DayOfYear)
            {
                _bdExpired = DateTime.Now;
                StoreEvent(AlbeNixComponentEnum.BitDefenderAntivirusScanner, EventTypeEnum.SystemError,
                                           ResourceUtils.GetString("PP4_BITDEFENDER_EVENT_EXPIRED"), null);

                SendEmail(constBDLicenseExpired);
            }
        }

        /// <summary>
        /// Builds a plain-text message whose body is a small XML document naming the report file,
        /// attaches the file and spools the message. Returns true once the .eml is written and
        /// false on any exception.
        /// </summary>
        public bool SendUserStatisticsReport(string fileName)
        {
            INotificationEmailMessage msg;
            
            try
            {

                msg = EmailMessageParserLoader.CreateNotificationEmailInstance(_installation.Computer.ProductType,ProductInformation.GetMailServerVersion(_installation.Computer.ProductType));
                msg.From = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "<>"));
                // Recipients come from SYS_EMAIL_TO plus one fixed address. No CC or BCC is
                // applied here, unlike SendEmail.
                msg.To.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_TO", "")));
                msg.To.Add(new EmailAddress("sales@quarito.com"));
                msg.Subject = "AlbeNix Email user statistics report";
                msg.IsBodyHtml = false;

                using(var sw = new StringWriter())
                {

                    using (var xw = new XmlTextWriter(sw))
                    {

                        xw.Formatting = System.Xml.Formatting.Indented;

                        xw.WriteStartDocument();

                        xw.WriteStartElement("ROOT");
                        // The timestamp is taken from local time and serialized in UTC form
                        // because of XmlDateTimeSerializationMode.Utc.
                        xw.WriteAttributeString("dateUtc", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Utc));
                        xw.WriteAttributeString("version", ProductInformation.GetAlbeNixVersionDetailed(_installation.Computer.ProductType).ToString());
                        // Only the file name goes into the XML; the directory part of fileName is
                        // dropped.
                        xw.WriteElementString("FILE", Path.GetFileName(fileName));
                        xw.WriteEndElement();

                        xw.WriteEndDocument();
                    }

                    // The XmlTextWriter has been disposed by this point, so the document is
                    // complete before the StringWriter text is read into the body.
                    sw.Flush();

                    msg.Body = sw.ToString();

                }

                // The full path is passed, so fileName must point to an existing readable file;
                // otherwise the exception is caught below and false is returned.
                msg.AddAttachment(fileName);

                // A new GUID in the name keeps concurrent spooled messages from overwriting each
                // other.
                msg.SaveToFile(Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.Spool), string.Format("__PP2__{0}.eml", Guid.NewGuid())));

                return true;
            }
            catch(Exception ex)
            {
                if(_log!=null)
                    _log.Error("Failed to send user statistics", ex);
                    // Despite the indentation, this return is not inside the if, so false is
                    // returned whether or not a log exists.
                    return false;
            }

        }

        /// <summary>
        /// Adds one event to the event list, obtained through RemoteUtils using the installation's
        /// computer. Any failure, including a connection error, is only logged.
        /// </summary>
        private void StoreEvent(AlbeNixComponentEnum component, EventTypeEnum type, string message, byte[] data)
        {
            try
            {
                IComputer computer = _installation.Computer;

                // A RemotePort of 0 is treated as unset. A replacement Computer is built with the
                // same product type and name and the configured default port, leaving the
                // installation's own object unchanged.
                if (computer.RemotePort == 0)
                    computer = new Data.Common.Computer(_installation.Computer.ProductType, _installation.Computer.Name, Settings.Default.RemotePort);

                // Settings.Default.UseNetSecurity controls the connection security option passed
                // to RemoteUtils.Connect.
                IEventListEx evtList = (IEventListEx)RemoteUtils.Connect(computer, typeof(EventListEx), Settings.Default.UseNetSecurity);

                // Each event is stamped with local time and a fresh GUID, so repeated identical
                // messages are stored as separate events.
                evtList.Add(_installation.Id, DateTime.Now, component, type, message, data, Guid.NewGuid());
            }
            catch (Exception ex)
            {
                if (_log != null)
                    _log.Error("Failed to store event", ex);
            }
        }

        /// <summary>
        /// Name is a system notification template name
        /// </summary>
        private void SendEmail(string name)
        {
            try
            {
                // The template table is disposed once the message is spooled or the lookup fails.
                using (TableTemplate templates = new TableTemplate(_installation, _dsm))
                {
                    ITemplate tmpl = templates.GetTemplateByName(name);

                    if (tmpl != null)
                    {
                        if (_log != null)
                            _log.InfoFormat("Template format '{0}'", tmpl.Format);

                        // The message is built and addressed the same way as the statistics
                        // report.
                        INotificationEmailMessage msg = EmailMessageParserLoader.CreateNotificationEmailInstance(_installation.Computer.ProductType,ProductInformation.GetMailServerVersion(_installation.Computer.ProductType));
                        // When SYS_EMAIL_FROM is not set, "<>" is used as the sender.
                        msg.From = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "<>"));
                        // To, Cc and Bcc each default to an empty string when their parameter is
                        // missing, which yields an empty RecipientList.
                        msg.To.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_TO", "")));
                        msg.Cc.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_CC", "")));
                        msg.Bcc.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_BCC", "")));

                        msg.Subject = tmpl.Subject;

                        // Html, TextAndHtml and Mime templates are sent with the Html part as an
                        // HTML body. Every other format is sent with the Plain part as plain text.
                        switch (tmpl.Format)
                        {
                            case TemplateFormatEnum.Html:
                            case TemplateFormatEnum.TextAndHtml:
                            case TemplateFormatEnum.Mime:
                                msg.IsBodyHtml = true;
                                msg.Body = tmpl.Html;
                                break;
                            default:
                                msg.IsBodyHtml = false;
                                msg.Body = tmpl.Plain;
                                break;
                        }

                        // The file is written into the product's spool directory with a GUID-based
                        // name, matching the naming used by SendUserStatisticsReport.
                        string targetFile = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.Spool),
                                                         string.Format("__PP2__{0}.eml", Guid.NewGuid()));

                        msg.SaveToFile(targetFile);

                        if (_log != null)
                            _log.InfoFormat("System notification '{0}' sent ({1})", name, targetFile);
                    }
                    else if (_log != null) _log.WarnFormat("System template '{0}' not found", name);
                }
            }
            catch (Exception ex)
            {
                if (_log != null)
                    _log.Error("Failed to send system notification email", ex);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Nothing is released here; the log, session manager and installation are not owned by
        /// this class.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
