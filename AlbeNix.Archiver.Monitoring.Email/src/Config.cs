/*
 * Reads the SMTP server name and port from the registry for the email notifier. Each getter
 * reports a configuration error when its value is missing but still returns that value, so callers
 * must check the result themselves.
 */
namespace QuariTo.AlbeNix.Archiver.Monitoring
{
    internal static class Config
    {
        public static string MailServerName
        {
            get 
            {
                string mailServerName = QuariTo.Utils.RegistryAccess.GetPPAString(Constants.regMonitoringMailServerNameValueName);
                // Null and empty are both treated as not given.
                if (mailServerName == null || mailServerName.Length == 0)
                {
                    ErrorReporting.Report(ErrorCodeEnum.CONFIG_MAILSERVERNAME_NOT_GIVEN);
                }
                return mailServerName;
            }
        }

        public static int MailServerPort
        {
            get
            {
                int mailServerPort = QuariTo.Utils.RegistryAccess.GetPPAInt(Constants.regMonitoringMailServerPortValueName, 25);
                if (mailServerPort == 0)
                {
                    ErrorReporting.Report(ErrorCodeEnum.CONFIG_MAILSERVERPORT_NOT_GIVEN);
                }
                return mailServerPort;
            }
        }
    }
}
