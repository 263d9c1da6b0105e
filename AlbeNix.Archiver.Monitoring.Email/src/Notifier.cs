/*
 * Sends notification emails as a notification component. Notify parses an XML document into
 * sender, recipients, subject and body, checks them, builds a MailMessage and sends it through an
 * SmtpClient. Each instance creates its client lazily on its first send, using the registry
 * settings, and reuses it afterward. A static lock serialises client creation and sending. Load
 * and Unload do no work and report success.
 */
using System;
using System.Xml;
using System.Net.Mail;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
    public class Notifier : INotificationComponent
    {
        /// <summary>
        /// Static, so sends from all Notifier instances are serialised, even though each instance
        /// keeps its own client.
        /// </summary>
        private static object staticLock = new Object();

        private SmtpClient smtpClient = null;

        public string Name
        {
            get { return "AlbeNix.Archiver.Monitoring.Email"; }
        }

        public string Description(string language)
        {
            return Name;
        }

        public bool Load(ComponentLoadMode loadMode, out XmlDocument xmlLoadData)
        {
            xmlLoadData = null;
            return true;
        }

        public bool Load(ComponentLoadMode loadMode, ComponentStorageDriveType driverType, out XmlDocument xmlLoadData)
        {
            return Load(loadMode, out xmlLoadData);
        }

        public bool Unload()
        {
            return true;
        }

        public NotificationResult Notify(XmlDocument xmlData)
        {
            // Stays ERROR when the XML holds no notification email, so that input returns ERROR
            // without any error report.
            NotificationResult result = NotificationResult.ERROR;

            if (QuariTo.AlbeNix.Archiver.XML.NotificationEmail.Exists(xmlData))
            {
                try
                {
                    QuariTo.AlbeNix.Archiver.XML.NotificationEmail emailData = new AlbeNix.Archiver.XML.NotificationEmail(xmlData);
                    if (emailData.FROM == null || emailData.FROM.Length == 0)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.NOTIFICATIONEMAIL_FROM_IS_MISSING_OR_EMPTY);
                        return NotificationResult.PARAMETER_ERROR;
                    }
                    // The message needs at least one of TO, CC or BCC, and any one non-empty field
                    // is enough to pass.
                    if (emailData.TO == null || emailData.TO.Length == 0)
                    {
                        if (emailData.CC == null || emailData.CC.Length == 0)
                        {
                            if (emailData.BCC == null || emailData.BCC.Length == 0)
                            {
                                ErrorReporting.Report(ErrorCodeEnum.NOTIFICATIONEMAIL_RECIPIENT_IS_MISSING);
                                return NotificationResult.PARAMETER_ERROR;
                            }
                        }
                    }

                    MailMessage msg = new MailMessage();
                    msg.From = new MailAddress(emailData.FROM);

                    AddToMailAddressCollection(msg.To, emailData.TO);
                    AddToMailAddressCollection(msg.CC, emailData.CC);
                    AddToMailAddressCollection(msg.Bcc, emailData.BCC);

                    msg.Subject = emailData.SUBJECT;
                    // Any body type other than HTML is sent as plain text.
                    switch (emailData.BODYTYPE)
                    {
                        case QuariTo.AlbeNix.Archiver.NotificationEmailBodyTypeEnum.HTML:
                            msg.IsBodyHtml = true;
                            break;

                        default:
                            msg.IsBodyHtml = false;
                            break;
                    }
                    msg.Body = emailData.BODY;

                    lock (staticLock)
                    {
                        // Each Config property read queries the registry again. The client is
                        // built only once per instance, so later registry changes are not picked
                        // up.
                        if (smtpClient == null)
                        {
                            if (string.IsNullOrEmpty(Config.MailServerName))
                            {
                                ErrorReporting.Report(ErrorCodeEnum.CONFIG_MAILSERVERNAME_NOT_GIVEN);
                                return NotificationResult.FATALERROR;
                            }
                            if (Config.MailServerPort == 0)
                            {
                                ErrorReporting.Report(ErrorCodeEnum.CONFIG_MAILSERVERPORT_NOT_GIVEN);
                                return NotificationResult.FATALERROR;
                            }

                            smtpClient = new SmtpClient(Config.MailServerName, Config.MailServerPort);
                            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                        }
                        // Send stays inside the lock so one SmtpClient is never used by two
                        // threads at once.
                        smtpClient.Send(msg);
                    }
                    msg.Dispose();

                    result = NotificationResult.SUCCESS;
                }
                catch (Exception ex)
                {
                    ErrorReporting.Report(ex);
                    // Every exception in the block maps to PARAMETER_ERROR, including invalid
                    // addresses and failures during sending.
                    result = NotificationResult.PARAMETER_ERROR;
                }
            }
            return result;
        }

        /// <summary>
        /// Splits a comma-separated list and adds each non-empty part as it stands, so "a,,b" adds
        /// "a" and "b" and skips the empty middle part. Each part is parsed by
        /// MailAddressCollection.Add, and a part it rejects throws into Notify's catch.
        /// </summary>
        private void AddToMailAddressCollection(MailAddressCollection addressList, string addressString)
        {
            if (addressString == null)
                return;

            foreach (string address in addressString.Split(','))
                if (address.Length > 0)
                    addressList.Add(address);
        }
    }
}
