/*
 * Holds the sender, recipient, SMTP server and port for mail alerts as plain settable values, all
 * four set by the single constructor.
 */
namespace AlbeNix.Archiver.Common.Business.Alert
{
    public class MailAlertSettings
    {
        private string _mailFrom;
        private string _mailTo;
        private string _smtpServer;
        /// <summary>
        /// The port is stored as given, with no range check.
        /// </summary>
        private int _smtpPort;

        #region Properties
        public string MailFrom
        {
            get { return _mailFrom; }
            set { _mailFrom = value; }
        }
        public string MailTo
        {
            get { return _mailTo;}
            set { _mailTo = value; }
        }
        public string SMTPServer
        {
            get { return _smtpServer; }
            set { _smtpServer = value; }
        }
        public int SMTPPort
        {
            get { return _smtpPort; }
            set { _smtpPort = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor assigns through the properties, so each value is kept unchanged; nulls
        /// and any port number are accepted.
        /// </summary>
        public MailAlertSettings(string mailFrom, string mailTo, string smtpServer, int smtpPort)
        {
            MailFrom = mailFrom;
            MailTo = mailTo;
            SMTPServer = smtpServer;
            SMTPPort = smtpPort;
        }
        #endregion
    }
}
