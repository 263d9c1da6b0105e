using System;

using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable()]
    public class MailFromCommand : SmtpCommand
    {
        #region Constructors

        /// <summary>
        /// A MAIL FROM command has only a sender: no single recipient, an empty recipient list, -1
        /// for both recipient counters, and no original headers or pickup path. The origin is SMTP
        /// with address None.
        /// </summary>
        public MailFromCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress emailAddress, System.Net.IPAddress ipAddress, string helo, bool isAuthenticated)
            : base(installationId, product, SmtpCommandTypeEnum.OnMailCommandHandler, version, MessageTypeEnum.Normal, new MessageOrigin(MessageOriginTypeEnum.Smtp, false, false, System.Net.IPAddress.None, -1, isAuthenticated), new AlbeNixUser(emailAddress), null, new AlbeNixUserList(), -1, -1, ipAddress, helo, null, null, null, null, new EmailMessageForkList(), null)
        {
            // The fork constructor is given the fork list, so the licensed-users fork is expected
            // to be attached to the command from there; the local variable is not used afterwards.
            EmailMessageFork fork = new EmailMessageFork(ProductType, Version, ForkList, EmailMessageForkTypeEnum.LicensedUsers, null, EmailMessageForkContentLocationEnumEx.Memory, null, null);
        }

        #endregion
    }
}
