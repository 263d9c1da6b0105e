/*
 * Holds the one shared LogSettings instance, loaded when Settings is first used.
 */
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.GreyListing.Commands
{
    public static class Settings
    {
        public static LogSettings LogSettings = new LogSettings();
    }
}
