/*
 * Contract between a client and the server side: get the updates for one user, mailbox address and
 * Outlook version since a given time, confirm the client was updated, and report an event string
 * for an installation.
 */
using System;
using QuariTo.Common;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Profiles;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    public interface IClientAccess
    {
        IClientUpdate GetClientUpdates(string client, IDomainUser user, string userSid, IEmailAddress emailAddress,
            OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated);
        /// <summary>
        /// Same as the shorter overload, with an explicit includeDelegates flag.
        /// </summary>
        IClientUpdate GetClientUpdates(string client, IDomainUser user, string userSid, IEmailAddress emailAddress,
            OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated, bool includeDelegates);
        bool ConfirmClientUpdated(string client, IDomainUser user, string userSid, IEmailAddress emailAddress,
            OutlookVersionEnum outlookVersion, int installationId, DateTime lastUpdated);
        void ReportEvent(string client, int installationId, string eventData);
    }
}
