/*
 * Exposes a WCF facade that turns the string and integer parameters of web callers into the typed
 * arguments of an IClientAccess processor reached through RemoteUtils.Connect. The constructor
 * builds one IComputer from CommonSettings, and each operation then opens its own connection with
 * it and converts the result back to XML, template text or a boolean.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.AlbeNix.Signatures.Profiles;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Engine.Outlook {
    class ClientAccessWCF : IClientAccessWCF {
        private IComputer _localComputer;

        /// <summary>
        /// Enum.Parse throws if ProductTypeName matches no ProductTypeEnum member, so a bad setting
        /// makes construction fail.
        /// </summary>
        public ClientAccessWCF() {
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), CommonSettings.Default.ProductTypeName), CommonSettings.Default.LocalComputerName, CommonSettings.Default.RemotePort);
        }

        public string GetClientUpdatesWCF (string client, string user, string userSid,
            string emailAddress, int outlookVersion, int installationId,
            string lastUpdated) {

            var iface = (IClientAccess)RemoteUtils.Connect(_localComputer, typeof (Processor),
                CommonSettings.Default.UseNetSecurity);
            // An empty or null user or email becomes null instead of a wrapped value, and
            // outlookVersion is cast unchecked, so any integer passes through.
            var update = iface.GetClientUpdates(client, 
                string.IsNullOrEmpty(user) ? null : new DomainUser(user),
                userSid, string.IsNullOrEmpty(emailAddress) ? null : new EmailAddress(emailAddress),
                (OutlookVersionEnum)outlookVersion,
                installationId, DateTimeUtils.StrDateToDate(lastUpdated));

            // A null update returns null, not empty XML.
            return update != null ? update.ToXml() : null;
        }

        public string GetClientUpdatesWCF2 (string client, string emailAddress, int installationId, int format) {
            var iface = (IClientAccess)RemoteUtils.Connect(_localComputer, typeof(Processor),
                CommonSettings.Default.UseNetSecurity);
            // Only the email identifies the client, and it is not checked for emptiness here; the
            // version is fixed to Outlook2007 and the date is the current time.
            var update = iface.GetClientUpdates(client,
                null,
                null, new EmailAddress(emailAddress),
                OutlookVersionEnum.Outlook2007,
                installationId, DateTime.Now, false);

            if (update != null) {
                // Any format other than the Html value, including an unknown number, falls back to
                // the plain-text template.
                return format == (int)TemplateFormatEnum.Html ? update.NewTemplate.Html : update.NewTemplate.Plain;
            }

            return null;
        }

        public bool ConfirmClientUpdatedWCF (string client, string user, string userSid,
            string emailAddress, int outlookVersion, int installationId, string lastUpdated) {

            var iface = (IClientAccess)RemoteUtils.Connect(_localComputer, typeof(Processor),
                CommonSettings.Default.UseNetSecurity);
            return iface.ConfirmClientUpdated(client,
                string.IsNullOrEmpty(user) ? null : new DomainUser(user),
                userSid, string.IsNullOrEmpty(emailAddress) ? null : new EmailAddress(emailAddress),
                (OutlookVersionEnum)outlookVersion,
                installationId, DateTimeUtils.StrDateToDate(lastUpdated));
        }

        public void ReportEventWCF (string client, int installationId, string eventData) {
        }
    }
}
