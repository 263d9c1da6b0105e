/*
 * Settings for a Google Apps mailer: an on/off switch and its credentials.
 */
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IGoogleAppsMailer
    {
        bool Enable
        {
            get;
            set;
        }
        ICredentials Credentials
        {
            get;
            set;
        }
    }
}
