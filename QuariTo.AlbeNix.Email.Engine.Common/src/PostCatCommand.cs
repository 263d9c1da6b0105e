/*
 * Builds an SMTP command of type OnRoutedMessage that carries a message body and a pickup path.
 * One group of constructors takes an existing ISmtpCommand and copies its installation, product,
 * version, origin, sender, counters, IP, HELO and fork list. It then overwrites the content and
 * recipients of that command's Original fork. The standalone group builds the command from
 * explicit values, with a new fork list and a new Original fork. Overloads without from, to and cc
 * pass empty strings, overloads without a message type pass Normal, and standalone overloads
 * without an IP pass IPAddress.None.
 */
using System;
using System.Net;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    [Serializable]
    public class PostCatCommand : SmtpCommand
    {
        /// <summary>
        /// Passes empty from, to and cc and the Normal message type to the derived-command
        /// constructor below.
        /// </summary>
        public PostCatCommand(ISmtpCommand cmd, IRecipientList recipients, string subject, EmailMessageForkContentLocationEnumEx contentLocation,
            byte[] content, string pickupPath)
            : this(cmd, recipients, "", "", "", subject, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {   
        }

        /// <summary>
        /// Like the overload above, but with from, to and cc given; the message type is still
        /// Normal.
        /// </summary>
        public PostCatCommand(ISmtpCommand cmd, IRecipientList recipients, string from, string to, string cc, string subject, EmailMessageForkContentLocationEnumEx contentLocation,
            byte[] content, string pickupPath)
            : this(cmd, recipients, from, to, cc, subject, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {
        }        

        /// <summary>
        /// Relies on cmd's fork list holding an Original fork. The fork is taken from cmd.ForkList,
        /// the same list handed to the base constructor, so this command and cmd share it. The
        /// sender, counters, IP and HELO come from cmd, while the recipient list is rebuilt from
        /// the recipients argument.
        /// </summary>
        public PostCatCommand(ISmtpCommand cmd, IRecipientList recipients, string subject, EmailMessageForkContentLocationEnumEx contentLocation,
            byte[] content, string pickupPath, MessageTypeEnum msgType)
            : base(cmd.InstallationId, cmd.ProductType, SmtpCommandTypeEnum.OnRoutedMessage, cmd.Version, msgType, 
            cmd.MessageOrigin, cmd.Sender, null, new AlbeNixUserList(recipients), cmd.RecipientCounter, cmd.RejectRecipientCount,
                cmd.IpAddress, cmd.Helo, "", "", "", subject, cmd.ForkList, pickupPath)
        {
            // The content location and buffer given here replace whatever the Original fork held
            // before.
            IEmailMessageFork fork = cmd.ForkList.Get(EmailMessageForkTypeEnum.Original);
            fork.ContentLocation = contentLocation;
            fork.ContentBuffer = content;
            // The fork's recipients are replaced by the new list, as the command's are.
            fork.Recipients.Clear();
            foreach (IEmailAddress emailAddress in recipients)
            {
                fork.Recipients.Add(new AlbeNixUser(emailAddress));
            }
        }

        /// <summary>
        /// Same steps as the overload without from, to and cc, but those three values reach the
        /// base constructor.
        /// </summary>
        public PostCatCommand(ISmtpCommand cmd, IRecipientList recipients, string from, string to, string cc, string subject, EmailMessageForkContentLocationEnumEx contentLocation,
            byte[] content, string pickupPath, MessageTypeEnum msgType)
            : base(cmd.InstallationId, cmd.ProductType, SmtpCommandTypeEnum.OnRoutedMessage, cmd.Version, msgType,
            cmd.MessageOrigin, cmd.Sender, null, new AlbeNixUserList(recipients), cmd.RecipientCounter, cmd.RejectRecipientCount,
                cmd.IpAddress, cmd.Helo, from, to, cc, subject, cmd.ForkList, pickupPath)
        {
            IEmailMessageFork fork = cmd.ForkList.Get(EmailMessageForkTypeEnum.Original);
            fork.ContentLocation = contentLocation;
            fork.ContentBuffer = content;
            // Clearing first means none of the fork's earlier recipients remain after the loop.
            fork.Recipients.Clear();
            foreach (IEmailAddress emailAddress in recipients)
            {
                fork.Recipients.Add(new AlbeNixUser(emailAddress));
            }
        }        

        /// <summary>
        /// Standalone chain: adds empty from, to and cc, and the Normal type.
        /// </summary>
        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string subject, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath)
            : this(installationId, product, version, sender, recipients, "", "", "", subject, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {
        }

        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string from, string to, string cc, string subject, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath)
            : this(installationId, product, version, sender, recipients, from, to, cc, subject, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {
        }        

        /// <summary>
        /// No IP is known here, so IPAddress.None is passed on.
        /// </summary>
        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string subject, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath, MessageTypeEnum msgType)
            : this(installationId, product, version, sender, recipients, "", "", "", subject, IPAddress.None, contentLocation, content, pickupPath, msgType)
        {
        }        

        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string from, string to, string cc, string subject, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath, MessageTypeEnum msgType)
            : this(installationId, product, version, sender, recipients, from, to, cc, subject, IPAddress.None, contentLocation, content, pickupPath, msgType)
        {
        } 

        /// <summary>
        /// Keeps the caller's IP and uses the Normal type.
        /// </summary>
        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string subject, IPAddress ipAddress, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath)
            : this(installationId, product, version, sender, recipients, "", "", "", subject, ipAddress, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {
        }

        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string from, string to, string cc, string subject, IPAddress ipAddress, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath)
            : this(installationId, product, version, sender, recipients, from, to, cc, subject, ipAddress, contentLocation, content, pickupPath, MessageTypeEnum.Normal)
        {
        }              

        /// <summary>
        /// Standalone form: the origin is always SMTP, and a sender that is not already an
        /// IAlbeNixUser gets wrapped in one. The recipient and reject counters start at -1 and
        /// HELO is null, because there is no SMTP session to take them from.
        /// </summary>
        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string subject, IPAddress ipAddress, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath, MessageTypeEnum msgType)
            : base(installationId, product, SmtpCommandTypeEnum.OnRoutedMessage, version, msgType,
            new MessageOrigin(MessageOriginTypeEnum.Smtp), ((sender is IAlbeNixUser) ? (IAlbeNixUser)sender : new AlbeNixUser(sender)), null, new AlbeNixUserList(recipients),
                -1, -1, ipAddress, null, "", "", "", subject, new EmailMessageForkList(), pickupPath)
        {
            // Creates the Original fork with this command's ForkList, its product type and
            // version, the recipients, and the given content location and content.
            EmailMessageFork fork = new EmailMessageFork(ProductType, Version, ForkList, EmailMessageForkTypeEnum.Original, null,
                new AlbeNixUserList(recipients), contentLocation, content, null);
        }

        /// <summary>
        /// Same as the standalone constructor above, except that from, to and cc are passed to the
        /// base.
        /// </summary>
        public PostCatCommand(int installationId, ProductTypeEnum product, MailServerVersionEnum version, IEmailAddress sender, IRecipientList recipients,
            string from, string to, string cc, string subject, IPAddress ipAddress, EmailMessageForkContentLocationEnumEx contentLocation, byte[] content, string pickupPath, MessageTypeEnum msgType)
            : base(installationId, product, SmtpCommandTypeEnum.OnRoutedMessage, version, msgType,
            new MessageOrigin(MessageOriginTypeEnum.Smtp), ((sender is IAlbeNixUser) ? (IAlbeNixUser)sender : new AlbeNixUser(sender)), null, new AlbeNixUserList(recipients),
                -1, -1, ipAddress, null, from, to, cc, subject, new EmailMessageForkList(), pickupPath)
        {
            // Creates the Original fork from the same values as the constructor above.
            EmailMessageFork fork = new EmailMessageFork(ProductType, Version, ForkList, EmailMessageForkTypeEnum.Original, null,
                new AlbeNixUserList(recipients), contentLocation, content, null);
        }
    }
}
