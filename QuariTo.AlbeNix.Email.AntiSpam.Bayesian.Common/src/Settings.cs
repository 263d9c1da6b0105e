/*
 * Builds one shared LogSettings, which loads the configuration file once, on first access.
 */
namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public static class Settings
    {
        public static LogSettings LogSettings = new LogSettings();
    }
}
